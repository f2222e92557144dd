/*
 * Two routines that work on a shared register context (R0–R14 plus the N, Z, C and V flags), add
 * the cost of each step to Scheduler.Cycles, and read and write through Memory. Each routine
 * pushes its incoming R14 at R13 and calls a helper. The helper's R0 result picks one branch of a
 * comparison chain, and several branches end by passing a small constant in R0 to
 * UpdateLuminousCaveState. After every nested call the routine checks Recomp.IsUnwinding, and it
 * returns at once unless TryResumeAt accepts the resume address. On exit the saved word is popped
 * into R0, and control either returns to the caller or goes through Recomp.IndirectJump.
 */
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reserves a four-byte stack slot below the saved link and passes its address in R0 to
        /// sub_80144A4. It does further work only when that call returns zero. Words then read
        /// through Word from the stack-pointer base choose the outcome: 4 requests state 0x11, 5
        /// requests 0xb or 0x10 depending on GetNumberOfFilledInventorySlots, and 1 requests state
        /// 1. Any other value makes no call.
        /// </summary>
        public static void sub_8024F70(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; for example, an R14 of 0x8024f7b
            // gives 0x8024f7a. The exit path compares it with the popped word to choose between a
            // plain return and an indirect jump.
            var ctx_return = ctx.R14 & ~1U;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled before the body runs, once the cycle count has
            // reached the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint lhs;
            uint diff;
            uint origStackPtr = ctx.R13;
            // Pushes R14 so the exit path can pop it; the second decrement then opens the local
            // slot whose address becomes R0.
            Memory.Write32(origStackPtr - 4U, ctx.R14);
            ctx.R13 = origStackPtr - 4U;
            ctx.R13 = ctx.R13 - 4U;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is the address after the call with bit 0 set, and the resume address given to
            // TryResumeAt is that value minus one.
            ctx.R14 = 0x8024f7bU;
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and cannot resume here, the method returns without
            // restoring R13, so both pushed words stay on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024f7aU)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Flags are set as a compare of R0 with zero: subtracting zero always sets C and
            // clears V, and only Z is tested next.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = true;
            ctx.V = false;
            // A nonzero result skips all the work and goes straight to the epilogue.
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Only Z is updated because only equality with 1 is tested; a value of 1 skips the
                // store below.
                ctx.R1 = Word(ctx.R13, 0xd002d002U);
                ctx.Z = ctx.R1 - 1U == 0U;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // For any value other than 1, the pointer stored at 0x203b2b0 is loaded and
                    // the value is written at offset 0x2c from it.
                    Scheduler.Cycles += 2 + ROMFetch(1, 1, 0, 2, 1);
                    ctx.R0 = 0x203b2b0U;
                    ctx.R0 = Word(ctx.R0, 0x98009800U);
                    Memory.Write32(ctx.R0 + 0x2cU, ctx.R1);
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // A second word read from the stack-pointer base decides which state code, if any,
                // is requested.
                ctx.R0 = Word(ctx.R13, 0xd00ad00aU);
                lhs = ctx.R0;
                diff = lhs - 4U;
                ctx.Z = diff == 0U;
                ctx.C = lhs >= 4U;
                ctx.V = (int)((lhs ^ 4U) & (lhs ^ diff)) < 0;
                // A value equal to 4 requests state 0x11.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 0x11U;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8024fadU;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024facU)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // N is recomputed here because the compare above left it unset, and the signed
                    // test needs N and V together.
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    diff = lhs - 4U;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.V = (int)((lhs ^ 4U) & (lhs ^ diff)) < 0;
                    // Signed greater-than means Z is clear and N equals V. For example, R0 = 6
                    // gives diff 2 with N and V both clear, so it takes this branch. R0 =
                    // 0xFFFFFFFF is -1 as a signed value and goes to the else branch.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        diff = lhs - 5U;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0U;
                        ctx.C = lhs >= 5U;
                        ctx.V = (int)((lhs ^ 5U) & (lhs ^ diff)) < 0;
                        // Among values above 4, only 5 does work; 6 and larger fall into the
                        // branch that only counts cycles.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8024fb3U;
                            // The count returned in R0 is compared with 1 as a signed number.
                            Funcs.GetNumberOfFilledInventorySlots(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024fb2U)) return;
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            diff = lhs - 1U;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0U;
                            ctx.C = lhs >= 1U;
                            ctx.V = (int)((lhs ^ 1U) & (lhs ^ diff)) < 0;
                            // A count above 1 selects state 0xb, while 1, 0 or a negative value
                            // selects 0x10.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R0 = 0xbU;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8024fc5U;
                                Funcs.UpdateLuminousCaveState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024fc4U)) return;
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R0 = 0x10U;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8024fbdU;
                                Funcs.UpdateLuminousCaveState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024fbcU)) return;
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        diff = lhs - 1U;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0U;
                        ctx.C = lhs >= 1U;
                        ctx.V = (int)((lhs ^ 1U) & (lhs ^ diff)) < 0;
                        // Among values below 4, only 1 requests state 1; 0, 2, 3 and negative
                        // values do nothing.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 1U;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8024fcdU;
                            Funcs.UpdateLuminousCaveState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024fccU)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Drops the local slot, then pops the word saved at entry into R0, overwriting any
            // result held there.
            ctx.R13 = ctx.R13 + 4U;
            var origStackPtr_1 = ctx.R13;
            ctx.R0 = Memory.Read32(origStackPtr_1, 0U);
            ctx.R13 = origStackPtr_1 + 4U;
            var rtn = ctx.R0;
            // The jump cost depends on the popped target and on its bit 0.
            Scheduler.Cycles += JumpCycles(rtn, (rtn & 1) != 0);
            // A popped address that matches the caller's, ignoring bit 0, simply returns.
            if ((rtn & ~1U) != ctx_return)
            {
                // Unsigned range test for a target inside this routine's body. For example,
                // 0x8024f90 gives 0x1e, which is below 0x60, so it throws. An address below
                // 0x8024f72 wraps to a huge value and goes on to IndirectJump.
                if (((rtn & ~1U) - 0x8024f72U) < 0x60U)
                {
                    throw Recomp.JumpError(nameof(sub_8024F70), 0x8024fd0U, rtn);
                }
                Recomp.IndirectJump(ctx, rtn);
            }
        }

        /// <summary>
        /// Calls sub_801A6E8 with R0 = 1 and dispatches on its R0 result using unsigned compares. A
        /// result of 3 fills three fields of the structure at 0x203b2b0 and requests state 8. A
        /// result of 4 writes one field, calls sub_8099690 with 0 and requests state 9. A result of
        /// 2 calls sub_801A928 and requests state 5. Any other value does nothing.
        /// </summary>
        public static void sub_8024FD4(RecompContext ctx)
        {
            var ctx_return = ctx.R14 & ~1U;
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint lhs;
            uint diff;
            uint sum;
            uint origStackPtr = ctx.R13;
            Memory.Write32(origStackPtr - 4U, ctx.R14);
            ctx.R13 = origStackPtr - 4U;
            // N and Z are set as loading a nonzero constant into R0 would set them; the same
            // pattern comes before each constant load ahead of a call.
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1U;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8024fddU;
            Funcs.sub_801A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024fdcU)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0;
            diff = lhs - 3U;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0U;
            ctx.C = lhs >= 3U;
            ctx.V = (int)((lhs ^ 3U) & (lhs ^ diff)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8024ff5U;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024ff4U)) return;
                // After sub_801A8AC returns, R2 holds the pointer read from 0x203b2b0. The
                // helper's R0 result goes to offset 0x14, the constant 0x14 goes to offset 0x18,
                // and a table word goes to offset 0x1c.
                Scheduler.Cycles += 5 + ROMFetch(5, 3, 3, 5, 2);
                ctx.R1 = 0x203b2b0U;
                ctx.R2 = Word(ctx.R1, 0x21142114U);
                Memory.Write32(ctx.R2 + 0x14U, ctx.R0);
                ctx.R1 = 0x14U;
                Memory.Write32(ctx.R2 + 0x18U, ctx.R1);
                // The table base is itself a pointer loaded from 0x203b460.
                ctx.R1 = 0x203b460U;
                ctx.R1 = Word(ctx.R1, 0x18091809U);
                // The index is scaled by four to address 32-bit entries; for example, R0 = 2 gives
                // a byte offset of 8 from the table base.
                ctx.R0 = ctx.R0 << 2;
                sum = ctx.R1 + ctx.R0;
                // C and V are recorded as an add would set them; N and Z are overwritten before
                // the next call, and no test reads any of them here.
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R1 = sum;
                ctx.R0 = Word(ctx.R1, 0x20082008U);
                Memory.Write32(ctx.R2 + 0x1cU, ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 8U;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025011U;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025010U)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                diff = lhs - 3U;
                ctx.Z = diff == 0U;
                ctx.C = lhs >= 3U;
                // Unsigned higher-than means C is set and Z is clear. Unlike the signed test in
                // sub_8024F70, a result of 0xFFFFFFFF lands here rather than in the lower branch.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    diff = lhs - 4U;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = lhs >= 4U;
                    ctx.V = (int)((lhs ^ 4U) & (lhs ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8025021U;
                        // Uses the same table lookup as the value-3 branch, but only offset 0x1c
                        // is written; offsets 0x14 and 0x18 keep their contents.
                        Funcs.sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025020U)) return;
                        Scheduler.Cycles += 5 + ROMFetch(5, 2, 2, 4, 2);
                        ctx.R1 = 0x203b2b0U;
                        ctx.R2 = Word(ctx.R1, 0x68096809U);
                        ctx.R1 = 0x203b460U;
                        ctx.R1 = Word(ctx.R1, 0x18091809U);
                        ctx.R0 = ctx.R0 << 2;
                        sum = ctx.R1 + ctx.R0;
                        ctx.C = sum < ctx.R1;
                        ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                        ctx.R1 = sum;
                        ctx.R0 = Word(ctx.R1, 0x20002000U);
                        Memory.Write32(ctx.R2 + 0x1cU, ctx.R0);
                        ctx.N = false;
                        // Z is set because the constant loaded into R0 is zero.
                        ctx.Z = true;
                        ctx.R0 = 0U;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8025037U;
                        Funcs.sub_8099690(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025036U)) return;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 9U;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802503dU;
                        Funcs.UpdateLuminousCaveState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802503cU)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Values above 4 only count cycles and fall to the epilogue.
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    diff = lhs - 2U;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0U;
                    ctx.C = lhs >= 2U;
                    ctx.V = (int)((lhs ^ 2U) & (lhs ^ diff)) < 0;
                    // Among values below 3, only 2 does work; 0 and 1 fall through.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802504dU;
                        Funcs.sub_801A928(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802504cU)) return;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 5U;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8025053U;
                        Funcs.UpdateLuminousCaveState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025052U)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // There is no local slot here, so the epilogue only pops the saved word into R0.
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var origStackPtr_1 = ctx.R13;
            ctx.R0 = Memory.Read32(origStackPtr_1, 0U);
            ctx.R13 = origStackPtr_1 + 4U;
            var rtn = ctx.R0;
            Scheduler.Cycles += JumpCycles(rtn, (rtn & 1) != 0);
            if ((rtn & ~1U) != ctx_return)
            {
                // Same guard as in sub_8024F70, with a 0x80-byte window starting at 0x8024fd6; for
                // example, 0x8025000 gives 0x2a and throws.
                if (((rtn & ~1U) - 0x8024fd6U) < 0x80U)
                {
                    throw Recomp.JumpError(nameof(sub_8024FD4), 0x8025054U, rtn);
                }
                Recomp.IndirectJump(ctx, rtn);
            }
        }
    }
}
