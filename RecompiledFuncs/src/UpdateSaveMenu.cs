/*
 * Runs one step of a state machine kept in a structure reached through the pointer stored at
 * 0x203B364, on a Thumb register context held in ctx. Word +4 of that structure is the state that
 * picks the path, and word 0 picks among item tables and result codes. In state 0 it runs a chain
 * of calls around WriteSavetoPak, then shows a menu or a dialogue depending on that call's result
 * and sets the state to 1 or 5. In state 1 it polls a menu, writes 1 to the state word when a
 * choice is made, and returns a result code. Any other state returns 65500 at once. Blocks hand
 * control to each other through the step variable inside one loop, and R4, R5 and R6 carry values
 * between blocks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Numerics;
using LibRecomp;
using AGBModern;
using Buffer = System.Buffer;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads no arguments from R0–R3; its inputs are the structure behind 0x203B364 and the
        /// return address in R14, and its result goes back in R0. R4, R5 and R6 are saved on entry
        /// and restored in Leave, while R0–R3 and the flags come back changed.
        /// </summary>
        public static void UpdateSaveMenu(RecompContext ctx) {
            // Block labels for step. Only their distinctness matters, because the switch picks
            // blocks by value and not by position.
            const int SaveProgress = 0;
            const int ShowResultMenu = 1;
            const int ShowResultDialogue = 2;
            const int ShowOtherResultMenu = 3;
            const int ReloadMenu = 4;
            const int RefreshMenu = 5;
            const int StoreMenuState = 6;
            const int UpdateMenu = 7;
            const int HandleChoice = 8;
            const int CheckOtherChoices = 9;
            const int FinishMenu = 10;
            const int ReturnResult = 11;
            const int Leave = 12;

            // Return address with the Thumb bit cleared. Leave compares the popped link value
            // against it to tell a plain return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 3, 3, 1);
            // Pending scheduler events run only here at entry, once the charged cycles reach
            // NextEvent. Later blocks only add cycles and do not check again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            // Pushes R4, R5, R6 and LR as a 16-byte block below the caller's stack pointer, lowest
            // register at the lowest address, in the order Leave reads them back.
            uint frame = stackTop - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackTop - 16u;
            // Reserves 24 bytes of locals. Words sp+0..12 are the outgoing stack arguments written
            // by PrepareMenuItems, sp+16 is cleared and passed by address to WriteSavetoPak, and
            // sp+20 is passed by address to sub_8013114.
            ctx.R13 = ctx.R13 - 24u;
            // R5 holds the value that ReturnResult copies into R0; 65500 is the result for every
            // path that does not choose another one.
            ctx.R5 = 65500u;
            ctx.R0 = 3u;
            // The sp+20 slot starts at 3 on every call. So when UpdateMenu skips sub_8013114, it
            // reads 3 back and takes the branch that rewrites the state word.
            Memory.Write32(ctx.R13 + 20u, ctx.R0);
            // R6 keeps this address for the whole call, and the structure pointer is reloaded
            // through it after calls instead of being kept in a register.
            ctx.R6 = 0x203B364;
            ctx.R0 = Loads.Word(ctx.R6, 738274305u);
            // R4 gets the state word at structure+4, while R0 keeps the structure pointer that
            // SaveProgress and UpdateMenu offset by 8.
            ctx.R4 = Loads.Word(ctx.R0 + 4u, 3506491648u);

            int step;
            // State 1 goes to UpdateMenu. Otherwise the unsigned test R4 >= 1 separates state 0
            // (SaveProgress) from states 2 and above, which go to ReturnResult with R5 still
            // 65500. Example: state 5, set by ShowResultDialogue, lands in ReturnResult.
            ctx.Z = ctx.R4 - 1u == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                step = UpdateMenu;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.C = ctx.R4 >= 1u;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    step = ReturnResult;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    step = SaveProgress;
                }
            }

            // Each case runs one block and sets step; break leaves only the switch, so the loop
            // dispatches again. Leave is the only case that returns normally, and a Call that
            // returns false ends the method right there, skipping Leave.
            while (true) {
                switch (step) {
                    case SaveProgress:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // sub_8012FD8 gets the structure address plus 8.
                        ctx.R0 = Add(ctx.R0, 8u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8012FD8, 0x8038653)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                        // R5 becomes 0 here, which is what PrepareMenuItems later stores in its R5
                        // slots. R5 returns to 65500 only in StoreMenuState.
                        ctx.R5 = Move(0u);
                        Memory.Write32(ctx.R13 + 16u, ctx.R5);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_80140F8, 0x803865B)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8011C1C, 0x803865F)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R1 takes sub_8011C1C's result and R0 the address of the cleared sp+16
                        // word; these are WriteSavetoPak's two arguments.
                        ctx.R1 = Add(ctx.R0, 0u);
                        ctx.R0 = ctx.R13 + 16u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.WriteSavetoPak, 0x8038667)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // WriteSavetoPak's result is held in R4 across sub_8014114 and then picks
                        // the follow-up: 0 goes to ShowResultMenu, 1 to ShowResultDialogue, and
                        // any other value falls through to the code below. Example: a result of 2
                        // fails both tests and calls sub_8035CC0.
                        ctx.R4 = Add(ctx.R0, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8014114, 0x803866D)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = ShowResultMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx.R4, 1u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = ShowResultDialogue;
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 6553700u);
                        // 164 shifted left once gives 328. R4 keeps this offset so the
                        // SetMenuItems setup below can reuse it for R1.
                        ctx.R4 = 164u;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R0 = Add(ctx.R0, ctx.R4);
                        ctx.R1 = Move(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8035CC0, 0x8038683)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // Word 0 of the reloaded structure picks the item table. A value of 46
                        // uses 0x80E7114 here; any other value goes to ShowOtherResultMenu and
                        // table 0x80E701C.
                        ctx.R1 = Loads.Word(ctx.R6, 674113582u);
                        ctx.R0 = Loads.Word(ctx.R1, 3512914274u);
                        ctx.Z = ctx.R0 - 46u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = ShowOtherResultMenu;
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 4, 1);
                        // SetMenuItems gets R0 = structure+8, R1 = structure+328, R2 = 0, R3 =
                        // 0x80E6F38, plus the four stack words written by PrepareMenuItems.
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 8u;
                        ctx.R1 = Add(ctx.R1, ctx.R4);
                        PrepareMenuItems(0x80E7114);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.SetMenuItems, 0x80386A5)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = ReloadMenu;
                        break;

                    case ShowResultMenu:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 4784201u);
                        // The same 328 offset, built in R1 because R4 is not set to it on this
                        // path.
                        ctx.R1 = 164u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = Add(ctx.R0, ctx.R1);
                        ctx.R1 = Move(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8035CC0, 0x80386C7)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R6, 674113582u);
                        ctx.R0 = Loads.Word(ctx.R1, 3507802388u);
                        // A value of 46 picks table 0x80E70CC and any other value picks 0x80E6FBC.
                        // Apart from the table and the link address, both arms set up SetMenuItems
                        // the same way, with the offset built in R2 because R1 already holds the
                        // base.
                        ctx.Z = ctx.R0 - 46u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 2, 4, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 8u;
                            ctx.R2 = 164u;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R1 = Add(ctx.R1, ctx.R2);
                            PrepareMenuItems(0x80E6FBC);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            if (!Call(Funcs.SetMenuItems, 0x8038717)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 2, 4, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 8u;
                            ctx.R2 = 164u;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R1 = Add(ctx.R1, ctx.R2);
                            PrepareMenuItems(0x80E70CC);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            if (!Call(Funcs.SetMenuItems, 0x80386ED)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                        // Reloads the structure after SetMenuItems and leaves 0x203B364 in R4,
                        // which RefreshMenu reads through.
                        ctx.R4 = 0x203B364;
                        ctx.R1 = Loads.Word(ctx.R4, 674048045u);
                        ctx.R0 = Loads.Word(ctx.R1, 3507081481u);
                        // A value of 45 sets the state to 1 and jumps straight to Leave with 19
                        // already in R0. It bypasses ReturnResult, which would overwrite R0 with
                        // R5's 0.
                        Compare(ctx.R0, 45u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = 1u;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R0 = Move(19u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = Leave;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Other values pass the reloaded structure pointer in R0, which
                        // RefreshMenu offsets by 8.
                        ctx.R0 = ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = RefreshMenu;
                        break;

                    case ShowResultDialogue:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        // The dialogue call gets 0x80E7178 in R0 and zeros in R1–R3.
                        ctx.R0 = 0x80E7178;
                        ctx.R1 = 0u;
                        ctx.R2 = 0u;
                        ctx.R3 = Move(0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.CreateDialogueBoxAndPortrait, 0x8038745)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // StoreMenuState writes state 5. Because 5 is at least 2, later calls
                        // return 65500 at entry without running any block.
                        ctx.R1 = Loads.Word(ctx.R6, 3759857690u);
                        ctx.R0 = 5u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = StoreMenuState;
                        break;

                    case ShowOtherResultMenu:
                        // Reached only from SaveProgress when word 0 is not 46. It sets up
                        // SetMenuItems like the 46 case, but with table 0x80E701C and the offset
                        // built in R2.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 2, 4, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 8u;
                        ctx.R2 = 164u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R1 = Add(ctx.R1, ctx.R2);
                        PrepareMenuItems(0x80E701C);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.SetMenuItems, 0x803876F)) {
                            return;
                        }
                        step = ReloadMenu;
                        break;

                    case ReloadMenu:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                        // R4 must hold 0x203B364 before RefreshMenu, which reloads the structure
                        // through it; ShowResultMenu also sets R4 before jumping there.
                        ctx.R4 = 0x203B364;
                        ctx.R0 = Loads.Word(ctx.R4, 553656576u);
                        step = RefreshMenu;
                        break;

                    case RefreshMenu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // sub_8035CF4 gets structure+8, 0 and 1.
                        ctx.R0 = Add(ctx.R0, 8u);
                        ctx.R1 = 0u;
                        ctx.R2 = Move(1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_8035CF4, 0x803877D)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // Reloads the structure pointer through R4 and loads state 1 for
                        // StoreMenuState.
                        ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                        ctx.R0 = 1u;
                        step = StoreMenuState;
                        break;

                    case StoreMenuState:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 1, 0);
                        // Shared write of R0 to the state word at R1+4. Value 1 from RefreshMenu
                        // sends the next call to UpdateMenu; value 5 from ShowResultDialogue makes
                        // later calls return 65500 at entry.
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        // Restores the default result, because SaveProgress cleared R5 to 0.
                        ctx.R5 = 65500u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = ReturnResult;
                        break;

                    case UpdateMenu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R0 still holds the structure pointer read at entry.
                        ctx.R0 = Add(ctx.R0, 8u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.sub_80130A8, 0x803879F)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of sub_80130A8's result counts, because a left shift
                        // by 24 leaves zero exactly when that byte is 0. Example: 0x100 becomes 0
                        // and leads to sub_8013114; 0x101 becomes 0x01000000 and skips it.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R6, 2835720453u);
                            ctx.R0 = Add(ctx.R0, 8u);
                            // sub_8013114 receives the address of the sp+20 slot, whose content is
                            // read back right after.
                            ctx.R1 = ctx.R13 + 20u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            if (!Call(Funcs.sub_8013114, 0x80387AF)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The slot value picks the path. A value of 3 writes R4 back to the state
                        // word and finishes; 2 and 4 go to HandleChoice; 0, 1 and values above 4
                        // finish with R5 still 65500. Example: 4 passes the unsigned "higher than
                        // 3" test, equals 4, and reaches HandleChoice.
                        ctx.R0 = Loads.Word(ctx.R13 + 20u, 3493056563u);
                        Compare(ctx.R0, 3u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R6, 4026593280u);
                            // R4 is not assigned on the way here, so the value written is the
                            // state 1 read at entry.
                            Memory.Write32(ctx.R0 + 4u, ctx.R4);
                            step = FinishMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 3u == 0u;
                        ctx.C = ctx.R0 >= 3u;
                        // Unsigned "higher than" test built from C set and Z clear, as the Thumb
                        // BHI condition.
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Compare(ctx.R0, 4u);
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                step = FinishMenu;
                                break;
                            }
                            step = HandleChoice;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx.R0, 2u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = HandleChoice;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = FinishMenu;
                        break;

                    case HandleChoice:
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                        ctx.R4 = 0x203B364;
                        // Word 0 of the reloaded structure selects the result: 41 or 46 give 1, 45
                        // gives 19, 44 gives 31, and any other value goes on to the GetMainMenu
                        // checks. Each of these outcomes also writes 1 to the state word at R1+4.
                        ctx.R1 = Loads.Word(ctx.R4, 673785897u);
                        ctx.R0 = Loads.Word(ctx.R1, 3489779713u);
                        Compare(ctx.R0, 41u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Compare(ctx.R0, 46u);
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                step = CheckOtherChoices;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R0 = 1u;
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                        ctx.R5 = Move(1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = FinishMenu;
                        break;

                    case CheckOtherChoices:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx.R0, 45u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = 1u;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R5 = Move(19u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = FinishMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx.R0, 44u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = 1u;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R5 = Move(31u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = FinishMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The structure pointer is not kept in a register across this call. R4
                        // still holds 0x203B364, so both branches below reload the structure
                        // through it.
                        if (!Call(Funcs.GetMainMenu, 0x80387F9)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = ctx.R0 + 58u;
                        // Reads the byte at offset 58 of the address GetMainMenu returns; a
                        // nonzero byte gives result 53.
                        ctx.R0 = Memory.Read8(ctx.R0, 3489976324u);
                        Compare(ctx.R0, 0u);
                        if (!ctx.Z) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R1 = Loads.Word(ctx.R4, 1615355976u);
                            ctx.R0 = 1u;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R5 = Move(53u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = FinishMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                        // For a zero byte, the state word is set to 1 and word 0 of the same
                        // structure is read again: 43 gives 13, and any other value keeps 11.
                        ctx.R0 = Loads.Word(ctx.R4, 1614897217u);
                        ctx.R1 = 1u;
                        Memory.Write32(ctx.R0 + 4u, ctx.R1);
                        ctx.R0 = Loads.Word(ctx.R0, 673916971u);
                        ctx.R5 = 11u;
                        Compare(ctx.R0, 43u);
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            step = FinishMenu;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R5 = Move(13u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        step = FinishMenu;
                        break;

                    case FinishMenu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Every state-1 path calls sub_80388C4 before the result in R5 is copied
                        // to R0.
                        if (!Call(Funcs.sub_80388C4, 0x8038825)) {
                            return;
                        }
                        step = ReturnResult;
                        break;

                    case ReturnResult:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Copies R5 into R0 through Add, so the flags are updated the way a Thumb
                        // ADD updates them.
                        ctx.R0 = Add(ctx.R5, 0u);
                        step = Leave;
                        break;

                    case Leave: {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // Frees the 24 bytes of locals, then reads R4–R6 back from the words saved
                        // on entry.
                        ctx.R13 = ctx.R13 + 24u;
                        uint savedRegisters = ctx.R13;
                        ctx.R4 = Memory.Read32(savedRegisters, 1191724808u);
                        ctx.R5 = Memory.Read32(savedRegisters + 4u, 1191724808u);
                        ctx.R6 = Memory.Read32(savedRegisters + 8u, 1191724808u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 3);
                        ctx.R13 = savedRegisters + 12u;
                        uint linkSlot = ctx.R13;
                        // The saved LR is popped into R1, so on exit R1 holds that link value
                        // rather than any earlier R1.
                        ctx.R1 = Memory.Read32(linkSlot, 0u);
                        ctx.R13 = linkSlot + 4u;
                        uint target = ctx.R1;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                        // A target equal to the entry return address needs nothing more. Any other
                        // target is followed through Recomp.IndirectJump, except one inside the
                        // 508 bytes from 0x8038632 (up to 0x803882D), a window that holds every
                        // link address passed to Call above; such a target raises JumpError
                        // instead.
                        if ((target & ~1u) != returnAddress) {
                            if ((target & ~1u) - 0x8038632u < 508u) {
                                throw Recomp.JumpError("UpdateSaveMenu", 0x803882C, target);
                            }
                            Recomp.IndirectJump(ctx, target);
                        }
                        return;
                    }
                }
            }

            // Adds like Thumb ADDS: N and Z come from the result, C from the unsigned carry-out,
            // and V from signed overflow, which happens when both operands share a sign that the
            // result lacks. Example: 0xFFFFFFFF + 1 gives 0 with Z and C set and V clear.
            uint Add(uint lhs, uint rhs) {
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                return result;
            }

            // Subtracts for the flags only, like Thumb CMP; C means no borrow, that is lhs >= rhs
            // unsigned. Example: Compare(3, 4) gives 0xFFFFFFFF, so N is set and Z and C are
            // clear.
            void Compare(uint lhs, uint rhs) {
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }

            // Sets only N and Z and leaves C and V as they were, as a flag-setting move of an
            // immediate does.
            uint Move(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // Stores the link address in R14 before invoking the callee, so it returns to the
            // matching point here. Returns true unless Recomp.IsUnwinding is set and
            // Recomp.TryResumeAt rejects the link with bit 0 cleared; on false the caller returns
            // at once.
            bool Call(Action<RecompContext> callee, uint link) {
                ctx.R14 = link;
                callee(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(link & ~1u);
            }

            // Writes the four outgoing stack words at sp+0..12 (item table, R5, 6, R5), then sets
            // R3 to 0x80E6F38 and R2 to 0 with Z set. R5 was set to 0 in SaveProgress, the only
            // block that leads to the callers of this helper.
            void PrepareMenuItems(uint itemTable) {
                ctx.R3 = 0x80E6F38;
                ctx.R2 = itemTable;
                Memory.Write32(ctx.R13, ctx.R2);
                Memory.Write32(ctx.R13 + 4u, ctx.R5);
                ctx.R2 = 6u;
                Memory.Write32(ctx.R13 + 8u, ctx.R2);
                Memory.Write32(ctx.R13 + 12u, ctx.R5);
                ctx.R2 = Move(0u);
            }
        }
    }
}
