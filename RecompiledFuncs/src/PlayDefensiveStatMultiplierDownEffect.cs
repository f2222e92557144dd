/*
 * Each method is one routine of the emulated program. It works directly on the shared
 * RecompContext registers and flags, and on emulated memory through AGBModern.Memory, adding CPU
 * cost to AGBModern.Scheduler.Cycles as it goes. Most of them push the link register onto the
 * emulated stack, keep the caller's R0, load fixed or derived values into R1–R3 (sometimes also
 * into stack slots), and call sub_804151C or sub_8041550. After every call they stop early if an
 * unwind is under way and cannot resume at that point. They finish by popping the saved address
 * into R0: if it matches the R14 seen on entry they return normally, otherwise they jump to it
 * indirectly.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Picks R1 from the incoming R1: zero gives 399 and any other value gives 401. R0
            /// passes through untouched, R2 becomes 1, and sub_804151C is called exactly once on
            /// either path.
            /// </summary>
            public static void PlayDefensiveStatMultiplierDownEffect(LibRecomp.RecompContext ctx)
            {
                // This is the entry link register with its low Thumb-state bit cleared. The final
                // pop is compared against it to choose between a plain C# return and an indirect
                // jump.
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Pending scheduler events are serviced only here at entry. Cycles added later in
                // this method are not compared with NextEvent again inside it.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // Push of R14. The stack grows downward, so the word is stored at R13-4 and R13 is
                // then lowered to point at it. The pop at the end only works if R13 is back at
                // this value by then.
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                {
                    // Compare R1 with 0. Because tmp2 is 0, diff equals tmp1, so C always comes
                    // out true and V always false. Only Z carries information: it is true exactly
                    // when R1 is 0.
                    var tmp1 = ctx.R1;
                    var tmp2 = 0x00000000u;
                    var diff = tmp1 - tmp2;
                    ctx.Z = diff == 0;
                    ctx.C = tmp1 >= tmp2;
                    ctx.V = ((int) (((tmp1 ^ tmp2) & (tmp1 ^ diff)) << 0) < 0);
                }
                // A non-zero R1 jumps to the 401 path; zero falls through to the 399 path.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_040ED88;
                }
                // The zero path's fetch and load cost is charged before R1 is set.
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                ctx.R1 = 399;
                {
                    // Moving the constant 1 into R2 also updates flags, and both N and Z end up
                    // false. Nothing reads them before the call.
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address for the call, with the low bit set to mark Thumb code. The callee
                // sees it in R14.
                ctx.R14 = 0x0804202B; // ADR
                Funcs.sub_804151C(ctx);
                // If an unwind is in progress and resuming at 0x0804202A (the return address with
                // its low bit cleared) is refused, the method returns at once. It skips its own
                // pop, so the pushed word stays on the emulated stack.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804202A)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Charges the branch that skips over the 401 path before joining the shared exit.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_040ED98;
            // Reached only when R1 was non-zero on entry.
            L_040ED88:
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                // Apart from this value and the return addresses, the non-zero path repeats the
                // zero path's setup.
                ctx.R1 = 401;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042039; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042038)) { return; }
            L_040ED98:
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0x01910191u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                // If the popped address equals the one saved at entry, control falls off the end
                // and the C# call returns. Any other address is either rejected or handed to
                // IndirectJump.
                if ((target & ~1u) != returnTarget)
                {
                    // The unsigned subtraction tests whether the target lies in the 0x22 bytes
                    // starting at 0x0804201E. For example, 0x08042030 gives 0x12, which is below
                    // 0x22, so JumpError is thrown. 0x08042000 wraps to a huge value and goes to
                    // IndirectJump instead.
                    if (((target & ~1u) - 0x0804201E) < 0x00000022u)
                        throw LibRecomp.Recomp.JumpError("PlayDefensiveStatMultiplierDownEffect", 0x0804203Au, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Zero in R1 leads to 396, which is built by a shift; any other value leads to 13. R0
            /// is passed through and R2 is 1 for the single sub_804151C call.
            /// </summary>
            public static void PlayHitChanceUpEffect(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                {
                    // Same compare-with-zero as above: C is always true, V always false, and Z
                    // tells whether R1 is 0.
                    var tmp1 = ctx.R1;
                    var tmp2 = 0x00000000u;
                    var diff = tmp1 - tmp2;
                    ctx.Z = diff == 0;
                    ctx.C = tmp1 >= tmp2;
                    ctx.V = ((int) (((tmp1 ^ tmp2) & (tmp1 ^ diff)) << 0) < 0);
                }
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_040EE88;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 198 is loaded and then doubled by the shift below.
                ctx.R1 = 198;
                {
                    var value = ctx.R1;
                    // 198 has bit 31 clear, so the shift leaves C false. The result 396 is
                    // positive and non-zero, so N and Z are false too.
                    ctx.C = (value & 2147483648u) != 0;
                    var shifted = value << 1;
                    ctx.N = ((int) (shifted) < 0);
                    ctx.Z = (shifted == 0);
                    ctx.R1 = shifted;
                }
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Thumb return address for the zero path; the resume check below uses the same
                // address with bit 0 cleared.
                ctx.R14 = 0x08042051; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042050)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_040EE9C;
            // Non-zero R1 lands here and loads 13 directly, without the shift.
            L_040EE88:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 13;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804205B; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804205A)) { return; }
            L_040EE9C:
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0x00000000u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Window check for this routine's own range: 0x1C bytes from 0x08042042, which
                    // is 0x08042042 through 0x0804205D. A target inside it throws; a target
                    // outside it jumps.
                    if (((target & ~1u) - 0x08042042) < 0x0000001Cu)
                        throw LibRecomp.Recomp.JumpError("PlayHitChanceUpEffect", 0x0804205Cu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Zero in R1 selects 397 and any other value selects 14. R0 is passed through and R2
            /// is 1 for the single sub_804151C call.
            /// </summary>
            public static void PlayHitChanceDownEffect(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                {
                    var tmp1 = ctx.R1;
                    var tmp2 = 0x00000000u;
                    var diff = tmp1 - tmp2;
                    ctx.Z = diff == 0;
                    ctx.C = tmp1 >= tmp2;
                    ctx.V = ((int) (((tmp1 ^ tmp2) & (tmp1 ^ diff)) << 0) < 0);
                }
                // Non-zero R1 goes to the 14 path.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_040EF78;
                }
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                // 397 fits a plain move-with-shift cost here, unlike the shifted 396 in the
                // routines around it.
                ctx.R1 = 397;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804206F; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804206E)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Skips the 14 path and joins the exit.
                goto L_040EF8C;
            L_040EF78:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Loaded for any non-zero R1, for example 1 or 0xFFFFFFFF alike.
                ctx.R1 = 14;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804207D; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804207C)) { return; }
            L_040EF8C:
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0xB500B500u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x1E bytes from 0x08042062, up to 0x0804207F.
                    if (((target & ~1u) - 0x08042062) < 0x0000001Eu)
                        throw LibRecomp.Recomp.JumpError("PlayHitChanceDownEffect", 0x0804207Eu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Follows the same steps and picks the same values as PlayHitChanceUpEffect: 396 for
            /// zero R1 and 13 otherwise. Only the return addresses it gives the callee and its own
            /// address window differ.
            /// </summary>
            public static void sub_8042080(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                {
                    var tmp1 = ctx.R1;
                    var tmp2 = 0x00000000u;
                    var diff = tmp1 - tmp2;
                    ctx.Z = diff == 0;
                    ctx.C = tmp1 >= tmp2;
                    ctx.V = ((int) (((tmp1 ^ tmp2) & (tmp1 ^ diff)) << 0) < 0);
                }
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804216C;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Again 198 doubled to 396; C, N and Z all come out false.
                ctx.R1 = 198;
                {
                    var value = ctx.R1;
                    ctx.C = (value & 2147483648u) != 0;
                    var shifted = value << 1;
                    ctx.N = ((int) (shifted) < 0);
                    ctx.Z = (shifted == 0);
                    ctx.R1 = shifted;
                }
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042091; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042090)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_04021A0;
            L_0804216C:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The non-zero path's value, loaded with no shift.
                ctx.R1 = 13;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804209B; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804209A)) { return; }
            L_04021A0:
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0x00000000u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x1C bytes from 0x08042082.
                    if (((target & ~1u) - 0x08042082) < 0x0000001Cu)
                        throw LibRecomp.Recomp.JumpError("sub_8042080", 0x0804209Cu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Has no branch. It pushes LR, sets R1 to 323 and R2 to 1, keeps R0, calls sub_804151C
            /// once, then pops and returns.
            /// </summary>
            public static void PlayCringeExclamationPointEffect(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                // The whole setup's fetch cost is charged in one step, before the event check.
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 1, 0));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                ctx.R1 = 323;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080420AB; // ADR
                Funcs.sub_804151C(ctx);
                // An unwind that cannot resume at 0x080420AA ends the method here, with the pushed
                // word not popped.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080420AA)) { return; }
                // The pop restores R13 to its entry value and puts the return address in R0.
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0x00000000u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x12 bytes from 0x080420A2.
                    if (((target & ~1u) - 0x080420A2) < 0x00000012u)
                        throw LibRecomp.Recomp.JumpError("PlayCringeExclamationPointEffect", 0x080420ACu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Does nothing but return through R14. Because target is R14 itself, its masked value
            /// equals returnTarget unless event handling changed R14, so IndirectJump is reached
            /// only in that case.
            /// </summary>
            public static void nullsub_91(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // There is no push or pop: R14 is used directly as the return target.
                var target = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Sets R1 to 25 and R2 to 1, keeps R0, and calls sub_804151C once, wrapped in the
            /// usual push and pop of LR.
            /// </summary>
            public static void sub_80420B8(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                ctx.R1 = 25;
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080420C3; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080420C2)) { return; }
                // Pop the saved link register into R0 and restore R13.
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0x00000000u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x0C bytes from 0x080420BA.
                    if (((target & ~1u) - 0x080420BA) < 0x0000000Cu)
                        throw LibRecomp.Recomp.JumpError("sub_80420B8", 0x080420C4u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Calls sub_8041550 with R0 unchanged, R1 = 21, R2 = 1, R3 = 3, and two more words on
            /// the stack: 2 at the new R13 and 0 at R13+4.
            /// </summary>
            public static void sub_80420C8(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 3, 3, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 0x00000004, ctx.R14);
                ctx.R13 = sp - 0x00000004;
                // Reserves two words below the saved link register. The callee reads them as its
                // fifth and sixth arguments, so they must sit directly at R13 when the call is
                // made.
                ctx.R13 = ctx.R13 - 0x00000008;
                ctx.R1 = 2;
                // First stack argument, at the lowest address.
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R1 = 0x00000000;
                // Second stack argument, one word above the first.
                AGBModern.Memory.Write32(ctx.R13 + 0x00000004, ctx.R1);
                ctx.R1 = 21;
                ctx.R2 = 1;
                {
                    // Setting R3 to 3 also leaves N and Z false.
                    var result = 3u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R3 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080420DF; // ADR
                Funcs.sub_8041550(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080420DE)) { return; }
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // The two argument words must be released before the pop, because the pop reads at
                // R13, which has to point at the saved R14 again.
                ctx.R13 = ctx.R13 + 0x00000008;
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                // The saved link register is popped into R0, so no callee result survives in R0.
                ctx.R0 = AGBModern.Memory.Read32(address, 0x47704770u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x1A bytes from 0x080420CA.
                    if (((target & ~1u) - 0x080420CA) < 0x0000001Au)
                        throw LibRecomp.Recomp.JumpError("sub_80420C8", 0x080420E2u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Behaves like nullsub_91: it returns through R14, and reaches IndirectJump only if
            /// R14 changed during event handling.
            /// </summary>
            public static void nullsub_92(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var target = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Produces a value from 8 to 11 and passes it as R1, together with the caller's R0, to
            /// sub_8041550. The source value is the word at R1+8. When the byte at offset 0x16D of
            /// the block whose address is stored at 0x0203B418 is non-zero, that word first goes
            /// through sub_806F62C and the result is used instead. The value then maps 1 to 9, 2 to
            /// 10, 3 to 11, and anything else (0 or 4 and above) to 8.
            /// </summary>
            public static void sub_80420E8(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += (5 + LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 3, 2));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // Pushes R4 and R14 as a pair: R4 at R13-8 and R14 at R13-4. The exit therefore
                // pops R4 first and the return address second.
                var pushAddress = sp - 8;
                AGBModern.Memory.Write32(pushAddress + 0, ctx.R4);
                AGBModern.Memory.Write32(pushAddress + 4, ctx.R14);
                // Subtracts the timing adjustment that SequentialSaving gives for the two-word
                // store starting at pushAddress.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddress, 2);
                ctx.R13 = sp - 0x00000008;
                // Two more words are reserved for the stack arguments of the later sub_8041550
                // call.
                ctx.R13 = ctx.R13 - 0x00000008;
                // R4 keeps the incoming R0 across the sub_806F62C call so the same value can be
                // passed as R0 to sub_8041550. This relies on R4 coming back from that callee
                // unchanged.
                ctx.R4 = ctx.R0;
                // The value to classify is the word 8 bytes past the address the caller passed in
                // R1.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 0x00000008, 0x68006800u);
                ctx.R0 = 0x0203B418;
                // The word stored at 0x0203B418 is itself used as a base address.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x18801880u);
                ctx.R2 = 0x0000016D;
                ctx.R0 = ctx.R0 + ctx.R2;
                // The byte at base+0x16D (365 bytes in) decides whether sub_806F62C is consulted;
                // zero skips the call.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD003D003u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_04021DE;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding 0 copies R1 into R0 as the callee's argument. C and V come out false,
                    // and N and Z reflect R1.
                    var tmp1 = ctx.R1;
                    var tmp2 = 0x00000000u;
                    var res = tmp1 + tmp2;
                    ctx.N = ((int) (res) < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < tmp1;
                    ctx.V = ((int) (((tmp1 ^ res) & (tmp2 ^ res)) << 0) < 0);
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042105; // ADR
                Funcs.sub_806F62C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042104)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The callee's R0 result replaces the word loaded from R1+8.
                ctx.R1 = ctx.R0;
            L_04021DE:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Comparison chain. For example, R1 = 2 fails the test for 1, passes the unsigned
                // test for 1 or more, matches 2, and ends at 10. R1 = 7 matches none of the tests
                // and falls into the 8 path.
                ctx.Z = (ctx.R1 - 1u) == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_04021F2;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Unsigned compare: since 1 has already been ruled out, only R1 = 0 clears C and
                // jumps to the 8 path.
                ctx.C = ctx.R1 >= 1u;
                if (!ctx.C)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0402200;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = (ctx.R1 - 2u) == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0402219;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = (ctx.R1 - 3u) == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_042020C;
                }
            // Entered both by jumping here for R1 = 0 and by falling through for any value above
            // 3.
            L_0402200:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0402244;
            L_04021F2:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 9;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0402244;
            L_0402219:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 10;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0402244;
            L_042020C:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 11;
            L_0402244:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                ctx.R0 = 0x00000000;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 1;
                AGBModern.Memory.Write32(ctx.R13 + 0x00000004, ctx.R0);
                {
                    // Adding 0 copies R4 into R0; only C and V are written here, both ending
                    // false.
                    var tmp1 = ctx.R4;
                    var tmp2 = 0x00000000u;
                    var res = tmp1 + tmp2;
                    ctx.C = res < tmp1;
                    ctx.V = ((int) (((tmp1 ^ res) & (tmp2 ^ res)) << 0) < 0);
                    ctx.R0 = res;
                }
                ctx.R2 = 1;
                {
                    var result = 3u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R3 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042141; // ADR
                Funcs.sub_8041550(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042140)) { return; }
                AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // Release the argument words, then pop R4 back to the caller's value, then pop the
                // return address into R0. Each step moves R13 up by 8, 4 and 4, returning it to
                // its entry value.
                ctx.R13 = ctx.R13 + 0x00000008;
                var savedSp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedSp + 0x00000000, 0x47004640u);
                ctx.R13 = savedSp + 0x00000004;
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                ctx.R0 = AGBModern.Memory.Read32(address, 0xB510B500u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x5E bytes from 0x080420EA, which is 0x080420EA through
                    // 0x08042147.
                    if (((target & ~1u) - 0x080420EA) < 0x0000005Eu)
                        throw LibRecomp.Recomp.JumpError("sub_80420E8", 0x08042146u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
            /// <summary>
            /// Makes two calls with the same R0. The first is sub_80421C0 with R1 = 423. The second
            /// is sub_804151C with R1 = 318 and R2 = 1. R4 is saved on entry and restored on exit.
            /// </summary>
            public static void sub_8042148(LibRecomp.RecompContext ctx)
            {
                var returnTarget = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // R4 and R14 are pushed as a pair, R4 at the lower address, matching the two
                // separate pops at the end.
                var pushAddress = sp - 8;
                AGBModern.Memory.Write32(pushAddress + 0, ctx.R4);
                AGBModern.Memory.Write32(pushAddress + 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pushAddress, 2);
                ctx.R13 = sp - 0x00000008;
                {
                    // Copies the incoming R0 into R4 through an add of 0, which sets N and Z from
                    // R0 and clears C and V. R4 then carries that value across the first call.
                    var tmp1 = ctx.R0;
                    var tmp2 = 0x00000000u;
                    var res = tmp1 + tmp2;
                    ctx.N = ((int) (res) < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < tmp1;
                    ctx.V = ((int) (((tmp1 ^ res) & (tmp2 ^ res)) << 0) < 0);
                    ctx.R4 = res;
                }
                ctx.R1 = 423;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08042153; // ADR
                Funcs.sub_80421C0(ctx);
                // If an unwind stops here, neither the second call nor the pops run.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08042152)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 159 doubled by the next shift gives 318.
                ctx.R1 = 159;
                ctx.R1 = ctx.R1 << 1;
                {
                    // R0 is reloaded from R4 because the first callee may have changed it. This
                    // relies on R4 surviving that call.
                    var tmp1 = ctx.R4;
                    var tmp2 = 0x00000000u;
                    var res = tmp1 + tmp2;
                    ctx.C = res < tmp1;
                    ctx.V = ((int) (((tmp1 ^ res) & (tmp2 ^ res)) << 0) < 0);
                    ctx.R0 = res;
                }
                {
                    var result = 1u;
                    ctx.N = ((int) result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804215F; // ADR
                Funcs.sub_804151C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804215E)) { return; }
                AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                var savedSp = ctx.R13;
                // Restores the caller's R4 from the lower pushed word.
                ctx.R4 = AGBModern.Memory.Read32(savedSp + 0x00000000, 0x47004640u);
                ctx.R13 = savedSp + 0x00000004;
                var stackPointer = ctx.R13;
                var address = stackPointer + 0x00000000;
                // The upper pushed word, the saved link register, lands in R0 as the jump target.
                ctx.R0 = AGBModern.Memory.Read32(address, 0x01A701A7u);
                ctx.R13 = stackPointer + 0x00000004;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) == 1);
                if ((target & ~1u) != returnTarget)
                {
                    // Own range is 0x1E bytes from 0x0804214A.
                    if (((target & ~1u) - 0x0804214A) < 0x0000001Eu)
                        throw LibRecomp.Recomp.JumpError("sub_8042148", 0x08042162u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
