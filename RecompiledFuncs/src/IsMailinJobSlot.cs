/*
 * Returns 1 in R0 when the 20-byte record at R0 matches one of eight 20-byte table entries, and 0
 * otherwise. The table starts 240 bytes past a pointer that Loads.Word reads from the fixed
 * address 33797264. R2 walks the table in 20-byte steps while R4 counts entries 0 through 7. An
 * entry whose first byte is zero is skipped without any comparison. Otherwise fields are compared
 * one after another, and the first mismatch moves on to the next entry, so the result is 1 only
 * when every compared field matches.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void IsMailinJobSlot(RecompContext ctx)
        {
            // The entry return address with its low bit cleared, checked against the popped
            // address at the end.
            uint __ret = ctx.R14 & 0xFFFF_FFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint v1 = v0 - 12;
            // R4, R5 and R14 are saved as three words below R13, and the epilogue restores them in
            // that order.
            Memory.Write32(v1, ctx.R4);
            Memory.Write32(v1 + 4, ctx.R5);
            Memory.Write32(v1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 3);
            ctx.R13 = v0 - 12;
            // R3 keeps the record pointer for the whole scan, because R0 is reused for every load
            // and for the result.
            ctx.R3 = ctx.R0;
            ctx.R4 = 0;
            ctx.R0 = 33797264;
            ctx.R0 = Loads.Word(ctx.R0, 854602480);
            ctx.R2 = ctx.R0;
            // The base pointer is read once before the loop and never reloaded; R2 starts at the
            // first entry, 240 bytes past it.
            ctx.R2 = ctx.R2 + 240;

        vglobal5:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Byte 0 of each entry acts as an occupied marker. The record's own byte 0 is never
            // read.
            ctx.R0 = Memory.Read8(ctx.R2, 3493056563);
            uint v2 = ctx.R0;
            ctx.Z = v2 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The compared offsets are bytes 1, 2, 4 and 5, the word at 8, the signed halfwords at
            // 12 and 14, and bytes 16 to 19. The record's bytes 0, 3, 6 and 7 take no part in the
            // match.
            ctx.R0 = Memory.Read8(ctx.R3 + 1, 1116226184);
            ctx.R1 = Memory.Read8(ctx.R2 + 1, 3509571887);
            uint v3 = ctx.R0 - ctx.R1;
            ctx.Z = v3 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 2, 1118323368);
            ctx.R5 = Memory.Read8(ctx.R2 + 2, 3509309739);
            uint v4 = ctx.R0 - ctx.R5;
            ctx.Z = v4 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 4, 1116226184);
            ctx.R1 = Memory.Read8(ctx.R2 + 4, 3509047591);
            uint v5 = ctx.R0 - ctx.R1;
            ctx.Z = v5 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 5, 1118323368);
            ctx.R5 = Memory.Read8(ctx.R2 + 5, 3508785443);
            uint v6 = ctx.R0 - ctx.R5;
            ctx.Z = v6 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R3 + 8, 1115767425);
            ctx.R0 = Loads.Word(ctx.R2 + 8, 3508523295);
            // Equality is tested by subtraction. The uint difference wraps, so it is zero only
            // when both words are equal.
            uint v7 = ctx.R1 - ctx.R0;
            ctx.Z = v7 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = 12;
            // The offset 12 is passed through a register as an index. Both halfwords are
            // sign-extended the same way, so equality here matches raw 16-bit equality; for
            // example, 0xFFFF on both sides gives the same value.
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1599102800);
            ctx.R5 = 12;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 3508130073);
            uint v8 = ctx.R1 - ctx.R0;
            ctx.Z = v8 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = 14;
            // Same comparison as the one at offset 12, now for the halfword at offset 14.
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1599102800);
            ctx.R5 = 14;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 3507736851);
            uint v9 = ctx.R1 - ctx.R0;
            ctx.Z = v9 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 16, 1116226184);
            ctx.R1 = Memory.Read8(ctx.R2 + 16, 3507474703);
            uint v10 = ctx.R0 - ctx.R1;
            ctx.Z = v10 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 17, 1118323368);
            ctx.R5 = Memory.Read8(ctx.R2 + 17, 3507212555);
            uint v11 = ctx.R0 - ctx.R5;
            ctx.Z = v11 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 18, 1116226184);
            ctx.R1 = Memory.Read8(ctx.R2 + 18, 3506950407);
            uint v12 = ctx.R0 - ctx.R1;
            ctx.Z = v12 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 19, 1118323368);
            ctx.R5 = Memory.Read8(ctx.R2 + 19, 3506688259);
            uint v13 = ctx.R0;
            uint v14 = ctx.R5;
            uint v15 = v13 - v14;
            ctx.Z = v15 == 0;
            ctx.C = v13 >= v14;
            ctx.V = ((v13 ^ v14) & (v13 ^ v15)) >> 31 != 0;
            // Only Z decides here; bytes 19 must match like the others for the entry to count.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Every compared field matched: R0 becomes 1, N and Z are cleared, and the search
            // stops without looking at later entries.
            ctx.R0 = 1;
            ctx.N = ctx.R0 >> 31 != 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto vglobal1;

        vglobal0:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Moves to the next entry. After the eighth entry R4 becomes 8 and R2 points 400 bytes
            // past the base, but the loop exits before reading there.
            ctx.R2 = ctx.R2 + 20;
            ctx.R4 = ctx.R4 + 1;
            uint v16 = ctx.R4;
            uint v17 = 7;
            uint v18 = v16 - v17;
            ctx.N = v18 >> 31 != 0;
            ctx.Z = v18 == 0;
            ctx.C = v16 >= v17;
            ctx.V = ((v16 ^ v17) & (v16 ^ v18)) >> 31 != 0;
            // Signed R4 <= 7 test, so entries 0 through 7 are visited; R4 = 8 leaves the loop.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal5;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // No entry matched: R0 becomes 0 and Z is set.
            uint v19 = 0;
            ctx.N = v19 >> 31 != 0;
            ctx.Z = v19 == 0;
            ctx.R0 = v19;

        vglobal1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint v20 = ctx.R13;
            uint v21 = v20;
            // Restores R4 and R5, then pops the saved R14 into R1 as the jump target. The caller's
            // R1 is not kept.
            ctx.R4 = Memory.Read32(v21, 1191724808);
            ctx.R5 = Memory.Read32(v21 + 4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v21, 2);
            ctx.R13 = v20 + 8;
            uint v22 = ctx.R13;
            uint v23 = v22;
            ctx.R1 = Memory.Read32(v23, 3052451312);
            ctx.R13 = v22 + 4;
            uint v24 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v24, (v24 & 1) != 0);
            if ((v24 & 0xFFFFFFFE) != __ret)
            {
                // A popped target inside the 138-byte window starting at 0x080968B2 throws
                // JumpError; any other target that differs from the entry return address goes to
                // IndirectJump.
                if (((v24 & 0xFFFFFFFE) - 0x080968B2) < 138)
                    throw Recomp.JumpError("IsMailinJobSlot", 0x0809693A, v24);
                Recomp.IndirectJump(ctx, v24);
            }
        }
    }
}
