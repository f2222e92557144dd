/*
 * Walks a 20-entry table of 4-byte records and, in each record whose first byte has both bit 0 and
 * bit 2 set, clears bit 2 and writes the byte back. Emulated registers live in the RecompContext,
 * memory goes through Memory and Loads, and each block adds its cost to Scheduler.Cycles. Pending
 * events run through HandleEvents whenever the count reaches Scheduler.NextEvent. R4–R6 and R14
 * are saved on the emulated stack first and restored at the end, and the saved R14 gives the
 * return target.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void ClearUnpaidFlagFromAllItems(RecompContext ctx)
            {
                // Bit 0 is masked off so the final check compares only the address.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint localAddr52C = ctx.R13;
                uint localAddr52C0 = localAddr52C - 16; // add_imm
                // Saves R4, R5, R6 and R14 into the 16 bytes below R13 before these registers are
                // reused.
                Memory.Write32(localAddr52C0, ctx.R4);
                Memory.Write32(localAddr52C0 + 4, ctx.R5);
                Memory.Write32(localAddr52C0 + 8, ctx.R6);
                Memory.Write32(localAddr52C0 + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(localAddr52C0, 4);
                ctx.R13 = ctx.R13 - 16;
                ctx.R3 = 0;
                ctx.R5 = 33797216U;
                ctx.R6 = 1U;
                ctx.R4 = 4U;
                while (true)
                {
                    Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // Records are 4 bytes apart: with R3 = 3 the byte is read at base + 12.
                    ctx.R1 = ctx.R3 << 2;
                    // R5 holds the address of a word read on every pass, giving the table's base
                    // pointer.
                    ctx.R0 = Loads.Word(ctx.R5, 2014410769U);
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504U);
                    ctx.R0 = ctx.R6;
                    // Bit 0 of the byte must be set before bit 2 is even tested.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint test52A0 = ctx.R0;
                    ctx.Z = test52A0 == 0;
                    if (ctx.Z)
                    { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint test52A6 = ctx.R0;
                        ctx.Z = test52A6 == 0;
                        if (ctx.Z)
                        { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2, 1, 0, 0, 0);
                            // 251 masks out bit 2 only: a byte of 5 (bits 0 and 2) becomes 1.
                            ctx.R0 = 251;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                        }
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 1;
                    uint cmp52C2a = ctx.R3;
                    uint cmp52C2b = 19;
                    uint cmp52C2d = cmp52C2a - cmp52C2b;
                    ctx.N = (int)cmp52C2d < 0;
                    ctx.Z = cmp52C2d == 0;
                    ctx.C = (uint)cmp52C2a >= cmp52C2b;
                    ctx.V = (((cmp52C2a ^ cmp52C2b) & (cmp52C2a ^ cmp52C2d)) & 0x80000000) != 0;
                    // Exits on signed "greater than 19": R3 = 19 gives Z set and loops again, R3 =
                    // 20 leaves, so indices 0 through 19 are visited.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint localAddr544 = ctx.R13;
                uint pop544 = localAddr544;
                ctx.R4 = Memory.Read32(pop544, 1191200512U);
                ctx.R5 = Memory.Read32(pop544 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(pop544 + 8, 1191200512U);
                Scheduler.Cycles -= SequentialSaving(pop544, 3);
                ctx.R13 = localAddr544 + 12;
                uint lrSave = ctx.R13;
                uint popLr = lrSave;
                // The R14 saved on entry comes back in R0 and becomes the jump target.
                ctx.R0 = Memory.Read32(popLr, 3026236512U);
                ctx.R13 = lrSave + 4;
                uint targetLr = ctx.R0;
                Scheduler.Cycles += JumpCycles(targetLr, (targetLr & 1U) != 0U);
                // A target equal to the entry return address is a plain return.
                if ((targetLr & ~1U) != returnAddress)
                {
                    // The unsigned subtraction makes targets from 134508890 up to 53 past it
                    // throw, while any other mismatch is dispatched by IndirectJump.
                    if ((targetLr & ~1U) - 134508890U < 54U)
                        throw JumpError("ClearUnpaidFlagFromAllItems", 134508938U, targetLr);
                    IndirectJump(ctx, targetLr);
                }
            }
        }
    }
}
