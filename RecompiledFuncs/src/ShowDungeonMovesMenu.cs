using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Runs the dungeon moves menu for the entity passed in R0 until an action is set or
            /// the menu is cancelled. R1 and R2 are used only as bytes; R3 and the caller's first
            /// stack word are passed through to ShowMovesMenuWindows. The outer loop draws the
            /// windows, the inner loop handles one frame of buttons per pass, and a selection may
            /// open a sub-menu whose cancel returns to the outer loop. R4–R10 are restored, R0
            /// returns the word at sp+224, and R1 and R3 are overwritten.
            /// </summary>
            public static void ShowDungeonMovesMenu(RecompContext ctx)
            {
                // Bit 0 of a Thumb return address only marks the instruction set. It is stripped
                // here and from the popped address so the two compare equal on a normal return.
                uint savedLR = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 5, 5, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // This models PUSH {R4-R7, LR}: the lowest register goes to the lowest
                    // address, and SP is lowered only after all five stores.
                    uint stackTop = ctx.R13;
                    uint pushBase = stackTop - 20u;
                    Memory.Write32(pushBase, ctx.R4);
                    Memory.Write32(pushBase + 4u, ctx.R5);
                    Memory.Write32(pushBase + 8u, ctx.R6);
                    Memory.Write32(pushBase + 12u, ctx.R7);
                    Memory.Write32(pushBase + 16u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                    ctx.R13 = stackTop - 20u;
                }
                // Thumb PUSH only takes R0–R7 and LR, so R8–R10 are copied into R5–R7 and pushed
                // as a second block. R5–R7 are free to overwrite because the first block already
                // saved them.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint stackTop = ctx.R13;
                    uint pushBase = stackTop - 12u;
                    Memory.Write32(pushBase, ctx.R5);
                    Memory.Write32(pushBase + 4u, ctx.R6);
                    Memory.Write32(pushBase + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                    ctx.R13 = stackTop - 12u;
                }
                // This reserves 232 bytes. The layout used below is as follows. sp+0..15 holds the
                // outgoing stack arguments for ShowMovesMenuWindows. sp+16..111 is a 96-byte copy
                // of the block at sp+112..207. sp+208 is a word whose address is stored in that
                // block. sp+212 and sp+216 hold the zero-extended bytes of R1 and R2, and sp+220
                // holds R3. sp+224 is the result, and sp+228 is the word read from the leader at
                // +112.
                ctx.R13 = ctx.R13 - 232u;
                ctx.R8 = ctx.R0;
                Memory.Write32(ctx.R13 + 220u, ctx.R3);
                // Shifting left then right by 24 keeps only the low byte, so 258 becomes 2.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                Memory.Write32(ctx.R13 + 212u, ctx.R1);
                // R2 is cut to its low byte the same way before it is saved at sp+216.
                ctx.R2 = ctx.R2 << 24;
                {
                    uint shifted = ctx.R2 >> 24;
                    ctx.N = (int)shifted < 0;
                    ctx.Z = shifted == 0u;
                    ctx.C = (ctx.R2 & 8388608u) != 0u;
                    ctx.R2 = shifted;
                }
                Memory.Write32(ctx.R13 + 216u, ctx.R2);
                // R9 keeps the word at R0+112 for the rest of the routine. The entries at +280 and
                // the byte at +7 are read through it.
                ctx.R0 = Loads.Word(ctx.R0 + 112u, 4028690464u);
                ctx.R9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address with bit 0 set for Thumb. The resume check uses the
                // same address with bit 0 clear (134623157 − 1 = 134623156). If an unwind is in
                // progress and cannot resume at this call site, the routine returns at once and
                // its epilogue never runs; every call below follows the same pattern.
                ctx.R14 = 134623157U;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623156U)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                // The leader's word at +112 is saved at sp+228 because R0 is reused right away. R7
                // and the byte stores at +72 and +80 are relative to it.
                ctx.R0 = Loads.Word(ctx.R0 + 112u, 2887560220u);
                Memory.Write32(ctx.R13 + 228u, ctx.R0);
                // R4 points at the 96-byte block at sp+112, which memset(sp+112, 0, 96) clears
                // before any field is set.
                ctx.R4 = ctx.R13 + 112u;
                {
                    // Adding 0 is a flag-setting copy, so C and V always come out false.
                    uint addend = ctx.R4;
                    uint operand = 0u;
                    uint sum = addend + operand;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R1 = 0U;
                ctx.R2 = 96U;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134623173U;
                Funcs.memset(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623172U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 9, 9, 1, 0);
                // Fields relative to sp+112 are set as follows. The word at +4 is 6, the halfwords
                // at +8 and +10 are 2, +12 is 18, and +14 and +16 are 16. The word at +20 is the
                // address sp+208. The words at +28, +52 and +76 (sp+140, sp+164, sp+188) are 3.
                // All other bytes stay zero.
                ctx.R0 = 6U;
                Memory.Write32(ctx.R13 + 116u, ctx.R0);
                ctx.R0 = ctx.R13 + 120u;
                ctx.R6 = 0U;
                ctx.R1 = 2U;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                ctx.R1 = ctx.R13 + 124u;
                ctx.R0 = 18U;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 126u;
                ctx.R1 = 16U;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = ctx.R13 + 128u;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R5 = ctx.R13 + 208u;
                Memory.Write32(ctx.R13 + 132u, ctx.R5);
                ctx.R1 = 3U;
                Memory.Write32(ctx.R13 + 140u, ctx.R1);
                ctx.R0 = ctx.R13 + 160u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R0 = ctx.R13 + 184u;
                Memory.Write32(ctx.R0 + 4u, ctx.R1);
                // memcpy(sp+16, sp+112, 96) makes a second copy. ShowMovesMenuWindows and
                // CreateDungeonMenuSubWindow receive the copy at sp+16, while sp+112 goes to
                // AddMenuCursorSprite_ and into the stack arguments.
                ctx.R0 = ctx.R13 + 16u;
                {
                    uint addend = ctx.R4;
                    uint operand = 0u;
                    uint sum = addend + operand;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                ctx.R2 = 96U;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134623231U;
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623230U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);
                // The word at 33747672 starts at 0 and is changed below only by a matching entry.
                ctx.R0 = 33747672U;
                Memory.Write32(ctx.R0, ctx.R6);
                ctx.R3 = 0U;
                // R7 points at the leader's word +68 for the whole menu. It is the first argument
                // of every SetMonsterActionFields, SetSubMenuOptionAction and
                // MenuChosenOptionToAction call, and its halfword decides the early return after
                // each frame.
                ctx.R7 = Loads.Word(ctx.R13 + 228u, 14155992u);
                ctx.R7 = ctx.R7 + 68u;
                // Scans R3 = 0..3 over 8-byte entries starting at R9+280 (140 << 1); for example,
                // R3 = 2 reads R9+296. When an entry's first byte has bit 0 set and its second
                // byte has bit 1 set, that bit is cleared and the index is written to 33747672. A
                // later match therefore overwrites an earlier one.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 0, 1, 0, 1);
                    // Every loop head repeats the event check, so a loop that runs once per frame
                    // still lets due events run between passes.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R1 = 140U;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = 1U;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Memory.Read8(ctx.R2 + 1u, 1074282504u);
                        ctx.R0 = 2U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 0, 2, 0);
                            // 253 keeps every bit of the byte except bit 1.
                            ctx.R0 = 253U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            Memory.Write8(ctx.R2 + 1u, (byte)ctx.R0);
                            ctx.R0 = 33747672U;
                            Memory.Write32(ctx.R0, ctx.R3);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 1U;
                    {
                        uint left = ctx.R3;
                        uint right = 3u;
                        uint difference = left - right;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    // This models signed greater-than (Z clear and N equal to V). The loop ends
                    // once R3 reaches 4, after exactly four entries.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Each outer pass redraws the moves windows with a clean state: R5 (the chosen
                // mode), R10 (the redraw flag) and the result at sp+224 are all 0. The outer loop
                // is re-entered after a reorder and after the sub-menu is cancelled.
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 4, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R5 = 0U;
                    ctx.R2 = 0U;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
                    Memory.Write32(ctx.R13 + 224u, ctx.R2);
                    ctx.R10 = ctx.R2;
                    ctx.R0 = ctx.R13 + 208u;
                    // Stack arguments for ShowMovesMenuWindows are sp+0 = sp+208, sp+4 = sp+112,
                    // sp+8 = the R3 argument, and sp+12 = the caller's stack word. The register
                    // arguments are the entity, R9, the byte from sp+212 and the copy at sp+16.
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = ctx.R13 + 112u;
                    Memory.Write32(ctx.R13 + 4u, ctx.R1);
                    ctx.R2 = Loads.Word(ctx.R13 + 220u, 2554501186u);
                    Memory.Write32(ctx.R13 + 8u, ctx.R2);
                    // 232 + 12 + 20 = 264, so sp+264 is the first word the caller left on its
                    // stack. It is passed on as the fourth stack word.
                    ctx.R0 = Loads.Word(ctx.R13 + 264u, 1178617408u);
                    Memory.Write32(ctx.R13 + 12u, ctx.R0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = Loads.Word(ctx.R13 + 212u, 4026593280u);
                    ctx.R3 = ctx.R13 + 16u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623325U;
                    Funcs.ShowMovesMenuWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623324U)) {
                        return;
                    }
                    // Each pass draws the cursor sprite, runs frame actions with 30, then tests
                    // the halfwords at 33707504+4 and +2. A pass with no matching bit, or with a
                    // move that is not a reorder, loops again. Every other outcome leaves through
                    // RefreshMenu, or through the break to the cancel path.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R0 = 33746448U;
                        ctx.R1 = ctx.R13 + 112u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623333U;
                        Funcs.AddMenuCursorSprite_(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623332U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 30U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623339U;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623338U)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R2 = 33707504U;
                        // Bit 128 of the halfword at +4 is the same bit that calls
                        // MoveMenuCursorDownWrapAround in the sub-menu loop.
                        ctx.R1 = Loads.Halfword(ctx.R2 + 4u, 1074282504u);
                        ctx.R0 = 128U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                            ctx.R0 = Loads.Halfword(ctx.R2, 553722113u);
                            // Bit 8 of the halfword at 33707504 picks between reordering (set) and
                            // just moving (clear). R6 takes the signed value at 33746448+24 before
                            // either call so the result can be compared with it.
                            ctx.R0 = ctx.R0 >> 8;
                            ctx.R1 = 1U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.R1 = 33746448U;
                            ctx.R2 = 24U;
                            ctx.R6 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3491287064u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R0 = 140U;
                                ctx.R0 = ctx.R0 << 1;
                                // The arguments are R9+280 (the 8-byte entries scanned at the
                                // start) and the old value from +24.
                                ctx.R0 = ctx.R0 + ctx.R9;
                                {
                                    uint addend = ctx.R6;
                                    uint operand = 0u;
                                    uint sum = addend + operand;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0u;
                                    ctx.C = sum < addend;
                                    ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623381U;
                                Funcs.unk_SetMoveToLastInLinkedSequence4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623380U)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                // The returned index is stored in the word at 33747672 before the
                                // comparison. A result different from R6 plays the cursor sound
                                // with 0; an unchanged one plays the cancel sound.
                                ctx.R1 = 33747672U;
                                Memory.Write32(ctx.R1, ctx.R0);
                                {
                                    uint left = ctx.R6;
                                    uint right = ctx.R0;
                                    uint difference = left - right;
                                    ctx.N = (int)difference < 0;
                                    ctx.Z = difference == 0u;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                                }
                                if (ctx.Z)
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0U;
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134623395U;
                                    Funcs.PlayDungeonCursorSE(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623394U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto MovedToLast;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623413U;
                                Funcs.PlayDungeonCancelSE(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623412U)) {
                                    return;
                                }
                            // R10 = 1 makes CheckMenuResult restart the outer loop, so the windows
                            // are redrawn after the reorder.
                            MovedToLast:
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 1U;
                                ctx.R10 = ctx.R0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto RefreshMenu;
                            }
                            // Without bit 8, unk_FindMoveEnabledForAIAfter4 gives the next index,
                            // which goes to sub_8013780 together with 33746448. The cursor sound
                            // plays only if the value at +24 changed.
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = 140U;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R0 = ctx.R0 + ctx.R9;
                            {
                                uint addend = ctx.R6;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R1 = sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134623431U;
                            Funcs.unk_FindMoveEnabledForAIAfter4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623430U)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            {
                                uint addend = ctx.R0;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R1 = sum;
                            }
                            ctx.R0 = 33746448U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134623439U;
                            Funcs.sub_8013780(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623438U)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            ctx.R1 = 33746448U;
                            ctx.R2 = 24U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3489845250u);
                            {
                                uint left = ctx.R6;
                                uint right = ctx.R0;
                                uint difference = left - right;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0U;
                                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623455U;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623454U)) {
                                    return;
                                }
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R2 = 33707504U;
                        ctx.R1 = Loads.Halfword(ctx.R2 + 4u, 1074282504u);
                        // Bit 64 mirrors bit 128, using unk_SetMoveToFirstInLinkedSequence4 and
                        // sub_8092DB8 instead.
                        ctx.R0 = 64U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                            ctx.R0 = Loads.Halfword(ctx.R2, 553722113u);
                            ctx.R0 = ctx.R0 >> 8;
                            ctx.R1 = 1U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // R4 takes 33746448 here because sub_8013780 below receives it as R0
                            // and the value at +24 is reread through it afterwards.
                            ctx.R4 = 33746448U;
                            ctx.R1 = 24U;
                            ctx.R6 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3491287064u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R0 = 140U;
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R0 = ctx.R0 + ctx.R9;
                                {
                                    uint addend = ctx.R6;
                                    uint operand = 0u;
                                    uint sum = addend + operand;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0u;
                                    ctx.C = sum < addend;
                                    ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623497U;
                                Funcs.unk_SetMoveToFirstInLinkedSequence4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623496U)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                ctx.R1 = 33747672U;
                                Memory.Write32(ctx.R1, ctx.R0);
                                {
                                    uint left = ctx.R6;
                                    uint right = ctx.R0;
                                    uint difference = left - right;
                                    ctx.N = (int)difference < 0;
                                    ctx.Z = difference == 0u;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                                }
                                if (ctx.Z)
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0U;
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134623511U;
                                    Funcs.PlayDungeonCursorSE(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623510U)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto MovedToFirst;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623529U;
                                Funcs.PlayDungeonCancelSE(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623528U)) {
                                    return;
                                }
                            MovedToFirst:
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = 1U;
                                ctx.R10 = ctx.R2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto RefreshMenu;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = 140U;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R0 = ctx.R0 + ctx.R9;
                            {
                                uint addend = ctx.R6;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R1 = sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134623547U;
                            Funcs.sub_8092DB8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623546U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            {
                                uint addend = ctx.R4;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R0 = sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134623555U;
                            Funcs.sub_8013780(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623554U)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 24U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3489845250u);
                            {
                                uint left = ctx.R6;
                                uint right = ctx.R0;
                                uint difference = left - right;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0U;
                                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134623569U;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623568U)) {
                                    return;
                                }
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R4 = 33707504U;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 4u, 1074282504u);
                        ctx.R0 = 16U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // Action 6 is taken when bit 16 is set or the byte at 33746448+43 is
                        // nonzero. The byte is only read when the bit is clear. R6 = 33746448 is
                        // therefore set only on the path that reaches CheckSecondButton, and the
                        // later reads at +44, +41 and +42 rely on that.
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R6 = 33746448U;
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 43u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckSecondButton;
                            }
                        }
                        // This calls SetMonsterActionFields(R7, 6); the frame then ends through
                        // RefreshMenu with R10 and R5 still 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint addend = ctx.R7;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        ctx.R1 = 6U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623601U;
                        Funcs.SetMonsterActionFields(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623600U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto RefreshMenu;
                    CheckSecondButton:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 32U;
                        // Bit 32, or a nonzero byte at 33746448+44, selects action 7 the same way.
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 44u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3489976324u);
                            {
                                uint left = ctx.R0;
                                uint right = 0u;
                                uint difference = left - right;
                                ctx.N = (int)difference < 0;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckConfirmButtons;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint addend = ctx.R7;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        ctx.R1 = 7U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623639U;
                        Funcs.SetMonsterActionFields(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623638U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto RefreshMenu;
                    CheckConfirmButtons:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623645U;
                        // GetConfirmationButtons returns a mask in R0 that is tested against the
                        // halfword at 33707504+2. A nonzero byte at 33746448+41 also counts as
                        // confirming.
                        Funcs.GetConfirmationButtons(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623644U)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R4 + 2u, 671098880u);
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 41u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490500620u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckOtherButtons;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // R5 becomes 3 only when the byte argument at sp+212 is nonzero and bit 8
                        // of the halfword at 33707504 is set; otherwise it stays 0. In both cases
                        // the confirmation sound plays and the frame ends through RefreshMenu.
                        ctx.R2 = Loads.Word(ctx.R13 + 212u, 3490107398u);
                        {
                            uint left = ctx.R2;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = Loads.Halfword(ctx.R4, 553722113u);
                            ctx.R0 = ctx.R0 >> 8;
                            ctx.R1 = 1U;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                uint left = ctx.R0;
                                uint right = 0u;
                                uint difference = left - right;
                                ctx.N = (int)difference < 0;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = 3U;
                                ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0u;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623687U;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623686U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto RefreshMenu;
                    // Bits of the halfword from +4 are tested in this order: 8 selects mode 1, 4
                    // selects mode 2, and 2 cancels. A nonzero byte at +42 also cancels. Because
                    // of the order, 8 wins over 4 and both win over 2.
                    CheckOtherButtons:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 8U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ChooseModeOne;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 4U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ChooseModeTwo;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 42u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // On the cancel path the cancel sound plays and the result at sp+224 becomes
                    // 1, which CheckMenuResult turns into FinishMenu.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623729U;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623728U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 1U;
                    Memory.Write32(ctx.R13 + 224u, ctx.R0);
                // Every exit from the frame loop passes here: one more cursor draw and frame, then
                // the halfword at R7 decides whether to return at once.
                RefreshMenu:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R4 = 33746448U;
                    {
                        uint addend = ctx.R4;
                        uint operand = 0u;
                        uint sum = addend + operand;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < addend;
                        ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623741U;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623740U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 30U;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623747U;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623746U)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // (h − 6) masked to 16 bits is at most 1 only for h = 6 or 7. For example, h =
                    // 7 gives 1 and returns at once, while h = 5 wraps to 65535 and goes on to
                    // CheckMenuResult. The branch models unsigned-higher (C set, Z clear), and the
                    // direct return skips the calls at FinishMenu.
                    ctx.R0 = Loads.Halfword(ctx.R7, 67109888u);
                    ctx.R0 = ctx.R0 - 6u;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint left = ctx.R0;
                        uint right = 1u;
                        uint difference = left - right;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckMenuResult;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnToCaller;
                // Modes 1 and 2 only set R5 and play the start-button sound here. What they do is
                // decided after RefreshMenu.
                ChooseModeTwo:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 2U;
                    ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623771U;
                    Funcs.PlayDungeonStartButtonSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623770U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto RefreshMenu;
                ChooseModeOne:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 1U;
                    ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623779U;
                    Funcs.PlayDungeonStartButtonSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623778U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto RefreshMenu;
                // Checks run in a fixed order. A pending redraw (R10 nonzero) restarts the outer
                // loop first. Next, a set result at sp+224 ends the menu. Only after both is R5
                // acted on.
                CheckMenuResult:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    {
                        uint left = ctx.R1;
                        uint right = 0u;
                        uint difference = left - right;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 224u, 3489714176u);
                    ctx.Z = ctx.R2 == 0u;
                    if (ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto FinishMenu;
                    }
                    // The signed value at 33746448+24 is stored in the word at 33747672 before R5
                    // is acted on. Mode 1 later reads it back as a byte.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    ctx.R6 = 33747672U;
                    ctx.R1 = 24U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 755051777u);
                    Memory.Write32(ctx.R6, ctx.R0);
                    {
                        uint left = ctx.R5;
                        uint right = 1u;
                        uint difference = left - right;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    // Mode 1 sets action 29 on R7. It then copies the byte at entity+36 to the
                    // leader's word +72 and the low byte of the stored index to +80. After that it
                    // calls sub_803EAF0(0, 0) and waits with 8 and 27, then finishes without the
                    // FinishMenu check.
                    if (!ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint addend = ctx.R7;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        ctx.R1 = 29U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623817U;
                        Funcs.SetMonsterActionFields(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623816U)) {
                            return;
                        }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 3, 1);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 36u;
                        ctx.R1 = Memory.Read8(ctx.R0, 810037320u);
                        ctx.R0 = Loads.Word(ctx.R13 + 228u, 1879142401u);
                        ctx.R0 = ctx.R0 + 72u;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R6, 810561616u);
                        ctx.R0 = Loads.Word(ctx.R13 + 228u, 1879142401u);
                        {
                            uint addend = ctx.R0;
                            uint operand = 80u;
                            uint sum = addend + operand;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R0 = 0U;
                        ctx.R1 = 0U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623845U;
                        Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623844U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 8U;
                        ctx.R1 = 27U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623853U;
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623852U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto FinishMenu;
                    }
                    // All other modes first call AddMovesSubMenuOptions with the entity and the
                    // bytes from sp+212 and sp+216, before any sub-menu id is tested.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R13 + 212u, 4026593280u);
                    ctx.R2 = Loads.Word(ctx.R13 + 216u, 4195219981u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623871U;
                    Funcs.AddMovesSubMenuOptions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623870U)) {
                        return;
                    }
                    // Mode 3 tries action 32 and falls back to 33. Mode 2 tries 30 and then 51
                    // when the byte at R9+7 is nonzero, otherwise only 31. Mode 0 goes straight to
                    // the sub-menu. The final candidate is tested at CheckSubMenuAction, and if it
                    // cannot be chosen the sub-menu opens.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R5;
                        uint right = 3u;
                        uint difference = left - right;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (!ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 32U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623881U;
                        Funcs.ActionToDungeonSubMenuId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623880U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint addend = ctx.R0;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            // The sub-menu id is kept in R6 for SetSubMenuOptionAction, while R0
                            // still carries it into CanSubMenuItemBeChosen.
                            ctx.R6 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623887U;
                        Funcs.CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623886U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of CanSubMenuItemBeChosen's result counts. Shifting
                        // left by 24 drops the other bits before the zero test.
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ApplySubMenuAction;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 33U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckSubMenuAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R5;
                        uint right = 2u;
                        uint difference = left - right;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto OpenSubMenu;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = ctx.R9;
                    ctx.R0 = Memory.Read8(ctx.R2 + 7u, 3490369546u);
                    {
                        uint left = ctx.R0;
                        uint right = 0u;
                        uint difference = left - right;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (ctx.Z)
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 30U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623915U;
                        Funcs.ActionToDungeonSubMenuId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623914U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint addend = ctx.R0;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R6 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623921U;
                        Funcs.CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623920U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ApplySubMenuAction;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 51U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckSubMenuAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 31U;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                CheckSubMenuAction:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623937U;
                    Funcs.ActionToDungeonSubMenuId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623936U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint addend = ctx.R0;
                        uint operand = 0u;
                        uint sum = addend + operand;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < addend;
                        ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                        ctx.R6 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623943U;
                    Funcs.CanSubMenuItemBeChosen(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623942U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint left = ctx.R0;
                        uint right = 0u;
                        uint difference = left - right;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto OpenSubMenu;
                    }
                // This calls SetSubMenuOptionAction(R7, R6, the entity's team member index), and
                // the menu finishes.
                ApplySubMenuAction:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623955U;
                    Funcs.GetTeamMemberEntityIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623954U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0;
                    ctx.R0 = ctx.R7;
                    {
                        uint addend = ctx.R6;
                        uint operand = 0u;
                        uint sum = addend + operand;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < addend;
                        ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623965U;
                    Funcs.SetSubMenuOptionAction(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623964U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto FinishMenu;
                // This calls sub_8009524(2), then builds the sub-menu window from the copy at
                // sp+16 with 22.
                OpenSubMenu:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2U;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623973U;
                    Funcs.sub_8009524(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623972U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 16u;
                    ctx.R1 = 22U;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134623981U;
                    Funcs.CreateDungeonMenuSubWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623980U)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                    // Registers for the sub-menu loop are R6 = 33746448, R5 = 33707504, R10 = the
                    // address of the byte at 33746448+42 (a cancel condition), and R4 = R7. After
                    // the loop R6 is reused as the exit code: 0 when an option was taken, 1 on
                    // cancel.
                    ctx.R6 = 33746448U;
                    ctx.R5 = 33707504U;
                    ctx.R0 = 42U;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R10 = ctx.R0;
                    ctx.R4 = ctx.R7;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        {
                            uint addend = ctx.R6;
                            uint operand = 0u;
                            uint sum = addend + operand;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < addend;
                            ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134623999U;
                        Funcs.AddMenuCursorSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134623998U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 27U;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134624005U;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624004U)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bits 128 and 64 each play the cursor sound with 1 and move by 1 with
                        // wrap-around. Both can act in the same frame.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 1074282504u);
                        ctx.R0 = 128U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1U;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624021U;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624020U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint addend = ctx.R6;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R0 = sum;
                            }
                            ctx.R1 = 1U;
                            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624029U;
                            Funcs.MoveMenuCursorDownWrapAround(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624028U)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 1074282504u);
                        ctx.R0 = 64U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1U;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624045U;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624044U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint addend = ctx.R6;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R0 = sum;
                            }
                            ctx.R1 = 1U;
                            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624053U;
                            Funcs.MoveMenuCursorUpWrapAround(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624052U)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134624057U;
                        Funcs.GetConfirmationButtons(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624056U)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // An option is confirmed when the mask from GetConfirmationButtons meets
                        // the halfword at +2, or when the byte at +41 is nonzero.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 2u, 687876352u);
                        ctx.R1 = ctx.R1 & ctx.R0;
                        {
                            uint left = ctx.R1;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 41u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3491680286u);
                            {
                                uint left = ctx.R0;
                                uint right = 0u;
                                uint difference = left - right;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckSubMenuCancel;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        ctx.R1 = 24U;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                        // The signed value at 33746448+24 is the option tested.
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 4260756981u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134624083U;
                        Funcs.CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624082U)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            // For a choosable option the action is built on R4 (equal to R7) with
                            // the entity's team member index.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624095U;
                            Funcs.GetTeamMemberEntityIndex(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624094U)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            {
                                uint addend = ctx.R4;
                                uint operand = 0u;
                                uint sum = addend + operand;
                                ctx.N = (int)sum < 0;
                                ctx.Z = sum == 0u;
                                ctx.C = sum < addend;
                                ctx.V = (int)((addend ^ sum) & (operand ^ sum)) < 0;
                                ctx.R0 = sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134624103U;
                            Funcs.MenuChosenOptionToAction(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624102U)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // The confirmation sound is skipped when the halfword at R4 ends up as
                            // 20 or 21, since (h − 20) masked to 16 bits is then at most 1; for
                            // example, 21 gives 1.
                            ctx.R0 = Loads.Halfword(ctx.R4, 67109888u);
                            ctx.R0 = ctx.R0 - 20u;
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            {
                                uint left = ctx.R0;
                                uint right = 1u;
                                uint difference = left - right;
                                ctx.N = (int)difference < 0;
                                ctx.Z = difference == 0u;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                            }
                            if (!ctx.C || ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134624119U;
                                Funcs.PlayDungeonConfirmationSE(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624118U)) {
                                    return;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 0U;
                            ctx.N = (int)ctx.R6 < 0; ctx.Z = ctx.R6 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CloseSubMenu;
                        }
                        // An option that cannot be chosen plays the cancel sound and leaves the
                        // sub-menu open, but the cancel test below still runs in the same frame.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134624137U;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624136U)) {
                            return;
                        }
                    CheckSubMenuCancel:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 2 of the halfword at +2, or a nonzero byte at R10, closes the
                        // sub-menu with the cancel sound.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 2u, 1074282504u);
                        ctx.R0 = 2U;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = ctx.R10;
                        ctx.R0 = Memory.Read8(ctx.R2, 3501117614u);
                        {
                            uint left = ctx.R0;
                            uint right = 0u;
                            uint difference = left - right;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                        }
                        if (!ctx.Z)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134624159U;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624158U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 1U;
                    ctx.N = (int)ctx.R6 < 0; ctx.Z = ctx.R6 == 0u;
                CloseSubMenu:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 33746448U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134624167U;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624166U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 27U;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134624173U;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624172U)) {
                        return;
                    }
                    // R6 = 1 (cancelled) goes back to the outer loop, which redraws the moves
                    // menu. R6 = 0 (an option was taken) leaves the outer loop with result 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R6;
                        uint right = 1u;
                        uint difference = left - right;
                        ctx.Z = difference == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // This is reached only through the break after an option was taken in the
                // sub-menu, so the result is 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0U;
                Memory.Write32(ctx.R13 + 224u, ctx.R0);
            FinishMenu:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 is 1 just before the test, so the zero branch is never taken. sub_803EAF0(0,
                // 0) and the wait with 8 and 30 always run on this path.
                ctx.R0 = 1U;
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint difference = left - right;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }
                if (ctx.Z)
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0U;
                    ctx.R1 = 0U;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134624197U;
                    Funcs.sub_803EAF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624196U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 8U;
                    ctx.R1 = 30U;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134624205U;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624204U)) {
                        return;
                    }
                }
            ReturnToCaller:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 1, 3);
                // The result is whatever was last written to sp+224. It is 0 at the start of each
                // outer pass and after a sub-menu choice, and 1 after the main-menu cancel path.
                ctx.R0 = Loads.Word(ctx.R13 + 224u, 3157834808u);
                ctx.R13 = ctx.R13 + 232u;
                {
                    // The pops run in reverse order of the pushes. The three words from the second
                    // block sit lowest, so they come off first into R3–R5 and are moved back to
                    // R8–R10.
                    uint popBase = ctx.R13;
                    ctx.R3 = Memory.Read32(popBase, 1184974497u);
                    ctx.R4 = Memory.Read32(popBase + 4u, 1184974497u);
                    ctx.R5 = Memory.Read32(popBase + 8u, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                    ctx.R13 = popBase + 12u;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint popBase = ctx.R13;
                    // R4–R7 come next from the first block, which leaves the pushed R14 as the
                    // last word.
                    ctx.R4 = Memory.Read32(popBase, 1191724808u);
                    ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                    ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                    ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                    ctx.R13 = popBase + 16u;
                }
                {
                    uint popBase = ctx.R13;
                    // The saved link register is popped into R1, so R1 does not survive the
                    // return. R0 already holds the result.
                    ctx.R1 = Memory.Read32(popBase, 0u);
                    ctx.R13 = popBase + 4u;
                }
                uint returnAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                // A popped return address equal to the link register saved on entry (bit 0 cleared
                // on both sides) is a plain return to the C# caller. Any other value has to go
                // through the indirect jump.
                if ((returnAddress & ~1U) != savedLR)
                {
                    // The subtraction wraps for any address below 134623122, so one unsigned
                    // compare tests both bounds. A return address in [134623122, 134624228)
                    // (134623122 + 1106) points back into this routine's own code, which cannot be
                    // entered part-way, so it is reported as a jump error instead of being
                    // dispatched.
                    if ((returnAddress & ~1U) - 134623122u < 1106u)
                        throw Recomp.JumpError("ShowDungeonMovesMenu", 134624220U, returnAddress);
                    Recomp.IndirectJump(ctx, returnAddress);
                }
            }
        }
    }
}
