using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the byte at offset 26 of the item's 32-byte entry. The table base is read
        /// through the pointer at 0x20389a4.
        /// </summary>
        public static void GetItemOrder(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u; // return LR
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {lr}
            //   recomp: no-op, omitted
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // ldr r1, =0x20389a4
            ctx.R1 = 0x20389a4;
            // ldr r1, [r1]
            // loaded value is a pointer
            ctx.R1 = Loads.Word(ctx.R1, 0x1840_1840);
            // lsrs r0, r0, #0x13
            ctx.R0 = ctx.R0 >> 19;
            // adds r0, r0, r1
            {
                // Shifting left 24 then right 19 gives (R0 & 0xFF) * 32. For example, id 0x105
                // selects entry 5, at offset 160.
                uint left = ctx.R0, right = ctx.R1;
                uint res = left + right;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < left;
                ctx.V = (int)((left ^ res) & (right ^ res)) < 0;
                ctx.R0 = res;
            }
            // adds r0, #0x1a
            // ldrb r0, [r0]
            ctx.R0 = Memory.Read8(ctx.R0 + 26);
            // pop {pc}
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            // A return target inside this routine's own 18 bytes cannot be resumed, so it throws.
            if ((ctx.R14 & ~1u) != lr) {
                if (((ctx.R14 & ~1u) - 0x08090d46u) < 18u) {
                    // recomp: intra-function jump out of range, won't recompile
                    throw Recomp.JumpError("GetItemOrder", 0x08090d50, ctx.R14);
                } else {
                    Recomp.IndirectJump(ctx, ctx.R14); // return
                }
            }
        }
    }
}
