/*
 * Four routines work on a shared RecompContext register file, and each uses the same frame. It
 * keeps R14 as the expected return target and pushes it. It calls helpers while adding cycle costs
 * to Cycles through ROMFetch, then pops the saved value into R0 and either returns or jumps
 * through it. Three of the routines reserve a four-byte stack slot, pass its address to
 * sub_80144A4 in R0, and call SetFriendRescueCounterState with their own constant only when R0
 * comes back zero. sub_8029AF4 instead branches on the value returned by sub_8031DCC. After every
 * helper call an unwinding check can end the routine early.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

#pragma warning disable CS0162, CS0168

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Pushes R14, reserves a slot and calls sub_80144A4. On a zero result it runs
        /// SetFriendRescueCounterState(0x38), sub_8011C28(1) and PrepareSavePakWrite(0) in that
        /// order, then pops the return value.
        /// </summary>
        public static void sub_8029AB0(RecompContext ctx)
        {
            // ret is the caller's return address with bit 0 (the Thumb state bit) cleared, so the
            // exit path can tell a plain return from a redirected one.
            var ret = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled only here on entry, once Cycles reaches
            // NextEvent. The rest of the routine adds cycles without checking again.
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var pop = ctx.R13;
            // Push of R14: the value is stored at R13-4 before R13 is lowered, and this is the
            // slot read back on exit.
            Write32(pop - 4u, ctx.R14); ctx.R13 = pop - 4u;
            // Reserves four more bytes, and R0 then carries that slot's address into sub_80144A4.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set. The resume check below uses the
            // same address with bit 0 clear (0x8029ABB becomes 0x8029ABA).
            ctx.R14 = 0x8029ABB | 1;
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and cannot resume at this point, the routine returns at
            // once and skips all remaining steps, including the stack release.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029ABA)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var lhs = ctx.R0;
            // Compares R0 with zero. N, Z and V follow the subtraction, and C is always set
            // because no unsigned value is below zero.
            var diff = lhs - 0u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= 0u;
            ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;
            // A nonzero result from sub_80144A4 skips all three calls; only a zero result reaches
            // the else branch.
            if (!ctx.Z)
            {
                ;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                ;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R0 is the only argument, here 0x38. N and Z are updated because this move sets
                // flags.
                ctx.R0 = 0x38;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029AC5 | 1;
                Funcs.SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029AC4)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // sub_8011C28 receives 1 and PrepareSavePakWrite below receives 0, each placed in
                // R0 just before its call.
                ctx.R0 = 0x00000001;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029ACB | 1;
                Funcs.sub_8011C28(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029ACA)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029AD1 | 1;
                Funcs.PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029AD0)) return;
            }
            ;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Releases the reserved slot so R13 points at the saved R14 again, which is then
            // popped into R0.
            ctx.R13 = ctx.R13 + 4u;
            var pop1 = ctx.R13;
            ctx.R0 = Read32(pop1, 0u);
            ctx.R13 = pop1 + 4u;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1u) != 0u);
            // If the popped value matches ret, the method simply returns to its C# caller;
            // otherwise control has to continue somewhere else.
            if ((tmp & ~1U) != ret)
            {
                // Unsigned subtraction turns this into a range test. Targets from 0x8029AB2 up to
                // 0x8029AB2 + 36 = 0x8029AD6 (exclusive) lie inside this routine and raise a
                // JumpError. Lower targets wrap to huge values and go on to IndirectJump.
                if ((tmp & ~1U) - 0x8029AB2u < 36u)
                {
                    throw Recomp.JumpError(nameof(sub_8029AB0), 0x8029AD4u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
                return;
            }
        }
        /// <summary>
        /// Same frame as sub_8029AB0, but a zero result from sub_80144A4 leads only to
        /// SetFriendRescueCounterState with 0x3B.
        /// </summary>
        public static void sub_8029AD8(RecompContext ctx)
        {
            var ret = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var pop = ctx.R13;
            Write32(pop - 4u, ctx.R14); ctx.R13 = pop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029AE3 | 1;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029AE2)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var lhs = ctx.R0;
            var diff = lhs - 0u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= 0u;
            ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;
            if (!ctx.Z)
            {
                ;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                ;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x3B;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029AED | 1;
                Funcs.SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029AEC)) return;
            }
            ;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var pop1 = ctx.R13;
            ctx.R0 = Read32(pop1, 0u);
            ctx.R13 = pop1 + 4u;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1u) != 0u);
            if ((tmp & ~1U) != ret)
            {
                // The in-routine range here runs from 0x8029ADA up to 0x8029AF2, 24 bytes.
                if ((tmp & ~1U) - 0x8029ADAu < 24u)
                {
                    throw Recomp.JumpError(nameof(sub_8029AD8), 0x8029AF0u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
                return;
            }
        }
        /// <summary>
        /// No extra stack slot here: only R14 is pushed, and sub_8031DCC is called with whatever R0
        /// the caller left.
        /// </summary>
        public static void sub_8029AF4(RecompContext ctx)
        {
            var ret = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var pop = ctx.R13;
            Write32(pop - 4u, ctx.R14); ctx.R13 = pop - 4u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029AFB | 1;
            Funcs.sub_8031DCC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029AFA)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R0 is compared with 1. Equal selects sub_8031E00, and any other value goes through
            // two more comparisons.
            var lhs = ctx.R0;
            var diff = lhs - 1u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= 1u;
            ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;
            if (ctx.Z)
            {
                // These three fetch charges cover the branch and setup before the call; no
                // registers change first.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029B31 | 1;
                Funcs.sub_8031E00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B30)) return;
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var lhs1 = ctx.R0;
                var diff1 = lhs1 - 1u;
                ctx.N = (int)diff1 < 0;
                ctx.Z = diff1 == 0u;
                ctx.C = lhs1 >= 1u;
                ctx.V = (int)((lhs1 ^ 1u) & (lhs1 ^ diff1)) < 0;
                // C clear after comparing with 1 means R0 is 0, and that case skips everything.
                if (!ctx.C)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var lhs3 = ctx.R0;
                    var diff3 = lhs3 - 3u;
                    ctx.N = (int)diff3 < 0;
                    ctx.Z = diff3 == 0u;
                    ctx.C = lhs3 >= 3u;
                    ctx.V = (int)((lhs3 ^ 3u) & (lhs3 ^ diff3)) < 0;
                    // C set with Z clear means R0 is above 3, which is skipped. With the earlier
                    // tests, only R0 of 2 or 3 reaches the else branch. For example, 2 borrows
                    // against 3 (C false) and enters, while 5 sets C with Z clear and is skipped.
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8029B0B | 1;
                        Funcs.sub_8031E10(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B0A)) return;
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8029B0F | 1;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B0E)) return;
                        Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
                        // R0 becomes the word read from 0x0203B2C0, and 0xEF << 2 = 0x3BC (956) is
                        // added to it. With R1 = 1 and R2 = 1 this forms the argument set for
                        // ShowWindows.
                        ctx.R0 = 0x0203B2C0;
                        ctx.R0 = Word(ctx.R0, 0x00890089u);
                        ctx.R1 = 0xEF;
                        ctx.R1 = ctx.R1 << 2;
                        var addLhs = ctx.R0;
                        var addRhs = ctx.R1;
                        var sum = addLhs + addRhs;
                        // The add sets only C and V. N and Z are then taken from R2 by the
                        // flag-setting move below.
                        ctx.C = sum < addLhs;
                        ctx.V = (int)((addLhs ^ sum) & (addRhs ^ sum)) < 0;
                        ctx.R0 = sum;
                        ctx.R1 = 1;
                        ctx.R2 = 1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8029B21 | 1;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B20)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x0000003C;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8029B27 | 1;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B26)) return;
                        // Two fetch charges with no register change end this branch before the
                        // common exit.
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // All paths meet here. R13 still points at the pushed R14, so it is popped straight
            // into R0.
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var pop1 = ctx.R13;
            ctx.R0 = Read32(pop1, 0xB500B500u);
            ctx.R13 = pop1 + 4u;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1u) != 0u);
            if ((tmp & ~1U) != ret)
            {
                // The range checked here runs from 0x8029AF6 up to 0x8029B34, 62 bytes, reaching
                // the start of sub_8029B34.
                if ((tmp & ~1U) - 0x8029AF6u < 62u)
                {
                    throw Recomp.JumpError(nameof(sub_8029AF4), 0x8029B32u, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
                return;
            }
        }
        /// <summary>
        /// Same frame as sub_8029AB0; on a zero result from sub_80144A4 it only passes 3 to
        /// SetFriendRescueCounterState.
        /// </summary>
        public static void sub_8029B34(RecompContext ctx)
        {
            var ret = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            var pop = ctx.R13;
            Write32(pop - 4u, ctx.R14); ctx.R13 = pop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8029B3F | 1;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B3E)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var lhs = ctx.R0;
            var diff = lhs - 0u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= 0u;
            ctx.V = (int)((lhs ^ 0u) & (lhs ^ diff)) < 0;
            if (!ctx.Z)
            {
                ;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                ;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x00000003;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8029B49 | 1;
                Funcs.SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029B48)) return;
            }
            ;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            var pop1 = ctx.R13;
            ctx.R0 = Read32(pop1, 0u);
            ctx.R13 = pop1 + 4u;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1u) != 0u);
            if ((tmp & ~1U) != ret)
            {
                // In-routine targets here run from 0x8029B36 up to 0x8029B4E, 24 bytes.
                if ((tmp & ~1U) - 0x8029B36u < 24u)
                {
                    throw Recomp.JumpError(nameof(sub_8029B34), 0x8029B4Cu, tmp);
                }
                Recomp.IndirectJump(ctx, tmp);
                return;
            }
        }
    }
}
