/*
 * Runs one update step of a menu state machine by working directly on an emulated CPU context,
 * which holds registers R0 to R14, N/Z/C/V flags, bus memory and a shared cycle counter. The entry
 * code saves R4 to R6 and the link value and reserves a 52-byte stack frame. It then reads a state
 * word from a structure reached through a fixed base pointer and dispatches through an in-memory
 * table to one of the local handlers. Handlers call other emulated routines through Call, rewrite
 * the state word and leave the routine's result in R5. The shared exit path moves R5 to R0, pops
 * the saved registers and leaves through the popped link, unless a Call has reported an unwind
 * that stops it.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void UpdateRescuePasswordMenu(LibRecomp.RecompContext ctx) {
                // The incoming link value with bit 0 cleared. The exit path compares the popped
                // link against it to choose between a plain return and an indirect jump.
                uint returnAddress = ctx.R14 & 4294967294u;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 4, 2, 4, 0);
                // Events that are already due are handled before any register or memory is
                // touched.
                PollEvents();

                uint stackPointer = ctx.R13;
                // Pushes R4, R5, R6 and R14 in ascending address order into the 16 bytes below SP.
                // The exit path reads R4 to R6 back first and the R14 slot last, so this layout
                // and the pop must stay in step.
                uint saveArea = stackPointer - 16u;
                AGBModern.Memory.Write32(saveArea, ctx.R4);
                AGBModern.Memory.Write32(saveArea + 4u, ctx.R5);
                AGBModern.Memory.Write32(saveArea + 8u, ctx.R6);
                AGBModern.Memory.Write32(saveArea + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saveArea, 4);
                ctx.R13 = stackPointer - 16u;
                // The 52-byte frame holds a 48-byte buffer at SP to SP+47, used by
                // HandleNamingInput and the accept handlers, and a status word at SP+48.
                ctx.R13 = ctx.R13 - 52u;
                ctx.R0 = 11u;
                // Seeds the status slot with 11, which NeedsReload treats as the closing case. It
                // keeps this value unless sub_8013114, reached through R1 = SP+48, or another
                // callee writes it.
                AGBModern.Memory.Write32(ctx.R13 + 48u, ctx.R0);
                // R5 carries the routine's result. 65500 is the default that stays whenever a
                // handler sets nothing else.
                ctx.R5 = 65500u;
                ctx.R1 = 33796976u;
                // Two dependent loads: first the pointer stored at the base address, then the
                // state word at offset 4 of the structure it points to. SetMenuState and
                // CloseScreen write this same field.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 470686734u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 4u, 671688713u);
                // R6 keeps the base address for the rest of the routine. QueryStatus and
                // CloseScreen read through it, and the exit path restores the caller's R6.
                ctx.R6 = ctx.R1;
                uint menuState = ctx.R0;
                // An unsigned compare with 9. Dispatch runs when C is clear or Z is set, that is
                // for states 0 to 9. A state of 10 or more skips every handler and returns 65500.
                ctx.Z = menuState == 9u;
                ctx.C = menuState >= 9u;

                bool completed = true;
                if (!ctx.C || ctx.Z) {
                    Fetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Each table entry is 4 bytes, so state 3 reads the word at the table base +
                    // 12.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134449856u;
                    ctx.R0 = AddWithFlags(ctx.R0, ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                    uint handler = ctx.R0;
                    Fetch(1, 1, 0, 0, 0);
                    // The loaded handler address, with bit 0 cleared, is matched against the known
                    // entry points. An address matching none of them throws SwitchError instead of
                    // jumping.
                    switch (handler & 4294967294u) {
                    case 134449896u:
                        completed = CheckPassword(134449900u, 11u);
                        break;
                    case 134449916u:
                        completed = HandleNamingInput();
                        break;
                    case 134450296u:
                        completed = CheckPassword(134450300u, 13u);
                        break;
                    case 134450316u:
                        completed = HandleNamingResult();
                        break;
                    case 134450370u:
                        completed = HandleStatus();
                        break;
                    case 134450488u:
                        completed = HandleStatusAndConvert();
                        break;
                    default:
                        throw LibRecomp.Recomp.SwitchError("UpdateRescuePasswordMenu", 134449840u, handler);
                    }
                } else {
                    LongBranch();
                }

                // A handler returns false only when a nested Call hit an unwind that could not
                // resume here. The frame is then abandoned without popping, and the unwind carries
                // control on.
                if (!completed) {
                    return;
                }

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The result moves from R5 into R0 with N and Z taken from it, while C and V are
                // cleared.
                ctx.R0 = MoveWithFlags(ctx.R5);
                ctx.C = false;
                ctx.V = false;
                // Releases the 52-byte frame, so R13 points at the saved R4 slot again.
                ctx.R13 = ctx.R13 + 52u;
                uint restoreArea = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(restoreArea, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(restoreArea + 4u, 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32(restoreArea + 8u, 1191724808u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreArea, 3);
                ctx.R13 = restoreArea + 12u;
                // The saved link sits 12 bytes above the restored registers and is popped into R1,
                // not R14.
                uint linkSlot = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(linkSlot, 0u);
                ctx.R13 = linkSlot + 4u;
                uint target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped link equal to the entry link means a plain return from this method. Any
                // other target inside this routine's own 814-byte range throws JumpError. For
                // example, 134449900 − 134449810 = 90 < 814. All remaining targets go through
                // IndirectJump.
                if ((target & 4294967294u) != returnAddress) {
                    if ((target & 4294967294u) - 134449810u < 814u) {
                        throw LibRecomp.Recomp.JumpError("UpdateRescuePasswordMenu", 134450616u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }

                void Fetch(int arg1, int arg2, int arg3, int arg4, int arg5) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch((uint)arg1, (uint)arg2, (uint)arg3, (uint)arg4, (uint)arg5);
                }

                void PollEvents() {
                    // Events run only once the cycle counter has reached NextEvent, so the helpers
                    // that charge cycles decide when this fires.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                }

                // Only charges the cycles of a taken branch. Control itself moves through the C#
                // flow around the call.
                void LongBranch() {
                    Fetch(1, 0, 0, 0, 0);
                    Fetch(1, 1, 0, 0, 0);
                }

                // Sets R14 to resumeAddress + 1, so the callee's link has bit 0 set, and runs the
                // callee on the same context. It returns true unless an unwind is in progress and
                // TryResumeAt rejects this resume point.
                bool Call(System.Action<LibRecomp.RecompContext> function, uint resumeAddress) {
                    Fetch(1, 1, 0, 0, 0);
                    ctx.R14 = resumeAddress + 1u;
                    function(ctx);
                    return !LibRecomp.Recomp.IsUnwinding || LibRecomp.Recomp.TryResumeAt(resumeAddress);
                }

                // Sets flags as for a subtraction. For example, left 1 and right 3 give a
                // difference of 0xFFFFFFFE, so N is set, Z is clear, C is clear (a borrow) and V
                // is clear.
                void Compare(uint left, uint right) {
                    uint difference = left - right;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                // Carry is detected by unsigned wraparound. For example, 0xFFFFFFFF + 2 gives a
                // sum of 1, which is below left, so C is set.
                uint AddWithFlags(uint left, uint right) {
                    uint sum = left + right;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < left;
                    ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                    return sum;
                }

                // Leaves C and V as they were. Callers that need them cleared do so explicitly.
                uint MoveWithFlags(uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    return value;
                }

                void TruncateResultToByte() {
                    // Keeps only the low 8 bits of R0. For example, 0x1234 becomes 0x34 before it
                    // is passed on as an index.
                    ctx.R0 = ctx.R0 << 24;
                    uint value = ctx.R0 >> 24;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.C = (ctx.R0 & 8388608u) != 0u;
                    ctx.R0 = value;
                }

                // Clobbers R0 and leaves R1 pointing at the state structure. HandleStatus relies
                // on that R1 when it reads the structure's first word.
                void SetMenuState(uint state) {
                    ctx.R0 = 33796976u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1615355976u);
                    ctx.R0 = state;
                    AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                }

                // Copies 12 bytes from R1 to R2 and advances both. It uses R3, R4 and R6 as
                // scratch, so the caller's R4 and R6 are lost until the exit path pops them, while
                // R0 is left untouched.
                void CopyBlock(uint hint) {
                    uint source = ctx.R1;
                    ctx.R3 = AGBModern.Memory.Read32(source, hint);
                    ctx.R4 = AGBModern.Memory.Read32(source + 4u, hint);
                    ctx.R6 = AGBModern.Memory.Read32(source + 8u, hint);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(source, 3);
                    ctx.R1 = source + 12u;
                    uint destination = ctx.R2;
                    AGBModern.Memory.Write32(destination, ctx.R3);
                    AGBModern.Memory.Write32(destination + 4u, ctx.R4);
                    AGBModern.Memory.Write32(destination + 8u, ctx.R6);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(destination, 3);
                    ctx.R2 = destination + 12u;
                }

                // Charges the branch cycles and polls events, then puts the chosen result into R5.
                void FinishWith(uint result) {
                    Fetch(2, 0, 0, 0, 0);
                    PollEvents();
                    ctx.R5 = result;
                    Fetch(1, 1, 0, 0, 0);
                }

                void FinishIdle() {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    PollEvents();
                    ctx.R5 = 65500u;
                    Fetch(1, 1, 0, 0, 0);
                }

                // Expects the error code already in R0, which reaches DisplayRescuePasswordError
                // unchanged. Afterwards it sets state 8 and the default result.
                bool ShowError() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.DisplayRescuePasswordError, 134450344u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    SetMenuState(8u);
                    FinishIdle();
                    return true;
                }

                bool ReportError(uint error) {
                    Fetch(2, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(error);
                    Fetch(1, 1, 0, 0, 0);
                    return ShowError();
                }

                // Calls sub_8031E00 and returns the default result. The state word is not changed
                // here.
                bool Restart() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.sub_8031E00, 134450368u)) {
                        return false;
                    }
                    LongBranch();
                    FinishIdle();
                    return true;
                }

                // Calls sub_8031DCC. A nonzero R0 sets R5 to the given result (11 or 13, depending
                // on the table entry), and zero keeps 65500.
                bool CheckPassword(uint resumeAddress, uint result) {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.sub_8031DCC, resumeAddress)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R5 = 65500u;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        FinishWith(result);
                    } else {
                        LongBranch();
                    }
                    return true;
                }

                // Keeps the input result in R4 because MemoryFill8 overwrites R0. The outcomes
                // are: 0 gives the default result, 1 restarts, 2 gives result 11, 3 submits the
                // buffer, and any other value returns with R5 still 65500.
                bool HandleNamingInput() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.NamingScreen_HandleInput, 134449920u)) {
                        return false;
                    }
                    Fetch(6, 0, 0, 0, 0);
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R4 = ctx.R0;
                    // Zeroes exactly 48 bytes, SP to SP+47, which stops just below the status word
                    // at SP+48.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0u;
                    ctx.R2 = MoveWithFlags(48u);
                    if (!Call(Funcs.MemoryFill8, 134449932u)) {
                        return false;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    Compare(ctx.R4, 1u);
                    if (ctx.Z) {
                        LongBranch();
                        return Restart();
                    }
                    Fetch(1, 1, 0, 0, 0);
                    Fetch(2, 0, 0, 0, 0);
                    // Compare with 1 has already ruled out equality, so a clear C here catches
                    // only 0.
                    ctx.C = ctx.R4 >= 1u;
                    if (!ctx.C) {
                        LongBranch();
                        FinishIdle();
                        return true;
                    }
                    Fetch(1, 1, 0, 0, 0);
                    Fetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R4 - 2u == 0u;
                    if (ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        FinishWith(11u);
                        return true;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    Compare(ctx.R4, 3u);
                    if (!ctx.Z) {
                        LongBranch();
                        return true;
                    }
                    Fetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 3, 1);
                    // R0 comes from two loads through the base, R1 is a fixed address, and R2
                    // points at the freshly zeroed 48-byte buffer. The accept handlers later read
                    // the word at SP+16 of that buffer.
                    ctx.R0 = 33796976u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1225214215u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1181369962u);
                    ctx.R1 = 33746000u;
                    ctx.R2 = ctx.R13;
                    if (!Call(Funcs.sub_8039068, 134449968u)) {
                        return false;
                    }
                    Fetch(3, 0, 0, 0, 0);
                    // Subtracts 7, then compares unsigned with 17. Results 7 to 24 give indexes 0
                    // to 17. Anything else returns with the default result, including values below
                    // 7, which wrap: for example, 5 − 7 = 0xFFFFFFFE. A result of 10 gives index
                    // 3, which reads the word at 134450012.
                    ctx.R0 = ctx.R0 - 7u;
                    ctx.Z = ctx.R0 == 17u;
                    ctx.C = ctx.R0 >= 17u;
                    if (ctx.C && !ctx.Z) {
                        LongBranch();
                        return true;
                    }
                    Fetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134450000u;
                    ctx.R0 = AddWithFlags(ctx.R0, ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                    uint resultHandler = ctx.R0;
                    Fetch(1, 1, 0, 0, 0);
                    // Most entries report an error code through ReportError, and three accept the
                    // password. The entry 134450608 goes straight to the exit with the default
                    // result.
                    switch (resultHandler & 4294967294u) {
                    case 134450072u:
                        return ReportError(17u);
                    case 134450076u:
                        return ReportError(13u);
                    case 134450080u:
                        return ReportError(18u);
                    case 134450084u:
                        return ReportError(7u);
                    case 134450088u:
                        return AcceptPasswordWithNotice();
                    case 134450132u:
                        return ReportError(19u);
                    case 134450136u:
                        return ReportError(9u);
                    case 134450140u:
                        return AcceptPasswordAndClearMail();
                    case 134450212u:
                        return ReportError(20u);
                    case 134450216u:
                        return ReportError(11u);
                    case 134450220u:
                        return AcceptPasswordAndStoreMail();
                    case 134450608u:
                        return true;
                    default:
                        throw LibRecomp.Recomp.SwitchError("UpdateRescuePasswordMenu", 134449984u, resultHandler);
                    }
                }

                bool AcceptPasswordWithNotice() {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // Passes the word at SP+16 of the buffer to sub_8095274 before the accept
                    // screen is shown.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16u, 4217633635u);
                    if (!Call(Funcs.sub_8095274, 134450094u)) {
                        return false;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.DisplayPasswordAcceptScreen, 134450098u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 4, 3, 2, 1);
                    // After the accept screen the state becomes 9. Byte 0 of the buffer is then
                    // set to 2, and the buffer is handed to sub_80951BC.
                    SetMenuState(9u);
                    ctx.R5 = 65500u;
                    ctx.R1 = ctx.R13;
                    ctx.R0 = MoveWithFlags(2u);
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R13;
                    if (!Call(Funcs.sub_80951BC, 134450120u)) {
                        return false;
                    }
                    LongBranch();
                    return true;
                }

                // Tags the buffer with 5 and passes it to sub_80951FC. It then looks up an index
                // with GetMailIndex, using R0 = 1 and R1 = the word at SP+16, and trims that index
                // to a byte for GetMailatIndex.
                bool AcceptPasswordAndClearMail() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.DisplayPasswordAcceptScreen, 134450144u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 4, 3, 2, 1);
                    SetMenuState(9u);
                    ctx.R5 = 65500u;
                    ctx.R1 = ctx.R13;
                    ctx.R0 = MoveWithFlags(5u);
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R13;
                    if (!Call(Funcs.sub_80951FC, 134450166u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 16u, 4032622684u);
                    ctx.R0 = MoveWithFlags(1u);
                    if (!Call(Funcs.GetMailIndex, 134450174u)) {
                        return false;
                    }
                    Fetch(4, 0, 0, 0, 0);
                    TruncateResultToByte();
                    if (!Call(Funcs.GetMailatIndex, 134450182u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R1 = 7u;
                    // Writes 7 into the first byte at the address GetMailatIndex returned, then
                    // zeroes 92 bytes at the fixed address 33797252.
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = 33797252u;
                    ctx.R1 = 0u;
                    ctx.R2 = MoveWithFlags(92u);
                    if (!Call(Funcs.MemoryFill8, 134450196u)) {
                        return false;
                    }
                    LongBranch();
                    return true;
                }

                // Copies the whole 48-byte buffer into the slot returned by GetMailatIndex, after
                // a GetMailIndex lookup with R0 = 4 and the word at SP+16.
                bool AcceptPasswordAndStoreMail() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.DisplayPasswordAcceptScreen, 134450224u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 3, 2, 3, 1);
                    SetMenuState(9u);
                    ctx.R5 = 65500u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 16u, 4032622684u);
                    ctx.R0 = MoveWithFlags(4u);
                    if (!Call(Funcs.GetMailIndex, 134450242u)) {
                        return false;
                    }
                    Fetch(4, 0, 0, 0, 0);
                    TruncateResultToByte();
                    if (!Call(Funcs.GetMailatIndex, 134450250u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 7, 1);
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R0;
                    ctx.R1 = ctx.R13;
                    // Four blocks of 12 bytes give 48 bytes, the same size as the zeroed buffer.
                    // The last block passes a different read hint.
                    for (int block = 0; block < 4; block++) {
                        CopyBlock(block < 3 ? 3378039128u : 554049798u);
                    }
                    ctx.R1 = MoveWithFlags(6u);
                    // R0 still holds the slot address, since CopyBlock never touches R0. The
                    // copied first byte is overwritten with 6.
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    if (!Call(Funcs.GetMainMenu, 134450278u)) {
                        return false;
                    }
                    Fetch(2, 1, 1, 0, 0);
                    // Sets byte 58 of the structure GetMainMenu returned to 1.
                    ctx.R0 = ctx.R0 + 58u;
                    ctx.R1 = 1u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Fetch(1, 1, 0, 0, 0);
                    return true;
                }

                // Uses the same input mapping as HandleNamingInput but without the buffer: 0 gives
                // the default result, 1 restarts, 2 gives result 13, and 3 shows error 21.
                bool HandleNamingResult() {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.NamingScreen_HandleInput, 134450320u)) {
                        return false;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    Compare(ctx.R0, 1u);
                    if (ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        return Restart();
                    }
                    Fetch(2, 0, 0, 0, 0);
                    ctx.C = ctx.R0 >= 1u;
                    if (!ctx.C) {
                        Fetch(1, 1, 0, 0, 0);
                        FinishIdle();
                        return true;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 2u == 0u;
                    if (ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        FinishWith(13u);
                        return true;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    // Sets flags as Compare would against 3. Only Z decides the branch.
                    uint value = ctx.R0;
                    uint difference = value - 3u;
                    ctx.Z = difference == 0u;
                    ctx.C = value >= 3u;
                    ctx.V = (int)((value ^ 3u) & (value ^ difference)) < 0;
                    if (!ctx.Z) {
                        LongBranch();
                        return true;
                    }
                    Fetch(1, 1, 0, 0, 0);
                    Fetch(1, 0, 0, 0, 0);
                    ctx.R0 = MoveWithFlags(21u);
                    return ShowError();
                }

                // The base comes from R4 or R6, both of which hold the base address here. The
                // pointer + 8 goes to sub_8012FD8. The two handlers' call sites lie 120 bytes
                // apart, so every resume address is shifted by offset.
                bool QueryStatus(bool fromR4, uint offset) {
                    ctx.R0 = LibRecomp.Loads.Word(fromR4 ? ctx.R4 : ctx.R6, 4158322650u);
                    ctx.R0 = AddWithFlags(ctx.R0, 8u);
                    if (!Call(Funcs.sub_8012FD8, 134450378u + offset)) {
                        return false;
                    }
                    Fetch(3, 0, 0, 0, 0);
                    // Only the low byte of the return value counts. For example, 0x100 shifted
                    // left by 24 becomes 0, so it is treated as zero, and sub_8013114 runs with R1
                    // = SP+48.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(fromR4 ? ctx.R4 : ctx.R6, 2836179212u);
                    ctx.R0 = AddWithFlags(ctx.R0, 8u);
                    ctx.R1 = ctx.R13 + 48u;
                    return Call(Funcs.sub_8013114, 134450394u + offset);
                }

                bool ReloadScreen(uint offset) {
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.sub_8039174, 134450418u + offset)) {
                        return false;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    if (!Call(Funcs.ResetUnusedInputStruct, 134450422u + offset)) {
                        return false;
                    }
                    Fetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 1u;
                    ctx.R2 = MoveWithFlags(1u);
                    if (!Call(Funcs.ShowWindows, 134450432u + offset)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 33746000u;
                    ctx.R0 = MoveWithFlags(4u);
                    return Call(Funcs.NamingScreen_Init, 134450440u + offset);
                }

                bool CloseScreen(uint state, uint resumeAddress) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 1615355976u);
                    ctx.R0 = MoveWithFlags(state);
                    AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                    ctx.R5 = 65500u;
                    return Call(Funcs.sub_80391F8, resumeAddress);
                }

                // Reads the status slot. A value of 11 sets isClosing and returns false, 10 or 12
                // return true to request a reload, and any other value returns false with nothing
                // to do.
                bool NeedsReload(uint hint, out bool isClosing) {
                    isClosing = false;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 48u, hint);
                    uint status = ctx.R0;
                    uint difference = status - 11u;
                    ctx.Z = difference == 0u;
                    ctx.C = status >= 11u;
                    ctx.V = (int)((status ^ 11u) & (status ^ difference)) < 0;
                    if (ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        isClosing = true;
                        return false;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 == 11u;
                    ctx.C = ctx.R0 >= 11u;
                    if (ctx.C && !ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        Fetch(2, 0, 0, 0, 0);
                        Compare(ctx.R0, 12u);
                        if (!ctx.Z) {
                            Fetch(1, 1, 0, 0, 0);
                            return false;
                        }
                        return true;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    Compare(ctx.R0, 10u);
                    if (ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    LongBranch();
                    return false;
                }

                // The closing case writes state 8 and calls sub_80391F8. The reload case rebuilds
                // the naming screen, writes state 8 and picks the result from the structure's
                // first word.
                bool HandleStatus() {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (!QueryStatus(false, 0u)) {
                        return false;
                    }
                    if (!NeedsReload(3491876897u, out bool isClosing)) {
                        if (isClosing) {
                            // CloseScreen writes the state through the R6 base, sets the default
                            // result and calls sub_80391F8.
                            if (!CloseScreen(8u, 134450480u)) {
                                return false;
                            }
                            LongBranch();
                        }
                        return true;
                    }
                    // Runs sub_8039174, ResetUnusedInputStruct, ShowWindows(0, 1, 1) and
                    // NamingScreen_Init(4, 33746000) in order, stopping at the first unwind.
                    if (!ReloadScreen(0u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                    SetMenuState(8u);
                    // R1 is still the structure pointer left by SetMenuState. The unsigned test
                    // word − 33 > 1 keeps result 11 unless the word is 33 or 34. For example, 34
                    // gives 1, so the result becomes 13, while 40 gives 7 and 20 wraps, so both
                    // keep 11.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 621487371u);
                    ctx.R0 = ctx.R0 - 33u;
                    ctx.R5 = 11u;
                    ctx.Z = ctx.R0 == 1u;
                    ctx.C = ctx.R0 >= 1u;
                    if (ctx.C && !ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    LongBranch();
                    FinishWith(13u);
                    return true;
                }

                bool HandleStatusAndConvert() {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Copies the base into R4 so QueryStatus reads through R4. R4 is set to the
                    // base again before the conversion step.
                    ctx.R4 = ctx.R6;
                    if (!QueryStatus(true, 120u)) {
                        return false;
                    }
                    if (!NeedsReload(3492139045u, out bool isClosing)) {
                        if (isClosing) {
                            // Returns CloseScreen's result directly, with state 9 and no extra
                            // branch cycles.
                            return CloseScreen(9u, 134450608u);
                        }
                        return true;
                    }
                    if (!ReloadScreen(120u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    ctx.R4 = 33796976u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4026593280u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4181457211u);
                    // The new state written to offset 4 is whatever
                    // ConvertMenutoRescuePasswordState returns, rather than a fixed constant.
                    if (!Call(Funcs.ConvertMenutoRescuePasswordState, 134450570u)) {
                        return false;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 2, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1745381384u);
                    AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 623519018u);
                    // Uses the same test on the structure's first word: the result is 42 unless
                    // the word is 33 or 34, which give 43.
                    ctx.R0 = ctx.R0 - 33u;
                    ctx.R5 = 42u;
                    ctx.Z = ctx.R0 == 1u;
                    ctx.C = ctx.R0 >= 1u;
                    if (ctx.C && !ctx.Z) {
                        Fetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    Fetch(2, 0, 0, 0, 0);
                    ctx.R5 = 43u;
                    Fetch(1, 1, 0, 0, 0);
                    return true;
                }
            }
        }
    }
}
