/*
 * Frees the buffer whose pointer sits in the word at 0x203b4b0 and then zeroes that word, undoing
 * what sub_809D490 set up. R4 holds the slot address across the MemoryFree call. It is saved on
 * the stack with the return address and restored at the end.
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
        public static void sub_809D508(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0); // push {r4,r14}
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
            // Loads the stored pointer as MemoryFree's argument. After an earlier call of this
            // method the slot holds zero, so a second call passes zero to MemoryFree.
            ctx.R0 = Word(ctx.R4, 0xff6dff6dU);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl MemoryFree
            ctx.R14 = 0x809d513;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d512)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0); // mov r0, #0; str r0, [r4]
            {
                // Clearing the slot after the free leaves no freed pointer behind in it. The
                // flag-setting move leaves N clear and Z set.
                ctx.R0 = 0;
                ctx.N = (0 < 0);
                ctx.Z = (0U == 0U);
                {
                    uint val = 0;
                    uint addr = ctx.R4;
                    Memory.Write32(addr, val);
                }
            }
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            ctx.R4 = Memory.Read32(popAddress, 0x47004700U);
            ctx.R13 = popStackPointer + 4;
            uint returnStackPointer = ctx.R13;
            uint returnSlot = returnStackPointer;
            ctx.R0 = Memory.Read32(returnSlot, 0xb4b0b4b0U);
            ctx.R13 = returnStackPointer + 4;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d50a && (targetAddress & ~1U) < 0x809d520) {
                        throw Recomp.JumpError("sub_809D508", 0x809d51a, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
