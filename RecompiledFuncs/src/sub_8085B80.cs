/*
 * Walks a list of 16-byte records, whose count is the word at 0x202F3D8, and advances each active
 * record through a chain of steps, returning 1 in R0 if any record was active and 0 otherwise. For
 * an active record, a nonzero countdown at offset 8 moves the object whose pointer sits at offset
 * 4 by a table-scaled vector via IncreaseEntityPixelPos. When the countdown is zero, the step
 * pointer at offset 0xC moves 8 bytes on. Either the next step is then started through
 * sub_806CDD4, or, on a zero duration, the record is cleared and finished through sub_806CDD4 and
 * sub_80856C8. R4–R8 and the return address are saved on the emulated stack and restored at the
 * end, and Scheduler.Cycles is charged throughout so pending events run at each loop head.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On entry R0 points to the first record and R14 holds the caller's return address.
        /// </summary>
        public static void sub_8085B80(RecompContext ctx) {
            // The return address with its low bit cleared is kept so the epilogue can tell a plain
            // return from any other jump.
            uint temp_r14 = ctx.R14 & ~1u;
            // 0x8085B80
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 1, 1);
            // Runs pending scheduler events once the cycle count reaches the next event, before
            // any register is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            // Pushes R4–R7 and R14 as five words, lowest register at the lowest address, then
            // takes the sequential-access discount off the cycle count.
            uint temp_r13_2 = temp_r13 - 0x14;
            Memory.Write32(temp_r13_2, ctx.R4);
            Memory.Write32(temp_r13_2 + 4, ctx.R5);
            Memory.Write32(temp_r13_2 + 8, ctx.R6);
            Memory.Write32(temp_r13_2 + 0xC, ctx.R7);
            Memory.Write32(temp_r13_2 + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5);
            ctx.R13 = temp_r13 - 0x14;
            // R8 is saved separately through R7, one word below the first five, and the epilogue
            // must pop it first to mirror this.
            ctx.R7 = ctx.R8;
            uint temp_r13_3 = ctx.R13;
            Memory.Write32(temp_r13_3 - 4, ctx.R7);
            ctx.R13 = temp_r13_3 - 4;
            // R1 keeps the record pointer, R8 becomes the result flag (0 until an active record is
            // seen) and R7 the record index.
            ctx.R1 = ctx.R0;
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R7 = 0;
            ctx.R0 = 0x202F3D8;
            // The word at 0x202F3D8 is the record count; it is compared as a signed number with
            // index 0.
            ctx.R0 = Loads.Word(ctx.R0, 3662928467u);
            uint temp_r3 = ctx.R8;
            uint temp_r0 = ctx.R0;
            uint temp_r1 = temp_r3 - temp_r0;
            ctx.N = (int)temp_r1 < 0;
            ctx.Z = temp_r1 == 0u;
            ctx.C = temp_r3 >= temp_r0;
            ctx.V = (int)((temp_r3 ^ temp_r0) & (temp_r3 ^ temp_r1)) < 0;
            // N equal to V means 0 >= count as signed values, so a count of zero or a negative
            // count skips the loop and returns 0.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 walks the records, 0x10 bytes apart.
                ctx.R5 = ctx.R1;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 2, 2, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R6 is the object pointer at record offset 4, R3 a copy of the word at object
                    // offset 0x70, R4 the current step pointer at record offset 0xC, and R0 the
                    // record's first byte, its active flag.
                    ctx.R6 = Loads.Word(ctx.R5 + 4, 471014419u);
                    ctx.R2 = Loads.Word(ctx.R6 + 0x70, 1760323820u);
                    ctx.R3 = ctx.R2;
                    ctx.R4 = Loads.Word(ctx.R5 + 0xC, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R5, 3494236229u);
                    uint temp_r0_5 = ctx.R0;
                    ctx.Z = temp_r0_5 == 0u;
                    // An inactive record, first byte zero, is skipped without touching R8.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Any active record makes the routine return 1.
                        ctx.R1 = 1;
                        ctx.R8 = ctx.R1;
                        // Record offset 8 is a countdown; a nonzero value keeps the current step
                        // and only moves the object.
                        ctx.R0 = Loads.Word(ctx.R5 + 8, 3509309739u);
                        uint temp_r0_6 = ctx.R0;
                        ctx.Z = temp_r0_6 == 0u;
                        bool movePixels = true;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Countdown expired: moves to the next step, 8 bytes on, and reads its
                            // signed duration at step offset 4.
                            ctx.R4 = ctx.R4 + 8;
                            ctx.R1 = 4;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3507933462u);
                            uint temp_r0_7 = ctx.R0;
                            ctx.Z = temp_r0_7 == 0u;
                            // A nonzero duration starts the new step; zero ends the chain.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 3, 3, 2);
                                ctx.R1 = 4;
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1626104044u);
                                // Stores the duration as the new countdown and the advanced
                                // pointer back into the record, so the movement below runs on the
                                // new step in this same pass and decrements the countdown at once,
                                // e.g. a duration of 5 leaves 4.
                                Memory.Write32(ctx.R5 + 8, ctx.R0);
                                Memory.Write32(ctx.R5 + 0xC, ctx.R4);
                                // The low three bits of the step's first byte go to byte 0x46 of
                                // the block that the word at object offset 0x70 points to.
                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                ctx.R0 = 7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R1 = ctx.R3;
                                ctx.R1 = ctx.R1 + 0x46;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R3 = 0;
                                // sub_806CDD4 gets R0 = object, R1 = 0 and R2 = the step's first
                                // signed halfword; the flag writes only mirror the register moves
                                // and are not read by this routine.
                                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 553656576u);
                                uint temp_r6 = ctx.R6;
                                uint temp_r0_16 = temp_r6 + 0;
                                ctx.C = temp_r0_16 < temp_r6;
                                ctx.V = (int)((temp_r6 ^ temp_r0_16) & (0 ^ temp_r0_16)) < 0;
                                ctx.R0 = temp_r0_16;
                                uint temp_r1_6 = 0;
                                ctx.N = (int)temp_r1_6 < 0;
                                ctx.Z = temp_r1_6 == 0u;
                                ctx.R1 = temp_r1_6;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8085C09;
                                Funcs.sub_806CDD4(ctx);
                                // If a callee started unwinding and execution cannot resume at the
                                // return point here, this routine stops at once.
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085C08)) {
                                    return;
                                }
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                                // R0 is zero here, so this clears the active flag and later calls
                                // skip the record.
                                Memory.Write8(ctx.R5, (byte)ctx.R0);
                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                ctx.R0 = 7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                // R2 still holds the word from object offset 0x70, the same value
                                // R3 carries in the other branch.
                                ctx.R1 = ctx.R2;
                                ctx.R1 = ctx.R1 + 0x46;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R3 = 0;
                                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 554115335u);
                                uint temp_r6 = ctx.R6;
                                uint temp_r0_10 = temp_r6 + 0;
                                ctx.C = temp_r0_10 < temp_r6;
                                ctx.V = (int)((temp_r6 ^ temp_r0_10) & (0 ^ temp_r0_10)) < 0;
                                ctx.R0 = temp_r0_10;
                                // Unlike the step-start path, sub_806CDD4 is called here with R1 =
                                // 7.
                                uint temp_r1_8 = 7;
                                ctx.N = (int)temp_r1_8 < 0;
                                ctx.Z = temp_r1_8 == 0u;
                                ctx.R1 = temp_r1_8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8085BD5;
                                Funcs.sub_806CDD4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085BD4)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                ctx.R0 = 0xA;
                                // sub_80856C8 receives the object in R0 and the signed halfwords
                                // at step offsets 0xA and 0xC in R1 and R2.
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1591893730u);
                                ctx.R3 = 0xC;
                                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4160747519u);
                                uint temp_r6_2 = ctx.R6;
                                uint temp_r0_13 = temp_r6_2 + 0;
                                ctx.N = (int)temp_r0_13 < 0;
                                ctx.Z = temp_r0_13 == 0u;
                                ctx.C = temp_r0_13 < temp_r6_2;
                                ctx.V = (int)((temp_r6_2 ^ temp_r0_13) & (0 ^ temp_r0_13)) < 0;
                                ctx.R0 = temp_r0_13;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8085BE3;
                                Funcs.sub_80856C8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085BE2)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // A finished record is not moved in this pass.
                                movePixels = false;
                            }
                        }
                        if (movePixels) {
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 2, 6, 3, 5);
                            // Decrements the stored countdown; a countdown of 1 becomes 0, so the
                            // next pass advances the step.
                            ctx.R0 = Loads.Word(ctx.R5 + 8, 1621647528u);
                            ctx.R0 = ctx.R0 - 1;
                            Memory.Write32(ctx.R5 + 8, ctx.R0);
                            ctx.R1 = 0x80F4448;
                            ctx.R2 = 0;
                            // The step's first signed halfword indexes a table of 4-byte entries
                            // at 0x80F4448, each a pair of signed halfwords; a negative index
                            // reaches entries before the base.
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 406853696u);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R3 = 0;
                            // Each table half is multiplied by the step's speed halfword at offset
                            // 2 and shifted left by 8; for example a pair (2, -1) with speed 3
                            // gives R1 = 6 << 8 = 0x600 and R2 = -3 << 8, stored as 0xFFFFFD00.
                            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1591893730u);
                            ctx.R3 = 2;
                            ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 34144777u);
                            // Multiply timing depends on the multiplier operand, so it is charged
                            // before the product is formed.
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                            uint temp_mul = ctx.R2 * ctx.R1;
                            ctx.R1 = temp_mul;
                            ctx.R1 = ctx.R1 << 8;
                            ctx.R3 = 2;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 34734610u);
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                            uint temp_mul_2 = ctx.R0 * ctx.R2;
                            ctx.R2 = temp_mul_2;
                            ctx.R2 = ctx.R2 << 8;
                            uint temp_r6_3 = ctx.R6;
                            uint temp_r0_12 = temp_r6_3 + 0;
                            ctx.N = (int)temp_r0_12 < 0;
                            ctx.Z = temp_r0_12 == 0u;
                            ctx.C = temp_r0_12 < temp_r6_3;
                            ctx.V = (int)((temp_r6_3 ^ temp_r0_12) & (0 ^ temp_r0_12)) < 0;
                            ctx.R0 = temp_r0_12;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8085C33;
                            // IncreaseEntityPixelPos receives the object in R0 and the two scaled
                            // offsets in R1 and R2.
                            Funcs.IncreaseEntityPixelPos(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085C32)) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // Next record; the count is reloaded every pass, so a count changed by a
                    // callee takes effect in this same loop.
                    ctx.R5 = ctx.R5 + 0x10;
                    ctx.R7 = ctx.R7 + 1;
                    ctx.R0 = 0x202F3D8;
                    ctx.R0 = Loads.Word(ctx.R0, 3685538732u);
                    uint temp_r7 = ctx.R7;
                    uint temp_r3_4 = ctx.R0;
                    uint temp_sub = temp_r7 - temp_r3_4;
                    ctx.N = (int)temp_sub < 0;
                    ctx.Z = temp_sub == 0u;
                    ctx.C = temp_r7 >= temp_r3_4;
                    ctx.V = (int)((temp_r7 ^ temp_r3_4) & (temp_r7 ^ temp_sub)) < 0;
                    // Stops once the index is no longer signed-less than the count.
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // R0 returns the result flag: 1 if any record's first byte was nonzero, else 0.
            ctx.R0 = ctx.R8;
            uint temp_r13_4 = ctx.R13;
            // Pops R8 first, then R4–R7, reversing the order of the pushes.
            ctx.R3 = Memory.Read32(temp_r13_4, 3169893616u);
            ctx.R13 = temp_r13_4 + 4;
            ctx.R8 = ctx.R3;
            uint temp_r13_5 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_5, 1191724808u);
            ctx.R5 = Memory.Read32(temp_r13_5 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(temp_r13_5 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(temp_r13_5 + 0xC, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_5, 4);
            ctx.R13 = temp_r13_5 + 0x10;
            uint temp_r13_6 = ctx.R13;
            // The saved return address is popped into R1, which is therefore clobbered on return.
            ctx.R1 = Memory.Read32(temp_r13_6, 0u);
            ctx.R13 = temp_r13_6 + 4;
            uint temp_lr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr, (temp_lr & 1u) != 0u);
            // A return to the caller's own address ends the call normally.
            if ((temp_lr & ~1u) == temp_r14) {
                return;
            }
            // A target inside this routine, from 0x8085B82 up to 0x8085C53, cannot be entered
            // mid-way, so it raises a jump error.
            if ((temp_lr & ~1u) - 0x8085B82u < 0xD2) {
                throw Recomp.JumpError("sub_8085B80", 0x8085C48, temp_lr);
            }
            // Any other address is passed to the indirect-jump dispatcher.
            Recomp.IndirectJump(ctx, temp_lr);
        }
    }
}
