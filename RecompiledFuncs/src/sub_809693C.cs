/*
 * Checks the record at R0 with IsValidWonderMail. If that result's low byte is nonzero, it scans
 * eight 20-byte table entries for one whose first byte is 6 and for which sub_8095E38 returns a
 * nonzero low byte. R0 is 1 when such an entry exists and 0 otherwise. Each sub_8095E38 call gets
 * the entry address, the record's bytes at offsets 4 and 5, and a flag that is 1 when the record's
 * byte at offset 1 is 2. Those three values are captured in R9, R8 and R7 before R4, which held
 * the record pointer, is reused as the table offset.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_809693C(RecompContext ctx)
        {
            // The entry return address with its low bit cleared, compared with the popped address
            // in the epilogue.
            uint __ret = ctx.R14 & 0xFFFF_FFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint v1 = v0 - 20;
            // The first group saves R4 to R7 and R14 as five words.
            Memory.Write32(v1, ctx.R4);
            Memory.Write32(v1 + 4, ctx.R5);
            Memory.Write32(v1 + 8, ctx.R6);
            Memory.Write32(v1 + 12, ctx.R7);
            Memory.Write32(v1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 5);
            ctx.R13 = v0 - 20;
            // R8 and R9 are copied into R6 and R7, whose own values are already saved, and stored
            // as a second two-word group. The epilogue reads that group into R3 and R4 and moves
            // it back.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint v2 = ctx.R13;
            uint v3 = v2 - 8;
            Memory.Write32(v3, ctx.R6);
            Memory.Write32(v3 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v3, 2);
            ctx.R13 = v2 - 8;
            ctx.R4 = ctx.R0;
            // The bytes at offsets 4 and 5 are cached now because R4 stops pointing at the record
            // once the scan starts.
            ctx.R0 = Memory.Read8(ctx.R4 + 4, 2036365664);
            ctx.R9 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R4 + 5, 654321408);
            ctx.R8 = ctx.R0;
            ctx.R7 = 0;
            uint v4 = ctx.R4;
            uint v5 = 0;
            uint v6 = v4 + v5;
            ctx.N = v6 >> 31 != 0;
            ctx.Z = v6 == 0;
            ctx.C = v6 < v4;
            ctx.V = ((v4 ^ v6) & (v5 ^ v6)) >> 31 != 0;
            // Adding zero passes the record pointer to IsValidWonderMail in R0 and sets the flags.
            ctx.R0 = v6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08096957;
            Funcs.IsValidWonderMail(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08096956))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from IsValidWonderMail skips the scan and returns 0.
            ctx.R0 = ctx.R0 << 24;
            uint v7 = ctx.R0;
            uint v8 = 0;
            uint v9 = v7 - v8;
            ctx.Z = v9 == 0;
            ctx.C = v7 >= v8;
            ctx.V = ((v7 ^ v8) & (v7 ^ v9)) >> 31 != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto vglobal5;
        vglobal:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = 1;
            ctx.N = ctx.R0 >> 31 != 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto vglobal415;

        vglobal2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // If the byte at offset 1 is 2, R7 becomes 1; any other value leaves it at 0.
            ctx.R0 = Memory.Read8(ctx.R4 + 1, 3506491648);
            uint v10 = ctx.R0 - 2;
            ctx.Z = v10 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 1;

        vglobal4:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = 0;
            // R5 and R4 both advance by 20 per entry, so R5 always equals R4 + 240. R5 addresses
            // the entry and R4 + 240 its marker byte.
            ctx.R5 = 240;
            ctx.R4 = 0;

        vglobal7:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // The base pointer is reloaded on every pass, so R1 holds its current value both for
            // the marker read and for the argument address, even after a sub_8095E38 call.
            ctx.R0 = 33797264;
            ctx.R1 = Loads.Word(ctx.R0, 821047536);
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R0 = ctx.R0 + 240;
            ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
            // Only entries whose marker byte equals 6 are passed to sub_8095E38; all others are
            // skipped.
            uint v11 = ctx.R0 - 6;
            ctx.Z = v11 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The arguments are R0 = entry address, R1 = record byte 4, R2 = record byte 5 and R3
            // = the byte-1 flag.
            ctx.R0 = ctx.R1 + ctx.R5;
            ctx.R1 = ctx.R9;
            ctx.R2 = ctx.R8;
            uint v12 = ctx.R7;
            uint v13 = 0;
            uint v14 = v12 + v13;
            ctx.N = v14 >> 31 != 0;
            ctx.Z = v14 == 0;
            ctx.C = v14 < v12;
            ctx.V = ((v12 ^ v14) & (v13 ^ v14)) >> 31 != 0;
            ctx.R3 = v14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809698B;
            Funcs.sub_8095E38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809698A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero low byte from sub_8095E38 returns 1 at once, and the remaining entries are
            // not checked.
            ctx.R0 = ctx.R0 << 24;
            uint v15 = ctx.R0;
            uint v16 = 0;
            uint v17 = v15 - v16;
            ctx.Z = v17 == 0;
            ctx.C = v15 >= v16;
            ctx.V = ((v15 ^ v16) & (v15 ^ v17)) >> 31 != 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal;
            }

        vglobal10:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 20;
            ctx.R4 = ctx.R4 + 20;
            ctx.R6 = ctx.R6 + 1;
            uint v18 = ctx.R6;
            uint v19 = 7;
            uint v20 = v18 - v19;
            ctx.N = v20 >> 31 != 0;
            ctx.Z = v20 == 0;
            ctx.C = v18 >= v19;
            ctx.V = ((v18 ^ v19) & (v18 ^ v20)) >> 31 != 0;
            // Signed R6 <= 7 test, so entries 0 through 7 are visited; R6 = 8 falls through to the
            // zero result.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal7;
            }

        vglobal5:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Reached when IsValidWonderMail fails or when no entry qualifies.
            ctx.R0 = 0;
            ctx.N = ctx.R0 >> 31 != 0;
            ctx.Z = ctx.R0 == 0;

        vglobal415:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint v21 = ctx.R13;
            uint v22 = v21;
            // The second saved group comes off first, through R3 and R4, so R8 and R9 are restored
            // before R4 to R7 are reloaded. R3 is overwritten as a result.
            ctx.R3 = Memory.Read32(v22, 1184974497);
            ctx.R4 = Memory.Read32(v22 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v22, 2);
            ctx.R13 = v21 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint v23 = ctx.R13;
            uint v24 = v23;
            ctx.R4 = Memory.Read32(v24, 1191724808);
            ctx.R5 = Memory.Read32(v24 + 4, 1191724808);
            ctx.R6 = Memory.Read32(v24 + 8, 1191724808);
            ctx.R7 = Memory.Read32(v24 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v24, 4);
            ctx.R13 = v23 + 16;
            uint v25 = ctx.R13;
            uint v26 = v25;
            ctx.R1 = Memory.Read32(v26, 3029382288);
            ctx.R13 = v25 + 4;
            uint v27 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v27, (v27 & 1) != 0);
            if ((v27 & 0xFFFFFFFE) != __ret)
            {
                // A popped target inside the 110-byte window starting at 0x0809693E throws
                // JumpError; any other target that differs from the entry return address goes to
                // IndirectJump.
                if (((v27 & 0xFFFFFFFE) - 0x0809693E) < 110)
                    throw Recomp.JumpError("sub_809693C", 0x080969A6, v27);
                Recomp.IndirectJump(ctx, v27);
            }
        }
    }
}
