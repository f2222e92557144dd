/*
 * Runs one step of a state machine whose state index is the first word of the block that the
 * pointer stored at 0x203B310 refers to. MR_InitStateDialogue saves R4, R5, R6 and the link
 * register, reads that index, sends any index above 9 straight to the epilogue, and for 0 through
 * 9 reads a handler address from a word table at 0x802F37C and jumps to one of ten labelled
 * handlers. Each handler reads fields reached from the same block and calls game helpers such as
 * PlaySound, AddToTeamMoney, UnlockFriendArea or CreateDialogueBoxAndPortrait. It then picks the
 * next state, either through MR_SetState or by writing a number into the block's word at offset 4.
 * All paths that finish normally meet at one epilogue that restores the saved registers and
 * returns through the saved link address, while each block adds its modelled cost to
 * AGBModern.Scheduler.Cycles.
 */
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using RegT = System.UInt32;
using SRegT = System.Int32;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects ctx.R14 to hold the caller's return address and ctx.R13 the stack pointer.
            /// It builds a 0x20-byte frame: 16 bytes of saved R4, R5, R6 and R14, plus 16 bytes of
            /// scratch. When control leaves through the epilogue, R13 is back at its entry value,
            /// R4 to R6 are restored, and ctx.R0 holds the popped return address rather than a
            /// result. All useful effects land in emulated memory or come from the called helpers.
            /// </summary>
            public static void MR_InitStateDialogue(LibRecomp.RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared. The epilogue compares the popped
                // return target against it to decide whether a plain C# return is enough.
                var _this = ctx.R14 & 0xFFFFFFFEu;
                // Charges the entry instructions up front. If that brings the running cycle count
                // to or past the scheduler's next event, pending events are handled before any
                // emulated memory is touched.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                RegT sp;
                sp = ctx.R13;
                RegT addr;
                // Stores R4, R5, R6 and R14 as four consecutive words from sp-0x10 to sp-4, lowest
                // register at the lowest address, so the epilogue can reload them in the same
                // order. Example: with sp = 0x3007E00 they land at 0x3007DF0, 0x3007DF4, 0x3007DF8
                // and 0x3007DFC.
                addr = (sp - 0x10);
                Write32(addr, ctx.R4);
                addr = ((sp - 0x10) + 0x4);
                Write32(addr, ctx.R5);
                addr = ((sp - 0x10) + 0x8);
                Write32(addr, ctx.R6);
                addr = ((sp - 0x10) + 0xC);
                Write32(addr, ctx.R14);
                // Reduces the charged cycles by whatever SequentialSaving returns for four
                // accesses starting at the frame base. The epilogue does the same for its three
                // loads.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving((sp - 0x10), 4);
                // R13 drops by 0x10 for the saved registers and then by another 0x10 for scratch
                // space. Only the L_0802F524 handler uses that scratch, at sp, sp+4, sp+8 and
                // sp+0xC.
                ctx.R13 = (sp - 0x10);
                ctx.R13 -= 0x10;
                // 0x203B310 holds a pointer. The first load fetches it, and the second reads the
                // word at offset 0 of the block it points to, which is the state index used for
                // dispatch.
                ctx.R1 = 0x203B310;
                ctx.R0 = Word(ctx.R1, 0x1C0E1C0E);
                ctx.R0 = Word(ctx.R0, 0x28092809);
                // R6 keeps 0x203B310 for the handlers below, which reload the block pointer
                // through it after helper calls. This relies on the helpers preserving R6, as the
                // ARM calling convention requires of callee-saved registers.
                ctx.R6 = ctx.R1;
                RegT lhs;
                RegT rhs;
                RegT result;
                // Compares the index with 9: C is set when index >= 9 unsigned and Z when it
                // equals 9, so the test below is the unsigned lower-or-same condition. Because the
                // comparison is unsigned, 0xFFFFFFFF counts as above 9 rather than negative.
                lhs = ctx.R0;
                rhs = 0x9;
                result = lhs - rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                // Index 0 through 9 falls through to the jump table. Anything above 9 takes the
                // else branch to the epilogue without touching any state.
                if (!ctx.C || ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Index above 9: a taken branch costs an extra fetch, hence the two charges
                    // before the jump.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Table lookup: the index times 4 plus 0x802F37C is the entry address, and the
                // word read there is the handler address. Example: index 3 becomes 12, giving
                // entry address 0x802F388.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 <<= 2;
                ctx.R1 = 0x802F37C;
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R0 = Word(ctx.R0, 0xB310B310);
                RegT target;
                target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The table word, with bit 0 cleared, is matched against the ten handler
                // addresses.
                switch ((ctx.R0 & ~1u))
                {
                    case 0x0802F3A4:
                    {
                        goto L_0802F3A4;
                    }
                    case 0x0802F3E8:
                    {
                        goto L_0802F3E8;
                    }
                    case 0x0802F444:
                    {
                        goto L_0802F444;
                    }
                    case 0x0802F494:
                    {
                        goto L_0802F494;
                    }
                    case 0x0802F524:
                    {
                        goto L_0802F524;
                    }
                    case 0x0802F5CC:
                    {
                        goto L_0802F5CC;
                    }
                    case 0x0802F614:
                    {
                        goto L_0802F614;
                    }
                    case 0x0802F630:
                    {
                        goto L_0802F630;
                    }
                    case 0x0802F6A4:
                    {
                        goto L_0802F6A4;
                    }
                    case 0x0802F6E4:
                    {
                        goto L_0802F6E4;
                    }
                    default:
                    {
                        // A table word that matches none of the handlers raises SwitchError,
                        // tagged with the method name, 0x802F372 and the raw target.
                        throw LibRecomp.Recomp.SwitchError("MR_InitStateDialogue", 0x802F372u, target);
                    }
                }
            // Handler: loads the block pointer into R2, then the pointer at block offset 0x10
            // (called the second block below), then the word at offset 0x18 of that second block.
            // A zero word switches to state 2 through MR_SetState and exits.
            L_0802F3A4:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                ctx.R2 = Word(ctx.R6, 0x69816981);
                ctx.R0 = Word(ctx.R2 + 0x10, 0x29002900);
                ctx.R1 = Word(ctx.R0 + 0x18, 0xD103D103);
                lhs = ctx.R1;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    result = 0x2;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the address just past the call with bit 0 set, as a BL would
                    // set it. After the call, if an unwind is in progress and resuming at
                    // 0x802F3B4 fails, the method returns at once without running the epilogue;
                    // every helper call below follows the same pattern.
                    ctx.R14 = 0x802F3B5;
                    MR_SetState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F3B4u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Non-zero word: it is copied to 0x202DE30, and then the byte at block offset 8
                // decides between a dialogue and a direct switch to state 1.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x202DE30;
                Write32(ctx.R0, ctx.R1);
                ctx.R0 = Read8(ctx.R2 + 0x8, 0xD00FD00F);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Byte set: opens a dialogue with R0 = 0x80E0434, R1 = 0, R2 = block + 0x14
                    // and R3 = 0x10D.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 2);
                    ctx.R0 = 0x80E0434;
                    lhs = ctx.R2;
                    rhs = 0x14;
                    result = lhs + rhs;
                    ctx.C = (result < lhs);
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                    ctx.R2 = result;
                    ctx.R3 = 0x10D;
                    result = 0;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F3CD;
                    CreateDialogueBoxAndPortrait(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F3CCu)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    // The block pointer is reloaded through R6 because R0 to R3 are not preserved
                    // across the call. The next state, 1, is written straight into block offset 4
                    // instead of going through MR_SetState.
                    ctx.R1 = Word(ctx.R6, 0x60486048);
                    result = 0x1;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    Write32(ctx.R1 + 0x4, ctx.R0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Byte clear: no dialogue. MR_SetState(1) is called, then the handler exits.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x1;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F3E7;
                MR_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F3E6u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: plays sound 0xCB first, then walks block, then the pointer at offset 0x10,
            // then the word at offset 0x18. It passes that word in R0 to AddToTeamMoney.
            L_0802F3E8:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0xCB;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F3EF;
                PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F3EEu)) return;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                ctx.R0 = 0x203B310;
                ctx.R0 = Word(ctx.R0, 0x69806980);
                ctx.R0 = Word(ctx.R0 + 0x10, 0xF061F061);
                ctx.R0 = Word(ctx.R0 + 0x18, 0xFFD3FFD3);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F3FB;
                AddToTeamMoney(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F3FAu)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F401;
                // GetUnitSum_808D544 is called with R0 = 0, and its result is compared with 1 as
                // signed numbers.
                GetUnitSum_808D544(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F400u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                rhs = 1;
                result = lhs - rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                // Greater-than test (Z clear and N equal to V). Above 1 falls through to the
                // 0x80E0484 dialogue; 1 or less, including negative results, uses 0x80E045C.
                // Example: result 2 gives 0x80E0484 and result 0 gives 0x80E045C. Both paths then
                // reach L_0802F42C.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Dialogue arguments for the at-most-one case: R1 = 0, R2 = 0, R3 = 0x101.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                    ctx.R0 = 0x80E045C;
                    ctx.R3 = 0x101;
                    ctx.R1 = 0x0;
                    result = 0;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R2 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F411;
                    CreateDialogueBoxAndPortrait(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F410u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F42C;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80E0484;
                ctx.R3 = 0x101;
                ctx.R1 = 0x0;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F42D;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F42Cu)) return;
            // Common tail for both messages: writes 2 into block offset 4. The block pointer is
            // fetched fresh from 0x203B310 because R0 to R3 were spent on the call.
            L_0802F42C:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 0x203B310;
                ctx.R1 = Word(ctx.R0, 0x60486048);
                result = 0x2;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                Write32(ctx.R1 + 0x4, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: reads the byte at offset 0x20 of the second block, keeping its address in
            // R1. A zero byte switches to state 4 through MR_SetState.
            L_0802F444:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                ctx.R0 = Word(ctx.R6, 0x1C011C01);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x31203120);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 0x20;
                ctx.R0 = Read8(ctx.R1, 0xD103D103);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    result = 0x4;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F459;
                    MR_SetState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F458u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Non-zero: the same byte is reread through R1 and passed, with R0 = 0x202E628 and
                // R2 = 0, to WriteFriendAreaName.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x202E628;
                ctx.R1 = Read8(ctx.R1, 0xF063F063);
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F465;
                WriteFriendAreaName(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F464u)) return;
                // As in the first handler, the byte at block offset 8 chooses between a dialogue
                // and a direct state change.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R2 = Word(ctx.R6, 0x28002800);
                ctx.R0 = Read8(ctx.R2 + 0x8, 0xD00FD00F);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Byte set: dialogue 0x80E04B4 with R1 = 0, R2 = block + 0x14 and R3 = 0x10D.
                    // Afterwards 3 is written into block offset 4.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 2);
                    ctx.R0 = 0x80E04B4;
                    lhs = ctx.R2;
                    rhs = 0x14;
                    result = lhs + rhs;
                    ctx.C = (result < lhs);
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                    ctx.R2 = result;
                    ctx.R3 = 0x10D;
                    result = 0x0;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F479;
                    CreateDialogueBoxAndPortrait(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F478u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    ctx.R1 = Word(ctx.R6, 0x60486048);
                    result = 0x3;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    Write32(ctx.R1 + 0x4, ctx.R0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Byte clear: MR_SetState(3), with no dialogue.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x3;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F493;
                MR_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F492u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: R4 holds 0x203B310 for the rest of this handler, since R4 survives the
            // helper calls. The byte at offset 0x20 of the second block is passed to
            // GetFriendAreaStatus.
            L_0802F494:
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                ctx.R4 = 0x203B310;
                ctx.R0 = Word(ctx.R4, 0x30203020);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x78007800);
                lhs = ctx.R0;
                rhs = 0x20;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R0 = Read8(ctx.R0, 0xF8AFF8AF);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4A3;
                GetFriendAreaStatus(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4A2u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the status, so any higher bits in
                // R0 cannot affect the zero test.
                ctx.R0 = ctx.R0 << 24;
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Non-zero status: 0xFA shifted left by 2 gives 1000, which goes to
                    // AddToTeamMoney. C takes bit 30 of 0xFA, the last bit shifted out. The
                    // message 0x80E04F4 is then opened at L_0802F4DA.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0xFA;
                    result = ctx.R0 << 2;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = ((ctx.R0 & 0x40000000) != 0);
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F4B1;
                    AddToTeamMoney(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4B0u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80E04F4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F4DA;
                }
                // Zero status: GetUnitSum_808D544(0) is compared with 1 as signed values. Above 1
                // goes to L_0802F4F0, while 1 or less continues here. Both paths reread the area
                // byte, call UnlockFriendArea with it and play sound 0xCE. They differ only in the
                // message: 0x80E05C0 here, 0x80E05FC there.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4C3;
                GetUnitSum_808D544(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4C2u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                rhs = 0x1;
                result = lhs - rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F4F0;
                }
                // The area byte is reread through R4 because R0 was overwritten by
                // GetUnitSum_808D544.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 3, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x30203020);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x78007800);
                lhs = ctx.R0;
                rhs = 0x20;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R0 = Read8(ctx.R0, 0xF88DF88D);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4D3;
                UnlockFriendArea(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4D2u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0xCE;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4D9;
                PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4D8u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x80E05C0;
            // Shared by the money path and the at-most-one path. R0 already holds the message
            // address, and R1 = 0, R2 = 0, R3 = 0x101 complete the dialogue arguments.
            L_0802F4DA:
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R3 = 0x101;
                ctx.R1 = 0x0;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4E5;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4E4u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F50E;
            // More-than-one path: same unlock and sound as above, then its own dialogue with the
            // same R1, R2 and R3 values.
            L_0802F4F0:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 3, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x30203020);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x78007800);
                lhs = ctx.R0;
                rhs = 0x20;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R0 = Read8(ctx.R0, 0xF878F878);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F4FD;
                UnlockFriendArea(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F4FCu)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0xCE;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F503;
                PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F502u)) return;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80E05FC;
                ctx.R3 = 0x101;
                ctx.R1 = 0x0;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F50F;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F50Eu)) return;
            // All three outcomes of this handler end by writing 4 into block offset 4.
            L_0802F50E:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = 0x203B310;
                ctx.R1 = Word(ctx.R0, 0x60486048);
                result = 0x4;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                Write32(ctx.R1 + 0x4, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: R0 becomes the second block. A zero byte at its offset 0x1C goes to state 7
            // via L_0802F628. Otherwise, a non-zero word at its offset 0x18 goes to state 5 via
            // L_0802F620.
            L_0802F524:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                ctx.R0 = Word(ctx.R6, 0x7F027F02);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x2A002A00);
                ctx.R2 = Read8(ctx.R0 + 0x1C, 0xD07CD07C);
                lhs = ctx.R2;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F628;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R0 + 0x18, 0xD175D175);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F620;
                }
                // Byte non-zero and word zero. The word at sp+0xC is edited in place so that its
                // bits 16 to 23 hold the byte. Example: stack word 0xAABBCCDD and byte 0x25 give
                // 0xAA25CCDD. The byte is then extracted again (shift right 16, keep the low 8
                // bits) and passed to IsThrownItem.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 1, 1);
                ctx.R2 = ctx.R2 << 16;
                ctx.R1 = 0xFF00FFFF;
                ctx.R0 = Word(ctx.R13 + 0xC, 0x43104310);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write32(ctx.R13 + 0xC, ctx.R0);
                ctx.R0 = ctx.R0 >> 16;
                ctx.R0 = ctx.R0 << 24;
                result = ctx.R0 >> 24;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = ((ctx.R0 & 0x00800000u) != 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F54B;
                IsThrownItem(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F54Au)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of IsThrownItem's result counts.
                ctx.R0 = ctx.R0 << 24;
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Non-zero: the byte at offset 0x1F of the second block, shifted into bits 8
                    // to 15, replaces those bits of the sp+0xC word. R6 is used again to reach the
                    // block, relying on it surviving the call.
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 3, 2);
                    ctx.R0 = Word(ctx.R6, 0x7FC17FC1);
                    ctx.R0 = Word(ctx.R0 + 0x10, 0x02090209);
                    ctx.R1 = Read8(ctx.R0 + 0x1F, 0x4A034A03);
                    result = ctx.R1 << 8;
                    ctx.C = ((ctx.R1 & 0x01000000u) != 0);
                    ctx.R1 = result;
                    ctx.R2 = 0xFFFF00FF;
                    ctx.R0 = Word(ctx.R13 + 0xC, 0x43084308);
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F572;
                }
                // Zero: bits 8 to 15 of the sp+0xC word are cleared instead.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R1 = 0xFFFF00FF;
                ctx.R0 = Word(ctx.R13 + 0xC, 0x90039003);
                ctx.R0 = ctx.R0 & ctx.R1;
            // Stores the word, then sets its low byte to 1. Example: top byte 0xAA, item 0x25 and
            // second byte 0x03 give 0xAA250301. The top byte keeps whatever was already on the
            // stack.
            L_0802F572:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 6, 4, 4, 0);
                Write32(ctx.R13 + 0xC, ctx.R0);
                ctx.R1 = 0xFFFFFF00;
                ctx.R0 = Word(ctx.R13 + 0xC, 0x22012201);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = 0x1;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write32(ctx.R13 + 0xC, ctx.R0);
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R1 = result;
                // The word at sp is zeroed, and single bytes at sp+4 and sp+8 become 0 and 1.
                // sub_8090E14 then gets R0 = 0x202DEA8, R1 = sp+0xC and R2 = sp, so the scratch
                // area must stay reserved until it returns.
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                Write8(ctx.R0 + 0x4, (byte)ctx.R1);
                Write8(ctx.R0 + 0x8, (byte)ctx.R2);
                ctx.R0 = 0x202DEA8;
                ctx.R1 = ctx.R13 + 0xC;
                ctx.R2 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F595;
                sub_8090E14(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F594u)) return;
                // R4 takes 0x203B310 so that the block stays reachable across the dialogue call.
                // The byte at block offset 8 decides the outcome: clear goes to state 5 via
                // L_0802F620.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R4 = 0x203B310;
                ctx.R2 = Word(ctx.R4, 0x28002800);
                ctx.R0 = Read8(ctx.R2 + 0x8, 0xD040D040);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F620;
                }
                // Byte set: dialogue 0x80E0640 with R1 = 0, R2 = block + 0x14 and R3 = 0x10D,
                // followed by writing 5 into block offset 4.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 2);
                ctx.R0 = 0x80E0640;
                lhs = ctx.R2;
                rhs = 0x14;
                result = lhs + rhs;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R2 = result;
                ctx.R3 = 0x10D;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R1 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F5AB;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F5AAu)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                ctx.R1 = Word(ctx.R4, 0x60486048);
                result = 0x5;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                Write32(ctx.R1 + 0x4, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: R2 is the second block, and R3 is the word at block offset 0xC, used as a
            // byte index from the second block's offset 0x1C. Example: R3 = 2 reads the byte at
            // second block + 0x1E. A zero byte switches to state 6 through MR_SetState.
            L_0802F5CC:
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 0, 3, 1, 3);
                ctx.R0 = Word(ctx.R6, 0x1C111C11);
                ctx.R2 = Word(ctx.R0 + 0x10, 0x311C311C);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0x1C;
                ctx.R3 = Word(ctx.R0 + 0xC, 0x78087808);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = Read8(ctx.R1, 0xD103D103);
                lhs = ctx.R0;
                rhs = 0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    result = 0x6;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F5E5;
                    MR_SetState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F5E4u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Non-zero byte: the flag test on R3 alone checks whether the index is zero.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                result = ctx.R3;
                ctx.Z = result == 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Index zero: the word at second block + 0x18 is checked next. If it is also
                    // zero, sub_801B60C is called with R0 = 0, R1 = the byte at +0x1C and R2 = the
                    // byte at +0x1F, and the handler exits.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R2 + 0x18, 0xD105D105);
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R1 = Read8(ctx.R2 + 0x1C, 0x20002000);
                        ctx.R2 = Read8(ctx.R2 + 0x1F, 0xF7ECF7EC);
                        result = 0;
                        ctx.N = ((int)result < 0);
                        ctx.Z = (result == 0);
                        ctx.R0 = result;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802F5FB;
                        sub_801B60C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F5FAu)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0802F6E4;
                    }
                }
                // Otherwise (index non-zero, or the +0x18 word non-zero), the pointers are
                // reloaded from R6 because R0 to R3 were reused. sub_801B60C then gets R0 = 1, R1
                // = the byte at +0x1C plus the index, and R2 = the byte at +0x1F. Neither
                // sub_801B60C path calls MR_SetState or writes block offset 4 here.
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 0, 3, 2, 3);
                ctx.R1 = Word(ctx.R6, 0x1C101C10);
                ctx.R2 = Word(ctx.R1 + 0x10, 0x301C301C);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x1C;
                ctx.R1 = Word(ctx.R1 + 0xC, 0x78017801);
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                ctx.R1 = Read8(ctx.R0, 0x20012001);
                ctx.R2 = Read8(ctx.R2 + 0x1F, 0xF7EBF7EB);
                result = 0x1;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F613;
                sub_801B60C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F612u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: increments the word at block offset 0xC, the same index read by the
            // L_0802F5CC handler, and stores it back. The new value is compared with 2 as signed
            // numbers: above 2 goes to state 7, while 2 or less falls into state 5. Example: 1
            // becomes 2, giving state 5; 2 becomes 3, giving state 7.
            L_0802F614:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = Word(ctx.R6, 0x30013001);
                ctx.R0 = Word(ctx.R1 + 0xC, 0x60C860C8);
                ctx.R0 = ctx.R0 + 0x1;
                Write32(ctx.R1 + 0xC, ctx.R0);
                lhs = ctx.R0;
                rhs = 0x2;
                result = lhs - rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F628;
                }
            // Shared exit that calls MR_SetState(5). It is reached from L_0802F524, from its
            // post-call check and from L_0802F614.
            L_0802F620:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x5;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F627;
                MR_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F626u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Shared exit that calls MR_SetState(7). It is reached from L_0802F524 and L_0802F614.
            L_0802F628:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x7;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F62F;
                MR_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F62Eu)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: R5 keeps 0x203B310 across the calls below. The word at offset 0x24 of the
            // second block is checked, and zero switches to state 9 through MR_SetState.
            L_0802F630:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                ctx.R5 = ctx.R6;
                ctx.R0 = Word(ctx.R5, 0x6A406A40);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x28002800);
                ctx.R0 = Word(ctx.R0 + 0x24, 0xD103D103);
                lhs = ctx.R0;
                rhs = 0x0;
                result = lhs - rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    result = 0x9;
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802F643;
                    MR_SetState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F642u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F6E4;
                }
                // Non-zero: the rank from GetRescueTeamRank is saved as a byte at block offset 9
                // before the +0x24 word is passed to AddToTeamRankPts. This order lets the rank be
                // compared after the points are added. Sound 0xCB follows.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F649;
                GetRescueTeamRank(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F648u)) return;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 4, 1);
                ctx.R1 = Word(ctx.R5, 0x68286828);
                Write8(ctx.R1 + 0x9, (byte)ctx.R0);
                ctx.R0 = Word(ctx.R5, 0x6A406A40);
                ctx.R0 = Word(ctx.R0 + 0x10, 0xF062F062);
                ctx.R0 = Word(ctx.R0 + 0x24, 0xFD81FD81);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F657;
                AddToTeamRankPts(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F656u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0xCB;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F65D;
                PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F65Cu)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R4 keeps the block pointer across the second GetRescueTeamRank call. The saved
                // byte at block offset 9 is then compared with the low byte of the new rank.
                ctx.R4 = Word(ctx.R5, 0xFD8BFD8B);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F663;
                GetRescueTeamRank(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F662u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Read8(ctx.R4 + 0x9, 0x0E000E00);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                lhs = ctx.R1;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = (lhs >= rhs);
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                // Same rank writes 9 into block offset 4, and a different rank writes 8; both
                // writes happen at L_0802F676. Example: saved 2 and new 3 give 8.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Word(ctx.R5, 0xE001E001);
                    ctx.R0 = 0x8;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802F676;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R6, 0x60486048);
                ctx.R0 = 0x9;
            // After the state write, the second block's +0x24 word is copied to 0x202DE30.
            // Dialogue 0x80E0670 then opens with R1 = 0, R2 = 0 and R3 = 0x101.
            L_0802F676:
                AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(7, 5, 1, 8, 0);
                Write32(ctx.R1 + 0x4, ctx.R0);
                ctx.R1 = 0x202DE30;
                ctx.R0 = 0x203B310;
                ctx.R0 = Word(ctx.R0, 0x6A406A40);
                ctx.R0 = Word(ctx.R0 + 0x10, 0x60086008);
                ctx.R0 = Word(ctx.R0 + 0x24, 0x48054805);
                Write32(ctx.R1, ctx.R0);
                ctx.R0 = 0x80E0670;
                ctx.R3 = 0x101;
                ctx.R1 = 0x0;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F691;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F690u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0802F6E4;
            // Handler: plays sound 0xC9 and writes 9 into block offset 4. It then passes the byte
            // at block offset 9, which the L_0802F630 handler fills with a rank, to
            // GetTeamRankString.
            L_0802F6A4:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0xC9;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6AB;
                PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6AAu)) return;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                ctx.R0 = 0x203B310;
                ctx.R1 = Word(ctx.R0, 0x60486048);
                result = 0x9;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R0 = result;
                Write32(ctx.R1 + 0x4, ctx.R0);
                ctx.R0 = Read8(ctx.R1 + 0x9, 0xFD78FD78);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6B9;
                GetTeamRankString(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6B8u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R4 = 0x202E038;
                // Adding 0 just moves R4 (0x202E038) into R0 as strcpy's destination, with R1 the
                // returned string as its source.
                lhs = ctx.R4;
                rhs = 0x0;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6C3;
                strcpy(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6C2u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The current rank is fetched again and reduced to its low byte before
                // GetTeamRankString.
                ctx.R14 = 0x802F6C7;
                GetRescueTeamRank(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6C6u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                result = ctx.R0 >> 24;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = ((ctx.R0 & 0x00800000u) != 0);
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6CF;
                GetTeamRankString(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6CEu)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // The second string goes 0x50 bytes further on, at 0x202E088. R4 survives both
                // calls to provide that base.
                ctx.R4 = ctx.R4 + 0x50;
                lhs = ctx.R4;
                rhs = 0x0;
                result = lhs + rhs;
                ctx.N = (SRegT)result < 0;
                ctx.Z = result == 0;
                ctx.C = (result < lhs);
                ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6D9;
                strcpy(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6D8u)) return;
                // Dialogue 0x80E06A8 with R1 = 0, R2 = 0 and R3 = 0x101. After it returns, control
                // falls straight into the epilogue.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80E06A8;
                ctx.R3 = 0x101;
                ctx.R1 = 0x0;
                result = 0;
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.R2 = result;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F6E5;
                CreateDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F6E4u)) return;
            // Epilogue: frees the 0x10-byte scratch area, then reloads R4, R5 and R6 from the next
            // three words.
            L_0802F6E4:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 0x10;
                sp = ctx.R13;
                addr = sp;
                ctx.R4 = Read32(addr, 0x47004700);
                ctx.R5 = Read32(addr + 0x4, 0x47004700);
                ctx.R6 = Read32(addr + 0x8, 0x47004700);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                // The fourth saved word, the R14 value stored at entry, is popped into R0, which
                // leaves R13 at its entry value.
                ctx.R13 = sp + 0xC;
                sp = ctx.R13;
                addr = sp;
                ctx.R0 = Read32(addr, 0xB310B310);
                ctx.R13 = sp + 0x4;
                RegT returnTarget;
                returnTarget = ctx.R0;
                // The jump cost depends on the target and its low bit.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
                // A target equal to the entry return address is an ordinary return to the C#
                // caller. A different target inside the 930-byte range starting at 0x802F35A
                // raises JumpError, and any other target is handed to IndirectJump. Example:
                // 0x802F400 lies 0xA6 into that range, so it throws.
                if ((returnTarget & 0xFFFFFFFEu) != _this)
                {
                    if ((returnTarget & 0xFFFFFFFEu) - 0x802F35A < 930u)
                    {
                        throw LibRecomp.Recomp.JumpError("MR_InitStateDialogue", 0x802F6EAu, returnTarget);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
