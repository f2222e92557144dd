/*
 * Runs an interactive summary screen directly on the CPU state held in ctx. It first builds a
 * zero-terminated list of page codes and a 96-byte window block on the stack. Each pass of the
 * outer loop redraws the page at the current index through DungeonShowWindows,
 * SetMonSummaryInfoFromEntity and ShowPokemonSummaryWindow. It then enters a per-frame loop that
 * reads touch arrows and two input halfwords to switch pages, scroll or move the cursor in the
 * list shown on pages 1 and 4, or open a status window, an IQ description or a small sub-menu that
 * can call ToggleIQSkill. R7 (menu record), R9 (list buffer), R8 (cursor row to restore), R10
 * (exit flag) and stack slots 272 to 300 carry the state between passes. After the loop it calls
 * sub_803EAF0 and LoadIQSkills, restores R4 to R10 and jumps to the saved return value.
 */
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Arguments arrive in ctx. R0 points to a record whose byte at offset 4 picks a slot
            /// in a pointer table. The low byte of R1 chooses the single page with code 4 when the
            /// entity check below does not force code 1. R4 to R10 and the stack pointer are
            /// restored before the final jump.
            /// </summary>
            public static void ShowDungeonSummaryOrIQMenu(RecompContext ctx)
            {
                {
                    // Keeps the caller's return address with bit 0 cleared. The epilogue compares
                    // the popped return value against it to choose between a plain return and
                    // IndirectJump.
                    var temp_r14 = ctx.R14 & 0xFFFFFFFE;
                    // Charges the prologue's fetch cost and services any scheduler event that is
                    // due before the stack is touched.
                    Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    var temp_r13 = ctx.R13;
                    // Pushes R4 to R7 and R14 as a 20-byte block, lowest register at the lowest
                    // address. The epilogue pops them in the same layout after the high registers.
                    ctx.R13 = temp_r13 - 20;
                    Memory.Write32(ctx.R13 + 0, ctx.R4);
                    Memory.Write32(ctx.R13 + 4, ctx.R5);
                    Memory.Write32(ctx.R13 + 8, ctx.R6);
                    Memory.Write32(ctx.R13 + 12, ctx.R7);
                    Memory.Write32(ctx.R13 + 16, ctx.R14);
                    // The cycle count is reduced by SequentialSaving for the five consecutive
                    // words just written, so a block push is not charged as five separate stores.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
                    ctx.R13 = temp_r13 - 20;
                    // R8 to R10 are saved by copying them into R5 to R7 and pushing those three
                    // words as a second 12-byte block. The epilogue reverses this by popping into
                    // R3 to R5 and moving them back, so the order of the two blocks must stay
                    // matched.
                    ctx.R7 = ctx.R10;
                    ctx.R6 = ctx.R9;
                    ctx.R5 = ctx.R8;
                    var temp_r13_1 = ctx.R13;
                    ctx.R13 = temp_r13_1 - 12;
                    Memory.Write32(ctx.R13 + 0, ctx.R5);
                    Memory.Write32(ctx.R13 + 4, ctx.R6);
                    Memory.Write32(ctx.R13 + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
                    ctx.R13 = temp_r13_1 - 12;
                    // Reserves the 304-byte frame. SP+0 holds a stacked fifth argument,
                    // SP+4..SP+24 hold six page-code words, and SP+28 holds the block passed to
                    // SetMonSummaryInfoFromEntity. SP+128 is the list buffer and SP+176 the window
                    // block. SP+272 is the entity pointer, SP+276 the page index and SP+280 the
                    // page count. SP+284 holds a pointer taken from the entity, SP+288 and SP+292
                    // are list-mode flags, SP+296 is the extra-frame flag and SP+300 holds the
                    // SP+28 address.
                    ctx.R13 = ctx.R13 - 304;
                    // R5 keeps the incoming record pointer; only its byte at offset 4 is read,
                    // further down, to pick the table slot.
                    ctx.R5 = ctx.R0;
                    // Shifting left then right by 24 keeps only the low byte of R1, zero-extended:
                    // 0x1234 becomes 0x34. A nonzero byte later selects the single-page layout
                    // with code 4.
                    ctx.R1 = ctx.R1 << 24;
                    ctx.R6 = ctx.R1 >> 24;
                    // R4 points at the 96-byte window block at SP+176. It stays there so the field
                    // writes after memset can use R4-relative offsets.
                    ctx.R4 = ctx.R13 + 176;
                    {
                        // Copies R4 into R0 as memset's destination argument; the carry and
                        // overflow updates come from this add of zero.
                        var temp = ctx.R4;
                        var result = temp + 0;
                        ctx.C = result < temp;
                        ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    ctx.R1 = 0;
                    {
                        // With R0 = SP+176, R1 = 0 and R2 = 96, memset clears the whole window
                        // block, so every field not written below starts at zero.
                        uint num = 96;
                        ctx.N = (int)num < 0;
                        ctx.Z = num == 0;
                        ctx.R2 = num;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each call stores its resume address in R14 with bit 0 set, and TryResumeAt
                    // after the call takes the same address with bit 0 clear. If unwinding is in
                    // progress and resuming here fails, the method returns at once without undoing
                    // its stack frame.
                    ctx.R14 = 0x8061A57;
                    memset(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8061A56))
                        return;
                    // Fills the cleared window block: a word 6 at +4, halfwords 2, 2, 18, 14, 18
                    // and 2 at +8 through +18, and an address word at +20. The word 3 goes at +28,
                    // +52 and +76, which are 24 bytes apart.
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 9, 10, 12, 4);
                    ctx.R0 = 6;
                    Memory.Write32(ctx.R4 + 4, ctx.R0);
                    ctx.R1 = 2;
                    Memory.Write16(ctx.R4 + 8, (ushort)ctx.R1);
                    Memory.Write16(ctx.R4 + 10, (ushort)ctx.R1);
                    ctx.R2 = 18;
                    Memory.Write16(ctx.R4 + 12, (ushort)ctx.R2);
                    ctx.R0 = 14;
                    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);
                    Memory.Write16(ctx.R4 + 16, (ushort)ctx.R2);
                    Memory.Write16(ctx.R4 + 18, (ushort)ctx.R1);
                    // 33747568 is also the area whose first four bytes are rewritten at the top of
                    // every redraw with page count, page index, 10 and 0. The block therefore
                    // points at data that changes per page.
                    ctx.R0 = 33747568;
                    Memory.Write32(ctx.R4 + 20, ctx.R0);
                    ctx.R0 = 3;
                    Memory.Write32(ctx.R4 + 28, ctx.R0);
                    Memory.Write32(ctx.R4 + 52, ctx.R0);
                    Memory.Write32(ctx.R4 + 76, ctx.R0);
                    // The page index at SP+276 starts at 0. R8, the cursor row restored after each
                    // rebuild, also starts at 0.
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13 + 276, ctx.R0);
                    ctx.R8 = ctx.R0;
                    // Reads the word at 33797144, adds 79228 and four times the byte at R5+4, and
                    // loads the word there. The result is a pointer table indexed by that byte:
                    // for byte 3 the slot is base + 79228 + 12.
                    ctx.R0 = 33797144;
                    ctx.R1 = Word(ctx.R0, 8388736u);
                    ctx.R0 = Memory.Read8(ctx.R5 + 4, 1242122761u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = 79228;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = Word(ctx.R1, 1862823688u);
                    // The loaded pointer, kept at SP+272, is later passed to
                    // SetMonSummaryInfoFromEntity, CheckVariousStatuses2 and LoadIQSkills.
                    Memory.Write32(ctx.R13 + 272, ctx.R1);
                    // Follows the word at offset 112 of that record and keeps it at SP+284.
                    // ToggleIQSkill later receives this pointer plus 140.
                    ctx.R0 = Word(ctx.R1 + 112, 809513024u);
                    Memory.Write32(ctx.R13 + 284, ctx.R0);
                    // Reads the byte at offset 64 of the record just loaded. A value of 74 or 71
                    // sets R0 = 1 and anything else sets R0 = 0, which decides whether only page
                    // code 1 is offered.
                    ctx.R0 = ctx.R0 + 64;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
                    {
                        var result = ctx.R0 - 74;
                        ctx.Z = result == 0;
                    }
                    // A match with 74 falls through to the shared R0 = 1 path. Otherwise a second
                    // compare against 71 decides, and any other value branches to L0.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var result = ctx.R0 - 71;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Both matching values arrive here and skip L0, which is taken only when the
                    // byte is neither 74 nor 71.
                    ctx.R0 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                    L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Three layouts follow, each a list of six words at SP+4 with its count at
                    // SP+280. A flagged entity gives {1,0,0,0,0,0} with count 1, a nonzero R6
                    // gives {4,0,0,0,0,0} with count 1, and otherwise {2,1,3,5,0,0} with count 4.
                    // A zero word ends the list, which the page-switching code relies on.
                    ctx.R1 = ctx.R0;
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Single-page layout with code 1: five zero words follow it so the wrap
                        // logic finds the end marker at slot 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 3, 3, 4, 0);
                        ctx.R0 = 1;
                        Memory.Write32(ctx.R13 + 4, ctx.R0);
                        ctx.R0 = 0;
                        Memory.Write32(ctx.R13 + 8, ctx.R0);
                        Memory.Write32(ctx.R13 + 12, ctx.R0);
                        Memory.Write32(ctx.R13 + 16, ctx.R0);
                        Memory.Write32(ctx.R13 + 20, ctx.R0);
                        Memory.Write32(ctx.R13 + 24, ctx.R0);
                        ctx.R1 = 1;
                        Memory.Write32(ctx.R13 + 280, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Reached only when the flag result was zero, so R1 is zero and is used below
                    // to clear the remaining slots.
                    ctx.Z = ctx.R6 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Single-page layout with code 4, chosen by a nonzero low byte of the
                        // incoming R1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 5, 0);
                        ctx.R0 = 4;
                        Memory.Write32(ctx.R13 + 4, ctx.R0);
                        Memory.Write32(ctx.R13 + 8, ctx.R1);
                        Memory.Write32(ctx.R13 + 12, ctx.R1);
                        Memory.Write32(ctx.R13 + 16, ctx.R1);
                        Memory.Write32(ctx.R13 + 20, ctx.R1);
                        Memory.Write32(ctx.R13 + 24, ctx.R1);
                        ctx.R2 = 1;
                        Memory.Write32(ctx.R13 + 280, ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    // Reached only when R6 is zero, so the two stores from R6 write zeros into
                    // slots 4 and 5, which end the list after four codes.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 5, 4, 2, 0);
                    ctx.R0 = 2;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    ctx.R0 = 3;
                    Memory.Write32(ctx.R13 + 12, ctx.R0);
                    ctx.R0 = 5;
                    Memory.Write32(ctx.R13 + 16, ctx.R0);
                    Memory.Write32(ctx.R13 + 20, ctx.R6);
                    Memory.Write32(ctx.R13 + 24, ctx.R6);
                    ctx.R0 = 4;
                    Memory.Write32(ctx.R13 + 280, ctx.R0);
                    L2:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);
                    ctx.R2 = ctx.R13 + 92;
                    ctx.R0 = 0;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = ctx.R1 + 114;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R3 = 33746448;
                    Memory.Write16(ctx.R3 + 24, (ushort)ctx.R0);
                    // SP+114 minus 86 gives SP+28; that block address is saved at SP+300 for the
                    // per-redraw calls.
                    ctx.R1 = ctx.R1 - 86;
                    Memory.Write32(ctx.R13 + 300, ctx.R1);
                    // R9 keeps SP+128, the list buffer. Page 4 reads it as bytes from SP+128 and
                    // page 1 reads it as words from SP+140. Its byte at +8 and word at +44
                    // (SP+172) are the ninth entries in those two views and decide whether a
                    // further row exists.
                    ctx.R2 = ctx.R13 + 128;
                    ctx.R9 = ctx.R2;
                    {
                        // R7 keeps the menu record at 33746448 for the whole loop. Its halfword at
                        // +24 is the cursor row, +26 the row count, and its bytes at +41 to +44
                        // act as alternate confirm, cancel, next-page and previous-page inputs.
                        var temp = ctx.R3;
                        var result = temp + 0;
                        ctx.C = result < temp;
                        ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                        ctx.R7 = result;
                    }
                    // Each pass rebuilds the current page from the start. The loop ends only when
                    // R10 is nonzero at the bottom, which happens after L34 (confirm with no list)
                    // or the cancel at L35.
                    do
                    {
                        // The scheduler is checked at the top of each pass so pending events are
                        // handled between redraws.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 7, 7, 4, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // Per-redraw state: R10 = 0 keeps the loop running and SP+288 and SP+292
                        // are cleared because no list exists yet. SP+296 = 1 asks for one extra
                        // frame at L37 unless a window path clears it.
                        ctx.R0 = 0;
                        ctx.R10 = ctx.R0;
                        ctx.R1 = 0;
                        Memory.Write32(ctx.R13 + 288, ctx.R1);
                        ctx.R2 = 0;
                        Memory.Write32(ctx.R13 + 292, ctx.R2);
                        ctx.R0 = 1;
                        Memory.Write32(ctx.R13 + 296, ctx.R0);
                        // R4 = 33715056 is read further on as two signed halfwords that set the
                        // cursor origin.
                        ctx.R4 = 33715056;
                        ctx.R1 = 33747568;
                        // Writes four bytes at 33747568: page count, page index, 10 and 0. Only
                        // the low byte of each value is stored, so count and index are assumed to
                        // stay below 256.
                        ctx.R2 = ctx.R13 + 280;
                        ctx.R2 = Memory.Read8(ctx.R2, 2823137349u);
                        Memory.Write8(ctx.R1 + 0, (byte)ctx.R2);
                        ctx.R0 = ctx.R13 + 276;
                        ctx.R0 = Memory.Read8(ctx.R0, 537534474u);
                        Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                        ctx.R0 = 10;
                        Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                        ctx.R2 = ctx.R10;
                        Memory.Write8(ctx.R1 + 3, (byte)ctx.R2);
                        // DungeonShowWindows receives R0 = window block and R1 = 1.
                        ctx.R0 = ctx.R13 + 176;
                        {
                            uint num = 1;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061B49;
                        DungeonShowWindows(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061B48))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        // SetMonSummaryInfoFromEntity receives R0 = the SP+28 block and R1 = the
                        // entity pointer from SP+272.
                        ctx.R0 = Word(ctx.R13 + 300, 4027052039u);
                        ctx.R1 = Word(ctx.R13 + 272, 4269473402u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061B51;
                        SetMonSummaryInfoFromEntity(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061B50))
                            return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 2);
                        // R5 becomes SP + 4 + index * 4, the address of the current page code;
                        // index 2 gives SP+12. The address, not the value, is kept so the code can
                        // be reloaded after ShowPokemonSummaryWindow returns.
                        ctx.R1 = Word(ctx.R13 + 276, 1181566573u);
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R5 = ctx.R13;
                        ctx.R5 = ctx.R5 + ctx.R0;
                        {
                            var temp = ctx.R5;
                            var result = temp + 4;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (4u ^ result)) < 0;
                            ctx.R5 = result;
                        }
                        // ShowPokemonSummaryWindow gets R0 = page code, R1 = page index, R2 = the
                        // SP+28 block and R3 = the SP+128 list buffer. It also gets a fifth
                        // argument of 0, stored at SP+0 because only four register arguments
                        // exist.
                        ctx.R0 = Word(ctx.R5, 2449510912u);
                        ctx.R2 = ctx.R10;
                        Memory.Write32(ctx.R13 + 0, ctx.R2);
                        ctx.R2 = Word(ctx.R13 + 300, 4029542445u);
                        ctx.R3 = ctx.R13 + 128;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061B69;
                        Funcs.ShowPokemonSummaryWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061B68))
                            return;
                        // Stores the page index at +30 and the page count at +32 of the menu
                        // record, both as halfwords.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 9, 3, 4);
                        ctx.R0 = ctx.R13 + 276;
                        ctx.R0 = Halfword(ctx.R0, 2839980358u);
                        Memory.Write16(ctx.R7 + 30, (ushort)ctx.R0);
                        ctx.R1 = ctx.R13 + 280;
                        ctx.R1 = Halfword(ctx.R1, 570434048u);
                        Memory.Write16(ctx.R7 + 32, (ushort)ctx.R1);
                        ctx.R2 = 0;
                        // Cursor origin from the halfwords at 33715056: x = (h0 + 15) * 8 and y =
                        // (h1 + 1) * 8 - 2. With h0 = 2 and h1 = 3 this gives 136 and 30.
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 12583104u);
                        ctx.R0 = ctx.R0 + 15;
                        ctx.R0 = ctx.R0 << 3;
                        Memory.Write16(ctx.R7 + 12, (ushort)ctx.R0);
                        ctx.R1 = 2;
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 12583104u);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R0 = ctx.R0 - 2;
                        Memory.Write16(ctx.R7 + 14, (ushort)ctx.R0);
                        // R10 is zero at this point, so these stores clear +20, +4 and the word at
                        // +0, while +6 gets 16.
                        ctx.R2 = ctx.R10;
                        Memory.Write16(ctx.R7 + 20, (ushort)ctx.R2);
                        Memory.Write16(ctx.R7 + 4, (ushort)ctx.R2);
                        ctx.R0 = 16;
                        Memory.Write16(ctx.R7 + 6, (ushort)ctx.R0);
                        ctx.R0 = ctx.R10;
                        Memory.Write32(ctx.R7 + 0, ctx.R0);
                        // ResetTouchScreenMenuInput receives R7 + 40, an area inside the menu
                        // record.
                        ctx.R0 = ctx.R7;
                        {
                            var temp = ctx.R0;
                            var result = temp + 40;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (40u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061BA1;
                        Funcs.ResetTouchScreenMenuInput(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061BA0))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 3, 0);
                        // Clears cursor row (+24), row count (+26) and +28, so a page without a
                        // list starts with no cursor data.
                        ctx.R1 = ctx.R10;
                        Memory.Write16(ctx.R7 + 24, (ushort)ctx.R1);
                        Memory.Write16(ctx.R7 + 26, (ushort)ctx.R1);
                        Memory.Write16(ctx.R7 + 28, (ushort)ctx.R1);
                        // Reloads the current page code through R5. Code 1 takes the word-list
                        // setup; any other code branches to L8.
                        ctx.R5 = Word(ctx.R5, 3509637424u);
                        {
                            var result = ctx.R5 - 1;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L8;
                        }
                        // Counts leading nonzero words starting at SP+140, with R2 as the count
                        // and R1 walking the array. Words {a,b,c,0,...} give a count of 3.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        ctx.R1 = ctx.R13 + 140;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                        L3:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // Scans can take several iterations, so the scheduler is checked inside
                        // the loop.
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R2 = ctx.R2 + 1;
                        {
                            var temp = ctx.R2;
                            var result = temp - 7;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((temp ^ 7u) & (temp ^ result)) < 0;
                        }
                        // This is a signed greater-than test, so the scan stops once R2 reaches 8.
                        // At most eight rows are counted even if more words are nonzero.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L5;
                        }
                        L4:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // L4 tests the word at R1; a zero word ends the count with R2 at its
                        // index.
                        ctx.R0 = Word(ctx.R1, 3522744824u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                        L5:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var temp = ctx.R2;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        // An empty word list skips the cursor setup and goes to L10, which still
                        // writes R8 into the cursor halfword.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L10;
                        }
                        // Marks word-list mode in SP+292 and stores the count as the row count at
                        // +26.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                        ctx.R0 = 1;
                        Memory.Write32(ctx.R13 + 292, ctx.R0);
                        Memory.Write16(ctx.R7 + 26, (ushort)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                        L6:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R0 = 24;
                        ctx.R2 = SignedHalfword(ctx.R7 + ctx.R0, 2820909091u);
                        ctx.R1 = ctx.R2 << 2;
                        ctx.R0 = ctx.R13 + 140;
                        {
                            var temp = ctx.R0;
                            var addend = ctx.R1;
                            var result = temp + addend;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (addend ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        ctx.R4 = Word(ctx.R0, 4028821538u);
                        ctx.R8 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061BED;
                        // Plays the start-button sound, then ShowStatusInfoWindow receives the
                        // selected word.
                        Funcs.PlayDungeonStartButtonSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061BEC))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var temp = ctx.R4;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061BF3;
                        Funcs.ShowStatusInfoWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061BF2))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // Clears SP+296 so no extra frame is run. R1 = 0 flows into R10 at L36, so
                        // the page is rebuilt and the loop does not end.
                        ctx.R1 = 0;
                        Memory.Write32(ctx.R13 + 296, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L36;
                        L7:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R2 = 24;
                        ctx.R0 = SignedHalfword(ctx.R7 + ctx.R2, 403773457u);
                        ctx.R2 = ctx.R9;
                        {
                            var temp = ctx.R2;
                            var addend = ctx.R0;
                            var result = temp + addend;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (addend ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        ctx.R4 = Memory.Read8(ctx.R1, 4028821538u);
                        ctx.R8 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061C09;
                        Funcs.PlayDungeonStartButtonSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061C08))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var temp = ctx.R4;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061C0F;
                        Funcs.ShowIqDescriptionWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061C0E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L26;
                        L8:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var temp = ctx.R5;
                            var result = temp - 4;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 4;
                            ctx.V = (int)((temp ^ 4u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L11;
                        }
                        // Counts leading nonzero bytes at SP+128, at most eight, and R1 ends at
                        // the first zero byte or at 8. Bytes {5,9,0} give 2: R1 steps to 1 and 2
                        // and stops on the zero.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = 0;
                        ctx.R2 = ctx.R13 + 128;
                        ctx.R0 = Memory.Read8(ctx.R2, 3490172935u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = ctx.R9;
                            while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                ctx.R1 = ctx.R1 + 1;
                                {
                                    var temp = ctx.R1;
                                    var result = temp - 7;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((temp ^ 7u) & (temp ^ result)) < 0;
                                }
                                // The scan stops at 8 before reading byte 8; that byte is checked
                                // separately when deciding whether to show the down arrow.
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = ctx.R2 + ctx.R1;
                                ctx.R0 = Memory.Read8(ctx.R0, 3522744824u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var temp = ctx.R1;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        // A zero count skips to L10 without setting the list flag or the row
                        // count.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L10;
                        }
                        // Marks byte-list mode in SP+288 and stores the count at +26 of the menu
                        // record.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                        ctx.R0 = 1;
                        Memory.Write32(ctx.R13 + 288, ctx.R0);
                        Memory.Write16(ctx.R7 + 26, (ushort)ctx.R1);
                        L9:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = 8;
                        Memory.Write16(ctx.R7 + 28, (ushort)ctx.R0);
                        {
                            var temp = ctx.R7;
                            var result = temp + 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061C45;
                        Funcs.sub_80137B0(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061C44))
                            return;
                        L10:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R1 = ctx.R8;
                        Memory.Write16(ctx.R7 + 24, (ushort)ctx.R1);
                        L11:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // Draws the cursor of the menu record every frame, including on pages
                        // without a list.
                        ctx.R0 = 33746448;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061C4F;
                        Funcs.AddMenuCursorSprite(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061C4E))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        // GetTouchScreenArrowPress receives R0 = 0 and R1 = 135293836, and its
                        // result stays in R4 for the scroll checks. R5 and R6 become this frame's
                        // down-arrow and up-arrow flags.
                        ctx.R1 = 135293836;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061C57;
                        Funcs.GetTouchScreenArrowPress(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061C56))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R4 = ctx.R0;
                        ctx.R5 = 0;
                        ctx.R6 = 0;
                        // In byte-list mode, a nonzero ninth byte at +8 of the buffer shows the
                        // down arrow and sets R5. A nonzero scroll offset at SP+92 shows the up
                        // arrow and sets R6.
                        ctx.R2 = Word(ctx.R13 + 288, 3490631694u);
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R9;
                            ctx.R0 = Memory.Read8(ctx.R1 + 8, 3489845250u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    // Only R5 is set to 1 here; R0 still holds the byte just read
                                    // when ShowDownArrowSprite is called.
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R5 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061C71;
                                Funcs.ShowDownArrowSprite(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061C70))
                                    return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = ctx.R13 + 92;
                            ctx.R2 = 0;
                            // Reads the byte-list scroll offset as a signed halfword; any nonzero
                            // value shows the up arrow.
                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3489845250u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R6 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061C81;
                                Funcs.ShowUpArrowSprite(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061C80))
                                    return;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Word-list mode makes the same two checks using the ninth word at +44 of
                        // the buffer (SP+172) and the scroll offset at SP+114.
                        ctx.R2 = Word(ctx.R13 + 292, 3490697231u);
                        {
                            var temp = ctx.R2;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R9;
                            ctx.R0 = Word(ctx.R1 + 44, 3489845250u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R5 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061C95;
                                Funcs.ShowDownArrowSprite(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061C94))
                                    return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R1 = 114;
                            ctx.R1 = ctx.R1 + ctx.R13;
                            ctx.R2 = 0;
                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3489845250u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R6 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061CA7;
                                Funcs.ShowUpArrowSprite(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061CA6))
                                    return;
                            }
                        }
                        // DungeonRunFrameActions(28) advances one frame. Every frame wait in this
                        // method passes 28.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = 28;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061CAD;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061CAC))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        // Page switching needs a count of at least 2. The count byte at 33747568
                        // is compared unsigned with 1, and values 0 or 1 skip to L13.
                        ctx.R0 = 33747568;
                        ctx.R0 = Memory.Read8(ctx.R0, 3645692236u);
                        {
                            var temp = ctx.R0;
                            var result = temp - 1;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 1;
                            ctx.V = (int)((temp ^ 1u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.C || ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061CB9;
                            // Page switching is also skipped when the low byte of sub_80048C8's
                            // result is nonzero.
                            Funcs.sub_80048C8(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061CB8))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Bit 16 of the halfword at 33707504 + 2, or a nonzero byte at +43
                                // of the menu record, moves to the next page. Otherwise L12 checks
                                // for the previous page.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 33707504;
                                ctx.R1 = Halfword(ctx.R0 + 2, 1074282504u);
                                ctx.R0 = 16;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                    ctx.R2 = 33746448;
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 = ctx.R0 + 43;
                                    ctx.R0 = Memory.Read8(ctx.R0, 3491287064u);
                                    {
                                        var temp = ctx.R0;
                                        var result = temp - 0;
                                        ctx.Z = result == 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L12;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 0;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061CDD;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061CDC))
                                    return;
                                // Advances the page index and reads the slot at SP + 4 + index *
                                // 4. A zero slot is the end marker and wraps the index to 0: with
                                // {2,1,3,5,0,0} and index 3, slot 4 is 0 so the index becomes 0.
                                // Both outcomes rebuild the page through L37.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                                ctx.R2 = Word(ctx.R13 + 276, 2454032965u);
                                ctx.R2 = ctx.R2 + 1;
                                Memory.Write32(ctx.R13 + 276, ctx.R2);
                                ctx.R0 = ctx.R2 << 2;
                                ctx.R0 = ctx.R0 + ctx.R13;
                                ctx.R0 = ctx.R0 + 4;
                                ctx.R0 = Word(ctx.R0, 3489714176u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L37;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = 0;
                                Memory.Write32(ctx.R13 + 276, ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L37;
                                L12:
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 32;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R2;
                                    ctx.R0 = ctx.R0 + 44;
                                    ctx.R0 = Memory.Read8(ctx.R0, 3491352601u);
                                    {
                                        var temp = ctx.R0;
                                        var result = temp - 0;
                                        ctx.Z = result == 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L13;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 0;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061D21;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061D20))
                                    return;
                                // Decrements the page index; only a result of -1 needs wrapping,
                                // and every other value rebuilds at L37 at once.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                ctx.R1 = Word(ctx.R13 + 276, 2437255493u);
                                ctx.R1 = ctx.R1 - 1;
                                Memory.Write32(ctx.R13 + 276, ctx.R1);
                                ctx.R0 = 1;
                                ctx.R0 = 0u - ctx.R0;
                                {
                                    var result = ctx.R1 - ctx.R0;
                                    ctx.Z = result == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L37;
                                }
                                // Wraps by starting at slot 5 (SP+24) and stepping back while the
                                // slot is zero, lowering the index each time, so it lands on the
                                // last nonzero code. With {2,1,3,5,0,0}, slots 5 and 4 are 0 and
                                // slot 3 holds 5, so the index becomes 3.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                                ctx.R2 = 5;
                                Memory.Write32(ctx.R13 + 276, ctx.R2);
                                ctx.R0 = Word(ctx.R13 + 24, 3489714176u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L37;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R13 + 24;
                                while (true)
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R1 = ctx.R1 - 4;
                                    ctx.R0 = Word(ctx.R13 + 276, 2420478021u);
                                    ctx.R0 = ctx.R0 - 1;
                                    Memory.Write32(ctx.R13 + 276, ctx.R0);
                                    ctx.R0 = Word(ctx.R1, 3505967352u);
                                    ctx.Z = ctx.R0 == 0;
                                    if (!ctx.Z)
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L37;
                            }
                        }
                        L13:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Word(ctx.R13 + 292, 3506491648u);
                        ctx.Z = ctx.R1 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L14;
                        }
                        // Touch result 2 acts only while the down arrow is shown (R5 nonzero). It
                        // plays the cursor sound with R0 = 0, and if the ninth word exists it runs
                        // a six-frame scroll and adds 1 to SP+114. Either way R8 = 7 places the
                        // cursor on the last row after the rebuild.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var result = ctx.R4 - 2;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                var temp = ctx.R5;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 0;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061D65;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061D64))
                                    return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = ctx.R9;
                                ctx.R0 = Word(ctx.R2 + 44, 3490762768u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // Calls the routine whose address is the word at 33796224 with
                                    // R0 = 0, then waits a frame, while R4 counts from 5 down. The
                                    // scroll-up loops use the word at 33796228 instead.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R5 = 33796224;
                                    ctx.R4 = 5;
                                    while (true)
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                                            Recomp.HandleEvents(ctx);
                                        ctx.R1 = Word(ctx.R5, 4031705166u);
                                        {
                                            uint num = 0;
                                            ctx.N = (int)num < 0;
                                            ctx.Z = num == 0;
                                            ctx.R0 = num;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8061D79;
                                        Funcs._call_via_r1(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8061D78))
                                            return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        {
                                            uint num = 28;
                                            ctx.N = (int)num < 0;
                                            ctx.Z = num == 0;
                                            ctx.R0 = num;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8061D7F;
                                        Funcs.DungeonRunFrameActions(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x8061D7E))
                                            return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R4 - 1;
                                        {
                                            var temp = ctx.R4;
                                            var result = temp - 0;
                                            ctx.N = (int)result < 0;
                                            ctx.C = temp >= 0;
                                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                        }
                                        // N differing from V means R4 went below zero, so the loop
                                        // ends after the pass that made it -1: six passes for a
                                        // start of 5.
                                        if (ctx.N != ctx.V)
                                            break;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    // Raises the word-list scroll offset at SP+114 by one after
                                    // the animation.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                    ctx.R1 = 114;
                                    ctx.R1 = ctx.R1 + ctx.R13;
                                    ctx.R0 = Halfword(ctx.R1, 2148040712u);
                                    ctx.R0 = ctx.R0 + 1;
                                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = 7;
                                ctx.R8 = ctx.R2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L37;
                            }
                        }
                        // Bit 128 of the halfword at 33707504 + 4 moves down. On row 7 it scrolls
                        // like the touch arrow when a ninth word exists, or only sets R8 = 7 and
                        // rebuilds when none does. On any other row
                        // MoveMenuCursorDownWrapAround(menu, 0) moves within the page.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504;
                        ctx.R1 = Halfword(ctx.R0 + 4, 1074282504u);
                        ctx.R0 = 128;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 0;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            // Word-list moves down pass R0 = 0 to PlayDungeonCursorSE, while the
                            // upward paths and all byte-list moves pass 1.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061DAB;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061DAA))
                                return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            ctx.R1 = 33746448;
                            ctx.R2 = 24;
                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3508130073u);
                            {
                                var result = ctx.R0 - 7;
                                ctx.Z = result == 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = ctx.R9;
                                ctx.R0 = Word(ctx.R1 + 44, 3506491648u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L17;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R5 = 33796224;
                                ctx.R4 = 5;
                                while (true)
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R1 = Word(ctx.R5, 4031705166u);
                                    {
                                        uint num = 0;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061DCB;
                                    Funcs._call_via_r1(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061DCA))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint num = 28;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061DD1;
                                    Funcs.DungeonRunFrameActions(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061DD0))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R4 - 1;
                                    {
                                        var temp = ctx.R4;
                                        var result = temp - 0;
                                        ctx.N = (int)result < 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.N != ctx.V)
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Points R2 at SP+114 so L16 raises the word-list offset after
                                // this animation.
                                ctx.R2 = 114;
                                ctx.R2 = ctx.R2 + ctx.R13;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L16;
                            }
                            // R1 still holds the menu address from the cursor-row read, so it is
                            // moved into R0 and R1 = 0 becomes the second argument.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                var temp = ctx.R1;
                                var result = temp + 0;
                                ctx.C = result < temp;
                                ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            {
                                uint num = 0;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R1 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061DF1;
                            Funcs.MoveMenuCursorDownWrapAround(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061DF0))
                                return;
                        }
                        // Touch result 1 acts only while the up arrow is shown (R6). With SP+114
                        // nonzero, a six-frame animation from the word at 33796228 runs and L21
                        // lowers the offset by 1. L22 then sets R8 = 0, so the rebuilt page puts
                        // the cursor on the top row.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var result = ctx.R4 - 1;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R6 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R2 = 114;
                                ctx.R2 = ctx.R2 + ctx.R13;
                                ctx.R1 = 0;
                                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 3506491648u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L22;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R5 = 33796228;
                                ctx.R4 = 5;
                                while (true)
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R1 = Word(ctx.R5, 4031705166u);
                                    {
                                        uint num = 0;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061E13;
                                    Funcs._call_via_r1(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061E12))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint num = 28;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061E19;
                                    Funcs.DungeonRunFrameActions(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061E18))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R4 - 1;
                                    {
                                        var temp = ctx.R4;
                                        var result = temp - 0;
                                        ctx.N = (int)result < 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.N != ctx.V)
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = 114;
                                ctx.R1 = ctx.R1 + ctx.R13;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L21;
                            }
                        }
                        // Bit 64 of the halfword at +4 moves up. On row 0 it scrolls up when
                        // SP+114 is nonzero, or only rebuilds with R8 = 0 when it is zero. On
                        // other rows MoveMenuCursorUpWrapAround(menu, 0) moves within the page,
                        // and with the bit clear the frame goes to L24.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504;
                        ctx.R1 = Halfword(ctx.R0 + 4, 1074282504u);
                        ctx.R0 = 64;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L24;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = 1;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061E3D;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061E3C))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 33746448;
                        ctx.R2 = 24;
                        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3508326684u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R2 = 114;
                            ctx.R2 = ctx.R2 + ctx.R13;
                            ctx.R1 = 0;
                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 3506491648u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L22;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R5 = 33796228;
                            ctx.R4 = 5;
                            while (true)
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                ctx.R1 = Word(ctx.R5, 4031705166u);
                                {
                                    uint num = 0;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061E61;
                                Funcs._call_via_r1(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061E60))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 28;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8061E67;
                                Funcs.DungeonRunFrameActions(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8061E66))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 - 1;
                                {
                                    var temp = ctx.R4;
                                    var result = temp - 0;
                                    ctx.N = (int)result < 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (ctx.N != ctx.V)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = 114;
                            ctx.R1 = ctx.R1 + ctx.R13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L21;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var temp = ctx.R1;
                            var result = temp + 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061E89;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061E88))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L24;
                        L14:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 288, 3506491648u);
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L24;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var result = ctx.R4 - 2;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R5 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R1 = ctx.R9;
                                ctx.R0 = Memory.Read8(ctx.R1 + 8, 3492859952u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                // With no ninth byte nothing scrolls; L17 still sets R8 = 7 and
                                // rebuilds.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L17;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R5 = 33796224;
                                ctx.R4 = 5;
                                while (true)
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R1 = Word(ctx.R5, 4031705166u);
                                    {
                                        uint num = 0;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061EAF;
                                    Funcs._call_via_r1(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061EAE))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint num = 28;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061EB5;
                                    Funcs.DungeonRunFrameActions(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061EB4))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R4 - 1;
                                    {
                                        var temp = ctx.R4;
                                        var result = temp - 0;
                                        ctx.N = (int)result < 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.N != ctx.V)
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L15;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504;
                        ctx.R1 = Halfword(ctx.R0 + 4, 1074282504u);
                        ctx.R0 = 128;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        // With bit 128 at +4 clear, the upward checks at L19 run next.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L19;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = 1;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061ED3;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061ED2))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 33746448;
                        ctx.R2 = 24;
                        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3508392221u);
                        {
                            var result = ctx.R0 - 7;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Any row other than 7 moves within the page at L18 instead of
                            // scrolling.
                            goto L18;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Memory.Read8(ctx.R1 + 8, 3490697231u);
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L17;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R5 = 33796224;
                        ctx.R4 = 5;
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            ctx.R1 = Word(ctx.R5, 4031705166u);
                            {
                                uint num = 0;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061EF1;
                            Funcs._call_via_r1(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061EF0))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 28;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061EF7;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061EF6))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 - 1;
                            {
                                var temp = ctx.R4;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        L15:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = ctx.R13 + 92;
                        L16:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R0 = Halfword(ctx.R2, 2148565008u);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        L17:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 7;
                        ctx.R8 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L18:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var temp = ctx.R1;
                            var result = temp + 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061F21;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061F20))
                            return;
                        L19:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var result = ctx.R4 - 1;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R6 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R2 = ctx.R13 + 92;
                                ctx.R1 = 0;
                                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 3492925489u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // A zero byte-list offset means nothing to scroll, so L22 only
                                    // rebuilds with the cursor on row 0.
                                    goto L22;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R5 = 33796228;
                                ctx.R4 = 5;
                                while (true)
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R1 = Word(ctx.R5, 4031705166u);
                                    {
                                        uint num = 0;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061F3F;
                                    Funcs._call_via_r1(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061F3E))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint num = 28;
                                        ctx.N = (int)num < 0;
                                        ctx.Z = num == 0;
                                        ctx.R0 = num;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8061F45;
                                    Funcs.DungeonRunFrameActions(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x8061F44))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R4 - 1;
                                    {
                                        var temp = ctx.R4;
                                        var result = temp - 0;
                                        ctx.N = (int)result < 0;
                                        ctx.C = temp >= 0;
                                        ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                    }
                                    if (ctx.N != ctx.V)
                                        break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L20;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504;
                        ctx.R1 = Halfword(ctx.R0 + 4, 1074282504u);
                        ctx.R0 = 64;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L24;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = 1;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061F63;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061F62))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 33746448;
                        ctx.R2 = 24;
                        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3508392221u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L23;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = ctx.R13 + 92;
                        ctx.R1 = 0;
                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 3490697231u);
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L22;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R5 = 33796228;
                        ctx.R4 = 5;
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            ctx.R1 = Word(ctx.R5, 4031705166u);
                            {
                                uint num = 0;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061F83;
                            Funcs._call_via_r1(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061F82))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 28;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8061F89;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8061F88))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 - 1;
                            {
                                var temp = ctx.R4;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        L20:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R13 + 92;
                        L21:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R0 = Halfword(ctx.R1, 2148040712u);
                        ctx.R0 = ctx.R0 - 1;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        L22:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        ctx.R8 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L23:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var temp = ctx.R1;
                            var result = temp + 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061FB1;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061FB0))
                            return;
                        L24:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8061FB5;
                        Funcs.sub_80048C8(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8061FB4))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R4 = ctx.R0 >> 24;
                        {
                            var temp = ctx.R4;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L11;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // R5 = 33707504 stays set for the sub-menu loops, which read its halfwords
                        // at +2 and +4. Bit 8 of the halfword at +2 opens a window for the
                        // selected row: L6 in word-list mode, L7 in byte-list mode. With no list
                        // set, control falls through to the confirm checks.
                        ctx.R5 = 33707504;
                        ctx.R1 = Halfword(ctx.R5 + 2, 1074282504u);
                        ctx.R0 = 8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Word(ctx.R13 + 292, 3489714176u);
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L6;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R2 = Word(ctx.R13 + 288, 3489714176u);
                            ctx.Z = ctx.R2 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L7;
                            }
                        }
                        // Bit 1 of the halfword at +2, or a nonzero byte at +41 of the menu
                        // record, confirms. With both clear, L35 checks for cancel.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R2 = 33746448;
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 41;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L35;
                            }
                        }
                        // Confirm in word-list mode: R6 = the word at SP + 140 + row * 4 and R8 =
                        // row, so row 2 reads SP+148. A sub-menu holding action 12 alone is built
                        // next.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 292, 3496136802u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L29;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        ctx.R1 = 24;
                        ctx.R2 = SignedHalfword(ctx.R7 + ctx.R1, 2820909091u);
                        ctx.R1 = ctx.R2 << 2;
                        ctx.R0 = ctx.R13 + 140;
                        {
                            var temp = ctx.R0;
                            var addend = ctx.R1;
                            var result = temp + addend;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (addend ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        ctx.R6 = Word(ctx.R0, 4026593280u);
                        ctx.R8 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062009;
                        Funcs.ResetDungeonMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062008))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        // 33746540 equals 33746448 + 92. It receives R4, which was zero when the
                        // sub_80048C8 check at L24 passed.
                        ctx.R0 = 33746540;
                        Memory.Write32(ctx.R0, ctx.R4);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062011;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062010))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // AddActionToDungeonSubMenu(12, 0), then CreateDungeonMenuSubWindow(window
                        // block, 22), which reuses the SP+176 block.
                        ctx.R0 = 12;
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062019;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062018))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 176;
                        {
                            uint num = 22;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062021;
                        Funcs.CreateDungeonMenuSubWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062020))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // R4 = menu record for the sub-menu loop, and R10 = the address of its
                        // byte at +42, read each frame as an alternate cancel.
                        ctx.R4 = 33746448;
                        ctx.R2 = 42;
                        ctx.R2 = ctx.R2 + ctx.R4;
                        ctx.R10 = ctx.R2;
                        L25:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        {
                            var temp = ctx.R4;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806202F;
                        Funcs.AddMenuCursorSprite(ctx);
                        if (IsUnwinding && !TryResumeAt(0x806202E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = 28;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R0 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062035;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062034))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Halfword(ctx.R5 + 4, 1074282504u);
                        ctx.R0 = 128;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 1;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062045;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062044))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                var temp = ctx.R4;
                                var result = temp + 0;
                                ctx.C = result < temp;
                                ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            {
                                uint num = 1;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R1 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806204D;
                            Funcs.MoveMenuCursorDownWrapAround(ctx);
                            if (IsUnwinding && !TryResumeAt(0x806204C))
                                return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Halfword(ctx.R5 + 4, 1074282504u);
                        ctx.R0 = 64;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 1;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806205D;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (IsUnwinding && !TryResumeAt(0x806205C))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                var temp = ctx.R4;
                                var result = temp + 0;
                                ctx.C = result < temp;
                                ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            {
                                uint num = 1;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R1 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062065;
                            Funcs.MoveMenuCursorUpWrapAround(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062064))
                                return;
                        }
                        // Bit 1 at +2, or a nonzero byte at +41, confirms and opens the status
                        // window for the word in R6. Otherwise L27 checks cancel.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Halfword(ctx.R5 + 2, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 + 41;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490697231u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L27;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806207D;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x806207C))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var temp = ctx.R6;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062083;
                        Funcs.ShowStatusInfoWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062082))
                            return;
                        L26:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R0 = 0;
                        Memory.Write32(ctx.R13 + 296, ctx.R0);
                        ctx.R10 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L27:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R10;
                            ctx.R0 = Memory.Read8(ctx.R1, 3502231743u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L25;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620AD;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620AC))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L33;
                        L28:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620B3;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620B2))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 24;
                        ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 3514487162u);
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L32;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L31;
                        L29:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Word(ctx.R13 + 288, 3506491648u);
                        {
                            var temp = ctx.R2;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L34;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        ctx.R0 = 24;
                        ctx.R1 = SignedHalfword(ctx.R7 + ctx.R0, 407902288u);
                        ctx.R2 = ctx.R9;
                        {
                            var temp = ctx.R2;
                            var addend = ctx.R1;
                            var result = temp + addend;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (addend ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        ctx.R6 = Memory.Read8(ctx.R0, 4026593280u);
                        ctx.R8 = ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620D5;
                        Funcs.ResetDungeonMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620D4))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                        // Stores the SP+292 word at 33746540. It is zero on this path, because L29
                        // is reached only when that flag is clear.
                        ctx.R0 = 33746540;
                        ctx.R1 = Word(ctx.R13 + 292, 4028756001u);
                        Memory.Write32(ctx.R0, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620DF;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620DE))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Adds action 40 and then action 12, each with R1 = 0.
                        ctx.R0 = 40;
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620E7;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620E6))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 12;
                        {
                            uint num = 0;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620EF;
                        Funcs.AddActionToDungeonSubMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620EE))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // CheckVariousStatuses2 receives the entity pointer and 1. A nonzero low
                        // byte of its result marks action 40 unusable in the sub-menu.
                        ctx.R0 = Word(ctx.R13 + 272, 4027510798u);
                        {
                            uint num = 1;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80620F7;
                        Funcs.CheckVariousStatuses2(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80620F6))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 40;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062103;
                            Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062102))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 176;
                        {
                            uint num = 22;
                            ctx.N = (int)num < 0;
                            ctx.Z = num == 0;
                            ctx.R1 = num;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806210B;
                        Funcs.CreateDungeonMenuSubWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x806210A))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R4 = 33746448;
                        ctx.R2 = 42;
                        ctx.R2 = ctx.R2 + ctx.R4;
                        ctx.R10 = ctx.R2;
                        // Same frame loop as L25, except that confirm first asks
                        // CanSubMenuItemBeChosen about the cursor row at +24. A refusal plays the
                        // cancel sound and keeps the sub-menu open.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            {
                                var temp = ctx.R4;
                                var result = temp + 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < temp;
                                ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062119;
                            Funcs.AddMenuCursorSprite(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062118))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 28;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806211F;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x806211E))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Halfword(ctx.R5 + 4, 1074282504u);
                            ctx.R0 = 128;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806212F;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x806212E))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    var temp = ctx.R4;
                                    var result = temp + 0;
                                    ctx.C = result < temp;
                                    ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R1 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8062137;
                                Funcs.MoveMenuCursorDownWrapAround(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8062136))
                                    return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Halfword(ctx.R5 + 4, 1074282504u);
                            ctx.R0 = 64;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R0 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8062147;
                                Funcs.PlayDungeonCursorSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8062146))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    var temp = ctx.R4;
                                    var result = temp + 0;
                                    ctx.C = result < temp;
                                    ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                {
                                    uint num = 1;
                                    ctx.N = (int)num < 0;
                                    ctx.Z = num == 0;
                                    ctx.R1 = num;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806214F;
                                Funcs.MoveMenuCursorUpWrapAround(ctx);
                                if (IsUnwinding && !TryResumeAt(0x806214E))
                                    return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Halfword(ctx.R5 + 2, 1074282504u);
                            ctx.R0 = 1;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 41;
                                ctx.R0 = Memory.Read8(ctx.R0, 3490238472u);
                                {
                                    var temp = ctx.R0;
                                    var result = temp - 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L30;
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            {
                                uint num = 24;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R1 = num;
                            }
                            // CanSubMenuItemBeChosen receives the signed cursor row, and only the
                            // low byte of its result is tested.
                            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 4276748009u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806216B;
                            Funcs.CanSubMenuItemBeChosen(ctx);
                            if (IsUnwinding && !TryResumeAt(0x806216A))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L28;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062175;
                            Funcs.PlayDungeonCancelSE(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062174))
                                return;
                            L30:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Halfword(ctx.R5 + 2, 1074282504u);
                            ctx.R0 = 2;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R2 = ctx.R10;
                            ctx.R0 = Memory.Read8(ctx.R2, 3502624965u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Sub-menu cancel plays the cancel sound, then R10 = 0 rebuilds the page.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806218B;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x806218A))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R10 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L31:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R0 = 307;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806219F;
                        Funcs.PlaySoundEffect(ctx);
                        if (IsUnwinding && !TryResumeAt(0x806219E))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R13 + 284, 472980529u);
                        ctx.R0 = ctx.R0 + 140;
                        {
                            var temp = ctx.R6;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80621A9;
                        Funcs.ToggleIQSkill(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80621A8))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L33;
                        L32:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var temp = ctx.R6;
                            var result = temp + 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < temp;
                            ctx.V = (int)((temp ^ result) & (0u ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80621B7;
                        Funcs.ShowIqDescriptionWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80621B6))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R1 = 0;
                        Memory.Write32(ctx.R13 + 296, ctx.R1);
                        L33:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        ctx.R10 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L34:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80621C5;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80621C4))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.R10 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L37;
                        L35:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            var temp = ctx.R0;
                            var result = temp - 0;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 42;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L11;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80621E3;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x80621E2))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                        L36:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R10 = ctx.R1;
                        L37:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Word(ctx.R13 + 296, 3490435083u);
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Word(ctx.R13 + 288, 3506622722u);
                            {
                                var temp = ctx.R0;
                                var result = temp - 0;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = temp >= 0;
                                ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R1 = Word(ctx.R13 + 292, 3489845250u);
                                {
                                    var temp = ctx.R1;
                                    var result = temp - 0;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = temp >= 0;
                                    ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L38;
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = 33746448;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80621FF;
                            Funcs.AddMenuCursorSprite(ctx);
                            if (IsUnwinding && !TryResumeAt(0x80621FE))
                                return;
                            L38:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint num = 28;
                                ctx.N = (int)num < 0;
                                ctx.Z = num == 0;
                                ctx.R0 = num;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8062205;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8062204))
                                return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A nonzero R10 leaves the outer loop; zero rebuilds the page with the
                        // current index and with R8 as the cursor row.
                        ctx.R2 = ctx.R10;
                        {
                            var temp = ctx.R2;
                            var result = temp - 0;
                            ctx.Z = result == 0;
                            ctx.C = temp >= 0;
                            ctx.V = (int)((temp ^ 0u) & (temp ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                    // After the screen closes, sub_803EAF0(0, 0) and then LoadIQSkills(entity)
                    // run, whichever exit was taken.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    {
                        uint num = 0;
                        ctx.N = (int)num < 0;
                        ctx.Z = num == 0;
                        ctx.R1 = num;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8062215;
                        Funcs.sub_803EAF0(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8062214))
                            return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Word(ctx.R13 + 272, 4219599745u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806221B;
                    Funcs.LoadIQSkills(ctx);
                    if (IsUnwinding && !TryResumeAt(0x806221A))
                        return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                    // Drops the 304-byte frame, pops the three saved high registers through R3 to
                    // R5 back into R8 to R10, then pops R4 to R7, reversing the prologue.
                    ctx.R13 = ctx.R13 + 304;
                    uint temp_r13_2 = ctx.R13;
                    ctx.R3 = Memory.Read32(temp_r13_2, 1184974497u);
                    ctx.R4 = Memory.Read32(temp_r13_2 + 4, 1184974497u);
                    ctx.R5 = Memory.Read32(temp_r13_2 + 8, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 3);
                    ctx.R13 = temp_r13_2 + 12;
                    ctx.R8 = ctx.R3;
                    ctx.R9 = ctx.R4;
                    ctx.R10 = ctx.R5;
                    uint temp_r13_3 = ctx.R13;
                    ctx.R4 = Memory.Read32(temp_r13_3, 1191200512u);
                    ctx.R5 = Memory.Read32(temp_r13_3 + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(temp_r13_3 + 8, 1191200512u);
                    ctx.R7 = Memory.Read32(temp_r13_3 + 12, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_3, 4);
                    ctx.R13 = temp_r13_3 + 16;
                    uint temp_r13_4 = ctx.R13;
                    // Pops the saved link value into R0 and charges the jump. A target matching
                    // the entry R14, ignoring bit 0, simply returns.
                    ctx.R0 = Memory.Read32(temp_r13_4, 0x0);
                    ctx.R13 = temp_r13_4 + 4;
                    uint jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                    if ((jumpTarget & 0xFFFFFFFE) != temp_r14)
                    {
                        // A mismatched target inside 0x8061A3A to 0x8062230 raises JumpError; that
                        // range holds every resume address used above. Any other target is
                        // dispatched by IndirectJump.
                        if ((jumpTarget & 0xFFFFFFFE) >= 0x8061A3A && (jumpTarget & 0xFFFFFFFE) < 0x8062230)
                            throw JumpError("ShowDungeonSummaryOrIQMenu", 0x8062228, jumpTarget);
                        IndirectJump(ctx, jumpTarget);
                    }
                }
                return;
            }
        }
    }
}
