/*
 * Translated CPU routine that follows the pointer stored at 0x0203B34C, reads the first word of
 * the block it points to, and acts only when that word is 1 or 12. Each of those two paths calls
 * helpers on an offset of the block (0xA4 and 0x4, or 0x54). It then sorts a four-byte stack slot,
 * seeded with 0xFFDC and possibly rewritten by sub_8013114, into value ranges. By range it copies
 * the slot to 0x0203B350, writes a code to 0x0203B354, or rewrites the block's first word, and it
 * always returns the slot's final value in R0. Registers, flags and stack all live in the shared
 * RecompContext, so every callee sees and changes the same state. After each call the method
 * returns at once if an unwind is in progress and cannot resume at that call's return address.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On return R0 holds the slot's final value, and R4-R6 are restored from the stack.
        /// Example: if the block's first word is 5, neither the 1 path nor the 12 path runs, and R0
        /// comes back as 0xFFDC.
        /// </summary>
        public static void UpdateMainMenu(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared; the exit code compares the popped address
            // against it to choose between a plain return and an indirect jump.
            var next = (ctx.R14 & ~1U);
            uint op1, op2, res;
            // Entry cost is four fixed cycles plus a ROMFetch charge; every later instruction
            // group adds its own cost to Scheduler.Cycles in the same way.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 4, 1);
            // Pending scheduler events are handled once on entry, before any guest memory is read
            // or written.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var t = ctx.R13;
            // Pushes R4, R5, R6 and LR into the 16 bytes below the entry stack pointer, lowest
            // register at the lowest address; the epilogue reads them back at the same offsets.
            var sp = (uint)(t - 0x10);
            Memory.Write32(sp + 0x0, ctx.R4);/* r4 */
            Memory.Write32(sp + 0x4, ctx.R5);/* r5 */
            Memory.Write32(sp + 0x8, ctx.R6);/* r6 */
            Memory.Write32(sp + 0xC, ctx.R14);/* lr */
            // The four stores are consecutive, so the sequential-access saving is taken back off
            // the charged cycles.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = (t - 0x10);
            // Reserves one more word below the saved registers; this slot at R13 holds the value
            // finally returned in R0, and its address is passed to sub_8013114 as R1.
            ctx.R13 = ctx.R13 - 0x00000004U;
            // R6 keeps 0xFFDC for the whole method, serving both as the slot's initial value and
            // as a comparison constant.
            ctx.R6 = 0x0000FFDCU;
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R4 = 0x0203B34CU;
            // R0 becomes the pointer stored at 0x0203B34C, and R5 the first word of that block. R4
            // keeps the address 0x0203B34C so the pointer can be reloaded after calls have
            // overwritten R0.
            ctx.R0 = Loads.Word(ctx.R4, 0x2D0C2D0CU);
            ctx.R5 = Loads.Word(ctx.R0, 0xD05CD05CU);
            // Only equality with 12 matters here, so only Z is set. When R5 is 12, the whole block
            // below is skipped and execution continues on the 0x54 path.
            res = (ctx.R5 - 0x0000000CU);
            ctx.Z = res == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                op1 = ctx.R5;
                op2 = 0x0000000CU;
                res = op1 - op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                // Unsigned compare: R5 above 12 returns with the slot still 0xFFDC, and R5 below
                // 12 falls through to the test for 1.
                if (!ctx.C || (ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R5 above 12 leaves without calling anything.
                    goto l_return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                op1 = ctx.R5;
                op2 = 0x00000001U;
                res = op1 - op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                // Only R5 equal to 1 continues; for example, R5 = 0 or R5 = 7 returns 0xFFDC.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The first argument is the block pointer plus 0xA4.
                op1 = ctx.R0;
                op2 = 0x000000A4U;
                res = op1 + op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the guest return address with bit 0 set; the resume check after the
                // call uses the same address without that bit.
                ctx.R14 = 0x08035F11U;
                Funcs.sub_8012FD8(ctx);
                // If the callee started an unwind that cannot resume at this return address, the
                // method stops at once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F10U)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The call overwrote R0, so the block pointer is reloaded through R4 before 4 is
                // added.
                ctx.R0 = Loads.Word(ctx.R4, 0xF7DDF7DDU);
                op1 = ctx.R0;
                op2 = 0x00000004U;
                res = op1 + op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08035F19U;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F18U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so a returned 0x100
                // counts as zero.
                ctx.R0 = ctx.R0 << 24;
                op1 = ctx.R0;
                op2 = 0x00000000U;
                res = op1 - op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                // When that byte is zero, sub_8013114 is called with the block pointer plus 4 and
                // the slot's address, so it may replace the slot's value.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x46694669U);
                    op1 = ctx.R0;
                    op2 = 0x00000004U;
                    res = op1 + op2;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                    ctx.R0 = res;
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035F29U;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F28U)) { return; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08035F2DU;
                // SetMainMenuText runs on every R5 = 1 path whatever the byte test decided; the
                // low byte of its result then decides whether the two sub_8035CF4 calls below run.
                Funcs.SetMainMenuText(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F2CU)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x21002100U);
                    op1 = ctx.R0;
                    // The arguments become R0 = block pointer + 4, R1 = 0 and R2 = 1. N and Z come
                    // from moving the constant 1, not from the add, so only C and V are taken from
                    // the addition.
                    op2 = 0x00000004U;
                    res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                    ctx.R0 = res;
                    ctx.R1 = 0x00000000U;
                    ctx.N = (int)(0x00000001U) < 0;
                    ctx.Z = false;
                    ctx.R2 = 0x00000001U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035F3FU;
                    Funcs.sub_8035CF4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F3EU)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The second call passes the same R0 with R1 = 2 and R2 = 0; moving 0 sets Z
                    // and clears N.
                    ctx.R0 = Loads.Word(ctx.R4, 0x21022102U);
                    op1 = ctx.R0;
                    op2 = 0x00000004U;
                    res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                    ctx.R0 = res;
                    ctx.R1 = 0x00000002U;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = 0x00000000U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035F4BU;
                    Funcs.sub_8035CF4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F4AU)) { return; }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R1 is the slot's current value, possibly changed by sub_8013114, and the compare
                // chain below dispatches on it.
                ctx.R1 = Loads.Word(ctx.R13, 0xD02BD02BU);
                op1 = ctx.R1;
                op2 = 0x0000000CU;
                res = op1 - op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                // A value of 12 skips to the sub_8035DA0 call and then copies the slot to
                // 0x0203B350.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    op1 = ctx.R1;
                    op2 = 0x0000000CU;
                    res = op1 - op2;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    // Values above 12 go on to the 0xFFDC and 0xFFDD checks; values below 12 are
                    // handled inside this branch.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        op1 = ctx.R1;
                        op2 = 0x00000003U;
                        res = op1 - op2;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                        // Below 12, the slot is copied to 0x0203B350 for 3 and for 6 through 11,
                        // while 0, 1, 2, 4 and 5 return without storing. Example: 4 is not 3 and
                        // not below 3, but it is below 6, so it returns.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_storeState;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        op1 = ctx.R1;
                        op2 = 0x00000003U;
                        res = op1 - op2;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                        if (!ctx.C)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        op1 = ctx.R1;
                        op2 = 0x00000006U;
                        res = op1 - op2;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                        if (!ctx.C)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_storeState;
                    }
                    // Above 12, a value equal to 0xFFDC goes to l_setDefault, which writes 0xFFDC
                    // back to the slot and returns.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    op1 = ctx.R1;
                    op2 = ctx.R6;
                    res = op1 - op2;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_setDefault;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    op1 = ctx.R1;
                    op2 = ctx.R6;
                    res = op1 - op2;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    // Values from 13 to 0xFFDB take the next test; above 0xFFDC, only 0xFFDD is
                    // acted on.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        op1 = ctx.R1;
                        op2 = 0x00000010U;
                        res = op1 - op2;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = res == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                        // Values 13 through 16 are copied to 0x0203B350, and 17 through 0xFFDB
                        // return without storing.
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_storeState;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // Any value above 0xFFDC other than 0xFFDD returns unchanged.
                    ctx.R0 = 0x0000FFDDU;
                    op1 = ctx.R1;
                    op2 = ctx.R0;
                    res = op1 - op2;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                    // For 0xFFDD the block's first word is rewritten with R5, which is 1 on this
                    // path. The slot is then reset to 0xFFDC before ResetUnusedInputStruct and the
                    // same pair of sub_8035CF4 calls, so the method returns 0xFFDC.
                    ctx.R0 = Loads.Word(ctx.R4, 0x96009600U);
                    Memory.Write32(ctx.R0, ctx.R5);/* r5 */
                    Memory.Write32(ctx.R13, ctx.R6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035F8BU;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F8AU)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x21002100U);
                    op1 = ctx.R0;
                    op2 = 0x00000004U;
                    res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                    ctx.R0 = res;
                    ctx.R1 = 0x00000000U;
                    ctx.N = (int)(0x00000001U) < 0;
                    ctx.Z = false;
                    ctx.R2 = 0x00000001U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035F97U;
                    Funcs.sub_8035CF4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035F96U)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x21022102U);
                    op1 = ctx.R0;
                    op2 = 0x00000004U;
                    res = op1 + op2;
                    ctx.C = res < op1;
                    ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                    ctx.R0 = res;
                    ctx.R1 = 0x00000002U;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = 0x00000000U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08035FA3U;
                    Funcs.sub_8035CF4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035FA2U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_return;
                }
                // Reached only when the slot equals 12; after sub_8035DA0 the code falls into
                // l_storeState.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08035FADU;
                Funcs.sub_8035DA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035FACU)) { return; }
            // Shared store: copies the slot word to 0x0203B350, the word just after 0x0203B34C,
            // then returns with that slot value in R0.
            l_storeState:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                ctx.R1 = 0x0203B350U;
                // The value is read back from the slot rather than taken from R1, because R1 may
                // have been changed by sub_8035DA0 on the path that reaches here through that
                // call.
                ctx.R0 = Loads.Word(ctx.R13, 0xE032E032U);
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_return;
            }
            // This is the R5 = 12 path. R0 still holds the block pointer loaded at entry, since no
            // call has run yet, and the first argument becomes that pointer plus 0x54.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            op1 = ctx.R0;
            op2 = 0x00000054U;
            res = op1 + op2;
            ctx.N = (int)(res) < 0;
            ctx.Z = res == 0;
            ctx.C = res < op1;
            ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
            ctx.R0 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08035FBFU;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035FBEU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This is the same low-byte test as on the other path; a zero byte calls sub_8013114
            // on the block plus 0x54 with the slot's address.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0x46694669U);
                op1 = ctx.R0;
                op2 = 0x00000054U;
                res = op1 + op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                ctx.R0 = res;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08035FCFU;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035FCEU)) { return; }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Dispatch on the slot: 18 goes to l_storeWithCode, 17 to l_storeChoice, 0xFFDC to
            // l_storeInput, and 0xFFDD to the sub_803623C call. Any other value returns as it
            // stands.
            ctx.R1 = Loads.Word(ctx.R13, 0xD019D019U);
            op1 = ctx.R1;
            op2 = 0x00000012U;
            res = op1 - op2;
            // N is left as it was, since only Z and C feed the branches that follow.
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_storeWithCode;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            op1 = ctx.R1;
            op2 = 0x00000012U;
            res = op1 - op2;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                op1 = ctx.R1;
                op2 = 0x00000011U;
                res = op1 - op2;
                ctx.N = (int)(res) < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_storeChoice;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            op1 = ctx.R1;
            op2 = ctx.R6;
            res = op1 - op2;
            ctx.N = (int)(res) < 0;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_storeInput;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 0x0000FFDDU;
            op1 = ctx.R1;
            op2 = ctx.R0;
            res = op1 - op2;
            ctx.N = (int)(res) < 0;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = ((((op1 ^ op2) & (op1 ^ res)) >> 31) & 1) != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08035FEDU;
            // No arguments are set up for this call, so R0 and R1 still hold 0xFFDD when it
            // starts.
            Funcs.sub_803623C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08035FECU)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            // The block pointer is reloaded through R4 and 1 is written to the block's first word.
            // Execution then falls into l_setDefault, so the slot and the result become 0xFFDC.
            ctx.R1 = Loads.Word(ctx.R4, 0x60086008U);
            ctx.N = (int)(0x00000001U) < 0;
            ctx.Z = false;
            ctx.R0 = 0x00000001U;
            Memory.Write32(ctx.R1, ctx.R0);
        // Reached by goto from the R5 = 1 path and by fall-through from the 0xFFDD path.
        l_setDefault:;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write32(ctx.R13, ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_return;
        l_storeChoice:;
            // For 17: writes 17 to 0x0203B354 and replaces the slot with R5, which is 12 on this
            // path, so the method returns 12.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R0 = 0x0203B354U;
            Memory.Write32(ctx.R0, ctx.R1);/* r1 */
            Memory.Write32(ctx.R13, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_return;
        l_storeWithCode:;
            // For 18: writes 18 to 0x0203B354 and returns 0x14 (20) through the slot.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            ctx.R0 = 0x0203B354U;
            Memory.Write32(ctx.R0, ctx.R1);/* r1 */
            ctx.N = (int)(0x00000014U) < 0;
            ctx.Z = false;
            ctx.R0 = 0x00000014U;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_return;
        l_storeInput:;
            // For 0xFFDC the slot is rewritten with the value it already holds.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R13, ctx.R1);/* r1 */
        l_return:;
            // Common exit: R0 takes the slot's value, the slot is dropped, and R4-R6 and the saved
            // LR are popped from the offsets the prologue used, leaving R13 equal to its entry
            // value.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R13, 0xBC70BC70U);
            ctx.R13 = ctx.R13 + 0x00000004U;
            var sp1 = (uint)(ctx.R13);
            ctx.R4 = Memory.Read32(sp1 + 0x0, 0x47084708U);
            ctx.R5 = Memory.Read32(sp1 + 0x4, 0x47084708U);
            ctx.R6 = Memory.Read32(sp1 + 0x8, 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 3);
            ctx.R13 = ctx.R13 + 0x0000000CU;
            var sp2 = (uint)(ctx.R13);
            // The saved LR is popped into R1, so R1 is overwritten on every return.
            ctx.R1 = Memory.Read32(sp2 + 0x0, 0xB570B570U);/* pc */
            ctx.R13 = ctx.R13 + 0x00000004U;
            // The jump cost depends on the target address and its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
            // A return is normal when the popped address, ignoring bit 0, matches the entry return
            // address.
            if ((ctx.R1 & ~1U) != next)
            {
                // Unsigned range check: a target from 0x08035EEE up to 0x08036023, the range that
                // holds this method's resume addresses, raises a jump error. Targets below
                // 0x08035EEE wrap to large values and fail the test, so they go to IndirectJump
                // like any other address.
                if (((ctx.R1 & ~1U) - 0x08035EEEU) < 0x136U)
                {
                    throw Recomp.JumpError("UpdateMainMenu", 0x08036022U, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
