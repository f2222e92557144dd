/*
 * Runs one update of the Kecleon store dialogue as a recompiled Thumb routine that works on a
 * RecompContext register file and emulated memory. The entry method builds a stack frame and reads
 * the current state from the store data. For states 0 to 32, RunStoreState picks a handler from a
 * word table in memory and dispatches to one of the private helpers. Each helper loads arguments
 * into R0–R3 and stack slots, then calls game routines through ThumbOps.Call, which returns false
 * while the call chain is unwinding so every caller stops at once. Cycle costs are added to
 * Scheduler.Cycles along every path, and the entry method pops the frame and then returns or
 * jumps.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Kecleon store dialogue updater: reads the current store state and
            /// shows the matching menu, portrait and dialogue box.
            /// </summary>
            public static void UpdateKecleonStoreDialogue(RecompContext ctx) {
                // The saved return address with the Thumb bit cleared; the epilogue compares the
                // popped target against it to choose between a plain return and an indirect jump.
                uint returnAddress = ctx.R14 & 4294967294u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                // Pending scheduler events are handled before the body runs, once the entry cost
                // pushes the cycle count to or past the next event.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push R4 and the link register as an eight-byte frame; the epilogue pops them in
                // the same order, R4 first.
                uint frame = ctx.R13 - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                // Reserve 20 more bytes, room for the five outgoing stack arguments that the menu
                // calls write at R13 through R13+16.
                ctx.R13 = frame - 20u;
                ctx.R1 = 33796624u;
                // R0 becomes the store data pointer stored at this fixed address, then the word at
                // offset 8 of that data, which is the current state. R4 keeps the fixed address so
                // handlers can reload the pointer.
                ctx.R0 = Loads.Word(ctx.R1, 470555660u);
                ctx.R0 = Loads.Word(ctx.R0 + 8u, 673196064u);
                ctx.R4 = ctx.R1;
                Compare(ctx, ctx.R0, 32u);
                // Unsigned lower-or-same test: C clear means below 32 and Z means equal, so states
                // 0 to 32 run a handler. Example: state 40 gives C set and Z clear and goes
                // straight to the epilogue; a wrapped negative value is skipped the same way.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // On unwinding, the frame is left as it is and no epilogue runs.
                    if (!RunStoreState(ctx)) {
                        return;
                    }
                }
                else {
                    ChargeBranch();
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Epilogue: drop the 20 argument bytes, pop R4, then pop the saved link register
                // into R0 as the jump target.
                ctx.R13 = ctx.R13 + 20u;
                uint slot = ctx.R13;
                // Restores R4, which handlers such as LoadPromptLine overwrite with the store data
                // pointer.
                ctx.R4 = Memory.Read32(slot, 1191200512u);
                ctx.R13 = slot + 4u;
                slot = ctx.R13;
                ctx.R0 = Memory.Read32(slot, 1590189768u);
                ctx.R13 = slot + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry return address is a normal return to the caller, so
                // nothing more is done.
                if ((target & 4294967294u) != returnAddress) {
                    // Unsigned range check: a target from the fixed start up to 1646 bytes past it
                    // raises a jump error naming this function instead of being jumped to; any
                    // other target goes to Recomp.IndirectJump.
                    if ((target & 4294967294u) - 134319754u < 1646u) {
                        throw Recomp.JumpError("UpdateKecleonStoreDialogue", 134321390u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            // Looks up the handler of the current state and runs it.
            // Returns false when the call chain is unwinding.
            private static bool RunStoreState(RecompContext ctx) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so the state is scaled by 4 and added to the
                // table base in R1. Example: state 5 reads the word 20 bytes past the base.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134319788u;
                ctx.R0 = AddSetFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 2987438608u);
                uint handler = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The low bit of the loaded handler is the Thumb bit and is cleared before
                // matching; a handler with no case throws a switch error.
                switch (handler & 4294967294u) {
                    case 134319920u:
                        return EnterMainMenu(ctx);
                    case 134319960u:
                        return ReenterMainMenu(ctx);
                    case 134320040u:
                        // The arguments are the state written to offset 12 of the store data, the
                        // portrait id, the portrait call's return address, the message offset
                        // inside the 92-byte record, and the tag passed to Loads.Word when reading
                        // the item word.
                        return ShowStateMessage(ctx, 1u, 0u, 134320053u, 88u, 0u);
                    case 134320080u:
                        return ShowStateFourMessage(ctx);
                    case 134320124u:
                        return ShowStateMessage(ctx, 1u, 0u, 134320137u, 48u, 0u);
                    case 134320164u:
                        return ShowStateMessage(ctx, 16u, 1u, 134320177u, 52u, 0u);
                    case 134320204u:
                        return ShowStateOneMessage(ctx, 134320215u, 56u);
                    case 134320240u:
                        return ShowStateOneMessage(ctx, 134320251u, 60u);
                    case 134320276u:
                        return ShowStateOneMessage(ctx, 134320287u, 64u);
                    case 134320312u:
                        return ShowStateOneMessage(ctx, 134320323u, 68u);
                    case 134320348u:
                        return ShowStateMessage(ctx, 1u, 0u, 134320361u, 72u, 0u);
                    case 134320388u:
                        return ShowStateMessage(ctx, 16u, 1u, 134320401u, 76u, 0u);
                    case 134320428u:
                        // This case runs the item routine first, and only if that does not unwind
                        // does it write state 24 with portrait 1.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        return CallItemRoutine(ctx, 134320441u)
                            && ShowStateMessage(ctx, 24u, 1u, 134320453u, 80u, 0u);
                    case 134320484u:
                        return ShowStateMessage(ctx, 24u, 1u, 134320497u, 84u, 0u);
                    case 134320524u:
                        return ShowStateMessage(ctx, 18u, 0u, 134320537u, 12u, 0u);
                    case 134320564u:
                        return ShowStateMessage(ctx, 19u, 0u, 134320577u, 16u, 0u);
                    case 134320604u:
                        // Both list states branch on the flag byte at offset 4 of the store data;
                        // see ShowListWithMoney.
                        return ShowListWithMoney(ctx, 3u, 134320619u, Funcs.sub_8019E40, 134320627u, Funcs.sub_801A20C, 134320633u);
                    case 134320634u:
                        return ShowListWithMoney(ctx, 1u, 134320649u, Funcs.sub_8019FCC, 134320657u, Funcs.sub_801A398, 134320663u);
                    case 134320664u:
                        return ShowBuyList(ctx);
                    case 134320724u:
                        return ShowConfirmPrompt(ctx, 134320729u, 134320743u, 134320757u, 20u);
                    case 134320788u:
                        return ShowBuyCheckMessage(ctx);
                    case 134320916u:
                        return ShowStateMessage(ctx, 26u, 0u, 134320929u, 28u, 0u);
                    case 134320956u:
                        return ShowStateMessage(ctx, 27u, 0u, 134320969u, 32u, 0u);
                    case 134320996u:
                        return ShowQuantityWithMoney(ctx);
                    case 134321010u:
                        return CallWithArgument(ctx, 1u, 134321017u, Funcs.sub_801A8D0)
                            && ShowMoney(ctx);
                    case 134321024u:
                        return ShowSellList(ctx);
                    case 134321076u:
                        return ShowConfirmPrompt(ctx, 134321081u, 134321095u, 134321109u, 36u);
                    case 134321140u:
                        return ShowItemDescription(ctx);
                    case 134321150u:
                        return ShowSellCheckMessage(ctx);
                    case 134321260u:
                        return ShowFinalPrompt(ctx);
                    case 134321344u:
                        return ShowLastStateMessage(ctx);
                    case 134321384u:
                        // This handler does nothing, so the epilogue returns at once.
                        return true;
                    default:
                        throw Recomp.SwitchError("UpdateKecleonStoreDialogue", 134319778u, handler);
                }
            }

            /// <summary>
            /// Builds the main menu and picks its message from a table of 92-byte records at a
            /// fixed base, indexed by the word at offset 0 of the store data. Example: index 2
            /// gives the word at base plus 184. R4 is left holding the store data pointer, which
            /// ShowStoreMainMenu reads.
            /// </summary>
            private static bool EnterMainMenu(RecompContext ctx) {
                if (!OpenMainMenu(ctx, 134319925u, 134319929u, 134319935u)) {
                    return false;
                }
                ctx.R2 = 135093960u;
                ctx.R0 = 33796624u;
                ctx.R4 = Loads.Word(ctx.R0, 542908508u);
                ctx.R1 = Loads.Word(ctx.R4, 1128809288u);
                ctx.R0 = 92u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R1 * ctx.R0;
                ctx.R0 = ctx.R0 + ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowStoreMainMenu(ctx);
            }

            /// <summary>
            /// Same as EnterMainMenu, except the message comes from offset 4 of the record, so
            /// index 2 reads base plus 188.
            /// </summary>
            private static bool ReenterMainMenu(RecompContext ctx) {
                if (!OpenMainMenu(ctx, 134319965u, 134319969u, 134319975u)) {
                    return false;
                }
                ctx.R1 = 135093960u;
                ctx.R0 = 33796624u;
                ctx.R4 = Loads.Word(ctx.R0, 542908508u);
                ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                ctx.R0 = 92u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R2 * ctx.R0;
                ctx.R1 = ctx.R1 + 4u;
                ctx.R0 = ctx.R0 + ctx.R1;
                return ShowStoreMainMenu(ctx);
            }

            // Recalculates sell prices, builds the main menu and resets the portrait.
            private static bool OpenMainMenu(RecompContext ctx, uint priceReturn, uint menuReturn, uint portraitReturn) {
                if (!BranchAndCall(ctx, priceReturn, Funcs.KecleonCalcSellPriceForAllItems)) {
                    return false;
                }
                if (!BranchAndCall(ctx, menuReturn, Funcs.BuildKecleonBrosMainMenu)) {
                    return false;
                }
                // Portrait id 0 is passed in R0.
                if (!CallWithArgument(ctx, 0u, portraitReturn, Funcs.SetKecleonPortraitSpriteId)) {
                    return false;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
                return true;
            }

            /// <summary>
            /// Expects R0 to point at the message word and R4 to hold the store data pointer. The
            /// five words written at R13 are the stack arguments after R0–R3 of
            /// CreateMenuDialogueBoxAndPortrait: the address at offset 116, then 4, 0, the word at
            /// offset 228, and 12. R1 is 0, R2 is the word at offset 40 and R3 is the address at
            /// offset 52.
            /// </summary>
            private static bool ShowStoreMainMenu(RecompContext ctx) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 6, 2, 2);
                ctx.R0 = Loads.Word(ctx.R0, 472063011u);
                ctx.R2 = Loads.Word(ctx.R4 + 40u, 859058996u);
                ctx.R3 = ctx.R4 + 52u;
                ctx.R1 = ctx.R4 + 116u;
                Memory.Write32(ctx.R13, ctx.R1);
                ctx.R1 = 4u;
                Memory.Write32(ctx.R13 + 4u, ctx.R1);
                ctx.R1 = 0u;
                Memory.Write32(ctx.R13 + 8u, ctx.R1);
                // AddSetCarry updates C and V but leaves N and Z; the sum addresses the word at
                // offset 228.
                ctx.R1 = AddSetCarry(ctx, ctx.R4, 228u);
                ctx.R1 = Loads.Word(ctx.R1, 554443020u);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                ctx.R1 = 12u;
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                ctx.R1 = MoveSetFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134320031u, Funcs.CreateMenuDialogueBoxAndPortrait)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            // Writes the next store state, sets the portrait and shows the state's message.
            private static bool ShowStateMessage(RecompContext ctx, uint state, uint portrait, uint portraitReturn, uint messageOffset, uint itemTag) {
                // Unwinding from the portrait call skips the message.
                return SetStoreState(ctx, state, portrait, portraitReturn)
                    && SayStateMessage(ctx, messageOffset, itemTag);
            }

            /// <summary>
            /// Writes the state to offset 12 of the store data, while the current state is read
            /// from offset 8, so the new value does not replace the one just dispatched on. Expects
            /// R4 to hold the fixed address of the store data pointer.
            /// </summary>
            private static bool SetStoreState(RecompContext ctx, uint state, uint portrait, uint portraitReturn) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1623744712u);
                ctx.R0 = state;
                Memory.Write32(ctx.R1 + 12u, ctx.R0);
                return SetPortrait(ctx, portrait, portraitReturn);
            }

            /// <summary>
            /// Writes state 1 and reuses R0 = 1 as the portrait id, so the portrait call gets 1
            /// without R0 being reloaded.
            /// </summary>
            private static bool ShowStateOneMessage(RecompContext ctx, uint portraitReturn, uint messageOffset) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1623744712u);
                ctx.R0 = MoveSetFlags(ctx, 1u);
                Memory.Write32(ctx.R1 + 12u, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, portraitReturn, Funcs.SetKecleonPortraitSpriteId)
                    && SayStateMessage(ctx, messageOffset, 1590189768u);
            }

            /// <summary>
            /// Loads the message and item word, then shows them with 269 in R3.
            /// </summary>
            private static bool SayStateMessage(RecompContext ctx, uint messageOffset, uint itemTag) {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 4, 2, 4);
                LoadStateMessage(ctx, messageOffset, itemTag);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowDialogue(ctx);
            }

            /// <summary>
            /// Same as ShowStateMessage for state 4, portrait 0 and message offset 8, but passes
            /// 781 instead of 269 in R3.
            /// </summary>
            private static bool ShowStateFourMessage(RecompContext ctx) {
                if (!SetStoreState(ctx, 4u, 0u, 134320093u)) {
                    return false;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 2, 4, 3, 4);
                LoadStateMessage(ctx, 8u, 3794854448u);
                ctx.R3 = 781u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowDialogueText(ctx);
            }

            /// <summary>
            /// Writes state 1 and shows message offset 44. Unlike ShowDialogueText, it calls
            /// CreateDialogueBoxAndPortrait with its own return address and charges no closing
            /// branch.
            /// </summary>
            private static bool ShowLastStateMessage(RecompContext ctx) {
                if (!SetStoreState(ctx, 1u, 0u, 134321357u)) {
                    return false;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 2, 4, 3, 4);
                LoadStateMessage(ctx, 44u, 553656576u);
                ctx.R3 = 269u;
                ctx.R1 = MoveSetFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, 134321385u, Funcs.CreateDialogueBoxAndPortrait);
            }

            // Picks the message of the current store entry and the item shown with it.
            private static void LoadStateMessage(RecompContext ctx, uint messageOffset, uint itemTag) {
                ctx.R1 = 135093960u;
                ctx.R2 = Loads.Word(ctx.R4, 542908508u);
                ctx.R3 = Loads.Word(ctx.R2, 1129857880u);
                ctx.R0 = 92u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // Record address = index × 92 + base + messageOffset. Example: index 3 and offset
                // 88 read the word at base plus 364.
                ctx.R0 = ctx.R3 * ctx.R0;
                ctx.R1 = ctx.R1 + messageOffset;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 1746036754u);
                // R2 gets the word at offset 228 of the store data, which is the item word passed
                // along with the message.
                ctx.R2 = AddSetCarry(ctx, ctx.R2, 228u);
                ctx.R2 = Loads.Word(ctx.R2, itemTag);
            }

            private static bool ShowDialogue(RecompContext ctx) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R3 = 269u;
                return ShowDialogueText(ctx);
            }

            /// <summary>
            /// Expects the caller to set the message in R0, the item word in R2 and the value in
            /// R3; this method only clears R1 before the call.
            /// </summary>
            private static bool ShowDialogueText(RecompContext ctx) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = MoveSetFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134321245u, Funcs.CreateDialogueBoxAndPortrait)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// Reads the flag byte at offset 4 of the store data. Zero calls whenClear with the
            /// argument and nonzero calls whenSet; either way sub_801AD34 is then called with 0 and
            /// the money box is drawn. Only the nonzero path charges the extra branch.
            /// </summary>
            private static bool ShowListWithMoney(RecompContext ctx, uint argument, uint setReturn, Action<RecompContext> whenSet, uint clearReturn, Action<RecompContext> whenClear, uint closeReturn) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3489910787u);
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallWithArgument(ctx, argument, clearReturn, whenClear)) {
                        return false;
                    }
                }
                else {
                    if (!CallWithArgument(ctx, argument, setReturn, whenSet)) {
                        return false;
                    }
                    ChargeBranch();
                }
                if (!CallWithArgument(ctx, 0u, closeReturn, Funcs.sub_801AD34)) {
                    return false;
                }
                ChargeBranch();
                return ShowMoney(ctx);
            }

            /// <summary>
            /// Passes 4, 3, 0 and 10 in R0–R3 to sub_801A5D8, then draws the money box.
            /// </summary>
            private static bool ShowQuantityWithMoney(RecompContext ctx) {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.R1 = 3u;
                ctx.R2 = 0u;
                ctx.R3 = MoveSetFlags(ctx, 10u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134321009u, Funcs.sub_801A5D8)) {
                    return false;
                }
                ChargeBranch();
                return ShowMoney(ctx);
            }

            /// <summary>
            /// Draws the team money box with argument 1.
            /// </summary>
            private static bool ShowMoney(RecompContext ctx) {
                if (!CallWithArgument(ctx, 1u, 134321023u, Funcs.DrawTeamMoneyBox)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// Uses the same flag byte test as ShowListWithMoney, calling sub_801A0D8 when it is
            /// nonzero and sub_801A4A4 when it is zero. It then calls sub_801AD34 with 0, draws the
            /// money box, builds the buy menu and shows it with the header word at offset 48.
            /// </summary>
            private static bool ShowBuyList(RecompContext ctx) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3489845250u);
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!BranchAndCall(ctx, 134320683u, Funcs.sub_801A4A4)) {
                        return false;
                    }
                }
                else {
                    if (!BranchAndCall(ctx, 134320677u, Funcs.sub_801A0D8)) {
                        return false;
                    }
                    ChargeBranch();
                }
                if (!CallWithArgument(ctx, 0u, 134320689u, Funcs.sub_801AD34)) {
                    return false;
                }
                if (!CallWithArgument(ctx, 1u, 134320695u, Funcs.DrawTeamMoneyBox)) {
                    return false;
                }
                if (!BranchAndCall(ctx, 134320699u, Funcs.BuildKecleonBrosBuyItemMenu)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                LoadItemMenuLayout(ctx, 48u, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowItemMenu(ctx);
            }

            /// <summary>
            /// Has no flag test, and shows the sell menu with the header word at offset 44.
            /// </summary>
            private static bool ShowSellList(RecompContext ctx) {
                if (!BranchAndCall(ctx, 134321029u, Funcs.sub_801A9E0)) {
                    return false;
                }
                if (!CallWithArgument(ctx, 1u, 134321035u, Funcs.DrawTeamMoneyBox)) {
                    return false;
                }
                if (!BranchAndCall(ctx, 134321039u, Funcs.BuildKecleonBrosSellItemMenu)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 1, 1, 2);
                LoadItemMenuLayout(ctx, 44u, 570565122u);
                return ShowItemMenu(ctx);
            }

            /// <summary>
            /// Reloads the store data pointer from the fixed address and sets R0, R1 and R3 to the
            /// addresses at offsets 132, 52 and 116. R2 gets the header word, which ShowItemMenu
            /// moves to the stack.
            /// </summary>
            private static void LoadItemMenuLayout(RecompContext ctx, uint headerOffset, uint headerTag) {
                ctx.R0 = 33796624u;
                ctx.R2 = Loads.Word(ctx.R0, 813969540u);
                ctx.R0 = ctx.R2 + 132u;
                ctx.R1 = ctx.R2 + 52u;
                ctx.R3 = AddSetCarry(ctx, ctx.R2, 116u);
                ctx.R2 = Loads.Word(ctx.R2 + headerOffset, headerTag);
            }

            /// <summary>
            /// Stores the header word and 2 as the two stack arguments, then clears R2 before
            /// calling sub_8012D60.
            /// </summary>
            private static bool ShowItemMenu(RecompContext ctx) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R2 = 2u;
                Memory.Write32(ctx.R13 + 4u, ctx.R2);
                ctx.R2 = MoveSetFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134321069u, Funcs.sub_8012D60)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// Builds the yes/no menu, runs the item routine, copies the word at offset 16 of the
            /// store data to a fixed address, sets portrait 0, then shows the prompt line at
            /// lineOffset in the record. R4 is set back to the fixed address before the item
            /// routine, which reads through it.
            /// </summary>
            private static bool ShowConfirmPrompt(RecompContext ctx, uint menuReturn, uint itemReturn, uint portraitReturn, uint lineOffset) {
                if (!BranchAndCall(ctx, menuReturn, Funcs.BuildKecleonBrosYesNoMenu)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                ctx.R4 = 33796624u;
                if (!CallItemRoutine(ctx, itemReturn)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
                CopyStoreValue(ctx, 16u);
                if (!SetPortrait(ctx, 0u, portraitReturn)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                LoadPromptLine(ctx, lineOffset);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowPromptMenu(ctx);
            }

            /// <summary>
            /// Works like ShowConfirmPrompt without the item routine, copying offset 24 and using
            /// line offset 40.
            /// </summary>
            private static bool ShowFinalPrompt(RecompContext ctx) {
                if (!BranchAndCall(ctx, 134321265u, Funcs.BuildKecleonBrosYesNoMenu)) {
                    return false;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 1, 4, 1);
                ctx.R4 = 33796624u;
                CopyStoreValue(ctx, 24u);
                if (!SetPortrait(ctx, 0u, 134321281u)) {
                    return false;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 2);
                LoadPromptLine(ctx, 40u);
                return ShowPromptMenu(ctx);
            }

            /// <summary>
            /// Calls sub_8090E14 with a fixed address in R0, the store data pointer plus 28 in R1
            /// and 0 in R2. R4 must hold the fixed address of that pointer.
            /// </summary>
            private static bool CallItemRoutine(RecompContext ctx, uint returnAddress) {
                ctx.R0 = 33742424u;
                ctx.R1 = AddSetCarry(ctx, Loads.Word(ctx.R4, 570434048u), 28u);
                ctx.R2 = MoveSetFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, returnAddress, Funcs.sub_8090E14);
            }

            /// <summary>
            /// Copies the word at entryOffset of the store data to a fixed address; R1 keeps that
            /// address.
            /// </summary>
            private static void CopyStoreValue(RecompContext ctx, uint entryOffset) {
                ctx.R1 = 33742384u;
                ctx.R0 = Loads.Word(ctx.R4, 1611161608u);
                ctx.R0 = Loads.Word(ctx.R0 + entryOffset, 536879104u);
                Memory.Write32(ctx.R1, ctx.R0);
            }

            /// <summary>
            /// Replaces R4 with the store data pointer, which ShowPromptMenu needs; the epilogue
            /// restores R4 afterwards. Leaves index × 92 in R0 and base + lineOffset in R1 for
            /// ShowPromptMenu to add.
            /// </summary>
            private static void LoadPromptLine(RecompContext ctx, uint lineOffset) {
                ctx.R1 = 135093960u;
                ctx.R4 = Loads.Word(ctx.R4, 542908508u);
                ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                ctx.R0 = 92u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R2 * ctx.R0;
                ctx.R1 = ctx.R1 + lineOffset;
            }

            /// <summary>
            /// Unlike ShowStoreMainMenu, the first stack argument is 0 and R2 is 5. R4 is advanced
            /// to offset 228 to read the fourth stack argument.
            /// </summary>
            private static bool ShowPromptMenu(RecompContext ctx) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 5, 2, 2);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 859058996u);
                ctx.R3 = ctx.R4 + 52u;
                ctx.R2 = 0u;
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4u;
                Memory.Write32(ctx.R13 + 4u, ctx.R1);
                Memory.Write32(ctx.R13 + 8u, ctx.R2);
                ctx.R4 = AddSetCarry(ctx, ctx.R4, 228u);
                ctx.R1 = Loads.Word(ctx.R4, 554443020u);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                ctx.R1 = 12u;
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                ctx.R1 = 0u;
                ctx.R2 = MoveSetFlags(ctx, 5u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134321329u, Funcs.CreateMenuDialogueBoxAndPortrait)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// Chooses the next state from two counts. No Kecleon items gives state 11 after the
            /// flag call. Otherwise, 19 or fewer filled inventory slots (signed) gives state 16,
            /// and 20 or more gives state 1 after the flag call. The chosen state goes in R0 and
            /// the store data pointer in R1 for SetCheckedState.
            /// </summary>
            private static bool ShowBuyCheckMessage(RecompContext ctx) {
                if (!BranchAndCall(ctx, 134320793u, Funcs.CountKecleonItems)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    if (!CallByStoreFlag(ctx, 134320811u, 134320821u)) {
                        return false;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33796624u;
                    ctx.R1 = Loads.Word(ctx.R0, 3759857690u);
                    ctx.R0 = 11u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!BranchAndCall(ctx, 134320837u, Funcs.GetNumberOfFilledInventorySlots)) {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R0, 19u);
                    // Signed less-or-equal test: Z, or N different from V. Example: 20 slots give
                    // a positive difference with Z clear and N equal to V, so the else path runs.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        ctx.R0 = 33796624u;
                        ctx.R1 = Loads.Word(ctx.R0, 1623744712u);
                        ctx.R0 = 16u;
                    }
                    else {
                        if (!CallByStoreFlag(ctx, 134320855u, 134320865u)) {
                            return false;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 33796624u;
                        ctx.R1 = Loads.Word(ctx.R0, 3758415876u);
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!SetCheckedState(ctx, 134320891u)) {
                    return false;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
                LoadCheckLine(ctx, 24u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ShowPriceMessage(ctx);
            }

            /// <summary>
            /// An empty inventory gives state 1 after sub_801A928. Otherwise the word 608 bytes
            /// past a pointer at another fixed address is compared with 99998: a value up to 99998
            /// gives state 24, and a larger one gives state 1 after sub_801A928. Example: 99999
            /// fails the signed test and gives state 1.
            /// </summary>
            private static bool ShowSellCheckMessage(RecompContext ctx) {
                if (!BranchAndCall(ctx, 134321155u, Funcs.GetNumberOfFilledInventorySlots)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 0u);
                bool withinLimit = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                    ctx.R0 = 33797216u;
                    ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                    ctx.R1 = 152u;
                    // 152 shifted left by 2 is 608, the offset of the compared word.
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, 1115767425u);
                    ctx.R0 = 99998u;
                    Compare(ctx, ctx.R1, ctx.R0);
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        withinLimit = true;
                    }
                }
                if (withinLimit) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 33796624u;
                    ctx.R1 = Loads.Word(ctx.R0, 1623744712u);
                    ctx.R0 = 24u;
                }
                else {
                    if (!BranchAndCall(ctx, 134321181u, Funcs.sub_801A928)) {
                        return false;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33796624u;
                    ctx.R1 = Loads.Word(ctx.R0, 3758678024u);
                    ctx.R0 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!SetCheckedState(ctx, 134321215u)) {
                    return false;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 2);
                LoadCheckLine(ctx, 44u);
                return ShowPriceMessage(ctx);
            }

            /// <summary>
            /// Tests the same flag byte at offset 4: zero calls sub_801A3DC and nonzero calls
            /// sub_801A010, and neither call gets an argument set here.
            /// </summary>
            private static bool CallByStoreFlag(RecompContext ctx, uint setReturn, uint clearReturn) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33796624u;
                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3489976324u);
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return BranchAndCall(ctx, clearReturn, Funcs.sub_801A3DC);
                }
                if (!BranchAndCall(ctx, setReturn, Funcs.sub_801A010)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// Writes the state in R0 to offset 12 of the data addressed by R1, then sets portrait
            /// 0.
            /// </summary>
            private static bool SetCheckedState(RecompContext ctx, uint portraitReturn) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R1 + 12u, ctx.R0);
                return SetPortrait(ctx, 0u, portraitReturn);
            }

            /// <summary>
            /// Leaves index × 92 in R0, base + lineOffset in R2 and the store data pointer in R1
            /// for ShowPriceMessage.
            /// </summary>
            private static void LoadCheckLine(RecompContext ctx, uint lineOffset) {
                ctx.R2 = 135093960u;
                ctx.R0 = 33796624u;
                ctx.R1 = Loads.Word(ctx.R0, 542908508u);
                ctx.R3 = Loads.Word(ctx.R1, 1129857880u);
                ctx.R0 = 92u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R3 * ctx.R0;
                ctx.R2 = ctx.R2 + lineOffset;
            }

            /// <summary>
            /// Adds the values from LoadCheckLine to read the message, takes the item word at
            /// offset 228 and shows both through ShowDialogue.
            /// </summary>
            private static bool ShowPriceMessage(RecompContext ctx) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 2);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 1745512458u);
                ctx.R1 = AddSetCarry(ctx, ctx.R1, 228u);
                ctx.R2 = Loads.Word(ctx.R1, 553656576u);
                return ShowDialogue(ctx);
            }

            /// <summary>
            /// Passes the store data pointer plus 28 to InitItemDescriptionWindow; AddSetFlags also
            /// updates the flags.
            /// </summary>
            private static bool ShowItemDescription(RecompContext ctx) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 4026658817u);
                ctx.R0 = AddSetFlags(ctx, ctx.R0, 28u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, 134321149u, Funcs.InitItemDescriptionWindow)) {
                    return false;
                }
                ChargeBranch();
                return true;
            }

            /// <summary>
            /// The portrait id goes in R0; MoveSetFlags also updates N and Z, as the Thumb move
            /// does.
            /// </summary>
            private static bool SetPortrait(RecompContext ctx, uint portrait, uint returnAddress) {
                ctx.R0 = MoveSetFlags(ctx, portrait);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, returnAddress, Funcs.SetKecleonPortraitSpriteId);
            }

            /// <summary>
            /// Loads the single argument into R0 before the call.
            /// </summary>
            private static bool CallWithArgument(RecompContext ctx, uint argument, uint returnAddress, Action<RecompContext> function) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveSetFlags(ctx, argument);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, returnAddress, function);
            }

            /// <summary>
            /// Leaves R0–R3 as they are, so the callee sees whatever the previous step left there.
            /// </summary>
            private static bool BranchAndCall(RecompContext ctx, uint returnAddress, Action<RecompContext> function) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return ThumbOps.Call(ctx, returnAddress, function);
            }

            /// <summary>
            /// Adds the cost of a taken branch as two fetch charges.
            /// </summary>
            private static void ChargeBranch() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            /// <summary>
            /// Sets N, Z, C and V as the subtraction left − right would. C means no borrow, so it
            /// is set when left ≥ right unsigned, and V is signed overflow. Example: Compare(5, 32)
            /// wraps to a value with the top bit set, giving N set, C clear and V clear, so both
            /// the unsigned and the signed tests read lower.
            /// </summary>
            private static void Compare(RecompContext ctx, uint left, uint right) {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            /// <summary>
            /// Sets only N and Z; C and V are kept.
            /// </summary>
            private static uint MoveSetFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            /// <summary>
            /// Sets C on unsigned wrap and V on signed overflow; N and Z are kept.
            /// </summary>
            private static uint AddSetCarry(RecompContext ctx, uint left, uint right) {
                uint sum = left + right;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }
        }
    }

    // Call helper of this file; other files define their own Call.
    file static class ThumbOps {
        // Calls a function with the link register set; false means the stack is unwinding.
        public static bool Call(RecompContext ctx, uint returnAddress, Action<RecompContext> function) {
            // R14 becomes the callee's return address. Every return address passed in this file is
            // odd, so subtracting 1 gives the even address where resuming is attempted.
            ctx.R14 = returnAddress;
            function(ctx);
            // Without unwinding the call counts as done; while unwinding, the result is true only
            // if Recomp.TryResumeAt accepts this return point.
            return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
        }
    }
}
