/*
 * Calls sub_801BF48 and, only when it returns 2 or 3 in R0, calls CleanIQSkillMenu and then sets
 * the friend-area action menu state to 2. Any other result goes straight to the exit. The caller's
 * R14 is pushed on entry and popped into R0 at the end. That value either ends in a plain return
 * or is sent to Recomp.IndirectJump, and a target inside this routine's own address range raises a
 * jump error. Cycle costs are added per emulated instruction, and scheduler events are handled
 * once at entry.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8027A5C(RecompContext ctx) {
            unchecked {
                // The saved caller address loses bit 0 here so it can be compared with the masked
                // pop target at the exit.
                uint savedLr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                        // R13 drops by 4 and R14 is stored there, and the exit pop consumes
                        // exactly this word.
                        uint __targetAddress = ctx.R13 - 4u;
                        AGBModern.Memory.Write32(__targetAddress, ctx.R14);
                        ctx.R13 = __targetAddress;
                    }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The odd value in R14 and the even value given to TryResumeAt are the same resume
                // point. A failed resume during unwinding makes the function return at once.
                ctx.R14 = 134380131u;
                Funcs.sub_801BF48(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380130u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // cmp r0, #1
                    uint input = ctx.R0;
                    uint operand = 0x1u;
                    uint math = input - operand;
                    ctx.N = (int)math < 0;
                    ctx.Z = math == 0;
                    ctx.C = input >= operand;
                    ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                }
                // C clear or Z set means unsigned R0 <= 1, so 0 and 1 bypass the cleanup.
                if (!ctx.C || ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // cmp r0, #3
                        uint input = ctx.R0;
                        uint operand = 0x3u;
                        uint math = input - operand;
                        ctx.N = (int)math < 0;
                        ctx.Z = math == 0;
                        ctx.C = input >= operand;
                        ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                    }
                    // C set with Z clear means unsigned R0 > 3. For example, R0 = 7 gives math = 4
                    // and bypasses the cleanup, leaving only 2 and 3 to reach CleanIQSkillMenu.
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134380143u;
                        Funcs.CleanIQSkillMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380142u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // movs r0, #2
                            uint value = 0x2u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134380149u;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380148u)) return;
                    }
                }
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                // The pop loads the word pushed on entry into R0 and replaces whatever the callees
                // left there.
                uint retAddr = ctx.R13;
                {
                        uint __targetAddress = retAddr;
                        ctx.R0 = AGBModern.Memory.Read32(__targetAddress, 3036722432u);
                        ctx.R13 = __targetAddress + 4;
                    }
                {
                    uint target = ctx.R0;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    uint actualTarget = target & ~1u;
                    // An exact match with the entry R14 means an ordinary return to the caller.
                    if (actualTarget != savedLr) {
                        // The subtraction wraps for addresses below the base, so only the 26 bytes
                        // starting at the base trigger JumpError.
                        if (actualTarget - 134380126u < 26u) {
                            throw Recomp.JumpError("sub_8027A5C", 134380150u, target);
                        }
                        // Other targets are dispatched with the unmasked value.
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }

    }
}
