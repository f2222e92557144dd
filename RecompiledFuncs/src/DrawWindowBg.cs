/*
 * Fills a table of per-row byte pairs with the horizontal extent of a window's background. It
 * works on a register context (R0–R14 and the N, Z, C, V flags) and on emulated memory. The record
 * in R0 is skipped entirely when bit 0x40 of its first byte is set. Otherwise the word at offset 4
 * picks one of three layouts (1, 6, or any other value). Each layout builds edges from signed
 * halfwords at offsets 8–14 of that record and offsets 0 and 2 of the record in R1, scaled by 8,
 * then merges them into the rows at 0x03000E94. Registers R4–R10 and the return address are pushed
 * on entry and popped before the final jump, and Scheduler.Cycles is charged as the code runs.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Draws the background of a window.
        /// </summary>
        public static void DrawWindowBg(RecompContext ctx)
        {
            // Keeps the return address with its low bit cleared. The end of the function compares
            // the popped target against it to tell a plain return from a jump elsewhere.
            var ra = ctx.R14 & ~1U;
            // The entry cost is added before the event check, so HandleEvents runs only once
            // Cycles has reached or passed NextEvent.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x7, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and R14 as five consecutive words below the stack pointer, lowest
                // register at the lowest address. The pop near the end reads them back in the same
                // order, and the cost that SequentialSaving returns for this five-word run is
                // subtracted from Cycles.
                var sp = ctx.R13;
                var addr = sp - 20;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 0x4, ctx.R5);
                Memory.Write32(addr + 0x8, ctx.R6);
                Memory.Write32(addr + 0xC, ctx.R7);
                Memory.Write32(addr + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = sp - 20;
            }
            // Copies R10, R9 and R8 into R7, R6 and R5 so they can be pushed as a second block.
            // This must come after the first push, which has already saved the old R5–R7. The
            // epilogue pops these copies into R3–R5 and moves them back to R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // Three-word push of the copies. The old R8 (now in R5) lands at the lowest
                // address.
                var sp = ctx.R13;
                var addr = sp - 12;
                Memory.Write32(addr, ctx.R5);
                Memory.Write32(addr + 0x4, ctx.R6);
                Memory.Write32(addr + 0x8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp - 12;
            }
            // Reserves one more stack word. Only the layout-6 branch stores into it (right edge +
            // 5) and reads it back; the epilogue releases it before popping the saved registers.
            ctx.R13 -= 4;
            // R4 keeps the pointer from R0 and R5 keeps the pointer from R1 for the edge loads. R0
            // and R1 are reused as scratch right after.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Reads the first byte of the record in R4. Only bit 0x40 of it is used.
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504U);
            ctx.R0 = 0X40;
            ctx.R0 &= ctx.R1;
            {
                // Compare against zero. With 0 as the right operand, V is always false and C
                // always true, so only Z matters: a nonzero masked bit means nothing is drawn and
                // control falls through to the epilogue.
                var left = ctx.R0;
                var right = 0U;
                var result = unchecked(left - right);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
            }
            if (!ctx.Z)
            {
                // Bit 0x40 set: only the branch cost is charged and no table row is touched.
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                // Base address of the row table. Row r occupies the two bytes at base + r*2, with
                // the first byte and then the second.
                ctx.R6 = 0x03000E94;
                // The word at offset 4 of the record selects the layout. A value of 1 takes this
                // branch, 6 takes the next one, and any other value takes the last branch, which
                // also treats 0 specially.
                ctx.R7 = Loads.Word(ctx.R4 + 4, 3511144775U);
                // Only Z is updated, which is all the following test needs.
                ctx.Z = ctx.R7 - 1U == 0;
                if (ctx.Z)
                {
                    // Layout 1 computes four edges, each times 8. Left (R12) is (h8 + o0)*8, top
                    // (R5) is (h10 + o2)*8, right (R7) is left + h12*8, and bottom (R2) is top +
                    // h14*8. Here hN is the signed halfword at offset N of R4, and oN is the one
                    // at offset N of R5. Example: h8 = 2, o0 = 1 and h12 = 4 give left 24 and
                    // right 56.
                    Scheduler.Cycles += 6 + ROMFetch(11, 0, 6, 0, 6);
                    ctx.R0 = 0X08;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1583898216U);
                    ctx.R1 = 0X00;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 13828307U);
                    ctx.R2 += ctx.R0;
                    ctx.R3 = ctx.R2 << 3;
                    ctx.R12 = ctx.R3;
                    ctx.R7 = 0X0A;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 1592286952U);
                    ctx.R3 = 0X02;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 13435085U);
                    ctx.R1 += ctx.R0;
                    ctx.R5 = ctx.R1 << 3;
                    ctx.R7 = 0X0C;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 14090455U);
                    ctx.R2 += ctx.R0;
                    ctx.R7 = ctx.R2 << 3;
                    ctx.R2 = 0X0E;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 13238474U);
                    ctx.R1 += ctx.R0;
                    ctx.R2 = ctx.R1 << 3;
                    {
                        // R0 still holds the halfword at offset 14 (the bottom term). When it is
                        // zero, this layout fills nothing, even if the other edges would give
                        // rows.
                        var left = ctx.R0;
                        var right = 0U;
                        var result = unchecked(left - right);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // The offset-14 term is nonzero: the row bounds are clamped next.
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Lower clamp on top. With 0 as the right operand V is false, so N ==
                            // V means the value is non-negative as a signed int. Example: top −8
                            // (0xFFFFFFF8) sets N, so it is replaced by 0.
                            var left = ctx.R5;
                            var right = 0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0X00;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Same lower clamp for bottom (R2), so a window starting above row 0
                            // still fills from row 0.
                            var left = ctx.R2;
                            var right = 0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0X00;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Upper clamp. The test Z || N != V is a signed less-or-equal, so a
                            // top of 0xA0 or less is kept and anything larger becomes 0xA0.
                            // Example: 0xB0 becomes 0xA0.
                            var left = ctx.R5;
                            var right = 0xA0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0XA0;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Same upper clamp for bottom, so both row bounds now lie in 0..0xA0.
                            var left = ctx.R2;
                            var right = 0xA0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0XA0;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Signed compare of top with bottom. If top is already at or past
                            // bottom, no row is touched. This pre-check is what lets the loop
                            // below run its body before testing.
                            var left = ctx.R5;
                            var right = ctx.R2;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // Row loop in do-while form. It processes row R5, increments it, and
                            // leaves once R5 reaches R2 by signed compare, covering rows top
                            // through bottom − 1. Events are polled at the head of each pass so
                            // long fills still service the scheduler.
                            while (true)
                            {
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                // R3 = row*2 is the byte offset of this row's pair, and R1 is the
                                // address of its first byte.
                                ctx.R3 = ctx.R5 << 1;
                                ctx.R1 = ctx.R6 + ctx.R3;
                                ctx.R0 = Memory.Read8(ctx.R1, 3507212555U);
                                ctx.Z = ctx.R0 - 0xF0U == 0;
                                // Set when the empty-row case has already written both bytes, so
                                // the merge below must not run for this row.
                                var filled = false;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    // A first byte of 0xF0 is not enough on its own: both bytes
                                    // must be 0xF0 for the row to be treated as empty and
                                    // overwritten outright.
                                    ctx.R0 = Memory.Read8(ctx.R1 + 1, 3507015944U);
                                    ctx.Z = ctx.R0 - 0xF0U == 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(2, 2, 2, 0, 0);
                                        // Empty row: the first byte takes the right edge and the
                                        // second byte takes the left edge, each cut to its low 8
                                        // bits by the byte cast. Example: a right edge of 0x118 is
                                        // stored as 0x18.
                                        Memory.Write8(ctx.R1, unchecked((byte)ctx.R7));
                                        ctx.R3 += 1;
                                        ctx.R0 = ctx.R6 + ctx.R3;
                                        ctx.R1 = ctx.R12;
                                        Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        filled = true;
                                    }
                                }
                                // Merge case for a row that already holds a span, or whose pair is
                                // not two 0xF0 bytes.
                                if (!filled)
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R1 = ctx.R6 + ctx.R3;
                                    // Signed compare of the stored first byte with the full
                                    // right-edge value. The right edge is written only when the
                                    // stored byte is smaller, so the first byte keeps the larger
                                    // of the two. Example: stored 40 against right 56 writes 56,
                                    // while stored 80 stays.
                                    ctx.R0 = Memory.Read8(ctx.R1, 3657488896U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R7;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                                        Memory.Write8(ctx.R1, unchecked((byte)ctx.R7));
                                    }
                                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                    // Moves to the second byte at row*2 + 1; R3 becomes its
                                    // absolute address.
                                    ctx.R3 += 1;
                                    ctx.R3 = ctx.R6 + ctx.R3;
                                    // Stored second byte versus left edge. A signed less-or-equal
                                    // keeps the stored byte; otherwise the left edge is written,
                                    // so the byte keeps the smaller value. Example: stored 30
                                    // against left 24 becomes 24.
                                    ctx.R0 = Memory.Read8(ctx.R3, 3707886849U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R12;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.Z || ctx.N != ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R12;
                                        Memory.Write8(ctx.R3, unchecked((byte)ctx.R0));
                                    }
                                }
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // Advances to the next row. The loop exits when R5 reaches R2 by
                                // signed compare, and the extra branch cost is added only when it
                                // loops back.
                                ctx.R5 += 1;
                                {
                                    var left = ctx.R5;
                                    var right = ctx.R2;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.N == ctx.V)
                                    break;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Exit cost, charged both after the loop and when the range check
                            // skipped it.
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Not layout 1: charges the untaken path before testing for 6.
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 6U == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Layout 6 uses the same sources as layout 1 but pushes the edges outward.
                        // R9 = left − 5, R5 = top − 4, the stack word = right + 5, R8 = bottom + 5
                        // and R12 = left + 3. Example: h8 + o0 = 3 and h12 = 4 give left 24, so R9
                        // = 19, R12 = 27 and the stack word is 61.
                        Scheduler.Cycles += 10 + ROMFetch(29, 1, 10, 1, 9);
                        ctx.R2 = 0X08;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1592286952U);
                        ctx.R3 = 0X00;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 13304011U);
                        ctx.R1 += ctx.R0;
                        ctx.R3 = ctx.R1 << 3;
                        ctx.R7 = ctx.R3 - 5;
                        ctx.R9 = ctx.R7;
                        ctx.R2 = 0X0A;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1609195498U);
                        ctx.R7 = 0X02;
                        ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 12714178U);
                        ctx.R0 += ctx.R2;
                        ctx.R2 = ctx.R0 << 3;
                        ctx.R5 = ctx.R2 - 4;
                        ctx.R7 = 0X0C;
                        ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 13172937U);
                        ctx.R1 += ctx.R2;
                        ctx.R1 <<= 3;
                        ctx.R1 += 5;
                        // The right-edge value is kept in the reserved stack slot and is read back
                        // by each row of the last band in this layout.
                        Memory.Write32(ctx.R13, ctx.R1);
                        ctx.R2 = 0X0E;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 12583104U);
                        ctx.R0 += ctx.R1;
                        ctx.R0 <<= 3;
                        ctx.R0 += 5;
                        ctx.R8 = ctx.R0;
                        ctx.R3 += 3;
                        ctx.R12 = ctx.R3;
                        // Loads a pointer from offset 20 of the record and reads three bytes
                        // through it, called b0, b1 and b2 here for offsets 0, 1 and 2. They set
                        // the inner edges of the two fixed bands.
                        ctx.R2 = Loads.Word(ctx.R4 + 20, 508042824U);
                        ctx.R1 = Memory.Read8(ctx.R2 + 2, 2014541843U);
                        ctx.R0 = ctx.R1 - 1;
                        // R10 = (b0 + b2 + 1)*8 + left + 3 − 4, which is (b0 + b2 + 1)*8 + left −
                        // 1. Example: b0 = 2, b2 = 1 and left 24 give 32 + 23 = 55.
                        ctx.R3 = Memory.Read8(ctx.R2, 805449730U);
                        ctx.R0 += ctx.R3;
                        ctx.R0 += 2;
                        ctx.R0 <<= 3;
                        ctx.R0 += ctx.R12;
                        ctx.R0 -= 4;
                        ctx.R10 = ctx.R0;
                        // R4 = (left − 5) + (b1 + 1)*8, then R7 = R4 + (b2 + 2)*8 − 4, with R1
                        // still holding b2. Example: b1 = 1, b2 = 1 and left 24 give R4 = 19 + 16
                        // = 35 and R7 = 35 + 24 − 4 = 55. After this, R4 is an edge value rather
                        // than the record pointer, so the record is no longer read.
                        ctx.R0 = Memory.Read8(ctx.R2 + 1, 12583104U);
                        ctx.R0 += 1;
                        ctx.R0 <<= 3;
                        ctx.R7 = ctx.R9;
                        ctx.R4 = ctx.R7 + ctx.R0;
                        ctx.R1 += 2;
                        ctx.R1 <<= 3;
                        ctx.R1 = ctx.R4 + ctx.R1;
                        ctx.R7 = ctx.R1 - 4;
                        {
                            // Lower clamp on top (R5), done the same way as in layout 1.
                            var left = ctx.R5;
                            var right = 0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0X00;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Lower clamp on bottom. R8 is copied to R0 for the compare, and zeroed
                        // through R1 when negative.
                        ctx.R0 = ctx.R8;
                        {
                            var left = ctx.R0;
                            var right = 0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 0X00;
                            ctx.R8 = ctx.R1;
                        }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Upper clamp of top to 0xA0, using the signed less-or-equal test.
                            var left = ctx.R5;
                            var right = 0xA0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0XA0;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Upper clamp of bottom (R8) to 0xA0, again through a low register copy.
                        ctx.R2 = ctx.R8;
                        {
                            var left = ctx.R2;
                            var right = 0xA0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.R3 = 0XA0;
                            ctx.R8 = ctx.R3;
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // First fixed band. R3 starts at 3 and the loop exits once decrementing
                        // makes it negative, so it runs for exactly four rows beginning at the
                        // clamped top. These rows are not compared with the bottom or with 0xA0.
                        // Each row's first byte is raised to R7 and its second byte lowered to R4.
                        ctx.R3 = 0X03;
                        while (true)
                        {
                            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // R2 = row*2 is the offset of this row's pair, and R1 is the address
                            // of its first byte.
                            ctx.R2 = ctx.R5 << 1;
                            ctx.R1 = ctx.R6 + ctx.R2;
                            ctx.R0 = Memory.Read8(ctx.R1, 3506950407U);
                            ctx.Z = ctx.R0 - 0xF0U == 0;
                            var filled = false;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                // Both bytes must equal 0xF0 for the row to be overwritten without
                                // merging.
                                ctx.R0 = Memory.Read8(ctx.R1 + 1, 3506753796U);
                                ctx.Z = ctx.R0 - 0xF0U == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(1, 2, 2, 0, 0);
                                    // Empty row: writes the low bytes of R7 and R4 into the first
                                    // and second bytes.
                                    Memory.Write8(ctx.R1, unchecked((byte)ctx.R7));
                                    ctx.R2 += 1;
                                    ctx.R0 = ctx.R6 + ctx.R2;
                                    Memory.Write8(ctx.R0, unchecked((byte)ctx.R4));
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    filled = true;
                                }
                            }
                            if (!filled)
                            {
                                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                // Merge: the first byte is replaced by R7 only when it is smaller
                                // by signed compare, keeping the larger.
                                ctx.R1 = ctx.R6 + ctx.R2;
                                ctx.R0 = Memory.Read8(ctx.R1, 3657488896U);
                                {
                                    var left = ctx.R0;
                                    var right = ctx.R7;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write8(ctx.R1, unchecked((byte)ctx.R7));
                                }
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                // Second byte: it is replaced by R4 only when it is greater than
                                // R4, keeping the smaller.
                                ctx.R2 += 1;
                                ctx.R2 = ctx.R6 + ctx.R2;
                                ctx.R0 = Memory.Read8(ctx.R2, 3707821312U);
                                {
                                    var left = ctx.R0;
                                    var right = ctx.R4;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write8(ctx.R2, unchecked((byte)ctx.R4));
                                }
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // The row and the counter move together. Because the compare is
                            // against 0 (V false), N != V holds exactly when R3 has gone below
                            // zero.
                            ctx.R5 += 1;
                            ctx.R3 -= 1;
                            {
                                var left = ctx.R3;
                                var right = 0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Second fixed band of eight rows (R3 counts from 7 down to −1),
                        // continuing from where the first band stopped. The first byte is raised
                        // to R10 and the second byte lowered to R12. Example: a clamped top of 20
                        // gives rows 20–23 for the first band and 24–31 for this one.
                        ctx.R3 = 0X07;
                        while (true)
                        {
                            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            ctx.R1 = ctx.R5 << 1;
                            ctx.R2 = ctx.R6 + ctx.R1;
                            ctx.R0 = Memory.Read8(ctx.R2, 3507081481U);
                            ctx.Z = ctx.R0 - 0xF0U == 0;
                            var filled = false;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2 + 1, 3506884870U);
                                ctx.Z = ctx.R0 - 0xF0U == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(3, 2, 2, 0, 0);
                                    // R10 and R12 are moved into low registers before each byte
                                    // store.
                                    ctx.R7 = ctx.R10;
                                    Memory.Write8(ctx.R2, unchecked((byte)ctx.R7));
                                    ctx.R1 += 1;
                                    ctx.R0 = ctx.R6 + ctx.R1;
                                    ctx.R1 = ctx.R12;
                                    Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    filled = true;
                                }
                            }
                            if (!filled)
                            {
                                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                // Merge: the stored first byte is compared with R10 and replaced
                                // only when smaller.
                                ctx.R2 = ctx.R6 + ctx.R1;
                                ctx.R0 = Memory.Read8(ctx.R2, 3657554433U);
                                {
                                    var left = ctx.R0;
                                    var right = ctx.R10;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R7 = ctx.R10;
                                    Memory.Write8(ctx.R2, unchecked((byte)ctx.R7));
                                }
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                // Second byte: it is replaced by R12 only when it is greater than
                                // R12.
                                ctx.R1 += 1;
                                ctx.R1 = ctx.R6 + ctx.R1;
                                ctx.R0 = Memory.Read8(ctx.R1, 3707886849U);
                                {
                                    var left = ctx.R0;
                                    var right = ctx.R12;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R0 = ctx.R12;
                                    Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
                                }
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R5 += 1;
                            ctx.R3 -= 1;
                            {
                                var left = ctx.R3;
                                var right = 0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        // The last band runs from wherever the two fixed bands left R5 up to R8
                        // (exclusive). It runs only if R5 is still below R8 after the twelve fixed
                        // rows.
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            var left = ctx.R5;
                            var right = ctx.R8;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            while (true)
                            {
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                // R1 = row*2 and R2 is the address of the row's first byte.
                                ctx.R1 = ctx.R5 << 1;
                                ctx.R2 = ctx.R6 + ctx.R1;
                                ctx.R0 = Memory.Read8(ctx.R2, 3507147018U);
                                ctx.Z = ctx.R0 - 0xF0U == 0;
                                var filled = false;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 1, 3506950407U);
                                    ctx.Z = ctx.R0 - 0xF0U == 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Empty row: the first byte gets the low byte of the stack
                                        // word (right + 5) and the second byte gets R9 (left − 5).
                                        Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 1, 1);
                                        ctx.R3 = ctx.R13;
                                        ctx.R3 = Memory.Read8(ctx.R3, 822161665U);
                                        Memory.Write8(ctx.R2, unchecked((byte)ctx.R3));
                                        ctx.R1 += 1;
                                        ctx.R0 = ctx.R6 + ctx.R1;
                                        ctx.R7 = ctx.R9;
                                        Memory.Write8(ctx.R0, unchecked((byte)ctx.R7));
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        filled = true;
                                    }
                                }
                                if (!filled)
                                {
                                    // Merge: the stored first byte is compared with the full stack
                                    // word, reloaded for each row, and the word's low byte is
                                    // written when the stored byte is smaller.
                                    Scheduler.Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                                    ctx.R2 = ctx.R6 + ctx.R1;
                                    ctx.R0 = Memory.Read8(ctx.R2, 1117274776U);
                                    ctx.R3 = Loads.Word(ctx.R13, 3657488896U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R3;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                                        Memory.Write8(ctx.R2, unchecked((byte)ctx.R3));
                                    }
                                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                    // Second byte: it is lowered to R9 when it is larger than R9.
                                    ctx.R1 += 1;
                                    ctx.R1 = ctx.R6 + ctx.R1;
                                    ctx.R0 = Memory.Read8(ctx.R1, 3707886849U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R9;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.Z || ctx.N != ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R9;
                                        Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
                                    }
                                }
                                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // Advances the row and stops once R5 reaches R8 by signed compare.
                                ctx.R5 += 1;
                                {
                                    var left = ctx.R5;
                                    var right = ctx.R8;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.N == ctx.V)
                                    break;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Any other layout value. R7 still holds the word read from offset 4,
                        // which is tested against 0 below.
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Computes R8 = left − 5, R3 = top − 5, R12 = right + 5 and R5 = bottom +
                        // 5. The unadjusted bottom*8 is kept in R1 and top*8 in R9. Example: top
                        // 16 and bottom 48 give R3 = 11 and R5 = 53.
                        Scheduler.Cycles += 6 + ROMFetch(18, 0, 6, 0, 6);
                        ctx.R1 = 0X08;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1588158121U);
                        ctx.R2 = 0X00;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 12648641U);
                        ctx.R0 += ctx.R1;
                        ctx.R1 = ctx.R0 << 3;
                        ctx.R1 -= 5;
                        ctx.R8 = ctx.R1;
                        ctx.R3 = 0X0A;
                        ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1592352489U);
                        ctx.R3 = 0X02;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 13959381U);
                        ctx.R2 += ctx.R1;
                        ctx.R5 = ctx.R2 << 3;
                        ctx.R9 = ctx.R5;
                        ctx.R3 = ctx.R9;
                        ctx.R3 -= 5;
                        ctx.R5 = 0X0C;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 12583104U);
                        ctx.R0 += ctx.R1;
                        ctx.R0 <<= 3;
                        ctx.R0 += 5;
                        ctx.R12 = ctx.R0;
                        ctx.R1 = 0X0E;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 13697233U);
                        ctx.R2 += ctx.R0;
                        ctx.R1 = ctx.R2 << 3;
                        ctx.R5 = ctx.R1 + 5;
                        {
                            // R0 holds the halfword at offset 14. When it is zero the whole fill
                            // is skipped, as in layout 1.
                            var left = ctx.R0;
                            var right = 0U;
                            var result = unchecked(left - right);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // A layout value of 0 moves the rows inward instead of outward. Top
                            // becomes top*8 + 3 (R3 + 8 from top − 5) and bottom becomes bottom*8
                            // − 3. With top 16 and bottom 48 that gives rows 19 through 44.
                            ctx.Z = ctx.R7 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                ctx.R3 += 8;
                                ctx.R5 = ctx.R1 - 3;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Lower clamp of the start row (R3) to 0.
                                var left = ctx.R3;
                                var right = 0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R3 = 0X00;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Lower clamp of the end row (R5) to 0.
                                var left = ctx.R5;
                                var right = 0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = 0X00;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Upper clamp of the start row to 0xA0.
                                var left = ctx.R3;
                                var right = 0xA0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R3 = 0XA0;
                            }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Upper clamp of the end row to 0xA0.
                                var left = ctx.R5;
                                var right = 0xA0U;
                                var result = unchecked(left - right);
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                            }
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                ctx.R5 = 0XA0;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Pre-tested loop. The check R3 < R5 (signed) comes before each row,
                            // so an empty range writes nothing. Rows R3 through R5 − 1 have their
                            // first byte raised to R12 and their second byte lowered to R8.
                            while (true)
                            {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                {
                                    var left = ctx.R3;
                                    var right = ctx.R5;
                                    var result = unchecked(left - right);
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                }
                                if (ctx.N == ctx.V)
                                    break;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                // R1 = row*2 and R2 is the address of the row's first byte.
                                ctx.R1 = ctx.R3 << 1;
                                ctx.R2 = ctx.R6 + ctx.R1;
                                ctx.R0 = Memory.Read8(ctx.R2, 3507081481U);
                                ctx.Z = ctx.R0 - 0xF0U == 0;
                                var filled = false;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 1, 3506884870U);
                                    ctx.Z = ctx.R0 - 0xF0U == 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Empty row: writes the low bytes of R12 and R8 directly.
                                        Scheduler.Cycles += ROMFetch(3, 2, 2, 0, 0);
                                        ctx.R7 = ctx.R12;
                                        Memory.Write8(ctx.R2, unchecked((byte)ctx.R7));
                                        ctx.R1 += 1;
                                        ctx.R0 = ctx.R6 + ctx.R1;
                                        ctx.R1 = ctx.R8;
                                        Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        filled = true;
                                    }
                                }
                                if (!filled)
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                    // Merge: the first byte is replaced by R12 only when it is
                                    // smaller by signed compare.
                                    ctx.R2 = ctx.R6 + ctx.R1;
                                    ctx.R0 = Memory.Read8(ctx.R2, 3657554433U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R12;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R7 = ctx.R12;
                                        Memory.Write8(ctx.R2, unchecked((byte)ctx.R7));
                                    }
                                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                    // Second byte: it is replaced by R8 only when it is larger.
                                    ctx.R1 += 1;
                                    ctx.R1 = ctx.R6 + ctx.R1;
                                    ctx.R0 = Memory.Read8(ctx.R1, 3707886849U);
                                    {
                                        var left = ctx.R0;
                                        var right = ctx.R8;
                                        var result = unchecked(left - right);
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.V = ((left ^ right) & (left ^ result) & (1U << 31)) != 0;
                                    }
                                    if (ctx.Z || ctx.N != ctx.V)
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R0 = ctx.R8;
                                        Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
                                    }
                                }
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                // Advances the row and returns to the range check at the head of
                                // the loop.
                                ctx.R3 += 1;
                            }
                        }
                    }
                }
            }
            // Shared exit for every path. It drops the local word, then undoes the two pushes in
            // reverse order.
            Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 4;
            {
                var addr = ctx.R13;
                // Pops the three saved copies into R3–R5; the moves after them put the old R8–R10
                // back.
                ctx.R3 = Memory.Read32(addr, 1184974497U);
                ctx.R4 = Memory.Read32(addr + 0x4, 1184974497U);
                ctx.R5 = Memory.Read32(addr + 0x8, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = addr + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                var addr = ctx.R13;
                // Pops R4–R7 from the first pushed block, restoring their values from entry.
                ctx.R4 = Memory.Read32(addr, 1191200512U);
                ctx.R5 = Memory.Read32(addr + 0x4, 1191200512U);
                ctx.R6 = Memory.Read32(addr + 0x8, 1191200512U);
                ctx.R7 = Memory.Read32(addr + 0xC, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                var addr = ctx.R13;
                // The saved R14 word is popped into R0, which therefore does not survive the
                // return.
                ctx.R0 = Memory.Read32(addr, 3036722432U);
                ctx.R13 = addr + 4;
            }
            // The jump cost depends on the target address and on whether its low bit is set.
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            // If the popped address equals the entry return address (low bit ignored), control
            // simply falls out to the caller.
            if ((target & ~1U) != ra)
            {
                // A target inside the 678-byte range starting at 0x080089AE throws JumpError. The
                // unsigned subtraction makes any address below that range wrap to a large value,
                // so only the range itself passes the test. Any other target is passed to
                // IndirectJump.
                if ((target & ~1U) - 0x080089AEU < 678)
                    throw Recomp.JumpError("DrawWindowBg", 0x08008C52U, target);

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
