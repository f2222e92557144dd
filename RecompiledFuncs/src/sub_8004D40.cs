/*
 * Scans a run of 24-byte records that starts at the address in R0, with the record count in R1,
 * and reports in R0 whether none of them is in one state. A record matches when its first word has
 * bit 31 set and bit 29 clear. The first match ends the scan with R0 = 0, while a full scan, or a
 * count of zero or less, gives R0 = 1. R4 through R6 are pushed on entry and restored before the
 * return.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8004D40(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint temp_sp_0 = ctx.R13;
            // push {r4, r5, r6, lr}: four words, lowest address first.
            uint temp_sp_1 = temp_sp_0 - 16;
            AGBModern.Memory.Write32(temp_sp_1, ctx.R4);
            AGBModern.Memory.Write32(temp_sp_1 + 4, ctx.R5);
            AGBModern.Memory.Write32(temp_sp_1 + 8, ctx.R6);
            AGBModern.Memory.Write32(temp_sp_1 + 12, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp_1, 4);
            ctx.R13 = temp_sp_0 - 16;
            // R3 walks the records, R4 holds the count, and R1 is the index starting at 0.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R1 = 0;
            // b       L08004d52
            var vec_1 = ctx.R1;
            var vec_2 = ctx.R4;
            var vec_3 = vec_1 - vec_2;
            // N == V means 0 >= count as signed values, so a zero or negative count jumps straight
            // to the loop test, which fails the same way and returns 1 without setting the masks.
            ctx.N = (int)(vec_3) < 0;
            ctx.C = vec_1 >= vec_2;
            ctx.V = (int)((vec_1 ^ vec_2) & (vec_1 ^ vec_3)) < 0;
            // double jump type b
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08004d52;
            }
            // L08004d74

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Reached only for a positive count: R6 = 0x80000000 (bit 31) and R5 = 0x20000000 (bit
            // 29) are the two masks tested on each record's first word.
            ctx.R6 = 128;
            // lsl     r6, r6, 24
            ctx.R6 = ctx.R6 << 24;
            ctx.R5 = 128;
            // lsl     r5, r5, 22
            ctx.R5 = ctx.R5 << 22;
        L08004d5c:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // ldr     r2, [r3, 0]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R3, 0x40304030u);
            // R2 keeps the whole first word so the second test can reuse it after R0 is masked.
            ctx.R0 = ctx.R2;
            // and     r0, r6
            ctx.R0 = ctx.R0 & ctx.R6;
            var vec_4 = ctx.R0;
            // double jump type b
            ctx.Z = vec_4 == 0;
            // With bit 31 clear the record does not match, so the scan moves to the next one.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08004d2c;
            }
            // L08004d62

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // and     r2, r5
            ctx.R2 = ctx.R2 & ctx.R5;
            var vec_5 = ctx.R2;
            var vec_6 = 0u;
            var vec_7 = vec_5 - vec_6;
            // With bit 29 set the record is also skipped; only bit 31 set with bit 29 clear falls
            // through.
            ctx.Z = vec_7 == 0;
            ctx.C = vec_5 >= vec_6;
            ctx.V = (int)((vec_5 ^ vec_6) & (vec_5 ^ vec_7)) < 0;
            // double jump type b
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08004d2c;
            }
            // L08004d64

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A match ends the scan with R0 = 0. Example: for three records whose first words are
            // 0x00000000, 0xA0000000 and 0x80000001, the first lacks bit 31, the second has bit
            // 29, and the third matches with R1 = 2.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // double jump type b
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08004d60;
            }
            // L08004d2c

        L08004d2c:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Advance to the next 24-byte record and bump the index.
            ctx.R3 = ctx.R3 + 24;
        L08004d34:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 1;
        L08004d52:
            var vec_8 = ctx.R1;
            var vec_9 = ctx.R4;
            var vec_10 = vec_8 - vec_9;
            // N != V is the signed R1 < count test; while it holds the next record is read, and
            // once every record has been skipped R0 becomes 1.
            ctx.N = (int)(vec_10) < 0;
            ctx.C = vec_8 >= vec_9;
            ctx.V = (int)((vec_8 ^ vec_9) & (vec_8 ^ vec_10)) < 0;
            // double jump type bne
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L08004d5c;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
        L08004d60:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_sp_2 = ctx.R13;
            uint temp_sp_3 = temp_sp_2;
            // pop {r4, r5, r6} restores the registers saved on entry.
            ctx.R4 = AGBModern.Memory.Read32(temp_sp_3, 0x47084708u);
            ctx.R5 = AGBModern.Memory.Read32(temp_sp_3 + 4, 0x47084708u);
            ctx.R6 = AGBModern.Memory.Read32(temp_sp_3 + 8, 0x47084708u);
            AGBModern.Scheduler.Cycles -=
                LibRecomp.CPUTiming.SequentialSaving(temp_sp_3, 3);
            ctx.R13 = temp_sp_2 + 12;
            uint temp_sp_4 = ctx.R13;
            uint temp_sp_5 = temp_sp_4;
            // The return address is popped into R1 rather than R0, so the result in R0 reaches the
            // caller intact.
            ctx.R1 = AGBModern.Memory.Read32(temp_sp_5, 0xB500B500u);
            ctx.R13 = temp_sp_4 + 4;
            var ret = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 0x01) != 0);
            if ((ret & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets in [0x08004d42, 0x08004d78) lie within this routine and raise JumpError;
                // other mismatches go through IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x08004d42u < 54)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8004D40", 0x08004d76u, ret);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
