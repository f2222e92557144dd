/*
 * Combines two 32-byte records from a table and stamps every tile in the rectangle they span,
 * emulating a routine that works on a saved register context. The caller passes R0 and R1 as
 * indices, R2 as an offset added to R1 and R3 as the table base, giving record A at index R0*15+R1
 * and record B at index R0*15+R1+R2. The range from the smaller offset-0 halfword to the larger
 * offset-4 halfword is crossed with the range from A's offset 2 up to B's offset 6. Each pair gets
 * a tile from GetTileMut that is updated using byte 9 of the tile GetTile gives for A's corner. A
 * then takes the combined bounds, flag bytes are set in both records, and every block adds its
 * cost to Scheduler.Cycles and services any due events.
 */
using System.Runtime.CompilerServices;
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The entry link register is kept with bit 0 cleared so the address popped at the end can
        /// be compared with it, deciding between a plain return and an indirect jump.
        /// </summary>
        public static void MergeRoomsVertically(RecompContext ctx) {
            uint unknownFlagPre = ctx.R14 & (0xFFFFFFFF - 1);
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11,4,8,2,4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4-R7 and the link register, 20 bytes below SP, lowest register at the lowest
            // address; the pops near the end read them back in the same order.
            uint oldSP = ctx.R13;
            uint stackRefs = oldSP - 20;
            Write32(stackRefs + 0, ctx.R4);
            Write32(stackRefs + 4, ctx.R5);
            Write32(stackRefs + 8, ctx.R6);
            Write32(stackRefs + 12, ctx.R7);
            Write32(stackRefs + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackRefs, 5);
            ctx.R13 -= 20;
            // R8-R10 are saved by copying them into R5-R7 and pushing those, which is why R5-R7
            // are saved first.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            oldSP = ctx.R13;
            stackRefs = oldSP - 12;
            Write32(stackRefs + 0, ctx.R5);
            Write32(stackRefs + 4, ctx.R6);
            Write32(stackRefs + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackRefs, 3);
            ctx.R13 -= 12;
            // Reserves a 32-byte frame: +0 holds the R0 argument, +4 the table base, +8 the lower
            // bound, +12 R0*16, +16 the upper bound, +20 R1+R2, +24 a copy of +12 and +28 R1*32.
            ctx.R13 -= 32;
            Write32(ctx.R13 + 0, ctx.R0);
            Write32(ctx.R13 + 4, ctx.R3);
            ctx.R7 = ctx.R1 * 32;
            // R0*16 minus R0, then times 32, is R0*480, i.e. 15 records of 32 bytes per R0 step;
            // with R0=2, R1=3, R2=1 record A is base+33*32=base+1056 and record B base+1088.
            ctx.R0 = ctx.R0 * 16;
            Write32(ctx.R13 + 12, ctx.R0);
            ctx.R3 = Word(ctx.R13, 20971840);
            ctx.R0 = unchecked(ctx.R0 - ctx.R3);
            ctx.R0 = ctx.R0 * 32;
            ctx.R4 = Word(ctx.R13 + 4, 406526011);
            ctx.R0 = unchecked(ctx.R0 + ctx.R4);
            ctx.R3 = unchecked(ctx.R7 + ctx.R0);
            ctx.R6 = unchecked(ctx.R1 + ctx.R2);
            ctx.R1 = ctx.R6 * 32;
            ctx.R2 = unchecked(ctx.R1 + ctx.R0);
            ctx.R5 = 0;
            // Lower bound of the first range: B's signed halfword at offset 0 is kept unless it is
            // greater than A's, so A=5, B=3 gives 3.
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R5, 2283309080);
            ctx.R4 = ctx.R1;
            ctx.R0 = Halfword(ctx.R3, 620766464);
            ctx.R8 = ctx.R0;
            ctx.R5 = 0;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R5, 3707821312);
            uint lhs = ctx.R1;
            uint rhs = ctx.R0;
            uint result = unchecked(lhs - rhs);
            ctx.N = unchecked((int)result) < 0;
            ctx.Z = result == (uint)0;
            ctx.V = ((int)((lhs ^ rhs) & (lhs ^ result)) < 0);
            if (!(!ctx.Z && (!ctx.N == !ctx.V))) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R4 = ctx.R8;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5,1,5,0,4);
            // Shifting left then arithmetic right by 16 sign-extends A's unsigned halfword when it
            // was the one chosen.
            ctx.R0 = unchecked(ctx.R4 << 16);
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R1 = 2;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 604251140);
            ctx.R10 = ctx.R0;
            ctx.R4 = 4;
            // Upper bound of the first range: B's offset-4 halfword is kept when it is at least
            // A's, otherwise A's, so A=10, B=12 gives 12.
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R4, 2292025501);
            ctx.R4 = ctx.R1;
            ctx.R5 = Halfword(ctx.R3 + 4, 621028612);
            ctx.R8 = ctx.R5;
            ctx.R5 = 4;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R5, 3657488896);
            uint boundLhs = ctx.R1;
            uint boundRhs = ctx.R0;
            uint boundResult = boundLhs - boundRhs;
            ctx.N = unchecked((int)boundResult) < 0;
            ctx.V = ((int)((boundLhs ^ boundRhs) & (boundLhs ^ boundResult)) < 0);
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R4 = ctx.R8;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,1,3,0,2);
            ctx.R0 = unchecked(ctx.R4 << 16);
            uint apsrC = unchecked((uint)((int)ctx.R0 >> 16));
            // Carry gets bit 15, the last bit moved out by the arithmetic shift right by 16.
            ctx.C = (ctx.R0 & (1 << 15)) != 0;
            ctx.R0 = apsrC;
            Write32(ctx.R13 + 16, ctx.R0);
            ctx.R1 = 6;
            // R8 becomes B's offset-6 halfword, the exclusive end of the inner loop; R10 already
            // holds A's offset-2 halfword, its start.
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 570434048);
            ctx.R8 = ctx.R0;
            uint immediate = 0;
            ctx.N = unchecked((int)immediate) < 0;
            ctx.Z = immediate == 0;
            ctx.R2 = immediate;
            // GetTile receives A's own offset-0 and offset-2 halfwords, not the computed bounds,
            // and the byte at offset 9 of the address it leaves in R0 is copied to every tile
            // stamped below.
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R2, 4160616445);
            ctx.R1 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // The return address has bit 0 set, one above the resume address passed to
            // TryResumeAt.
            ctx.R14 = 134530223;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530222))
                return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1,0,2,5,2);
            ctx.R0 = Read8(ctx.R0 + 9, 2634194178);
            ctx.R9 = ctx.R0;
            ctx.R5 = Word(ctx.R13 + 8, 2600704771);
            // Values needed after the loops are moved into frame slots, because R3 and R6 are
            // reused while the loops run.
            Write32(ctx.R13 + 28, ctx.R7);
            ctx.R3 = Word(ctx.R13 + 12, 2516948485);
            Write32(ctx.R13 + 24, ctx.R3);
            Write32(ctx.R13 + 20, ctx.R6);
            ctx.R4 = Word(ctx.R13 + 16, 3658996247);
            uint rowLhs = ctx.R5;
            uint rowRhs = ctx.R4;
            uint rowResult = rowLhs - rowRhs;
            ctx.N = unchecked((int)rowResult) < 0;
            ctx.V = ((int)((rowLhs ^ rowRhs) & (rowLhs ^ rowResult)) < 0);
            // If the lower bound is not below the upper bound no tile is touched and control goes
            // straight to the record update.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R4 = ctx.R10;
                    // R6 keeps the next first-range value across the inner loop, since R5 is
                    // reloaded from it only after all columns are done.
                    ctx.R6 = unchecked(ctx.R5 + 1);
                    uint colLhs = ctx.R10;
                    uint colRhs = ctx.R8;
                    uint colResult = unchecked(colLhs - colRhs);
                    ctx.N = unchecked((int)colResult) < 0;
                    ctx.V = ((int)((colLhs ^ colRhs) & (colLhs ^ colResult)) < 0);
                    // When A's offset-2 value is already at or past B's offset-6 value the inner
                    // loop is skipped, but the outer loop still steps through the remaining
                    // values.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                        // 65532 keeps all but the two low bits of a tile's halfword; ORing 1
                        // afterwards sets those bits to 01.
                        ctx.R0 = 65532;
                        ctx.R7 = ctx.R0;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = ctx.R5;
                            // Adding zero copies R4 into R1 with flags, so carry and overflow
                            // always come out false here.
                            uint addend = ctx.R4;
                            uint operand = 0;
                            uint sum = unchecked(addend + operand);
                            ctx.N = unchecked((int)sum) < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < addend;
                            ctx.V = ((int)((addend ^ sum) & (operand ^ sum)) < 0);
                            ctx.R1 = sum;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134530263;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530262))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,2,3,0,1);
                            ctx.R1 = Halfword(ctx.R0, 570499585);
                            ctx.R1 = ctx.R1 & ctx.R7;
                            ctx.R2 = 1;
                            ctx.R1 = ctx.R1 | ctx.R2;
                            Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R1 = ctx.R9;
                            // Byte 9 of the tile receives the value read from GetTile's result
                            // before the loops.
                            Write8(ctx.R0 + 9, (byte)ctx.R1);
                            ctx.R4 = unchecked(ctx.R4 + 1);
                            uint nextCol = ctx.R4;
                            uint colEnd = ctx.R8;
                            // The inner loop ends once the incremented second coordinate reaches
                            // R8 (signed compare), so the range is end-exclusive.
                            uint colLeft = unchecked(nextCol - colEnd);
                            ctx.N = unchecked((int)colLeft) < 0;
                            ctx.V = ((int)((nextCol ^ colEnd) & (nextCol ^ colLeft)) < 0);
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                    ctx.R5 = ctx.R6;
                    // The upper bound is reloaded from the frame each pass because R2 was
                    // overwritten inside the inner loop.
                    ctx.R2 = Word(ctx.R13 + 16, 3689405415);
                    uint nextRow = ctx.R5;
                    uint rowEnd = ctx.R2;
                    uint rowLeft = unchecked(nextRow - rowEnd);
                    ctx.N = unchecked((int)rowLeft) < 0;
                    ctx.V = ((int)((nextRow ^ rowEnd) & (nextRow ^ rowLeft)) < 0);
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(7,3,10,8,7);
            // Recomputes the addresses from frame slots: R2 becomes record A again, from
            // (R0*16-R0)*32 plus base plus R1*32, and R0 below becomes record B.
            ctx.R3 = Word(ctx.R13 + 24, 454630169);
            ctx.R4 = Word(ctx.R13, 21561673);
            ctx.R1 = unchecked(ctx.R3 - ctx.R4);
            ctx.R1 = ctx.R1 * 32;
            ctx.R5 = Word(ctx.R13 + 4, 2550634503);
            ctx.R1 = unchecked(ctx.R1 + ctx.R5);
            ctx.R0 = Word(ctx.R13 + 28, 587211520);
            ctx.R2 = unchecked(ctx.R0 + ctx.R1);
            ctx.R3 = 0;
            ctx.R4 = ctx.R13;
            // Only the low halfwords of the stored bounds are written, so A's offsets 0 and 4
            // receive the sign-extended min and max truncated back to 16 bits.
            ctx.R4 = Halfword(ctx.R4 + 8, 1181566573);
            Write16(ctx.R2, (ushort)ctx.R4);
            ctx.R5 = ctx.R13;
            ctx.R5 = Halfword(ctx.R5 + 16, 1179666000);
            Write16(ctx.R2 + 4, (ushort)ctx.R5);
            ctx.R0 = ctx.R10;
            // A's offset 2 gets its own start value back, and offset 6 takes B's end, so A now
            // covers the full stamped rectangle.
            Write16(ctx.R2 + 2, (ushort)ctx.R0);
            ctx.R4 = ctx.R8;
            Write16(ctx.R2 + 6, (ushort)ctx.R4);
            ctx.R5 = Word(ctx.R13 + 20, 406853696);
            ctx.R0 = ctx.R5 * 32;
            uint oldR0 = ctx.R0;
            uint oldR1 = ctx.R1;
            uint newR0 = oldR0 + oldR1;
            ctx.C = newR0 < oldR0;
            ctx.V = ((int)((oldR0 ^ newR0) & (oldR1 ^ newR0)) < 0);
            ctx.R0 = newR0;
            uint newR1 = 1;
            ctx.N = unchecked((int)newR1) < 0;
            ctx.Z = newR1 == 0;
            ctx.R1 = newR1;
            // Byte 18 is set to 1 in both records, byte 17 to 1 and byte 11 to 0 in record B only.
            Write8(ctx.R0 + 18, (byte)ctx.R1);
            Write8(ctx.R2 + 18, (byte)ctx.R1);
            Write8(ctx.R0 + 11, (byte)ctx.R3);
            Write8(ctx.R0 + 17, (byte)ctx.R1);
            ctx.R13 += 32;
            oldSP = ctx.R13;
            stackRefs = oldSP;
            // Pops the three words pushed for R8-R10 and restores them through R3-R5, undoing the
            // earlier copy-and-push.
            ctx.R3 = Read32(stackRefs, 1184974497);
            ctx.R4 = Read32(stackRefs + 4, 1184974497);
            ctx.R5 = Read32(stackRefs + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackRefs, 3);
            ctx.R13 = oldSP + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            oldSP = ctx.R13;
            stackRefs = oldSP;
            ctx.R4 = Read32(stackRefs, 1191200512);
            ctx.R5 = Read32(stackRefs + 4, 1191200512);
            ctx.R6 = Read32(stackRefs + 8, 1191200512);
            ctx.R7 = Read32(stackRefs + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackRefs, 4);
            ctx.R13 = oldSP + 16;
            oldSP = ctx.R13;
            stackRefs = oldSP;
            // The saved link register is popped into R0 and used as the branch target, as a pop
            // into PC would.
            ctx.R0 = Read32(stackRefs, 4294770684);
            ctx.R13 = oldSP + 4;
            uint newLR = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(newLR, (newLR & 1) != 0);
            // A target that equals the entry link register needs no further action; any other
            // target goes to IndirectJump, unless it lies in the 254 bytes from 134530110, which
            // throws a JumpError naming this function.
            if ((newLR & (0xFFFFFFFF - 1)) != unknownFlagPre) {
                if ((newLR & (0xFFFFFFFF - 1)) - 134530110 < 254) { throw Recomp.JumpError("MergeRoomsVertically", 134530358, newLR); }
                Recomp.IndirectJump(ctx, newLR);
            }
            return;
        }
    }
}
