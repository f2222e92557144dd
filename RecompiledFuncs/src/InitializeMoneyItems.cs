/*
 * Clears the block behind the pointer stored at 0x0203B460 in four passes. First it clears the
 * first byte of each of 20 four-byte entries, then 240 halfwords starting at offset 0x50. Next it
 * makes eight calls to InitKecleonShopItem for slots 0 through 7, and finally it zeroes two words
 * at offsets 0x260 and 0x264. The pointer is reloaded from 0x0203B460 on every use, and R4 serves
 * as the loop index in each pass; it is pushed with the link register on entry and restored before
 * the return.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void InitializeMoneyItems(RecompContext ctx)
        {
            uint ENTRY_RA = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint RSP = ctx.R13;
            uint SP = RSP - 8;
            Write32(SP + 0x0000, ctx.R4);
            Write32(SP + 0x0004, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
            ctx.R13 = RSP - 8;
            ctx.R4 = 0;
            ctx.R3 = 0x0203B460;
            ctx.R2 = 0;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Byte writes land at base + index * 4, so indices 0 to 19 touch offsets 0, 4, ...
                // 76 and leave the other three bytes of each entry untouched.
                ctx.R0 = Loads.Word(ctx.R3, 406853696u);
                ctx.R1 = ctx.R4 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R4 = ctx.R4 + 0x00000001;
                uint byteIndex = ctx.R4;
                uint byteLimit = 0x13;
                uint byteDiff = byteIndex - byteLimit;
                ctx.N = (int)byteDiff < 0;
                ctx.Z = byteDiff == 0;
                ctx.V = (int)((byteIndex ^ byteLimit) & (byteIndex ^ byteDiff)) < 0;
                // Not-zero with N equal to V is signed greater-than: the loop stops once the
                // incremented index exceeds 0x13, that is after index 19 has been written, giving
                // 20 writes.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R4 = 0;
            ctx.R3 = 0x0203B460;
            ctx.R2 = 0;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Loads.Word(ctx.R3, 810561616u);
                ctx.R1 = ctx.R4 << 1;
                // Offset 0x50 is 80, which is 20 * 4, so the halfword run starts just past the 20
                // entries cleared above; index 239 is the last written, at 0x50 + 478.
                ctx.R0 = ctx.R0 + 0x00000050;
                ctx.R0 = ctx.R0 + ctx.R1;
                Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R4 = ctx.R4 + 0x00000001;
                uint halfIndex = ctx.R4;
                uint halfLimit = 0xEF;
                uint halfDiff = halfIndex - halfLimit;
                ctx.N = (int)halfDiff < 0;
                ctx.Z = halfDiff == 0;
                ctx.V = (int)((halfIndex ^ halfLimit) & (halfIndex ^ halfDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 0;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Shifting left then right by 24 keeps only the low byte of the index as the
                // argument; the carry takes bit 23, the last bit shifted out.
                ctx.R0 = ctx.R4 << 24;
                uint shopSlot = ctx.R0 >> 24;
                ctx.N = (int)shopSlot < 0;
                ctx.Z = shopSlot == 0;
                ctx.C = (ctx.R0 & 0x00800000u) != 0;
                ctx.R0 = shopSlot;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register is set to the return point with the Thumb bit before the call.
                // If the call leaves Recomp unwinding and resuming at that point fails, this
                // method exits at once without handling the remaining slots.
                ctx.R14 = 0x08090A0F;
                InitKecleonShopItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08090A0E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x00000001;
                uint slotIndex = ctx.R4;
                uint slotLimit = 0x07;
                uint slotDiff = slotIndex - slotLimit;
                ctx.N = (int)slotDiff < 0;
                ctx.Z = slotDiff == 0;
                ctx.V = (int)((slotIndex ^ slotLimit) & (slotIndex ^ slotDiff)) < 0;
                // Stops after slot 7, when the index becomes 8, which is greater than 7, for eight
                // calls in all.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = 0x0203B460;
            ctx.R2 = Loads.Word(ctx.R0, 8978569u);
            ctx.R1 = 0x00000098;
            // 0x98 << 2 is 0x260 and 0x99 << 2 below is 0x264, so two adjacent words are zeroed,
            // both with the 0 kept in R1.
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R2 + ctx.R1;
            ctx.R1 = 0x00000000;
            Write32(ctx.R0, ctx.R1);
            ctx.R3 = 0x00000099;
            ctx.R3 = ctx.R3 << 2;
            uint tableBase = ctx.R2;
            uint tableOffset = ctx.R3;
            uint tableSum = tableBase + tableOffset;
            ctx.N = (int)tableSum < 0;
            ctx.Z = tableSum == 0;
            ctx.C = tableSum < tableBase;
            ctx.V = (int)((tableBase ^ tableSum) & (tableOffset ^ tableSum)) < 0;
            ctx.R0 = tableSum;
            Write32(ctx.R0, ctx.R1);
            SP = ctx.R13;
            ctx.R4 = Read32(SP, 1191200512u);
            ctx.R13 = SP + 4;
            SP = ctx.R13;
            // The saved link value is popped into R0 here and used as the return target.
            ctx.R0 = Read32(SP, 3026236512u);
            ctx.R13 = SP + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1U) != ENTRY_RA)
            {
                if ((target & ~1U) - 0x080909DA < 0x5A)
                    throw Recomp.JumpError("InitializeMoneyItems", 0x08090A2E, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
