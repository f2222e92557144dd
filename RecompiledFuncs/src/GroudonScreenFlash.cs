/*
 * Two methods run the same three-phase color countdown on the shared RecompContext of guest
 * registers and flags. Each pushes R4 and the link register and reserves one stack word. It then
 * runs three loops that start R4 at 250 and step it down by 10, calling SetDungeonBGColorRGB and
 * DungeonRunFrameActions once per step, with a DungeonWaitFrames_Async call after each loop. The
 * second loop passes 0 as the third color argument where the others pass the halved counter, and
 * the loops stop after the steps at 150, 200 and 0. Finally each calls sub_8085EB0, pops R4 and
 * the saved return address, and either returns to the C# caller or dispatches the popped address,
 * charging Scheduler.Cycles and servicing due events along the way.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R13 to be the guest stack pointer and R14 the guest return address. On a
            /// normal return R13 is back where it started and R4 is restored, while R0 to R3 and
            /// the flags are overwritten.
            /// </summary>
            public static void GroudonScreenFlash(RecompContext ctx) {
                // Caller's return address with the Thumb bit cleared; the epilogue compares the
                // popped address against it to decide whether a plain C# return is enough.
                uint returnAddress = ctx.R14 & ~1U;
                // Charges the fetch cost of the first instructions, then lets any due scheduled
                // events run before guest state is touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, then R14, into an 8-byte frame below the stack pointer, with R4 at
                // the lower address, in the order the epilogue reads them back.
                uint temp_r13 = ctx.R13;
                uint frame = temp_r13 - 8;
                Memory.Write32(frame + 0, ctx.R4);
                Memory.Write32(frame + 4, ctx.R14);
                // The cycle count is reduced by whatever CPUTiming.SequentialSaving reports for
                // two consecutive words at frame.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                // R13 drops by 8 for the saved pair and by 4 more for a one-word slot at the new
                // stack top. Each loop stores the fifth SetDungeonBGColorRGB argument there, and
                // the epilogue releases the slot with +4 before popping.
                ctx.R13 = temp_r13 - 8;
                ctx.R13 = ctx.R13 - 4;
                // R4 is the callee-saved counter, and 250 is its starting level in every phase.
                ctx.R4 = 250;
                do {
                    // The cycle charge and event check open each pass, so a long countdown still
                    // yields to scheduled events between steps.
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Signed halving that rounds toward zero, because adding the sign bit before
                    // the arithmetic shift corrects negative values. Here R4 stays between 150 and
                    // 250, so 250 gives 125 and 150 gives 75.
                    ctx.R2 = ctx.R4 >> 31;
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)((int)ctx.R2 >> 1);
                    // Writes 1 into the reserved stack slot as the fifth argument, then sets R0 =
                    // counter, R1 = half and R3 = 1. R2 still holds the halved value, so the call
                    // is (counter, half, half, 1, 1).
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R4;
                    // Adding zero reproduces a flag-setting register move: C and V always come out
                    // false, and only the copy into R1 matters afterwards.
                    uint addend = ctx.R2;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R1 = sum;
                    // Loading 1 also sets N and Z the way a move-immediate does; both end false,
                    // and R3 becomes the fourth argument.
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the guest return address with the Thumb bit set, and the value
                    // passed to TryResumeAt below is the same address with that bit cleared.
                    ctx.R14 = 134778043;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    // If the callee started an unwind, this method asks to continue after the
                    // call. When that is refused it returns at once, so the frame pushed at entry
                    // is not popped by this method.
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778042)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRunFrameActions receives 70 in R0 on every step. These N and Z values
                    // are not read here before the compare below sets the flags again.
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778049;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778048)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Steps the counter down by 10 and compares it with 149 using full subtract
                    // flags. Z or N != V is a signed less-or-equal test, so the loop ends once the
                    // counter is at most 149. Steps run at 250, 240, ..., 150, and 150 - 10 = 140
                    // ends it, giving 11 calls of each function.
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    uint limit = 149;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        break;
                    }
                    // Charges the backward branch, which is added only when the loop continues and
                    // not on the exit path.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                // First wait after the loop: R0 = 10 and R1 = 70, with the fetch cost charged once
                // before the call.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint waitArg1 = 70;
                ctx.N = (int)waitArg1 < 0;
                ctx.Z = waitArg1 == 0;
                ctx.R1 = waitArg1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778063;
                Funcs.DungeonWaitFrames_Async(ctx);
                // Same unwind handling as the calls inside the loop, with the resume address equal
                // to R14 minus one.
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778062)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Counter is reset to 250 for the second phase.
                ctx.R4 = 250;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // This phase halves into R1 instead of R2, then sets R0 = counter and R2 = 0.
                    // The call is (counter, half, 0, 1), with 1 still stored as the stack
                    // argument.
                    ctx.R1 = ctx.R4 >> 31;
                    ctx.R1 = ctx.R4 + ctx.R1;
                    ctx.R1 = (uint)((int)ctx.R1 >> 1);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    // As in the first phase, this add of zero leaves C and V false; here it copies
                    // the counter into R0.
                    uint addend = ctx.R4;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R0 = sum;
                    ctx.R2 = 0;
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778085;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778084)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778091;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778090)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The compare limit is 199 this time. Steps run at 250, 240, 230, 220, 210 and
                    // 200, and 190 ends the loop after 6 calls of each function.
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    uint limit = 199;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Second wait uses the same arguments as the first, 10 and 70.
                ctx.R0 = 10;
                uint waitArg2 = 70;
                ctx.N = (int)waitArg2 < 0;
                ctx.Z = waitArg2 == 0;
                ctx.R1 = waitArg2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778105;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778104)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The third phase repeats the first phase's arguments (counter, half, half, 1, 1)
                // but counts all the way down.
                ctx.R4 = 250;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The counter reaches 0 in this loop, and 0 halves to 0, so the last color
                    // call gets (0, 0, 0, 1, 1).
                    ctx.R2 = ctx.R4 >> 31;
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)((int)ctx.R2 >> 1);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R4;
                    uint addend = ctx.R2;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R1 = sum;
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778127;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778126)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778133;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778132)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Comparing with 0 and breaking on N != V is a signed less-than test, so the
                    // step at 0 still runs and -10 ends it. That gives 26 calls each, for 250 down
                    // to 0. This compare leaves Z unchanged, and the break does not read it.
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    uint limit = 0;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Third and last wait, again with 10 and 70.
                ctx.R0 = 10;
                uint waitArg3 = 70;
                ctx.N = (int)waitArg3 < 0;
                ctx.Z = waitArg3 == 0;
                ctx.R1 = waitArg3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778147;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778146)) {
                        return;
                    }
                }
                // Fetch charges for the instructions leading to the final call.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778151;
                Funcs.sub_8085EB0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778150)) {
                        return;
                    }
                }
                // Epilogue: a fixed 2 cycles are added on top of the fetch charge.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                Scheduler.Cycles += 2;
                // Releases the argument slot, then pops R4 from the first saved word and the
                // return address from the second into R0. R13 ends where it was at entry.
                ctx.R13 = ctx.R13 + 4;
                uint temp_r13_4 = ctx.R13;
                uint savedR4Address = temp_r13_4;
                ctx.R4 = Memory.Read32(savedR4Address, 1191200512U);
                ctx.R13 = temp_r13_4 + 4;
                uint temp_r13_5 = ctx.R13;
                uint savedReturnAddress = temp_r13_5;
                ctx.R0 = Memory.Read32(savedReturnAddress, 0);
                ctx.R13 = temp_r13_5 + 4;
                uint target = ctx.R0;
                // Bit 0 of the popped target selects Thumb state for JumpCycles, and only the
                // address with that bit cleared is compared.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
                // A match with the entry return address is a normal return, so control simply
                // leaves the C# method to its caller.
                if ((target & ~1U) != returnAddress) {
                    // Unsigned window test: a target below 134778018 wraps to a huge difference
                    // and fails. Only the 140 bytes from 134778018 upward raise a JumpError naming
                    // this method and 134778156U; any other target goes to Recomp.IndirectJump.
                    if (((target & ~1U) - 134778018) < 140U) {
                        throw Recomp.JumpError("GroudonScreenFlash", 134778156U, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Same frame, three countdown phases, waits and exit path as GroudonScreenFlash. Only
            /// the guest return addresses, resume points and the JumpError window differ.
            /// </summary>
            public static void GroudonScreenFlash2(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint temp_r13 = ctx.R13;
                uint frame = temp_r13 - 8;
                Memory.Write32(frame + 0, ctx.R4);
                Memory.Write32(frame + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = temp_r13 - 8;
                ctx.R13 = ctx.R13 - 4;
                // Counter starts at 250, and this phase stops after the step at 150.
                ctx.R4 = 250;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Same halving as the first method, so 250 gives 125 and 200 gives 100. The
                    // call gets (counter, half, half, 1) plus 1 in the stack slot.
                    ctx.R2 = ctx.R4 >> 31;
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)((int)ctx.R2 >> 1);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R4;
                    uint addend = ctx.R2;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R1 = sum;
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return and resume addresses again differ by one, the Thumb bit.
                    ctx.R14 = 134778187;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778186)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778193;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778192)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Ends when the counter drops to 149 or below, for 11 steps from 250 to 150.
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    uint limit = 149;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint waitArg1 = 70;
                ctx.N = (int)waitArg1 < 0;
                ctx.Z = waitArg1 == 0;
                ctx.R1 = waitArg1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778207;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778206)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Second phase, in which the third color argument is forced to 0 and the loop ends
                // after the step at 200.
                ctx.R4 = 250;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R4 >> 31;
                    ctx.R1 = ctx.R4 + ctx.R1;
                    ctx.R1 = (uint)((int)ctx.R1 >> 1);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    uint addend = ctx.R4;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R0 = sum;
                    ctx.R2 = 0;
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778229;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778228)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778235;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778234)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    // Limit 199 gives 6 steps, 250 to 200.
                    uint limit = 199;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint waitArg2 = 70;
                ctx.N = (int)waitArg2 < 0;
                ctx.Z = waitArg2 == 0;
                ctx.R1 = waitArg2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778249;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778248)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Third phase counts to 0 inclusive with the first phase's arguments.
                ctx.R4 = 250;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R4 >> 31;
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)((int)ctx.R2 >> 1);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R4;
                    uint addend = ctx.R2;
                    uint zero = 0;
                    uint sum = addend + zero;
                    ctx.C = sum < addend;
                    ctx.V = (int)((addend ^ sum) & (zero ^ sum)) < 0;
                    ctx.R1 = sum;
                    uint moved = 1;
                    ctx.N = (int)moved < 0;
                    ctx.Z = moved == 0;
                    ctx.R3 = moved;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778271;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778270)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint frameCount = 70;
                    ctx.N = (int)frameCount < 0;
                    ctx.Z = frameCount == 0;
                    ctx.R0 = frameCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134778277;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134778276)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10;
                    uint counter = ctx.R4;
                    // The signed less-than-0 exit lets 26 steps run, the last with the counter at
                    // 0.
                    uint limit = 0;
                    uint diff = counter - limit;
                    ctx.N = (int)diff < 0;
                    ctx.C = counter >= limit;
                    ctx.V = (int)((counter ^ limit) & (counter ^ diff)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint waitArg3 = 70;
                ctx.N = (int)waitArg3 < 0;
                ctx.Z = waitArg3 == 0;
                ctx.R1 = waitArg3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778291;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778290)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134778295;
                // Final call before the epilogue, with its resume address following the same
                // minus-one pattern.
                Funcs.sub_8085EB0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134778294)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                Scheduler.Cycles += 2;
                ctx.R13 = ctx.R13 + 4;
                uint temp_r13_4 = ctx.R13;
                uint savedR4Address = temp_r13_4;
                // Restores the caller's R4 from the frame pushed at entry.
                ctx.R4 = Memory.Read32(savedR4Address, 1191200512U);
                ctx.R13 = temp_r13_4 + 4;
                uint temp_r13_5 = ctx.R13;
                uint savedReturnAddress = temp_r13_5;
                ctx.R0 = Memory.Read32(savedReturnAddress, 0);
                ctx.R13 = temp_r13_5 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
                // Normal return when the popped address matches the entry return address.
                // Otherwise the 140-byte window from 134778162 throws, and anything else goes
                // through IndirectJump.
                if ((target & ~1U) != returnAddress) {
                    if (((target & ~1U) - 134778162) < 140U) {
                        throw Recomp.JumpError("GroudonScreenFlash2", 134778300U, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
