/*
 * Two routines run on an emulated ARM register context, reading and writing guest memory through
 * Memory and charging estimated cycles to the shared Scheduler counter. IsPositionInSight takes
 * two pointers to signed-halfword (x, y) pairs and looks up the tile under the first one with
 * GetTile. It returns 1 in R0 if the second position lies inside a rectangle read from a 28-byte
 * record picked by that tile, or is within a Chebyshev distance below 2, or at exactly 2 when
 * IsPositionWithinTwoTiles agrees; otherwise it returns 0. sub_80833E8 uses the same tile lookup
 * and record table to write a four-word rectangle to the buffer passed in R1, falling back to a
 * square around the position. Both save callee registers on the guest stack, call out with R14 set
 * to a return address, return early when an unwind cannot resume, and pop their return address to
 * jump back.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects R0 and R1 to point at (x, y) signed-halfword pairs; the result is 1 or 0 in
            /// R0, R4 to R6 are restored before return, and R1 to R3 are clobbered.
            /// </summary>
            public static void IsPositionInSight(RecompContext ctx)
            {
                // Return address with the Thumb bit cleared, kept to decide at the end whether the
                // popped address is a plain return.
                var ra = ctx.R14 & ~(uint)1;
                // Charges the entry cost, then lets any due scheduler events run before the stack
                // is touched.
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 4, 0, 2);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                var r13 = ctx.R13;
                // Pushes R4, R5, R6 and R14 as four words, lowest address first, and moves the
                // stack pointer down 16 bytes; the epilogue pops them in the same layout.
                var r13_0 = unchecked(r13 - 0x10);
                Write32(r13_0, ctx.R4);
                Write32(r13_0 + 4, ctx.R5);
                Write32(r13_0 + 8, ctx.R6);
                Write32(r13_0 + 0xc, ctx.R14);
                // Rebates cycles because the four stores are sequential accesses.
                Cycles -= CPUTiming.SequentialSaving(r13_0, 4);
                ctx.R13 = unchecked(r13 - 0x10);
                // R4 keeps the first position pointer across the GetTile call.
                ctx.R4 = ctx.R0;
                {
                    // Copies R1 into R5 as an add of zero: r equals x, so C and V always come out
                    // false.
                    uint x = ctx.R1;
                    uint y = 0;
                    var r = unchecked(x + y);
                    ctx.C = r < x;
                    ctx.V = ((x ^ r) & (y ^ r)) >> 31 != 0;
                    ctx.R5 = r;
                }
                ctx.R1 = 0;
                // Loads the first position's x at offset 0 and y at offset 2, sign-extended, as
                // GetTile's arguments.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
                ctx.R2 = 2;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xF8FFF8FF);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set to mark a Thumb return; an unwind resumes at
                // the same address with that bit cleared.
                ctx.R14 = 0x0808334F;
                GetTile(ctx);
                // If an unwind is under way and cannot resume here, the whole function returns at
                // once, leaving registers and stack as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808334E)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // GetTile's R0 is used as a pointer; its byte at offset 9 picks a record, and 0xFF
                // means none, which skips the rectangle test and goes straight to the distance
                // test.
                ctx.R2 = Read8(ctx.R0 + 9, 0xD01FD01F);
                var r2 = ctx.R2 - 0xff;
                ctx.Z = r2 == 0;
                var inSight = false;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 5 + CPUTiming.ROMFetch(7, 2, 5, 0, 5);
                    // Record address is the word at 0x0203B418 plus index * 28 plus 0x104C4; the
                    // index is multiplied by 28 as ((i << 3) - i) << 2, so index 3 gives (24 - 3)
                    // * 4 = 84.
                    ctx.R1 = 0x0203B418;
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R0 = ctx.R0 - ctx.R2;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R3 = 0x000104C4;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = Loads.Word(ctx.R1, 0x26022602);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R6 = 2;
                    // Lower x bound is record halfword +2 minus 1; the second position's x stays
                    // in R3 for the upper x test.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x22002200);
                    ctx.R0 = ctx.R0 - 1;
                    ctx.R2 = 0;
                    ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xDC10DC10);
                    {
                        uint x = ctx.R0;
                        uint y = ctx.R3;
                        var r = x - y;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.V = ((x ^ y) & (x ^ r)) >> 31 != 0;
                    }
                    // Signed greater-than (Z clear and N equal to V) means the bound exceeds x, so
                    // the point is outside and control drops to the distance test; otherwise it
                    // goes on.
                    if (!(!ctx.Z && ctx.N == ctx.V))
                    {
                        Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R6 = 4;
                        // Lower y bound is record +4 minus 1; the second position's y stays in R2
                        // for the last test.
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x26022602);
                        ctx.R0 = ctx.R0 - 1;
                        ctx.R6 = 2;
                        ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R6, 0xDC09DC09);
                        {
                            uint x = ctx.R0;
                            uint y = ctx.R2;
                            var r = x - y;
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.V = ((x ^ y) & (x ^ r)) >> 31 != 0;
                        }
                        if (!(!ctx.Z && ctx.N == ctx.V))
                        {
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R6 = 6;
                            // Upper x bound is record +6 plus 1 and must be strictly greater than
                            // x, so x may equal the +6 value.
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x42984298);
                            ctx.R0 = ctx.R0 + 1;
                            {
                                uint x = ctx.R0;
                                uint y = ctx.R3;
                                var r = x - y;
                                ctx.N = (int)r < 0;
                                ctx.Z = r == 0;
                                ctx.V = ((x ^ y) & (x ^ r)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R3 = 8;
                                // Upper y bound is record +8 plus 1; passing all four tests means
                                // rec2 - 1 <= x <= rec6 and rec4 - 1 <= y <= rec8, so record
                                // values 10, 4, 15, 9 accept x in 9..15 and y in 3..9.
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x42904290);
                                ctx.R0 = ctx.R0 + 1;
                                {
                                    uint x = ctx.R0;
                                    uint y = ctx.R2;
                                    var r = x - y;
                                    ctx.N = (int)r < 0;
                                    ctx.Z = r == 0;
                                    ctx.C = x >= y;
                                    ctx.V = ((x ^ y) & (x ^ r)) >> 31 != 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Sets the result flag, so the distance test below is skipped.
                                    inSight = true;
                                }
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Reached when the tile has no record or the point fails any rectangle bound.
                if (!inSight)
                {
                    Cycles += 4 + CPUTiming.ROMFetch(4, 0, 4, 0, 4);
                    ctx.R6 = 0;
                    // Reloads both positions; R3 becomes x1 - x2 and R1 becomes y1 - y2, wrapping
                    // as 32-bit values but read as signed.
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 0x5E2A5E2A);
                    ctx.R0 = 0;
                    ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x5FA15FA1);
                    ctx.R6 = 2;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 0x5FA85FA8);
                    ctx.R6 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R6, 0x1A9B1A9B);
                    ctx.R1 = ctx.R1 - ctx.R0;
                    ctx.R3 = ctx.R3 - ctx.R2;
                    var r0 = ctx.R3;
                    uint r3 = 0;
                    var r4 = unchecked(r0 - r3);
                    ctx.N = (int)r4 < 0;
                    ctx.V = ((r0 ^ r3) & (r0 ^ r4)) >> 31 != 0;
                    // Against zero, N equals V only for non-negative values; a negative dx is
                    // negated, giving its absolute value.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 0 - ctx.R3;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var r1 = ctx.R1;
                    uint r02 = 0;
                    var r4_0 = unchecked(r1 - r02);
                    ctx.N = (int)r4_0 < 0;
                    ctx.V = ((r1 ^ r02) & (r1 ^ r4_0)) >> 31 != 0;
                    // Same absolute value step for dy.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0 - ctx.R1;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var r1_0 = ctx.R1;
                    var r3_0 = ctx.R3;
                    var r4_1 = unchecked(r1_0 - r3_0);
                    ctx.N = (int)r4_1 < 0;
                    ctx.V = ((r1_0 ^ r3_0) & (r1_0 ^ r4_1)) >> 31 != 0;
                    // Keeps the larger of |dx| and |dy| in R1; for positions (10,5) and (8,6) this
                    // is max(2, 1) = 2.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R3;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var r1_1 = ctx.R1;
                    uint r03 = 2;
                    var r4_2 = unchecked(r1_1 - r03);
                    ctx.N = (int)r4_2 < 0;
                    ctx.Z = r4_2 == 0;
                    ctx.C = r1_1 >= r03;
                    ctx.V = ((r1_1 ^ r03) & (r1_1 ^ r4_2)) >> 31 != 0;
                    var outOfSight = true;
                    // A distance of at most 2 (signed less-or-equal) may still be in sight;
                    // anything larger stays out of sight and returns 0.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var r1_2 = ctx.R1;
                        uint r03_0 = 2;
                        var r4_3 = unchecked(r1_2 - r03_0);
                        ctx.Z = r4_3 == 0;
                        ctx.C = r1_2 >= r03_0;
                        ctx.V = ((r1_2 ^ r03_0) & (r1_2 ^ r4_3)) >> 31 != 0;
                        // Distance 0 or 1 is in sight outright; only a distance of exactly 2 needs
                        // the extra check.
                        if (!ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            outOfSight = false;
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Passes the two position pointers kept in R4 and R5 to
                            // IsPositionWithinTwoTiles; the move into R1 is again an add of zero
                            // that sets flags.
                            ctx.R0 = ctx.R4;
                            {
                                uint x = ctx.R5;
                                uint y = 0;
                                var r2_0 = unchecked(x + y);
                                ctx.N = (int)r2_0 < 0;
                                ctx.Z = r2_0 == 0;
                                ctx.C = r2_0 < x;
                                ctx.V = ((x ^ r2_0) & (y ^ r2_0)) >> 31 != 0;
                                ctx.R1 = r2_0;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080833D9;
                            IsPositionWithinTwoTiles(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080833D8)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Only the low byte of the callee's R0 counts: shifting left by 24
                            // drops the upper bits, so a nonzero low byte means in sight.
                            ctx.R0 = ctx.R0 << 24;
                            var r0_1 = ctx.R0;
                            uint r1_3 = 0;
                            var r4_4 = unchecked(r0_1 - r1_3);
                            ctx.Z = r4_4 == 0;
                            ctx.C = r0_1 >= r1_3;
                            ctx.V = ((r0_1 ^ r1_3) & (r0_1 ^ r4_4)) >> 31 != 0;
                            if (ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                outOfSight = false;
                            }
                        }
                    }
                    // Out of sight: R0 = 0, with N and Z set as a move of zero would set them,
                    // after a check for due scheduler events.
                    if (outOfSight)
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        uint r0_0 = 0;
                        ctx.N = (int)r0_0 < 0;
                        ctx.Z = r0_0 == 0;
                        ctx.R0 = r0_0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        inSight = true;
                    }
                }
                // In sight from either test: R0 = 1.
                if (inSight)
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint r0_2 = 1;
                    ctx.N = (int)r0_2 < 0;
                    ctx.Z = r0_2 == 0;
                    ctx.R0 = r0_2;
                }
                // Pops R4 to R6 from the three words saved at entry and adds 12 to the stack
                // pointer; the saved R14 then goes into R1, not PC, so R1 is overwritten and the
                // return goes through the branch below.
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var r13_1 = ctx.R13;
                var r13_2 = r13_1;
                ctx.R4 = Read32(r13_2, 0x47084708);
                ctx.R5 = Read32(r13_2 + 4, 0x47084708);
                ctx.R6 = Read32(r13_2 + 8, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(r13_2, 3);
                ctx.R13 = r13_1 + 0xc;
                var r13_3 = ctx.R13;
                var r13_4 = r13_3;
                ctx.R1 = Read32(r13_4, 0);
                ctx.R13 = r13_3 + 4;
                var R1 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(R1, (R1 & 1) != 0);
                // A popped address equal to the entry R14 (bit 0 ignored) just returns to the
                // caller; any other value becomes a jump.
                if ((R1 & ~(uint)1) != ra)
                {
                    // A target inside this function's own range, from 0x0808333E for 0xA8 bytes,
                    // raises JumpError; other targets go to IndirectJump. The unsigned subtraction
                    // makes addresses below the start wrap to large values and miss the range.
                    if ((R1 & ~(uint)1) - 0x0808333E < 0xa8) throw Recomp.JumpError("IsPositionInSight", 0x080833E4, R1);
                    Recomp.IndirectJump(ctx, R1);
                }
            }
            /// <summary>
            /// Expects R0 to point at an (x, y) signed-halfword pair and R1 at a four-word buffer,
            /// which it fills at offsets 0, 4, 8 and 12; R4 and R5 are restored and R0 to R3 are
            /// clobbered.
            /// </summary>
            public static void sub_80833E8(RecompContext ctx)
            {
                var ra = ctx.R14 & ~(uint)1;
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 4, 0, 2);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                var r13 = ctx.R13;
                // Pushes R4, R5 and R14, 12 bytes in all.
                var r13_0 = unchecked(r13 - 0xc);
                Write32(r13_0, ctx.R4);
                Write32(r13_0 + 4, ctx.R5);
                Write32(r13_0 + 8, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(r13_0, 3);
                ctx.R13 = unchecked(r13 - 0xc);
                // R5 keeps the position pointer and R4, copied by an add of zero that clears C and
                // V, keeps the output buffer pointer across GetTile.
                ctx.R5 = ctx.R0;
                {
                    uint x = ctx.R1;
                    uint y = 0;
                    var r = unchecked(x + y);
                    ctx.C = r < x;
                    ctx.V = ((x ^ r) & (y ^ r)) >> 31 != 0;
                    ctx.R4 = r;
                }
                ctx.R1 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
                ctx.R2 = 2;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xF8A9F8A9);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080833FB;
                GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080833FA)) return;
                // R1 takes the tile pointer; R3 keeps the word at 0x0203B418 as the base for the
                // byte at +0x18209 and later for the record table.
                Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x0203B418;
                ctx.R3 = Loads.Word(ctx.R0, 0x18981898);
                ctx.R2 = 0x00018209;
                ctx.R0 = ctx.R3 + ctx.R2;
                ctx.R2 = Read8(ctx.R0, 0xD100D100);
                var r2 = ctx.R2;
                ctx.Z = r2 == 0;
                // A zero byte is replaced by 2, so the fallback margin is never 0; any nonzero
                // byte, 1 to 255, is used as read.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 2;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The tile byte at offset 9 chooses between the record's bounds and a square
                // around the position; 0xFF selects the square.
                ctx.R0 = Read8(ctx.R1 + 9, 0xD116D116);
                var r0 = ctx.R0 - 0xff;
                ctx.Z = r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 5 + CPUTiming.ROMFetch(6, 4, 8, 0, 5);
                    // Record address is base + index * 28 + 0x104C4, the same layout
                    // IsPositionInSight reads.
                    ctx.R1 = ctx.R0 << 3;
                    ctx.R1 = ctx.R1 - ctx.R0;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R2 = 0x000104C4;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R3 + ctx.R1;
                    ctx.R2 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x60206020);
                    ctx.R0 = ctx.R0 - 1;
                    // Writes word 0 = record +2 minus 1, word 2 = record +6 plus 2 and word 1 =
                    // record +4 minus 1; word 3 = record +8 plus 2 is stored after the paths join.
                    // Record values 10, 4, 15, 9 fill the buffer with 9, 3, 17, 11.
                    Write32(ctx.R4, ctx.R0);
                    ctx.R2 = 6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x60A060A0);
                    ctx.R0 = ctx.R0 + 2;
                    Write32(ctx.R4 + 8, ctx.R0);
                    ctx.R2 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x60606060);
                    ctx.R0 = ctx.R0 - 1;
                    Write32(ctx.R4 + 4, ctx.R0);
                    ctx.R2 = 8;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x60E060E0);
                    {
                        uint x = ctx.R0;
                        uint y = 2;
                        var r = unchecked(x + y);
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = r < x;
                        ctx.V = ((x ^ r) & (y ^ r)) >> 31 != 0;
                        ctx.R0 = r;
                    }
                }
                else
                {
                    // Fallback square with margin m from R2: the words are x - m, y - m, x + m + 1
                    // and y + m + 1, so position (10,5) with margin 2 gives 8, 3, 13, 8.
                    Cycles += 4 + CPUTiming.ROMFetch(4, 3, 7, 0, 4);
                    ctx.R1 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x60206020);
                    ctx.R0 = ctx.R0 - ctx.R2;
                    Write32(ctx.R4, ctx.R0);
                    ctx.R1 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x30013001);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + 1;
                    Write32(ctx.R4 + 8, ctx.R0);
                    ctx.R1 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x60606060);
                    ctx.R0 = ctx.R0 - ctx.R2;
                    Write32(ctx.R4 + 4, ctx.R0);
                    ctx.R1 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x30013001);
                    // The final add sets N, Z, C and V from y + m + 1.
                    ctx.R0 = ctx.R0 + ctx.R2;
                    {
                        uint x = ctx.R0;
                        uint y = 1;
                        var r = unchecked(x + y);
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = r < x;
                        ctx.V = ((x ^ r) & (y ^ r)) >> 31 != 0;
                        ctx.R0 = r;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
                // Both paths meet here with word 3 in R0, stored at offset 12.
                Write32(ctx.R4 + 12, ctx.R0);
                var r13_1 = ctx.R13;
                var r13_2 = r13_1;
                // Restores R4 and R5 and pops the saved return address into R0, so R0 carries no
                // result on return.
                ctx.R4 = Read32(r13_2, 0x47004700);
                ctx.R5 = Read32(r13_2 + 4, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(r13_2, 2);
                ctx.R13 = r13_1 + 8;
                var r13_3 = ctx.R13;
                var r13_4 = r13_3;
                ctx.R0 = Read32(r13_4, 0);
                ctx.R13 = r13_3 + 4;
                var R0 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(R0, (R0 & 1) != 0);
                if ((R0 & ~(uint)1) != ra)
                {
                    // Same return check as in IsPositionInSight, with this function's range
                    // starting at 0x080833EA and 0x8E bytes long.
                    if ((R0 & ~(uint)1) - 0x080833EA < 0x8e) throw Recomp.JumpError("sub_80833E8", 0x08083470, R0);
                    Recomp.IndirectJump(ctx, R0);
                }
            }
        }
    }
}
