/*
 * Runs a menu loop on the ctx register set. On entry it saves R4 to R10 and reserves a 24-byte
 * local frame. The start choice comes either from a stored word, which is read once and then reset
 * to -1, or from the cursor input loop. That choice leads to one of five branches (values 0 to 4),
 * and each branch opens a submenu and then dispatches on the low 16 bits returned by
 * GetLeaderActionId. Every callee gets its inputs and leaves its result in ctx registers; R14 is
 * loaded before each call, and after each call an unwind that cannot resume at that site makes the
 * method return at once. The epilogue restores the saved registers and returns normally only when
 * the popped target matches the R14 seen on entry; otherwise it throws JumpError or hands the
 * target to IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs arrive in ctx. Only the low byte of R0 (later passed to PrintOnMainMenu) and
            /// the low byte of R1 (which picks PlayFanfareSE or PlayDungeonStartButtonSE) are used.
            /// R4 to R10 are pushed on entry and popped before the final jump; R0 to R3 and the
            /// flags are left as the epilogue and the last calls leave them.
            /// </summary>
            public static void ShowMainMenu(LibRecomp.RecompContext ctx) {
                // Holds the incoming R14 with bit 0 cleared. The epilogue compares the popped
                // target with this value to tell a plain return from a jump to some other place.
                uint r14 = ctx.R14 & ~1u;
                // Charges the entry cost to Scheduler.Cycles. Once the count reaches
                // Scheduler.NextEvent, HandleEvents runs before any register is changed. The same
                // check is repeated at loop heads and at labels reached by a jump, so cycles added
                // inside a long loop still reach HandleEvents there.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 7, 7, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Stores R4, R5, R6, R7 and the untouched incoming R14 as five consecutive words,
                // lowest address first, 20 bytes below the current R13. The word at r13_1 + 16 is
                // the one the epilogue pops last and uses as the jump target.
                uint tmp_r13_0 = ctx.R13;
                uint r13_1 = tmp_r13_0 - (5 * 4);
                Memory.Write32(r13_1, ctx.R4);
                Memory.Write32(r13_1 + 4, ctx.R5);
                Memory.Write32(r13_1 + 8, ctx.R6);
                Memory.Write32(r13_1 + 12, ctx.R7);
                Memory.Write32(r13_1 + 16, ctx.R14);
                // Lowers the cycle count by CPUTiming.SequentialSaving for the five consecutive
                // stores at r13_1, after R13 has been moved down.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 5);
                ctx.R13 = r13_1;
                // Copies R10, R9 and R8 into R7, R6 and R5 so the same store path can save them.
                // From here on R10 is free, and it becomes the working choice value that MenuStart
                // tests.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint tmp_r13_1 = ctx.R13;
                // Second save of 12 bytes: the old R8, R9 and R10 are stored in that order. The
                // epilogue reads them back through R3, R4 and R5.
                uint r13_2 = tmp_r13_1 - (3 * 4);
                Memory.Write32(r13_2, ctx.R5);
                Memory.Write32(r13_2 + 4, ctx.R6);
                Memory.Write32(r13_2 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 3);
                ctx.R13 = r13_2;
                // Reserves a 24-byte frame. Slots used below: +0 holds a count stored just before
                // ShowDungeonMovesMenu; +4 and +8 are the words passed by address to
                // ShowDungeonItemsMenu; +0xc is the value for PrintOnMainMenu; +0x10 is the
                // current choice; +0x14 is a flag that ends the loop after one handled choice. R13
                // drops 20 + 12 + 24 = 56 bytes in total, and the epilogue adds back the same 56.
                ctx.R13 = ctx.R13 - 0x18;
                // Shifting a uint left and then right by 24 keeps only the low byte, with no sign
                // extension. For example, R0 = 0x1234ABCD becomes 0xCD. R1 gets the same
                // treatment, and its low byte ends up in R2.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = ctx.R1 << 24;
                ctx.R2 = ctx.R1 >> 24;
                ctx.R0 = ctx.R0 >> 24;
                // The low byte of the incoming R0 is the first value given to PrintOnMainMenu.
                // SelectOption overwrites this slot with 1 after any selection.
                Memory.Write32(ctx.R13 + 0xc, ctx.R0);
                // Reads a pointer from the fixed word at 0x203B418. The same word is read again
                // later, to reach the slot table at +0x1357C and the byte tested after
                // ShowDungeonOthersMenu.
                ctx.R0 = 0x203B418u;
                ctx.R1 = Loads.Word(ctx.R0, 12583104u);
                // 0xb8 << 3 = 0x5C0, so R1 ends at pointer + 0x5C0. The word there supplies the
                // start choice.
                ctx.R0 = 0xb8;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                // R3 and R10 both take that stored word. R10's sign decides, at MenuStart, whether
                // the menu is shown or the code jumps straight to CheckChoice.
                ctx.R3 = Loads.Word(ctx.R1, 536879104u);
                ctx.R10 = ctx.R3;
                // The current choice starts at 0. The stored word replaces it below only when that
                // word is non-negative as a signed value.
                ctx.R0 = 0x0;
                Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                // ~R3 >> 31 gives 1 when the stored word is non-negative and 0 when it is
                // negative. For R3 = 2, ~2 = 0xFFFFFFFD, which shifts to 1; for R3 = 0xFFFFFFFF,
                // ~R3 = 0, which gives 0. The flag at +0x14 is written only here, and
                // CheckMenuExit uses it to end the loop after the first handled choice.
                ctx.R0 = ~ctx.R3;
                ctx.R0 = ctx.R0 >> 31;
                Memory.Write32(ctx.R13 + 0x14, ctx.R0);
                // Writes -1 (0 - 1 = 0xFFFFFFFF) back to the stored word, so each preset choice is
                // taken by only one run of this method.
                ctx.R0 = 0x1;
                ctx.R0 = 0 - ctx.R0;
                Memory.Write32(ctx.R1, ctx.R0);
                {
                    // Compares R3 with 0. With a zero second operand, V always comes out false, so
                    // N != V below means R3 is negative as a signed value.
                    uint _lhs = ctx.R3;
                    uint _rhs = 0x0;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                }
                // If the stored word is negative, the choice slot keeps 0 and R10 stays negative,
                // so the menu is shown. Otherwise the stored word becomes the current choice at
                // +0x10.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Copies the non-negative stored value from R10 into the choice slot, so
                    // CheckChoice dispatches on it without any cursor input.
                    ctx.R1 = ctx.R10;
                    Memory.Write32(ctx.R13 + 0x10, ctx.R1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Tests the low byte of the incoming R1, which was placed in R2. All four
                    // flags are set, but only Z is read below.
                    uint _lhs = ctx.R2;
                    uint _rhs = 0x0;
                    uint _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                }
                // A zero byte leads to PlayDungeonStartButtonSE at PlayStartSound. A nonzero byte
                // plays PlayFanfareSE here instead, and both paths meet at MenuStart.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto PlayStartSound;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // PlayFanfareSE gets R0 = 0x137 and R1 = 0x80 << 1 = 0x100. The shift block also
                // sets N, Z and C from the result; C is clear because bit 31 of 0x80 is clear.
                ctx.R0 = 0x137;
                ctx.R1 = 0x80;
                {
                    uint _lhs = ctx.R1;
                    uint _res = _lhs << 1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = (_lhs & 0x80000000) != 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call site loads R14 with an odd value. The check after the call passes that
                // value minus one to TryResumeAt; here 0x805F207 goes with 0x805F206.
                ctx.R14 = 0x805F207u;
                Funcs.PlayFanfareSE(ctx);
                // If Recomp.IsUnwinding is set when the call returns and TryResumeAt rejects this
                // site's value, the method returns at once. No epilogue runs in that case, so the
                // 56 bytes stored at entry stay below R13 and R4 to R10 are not restored. Every
                // call in this method is followed by the same check.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F206u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumps over the labelled blocks that follow. Those blocks are reached only by
                // goto: PlayStartSound from the start, and the two item-action handlers from
                // inside the menu loop.
                goto MenuStart;
            // Reached from CheckSetUnsetAction when the leader action id is 0x3c. This label is
            // entered by a jump from later in the method, so it starts with the usual event check.
            SetItemAction:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F215u;
                // The R0 left by GetLeader is passed unchanged to HandleSetItemAction_Async,
                // together with R1 = 1.
                Funcs.GetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F214u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Loads 1 into R1. Like the other constant loads here, it also sets N and Z
                    // from the constant, so Z comes out false.
                    uint _res = 0x1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F21Bu;
                Funcs.HandleSetItemAction_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F21Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumps past UnsetItemAction, so the two handlers share only the tail that starts
                // at AfterItemAction.
                goto AfterItemAction;
            // Reached from CheckSetUnsetAction when the action id is 0x3d. It mirrors
            // SetItemAction, calling HandleUnsetItemAction_Async with the leader and R1 = 1, then
            // falls into AfterItemAction.
            UnsetItemAction:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F221u;
                Funcs.GetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F220u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _res = 0x1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F227u;
                Funcs.HandleUnsetItemAction_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F226u)) {
                    return;
                }
            // Shared tail of both item-action handlers. It clears the leader action with R0 = 1,
            // waits in DungeonWaitFrames_Async, calls sub_8052210 with R0 = 0, and leaves through
            // CloseMenu. The menu loop is not re-entered on this path.
            AfterItemAction:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _res = 0x1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R0 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F22Du;
                Funcs.SetLeaderActionToNothing(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F22Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async gets R0 = 0x50 and R1 = 0x4d, loaded as two separate
                // constants; only the second load updates N and Z.
                ctx.R0 = 0x50;
                {
                    uint _res = 0x4d;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F235u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F234u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _res = 0x0;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R0 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F23Bu;
                // sub_8052210 is called with R0 = 0; no other register is set for it.
                Funcs.sub_8052210(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F23Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Goes straight to CloseMenu. The TryPointCameraToMonster call after the menu
                // loop, which the normal loop exit runs, is skipped on this path.
                goto CloseMenu;
            // Entered from the start when the low byte of the incoming R1 was zero. It plays
            // PlayDungeonStartButtonSE and falls into MenuStart.
            PlayStartSound:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F241u;
                Funcs.PlayDungeonStartButtonSE(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F240u)) {
                    return;
                }
            // Top of the main menu loop. It runs again after every handled choice, until
            // CheckMenuExit breaks out or a goto reaches CloseMenu.
            MenuStart:;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Tests R10 as a signed value. A value of 0 or more means a choice is already
                    // set: either the preset from the stored word, or the last choice that no
                    // submenu reset to -1. In that case the menu display and cursor input are
                    // skipped.
                    ctx.R2 = ctx.R10;
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // N == V after comparing with 0 means R10 >= 0 as a signed value.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        // This path passes R0 = 1 to SetLeaderActionToNothing, as every branch
                        // outside the moves submenu does. The moves submenu loop passes 0.
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F24Du;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F24Cu)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);
                    // Stores -1 (0 - 1, computed with full flags) to the word at 0x202F260. The
                    // moves-action scan later stores a slot position in the same word.
                    ctx.R0 = 0x202F260u;
                    ctx.R1 = 0x1;
                    {
                        uint _lhs = 0;
                        uint _rhs = ctx.R1;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Memory.Write32(ctx.R0, ctx.R1);
                    // PrintOnMainMenu gets R0 = the +0xc slot, which holds the low byte of the
                    // incoming R0 on the first pass and 1 after any selection. R1 still holds
                    // 0xFFFFFFFF from the store above.
                    ctx.R0 = Loads.Word(ctx.R13 + 0xcu, 4219075449u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F25Bu;
                    Funcs.PrintOnMainMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F25Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F25Fu;
                    // The leader from GetLeader goes to TryPointCameraToMonster in R0, with R1 =
                    // 0.
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F25Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x0;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F265u;
                    Funcs.TryPointCameraToMonster(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F264u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                    // Fixed addresses for the input loop. R4 = 0x202EE10 is passed to the cursor
                    // calls and read at +0x18 and +0x29. R5 = 0x20255F0 is read as halfwords at +2
                    // and +4 to get button bits. R6 = R4 + 0x2a = 0x202EE3A is the byte tested in
                    // CheckCancel. The loop body never writes any of these three registers.
                    ctx.R4 = 0x202EE10u;
                    ctx.R5 = 0x20255F0u;
                    ctx.R6 = ctx.R4;
                    ctx.R6 = ctx.R6 + 0x2a;
                    // Input loop: one frame per pass. It is left either by goto ConfirmSelection
                    // or by a break when a cancel condition holds.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        {
                            // Adding 0 copies R4 into R0 while setting flags; with a zero operand,
                            // C and V always come out false.
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F273u;
                        Funcs.AddMenuCursorSprite(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F272u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // DungeonRunFrameActions is called with R0 = 0x1d once per pass, after
                            // the cursor sprite call.
                            uint _res = 0x1d;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F279u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F278u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 0x80 of the halfword at R5 + 4 moves the cursor down; bit 0x40 of
                        // the same halfword, tested next, moves it up. Both moves can happen in
                        // one frame, down first.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 0x4u, 1074282504u);
                        ctx.R0 = 0x80;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // When the bit is clear, only the cycle cost of skipping the branch is
                        // charged.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F289u;
                            // PlayDungeonCursorSE gets R0 = 1 before the cursor is moved.
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F288u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                // R0 = R4 (copied by adding 0, so C and V are false) and R1 = 1
                                // are passed to MoveMenuCursorDownWrapAround.
                                uint _lhs = ctx.R4;
                                uint _rhs = 0x0;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R1 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F291u;
                            Funcs.MoveMenuCursorDownWrapAround(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F290u)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Reloads the halfword after the down-move calls instead of reusing R1,
                        // then tests bit 0x40.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 0x4u, 1074282504u);
                        ctx.R0 = 0x40;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F2A1u;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2A0u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                // Same arguments for MoveMenuCursorUpWrapAround: R0 = R4 and R1 =
                                // 1.
                                uint _lhs = ctx.R4;
                                uint _rhs = 0x0;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R1 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F2A9u;
                            Funcs.MoveMenuCursorUpWrapAround(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2A8u)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Either bit 0 of the halfword at R5 + 2, or a nonzero byte at R4 + 0x29,
                        // leads to the selection check at 441. If neither holds, the code goes to
                        // CheckCancel.
                        ctx.R1 = Loads.Halfword(ctx.R5 + 0x2u, 1074282504u);
                        ctx.R0 = 0x1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _res = ctx.R0;
                            ctx.Z = _res == 0;
                        }
                        // Only Z is set from the masked bit. If the bit is set, the +0x29 byte is
                        // not read.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 + 0x29;
                            // The byte at R4 + 0x29 is read unsigned; Z is its only flag.
                            ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
                            {
                                uint _res = ctx.R0;
                                ctx.Z = _res == 0;
                            }
                            // A zero byte means there is no selection this frame.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckCancel;
                            }
                        }
                        // Selection check. The signed halfword at R4 + 0x18 indexes a byte table
                        // that starts at 0x202749A + 1. An index of 3 reads the byte at 0x202749E.
                        // Only the byte value 7 confirms the choice.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        ctx.R0 = 0x202749Au;
                        ctx.R3 = 0x18;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 403249161u);
                        ctx.R1 = ctx.R1 + 0x1;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 3496857709u);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x7;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // A byte equal to 7 confirms through ConfirmSelection, leaving the loop by
                        // goto.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ConfirmSelection;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F2D1u;
                        // Any other byte plays PlayDungeonCancelSE and then falls into the cancel
                        // test. The loop keeps running unless that test breaks out.
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2D0u)) {
                            return;
                        }
                    // Cancel test: bit 1 (value 0x2) of the halfword at R5 + 2, or a nonzero byte
                    // at R6, breaks out of the input loop.
                    CheckCancel:;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R5 + 0x2u, 1074282504u);
                        ctx.R0 = 0x2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // A set bit 0x2 breaks without reading the byte at R6.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Reads the byte at 0x202EE3A through R6, which was set before the loop.
                        ctx.R0 = Memory.Read8(ctx.R6, 3502624965u);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            break;
                        }
                        // No confirm and no cancel: charge the branch and run the next frame.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Cancel path after the input loop: plays PlayDungeonCancelSE, then sets R0 =
                    // 0 - 1 = 0xFFFFFFFF as the choice handed to SelectOption.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F2E5u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2E4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x1;
                    {
                        uint _lhs = 0;
                        uint _rhs = ctx.R0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                // SelectOption stores R0 as the current choice at +0x10: -1 after a cancel, or the
                // cursor index after ConfirmSelection. It then calls AddMenuCursorSprite with
                // 0x202EE10 and runs one more frame with R0 = 0x1d before CheckChoice.
                SelectOption:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                    // The cursor address is loaded again as a constant rather than taken from R4.
                    ctx.R0 = 0x202EE10u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F2F1u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2F0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1d;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F2F7u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F2F6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Sets the +0xc slot to 1, so later calls to PrintOnMainMenu get 1 instead of
                    // the incoming byte.
                    ctx.R1 = 0x1;
                    Memory.Write32(ctx.R13 + 0xc, ctx.R1);
                // Dispatch point, also reached straight from MenuStart when R10 is non-negative.
                // R10 is set to the current choice. A submenu that does not set R10 back to -1
                // therefore makes the next MenuStart pass return here with the same choice.
                CheckChoice:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 0x10u, 704719361u);
                    ctx.R10 = ctx.R2;
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = 0x1;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Choice 1 runs the item branch below; any other value goes on to
                    // CheckTeamChoice. Only Z decides.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckTeamChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F30Bu;
                    // Every submenu branch starts by clearing the leader action with R0 = 1. The
                    // action id is read after the submenu returns.
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F30Au)) {
                        return;
                    }
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 5, 6, 1, 4);
                    // Builds the word at +4 that is passed by address to ShowDungeonItemsMenu.
                    // Every byte of the loaded word is masked: byte 0 is cleared; byte 1 is
                    // cleared and then set to 1 by OR with 0x80 << 1 = 0x100; bytes 2 and 3 are
                    // cleared. Whatever the slot held before, it ends as 0x00000100.
                    ctx.R1 = 0xFFFFFF00u;
                    ctx.R0 = Loads.Word(ctx.R13 + 0x4u, 1226983714u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0xFFFF00FFu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x80;
                    {
                        uint _lhs = ctx.R1;
                        uint _res = _lhs << 1;
                        ctx.C = (_lhs & 0x80000000) != 0;
                        ctx.R1 = _res;
                    }
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xFF00FFFFu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0xFFFFFF;
                    {
                        uint _res = ctx.R0 & ctx.R1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    // The rebuilt word is written back before the call so ShowDungeonItemsMenu
                    // finds it at R13 + 4.
                    Memory.Write32(ctx.R13 + 0x4u, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F329u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F328u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R1 = the address of that word (R13 + 4); R0 is the leader from GetLeader.
                    ctx.R1 = ctx.R13 + 0x4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F32Fu;
                    Funcs.ShowDungeonItemsMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F32Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 leaves only the low byte of the result, so Z tests that
                    // byte alone. A return of 0x100 therefore counts as zero.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A nonzero result sets R10 = 0 - 1 = -1, so the next MenuStart pass shows
                        // the main menu instead of re-entering the item branch.
                        ctx.R3 = 0x1;
                        {
                            uint _lhs = 0;
                            uint _rhs = ctx.R3;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            ctx.R3 = _res;
                        }
                        ctx.R10 = ctx.R3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_805FD3C gets the address of the +4 word whatever ShowDungeonItemsMenu
                    // returned.
                    ctx.R0 = ctx.R13 + 0x4u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F341u;
                    Funcs.sub_805FD3C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F340u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // A nonzero low byte from sub_805FD3C opens ShowDungeonItemsMenu again with
                    // the same +4 word. If that second call also returns a nonzero low byte, the
                    // leader action is cleared with R0 = 1. The second result does not change R10.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F34Bu;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F34Au)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R13 + 0x4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F351u;
                        Funcs.ShowDungeonItemsMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F350u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F35Du;
                            Funcs.SetLeaderActionToNothing(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F35Cu)) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F361u;
                    // From here the branch dispatches on the leader action id. Shifting left then
                    // right by 16 keeps the low 16 bits, so 0x1000C becomes 0xC.
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F360u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0xc;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0xc runs the description step below. Other ids go to
                    // CheckOtherItemAction, with R0 still holding the 16-bit id.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckOtherItemAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F36Du;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F36Cu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // sub_8044D90 gets the leader in R0, R1 = 0 and R2 = 0xc. The ground branch
                    // makes the same call for the same id but with R2 = 0x10.
                    ctx.R1 = 0x0;
                    {
                        uint _res = 0xc;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F375u;
                    Funcs.sub_8044D90(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F374u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
                    // Sets bit 2 (value 4) in the byte at the address sub_8044D90 left in R0,
                    // keeping the other bits; a byte of 0x01 becomes 0x05.
                    ctx.R2 = Memory.Read8(ctx.R0, 1125204753u);
                    ctx.R1 = 0x4;
                    {
                        uint _res = ctx.R1 | ctx.R2;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R1 = _res;
                    }
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F381u;
                    // GetLeaderActionContainer is called with R0 still holding that byte address.
                    // DungeonShowItemDescription follows straight after, and then the action is
                    // cleared at ClearItemAction.
                    Funcs.GetLeaderActionContainer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F380u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F385u;
                    Funcs.DungeonShowItemDescription(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F384u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ClearItemAction;
                // Confirm path from the input loop. It plays PlayDungeonConfirmationSE and reads
                // into R0 the signed halfword at R4 + 0x18, the same index used for the byte
                // table. Then it jumps to SelectOption, which stores that index as the choice.
                ConfirmSelection:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F3ADu;
                    Funcs.PlayDungeonConfirmationSE(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3ACu)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    {
                        uint _res = 0x18;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R1 = _res;
                    }
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 674572341u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The goto passes over the rest of the item dispatch; SelectOption is further
                    // up in the same loop body.
                    goto SelectOption;
                // Reached with R0 still holding the 16-bit action id; none of the compares below
                // change R0. Ids 0x35, 0x10 and 0x2c each call sub_8044D90 with R2 = 0xd, 0xe or
                // 0xf, then call a handler with the leader in R0 and that result in R1.
                CheckOtherItemAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x35;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3BBu;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3BAu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R1 = 0 and R2 = 0xd for id 0x35.
                        ctx.R1 = 0x0;
                        {
                            uint _res = 0xd;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R2 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3C3u;
                        Funcs.sub_8044D90(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3C2u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Adding 0 moves sub_8044D90's result into R4, so it is kept across
                            // the next GetLeader call, which supplies a new R0.
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R4 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3C9u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3C8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // R1 gets the kept result, while R0 holds the leader, for sub_8048A68.
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3CFu;
                        Funcs.sub_8048A68(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3CEu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The low byte of sub_8048A68's result decides at CheckItemActionResult
                        // whether the leader action is cleared.
                        goto CheckItemActionResult;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x10;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x10 follows the same pattern with R2 = 0xe and sub_8048950.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3D9u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3D8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = 0x0;
                        {
                            uint _res = 0xe;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R2 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3E1u;
                        Funcs.sub_8044D90(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3E0u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // The sub_8044D90 result is moved into R4 by adding 0, so it is kept
                            // across GetLeader as in the 0x35 case.
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R4 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3E7u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3E6u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F3EDu;
                        Funcs.sub_8048950(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3ECu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckItemActionResult;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x2c;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Only id 0x2c is left in this group; any other id goes to
                    // CheckSetUnsetAction.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckSetUnsetAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F3F7u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3F6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R1 = 0 and R2 = 0xf for id 0x2c.
                    ctx.R1 = 0x0;
                    {
                        uint _res = 0xf;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F3FFu;
                    Funcs.sub_8044D90(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F3FEu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R4 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F405u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F404u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F40Bu;
                    // HandleLinkBoxAction's R0 falls straight into CheckItemActionResult with no
                    // goto.
                    Funcs.HandleLinkBoxAction(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F40Au)) {
                        return;
                    }
                // Shared result test for ids 0x35, 0x10 and 0x2c. A nonzero low byte keeps the
                // action and goes to CheckLeaderAction; zero falls into ClearItemAction.
                CheckItemActionResult:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckLeaderAction;
                    }
                // Also the end of the id 0xc path. It clears the leader action with R0 = 1.
                // CheckLeaderAction then reads the id again, and a zero id goes on to
                // CheckMenuExit.
                ClearItemAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F419u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F418u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckLeaderAction;
                // Ids 0x3c and 0x3d leave the loop through SetItemAction or UnsetItemAction above.
                // Any other id goes to CheckLeaderAction unchanged.
                CheckSetUnsetAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x3c;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SetItemAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x3d;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto UnsetItemAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckLeaderAction;
                // Choice 2 opens ShowDungeonTeamMenu; other values go to CheckMovesChoice. The
                // choice is read again from +0x10 rather than taken from R10.
                CheckTeamChoice:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 0x10u, 3489714176u);
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = 0x2;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckMovesChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F437u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F436u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F43Bu;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F43Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F43Fu;
                    // ShowDungeonTeamMenu gets the leader from GetLeader in R0.
                    Funcs.ShowDungeonTeamMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F43Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Low byte of ShowDungeonTeamMenu's result. A nonzero byte sets R10 = -1, as
                    // in the item branch.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = 0x1;
                        {
                            uint _lhs = 0;
                            uint _rhs = ctx.R3;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            ctx.R3 = _res;
                        }
                        ctx.R10 = ctx.R3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F44Fu;
                    // Each id test below calls GetLeaderActionId again and keeps the low 16 bits.
                    // Ids 0x1b, 0x1c, 0x34, 0x1a and 0x30 are handled here; anything else goes to
                    // CheckMovesAction.
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F44Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x1b;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x1b: after a GetLeaderActionContainer lookup, the code jumps to
                    // ShowSummaryOrIq with R1 = 0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F45Bu;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F45Au)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _res = 0x0;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            // R1 = 0 is the only argument that differs from the id 0x30 path,
                            // which reaches the same call with R1 = 1. In both cases R0 comes from
                            // GetLeaderActionContainer.
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ShowSummaryOrIq;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F463u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F462u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x1c;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x1c: container lookup, then sub_806752C, and the action is cleared at
                    // ClearTeamAction.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F46Fu;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F46Eu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F473u;
                        Funcs.sub_806752C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F472u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ClearTeamAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F479u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F478u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x34;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x34: container lookup, then sub_8067768, then ClearTeamAction.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F485u;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F484u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F489u;
                        Funcs.sub_8067768(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F488u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ClearTeamAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F48Fu;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F48Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x1a;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x1a: container lookup, then ShowDungeonTacticsMenu with the container
                    // result in R0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F49Bu;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F49Au)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F49Fu;
                        Funcs.ShowDungeonTacticsMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F49Eu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ClearTeamAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4A5u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4A4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x30;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // Id 0x30 falls into the summary call with R1 = 1. Ids not handled above go to
                    // CheckMovesAction.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckMovesAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4B1u;
                    Funcs.GetLeaderActionContainer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4B0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R1 = _res;
                    }
                // Shared by id 0x1b (R1 = 0) and id 0x30 (R1 = 1), with R0 from
                // GetLeaderActionContainer in both cases. Falls into ClearTeamAction.
                ShowSummaryOrIq:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4B7u;
                    Funcs.ShowDungeonSummaryOrIQMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4B6u)) {
                        return;
                    }
                // Every handled team id except 0x19 ends here. The action is cleared with R0 = 1
                // and control goes to CheckLeaderAction.
                ClearTeamAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4BDu;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4BCu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckLeaderAction;
                // Id 0x19 opens ShowMovesFromTeamMenu and then searches for the slot named by the
                // action container. Other ids go straight to CheckLeaderAction.
                CheckMovesAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4C3u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4C2u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x19;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckLeaderAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4D1u;
                    Funcs.GetLeaderActionContainer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4D0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F4D5u;
                    // ShowMovesFromTeamMenu gets the container result in R0.
                    Funcs.ShowMovesFromTeamMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4D4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 walks the slots from 0 to 3. R6 counts the valid slots passed over before
                    // the named slot.
                    ctx.R6 = 0x0;
                    ctx.R4 = 0x0;
                    // One pass per slot. The loop ends after slot 3, or earlier by goto when the
                    // named slot is found.
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // Slot address: the pointer at 0x203B418, plus 0x1357C, plus R4 * 4. For
                        // R4 = 2 the word read is at pointer + 0x13584. That word is kept in R5
                        // and passed to EntityIsValid.
                        ctx.R0 = 0x203B418u;
                        ctx.R0 = Loads.Word(ctx.R0, 1242515983u);
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R2 = 0x1357C;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R5 = Loads.Word(ctx.R0, 4159043557u);
                        {
                            uint _lhs = ctx.R5;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F4EDu;
                        Funcs.EntityIsValid(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4ECu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // A zero low byte from EntityIsValid skips the slot without counting it.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F4F7u;
                            Funcs.GetLeaderActionContainer(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F4F6u)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The byte at container + 4 is compared with the slot index R4.
                            ctx.R0 = Memory.Read8(ctx.R0 + 0x4u, 3507736851u);
                            {
                                uint _lhs = ctx.R4;
                                uint _rhs = ctx.R0;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            // Mismatch: the slot is valid but is not the named one, so R6 grows by
                            // one. Example: slot 0 invalid, slot 1 valid, container byte 2 and
                            // slot 2 valid; slot 1 raises R6 to 1, and slot 2 then matches with R6
                            // = 1.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                                ctx.R0 = 0x202F260u;
                                // Match: R6, the named slot's position among the valid slots, is
                                // stored to 0x202F260, the word that was set to -1 before the main
                                // menu.
                                Memory.Write32(ctx.R0, ctx.R6);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F505u;
                                Funcs.GetLeaderActionId(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F504u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // A zero low-16-bit action id jumps to CheckLeaderAction without
                                // moving the camera.
                                ctx.R0 = ctx.R0 << 16;
                                {
                                    uint _lhs = ctx.R0;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto CheckLeaderAction;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    // For a nonzero id, the matched slot's entity (R5) goes to
                                    // TryPointCameraToMonster with R1 = 0.
                                    uint _lhs = ctx.R5;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs + _rhs;
                                    ctx.C = _res < _lhs;
                                    ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }
                                {
                                    uint _res = 0x0;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.R1 = _res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F515u;
                                Funcs.TryPointCameraToMonster(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F514u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckLeaderAction;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Counts a valid slot that did not match.
                            ctx.R6 = ctx.R6 + 0x1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 0x1;
                        {
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x3;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // Signed R4 > 3 ends the scan; R4 is 4 after the fourth slot.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // No slot matched; control continues at CheckLeaderAction.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckLeaderAction;
                // Choice 0 opens the moves submenu; other values go to CheckGroundChoice. First R7
                // is set to the starting slot.
                CheckMovesChoice:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 0x10u, 3489714176u);
                    {
                        uint _lhs = ctx.R3;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckGroundChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R7 starts at slot 0 and stays 0 if no slot passes the scan below.
                    ctx.R7 = 0x0;
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F53Fu;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F53Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R5 is the scan index. It starts at 0 and goes to the bound check first.
                    ctx.R5 = 0x0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckMoveMember;
                // Moves to the next slot. This is the scan's back edge, so it runs the event
                // check.
                NextMoveMember:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R5 + 0x1;
                // Scans slots 0 to 3. Signed R5 > 3 ends the scan with R7 unchanged.
                CheckMoveMember:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R5;
                        uint _rhs = 0x3;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        ctx.R0 = 0x203B418u;
                        ctx.R0 = Loads.Word(ctx.R0, 1244482093u);
                        ctx.R1 = ctx.R5 << 2;
                        ctx.R2 = 0x1357C;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // Loads the slot's entity into R4 from pointer + 0x1357C + R5 * 4 and
                        // checks it with EntityIsValid.
                        ctx.R4 = Loads.Word(ctx.R0, 4159043557u);
                        {
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F55Du;
                        Funcs.EntityIsValid(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F55Cu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _res = ctx.R0;
                            ctx.Z = _res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto NextMoveMember;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // For a valid entity, follows the word at entity + 0x70 and reads the byte
                        // at that address + 7. A nonzero byte makes this slot the start. Example:
                        // slot 0 valid with byte 0, slot 1 valid with byte 2 gives R7 = 1.
                        ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 671098880u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x7u, 3505115371u);
                        {
                            uint _res = ctx.R0;
                            ctx.Z = _res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto NextMoveMember;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        {
                            uint _lhs = ctx.R5;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R7 = _res;
                        }
                    }
                    // Outer moves loop. Each pass clears the action with R0 = 0 and redisplays.
                    // Ids 0x1d, 0x1e, 0x33, 0x1f, 0x20 and 0x21 run a handler and repeat; any
                    // other id leaves the loop.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        {
                            uint _res = 0x0;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F573u;
                        Funcs.SetLeaderActionToNothing(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F572u)) {
                            return;
                        }
                        // Redisplay loop. It rebuilds the list of slots that sub_8071A8C accepts
                        // and shows ShowDungeonMovesMenu. It repeats while the action is 6 or 7,
                        // each of which moves R7 to the next or previous accepted slot.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // Resets the per-display state: R6 is the entity in slot R7 (0 if that
                            // slot is not accepted), R8 the count of accepted slots, and R9 the
                            // position of R7 among them.
                            ctx.R6 = 0x0;
                            ctx.R9 = ctx.R6;
                            ctx.R8 = ctx.R6;
                            ctx.R5 = 0x0;
                            while (true) {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = 0x203B418u;
                                ctx.R0 = Loads.Word(ctx.R0, 1260407584u);
                                ctx.R1 = ctx.R5 << 2;
                                ctx.R3 = 0x1357C;
                                ctx.R0 = ctx.R0 + ctx.R3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // Same slot address as elsewhere, with R3 carrying the 0x1357C
                                // offset.
                                ctx.R4 = Loads.Word(ctx.R0, 4027772946u);
                                {
                                    uint _lhs = ctx.R4;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs + _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _res < _lhs;
                                    ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F58Fu;
                                Funcs.sub_8071A8C(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F58Eu)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    uint _res = ctx.R0;
                                    ctx.Z = _res == 0;
                                }
                                // A zero low byte from sub_8071A8C skips the slot, and R8 is not
                                // incremented.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        // The difference is used only for Z, which is set when R5
                                        // equals R7.
                                        uint _res = ctx.R5 - ctx.R7;
                                        ctx.Z = _res == 0;
                                    }
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // Slot R7 is accepted: R9 takes the number of accepted
                                        // slots before it, and R6 takes its entity. Example:
                                        // accepted slots 0, 2 and 3 with R7 = 2 give R9 = 1, R6 =
                                        // slot 2's entity and, after the scan, R8 = 3.
                                        ctx.R9 = ctx.R8;
                                        ctx.R6 = ctx.R4;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 0x1;
                                    // Counts each accepted slot, including slot R7.
                                    ctx.R8 = ctx.R8 + ctx.R0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 + 0x1;
                                {
                                    uint _lhs = ctx.R5;
                                    uint _rhs = 0x3;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // Signed R5 > 3 ends the scan after slot 3.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _lhs = ctx.R6;
                                uint _rhs = 0x0;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            // If slot R7 was not accepted, R6 is still 0, and the entity from
                            // GetLeader is used instead.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F5AFu;
                                Funcs.GetLeader(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5AEu)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = ctx.R0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint _lhs = ctx.R6;
                                uint _rhs = 0x0;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            {
                                uint _res = 0x0;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R1 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5B9u;
                            // R6 is copied into R0 by adding 0, and TryPointCameraToMonster gets
                            // R1 = 0.
                            Funcs.TryPointCameraToMonster(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5B8u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            {
                                uint _lhs = ctx.R6;
                                uint _rhs = 0x4;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            ctx.R1 = 0x0;
                            ctx.R2 = 0x1;
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R3 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5C5u;
                            // ChangeDungeonCameraPos gets R0 = R6 + 4, R1 = 0, R2 = 1 and R3 = 1.
                            // The same arguments, with the leader, are used after the moves loop
                            // ends.
                            Funcs.ChangeDungeonCameraPos(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5C4u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5C9u;
                            Funcs.GetLeaderInfo(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5C8u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            {
                                uint _lhs = ctx.R0;
                                uint _rhs = 0x48;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            // Writes the low byte of R7 to GetLeaderInfo's result + 0x48.
                            // UpdateMovesTarget writes the same field after R7 moves.
                            Memory.Write8(ctx.R0, (byte)ctx.R7);
                            {
                                uint _res = 0x0;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5D3u;
                            // Clears the action with R0 = 0 before the menu is shown.
                            Funcs.SetLeaderActionToNothing(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5D2u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                            ctx.R1 = ctx.R8;
                            // The accepted-slot count R8 is stored at R13 + 0, the lowest frame
                            // word, just before the call. R0 = R6, R1 = 0, R2 = 1 and R3 = R9 are
                            // set in registers.
                            Memory.Write32(ctx.R13, ctx.R1);
                            {
                                uint _lhs = ctx.R6;
                                uint _rhs = 0x0;
                                uint _res = _lhs + _rhs;
                                ctx.C = _res < _lhs;
                                ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                ctx.R0 = _res;
                            }
                            ctx.R1 = 0x0;
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R2 = _res;
                            }
                            ctx.R3 = ctx.R9;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5E3u;
                            Funcs.ShowDungeonMovesMenu(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5E2u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            {
                                uint _lhs = ctx.R0;
                                uint _rhs = 0x0;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            // A nonzero low byte from ShowDungeonMovesMenu sets R10 = -1, so the
                            // main menu is shown on the next MenuStart pass.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = 0x1;
                                {
                                    uint _lhs = 0;
                                    uint _rhs = ctx.R2;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                    ctx.R2 = _res;
                                }
                                ctx.R10 = ctx.R2;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F5F3u;
                            Funcs.GetLeaderActionId(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F5F2u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            {
                                uint _lhs = ctx.R0;
                                uint _rhs = 0x6;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            // Action 6 searches forward from R7 for an accepted slot. Action 7,
                            // tested further down, searches backward. Any other id breaks out of
                            // the redisplay loop.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // R4 keeps the starting slot for the later comparison. R5 counts
                                // the tries, at most four.
                                ctx.R4 = ctx.R7;
                                ctx.R5 = 0x0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckForwardMember;
                            // Next try: an event check, then R5 + 1.
                            NextForwardMember:;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                ctx.R5 = ctx.R5 + 0x1;
                            CheckForwardMember:;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _lhs = ctx.R5;
                                    uint _rhs = 0x3;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // After four tries (R5 = 4) the search stops, with R7 left on the
                                // last slot tried.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto UpdateMovesTarget;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Steps R7 forward and wraps 4 to 0, so the slots cycle 0, 1, 2,
                                // 3, 0. From R7 = 3, the next slot tried is 0.
                                ctx.R7 = ctx.R7 + 0x1;
                                {
                                    uint _lhs = ctx.R7;
                                    uint _rhs = 0x3;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // Z or N != V means R7 <= 3 as a signed value; only R7 = 4 is
                                // reset to 0.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R7 = 0x0;
                                }
                                // Loads the candidate slot's entity into R6 and passes it to
                                // sub_8071A8C.
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                ctx.R0 = 0x203B418u;
                                ctx.R0 = Loads.Word(ctx.R0, 1258703622u);
                                ctx.R1 = ctx.R7 << 2;
                                ctx.R3 = 0x1357C;
                                ctx.R0 = ctx.R0 + ctx.R3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R6 = Loads.Word(ctx.R0, 4027772946u);
                                {
                                    uint _lhs = ctx.R6;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs + _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _res < _lhs;
                                    ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F62Bu;
                                Funcs.sub_8071A8C(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F62Au)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    uint _lhs = ctx.R0;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // A rejected slot moves on to the next try. If all four tries
                                // fail, R7 is back on its starting slot, because four steps around
                                // a cycle of four return to the start.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto NextForwardMember;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // An accepted slot was found, and R7 stays on it.
                                goto UpdateMovesTarget;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F641u;
                            Funcs.GetLeaderActionId(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F640u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            {
                                uint _lhs = ctx.R0;
                                uint _rhs = 0x7;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            // An id other than 6 or 7 breaks out of the redisplay loop; the
                            // remaining ids are tested after it.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Backward search from R7, with up to four tries counted in R5; the
                            // mirror of the forward search.
                            ctx.R4 = ctx.R7;
                            ctx.R5 = 0x0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CheckBackwardMember;
                        NextBackwardMember:;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            ctx.R5 = ctx.R5 + 0x1;
                        CheckBackwardMember:;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _lhs = ctx.R5;
                                uint _rhs = 0x3;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Steps R7 back and wraps -1 to 3; from R7 = 0, the next slot
                                // tried is 3.
                                ctx.R7 = ctx.R7 - 0x1;
                                {
                                    uint _lhs = ctx.R7;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // N == V after comparing with 0 means R7 >= 0 as a signed value.
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R7 = 0x3;
                                }
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                ctx.R0 = 0x203B418u;
                                ctx.R0 = Loads.Word(ctx.R0, 1242253835u);
                                ctx.R1 = ctx.R7 << 2;
                                ctx.R2 = 0x1357C;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // Same slot address, built with R2 for the 0x1357C offset; the
                                // entity goes into R6 for sub_8071A8C.
                                ctx.R6 = Loads.Word(ctx.R0, 4027772946u);
                                {
                                    uint _lhs = ctx.R6;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs + _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _res < _lhs;
                                    ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x805F671u;
                                Funcs.sub_8071A8C(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F670u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    uint _lhs = ctx.R0;
                                    uint _rhs = 0x0;
                                    uint _res = _lhs - _rhs;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _lhs >= _rhs;
                                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                                }
                                // A rejected slot moves on to the previous one. If all four tries
                                // fail, R7 ends where it started.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto NextBackwardMember;
                                }
                            }
                        // Both searches end here. The new R7 is written to GetLeaderInfo's result
                        // + 0x48.
                        UpdateMovesTarget:;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F67Bu;
                            Funcs.GetLeaderInfo(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F67Au)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = ctx.R0 + 0x48;
                            Memory.Write8(ctx.R0, (byte)ctx.R7);
                            {
                                // If R7 did not move (R4 == R7), the redisplay loop restarts
                                // without a sound. Otherwise PlayDungeonCursorSE plays with R0 =
                                // 0, and the loop restarts in the same way.
                                uint _lhs = ctx.R4;
                                uint _rhs = ctx.R7;
                                uint _res = _lhs - _rhs;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint _res = 0x0;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F68Bu;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F68Au)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Dispatch on the action that ended the redisplay loop. Id 0x1d shows move
                        // info and then repeats the outer loop.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F699u;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F698u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x1d;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6A5u;
                            Funcs.GetLeaderActionContainer(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6A4u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6A9u;
                            Funcs.ActionShowMoveInfo(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6A8u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Returns to the outer moves loop, which clears the action with R0 = 0
                            // and rebuilds the slot list.
                            continue;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6AFu;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6AEu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x1e;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // Ids 0x1e and 0x33 both reach ActionSetOrUnsetMove, with R1 = 0 and the
                        // container result in R0. Other ids go to CheckToggleMove.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6BBu;
                            Funcs.GetLeaderActionId(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6BAu)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            {
                                uint _lhs = ctx.R0;
                                uint _rhs = 0x33;
                                uint _res = _lhs - _rhs;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto CheckToggleMove;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6C7u;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6C6u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _res = 0x0;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6CDu;
                        Funcs.ActionSetOrUnsetMove(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6CCu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    // Ids 0x1f, 0x20 and 0x21 each do a container lookup and then call
                    // ActionToggleMoveUsableForAi, ActionLinkMoves or ActionDelinkMoves (the last
                    // with R1 = 0). After the call the loop repeats.
                    CheckToggleMove:;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6D3u;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6D2u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x1f;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6DFu;
                            Funcs.GetLeaderActionContainer(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6DEu)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6E3u;
                            Funcs.ActionToggleMoveUsableForAi(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6E2u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6E9u;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6E8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x20;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6F5u;
                            Funcs.GetLeaderActionContainer(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6F4u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F6F9u;
                            Funcs.ActionLinkMoves(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6F8u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F6FFu;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F6FEu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x21;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // An id not handled by the moves dispatch leaves the outer moves loop.
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F70Bu;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F70Au)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _res = 0x0;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F711u;
                        Funcs.ActionDelinkMoves(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F710u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // After ActionDelinkMoves the loop body ends, so the outer loop repeats
                        // just as it does after a continue.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // After the moves submenu, the camera is pointed back at the leader with R1 =
                    // 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F717u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F716u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x0;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F71Du;
                    Funcs.TryPointCameraToMonster(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F71Cu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F721u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F720u)) {
                        return;
                    }
                    // ChangeDungeonCameraPos gets the leader + 4, 0, 1 and 1, the same arguments
                    // used inside the loop. Control then falls into CheckLeaderAction.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x4;
                        uint _res = _lhs + _rhs;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    ctx.R1 = 0x0;
                    ctx.R2 = 0x1;
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R3 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F72Du;
                    Funcs.ChangeDungeonCameraPos(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F72Cu)) {
                        return;
                    }
                // Common end test. A nonzero low-16-bit action id closes the menu through
                // CloseMenu; a zero id goes on to CheckMenuExit.
                CheckLeaderAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F731u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F730u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Keeps the low 16 bits in the upper half so that Z reflects only those bits.
                    ctx.R0 = ctx.R0 << 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CloseMenu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckMenuExit;
                // Choice 4 inspects the tile under the leader; other values go to
                // CheckOthersChoice.
                CheckGroundChoice:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 0x10u, 3489714176u);
                    {
                        uint _lhs = ctx.R3;
                        uint _rhs = 0x4;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckOthersChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F747u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F746u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R1 = 0x4;
                    // Reads the signed halfwords at leader + 4 and leader + 6 into R2 and R1, then
                    // copies R2 to R0. GetTile therefore gets R0 = the +4 value and R1 = the +6
                    // value.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1589731009u);
                    ctx.R3 = 0x6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4159305705u);
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F755u;
                    Funcs.GetTile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F754u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The word at tile + 0x14 goes into R4. A zero word leads to CheckStairs, with
                    // R0 still holding the tile address.
                    ctx.R4 = Loads.Word(ctx.R0 + 0x14u, 3506491648u);
                    {
                        uint _res = ctx.R4;
                        ctx.Z = _res == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckStairs;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F763u;
                    // GetEntityType on that word. Type 3 opens the item menu for the tile. Any
                    // other type goes to CheckTrap, which calls GetEntityType on R4 again.
                    Funcs.GetEntityType(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F762u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x3;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckTrap;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F76Fu;
                    // Clears the leader action with R0 = 1 before the tile's item menu opens.
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F76Eu)) {
                        return;
                    }
                    // Builds the word at +8 in the same way as the +4 word, but sets more bytes.
                    // Byte 1 = 1 (OR 0x100); byte 2 = 1 (OR 0x80 << 9 = 0x10000); byte 3 is
                    // cleared by AND with 0xFFFFFF and then set to 1 by OR with R1 = 0xFFFFFF + 1
                    // = 0x1000000. The result is always 0x01010100.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(12, 5, 6, 1, 4);
                    ctx.R1 = 0xFFFFFF00u;
                    ctx.R0 = Loads.Word(ctx.R13 + 0x8u, 1226787103u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0xFFFF00FFu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x80;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xFF00FFFFu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x80;
                    ctx.R1 = ctx.R1 << 9;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xFFFFFF;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint _lhs = ctx.R1;
                        uint _rhs = 0x1;
                        uint _res = _lhs + _rhs;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    {
                        uint _res = ctx.R0 | ctx.R1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Memory.Write32(ctx.R13 + 0x8u, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F797u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F796u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R4 = R13 + 8 keeps the word's address for sub_805FD3C and for the second
                    // call to ShowDungeonItemsMenu.
                    ctx.R4 = ctx.R13 + 0x8u;
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F79Fu;
                    Funcs.ShowDungeonItemsMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F79Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The shifted result is replaced by R4 at once. So sub_805FD3C is always
                    // called here, and this first item menu does not change R10.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F7A7u;
                    Funcs.sub_805FD3C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7A6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // As in the inventory branch, a nonzero low byte from sub_805FD3C opens the
                    // item menu again, and a nonzero second result clears the leader action with
                    // R0 = 1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7B1u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7B0u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7B7u;
                        Funcs.ShowDungeonItemsMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7B6u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint _res = 0x1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.R0 = _res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x805F7C3u;
                            Funcs.SetLeaderActionToNothing(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7C2u)) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F7C7u;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7C6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    // R1 keeps a copy of the 16-bit id for the 0x2c test at CheckGroundLinkBox.
                    ctx.R1 = ctx.R0;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0xc;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // The ground branch tests the same ids as the inventory branch (0xc, 0x35,
                    // 0x10, 0x2c) but passes R2 = 0x10, 0x11, 0x12 and 0x13 to sub_8044D90.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7D5u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7D4u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = 0x0;
                        {
                            uint _res = 0x10;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R2 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7DDu;
                        Funcs.sub_8044D90(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7DCu)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
                        // Sets bit 2 of the returned byte, as in the inventory branch. It then
                        // shows the description and clears the action at ClearGroundItemAction.
                        ctx.R2 = Memory.Read8(ctx.R0, 1125204753u);
                        ctx.R1 = 0x4;
                        {
                            uint _res = ctx.R1 | ctx.R2;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R1 = _res;
                        }
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7E9u;
                        Funcs.GetLeaderActionContainer(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7E8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F7EDu;
                        Funcs.DungeonShowItemDescription(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F7ECu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ClearGroundItemAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x35;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F809u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F808u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = 0x0;
                        {
                            // R1 = 0 and R2 = 0x11 for id 0x35; the result is kept in R4 across
                            // the next GetLeader call.
                            uint _res = 0x11;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.R2 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F811u;
                        Funcs.sub_8044D90(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F810u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R4 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F817u;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F816u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _lhs = ctx.R4;
                            uint _rhs = 0x0;
                            uint _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F81Du;
                        Funcs.sub_8048A68(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F81Cu)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // sub_8048A68's result is tested at CheckGroundItemResult.
                        goto CheckGroundItemResult;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x10;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // If the id is not 0x10, the R1 copy is tested for 0x2c.
                        goto CheckGroundLinkBox;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F827u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F826u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 0x0;
                    {
                        // R1 = 0 and R2 = 0x12 for id 0x10. The sub_8048950 result then falls into
                        // CheckGroundItemResult.
                        uint _res = 0x12;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F82Fu;
                    Funcs.sub_8044D90(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F82Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R4 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F835u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F834u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F83Bu;
                    Funcs.sub_8048950(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F83Au)) {
                        return;
                    }
                // A nonzero low byte keeps the action and goes to CheckGroundAction; zero clears
                // the action first.
                CheckGroundItemResult:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckGroundAction;
                    }
                ClearGroundItemAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F847u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F846u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckGroundAction;
                // Only 0x2c is handled here. Other ids go to CheckGroundAction, which closes the
                // menu only when the id is nonzero.
                CheckGroundLinkBox:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R1;
                        uint _rhs = 0x2c;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckGroundAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F851u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F850u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 0x0;
                    {
                        // R1 = 0 and R2 = 0x13 for the link-box id.
                        uint _res = 0x13;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F859u;
                    Funcs.sub_8044D90(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F858u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R4 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F85Fu;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F85Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F865u;
                    Funcs.HandleLinkBoxAction(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F864u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    // A nonzero low byte from HandleLinkBoxAction keeps the action; zero clears it
                    // with R0 = 1.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckGroundAction;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F871u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F870u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckGroundAction;
                // Entity type 2 opens ShowDungeonTileMenu. Any other type goes to ResetChoice
                // without touching the leader action.
                CheckTrap:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R4;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F879u;
                    Funcs.GetEntityType(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F878u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x2;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ResetChoice;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F883u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F882u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F887u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F886u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F88Bu;
                    // ShowDungeonTileMenu gets the leader in R0, then control joins
                    // CheckGroundAction.
                    Funcs.ShowDungeonTileMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F88Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckGroundAction;
                // No entity on the tile. The halfword at the tile address (R0 from GetTile,
                // unchanged since) is masked with 0x80 << 2 = 0x200. A set bit opens
                // ShowDungeonStairsMenu; a clear bit shows a message at ShowNothingHere.
                CheckStairs:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R0, 9568402u);
                    ctx.R2 = 0x80;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ShowNothingHere;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8A1u;
                    Funcs.SetLeaderActionToNothing(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8A0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8A5u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8A4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8A9u;
                    Funcs.ShowDungeonStairsMenu(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8A8u)) {
                        return;
                    }
                // End of every ground path that opened a submenu. A nonzero action id closes the
                // menu; zero resets the choice and continues to CheckMenuExit.
                CheckGroundAction:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8ADu;
                    Funcs.GetLeaderActionId(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8ACu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CloseMenu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ResetChoice;
                // SubstitutePlaceholderStringTags gets R0 = 0x202DF98, R1 = the leader and R2 = 0.
                ShowNothingHere:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8B9u;
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8B8u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x0;
                        uint _res = _lhs + _rhs;
                        ctx.C = _res < _lhs;
                        ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    ctx.R0 = 0x202DF98u;
                    {
                        uint _res = 0x0;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8C3u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8C2u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // DisplayDungeonMessage_Async gets R0 = 0, R1 = the word read from 0x80FDE18
                    // and R2 = 1, then control falls into ResetChoice.
                    ctx.R0 = 0x80FDE18u;
                    ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                    ctx.R0 = 0x0;
                    {
                        uint _res = 0x1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R2 = _res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F8CFu;
                    Funcs.DisplayDungeonMessage_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8CEu)) {
                        return;
                    }
                // Sets R10 = -1 so that the next MenuStart pass shows the main menu.
                ResetChoice:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = 0x1;
                    ctx.R3 = 0 - ctx.R3;
                    ctx.R10 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckMenuExit;
                // Choice 3 opens ShowDungeonOthersMenu. Any other value, including -1 from a
                // cancel, goes straight to CheckMenuExit with R10 as CheckChoice left it.
                CheckOthersChoice:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 0x10u, 3507409166u);
                    {
                        uint _lhs = ctx.R0;
                        uint _rhs = 0x3;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F8EBu;
                        // ShowDungeonOthersMenu is called with R0 still holding the choice value 3
                        // loaded for the test.
                        Funcs.ShowDungeonOthersMenu(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8EAu)) {
                            return;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                        // A nonzero byte at +4 of the structure reached through the word at
                        // 0x203B418 closes the menu at once, before the action id is read.
                        ctx.R0 = 0x203B418u;
                        ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x4u, 3508195610u);
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CloseMenu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x805F8F9u;
                        Funcs.GetLeaderActionId(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F8F8u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        {
                            uint _lhs = ctx.R0;
                            uint _rhs = 0x0;
                            uint _res = _lhs - _rhs;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        }
                        // A nonzero action id closes the menu. A zero id sets R10 = -1, so the
                        // main menu can be shown again.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CloseMenu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = 0x1;
                        ctx.R1 = 0 - ctx.R1;
                        ctx.R10 = ctx.R1;
                    }
                // Loop exit test. A negative current choice (a cancel stores -1) closes the menu
                // through CloseMenu and skips the camera call after the loop. For example, a
                // cancel fails every choice test from 1 to 3 and then ends here.
                CheckMenuExit:;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 0x10u, 3675249423u);
                    {
                        uint _lhs = ctx.R2;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CloseMenu;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The flag from entry is 1 when a non-negative preset choice was stored. In
                    // that case the loop ends once that choice has been handled; 0 lets the loop
                    // run again.
                    ctx.R3 = Loads.Word(ctx.R13 + 0x14u, 3506950407u);
                    {
                        uint _lhs = ctx.R3;
                        uint _rhs = 0x0;
                        uint _res = _lhs - _rhs;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F915u;
                    // Before looping back, ResetRepeatTimers and ResetUnusedInputStruct are called
                    // in that order. CloseMenu calls the same pair.
                    Funcs.ResetRepeatTimers(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F914u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x805F919u;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F918u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached only by the break at CheckMenuExit. It points the camera at the leader
                // with R1 = 0 and falls into CloseMenu.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F925u;
                Funcs.GetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F924u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _res = 0x0;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F92Bu;
                Funcs.TryPointCameraToMonster(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F92Au)) {
                    return;
                }
            // Every exit path meets here: sub_803EAF0 with R0 = 0 and R1 = 0, then the two input
            // resets, then the epilogue.
            CloseMenu:;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x0;
                {
                    uint _res = 0x0;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F933u;
                Funcs.sub_803EAF0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F932u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F937u;
                Funcs.ResetRepeatTimers(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F936u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F93Bu;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x805F93Au)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 24-byte frame, then reads back the three words stored second. The old
                // R8, R9 and R10 pass through R3, R4 and R5, so R3 is left holding the old R8.
                ctx.R13 = ctx.R13 + 0x18;
                uint tmp_r13_2 = ctx.R13;
                uint r13_3 = tmp_r13_2;
                ctx.R3 = Memory.Read32(r13_3, 1184974497u);
                ctx.R4 = Memory.Read32(r13_3 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(r13_3 + 8, 1184974497u);
                // Same SequentialSaving adjustment as for the matching three-word store at entry,
                // here for three consecutive reads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 3);
                ctx.R13 = tmp_r13_2 + 0xc;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint tmp_r13_3 = ctx.R13;
                uint r13_4 = tmp_r13_3;
                // Reads the four words stored first back into R4 to R7. Together with the 12-byte
                // and 4-byte steps, this returns R13 to its value on entry.
                ctx.R4 = Memory.Read32(r13_4, 1191200512u);
                ctx.R5 = Memory.Read32(r13_4 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(r13_4 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(r13_4 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_4, 4);
                ctx.R13 = tmp_r13_3 + 0x10;
                uint tmp_r13_4 = ctx.R13;
                uint r13_5 = tmp_r13_4;
                // The last word read is the R14 value stored at entry. It is placed in R0 and used
                // as the jump target, so R0 no longer holds any callee result.
                ctx.R0 = Memory.Read32(r13_5, 0u);
                ctx.R13 = tmp_r13_4 + 0x4;
                uint target = ctx.R0;
                // Charges the jump, passing bit 0 of the target as the second argument.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry R14 with bit 0 cleared ends the method with a plain
                // return to the C# caller.
                if ((target & ~1u) != r14) {
                    // Unsigned subtraction lets one compare cover both ends of a range. It is true
                    // only for 0x805F1BE to 0x805F949, which contains every resume value used
                    // above. A target of 0x805F100 wraps to a huge value and fails the test. A
                    // target inside the range throws JumpError tagged ShowMainMenu and 0x805F948.
                    if ((target & ~1u) - 0x805F1BEu < 0x78Cu) {
                        throw LibRecomp.Recomp.JumpError("ShowMainMenu", 0x805F948u, target);
                    }
                    // Targets outside that range go to Recomp.IndirectJump with the current ctx.
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
