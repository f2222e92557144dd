/*
 * Calls a routine through a function pointer held at offset 0x18 of the struct that R0 points to,
 * then returns through the saved link register. The link register is pushed first, and R14 is set
 * to this function's own resume address before the call. After the call, an unwind that cannot
 * resume here makes the method exit at once. Otherwise the saved address is popped and either
 * returned to or handed to the indirect-jump dispatcher.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void CallMapTilemapRenderFunc(RecompContext ctx) {
                // The Thumb bit is cleared so this value can be compared with the popped target,
                // which is masked the same way at the end.
                uint return_addr = ctx.R14 & ~1U;

                // The cycles for the opening instructions are charged up front, so any scheduler
                // event that falls due runs before the stack is touched.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                uint addr = ctx.R13;
                addr -= sizeof(uint);
                Write32(addr, ctx.R14);
                ctx.R13 -= 0x00000004;
                // ldr r1, [r0, #0x18]
                ctx.R1 = Loads.Word(ctx.R0 + 0x00000018, 4276682472u);
                // r14 = 0x080A3EB9;
                ctx.R14 = 0x080A3EB9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Nothing changes R0 between entry and this call, so the callee receives the
                // caller's struct pointer in R0.
                Funcs._call_via_r1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A3EB8))
                    return; // unwind: deeper return_target pending
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop return address
                addr = ctx.R13;
                // The saved link register is popped into R0 rather than R14, so this replaces
                // whatever R0 held when the callee returned.
                ctx.R0 = Read32(addr, 3036722432u);
                ctx.R13 = ctx.R13 + sizeof(uint);
                uint target_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_addr, (target_addr & 1) != 0);
                // ret
                if ((target_addr & ~1U) != return_addr)
                {
                    // A target inside this function's own address range is raised as an error
                    // rather than dispatched.
                    if ((target_addr & ~1U) >= 0x080A3EB2 && (target_addr & ~1U) <= 0x080A3EBB) {
                        throw Recomp.JumpError(nameof(CallMapTilemapRenderFunc), 0x080A3EBA, target_addr);
                    }
                    Recomp.IndirectJump(ctx, target_addr);
                } else {
                    return;
                }
            }
        }
    }
}
