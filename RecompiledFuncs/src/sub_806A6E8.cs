/*
 * Two routines run on emulated CPU state held in a RecompContext: registers R0–R14 and the N/Z/C/V
 * flags. Memory is reached through Memory and Loads, and time is charged to Scheduler.Cycles. Each
 * routine pushes its callee-saved registers and R14 on the stack at R13, calls other Funcs
 * routines after setting R14 to a return address, then pops and returns. The first routine
 * compares two bytes of a record found through the word at R0+0x70, adjusts the word at offset
 * 0x13C, calls several update routines and rewrites the byte at offset 0x64. The second walks four
 * pointers from a table reached through the word at 0x203B418. Both follow one unwinding rule:
 * after each call, if Recomp.IsUnwinding is set and TryResumeAt refuses the return address, the
 * routine returns at once.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps its R0 argument in R7 for the whole routine and passes it again to
        /// UpdateStatusIconFlags. R6 holds the record loaded from R7+0x70, and every later field
        /// offset is relative to it. Most of the work runs only when the bytes at R6+0x62 and
        /// R6+0x64 differ, but the final write to R6+0x64 happens on every path.
        /// </summary>
        public static void sub_806A6E8(RecompContext ctx) {
            // The low bit of R14 only marks Thumb state, so it is cleared before the saved value
            // is compared with the popped return address at exit.
            uint savedLR = ctx.R14 & ~1u;
            // The cycle cost is charged and the event check made before any register or memory
            // change, so a due scheduler event runs ahead of this routine's work.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words, lowest register at the lowest address. Twelve
            // more bytes are then reserved and used as three word slots at R13, R13+4 and R13+8
            // for results of the fixed-point calls.
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 0x14;
            Memory.Write32(temp1, ctx.R4);
            Memory.Write32(temp1 + 0x4, ctx.R5);
            Memory.Write32(temp1 + 0x8, ctx.R6);
            Memory.Write32(temp1 + 0xC, ctx.R7);
            Memory.Write32(temp1 + 0x10, ctx.R14);
            // The amount given by SequentialSaving for the five consecutive stores is subtracted
            // from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 5);
            ctx.R13 = temp0 - 0x14;
            ctx.R13 = ctx.R13 - 0xC;
            ctx.R7 = ctx.R0;
            ctx.R6 = Loads.Word(ctx.R7 + 0x70, 0x30643064);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0x64;
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 0x62;
            ctx.R2 = Memory.Read8(ctx.R0, 0x428A428A);
            ctx.R1 = Memory.Read8(ctx.R1, 0xD03CD03C);
            // R2 holds the byte at +0x64 and R1 the byte at +0x62. When they match, the whole
            // update block is skipped. Example: both bytes 0x11 give Z set, and control goes
            // straight to the bit-0 test of the byte at +0x60.
            uint temp_r2_5 = ctx.R2 - ctx.R1;
            ctx.Z = temp_r2_5 == 0;
            if (ctx.Z == false) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero byte at R6+7 leads to the 0x11 checks after this block. A zero byte
                // leads to the 0xA, 0x2B and 0x1B checks on R1.
                ctx.R0 = Memory.Read8(ctx.R6 + 0x7, 0xD12ED12E);
                uint temp_r0_2 = ctx.R0;
                ctx.Z = temp_r0_2 == 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R1 equal to 0xA or to 0x2B reaches the same subtract block. Any other value
                    // jumps to L0 to test for 0x1B.
                    uint temp_r1_9 = ctx.R1 - 0xA;
                    ctx.Z = temp_r1_9 == 0;
                    if (ctx.Z != false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r1_10 = ctx.R1 - 0x2B;
                        ctx.Z = temp_r1_10 == 0;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0_806A75A;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    // 0x9E shifted left by one gives 0x13C, so R5 points at the word at R6+0x13C.
                    // Its old value stays in R4 across the next two calls.
                    ctx.R0 = 0x9E;
                    ctx.R0 = ctx.R0 << 1;
                    uint temp_r6 = ctx.R6;
                    uint temp_r0_1 = ctx.R0;
                    // Flags follow an add: C is set when the unsigned sum wraps, and V when both
                    // operands share a sign that the result lacks. For R6 = 0x02000000 plus 0x13C,
                    // neither flag is set.
                    uint temp_r5 = temp_r6 + temp_r0_1;
                    ctx.C = temp_r5 < temp_r6;
                    ctx.V = (((int)(temp_r6 ^ temp_r5) & (int)(temp_r0_1 ^ temp_r5)) < 0);
                    ctx.R5 = temp_r5;
                    ctx.R4 = Loads.Word(ctx.R5, 0x210A210A);
                    // R0 points the call at the stack slot at R13 and R1 carries 10. The word read
                    // back from R13 after the call is whatever the call left there.
                    ctx.R0 = ctx.R13;
                    uint temp_r1_8 = 0xA;
                    ctx.N = (int)(temp_r1_8) < 0;
                    ctx.Z = temp_r1_8 == 0;
                    ctx.R1 = temp_r1_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the return address with the low bit set, and TryResumeAt gets the
                    // same address with that bit cleared. If unwinding is under way and resuming
                    // there is refused, the method returns without running its epilogue.
                    ctx.R14 = unchecked((uint)0x806A71F);
                    Funcs.IntToFixedPoint(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A71E))) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // FixedPoint_Subtract is called with R0 = R13+4 as the slot it fills, R1 = the
                    // old word from R6+0x13C, and R2 = the word left by the previous call. The
                    // word at R13+4 is then written back to R6+0x13C.
                    ctx.R2 = Loads.Word(ctx.R13, 0x1C211C21);
                    ctx.R0 = ctx.R13 + 0x4;
                    uint temp_r4 = ctx.R4;
                    uint temp_r1_13 = 0x0;
                    // Adding zero copies R4 into R1 while setting the flags; with a zero operand,
                    // C and V always come out false.
                    uint temp_r1_20 = temp_r4 + temp_r1_13;
                    ctx.N = (int)(temp_r1_20) < 0;
                    ctx.Z = temp_r1_20 == 0;
                    ctx.C = temp_r1_20 < temp_r4;
                    ctx.V = (((int)(temp_r4 ^ temp_r1_20) & (int)(temp_r1_13 ^ temp_r1_20)) < 0);
                    ctx.R1 = temp_r1_20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)0x806A729);
                    Funcs.FixedPoint_Subtract(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A728))) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 0x4, 0xE00AE00A);
                    Memory.Write32(ctx.R5, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1_806A798;
                L0_806A75A:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // When R1 is 0x1B, the word at R6+0x13C is replaced by what IntToFixedPoint
                    // leaves at R13+8 when called with R1 = 0. Any other value leaves that word
                    // unchanged.
                    uint temp_r1_11 = ctx.R1;
                    uint temp_r0_3 = 0x1B;
                    uint temp_r0_4 = temp_r1_11 - temp_r0_3;
                    ctx.Z = temp_r0_4 == 0;
                    ctx.C = temp_r1_11 >= temp_r0_3;
                    // Subtraction overflow is set when the operands differ in sign and the
                    // result's sign differs from the first operand. C is set when no borrow
                    // occurs, that is when R1 >= 0x1B unsigned.
                    ctx.V = (((int)(temp_r1_11 ^ temp_r0_3) & (int)(temp_r1_11 ^ temp_r0_4)) < 0);
                    if (ctx.Z != false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 0x8;
                        uint temp_r1_12 = 0x0;
                        ctx.N = (int)(temp_r1_12) < 0;
                        ctx.Z = temp_r1_12 == 0;
                        ctx.R1 = temp_r1_12;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = unchecked((uint)0x806A73B);
                        Funcs.IntToFixedPoint(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A73A))) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 1, 1);
                        ctx.R0 = 0x9E;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R6 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 0x8, 0x48054805);
                        Memory.Write32(ctx.R1, ctx.R0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                L1_806A798:
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                    ctx.R1 = 0x676;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD011D011);
                    uint temp_r0_5 = ctx.R0;
                    uint temp_r1_14 = 0x0;
                    uint temp_r1_15 = temp_r0_5 - temp_r1_14;
                    ctx.N = (int)(temp_r1_15) < 0;
                    ctx.Z = temp_r1_15 == 0;
                    ctx.C = temp_r0_5 >= temp_r1_14;
                    ctx.V = (((int)(temp_r0_5 ^ temp_r1_14) & (int)(temp_r0_5 ^ temp_r1_15)) < 0);
                    if (ctx.Z != false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2_806A828;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint temp_r0_6 = ctx.R7;
                        uint temp_r0_7 = 0x0;
                        uint temp_r0_8 = temp_r0_6 + temp_r0_7;
                        ctx.N = (int)(temp_r0_8) < 0;
                        ctx.Z = temp_r0_8 == 0;
                        ctx.C = temp_r0_8 < temp_r0_6;
                        ctx.V = (((int)(temp_r0_6 ^ temp_r0_8) & (int)(temp_r0_7 ^ temp_r0_8)) < 0);
                        ctx.R0 = temp_r0_8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = unchecked((uint)0x806A759);
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A758))) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2_806A828;
                    }
                }
                // Reached only when the byte at R6+7 is nonzero. UpdateCamera and UpdateMinimap
                // run when either R1 (byte at +0x62) or R2 (byte at +0x64) equals 0x11; otherwise
                // control goes to L2.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r1_16 = ctx.R1;
                uint temp_r0_9 = 0x11;
                uint temp_r0_10 = temp_r1_16 - temp_r0_9;
                ctx.Z = temp_r0_10 == 0;
                ctx.C = temp_r1_16 >= temp_r0_9;
                ctx.V = (((int)(temp_r1_16 ^ temp_r0_9) & (int)(temp_r1_16 ^ temp_r0_10)) < 0);
                if (ctx.Z != false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r2_6 = ctx.R2;
                    uint temp_r0_11 = 0x11;
                    uint temp_r1_17 = temp_r2_6 - temp_r0_11;
                    ctx.N = (int)(temp_r1_17) < 0;
                    ctx.Z = temp_r1_17 == 0;
                    ctx.C = temp_r2_6 >= temp_r0_11;
                    ctx.V = (((int)(temp_r2_6 ^ temp_r0_11) & (int)(temp_r2_6 ^ temp_r1_17)) < 0);
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2_806A828;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 = 1 is the only argument set before UpdateCamera. UpdateMinimap gets whatever
                // R0 holds after UpdateCamera returns.
                uint temp_r0_12 = 0x1;
                ctx.N = (int)(temp_r0_12) < 0;
                ctx.Z = temp_r0_12 == 0;
                ctx.R0 = temp_r0_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x806A773);
                Funcs.UpdateCamera(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A772))) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x806A777);
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A776))) return;
            // Every path through the differing-bytes block ends here, so
            // TryWakeSleepingWildPokemon runs each time the bytes at +0x62 and +0x64 differed.
            L2_806A828:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x806A77B);
                Funcs.TryWakeSleepingWildPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A77A))) return;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Bit 0 of the byte at R6+0x60 chooses what is stored to R6+0x64. If the bit is set,
            // the byte at +0x62 is copied; if clear, the zero the AND left in R1 is stored.
            // Example: 0x03 at +0x60 and 0x2B at +0x62 write 0x2B.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0x60;
            ctx.R0 = Memory.Read8(ctx.R0, 0x40014001);
            uint temp_r0_13 = ctx.R0;
            uint temp_r1_18 = 0x1;
            uint temp_r1_19 = temp_r1_18 & temp_r0_13;
            ctx.R1 = temp_r1_19;
            ctx.Z = temp_r1_19 == 0;
            if (ctx.Z != false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 0x62;
                ctx.R1 = Memory.Read8(ctx.R0, 0xE001E001);
                uint temp_r0_14 = ctx.R0;
                uint temp_r0_15 = 0x2;
                // R0 already points at +0x62, so adding 2 makes it R6+0x64, the same address the
                // other path builds from R6.
                uint temp_r0_16 = temp_r0_14 + temp_r0_15;
                ctx.N = (int)(temp_r0_16) < 0;
                ctx.Z = temp_r0_16 == 0;
                ctx.C = temp_r0_16 < temp_r0_14;
                ctx.V = (((int)(temp_r0_14 ^ temp_r0_16) & (int)(temp_r0_15 ^ temp_r0_16)) < 0);
                ctx.R0 = temp_r0_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3_806A85C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint temp_r0_17 = ctx.R0;
            uint temp_r0_18 = 0x64;
            uint temp_r0_19 = temp_r0_17 + temp_r0_18;
            ctx.N = (int)(temp_r0_19) < 0;
            ctx.Z = temp_r0_19 == 0;
            ctx.C = temp_r0_19 < temp_r0_17;
            ctx.V = (((int)(temp_r0_17 ^ temp_r0_19) & (int)(temp_r0_18 ^ temp_r0_19)) < 0);
            ctx.R0 = temp_r0_19;
        L3_806A85C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
            // The 12-byte local area is freed before R4–R7 are restored, so R13 must equal its
            // value right after that area was reserved.
            ctx.R13 = ctx.R13 + 0xC;
            uint temp_r13_3 = ctx.R13;
            uint temp_r3 = temp_r13_3;
            ctx.R4 = Memory.Read32(temp_r3 + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(temp_r3 + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_r3 + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_r3 + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r3, 4);
            ctx.R13 = temp_r13_3 + 0x10;
            uint temp_r13_4 = ctx.R13;
            uint temp_r3_2 = temp_r13_4;
            // The fifth pushed word, the caller's R14, is popped into R0 as the jump target. A
            // normal return matches savedLR and simply leaves the method.
            ctx.R0 = Memory.Read32(temp_r3_2 + 0x0, 0xB530B530);
            ctx.R13 = temp_r13_4 + 0x4;
            uint temp_r0_21 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_21, (temp_r0_21 & 1) != 0);
            // A mismatched target is range-checked with one unsigned compare: (target - 0x806A6EA)
            // < 0xB6 holds only for 0x806A6EA through 0x806A79F, which raises JumpError. Any other
            // target goes to Recomp.IndirectJump.
            if ((temp_r0_21 & ~1u) != savedLR) {
                if ((temp_r0_21 & ~1u) - unchecked((uint)0x806a6ea) < (unchecked((uint)0x806a7a0) - unchecked((uint)0x806a6ea))) {
                    throw Recomp.JumpError("sub_806A6E8", unchecked((uint)0x806A79E), temp_r0_21);
                }
                Recomp.IndirectJump(ctx, temp_r0_21);
            }
        }
        /// <summary>
        /// Loops R5 over the indices 0 to 3, so four table entries are visited in order. R4 holds
        /// the current entry and R5 the index; both are pushed at entry and restored at exit.
        /// </summary>
        public static void DisplayMsgIfTeamMonsLearnedNewIqSkill(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 0xC;
            Memory.Write32(temp1, ctx.R4);
            Memory.Write32(temp1 + 0x4, ctx.R5);
            Memory.Write32(temp1 + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 3);
            ctx.R13 = temp0 - 0xC;
            // R5 is set once before the loop label so that the increment at the loop's end carries
            // across passes.
            ctx.R5 = 0x0;
        L0_80E7A52:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
            // The event check repeats on every pass, so a due scheduler event can run between
            // entries.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x4A0E4A0E);
            // The entry address is table base + 0x1357C + index*4. For index 2 this is base +
            // 0x13584.
            ctx.R1 = ctx.R5 << 2;
            ctx.R2 = 0x1357C;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R4 = Loads.Word(ctx.R0, 0xF7DAF7DA);
            uint temp_r0_2 = ctx.R4;
            uint temp_r1 = 0x0;
            uint temp_r1_2 = temp_r0_2 + temp_r1;
            ctx.N = (int)(temp_r1_2) < 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.C = temp_r1_2 < temp_r0_2;
            ctx.V = (((int)(temp_r0_2 ^ temp_r1_2) & (int)(temp_r1 ^ temp_r1_2)) < 0);
            ctx.R0 = temp_r1_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x806A7B9);
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A7B8))) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so only that
            // byte decides whether the entry is used.
            ctx.R0 = ctx.R0 << 24;
            uint temp_r1_3 = ctx.R0;
            ctx.Z = temp_r1_3 == 0;
            if (ctx.Z != false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                // For a valid entry, R2 = the word at R4+0x70 and R0 = the signed halfword at
                // R2+0xC.
                ctx.R2 = Loads.Word(ctx.R4 + 0x70, 0x5E505E50);
                ctx.R1 = 0xC;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xDD04DD04);
                uint temp_r0_3 = ctx.R0;
                uint temp_r1_4 = 0x1;
                uint temp_r1_5 = temp_r0_3 - temp_r1_4;
                ctx.N = (int)(temp_r1_5) < 0;
                ctx.Z = temp_r1_5 == 0;
                ctx.V = (((int)(temp_r0_3 ^ temp_r1_4) & (int)(temp_r0_3 ^ temp_r1_5)) < 0);
                // Z set or N != V is the signed less-or-equal result, so halfword values of 1, 0
                // or below skip the message call.
                if (ctx.Z != false || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // DisplayMsgIfNewIqSkillLearned receives R0 = the pointer from R4+0x70 and R1
                    // = that halfword minus one. For a value of 5, R1 is 4.
                    ctx.R1 = ctx.R0;
                    uint temp_r1_6 = ctx.R1;
                    uint temp_r0_4 = 0x1;
                    uint temp_r1_7 = temp_r1_6 - temp_r0_4;
                    ctx.R1 = temp_r1_7;
                    uint temp_r2_5 = ctx.R2;
                    uint temp_r0_5 = 0x0;
                    uint temp_r0_6 = temp_r2_5 + temp_r0_5;
                    ctx.N = (int)(temp_r0_6) < 0;
                    ctx.Z = temp_r0_6 == 0;
                    ctx.C = temp_r0_6 < temp_r2_5;
                    ctx.V = (((int)(temp_r2_5 ^ temp_r0_6) & (int)(temp_r0_5 ^ temp_r0_6)) < 0);
                    ctx.R0 = temp_r0_6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)0x806A7D3);
                    Funcs.DisplayMsgIfNewIqSkillLearned(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x806A7D2))) return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The signed less-or-equal test against 3 loops back while R5 is 1 to 3 after the
            // increment. When R5 reaches 4 the loop ends, giving exactly four passes.
            ctx.R5 = ctx.R5 + 1;
            uint temp_r5 = ctx.R5;
            uint temp_r1_10 = 0x3;
            uint temp_r1_11 = temp_r5 - temp_r1_10;
            ctx.N = (int)(temp_r1_11) < 0;
            ctx.Z = temp_r1_11 == 0;
            ctx.C = temp_r5 >= temp_r1_10;
            ctx.V = (((int)(temp_r5 ^ temp_r1_10) & (int)(temp_r5 ^ temp_r1_11)) < 0);
            if ((ctx.Z != false) || (ctx.N != ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0_80E7A52;
            }
            // R4 and R5 are popped with the SequentialSaving reduction for two words, then the
            // saved R14 is popped into R0 as the return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13 = ctx.R13;
            uint temp_r3 = temp_r13;
            ctx.R4 = Memory.Read32(temp_r3 + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(temp_r3 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r3, 2);
            ctx.R13 = temp_r13 + 0x8;
            uint temp_r13_2 = ctx.R13;
            uint temp_r3_2 = temp_r13_2;
            ctx.R0 = Memory.Read32(temp_r3_2 + 0x0, 0x0);
            ctx.R13 = temp_r13_2 + 0x4;
            uint temp_r0_8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_8, (temp_r0_8 & 1) != 0);
            // A mismatched target from 0x806A7A2 through 0x806A7E7 raises JumpError. Any other
            // mismatched target goes through Recomp.IndirectJump.
            if ((temp_r0_8 & ~1u) != savedLR) {
                if ((temp_r0_8 & ~1u) - unchecked((uint)0x806a7a2) < (unchecked((uint)0x806a7e8) - unchecked((uint)0x806a7a2))) {
                    throw Recomp.JumpError("DisplayMsgIfTeamMonsLearnedNewIqSkill", unchecked((uint)0x806A7DC), temp_r0_8);
                }
                Recomp.IndirectJump(ctx, temp_r0_8);
            }
        }
    }
}
