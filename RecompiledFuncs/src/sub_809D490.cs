/*
 * Allocates a buffer through MemoryAlloc and stores the returned pointer in the word at the fixed
 * address 0x203b4b0. It then runs sub_809D4B0 to fill a range of fixed addresses. sub_809D508
 * reads the same word to free the buffer and clear it, so the two methods pair up around that
 * slot. R4 holds the slot address across both calls and is saved and restored on the stack with
 * the return address.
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
        public static void sub_809D490(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0); // push {r4,r14}
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint pushAddress = stackPointer - 8;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 2);
            ctx.R13 = stackPointer - 8;
            ctx.R4 = 33797296U /* 0x203b4b0 */;
            ctx.R0 = 128;
            {
                // Size argument: 128 shifted left by 3 is 1024. C receives bit 29 of 128, the last
                // bit shifted out, which is clear.
                uint nx = ctx.R0 << 3;
                ctx.C = (ctx.R0 & 0x20000000U) != 0;
                ctx.R0 = nx;
            }
            {
                // The second argument, 6, is set in R1 with N and Z updated, as a flag-setting
                // move.
                uint nx = 6U;
                ctx.N = ((int)nx < 0);
                ctx.Z = (nx == 0U);
                ctx.R1 = nx;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl MemoryAlloc
            ctx.R14 = 0x809d49f;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d49e)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); // str r0, [r4]
            // R0 still holds MemoryAlloc's result here and R4 still holds the slot address, so the
            // pointer lands in the word at 0x203b4b0.
            Memory.Write32(ctx.R4, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_809d4b0
            ctx.R14 = 0x809d4a5;
            Funcs.sub_809D4B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d4a4)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // pop {r4}; pop {r0}
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            ctx.R4 = Memory.Read32(popAddress, 0x47004700U);
            ctx.R13 = popStackPointer + 4;
            uint returnStackPointer = ctx.R13;
            uint returnSlot = returnStackPointer;
            ctx.R0 = Memory.Read32(returnSlot, 0U);
            ctx.R13 = returnStackPointer + 4;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d492 && (targetAddress & ~1U) < 0x809d4b0) {
                        throw Recomp.JumpError("sub_809D490", 0x809d4a8, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
