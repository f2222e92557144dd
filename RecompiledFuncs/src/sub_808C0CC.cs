/*
 * Performs a fixed sequence with no branches. It writes 31 to the word at 33746376, calls
 * SetDungeonBGColorRGB with R0, R1 and R2 set to 0, R3 to 1 and a fifth argument of 1 on the
 * stack, then BgColorCallNullsub4, then DungeonRunFrameActions with R0 = 70. Next it clears the
 * byte at offset 7 of the address held in the word at 33797144 and calls LugiaScreenFlash. The
 * saved link word and one 4-byte argument slot stay on the stack throughout, and both are released
 * before the return check.
 */
using AGBModern;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;
public static partial class Funcs // Methods for Funcs.
{
    public static partial class Original // Original methods from recompilation. These may call recompiled code.
    {
        public static void sub_808C0CC(LibRecomp.RecompContext ctx)
        {
            uint retaddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 4, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            { // push {lr}
                var def_R13_t0 = ctx.R13;
                Memory.Write32(def_R13_t0 - 4u, ctx.R14);
                ctx.R13 = def_R13_t0 - 4;
            }
            // Reserves one word below the saved link. The 1 stored there is SetDungeonBGColorRGB's
            // fifth argument, because the ARM calling convention passes arguments after the fourth
            // on the stack.
            ctx.R13 = ctx.R13 - 4;
            ctx.R1 = 33746376;
            ctx.R0 = 31;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 1;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0;
            ctx.R1 = 0;
            ctx.R2 = 0;
            {
                var def_R1_t1 = 1u;
                ctx.N = (int)def_R1_t1 < 0;
                ctx.Z = def_R1_t1 == 0;
                ctx.R3 = def_R1_t1;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791399;

            Funcs.SetDungeonBGColorRGB(ctx);
            // If the callee is unwinding, this method returns at once unless TryResumeAt accepts
            // 134791398, the link value set above without its low bit.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791398)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791403;

            Funcs.BgColorCallNullsub4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791402)) return;


            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                var def_R0_t2 = 70u;
                ctx.N = (int)def_R0_t2 < 0;
                ctx.Z = def_R0_t2 == 0;
                ctx.R0 = def_R0_t2;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791409;

            Funcs.DungeonRunFrameActions(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791408)) return;


            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 1, 1);
            ctx.R0 = 33797144;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1908961736u);
            {
                var def_R0_t3 = 0u;
                ctx.N = (int)def_R0_t3 < 0;
                ctx.Z = def_R0_t3 == 0;
                ctx.R0 = def_R0_t3;
            }
            // Clears to 0 the same byte that sub_808C10C sets to 1 on one of its branches.
            Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134791421;

            Funcs.LugiaScreenFlash(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791420)) return;


            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the argument slot first so that R13 points at the saved link word before it is
            // popped.
            ctx.R13 = ctx.R13 + 4;
            var def_R13_t4 = ctx.R13;
            var def_R13_t5 = def_R13_t4;
            ctx.R0 = Memory.Read32(def_R13_t5, 0);
            ctx.R13 = def_R13_t4 + 4;
            var def_R0_t6 = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(def_R0_t6, (def_R0_t6 & 1u) != 0);
            // A mismatched return target inside the 62-byte window from 134791374 throws
            // JumpError; any other is dispatched through IndirectJump.
            if ((def_R0_t6 & 0xFFFFFFFEu) != retaddr)
            {
                if ((def_R0_t6 & 0xFFFFFFFEu) - 134791374u < 62)
                {
                    throw LibRecomp.Recomp.JumpError(nameof(sub_808C0CC), 134791424, def_R0_t6);
                }
                LibRecomp.Recomp.IndirectJump(ctx, def_R0_t6);
            }
        }
    }
}
