/*
 * Writes the incoming R0 into the first word of the block whose address is held at 0x0203B2F8,
 * then calls sub_802D1B8 and sub_802D2A8 in that order and returns through the LR pushed at entry.
 * sub_802D1B8 reads that same first word back as the type that picks its setup path, so the store
 * must happen before that call.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802D1A0(RecompContext ctx) {
            // Fixes the control flow of collapsed recursion branch-links to prevent stack overflow
            uint origReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {lr}
            {
                uint sp = ctx.R13;
                uint saveAddress = sp - 0x4;
                Memory.Write32(saveAddress, ctx.R14);
                ctx.R13 = sp - 0x4;
            }
            // ldr r1, =0x0203B2F8
            ctx.R1 = 0x0203B2F8U;
            // ldr r1, [r1]
            ctx.R1 = Loads.Word(ctx.R1, 4026593280U);
            // str r0, [r1]: gCurTutorial = tutorial
            Memory.Write32(ctx.R1, ctx.R0);
            // The store just above goes through the loaded pointer. R0 therefore lands in the
            // block's first word, not in the word at 0x0203B2F8 itself.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_802D1B8
            ctx.R14 = 134402477;
            Funcs.sub_802D1B8(ctx);
            if (Recomp.IsUnwinding) {
                // The resume point is the link value with bit 0 cleared: 134402477 becomes
                // 134402476. If resuming there is refused, sub_802D2A8 is never reached.
                if (!Recomp.TryResumeAt(134402476)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_802D2A8
            ctx.R14 = 134402481;
            Funcs.sub_802D2A8(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134402480)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                ctx.R0 = Memory.Read32(restoreAddress + 0x0, 3002643192U);
                ctx.R13 = sp + 0x4;
            }
            uint targetBX = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetBX, (targetBX & 1U) != 0U);
            if ((targetBX ^ origReturn) > 1U) {
                // A mismatching target from 0x0802D1A2 through 0x0802D1B7 would re-enter this
                // routine, so it throws. Every other mismatching target is handed to IndirectJump.
                if ((targetBX & ~1U) - 0x0802D1A2U < 0x16U) {
                    throw Recomp.JumpError("sub_802D1A0", 134402482U, targetBX);
                }
                Recomp.IndirectJump(ctx, targetBX);
            }
        }
    }
}
