/*
 * Recompiled Thumb routine that rebuilds 16 consecutive entries of the background palette buffer
 * from 8-bit-per-channel color records in work RAM. The 16-bit argument in R0 selects a 20-byte
 * entry at 0x3000C00, which holds an amount halfword and a word of three factor bytes, and a block
 * of sixteen 4-byte color records at 0x3000400. If the amount is above 0xFF, each record is only
 * cut to 5-bit channels. Otherwise each channel is first scaled by a factor blended from the
 * matching factor byte toward 255. Each packed color is written to a stack halfword and handed to
 * SetBGPaletteBufferColor. Register pushes and pops go through emulated memory, cycles are charged
 * to Scheduler, and the method returns early when a callee unwinds and TryResumeAt fails.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.RecompContext;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using System.Runtime.CompilerServices;
using static RecompiledFuncs.Funcs;
namespace RecompiledFuncs;
public static unsafe partial class Funcs
{
    public static partial class Original
	{
        /// <summary>
        /// Takes its argument in R0 and leaves R4–R10 and R13 as they were on entry. It exits
        /// through the saved R14, which it pops into R0, so R0 holds no computed result afterwards.
        /// </summary>
        public static void DesaturateRow(RecompContext ctx)
        {
            // Captured before anything is pushed, so the exit check can tell a normal return from
            // a jump elsewhere; bit 0 is the Thumb marker and is cleared for the comparison.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14, 4, 5, 2, 3);
            // Pending scheduler events run here at entry and again at the top of each loop
            // iteration, so long rows cannot delay them by more than one iteration.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint outerSp = ctx.R13;
            // Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest address,
            // matching the pop order at the end.
            uint outerBase = outerSp - 0x14;
            Write32(outerBase, ctx.R4);
            Write32(outerBase + 0x4, ctx.R5);
            Write32(outerBase + 0x8, ctx.R6);
            Write32(outerBase + 0xC, ctx.R7);
            Write32(outerBase + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(outerBase, 5);
            ctx.R13 = outerSp - 0x14;
            // Thumb pushes take only low registers, so R8–R10 are copied into R5–R7 and pushed as
            // a second group; the epilogue reverses this.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint innerSp = ctx.R13;
            uint innerBase = innerSp - 0xC;
            Write32(innerBase, ctx.R5);
            Write32(innerBase + 0x4, ctx.R6);
            Write32(innerBase + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(innerBase, 3);
            ctx.R13 = innerSp - 0xC;
            // 16-byte local frame: [SP] holds the factor word, SP+4 the scratch color halfword,
            // and SP+8 and SP+C the red and green factors.
            ctx.R13 = ctx.R13 - 0x10;
            // Keeps only the low 16 bits of the argument.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            // R1 = (R0*4 + R0)*4 = R0*20, the entry stride; for index 2 the entry is at 0x3000C28.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R2 = 0x3000C00;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R2 = Loads.Halfword(ctx.R1 + 0x2, 0x91009100);
            ctx.R1 = Loads.Word(ctx.R1 + 0x4, 0x5000500);
            // The factor word is stored to the stack so its bytes can later be read one at a time
            // at SP+0, SP+1 and SP+2.
            Write32(ctx.R13, ctx.R1);
            // Shifting left by 20 and then logically right by 16 gives (index & 0xFFF)*16, the
            // first palette index of the block; for index 2 this is 32, and R9 keeps it for the
            // loops.
            ctx.R0 = ctx.R0 << 20;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R9 = ctx.R0;
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 0x3000400;
            // Each color record is 4 bytes and each block is 16 records, so index 2 starts at
            // 0x3000400 + 32*4 = 0x3000480.
            ctx.R5 = ctx.R1 + ctx.R0;
            uint amount = ctx.R2;
            uint amountLimit = 0xFF;
            uint amountDiff = amount - amountLimit;
            ctx.Z = amountDiff == 0;
            ctx.C = amount >= amountLimit;
            // Unsigned "higher" test: an amount of 0x100 or more takes the unscaled path, while
            // 0xFF and below take the scaled path.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 counts records from 0, R7 is the 0xF8 mask that keeps the top five bits of a
                // byte, and R4 points at the scratch halfword.
                ctx.R6 = 0x00;
                ctx.R7 = 0xF8;
                ctx.R4 = ctx.R13 + 0x4;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 4, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Packs the record into 15 bits: byte 2 goes to bits 10–14, byte 1 to bits 5–9
                    // and byte 0 to bits 0–4. For bytes 0xFF, 0x80, 0x08 (byte 0 first) this gives
                    // 0x1F | 0x200 | 0x400 = 0x61F.
                    ctx.R0 = Read8(ctx.R5 + 0x2, 0x40014001);
                    ctx.R1 = ctx.R7;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 << 7;
                    ctx.R2 = Read8(ctx.R5 + 0x1, 0x40104010);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    ctx.R2 = Read8(ctx.R5, 0x40104010);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 >> 3;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    // The color is passed by address: R0 carries palette index R9 + R6 and R1
                    // points at this stack halfword.
                    Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R1 = ctx.R9;
                    ctx.R0 = ctx.R1 + ctx.R6;
                    uint colorSource = ctx.R4;
                    uint colorAddend = 0x0;
                    uint colorResult = colorSource + colorAddend;
                    ctx.N = (int)colorResult < 0;
                    ctx.Z = colorResult == 0;
                    ctx.C = colorResult < colorSource;
                    ctx.V = (int)((colorSource ^ colorResult) & (colorAddend ^ colorResult)) < 0;
                    ctx.R1 = colorResult;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 receives the return point with bit 0 set for Thumb, and TryResumeAt is
                    // given the same address with that bit cleared.
                    ctx.R14 = 0x80042C3;
                    Funcs.SetBGPaletteBufferColor(ctx);
                    // If the callee started unwinding and execution cannot resume at this call
                    // site, the method returns at once without restoring registers.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80042C2)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 0x4;
                    ctx.R6 = ctx.R6 + 0x1;
                    uint counter = ctx.R6;
                    uint countLimit = 0xF;
                    uint countDiff = counter - countLimit;
                    ctx.N = (int)countDiff < 0;
                    ctx.Z = countDiff == 0;
                    ctx.C = counter >= countLimit;
                    ctx.V = (int)((counter ^ countLimit) & (counter ^ countDiff)) < 0;
                    // Signed greater-than after the increment, so R6 runs 0 through 15 and the
                    // loop writes 16 colors.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Scaled path: computes three channel factors as v = c + (amount*(255 - c) >> 8)
                // from factor bytes 0, 1 and 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Read8(ctx.R0, 0x1A581A58);
                ctx.R3 = 0xFF;
                // R3 keeps 0xFF through all three factor computations, and R2 keeps the amount,
                // because no call happens between them.
                ctx.R0 = ctx.R3 - ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint firstProduct = ctx.R2 * ctx.R0;
                ctx.R0 = firstProduct;
                uint firstValue = ctx.R0;
                uint firstZero = 0x0;
                uint firstDiff = firstValue - firstZero;
                ctx.N = (int)firstDiff < 0;
                ctx.V = (int)((firstValue ^ firstZero) & (firstValue ^ firstDiff)) < 0;
                // N == V means the product is signed non-negative. Otherwise 0xFF is added first
                // so the arithmetic shift right by 8 rounds toward zero rather than down.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xFF;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                // Example: c = 128 and amount = 128 give 127*128 = 16256, 16256 >> 8 = 63, v =
                // 191. The result is truncated to 16 bits and kept at SP+8 as the factor for byte
                // 0.
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                Write32(ctx.R13 + 0x8, ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R1 = Read8(ctx.R0 + 0x1, 0x43504350);
                ctx.R0 = ctx.R3 - ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint secondProduct = ctx.R2 * ctx.R0;
                ctx.R0 = secondProduct;
                uint secondValue = ctx.R0;
                uint secondZero = 0x0;
                uint secondDiff = secondValue - secondZero;
                ctx.N = (int)secondDiff < 0;
                ctx.V = (int)((secondValue ^ secondZero) & (secondValue ^ secondDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xFF;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // The factor from byte 1 goes to SP+C.
                Write32(ctx.R13 + 0xC, ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R1 = Read8(ctx.R0 + 0x2, 0x43504350);
                ctx.R0 = ctx.R3 - ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint thirdProduct = ctx.R2 * ctx.R0;
                ctx.R0 = thirdProduct;
                uint thirdValue = ctx.R0;
                uint thirdZero = 0x0;
                uint thirdDiff = thirdValue - thirdZero;
                ctx.N = (int)thirdDiff < 0;
                ctx.V = (int)((thirdValue ^ thirdZero) & (thirdValue ^ thirdDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xFF;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // The factor from byte 2 stays in R10, and the other two stay on the stack,
                // because the divide and palette calls in the loop may overwrite R0–R3.
                ctx.R10 = ctx.R0;
                ctx.R6 = 0x00;
                ctx.R7 = ctx.R13 + 0x4;
                ctx.R0 = 0xF8;
                // R8 holds the 0xF8 mask and R7 points at the scratch halfword; R6 again counts
                // the 16 records.
                ctx.R8 = ctx.R0;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Byte 2 is multiplied by its factor and divided by 255 through __divsi3,
                    // which truncates. For example, 200*191 = 38200, and 38200 / 255 = 149.
                    ctx.R0 = Read8(ctx.R5 + 0x2, 0x43414341);
                    ctx.R1 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    uint blueProduct = ctx.R0 * ctx.R1;
                    ctx.R1 = blueProduct;
                    uint movSource = ctx.R1;
                    uint movAddend = 0x0;
                    uint movResult = movSource + movAddend;
                    ctx.C = movResult < movSource;
                    ctx.V = (int)((movSource ^ movResult) & (movAddend ^ movResult)) < 0;
                    ctx.R0 = movResult;
                    uint blueDivisor = 0xFF;
                    ctx.N = (int)blueDivisor < 0;
                    ctx.Z = blueDivisor == 0;
                    ctx.R1 = blueDivisor;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8004335;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004334)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 2, 1);
                    uint quotient = ctx.R0;
                    uint quotientAddend = 0x0;
                    uint quotientSum = quotient + quotientAddend;
                    ctx.V = (int)((quotient ^ quotientSum) & (quotientAddend ^ quotientSum)) < 0;
                    ctx.R4 = quotientSum;
                    ctx.R0 = ctx.R8;
                    // Masking with 0xF8 and shifting left by 7 places the top five bits in bits
                    // 10–14; C takes bit 25, the last bit shifted out. For 149, 149 & 0xF8 = 144,
                    // giving 0x4800.
                    ctx.R4 = ctx.R4 & ctx.R0;
                    uint shiftedBlue = ctx.R4 << 7;
                    ctx.C = (ctx.R4 & 0x2000000) != 0;
                    ctx.R4 = shiftedBlue;
                    ctx.R0 = Read8(ctx.R5 + 0x1, 0x43484730);
                    // Byte 1 uses the factor stored at SP+C, and the masked quotient is shifted
                    // into bits 5–9.
                    ctx.R1 = Loads.Word(ctx.R13 + 0xC, 0x21FF21FF);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    uint greenProduct = ctx.R1 * ctx.R0;
                    ctx.R0 = greenProduct;
                    uint greenDivisor = 0xFF;
                    ctx.N = (int)greenDivisor < 0;
                    ctx.Z = greenDivisor == 0;
                    ctx.R1 = greenDivisor;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8004349;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004348)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 2, 1);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint shiftedGreen = ctx.R0 << 2;
                    ctx.C = (ctx.R0 & 0x40000000) != 0;
                    ctx.R0 = shiftedGreen;
                    ctx.R4 = ctx.R4 | ctx.R0;
                    ctx.R0 = Read8(ctx.R5, 0x43484730);
                    // Byte 0 uses the factor stored at SP+8, and the masked quotient is shifted
                    // right by 3 into bits 0–4.
                    ctx.R1 = Loads.Word(ctx.R13 + 0x8, 0x21FF21FF);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    uint redProduct = ctx.R1 * ctx.R0;
                    ctx.R0 = redProduct;
                    uint redDivisor = 0xFF;
                    ctx.N = (int)redDivisor < 0;
                    ctx.Z = redDivisor == 0;
                    ctx.R1 = redDivisor;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800435D;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800435C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 >> 3;
                    ctx.R4 = ctx.R4 | ctx.R0;
                    // The hand-off matches the unscaled path: the color goes through the stack
                    // halfword to SetBGPaletteBufferColor at palette index R9 + R6.
                    Write16(ctx.R7, (ushort)ctx.R4);
                    ctx.R1 = ctx.R9;
                    ctx.R0 = ctx.R1 + ctx.R6;
                    uint colorSource = ctx.R7;
                    uint colorAddend = 0x0;
                    uint colorResult = colorSource + colorAddend;
                    ctx.N = (int)colorResult < 0;
                    ctx.Z = colorResult == 0;
                    ctx.C = colorResult < colorSource;
                    ctx.V = (int)((colorSource ^ colorResult) & (colorAddend ^ colorResult)) < 0;
                    ctx.R1 = colorResult;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8004371;
                    Funcs.SetBGPaletteBufferColor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8004370)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 0x4;
                    ctx.R6 = ctx.R6 + 0x1;
                    uint counter = ctx.R6;
                    uint countLimit = 0xF;
                    uint countDiff = counter - countLimit;
                    ctx.N = (int)countDiff < 0;
                    ctx.Z = countDiff == 0;
                    ctx.C = counter >= countLimit;
                    ctx.V = (int)((counter ^ countLimit) & (counter ^ countDiff)) < 0;
                    // The same signed bound as the first loop applies, so this loop also writes 16
                    // colors.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 16-byte local frame before restoring registers.
            ctx.R13 = ctx.R13 + 0x10;
            uint highPopSp = ctx.R13;
            uint highPopBase = highPopSp;
            // The saved R8–R10 values were pushed from R5–R7, so they are popped into R3–R5 and
            // then moved back up.
            ctx.R3 = Read32(highPopBase, 0x46A146A1);
            ctx.R4 = Read32(highPopBase + 0x4, 0x46A146A1);
            ctx.R5 = Read32(highPopBase + 0x8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopSp + 0xC;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopSp = ctx.R13;
            uint lowPopBase = lowPopSp;
            // Restores R4–R7 from the first push group.
            ctx.R4 = Read32(lowPopBase, 0x47004700);
            ctx.R5 = Read32(lowPopBase + 0x4, 0x47004700);
            ctx.R6 = Read32(lowPopBase + 0x8, 0x47004700);
            ctx.R7 = Read32(lowPopBase + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopSp + 0x10;
            uint returnSp = ctx.R13;
            uint returnSlot = returnSp;
            // The R14 saved at entry is popped into R0, and control continues at that address.
            ctx.R0 = Read32(returnSlot, 0xB5F0B5F0);
            ctx.R13 = returnSp + 0x4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address just returns. A target between 0x8004266
            // and 0x8004387, a span that holds this method's own resume addresses, raises
            // JumpError. Any other target goes to IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 0x8004266 < 0x122) throw Recomp.JumpError("DesaturateRow", 0x8004386, target);
                IndirectJump(ctx, target);
            }
        }

	}
}
