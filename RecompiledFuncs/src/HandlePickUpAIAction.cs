/*
 * Runs a recompiled Thumb routine: it pushes the link register onto the emulated stack, calls
 * MonTryPickUpItem, then pops the saved address into R0 and branches to it, adding cycle costs and
 * servicing due events.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public unsafe static partial class Funcs
    {
        public static unsafe partial class Original
        {
            public static unsafe void HandlePickUpAIAction(RecompContext ctx) {
                // 0x08073d08: push {lr}
                uint var_R14 = ctx.R14 & ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_R13 = ctx.R13;
                Write32(var_R13 - 4, ctx.R14);
                ctx.R13 -= 4;
                // 0x08073d0a: bl MonTryPickUpItem
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address is the instruction after the 4-byte bl, with bit 0 set for Thumb:
                // 0x08073d0a + 4 + 1 = 0x08073d0f.
                ctx.R14 = 0x08073d0a + 4 + 1;
                Funcs.MonTryPickUpItem(ctx);
                // While unwinding, the routine returns early unless TryResumeAt accepts the pop at
                // 0x08073d0e.
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x08073d0e)) {
                    return;
                }
                // 0x08073d0e: pop {r0}
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint var_R13_2 = ctx.R13;
                uint var_R13_3 = var_R13_2;
                ctx.R0 = Read32(var_R13_3, 0);
                ctx.R13 = var_R13_2 + 4;
                // 0x08073d10: bx r0
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // A target matching the saved return address is a plain return; other targets go
                // through IndirectJump, except those within 8 bytes of 0x08073d0a, which throw.
                if ((target & ~1u) != var_R14) {
                    if ((target & ~1u) - 0x08073d0a < 8) {
                        throw Recomp.JumpError("HandlePickUpAIAction", 0x08073d10, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
                return;
            }
        }
    }
}
