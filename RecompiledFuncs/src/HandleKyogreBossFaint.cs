/*
 * Runs one guarded step on two byte arguments. When the low byte of R1 is 52 and the low byte of
 * R0 is 28, it writes 1 to the byte at offset 2 of the address held in the word at 33797144, then
 * calls DungeonStartNewBGM with R0 = 35; every other pair skips straight to the exit. Fetch costs
 * are added to Scheduler.Cycles on each path, and the link word pushed on entry is popped and
 * checked against the caller's R14 before returning.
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
        public static void HandleKyogreBossFaint(LibRecomp.RecompContext ctx)
        {
            // Clears the low bit, the Thumb-state flag, so the value popped at the end can be
            // compared with it directly.
            uint retaddr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            { // push {lr}
                var def_R13_t0 = ctx.R13;
                Memory.Write32(def_R13_t0 - 4u, ctx.R14);
                ctx.R13 = def_R13_t0 - 4;
            }
            {
                // Shifting an unsigned register left and then right by 24 keeps only its low byte,
                // e.g. R0 = 308 becomes 52; R1 is narrowed the same way below.
                var def_R0_t1 = ctx.R0 << 24;
                ctx.R0 = def_R0_t1 >> 24;
            }
            {
                var def_R1_t2 = ctx.R1 << 24;
                ctx.R1 = def_R1_t2 >> 24;
            }
            var def_R1_t3 = ctx.R1;
            var def_R1_t4 = 52u;
            // Mirrors an ARM compare with 52: the difference is discarded and only the four flags
            // are kept, of which only Z is read next.
            var cond_op5 = def_R1_t3 - def_R1_t4;
            ctx.N = (int)cond_op5 < 0;
            ctx.Z = cond_op5 == 0;
            ctx.C = def_R1_t3 >= def_R1_t4;
            ctx.V = (int)((def_R1_t3 ^ def_R1_t4) & (def_R1_t3 ^ cond_op5)) < 0;
            {
                var cond_t6 = ctx.Z;
                if (cond_t6)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var def_R0_t7 = ctx.R0;
                    var def_R0_t8 = 28u;
                    var cond_op9 = def_R0_t7 - def_R0_t8;
                    ctx.N = (int)cond_op9 < 0;
                    ctx.Z = cond_op9 == 0;
                    ctx.C = def_R0_t7 >= def_R0_t8;
                    ctx.V = (int)((def_R0_t7 ^ def_R0_t8) & (def_R0_t7 ^ cond_op9)) < 0;
                    {
                        var cond_t10 = ctx.Z;
                        if (cond_t10)
                        {
                            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                            ctx.R0 = 33797144;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1887989896u);
                            ctx.R0 = 1;
                            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                            var def_R0_t11 = 35u;
                            ctx.N = (int)def_R0_t11 < 0;
                            ctx.Z = def_R0_t11 == 0;
                            ctx.R0 = def_R0_t11;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The link value is the resume address 134791620 plus one; if the
                            // callee leaves the runtime unwinding, this method returns unless
                            // TryResumeAt accepts that address.
                            ctx.R14 = 134791621;

                            Funcs.DungeonStartNewBGM(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134791620)) return;


                        }
                        else
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var def_R13_t12 = ctx.R13;
            var def_R13_t13 = def_R13_t12;
            ctx.R0 = Memory.Read32(def_R13_t13, 3021517848u);
            ctx.R13 = def_R13_t12 + 4;
            var def_R0_t14 = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(def_R0_t14, (def_R0_t14 & 1u) != 0);
            // A popped value equal to retaddr is a normal return. Otherwise a target inside the
            // 38-byte window from 134791590 throws JumpError; unsigned subtraction wraps lower
            // addresses to large values, so one comparison checks both bounds. Any other target
            // goes to IndirectJump.
            if ((def_R0_t14 & 0xFFFFFFFEu) != retaddr)
            {
                if ((def_R0_t14 & 0xFFFFFFFEu) - 134791590u < 38)
                {
                    throw LibRecomp.Recomp.JumpError(nameof(HandleKyogreBossFaint), 134791622, def_R0_t14);
                }
                LibRecomp.Recomp.IndirectJump(ctx, def_R0_t14);
            }
        }
    }
}
