/*
 * Returns 1 in R0 when a signed 16-bit value equals 0x227, 0x22A or 0x228, and 0 otherwise. The
 * value is read 20 bytes into the block that starts 0x1CE98 bytes past the pointer at 0x203B418,
 * the same halfword SetUpDungeonExitData stores. The return address is saved on the stack and
 * checked on exit, just as in IsUnsuccessfulDungeonExit.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// Original function at 0x08083C50
            public static void sub_8083C50(RecompContext ctx) {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 2, 4, 1);
                // Cycles are charged before the body runs, so pending events are handled before
                // the read.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13 + 0, ctx.R14);

                ctx.R0 = 0x203B418;

                ctx.R0 = Loads.Word(ctx.R0, 406853696u);

                ctx.R1 = 0x1CE98;
                ctx.R0 = ctx.R0 + ctx.R1;

                ctx.R2 = 20;

                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1115767425u);

                ctx.R0 = 0x227;

                // Records whether any of the three equality tests hit. Only Z decides each test,
                // so ordering does not matter, just exact equality.
                bool matched;
                uint int_192 = ctx.R1;
                uint int_193 = ctx.R0;
                uint int_194 = int_192 - int_193;
                ctx.Z = int_194 == 0;
                ctx.C = int_192 >= int_193;
                ctx.V = ((int_192 ^ int_193) & (int_192 ^ int_194) & 0x80000000) != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    matched = true;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // R0 goes from 0x227 to 0x22A, so each test reuses the previous constant
                    // instead of loading a new one.
                    ctx.R0 = ctx.R0 + 3;

                    uint int_201 = ctx.R1;
                    uint int_202 = ctx.R0;
                    uint int_203 = int_201 - int_202;
                    ctx.Z = int_203 == 0;
                    ctx.C = int_201 >= int_202;
                    ctx.V = ((int_201 ^ int_202) & (int_201 ^ int_203) & 0x80000000) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        matched = true;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // This subtraction brings R0 to 0x228. For example, a value of 0x228 fails
                        // the 0x227 and 0x22A tests and matches here, giving 1. A value of 0x229
                        // matches none of them and gives 0.
                        ctx.R0 = ctx.R0 - 2;

                        uint int_212 = ctx.R1;
                        uint int_213 = ctx.R0;
                        uint int_214 = int_212 - int_213;
                        ctx.Z = int_214 == 0;
                        ctx.C = int_212 >= int_213;
                        ctx.V = ((int_212 ^ int_213) & (int_212 ^ int_214) & 0x80000000) != 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            matched = false;
                        }
                        else {
                            matched = true;
                        }
                    }
                }

                if (matched) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    uint int_217 = 1;
                    ctx.N = (int_217 & 0x80000000) != 0;
                    ctx.Z = int_217 == 0;
                    ctx.R0 = int_217;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint int_220 = 0;
                    ctx.N = (int_220 & 0x80000000) != 0;
                    ctx.Z = int_220 == 0;
                    ctx.R0 = int_220;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint addr_223 = ctx.R13;
                uint tmp_224 = addr_223;
                uint tmp_225 = Memory.Read32(tmp_224 + (0), 0u);
                ctx.R13 = addr_223 + 4;
                ctx.R1 = tmp_225;

                uint tmp_226 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_226, (tmp_226 & 0x1) != 0);
                // If the popped return address differs from the entry link register, a target
                // inside 0x08083C52–0x08083C86 throws JumpError. Any other target is handed to
                // IndirectJump.
                if ((tmp_226 & ~1u) != lr) {
                    if ((tmp_226 & ~1u) - 0x08083C52 < (0x08083C86 - 0x08083C52)) {
                        throw Recomp.JumpError("sub_8083C50", 0x8083C84, tmp_226);
                    }
                    Recomp.IndirectJump(ctx, tmp_226);
                }
            }
        }
    }
}
