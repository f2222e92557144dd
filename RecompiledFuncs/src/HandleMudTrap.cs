/*
 * Applies a stat reduction when the second argument (R1) is nonzero, working on emulated ARM
 * registers held in a RecompContext. It saves R4, R5 and the link register on the emulated stack
 * and reserves two more words for stack arguments. It then calls DungeonRandInt with 100 and
 * splits the result into four bands. Two bands call LowerOffensiveStat and two call
 * LowerDefensiveStat, each with a word loaded from one of two fixed addresses. Every path ends in
 * a shared epilogue that restores the registers and returns through the saved link value. Cycle
 * costs are added to the scheduler's Cycles along the way.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static void HandleMudTrap(RecompContext ctx) {
                // ra is the caller's return address with the Thumb bit cleared. The epilogue
                // compares the popped link value against it to choose between a plain return and
                // an indirect jump.
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are serviced on entry once the running cycle count
                // reaches NextEvent.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r13 = ctx.R13;
                uint temp = temp_r13 - 12;
                // Pushes R4, R5 and R14 as one block twelve bytes below the old stack pointer. R4
                // is at the lowest address, so the epilogue pops them back in the same order.
                Memory.Write32(temp, ctx.R4);
                Memory.Write32(temp + 4, ctx.R5);
                Memory.Write32(temp + 8, ctx.R14);
                // The three stores form one sequential transfer, so the sequential saving is taken
                // back off Cycles.
                Cycles -= CPUTiming.SequentialSaving(temp, 3);
                ctx.R13 = temp_r13 - 12;
                // These eight bytes hold the two stack-passed arguments written before each stat
                // call. The epilogue releases them before popping.
                ctx.R13 = ctx.R13 - 0x8;
                // R0 is replaced by the random result, so the first and second arguments are kept
                // in R5 and R4 for the later stat calls.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                uint temp_r4 = ctx.R4;
                // Compares the second argument with zero. Zero skips every effect and goes
                // straight to the epilogue.
                uint temp_r0 = 0 - 0;
                uint temp_r0_2 = temp_r4 - temp_r0;
                ctx.N = (int)(temp_r0_2) < 0;
                ctx.Z = temp_r0_2 == 0;
                ctx.C = temp_r4 >= temp_r0;
                ctx.V = (int)((temp_r4 ^ temp_r0) & (temp_r4 ^ temp_r0_2)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_18;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 100 is the argument to DungeonRandInt, and its result comes back in R0.
                uint temp_r0_3 = 100;
                ctx.N = (int)(temp_r0_3) < 0;
                ctx.Z = temp_r0_3 == 0;
                ctx.R0 = temp_r0_3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume point with bit 0 set for Thumb. TryResumeAt
                // receives the same address with that bit cleared.
                ctx.R14 = 134742495;
                Funcs.DungeonRandInt(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once,
                // skipping the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742494)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R1 keeps the random value, and the later test against 74 reads it from there.
                ctx.R1 = ctx.R0;
                uint temp_r0_4 = ctx.R0;
                uint temp_r1 = 24;
                uint temp_r0_5 = temp_r0_4 - temp_r1;
                ctx.N = (int)(temp_r0_5) < 0;
                ctx.Z = temp_r0_5 == 0;
                ctx.V = (int)((temp_r0_4 ^ temp_r1) & (temp_r0_4 ^ temp_r0_5)) < 0;
                // This is a signed less-or-equal test. Results up to 24 take the offensive path
                // with the first fixed address; for example, 10 goes here.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135293516;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_11;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_7;
                block_7:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_6 = ctx.R0;
                uint temp_imm = 49;
                uint temp_r0_7 = temp_r0_6 - temp_imm;
                ctx.N = (int)(temp_r0_7) < 0;
                ctx.Z = temp_r0_7 == 0;
                ctx.V = (int)((temp_r0_6 ^ temp_imm) & (temp_r0_6 ^ temp_r0_7)) < 0;
                // Results from 25 to 49 also call LowerOffensiveStat, but with the second fixed
                // address. For example, 30 lands here.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 135293520;
                    goto block_11;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_17;
                block_11:
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                // R2 gets the word stored at the chosen address. R0 is then reused as the constant
                // 1 for both stack arguments.
                ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                // The stat call receives the saved first and second arguments in R0 and R1, the
                // loaded word in R2, R3 = 1, and two 1s on the stack.
                ctx.R0 = ctx.R5;
                var temp_r4_2 = ctx.R4;
                uint temp_r0_8 = 0 - 0;
                uint temp_r0_9 = temp_r4_2 + temp_r0_8;
                ctx.C = temp_r0_9 < temp_r4_2;
                ctx.V = (int)((temp_r4_2 ^ temp_r0_9) & (temp_r0_8 ^ temp_r0_9)) < 0;
                ctx.R1 = temp_r0_9;
                uint temp_r3 = 1;
                ctx.N = (int)(temp_r3) < 0;
                ctx.Z = temp_r3 == 0;
                ctx.R3 = temp_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742533;
                Funcs.LowerOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742532)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_18;
                block_17:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r1_2 = ctx.R1;
                uint temp_imm_2 = 74;
                uint temp_r0_10 = temp_r1_2 - temp_imm_2;
                ctx.N = (int)(temp_r0_10) < 0;
                ctx.Z = temp_r0_10 == 0;
                ctx.V = (int)((temp_r1_2 ^ temp_imm_2) & (temp_r1_2 ^ temp_r0_10)) < 0;
                // Results from 50 to 74 fall through to LowerDefensiveStat with the first fixed
                // address. Anything above 74, such as 90, jumps to block_24 for the second
                // address.
                if (!(ctx.Z || ctx.N != ctx.V)) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_24;
                }
                Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                ctx.R0 = 135293516;
                ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R0 = ctx.R5;
                var temp_r4_3 = ctx.R4;
                uint temp_r0_11 = 0 - 0;
                uint temp_r0_12 = temp_r4_3 + temp_r0_11;
                ctx.C = temp_r0_12 < temp_r4_3;
                ctx.V = (int)((temp_r4_3 ^ temp_r0_12) & (temp_r0_11 ^ temp_r0_12)) < 0;
                ctx.R1 = temp_r0_12;
                uint temp_r3_2 = 1;
                ctx.N = (int)(temp_r3_2) < 0;
                ctx.Z = temp_r3_2 == 0;
                ctx.R3 = temp_r3_2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742565;
                Funcs.LowerDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742564)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_18;
                block_24:
                Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                ctx.R0 = 135293520;
                ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R0 = ctx.R5;
                var temp_r4_4 = ctx.R4;
                uint temp_r0_13 = 0 - 0;
                uint temp_r0_14 = temp_r4_4 + temp_r0_13;
                ctx.C = temp_r0_14 < temp_r4_4;
                ctx.V = (int)((temp_r4_4 ^ temp_r0_14) & (temp_r0_13 ^ temp_r0_14)) < 0;
                ctx.R1 = temp_r0_14;
                uint temp_r3_3 = 1;
                ctx.N = (int)(temp_r3_3) < 0;
                ctx.Z = temp_r3_3 == 0;
                ctx.R3 = temp_r3_3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742593;
                Funcs.LowerDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742592)) return;
                block_18:
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the eight argument bytes, pops R4 and R5, then pops the saved link
                // value into R0.
                ctx.R13 = ctx.R13 + 8;
                uint temp_r13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13_2 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(temp_r13_2 + 4, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 2);
                ctx.R13 = temp_r13_2 + 8;
                uint temp_r13_3 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r13_3 + 0, 1783654992u);
                ctx.R13 = temp_r13_3 + 4;
                uint ret_addr = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
                var target = ret_addr & ~1u;
                // A popped value equal to the entry return address means a normal return. Any
                // other value jumps indirectly, unless it lies inside this function's own address
                // range, in which case JumpError is thrown.
                if (target != ra) {
                    if (target == 134742598 || (target >= 134742478 && target < 134742604)) {
                        throw Recomp.JumpError("HandleMudTrap", 134742598, ret_addr);
                    }
                    Recomp.IndirectJump(ctx, ret_addr);
                }
                return;
            }
        }
    }
}
