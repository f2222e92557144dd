/*
 * Three routines are written as ARM Thumb register code over a shared RecompContext. Each one
 * saves registers on the emulated stack, works through ctx.R0–R14 and the N/Z/C/V flags, and ends
 * by popping a return address into a register and comparing it with the LR captured on entry.
 * Cycle costs are added to the global Cycles counter block by block, and HandleEvents runs
 * whenever Cycles reaches NextEvent, including inside every loop pass.
 * UpdateBgTilemapForDungeonMap fills 16-bit rows of a buffer at 0x0202B03A,
 * TryResetDungeonMapTilesScheduledForCopy zeroes a byte grid when a flag byte is set, and
 * sub_8040BB0 chains calls through Funcs, using IsUnwinding and TryResumeAt after each one.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a byte flag in R0 and picks how many rows to fill from a byte read at a pointer
        /// loaded from 0x0203B46C, plus 4. If that byte is 6, it fills 15 counting rows and no
        /// blank rows. Otherwise a zero flag gives 16 counting rows and 3 blank rows, and a nonzero
        /// flag gives 14 counting rows. Counting rows start at row 1 and blank rows follow them
        /// directly. R4–R8 are restored, and R0 ends up holding the popped return address.
        /// </summary>
        public static void UpdateBgTilemapForDungeonMap(RecompContext ctx)
        {
            // This is the entry LR with the Thumb bit cleared. The end of the routine compares it
            // with the popped target to choose between a plain return and IndirectJump.
            var returnAddress = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(3, 3, 3, 2, 1);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);

            // push { r4-r7, lr }
            var oldSp = ctx.R13;
            // The frame grows down 20 bytes, with R4 at the lowest address and LR at the top, so
            // the pops at the end read the registers back in the same order.
            var frame = oldSp - 4 * 5u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R7);
            Write32(frame + 16u, ctx.R14);
            // Subtracting SequentialSaving lowers the charge for the five contiguous word stores
            // just made.
            Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = oldSp - 4 * 5u;
            // R8 is a high register, so it is copied through R7 and pushed on its own below the
            // R4–LR frame. For that reason the epilogue pops it first.
            ctx.R7 = ctx.R8;
            // push { r8 }
            var sp = ctx.R13;
            Write32(sp - 4u, ctx.R7);
            ctx.R13 = sp - 4u;
            // Shifting left 24 and then right 24 keeps only the low byte of the argument, so 0x1FF
            // becomes 0xFF. The result moves to R1 because R0 is reused for the pointer load.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.R0 = 0x0203B46C;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671492102u);
            ctx.R0 = Read8(ctx.R0 + 4u, 3506819333u);
            // Z is set only when the byte equals 6, and that case ignores the R1 flag entirely.
            var mapModeDiff = ctx.R0 - 6u;
            ctx.Z = mapModeDiff == 0u;
            if (ctx.Z)
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // In mode 6, R7 holds 15 counting rows and R8 holds 0 blank rows.
                ctx.R7 = 15;
                ctx.R0 = 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R8 = ctx.R0;
            }
            else
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // In any other mode, the byte flag decides the layout: zero gives 16 counting rows
                // and 3 blank rows.
                var fullMap = ctx.R1;
                ctx.Z = fullMap == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 16;
                    ctx.R0 = 3;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R8 = ctx.R0;
                }
                else
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // A nonzero flag gives 14 counting rows and no blank rows. R4 is zeroed only
                    // to carry 0 into R8.
                    ctx.R7 = 14;
                    ctx.R4 = 0;
                    ctx.R8 = ctx.R4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // R6 is the next entry value, starting at 0xE0B8. R2 is the row index, starting at 1,
            // so row 0 of the buffer is never written. R1 counts the rows done.
            ctx.R6 = 0xE0B8;
            ctx.R2 = 1;
            ctx.R1 = 0;
            var firstRow = ctx.R1;
            var tiledRows = ctx.R7;
            // This is a signed compare of 0 against R7, where N == V means the count is 0 or less.
            // R7 is 14, 15 or 16 on every path here, so the counting loop always runs.
            var firstRowDiff = firstRow - tiledRows;
            ctx.N = (int)firstRowDiff < 0;
            ctx.V = (int)((firstRow ^ tiledRows) & (firstRow ^ firstRowDiff)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                // R12 keeps the buffer base because R4 is reused inside the loop for the next row
                // index.
                ctx.R4 = 0x0202B03A;
                ctx.R12 = ctx.R4;
                while (true)
                {
                    // Each row charges its fetch cost and checks for due events, so scheduled
                    // events still run partway through a long fill.
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);

                    // The row address is base + row * 64, so each row spans 32 halfwords. For
                    // example, row 3 starts at 0x0202B03A + 192 = 0x0202B0FA.
                    ctx.R0 = ctx.R2 << 6;
                    ctx.R4 = ctx.R12;
                    ctx.R3 = ctx.R0 + ctx.R4;
                    // The next row index and the next done-count are staged in R4 and R5, because
                    // the inner loop overwrites R2.
                    ctx.R4 = ctx.R2 + 1u;
                    ctx.R5 = ctx.R1 + 1u;
                    // The column counter starts at 27 and the loop exits only once the counter
                    // goes below zero. That writes 28 halfwords (56 bytes) per row and leaves the
                    // last 4 halfwords of each 64-byte row as they were.
                    ctx.R2 = 27;
                    while (true)
                    {
                        Cycles += ROMFetch(7, 1, 1, 0, 0);
                        if (Cycles >= NextEvent)
                            HandleEvents(ctx);

                        // Each pass writes the current value, then advances R6 with a 16-bit wrap
                        // through the shift pair. With 16 rows, the 448 entries run from 0xE0B8 to
                        // 0xE277, and R6 ends at 0xE278.
                        ctx.R1 = ctx.R6;
                        ctx.R0 = ctx.R1 + 1u;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R6 = ctx.R0 >> 16;
                        Write16(ctx.R3, (ushort)ctx.R1);
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R2 = ctx.R2 - 1u;
                        var remaining = ctx.R2;
                        // N != V holds exactly when R2 has turned negative, which is right after
                        // the write made while R2 was 0.
                        var remainingDiff = remaining - 0u;
                        ctx.N = (int)remainingDiff < 0;
                        ctx.V = (int)((remaining ^ 0u) & (remaining ^ remainingDiff)) < 0;
                        if (ctx.N != ctx.V)
                            break;

                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R4;
                    ctx.R1 = ctx.R5;
                    var row = ctx.R1;
                    var rowCount = ctx.R7;
                    // The loop stops once the rows done reach R7 in a signed compare. R2 is left
                    // holding the row after the last counting row, and the blank phase picks up
                    // from there.
                    var rowDiff = row - rowCount;
                    ctx.N = (int)rowDiff < 0;
                    ctx.V = (int)((row ^ rowCount) & (row ^ rowDiff)) < 0;
                    if (ctx.N == ctx.V)
                        break;

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = 0;
            // The blank phase runs only in the case that set R8 to 3, that is, a mode other than 6
            // with a zero flag.
            var firstBlankRow = ctx.R1;
            var blankRows = ctx.R8;
            var firstBlankDiff = firstBlankRow - blankRows;
            ctx.N = (int)firstBlankDiff < 0;
            ctx.Z = firstBlankDiff == 0u;
            ctx.C = firstBlankRow >= blankRows;
            ctx.V = (int)((firstBlankRow ^ blankRows) & (firstBlankRow ^ firstBlankDiff)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // The blank value is 224 << 8 = 0xE000, held in R3. It uses the same base and
                // 64-byte stride, continuing from R2, so with 16 counting rows the blank rows are
                // 17, 18 and 19.
                ctx.R6 = 0x0202B03A;
                ctx.R0 = 224;
                ctx.R0 = ctx.R0 << 8;
                ctx.R3 = ctx.R0;
                while (true)
                {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);

                    ctx.R0 = ctx.R2 << 6;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R4 = ctx.R2 + 1u;
                    ctx.R5 = ctx.R1 + 1u;
                    // Each blank row has the same 28-entry width as a counting row, but every
                    // entry is written as 0xE000.
                    ctx.R2 = 27;
                    while (true)
                    {
                        Cycles += ROMFetch(3, 1, 1, 0, 0);
                        if (Cycles >= NextEvent)
                            HandleEvents(ctx);

                        Write16(ctx.R0, (ushort)ctx.R3);
                        ctx.R0 = ctx.R0 + 2u;
                        ctx.R2 = ctx.R2 - 1u;
                        var remaining = ctx.R2;
                        var remainingDiff = remaining - 0u;
                        ctx.N = (int)remainingDiff < 0;
                        ctx.V = (int)((remaining ^ 0u) & (remaining ^ remainingDiff)) < 0;
                        if (ctx.N != ctx.V)
                            break;

                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R4;
                    ctx.R1 = ctx.R5;
                    var row = ctx.R1;
                    var rowCount = ctx.R8;
                    var rowDiff = row - rowCount;
                    ctx.N = (int)rowDiff < 0;
                    ctx.Z = rowDiff == 0u;
                    ctx.C = row >= rowCount;
                    ctx.V = (int)((row ^ rowCount) & (row ^ rowDiff)) < 0;
                    if (ctx.N == ctx.V)
                        break;

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            // pop { r8 }
            var highSp = ctx.R13;
            ctx.R3 = Read32(highSp, 3169893616u);
            ctx.R13 = highSp + 4u;
            ctx.R8 = ctx.R3;
            // pop { r4-r7 }
            var lowSp = ctx.R13;
            ctx.R4 = Read32(lowSp, 1191200512u);
            ctx.R5 = Read32(lowSp + 4u, 1191200512u);
            ctx.R6 = Read32(lowSp + 8u, 1191200512u);
            ctx.R7 = Read32(lowSp + 12u, 1191200512u);
            Cycles -= SequentialSaving(lowSp, 4);
            ctx.R13 = lowSp + 16u;
            var pcSp = ctx.R13;
            // The saved LR is popped into R0, so R0 carries no result out of this routine.
            ctx.R0 = Read32(pcSp, 0u);
            ctx.R13 = pcSp + 4u;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target that differs from the entry LR is dispatched through IndirectJump. Targets
            // inside [0x08040ABE, 0x08040B60) raise JumpError instead.
            if ((target & ~1u) != returnAddress)
            {
                // Unsigned subtraction wraps for addresses below the start, so a single compare
                // checks both ends. For example, 0x08040AC0 gives 2 and throws, while 0x08040AB0
                // wraps to a huge value and does not.
                if ((target & ~1u) - 0x08040ABEu < 162u)
                {
                    throw JumpError("UpdateBgTilemapForDungeonMap", 0x08040B54u, target);
                }

                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Reads a base pointer stored at 0x0203B418 and checks the byte at base + 0x1BDD2. When
        /// that byte is nonzero, it zeroes 32 rows of a byte grid at base + 0x1BA2C and then clears
        /// the byte, so a repeat call does nothing until the byte is set again. R4–R5 are restored,
        /// and R0 ends holding the popped return address.
        /// </summary>
        public static void TryResetDungeonMapTilesScheduledForCopy(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += 4 + ROMFetch(3, 3, 2, 3, 1);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);

            // push { r4-r5, lr }
            var oldSp = ctx.R13;
            var frame = oldSp - 4 * 3u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = oldSp - 4 * 3u;
            ctx.R0 = 0x0203B418;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 408426584u);
            ctx.R1 = 0x1BDD2;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R0 = Read8(ctx.R0, 3491155990u);
            var scheduled = ctx.R0;
            var scheduledDiff = scheduled - 0u;
            ctx.N = (int)scheduledDiff < 0;
            ctx.Z = scheduledDiff == 0u;
            ctx.C = scheduled >= 0u;
            ctx.V = (int)((scheduled ^ 0u) & (scheduled ^ scheduledDiff)) < 0;
            // When the flag byte is zero, both the grid and the flag are left untouched.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = 0;
                ctx.R2 = 0x1BA2C;
                // R5 is the grid base, R4 holds the zero stored by every write, and R1 is the row
                // index, starting at 0.
                ctx.R5 = ctx.R3 + ctx.R2;
                ctx.R4 = 0;
                while (true)
                {
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);

                    // The row offset is ((row << 3) - row) << 2 = row * 28, plus 0x37 to start at
                    // the top of the 56-byte span. For example, row 2 starts writing at grid + 111
                    // and stops at grid + 56.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R2 = ctx.R1 + 1u;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    // The counter starts at 0x37 = 55 and exits after going negative, so each row
                    // writes 56 bytes while walking downward.
                    ctx.R1 = 0x37;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R0 = ctx.R0 + 0x37u;
                    while (true)
                    {
                        Cycles += ROMFetch(3, 1, 1, 0, 0);
                        if (Cycles >= NextEvent)
                            HandleEvents(ctx);

                        Write8(ctx.R0, (byte)ctx.R4);
                        ctx.R0 = ctx.R0 - 1u;
                        ctx.R1 = ctx.R1 - 1u;
                        var remaining = ctx.R1;
                        var remainingDiff = remaining - 0u;
                        ctx.N = (int)remainingDiff < 0;
                        ctx.V = (int)((remaining ^ 0u) & (remaining ^ remainingDiff)) < 0;
                        if (ctx.N != ctx.V)
                            break;

                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R2;
                    var row = ctx.R1;
                    // The exit test is a signed greater-than (Z clear and N == V), so rows 0
                    // through 31 are processed. The last row reaches grid + 923.
                    var lastRow = 31u;
                    var rowDiff = row - lastRow;
                    ctx.N = (int)rowDiff < 0;
                    ctx.Z = rowDiff == 0u;
                    ctx.V = (int)((row ^ lastRow) & (row ^ rowDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;

                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 1 + ROMFetch(2, 2, 1, 0, 1);
                ctx.R1 = 0;
                ctx.R2 = 0x1BDD2;
                var baseAddress = ctx.R3;
                var offset = ctx.R2;
                // The flag byte is cleared only after the whole grid has been zeroed.
                var flagAddress = baseAddress + offset;
                ctx.N = (int)flagAddress < 0;
                ctx.Z = flagAddress == 0u;
                ctx.C = flagAddress < baseAddress;
                ctx.V = (int)((baseAddress ^ flagAddress) & (offset ^ flagAddress)) < 0;
                ctx.R0 = flagAddress;
                Write8(ctx.R0, (byte)ctx.R1);
            }

            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // pop { r4-r5 }
            var popSp = ctx.R13;
            ctx.R4 = Read32(popSp, 1191200512u);
            ctx.R5 = Read32(popSp + 4u, 1191200512u);
            Cycles -= SequentialSaving(popSp, 2);
            ctx.R13 = popSp + 8u;
            var pcSp = ctx.R13;
            // The saved LR is popped into R0, so nothing is returned in R0.
            ctx.R0 = Read32(pcSp, 3021517848u);
            ctx.R13 = pcSp + 4u;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Wrapping subtraction checks the range [0x08040B62, 0x08040BB0) with a single
                // compare. Targets in that range raise JumpError, and other mismatches go to
                // IndirectJump.
                if ((target & ~1u) - 0x08040B62u < 78u)
                {
                    throw JumpError("TryResetDungeonMapTilesScheduledForCopy", 0x08040BA2u, target);
                }

                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Keeps R0 in R6, R1 in R7 and the low byte of R2 in R10. It returns in R0 the byte given
        /// by MoveHasSineWobble, which is kept in both R5 and R9. sub_8040C4C is called only when
        /// sub_8042768's low byte is nonzero, sub_80414C0's low byte is zero, the R10 byte is
        /// nonzero, and the signed halfword read after sub_800ECB8 is nonzero. R4–R10 are restored
        /// from the stack.
        /// </summary>
        public static void sub_8040BB0(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(8, 2, 2, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);

            // push { r4-r7, lr }
            var oldSp = ctx.R13;
            var frame = oldSp - 4 * 5u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R7);
            Write32(frame + 16u, ctx.R14);
            Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = oldSp - 4 * 5u;
            // The push takes only low registers, so R8–R10 are saved by first copying them into
            // R5–R7. The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push { r8-r10 }
            var highSp = ctx.R13;
            var highFrame = highSp - 4 * 3u;
            Write32(highFrame, ctx.R5);
            Write32(highFrame + 4u, ctx.R6);
            Write32(highFrame + 8u, ctx.R7);
            Cycles -= SequentialSaving(highFrame, 3);
            ctx.R13 = highSp - 4 * 3u;
            ctx.R6 = ctx.R0;
            // Adding 0 copies R1 into R7 while updating V, as a flag-setting move does. The same
            // pattern appears before several calls below.
            var moveArg = ctx.R1;
            var moveSum = moveArg + 0u;
            ctx.V = (int)((moveArg ^ moveSum) & (0u ^ moveSum)) < 0;
            ctx.R7 = moveSum;
            ctx.R2 = ctx.R2 << 24;
            var flag = ctx.R2 >> 24;
            ctx.N = (int)flag < 0;
            ctx.Z = flag == 0u;
            ctx.C = (ctx.R2 & 0x800000u) != 0u;
            ctx.R2 = flag;
            ctx.R10 = ctx.R2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set. TryResumeAt gets the same address minus
            // 1. If unwinding is in progress and resuming there fails, the routine returns at once
            // without popping its frame.
            ctx.R14 = 0x08040BC9;
            Funcs.MoveHasSpecialEffect(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040BC8))
            {
                return;
            }

            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // R8 keeps MoveHasSpecialEffect's result, which the later calls receive in R2.
            ctx.R8 = ctx.R0;
            // The halfword at R7 + 2 is reloaded into R4 before each weather call, because R4
            // carries it into R0 afterwards.
            ctx.R4 = LibRecomp.Loads.Halfword(ctx.R7 + 2u, 4030591037u);
            var weatherArg = ctx.R6;
            var weatherSum = weatherArg + 0u;
            ctx.N = (int)weatherSum < 0;
            ctx.Z = weatherSum == 0u;
            ctx.C = weatherSum < weatherArg;
            ctx.V = (int)((weatherArg ^ weatherSum) & (0u ^ weatherSum)) < 0;
            ctx.R0 = weatherSum;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040BD3;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040BD2))
            {
                return;
            }

            Cycles += ROMFetch(7, 0, 0, 0, 0);
            // The weather result is cut to a byte and passed in R1, with the halfword in R0 and
            // the special-effect result in R2.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            var wobbleArg = ctx.R4;
            var wobbleSum = wobbleArg + 0u;
            ctx.N = (int)wobbleSum < 0;
            ctx.Z = wobbleSum == 0u;
            ctx.C = wobbleSum < wobbleArg;
            ctx.V = (int)((wobbleArg ^ wobbleSum) & (0u ^ wobbleSum)) < 0;
            ctx.R0 = wobbleSum;
            ctx.R2 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040BE1;
            Funcs.MoveHasSineWobble(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040BE0))
            {
                return;
            }

            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            // The wobble result is truncated to a byte and copied to both R5 and R9. Each exit
            // path returns one of them.
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.R9 = ctx.R5;
            ctx.R4 = LibRecomp.Loads.Halfword(ctx.R7 + 2u, 4030591037u);
            var secondWeatherArg = ctx.R6;
            var secondWeatherSum = secondWeatherArg + 0u;
            ctx.N = (int)secondWeatherSum < 0;
            ctx.Z = secondWeatherSum == 0u;
            ctx.C = secondWeatherSum < secondWeatherArg;
            ctx.V = (int)((secondWeatherArg ^ secondWeatherSum) & (0u ^ secondWeatherSum)) < 0;
            ctx.R0 = secondWeatherSum;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040BEF;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040BEE))
            {
                return;
            }

            Cycles += ROMFetch(7, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            var moveIdArg = ctx.R4;
            var moveIdSum = moveIdArg + 0u;
            ctx.N = (int)moveIdSum < 0;
            ctx.Z = moveIdSum == 0u;
            ctx.C = moveIdSum < moveIdArg;
            ctx.V = (int)((moveIdArg ^ moveIdSum) & (0u ^ moveIdSum)) < 0;
            ctx.R0 = moveIdSum;
            ctx.R2 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040BFD;
            Funcs.GetEffectiveMoveId(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040BFC))
            {
                return;
            }

            // GetEffectiveMoveId's result is cut to 16 bits before being passed to sub_800ECB8.
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            var moveId = ctx.R0 >> 16;
            ctx.N = (int)moveId < 0;
            ctx.Z = moveId == 0u;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = moveId;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040C05;
            Funcs.sub_800ECB8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040C04))
            {
                return;
            }

            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = 0;
            // The R0 returned by sub_800ECB8 is used as an address. The signed halfword at offset
            // 0 is kept in R4 to decide later whether sub_8040C4C runs.
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4026658817u);
            var checkArg = ctx.R6;
            var checkSum = checkArg + 0u;
            ctx.N = (int)checkSum < 0;
            ctx.Z = checkSum == 0u;
            ctx.C = checkSum < checkArg;
            ctx.V = (int)((checkArg ^ checkSum) & (0u ^ checkSum)) < 0;
            ctx.R0 = checkSum;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08040C0F;
            Funcs.sub_8042768(ctx);
            if (IsUnwinding && !TryResumeAt(0x08040C0E))
            {
                return;
            }

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 sets Z from the low byte alone, so a return value of 0x100 counts
            // as zero.
            ctx.R0 = ctx.R0 << 24;
            var firstCheck = ctx.R0;
            ctx.Z = firstCheck == 0u;
            // useTableValue selects the exit that may call sub_8040C4C and returns R9. Every other
            // path returns R5.
            var useTableValue = false;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                var secondArg = ctx.R7;
                var secondSum = secondArg + 0u;
                ctx.N = (int)secondSum < 0;
                ctx.Z = secondSum == 0u;
                ctx.C = secondSum < secondArg;
                ctx.V = (int)((secondArg ^ secondSum) & (0u ^ secondSum)) < 0;
                ctx.R1 = secondSum;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08040C1D;
                Funcs.sub_80414C0(ctx);
                if (IsUnwinding && !TryResumeAt(0x08040C1C))
                {
                    return;
                }

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var secondCheck = ctx.R0;
                ctx.Z = secondCheck == 0u;
                // A nonzero low byte from sub_80414C0 leads to the R5 exit.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    var savedFlag = ctx.R0;
                    // A zero flag byte from the caller's R2 also leads to the R5 exit.
                    ctx.Z = savedFlag == 0u;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        useTableValue = true;
                    }
                }
            }

            if (!useTableValue)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // This exit skips sub_8040C4C and returns R5, the wobble byte.
                var resultArg = ctx.R5;
                var resultSum = resultArg + 0u;
                ctx.N = (int)resultSum < 0;
                ctx.Z = resultSum == 0u;
                ctx.C = resultSum < resultArg;
                ctx.V = (int)((resultArg ^ resultSum) & (0u ^ resultSum)) < 0;
                ctx.R0 = resultSum;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tableValue = ctx.R4;
                var tableDiff = tableValue - 0u;
                ctx.N = (int)tableDiff < 0;
                ctx.Z = tableDiff == 0u;
                ctx.C = tableValue >= 0u;
                ctx.V = (int)((tableValue ^ 0u) & (tableValue ^ tableDiff)) < 0;
                // A zero halfword skips sub_8040C4C but still ends in this exit's return of R9.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    var tableArg = ctx.R7;
                    var tableSum = tableArg + 0u;
                    ctx.N = (int)tableSum < 0;
                    ctx.Z = tableSum == 0u;
                    ctx.C = tableSum < tableArg;
                    ctx.V = (int)((tableArg ^ tableSum) & (0u ^ tableSum)) < 0;
                    ctx.R1 = tableSum;
                    // sub_8040C4C receives the first argument, the second argument and the
                    // special-effect result in R0–R2.
                    ctx.R2 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08040C3B;
                    Funcs.sub_8040C4C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08040C3A))
                    {
                        return;
                    }
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R9 is returned here. It was given the same wobble byte as R5.
                ctx.R0 = ctx.R9;
            }

            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // pop { r3-r5 }
            var highPopSp = ctx.R13;
            // The saved R8–R10 values are popped into R3–R5 and then moved back up, matching the
            // way they were pushed.
            ctx.R3 = Read32(highPopSp, 1184974497u);
            ctx.R4 = Read32(highPopSp + 4u, 1184974497u);
            ctx.R5 = Read32(highPopSp + 8u, 1184974497u);
            Cycles -= SequentialSaving(highPopSp, 3);
            ctx.R13 = highPopSp + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop { r4-r7 }
            var lowPopSp = ctx.R13;
            ctx.R4 = Read32(lowPopSp, 1191724808u);
            ctx.R5 = Read32(lowPopSp + 4u, 1191724808u);
            ctx.R6 = Read32(lowPopSp + 8u, 1191724808u);
            ctx.R7 = Read32(lowPopSp + 12u, 1191724808u);
            Cycles -= SequentialSaving(lowPopSp, 4);
            ctx.R13 = lowPopSp + 16u;
            var pcSp = ctx.R13;
            // The return address is popped into R1 so that R0 keeps the result.
            ctx.R1 = Read32(pcSp, 0u);
            ctx.R13 = pcSp + 4u;
            var target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Wrapping subtraction checks the range [0x08040BB2, 0x08040C4A) with a single
                // compare. Matching targets raise JumpError, and other mismatches go through
                // IndirectJump.
                if ((target & ~1u) - 0x08040BB2u < 152u)
                {
                    throw JumpError("sub_8040BB0", 0x08040C48u, target);
                }

                IndirectJump(ctx, target);
            }
        }
    }
}
