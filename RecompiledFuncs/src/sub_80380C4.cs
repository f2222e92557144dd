/*
 * Runs a group of guest routines against a shared RecompContext. Registers R0–R14 and the N, Z, C,
 * V flags live in ctx, the guest stack is Memory addressed through R13, and the blocks add their
 * fetch cost to Scheduler.Cycles. Most methods share one frame: record the caller's return address
 * from R14, service pending scheduler events, push callee-saved registers and LR, do the work,
 * then pop them and jump to the popped address. Before calling another Funcs method, a method
 * loads R14 with an odd return value; after the call it exits at once if Recomp is unwinding and
 * cannot resume at that address with bit 0 cleared. sub_803815C range-checks R0 and uses it to
 * pick a handler from a word table, passing it the caller's R1 and R2; sub_80380C4, sub_803812C
 * and sub_8038158 are among those handlers, and each turns a chain of calls into a small status
 * code in R0.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes two base addresses in R0 and R1 and returns a status in R0. It returns 7 as soon
        /// as any of four checks reports a nonzero low byte, 13 when all four report zero and
        /// FindOpenMailSlot then returns -1, and 0 otherwise. R4–R6 are restored before it returns.
        /// </summary>
        public static void sub_80380C4(RecompContext ctx)
        {
            // Return address the caller expects, with bit 0 cleared. The epilogue compares the
            // popped target against it to choose between a plain C# return and an indirect jump.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending events are serviced once on entry, after the entry block's fetch cost is
            // charged, so that cost is counted when Cycles is compared against NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Reserves 16 bytes for four saved words: R4 at the new SP, then R5, R6 and R14 at
            // SP+12. The epilogue reads them back from the same offsets.
            uint curSp0 = (sp) - 16u; sp = ((sp) - 16u);
            Memory.Write32(curSp0 + 0, ctx.R4);
            Memory.Write32(curSp0 + 4, ctx.R5);
            Memory.Write32(curSp0 + 8, ctx.R6);
            Memory.Write32(curSp0 + 12, ctx.R14);
            // The four stores are charged as one burst, so whatever SequentialSaving returns for
            // four words from curSp0 is taken back from Cycles.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(curSp0, 4);
            ctx.R13 = (sp);
            // R6 keeps the first argument and R4 the second. Both are callee-saved, so they
            // survive the calls below.
            ctx.R6 = ctx.R0;
            uint r4d0 = ctx.R1;
            uint r4d1 = 0u;
            // Move with flag update. Adding zero leaves the value unchanged, so C and V always
            // come out false and only N and Z depend on R1.
            uint r4d2 = (r4d0) + (r4d1);
            ctx.N = (int)(r4d2) < 0;
            ctx.Z = (r4d2) == 0;
            ctx.C = (r4d2) < (r4d0);
            ctx.V = ((((r4d0)) ^ (r4d2)) & (((r4d1)) ^ (r4d2)) & 0x80000000u) != 0;
            ctx.R4 = r4d2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Odd return value; TryResumeAt below is given the same address minus one.
            ctx.R14 = 134447311u;
            // R0 and R1 still hold both incoming arguments at this call.
            Funcs.sub_800D588(ctx);
            // If the callee started an unwind and it cannot resume at this call's return point,
            // the method exits without restoring registers or SP, and control is left to Recomp.
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447310u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the callee's result counts. Shifting left by 24 drops the upper
            // 24 bits, so a result of 0x100 tests as zero and 0x01 as nonzero.
            ctx.R0 = ctx.R0 << 24;
            // R5 defaults to the second argument. When the low byte is zero, the else branch
            // replaces it with the first, so sub_800D588's answer picks which base is used below.
            ctx.R5 = ctx.R4;
            ctx.Z = (ctx.R0) == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R4 gets the word at offset 16 of the chosen base. It is the second argument to each
            // HasMail call and, being callee-saved, stays valid across all three.
            ctx.R4 = Loads.Word(ctx.R5 + 16u, 471931937u);
            // First probe passes 2 in R0; the deeper probes pass 4 and 6 with the same R1.
            ctx.R0 = 2u;
            uint r1d0 = ctx.R4;
            uint r1d1 = 0u;
            // Same flag-setting move as before: R1 takes R4, with C and V forced false.
            uint r1d2 = (r1d0) + (r1d1);
            ctx.N = (int)(r1d2) < 0;
            ctx.Z = (r1d2) == 0;
            ctx.C = (r1d2) < (r1d0);
            ctx.V = ((((r1d0)) ^ (r1d2)) & (((r1d1)) ^ (r1d2)) & 0x80000000u) != 0;
            ctx.R1 = r1d2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447331u;
            Funcs.HasMail(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447330u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A compare with zero always sets C and clears V, so only Z drives the branch. A
            // nonzero low byte skips the remaining checks and ends with 7.
            ctx.R0 = ctx.R0 << 24;
            uint cmpL0 = ctx.R0;
            uint cmpR0 = 0u;
            uint cmpRes0 = cmpL0 - cmpR0;
            ctx.Z = (cmpRes0) == 0;
            ctx.C = (cmpL0) >= (cmpR0);
            ctx.V = (((cmpL0) ^ (cmpR0)) & ((cmpL0) ^ (cmpRes0)) & 0x80000000u) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Reached only when the previous probe's low byte was zero. Each deeper level
                // repeats the same call and test with the next R0 value.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 4u;
                uint r1d0_2 = ctx.R4;
                uint r1d1_2 = 0u;
                uint r1d2_2 = (r1d0_2) + (r1d1_2);
                ctx.N = (int)(r1d2_2) < 0;
                ctx.Z = (r1d2_2) == 0;
                ctx.C = (r1d2_2) < (r1d0_2);
                ctx.V = ((((r1d0_2)) ^ (r1d2_2)) & (((r1d1_2)) ^ (r1d2_2)) & 0x80000000u) != 0;
                ctx.R1 = r1d2_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134447345u;
                Funcs.HasMail(ctx);
                if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447344u) || false))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint cmpL0_2 = ctx.R0;
                uint cmpR0_2 = 0u;
                uint cmpRes0_2 = cmpL0_2 - cmpR0_2;
                ctx.Z = (cmpRes0_2) == 0;
                ctx.C = (cmpL0_2) >= (cmpR0_2);
                ctx.V = (((cmpL0_2) ^ (cmpR0_2)) & ((cmpL0_2) ^ (cmpRes0_2)) & 0x80000000u) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Third and last HasMail probe, passing 6.
                    ctx.R0 = 6u;
                    uint r1d0_3 = ctx.R4;
                    uint r1d1_3 = 0u;
                    uint r1d2_3 = (r1d0_3) + (r1d1_3);
                    ctx.N = (int)(r1d2_3) < 0;
                    ctx.Z = (r1d2_3) == 0;
                    ctx.C = (r1d2_3) < (r1d0_3);
                    ctx.V = ((((r1d0_3)) ^ (r1d2_3)) & (((r1d1_3)) ^ (r1d2_3)) & 0x80000000u) != 0;
                    ctx.R1 = r1d2_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134447359u;
                    Funcs.HasMail(ctx);
                    if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447358u) || false))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint cmpL0_3 = ctx.R0;
                    uint cmpR0_3 = 0u;
                    uint cmpRes0_3 = cmpL0_3 - cmpR0_3;
                    ctx.N = (int)(cmpRes0_3) < 0;
                    ctx.Z = (cmpRes0_3) == 0;
                    ctx.C = (cmpL0_3) >= (cmpR0_3);
                    ctx.V = (((cmpL0_3) ^ (cmpR0_3)) & ((cmpL0_3) ^ (cmpRes0_3)) & 0x80000000u) != 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // Reloads the word at base+16 into R0 instead of reusing R4, so this last
                        // check gets it as its first argument rather than its second.
                        ctx.R0 = Loads.Word(ctx.R5 + 16u, 4173854919u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134447371u;
                        Funcs.sub_8095298(ctx);
                        if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447370u) || false))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint cmpL0_4 = ctx.R0;
                        uint cmpR0_4 = 0u;
                        uint cmpRes0_4 = cmpL0_4 - cmpR0_4;
                        ctx.N = (int)(cmpRes0_4) < 0;
                        ctx.Z = (cmpRes0_4) == 0;
                        ctx.C = (cmpL0_4) >= (cmpR0_4);
                        ctx.V = (((cmpL0_4) ^ (cmpR0_4)) & ((cmpL0_4) ^ (cmpRes0_4)) & 0x80000000u) != 0;
                        // The sense flips here. A zero low byte from sub_8095298 goes on to L0,
                        // while a nonzero one falls out to the shared exit that returns 7.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                    }
                }
            }
            // Common exit for every nonzero check: the three HasMail probes and sub_8095298 all
            // land here and leave 7 in R0, with N and Z set as a move of 7 would set them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0t7 = 7u;
            ctx.N = (int)(r0t7) < 0;
            ctx.Z = (r0t7) == 0;
            ctx.R0 = r0t7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        // Reached only when all four checks returned a zero low byte. R0 is 0 on arrival, because
        // Z was set from it.
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447385u;
            Funcs.FindOpenMailSlot(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447384u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 1u;
            // Builds -1 (0xFFFFFFFF) by negating 1 and compares the slot result against it. Z set
            // means the result was exactly -1.
            ctx.R1 = 0u - ctx.R1;
            uint cmpL0_5 = ctx.R0;
            uint cmpR0_5 = ctx.R1;
            uint cmpRes0_5 = cmpL0_5 - cmpR0_5;
            ctx.Z = (cmpRes0_5) == 0;
            ctx.C = (cmpL0_5) >= (cmpR0_5);
            ctx.V = (((cmpL0_5) ^ (cmpR0_5)) & ((cmpL0_5) ^ (cmpRes0_5)) & 0x80000000u) != 0;
            // Any result other than -1 returns 0; -1 falls through to return 13.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0t0 = 0u;
                ctx.N = (int)(r0t0) < 0;
                ctx.Z = (r0t0) == 0;
                ctx.R0 = r0t0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint r0t13 = 13u;
            ctx.N = (int)(r0t13) < 0;
            ctx.Z = (r0t13) == 0;
            ctx.R0 = r0t13;
        // Epilogue shared by every result. It restores R4–R6 from the 12 bytes at SP, then pops
        // the saved return address into R1, so R1 is not kept for the caller. SP ends 16 bytes
        // higher, matching the prologue.
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint curSp1 = ctx.R13;
            uint sp1 = curSp1;
            ctx.R4 = Memory.Read32(sp1 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(sp1 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(sp1 + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 3);
            ctx.R13 = (curSp1) + 12u;
            uint curSp2 = ctx.R13;
            uint sp2 = curSp2;
            ctx.R1 = Memory.Read32((sp2), 3039868208u);
            ctx.R13 = (curSp2) + 4u;
            uint target = ctx.R1;
            // The jump cost is charged before the target is compared, so a normal return and an
            // indirect jump pay alike. JumpCycles is also told whether bit 0 of the target is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the popped address equals the entry R14 with bit 0 cleared, returning from C#
            // completes the guest return. Otherwise the target is checked and dispatched.
            if ((target & ~1u) != lr)
            {
                // Unsigned wraparound turns one comparison into a range test. Targets from
                // 134447302 through 134447403 (102 bytes) throw a jump error naming this method;
                // any other target goes to Recomp.IndirectJump.
                if (((target & ~1u) - 134447302u) < 102) throw Recomp.JumpError("sub_80380C4", 134447402u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Follows the same pattern as sub_80380C4 but with one probe. It picks a base from R0 or
        /// R1 by sub_800D588's low byte and calls HasMail with 1 and the word at base+16. It
        /// returns 9 when that probe's low byte is zero and 0 when it is nonzero.
        /// </summary>
        public static void sub_803812C(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Three saved words: R4 at SP, R5 at SP+4, R14 at SP+8.
            uint curSp0 = (sp) - 12u; sp = ((sp) - 12u);
            Memory.Write32(curSp0 + 0, ctx.R4);
            Memory.Write32(curSp0 + 4, ctx.R5);
            Memory.Write32(curSp0 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(curSp0, 3);
            ctx.R13 = (sp);
            // The roles are swapped compared with sub_80380C4: here R5 holds the first argument
            // and R4 the second.
            ctx.R5 = ctx.R0;
            uint r4d0 = ctx.R1;
            uint r4d1 = 0u;
            uint r4d2 = (r4d0) + (r4d1);
            ctx.N = (int)(r4d2) < 0;
            ctx.Z = (r4d2) == 0;
            ctx.C = (r4d2) < (r4d0);
            ctx.V = ((((r4d0)) ^ (r4d2)) & (((r4d1)) ^ (r4d2)) & 0x80000000u) != 0;
            ctx.R4 = r4d2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447415u;
            Funcs.sub_800D588(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447414u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint cmpL0 = ctx.R0;
            uint cmpR0 = 0u;
            uint cmpRes0 = cmpL0 - cmpR0;
            ctx.Z = (cmpRes0) == 0;
            ctx.C = (cmpL0) >= (cmpR0);
            ctx.V = (((cmpL0) ^ (cmpR0)) & ((cmpL0) ^ (cmpRes0)) & 0x80000000u) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Low byte zero, so R4 becomes the first argument. Only C and V are written here,
                // both false for an add of zero; N and Z keep their earlier values.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint r4d0_2 = ctx.R5;
                uint r4d1_2 = 0u;
                uint r4d2_2 = (r4d0_2) + (r4d1_2);
                ctx.C = (r4d2_2) < (r4d0_2);
                ctx.V = ((((r4d0_2)) ^ (r4d2_2)) & (((r4d1_2)) ^ (r4d2_2)) & 0x80000000u) != 0;
                ctx.R4 = r4d2_2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The word at offset 16 of the chosen base goes to R1, with 1 in R0, for the single
            // HasMail probe.
            ctx.R1 = Loads.Word(ctx.R4 + 16u, 4032688221u);
            uint r0t1 = 1u;
            ctx.N = (int)(r0t1) < 0;
            ctx.Z = (r0t1) == 0;
            ctx.R0 = r0t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447431u;
            Funcs.HasMail(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447430u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint cmpL0_2 = ctx.R0;
            uint cmpR0_2 = 0u;
            uint cmpRes0_2 = cmpL0_2 - cmpR0_2;
            ctx.Z = (cmpRes0_2) == 0;
            ctx.C = (cmpL0_2) >= (cmpR0_2);
            ctx.V = (((cmpL0_2) ^ (cmpR0_2)) & ((cmpL0_2) ^ (cmpRes0_2)) & 0x80000000u) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // A zero low byte returns 9 and skips the assignment of 0 below.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0t9 = 9u;
                ctx.N = (int)(r0t9) < 0;
                ctx.Z = (r0t9) == 0;
                ctx.R0 = r0t9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // A nonzero low byte falls through to return 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint r0t0 = 0u;
            ctx.N = (int)(r0t0) < 0;
            ctx.Z = (r0t0) == 0;
            ctx.R0 = r0t0;
        // Pops R4 and R5, then the saved return address into R1, leaving SP 12 bytes above its
        // value after the prologue.
        L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint curSp1 = ctx.R13;
            uint sp1 = curSp1;
            ctx.R4 = Memory.Read32(sp1 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(sp1 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 2);
            ctx.R13 = (curSp1) + 8u;
            uint curSp2 = ctx.R13;
            uint sp2 = curSp2;
            ctx.R1 = Memory.Read32((sp2), 536879104u);
            ctx.R13 = (curSp2) + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr)
            {
                // Same wraparound range test, here for targets 134447406 through 134447447 (42
                // bytes).
                if (((target & ~1u) - 134447406u) < 42) throw Recomp.JumpError("sub_803812C", 134447446u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Leaf routine that returns 0 in R0 with Z set and N clear. It saves nothing and returns
        /// straight through R14, so R14 must still hold the caller's return address on entry.
        /// </summary>
        public static void sub_8038158(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r0t0 = 0u;
            ctx.N = (int)(r0t0) < 0;
            ctx.Z = (r0t0) == 0;
            ctx.R0 = r0t0;
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // target is R14 itself, so after masking it always equals lr; this check never
            // dispatches and the method simply returns.
            if ((target & ~1u) != lr)
            {
                if (((target & ~1u) - 134447450u) < 2) throw Recomp.JumpError("sub_8038158", 134447450u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Dispatcher keyed by R0. Values 0 through 10 index a table of words at 134447476, and the
        /// matched entry runs one handler with the caller's R1 and R2 as its R0 and R1. The
        /// handler's R0 becomes the result. Values above 10, and a table value that maps straight
        /// to the exit, return 0.
        /// </summary>
        public static void sub_803815C(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint curSp0 = (sp) - 8u; sp = ((sp) - 8u);
            Memory.Write32(curSp0 + 0, ctx.R4);
            Memory.Write32(curSp0 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(curSp0, 2);
            ctx.R13 = (sp);
            // R3 keeps the second argument because R1 is rebuilt as the table base below. R4
            // starts at 0 and stays the result unless a handler replaces it.
            ctx.R3 = ctx.R1;
            ctx.R4 = 0u;
            uint cmpL0 = ctx.R0;
            uint cmpR0 = 10u;
            uint cmpRes0 = cmpL0 - cmpR0;
            ctx.Z = (cmpRes0) == 0;
            ctx.C = (cmpL0) >= (cmpR0);
            // C set with Z clear means R0 > 10 unsigned. So 11, and any negative value read as a
            // large unsigned number, skip the table and return 0, while 10 itself is accepted.
            if ((ctx.C) && !(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto case134447574;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Table entries are four bytes each; for R0 = 3 the word comes from 134447476 + 12 =
            // 134447488.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134447476u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 2171896180u);
            uint switchIdx = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the loaded word is masked off before matching. Each recognised value jumps
            // to its block, and any other value throws a switch error naming this method.
            switch (switchIdx & ~1u)
            {
            case 134447520:
                goto case134447524;
            case 134447530:
                goto case134447534;
            case 134447540:
                goto case134447544;
            case 134447550:
                goto case134447554;
            case 134447560:
                goto case134447564;
            case 134447570:
                goto case134447574;
            default:
                throw Recomp.SwitchError("sub_803815C", 134447470u, switchIdx);
            }
        // Each handler block moves the saved second argument into R0 and R2 into R1 with flag
        // update. It then calls one routine and joins L1 with that routine's result in R0.
        case134447524:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint r4d0 = ctx.R2;
            uint r4d1 = 0u;
            uint r4d2 = (r4d0) + (r4d1);
            ctx.N = (int)(r4d2) < 0;
            ctx.Z = (r4d2) == 0;
            ctx.C = (r4d2) < (r4d0);
            ctx.V = ((((r4d0)) ^ (r4d2)) & (((r4d1)) ^ (r4d2)) & 0x80000000u) != 0;
            ctx.R1 = r4d2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447529u;
            Funcs.sub_8038014(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447528u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        case134447534:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint r4d0_2 = ctx.R2;
            uint r4d1_2 = 0u;
            uint r4d2_2 = (r4d0_2) + (r4d1_2);
            ctx.N = (int)(r4d2_2) < 0;
            ctx.Z = (r4d2_2) == 0;
            ctx.C = (r4d2_2) < (r4d0_2);
            ctx.V = ((((r4d0_2)) ^ (r4d2_2)) & (((r4d1_2)) ^ (r4d2_2)) & 0x80000000u) != 0;
            ctx.R1 = r4d2_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447539u;
            Funcs.sub_8038078(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447538u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        case134447544:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint r4d0_3 = ctx.R2;
            uint r4d1_3 = 0u;
            uint r4d2_3 = (r4d0_3) + (r4d1_3);
            ctx.N = (int)(r4d2_3) < 0;
            ctx.Z = (r4d2_3) == 0;
            ctx.C = (r4d2_3) < (r4d0_3);
            ctx.V = ((((r4d0_3)) ^ (r4d2_3)) & (((r4d1_3)) ^ (r4d2_3)) & 0x80000000u) != 0;
            ctx.R1 = r4d2_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447549u;
            Funcs.sub_80380C4(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447548u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        case134447554:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint r4d0_4 = ctx.R2;
            uint r4d1_4 = 0u;
            uint r4d2_4 = (r4d0_4) + (r4d1_4);
            ctx.N = (int)(r4d2_4) < 0;
            ctx.Z = (r4d2_4) == 0;
            ctx.C = (r4d2_4) < (r4d0_4);
            ctx.V = ((((r4d0_4)) ^ (r4d2_4)) & (((r4d1_4)) ^ (r4d2_4)) & 0x80000000u) != 0;
            ctx.R1 = r4d2_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447559u;
            Funcs.sub_803812C(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447558u) || false))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        case134447564:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            uint r4d0_5 = ctx.R2;
            uint r4d1_5 = 0u;
            uint r4d2_5 = (r4d0_5) + (r4d1_5);
            ctx.N = (int)(r4d2_5) < 0;
            ctx.Z = (r4d2_5) == 0;
            ctx.C = (r4d2_5) < (r4d0_5);
            ctx.V = ((((r4d0_5)) ^ (r4d2_5)) & (((r4d1_5)) ^ (r4d2_5)) & 0x80000000u) != 0;
            ctx.R1 = r4d2_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447569u;
            Funcs.sub_8038158(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447568u) || false))
            {
                return;
            }
        // Reached by goto from the handler blocks above and by fall-through from the block just
        // before it. It copies the handler's R0 into R4 so the exit returns it.
        L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
        // Also entered directly for R0 above 10 or the table's exit value, with R4 still 0. The
        // result moves to R0 with flags from an add of zero, then R4 and the return address are
        // popped.
        case134447574:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint r0d0 = ctx.R4;
            uint r0d1 = 0u;
            uint r0d2 = (r0d0) + (r0d1);
            ctx.N = (int)(r0d2) < 0;
            ctx.Z = (r0d2) == 0;
            ctx.C = (r0d2) < (r0d0);
            ctx.V = ((((r0d0)) ^ (r0d2)) & (((r0d1)) ^ (r0d2)) & 0x80000000u) != 0;
            ctx.R0 = r0d2;
            uint curSp1 = ctx.R13;
            uint sp1 = curSp1;
            ctx.R4 = Memory.Read32(sp1 + 0, 1191724808u);
            ctx.R13 = (curSp1) + 4u;
            uint curSp2 = ctx.R13;
            uint sp2 = curSp2;
            ctx.R1 = Memory.Read32((sp2), 0u);
            ctx.R13 = (curSp2) + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr)
            {
                // Range test for targets 134447454 through 134447577 (124 bytes).
                if (((target & ~1u) - 134447454u) < 124) throw Recomp.JumpError("sub_803815C", 134447576u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Saves R14 on the stack and calls sub_8037F9C with every argument register untouched. It
        /// then pops the saved word into R0 and returns through it.
        /// </summary>
        public static void sub_80381DC(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32((sp) - 4u, ctx.R14);
            ctx.R13 = (sp) - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447587u;
            Funcs.sub_8037F9C(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447586u) || false))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint curSp0 = ctx.R13;
            uint sp0 = curSp0;
            ctx.R0 = Memory.Read32(sp0 + 0, 0u);
            ctx.R13 = (curSp0) + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr)
            {
                // Range test for targets 134447582 through 134447589 (8 bytes).
                if (((target & ~1u) - 134447582u) < 8) throw Recomp.JumpError("sub_80381DC", 134447588u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Wrapper around sub_803815C. It pushes only R14, passes R0–R2 through unchanged, and pops
        /// the return address into R1, so the dispatcher's result in R0 reaches the caller.
        /// </summary>
        public static void sub_80381E8(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32((sp) - 4u, ctx.R14);
            ctx.R13 = (sp) - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134447599u;
            Funcs.sub_803815C(ctx);
            if ((Recomp.IsUnwinding) && !(Recomp.TryResumeAt(134447598u) || false))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint curSp0 = ctx.R13;
            uint sp0 = curSp0;
            ctx.R1 = Memory.Read32(sp0 + 0, 0u);
            ctx.R13 = (curSp0) + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr)
            {
                // Range test for targets 134447594 through 134447601 (8 bytes).
                if (((target & ~1u) - 134447594u) < 8) throw Recomp.JumpError("sub_80381E8", 134447600u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
