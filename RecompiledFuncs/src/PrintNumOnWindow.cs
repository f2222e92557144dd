/*
 * Prints a number as a row of glyphs drawn right to left from the R0 argument, working on the
 * Thumb registers in the shared RecompContext. ConvertToDecimal first fills a word buffer on the
 * stack from the value in R2 and the count in R3. Zero entries at the end of that buffer, from the
 * last index back to index 1, are overwritten with 255, which marks where drawing stops. Each
 * remaining entry becomes an ASCII digit whose width comes through GetCharId and GetCharacter, and
 * DrawCharOnWindow draws it at R0 minus the widths accumulated so far. R4–R10 are restored before
 * the method returns or jumps.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PrintNumOnWindow(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared, checked against the popped return
            // value at the end.
            uint targetAddress = ctx.R14 & ~1U; // For indirect jumps.
            Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14, then copies R8–R10 into low registers to push them as well,
            // because Thumb PUSH takes only low registers and LR; 32 bytes are saved in all.
            ctx.R13 = ctx.R13 - 20U;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4U, ctx.R5);
            Write32(ctx.R13 + 8U, ctx.R6);
            Write32(ctx.R13 + 12U, ctx.R7);
            Write32(ctx.R13 + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12U;
            Write32(ctx.R13, ctx.R5);
            Write32(ctx.R13 + 4U, ctx.R6);
            Write32(ctx.R13 + 8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Local area: R13+0 holds the outgoing stack argument for DrawCharOnWindow, and the
            // digit words start at R13+4.
            ctx.R13 = ctx.R13 - 36U;
            // R10 keeps the R0 argument (the drawing position), R9 the R1 argument and R7 the
            // count. R8 starts at 0 and accumulates glyph widths.
            ctx.R10 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R1 = ctx.R2;
            ctx.R7 = ctx.R3;
            ctx.R0 = 0U;
            ctx.R8 = ctx.R0;
            // ConvertToDecimal receives R0 = the buffer at R13+4, R1 = the number from R2, and R2
            // = the count.
            ctx.R0 = ctx.R13 + 4U;
            ctx.N = (int)(ctx.R2 = ctx.R7 + 0U) < 0;
            ctx.Z = ctx.R2 == 0U;
            ctx.C = ctx.R2 < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ ctx.R2) & (0U ^ ctx.R2)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294501U; Funcs.ConvertToDecimal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294500U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R5 = count - 1, the last buffer index. With a count of 0 or 1, the result is 0 or
            // below (signed) and the blank-filling step is skipped.
            ctx.R5 = ctx.R7 - 1U;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0U;
            ctx.V = false;
            if (ctx.Z || (ctx.N != ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // Entry R5 lives at R13 + 4 + R5 * 4. If that last entry is nonzero, nothing is
                // blanked.
                ctx.R0 = ctx.R5 << 2;
                ctx.R1 = ctx.R13;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + 4U;
                ctx.R0 = Word(ctx.R1, 3507015944U);
                ctx.Z = ctx.R0 == 0U;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 255U;
                    // Walks backward, writing 255 over each zero entry. It stops after writing
                    // index 1 (R5 reaches 0) or at the first nonzero entry, so entry 0 is never
                    // replaced. With count 3, {7,0,0} becomes {7,255,255}, and {0,0,0} becomes
                    // {0,255,255}, so a zero still prints one digit.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        Write32(ctx.R1 + 0U, ctx.R2);
                        ctx.R1 = ctx.R1 - 4U;
                        ctx.R5 = ctx.R5 - 1U;
                        ctx.N = (int)ctx.R5 < 0;
                        ctx.Z = ctx.R5 == 0U;
                        ctx.V = false;
                        if (ctx.Z || (ctx.N != ctx.V))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R1, 3505901815U);
                        ctx.Z = ctx.R0 == 0U;
                        if (!ctx.Z) { break; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Drawing starts at index 0. Nothing is drawn when the count is 0 or negative (signed
            // compare), or when entry 0 is 255.
            ctx.R5 = 0U;
            ctx.N = (int)(ctx.R5 - ctx.R7) < 0;
            ctx.Z = ctx.R5 == ctx.R7;
            ctx.C = ctx.R5 >= ctx.R7;
            ctx.V = (int)((ctx.R5 ^ ctx.R7) & (ctx.R5 ^ (ctx.R5 - ctx.R7))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R13 + 4U, 3491549212U);
                ctx.N = (int)(ctx.R0 - 255U) < 0;
                ctx.Z = ctx.R0 == 255U;
                ctx.C = ctx.R0 >= 255U;
                ctx.V = (int)((ctx.R0 ^ 255U) & (ctx.R0 ^ (ctx.R0 - 255U))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R6 walks the buffer one word per digit and survives the calls as a
                    // callee-saved register.
                    ctx.R6 = ctx.R13 + 4U;
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        uint digitAddress = ctx.R6;
                        ctx.R0 = Read32(digitAddress, 100664832U);
                        ctx.R6 = digitAddress + 4U;
                        // Adds 48 to turn a digit value 0–9 into its ASCII character, then keeps
                        // the low 8 bits as the code for GetCharId.
                        uint digitChar = ctx.R0 + 48U;
                        ctx.V = (int)((ctx.R0 ^ digitChar) & (48U ^ digitChar)) < 0;
                        ctx.R0 = digitChar;
                        ctx.R0 = ctx.R0 << 24;
                        uint charCode = ctx.R0 >> 24;
                        ctx.N = (int)charCode < 0;
                        ctx.Z = charCode == 0U;
                        ctx.C = (ctx.R0 & 0x800000U) != 0U;
                        ctx.R0 = charCode;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134294565U; Funcs.GetCharId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294564U)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The char id goes to R4 so it survives the GetCharacter call and can be
                        // passed to DrawCharOnWindow.
                        ctx.N = (int)(ctx.R4 = ctx.R0 + 0U) < 0;
                        ctx.Z = ctx.R4 == 0U;
                        ctx.C = ctx.R4 < ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ ctx.R4) & (0U ^ ctx.R4)) < 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134294571U; Funcs.GetCharacter(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294570U)) { return; }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 4, 1, 3);
                        ctx.R1 = 6U;
                        // The signed halfword at offset 6 of the returned record is added to R8,
                        // and the glyph is drawn at R10 - R8. Entry 0 therefore lands just left of
                        // R10 and each later entry further left. For example, R10 = 100 with
                        // widths of 6 gives x = 94, then 88.
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 1179797074U);
                        ctx.R8 = ctx.R8 + ctx.R0;
                        ctx.R2 = ctx.R10;
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R2 - ctx.R1;
                        // The frame holds 36 + 32 bytes, so R13+68 and R13+72 are the caller's
                        // first and second stack arguments. The second is passed again on the
                        // stack and the first goes in R3, with R1 = R9 and R2 = the char id.
                        ctx.R2 = Word(ctx.R13 + 72U, 1179207241U);
                        Write32(ctx.R13 + 0U, ctx.R2);
                        ctx.R1 = ctx.R9;
                        ctx.N = (int)(ctx.R2 = ctx.R4 + 0U) < 0;
                        ctx.Z = ctx.R2 == 0U;
                        ctx.C = ctx.R2 < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ ctx.R2) & (0U ^ ctx.R2)) < 0;
                        ctx.R3 = Word(ctx.R13 + 68U, 4227660796U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134294597U; Funcs.DrawCharOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294596U)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The loop ends once R5 reaches the count or the next entry is 255.
                        ctx.R5 = ctx.R5 + 1U;
                        ctx.N = (int)(ctx.R5 - ctx.R7) < 0;
                        ctx.Z = ctx.R5 == ctx.R7;
                        ctx.C = ctx.R5 >= ctx.R7;
                        ctx.V = (int)((ctx.R5 ^ ctx.R7) & (ctx.R5 ^ (ctx.R5 - ctx.R7))) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R6, 3521368547U);
                        ctx.N = (int)(ctx.R0 - 255U) < 0;
                        ctx.Z = ctx.R0 == 255U;
                        ctx.C = ctx.R0 >= 255U;
                        ctx.V = (int)((ctx.R0 ^ 255U) & (ctx.R0 ^ (ctx.R0 - 255U))) < 0;
                        if (ctx.Z) { break; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the local area and pops the saved R8–R10 through R3–R5 back into place. It
            // then pops R4–R7 and takes the saved R14 into R0 as the return target.
            ctx.R13 = ctx.R13 + 36U;
            uint targetAddressD = ctx.R13;
            uint workingValueD = targetAddressD;
            ctx.R3 = Read32(workingValueD, 1184974497U); workingValueD += 4U;
            ctx.R4 = Read32(workingValueD, 1184974497U); workingValueD += 4U;
            ctx.R5 = Read32(workingValueD, 1184974497U); workingValueD += 4U;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(targetAddressD, 3);
            ctx.R13 = ctx.R13 + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint targetAddressE = ctx.R13;
            uint workingValueE = targetAddressE;
            ctx.R4 = Read32(workingValueE, 1191200512U); workingValueE += 4U;
            ctx.R5 = Read32(workingValueE, 1191200512U); workingValueE += 4U;
            ctx.R6 = Read32(workingValueE, 1191200512U); workingValueE += 4U;
            ctx.R7 = Read32(workingValueE, 1191200512U); workingValueE += 4U;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(targetAddressE, 4);
            ctx.R13 = ctx.R13 + 16U;
            uint targetAddressF = ctx.R13;
            ctx.R0 = Read32(targetAddressF, 3052451312U);
            ctx.R13 = ctx.R13 + 4U;
            uint targetF = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetF, (targetF & 1U) != 0U);
            // A target equal to the entry return address is a normal return. Targets from
            // 134294470 to 134294623 throw JumpError; all others go to Recomp.IndirectJump.
            if ((targetF & ~1U) != targetAddress)
            {
                if ((targetF & ~1U) - 134294470U < 154U)
                {
                    throw Recomp.JumpError("PrintNumOnWindow", 134294622U, targetF);
                }
                Recomp.IndirectJump(ctx, targetF);
            }
        }
    }
}
