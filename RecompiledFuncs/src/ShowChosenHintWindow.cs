/*
 * Runs a paged text window on a modeled ARM register context. It builds a window description on
 * the stack, draws two strings chosen by the index passed in R0, then polls input once per frame
 * until the player moves to another index, confirms or cancels. Moving the index leaves the wait
 * loop with R7 set to 1, and the outer loop then clears, rebuilds and redraws everything for the
 * new index. Confirming or cancelling leaves R7 at 0 and ends the outer loop. Shared state lives
 * in guest memory, chiefly the block at 0x202EE10 held in R5 and the stack buffers reached through
 * R8 and R9. Each callee takes its arguments in R0 to R3 and its return address in R14.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

using bool8 = System.Boolean;
using u8 = System.Byte;
using s8 = System.SByte;
using u16 = System.UInt16;
using s16 = System.Int16;
using u32 = System.UInt32;
using s32 = System.Int32;
using u64 = System.UInt64;
using s64 = System.Int64;
using vu8 = System.Byte;
using vu16 = System.UInt16;
using vu32 = System.UInt32;
using vs16 = System.Int16;
using vs32 = System.Int32;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShowChosenHintWindow(RecompContext ctx)
        {
            // saved_lr keeps the caller's return address with bit 0, the instruction-set bit,
            // cleared, so the final jump can tell a normal return from any other target.
            u32 saved_lr = ctx.R14 & ~1U;
            u32 lhs, rhs, result;
            // Cycles for the prologue are charged up front, and HandleEvents runs any pending
            // scheduled events once the count reaches NextEvent.
            Scheduler.Cycles += (4 + ROMFetch(14, 13, 13, 2, 2));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            // Pushes R4 to R7 and LR as five words (0x14 bytes), with R14 highest at sp+0x10 so
            // that the epilogue pops it last.
            ctx.R13 -= 0x14;
            Write32(ctx.R13 + 0x0, ctx.R4);
            Write32(ctx.R13 + 0x4, ctx.R5);
            Write32(ctx.R13 + 0x8, ctx.R6);
            Write32(ctx.R13 + 0xC, ctx.R7);
            Write32(ctx.R13 + 0x10, ctx.R14);
            // The cycle count is reduced by SequentialSaving for the five stores to consecutive
            // addresses.
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
            // R8 to R10 are copied into R5 to R7 and pushed as three more words. The epilogue
            // undoes this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 0xC;
            Write32(ctx.R13 + 0x0, ctx.R5);
            Write32(ctx.R13 + 0x4, ctx.R6);
            Write32(ctx.R13 + 0x8, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
            // Reserves 0xEC bytes of locals: sp+4 to sp+0x63 holds the copy passed to
            // DungeonShowWindows, sp+0x64 to sp+0xC3 the 0x60-byte template, sp+0xC4 a four-byte
            // record, and sp+0xC8 to sp+0xE8 a flag and saved pointers.
            ctx.R13 -= 0xEC;
            // R6 holds the current index for the whole function. It starts as the caller's R0, and
            // the wrap-around below keeps it in 0..6 once it has moved.
            ctx.R6 = ctx.R0;
            ctx.R0 = 0x203B46C;
            // R1 gets the byte at offset 9 of the structure whose address is stored at 0x203B46C.
            ctx.R0 = Word(ctx.R0, 0x42484248);
            ctx.R1 = Read8(ctx.R0 + 0x9, 0x43084308);
            // (-x | x) >> 31 turns the byte into 0 or 1. For 0, both terms are 0, giving 0. For 5,
            // -5 is 0xFFFFFFFB, so bit 31 is set and the result is 1. Stored at sp+0xC8, the
            // result later picks the row of the second string table.
            ctx.R0 = 0u - ctx.R1;
            ctx.R0 |= ctx.R1;
            ctx.R0 = ctx.R0 >> 31;
            Write32(ctx.R13 + 0xC8, ctx.R0);
            // Computes template addresses once so each outer pass can reload them: sp+0xD4 holds
            // sp+0x6C, sp+0xD8 sp+0x70, sp+0xDC sp+0x72, sp+0xE0 sp+0x74, sp+0xE4 sp+0x7C, sp+0xE8
            // sp+0x94 and sp+0xD0 sp+0xAC.
            ctx.R0 = ctx.R13;
            ctx.R0 += 0x6C;
            Write32(ctx.R13 + 0xD4, ctx.R0);
            ctx.R1 = ctx.R13;
            ctx.R1 += 0x70;
            Write32(ctx.R13 + 0xD8, ctx.R1);
            ctx.R2 = ctx.R13;
            ctx.R2 += 0x72;
            Write32(ctx.R13 + 0xDC, ctx.R2);
            ctx.R0 += 0x8;
            Write32(ctx.R13 + 0xE0, ctx.R0);
            ctx.R1 += 0xC;
            Write32(ctx.R13 + 0xE4, ctx.R1);
            ctx.R2 += 0x22;
            Write32(ctx.R13 + 0xE8, ctx.R2);
            ctx.R0 += 0x38;
            Write32(ctx.R13 + 0xD0, ctx.R0);
            // R1 is sp+0x7C here, so subtracting 0x18 gives sp+0x64, the template start, which is
            // saved at sp+0xCC.
            lhs = ctx.R1;
            rhs = 0x18;
            result = lhs - rhs;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            ctx.R1 = result;
            Write32(ctx.R13 + 0xCC, ctx.R1);
            // Values fixed for the rest of the function: R10 is 0x10, which is also the first
            // input bit tested, R5 is the block at 0x202EE10, R9 points at the sp+0xC4 record and
            // R8 at the sp+4 copy.
            ctx.R2 = 0x10;
            ctx.R10 = ctx.R2;
            ctx.R5 = 0x202EE10;
            ctx.R0 = ctx.R13 + 0xC4;
            ctx.R9 = ctx.R0;
            ctx.R1 = ctx.R13 + 0x4;
            ctx.R8 = ctx.R1;
            // Each pass rebuilds and redraws the window for the current index. The loop repeats
            // only while the wait loop reports an index change.
            while (true)
            {
                Scheduler.Cycles += (1 + ROMFetch(4, 0, 1, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // R7 is the redraw flag. It stays 0 unless the index changes, and a 0 at the
                // bottom of this loop ends it.
                ctx.R7 = 0;
                // memset gets R0 = the template at sp+0x64, R1 = 0 and R2 = 0x60, clearing the
                // whole template so that no field left from the previous pass survives.
                ctx.R0 = Word(ctx.R13 + 0xCC, 0x22602260);
                ctx.R1 = 0;
                ctx.R2 = 0x60;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address 0x08065E19 has bit 0 set. If the callee leaves the context
                // unwinding, the same address with bit 0 cleared goes to TryResumeAt. If that
                // fails, the method returns at once and skips its own stack restore.
                ctx.R14 = 0x08065E19;
                memset(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065E18)) return;
                Scheduler.Cycles += (8 + ROMFetch(3, 2, 7, 11, 5));
                // Fills template fields: word 6 at sp+0x68, halfword 2 at sp+0x6C and at sp+0x6E,
                // 0xC at sp+0x70, and 0x10 at sp+0x72 and at sp+0x74.
                ctx.R0 = 0x6;
                Write32(ctx.R13 + 0x68, ctx.R0);
                ctx.R0 = 0x2;
                ctx.R2 = Word(ctx.R13 + 0xD4, 0x80508050);
                Write16(ctx.R2, (ushort)ctx.R0);
                Write16(ctx.R2 + 2, (ushort)ctx.R0);
                ctx.R0 = 0xC;
                ctx.R1 = Word(ctx.R13 + 0xD8, 0x46504650);
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R10;
                ctx.R2 = Word(ctx.R13 + 0xDC, 0x99389938);
                Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R1 = Word(ctx.R13 + 0xE0, 0x464A464A);
                Write16(ctx.R1, (ushort)ctx.R0);
                // sp+0x78 gets the address of the record at sp+0xC4, so the template holds a
                // pointer to that record rather than the record itself.
                ctx.R2 = ctx.R9;
                Write32(ctx.R13 + 0x78, ctx.R2);
                // Word 3 goes to sp+0x80, sp+0x98 and sp+0xB0, four bytes past each of three saved
                // pointers.
                ctx.R0 = 0x3;
                ctx.R1 = Word(ctx.R13 + 0xE4, 0x9A3A9A3A);
                Write32(ctx.R1 + 4, ctx.R0);
                ctx.R2 = Word(ctx.R13 + 0xE8, 0x99349934);
                Write32(ctx.R2 + 4, ctx.R0);
                ctx.R1 = Word(ctx.R13 + 0xD0, 0xA801A801);
                Write32(ctx.R1 + 4, ctx.R0);
                // Copies the finished 0x60-byte template to sp+4. That copy, reached through R8,
                // is what gets adjusted further and passed to DungeonShowWindows.
                ctx.R0 = ctx.R13 + 0x4;
                ctx.R1 = Word(ctx.R13 + 0xCC, 0xF04CF04C);
                ctx.R2 = 0x60;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065E51;
                memcpy(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065E50)) return;
                Scheduler.Cycles += ROMFetch(5, 4, 4, 8, 0);
                // The record at sp+0xC4 gets byte 7, the current index at +1 and 0 at +3. Offset
                // +2 is set to 0xA after the height is known.
                ctx.R1 = 0x7;
                ctx.R0 = ctx.R13 + 0xC4;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R2 = ctx.R9;
                Write8(ctx.R2 + 1, (byte)ctx.R6);
                ctx.R0 = 0;
                Write8(ctx.R2 + 3, (byte)ctx.R0);
                // Resets the block at 0x202EE10: the index at +0x1E, 7 at +0x20 and 0x10 at +6.
                // Zero goes to +0x18, +0x1A, +0x1C, +4 and +0x14, and to the word at +0.
                Write16(ctx.R5 + 0x1E, (ushort)ctx.R6);
                Write16(ctx.R5 + 0x20, (ushort)ctx.R1);
                Write16(ctx.R5 + 0x1A, (ushort)ctx.R7);
                Write16(ctx.R5 + 0x18, (ushort)ctx.R7);
                Write16(ctx.R5 + 0x1C, (ushort)ctx.R7);
                Write16(ctx.R5 + 0x4, (ushort)ctx.R7);
                ctx.R1 = ctx.R10;
                Write16(ctx.R5 + 0x6, (ushort)ctx.R1);
                Write16(ctx.R5 + 0x14, (ushort)ctx.R7);
                Write32(ctx.R5, ctx.R7);
                // ResetTouchScreenMenuInput gets R5+40, which is 0x202EE38, in R0.
                ctx.R0 = ctx.R5;
                lhs = ctx.R0;
                rhs = 40;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065E7B;
                ResetTouchScreenMenuInput(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065E7A)) return;
                Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                // Halfword 0x18 goes to sp+0x10 in the copy. CalcEntriesTotalHeight is then called
                // with R0 = 8 and R1 = 12.
                ctx.R0 = 0x18;
                ctx.R2 = ctx.R8;
                Write16(ctx.R2 + 0xC, (ushort)ctx.R0);
                ctx.R0 = 0x8;
                ctx.R1 = 12;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065E89;
                CalcEntriesTotalHeight(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065E88)) return;
                Scheduler.Cycles += ROMFetch(6, 3, 3, 1, 0);
                // The returned value plus 2 is written to both sp+0x12 and sp+0x14 of the copy. A
                // result of 96 stores 98 in both.
                lhs = ctx.R0;
                rhs = 2;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                ctx.R1 = ctx.R8;
                Write16(ctx.R1 + 0x10, (ushort)ctx.R0);
                Write16(ctx.R1 + 0xE, (ushort)ctx.R0);
                // Byte 0xA at record +2 and halfword 2 at sp+0xC finish the setup.
                // DungeonShowWindows then gets R0 = sp+4 and R1 = 1.
                ctx.R0 = 0xA;
                ctx.R2 = ctx.R9;
                Write8(ctx.R2 + 2, (byte)ctx.R0);
                ctx.R0 = 0x2;
                Write16(ctx.R1 + 0x8, (ushort)ctx.R0);
                ctx.R0 = ctx.R13 + 0x4;
                ctx.R1 = 1;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065EA3;
                DungeonShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065EA2)) return;
                Scheduler.Cycles += (3 + ROMFetch(6, 3, 5, 0, 3));
                // Reads signed halfwords at 0x2027370 and 0x2027372. It stores (first + 0x13) * 8
                // at R5+0xC and (second + 1) * 8 - 2 at R5+0xE. With both at 0 the stored values
                // are 152 and 6, and the signed load keeps a negative input negative before the
                // shift.
                ctx.R1 = 0x2027370;
                ctx.R2 = 0;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xC000C0);
                ctx.R0 += 0x13;
                ctx.R0 = ctx.R0 << 3;
                Write16(ctx.R5 + 0xC, (ushort)ctx.R0);
                ctx.R2 = 0x2;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xC000C0);
                ctx.R0 += 0x1;
                ctx.R0 = ctx.R0 << 3;
                lhs = ctx.R0;
                rhs = 2;
                result = lhs - rhs;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                ctx.R0 = result;
                Write16(ctx.R5 + 0xE, (ushort)ctx.R0);
                // sub_80073B8 is called with R0 = 0.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065EC1;
                sub_80073B8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065EC0)) return;
                Scheduler.Cycles += (2 + ROMFetch(7, 1, 2, 1, 2));
                // First string: R0 = index * 8 + 0x10, R1 = 0 and R3 = 0, and R2 is the word in
                // the table at 0x80FF774 at offset index * 4. The stack slot at sp+0 gets R7,
                // which is 0 here. For index 3, R0 is 40 and R2 comes from 0x80FF780.
                ctx.R0 = ctx.R6 << 3;
                ctx.R0 += 0x10;
                ctx.R1 = 0x80FF774;
                // R4 keeps index * 4 so that the second table lookup can reuse it.
                ctx.R4 = ctx.R6 << 2;
                lhs = ctx.R4;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
                ctx.R2 = Word(ctx.R1, 0x21002100);
                Write32(ctx.R13 + 0x0, ctx.R7);
                ctx.R1 = 0;
                ctx.R3 = 0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065ED7;
                PrintFormattedStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065ED6)) return;
                Scheduler.Cycles += (3 + ROMFetch(7, 1, 2, 2, 2));
                // Second string: the table address is 0x80FF7EC + index * 4 + flag * 32, so the
                // flag at sp+0xC8 selects one of two rows 32 bytes apart. Index 2 with flag 1
                // reads 0x80FF814. The string is drawn with R0 = 8, R1 = 0x10, R3 = 0 and sp+0 =
                // 0.
                ctx.R1 = 0x80FF7EC;
                ctx.R2 = Word(ctx.R13 + 0xC8, 0x18241824);
                ctx.R0 = ctx.R2 << 5;
                ctx.R4 = ctx.R4 + ctx.R0;
                lhs = ctx.R4;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R4 = result;
                ctx.R2 = Word(ctx.R4, 0x20082008);
                Write32(ctx.R13 + 0x0, ctx.R7);
                ctx.R0 = 0x8;
                ctx.R1 = 0x10;
                ctx.R3 = 0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065EEF;
                PrintFormattedStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065EEE)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // sub_80073E0 is called with R0 = 0 after both strings are drawn.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065EF5;
                sub_80073E0(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065EF4)) return;
                // cancelled records that the wait loop ended on a cancel input, so the cancel
                // sound plays once after the loop. Moving and confirming leave it false.
                bool cancelled = false;
                // Each pass adds the cursor sprite for the block in R5, runs frame actions with R0
                // = 36, then reads input.
                while (true)
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    // Adding 0 only copies R5 into R0 while setting flags, so the argument is the
                    // block address.
                    lhs = ctx.R5;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08065EFB;
                    AddMenuCursorSprite(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08065EFA)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 36;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08065F01;
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08065F00)) return;
                    Scheduler.Cycles += (2 + ROMFetch(4, 1, 1, 1, 1));
                    // R1 is the halfword at 0x20255F0+2, tested bit by bit below. Each check also
                    // has a byte in the R5 block that triggers the same action when the bit is
                    // clear.
                    ctx.R0 = 0x20255F0;
                    ctx.R1 = Halfword(ctx.R0 + 0x2, 0x40084008);
                    ctx.R0 = ctx.R10;
                    // First check: bit 0x10 (R10) set, or byte R5+0x2B nonzero. The nested if
                    // leaves Z clear whenever either holds, so the following if (!ctx.Z) acts on
                    // "bit set or byte nonzero".
                    ctx.R0 &= ctx.R1;
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                        ctx.R0 = ctx.R5;
                        ctx.R0 += 0x2B;
                        ctx.R0 = Read8(ctx.R0, 0xD014D014);
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08065F1D;
                        PlayDungeonCursorSE(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08065F1C)) return;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // The index moves up and wraps: 6 + 1 = 7 compares equal to 7 and becomes
                        // 0.
                        ctx.R6 = ctx.R6 + 0x1;
                        lhs = ctx.R6;
                        rhs = 7;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 0;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Second check: bit 0x20 set, or byte R5+0x2C nonzero.
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x20;
                        ctx.R0 &= ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                            ctx.R0 = ctx.R5;
                            ctx.R0 += 0x2C;
                            ctx.R0 = Read8(ctx.R0, 0xD00AD00A);
                            lhs = ctx.R0;
                            rhs = 0;
                            result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08065F59;
                            PlayDungeonCursorSE(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08065F58)) return;
                            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                            // The index moves down and wraps: 0 - 1 is 0xFFFFFFFF, which equals 0u
                            // - 1, so it becomes 6.
                            ctx.R6 = ctx.R6 - 0x1;
                            ctx.R0 = 0x1;
                            ctx.R0 = 0u - ctx.R0;
                            lhs = ctx.R6;
                            rhs = ctx.R0;
                            result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 0x6;
                            }
                        }
                        else
                        {
                            // Third check: bit 0x1 set, or byte R5+0x29 nonzero. Either plays the
                            // confirmation sound and leaves the loop with R7 still 0 and cancelled
                            // false, which also ends the outer loop.
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x1;
                            ctx.R0 &= ctx.R1;
                            lhs = ctx.R0;
                            rhs = 0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += (1 + ROMFetch(3, 0, 1, 0, 1));
                                ctx.R0 = ctx.R5;
                                ctx.R0 += 0x29;
                                ctx.R0 = Read8(ctx.R0, 0xD002D002);
                                lhs = ctx.R0;
                                rhs = 0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08065F7F;
                                PlayDungeonConfirmationSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08065F7E)) return;
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Fourth check: bit 0x2 set cancels.
                            ctx.R0 = 0x2;
                            ctx.R0 &= ctx.R1;
                            lhs = ctx.R0;
                            rhs = 0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                cancelled = true;
                                break;
                            }
                            Scheduler.Cycles += (2 + ROMFetch(2, 1, 1, 1, 1));
                            // 0x202EE3A is offset 0x2A of the block in R5, and a nonzero byte
                            // there also cancels.
                            ctx.R1 = 0x202EE3A;
                            ctx.R0 = Read8(ctx.R1, 0xD0B1D0B1);
                            lhs = ctx.R0;
                            rhs = 0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z)
                            {
                                cancelled = true;
                                break;
                            }
                            // When no input matched, the next pass polls again with the same index
                            // and nothing is redrawn.
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            continue;
                        }
                    }
                    // Reached only after the index moved up or down. R7 = 1 makes the outer loop
                    // rebuild the window for the new index.
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 1;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                if (cancelled)
                {
                    // The cancel sound plays here, outside the wait loop, for both cancel paths.
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08065F95;
                    PlayDungeonCancelSE(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08065F94)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // One more frame of DungeonRunFrameActions with 36 runs after every exit from the
                // wait loop, whether the index moved or the player confirmed or cancelled.
                ctx.R0 = 36;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08065F9B;
                DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x08065F9A)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // R7 = 0 means confirm or cancel and ends the outer loop. R7 = 1 loops back to
                // clear and rebuild the template for the new index.
                lhs = ctx.R7;
                rhs = 0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += (3 + ROMFetch(3, 0, 2, 1, 2));
            // Frees the 0xEC bytes of locals, then pops the three words pushed from R5 to R7 into
            // R3 to R5 and moves them back to R8 to R10.
            ctx.R13 += 0xEC;
            u32 popAddress = ctx.R13;
            ctx.R3 = Read32(popAddress, 0x46A146A1);
            ctx.R4 = Read32(popAddress + 0x4, 0x46A146A1);
            ctx.R5 = Read32(popAddress + 0x8, 0x46A146A1);
            Scheduler.Cycles -= SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 0xC;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            popAddress = ctx.R13;
            // Restores R4 to R7 from the first push. The last word popped is the saved LR, loaded
            // into R0, so on exit R0 holds the return target and not an index.
            ctx.R4 = Read32(popAddress, 0x47004700);
            ctx.R5 = Read32(popAddress + 0x4, 0x47004700);
            ctx.R6 = Read32(popAddress + 0x8, 0x47004700);
            ctx.R7 = Read32(popAddress + 0xC, 0x47004700);
            Scheduler.Cycles -= SequentialSaving(popAddress, 4);
            ctx.R13 = popAddress + 0x10;
            popAddress = ctx.R13;
            ctx.R0 = Read32(popAddress, 0xEE3AEE3A);
            ctx.R13 = popAddress + 0x4;
            u32 target = ctx.R0;
            // JumpCycles is charged with the target and with whether its bit 0 is set.
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            // A target equal to saved_lr is the normal return and needs nothing more. Any other
            // target inside 0x08065DBE to 0x08065FB3 throws JumpError, and the rest go through
            // IndirectJump. The unsigned subtraction wraps for addresses below the start, so one
            // compare covers both bounds.
            if ((target & ~1U) != saved_lr)
            {
                if ((target & ~1U) - 0x08065DBE < 0x1F6)
                {
                    throw JumpError("ShowChosenHintWindow", 0x08065FAE, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
