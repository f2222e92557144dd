/*
 * Runs an ARM routine and six helpers over a shared RecompContext that holds registers R0–R14 and
 * the N/Z/C/V flags, reading and writing through Memory and adding to the shared Scheduler cycle
 * count. sub_800B540 is a setup sequence. It clears six words, calls nullsub_17 and InitMusic, and
 * waits until a polled halfword exceeds 159. It then changes several memory values, calls
 * InitIntrTable, sub_800D6AC and sub_800D7D0, sets the byte at 33796248 to 1, calls
 * EnableInterrupts and waits again. EnableInterrupts, DisableInterrupts, sub_800B650 and
 * AckInterrupt do nothing unless that byte is nonzero. GetInterruptHandler indexes the table at
 * 33740248, the same address InitIntrTable passes to its first CpuSet call.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void sub_800B540(RecompContext ctx) {
            // Bit 0 of an ARM branch target only selects the instruction set, so it is cleared
            // here. The address popped at exit is compared against this value to decide between a
            // plain C# return and an indirect jump.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            // Cycles are charged before each block runs. Pending scheduler events are serviced as
            // soon as the count reaches NextEvent, so events are never delayed past a block
            // boundary.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint lrV3 = ctx.R13;
            // Pushes R4 and the link register as two words at R13-8 and R13-4. This frame is
            // popped in the same order at the end of the method.
            uint sp6 = lrV3 - (uint)8;
            Memory.Write32(sp6, ctx.R4);
            Memory.Write32((uint)(sp6 + 4), ctx.R14);
            // Back-to-back stores are cheaper than two separate fetches, so SequentialSaving gives
            // back part of the cost that was already counted.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp6, 2);
            ctx.R13 = lrV3 - (uint)8;
            ctx.R1 = (uint)33740272;
            ctx.R2 = (uint)0;
            ctx.R0 = ctx.R1;
            // R0 starts 20 bytes above the base held in R1. The loop stores zero there, steps down
            // 4 bytes and repeats.
            ctx.R0 = ctx.R0 + (uint)20;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R0, ctx.R2);
                ctx.R0 = ctx.R0 - (uint)4;
                var op7_0 = ctx.R0;
                var op7_1 = ctx.R1;
                // This is a compare of R0 with R1. Z is set when the difference is zero, C when
                // there is no unsigned borrow, and V when the operands differ in sign and the
                // result's sign differs from R0's.
                var op7_3 = op7_0 - op7_1;
                ctx.N = (int)op7_3 < 0;
                ctx.Z = op7_3 == 0;
                ctx.C = op7_0 >= op7_1;
                ctx.V = (((((int)(op7_0 ^ op7_1)) & (((int)(op7_0 ^ op7_3))))) < 0);
                // N differing from V means R0 is below R1 as a signed value. Trace: zeros go to
                // base+20, +16, +12, +8, +4 and +0, then R0 becomes base-4 and the loop exits. Six
                // words are cleared in all.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 is set to the odd return address. If the callee is unwinding,
            // TryResumeAt is tried at the same address with bit 0 cleared (134264151 becomes
            // 134264150). When it fails, this method returns at once so the unwind can carry on
            // outward.
            ctx.R14 = (uint)134264151;
            Funcs.nullsub_17(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264150U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264155;
            Funcs.InitMusic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264154U)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R1 = (uint)67108870;
            // Busy-waits on the halfword at 67108870 and services events on every pass. Without
            // that servicing the value could never change while the loop spins.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Halfword(ctx.R1, (uint)3657226748);
                var op27_0 = ctx.R0;
                var op27_1 = (uint)159;
                var op27_3 = op27_0 - op27_1;
                ctx.Z = op27_3 == 0;
                ctx.C = op27_0 >= op27_1;
                ctx.V = (((((int)(op27_0 ^ op27_1)) & (((int)(op27_0 ^ op27_3))))) < 0);
                // C set with Z clear is an unsigned "higher than" test, so the loop exits only
                // once the value is 160 or more. A value of exactly 159 keeps it waiting.
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 5, 2, 2);
            ctx.R4 = (uint)67109376;
            ctx.R0 = Loads.Halfword(ctx.R4, (uint)1078476872);
            ctx.R1 = (uint)69;
            // 69 is 64+4+1, so this XOR flips bits 0, 2 and 6 of the halfword at 67109376 and
            // leaves its other bits as they were.
            ctx.R0 = ctx.R0 ^ ctx.R1;
            Memory.Write16(ctx.R4, (ushort)ctx.R0);
            ctx.R2 = (uint)128;
            var op42_0 = ctx.R2;
            // 128 shifted left by 19 gives 67108864, the address of the byte read next. C is taken
            // from bit 13 of the operand, the last bit shifted out.
            var op42_2 = ((uint)op42_0 << (int)((uint)19));
            ctx.C = (op42_0 & 8192u) != 0;
            ctx.R2 = op42_2;
            ctx.R0 = Memory.Read8(ctx.R2, (uint)1124614920);
            ctx.R1 = (uint)128;
            // ORing in 128 sets bit 7 of the byte and keeps its other bits. N and Z are updated
            // from the result.
            var op46_2 = ctx.R0 | ctx.R1;
            ctx.N = (int)op46_2 < 0;
            ctx.Z = op46_2 == 0;
            ctx.R0 = op46_2;
            Memory.Write8(ctx.R2, (byte)ctx.R0);
            // Loaded into R0 as InitIntrTable's argument, which that method passes on as the first
            // CpuSet's R0.
            ctx.R0 = (uint)134978560;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264191;
            Funcs.InitIntrTable(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264190U)) {
                return;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 10, 7, 5, 1);
            ctx.R1 = (uint)67109132;
            ctx.R0 = (uint)193;
            var op53_1 = ctx.R0;
            // 193 shifted left by 16 gives 12648448, which is stored as one word at 67109132.
            var op53_4 = ((uint)op53_1 << (int)((uint)16));
            ctx.R0 = op53_4;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R4, (uint)470883345);
            ctx.R2 = (uint)8261;
            ctx.R1 = ctx.R2;
            // 8261 is 8192+64+4+1, so bits 0, 2, 6 and 13 of the halfword at R4 are set. The
            // earlier XOR only flipped bits 0, 2 and 6, so after this step all four are set
            // whatever their first state.
            var op56_2 = ctx.R0 | ctx.R1;
            ctx.R0 = op56_2;
            Memory.Write16(ctx.R4, (ushort)ctx.R0);
            ctx.R1 = (uint)67108868;
            ctx.R0 = (uint)40;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = (uint)33796270;
            ctx.R2 = (uint)1;
            // 0 minus 1 wraps to 4294967295. Adding zero keeps that value and only updates C and
            // V. The halfword store then keeps the low 16 bits, so 65535 is written to 33796270.
            ctx.R2 = (uint)0 - ctx.R2;
            var op63_0 = ctx.R2;
            var op63_1 = (uint)0;
            var op63_2 = op63_0 + op63_1;
            ctx.C = op63_2 < op63_0;
            ctx.V = (((((int)(op63_0 ^ op63_2)) & (((int)(op63_1 ^ op63_2))))) < 0);
            ctx.R0 = op63_2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = (uint)33796268;
            // Writes 0 to the halfword at 33796268 and sets N clear and Z set, as a move of zero
            // does.
            var op66_2 = (uint)0;
            ctx.N = (int)op66_2 < 0;
            ctx.Z = op66_2 == 0;
            ctx.R0 = op66_2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264235;
            Funcs.sub_800D6AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264234U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264239;
            Funcs.sub_800D7D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264238U)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            ctx.R1 = (uint)33796248;
            var op75_1 = (uint)1;
            ctx.N = (int)op75_1 < 0;
            ctx.Z = op75_1 == 0;
            ctx.R0 = op75_1;
            // Sets the byte that EnableInterrupts, DisableInterrupts, sub_800B650 and AckInterrupt
            // check first. It must be written before the EnableInterrupts call below, or that call
            // would find zero and change nothing.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264249;
            Funcs.EnableInterrupts(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264248U)) {
                return;
            }
            // Same wait as before: it spins until the halfword at 67108870 is above 159.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R1 = (uint)67108870;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Halfword(ctx.R1, (uint)3657226748);
                var op86_0 = ctx.R0;
                var op86_1 = (uint)159;
                var op86_3 = op86_0 - op86_1;
                ctx.N = (int)op86_3 < 0;
                ctx.Z = op86_3 == 0;
                ctx.C = op86_0 >= op86_1;
                ctx.V = (((((int)(op86_0 ^ op86_1)) & (((int)(op86_0 ^ op86_3))))) < 0);
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var lrV92 = ctx.R13;
            // Pops the saved R4 and then the return address. The address goes into R0, so R0 does
            // not carry a result out of this method.
            ctx.R4 = Memory.Read32(lrV92, (uint)1191200512);
            ctx.R13 = lrV92 + (uint)4;
            var lrV95 = ctx.R13;
            ctx.R0 = Memory.Read32(lrV95, (uint)0);
            ctx.R13 = lrV95 + (uint)4;
            var op94 = ctx.R0 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            // A matching address ends in a plain C# return to the caller. A target inside this
            // method's own range, from 134264130 up to but not including 134264304, raises
            // JumpError. The unsigned subtraction wraps any lower address to a large value, so
            // that address fails the range check too. Any other target goes through IndirectJump.
            if (op94 != inlReturnAddress) {
                if ((op94 - 134264130) < 174) { throw Recomp.JumpError("sub_800B540",(uint)(134264130 + 130U),ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void EnableInterrupts(RecompContext ctx) {
            // Returns 1 in R0 only when the flag byte at 33796248 is nonzero and bit 0 of the
            // halfword at 67109384 was clear, in which case 1 is written there. Every other path
            // returns 0.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var lrV3 = ctx.R13;
            // Only the link register is pushed, as one word at R13-4, because nothing else needs
            // to be preserved here.
            Memory.Write32(lrV3 - 4, ctx.R14);
            ctx.R13 = lrV3 - 4U;
            ctx.R0 = (uint)33796248;
            ctx.R0 = Memory.Read8(ctx.R0, 3490631694);
            var op9_0 = ctx.R0;
            var op9_1 = (uint)0;
            var op9_3 = op9_0 - op9_1;
            ctx.Z = op9_3 == 0;
            ctx.C = op9_0 >= op9_1;
            ctx.V = (((((int)(op9_0 ^ op9_1)) & (((int)(op9_0 ^ op9_3))))) < 0);
            var returnsOne = false;
            // A zero flag byte skips every hardware access and goes straight to the zero result.
            if (!ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                ctx.R3 = (uint)67109384;
                ctx.R1 = Loads.Halfword(ctx.R3, 470817808);
                ctx.R2 = (uint)1;
                ctx.R0 = ctx.R2;
                // Keeps only bit 0 of the halfword. With the Z test below, a value of 3 gives 1
                // and the write is skipped, while a value of 2 gives 0 and 1 is written back.
                ctx.R0 = ctx.R0 & ctx.R1;
                var op17_0 = ctx.R0;
                var op17_1 = (uint)0;
                var op17_3 = op17_0 - op17_1;
                ctx.Z = op17_3 == 0;
                ctx.C = op17_0 >= op17_1;
                ctx.V = (((((int)(op17_0 ^ op17_1)) & (((int)(op17_0 ^ op17_3))))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // Writes R2, which still holds 1, replacing the whole halfword rather than
                    // just setting bit 0.
                    Memory.Write16(ctx.R3, (ushort)ctx.R2);
                    var op21 = (uint)1;
                    ctx.N = (int)op21 < 0;
                    ctx.Z = op21 == 0;
                    ctx.R0 = op21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnsOne = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The zero path shares this block, so R0 is 0 whether the flag byte was zero or bit 0
            // was already set.
            if (!returnsOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var op26 = (uint)0;
                ctx.N = (int)op26 < 0;
                ctx.Z = op26 == 0;
                ctx.R0 = op26;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var lrV31 = ctx.R13;
            // The return address is popped into R1 rather than R0, so the 0 or 1 in R0 survives
            // the return.
            ctx.R1 = Memory.Read32(lrV31, (uint)0);
            ctx.R13 = lrV31 + 4U;
            var op33 = ctx.R1 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if (op33 != inlReturnAddress) {
                // Targets from 134264306 up to but not including 134264350 are inside this method
                // and raise JumpError instead of jumping.
                if ((op33 - 134264306) < 44) { throw Recomp.JumpError("EnableInterrupts",(uint)(134264306 + 42U),ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        public static void DisableInterrupts(RecompContext ctx) {
            // Mirror of EnableInterrupts. When the flag byte is nonzero and bit 0 of the halfword
            // at 67109384 is set, it writes 0 to that halfword and returns 1. Otherwise it leaves
            // memory alone and returns 0.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var lrV3 = ctx.R13;
            Memory.Write32(lrV3 - 4, ctx.R14);
            ctx.R13 = lrV3 - 4U;
            ctx.R0 = (uint)33796248;
            ctx.R0 = Memory.Read8(ctx.R0, 3490631694);
            var op9_0 = ctx.R0;
            var op9_1 = (uint)0;
            var op9_3 = op9_0 - op9_1;
            ctx.Z = op9_3 == 0;
            ctx.C = op9_0 >= op9_1;
            ctx.V = (((((int)(op9_0 ^ op9_1)) & (((int)(op9_0 ^ op9_3))))) < 0);
            var returnsOne = false;
            if (!ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R2 = (uint)67109384;
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504);
                ctx.R0 = (uint)1;
                ctx.R0 = ctx.R0 & ctx.R1;
                var op17_0 = ctx.R0;
                var op17_1 = (uint)0;
                var op17_3 = op17_0 - op17_1;
                ctx.Z = op17_3 == 0;
                ctx.C = op17_0 >= op17_1;
                ctx.V = (((((int)(op17_0 ^ op17_1)) & (((int)(op17_0 ^ op17_3))))) < 0);
                // The test here is inverted compared with EnableInterrupts: this method acts only
                // when bit 0 is set.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // Writing 0 clears the whole halfword, not just bit 0.
                    ctx.R0 = (uint)0;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    var op21 = (uint)1;
                    ctx.N = (int)op21 < 0;
                    ctx.Z = op21 == 0;
                    ctx.R0 = op21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnsOne = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!returnsOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var op26 = (uint)0;
                ctx.N = (int)op26 < 0;
                ctx.Z = op26 == 0;
                ctx.R0 = op26;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var lrV31 = ctx.R13;
            ctx.R1 = Memory.Read32(lrV31, (uint)0);
            ctx.R13 = lrV31 + 4U;
            var op33 = ctx.R1 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if (op33 != inlReturnAddress) {
                // The JumpError range for this method is 134264354 up to but not including
                // 134264398.
                if ((op33 - 134264354) < 44) { throw Recomp.JumpError("DisableInterrupts",(uint)(134264354 + 42U),ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        public static void sub_800B650(RecompContext ctx) {
            // Performs the same checks as EnableInterrupts but writes nothing. It returns 1 when
            // the flag byte is nonzero and bit 0 of the halfword at 67109384 is clear, and 0
            // otherwise.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var lrV3 = ctx.R13;
            Memory.Write32(lrV3 - 4, ctx.R14);
            ctx.R13 = lrV3 - 4U;
            ctx.R0 = (uint)33796248;
            ctx.R0 = Memory.Read8(ctx.R0, 3490500620);
            var op9_0 = ctx.R0;
            var op9_1 = (uint)0;
            var op9_3 = op9_0 - op9_1;
            ctx.Z = op9_3 == 0;
            ctx.C = op9_0 >= op9_1;
            ctx.V = (((((int)(op9_0 ^ op9_1)) & (((int)(op9_0 ^ op9_3))))) < 0);
            var returnsOne = false;
            if (!ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = (uint)67109384;
                // The halfword address is loaded into R0 and then R0 is reused for the bit mask.
                // The address is not needed after this read.
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                ctx.R0 = (uint)1;
                ctx.R0 = ctx.R0 & ctx.R1;
                var op17_0 = ctx.R0;
                var op17_1 = (uint)0;
                var op17_3 = op17_0 - op17_1;
                ctx.Z = op17_3 == 0;
                ctx.C = op17_0 >= op17_1;
                ctx.V = (((((int)(op17_0 ^ op17_1)) & (((int)(op17_0 ^ op17_3))))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var op21 = (uint)1;
                    ctx.N = (int)op21 < 0;
                    ctx.Z = op21 == 0;
                    ctx.R0 = op21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnsOne = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!returnsOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var op26 = (uint)0;
                ctx.N = (int)op26 < 0;
                ctx.Z = op26 == 0;
                ctx.R0 = op26;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var lrV31 = ctx.R13;
            ctx.R1 = Memory.Read32(lrV31, (uint)0);
            ctx.R13 = lrV31 + 4U;
            var op33 = ctx.R1 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
            if (op33 != inlReturnAddress) {
                // Targets from 134264402 up to but not including 134264442 raise JumpError.
                if ((op33 - 134264402) < 40) { throw Recomp.JumpError("sub_800B650",(uint)(134264402 + 38U),ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        public static void AckInterrupt(RecompContext ctx) {
            // When the flag byte is set, ORs the low 16 bits of the incoming R0 into the halfword
            // at 50364408. The halfword at 67109384 is written 0 before that update and 1 after
            // it.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var lrV3 = ctx.R13;
            uint sp6 = lrV3 - (uint)8;
            Memory.Write32(sp6, ctx.R4);
            Memory.Write32((uint)(sp6 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp6, 2);
            ctx.R13 = lrV3 - (uint)8;
            // Shifting left then right by 16 keeps only the low 16 bits in R4. For example, 65537
            // becomes 1.
            ctx.R0 = ctx.R0 << 16;
            var op9_1 = ctx.R0;
            ctx.R4 = op9_1 >> 16;
            ctx.R0 = (uint)33796248;
            ctx.R0 = Memory.Read8(ctx.R0, 3490304009);
            var op12_0 = ctx.R0;
            var op12_1 = (uint)0;
            var op12_3 = op12_0 - op12_1;
            ctx.N = (int)op12_3 < 0;
            ctx.Z = op12_3 == 0;
            ctx.C = op12_0 >= op12_1;
            ctx.V = (((((int)(op12_0 ^ op12_1)) & (((int)(op12_0 ^ op12_3))))) < 0);
            // A zero flag byte skips every write, so the halfword at 67109384 is left unchanged in
            // that case.
            if (!ctx.Z) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 5, 3, 2, 1);
                ctx.R3 = (uint)67109384;
                ctx.R0 = (uint)0;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                ctx.R2 = (uint)50364408;
                ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                var op24_0 = ctx.R4;
                var op24_1 = (uint)0;
                // Adding zero copies R4 into R0 and updates C and V. The OR below then accumulates
                // bits and never clears any already set at 50364408.
                var op24_2 = op24_0 + op24_1;
                ctx.C = op24_2 < op24_0;
                ctx.V = (((((int)(op24_0 ^ op24_2)) & (((int)(op24_1 ^ op24_2))))) < 0);
                ctx.R0 = op24_2;
                var op25 = ctx.R0 | ctx.R1;
                ctx.R0 = op25;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                var op26 = (uint)1;
                ctx.N = (int)op26 < 0;
                ctx.Z = op26 == 0;
                ctx.R0 = op26;
                // Writes 1 without regard to the value before the 0 was written, so this halfword
                // always ends at 1 on this path.
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var lrV31 = ctx.R13;
            ctx.R4 = Memory.Read32(lrV31, (uint)1191200512);
            ctx.R13 = lrV31 + (uint)4;
            var lrV34 = ctx.R13;
            // Popping the return address into R0 overwrites the 1 set above, so no result leaves
            // this method in R0.
            ctx.R0 = Memory.Read32(lrV34, (uint)2962796696);
            ctx.R13 = lrV34 + (uint)4;
            var op33 = ctx.R0 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if (op33 != inlReturnAddress) {
                // The JumpError range is 134264446 up to but not including 134264496.
                if ((op33 - 134264446) < 50) { throw Recomp.JumpError("AckInterrupt",(uint)(134264446 + 36U),ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void InitIntrTable(RecompContext ctx) {
            // Makes two CpuSet calls and then stores a word to 50364412. The first call passes the
            // caller's R0 with R1 = 33740248 and R2 = 67108870. The second passes R0 = 134217988,
            // R1 = 33739960 and R2 = 67108936.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var lrV3 = ctx.R13;
            uint sp6 = lrV3 - (uint)8;
            // R4 is pushed because it is reused below to hold the second call's R1 and the value
            // stored afterwards. Restoring it at exit keeps the caller's R4 intact.
            Memory.Write32(sp6, ctx.R4);
            Memory.Write32((uint)(sp6 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp6, 2);
            ctx.R13 = lrV3 - (uint)8;
            ctx.R1 = (uint)33740248;
            ctx.R2 = (uint)67108870;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264507;
            // R0 is not set here, so the value the caller placed in R0 is what this call receives.
            Funcs.CpuSet(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264506U)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 1, 2, 1);
            ctx.R0 = (uint)134217988;
            ctx.R4 = (uint)33739960;
            ctx.R2 = (uint)67108936;
            var op18_0 = ctx.R4;
            var op18_1 = (uint)0;
            // Adding zero copies R4 into R1 as the second call's R1 and sets all four flags from
            // that value.
            var op18_2 = op18_0 + op18_1;
            ctx.N = (int)op18_2 < 0;
            ctx.Z = op18_2 == 0;
            ctx.C = op18_2 < op18_0;
            ctx.V = (((((int)(op18_0 ^ op18_2)) & (((int)(op18_1 ^ op18_2))))) < 0);
            ctx.R1 = op18_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134264519;
            Funcs.CpuSet(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134264518U)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
            ctx.R0 = (uint)50364412;
            // Stores whatever R4 holds after the second call, before R4 is restored from the stack
            // below.
            Memory.Write32(ctx.R0, ctx.R4);
            var lrV32 = ctx.R13;
            ctx.R4 = Memory.Read32(lrV32, (uint)1191200512);
            ctx.R13 = lrV32 + (uint)4;
            var lrV35 = ctx.R13;
            ctx.R0 = Memory.Read32(lrV35, (uint)3587757528);
            ctx.R13 = lrV35 + (uint)4;
            var op36 = ctx.R0 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if (op36 != inlReturnAddress) {
                // Targets from 134264498 up to but not including 134264552 raise JumpError.
                if ((op36 - 134264498) < 54) { throw Recomp.JumpError("InitIntrTable",(uint)(134264498 + 28U),ctx.R0); }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void GetInterruptHandler(RecompContext ctx) {
            // Returns in R0 the address of a 4-byte entry: the incoming R0 times 4, plus 33740248.
            // For example, an index of 3 gives 12 + 33740248 = 33740260. No bounds check is made,
            // so large indexes give addresses past any table, and an index of 1073741824 or more
            // wraps when shifted.
            uint inlReturnAddress = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var op2_1 = ctx.R0;
            var op2_2 = ((uint)op2_1 << (int)((uint)2));
            ctx.R0 = op2_2;
            ctx.R1 = (uint)33740248;
            var op5_0 = ctx.R0;
            var op5_1 = ctx.R1;
            var op5_2 = op5_0 + op5_1;
            ctx.N = (int)op5_2 < 0;
            ctx.Z = op5_2 == 0;
            ctx.C = op5_2 < op5_0;
            ctx.V = (((((int)(op5_0 ^ op5_2)) & (((int)(op5_1 ^ op5_2))))) < 0);
            ctx.R0 = op5_2;
            // Nothing was pushed, so this method returns straight through R14 without touching the
            // stack.
            var op6 = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, ((ctx.R14 & 1) != 0));
            if (op6 != inlReturnAddress) {
                // Targets from 134264554 up to but not including 134264564 raise JumpError.
                if ((op6 - 134264554) < 10) { throw Recomp.JumpError("GetInterruptHandler",(uint)(134264554 + 4U),ctx.R14); }
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
    }
}
