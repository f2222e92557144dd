/*
 * Frees the block whose address is stored at 0x0203B2F8 and then zeroes that word, working on the
 * shared RecompContext registers one Thumb instruction at a time. R4 is pushed and then loaded
 * with 0x0203B2F8, so the address is still available after MemoryFree returns and the null can be
 * written back through it. When the stored pointer is already zero, nothing is freed and the
 * method goes straight to the epilogue, so a second call frees nothing.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802D184(RecompContext ctx) {
            // Fixes the control flow of collapsed recursion branch-links to prevent stack overflow
            uint origReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, lr}
            {
                uint sp = ctx.R13;
                uint saveAddress = sp - 0x8;
                Memory.Write32(saveAddress + 0x0, ctx.R4);
                Memory.Write32(saveAddress + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddress, 2);
                ctx.R13 = sp - 0x8;
            }
            // ldr r4, =0x0203B2F8: R4 = &gCurTutorial
            ctx.R4 = 0x0203B2F8U;
            // ldr r0, [r4]: R0 = gCurTutorial
            ctx.R0 = Loads.Word(ctx.R4, 3489910787U);
            // cmp r0, 0: if (gCurTutorial == 0)
            {
                uint op1 = ctx.R0;
                uint op2 = 0U;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
            }
            if (ctx.Z) {
                // beq .end
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl MemoryFree
                ctx.R14 = 134402451;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding) {
                    // When a callee is unwinding, execution continues only if 134402450 is
                    // accepted as the resume point. That value is the link value 134402451 with
                    // the Thumb bit cleared. Otherwise the method returns at once, and the pointer
                    // at 0x0203B2F8 is not cleared.
                    if (!Recomp.TryResumeAt(134402450)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                uint tmpRes = 0;
                ctx.N = (int)tmpRes < 0;
                ctx.Z = tmpRes == 0;
                // mov r0, 0: R0 = 0
                ctx.R0 = tmpRes;
                // str r0, [r4]: gCurTutorial = NULL
                Memory.Write32(ctx.R4, ctx.R0);
            }

            // ----- end -----
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                ctx.R4 = Memory.Read32(restoreAddress + 0x0, 1191200512U);
                ctx.R13 = sp + 0x4;
            }
            // pop {r0}
            {
                uint sp = ctx.R13;
                uint restoreAddress = sp + 0x0;
                ctx.R0 = Memory.Read32(restoreAddress + 0x0, 3002643192U);
                ctx.R13 = sp + 0x4;
            }
            uint targetBX = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetBX, (targetBX & 1U) != 0U);
            // If the popped address matches the entry LR apart from bit 0, the method simply
            // returns to its C# caller. Because the subtraction is unsigned, only targets from
            // 0x0802D186 through 0x0802D19F come out below 0x1A and throw a JumpError, since they
            // point back into this routine's own body. Any other target goes to IndirectJump.
            if ((targetBX ^ origReturn) > 1U) {
                if ((targetBX & ~1U) - 0x0802D186U < 0x1AU) {
                    throw Recomp.JumpError("sub_802D184", 134402458U, targetBX);
                }
                Recomp.IndirectJump(ctx, targetBX);
            }
        }
    }
}
