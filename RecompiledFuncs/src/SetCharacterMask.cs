/*
 * Builds a 32-bit mask from its R0 argument and stores it at 33730608, the word that LoadCharmaps
 * and UpdateFadeInTile also set. A nonzero argument has its low 4 bits repeated into all eight
 * nibbles, while zero selects the fixed 2290649224 (0x88888888). The link register is saved on
 * entry and popped as the return target.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void SetCharacterMask(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Save the link register.
            uint frame = ctx.R13 - 4u;
            Memory.Write32(frame, ctx.R14);
            ctx.R13 = frame;

            ctx.R1 = ctx.R0;
            uint value = ctx.R1;
            uint difference = value - 0u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = value >= 0u;
            ctx.V = (int)((value ^ 0u) & (value ^ difference)) < 0;
            // Only Z decides the branch: 0x23 has low nibble 3 and gives 0x33333333, while 0x10 is
            // nonzero but has nibble 0 and so yields mask 0, unlike an argument of 0 itself.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(16, 0, 0, 0, 0);

                // Repeat the low nibble into every nibble of the word.
                ctx.R0 = 15u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R0 << 4;
                ctx.R2 = ctx.R2 | ctx.R0;
                for (int shift = 8; shift <= 24; shift += 4) {
                    ctx.R1 = ctx.R0 << shift;
                    ctx.R2 = ctx.R2 | ctx.R1;
                }
                uint topNibble = ctx.R0 << 28;
                // C takes bit 4 of R0, the last bit shifted out by << 28; since R0 is at most 15
                // here, C is always false.
                ctx.C = (ctx.R0 & 16u) != 0u;
                ctx.R0 = topNibble;
                uint mask = ctx.R2 | ctx.R0;
                ctx.N = (int)mask < 0;
                ctx.Z = mask == 0u;
                ctx.R2 = mask;
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
                ctx.R0 = 33715376u;
                ctx.R0 = Loads.Word(ctx.R0, 3759398931u);
                ctx.R2 = 2290649224u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R0 = 33730608u;
            Memory.Write32(ctx.R0, ctx.R2);

            uint savedReturn = ctx.R13;
            ctx.R0 = Memory.Read32(savedReturn, 2955980848u);
            ctx.R13 = savedReturn + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            if (targetAddress != returnAddress) {
                // A popped target other than the entry value that lies within 66 bytes of
                // 134243290 raises a jump error; any other target goes through IndirectJump.
                if (targetAddress - 134243290u < 66u) {
                    throw Recomp.JumpError("SetCharacterMask", 134243350u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
