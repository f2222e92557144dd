/*
 * Moves 32-byte blocks of eight words inside a table of 72-byte records by driving an emulated
 * CPU: registers R0–R14 and the N/Z/C/V flags live in a shared RecompContext, data lives in guest
 * Memory, and time is counted in the global Scheduler. ScrollDownWindow and ScrollUpWindow each
 * take an index in R0, copy it into R1, load a fixed base into R0 and call their internal routine
 * with a return link in R14. ScrollDownWindowInternal finds record base + index*72 and, when the
 * record's counts are positive, shifts each column of blocks by two words, zero-filling the last
 * block. It then updates some of the record's fields. Every method charges cycles, runs
 * Recomp.HandleEvents once Cycles reaches NextEvent, saves and restores registers on the guest
 * stack at R13, and ends by popping an address and comparing it with the entry R14.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects a record index in R0; on return R0 holds the popped return address rather than a
        /// computed result.
        /// </summary>
        public static void ScrollDownWindow(RecompContext ctx) {
            // Entry R14 with bit 0 cleared; the popped address is compared against it at the end
            // to tell a normal return from a redirected one.
            uint original_return = ctx.R14 & 4294967294;

            // Charges this block's cycles first, so pending scheduler events run before any guest
            // state changes.
            Scheduler.Cycles += 7;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13;
            // Pushes the link register so that the call below can overwrite R14.
            Memory.Write32(temp_sp - (uint)4, ctx.R14);
            ctx.R13 = temp_sp - (uint)4;
            uint temp_r0 = ctx.R0;
            uint temp_r1 = (uint)0;
            // Adding zero copies R0 into R1 and sets the flags the way the guest add does: C and V
            // always end up false, while N and Z follow the index.
            uint temp_r0_2 = temp_r0 + temp_r1;
            ctx.N = ((int)temp_r0_2 < 0);
            ctx.Z = (temp_r0_2 == 0);
            ctx.C = (temp_r0_2 < temp_r0);
            ctx.V = ((((int)temp_r0 ^ (int)temp_r0_2) & ((int)temp_r1 ^ (int)temp_r0_2)) < 0);
            ctx.R1 = temp_r0_2;
            // R0 becomes the fixed base that the internal routine indexes into, and R1 keeps the
            // index.
            ctx.R0 = (uint)33715056;
            Scheduler.Cycles += 2;
            // The return link is the resume point plus one. Bit 0 is set to match the mask applied
            // on return, and the internal routine compares its popped address with this value.
            ctx.R14 = (uint)50338719;
            Funcs.ScrollDownWindowInternal(ctx);
            // During an unwind, execution continues only if it can resume here; otherwise the
            // method leaves at once without popping the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(50338718)) return;
            Scheduler.Cycles += 3;
            uint temp_sp_2 = ctx.R13;
            // Pops the saved link into R0, which then serves as the jump target.
            ctx.R0 = Memory.Read32(temp_sp_2, 18176);
            ctx.R13 = temp_sp_2 + (uint)4;
            uint temp_r0_3 = ctx.R0;
            // The jump cost depends on the target and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
            // A return to the caller's own link ends the method normally. A different target
            // inside the fixed range throws Recomp.JumpError naming this method, and any other
            // target goes to Recomp.IndirectJump.
            if ((temp_r0_3 & 4294967294) != original_return) {
                if ((temp_r0_3 & 4294967294) >= 50338710 && (temp_r0_3 & 4294967294) < 50338728) {
                    throw Recomp.JumpError("ScrollDownWindow", 50338720, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }

        /// <summary>
        /// Expects a base in R0 and an index in R1. Saves R4–R10 on entry and restores them on
        /// exit, and works on the record at R0 + R1*72.
        /// </summary>
        public static void ScrollDownWindowInternal(RecompContext ctx) {
            uint original_return = ctx.R14 & 4294967294;

            Scheduler.Cycles += 15;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13;
            // Pushes R4–R7 and R14 as five words with R4 at the lowest address; the cycles
            // returned by SequentialSaving for the burst are subtracted.
            uint temp_3 = temp_sp - (uint)20;
            Memory.Write32(temp_3, ctx.R4);
            Memory.Write32(temp_3 + (uint)4, ctx.R5);
            Memory.Write32(temp_3 + (uint)8, ctx.R6);
            Memory.Write32(temp_3 + (uint)12, ctx.R7);
            Memory.Write32(temp_3 + (uint)16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_3, 5);
            ctx.R13 = temp_sp - (uint)20;
            // R8–R10 are copied through R5–R7 and pushed as a second three-word group, which the
            // epilogue pops in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp_sp_2 = ctx.R13;
            uint temp_31 = temp_sp_2 - (uint)12;
            Memory.Write32(temp_31, ctx.R5);
            Memory.Write32(temp_31 + (uint)4, ctx.R6);
            Memory.Write32(temp_31 + (uint)8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_31, 3);
            ctx.R13 = temp_sp_2 - (uint)12;
            // Reserves 16 bytes of locals: sp+0 holds the block stride in words, sp+4 and sp+8
            // hold copies of record words +28 and +40, and sp+12 holds a pointer to record byte
            // +68.
            ctx.R13 = ctx.R13 - (uint)16;
            // R2 = ((R1*8)+R1)*8 = R1*72, so R4 points at record R1; for example, index 2 gives
            // offset 144.
            ctx.R2 = ctx.R1 << 3;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R2 = ctx.R2 << 3;
            ctx.R4 = ctx.R0 + ctx.R2;
            ctx.R1 = (uint)8;
            // The signed halfword at record+8 is tested against zero; a zero or negative value (Z
            // set, or N≠V) skips all work and goes straight to the epilogue.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3714525184);
            uint temp_r0 = ctx.R0;
            uint temp_r1 = (uint)0;
            uint temp_r0_2 = temp_r0 - temp_r1;
            ctx.N = ((int)temp_r0_2 < 0);
            ctx.Z = (temp_r0_2 == 0);
            ctx.C = (temp_r0 >= temp_r1);
            ctx.V = ((((int)temp_r0 ^ (int)temp_r1) & ((int)temp_r0 ^ (int)temp_r0_2)) < 0);
            if (ctx.Z || (ctx.N != ctx.V)) {
                Scheduler.Cycles += 2;
            } else {
                Scheduler.Cycles += 4;
                // The word at record+12 chooses the start: any value other than 6 starts at the
                // word at +24, with the halfword at +8 as the block count.
                ctx.R0 = Loads.Word(ctx.R4 + (uint)12, 671535372);
                uint temp_r0_3 = ctx.R0 - (uint)6;
                ctx.Z = (temp_r0_3 == 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += 2;
                    Scheduler.Cycles += 5;
                    ctx.R1 = Loads.Word(ctx.R4 + (uint)24, 621305698);
                    ctx.R5 = (uint)8;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1780489219);
                } else {
                    // With value 6, the start is the word at +24 plus halfword+4 × (word+36 + 2) ×
                    // 8 words, taken in bytes, and the count is halfword+8 minus 2. For example, 3
                    // and 1 give (1+2)*8 = 24, then 3*24 = 72, then ×4 = 288 bytes.
                    Scheduler.Cycles += 17;
                    ctx.R2 = (uint)4;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1784688642);
                    ctx.R0 = Loads.Word(ctx.R4 + (uint)36, 12595202);
                    ctx.R0 = ctx.R0 + (uint)2;
                    ctx.R0 = ctx.R0 << 3;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    uint temp_r1_2 = ctx.R1 * ctx.R0;
                    ctx.R0 = temp_r1_2;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = Loads.Word(ctx.R4 + (uint)24, 403251976);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R3 = (uint)8;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3758235266);
                    ctx.R2 = ctx.R0 - (uint)2;
                    Scheduler.Cycles += 2;
                }
                Scheduler.Cycles += 22;
                // The word at +32 plus 8 is stored at sp+0 as the stride in words between blocks;
                // R10 gets that stride plus 1.
                ctx.R0 = Loads.Word(ctx.R4 + (uint)32, 856169475);
                ctx.R3 = ctx.R0;
                ctx.R3 = ctx.R3 + (uint)8;
                Memory.Write32(ctx.R13, ctx.R3);
                ctx.R0 = ctx.R0 + (uint)9;
                ctx.R10 = ctx.R0;
                ctx.R3 = (uint)0;
                ctx.R5 = (uint)4;
                // The outer count is the signed halfword at +4, and R3 starts at 0 as its counter.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 2499963557);
                ctx.R5 = Loads.Word(ctx.R4 + (uint)40, 2499963365);
                Memory.Write32(ctx.R13 + (uint)8, ctx.R5);
                ctx.R5 = Loads.Word(ctx.R4 + (uint)28, 2499877925);
                Memory.Write32(ctx.R13 + (uint)4, ctx.R5);
                ctx.R5 = ctx.R4;
                ctx.R5 = ctx.R5 + (uint)68;
                Memory.Write32(ctx.R13 + (uint)12, ctx.R5);
                uint temp_r3 = ctx.R3;
                uint temp_r0_4 = ctx.R0;
                // Computing 0 − count with N==V means 0 ≥ count, so a zero or negative count skips
                // both loops.
                uint temp_r1_3 = temp_r3 - temp_r0_4;
                ctx.N = ((int)temp_r1_3 < 0);
                ctx.C = (temp_r3 >= temp_r0_4);
                ctx.V = ((((int)temp_r3 ^ (int)temp_r0_4) & ((int)temp_r3 ^ (int)temp_r1_3)) < 0);
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += 2;
                } else {
                    Scheduler.Cycles += 2;
                    // R7 = block count − 1 is the number of blocks shifted per column. R9 takes
                    // R3's current value, zero, and becomes the fill value.
                    ctx.R7 = ctx.R2 - (uint)1;
                    ctx.R9 = ctx.R3;
                    while (true) {
                        // Events are checked on every outer pass so that long runs still service
                        // the scheduler.
                        Scheduler.Cycles += 8;
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // R2 walks down the current column. R12 remembers the next column start 32
                        // bytes on, and R8 keeps the incremented counter because R3 is reused
                        // inside.
                        ctx.R2 = ctx.R1;
                        ctx.R0 = (uint)32;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R12 = ctx.R0;
                        ctx.R3 = ctx.R3 + (uint)1;
                        ctx.R8 = ctx.R3;
                        uint temp_r7 = ctx.R7;
                        uint temp_r0_6 = (uint)0;
                        uint temp_r0_7 = temp_r7 - temp_r0_6;
                        ctx.N = ((int)temp_r0_7 < 0);
                        ctx.Z = (temp_r0_7 == 0);
                        ctx.V = ((((int)temp_r7 ^ (int)temp_r0_6) & ((int)temp_r7 ^ (int)temp_r0_7)) < 0);
                        // When R7 ≤ 0 the inner loop is skipped, leaving only the final block step
                        // for this column.
                        if (ctx.Z || (ctx.N != ctx.V)) {
                            Scheduler.Cycles += 2;
                        } else {
                            Scheduler.Cycles += 6;
                            // R6 is the stride in bytes (the stack word × 4). R5 is 4 bytes more,
                            // so the two loads below read words 0 and 1 of the block one stride
                            // ahead.
                            ctx.R1 = Loads.Word(ctx.R13, 473628814);
                            ctx.R6 = ctx.R1 << 2;
                            ctx.R3 = ctx.R7;
                            ctx.R0 = ctx.R10;
                            ctx.R5 = ctx.R0 << 2;
                            while (true) {
                                Scheduler.Cycles += 30;
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // Each pass moves words 2–7 of the block at R2 into words 0–5,
                                // then fills words 6–7 with words 0–1 of the block at R2+R6, so
                                // the data advances two words across block boundaries.
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)8, 1611688144);
                                Memory.Write32(ctx.R2, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)12, 1615882512);
                                Memory.Write32(ctx.R2 + (uint)4, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)16, 1620076880);
                                Memory.Write32(ctx.R2 + (uint)8, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)20, 1624271248);
                                Memory.Write32(ctx.R2 + (uint)12, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)24, 1628465616);
                                Memory.Write32(ctx.R2 + (uint)16, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R2 + (uint)28, 1632639153);
                                Memory.Write32(ctx.R2 + (uint)20, ctx.R0);
                                ctx.R1 = ctx.R6 + ctx.R2;
                                ctx.R0 = Loads.Word(ctx.R1, 413688208);
                                Memory.Write32(ctx.R2 + (uint)24, ctx.R0);
                                ctx.R0 = ctx.R5 + ctx.R2;
                                ctx.R0 = Loads.Word(ctx.R0, 1641028618);
                                Memory.Write32(ctx.R2 + (uint)28, ctx.R0);
                                // Steps to the next block and stops after R7 blocks, with R3
                                // counting down; R3 is non-zero on entry because R7 > 0.
                                ctx.R2 = ctx.R1;
                                ctx.R3 = ctx.R3 - (uint)1;
                                uint temp_r3_2 = ctx.R3;
                                ctx.Z = (temp_r3_2 == 0);
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += 2;
                            }
                        }
                        // The last block of the column gets the same two-word shift, but its words
                        // 6–7 are filled with R9, which is zero.
                        Scheduler.Cycles += 28;
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)8, 1611688144);
                        Memory.Write32(ctx.R2, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)12, 1615882512);
                        Memory.Write32(ctx.R2 + (uint)4, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)16, 1620076880);
                        Memory.Write32(ctx.R2 + (uint)8, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)20, 1624271248);
                        Memory.Write32(ctx.R2 + (uint)12, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)24, 1628465616);
                        Memory.Write32(ctx.R2 + (uint)16, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R2 + (uint)28, 1632650825);
                        Memory.Write32(ctx.R2 + (uint)20, ctx.R0);
                        ctx.R1 = ctx.R9;
                        Memory.Write32(ctx.R2 + (uint)24, ctx.R1);
                        Memory.Write32(ctx.R2 + (uint)28, ctx.R1);
                        // Restores the next column start and the counter, re-reads the count from
                        // +4, and exits once counter ≥ count (signed). The outer loop therefore
                        // runs count times; for example, a count of 3 covers columns at offsets 0,
                        // 32 and 64.
                        ctx.R1 = ctx.R12;
                        ctx.R3 = ctx.R8;
                        ctx.R2 = (uint)4;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115937735);
                        uint temp_r3_3 = ctx.R3;
                        uint temp_r0_12 = ctx.R0;
                        uint temp_r0_13 = temp_r3_3 - temp_r0_12;
                        ctx.N = ((int)temp_r0_13 < 0);
                        ctx.C = (temp_r3_3 >= temp_r0_12);
                        ctx.V = ((((int)temp_r3_3 ^ (int)temp_r0_12) & ((int)temp_r3_3 ^ (int)temp_r0_13)) < 0);
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += 2;
                    }
                }
                Scheduler.Cycles += 13;
                // After the loops, record+48 receives the saved word from +40, record+52 the saved
                // word from +28, and record+56 the word at +44.
                ctx.R3 = Loads.Word(ctx.R13 + (uint)8, 2634113827);
                Memory.Write32(ctx.R4 + (uint)48, ctx.R3);
                ctx.R5 = Loads.Word(ctx.R13 + (uint)4, 1793090405);
                Memory.Write32(ctx.R4 + (uint)52, ctx.R5);
                ctx.R0 = Loads.Word(ctx.R4 + (uint)44, 536961952);
                Memory.Write32(ctx.R4 + (uint)56, ctx.R0);
                // Stores byte 1 at record+68 through the pointer saved at sp+12; N and Z are set
                // as the guest move sets them.
                uint temp_r0_14 = (uint)1;
                ctx.N = ((int)temp_r0_14 < 0);
                ctx.Z = (temp_r0_14 == 0);
                ctx.R0 = temp_r0_14;
                ctx.R1 = Loads.Word(ctx.R13 + (uint)12, 1879617540);
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            // Frees the 16 bytes of locals, pops three words and moves them back into R8–R10
            // through R3–R5, then pops R4–R7, mirroring the prologue order.
            Scheduler.Cycles += 11;
            ctx.R13 = ctx.R13 + (uint)16;
            uint temp_sp_3 = ctx.R13;
            uint temp_32 = temp_sp_3;
            ctx.R3 = Memory.Read32(temp_32, 1184974488);
            ctx.R4 = Memory.Read32(temp_32 + (uint)4, 1184974488);
            ctx.R5 = Memory.Read32(temp_32 + (uint)8, 1184974488);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_32, 3);
            ctx.R13 = temp_sp_3 + (uint)12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp_sp_4 = ctx.R13;
            uint temp_33 = temp_sp_4;
            ctx.R4 = Memory.Read32(temp_33, 1191230465);
            ctx.R5 = Memory.Read32(temp_33 + (uint)4, 1191230465);
            ctx.R6 = Memory.Read32(temp_33 + (uint)8, 1191230465);
            ctx.R7 = Memory.Read32(temp_33 + (uint)12, 1191230465);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_33, 4);
            ctx.R13 = temp_sp_4 + (uint)16;
            uint temp_sp_5 = ctx.R13;
            uint temp_34 = temp_sp_5;
            // Pops the return address into R0 and then applies the same return-or-jump check as
            // the entry stubs, using this method's own range.
            ctx.R0 = Memory.Read32(temp_34, 1191228672);
            ctx.R13 = temp_sp_5 + (uint)4;
            uint temp_r0_16 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_16, (temp_r0_16 & 1) != 0);
            if ((temp_r0_16 & 4294967294) != original_return) {
                if ((temp_r0_16 & 4294967294) >= 50338730 && (temp_r0_16 & 4294967294) < 50338980) {
                    throw Recomp.JumpError("ScrollDownWindowInternal", 50338978, temp_r0_16);
                }
                Recomp.IndirectJump(ctx, temp_r0_16);
            }
        }

        /// <summary>
        /// Has the same shape as ScrollDownWindow, with the index moved into R1 and the same base
        /// in R0, but calls ScrollUpWindowInternal and uses its own link, resume address and
        /// jump-check range.
        /// </summary>
        public static void ScrollUpWindow(RecompContext ctx) {
            uint original_return = ctx.R14 & 4294967294;

            Scheduler.Cycles += 7;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_sp = ctx.R13;
            Memory.Write32(temp_sp - (uint)4, ctx.R14);
            ctx.R13 = temp_sp - (uint)4;
            uint temp_r0 = ctx.R0;
            uint temp_r1 = (uint)0;
            uint temp_r0_2 = temp_r0 + temp_r1;
            ctx.N = ((int)temp_r0_2 < 0);
            ctx.Z = (temp_r0_2 == 0);
            ctx.C = (temp_r0_2 < temp_r0);
            ctx.V = ((((int)temp_r0 ^ (int)temp_r0_2) & ((int)temp_r1 ^ (int)temp_r0_2)) < 0);
            ctx.R1 = temp_r0_2;
            ctx.R0 = (uint)33715056;
            Scheduler.Cycles += 2;
            ctx.R14 = (uint)50338991;
            Funcs.ScrollUpWindowInternal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(50338990)) return;
            Scheduler.Cycles += 3;
            uint temp_sp_2 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_sp_2, 18176);
            ctx.R13 = temp_sp_2 + (uint)4;
            uint temp_r0_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_3, (temp_r0_3 & 1) != 0);
            if ((temp_r0_3 & 4294967294) != original_return) {
                if ((temp_r0_3 & 4294967294) >= 50338982 && (temp_r0_3 & 4294967294) < 50339000) {
                    throw Recomp.JumpError("ScrollUpWindow", 50338992, temp_r0_3);
                }
                Recomp.IndirectJump(ctx, temp_r0_3);
            }
        }
    }
}
