/*
 * Draws one character centred in a 12-pixel cell, working on the ARM Thumb registers in the shared
 * RecompContext and on emulated memory. The code in R2 is cut to a byte and mapped to an id by
 * GetCharId, and the record for that id is fetched with GetCharacter. The signed halfword at
 * offset 6 of that record, used as a width, sets a left padding that is added to the R0 argument.
 * That sum, the other arguments and the caller's stack argument then go to DrawCharOnWindow.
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
        public static void DrawCharOnWindowWidth12(RecompContext ctx)
        {
            // The epilogue compares the popped return value with this value to choose between a
            // plain C# return and an emulated jump elsewhere.
            uint targetAddress = ctx.R14 & ~1U; // For indirect jumps.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14, 20 bytes in all. Subtracting SequentialSaving adjusts the
            // cycle charge for the five consecutive stores.
            ctx.R13 = ctx.R13 - 20U;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4U, ctx.R5);
            Write32(ctx.R13 + 8U, ctx.R6);
            Write32(ctx.R13 + 12U, ctx.R7);
            Write32(ctx.R13 + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // Reserves 4 bytes that hold the outgoing stack argument for DrawCharOnWindow.
            ctx.R13 = ctx.R13 - 4U;
            // The R0, R1 and R3 arguments are parked in callee-saved R5, R6 and R7 so they survive
            // the three calls below.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R0 = ctx.R2;
            ctx.R7 = ctx.R3 + 0U;
            ctx.V = (int)((ctx.R3 ^ ctx.R7) & (0U ^ ctx.R7)) < 0;
            // Keeps only the low 8 bits of the character code; for example 0x141 becomes 0x41.
            ctx.R0 = ctx.R0 << 24;
            uint charCode = ctx.R0 >> 24;
            ctx.N = (int)charCode < 0;
            ctx.Z = charCode == 0U;
            ctx.C = (ctx.R0 & 0x800000U) != 0U;
            ctx.R0 = charCode;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the call-site return address with the Thumb bit set. If an unwind is in
            // progress and cannot resume at that site, the method returns at once without running
            // its epilogue.
            ctx.R14 = 134294645U; Funcs.GetCharId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294644U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The character id is kept in callee-saved R4 for DrawCharOnWindow, while R0 is passed
            // on to GetCharacter.
            ctx.N = (int)(ctx.R4 = ctx.R0 + 0U) < 0;
            ctx.Z = ctx.R4 == 0U;
            ctx.C = ctx.R4 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R4) & (0U ^ ctx.R4)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294651U; Funcs.GetCharacter(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294650U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R0;
            ctx.R2 = 6U;
            // Reads the signed halfword at offset 6 of the record pointer that GetCharacter
            // returned in R0.
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3691371525U);
            ctx.N = (int)(ctx.R0 - 11U) < 0;
            ctx.Z = ctx.R0 == 11U;
            ctx.V = (int)((ctx.R0 ^ 11U) & (ctx.R0 ^ (ctx.R0 - 11U))) < 0;
            // This branch is taken when the width is greater than 11 (signed compare), so no
            // padding is added.
            if (!ctx.Z && (ctx.N == ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Padding is (12 - width) / 2, rounded toward zero: width 7 gives 5 >> 1 = 2, and
                // width 11 gives 0. The width is at most 11 here, so 12 - width is positive and
                // the sign-bit correction adds 0.
                ctx.R1 = 12U;
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R0 = ctx.R1 >> 31;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = (uint)((int)ctx.R1 >> 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            ctx.R0 = ctx.R5 + ctx.R0;
            // After the 20-byte push and the 4-byte reservation, R13+24 is the caller's first
            // stack argument. It is copied to R13+0 as DrawCharOnWindow's own stack argument. R1
            // is the saved R1, R2 the character id and R3 the saved R3.
            ctx.R1 = Word(ctx.R13 + 24U, 472980529U);
            Write32(ctx.R13 + 0U, ctx.R1);
            ctx.R1 = ctx.R6;
            ctx.R2 = ctx.R4;
            ctx.N = (int)(ctx.R3 = ctx.R7 + 0U) < 0;
            ctx.Z = ctx.R3 == 0U;
            ctx.C = ctx.R3 < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ ctx.R3) & (0U ^ ctx.R3)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294691U; Funcs.DrawCharOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294690U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 4-byte slot, pops R4–R7, then reads the saved R14 into R0 as the return
            // target.
            ctx.R13 = ctx.R13 + 4U;
            uint targetAddressD = ctx.R13;
            uint workingValueD = targetAddressD;
            ctx.R4 = Read32(workingValueD, 1191200512U); workingValueD += 4U;
            ctx.R5 = Read32(workingValueD, 1191200512U); workingValueD += 4U;
            ctx.R6 = Read32(workingValueD, 1191200512U); workingValueD += 4U;
            ctx.R7 = Read32(workingValueD, 1191200512U); workingValueD += 4U;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(targetAddressD, 4);
            ctx.R13 = ctx.R13 + 16U;
            uint targetAddressE = ctx.R13;
            ctx.R0 = Read32(targetAddressE, 0U);
            ctx.R13 = ctx.R13 + 4U;
            uint targetE = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetE, (targetE & 1U) != 0U);
            if ((targetE & ~1U) != targetAddress)
            {
                // The unsigned subtraction folds both bounds into one compare, because lower
                // addresses wrap to huge values. Only targets from 134294626 to 134294697 throw
                // JumpError; any other foreign target goes to IndirectJump.
                if ((targetE & ~1U) - 134294626U < 72U)
                {
                    throw Recomp.JumpError("DrawCharOnWindowWidth12", 134294696U, targetE);
                }
                Recomp.IndirectJump(ctx, targetE);
            }
        }
    }
}
