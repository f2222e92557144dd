/*
 * Three Thumb routines emulated on a shared RecompContext register file and the emulated memory
 * bus, with an ARM-style stack in R13 and timing charged to the global Cycles counter.
 * HandleRegularDamagingMove moves its R3 onto the stack, loads 256 into R3, calls
 * HandleDamagingMove, and then reduces that call's R0 to 0 or 1. HandleDamagingMove and
 * sub_80556BC call the same chain: GetMovePower, GetMoveCritChance, CalcDamage,
 * GetDungeonExitReasonFromMoveOrItem and TryHitTarget_Async. They pass extra arguments through
 * stack words and a 16-byte local buffer, and return TryHitTarget_Async's R0 unchanged. After each
 * call a routine returns early if an unwind is running and TryResumeAt rejects its return point.
 * Each routine ends by popping a return address and comparing it with the saved R14, which decides
 * between a plain return and Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs 
{
    public static unsafe partial class Original 
    {
        /// <summary>
        /// Passes R0–R2 through unchanged. Moves the caller's R3 into the stack slot that
        /// HandleDamagingMove reads as its fifth argument, and puts 256 in R3. R4 and R13 are
        /// restored on return, while R1 and the flags are clobbered.
        /// </summary>
        public static void HandleRegularDamagingMove(RecompContext ctx) 
        {
            // Return address with bit 0 cleared, kept for the epilogue's comparison. Example: R14
            // = 0x08001235 gives 0x08001234.
            uint __savedLr = ctx.R14 & 0xFFFFFFFE;
            Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending scheduler events are handled once, at entry, before any guest register or
            // memory changes.
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Works like PUSH {R4, LR}: R4 goes at the lower address and R14 four bytes above
                // it, and SP moves only after both stores.
                uint newSp = ctx.R13 - 8u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 2);
                ctx.R13 = newSp;
            }
            // HandleDamagingMove pushes and reserves 68 bytes in total, so its SP+68 is exactly
            // this word. That is how the caller's R3 reaches it as a stack argument.
            ctx.R13 = ctx.R13 - 4u;
            // 128 << 1 = 256, which reaches R3 through the add-with-zero below.
            ctx.R4 = 128u;
            ctx.R4 = ctx.R4 << 1;
            Write32((uint)ctx.R13, ctx.R3);
            uint __op0 = ctx.R4;
            uint __op1 = 0u;
            // Adding zero copies the value and sets flags like ADDS #0. N and Z follow the value,
            // while C and V always come out clear because the result equals the operand.
            uint __res = __op0 + __op1;
            ctx.N = (int)__res < 0;
            ctx.Z = __res == 0u;
            ctx.C = __res < __op0;
            ctx.V = (int)(((__op0 ^ __res) & (__op1 ^ __res))) < 0;
            ctx.R3 = __res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Link register points at the return point with the Thumb bit set; TryResumeAt gets
            // the same address with bit 0 cleared.
            ctx.R14 = 0x08055631;
            Funcs.HandleDamagingMove(ctx);
            // If an unwind is in progress and this return point cannot resume it, the method
            // leaves at once and skips its epilogue. The stack keeps the 12 bytes pushed here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055630))
                return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint __op0_2 = ctx.R0;
            uint __op1_2 = 0u;
            // Compare with zero. C is always set and V always clear here, so only Z decides the
            // branch.
            uint __res_2 = __op0_2 - __op1_2;
            ctx.N = (int)__res_2 < 0;
            ctx.Z = __res_2 == 0u;
            ctx.C = __op0_2 >= __op1_2;
            ctx.V = (int)(((__op0_2 ^ __op1_2) & (__op0_2 ^ __res_2))) < 0;
            // Turns R0 into a boolean: 0 stays 0, and any other value, such as 7 or 0xFFFFFFFF,
            // becomes 1. The nonzero path updates only N and Z, and C and V keep the compare's
            // values.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint newVal = 1u;
                ctx.N = (int)newVal < 0;
                ctx.Z = newVal == 0u;
                ctx.R0 = newVal;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the argument slot, then pops R4 and the return address in push order.
            ctx.R13 = ctx.R13 + 4u;
            ctx.R4 = (uint)Read32((uint)ctx.R13, 1191724808u);
            ctx.R13 = ctx.R13 + 4u;
            // The return address is popped into R1, so R1 is not preserved for the caller.
            ctx.R1 = (uint)Read32((uint)ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint __target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0u);
            // A target equal to the saved link needs no jump, because returning from the C# method
            // already resumes the caller.
            if ((__target & ~1u) != __savedLr) {
                // Unsigned subtraction makes this a single range test: targets below 0x08055622
                // wrap to huge values, so only [0x08055622, 0x0805563E) throws. That window holds
                // this jump's own address 0x0805563C, at offset 0x1A. Any other mismatching target
                // goes through Recomp.IndirectJump.
                if ((__target & ~1u) - 0x08055622u < 0x1C) {
                    throw Recomp.JumpError("HandleRegularDamagingMove", 0x0805563Cu, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }
        }
        /// <summary>
        /// Takes arguments in R0–R3 plus one stack word and returns TryHitTarget_Async's R0. R4–R10
        /// and R13 come back as they were at entry.
        /// </summary>
        public static void HandleDamagingMove(RecompContext ctx) 
        {
            uint __savedLr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Saves R4–R7 and R14 in a 20-byte block.
                uint newSp = ctx.R13 - 20u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R7);
                Write32(newSp + 16u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = newSp;
            }
            // R8–R10 are copied into R5–R7 and pushed from there, because only low registers are
            // pushed; the epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint newSp = ctx.R13 - 12u;
                Write32(newSp, ctx.R5);
                Write32(newSp + 4u, ctx.R6);
                Write32(newSp + 8u, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(newSp, 3);
                ctx.R13 = newSp;
            }
            // The 36-byte frame holds CalcDamage's five stack arguments at SP+0..SP+16, and SP+0
            // is reused for TryHitTarget_Async. SP+20..SP+35 form a 16-byte buffer whose address
            // goes to both calls. Total below the entry SP: 20+12+36 = 68 bytes.
            ctx.R13 = ctx.R13 - 36u;
            // Incoming arguments are kept in preserved registers: R0→R6, R1→R10, R2→R5, R3→R9.
            ctx.R6 = ctx.R0;
            ctx.R10 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R9 = ctx.R3;
            // SP+68 equals the entry SP, so this reads the caller's first stack word; for
            // HandleRegularDamagingMove that word is its original R3.
            ctx.R7 = (uint)Loads.Word(ctx.R13 + 68u, 4028428316u);
            uint __op0 = ctx.R5;
            uint __op1 = 0u;
            uint __res = __op0 + __op1;
            ctx.N = (int)__res < 0;
            ctx.Z = __res == 0u;
            ctx.C = __res < __op0;
            ctx.V = (int)(((__op0 ^ __res) & (__op1 ^ __res))) < 0;
            // GetMoveTypeForMonster receives R0 as it came in and R1 = the incoming R2.
            ctx.R1 = __res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805565D;
            Funcs.GetMoveTypeForMonster(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805565C))
                return;
            Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            // A left shift by 24 followed by a logical right shift by 24 keeps the low byte:
            // 0x1234 becomes 0x34.
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            // GetMovePower receives the incoming R0 and R2. Its result is kept in R8 and later
            // becomes CalcDamage's R3.
            ctx.R0 = ctx.R6;
            uint __op2 = ctx.R5;
            uint __op3 = 0u;
            uint __res2 = __op2 + __op3;
            ctx.N = (int)__res2 < 0;
            ctx.Z = __res2 == 0u;
            ctx.C = __res2 < __op2;
            ctx.V = (int)(((__op2 ^ __res2) & (__op3 ^ __res2))) < 0;
            ctx.R1 = __res2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805566B;
            Funcs.GetMovePower(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805566A))
                return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R8 = ctx.R0;
            uint __op0_2 = ctx.R5;
            uint __op1_2 = 0u;
            uint __res_2 = __op0_2 + __op1_2;
            ctx.N = (int)__res_2 < 0;
            ctx.Z = __res_2 == 0u;
            ctx.C = __res_2 < __op0_2;
            ctx.V = (int)(((__op0_2 ^ __res_2) & (__op1_2 ^ __res_2))) < 0;
            // GetMoveCritChance takes only the incoming R2.
            ctx.R0 = __res_2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08055673;
            Funcs.GetMoveCritChance(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055672))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(5, 4, 4, 2, 0);
            // CalcDamage's stack words: [SP] = GetMoveCritChance's result, [SP+4] = address of the
            // SP+20 buffer, [SP+8] = incoming R3, [SP+12] = zero-extended halfword at incoming R2
            // + 2, [SP+16] = 1.
            Write32((uint)ctx.R13, ctx.R0);
            ctx.R0 = ctx.R13 + 20u;
            Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R0 = ctx.R9;
            Write32(ctx.R13 + 8u, ctx.R0);
            ctx.R0 = (uint)Loads.Halfword(ctx.R5 + 2u, 536944641u);
            Write32(ctx.R13 + 12u, ctx.R0);
            ctx.R0 = 1u;
            Write32(ctx.R13 + 16u, ctx.R0);
            // Register arguments: incoming R0 and R1, the type byte in R2, and GetMovePower's
            // result in R3.
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R10;
            uint __op4 = ctx.R4;
            uint __op5 = 0u;
            uint __res3 = __op4 + __op5;
            ctx.N = (int)__res3 < 0;
            ctx.Z = __res3 == 0u;
            ctx.C = __res3 < __op4;
            ctx.V = (int)(((__op4 ^ __res3) & (__op5 ^ __res3))) < 0;
            ctx.R2 = __res3;
            ctx.R3 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08055691;
            Funcs.CalcDamage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055690))
                return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // CalcDamage's R0 is discarded. The exit-reason call gets the incoming R2 and the
            // caller's stack word.
            ctx.R0 = ctx.R5;
            uint __op6 = ctx.R7;
            uint __op7 = 0u;
            uint __res4 = __op6 + __op7;
            ctx.N = (int)__res4 < 0;
            ctx.Z = __res4 == 0u;
            ctx.C = __res4 < __op6;
            ctx.V = (int)(((__op6 ^ __res4) & (__op7 ^ __res4))) < 0;
            ctx.R1 = __res4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08055699;
            Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055698))
                return;
            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            // Sign-extends the low halfword: 0xFFFF becomes 0xFFFFFFFF (−1) and 0x7FFF is
            // unchanged. Storing it at [SP] replaces the crit value and makes it
            // TryHitTarget_Async's stack argument.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            Write32((uint)ctx.R13, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R10;
            uint __op8 = ctx.R5;
            uint __op9 = 0u;
            uint __res5 = __op8 + __op9;
            ctx.N = (int)__res5 < 0;
            ctx.Z = __res5 == 0u;
            ctx.C = __res5 < __op8;
            ctx.V = (int)(((__op8 ^ __res5) & (__op9 ^ __res5))) < 0;
            ctx.R2 = __res5;
            // R3 is the same buffer address CalcDamage received at [SP+4].
            ctx.R3 = ctx.R13 + 20u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080556AB;
            Funcs.TryHitTarget_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080556AA))
                return;
            // Nothing below writes R0, so TryHitTarget_Async's result is what this method returns.
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 36u;
            {
                uint loadAddr = ctx.R13;
                // The saved R8–R10 come back through R3–R5, so R3 holds the old R8 value on
                // return.
                ctx.R3 = (uint)Read32(loadAddr, 1184974497u);
                ctx.R4 = (uint)Read32(loadAddr + 4u, 1184974497u);
                ctx.R5 = (uint)Read32(loadAddr + 8u, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(loadAddr, 3);
                ctx.R13 = loadAddr + 12u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint loadAddr = ctx.R13;
                ctx.R4 = (uint)Read32(loadAddr, 1191724808u);
                ctx.R5 = (uint)Read32(loadAddr + 4u, 1191724808u);
                ctx.R6 = (uint)Read32(loadAddr + 8u, 1191724808u);
                ctx.R7 = (uint)Read32(loadAddr + 12u, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(loadAddr, 4);
                ctx.R13 = loadAddr + 16u;
            }
            // The return address is popped into R1, so R1 is clobbered.
            ctx.R1 = (uint)Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint __target2 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__target2, (__target2 & 1u) != 0u);
            if ((__target2 & ~1u) != __savedLr) {
                // Throws only for [0x08055642, 0x080556BA), a window that holds this jump's
                // address 0x080556B8 at offset 0x76.
                if ((__target2 & ~1u) - 0x08055642u < 0x78) {
                    throw Recomp.JumpError("HandleDamagingMove", 0x080556B8u, __target2);
                }
                Recomp.IndirectJump(ctx, __target2);
            }
        }
        /// <summary>
        /// Same call chain as HandleDamagingMove without GetMoveTypeForMonster. The type byte comes
        /// from R2 and the getters' argument from R3, plus two stack words. Saves R4–R9, and R10 is
        /// never touched.
        /// </summary>
        public static void sub_80556BC(RecompContext ctx) 
        {
            uint __savedLr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint newSp = ctx.R13 - 20u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R7);
                Write32(newSp + 16u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = newSp;
            }
            // Only R8 and R9 are used, so only they go through R6/R7 onto the stack. The frame
            // totals 20+8+36 = 64 bytes.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
                uint newSp = ctx.R13 - 8u;
                Write32(newSp, ctx.R6);
                Write32(newSp + 4u, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(newSp, 2);
                ctx.R13 = newSp;
            }
            ctx.R13 = ctx.R13 - 36u;
            // R0→R6, R1→R9, R2→R4, R3→R5.
            ctx.R6 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R5 = ctx.R3;
            // SP+64 is the entry SP, so this is the caller's first stack word; it becomes
            // CalcDamage's [SP+8].
            ctx.R7 = (uint)Loads.Word(ctx.R13 + 64u, 237243940u);
            // Keeps only the low byte of R2: 0x1FF becomes 0xFF.
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            uint __op0 = ctx.R5;
            uint __op1 = 0u;
            uint __res = __op0 + __op1;
            ctx.N = (int)__res < 0;
            ctx.Z = __res == 0u;
            ctx.C = __res < __op0;
            ctx.V = (int)(((__op0 ^ __res) & (__op1 ^ __res))) < 0;
            ctx.R1 = __res;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080556DB;
            // GetMovePower receives R0 as it came in and R1 = the incoming R3.
            Funcs.GetMovePower(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080556DA))
                return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R8 = ctx.R0;
            uint __op0_2 = ctx.R5;
            uint __op1_2 = 0u;
            uint __res_2 = __op0_2 + __op1_2;
            ctx.N = (int)__res_2 < 0;
            ctx.Z = __res_2 == 0u;
            ctx.C = __res_2 < __op0_2;
            ctx.V = (int)(((__op0_2 ^ __res_2) & (__op1_2 ^ __res_2))) < 0;
            ctx.R0 = __res_2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080556E3;
            Funcs.GetMoveCritChance(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080556E2))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 3, 0);
            // Same stack layout as HandleDamagingMove, except that [SP+8] holds the first caller
            // stack word instead of a register argument.
            Write32((uint)ctx.R13, ctx.R0);
            ctx.R0 = ctx.R13 + 20u;
            Write32(ctx.R13 + 4u, ctx.R0);
            Write32(ctx.R13 + 8u, ctx.R7);
            ctx.R0 = (uint)Loads.Halfword(ctx.R5 + 2u, 536944641u);
            Write32(ctx.R13 + 12u, ctx.R0);
            ctx.R0 = 1u;
            Write32(ctx.R13 + 16u, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R9;
            uint __op2 = ctx.R4;
            uint __op3 = 0u;
            uint __res2 = __op2 + __op3;
            ctx.N = (int)__res2 < 0;
            ctx.Z = __res2 == 0u;
            ctx.C = __res2 < __op2;
            ctx.V = (int)(((__op2 ^ __res2) & (__op3 ^ __res2))) < 0;
            ctx.R2 = __res2;
            ctx.R3 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080556FF;
            Funcs.CalcDamage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080556FE))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            uint __op4 = ctx.R5;
            uint __op5 = 0u;
            uint __res3 = __op4 + __op5;
            ctx.N = (int)__res3 < 0;
            ctx.Z = __res3 == 0u;
            ctx.C = __res3 < __op4;
            ctx.V = (int)(((__op4 ^ __res3) & (__op5 ^ __res3))) < 0;
            ctx.R0 = __res3;
            // SP+68 is the entry SP + 4, the caller's second stack word. It is passed in R1, with
            // R0 = the incoming R3.
            ctx.R1 = (uint)Loads.Word(ctx.R13 + 68u, 4286447485u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08055707;
            Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055706))
                return;
            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            // Sign-extends the exit-reason halfword into [SP], which becomes TryHitTarget_Async's
            // stack argument.
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            Write32((uint)ctx.R13, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R9;
            uint __op6 = ctx.R5;
            uint __op7 = 0u;
            uint __res4 = __op6 + __op7;
            ctx.N = (int)__res4 < 0;
            ctx.Z = __res4 == 0u;
            ctx.C = __res4 < __op6;
            ctx.V = (int)(((__op6 ^ __res4) & (__op7 ^ __res4))) < 0;
            ctx.R2 = __res4;
            ctx.R3 = ctx.R13 + 20u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08055719;
            Funcs.TryHitTarget_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08055718))
                return;
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 36u;
            {
                // Only two words are popped here, restoring R8 and R9 through R3 and R4.
                uint loadAddr = ctx.R13;
                ctx.R3 = (uint)Read32(loadAddr, 1184974497u);
                ctx.R4 = (uint)Read32(loadAddr + 4u, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(loadAddr, 2);
                ctx.R13 = loadAddr + 8u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint loadAddr = ctx.R13;
                ctx.R4 = (uint)Read32(loadAddr, 1191724808u);
                ctx.R5 = (uint)Read32(loadAddr + 4u, 1191724808u);
                ctx.R6 = (uint)Read32(loadAddr + 8u, 1191724808u);
                ctx.R7 = (uint)Read32(loadAddr + 12u, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(loadAddr, 4);
                ctx.R13 = loadAddr + 16u;
            }
            ctx.R1 = (uint)Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint __target3 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__target3, (__target3 & 1u) != 0u);
            if ((__target3 & ~1u) != __savedLr) {
                // Throws only for [0x080556BE, 0x08055726), a window that holds this jump's
                // address 0x08055724 at offset 0x66.
                if ((__target3 & ~1u) - 0x080556BEu < 0x68) {
                    throw Recomp.JumpError("sub_80556BC", 0x08055724u, __target3);
                }
                Recomp.IndirectJump(ctx, __target3);
            }
        }
    }
}
