/*
 * Both routines run machine code against the register file in RecompContext and charge cycles to
 * AGBModern.Scheduler, calling HandleEvents once the count reaches the next event. They share a
 * table of 496-byte entries whose base pointer is read from the same fixed memory word.
 * sub_80A9344 scans entries 0 to 23 for one that passes several filters and returns its index in
 * R0, or -1. sub_80A93F0 turns four words of one entry into 2048-unit values, builds a four-word
 * block on the emulated stack and passes it to sub_80A5934. Each routine saves registers on the
 * emulated stack on entry and restores them before leaving. Each then returns directly only when
 * the popped address matches the link register it was entered with.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs: R0 holds an index to skip, taken from its low 16 bits. R1 holds a bit mask, R2 a
        /// pointer to a lower-bound pair and R3 a pointer to an upper-bound pair. An entry matches
        /// when its first sum lies strictly between [R2] and [R3], and its second sum lies strictly
        /// between [R2+4] and [R3+4], all compared as signed values. R8 to R10 are borrowed during
        /// the search and are restored from the stack before the routine leaves.
        /// </summary>
        public static void sub_80A9344(RecompContext ctx) {
            // The caller's return address with the low mode bit cleared, compared at the end
            // against the popped target to recognise a normal return.
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(13, 4, 4, 1, 1);
            // Yield to event handling if the next event is imminent
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Stores R4–R7 and the link register in a 20-byte frame below SP, lowest register at
            // the lowest address, then moves SP down.
            uint sp = ctx.R13;
            uint frame = unchecked(sp - 20);
            Write32(frame + 0, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = unchecked(sp - 20);
            // R8–R10 are copied into R5–R7 so the next block can save them with the same store
            // pattern; the epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            frame = unchecked(sp - 12);
            Write32(frame + 0, ctx.R5);
            Write32(frame + 4, ctx.R6);
            Write32(frame + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = unchecked(sp - 12);
            // Reserves one more word, which holds the R2 bound pointer because R2 is reused for a
            // computed sum inside the loop.
            ctx.R13 = unchecked(ctx.R13 - 4);
            ctx.R9 = ctx.R1;
            Write32(ctx.R13, ctx.R2);
            ctx.R5 = ctx.R3;
            // Sign-extends the low halfword: an input of 0x0001FFFF becomes 0xFFFFFFFF (-1), and
            // no loop index ever equals -1, so no entry is skipped.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R8 = ctx.R0;
            // R12 becomes the address of entry 0, read from a fixed word, and it advances by one
            // entry on each pass.
            ctx.R0 = 50338692;
            ctx.R0 = Word(ctx.R0, 603988992u);
            ctx.R12 = ctx.R0;
            ctx.R4 = 0;
            ctx.R0 = 1;
            // R10 = 0xFFFFFFFF, the value that marks an entry's signed halfword at offset 2 as
            // unused.
            ctx.R0 = unchecked(0u - ctx.R0);
            ctx.R10 = ctx.R0;
            // R7 = 0x10000 keeps the next index in its upper halfword so that an arithmetic shift
            // by 16 yields it as a signed value.
            ctx.R7 = 128;
            ctx.R7 = ctx.R7 << 9;
            uint lhs, rhs, res;
            // Distinguishes leaving the loop on a match, with R0 already set, from running past
            // the last index.
            bool found = false;
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Yield to event handling if the next event is imminent
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Skips the entry whose index equals the excluded index in R8.
                res = unchecked(ctx.R4 - ctx.R8);
                ctx.Z = res == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R12;
                    ctx.R2 = 2;
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3492139045u);
                    // An entry whose halfword at offset 2 reads -1 is skipped.
                    res = unchecked(ctx.R0 - ctx.R10);
                    ctx.Z = res == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        // Offset 142 << 1 = 284; the word there is ANDed with the caller's mask,
                        // and an entry sharing no bits with it is skipped.
                        ctx.R0 = 142;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = unchecked(ctx.R0 + ctx.R12);
                        ctx.R0 = Word(ctx.R0, 1076903984u);
                        ctx.R6 = ctx.R9;
                        ctx.R0 = ctx.R0 & ctx.R6;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Builds R2 = word at +324 (162 << 1) plus word at +20, and R3 = word
                            // at +328 (164 << 1) plus word at +24.
                            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 0, 4, 1, 4);
                            ctx.R0 = 162;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
                            ctx.R1 = Word(ctx.R0, 1768974704u);
                            ctx.R6 = ctx.R12;
                            ctx.R0 = Word(ctx.R6 + 20, 547627172u);
                            ctx.R2 = unchecked(ctx.R1 + ctx.R0);
                            ctx.R0 = 164;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
                            ctx.R1 = Word(ctx.R0, 403380235u);
                            ctx.R0 = Word(ctx.R6 + 24, 1747478568u);
                            ctx.R3 = unchecked(ctx.R1 + ctx.R0);
                            // The first sum must be below the upper bound [R5]; when N equals V
                            // the signed result is greater than or equal, so the entry is skipped.
                            ctx.R0 = Word(ctx.R5, 3658340877u);
                            lhs = ctx.R2;
                            rhs = ctx.R0;
                            res = unchecked(lhs - rhs);
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                // Reloads the lower-bound pointer saved on the stack. R1 keeps it
                                // for the test against [R1+4] further down.
                                ctx.R1 = Word(ctx.R13, 1115832962u);
                                ctx.R0 = Word(ctx.R1, 3708411145u);
                                lhs = ctx.R2;
                                rhs = ctx.R0;
                                res = unchecked(lhs - rhs);
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                // Z set or N different from V means the sum is at or below the
                                // lower bound, so the entry is skipped. Together with the test
                                // above, this requires [R1] < R2 < [R5].
                                if (ctx.Z || ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // Repeats the two strict signed tests for the second sum R3
                                    // against [R5+4] and then [R1+4].
                                    ctx.R0 = Word(ctx.R5 + 4, 3657882118u);
                                    lhs = ctx.R3;
                                    rhs = ctx.R0;
                                    res = unchecked(lhs - rhs);
                                    ctx.N = (int)res < 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    if (ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Word(ctx.R1 + 4, 3708017923u);
                                        lhs = ctx.R3;
                                        rhs = ctx.R0;
                                        res = unchecked(lhs - rhs);
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            // Adding zero copies the matching index from R4 to R0
                                            // as the return value and sets the flags from it.
                                            lhs = ctx.R4;
                                            rhs = 0;
                                            res = unchecked(lhs + rhs);
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.C = res < lhs;
                                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                            ctx.R0 = res;
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Advances the index. Starting with R7 = 0x10000, R0 takes the old R7, R7 becomes
                // 0x20000 and R4 becomes 1.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.R2 = 128;
                ctx.R2 = ctx.R2 << 9;
                ctx.R7 = unchecked(ctx.R7 + ctx.R2);
                ctx.R4 = unchecked((uint)((int)ctx.R0 >> 16));
                ctx.R6 = 248;
                ctx.R6 = ctx.R6 << 1;
                // 248 << 1 = 496, the size of one table entry.
                ctx.R12 = unchecked(ctx.R12 + ctx.R6);
                lhs = ctx.R4;
                rhs = 23;
                res = unchecked(lhs - rhs);
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // Leaves once R4 exceeds 23 as a signed value, so indices 0 to 23 (24 entries) are
                // examined.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // No entry matched: R0 = 0 - 1 = 0xFFFFFFFF (-1), with N set and Z and C clear.
                ctx.R0 = 1;
                lhs = 0;
                rhs = ctx.R0;
                res = unchecked(lhs - rhs);
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the word that held the R2 pointer.
            ctx.R13 = unchecked(ctx.R13 + 4);
            sp = ctx.R13;
            // The three saved words are read into R3–R5 and moved back to R8–R10, which overwrites
            // the caller's R3. R4 and R5 are restored just after.
            ctx.R3 = Read32(sp + 0, 1184974497u);
            ctx.R4 = Read32(sp + 4, 1184974497u);
            ctx.R5 = Read32(sp + 8, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = unchecked(sp + 12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            sp = ctx.R13;
            // Restores R4–R7 from the first frame.
            ctx.R4 = Read32(sp + 0, 1191724808u);
            ctx.R5 = Read32(sp + 4, 1191724808u);
            ctx.R6 = Read32(sp + 8, 1191724808u);
            ctx.R7 = Read32(sp + 12, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = unchecked(sp + 16);
            sp = ctx.R13;
            // The saved link register is popped into R1, which overwrites the caller's R1, and
            // becomes the jump target.
            ctx.R1 = Read32(sp, 3052451312u);
            ctx.R13 = unchecked(sp + 4);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == ra) {
                return;
            }
            // The unsigned subtraction wraps addresses below 0x080a9346, so only targets from
            // 0x080a9346 up to 0x080a93EF count as landing inside this routine and raise a
            // JumpError. Any other target goes to IndirectJump.
            if (unchecked((~1u & target) - 0x080a9346u) < 170) {
                throw JumpError("sub_80A9344", 0x080a93ee, target);
            } else {
                IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Inputs: R0 holds an entry index from its low 16 bits and R1 a value from its low byte.
        /// R0 returns the low byte of sub_80A5934's result. The 16-byte stack block holds, in
        /// order, the words at +324 and +328 divided by 2048, then the inclusive counts of 2048
        /// units covered up to the words at +332 and +336.
        /// </summary>
        public static void sub_80A93F0(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 2, 4, 0, 3);
            // Yield to event handling if the next event is imminent
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint frame = unchecked(sp - 20);
            Write32(frame + 0, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = unchecked(sp - 20);
            // After saving R4–R7 and the link register, 16 more bytes are reserved for the
            // four-word block passed to sub_80A5934.
            ctx.R13 = unchecked(ctx.R13 - 16);
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            // Keeps only the low byte of R1 in R6, for example 0x1234 becomes 0x34.
            ctx.R1 = ctx.R1 << 24;
            ctx.R6 = ctx.R1 >> 24;
            ctx.R2 = 50338692;
            // Computes ((R0 << 5) - R0) << 4 = R0 * 496, so index 2 gives an offset of 992 from
            // the table base.
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = unchecked(ctx.R1 - ctx.R0);
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Word(ctx.R2, 1183073924u);
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            ctx.R12 = ctx.R0;
            ctx.R0 = 162;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
            ctx.R0 = Word(ctx.R0, 3657554433u);
            // A negative word gets 2047 added before the arithmetic shift by 11, so the division
            // by 2048 rounds toward zero. For example -1 gives 0, while a plain shift would give
            // -1.
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint res = unchecked(lhs - rhs);
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 2047;
                ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // The first result is stored at [SP] and also kept in R5 for the span calculation.
            ctx.R5 = unchecked((uint)((int)ctx.R0 >> 11));
            Write32(ctx.R13, ctx.R5);
            ctx.R0 = 164;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
            ctx.R0 = Word(ctx.R0, 3657554433u);
            lhs = ctx.R0;
            rhs = 0;
            res = unchecked(lhs - rhs);
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R7 = 2047;
                ctx.R0 = unchecked(ctx.R0 + ctx.R7);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            ctx.R4 = unchecked((uint)((int)ctx.R0 >> 11));
            Write32(ctx.R13 + 4, ctx.R4);
            ctx.R0 = 166;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
            ctx.R0 = Word(ctx.R0, 687876352u);
            // The word at +332 (166 << 1) is reduced by 1 before dividing. An end value of 8192
            // gives (8191) / 2048 = 3, so a multiple of 2048 falls into the unit before it. The
            // negative branch adds 2046, which equals (word - 1) + 2047.
            ctx.R1 = unchecked(ctx.R0 - 1);
            lhs = ctx.R1;
            rhs = 0;
            res = unchecked(lhs - rhs);
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R7 = 2046;
                ctx.R1 = unchecked(ctx.R0 + ctx.R7);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R2 = unchecked((uint)((int)ctx.R1 >> 11));
            ctx.R0 = 168;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = unchecked(ctx.R0 + ctx.R12);
            ctx.R0 = Word(ctx.R0, 687876352u);
            ctx.R1 = unchecked(ctx.R0 - 1);
            lhs = ctx.R1;
            rhs = 0;
            res = unchecked(lhs - rhs);
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R7 = 2046;
                ctx.R1 = unchecked(ctx.R0 + ctx.R7);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            ctx.R3 = unchecked((uint)((int)ctx.R1 >> 11));
            // Inclusive counts: with the word at +324 equal to 4096 (R5 = 2) and the word at +332
            // equal to 8192 (R2 = 3), [SP+8] = 3 - 2 + 1 = 2. [SP+12] is computed the same way
            // from R3 and R4.
            ctx.R0 = unchecked(ctx.R2 - ctx.R5);
            ctx.R0 = unchecked(ctx.R0 + 1);
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = unchecked(ctx.R3 - ctx.R4);
            ctx.R0 = unchecked(ctx.R0 + 1);
            ctx.R2 = ctx.R13 + 8;
            Write32(ctx.R2 + 4, ctx.R0);
            // Adding zero copies the byte argument into R0 and sets the flags from it. R1 points
            // at the four-word block, and both are passed to sub_80A5934.
            lhs = ctx.R6;
            rhs = 0;
            res = unchecked(lhs + rhs);
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            ctx.R1 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address 0x080a9471 has its low bit set and marks the resume point
            // 0x080a9470.
            ctx.R14 = 0x080a9471;
            Funcs.sub_80A5934(ctx);
            // When an unwind is in progress and this routine cannot resume at the address after
            // the call, it returns at once.
            if (IsUnwinding && !TryResumeAt(0x080a9470)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // The result is reduced to its low byte. C takes bit 23 of the shifted value, the last
            // bit the right shift moves out.
            ctx.R0 = ctx.R0 << 24;
            uint narrowed = ctx.R0 >> 24;
            ctx.N = (int)narrowed < 0;
            ctx.Z = narrowed == 0;
            ctx.C = (ctx.R0 & 0x00800000) != 0;
            ctx.R0 = narrowed;
            // Releases the block, restores R4–R7 and pops the saved link register into R1 as the
            // jump target.
            ctx.R13 = unchecked(ctx.R13 + 16);
            sp = ctx.R13;
            ctx.R4 = Read32(sp + 0, 1191724808u);
            ctx.R5 = Read32(sp + 4, 1191724808u);
            ctx.R6 = Read32(sp + 8, 1191724808u);
            ctx.R7 = Read32(sp + 12, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = unchecked(sp + 16);
            sp = ctx.R13;
            ctx.R1 = Read32(sp, 461642628u);
            ctx.R13 = unchecked(sp + 4);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == ra) {
                return;
            }
            // Targets from 0x080a93f2 up to 0x080a9487 count as inside this routine and raise a
            // JumpError. Any other address that is not the entry link register goes to
            // IndirectJump.
            if (unchecked((~1u & target) - 0x080a93f2u) < 150) {
                throw JumpError("sub_80A93F0", 0x080a947a, target);
            } else {
                IndirectJump(ctx, target);
            }
        }
    }
}
