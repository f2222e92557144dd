/*
 * Emulates one routine against a shared CPU context, keeping the register file, condition flags
 * and `Scheduler.Cycles` in step instruction by instruction. It saves R4, R5 and R14 and reserves
 * an 84-byte frame. It draws one of two sets of highlights and frames depending on a byte behind
 * the pointer stored at 0x203b1fc. It then uses the word at offset 0 of that block as a selector
 * to print a fixed text, to update one of two password windows, or to format and print a string
 * built from the block's data. Every path ends by calling sub_80073E0, restoring the saved
 * registers and returning through the popped address.
 */
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes all inputs from ctx (R13 as the stack pointer, R14 as the return address) and
        /// leaves results in ctx. A call that reports unwinding makes it return at once, without
        /// the epilogue, so the frame and the pushed registers stay on the emulated stack.
        /// </summary>
        public static void UpdateNameWindow(LibRecomp.RecompContext ctx)
        {
            uint r0 = 0;
            uint r1 = 0;
            uint r2 = 0;
            uint r3 = 0;
            uint r13 = 0;
            uint tmp = 0;
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // address against it to tell a plain return from any other jump.
            uint pc = ctx.R14 & ~1u;

            // Entry cost. Pending events are handled only here, once `Cycles` has reached
            // `NextEvent`; the later charges are never checked against it inside this routine.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 with R4 at the lowest address, the order the epilogue pops
            // them in. The stores use a local copy, so ctx.R13 moves only after all three writes
            // are done.
            r13 = ctx.R13;
            r13 -= 12;
            AGBModern.Memory.Write32(r13 + 0, ctx.R4);
            AGBModern.Memory.Write32(r13 + 4, ctx.R5);
            AGBModern.Memory.Write32(r13 + 8, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13, 3);
            ctx.R13 -= 12;

            // Frame layout: [sp+0] carries the fifth argument for the calls below, and sp+4 upward
            // (80 bytes within the frame) receives the text that sprintfStatic produces.
            ctx.R13 -= 84;
            r0 = 1;
            ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0);
            ctx.R0 = r0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each call sets R14 to the following address with bit 0 set, and the resume check
            // passes the same address with bit 0 clear, here 0x8015c27 and 0x8015c26. A false
            // result from `TryResumeAt` while unwinding leaves the routine immediately.
            ctx.R14 = 0x8015c27;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c26)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            r0 = 1;
            ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0);
            ctx.R0 = r0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x8015c2d;
            Funcs.sub_80073B8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c2c)) return;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // Loads the pointer stored at 0x203b1fc and then the byte at offset 4 behind it. Zero
            // selects the L0 set of drawing calls, and any other value selects the set that
            // follows.
            ctx.R0 = 0x203b1fc;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671098880u);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4, 3491811360u);
            tmp = ctx.R0; r1 = 0; ctx.Z = (tmp - r1 == 0); ctx.C = (tmp >= r1); ctx.V = (int)((tmp ^ r1) & (tmp ^ (tmp - r1))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R4 = 14 is stored as the fifth argument here and is stored again before each later
            // call without being reloaded, so this sequence relies on the callees preserving R4.
            ctx.R4 = 14;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 0;
            // The first highlight spans R3 = 224 starting at R2 = 0; the second call below keeps
            // the 224 but starts at R2 = 55.
            r3 = 224;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c47;
            Funcs.AddUnderScoreHighlight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c46)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 55;
            r3 = 224;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c55;
            Funcs.AddUnderScoreHighlight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c54)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 0;
            // The two sub_8007A78 calls share R3 = 56 and differ in R1: 0 here and 223 in the
            // second call, which is one less than the 224 used for the highlights.
            r3 = 56;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c63;
            Funcs.sub_8007A78(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c62)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 223;
            ctx.R2 = 0;
            r3 = 56;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c71;
            Funcs.sub_8007A78(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c70)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The nonzero branch skips the L0 block and rejoins at L2.
            goto L2;
        // Mirrors the nonzero branch with smaller numbers: highlight widths of 176 starting at 0
        // and 39, then sub_8007A78 with R3 = 40 and R1 = 0 or 175 (176 − 1).
        L0:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R4 = 14;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 0;
            r3 = 176;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c89;
            Funcs.AddUnderScoreHighlight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c88)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 39;
            r3 = 176;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015c97;
            Funcs.AddUnderScoreHighlight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015c96)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 0;
            ctx.R2 = 0;
            r3 = 40;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015ca5;
            Funcs.sub_8007A78(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015ca4)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
            ctx.R0 = 1;
            ctx.R1 = 175;
            ctx.R2 = 0;
            r3 = 40;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015cb3;
            Funcs.sub_8007A78(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015cb2)) return;
        L2:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // Reloads the block pointer and reads the word at its offset 0, which serves as the
            // selector for both the printing below and the dispatch at L8.
            ctx.R0 = 0x203b1fc;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671426565u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3628718153u);
            tmp = ctx.R0; r1 = 5; ctx.Z = (tmp - r1 == 0); ctx.C = (tmp >= r1);
            // Unsigned compare: any selector above 5 skips printing and goes to L8. A negative
            // value read as signed also counts as above 5, so only 0 through 5 reach the table.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Indexes a table of four-byte entries at 0x8015cd0. For selector 3, 3 << 2 = 12, and
            // 0x8015cd0 + 12 = 0x8015cdc; the word there, with bit 0 cleared, must equal one of
            // the six targets.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x8015cd0;
            tmp = ctx.R0; r1 = ctx.R1; r0 = tmp + r1; ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0);
            tmp = ctx.R0 & ~1u;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            switch (tmp)
            {
                case 0x8015ce8:
                    goto J0;
                case 0x8015cf8:
                    goto J1;
                case 0x8015d08:
                    goto J2;
                case 0x8015d18:
                    goto J3;
                case 0x8015d28:
                    goto J4;
                case 0x8015d40:
                    goto J5;
                default:
                    // A table word that matches none of the six targets throws `SwitchError` with
                    // the dispatch address and the raw word read from the table.
                    throw LibRecomp.Recomp.SwitchError("UpdateNameWindow", 0x8015cc4, ctx.R0);
            }
        // J0 to J3 differ only in the address passed in R2. Each stores 0 as the fifth argument,
        // sets R0 = 8 and R1 = 5, and joins L5, which sets R3 = 1 and calls PrintStringOnWindow.
        J0:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            ctx.R2 = 0x080db5c0;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 8;
            ctx.R1 = 5;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
        J1:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            ctx.R2 = 0x080db5d4;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 8;
            ctx.R1 = 5;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
        J2:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            ctx.R2 = 0x080db5f8;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 8;
            ctx.R1 = 5;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
        J3:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            ctx.R2 = 0x080db61c;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 8;
            ctx.R1 = 5;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
        // J4 sets R0 = 54 and R1 = 2 and then falls straight into L5 rather than branching to it.
        J4:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            ctx.R2 = 0x080db638;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 54;
            ctx.R1 = 2;
        L5:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r3 = 1;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d39;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d38)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L8;
        // J5 passes the same R2 as J4 but with R0 = 48 and R1 = 4. It sets R3 = 1 itself and makes
        // its own PrintStringOnWindow call instead of going through L5.
        J5:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            ctx.R2 = 0x080db638;

            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 48;
            ctx.R1 = 4;
            r3 = 1;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d51;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d50)) return;
        L8:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // R5 keeps the address 0x203b1fc across the later calls, so the block pointer can be
            // reloaded through it. The selector is read from memory again here because L8 is
            // reached from several paths.
            ctx.R5 = 0x203b1fc;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 688138500u);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3490238472u);
            // Three-way dispatch on the selector: 4 goes to L11, unsigned below 4 goes to L13, 5
            // goes to L12, and anything above 5 goes straight to L16. For a selector of 2: it is
            // not 4, and 2 − 4 borrows, clearing C, so the code takes L13.
            tmp = ctx.R1; r1 = 4; ctx.Z = (tmp - r1 == 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L11;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            tmp = ctx.R1; r1 = 4; r0 = tmp - r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (tmp >= r1); ctx.V = (int)((tmp ^ r1) & (tmp ^ r0)) < 0;
            if (!ctx.C)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            tmp = ctx.R1; r1 = 5; ctx.Z = (tmp - r1 == 0); ctx.C = (tmp >= r1); ctx.V = (int)((tmp ^ r1) & (tmp ^ (tmp - r1))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L12;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
        L11:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R0 still holds the block pointer. The word at offset 0xf8 goes to
            // UpdatePassword1Window with R1 = 1 and R2 = 0; L12 makes the same call to
            // UpdatePassword2Window.
            tmp = ctx.R0; r1 = 0xf8; r0 = tmp + r1; ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 570434048u);
            ctx.R1 = 1;
            r2 = 0;
            ctx.N = (int)r2 < 0; ctx.Z = (r2 == 0);
            ctx.R2 = r2;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d79;
            Funcs.UpdatePassword1Window(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d78)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
        L12:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            tmp = ctx.R0; r1 = 0xf8; r0 = tmp + r1; ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 570434048u);
            ctx.R1 = 1;
            r2 = 0;
            ctx.N = (int)r2 < 0; ctx.Z = (r2 == 0);
            ctx.R2 = r2;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d87;
            Funcs.UpdatePassword2Window(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d86)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
        L13:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d8d;
            Funcs.GetMaxPokeNameWidth(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d8c)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Adding zero copies GetMaxPokeNameWidth's result into R3 and updates C and V as an
            // add would. The result becomes the fourth argument of the double highlight.
            tmp = ctx.R0; r1 = 0; r3 = tmp + r1; ctx.C = (r3 < tmp); ctx.V = (int)((tmp ^ r3) & (r1 ^ r3)) < 0;
            ctx.R3 = r3;
            // AddDoubleUnderScoreHighlight receives 4 at [sp+0] along with R0 = 1, R1 = 38, R2 =
            // 33 and the width in R3.
            ctx.R0 = 4;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 1;
            ctx.R1 = 38;
            r2 = 33;
            ctx.N = (int)r2 < 0; ctx.Z = (r2 == 0);
            ctx.R2 = r2;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015d9d;
            Funcs.AddDoubleUnderScoreHighlight(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015d9c)) return;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 3, 1, 2);
            // Reloads the block pointer through R5. GetStrWidth receives the word at offset 0xf8
            // in R0 and the byte at offset 0x1b in R1.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 821571832u);
            ctx.R0 = ctx.R1;
            tmp = ctx.R0; r1 = 0xf8; r0 = tmp + r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4026593280u);
            ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 0x1b, 4179753249u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015dab;
            Funcs.GetStrWidth(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015daa)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            tmp = ctx.R0; r1 = 0; r0 = tmp + r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            // The width is kept in R4 because the next call returns its own value in R0. R4's
            // earlier value of 14 is no longer needed at this point, and the epilogue restores the
            // caller's R4.
            ctx.R4 = r0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015db1;
            Funcs.GetMaxPokeNameWidth(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015db0)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Signed compare of the string width (R4) with the maximum (R0). If the width is less
            // than or equal, the code goes to L15; if it is greater, for example 60 against 56
            // giving 4 with Z clear and N equal to V, it uses 0x80db654 through L18.
            tmp = ctx.R4; r1 = ctx.R0; r0 = tmp - r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (tmp >= r1); ctx.V = (int)((tmp ^ r1) & (tmp ^ r0)) < 0;
            if (ctx.Z || (ctx.N != ctx.V))
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            ctx.R1 = 0x80db654;
            // The path where the width exceeds the maximum sets R0 to the block pointer, loaded
            // through R5 at offset 0, so L18 can read offset 0xf8 from it.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        L15:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015dc5;
            // Compares GetEnteredNameLength's result with the byte at offset 0x1b. Equal takes
            // 0x80db65c through L18, and different takes 0x80db664 through L19; both cases leave
            // the block pointer in R2.
            Funcs.GetEnteredNameLength(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015dc4)) return;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 1116226184u);
            ctx.R1 = AGBModern.Memory.Read8(ctx.R2 + 0x1b, 3507081481u);
            ctx.Z = (ctx.R0 - ctx.R1 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R1 = 0x80db65c;
            ctx.R0 = ctx.R2;
        L18:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            tmp = ctx.R0; r1 = 0xf8; r0 = tmp + r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 4160223223u);
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015ddb;
            Funcs.sprintfStatic(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015dda)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
        L19:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R1 = 0x80db664;
            ctx.R0 = ctx.R2;
            tmp = ctx.R0; r1 = 0xf8; r0 = tmp + r1; ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0); ctx.C = (r0 < tmp); ctx.V = (int)((tmp ^ r0) & (r1 ^ r0)) < 0;
            ctx.R0 = r0;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 4160223223u);
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015def;
            Funcs.sprintfStatic(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015dee)) return;
        L20:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 38;
            ctx.R1 = 22;
            ctx.R2 = ctx.R13 + 4;
            r3 = 1;
            ctx.N = (int)r3 < 0; ctx.Z = (r3 == 0);
            ctx.R3 = r3;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015dff;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015dfe)) return;
        L16:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r0 = 1;
            ctx.N = (int)r0 < 0; ctx.Z = (r0 == 0);
            ctx.R0 = r0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015e05;
            Funcs.sub_80073E0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8015e04)) return;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 84-byte frame and then restores R4 and R5 in their push order. The
            // saved R14 is popped into R0 rather than into R14, so in total the stack grows back
            // by 12 + 84 = 96 bytes.
            ctx.R13 += 84;
            r13 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(r13 + 0, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(r13 + 4, 1191200512u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13 + 0, 2);
            ctx.R13 += 8;
            r13 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13 + 0, 3060053604u);
            ctx.R13 += 4;
            tmp = ctx.R0;
            // Charges the jump according to the popped address, with bit 0 giving the
            // instruction-set state.
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tmp, (tmp & (1 << 0)) != 0);
            // A popped address equal to the entry return address ends as a plain C# return. Any
            // other address inside this routine's own span throws `JumpError`, and an address
            // outside it is handed to `IndirectJump`.
            if ((tmp & ~1u) != pc)
            {
                if ((tmp & ~1u) >= 0x8015c1e && (tmp & ~1u) < 0x8015e10)
                {
                    throw LibRecomp.Recomp.JumpError("UpdateNameWindow", 0x8015e0a, tmp);
                }
                IndirectJump(ctx, tmp);
            }
        }
    } // static class Original
} // static class Funcs
