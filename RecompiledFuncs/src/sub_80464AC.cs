/*
 * Reads the byte at offset 2 of the record that R0 points to, passes it to GetItemActionType, and
 * uses the result to index a ROM table at 0x080F7B14 in steps of 8 bytes. It returns in R0 the
 * word 12 bytes into the chosen entry. R4 and the return address are saved on the emulated stack
 * around the call and restored before returning, and scheduler cycles are charged for each step.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80464AC(RecompContext ctx)
        {
            // Caller's return address with the Thumb bit cleared; a final jump back to it counts
            // as an ordinary return, not an indirect jump.
            uint gotoAbort = ctx.R14 & ~1u;
            // push {r4, lr}
            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint __v = ctx.R13;
                uint __a = __v - 8u;
                Memory.Write32(__a, ctx.R4);
                Memory.Write32(__a + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 2);
                ctx.R13 = __v - 8u;
            }
            // ldr r4, [pc, #84]
            ctx.R4 = 0x080F7B14u;
            // ldrb r0, [r0, #2]
            ctx.R0 = Memory.Read8(ctx.R0 + 0x2u, 0xFC5BFC5Bu);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetItemActionType
            {
                ctx.R14 = 0x080464B7u;
                GetItemActionType(ctx);
                // If the callee is unwinding and execution cannot resume here, this function exits
                // at once without popping its saved registers.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080464B6u))
                {
                    return;
                }
            }
            // lsls r0, r0, #3
            Scheduler.Cycles += 3u + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            // Example: action type 2 gives 16, plus 0x080F7B14 is 0x080F7B24, so the load below
            // reads from 0x080F7B30.
            ctx.R0 = ctx.R0 << 3;
            // adds r0, r0, r4
            {
                uint __x = ctx.R0;
                uint __y = ctx.R4;
                uint __r = __x + __y;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __r < __x;
                ctx.V = (int)((__x ^ __r) & (__y ^ __r)) < 0;
                ctx.R0 = __r;
            }
            // ldr r0, [r0, #12]
            ctx.R0 = Loads.Word(ctx.R0, 0xBC02BC02u);
            // pop {r4}
            {
                uint __v = ctx.R13;
                uint __a = __v;
                ctx.R4 = Memory.Read32(__a, 0x47084708u);
                ctx.R13 = __v + 4u;
            }
            // pop {r1}
            {
                uint __v = ctx.R13;
                uint __a = __v;
                ctx.R1 = Memory.Read32(__a, 0u);
                ctx.R13 = __v + 4u;
            }
            // bx r1
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != gotoAbort)
                {
                    // Unsigned subtraction makes lower targets wrap to large values, so only
                    // targets from 0x080464AE to 25 bytes past it raise a jump error instead of
                    // being dispatched.
                    if ((target & ~1u) - 0x080464AEu < 26u)
                    {
                        throw Recomp.JumpError(nameof(sub_80464AC), 0x080464C0u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
