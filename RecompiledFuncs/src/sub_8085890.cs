/*
 * Holds its two arguments in R4 and R5 across a call to sub_803F4A0 with R0 = 0. It then passes
 * them unchanged in R0 and R1 to sub_803F878. R4, R5 and the return address are pushed on entry
 * and popped at the end. Unlike sub_8085860, no scaling or offset is applied to either argument.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_8085890(RecompContext ctx)
        {
            uint restoreAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp1314 = ctx.R13;
            uint ea1270 = (uint)(sp1314 - 12);
            Memory.Write32(ea1270, ctx.R4);
            Memory.Write32(ea1270+4, ctx.R5);
            Memory.Write32(ea1270+8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1270, 3);
            ctx.R13 = (uint)(sp1314 - 12);
            // R0 is overwritten with 0 for the first call, so both arguments are parked in R4 and
            // R5 to reach the second call intact.
            ctx.R4 = ctx.R0;
            uint op1267 = ctx.R1;
            uint op1288 = (uint)0;
            uint sum1329 = (uint)(op1267 + op1288);
            ctx.C = sum1329 < op1267;
            ctx.V = (int)((op1267 ^ sum1329) & (op1288 ^ sum1329)) < 0;
            ctx.R5 = sum1329;
            uint op1295 = 0;
            ctx.N = (int)op1295 < 0;
            ctx.Z = op1295 == 0;
            ctx.R0 = op1295;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808589D;
            Funcs.sub_803F4A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808589C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            // Adding zero copies R5 into R1 and sets N and Z from it, while C and V stay clear.
            uint op1326 = ctx.R5;
            uint op1327 = 0;
            uint sum1368 = op1326 + op1327;
            ctx.N = (int)sum1368 < 0;
            ctx.Z = sum1368 == 0;
            ctx.C = sum1368 < op1326;
            ctx.V = (int)((op1326 ^ sum1368) & (op1327 ^ sum1368)) < 0;
            ctx.R1 = sum1368;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80858A5;
            Funcs.sub_803F878(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80858A4)) return;
            // Pops R4 and R5, then the saved return address into R0. SP is back where it was on
            // entry.
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint ld1370 = ctx.R13;
            uint ea1373 = ld1370;
            ctx.R4 = Memory.Read32(ea1373, 0x47004700);
            ctx.R5 = Memory.Read32(ea1373+4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1373, 2);
            ctx.R13 = (uint)(ld1370+8);
            uint ld1375 = ctx.R13;
            uint ea1377 = ld1375;
            ctx.R0 = Memory.Read32(ea1377, 0);
            ctx.R13 = (uint)(ld1375+4);
            uint restoreTgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(restoreTgt, (restoreTgt & 1) != 0);
            // A return to the caller exits normally. Targets in the 0x18 bytes from 0x8085892
            // throw, and anything else goes through IndirectJump.
            if ((restoreTgt & ~1u) == restoreAddr) return;
            if (((restoreTgt & ~1u) - 0x8085892) < 0x18) throw Recomp.JumpError("sub_8085890", 0x80858A8, restoreTgt);
            Recomp.IndirectJump(ctx, restoreTgt);
        }
    }
}
