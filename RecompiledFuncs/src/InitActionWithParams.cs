/*
 * Emulates a set of routines that share one register context: each takes its arguments from
 * ctx.R0–R3, and from the stack addressed by R13 where needed. Each reads and writes guest memory
 * through AGBModern.Memory and LibRecomp.Loads, and leaves its result in R0 or in a
 * caller-supplied record. Every routine first adds its instruction-fetch cost to
 * AGBModern.Scheduler.Cycles and handles pending events once that total reaches NextEvent. A call
 * to another routine loads R14 first; afterwards, the caller returns early if an unwind is in
 * progress and cannot resume there. Each routine ends by comparing its jump target with the R14 it
 * received on entry: a match simply returns, a target inside a hard-coded range throws, and any
 * other target goes to IndirectJump.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    
    public static partial class Original
    {
        /// <summary>
        /// Calls InitAction with the caller's R0–R3, then fills the record at R0. It stores R1 at
        /// +0, R2 at +4, the low half of R3 at +16 and a stack-passed byte at +18. From the source
        /// at R1 it copies the halfword at +0 to +8. At +10 it stores either 0 or the low half of
        /// the result of calling the source's word at +4 with R2 as argument.
        /// </summary>
        public static void InitActionWithParams(LibRecomp.RecompContext ctx)
        {
            // Bit 0 of a return address selects the Thumb instruction set, so it is cleared here;
            // the exit check clears bit 0 of its target the same way before comparing.
            uint returnFunction = ctx.R14 & ~1U;
            // The fetch cost of the entry block is charged up front, so pending events are handled
            // before any register or memory work once the count reaches the next event.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and the return address as five words below R13, with R4 at the
                // lowest address. The SequentialSaving amount for the five consecutive stores is
                // then subtracted from the cycle count.
                uint temp7 = ctx.R13;
                uint temp2 = temp7 - 20;
                AGBModern.Memory.Write32(temp2, ctx.R4);
                AGBModern.Memory.Write32(temp2 + 4, ctx.R5);
                AGBModern.Memory.Write32(temp2 + 8, ctx.R6);
                AGBModern.Memory.Write32(temp2 + 12, ctx.R7);
                AGBModern.Memory.Write32(temp2 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp2, 5);
            }
            // R13 is lowered only after all five stores, which is why each store is addressed from
            // temp2 rather than from a moving stack pointer.
            ctx.R13 -= 20;
            // Thumb pushes take only R0–R7 and R14, so R8 is staged in the already saved R7 and
            // pushed as a sixth word. This leaves R13 24 bytes below its entry value.
            ctx.R7 = ctx.R8;
            {
                uint temp8 = ctx.R13;
                AGBModern.Memory.Write32(temp8 - 4, ctx.R7);
                ctx.R13 = temp8 - 4;
            }
            // The arguments are copied into R4–R8, which the ARM calling convention preserves
            // across calls, because R0–R3 may be overwritten by InitAction.
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R8 = ctx.R2;
            {
                // Adding zero copies R3 to R4. The only flag written is V, which is always false
                // here because the sum equals the addend.
                uint temp11 = ctx.R3;
                uint temp13 = 0;
                uint temp12 = temp11 + temp13;
                ctx.V = (int)((temp11 ^ temp12) & (temp13 ^ temp12)) < 0;
                ctx.R4 = temp12;
            }
            // After 24 bytes of pushes, R13+24 is the stack pointer at entry, where the first
            // stack-passed (fifth) argument sits.
            ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 24, 337908772U);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword:
            // 0x0000FFFE becomes 0xFFFFFFFE (−2), and 0x00007FFF stays 0x7FFF.
            ctx.R4 <<= 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            // The same shifts by 24 sign-extend the low byte, so 0x80 ends up as 0xFFFFFF80
            // (−128).
            ctx.R5 <<= 24;
            {
                uint temp16 = (uint)((int)ctx.R5 >> 24);
                ctx.N = (int)temp16 < 0;
                ctx.Z = temp16 == 0;
                // C takes bit 23 of the pre-shift value, the last bit moved out by an arithmetic
                // shift right of 24. N and Z describe the sign-extended byte.
                ctx.C = (ctx.R5 & 0x00800000) != 0;
                ctx.R5 = temp16;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the return address with bit 0 set. R0–R3 still hold the caller's four
            // arguments, so InitAction receives them unchanged.
            ctx.R14 = 0x0809D61D;
            Funcs.InitAction(ctx);
            // During an unwind, execution goes past this call only if TryResumeAt accepts this
            // point. Otherwise the routine returns at once, skipping the stores and the register
            // restores below.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134862364U))
                return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 5, 0);
            // These stores use the preserved copies: R7 is the record, R6 the source and R8 the
            // third argument.
            AGBModern.Memory.Write32(ctx.R7, ctx.R6);
            ctx.R0 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R7 + 4, ctx.R0);
            AGBModern.Memory.Write16(ctx.R7 + 16, (ushort)ctx.R4);
            AGBModern.Memory.Write8(ctx.R7 + 18, (byte)ctx.R5);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R6, 1752262769U);
            AGBModern.Memory.Write16(ctx.R7 + 8, (ushort)ctx.R0);
            // The word at source +4 is then tested for zero to choose how +10 is filled.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R6 + 4, 3489976324U);
            {
                uint temp0 = ctx.R1;
                uint temp1 = 0;
                uint temp2 = temp0 - temp1;
                ctx.N = (int)temp2 < 0;
                ctx.Z = temp2 == 0;
                ctx.C = temp0 >= temp1;
                ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
            }
            // A zero word means no call is made, and the zero in R1 is itself stored as the
            // halfword at +10.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                AGBModern.Memory.Write16(ctx.R7 + 10, (ushort)ctx.R1);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The nonzero word is called through _call_via_r1 with the third argument in R0,
                // and the low half of the R0 it returns is stored at +10.
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809D637;
                Funcs._call_via_r1(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134862390U))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                AGBModern.Memory.Write16(ctx.R7 + 10, (ushort)ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The exit mirrors the entry: the last word pushed is popped through R3 into R8, then
            // R4–R7 are restored, then the return address is popped.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint temp9 = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(temp9, 3169893616U);
                ctx.R13 = temp9 + 4;
            }
            ctx.R8 = ctx.R3;
            {
                uint temp10 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(temp10, 1191200512U);
                ctx.R5 = AGBModern.Memory.Read32(temp10 + 4, 1191200512U);
                ctx.R6 = AGBModern.Memory.Read32(temp10 + 8, 1191200512U);
                ctx.R7 = AGBModern.Memory.Read32(temp10 + 12, 1191200512U);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp10, 4);
                ctx.R13 = temp10 + 16;
            }
            {
                uint temp15 = ctx.R13;
                // The saved return address is popped into R0 and used as the jump target, so R0
                // holds that address when the routine ends.
                ctx.R0 = AGBModern.Memory.Read32(temp15, 0x00000000);
                ctx.R13 = temp15 + 4;
            }
            {
                uint temp14 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp14, (temp14 & 1) != 0);
                // Jumping to the entry return address is a normal return. A target inside the
                // hard-coded range raises JumpError, and any other address is dispatched through
                // IndirectJump.
                if ((temp14 & ~1U) != returnFunction)
                {
                    if ((temp14 & ~1U) >= 0x0809D602U && (temp14 & ~1U) <= 0x0809D645U)
                        throw LibRecomp.Recomp.JumpError("InitActionWithParams", 134862404U, temp14);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp14);
                }
            }
        }
        
        /// <summary>
        /// Calls InitAction with the caller's R0–R3 unchanged, saving only the return address on
        /// the stack around the call.
        /// </summary>
        public static void InitAction2(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 0 + LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint temp3 = ctx.R13;
                AGBModern.Memory.Write32(temp3 - 4, ctx.R14);
                ctx.R13 = temp3 - 4;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809D64F;
            Funcs.InitAction(ctx);
            // As in the other callers, an unwind that cannot resume here returns before the saved
            // return address is popped.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134862414U))
                return;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint temp5 = ctx.R13;
                // The popped return address overwrites R0 and serves as the jump target.
                ctx.R0 = AGBModern.Memory.Read32(temp5, 0x00000000);
                ctx.R13 = temp5 + 4;
            }
            {
                uint temp4 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
                if ((temp4 & ~1U) != returnFunction)
                {
                    if ((temp4 & ~1U) >= 0x0809D64AU && (temp4 & ~1U) <= 0x0809D651U)
                        throw LibRecomp.Recomp.JumpError("InitAction2", 134862416U, temp4);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp4);
                }
            }
        }
        
        /// <summary>
        /// Returns in R0 the signed halfword at R0+0x26, sign-extended to 32 bits, so 0xFFFF reads
        /// as 0xFFFFFFFF. Nothing is pushed, and the exit jumps straight to R14.
        /// </summary>
        public static void Action_GetSavedState(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                // Moving the immediate 0x26 sets N and Z from that value, so both are false.
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 0x26;
            }
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x00000000);
            {
                uint temp18 = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp18, (temp18 & 1) != 0);
                if ((temp18 & ~1U) != returnFunction)
                {
                    if ((temp18 & ~1U) >= 0x0809D656U && (temp18 & ~1U) <= 0x0809D659U)
                        throw LibRecomp.Recomp.JumpError("Action_GetSavedState", 134862424U, temp18);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp18);
                }
            }
        }
        
        /// <summary>
        /// Returns −1 (0xFFFFFFFF) in R0 when the signed halfword at R0+0x26 is zero; otherwise it
        /// returns the signed halfword at R0+0x24.
        /// </summary>
        public static void sub_809D65C(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint temp19 = ctx.R13;
                AGBModern.Memory.Write32(temp19 - 4, ctx.R14);
                ctx.R13 = temp19 - 4;
            }
            // The pointer moves to R1, leaving R0 free for the loaded value, so the second load
            // can reuse R1 with a new offset in R2.
            ctx.R1 = ctx.R0;
            ctx.R2 = 0x26;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 3506622722U);
            {
                uint temp23 = ctx.R0;
                uint temp24 = 0;
                uint temp25 = temp23 - temp24;
                ctx.Z = temp25 == 0;
                ctx.C = temp23 >= temp24;
                ctx.V = (int)((temp23 ^ temp24) & (temp23 ^ temp25)) < 0;
            }
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Loading 1 and subtracting it from 0 gives 0xFFFFFFFF, which is −1 as a signed
                // value.
                ctx.R0 = 0x01;
                {
                    uint temp20 = ctx.R0;
                    uint temp21 = 0;
                    uint temp22 = temp21 - temp20;
                    ctx.N = (int)temp22 < 0;
                    ctx.Z = temp22 == 0;
                    ctx.C = temp21 >= temp20;
                    ctx.V = (int)((temp21 ^ temp20) & (temp21 ^ temp22)) < 0;
                    ctx.R0 = temp22;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                {
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 0x24;
                }
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1191724808U);
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint temp26 = ctx.R13;
                // The return address is popped into R1 so the result in R0 survives the exit.
                ctx.R1 = AGBModern.Memory.Read32(temp26, 0x00000000);
                ctx.R13 = temp26 + 4;
            }
            {
                uint temp27 = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp27, (temp27 & 1) != 0);
                if ((temp27 & ~1U) != returnFunction)
                {
                    if ((temp27 & ~1U) >= 0x0809D65EU && (temp27 & ~1U) <= 0x0809D675U)
                        throw LibRecomp.Recomp.JumpError("sub_809D65C", 134862452U, temp27);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp27);
                }
            }
        }
        
        /// <summary>
        /// Returns 1 in R0 when the signed halfword at R0+0x26 is nonzero and 0 when it is zero,
        /// without branching.
        /// </summary>
        public static void Action_SavedStateIsNot0(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x26;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 1124614920U);
            {
                // For any nonzero x, one of x and −x is negative, so (−x | x) has bit 31 set. For
                // x = 5, −5 is 0xFFFFFFFB, the OR gives 0xFFFFFFFF and the shift leaves 1. For x =
                // −32768, 0x8000 | 0xFFFF8000 also gives 1, and x = 0 gives 0.
                uint temp28 = ctx.R1;
                uint temp29 = 0;
                uint temp30 = temp29 - temp28;
                ctx.V = (int)((temp29 ^ temp28) & (temp29 ^ temp30)) < 0;
                ctx.R0 = temp30;
            }
            ctx.R0 |= ctx.R1;
            {
                uint temp31 = ctx.R0 >> 31;
                ctx.N = (int)temp31 < 0;
                ctx.Z = temp31 == 0;
                // C takes bit 30, the last bit moved out by a logical shift right of 31. N is
                // always false because the result is 0 or 1.
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = temp31;
            }
            {
                uint temp32 = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp32, (temp32 & 1) != 0);
                if ((temp32 & ~1U) != returnFunction)
                {
                    if ((temp32 & ~1U) >= 0x0809D67AU && (temp32 & ~1U) <= 0x0809D683U)
                        throw LibRecomp.Recomp.JumpError("Action_SavedStateIsNot0", 134862466U, temp32);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp32);
                }
            }
        }
        
        /// <summary>
        /// Returns 1 in R0 when a word chosen from the object at R0 equals the word at R1, trying
        /// at most two candidates, and 0 otherwise. The first candidate is tried only if the
        /// halfword at +0x26 is nonzero: it is the word at +0x38 when the word at +0x34 is nonzero,
        /// else the word at +0x2C. The second candidate needs a nonzero halfword at +0x86: it is
        /// the word at +0x98 when the word at +0x94 is nonzero, else the word at +0x8C.
        /// </summary>
        public static void sub_809D684(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint temp33 = ctx.R13;
                AGBModern.Memory.Write32(temp33 - 4, ctx.R14);
                ctx.R13 = temp33 - 4;
            }
            // For the rest of the routine, R2 holds the object and R3 the pointer to the compared
            // word, since R0 and R1 are reused for loaded values.
            ctx.R2 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R1 = 0x26;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R1, 3490238472U);
            ctx.Z = ctx.R0 == 0;
            // isMatch carries the first check's outcome into the second stage. It stays false both
            // when the halfword at +0x26 is zero and when the comparison fails.
            bool isMatch = false;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 0x34, 3489779713U);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 0x2C, 1115767425U);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 0x38, 1792109265U);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The compared word is read from [R3] again before each comparison.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 3490959379U);
                {
                    uint temp34 = ctx.R1;
                    uint temp35 = ctx.R0;
                    uint temp36 = temp34 - temp35;
                    ctx.Z = temp36 == 0;
                    ctx.C = temp34 >= temp35;
                    ctx.V = (int)((temp34 ^ temp35) & (temp34 ^ temp36)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    isMatch = true;
                }
            }
            // The second stage runs only without a first match, and a zero halfword at +0x86 ends
            // it with no match.
            if (!isMatch)
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R2;
                // Adding 0x86 and then loading at offset 0 addresses the same halfword as R2+0x86.
                ctx.R0 = ctx.R0 + 0x86;
                ctx.R1 = 0x00;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3490697231U);
                {
                    uint temp39 = ctx.R0;
                    uint temp40 = 0;
                    uint temp41 = temp39 - temp40;
                    ctx.Z = temp41 == 0;
                    ctx.C = temp39 >= temp40;
                    ctx.V = (int)((temp39 ^ temp40) & (temp39 ^ temp41)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R2;
                    // The word at +0x94 only selects which address is loaded: a nonzero value
                    // chooses +0x98, and zero chooses +0x8C.
                    ctx.R0 = ctx.R0 + 0x94;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3489845250U);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0x8C;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0x98;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1115767425U);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 3506557185U);
                    {
                        uint temp37 = ctx.R1;
                        uint temp38 = ctx.R0;
                        uint temp42 = temp37 - temp38;
                        ctx.Z = temp42 == 0;
                        ctx.C = temp37 >= temp38;
                        ctx.V = (int)((temp37 ^ temp38) & (temp37 ^ temp42)) < 0;
                    }
                    if (ctx.Z)
                    {
                        isMatch = true;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The result is 1 for a match and 0 otherwise, with N and Z set as a move of that
            // immediate would set them.
            if (isMatch)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 0x01;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0x00;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint temp45 = ctx.R13;
                // The return address is popped into R1 so the result in R0 is preserved.
                ctx.R1 = AGBModern.Memory.Read32(temp45, 0x00000000);
                ctx.R13 = temp45 + 4;
            }
            {
                uint temp46 = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp46, (temp46 & 1) != 0);
                if ((temp46 & ~1U) != returnFunction)
                {
                    if ((temp46 & ~1U) >= 0x0809D686U && (temp46 & ~1U) <= 0x0809D6D5U)
                        throw LibRecomp.Recomp.JumpError("sub_809D684", 134862548U, temp46);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp46);
                }
            }
        }
        
        /// <summary>
        /// Stores the word in R2 into slot R1 of a word array that starts at R0+0x14, treating R1
        /// as a signed 16-bit index.
        /// </summary>
        public static void SetPredefinedScript(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 <<= 16;
            // Shifting left 16 and then arithmetic right 14 sign-extends the low halfword and
            // multiplies it by 4 in one step. Index 3 gives 0x30000 >> 14 = 12, while 0xFFFF gives
            // 0xFFFFFFFC (−4), which addresses the word just before +0x14.
            ctx.R1 = (uint)((int)ctx.R1 >> 14);
            ctx.R0 = ctx.R0 + 0x14;
            {
                uint temp47 = ctx.R0;
                uint temp48 = ctx.R1;
                uint temp49 = temp47 + temp48;
                ctx.N = (int)temp49 < 0;
                ctx.Z = temp49 == 0;
                ctx.C = temp49 < temp47;
                ctx.V = (int)((temp47 ^ temp49) & (temp48 ^ temp49)) < 0;
                ctx.R0 = temp49;
            }
            AGBModern.Memory.Write32(ctx.R0, ctx.R2);
            {
                uint temp50 = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp50, (temp50 & 1) != 0);
                if ((temp50 & ~1U) != returnFunction)
                {
                    if ((temp50 & ~1U) >= 0x0809D6DAU && (temp50 & ~1U) <= 0x0809D6E3U)
                        throw LibRecomp.Recomp.JumpError("SetPredefinedScript", 134862562U, temp50);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp50);
                }
            }
        }
        
        /// <summary>
        /// Reads slot R2 (a signed 16-bit index) of the word array at R0+0x14 and fills the record
        /// at R1. The word goes to +0, the index to +4, the halfword at R0+0x10 to +6 and the byte
        /// at R0+0x12 to +8. R0 returns 1 when the word is nonzero, otherwise 0.
        /// </summary>
        public static void GetPredefinedScript(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 6, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                // R4 is saved along with the return address because it holds the scaled offset
                // during the routine.
                uint temp51 = ctx.R13;
                uint temp52 = temp51 - 8;
                AGBModern.Memory.Write32(temp52, ctx.R4);
                AGBModern.Memory.Write32(temp52 + 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp52, 2);
            }
            ctx.R13 -= 8;
            ctx.R2 <<= 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            // The sign-extended index times 4 is the byte offset: index 2 gives 8, so the slot is
            // read from R0+0x1C.
            ctx.R4 = ctx.R2 << 2;
            ctx.R3 = ctx.R0;
            ctx.R3 = ctx.R3 + 0x14;
            ctx.R3 = ctx.R3 + ctx.R4;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R3, 2156560522U);
            AGBModern.Memory.Write32(ctx.R1, ctx.R3);
            // The index is stored as its low halfword, so −1 is written as 0xFFFF.
            AGBModern.Memory.Write16(ctx.R1 + 4, (ushort)ctx.R2);
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0 + 0x10, 2088795264U);
            AGBModern.Memory.Write16(ctx.R1 + 6, (ushort)ctx.R2);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x12, 471342104U);
            AGBModern.Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
            // The loaded word is tested in R0: a zero word is returned as 0 itself, and any other
            // word is replaced by 1.
            ctx.R0 = ctx.R3;
            {
                uint temp64 = ctx.R0;
                uint temp65 = 0;
                uint temp66 = temp64 - temp65;
                ctx.N = (int)temp66 < 0;
                ctx.Z = temp66 == 0;
                ctx.C = temp64 >= temp65;
                ctx.V = (int)((temp64 ^ temp65) & (temp64 ^ temp66)) < 0;
            }
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 0x01;
                }
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint temp56 = ctx.R13;
                // R4 is restored first, then the return address is popped into R1 so the result in
                // R0 is preserved.
                ctx.R4 = AGBModern.Memory.Read32(temp56, 1191724808U);
                ctx.R13 = temp56 + 4;
            }
            {
                uint temp57 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(temp57, 0x00000000);
                ctx.R13 = temp57 + 4;
            }
            {
                uint temp58 = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp58, (temp58 & 1) != 0);
                if ((temp58 & ~1U) != returnFunction)
                {
                    if ((temp58 & ~1U) >= 0x0809D6E6U && (temp58 & ~1U) <= 0x0809D70DU)
                        throw LibRecomp.Recomp.JumpError("GetPredefinedScript", 134862604U, temp58);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp58);
                }
            }
        }
        
        /// <summary>
        /// Fills the record at R1 from entry R2 (a signed 16-bit index) of a table of 12-byte
        /// entries at a fixed address. The entry's word at +8 goes to record +0 and the constant 2
        /// to +4. The halfword at +6 and byte at +8 come from the object in R0 (+0x10 and +0x12),
        /// or are 0xFFFF and 0xFF when R0 is zero.
        /// </summary>
        public static void GetFunctionScript(LibRecomp.RecompContext ctx)
        {
            uint returnFunction = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(9, 3, 4, 1, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                uint temp59 = ctx.R13;
                uint temp60 = temp59 - 8;
                AGBModern.Memory.Write32(temp60, ctx.R4);
                AGBModern.Memory.Write32(temp60 + 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp60, 2);
            }
            ctx.R13 -= 8;
            // R0 and R1 are moved to R4 and R3 because R0 and R1 are needed to compute the table
            // address.
            ctx.R4 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R2 <<= 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R1 = 0x0812F1F8;
            // The index is multiplied by 12 as ((i<<1)+i)<<2 and added to the base plus 8. For
            // index 2 this gives 4, then 6, then 24, so the word is read at base+8+24.
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 <<= 2;
            ctx.R1 = ctx.R1 + 8;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 537010178U);
            AGBModern.Memory.Write32(ctx.R3, ctx.R0);
            ctx.R0 = 0x02;
            AGBModern.Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
            {
                uint temp64 = ctx.R4;
                uint temp65 = 0;
                uint temp66 = temp64 - temp65;
                ctx.N = (int)temp66 < 0;
                ctx.Z = temp66 == 0;
                ctx.C = temp64 >= temp65;
                ctx.V = (int)((temp64 ^ temp65) & (temp64 ^ temp66)) < 0;
            }
            // A zero object pointer selects the defaults 0xFFFF and 0xFF. Either branch leaves the
            // byte value in R0 for the shared store at +8.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0xFFFF;
                AGBModern.Memory.Write16(ctx.R3 + 6, (ushort)ctx.R0);
                {
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 0xFF;
                }
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 0x10, 2090892448U);
                AGBModern.Memory.Write16(ctx.R3 + 6, (ushort)ctx.R0);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 0x12, 0x00000000);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            AGBModern.Memory.Write8(ctx.R3 + 8, (byte)ctx.R0);
            {
                uint temp67 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(temp67, 1191200512U);
                ctx.R13 = temp67 + 4;
            }
            {
                uint temp68 = ctx.R13;
                // The popped return address goes into R0 and is the jump target, so R0 ends up
                // holding that address rather than the byte stored at +8.
                ctx.R0 = AGBModern.Memory.Read32(temp68, 0x00000000);
                ctx.R13 = temp68 + 4;
            }
            {
                uint temp69 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp69, (temp69 & 1) != 0);
                if ((temp69 & ~1U) != returnFunction)
                {
                    if ((temp69 & ~1U) >= 0x0809D712U && (temp69 & ~1U) <= 0x0809D753U)
                        throw LibRecomp.Recomp.JumpError("GetFunctionScript", 134862668U, temp69);
                    else
                        LibRecomp.Recomp.IndirectJump(ctx, temp69);
                }
            }
        }
    }
}
