/*
 * Runs one step of a state machine held in a structure reached through a fixed pointer cell. It
 * reads the state word at offset 4 of that structure and, for states 0 to 35, reads a table of
 * code addresses indexed by the state and runs the matching case. A case fills R0–R3 and sometimes
 * the outgoing stack words, then calls one handler routine. The cases share several tail helpers,
 * and all charge their instruction cost to Scheduler.Cycles. The prologue must run first, because
 * the cases depend on R5 holding the pointer cell and on R13 pointing at a reserved 20-byte area.
 * The epilogue then restores R4 and R5 and either returns to the caller or jumps to the popped
 * address.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// All inputs and outputs pass through ctx. R13 is the stack pointer and R14 the return
            /// address. R4 and R5 are restored on a normal exit, while R0–R3 keep whatever the last
            /// step left in them.
            /// </summary>
            public static void sub_801FF28(RecompContext ctx) {
                // The entry return address with bit 0 cleared. The epilogue keeps it to tell a
                // plain return (the popped address equals it) from a jump elsewhere.
                uint returnTarget = ctx.R14 & ~1u;
                // Each block adds its cost to Scheduler.Cycles before doing its work. The check
                // below lets pending events run once the count reaches Scheduler.NextEvent.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                // HandleEvents may run scheduled work before the body starts; the same check is
                // repeated on every pass of the loop further down.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                // PUSH {r4, r5, lr}
                uint entrySp = ctx.R13;
                // The three words are stored upward from 12 bytes below the entry stack pointer:
                // R4 lowest, then R5, then the return address. The epilogue reads them back in
                // that order.
                uint pushBase = entrySp - 12u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4u, ctx.R5);
                Write32(pushBase + 8u, ctx.R14);
                // Subtracts whatever CPUTiming.SequentialSaving reports for three consecutive
                // words starting at pushBase, so the stores are charged as one sequential run.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = entrySp - 12u;
                // Reserves five more words below the saved registers as an outgoing argument area.
                // Cases write extra callee arguments at R13+0 through R13+16, and the epilogue
                // adds 20 back before popping.
                ctx.R13 = ctx.R13 - 20u;

                // R1 is a fixed pointer cell. R0 first becomes the structure pointer stored there,
                // then the word at offset 4 of that structure, which is the state tested below.
                ctx.R1 = 33796732u;
                ctx.R0 = Loads.Word(ctx.R1, 470621197u);
                ctx.R0 = Loads.Word(ctx.R0 + 4u, 673392675u);
                // R5 keeps the pointer cell through the whole dispatch. Most cases reach the
                // structure again by reading the word at R5 instead of holding the pointer in a
                // register.
                ctx.R5 = ctx.R1;

                // cmp r0, #35
                uint state = ctx.R0;
                // These lines rebuild CMP's four flags from state - 35. N is the sign of the
                // difference, Z is set on equality, C means no borrow (state >= 35 unsigned), and
                // V marks signed overflow.
                uint lastState = 35u;
                uint stateDiff = state - lastState;
                ctx.N = (int)stateDiff < 0;
                ctx.Z = stateDiff == 0u;
                ctx.C = state >= lastState;
                ctx.V = (int)((state ^ lastState) & (state ^ stateDiff)) < 0;
                // C set with Z clear means state is above 35 as an unsigned number, so such states
                // skip the table and go straight to the epilogue. For example, state 40 gives C
                // true and Z false and is skipped, while 35 sets Z and is dispatched.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // False means a callee left unwinding in progress and resuming failed.
                    // Returning here skips the epilogue, so this method does not restore R4, R5 or
                    // R13 on that path.
                    if (!DispatchState()) { return; }
                }

                // POP {r4, r5}; POP {r0}; BX r0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the 20-byte argument area so that R13 points at the saved R4 again.
                ctx.R13 = ctx.R13 + 20u;
                uint popSp = ctx.R13;
                // R4 and R5 come back from the two lowest saved words; R13 then moves past both.
                ctx.R4 = Read32(popSp, 1191200512u);
                ctx.R5 = Read32(popSp + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 2);
                ctx.R13 = popSp + 8u;
                uint returnSp = ctx.R13;
                // The third saved word, the entry R14, is popped into R0 and used as the branch
                // target. So on exit R0 holds that address rather than any result from the body.
                ctx.R0 = Read32(returnSp, 0u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R0;
                // JumpCycles receives the target and whether its bit 0 is set, the bit BX uses to
                // choose the instruction set.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the popped address matches the entry return address, control simply returns
                // to the C# caller. A different value means the saved stack word now holds another
                // address, so execution has to continue there.
                if ((target & ~1u) != returnTarget) {
                    // This is an unsigned range test. Subtracting the lower bound wraps any
                    // smaller address to a huge value, so the test holds only for targets from
                    // 134348586 through 134348586 + 1609. Such targets throw a JumpError; any
                    // other mismatched target goes through Recomp.IndirectJump.
                    if ((target & ~1u) - 134348586u < 1610u) {
                        throw Recomp.JumpError("sub_801FF28", 134350184u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                // Acts like a flag-setting move of an immediate: it sets N from bit 31 and Z on
                // zero, leaves C and V unchanged, and returns the value so it can be assigned in
                // one expression. For example, SetNZ(0) sets Z and clears N.
                uint SetNZ(uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    return value;
                }

                // Adds with wraparound but sets only C (carry out, detected as sum < lhs) and V
                // (both operands' signs differ from the sum's); N and Z keep their old values. For
                // example, 4294967295 + 1 gives 0 with C set and Z unchanged.
                uint AddCarry(uint lhs, uint rhs) {
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    return sum;
                }

                // Performs the same addition as AddCarry but also sets N and Z from the sum, as a
                // full flag-setting add does. For example, 100 + 4294967196 wraps to 0 with Z and
                // C set and V clear.
                uint AddFlags(uint lhs, uint rhs) {
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    return sum;
                }

                // Returns true only while Recomp.IsUnwinding is set and Recomp.TryResumeAt rejects
                // the address. Each call site passes its link value minus 1, the point just after
                // the call. When this returns true the case returns false, and the method then
                // returns immediately.
                bool Unwound(uint resumeAddress) {
                    return Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeAddress);
                }

                // Charges the cost of the branch that each finished case takes to the shared
                // epilogue; it changes no registers or flags.
                void BranchToExit() {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Runs the chosen table case. It returns true when the case finished, so the
                // epilogue runs, and false when unwinding stopped it. The state in R0 becomes a
                // table address, the word there is read, and that word with bit 0 cleared selects
                // the case.
                bool DispatchState() {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Each table slot is four bytes wide, so state 3 reads the word at 134348620 +
                    // 12 = 134348632.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134348620u;
                    ctx.R0 = AddFlags(ctx.R0, ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R0, 2994516604u);
                    uint tableEntry = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of a table word only marks the instruction set, so it is cleared
                    // before matching. A value that matches no label throws SwitchError instead of
                    // falling through.
                    switch (tableEntry & ~1u) {
                        // Stores 2 at structure + 108 and calls the first routine. It then stores
                        // the 2 still held in R4 at offset 8 of the freshly reloaded structure
                        // pointer, before looking up text.
                        case 134348764u:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 1724147396u);
                            ctx.R4 = SetNZ(2u);
                            Write32(ctx.R0 + 108u, ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Each call loads R14 with its resume point with bit 0 set, as BL
                            // would, and the Unwound check right after it passes the same value
                            // minus 1.
                            ctx.R14 = 134348775u;
                            Funcs.CreateGulpinShopMenu(ctx);
                            if (Unwound(134348774u)) { return false; }
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 5, 6, 4, 3);
                            ctx.R5 = Loads.Word(ctx.R5, 1242188298u);
                            Write32(ctx.R5 + 8u, ctx.R4);
                            ctx.R2 = 135104648u;
                            ctx.R1 = Loads.Word(ctx.R5, 1128809288u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            // Text lookup used by many cases: the index from the structure's first
                            // word is multiplied by 100 and added to the table base plus a field
                            // offset. This case uses offset 0, so index 2 reads the word at
                            // 135104648 + 200.
                            ctx.R0 = ctx.R1 * ctx.R0;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = Loads.Word(ctx.R0, 472587307u);
                            ctx.R2 = Loads.Word(ctx.R5 + 108u, 863777660u);
                            ctx.R3 = ctx.R5; ctx.R3 = ctx.R3 + 124u;
                            ctx.R1 = ctx.R5; ctx.R1 = ctx.R1 + 188u;
                            // Fills the first three outgoing words with structure + 188, 4 and 0.
                            // ShowShopMenuDialogue adds two more at R13+12 and R13+16, using all
                            // five reserved words.
                            Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 4u;
                            Write32(ctx.R13 + 4u, ctx.R1);
                            ctx.R1 = 0u;
                            Write32(ctx.R13 + 8u, ctx.R1);
                            ctx.R4 = 190u;
                            // 190 shifted left by 1 is 380, so R1 becomes structure + 380; the
                            // shared tail reads the word there as the fourth stack argument.
                            ctx.R4 = ctx.R4 << 1;
                            ctx.R1 = AddCarry(ctx.R5, ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return ShowShopMenuDialogue();
                        // Repeats the previous setup but keeps the structure pointer in R4, reads
                        // the text field at offset 4 and does not store to offset 108.
                        case 134348824u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134348829u;
                            Funcs.CreateGulpinShopMenu(ctx);
                            if (Unwound(134348828u)) { return false; }
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 6, 7, 4, 3);
                            ctx.R0 = 33796732u;
                            ctx.R4 = Loads.Word(ctx.R0, 1621123232u);
                            ctx.R0 = 2u;
                            Write32(ctx.R4 + 8u, ctx.R0);
                            ctx.R1 = 135104648u;
                            ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 4u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 472063011u);
                            ctx.R2 = Loads.Word(ctx.R4 + 108u, 863777660u);
                            ctx.R3 = ctx.R4; ctx.R3 = ctx.R3 + 124u;
                            ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 188u;
                            Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 4u;
                            Write32(ctx.R13 + 4u, ctx.R1);
                            ctx.R1 = 0u;
                            Write32(ctx.R13 + 8u, ctx.R1);
                            ctx.R5 = 190u;
                            ctx.R5 = ctx.R5 << 1;
                            ctx.R1 = AddCarry(ctx.R4, ctx.R5);
                            return ShowShopMenuDialogue();
                        // Passes 3 in R0 to DrawTeamMoneyBox and does nothing else before the
                        // epilogue.
                        case 134348900u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = SetNZ(3u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134348907u;
                            Funcs.DrawTeamMoneyBox(ctx);
                            if (Unwound(134348906u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134348908u:
                            // The cases built on ShowTableDialogue differ only in the mode stored
                            // at offset 8, the text field offset, the key passed to the loads and
                            // which register is left holding 380. This one stores 31 and reads
                            // field 8.
                            return ShowTableDialogue(31u, 8u, 4784201u, 1, 0u);
                        case 134348944u:
                            return ShowTableDialogue(31u, 12u, 6553700u, 4, 0u);
                        case 134348980u:
                            return ShowTableDialogue(31u, 16u, 7143533u, 5, 0u);
                        case 134349016u:
                            return ShowTableDialogue(31u, 20u, 4784201u, 1, 0u);
                        // Calls sub_8020900 first, then builds all five stack words inline like
                        // the shop-menu cases. It reads text from field 24 and passes 16 in R2 to
                        // CreateMenuDialogueBoxAndPortrait.
                        case 134349052u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349057u;
                            Funcs.sub_8020900(ctx);
                            if (Unwound(134349056u)) { return false; }
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 6, 8, 4, 4);
                            ctx.R1 = 135104648u;
                            ctx.R0 = 33796732u;
                            ctx.R4 = Loads.Word(ctx.R0, 543432804u);
                            ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 24u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 863777660u);
                            ctx.R3 = ctx.R4; ctx.R3 = ctx.R3 + 124u;
                            ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 188u;
                            Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 4u;
                            Write32(ctx.R13 + 4u, ctx.R1);
                            ctx.R1 = 0u;
                            Write32(ctx.R13 + 8u, ctx.R1);
                            ctx.R2 = 190u;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R1 = AddCarry(ctx.R4, ctx.R2);
                            // The word at structure + 380 goes to R13+12 and the constant 12 to
                            // R13+16, completing the five outgoing words.
                            ctx.R1 = Loads.Word(ctx.R1, 554443020u);
                            Write32(ctx.R13 + 12u, ctx.R1);
                            ctx.R1 = 12u;
                            Write32(ctx.R13 + 16u, ctx.R1);
                            ctx.R1 = 0u;
                            ctx.R2 = SetNZ(16u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349115u;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if (Unwound(134349114u)) { return false; }
                            BranchToExit();
                            return true;
                        // Identical to the previous case except that it first calls sub_8020950,
                        // reads text field 84 and passes 13 in R2.
                        case 134349124u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349129u;
                            Funcs.sub_8020950(ctx);
                            if (Unwound(134349128u)) { return false; }
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 6, 8, 4, 4);
                            ctx.R1 = 135104648u;
                            ctx.R0 = 33796732u;
                            ctx.R4 = Loads.Word(ctx.R0, 543432804u);
                            ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 84u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 863777660u);
                            ctx.R3 = ctx.R4; ctx.R3 = ctx.R3 + 124u;
                            ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 188u;
                            Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 4u;
                            Write32(ctx.R13 + 4u, ctx.R1);
                            ctx.R1 = 0u;
                            Write32(ctx.R13 + 8u, ctx.R1);
                            ctx.R5 = 190u;
                            ctx.R5 = ctx.R5 << 1;
                            ctx.R1 = AddCarry(ctx.R4, ctx.R5);
                            ctx.R1 = Loads.Word(ctx.R1, 554443020u);
                            Write32(ctx.R13 + 12u, ctx.R1);
                            ctx.R1 = 12u;
                            Write32(ctx.R13 + 16u, ctx.R1);
                            ctx.R1 = 0u;
                            ctx.R2 = SetNZ(13u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349187u;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if (Unwound(134349186u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134349196u:
                            return ShowTableDialogue(1u, 88u, 4784201u, 1, 0u);
                        case 134349232u:
                            return ShowTableDialogue(1u, 92u, 6553700u, 4, 0u);
                        case 134349268u:
                            return ShowTableDialogue(1u, 96u, 7143533u, 5, 0u);
                        case 134349304u:
                            return ShowTableDialogue(13u, 28u, 4784201u, 1, 0u);
                        case 134349340u:
                            return ShowTableDialogue(15u, 32u, 6553700u, 4, 0u);
                        // Calls FriendList_Init with R0 = 2, R1 = 0, R2 = 0 and R3 = 10.
                        case 134349376u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = 2u;
                            ctx.R1 = 0u;
                            ctx.R2 = 0u;
                            ctx.R3 = SetNZ(10u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349389u;
                            Funcs.FriendList_Init(ctx);
                            if (Unwound(134349388u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134349390u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = SetNZ(1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349397u;
                            Funcs.sub_8023B7C(ctx);
                            if (Unwound(134349396u)) { return false; }
                            BranchToExit();
                            return true;
                        // Calls FriendList_ShowWindow, then sets up ShowSelectionWindow's
                        // arguments from the structure. R0 = +204, R1 = +124, R3 = +188, and the
                        // word at +112 becomes the value placed on the stack.
                        case 134349398u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349403u;
                            Funcs.FriendList_ShowWindow(ctx);
                            if (Unwound(134349402u)) { return false; }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                            ctx.R0 = 33796732u;
                            ctx.R2 = Loads.Word(ctx.R0, 818688204u);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 204u;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 124u;
                            ctx.R3 = ctx.R2;
                            ctx.R3 = AddCarry(ctx.R3, 188u);
                            ctx.R2 = Loads.Word(ctx.R2 + 112u, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return ShowSelectionWindow();
                        // Loads the halfword at structure + 12 sign-extended into R0 and passes 2
                        // in R1.
                        case 134349428u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R0 = Loads.Word(ctx.R5, 1598054208u);
                            ctx.R5 = 12u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 4026855428u);
                            ctx.R1 = SetNZ(2u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349441u;
                            Funcs.RecruitedMonSummaryMenu_Create(ctx);
                            if (Unwound(134349440u)) { return false; }
                            BranchToExit();
                            return true;
                        // Loads the same signed halfword at +12, but here SetNZ(12) fills R1 first
                        // and R1 serves as the index. R1 therefore still holds 12 when the routine
                        // is called.
                        case 134349442u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                            ctx.R0 = Loads.Word(ctx.R5, 1581276736u);
                            ctx.R1 = SetNZ(12u);
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4264623664u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349453u;
                            Funcs.CreateIQSkillMenu(ctx);
                            if (Unwound(134349452u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134349454u:
                            return ShowTableDialogue(21u, 36u, 6553700u, 4, 2290649224u);
                        // Uses the same signed halfword at +12 as the 134349428 case, but passes 0
                        // in R1 to sub_801F428.
                        case 134349488u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R0 = Loads.Word(ctx.R5, 1598054208u);
                            ctx.R5 = 12u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 4160747519u);
                            ctx.R1 = SetNZ(0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349501u;
                            Funcs.sub_801F428(ctx);
                            if (Unwound(134349500u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134349502u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = SetNZ(1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349509u;
                            Funcs.sub_801F5F0(ctx);
                            if (Unwound(134349508u)) { return false; }
                            BranchToExit();
                            return true;
                        // Follows the FriendList_ShowWindow case but calls sub_801F700 first and
                        // takes the stacked value from offset 116.
                        case 134349510u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349515u;
                            Funcs.sub_801F700(ctx);
                            if (Unwound(134349514u)) { return false; }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                            ctx.R0 = 33796732u;
                            ctx.R2 = Loads.Word(ctx.R0, 818688204u);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 204u;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 124u;
                            ctx.R3 = ctx.R2;
                            ctx.R3 = AddCarry(ctx.R3, 188u);
                            ctx.R2 = Loads.Word(ctx.R2 + 116u, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return ShowSelectionWindow();
                        // Copies the halfword at structure + 28 into slot 0 of a four-halfword
                        // array at structure + 100. It then zeroes slots 1 to 3 and runs
                        // RefreshSequence on that array.
                        case 134349540u: {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 811872356u);
                            ctx.R1 = Loads.Halfword(ctx.R0 + 28u, 2147581953u);
                            ctx.R0 = ctx.R0 + 100u;
                            // Write16 takes a ushort, so only the low 16 bits of R1 are stored.
                            Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R2 = 1u;
                            ctx.R4 = ctx.R5;
                            ctx.R3 = 0u;
                            // Each pass re-reads the structure pointer and stores R3, which is 0,
                            // at structure + 100 + 2 * R2. Passes run for R2 = 1, 2 and 3; after
                            // the increment to 4 the test below ends the loop.
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R0 = Loads.Word(ctx.R4, 811872356u);
                                ctx.R1 = ctx.R2 << 1;
                                ctx.R0 = ctx.R0 + 100u;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                Write16(ctx.R0, (ushort)ctx.R3);
                                ctx.R2 = ctx.R2 + 1u;
                                uint counter = ctx.R2;
                                uint lastSlot = 3u;
                                uint counterDiff = counter - lastSlot;
                                ctx.N = (int)counterDiff < 0;
                                ctx.Z = counterDiff == 0u;
                                ctx.V = (int)((counter ^ lastSlot) & (counter ^ counterDiff)) < 0;
                                // Z clear with N equal to V means signed greater-than. Counter 2
                                // gives N set and V clear, so the loop continues; 3 sets Z and it
                                // continues; 4 leaves both clear and it breaks.
                                if (!ctx.Z && ctx.N == ctx.V) { break; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            BranchToExit();
                            // BranchToExit is charged here, and RefreshSequence charges it once
                            // more after its own call.
                            return RefreshSequence();
                        }
                        // Calls sub_8094060 with R0 = structure + 36 and R1 = the word at +16 plus
                        // 44. It then stores 16 at offset 8 and calls sub_8092C84 with a fixed
                        // address and the halfword at +30. Finally it looks up text field 40.
                        case 134349572u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R5, 807677988u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 36u;
                            ctx.R1 = Loads.Word(ctx.R1 + 16u, 4034130035u);
                            ctx.R1 = AddFlags(ctx.R1, 44u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349587u;
                            Funcs.sub_8094060(ctx);
                            if (Unwound(134349586u)) { return false; }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                            ctx.R1 = Loads.Word(ctx.R5, 1619550344u);
                            ctx.R0 = SetNZ(16u);
                            Write32(ctx.R1 + 8u, ctx.R0);
                            ctx.R0 = 33742744u;
                            ctx.R1 = Loads.Halfword(ctx.R1 + 30u, 4239588530u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349601u;
                            Funcs.sub_8092C84(ctx);
                            if (Unwound(134349600u)) { return false; }
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 4, 2, 4);
                            ctx.R1 = 135104648u;
                            ctx.R2 = Loads.Word(ctx.R5, 543432804u);
                            ctx.R3 = Loads.Word(ctx.R2, 1129857880u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R3 * ctx.R0;
                            ctx.R1 = ctx.R1 + 40u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 4784201u);
                            ctx.R1 = 190u;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R2 = AddCarry(ctx.R2, ctx.R1);
                            ctx.R2 = Loads.Word(ctx.R2, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // On entry to the tail, R0 holds the text word and R2 the word at
                            // structure + 380; ShowPortraitDialogue supplies R1 and R3.
                            return ShowPortraitDialogue();
                        // Matches the previous case up to the sub_8094060 call, then stores 16 at
                        // offset 8 and branches on the byte at +20. Nonzero uses text field 56
                        // through ShowDialogueFromEntry. Zero uses field 52 and enters the shared
                        // tails one step later, at ShowDialogueFromPointer.
                        case 134349636u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R5, 807677988u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 36u;
                            ctx.R1 = Loads.Word(ctx.R1 + 16u, 4034130035u);
                            ctx.R1 = AddFlags(ctx.R1, 44u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349651u;
                            Funcs.sub_8094060(ctx);
                            if (Unwound(134349650u)) { return false; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                            ctx.R3 = Loads.Word(ctx.R5, 1620598936u);
                            ctx.R0 = 16u;
                            Write32(ctx.R3 + 8u, ctx.R0);
                            ctx.R0 = Read8(ctx.R3 + 20u, 3490238472u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                                ctx.R1 = 135104648u;
                                ctx.R2 = Loads.Word(ctx.R3, 1129333584u);
                                ctx.R0 = 100u;
                                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                                ctx.R0 = ctx.R2 * ctx.R0;
                                ctx.R1 = ctx.R1 + 56u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // R0 holds index * 100 and R1 holds the table base plus 56;
                                // ShowDialogueFromEntry adds the two halves of the address
                                // together.
                                return ShowDialogueFromEntry();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                            ctx.R1 = 135104648u;
                            ctx.R2 = Loads.Word(ctx.R3, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 52u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 6553700u);
                            ctx.R4 = 190u;
                            ctx.R4 = ctx.R4 << 1;
                            ctx.R1 = AddCarry(ctx.R3, ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return ShowDialogueFromPointer();
                        // The first argument to its callee depends on whether the structure's
                        // first word is zero: zero passes R0 = 0, anything else passes R0 = 1.
                        // Both paths pass the signed halfword at +12 in R1 and structure + 36 in
                        // R2.
                        case 134349708u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R2 = Loads.Word(ctx.R5, 671098880u);
                            ctx.R0 = Loads.Word(ctx.R2, 3506884870u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R5 = 12u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 536879104u);
                                ctx.R2 = AddCarry(ctx.R2, 36u);
                                ctx.R0 = SetNZ(0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134349729u;
                                Funcs.CreateGulpinShop(ctx);
                                if (Unwound(134349728u)) { return false; }
                                BranchToExit();
                                return true;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = 12u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 536944641u);
                            ctx.R2 = AddCarry(ctx.R2, 36u);
                            ctx.R0 = SetNZ(1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349743u;
                            Funcs.CreateGulpinShop(ctx);
                            if (Unwound(134349742u)) { return false; }
                            BranchToExit();
                            return true;
                        case 134349744u:
                            return ShowTableDialogue(16u, 60u, 4784201u, 1, 0u);
                        case 134349780u:
                            return ShowTableDialogue(16u, 64u, 6553700u, 4, 0u);
                        // Calls unk_CopyMoves4To8 with the same arguments as the sub_8094060
                        // cases. It then calls sub_801EE10 with R0 = 1, R1 = the signed halfword
                        // at +12, R2 = structure + 36 and R3 = the byte at +21. It also passes two
                        // stack words: a fixed address at R13 and 0 at R13+4.
                        case 134349816u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R5, 807677988u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 36u;
                            ctx.R1 = Loads.Word(ctx.R1 + 16u, 4034130035u);
                            ctx.R1 = AddFlags(ctx.R1, 44u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349831u;
                            Funcs.unk_CopyMoves4To8(ctx);
                            if (Unwound(134349830u)) { return false; }
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 4, 2, 3);
                            ctx.R0 = Loads.Word(ctx.R5, 1598119745u);
                            ctx.R5 = 12u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 841232932u);
                            ctx.R2 = ctx.R0;
                            ctx.R2 = AddCarry(ctx.R2, 36u);
                            ctx.R3 = Read8(ctx.R0 + 21u, 2415955968u);
                            ctx.R0 = 135119764u;
                            Write32(ctx.R13, ctx.R0);
                            ctx.R0 = 0u;
                            Write32(ctx.R13 + 4u, ctx.R0);
                            ctx.R0 = SetNZ(1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349857u;
                            Funcs.sub_801EE10(ctx);
                            if (Unwound(134349856u)) { return false; }
                            BranchToExit();
                            return true;
                        // Passes R0 = 1 and the byte at structure + 21 in R1 to sub_801F1B0.
                        case 134349864u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 536944641u);
                            ctx.R1 = Read8(ctx.R0 + 21u, 4160681982u);
                            ctx.R0 = SetNZ(1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349875u;
                            Funcs.sub_801F1B0(ctx);
                            if (Unwound(134349874u)) { return false; }
                            BranchToExit();
                            return true;
                        // Calls sub_801F280 with R0 = 0, then reaches ShowSelectionWindow with the
                        // structure offsets in R0, R1 and R3 and the word at +120 as the stacked
                        // value.
                        case 134349876u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = SetNZ(0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349883u;
                            Funcs.sub_801F280(ctx);
                            if (Unwound(134349882u)) { return false; }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 1, 1, 2);
                            ctx.R0 = 33796732u;
                            ctx.R2 = Loads.Word(ctx.R0, 818688204u);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 204u;
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 124u;
                            ctx.R3 = ctx.R2;
                            ctx.R3 = AddCarry(ctx.R3, 188u);
                            ctx.R2 = Loads.Word(ctx.R2 + 120u, 570565122u);
                            return ShowSelectionWindow();
                        // Calls GetLinkedSequence with R0 = the word at +24, R1 = structure + 36
                        // and R2 = structure + 100. It then runs RefreshSequence on the same +100
                        // array.
                        case 134349920u:
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                            ctx.R2 = Loads.Word(ctx.R5, 470883345u);
                            ctx.R0 = Loads.Word(ctx.R2 + 24u, 824455460u);
                            ctx.R1 = ctx.R2;
                            ctx.R1 = ctx.R1 + 36u;
                            ctx.R2 = AddFlags(ctx.R2, 100u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349935u;
                            Funcs.GetLinkedSequence(ctx);
                            if (Unwound(134349934u)) { return false; }
                            return RefreshSequence();
                        // Calls sub_80208B0, then sub_8092C84 with a fixed address and the
                        // halfword at +32. It picks text field 72 when the byte at +20 is nonzero
                        // and field 68 when it is zero, and both are shown by
                        // ShowPartnerMenuDialogue.
                        case 134349944u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349949u;
                            Funcs.sub_80208B0(ctx);
                            if (Unwound(134349948u)) { return false; }
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
                            ctx.R0 = 33742824u;
                            ctx.R4 = 33796732u;
                            ctx.R1 = Loads.Word(ctx.R4, 4034064498u);
                            ctx.R1 = Loads.Halfword(ctx.R1 + 32u, 4227791870u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134349961u;
                            Funcs.sub_8092C84(ctx);
                            if (Unwound(134349960u)) { return false; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R4 = Loads.Word(ctx.R4, 754986240u);
                            ctx.R5 = Read8(ctx.R4 + 20u, 3491352601u);
                            ctx.Z = ctx.R5 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 4, 6, 1, 3);
                                ctx.R1 = 135104648u;
                                ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                                ctx.R0 = 100u;
                                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                                ctx.R0 = ctx.R2 * ctx.R0;
                                ctx.R1 = ctx.R1 + 72u;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = Loads.Word(ctx.R0, 863777660u);
                                ctx.R3 = ctx.R4; ctx.R3 = ctx.R3 + 124u;
                                ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 188u;
                                Write32(ctx.R13, ctx.R1);
                                ctx.R1 = 4u;
                                Write32(ctx.R13 + 4u, ctx.R1);
                                ctx.R1 = 0u;
                                Write32(ctx.R13 + 8u, ctx.R1);
                                ctx.R2 = 190u;
                                ctx.R2 = ctx.R2 << 1;
                                ctx.R1 = AddCarry(ctx.R4, ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return ShowPartnerMenuDialogue();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 5, 2, 3);
                            ctx.R1 = 135104648u;
                            ctx.R2 = Loads.Word(ctx.R4, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 68u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 863777660u);
                            ctx.R3 = ctx.R4; ctx.R3 = ctx.R3 + 124u;
                            ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 188u;
                            Write32(ctx.R13, ctx.R1);
                            ctx.R1 = 4u;
                            Write32(ctx.R13 + 4u, ctx.R1);
                            // R5 holds the byte just tested, which is zero on this path, so this
                            // stores the same 0 that the other branch writes explicitly.
                            Write32(ctx.R13 + 8u, ctx.R5);
                            ctx.R5 = 190u;
                            ctx.R5 = ctx.R5 << 1;
                            ctx.R1 = AddCarry(ctx.R4, ctx.R5);
                            return ShowPartnerMenuDialogue();
                        // Stores 31 at offset 8 and calls sub_8092C84, then tests the byte at +20.
                        // Zero reads text field 76 and calls CreateDialogueBoxAndPortrait
                        // directly; nonzero reads field 80 through ShowDialogueFromEntry.
                        case 134350080u:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                            ctx.R1 = Loads.Word(ctx.R5, 1619550344u);
                            ctx.R0 = SetNZ(31u);
                            Write32(ctx.R1 + 8u, ctx.R0);
                            ctx.R0 = 33742824u;
                            ctx.R1 = Loads.Halfword(ctx.R1 + 32u, 4223400891u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134350095u;
                            Funcs.sub_8092C84(ctx);
                            if (Unwound(134350094u)) { return false; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R3 = Loads.Word(ctx.R5, 671098880u);
                            ctx.R0 = Read8(ctx.R3 + 20u, 3491155990u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 4, 2, 4);
                                ctx.R1 = 135104648u;
                                ctx.R2 = Loads.Word(ctx.R3, 1129333584u);
                                ctx.R0 = 100u;
                                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                                ctx.R0 = ctx.R2 * ctx.R0;
                                ctx.R1 = ctx.R1 + 76u;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = Loads.Word(ctx.R0, 6553700u);
                                ctx.R4 = 190u;
                                ctx.R4 = ctx.R4 << 1;
                                ctx.R1 = AddCarry(ctx.R3, ctx.R4);
                                ctx.R2 = Loads.Word(ctx.R1, 553656576u);
                                ctx.R3 = 269u;
                                ctx.R1 = SetNZ(0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134350179u;
                                Funcs.CreateDialogueBoxAndPortrait(ctx);
                                if (Unwound(134350178u)) { return false; }
                                // Returns without charging BranchToExit. Its resume point,
                                // 134350178, is also the label of the next case.
                                return true;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);
                            ctx.R1 = 135104648u;
                            ctx.R2 = Loads.Word(ctx.R3, 1129333584u);
                            ctx.R0 = 100u;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R0 = ctx.R2 * ctx.R0;
                            ctx.R1 = ctx.R1 + 80u;
                            return ShowDialogueFromEntry();
                        // A table entry equal to this label ends the dispatch at once with no
                        // further work.
                        case 134350178u:
                            return true;
                        default:
                            // Any table word not listed is thrown as an error, so the table
                            // contents and these labels have to change together.
                            throw Recomp.SwitchError("sub_801FF28", 134348610u, tableEntry);
                    }
                }

                // Shared tail for the two shop-menu cases; R1 arrives as structure + 380. The word
                // there goes to R13+12 and 12 to R13+16, then CreateMenuDialogueBoxAndPortrait
                // runs with R1 = 0 and the R0, R2 and R3 the case set.
                bool ShowShopMenuDialogue() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R1, 554443020u);
                    Write32(ctx.R13 + 12u, ctx.R1);
                    ctx.R1 = 12u;
                    Write32(ctx.R13 + 16u, ctx.R1);
                    ctx.R1 = SetNZ(0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134348891u;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Unwound(134348890u)) { return false; }
                    BranchToExit();
                    return true;
                }

                // Shared tail for three cases that arrive with R0, R1 and R3 set to structure
                // offsets and R2 holding a loaded word. That word moves to R13, 2 goes to R13+4,
                // R2 becomes 0 and sub_8012D60 is called.
                bool ShowSelectionWindow() {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                    Write32(ctx.R13, ctx.R2);
                    ctx.R2 = 2u;
                    Write32(ctx.R13 + 4u, ctx.R2);
                    ctx.R2 = SetNZ(0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134349913u;
                    Funcs.sub_8012D60(ctx);
                    if (Unwound(134349912u)) { return false; }
                    BranchToExit();
                    return true;
                }

                // Reads the structure pointer through R5 and calls sub_801F808 with its +100
                // address. Both cases that reach this tail leave R5 holding the pointer cell.
                bool RefreshSequence() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 4160747519u);
                    ctx.R0 = AddFlags(ctx.R0, 100u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134349943u;
                    Funcs.sub_801F808(ctx);
                    if (Unwound(134349942u)) { return false; }
                    BranchToExit();
                    return true;
                }

                // Tail for both branches of the 134349944 case. It matches ShowShopMenuDialogue,
                // except that R2 is set to 17 instead of keeping the value the case loaded.
                bool ShowPartnerMenuDialogue() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R1, 554443020u);
                    Write32(ctx.R13 + 12u, ctx.R1);
                    ctx.R1 = 12u;
                    Write32(ctx.R13 + 16u, ctx.R1);
                    ctx.R1 = 0u;
                    ctx.R2 = SetNZ(17u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134350073u;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Unwound(134350072u)) { return false; }
                    BranchToExit();
                    return true;
                }

                // Sets the menu mode, picks the text for it and shows it with a portrait.
                bool ShowTableDialogue(uint mode, uint textOffset, uint textKey, int scratchRegister, uint portraitKey) {
                    // R2 holds the structure pointer. The mode is stored at offset 8 before the
                    // first word is read as the text index, so mode 31 with textOffset 8 and index
                    // 1 reads text at 135104648 + 108.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 5, 2, 4);
                    ctx.R2 = Loads.Word(ctx.R5, 1620074640u);
                    ctx.R0 = mode;
                    Write32(ctx.R2 + 8u, ctx.R0);
                    ctx.R1 = 135104648u;
                    ctx.R3 = Loads.Word(ctx.R2, 1129857880u);
                    ctx.R0 = 100u;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R3 * ctx.R0;
                    ctx.R1 = ctx.R1 + textOffset;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, textKey);
                    uint portraitOffset = 190u << 1;
                    // The only effect of scratchRegister is which register holds 380 afterwards: 4
                    // or 5 picks R4 or R5, and any other value picks R1. When R5 is overwritten,
                    // it is not read again before the epilogue restores it.
                    if (scratchRegister == 4) {
                        ctx.R4 = portraitOffset;
                    } else if (scratchRegister == 5) {
                        ctx.R5 = portraitOffset;
                    } else {
                        ctx.R1 = portraitOffset;
                    }
                    // R2 becomes structure + 380 and then the word stored there, which
                    // ShowPortraitDialogue passes on unchanged.
                    ctx.R2 = AddCarry(ctx.R2, portraitOffset);
                    ctx.R2 = Loads.Word(ctx.R2, portraitKey);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return ShowPortraitDialogue();
                }

                // Expects R0 = index * 100, R1 = table base plus field offset and R3 = structure
                // pointer. It finishes the text address, loads the text word into R0 and points R1
                // at structure + 380.
                bool ShowDialogueFromEntry() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 5374034u);
                    ctx.R2 = 190u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = AddCarry(ctx.R3, ctx.R2);
                    return ShowDialogueFromPointer();
                }

                // Expects R1 to be structure + 380 and loads the word there into R2 before the
                // final call.
                bool ShowDialogueFromPointer() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R1, 553656576u);
                    return ShowPortraitDialogue();
                }

                // Final shared tail: calls CreateDialogueBoxAndPortrait with R0 from the case, R1
                // = 0, R2 from the caller and R3 = 269. Every path through it uses the same resume
                // point.
                bool ShowPortraitDialogue() {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R3 = 269u;
                    ctx.R1 = SetNZ(0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134350133u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Unwound(134350132u)) { return false; }
                    BranchToExit();
                    return true;
                }
            }
        }
    }
}
