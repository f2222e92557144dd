/*
 * Emulated Thumb routines that work on entries of a table of 72-byte records at a fixed base
 * address, indexed by R0, plus three routines that only return and one that returns zero. Each
 * method adds its cycle cost to Scheduler.Cycles and runs pending events through HandleEvents once
 * the count reaches NextEvent. Each method works on guest registers in RecompContext and on guest
 * memory, with R13 as the stack pointer. One routine fills a rectangle of halfwords in a second
 * area from an entry's fields, two set and clear an entry's byte at offset 70 while deriving words
 * at offsets 48–64, and one shifts its arguments to call DrawCharOnWindowInternal. Each method
 * ends by jumping to a return target: a match with the incoming R14 returns plainly, most methods
 * throw JumpError for a target inside their own code, and anything else goes through IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_8007334
        public static void sub_8007334(RecompContext ctx) {
            // R14 with the Thumb bit cleared is the caller's return point, which the final jump
            // compares against.
            var r14 = ctx.R14 & ~1u;
            // The entry block's cycle cost is charged first, so events already due are serviced
            // before any register or memory changes.
            Scheduler.Cycles += 4 + ROMFetch(6, 3, 6, 0, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the return address as a 20-byte frame, lowest register at the
            // lowest address; SequentialSaving refunds cycles for the sequential store burst.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
            // R8 and R9 are pushed through R6/R7 as a second 8-byte frame, which the epilogue pops
            // first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R6);
            Memory.Write32(ctx.R13 + 4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            // R1 = ((R0*8)+R0)*8 = R0*72, so R3 points at entry R0 of 72-byte entries; for example
            // R0=2 gives base+144.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 += ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = 33715056;
            ctx.R3 = ctx.R1 + ctx.R0;
            // R5 is the first value written, and it is never reset between rows, so values keep
            // counting across the whole rectangle.
            ctx.R5 = Word(ctx.R3 + 20, 1579048478);
            ctx.R0 = 2;
            // R6 is the starting row from offset 2, R2 counts finished rows and R0 is the row
            // count at offset 6; the loop runs only if 0 < count in signed terms, so zero or
            // negative counts go straight to the epilogue.
            ctx.R6 = SignedHalfword(ctx.R3 + ctx.R0, 554049798);
            ctx.R2 = 0;
            ctx.R1 = 6;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 3659848228);
            // Flags reproduce a CMP; N == V means R2 >= R0 signed.
            var diff = ctx.R2 - ctx.R0;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = ctx.R2 >= ctx.R0;
            ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ diff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                // R9 keeps the destination base for the whole loop; rows are 64 bytes apart.
                ctx.R7 = 33730616;
                ctx.R9 = ctx.R7;
                while (true) {
                    Scheduler.Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 0;
                    // Column at offset 0 and width at offset 4 are reloaded each row; a width of
                    // zero or less leaves the row unwritten but still advances row and counter.
                    ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 654583556);
                    ctx.R4 = 0;
                    ctx.R7 = 4;
                    ctx.R0 = SignedHalfword(ctx.R3 + ctx.R7, 838939137);
                    // R2 becomes the write address inside, so the incremented row counter is kept
                    // in R12 and the next row in R7.
                    ctx.R7 = ctx.R6 + 1;
                    ctx.R2 += 1;
                    ctx.R12 = ctx.R2;
                    diff = ctx.R4 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ diff)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                        // 252<<8 = 0xFC00, a mask that keeps the top six bits of each existing
                        // halfword.
                        ctx.R0 = 252;
                        ctx.R0 = ctx.R0 << 8;
                        ctx.R8 = ctx.R0;
                        ctx.R1 = ctx.R1 << 1;
                        // Start address = R9 + row*64 + column*2; for example row 1, column 3
                        // gives R9+70.
                        ctx.R0 = ctx.R6 << 6;
                        ctx.R0 += ctx.R9;
                        ctx.R2 = ctx.R1 + ctx.R0;
                        while (true) {
                            Scheduler.Cycles += 2 + ROMFetch(6, 1, 3, 0, 2);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // The old halfword keeps its top six bits, then R5 is ORed in unmasked
                            // and the result written back.
                            ctx.R0 = Halfword(ctx.R2, 1073823745);
                            ctx.R1 = ctx.R8;
                            ctx.R1 &= ctx.R0;
                            ctx.R1 |= (uint)ctx.R5;
                            Memory.Write16(ctx.R2, (ushort)ctx.R1);
                            ctx.R2 += 2;
                            ctx.R5 += 1;
                            ctx.R4 += 1;
                            ctx.R1 = 4;
                            // Width is re-read from the entry on each step; the row ends when R4
                            // >= width (signed).
                            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 3690191859);
                            diff = ctx.R4 - ctx.R0;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ diff)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // R6 moves to the next row and R2 is restored from R12; the outer loop ends
                    // once that counter reaches the row count at offset 6.
                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R6 = ctx.R7;
                    ctx.R2 = ctx.R12;
                    ctx.R7 = 6;
                    ctx.R0 = SignedHalfword(ctx.R3 + ctx.R7, 3688684508);
                    diff = ctx.R2 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R2 >= ctx.R0;
                    ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ diff)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Pops the R8/R9 frame through R3/R4, then R4–R7, in reverse push order.
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // The return address is popped into R0, so R0 carries no result out.
            ctx.R0 = Memory.Read32(ctx.R13, 1936749424);
            ctx.R13 += 4;
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            // A target inside this routine's own code range throws JumpError; any other target
            // that differs from the caller's return point goes through IndirectJump.
            if ((target & ~1u) != r14) {
                if ((target & ~1u) - 0x8007336u < (0x80073B4 - 0x8007336)) { throw JumpError("sub_8007334", 0x80073AAu, target); }
                IndirectJump(ctx, target);
            }
        }

        // nullsub_154
        public static void nullsub_154(RecompContext ctx) {
            // Only charges one fetch and returns through R14.
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var target = ctx.R14;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                IndirectJump(ctx, target);
            }
        }

        // sub_80073B8
        public static void sub_80073B8(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(6, 3, 5, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Same 72-byte indexing of entry R0 as the other routines.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 += ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = 33715056;
            ctx.R1 += ctx.R0;
            ctx.R0 = Word(ctx.R1 + 44, 8388736);
            // Clears the low two bits of the word at offset 44, rounding it down to a multiple of
            // 4, for example 0x13 to 0x10.
            ctx.R0 >>= 2;
            ctx.R0 <<= 2;
            ctx.R2 = Word(ctx.R1 + 28, 1674077128);
            ctx.R0 += ctx.R2;
            // Offset 60 gets the offset-28 word plus that rounded size and offset 64 gets the
            // offset-28 word; sub_80073E0 reads both.
            Memory.Write32(ctx.R1 + 60, ctx.R0);
            Memory.Write32(ctx.R1 + 64, ctx.R2);
            // C and V reproduce the flags of adding 70 (0x46); N and Z then come from moving 1
            // into R0.
            var temp2 = ctx.R1;
            ctx.R1 += 70;
            ctx.C = ctx.R1 < temp2;
            ctx.V = ((temp2 ^ ctx.R1) & (0x46 ^ ctx.R1)) >> 31 != 0;
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // Sets byte 70 of the entry to 1; sub_80073E0 writes 0 there.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            var target = ctx.R14;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                if ((target & ~1u) - 0x80073BAu < (0x80073DC - 0x80073BA)) { throw JumpError("sub_80073B8", 0x80073D6u, target); }
                IndirectJump(ctx, target);
            }
        }

        // nullsub_155
        public static void nullsub_155(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var target = ctx.R14;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                IndirectJump(ctx, target);
            }
        }

        // sub_80073E0
        public static void sub_80073E0(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(6, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the return address, popped in that order at the end.
            ctx.R13 -= 8;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 += ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = 33715056;
            ctx.R3 = ctx.R1 + ctx.R0;
            ctx.R0 = ctx.R3;
            ctx.R0 += 68;
            // Byte at offset 68; the block below runs only when it is zero, and R4 then stays 0
            // for use as the zero written later.
            ctx.R4 = Memory.Read8(ctx.R0, 3507933462);
            ctx.Z = ctx.R4 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 5 + ROMFetch(6, 2, 4, 4, 2);
                ctx.R2 = Word(ctx.R3 + 60, 437262864);
                ctx.R0 = Word(ctx.R3 + 28, 276828288);
                // Signed difference of offsets 60 and 28; the arithmetic shift right then left
                // rounds it down to a multiple of 4, added to the word at offset 40 and stored at
                // 48, with offset 60 copied to 52.
                ctx.R0 = ctx.R2 - ctx.R0;
                ctx.R0 = (uint)((int)ctx.R0 >> 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = Word(ctx.R3 + 40, 1662608153);
                ctx.R1 += ctx.R0;
                Memory.Write32(ctx.R3 + 48, ctx.R1);
                Memory.Write32(ctx.R3 + 52, ctx.R2);
                ctx.R0 = Word(ctx.R3 + 64, 276828288);
                // Offset 56 = (((offset 64 − offset 60) >> 2) + 1) * 4, a byte count including the
                // last word; a difference of 8 gives 12.
                ctx.R0 = ctx.R0 - ctx.R2;
                ctx.R0 = (uint)((int)ctx.R0 >> 2);
                ctx.R0 += 1;
                ctx.R0 = ctx.R0 << 2;
                Memory.Write32(ctx.R3 + 56, ctx.R0);
                ctx.R1 = Word(ctx.R3 + 44, 3674266368);
                // If the count is not below the word at offset 44 (signed), it is clamped to that
                // word.
                var diff = ctx.R0 - ctx.R1;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R3 + 56, ctx.R1);
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // A negative value at offset 56 is replaced by R4, which is zero on this path.
                ctx.R0 = Word(ctx.R3 + 56, 3657488896);
                ctx.N = (int)ctx.R0 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R3 + 56, ctx.R4);
                }
            }
            // Byte 70 is cleared on both paths, whether or not byte 68 was zero.
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 2, 0);
            ctx.R1 = ctx.R3;
            var temp2 = ctx.R1;
            ctx.R1 += 70;
            ctx.C = ctx.R1 < temp2;
            ctx.V = ((temp2 ^ ctx.R1) & (0x46 ^ ctx.R1)) >> 31 != 0;
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512);
            ctx.R13 += 4;
            // The return address is popped into R0.
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            var target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                if ((target & ~1u) - 0x80073E2u < (0x8007438 - 0x80073E2)) { throw JumpError("sub_80073E0", 0x8007430u, target); }
                IndirectJump(ctx, target);
            }
        }

        // nullsub_156
        public static void nullsub_156(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var target = ctx.R14;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                IndirectJump(ctx, target);
            }
        }

        // n_010_DrawCharOnWindow
        public static void DrawCharOnWindow(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(8, 2, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4–R6 and the return address, then reserves 8 bytes for two outgoing stack
            // arguments.
            ctx.R13 -= 16;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 -= 8;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            // SP+24, after 24 bytes were reserved, is the caller's first stacked argument.
            ctx.R1 = Word(ctx.R13 + 24, 2466288384);
            // Arguments shift by one slot: R0 becomes the base constant, R1–R3 take incoming
            // R0–R2, and the two stack slots take incoming R3 and the first stacked argument.
            ctx.R0 = 33715056;
            Memory.Write32(ctx.R13, ctx.R3);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R2 = ctx.R5;
            ctx.R3 = ctx.R6;
            // Adding 0 copies R6 with flags; C and V always come out false here.
            ctx.R3 += 0;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            ctx.C = ctx.R3 < ctx.R6;
            ctx.V = ((ctx.R6 ^ ctx.R3) & (0 ^ ctx.R3)) >> 31 != 0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Return address with the Thumb bit set, so the callee returns to the code right after
            // this call.
            ctx.R14 = 0x8007459;
            Funcs.DrawCharOnWindowInternal(ctx);
            // While the guest stack is unwinding and this return point is not the resume target,
            // this routine exits at once without restoring its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8007458)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte argument area, restores R4–R6 and pops the return address into R1,
            // leaving the callee's R0 as the result.
            ctx.R13 += 8;
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R1 = Memory.Read32(ctx.R13, 1936749424);
            ctx.R13 += 4;
            var target = ctx.R1;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                if ((target & ~1u) - 0x800743Eu < (0x8007464 - 0x800743E)) { throw JumpError("DrawCharOnWindow", 0x800745Eu, target); }
                IndirectJump(ctx, target);
            }
        }

        // sub_8007464
        public static void sub_8007464(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Returns 0 in R0, with N and Z set as a flag-setting move would set them.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            var target = ctx.R14;
            Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14) {
                // This routine's code range covers only the instruction after its entry.
                if ((target & ~1u) - 0x8007466u < (0x8007468 - 0x8007466)) { throw JumpError("sub_8007464", 0x8007466u, target); }
                IndirectJump(ctx, target);
            }
        }
    }
}
