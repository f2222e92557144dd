/*
 * Each method carries out one move action on a shared RecompContext, which holds registers R0–R14
 * and the N, Z, C and V flags. A method reads its inputs from R0–R3 and returns its result in R0.
 * The common shape is this: charge cycles to Scheduler and run any due events, push the registers
 * it must preserve and R14 onto the stack at R13, move the arguments into place, call one or more
 * Funcs helpers, then pop and leave through the saved return address. Before each helper call, R14
 * is loaded with a resume address, and after the call an unwinding check may end the method early.
 * Five methods return a fixed 1, while BasicFireMoveAction, GustMoveAction and RazorWindMoveAction
 * can return 0 or 1 depending on the path taken and on what HandleDamagingMove reported.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Runs the damage step, and only when it reports non-zero, a follow-up check that can
            /// apply a burn. Returns in R0 the value of R8, which is 0 unless the damage step
            /// reported non-zero. Incoming R0–R3 are kept in R6, R7, R5 and R4 so they survive the
            /// calls.
            /// </summary>
            public static void BasicFireMoveAction(RecompContext ctx) {
                 // The caller's return address with the low bit cleared. The exit code compares
                 // the popped return address against it to decide whether to simply return to the
                 // C# caller.
                 uint region_start = ctx.R14 & ~1U;
                // Charges the entry block's fetch cost before checking for a due event, so
                // HandleEvents runs before any register is changed.
                Scheduler.Cycles += CPUTiming.ROMFetch(9,2,2,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                // Pushes R4–R7 and R14 as five consecutive words, lowest register at the lowest
                // address, so the epilogue reads them back at the same offsets.
                ctx.R13 -= 0x14;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                // The five stores are consecutive, so the amount SequentialSaving gives for this
                // run is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                }
                // R8 is saved by copying it through R7, which was already pushed above, into its
                // own stack word.
                ctx.R7 = ctx.R8;
                ctx.R13 -= 4;
                Memory.Write32(ctx.R13 - 0, ctx.R7);
                // Reserves one more word at the top of the stack as an extra outgoing argument
                // slot, filled just before the HandleDamagingMove call.
                ctx.R13 -= 4;
                // Incoming R0–R3 are parked in R6, R7, R5 and R4, so they can be handed out again
                // after each helper call overwrites the low registers.
                ctx.R6 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R4 = ctx.R3;
                // R8 starts as 0 and becomes 1 only in the branch after a non-zero damage result.
                // It is the method's return value.
                ctx.R0 = 0;
                ctx.R8 = ctx.R0;
                {
                // Copies R6 into R0 with flags set as for adding zero. C and V always come out
                // false, because adding zero can neither carry nor overflow; N and Z reflect the
                // value.
                uint a = ctx.R6;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // R14 holds the resume address with its low bit set. The unwinding check below
                // uses the same address with that bit cleared.
                ctx.R14 = 0x80581EB;
                Funcs.SendThawedMessage(ctx);
                // While an unwind is in progress, this frame continues only when TryResumeAt
                // accepts this call site; otherwise the method returns at once.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80581EA))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6,1,1,0,0);
                // 0x80 shifted left by one gives 0x100, which is passed to HandleDamagingMove in
                // R3.
                ctx.R3 = 0x80;
                ctx.R3 <<= 1;
                // The incoming R3 goes into the reserved stack word as an argument beyond the four
                // register ones. R0–R2 are set back to the incoming values.
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7;
                {
                uint a = ctx.R5;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x80581FB;
                Funcs.HandleDamagingMove(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80581FA))
                    return;
                // Compares the damage result with zero. Only Z matters to the branch; for a
                // subtraction of zero, C is always true and V always false.
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                {
                uint a = ctx.R0;
                uint b = 0x0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ result)) < 0);
                }
                // A zero result means no follow-up: only the fetch cost is charged and R8 stays 0.
                if(ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,1,2,0,2);
                // Loads a signed 16-bit value from the fixed address 0x80F4DBA (R1 is a zero
                // offset) as the third argument to sub_805727C.
                ctx.R0 = 0x80F4DBA;
                ctx.R1 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 473504825u);
                ctx.R1 = 1;
                // R8 becomes 1 here, so any non-zero damage result makes the method return 1,
                // whatever the later checks decide.
                ctx.R8 = ctx.R1;
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7;
                {
                uint a = ctx.R1;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8058211;
                Funcs.sub_805727C(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8058210))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // Shifting left by 24 keeps only the low byte of sub_805727C's result for the zero
                // test. For example, 0x100 becomes 0 and skips the burn step, while 0x01 becomes
                // 0x01000000 and takes it.
                ctx.R0 <<= 24;
                {
                uint a = ctx.R0;
                uint b = 0x0;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ result)) < 0);
                }
                if(ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R7;
                {
                // A copy of R1 onto itself that updates only C and V, both cleared. The next block
                // sets N and Z from the zero placed in R3.
                uint a = ctx.R1;
                uint b = 0x0;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R1 = result;
                }
                // BurnedStatusTarget gets the incoming R0 and R1, with R2 and R3 both zero.
                ctx.R2 = 0;
                {
                uint result = 0x0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8058223;
                Funcs.BurnedStatusTarget(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8058222))
                    return;
                }
                }
                // The cost of the pops and the return is charged in one step before the registers
                // are restored.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,0,2,1,2);
                // The return value is taken from R8 before R8 is restored from the stack.
                ctx.R0 = ctx.R8;
                // Skips the argument slot, then reads the R8 value pushed at entry back through
                // R3.
                ctx.R13 += 4;
                ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
                ctx.R13 += 4;
                ctx.R8 = ctx.R3;
                // Restores R4–R7 from the saved block. The saved R14 value is then read into R1
                // and used as the return target.
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                ctx.R1 = Memory.Read32(ctx.R13, 1304055226u);
                ctx.R13 += 4;
                // Charges the branch cost, passing bit 0 of the target along as a flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                // When the popped address matches the one recorded at entry, the C# method simply
                // returns. Otherwise, a target inside this method's own range 0x80581D2–0x8058233
                // throws JumpError, and any other address is handed to IndirectJump.
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x80581D2U && (ctx.R1 & ~1U) <= 0x8058233U){
                        throw Recomp.JumpError("BasicFireMoveAction",0x805822EU,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Calls ExposeStatusTarget with the incoming R0 and R1, plus an R2 chosen from the
            /// halfword at offset 2 of the block that R2 points to. Always returns 1.
            /// </summary>
            public static void ExposeMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,2,2,1,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                }
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R2 must point at readable memory. The halfword at R2+2 is compared with 0x13B.
                ctx.R1 = Loads.Halfword(ctx.R2 + 2, 575742545u);
                ctx.R0 = 0x13B;
                // R2 defaults to 0x51 and becomes 0x7A only when the halfword equals 0x13B. For
                // example, 0x13B gives 0x7A, while 0x13C leaves 0x51.
                ctx.R2 = 0x51;
                {
                uint a = ctx.R1;
                uint b = ctx.R0;
                uint result = a - b;
                ctx.Z = result == 0;
                if(ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R2 = 0x7A;
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                // Restores the incoming R0 and R1 from R3 and R4, since R1 was overwritten by the
                // halfword load.
                ctx.R0 = ctx.R3;
                ctx.R1 = ctx.R4;
                {
                uint a = ctx.R1;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x805824F;
                Funcs.ExposeStatusTarget(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805824E))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                // The result is 1 regardless of what ExposeStatusTarget returned; N and Z are set
                // from it.
                ctx.R0 = 1;
                {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                }
                // Pops R4, then pops the saved return address into R1.
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R13 += 4;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x8058236U && (ctx.R1 & ~1U) <= 0x805825BU){
                        throw Recomp.JumpError("ExposeMoveAction",0x8058254U,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Passes the incoming R0 and R1 to BoostHitChanceStat, with R2 loaded from the word at
            /// 0x8106A50, and returns 1. Only R14 is pushed; no other register is preserved.
            /// </summary>
            public static void DoubleTeamMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,2,2,2,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 4;
                Memory.Write32(ctx.R13 - 0, ctx.R14);
                }
                ctx.R2 = 0x8106A50;
                ctx.R2 = Loads.Word(ctx.R2, 4184734061u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8058267;
                Funcs.BoostHitChanceStat(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8058266))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                // R0 is set to 1 whatever BoostHitChanceStat returned.
                ctx.R0 = 0x1;
                {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                }
                // Pops the return address into R1 and leaves as the other methods do. Here the
                // own-range check covers 0x805825E–0x805826F.
                ctx.R1 = Memory.Read32(ctx.R13, 1783654992u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x805825EU && (ctx.R1 & ~1U) <= 0x805826FU){
                        throw Recomp.JumpError("DoubleTeamMoveAction",0x805826AU,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Calls HandleDamagingMove with the incoming R0, R1 and R2, an R3 of 0x100 or 0x200
            /// chosen from a byte reached through R1, and the incoming R3 on the stack. Returns 1
            /// if the damage step reported non-zero, else 0.
            /// </summary>
            public static void GustMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8,1,3,0,2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                // Pushes R4, R5 and R14, then reserves one more word for the stacked argument.
                ctx.R13 -= 12;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                }
                ctx.R13 -= 4;
                // R4 and R5 keep the incoming R0 and R2 across the byte lookup, while the incoming
                // R3 moves to R2 until it is stored on the stack.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R2;
                ctx.R2 = ctx.R3;
                ctx.R3 = 0x1;
                // R1 must point at a structure whose word at offset 112 is itself a pointer; the
                // byte 192 past that pointer is read.
                ctx.R0 = Loads.Word(ctx.R1 + 112, 2013296640u);
                ctx.R0 += 192;
                ctx.R0 = Memory.Read8(ctx.R0, 100664832u);
                // Subtracts 7 and keeps only the low byte, so values below 7 wrap: 6 becomes 0xFF.
                ctx.R0 -= 7;
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                {
                uint a = ctx.R0;
                uint b = 0x1;
                uint result = a - b;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                // C set and Z clear means the byte is above 1 unsigned, which keeps R3 at 1;
                // otherwise R3 becomes 2. Byte 7 gives 0 and byte 8 gives 1, both leading to 2;
                // byte 9 gives 2 and byte 6 gives 0xFF, both keeping 1.
                if(ctx.C && !ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R3 = 0x2;
                }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,1,1,0,0);
                // Scales R3 to 0x100 or 0x200.
                ctx.R3 <<= 8;
                // The incoming R3, held in R2, goes into the reserved stack word as the extra
                // argument.
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R4;
                {
                uint a = ctx.R5;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x805829B;
                Funcs.HandleDamagingMove(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805829A))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,0,1,1,1);
                // Turns the damage result into 0 or 1: negating and ORing with the value sets bit
                // 31 for any non-zero input. So 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, which shifts
                // down to 1, while 0 stays 0.
                ctx.R1 = ctx.R0;
                {
                uint a = ctx.R1;
                uint b = 0x0;
                uint result = b - a;
                ctx.V = ((int)((b ^ a) & (b ^ result)) < 0);
                ctx.R0 = result;
                }
                ctx.R0 |= ctx.R1;
                {
                // C takes bit 30, the last bit shifted out by a right shift of 31, read before R0
                // is replaced.
                uint result = ctx.R0 >> 31;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = result;
                }
                // Drops the argument slot before popping R4, R5 and the return address.
                ctx.R13 += 4;
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 += 8;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x8058272U && (ctx.R1 & ~1U) <= 0x80582A9U){
                        throw Recomp.JumpError("GustMoveAction",0x80582A8U,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Calls BoostDefensiveStat with the incoming R0 and R1, R2 from the word at 0x8106A4C
            /// and R3 = 1, then always returns 1.
            /// </summary>
            public static void BasicRaiseDefenseMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,2,1,2,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 4;
                Memory.Write32(ctx.R13 - 0, ctx.R14);
                }
                ctx.R2 = 0x8106A4C;
                ctx.R2 = Loads.Word(ctx.R2, 4028559390u);
                {
                // Sets R3 to 1, with N and Z updated from it.
                uint result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x80582B9;
                Funcs.BoostDefensiveStat(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80582B8))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = 0x1;
                {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                }
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x80582AEU && (ctx.R1 & ~1U) <= 0x80582C3U){
                        throw Recomp.JumpError("BasicRaiseDefenseMoveAction",0x80582BCU,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Calls TryInflictParalysisStatus with the incoming R0 and R1 and R2 = 1, ignores its
            /// result and returns 1.
            /// </summary>
            public static void DisableMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 4;
                Memory.Write32(ctx.R13 - 0, ctx.R14);
                }
                {
                uint result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x80582CD;
                Funcs.TryInflictParalysisStatus(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80582CC))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = 0x1;
                {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                }
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x80582C6U && (ctx.R1 & ~1U) <= 0x80582D1U){
                        throw Recomp.JumpError("DisableMoveAction",0x80582D0U,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Calls BoostOffensiveStat with the incoming R0 and R1, R2 from the word at 0x8106A4C
            /// (the same word BasicRaiseDefenseMoveAction loads), and R3 = 1; returns 1.
            /// </summary>
            public static void BasicRaiseAttackMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3,2,1,2,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 4;
                Memory.Write32(ctx.R13 - 0, ctx.R14);
                }
                ctx.R2 = 0x8106A4C;
                ctx.R2 = Loads.Word(ctx.R2, 4028559390u);
                {
                uint result = 0x1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x80582E1;
                Funcs.BoostOffensiveStat(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80582E0))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = 0x1;
                {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                }
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x80582D6U && (ctx.R1 & ~1U) <= 0x80582EBU){
                        throw Recomp.JumpError("BasicRaiseAttackMoveAction",0x80582E4U,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Asks MoveMatchesBideClassStatus first. A zero low byte sends the move to
            /// SetChargeStatusTarget and returns 1. Otherwise the method deals damage, calls
            /// sub_8079764 on the incoming R0, and returns 1 only if HandleDamagingMove reported
            /// non-zero.
            /// </summary>
            public static void RazorWindMoveAction(RecompContext ctx) {
                 uint region_start = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(7,1,1,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                {

                ctx.R13 -= 20;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                }
                ctx.R13 -= 4;
                // Incoming R0–R3 are kept in R5, R7, R4 and R6 across the calls.
                ctx.R5 = ctx.R0;
                ctx.R7 = ctx.R1;
                ctx.R4 = ctx.R2;
                ctx.R6 = ctx.R3;
                {
                // MoveMatchesBideClassStatus receives the incoming R0 unchanged and the incoming
                // R2 as R1.
                uint a = ctx.R4;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x80582FF;
                Funcs.MoveMatchesBideClassStatus(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80582FE))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // Only the low byte of the result decides the path; for example, 0x100 counts as
                // zero.
                ctx.R0 <<= 24;
                {
                uint result = ctx.R0;
                ctx.Z = result == 0;
                }
                if(ctx.Z){
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,1,1,2,1);
                // Charge path: the word at 0x80FAC54 becomes the stacked argument, R0 and R1 both
                // carry the incoming R0, R2 is 4, and R3 is the incoming R2.
                ctx.R0 = 0x80FAC54;
                ctx.R0 = Loads.Word(ctx.R0, 472390696u);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R5;
                ctx.R2 = 4;
                {
                uint a = ctx.R4;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x805833B;
                Funcs.SetChargeStatusTarget(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805833A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                // The charge path always yields 1.
                ctx.R4 = 0x1;
                } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,1,1,2,1);
                // Damage path: R3 comes from the word at 0x80F4F50, and the incoming R3 goes on
                // the stack, with the incoming R0, R1 and R2 in registers.
                ctx.R0 = 0x80F4F50;
                ctx.R3 = Loads.Word(ctx.R0, 472390696u);
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R7;
                {
                uint a = ctx.R4;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8058315;
                Funcs.HandleDamagingMove(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8058314))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                // The same zero-or-one conversion as in GustMoveAction, kept in R4 so it survives
                // the sub_8079764 call.
                ctx.R1 = 0 - ctx.R0;
                ctx.R1 |= ctx.R0;
                ctx.R4 = ctx.R1 >> 31;
                {
                // sub_8079764 gets the incoming R0, and its own result is discarded.
                uint a = ctx.R5;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x8058321;
                Funcs.sub_8079764(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8058320))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,0,1,1,1);
                {
                // R4, set by whichever path ran, becomes the return value before R4 is restored.
                uint a = ctx.R4;
                uint b = 0x0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
                ctx.R0 = result;
                }
                // Drops the argument slot, restores R4–R7, then pops the return address.
                ctx.R13 += 4;
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
                // Here the own-range check covers 0x80582EE–0x805834B.
                if((ctx.R1&~1) != region_start) {
                    if((ctx.R1 & ~1U) >= 0x80582EEU && (ctx.R1 & ~1U) <= 0x805834BU){
                        throw Recomp.JumpError("RazorWindMoveAction",0x8058344U,ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
