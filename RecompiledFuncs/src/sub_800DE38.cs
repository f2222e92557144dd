/*
 * Runs one guest Thumb routine against the CPU state in ctx. It saves R4, R5 and the return
 * address on the guest stack, then tests bits of the halfword at R0+0x58. It either returns 1 at
 * once, or calls sub_800DCA8 and returns 0. On that second path, when the word at R5+0x34 is 3, it
 * asks sub_800F18C for entries 0 and 1 and decrements the word at offset 4 of the first entry
 * whose first word matches the word at R5+0x38. Each step adds its cost to Scheduler.Cycles, and
 * pending events run once that count reaches Scheduler.NextEvent.
 */
using System.Runtime.CompilerServices;
using RecompiledFuncs;
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;


public static partial class Funcs
{
    public static partial class Original
    {

        // Function to recompile: 0x0800de38
        public static void sub_800DE38 (RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // address against it to decide whether a real jump is needed.
            uint temp_thumb = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch (5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents (ctx);
            }
            uint temp_stack = ctx.R13;
            // Pushes R4, R5 and LR as a 12-byte frame, lowest register at the lowest address,
            // matching the order the epilogue pops them.
            uint temp_sp = temp_stack - 0xc;
            ctx.R13 = temp_sp;
            Memory.Write32 (temp_sp, ctx.R4);
            Memory.Write32 (temp_sp + 4, ctx.R5);
            Memory.Write32 (temp_sp + 8, ctx.R14);
            // Subtracts the SequentialSaving amount for the three consecutive stores from the
            // cycle count.
            Scheduler.Cycles -= SequentialSaving (temp_sp, 3);
            // R5 keeps the incoming object pointer for the later reads at +0x34 and +0x38, because
            // R0 is reused below.
            ctx.R5 = ctx.R0;
            ctx.R0 = ctx.R0 + 0x58;
            ctx.R1 = Loads.Halfword (ctx.R0, 0x1800180);
            // 0x80 << 6 gives the mask 0x2000, bit 13 of the halfword.
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 << 6;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint rel1 = ctx.R0;
            ctx.Z = (rel1) == 0;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch (1, 0, 0, 0, 0);
                // With bit 13 clear, R0 becomes bit 15 of the halfword, e.g. 0x8000 gives 1 and
                // 0x0000 gives 0.
                ctx.R0 = ctx.R1 >> 0xf;
            } else {
                Scheduler.Cycles += ROMFetch (2, 0, 0, 0, 0);
                // With bit 13 set, R0 is forced to 0, so the call path runs whatever bit 15 holds.
                ctx.R0 = 0;
                Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch (2, 0, 0, 0, 0);
            uint rel2 = ctx.R0;
            uint oldR1 = 0;
            uint newR1 = (rel2 - oldR1);
            ctx.Z = newR1 == 0;
            ctx.C = rel2 >= oldR1;
            ctx.V = ((rel2 ^ oldR1) & (rel2 ^ newR1)) >> 31 == 1;
            // A nonzero R0 means bit 13 clear and bit 15 set; the routine then returns 1 without
            // any call.
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch (1, 0, 0, 0, 0);
                uint temp_r0_5 = 1;
                ctx.N = (int)temp_r0_5 < 0;
                ctx.Z = temp_r0_5 == 0;
                ctx.R0 = temp_r0_5;
            } else {
                Scheduler.Cycles += ROMFetch (3, 0, 0, 0, 0);
                uint oldR5 = ctx.R5;
                uint oldR3 = 0;
                // Adding zero copies R5 into R0 as the argument to sub_800DCA8 and sets the flags.
                uint newR5 = (oldR5 + oldR3);
                ctx.N = (int)newR5 < 0;
                ctx.Z = newR5 == 0;
                ctx.C = newR5 < oldR5;
                ctx.V = ((oldR5 ^ newR5) & (oldR3 ^ newR5)) >> 31 == 1;
                ctx.R0 = newR5;
                Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                ctx.R14 = 0x800de5b;
                Funcs.sub_800DCA8 (ctx);
                // While unwinding, execution continues here only if TryResumeAt accepts this
                // address; otherwise the routine leaves at once without popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt (0x800de5a)) {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch (1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word (ctx.R5 + 0x34, 0xd10fd10f);
                uint temp_r0 = ctx.R0;
                uint oldR4 = 3;
                uint newR4 = (temp_r0 - oldR4);
                ctx.Z = newR4 == 0;
                ctx.C = temp_r0 >= oldR4;
                ctx.V = ((temp_r0 ^ oldR4) & (temp_r0 ^ newR4)) >> 31 == 1;
                // Only a value of exactly 3 at R5+0x34 enters the search; any other value goes
                // straight to returning 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch (2, 0, 0, 0, 0);
                    ctx.R4 = 0;
                    Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                    while (true) {
                        Scheduler.Cycles += ROMFetch (2, 0, 0, 0, 0);
                        uint rel3 = ctx.R4;
                        uint oldR1_2 = 1;
                        uint newR1_2 = (rel3 - oldR1_2);
                        ctx.N = (int)newR1_2 < 0;
                        ctx.Z = newR1_2 == 0;
                        ctx.C = rel3 >= oldR1_2;
                        ctx.V = ((rel3 ^ oldR1_2) & (rel3 ^ newR1_2)) >> 31 == 1;
                        // A signed R4 > 1 ends the loop, so at most indices 0 and 1 are tried.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += ROMFetch (3, 0, 0, 0, 0);
                        uint temp_r4 = ctx.R4;
                        uint oldR3_2 = 0;
                        uint newR3 = (temp_r4 + oldR3_2);
                        ctx.N = (int)newR3 < 0;
                        ctx.Z = newR3 == 0;
                        ctx.C = newR3 < temp_r4;
                        ctx.V = ((temp_r4 ^ newR3) & (oldR3_2 ^ newR3)) >> 31 == 1;
                        ctx.R0 = newR3;
                        Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                        ctx.R14 = 0x800de71;
                        // sub_800F18C gets the index in R0 and returns a pointer in R0, which is
                        // kept in R2 below.
                        Funcs.sub_800F18C (ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt (0x800de70)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + ROMFetch (2, 0, 1, 1, 1);
                        ctx.R2 = ctx.R0;
                        ctx.R1 = Loads.Word (ctx.R2, 0x42814281);
                        ctx.R0 = Loads.Word (ctx.R5 + 0x38, 0xd1f4d1f4);
                        uint temp_r0_2 = ctx.R1 - ctx.R0;
                        ctx.Z = temp_r0_2 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch (1, 0, 0, 0, 0);
                            // The cycle count is checked on each back-edge before the next index
                            // is tried.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents (ctx);
                            }
                            ctx.R4++;
                            continue;
                        }
                        Scheduler.Cycles += 1 + ROMFetch (0, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word (ctx.R2 + 4, 0x60506050);
                        uint temp_r0_3 = ctx.R0;
                        oldR5 = 1;
                        // On the first match, the word at R2+4 is reduced by one and written back,
                        // and the search stops.
                        uint temp_r0_4 = (temp_r0_3 - oldR5);
                        ctx.C = temp_r0_3 >= oldR5;
                        ctx.V = ((temp_r0_3 ^ oldR5) & (temp_r0_3 ^ temp_r0_4)) >> 31 == 1;
                        ctx.R0 = temp_r0_4;
                        Memory.Write32 (ctx.R2 + 4, ctx.R0);
                        break;
                    }
                }
                Scheduler.Cycles += ROMFetch (2, 0, 0, 0, 0);
                // Every path that went through sub_800DCA8 returns 0 in R0.
                uint temp_r0_6 = 0;
                ctx.N = (int)temp_r0_6 < 0;
                ctx.Z = temp_r0_6 == 0;
                ctx.R0 = temp_r0_6;
                Scheduler.Cycles += ROMFetch (1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch (0, 0, 1, 1, 1);
            uint temp_stack_2 = ctx.R13;
            uint temp_sp_2 = temp_stack_2;
            ctx.R4 = Memory.Read32 (temp_sp_2, 0x47084708);
            ctx.R5 = Memory.Read32 (temp_sp_2 + 4, 0x47084708);
            Scheduler.Cycles -= SequentialSaving (temp_sp_2, 2);
            // R4 and R5 are popped first, then the saved LR is read into R1 as the return target.
            ctx.R13 = temp_stack_2 + 8;
            uint temp_sp_3 = ctx.R13;
            uint temp_stack_3 = temp_sp_3;
            ctx.R1 = Memory.Read32 (temp_stack_3, 0xb5f0b5f0);
            ctx.R13 = temp_sp_3 + 4;
            uint temp_lr = ctx.R1;
            Scheduler.Cycles += JumpCycles (temp_lr, (temp_lr & 1) != 0);
            // When the target is the address the caller entered with, no jump is made and the
            // method simply returns to its host caller.
            if ((temp_lr & ~1u) != temp_thumb) {
                // A different target inside this routine's own range, 0x800de3a to 0x800de8b,
                // raises a JumpError; any other target goes through IndirectJump.
                if ((temp_lr & ~1u) - 0x800de3a < 0x52) {
                    throw Recomp.JumpError("sub_800DE38", 0x800de8a, temp_lr);
                }
                Recomp.IndirectJump(ctx, temp_lr);
            }
        }

    }
}
