/*
 * Runs one leader turn by carrying out a Thumb routine's steps on the emulated CPU context:
 * registers, NZCV flags, memory and a cycle counter. It fetches the leader entity with GetLeader.
 * It enters a processing loop only when a leader exists, a speed-indexed table entry is non-zero
 * and a byte in the leader's data block is zero. Each pass fetches the leader again, shows
 * actions, clears a per-pass byte, ticks status, runs EnemyEvolution, reads player input, runs the
 * entity's action and follow-up routines, and checks IsFloorOver between most steps. R0 carries
 * the argument on entry and the 0 or 1 result on exit. All callees share ctx and global memory,
 * and every call site checks for an unwind before going on.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a value in R0, keeping only its low 8 bits in R7, and returns 0 or 1 in R0.
            /// R4-R7 are saved and restored, while R1-R3 and the flags are left as the last step
            /// set them.
            /// </summary>
            public static void RunLeaderTurn_Async(RecompContext ctx) {
                #region Prologue
                // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
                // popped target against it to choose between an ordinary return and an indirect
                // jump.
                var R14_minus_one = ctx.R14 & ~1u;
                // Each block charges its fetch cost to Scheduler.Cycles before it runs. Once the
                // count reaches NextEvent, pending events are handled here, before the body
                // starts.
                Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // PUSH {R4-R7,R14}
                uint spBase = ctx.R13;
                // Reserves five words below the incoming SP. R14 goes in the highest slot, which
                // is the word the epilogue later pops into R1 as the return target.
                uint sp = spBase - 0x14;
                Memory.Write32(sp + 0, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R7);
                Memory.Write32(sp + 16, ctx.R14);
                // The five stores are consecutive, so the amount SequentialSaving reports for that
                // address and count is taken back off the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp,5);
                ctx.R13 = spBase - 0x14;
                #endregion
                uint lhs, rhs, result;
                // Shifting left and then right by 24 keeps the low byte, so an argument of 0x1FF
                // leaves R7 = 0xFF. A zero R7 makes the first pass call TickStatusAndHealthRegen;
                // any other value skips that call once.
                ctx.R0 = ctx.R0 << 24;
                result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R7 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // R14 gets the odd return address, as a Thumb BL would set it. If an unwind is
                // active after the callee and TryResumeAt does not take the even address, this
                // method returns at once: the epilogue is skipped and the pushed words stay on the
                // emulated stack. Every later call follows this pattern.
                ctx.R14 = 0x80442DB;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80442DA))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // The leader pointer returned in R0 stays in R5. A zero pointer skips all further
                // work, and the routine returns 0.
                ctx.R5 = ctx.R0;
                lhs = ctx.R5;
                rhs = 0x0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // Comparing with zero mirrors Thumb CMP: all four flags are written, and C is
                // always true for an unsigned compare with zero. Only Z picks the branch.
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // runLoop is set only when the leader exists, its table entry is non-zero and the
                // byte at data offset 0x148 is zero. Every other path falls through and returns 0.
                bool runLoop = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x80442E5;
                    Funcs.TryActivateArtificialWeatherAbilities(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80442E4))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    // Adding zero copies R5 into R0 with flags, which passes the leader to
                    // CalcSpeedStage. Later callees receive the leader the same way.
                    lhs = ctx.R5;
                    rhs = 0x0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x80442EB;
                    Funcs.CalcSpeedStage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80442EA))
                        return;
                    Scheduler.Cycles += 5+CPUTiming.ROMFetch(9,2,4,2,4);
                    // The index is 2 × (signed halfword at base + 0x660), where base is the word
                    // stored at 0x203B418 and 0xCC << 3 = 0x660. R0 becomes 0x32 × speed stage,
                    // and the signed halfword read is at 0x80F6860 + R0 + index, so each row is 50
                    // bytes. For example, stage 1 with index 3 reads 0x80F6860 + 50 + 6 =
                    // 0x80F6898.
                    ctx.R3 = 0x80F6860;
                    ctx.R1 = 0x203B418;
                    ctx.R1 = Loads.Word(ctx.R1, 0x00D200D2);
                    ctx.R2 = 0xCC;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R2 = 0x0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x22322232);
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = 0x32;
                    // The multiply cost is charged from R0 before R0 is overwritten by the
                    // product.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R3 = 0x0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD006D006);
                    lhs = ctx.R0;
                    rhs = 0x0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(3,0,2,0,2);
                        // The word at leader + 0x70 points to the leader's data block, and 0xA4 <<
                        // 1 = 0x148 selects the byte tested here. A zero byte lets the loop run.
                        ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x00490049);
                        ctx.R1 = 0xA4;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD006D006);
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            runLoop = true;
                        }
                    }
                }
                // returnTrue records which exit the loop took. The later IsFloorOver breaks and a
                // zero byte at data + 0xF8 set it. A missing leader or the first floor check
                // inside the loop leaves it false, so the routine returns 0.
                bool returnTrue = false;
                if (runLoop) {
                    // Each pass is one round of turn processing. The loop has no exit condition of
                    // its own and ends only through a break.
                    for(;;) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        // Events are serviced at the top of every pass, so a long loop still lets
                        // scheduled events run.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x804432D;
                        Funcs.GetLeader(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804432C))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R5 = ctx.R0;
                        lhs = ctx.R5;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            // A missing leader inside the loop ends it with returnTrue false, so
                            // the routine returns 0.
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // DisplayActions_Async is called with R0 = 0. A non-zero low byte in its
                        // result skips the frame-action check below.
                        ctx.R0 = 0x0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8044339;
                        Funcs.DisplayActions_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044338))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += 4+CPUTiming.ROMFetch(3,2,2,2,2);
                            // After a zero display result, DungeonRunFrameActions runs with R0 =
                            // 12 when either the byte at base + 0x66C or the byte at base + 0x673
                            // is non-zero. If both are zero, it is skipped. R1 keeps base, so the
                            // second byte needs no reload.
                            ctx.R0 = 0x203B418;
                            ctx.R1 = Loads.Word(ctx.R0, 0x18881888);
                            ctx.R2 = 0x66C;
                            ctx.R0 = ctx.R1 + ctx.R2;
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD104D104);
                            lhs = ctx.R0;
                            rhs = 0x0;
                            result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            // runFrameActions starts true, so a non-zero byte at 0x66C alone is
                            // enough to run the frame actions.
                            bool runFrameActions = true;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Scheduler.Cycles += 2+CPUTiming.ROMFetch(2,1,2,0,2);
                                ctx.R3 = 0x673;
                                ctx.R0 = ctx.R1 + ctx.R3;
                                ctx.R0 = Memory.Read8(ctx.R0, 0xD002D002);
                                lhs = ctx.R0;
                                rhs = 0x0;
                                result = lhs - rhs;
                                ctx.Z = result == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    runFrameActions = false;
                                }
                            }
                            if (runFrameActions) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                ctx.R0 = 0xC;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 0x804435D;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804435C))
                                    return;
                            }
                        }
                        Scheduler.Cycles += 1+CPUTiming.ROMFetch(1,1,3,0,1);
                        // Clears the byte at offset 0xF8 of the leader's data block. Near the end
                        // of the pass it is read back, and if it is still zero the routine returns
                        // 1.
                        ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x21002100);
                        lhs = ctx.R0;
                        rhs = 0xF8;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R1 = 0x0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        // The flags come from the zero moved into R1, as a MOVS sets them; the
                        // byte store itself does not touch them.
                        Memory.Write8(ctx.R0, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8044369;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044368))
                            return;
                        // Only the low byte of IsFloorOver's result counts. A non-zero value here
                        // exits with returnTrue still false, so the routine returns 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        ctx.R2 = ctx.R0 >> 0x18;
                        lhs = ctx.R2;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            break;
                        }
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(3,3,3,1,1);
                        // Stores the leader pointer at base + 0xB8. R2 is stored at base + 0xBC;
                        // it is zero on this path because the floor check just passed. The word at
                        // base + 0xBC is read back later in the pass.
                        ctx.R0 = 0x203B418;
                        ctx.R1 = Loads.Word(ctx.R0, 0x30B830B8);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 0xB8;
                        Memory.Write32(ctx.R0, (uint)(ctx.R5));
                        ctx.R1 = ctx.R1 + 0xBC;
                        Memory.Write32(ctx.R1, (uint)(ctx.R2));
                        // A zero R7 runs TickStatusAndHealthRegen for the leader. A non-zero R7
                        // skips the call and resets R7 to 0, so only one pass is skipped each time
                        // R7 is set, either by the argument or by the continue path below.
                        lhs = ctx.R7;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                            lhs = ctx.R5;
                            rhs = 0x0;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 0x804439B;
                            Funcs.TickStatusAndHealthRegen(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804439A))
                                return;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            ctx.R7 = 0x0;
                            ctx.N = (int)ctx.R7 < 0;
                            ctx.Z = ctx.R7 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x804439F;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804439E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        // R4 takes the low byte of this floor check. It is zero whenever the pass
                        // goes on, and later stores use R4 as that zero.
                        ctx.R4 = ctx.R0 >> 0x18;
                        lhs = ctx.R4;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        lhs = ctx.R5;
                        rhs = 0x0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443AD;
                        Funcs.EnemyEvolution(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443AC))
                            return;
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(1,2,3,1,1);
                        // R6 keeps the address 0x203B418 for the rest of the pass. base is read
                        // through it again after each call instead of being held in a register.
                        ctx.R6 = 0x203B418;
                        ctx.R1 = Loads.Word(ctx.R6, 0x73C873C8);
                        ctx.R0 = 0x1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        // The byte at base + 0xF is 1 only while DungeonHandlePlayerInput runs.
                        // Afterwards it is written back with R4, which is zero here.
                        Memory.Write8(ctx.R1 + 0xF, (byte)(ctx.R0));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443B9;
                        Funcs.DungeonHandlePlayerInput(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443B8))
                            return;
                        Scheduler.Cycles += 1+CPUTiming.ROMFetch(0,0,2,1,1);
                        ctx.R0 = Loads.Word(ctx.R6, 0xF000F000);
                        Memory.Write8(ctx.R0 + 0xF, (byte)(ctx.R4));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443C1;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443C0))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // From this check onward, a non-zero floor result exits with returnTrue
                        // set, so the routine returns 1.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            returnTrue = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        lhs = ctx.R5;
                        rhs = 0x0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443CD;
                        // ExecuteEntityDungeonAction_Async, sub_8086AC0 and TryForcedLoss_Async
                        // (called with R0 = 0) run back to back with no floor check between them.
                        // IsFloorOver is consulted only after all three.
                        Funcs.ExecuteEntityDungeonAction_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443CC))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443D1;
                        Funcs.sub_8086AC0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443D0))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R0 = 0x0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443D7;
                        Funcs.TryForcedLoss_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443D6))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x80443DB;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80443DA))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            returnTrue = true;
                            break;
                        }
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(5,0,1,1,1);
                        // Reads the first halfword of the leader's data block. If bit 15 (0x80 <<
                        // 8 = 0x8000) is set, the halfword is rewritten as (value & 0x7FFF) |
                        // 0x4000, so 0x8123 becomes 0x4123. Otherwise it is left unchanged.
                        ctx.R2 = Loads.Word(ctx.R5 + 0x70, 0x23802380);
                        ctx.R1 = Loads.Halfword(ctx.R2, 0x021B021B);
                        ctx.R3 = 0x80;
                        ctx.R3 = ctx.R3 << 8;
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7,1,0,0,0);
                            // R3 - 1 turns 0x8000 into the mask 0x7FFF, and 0x80 << 7 = 0x4000 is
                            // the bit set in place of bit 15. Adding zero copies that bit into R1
                            // with flags.
                            ctx.R3 = ctx.R3 - 1;
                            ctx.R0 = ctx.R3;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.R3 = 0x80;
                            ctx.R3 = ctx.R3 << 7;
                            lhs = ctx.R3;
                            rhs = 0x0;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R1 = result;
                            result = ctx.R0 | ctx.R1;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.R0 = result;
                            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8044405;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044404))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            returnTrue = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x804440F;
                        Funcs.sub_8044454_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804440E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 0x8044413;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044412))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                        ctx.R0 = ctx.R0 << 0x18;
                        // R4 again takes the low byte of the floor check. Past the break it is
                        // zero, and the continue path stores it into base + 0xBC.
                        ctx.R4 = ctx.R0 >> 0x18;
                        lhs = ctx.R4;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            returnTrue = true;
                            break;
                        }
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(2,0,2,0,2);
                        // A non-zero word at base + 0xBC leads to a call to sub_805F02C. The word
                        // is then cleared with R4, R7 is set to 1 and the next pass starts, so
                        // that pass skips TickStatusAndHealthRegen.
                        ctx.R2 = Loads.Word(ctx.R6, 0x30BC30BC);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 0xBC;
                        ctx.R1 = Loads.Word(ctx.R0, 0xD008D008);
                        lhs = ctx.R1;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 0x804442B;
                            Funcs.sub_805F02C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804442A))
                                return;
                            Scheduler.Cycles += 1+CPUTiming.ROMFetch(1,1,2,0,1);
                            ctx.R0 = Loads.Word(ctx.R6, 0x60046004);
                            lhs = ctx.R0;
                            rhs = 0xBC;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Memory.Write32(ctx.R0, (uint)(ctx.R4));
                            // continue skips the final byte check and the halfword store. Control
                            // goes straight to the next pass's event check and leader fetch.
                            ctx.R7 = 0x1;
                            ctx.N = (int)ctx.R7 < 0;
                            ctx.Z = ctx.R7 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            continue;
                        }
                        // With a zero word at base + 0xBC, the byte at data + 0xF8 cleared earlier
                        // decides the outcome: if it is still zero, the loop ends with a result of
                        // 1.
                        Scheduler.Cycles += 2+CPUTiming.ROMFetch(1,0,2,0,2);
                        ctx.R0 = Loads.Word(ctx.R5 + 0x70, 0x78007800);
                        ctx.R0 = ctx.R0 + 0xF8;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD004D004);
                        lhs = ctx.R0;
                        rhs = 0x0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            returnTrue = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                        // Otherwise R1, which is zero on this path, is written as a halfword at
                        // base + 0x660 (0xCC << 3). That is the same index the pre-loop table
                        // lookup read, and the next pass then begins.
                        ctx.R3 = 0xCC;
                        ctx.R3 = ctx.R3 << 3;
                        lhs = ctx.R2;
                        rhs = ctx.R3;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }
                // R0 becomes 1 for returnTrue, and 0 for every other path, including a missing
                // leader or a loop that never ran.
                if (returnTrue) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    ctx.R0 = 0x1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // Only the zero-result path checks the event counter here; the result-1 path
                    // goes straight to the epilogue.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = 0x0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                #region Epilogue
                // POP {R4-R7}
                Scheduler.Cycles += 2+CPUTiming.ROMFetch(0,0,1,1,1);
                // Restores R4-R7 from the four words at SP, then pops the word saved from R14 into
                // R1 as the branch target.
                uint spEpilogue = ctx.R13;
                uint sp_ = spEpilogue;
                ctx.R4 = Memory.Read32(sp_ + 0, 0x47084708);
                ctx.R5 = Memory.Read32(sp_ + 4, 0x47084708);
                ctx.R6 = Memory.Read32(sp_ + 8, 0x47084708);
                ctx.R7 = Memory.Read32(sp_ + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_,4);
                // SP moves past the four restored words, and then past the return word, ending at
                // the value it had before the push.
                ctx.R13 = spEpilogue + 0x10;
                // POP {R1}; BX R1
                uint spR14 = ctx.R13;
                uint spReturn = spR14;
                ctx.R1 = Memory.Read32(spReturn, 0xB570B570);
                ctx.R13 = spR14 + 0x4;
                uint target = ctx.R1;
                // The jump cost is charged with bit 0 of the target passed as the second argument
                // to JumpCycles.
                Scheduler.Cycles += CPUTiming.JumpCycles(target,(target & 1) != 0);
                // A target equal to the entry R14, ignoring bit 0, ends as an ordinary return. Any
                // other target inside this function's bytes throws a JumpError. A target outside
                // them is handed to Recomp.IndirectJump, and this method returns after it.
                if ((target & ~1u) != R14_minus_one) {
                    if ((target & ~1u) - 0x80442D2u < 386u) { // 080442D2 - 08044454 (function bytes)
                        throw Recomp.JumpError("RunLeaderTurn_Async",0x8044452,target);
                    }
                    Recomp.IndirectJump(ctx,target);
                    return;
                }
                #endregion
            }
        }
    }
}
