/*
 * Keeps its two arguments in R4 and R5 across a call to sub_803F4A0 with R0 = 0. It then scales
 * both and passes them in R0 and R1 to sub_803F878. Each argument is multiplied by 6144 (times 3,
 * then shifted left 11); the first gets 3072 added and the second 4096. R4, R5 and the return
 * address are pushed on entry and restored before it returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_8085860(RecompContext ctx)
        {
            uint restoreAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp1232 = ctx.R13;
            uint ea1188 = (uint)(sp1232 - 12);
            Memory.Write32(ea1188, ctx.R4);
            Memory.Write32(ea1188+4, ctx.R5);
            Memory.Write32(ea1188+8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1188, 3);
            ctx.R13 = (uint)(sp1232 - 12);
            // R4 and R5 hold the arguments because R0 is set to 0 for the first call, and the
            // second call needs both originals.
            ctx.R4 = ctx.R0;
            uint op1185 = ctx.R1;
            uint op1206 = (uint)0;
            uint sum1247 = (uint)(op1185 + op1206);
            ctx.C = sum1247 < op1185;
            ctx.V = (int)((op1185 ^ sum1247) & (op1206 ^ sum1247)) < 0;
            ctx.R5 = sum1247;
            uint op1213 = 0;
            ctx.N = (int)op1213 < 0;
            ctx.Z = op1213 == 0;
            ctx.R0 = op1213;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808586D;
            Funcs.sub_803F4A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808586C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(14, 0, 0, 0, 0);
            // R0 = (R4 * 3 << 11) + (192 << 4). For example, R4 = 2 gives 6 * 2048 = 12288, plus
            // 3072 = 15360. All arithmetic wraps at 32 bits.
            ctx.R0 = ctx.R4 << 1;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R0 = ctx.R0 << 11;
            ctx.R1 = 192;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = ctx.R0 + ctx.R1;
            // R1 = R5 * 6144 + (128 << 5). For example, R5 = 1 gives 6144 + 4096 = 10240. The
            // flags come from this final add.
            ctx.R1 = ctx.R5 << 1;
            ctx.R1 = ctx.R1 + ctx.R5;
            ctx.R1 = ctx.R1 << 11;
            ctx.R2 = 128;
            ctx.R2 = ctx.R2 << 5;
            uint op1248 = ctx.R1;
            uint op1249 = ctx.R2;
            uint sum1290 = op1248 + op1249;
            ctx.N = (int)sum1290 < 0;
            ctx.Z = sum1290 == 0;
            ctx.C = sum1290 < op1248;
            ctx.V = (int)((op1248 ^ sum1290) & (op1249 ^ sum1290)) < 0;
            ctx.R1 = sum1290;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8085889;
            Funcs.sub_803F878(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085888)) return;
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then the saved return address into R0. SP ends 12 bytes higher, back
            // at its entry value.
            uint ld1292 = ctx.R13;
            uint ea1295 = ld1292;
            ctx.R4 = Memory.Read32(ea1295, 0x47004700);
            ctx.R5 = Memory.Read32(ea1295+4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1295, 2);
            ctx.R13 = (uint)(ld1292+8);
            uint ld1297 = ctx.R13;
            uint ea1299 = ld1297;
            ctx.R0 = Memory.Read32(ea1299, 0);
            ctx.R13 = (uint)(ld1297+4);
            uint restoreTgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(restoreTgt, (restoreTgt & 1) != 0);
            // A return to the caller exits normally. Targets in the 0x2C bytes from 0x8085862
            // throw, and others go through IndirectJump.
            if ((restoreTgt & ~1u) == restoreAddr) return;
            if (((restoreTgt & ~1u) - 0x8085862) < 0x2C) throw Recomp.JumpError("sub_8085860", 0x808588C, restoreTgt);
            Recomp.IndirectJump(ctx, restoreTgt);
        }
    }
}
