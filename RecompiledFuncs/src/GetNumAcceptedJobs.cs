/*
 * Counts how many of eight slots, indexed 0 through 7, get a zero low byte back from
 * IsJobSlotEmpty, and returns that count in R0. All register state lives in the RecompContext. R4
 * and R5 are saved below R13, used as the slot index and the running count, and restored before
 * the return through the saved R14. Each block adds its cost to Scheduler.Cycles, and pending
 * events are handled on entry and at the loop head.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GetNumAcceptedJobs(RecompContext ctx)
        {
            // The return address with its low bit cleared; the epilogue compares the popped
            // address against it to tell a plain return from a jump to somewhere else.
            uint __ret = ctx.R14 & 0xFFFF_FFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint v0 = ctx.R13;
            uint v1 = v0 - 12;
            // R4, R5 and R14 go into three consecutive words below R13, in the same order the
            // epilogue reads them back with a two-word load and then a one-word load.
            Memory.Write32(v1, ctx.R4);
            Memory.Write32(v1 + 4, ctx.R5);
            Memory.Write32(v1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 3);
            ctx.R13 = v0 - 12;
            ctx.R5 = 0;
            ctx.R4 = 0;

        vglobal:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Shifting left and then right by 24 keeps only the low byte of the index as the
            // argument. For indexes 0 to 7 this equals R4.
            ctx.R0 = ctx.R4 << 24;
            uint v2 = ctx.R0 >> 24;
            ctx.N = v2 >> 31 != 0;
            ctx.Z = v2 == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = v2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with its low bit set. If the callee is unwinding,
            // TryResumeAt receives the same address with that bit cleared, and a false result ends
            // this function at once.
            ctx.R14 = 0x080969BB;
            Funcs.IsJobSlotEmpty(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080969BA))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result matters: after the shift, R0 is zero exactly when
            // that byte is zero. For example, a result of 0x100 counts as zero and 0x01 does not.
            ctx.R0 = ctx.R0 << 24;
            uint v3 = ctx.R0;
            ctx.Z = v3 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 1;

        vglobal2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
            uint v4 = ctx.R4;
            uint v5 = 7;
            uint v6 = v4 - v5;
            ctx.N = v6 >> 31 != 0;
            ctx.Z = v6 == 0;
            ctx.V = ((v4 ^ v5) & (v4 ^ v6)) >> 31 != 0;
            // Z or N != V after R4 - 7 is a signed R4 <= 7 test. R4 is 1 to 8 here, so at R4 = 8
            // the difference is 1 and the loop ends after slot 7.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto vglobal;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint v7 = ctx.R5;
            uint v8 = 0;
            // Adding zero copies the count, at most 8, into R0 and sets the flags from it.
            uint v9 = v7 + v8;
            ctx.N = v9 >> 31 != 0;
            ctx.Z = v9 == 0;
            ctx.C = v9 < v7;
            ctx.V = ((v7 ^ v9) & (v8 ^ v9)) >> 31 != 0;
            ctx.R0 = v9;
            uint v10 = ctx.R13;
            uint v11 = v10;
            ctx.R4 = Memory.Read32(v11, 1191724808);
            ctx.R5 = Memory.Read32(v11 + 4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v11, 2);
            ctx.R13 = v10 + 8;
            uint v12 = ctx.R13;
            uint v13 = v12;
            ctx.R1 = Memory.Read32(v13, 3044062576);
            ctx.R13 = v12 + 4;
            uint v14 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v14, (v14 & 1) != 0);
            // A popped target that equals the entry return address just returns. A target inside
            // the 34-byte window starting at 0x080969AE throws JumpError, and any other target
            // goes to IndirectJump.
            if ((v14 & 0xFFFFFFFE) != __ret)
            {
                if (((v14 & 0xFFFFFFFE) - 0x080969AE) < 34)
                    throw Recomp.JumpError("GetNumAcceptedJobs", 0x080969CE, v14);
                Recomp.IndirectJump(ctx, v14);
            }
        }
    }
}
