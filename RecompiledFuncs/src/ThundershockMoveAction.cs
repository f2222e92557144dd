/*
 * Runs a group of battle move handlers as straight-line code over a shared RecompContext, which
 * holds Thumb-style registers R0–R14 and flags N, Z, C, V, with Memory as the address space and
 * Scheduler.Cycles counting cycles. Each method charges its fetch cost, services scheduler events
 * if the count has reached NextEvent, and saves registers on the emulated stack. It calls other
 * handlers by setting R14 to an odd return value and invoking them directly. After every such
 * call, if Recomp.IsUnwinding is set and TryResumeAt rejects this method's resume point, the
 * method returns at once. Each method ends by popping the saved return value into R1, with its
 * result in R0, and then returns plainly, throws, or goes through Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls HandleDamagingMove first. Only if that returns nonzero in R0 does it read a signed
        /// halfword from a fixed address and pass it, with the caller's R0 and R1, to sub_805727C.
        /// If that result's low byte is nonzero, TryInflictParalysisStatus runs with R2 = 0. R0 on
        /// return is 1 when HandleDamagingMove returned nonzero and 0 otherwise, whatever the later
        /// calls return.
        /// </summary>
        public static void ThundershockMoveAction(RecompContext ctx)
        {
            // Bit 0 is cleared so the popped return value at the end can be compared with it
            // regardless of its Thumb bit; a match means an ordinary return to the caller.
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            // Events are checked only here on entry; cycles added later in this method are not
            // tested against NextEvent here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Five words go below the current stack pointer: R4–R7 at increasing addresses and
                // R14 last at sp-4. This matches the epilogue, which reads back four registers and
                // then the return value into R1.
                uint sp = ctx.R13; uint memBase0 = sp - 20;
                Memory.Write32(memBase0, ctx.R4);
                Memory.Write32(memBase0 + 4, ctx.R5);
                Memory.Write32(memBase0 + 8, ctx.R6);
                Memory.Write32(memBase0 + 12, ctx.R7);
                Memory.Write32(memBase0 + 16, ctx.R14);
                // The charge added above counts separate accesses, so the amount SequentialSaving
                // gives for these five consecutive words is taken back.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase0, 5);
                ctx.R13 = sp - 20;
            }
            // sub sp, #4
            ctx.R13 -= 4;
            // mov r5, r0
            ctx.R5 = ctx.R0;
            // mov r6, r1
            ctx.R6 = ctx.R1;
            // R7 holds the method's result and stays 0 unless HandleDamagingMove returns nonzero.
            ctx.R7 = 0;
            // movs r4, #128
            ctx.R4 = 128;
            // lsls r4, r4, #1
            ctx.R4 <<= 1;
            // The caller's R3 is stored in the freshly reserved stack word at [sp], the slot the
            // ARM calling convention uses for a fifth argument, and R3 itself becomes 256 (128
            // shifted left once).
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = ctx.R4;
            {
                // Adding zero copies R3 unchanged, so C and V always come out false, and N and Z
                // reflect the value 256: both false.
                uint tmp = ctx.R3 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R3;
                ctx.V = (int)((ctx.R3 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R3 = tmp;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134585623 has bit 0 set, as a Thumb return value would; the resume check below uses
            // the same value with bit 0 cleared, 134585622.
            ctx.R14 = 134585623;
            HandleDamagingMove(ctx);
            // When an unwind is in progress and this resume point is not accepted, the method
            // returns immediately with its saved registers and extra stack word still on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585622)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only Z is updated, from R0 compared with zero; a zero result skips both follow-up
            // calls and leaves R7 at 0.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // R7 is set before the follow-up calls, so the result is 1 even if neither later
                // call passes its test.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 135220706;
                ctx.R1 = 0;
                // R0 plus R1 (zero) forms the address of a signed halfword whose sign-extended
                // value becomes R2, the third argument to sub_805727C; a halfword reading as -1
                // gives R2 = 4294967295.
                ctx.R2 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529);
                ctx.R0 = ctx.R5;
                {
                    // R1 receives a copy of the saved second argument; these flag updates leave C
                    // and V false and are overwritten before anything tests them.
                    uint tmp = ctx.R6 + (uint)0;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                    ctx.R1 = tmp;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134585643;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585642)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of R0, so the test below treats the
                // result as an 8-bit value: a return of 256 becomes 0 and skips the next call,
                // while 1 or 257 both pass.
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0;
                ctx.Z = shifted == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    {
                        uint tmp = ctx.R6 + (uint)0;
                        ctx.C = tmp < ctx.R6;
                        ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                        ctx.R1 = tmp;
                    }
                    // These set N false and Z true, as a flag-setting move of 0 into R2 would; C
                    // and V come from the block above.
                    ctx.N = (int)0u < 0;
                    ctx.Z = 0u == 0;
                    ctx.R2 = 0u;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134585659;
                    // The first two arguments are again the caller's original R0 and R1, taken
                    // from R5 and R6, because the earlier calls may have changed R0–R3.
                    TryInflictParalysisStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585658)) return;
                }
            }

            // Both branch paths join here, and the fetch charge covers the result copy and the
            // pops that follow.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // adds r0, r7, #0
            {
                // R0 takes R7, so the returned value is the 1 or 0 decided right after
                // HandleDamagingMove.
                uint tmp = ctx.R7 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R7;
                ctx.V = (int)((ctx.R7 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R0 = tmp;
            }
            // Releases the stack word reserved for the fifth argument, so R13 points at the saved
            // R4 again.
            ctx.R13 += 4;
            uint sp0 = ctx.R13; uint memBase1 = sp0;
            // R4–R7 come back from the words written on entry, restoring the caller's values.
            ctx.R4 = Memory.Read32(memBase1, 1191724808u);
            ctx.R5 = Memory.Read32(memBase1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(memBase1 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(memBase1 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase1, 4);
            ctx.R13 = sp0 + 16;
            uint sp1 = ctx.R13; uint memBase2 = sp1;
            // The word saved from R14 on entry is read into R1, so the caller's R1 is not
            // preserved across this method.
            ctx.R1 = Memory.Read32(memBase2, 1306676706u);
            ctx.R13 = sp1 + 4;
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // The method does more than return only when the popped value, ignoring bit 0, differs
            // from the caller's return address.
            if ((returnTarget & ~1u) != returnAddr)
            {
                // A target inside this span, which holds this method's own resume points such as
                // 134585622 and 134585642, is treated as an error through Recomp.JumpError rather
                // than jumped to.
                if ((returnTarget & ~1u) >= 134585602 && (returnTarget & ~1u) < 134585672)
                    throw Recomp.JumpError("ThundershockMoveAction", 134585666, returnTarget);
                // Any other target leaves through Recomp.IndirectJump with the current register
                // state, with R0 still holding the result.
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Passes the caller's R0, R1 and R3 unchanged to TryInflictParalysisStatus with R2 = 1,
        /// then returns 1 in R0 whatever that call returns. Only R14 is saved, because no other
        /// register is needed after the call.
        /// </summary>
        public static void ThunderWaveMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {lr}
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.N = (int)1u < 0;
            ctx.Z = 1u == 0;
            // Sets R2 to 1 as a flag-setting move would, so N and Z are both false.
            ctx.R2 = 1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585681;
            TryInflictParalysisStatus(ctx);
            // If this point is not resumed during an unwind, the pushed return word is left on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585680)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.N = (int)1 < 0;
            ctx.Z = 1 == 0;
            ctx.R0 = 1;
            {
                uint sp1 = ctx.R13;
                // Pops the saved R14 into R1, which puts R13 back at its value on entry.
                ctx.R1 = Memory.Read32(sp1, 0u);
                ctx.R13 = sp1 + 4;
            }
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddr)
            {
                // The constants here bound this method's own span, which contains its resume point
                // 134585680.
                if ((returnTarget & ~1u) >= 134585674 && (returnTarget & ~1u) < 134585686)
                    throw Recomp.JumpError("ThunderWaveMoveAction", 134585684, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Follows the same path as ThundershockMoveAction. It saves registers, passes 256 in R3
        /// and the caller's R3 on the stack to HandleDamagingMove, and returns 1 or 0 from R7. The
        /// one difference is that sub_805727C gets R2 = 0 rather than a halfword loaded from
        /// memory, before the low-byte test that gates TryInflictParalysisStatus.
        /// </summary>
        public static void ZapCannonMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13; uint memBase0 = sp - 20;
                Memory.Write32(memBase0, ctx.R4);
                Memory.Write32(memBase0 + 4, ctx.R5);
                Memory.Write32(memBase0 + 8, ctx.R6);
                Memory.Write32(memBase0 + 12, ctx.R7);
                Memory.Write32(memBase0 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase0, 5);
                ctx.R13 = sp - 20;
            }
            // sub sp, #4
            ctx.R13 -= 4;
            // mov r5, r0
            ctx.R5 = ctx.R0;
            // mov r6, r1
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            // movs r4, #128
            ctx.R4 = 128;
            // lsls r4, r4, #1
            ctx.R4 <<= 1;
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = ctx.R4;
            {
                uint tmp = ctx.R3 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R3;
                ctx.V = (int)((ctx.R3 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R3 = tmp;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585711;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585710)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R7 = 1;
                ctx.R0 = ctx.R5;
                {
                    uint tmp = ctx.R6 + (uint)0;
                    ctx.C = tmp < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                    ctx.R1 = tmp;
                }
                ctx.N = (int)0u < 0;
                ctx.Z = 0u == 0;
                // R2 is zeroed here, so sub_805727C receives a zero third argument, and the
                // paralysis call below sets it to zero again.
                ctx.R2 = 0;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134585727;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585726)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As in ThundershockMoveAction, only the low byte of the returned R0 decides
                // whether TryInflictParalysisStatus runs.
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0;
                ctx.Z = shifted == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    {
                        uint tmp = ctx.R6 + (uint)0;
                        ctx.C = tmp < ctx.R6;
                        ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                        ctx.R1 = tmp;
                    }
                    ctx.N = (int)0u < 0;
                    ctx.Z = 0u == 0;
                    ctx.R2 = 0u;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134585743;
                    TryInflictParalysisStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585742)) return;
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // adds r0, r7, #0
            {
                uint tmp = ctx.R7 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R7;
                ctx.V = (int)((ctx.R7 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R0 = tmp;
            }
            ctx.R13 += 4;
            uint sp0 = ctx.R13; uint memBase1 = sp0;
            ctx.R4 = Memory.Read32(memBase1, 1191724808u);
            ctx.R5 = Memory.Read32(memBase1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(memBase1 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(memBase1 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase1, 4);
            ctx.R13 = sp0 + 16;
            uint sp1 = ctx.R13; uint memBase2 = sp1;
            // The return value saved from R14 is popped into R1 and compared with the entry value
            // below.
            ctx.R1 = Memory.Read32(memBase2, 3036722432u);
            ctx.R13 = sp1 + 4;
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddr)
            {
                // Targets inside this method's own span, which contains its resume points
                // 134585710 through 134585742, raise JumpError.
                if ((returnTarget & ~1u) >= 134585690 && (returnTarget & ~1u) < 134585752)
                    throw Recomp.JumpError("ZapCannonMoveAction", 134585750, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Passes R0–R3 straight through to ImmobilizedStatusTarget and returns 1 in R0 whatever
        /// that call returns.
        /// </summary>
        public static void BlockMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {lr}
            uint sp0 = ctx.R13;
            Memory.Write32(sp0 - 4, ctx.R14);
            ctx.R13 = sp0 - 4;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585759;
            // R14 holds an odd value, and the resume check uses it with bit 0 cleared, 134585758.
            ImmobilizedStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585758)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // movs r0, #1
            ctx.N = (int)1u < 0;
            ctx.Z = 1u == 0;
            // The result is fixed at 1; N and Z are set as for a flag-setting move, while C and V
            // keep whatever the callee left.
            ctx.R0 = 1u;
            // pop {r1}
            uint sp1 = ctx.R13;
            ctx.R1 = Memory.Read32(sp1, 3036722432u);
            ctx.R13 = sp1 + 4;
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // Same return rule as the other handlers: an equal address is a plain return, a target
            // within this method's span throws, and anything else goes through IndirectJump.
            if ((returnTarget & ~1u) != returnAddr)
            {
                if ((returnTarget & ~1u) >= 134585754 && (returnTarget & ~1u) < 134585764)
                    throw Recomp.JumpError("BlockMoveAction", 134585762, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Calls PoisonedStatusTarget with the caller's R0, R1 and R3 and with R2 forced to 1, then
        /// returns 1.
        /// </summary>
        public static void PoisonGasMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {lr}
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // movs r2, #1
            ctx.N = (int)1u < 0;
            ctx.Z = 1u == 0;
            ctx.R2 = 1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585773;
            // Only R14 was pushed, so an unwind that does not resume here leaves one word on the
            // emulated stack.
            PoisonedStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585772)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.N = (int)1 < 0;
            ctx.Z = 1 == 0;
            ctx.R0 = 1;
            {
                uint sp1 = ctx.R13;
                ctx.R1 = Memory.Read32(sp1, 0u);
                ctx.R13 = sp1 + 4;
            }
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddr)
            {
                if ((returnTarget & ~1u) >= 134585766 && (returnTarget & ~1u) < 134585778)
                    throw Recomp.JumpError("PoisonGasMoveAction", 134585776, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Same shape as PoisonGasMoveAction but calls BadlyPoisonedStatusTarget, again with R2 = 1
        /// and a fixed result of 1.
        /// </summary>
        public static void ToxicMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {lr}
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // movs r2, #1
            ctx.N = (int)1u < 0;
            ctx.Z = 1u == 0;
            ctx.R2 = 1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585789;
            // R2 = 1 is the only argument this method sets; R0, R1 and R3 arrive unchanged from
            // the caller.
            BadlyPoisonedStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585788)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.N = (int)1 < 0;
            ctx.Z = 1 == 0;
            ctx.R0 = 1;
            {
                uint sp1 = ctx.R13;
                ctx.R1 = Memory.Read32(sp1, 0u);
                ctx.R13 = sp1 + 4;
            }
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddr)
            {
                if ((returnTarget & ~1u) >= 134585782 && (returnTarget & ~1u) < 134585794)
                    throw Recomp.JumpError("ToxicMoveAction", 134585792, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

        /// <summary>
        /// Same flow as ThundershockMoveAction, including the signed halfword read into R2 for
        /// sub_805727C. The halfword comes from a different fixed address, and a nonzero low byte
        /// from sub_805727C leads to BadlyPoisonedStatusTarget with R2 = 0.
        /// </summary>
        public static void PoisonFangMoveAction(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13; uint memBase0 = sp - 20;
                Memory.Write32(memBase0, ctx.R4);
                Memory.Write32(memBase0 + 4, ctx.R5);
                Memory.Write32(memBase0 + 8, ctx.R6);
                Memory.Write32(memBase0 + 12, ctx.R7);
                Memory.Write32(memBase0 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase0, 5);
                ctx.R13 = sp - 20;
            }
            // sub sp, #4
            ctx.R13 -= 4;
            // mov r5, r0
            ctx.R5 = ctx.R0;
            // mov r6, r1
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            // movs r4, #128
            ctx.R4 = 128;
            // lsls r4, r4, #1
            ctx.R4 <<= 1;
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = ctx.R4;
            {
                uint tmp = ctx.R3 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R3;
                ctx.V = (int)((ctx.R3 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R3 = tmp;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134585819;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585818)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                // R1 is 0, so the halfword is read at exactly this address.
                ctx.R0 = 135220682;
                ctx.R1 = 0;
                ctx.R2 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529);
                ctx.R0 = ctx.R5;
                {
                    uint tmp = ctx.R6 + (uint)0;
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = tmp < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                    ctx.R1 = tmp;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134585839;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585838)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0;
                ctx.Z = shifted == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    {
                        uint tmp = ctx.R6 + (uint)0;
                        ctx.C = tmp < ctx.R6;
                        ctx.V = (int)((ctx.R6 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                        ctx.R1 = tmp;
                    }
                    ctx.N = (int)0u < 0;
                    ctx.Z = 0u == 0;
                    ctx.R2 = 0u;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134585855;
                    // Arguments match the paralysis call in the other handlers: R0 and R1 come
                    // from R5 and R6, R2 is 0, and R3 is whatever sub_805727C left.
                    BadlyPoisonedStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134585854)) return;
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // adds r0, r7, #0
            {
                uint tmp = ctx.R7 + (uint)0;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R7;
                ctx.V = (int)((ctx.R7 ^ tmp) & ((uint)0 ^ tmp)) < 0;
                ctx.R0 = tmp;
            }
            ctx.R13 += 4;
            uint sp0 = ctx.R13; uint memBase1 = sp0;
            ctx.R4 = Memory.Read32(memBase1, 1191724808u);
            ctx.R5 = Memory.Read32(memBase1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(memBase1 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(memBase1 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(memBase1, 4);
            ctx.R13 = sp0 + 16;
            uint sp1 = ctx.R13; uint memBase2 = sp1;
            ctx.R1 = Memory.Read32(memBase2, 1305103818u);
            ctx.R13 = sp1 + 4;
            // Tail call - indirect jump (picked call/tail-call/return)
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddr)
            {
                // A target within this span, which includes resume points 134585818 through
                // 134585854, throws instead of jumping.
                if ((returnTarget & ~1u) >= 134585798 && (returnTarget & ~1u) < 134585868)
                    throw Recomp.JumpError("PoisonFangMoveAction", 134585862, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }

    }
}
