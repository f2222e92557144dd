/*
 * Records a fixed address at 33797212 and opens a file through OpenFileAndGetFileDataPtr. It then
 * stores the returned pointer, and the word 4 bytes into it, in two fixed locations, and zeroes a
 * halfword at 33785064. Only R14 is pushed, and it is later popped into R0 for the return.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
    
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void LoadMonsterParameters(RecompContext ctx) {
            uint NextFunc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 4 + ROMFetch(4, 5, 2, 5, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13_30 = ctx.R13;
            uint temp_r14_10 = ctx.R14;
            Memory.Write32(temp_r13_30 - 4u, temp_r14_10);
            ctx.R13 = temp_r13_30 - 4u;
            ctx.R1 = 33797212u;
            ctx.R0 = 33747968u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135296500u;
            ctx.R1 = 137364736u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set. After an unwind, execution continues
            // here only if TryResumeAt accepts the same address with bit 0 cleared; otherwise the
            // method returns at once.
            ctx.R14 = 134794705u;
            // Branching to OpenFileAndGetFileDataPtr
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134794704u)) {
                return;
            }
            Scheduler.Cycles += 5 + ROMFetch(3, 4, 2, 6, 1);
            ctx.R1 = 33747940u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33747936u;
            // R0 still holds the pointer returned by the call, so this reads the word at offset 4
            // of the opened file's data.
            ctx.R0 = Word((ctx.R0 + 4u), 1225279752u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33785064u;
            uint var_r0 = 0u;
            ctx.N = (int)(var_r0) < ((int)0u);
            ctx.Z = var_r0 == 0u;
            ctx.R0 = var_r0;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            uint temp_r13_32 = ctx.R13;
            ctx.R0 = Memory.Read32((temp_r13_32), 3025974364u);
            ctx.R13 = temp_r13_32 + 4u;
            uint __target = ctx.R0;
            Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
            if ((__target & ~1u) != NextFunc) {
                if ((__target & ~1u) is >= 134794690u and < 134794752u) {
                    throw Recomp.JumpError("LoadMonsterParameters", 134794722u, __target);
                }
                Recomp.IndirectJump(ctx, __target);
            }

        }
    }
}
