/*
 * Two menu routines run on an emulated register context: values pass through ctx registers, guest
 * memory goes through Memory and Loads, and every step charges cycles to Scheduler, which calls
 * HandleEvents once Cycles reaches NextEvent. CreateMailActionMenu fills a list of 8-byte entries
 * that starts at offset 188 of a structure found through a pointer at a fixed address. It then
 * checks that the selection word at offset 104 names one of those entries. HandleMailboxMenu reads
 * a choice into a stack local through helper calls and turns it into a SetMailboxState value or a
 * fallback call. Each routine pushes registers on entry and pops them on exit; after every call,
 * an unwinding check may make it return early.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{

    public static partial class Original
    {

        public static void CreateMailActionMenu(RecompContext ctx)
        {
            // Keeps the caller's return value with bit 0 cleared, so the exit code can tell a
            // plain return from a jump elsewhere.
            uint funcEnd = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below R13, lowest register at the lowest address.
            // The exit code pops them in the same order, so the 20-byte frame size must match
            // there.
            uint r13 = ctx.R13;
            uint r1 = r13 - 20;
            Memory.Write32(r1 + 0, ctx.R4);
            Memory.Write32(r1 + 4, ctx.R5);
            Memory.Write32(r1 + 8, ctx.R6);
            Memory.Write32(r1 + 12, ctx.R7);
            Memory.Write32(r1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r1, 5);
            ctx.R13 = r13 - 20;
            // R5 counts the entries written into the list; it starts at zero, and the flags are
            // set as a move of zero would set them.
            uint r2 = 0u;
            ctx.N = (int)r2 < 0;
            ctx.Z = r2 == 0;
            ctx.R5 = r2;
            ctx.R4 = 33796868u;
            // R4 holds a fixed address whose word points at the menu structure; the byte at offset
            // 8 of that structure is passed in R0 to GetMailboxSlotInfo.
            ctx.R0 = Loads.Word(ctx.R4, 4033343591u);
            ctx.R0 = Memory.Read8(ctx.R0 + 8, 4262592017u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume value, which is odd and one above the value that TryResumeAt is
            // given. The same pattern repeats at every call below.
            ctx.R14 = 134407111u;
            Funcs.GetMailboxSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407110u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R7 keeps the pointer returned by GetMailboxSlotInfo. Its first byte is read twice:
            // here to choose the entry layout, and at the end to choose the default selection.
            ctx.R7 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R7, 3507933462u);
            uint r16 = ctx.R0;
            uint r17 = 1u;
            uint r18 = r16 - r17;
            ctx.Z = r18 == 0;
            // The first byte of the slot info decides the path. If it is not 1, the code builds
            // the longer list below; if it is 1, it writes two fixed entries right away.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 5, 2, 3);
                // Writes entries 0 and 1 as (word, 6) and (word, 7) at offsets 188–203, sets the
                // count to 2, and jumps straight to the terminator.
                ctx.R2 = Loads.Word(ctx.R4, 834417084u);
                ctx.R1 = ctx.R2;
                ctx.R1 += 188;
                ctx.R0 = 135136008u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 += 4;
                ctx.R0 = 6u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 += 4;
                ctx.R0 = 135136016u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 += 4;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = 2u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 2, 2);
            // Entry 0 gets a word loaded from a fixed address as its first half and 5 as its
            // second half at offset 192; offset 192 + 8·i always holds entry i's value.
            ctx.R1 = Loads.Word(ctx.R4, 851194556u);
            ctx.R2 = ctx.R1;
            ctx.R2 += 188;
            ctx.R0 = 135088528u;
            ctx.R0 = Loads.Word(ctx.R0, 834679232u);
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 += 192;
            ctx.R0 = 5u;
            Memory.Write32(ctx.R1, ctx.R0);
            // Adding zero copies R7 into R0 as the argument while setting all four flags as an add
            // would.
            uint r17_1 = ctx.R7;
            uint r18_1 = 0u;
            uint r19 = r17_1 + r18_1;
            ctx.N = (int)r19 < 0;
            ctx.Z = r19 == 0;
            ctx.C = r19 < r17_1;
            ctx.V = (int)((r17_1 ^ r19) & (r18_1 ^ r19)) < 0;
            ctx.R0 = r19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134407189u;
            Funcs.IsMailinJobSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407188u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z means the returned
            // byte was zero.
            ctx.R0 = ctx.R0 << 24;
            uint r16_1 = ctx.R0;
            uint r17_2 = 0u;
            uint r18_2 = r16_1 - r17_2;
            ctx.N = (int)r18_2 < 0;
            ctx.Z = r18_2 == 0;
            ctx.C = r16_1 >= r17_2;
            ctx.V = (int)((r16_1 ^ r17_2) & (r16_1 ^ r18_2)) < 0;
            // A nonzero result from IsMailinJobSlot goes straight to the store of −1 below. A zero
            // result first asks GetNumAcceptedJobs.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407199u;
                Funcs.GetNumAcceptedJobs(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407198u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r16_2 = ctx.R0;
                uint r17_3 = 7u;
                uint r18_3 = r16_2 - r17_3;
                ctx.N = (int)r18_3 < 0;
                ctx.Z = r18_3 == 0;
                ctx.V = (int)((r16_2 ^ r17_3) & (r16_2 ^ r18_3)) < 0;
                // Z or N≠V is the signed less-or-equal test. A job count of 7 or fewer jumps to L0
                // and keeps entry 0's value of 5; for example, 8 falls through and overwrites it.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // Stores 0xFFFFFFFF (0 − 1) into entry 0's value word. The matching loop below skips
            // entries that hold this value.
            ctx.R0 = Loads.Word(ctx.R4, 553722113u);
            ctx.R0 += 192;
            ctx.R1 = 1u;
            ctx.R1 = 0u - ctx.R1;
            Memory.Write32(ctx.R0, ctx.R1);
            L0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 3, 3, 2);
            // Raises the count to 1 and writes entry 1 at 188 + 1·8 and 192 + 1·8 with value 8,
            // then raises the count to 2. On this path, entries 0 and 1 are therefore (word, 5 or
            // −1) and (word, 8).
            ctx.R5 += 1u;
            ctx.R4 = 33796868u;
            ctx.R2 = Loads.Word(ctx.R4, 470817808u);
            ctx.R3 = ctx.R5 << 3;
            ctx.R0 = ctx.R2;
            ctx.R0 += 188;
            ctx.R0 += ctx.R3;
            ctx.R1 = 135088496u;
            ctx.R1 = Loads.Word(ctx.R1, 851456704u);
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 += 192;
            ctx.R2 += ctx.R3;
            ctx.R0 = 8u;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R5 += 1u;
            L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 2, 3, 0, 1);
            ctx.R12 = ctx.R4;
            ctx.R0 = ctx.R12;
            ctx.R4 = Loads.Word(ctx.R0, 471866400u);
            // Writes the terminator entry at index R5 (2 on both paths, so offsets 204/208) as
            // first word 0 and value 1.
            ctx.R2 = ctx.R5 << 3;
            ctx.R0 = ctx.R4;
            ctx.R0 += 188;
            ctx.R0 += ctx.R2;
            ctx.R1 = 0u;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 += 192;
            // R2 points at the value word of the terminator while R1 keeps base+192, the value
            // word of entry 0, which the loop starts from.
            ctx.R2 = ctx.R1 + ctx.R2;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R3 = 0u;
            uint r16_3 = ctx.R3;
            uint r17_4 = ctx.R5;
            uint r18_4 = r16_3 - r17_4;
            ctx.N = (int)r18_4 < 0;
            ctx.V = (int)((r16_3 ^ r17_4) & (r16_3 ^ r18_4)) < 0;
            // N==V means 0 ≥ R5 as signed numbers, which would skip the scan. With R5 at 2 the
            // loop runs over entries 0 and 1, and the terminator is not checked.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = 1u;
                // R6 holds −1 so each entry's value can be compared with the marker written
                // earlier.
                ctx.R6 = 0u - ctx.R6;
                ctx.R2 = ctx.R1;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The loop checks for due events on every pass, just as the entry of the
                    // routine does.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Word(ctx.R2, 3489845250u);
                    // Entries whose value is −1 are skipped without comparing them to the
                    // selection.
                    uint r16_4 = ctx.R1 - ctx.R6;
                    ctx.Z = r16_4 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Compares the entry's value with the word at offset 104 of the structure.
                        // A match jumps to L3, which leaves the selection as it is and returns.
                        ctx.R0 = Loads.Word(ctx.R4 + 104, 3491024916u);
                        uint r17_5 = ctx.R1;
                        uint r18_5 = ctx.R0;
                        uint r19_1 = r17_5 - r18_5;
                        ctx.N = (int)r19_1 < 0;
                        ctx.Z = r19_1 == 0;
                        ctx.C = r17_5 >= r18_5;
                        ctx.V = (int)((r17_5 ^ r18_5) & (r17_5 ^ r19_1)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Moves to the next 8-byte entry and stops once the index reaches the count
                    // (N==V, signed R3 ≥ R5).
                    ctx.R2 += 8;
                    ctx.R3 += 1u;
                    uint r16_5 = ctx.R3;
                    uint r17_6 = ctx.R5;
                    uint r18_6 = r16_5 - r17_6;
                    ctx.N = (int)r18_6 < 0;
                    ctx.V = (int)((r16_5 ^ r17_6) & (r16_5 ^ r18_6)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // No entry matched, so a default is chosen from the slot-info byte read at the start.
            // A byte of 1 gives 7 and any other value gives 8; both numbers are among the values
            // written above on the matching path.
            ctx.R0 = Memory.Read8(ctx.R7, 3507081481u);
            uint r16_6 = ctx.R0;
            uint r17_7 = 1u;
            uint r18_7 = r16_6 - r17_7;
            ctx.Z = r18_7 == 0;
            ctx.C = r16_6 >= r17_7;
            ctx.V = (int)((r16_6 ^ r17_7) & (r16_6 ^ r18_7)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R0, 3758678024u);
                ctx.R0 = 7u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = ctx.R12;
            ctx.R1 = Loads.Word(ctx.R0, 1720215176u);
            ctx.R0 = 8u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Stores the default as the new selection at offset 104, using the structure pointer
            // loaded again through R12.
            Memory.Write32(ctx.R1 + 104, ctx.R0);
            L3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R7 from the frame and moves R13 up by 16, then pops the saved R14 into R0
            // and moves up by 4 more, which restores the stack to its value on entry.
            uint r13_1 = ctx.R13;
            uint r0_1 = r13_1;
            ctx.R4 = Memory.Read32(r0_1 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(r0_1 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(r0_1 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(r0_1 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_1, 4);
            ctx.R13 = r13_1 + 16;
            uint r13_2 = ctx.R13;
            uint r0_2 = r13_2;
            ctx.R0 = Memory.Read32(r0_2 + 0, 0u);
            ctx.R13 = r13_2 + 4;
            uint r0_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_3, (r0_3 & 1) != 0);
            // If the popped value equals funcEnd, the routine just returns to its C# caller.
            // Otherwise it jumps indirectly, unless the target lies inside this routine.
            if ((r0_3 & 0xFFFFFFFE) != funcEnd)
            {
                // The unsigned subtraction wraps for targets below the routine start, so this
                // single comparison tests start ≤ target < start + 244.
                if ((r0_3 & 0xFFFFFFFE) - 134407098u < 244u)
                {
                    throw Recomp.JumpError("CreateMailActionMenu", 134407340u, r0_3);
                }
                Recomp.IndirectJump(ctx, r0_3);
            }
        }


        public static void HandleMailboxMenu(RecompContext ctx)
        {
            // Same return bookkeeping as CreateMailActionMenu. The unsigned range test at the end
            // uses this routine's own start and a 196-byte length.
            uint funcEnd = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4 and R14 (8 bytes), then reserves one more word below them and zeroes it.
            // This local at [R13] receives the choice that is read later.
            uint r1 = r13 - 8;
            Memory.Write32(r1 + 0, ctx.R4);
            Memory.Write32(r1 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r1, 2);
            ctx.R13 = r13 - 8;
            ctx.R13 -= 4;
            ctx.R0 = 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R4 = 33796868u;
            // The argument is the structure pointer plus 108. Only the low byte of sub_8012FD8's
            // result is tested below.
            ctx.R0 = Loads.Word(ctx.R4, 4158978020u);
            uint r16 = ctx.R0;
            uint r17 = 108u;
            uint r18 = r16 + r17;
            ctx.N = (int)r18 < 0;
            ctx.Z = r18 == 0;
            ctx.C = r18 < r16;
            ctx.V = (int)((r16 ^ r18) & (r17 ^ r18)) < 0;
            ctx.R0 = r18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134407363u;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407362u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint r16_1 = ctx.R0;
            ctx.Z = r16_1 == 0;
            // A nonzero low byte skips reading a new choice, so the local stays 0, and the
            // dispatch below then does nothing.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint r16_2 = ctx.R0;
                uint r17_1 = 108u;
                uint r18_1 = r16_2 + r17_1;
                ctx.N = (int)r18_1 < 0;
                ctx.Z = r18_1 == 0;
                ctx.C = r18_1 < r16_2;
                ctx.V = (int)((r16_2 ^ r18_1) & (r17_1 ^ r18_1)) < 0;
                ctx.R0 = r18_1;
                // Passes the address of the local in R1 so sub_8013114 can store a value into it.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407379u;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407378u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Any value other than 1 is also copied to offset 100 of the structure; a value of
                // 1 is left out of that store.
                ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                uint r17_2 = ctx.R1 - 1u;
                ctx.Z = r17_2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 100, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The local minus 1 indexes the jump table.
            ctx.R0 = Loads.Word(ctx.R13, 671557639u);
            ctx.R0 = ctx.R0 - 1u;
            uint r16_3 = ctx.R0;
            uint r17_3 = 7u;
            uint r18_2 = r16_3 - r17_3;
            ctx.N = (int)r18_2 < 0;
            ctx.Z = r18_2 == 0;
            ctx.C = r16_3 >= r17_3;
            ctx.V = (int)((r16_3 ^ r17_3) & (r16_3 ^ r18_2)) < 0;
            // C and not Z is the unsigned higher-than test. It skips the dispatch for any value
            // outside 1–8; for example, 0 becomes 0xFFFFFFFF and 9 becomes 8, and both skip.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table word is 4 bytes. For a local of 3, the index is (3 − 1) << 2 = 8, so
                // the third word is loaded.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134407416u;
                uint r17_3_1 = ctx.R0;
                uint r18_2_1 = ctx.R1;
                uint r19 = r17_3_1 + r18_2_1;
                ctx.N = (int)r19 < 0;
                ctx.Z = r19 == 0;
                ctx.C = r19 < r17_3_1;
                ctx.V = (int)((r17_3_1 ^ r19) & (r18_2_1 ^ r19)) < 0;
                ctx.R0 = r19;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint r16_4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded target has bit 0 cleared and is then matched against six known
                // addresses, so several of the eight slots may share a case.
                uint r17_4 = r16_4 & 0xFFFFFFFE;
                // The targets are split at the middle address into two switches. A target that
                // matches neither falls out of both and throws SwitchError with the raw loaded
                // word.
                if (r17_4 <= 134407484u)
                {
                    switch (r17_4)
                    {
                        case 134407448u:
                            goto L3;
                        case 134407466u:
                            goto L4;
                        case 134407484u:
                            goto L5;
                    }
                }
                else
                {
                    switch (r17_4)
                    {
                        case 134407520u:
                            goto L6;
                        case 134407528u:
                            goto L7;
                        case 134407534u:
                            goto L10;
                    }
                }
                throw Recomp.SwitchError("HandleMailboxMenu", 134407404u, r16_4);
                // When HasNoMailinMailbox returns a nonzero low byte, control goes to L9;
                // otherwise SetMailboxState is called with 4.
                L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407453u;
                Funcs.HasNoMailinMailbox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407452u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r16_3_1 = ctx.R0;
                uint r17_3_2 = 0u;
                uint r18_2_2 = r16_3_1 - r17_3_2;
                ctx.Z = r18_2_2 == 0;
                ctx.C = r16_3_1 >= r17_3_2;
                ctx.V = (int)((r16_3_1 ^ r17_3_2) & (r16_3_1 ^ r18_2_2)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407465u;
                Funcs.SetMailboxState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407464u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
                // Same pattern with HasNoAcceptedJobs: a nonzero low byte goes to L9, and
                // otherwise SetMailboxState is called with 8.
                L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407471u;
                Funcs.HasNoAcceptedJobs(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407470u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r16_4_1 = ctx.R0;
                uint r17_4_1 = 0u;
                uint r18_3 = r16_4_1 - r17_4_1;
                ctx.Z = r18_3 == 0;
                ctx.C = r16_4_1 >= r17_4_1;
                ctx.V = (int)((r16_4_1 ^ r17_4_1) & (r16_4_1 ^ r18_3)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 8u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407483u;
                Funcs.SetMailboxState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407482u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
                // Same pattern with HasNoPKMNNews and state 9. Here the nonzero branch reaches L9
                // by falling through instead of by a jump.
                L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407489u;
                Funcs.HasNoPKMNNews(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407488u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint r16_5 = ctx.R0;
                uint r17_5 = 0u;
                uint r18_4 = r16_5 - r17_5;
                ctx.Z = r18_4 == 0;
                ctx.C = r16_5 >= r17_5;
                ctx.V = (int)((r16_5 ^ r17_5) & (r16_5 ^ r18_4)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 9u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134407501u;
                    Funcs.SetMailboxState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407500u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                // L9 is the shared fallback of the three checks above. It calls sub_8012EA4 with
                // the structure pointer plus 108 and R1 set to 1.
                L9:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33796868u;
                ctx.R0 = Loads.Word(ctx.R0, 553722113u);
                uint r16_6 = ctx.R0;
                uint r17_6 = 108u;
                uint r18_5 = r16_6 + r17_6;
                ctx.C = r18_5 < r16_6;
                ctx.V = (int)((r16_6 ^ r18_5) & (r17_6 ^ r18_5)) < 0;
                ctx.R0 = r18_5;
                uint r17_7 = 1u;
                ctx.N = (int)r17_7 < 0;
                ctx.Z = r17_7 == 0;
                ctx.R1 = r17_7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407515u;
                Funcs.sub_8012EA4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407514u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
                // These table targets set the mailbox state to a fixed value without any check: 2
                // here and 3 at L7. The remaining table target goes straight to L10 and does
                // nothing.
                L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407527u;
                Funcs.SetMailboxState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407526u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
                L7:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134407535u;
                Funcs.SetMailboxState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134407534u))
                {
                    return;
                }
            }
            L10:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the choice local first, then pops R4 and the saved R14 one word at a time,
            // so R13 ends 12 bytes higher, back at its value on entry.
            ctx.R13 += 4u;
            uint r13_1 = ctx.R13;
            uint r0_1 = r13_1;
            ctx.R4 = Memory.Read32(r0_1 + 0, 1191200512u);
            ctx.R13 = r13_1 + 4;
            uint r13_2 = ctx.R13;
            uint r0_2 = r13_2;
            ctx.R0 = Memory.Read32(r0_2 + 0, 0u);
            ctx.R13 = r13_2 + 4;
            uint r0_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_3, (r0_3 & 1) != 0);
            if ((r0_3 & 0xFFFFFFFE) != funcEnd)
            {
                // Same wrap-around range test as in CreateMailActionMenu, here covering this
                // routine's 196 bytes, so a return target inside the routine throws JumpError.
                if ((r0_3 & 0xFFFFFFFE) - 134407346u < 196u)
                {
                    throw Recomp.JumpError("HandleMailboxMenu", 134407540u, r0_3);
                }
                Recomp.IndirectJump(ctx, r0_3);
            }
        }
    }
}
