using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns the byte at offset 27 + R1 of the item's 32-byte entry. Only the low byte of R0
        /// picks the entry, while R1 is added unmasked.
        /// </summary>
        public static void GetThrownItemQuantityLimit(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u; // return LR
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // ldr r2, =0x20389a4
            ctx.R2 = 0x20389a4;
            // ldr r2, [r2]
            // loaded value is a pointer
            ctx.R2 = Loads.Word(ctx.R2, 0x1880_1880);
            // lsrs r0, r0, #0x13
            ctx.R0 = ctx.R0 >> 19;
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // adds r0, #0x1b
            ctx.R0 = ctx.R0 + 27;
            // adds r0, r0, r1
            {
                // Only this last add records flags, because it overwrites whatever the two earlier
                // adds would have set.
                uint left = ctx.R0, right = ctx.R1;
                uint res = left + right;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < left;
                ctx.V = (int)((left ^ res) & (right ^ res)) < 0;
                ctx.R0 = res;
            }
            // ldrb r0, [r0]
            ctx.R0 = Memory.Read8(ctx.R0);
            // bx lr
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            // This leaf routine returns with bx lr. A target within its own 22 bytes cannot be
            // resumed and throws.
            if ((ctx.R14 & ~1u) != lr) {
                if (((ctx.R14 & ~1u) - 0x08090d82u) < 22u) {
                    // recomp: intra-function jump out of range, won't recompile
                    throw Recomp.JumpError("GetThrownItemQuantityLimit", 0x08090d90, ctx.R14);
                } else {
                    Recomp.IndirectJump(ctx, ctx.R14); // return
                }
            }
            return;
        }
    }
}
