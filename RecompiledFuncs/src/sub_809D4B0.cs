/*
 * Resets a fixed region of memory and takes no input registers. Three halfwords starting at
 * 33790512 get 0xFFFF and the byte after them gets 0. A loop then clears two 129-byte arrays and
 * one array of 129 words. R5, R3 and R4 hold the three array bases, with R1 as the shared index,
 * so R4 and R5 are saved with the return address and restored before returning.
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
        public static void sub_809D4B0(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 10, 4, 7, 2); // push {r4-r5,r14}
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 12;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R5);
            Memory.Write32(pushAddress + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 3);
            ctx.R13 = stackPointer - 12;
            ctx.R0 = 33790512;
            ctx.R2 = 1;
            // 0 - 1 wraps to 0xFFFFFFFF, and R1 copies it so each 16-bit store writes 0xFFFF.
            ctx.R2 = 0U - ctx.R2;
            ctx.R1 = ctx.R2;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 = 33790514;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 = 33790516;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R1 = 33790518;
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = 0;
            // Array bases are bytes at 33790520 and 33790656 and words at 33790792. With 129
            // entries the first byte array ends at 33790648 and the second at 33790784, so the
            // three ranges do not overlap.
            ctx.R5 = 33790520;
            ctx.R2 = 0;
            ctx.R3 = 33790656;
            ctx.R4 = 33790792;
            // Each pass zeroes byte R1 of both byte arrays and the word at R4, then advances R4 by
            // 4 and R1 by 1. The exit test is a signed greater-than against 128, so indices 0 to
            // 128 are all written. At R1 = 129, 129 - 128 = 1 leaves Z clear and N equal to V, and
            // the loop stops.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R1 + ctx.R5;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R1 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                uint val = ctx.R2;
                uint addr = ctx.R4;
                Memory.Write32(addr, val);
                {
                    uint nx = ctx.R4 + 4;
                    ctx.R4 = nx;
                }
                ctx.R1 = ctx.R1 + 1;
                {
                    uint nx = ctx.R1 - 128;
                    ctx.N = ((int)nx < 0);
                    ctx.Z = (nx == 0U);
                    ctx.C = (ctx.R1 >= 128);
                    ctx.V = ((int)((ctx.R1 ^ 128) & (ctx.R1 ^ nx)) < 0);
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b sub_809d4bc
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // pop {r4-r5}; pop {r0}
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            ctx.R4 = Memory.Read32(popAddress, 0x47004700U);
            ctx.R5 = Memory.Read32(popAddress + 4, 0x47004700U);
            // Two words are popped, so the sequential saving for the second read is taken back off
            // the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 2);
            ctx.R13 = popStackPointer + 8;
            uint returnStackPointer = ctx.R13;
            uint returnSlot = returnStackPointer;
            ctx.R0 = Memory.Read32(returnSlot, 0U);
            ctx.R13 = returnStackPointer + 4;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d4b2 && (targetAddress & ~1U) < 0x809d508) {
                        throw Recomp.JumpError("sub_809D4B0", 0x809d4e8, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
