/*
 * Two routines drive emulated CPU state held in a RecompContext: registers R0 to R14, the N/Z/C/V
 * flags, and a shared Cycles counter that calls Recomp.HandleEvents once it reaches NextEvent.
 * Both read a structure through the pointer stored at 33797124; the word at offset 76 of that
 * structure selects a window. RedrawPartnerSelectionMenu sizes that window from the entry count at
 * offset 50, shows and prepares it, prints a title and then one species line per entry.
 * PersonalityTest_DisplayPartnerSprite takes the entry chosen by offset 48, loads its palette and
 * flipped portrait, and closes the sprite data. Both finish by setting byte 22 of that structure
 * to 1 and returning through the saved link register.
 */
using LibRecomp;
using AGBModern;

using static AGBModern.Memory;
using static AGBModern.Scheduler;


namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Callees take arguments in R0 to R3, with a fifth on the stack at R13, and return their
        /// result in R0. The loop re-reads the entry count at offset 50 on every pass, so the count
        /// is not cached.
        /// </summary>
        public static void RedrawPartnerSelectionMenu(RecompContext ctx) {
            // Keeps the entry return address without its low bit, so the epilogue can tell a
            // normal return from a jump elsewhere.
            var __uwnd = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var frame_base = ctx.R13;
            Write32(frame_base - 16, ctx.R4);
            Write32(frame_base - 16 + 4, ctx.R5);
            Write32(frame_base - 16 + 8, ctx.R6);
            Write32(frame_base - 16 + 12, ctx.R14);
            // Same-address saves cost less, so the four stores give back cycles here.
            Cycles -= CPUTiming.SequentialSaving(frame_base - 16, 4);
            ctx.R13 = frame_base - 16;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R6 = 33797124u;
            ctx.R0 = Loads.Word(ctx.R6, 1581276736u);
            ctx.R1 = 50u;
            // Entry count as a signed halfword at offset 50. It is passed with 12 in R1, labelled
            // entryHeight, to CalcEntriesTotalHeight.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4157405132u);
            uint entryHeight;
            entryHeight = 12u;
            ctx.N = (int)entryHeight < 0; ctx.Z = entryHeight == 0; ctx.R1 = entryHeight;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467331u; Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467330u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(14, 2, 4, 2, 1);
            // Shifting left and then right by 16 keeps only the low 16 bits of the height plus 2.
            // R3 gets the sign-extended copy and R0 the zero-extended copy.
            ctx.R0 = ctx.R0 + 2u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = Loads.Word(ctx.R6, 5832793u);
            ctx.R3 = Loads.Word(ctx.R2 + 76u, 415832265u);
            // index*2 + index, shifted left by 3, gives index*24. For window index 2 that is 48,
            // so the halfword below is written at base+146.
            ctx.R1 = (ctx.R3 << 1);
            ctx.R1 = ((ctx.R1 + ctx.R3));
            ctx.R1 = (ctx.R1 << 3);
            ctx.R1 = ((ctx.R2 + ctx.R1));
            ctx.R1 = ((ctx.R1 + 98));
            ctx.R4 = 0u;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R0 >> 16;
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = Loads.Word(ctx.R2 + 76u, 406853696u);
            ctx.R0 = (ctx.R1 << 1);
            ctx.R0 = ((ctx.R0 + ctx.R1));
            ctx.R0 = (ctx.R0 << 3);
            ctx.R2 = ((ctx.R2 + ctx.R0));
            // R3 becomes height+4. If CalcEntriesTotalHeight returned 36, offset 98 gets 38 and
            // offset 100 gets 40.
            ctx.R3 = ((ctx.R3 + 2));
            {
                uint lhs = ctx.R2;
                uint rhs = 100u;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R2 = sum;
            }
            Write16(ctx.R2, (ushort)ctx.R3);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 still holds the 16-bit height+2 and R1 holds base+index*24+98 from the store
            // above.
            ctx.R14 = 134467377u; Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467376u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Passes the address 84 bytes into the structure, with 1 in R1 and R2, to ShowWindows.
            ctx.R0 = Loads.Word(ctx.R6, 553722113u);
            {
                uint lhs = ctx.R0;
                uint rhs = 84u;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R0 = sum;
            }
            ctx.R1 = 1u;
            uint windowCount;
            windowCount = 1u;
            ctx.N = (int)windowCount < 0; ctx.Z = windowCount == 0; ctx.R2 = windowCount;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467389u; Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467388u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // Each call reloads the structure pointer and passes the window index at offset 76 in
            // R0.
            ctx.R0 = Loads.Word(ctx.R6, 4157339595u);
            ctx.R0 = Loads.Word(ctx.R0 + 76u, 4270390920u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467397u; Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467396u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R6, 4157274058u);
            ctx.R0 = Loads.Word(ctx.R0 + 76u, 4197906998u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467405u; Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467404u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
            // Sets the arguments for PrintStringOnWindow: R0=12, R1=0, R2 the fixed address below,
            // R3 the window index, and 0 in the stack slot at R13.
            ctx.R2 = 135217856u;
            ctx.R0 = Loads.Word(ctx.R6, 2483065856u);
            ctx.R3 = Loads.Word(ctx.R0 + 76u, 537665548u);
            Write32(ctx.R13, ctx.R4);
            ctx.R0 = 12u;
            uint titleX;
            titleX = 0u;
            ctx.N = (int)titleX < 0; ctx.Z = titleX == 0; ctx.R1 = titleX;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467421u; Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467420u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R5 counts entries from 0. The loop below exits as soon as R5 is no longer below the
            // count.
            ctx.R5 = 0u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R6, 1581276736u);
                ctx.R1 = 50u;
                // Re-reads the signed count at offset 50 on every pass.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3689077730u);
                {
                    uint lhs = ctx.R5;
                    uint rhs = ctx.R0;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = lhs >= rhs;
                    ctx.V = ((int)((lhs ^ rhs) & (lhs ^ diff))) < 0;
                }
                // After R5 minus count, N equal to V means R5 >= count as signed numbers. A count
                // of 0 or below draws no entries.
                if (ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Checks for pending events once per entry, so a long list still lets scheduled
                // events run.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R6, 472456233u);
                // GetMenuEntryYCoord receives the structure address plus 24 and the entry index.
                // Its result is kept in R4 for the print call.
                ctx.R0 = ((ctx.R0 + 24));
                {
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                    ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                    ctx.R1 = sum;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134467443u; Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467442u)) { return; }
                Cycles += 2 + CPUTiming.ROMFetch(4, 0, 3, 0, 2);
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R6, 805449730u);
                // The halfword array starts at offset 2 with 2-byte entries. Entry 3 is read from
                // base+8 and passed to GetMonSpecies.
                ctx.R1 = (ctx.R5 << 1);
                ctx.R0 = ((ctx.R0 + 2));
                {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R1;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                    ctx.R0 = sum;
                }
                uint entryOffset;
                entryOffset = 0u;
                ctx.N = (int)entryOffset < 0; ctx.Z = entryOffset == 0; ctx.R1 = entryOffset;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4245224712u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134467461u; Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467460u)) { return; }
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                // The GetMonSpecies result becomes the string argument in R2. R0=8 and R1=the
                // entry's y coordinate set the position, R3 is the window index, and the stack
                // argument is 0.
                ctx.R2 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R6, 536879104u);
                ctx.R3 = Loads.Word(ctx.R0 + 76u, 2415955968u);
                ctx.R0 = 0u;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8u;
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0u;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                    ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                    ctx.R1 = sum;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134467479u; Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467478u)) { return; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 is only incremented after the print returns; an unwind return above leaves
                // the function before this step.
                ctx.R5 = ((ctx.R5 + 1));
            }
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // R4 is free after the loop and now holds the pointer's address for the final two
            // reads.
            ctx.R4 = 33797124u;
            ctx.R0 = Loads.Word(ctx.R4, 4157274058u);
            ctx.R0 = Loads.Word(ctx.R0 + 76u, 4196071962u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467501u; Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467500u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 1, 2);
            ctx.R1 = Loads.Word(ctx.R4, 1971877256u);
            uint redrawFlag;
            redrawFlag = 1u;
            ctx.N = (int)redrawFlag < 0; ctx.Z = redrawFlag == 0; ctx.R0 = redrawFlag;
            // Sets byte 22 of the structure to 1 after all drawing calls have returned.
            Write8(ctx.R1 + 22, (byte)ctx.R0);
            // Drops the argument slot so R13 points at the saved R4 to R6 again.
            ctx.R13 = ctx.R13 + 4u;
            uint __esp = ctx.R13;
            uint popBase = __esp;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4, 1191200512u);
            ctx.R6 = Read32(popBase + 8, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = ((__esp + 12));
            uint __esp2 = ctx.R13;
            uint lrSlot = __esp2;
            // The saved R14 is loaded into R0 and used as the return target instead of being
            // restored to R14.
            ctx.R0 = Read32(lrSlot, 0u);

            ctx.R13 = ((__esp2 + 4));
            uint __lr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__lr, (__lr & 1) != 0);
            // A target matching the entry link register is a plain return. Any other target is
            // dispatched through IndirectJump.
            if ((__lr & ~1u) != __uwnd) {
                // A target inside this function's own 206-byte range cannot be dispatched and
                // raises a JumpError.
                if ((uint)((__lr & ~1u) - 134467314u) < 206u) throw Recomp.JumpError("RedrawPartnerSelectionMenu", 134467512, __lr);
                Recomp.IndirectJump(ctx, __lr);
            }
        }

        /// <summary>
        /// Reads the halfword at offset 2+2*s of the structure, where s is the signed index at
        /// offset 48, and passes it to GetDialogueSpriteDataPtr. R5 keeps the pointer until
        /// CloseFile. R6 keeps the second word of the block referenced at offset 4 of that data,
        /// for the portrait call.
        /// </summary>
        public static void PersonalityTest_DisplayPartnerSprite(RecompContext ctx) {
            var __uwnd = ctx.R14 & ~1u;
            Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 2, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var frame_base = ctx.R13;
            // Saves R4 to R7 and R14 in 20 bytes. Unlike the menu routine, no stack argument slot
            // is reserved, because no callee here needs one.
            Write32(frame_base - 20, ctx.R4);
            Write32(frame_base - 20 + 4, ctx.R5);
            Write32(frame_base - 20 + 8, ctx.R6);
            Write32(frame_base - 20 + 12, ctx.R7);
            Write32(frame_base - 20 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frame_base - 20, 5);
            ctx.R13 = frame_base - 20;
            ctx.R0 = 33797124u;
            ctx.R0 = Loads.Word(ctx.R0, 1585536641u);
            ctx.R2 = 48u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 805449730u);
            // Doubling turns the index into a byte offset. Index 3 reads base+8, the same halfword
            // array the menu loop walks.
            ctx.R1 = (ctx.R1 << 1);
            ctx.R0 = ((ctx.R0 + 2));
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R0 = sum;
            }
            ctx.R1 = 0u;
            ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4157339595u);
            uint textboxId;
            textboxId = 1u;
            ctx.N = (int)textboxId < 0; ctx.Z = textboxId == 0; ctx.R0 = textboxId;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Prepares textbox 1 and then calls sub_80073B8 with 1; the matching sub_80073E0 call
            // with 1 comes after the portrait is drawn.
            ctx.R14 = 134467547u; Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467546u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint layerId;
            layerId = 1u;
            ctx.N = (int)layerId < 0; ctx.Z = layerId == 0; ctx.R0 = layerId;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467553u; Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467552u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R0 = sum;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 still equals R4, the halfword read above.
            ctx.R14 = 134467559u; Funcs.GetDialogueSpriteDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467558u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R5 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5 + 4u, 603988992u);
            ctx.R6 = Loads.Word(ctx.R0 + 4u, 654321408u);
            ctx.R4 = 0u;
            // R7 stays 0, so each pass reads the first word of the block at offset 4 of the sprite
            // data, its colour-array base.
            ctx.R7 = 0u;
            do {
            Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R4;
            // Palette slots 224 + i are paired with base + 4*i. For i = 15 that is slot 239 at
            // byte offset 60.
            ctx.R0 = ((ctx.R0 + 224));
            ctx.R1 = Loads.Word(ctx.R5 + 4u, 10616994u);
            ctx.R1 = ((ctx.R1 + ctx.R7));
            ctx.R2 = (ctx.R4 << 2);
            ctx.R1 = Loads.Word(ctx.R1, 4157077447u);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R1 = sum;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467587u; Funcs.SetBGPaletteBufferColorArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467586u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ((ctx.R4 + 1));
            {
                uint lhs = ctx.R4;
                uint rhs = 15u;
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ diff))) < 0;
            }
            // Leaves once R4 is above 15 as signed, so the loop runs 16 times, for R4 = 0 to 15.
            if (!ctx.Z && ctx.N == ctx.V) break;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // DisplayMonPortraitSpriteFlipped receives 1, the block's second word kept in R6, and
            // 14 in R2, labelled paletteRow.
            ctx.R0 = 1u;
            {
                uint lhs = ctx.R6;
                uint rhs = 0u;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R1 = sum;
            }
            uint paletteRow;
            paletteRow = 14u;
            ctx.N = (int)paletteRow < 0; ctx.Z = paletteRow == 0; ctx.R2 = paletteRow;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467603u; Funcs.DisplayMonPortraitSpriteFlipped(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467602u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint lhs = ctx.R5;
                uint rhs = 0u;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs;
                ctx.V = ((int)((lhs ^ sum) & (rhs ^ sum))) < 0;
                ctx.R0 = sum;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Closes the sprite data only after both the palette and portrait calls have used it.
            ctx.R14 = 134467609u; Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467608u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint restoreLayerId;
            restoreLayerId = 1u;
            ctx.N = (int)restoreLayerId < 0; ctx.Z = restoreLayerId == 0; ctx.R0 = restoreLayerId;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467615u; Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467614u)) { return; }
            Cycles += 4 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
            ctx.R0 = 33797124u;
            ctx.R1 = Loads.Word(ctx.R0, 1971877256u);
            uint redrawFlag;
            redrawFlag = 1u;
            ctx.N = (int)redrawFlag < 0; ctx.Z = redrawFlag == 0; ctx.R0 = redrawFlag;
            // Same completion step as the menu routine: byte 22 of the structure is set to 1.
            Write8(ctx.R1 + 22, (byte)ctx.R0);
            uint __esp = ctx.R13;
            uint popBase = __esp;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4, 1191200512u);
            ctx.R6 = Read32(popBase + 8, 1191200512u);
            ctx.R7 = Read32(popBase + 12, 1191200512u);
            // Four registers are restored here against five saved. The fifth saved word, R14, is
            // read separately as the return target.
            Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = ((__esp + 16));
            uint __esp2 = ctx.R13;
            uint lrSlot = __esp2;
            ctx.R0 = Read32(lrSlot, 3020207108u);

            ctx.R13 = ((__esp2 + 4));
            uint __lr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__lr, (__lr & 1) != 0);
            if ((__lr & ~1u) != __uwnd) {
                // The range check covers this function's 110 bytes, the same test the menu routine
                // applies to its own range.
                if ((uint)((__lr & ~1u) - 134467522u) < 110u) throw Recomp.JumpError("PersonalityTest_DisplayPartnerSprite", 134467626, __lr);
                Recomp.IndirectJump(ctx, __lr);
            }
        }

    }

}
