/*
 * Fills a 96-byte script block whose address arrives in R0. It writes halfword 0xFFFF at offset 0,
 * halfword 0xFFFF at 34 and byte 0xFF at 38, and zeroes the other fields it writes between offsets
 * 2 and 95. R3 holds the block pointer throughout. Only the return address is pushed, and R0, R1
 * and R2 come back changed, with R0 holding the popped return address.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static void InitScriptData(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 6, 6, 11, 1); // push {r14}
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push R14 by hand: store it 4 bytes below R13, then lower R13.
            ctx.R2 = ctx.R13;
            Memory.Write32(ctx.R2 - 4, ctx.R14);
            ctx.R13 = ctx.R2 - 4;
            ctx.R3 = ctx.R0;
            ctx.R0 = 65535U;
            Memory.Write16(ctx.R3, (ushort)ctx.R0);
            // R0 and R2 both hold zero. R2 feeds the byte store at offset 32, and R0 feeds the
            // halfword and word stores.
            ctx.R2 = 0;
            ctx.R0 = 0;
            Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
            Memory.Write32(ctx.R3 + 8, ctx.R0);
            Memory.Write32(ctx.R3 + 4, ctx.R0);
            Memory.Write32(ctx.R3 + 20, ctx.R0);
            Memory.Write32(ctx.R3 + 16, ctx.R0);
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 32;
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            Memory.Write32(ctx.R3 + 28, ctx.R0);
            ctx.R1 = 1;
            // 0 - 1 wraps to 0xFFFFFFFF, and its low halfword 0xFFFF is what lands at offset 34.
            ctx.R1 = 0U - ctx.R1;
            Memory.Write16(ctx.R3 + 34, (ushort)ctx.R1);
            Memory.Write16(ctx.R3 + 36, (ushort)ctx.R0);
            ctx.R2 = ctx.R3;
            ctx.R2 = ctx.R2 + 38;
            ctx.R1 = 255;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            Memory.Write16(ctx.R3 + 40, (ushort)ctx.R0);
            Memory.Write16(ctx.R3 + 42, (ushort)ctx.R0);
            Memory.Write16(ctx.R3 + 44, (ushort)ctx.R0);
            Memory.Write32(ctx.R3 + 48, ctx.R0);
            ctx.R2 = 0;
            ctx.R1 = 3;
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + 92;
            // Clears the words at offsets 92, 88, 84 and 80. R1 counts 3 down to 0, and the loop
            // ends when the decrement reaches -1 and sets N; V stays false when comparing with
            // zero.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint val = ctx.R2;
                    uint addr = ctx.R0;
                    Memory.Write32(addr, val);
                }
                ctx.R0 = ctx.R0 - 4;
                ctx.R1 = ctx.R1 - 1;
                {
                    uint nx = ctx.R1 - 0;
                    ctx.N = ((int)nx < 0);
                    ctx.Z = (nx == 0U);
                    ctx.C = (ctx.R1 >= 0);
                    ctx.V = ((int)((ctx.R1 ^ 0) & (ctx.R1 ^ nx)) < 0);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b script_struct_loop
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // pop {r0}
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            // The return address is popped into R0, so nothing the body left in R0 survives.
            ctx.R0 = Memory.Read32(popAddress, 0xffffffffU);
            ctx.R13 = popStackPointer + 4;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d56a && (targetAddress & ~1U) < 0x809d5b8) {
                        throw Recomp.JumpError("InitScriptData", 0x809d5b2, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
