/*
 * Picks, at most once per call, one record from a grid of 32-byte records and passes it to
 * GenerateMaze, subject to a random roll and a flag check. It first rolls DungeonRandInt(100)
 * against the fourth argument and requires a negative signed halfword in a structure reached
 * through a fixed pointer. A first pass over R10 rows of R9 records, with rows 480 bytes apart,
 * counts the records that pass a series of byte tests and whose two halfword differences are both
 * odd. A 256-byte stack array holding a single marker byte is then shuffled with 64 random swaps
 * bounded by that count. A second pass repeats the same tests and calls GenerateMaze on the
 * qualifying record whose ordinal lands on the marker. Guest registers live in ctx, memory goes
 * through AGBModern.Memory, cycle costs are added to the scheduler, and pending events are handled
 * at loop heads.
 */
using System;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs arrive in ctx registers: R0 is the grid base, R1 the row count, R2 the number of
        /// records scanned per row, and R3 the threshold compared against a roll of
        /// DungeonRandInt(100). Registers R4 to R10 are restored before leaving. Control then
        /// returns either by a plain C# return or through IndirectJump, depending on the popped
        /// return address.
        /// </summary>
        public static void GenerateMazeRoom(LibRecomp.RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
            // popped target against it to decide whether an ordinary return is enough.
            uint r14_start = ctx.R14 & 0xFFFFFFFEu;
            // Each block adds its ROMFetch cost to Scheduler.Cycles. Once the counter reaches
            // NextEvent, HandleEvents runs before the block continues, so timed events are
            // serviced at the same points on every path through the method.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 4, 4, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and R14 into the five words just below the incoming stack pointer,
            // with the highest register at the highest address. _b75 keeps the pre-push pointer so
            // the refund below can be measured from the lowest slot written.
            uint _b75 = ctx.R13;
            AGBModern.Memory.Write32(ctx.R13 - 20, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 - 16, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 - 12, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 - 8, ctx.R7);
            AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R14);
            // Subtracts the SequentialSaving amount computed for five consecutive words starting
            // at the lowest stored slot, after charging the stores through the fetch cost above.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_b75 - 20u, 5);
            ctx.R13 = ctx.R13 - 20;
            // R8 to R10 are copied through R5 to R7 and pushed as a second group of three words
            // below the first. The epilogue must therefore pop this group first and copy it back
            // into R8 to R10 before popping R4 to R7.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _b76 = ctx.R13;
            AGBModern.Memory.Write32(ctx.R13 - 12, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 - 8, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_b76 - 12u, 3);
            ctx.R13 = ctx.R13 - 12;
            // Reserves a 260-byte frame. Bytes 0 to 255 form the shuffle array and the word at
            // offset 256 holds the incoming R0 grid base, because R0 is reused for every call's
            // argument and result. With entry stack pointer S, the frame begins at S - 292.
            ctx.R13 = ctx.R13 - 260;
            AGBModern.Memory.Write32(ctx.R13 + 256, ctx.R0);
            // From here on, R10 holds the row count, R9 the records per row and R4 the chance
            // threshold. These registers keep their values across the DungeonRandInt and
            // GenerateMaze calls.
            ctx.R10 = ctx.R1;
            ctx.R9 = ctx.R2;
            ctx.R4 = ctx.R3;
            // R5 becomes the word stored at the fixed location placed in R0. The halfword test
            // further down reads relative to this pointer.
            ctx.R0 = 33797144;
            ctx.R5 = Word(ctx.R0, 0xD100D100u);
            // A threshold of zero skips all work and goes straight to the epilogue, without
            // drawing a random number.
            uint _t = ctx.R4;
            uint _v = 0;
            uint _r = _t - _v;
            // N, Z, C and V are set as a compare of R4 with 0 would set them. Only Z decides the
            // branch that follows.
            ctx.N = (int)(_r) < 0;
            ctx.Z = _r == 0;
            ctx.C = _t >= _v;
            ctx.V = ((int)(((_t ^ _v) & (_t ^ _r))) < 0);
            if (!ctx.Z)
            {
                // Taken and not-taken branches add different ROMFetch costs. The taken path
                // charges two fetch entries before jumping to the exit.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080CED58;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Passes 100 in R0 to DungeonRandInt. The N and Z flags set here are overwritten by
            // the next compare before anything reads them.
            uint _t1 = 100;
            ctx.N = (int)(_t1) < 0;
            ctx.Z = _t1 == 0;
            ctx.R0 = _t1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set before each call so the callee sees a return address. If the call leaves
            // the runtime unwinding, TryResumeAt is asked to continue at one less than that value;
            // when it cannot, this method returns immediately without touching further state.
            ctx.R14 = 134541557;
            Funcs.DungeonRandInt(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134541556)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Continues only when the threshold in R4 is strictly greater than the roll as signed
            // integers. For example, a threshold of 30 continues on rolls 0 to 29 and exits on 30
            // or above, with nothing generated.
            uint _t2 = ctx.R4;
            uint _v1 = ctx.R0;
            uint _r1 = _t2 - _v1;
            ctx.N = (int)(_r1) < 0;
            ctx.Z = _r1 == 0;
            ctx.C = _t2 >= _v1;
            ctx.V = ((int)(((_t2 ^ _v1) & (_t2 ^ _r1))) < 0);
            if ((!ctx.Z && ctx.N == ctx.V))
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080CED58;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            // Reads the signed halfword 14870 bytes past the pointer in R5. Work continues only
            // when this value is negative, so zero or any positive value ends the method here.
            ctx.R1 = 14870;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R3 = 0;
            // SignedHalfword sign-extends, so a stored halfword with its top bit set reads as a
            // negative word and satisfies the N != V test below.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0xDB00DB00u);
            uint _t3 = ctx.R0;
            uint _v2 = 0;
            uint _r2 = _t3 - _v2;
            ctx.N = (int)(_r2) < 0;
            ctx.Z = _r2 == 0;
            ctx.C = _t3 >= _v2;
            ctx.V = ((int)(((_t3 ^ _v2) & (_t3 ^ _r2))) < 0);
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080CED58;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // First pass. R5 counts qualifying records and R6 is the row index. If R10 is zero or
            // negative the loop is skipped, the count stays zero, and the method exits after the
            // count check.
            ctx.R5 = 0;
            ctx.R6 = 0;
            uint _t4 = ctx.R6;
            uint _v3 = ctx.R10;
            uint _r3 = _t4 - _v3;
            ctx.N = (int)(_r3) < 0;
            // Only N and V are computed because the signed greater-or-equal test reads just those
            // two. The same pattern recurs in every loop guard below.
            ctx.V = ((int)(((_t4 ^ _v3) & (_t4 ^ _r3))) < 0);
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // R7 holds the next row index so R6 can serve as scratch inside the row scan.
                    // R4 counts down the records left in the row, starting from R9.
                    ctx.R7 = ctx.R6 + 1;
                    ctx.R4 = ctx.R9;
                    uint _t5 = ctx.R4;
                    uint _v4 = 0;
                    uint _r4 = _t5 - _v4;
                    ctx.N = (int)(_r4) < 0;
                    ctx.Z = _r4 == 0;
                    ctx.V = ((int)(((_t5 ^ _v4) & (_t5 ^ _r4))) < 0);
                    // Z set or N != V is the signed less-or-equal test. If R9 is zero or negative,
                    // R4 cannot act as a countdown, so the row's records are skipped.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Computes the row offset as R6 * 480 using ((R6 << 4) - R6) << 5, that is
                        // R6 * 15 * 32. For row 2 this gives (32 - 2) << 5 = 960.
                        ctx.R0 = (ctx.R6 << 4);
                        ctx.R0 = ctx.R0 - ctx.R6;
                        ctx.R0 = (ctx.R0 << 5);
                        // Overwrites R6 with the grid base reloaded from frame offset 256; this is
                        // why the row index was saved in R7 first. R2 then points at the row's
                        // first record.
                        ctx.R6 = Word(ctx.R13 + 256, 0x7A107A10u);
                        ctx.R2 = ctx.R0 + ctx.R6;

// Tests one 32-byte record at R2. It qualifies only if the bytes at offsets 8, 17, 12, 15, 14 and
// 9 are zero and the bytes at 11 and 10 are nonzero. The first failing test skips to the advance
// step, so later fields of that record are never read.
L_080CE3DE:
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Memory.Read8(ctx.R2 + 8, 0xD126D126u);
                        uint _t6 = ctx.R0;
                        ctx.Z = _t6 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 17, 0xD123D123u);
                            uint _t7 = ctx.R0;
                            ctx.Z = _t7 == 0;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2 + 11, 0xD020D020u);
                                uint _t8 = ctx.R0;
                                ctx.Z = _t8 == 0;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 10, 0xD01DD01Du);
                                    uint _t9 = ctx.R0;
                                    ctx.Z = _t9 == 0;
                                    if (ctx.Z)
                                    {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Memory.Read8(ctx.R2 + 12, 0xD11AD11Au);
                                        uint _t10 = ctx.R0;
                                        ctx.Z = _t10 == 0;
                                        if (!ctx.Z)
                                        {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2 + 15, 0xD117D117u);
                                            uint _t11 = ctx.R0;
                                            ctx.Z = _t11 == 0;
                                            if (!ctx.Z)
                                            {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                ctx.R0 = Memory.Read8(ctx.R2 + 14, 0xD114D114u);
                                                uint _t12 = ctx.R0;
                                                ctx.Z = _t12 == 0;
                                                if (!ctx.Z)
                                                {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                    ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xD111D111u);
                                                    uint _t13 = ctx.R0;
                                                    ctx.Z = _t13 == 0;
                                                    if (!ctx.Z)
                                                    {
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        // Both differences must be odd. The signed halfword
                                                        // at 4 minus the one at 0, masked with 1, must be
                                                        // nonzero, and so must 6 minus 2. For example, 3 and
                                                        // 8 differ by 5 and pass, while 2 and 8 differ by 6
                                                        // and fail. A negative difference behaves the same,
                                                        // since the low bit of a two's-complement difference
                                                        // depends only on the low bits of the operands.
                                                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                                        ctx.R1 = 4;
                                                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x5ED15ED1u);
                                                        ctx.R3 = 0;
                                                        ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0x23012301u);
                                                        ctx.R0 = ctx.R0 - ctx.R1;
                                                        ctx.R3 = 1;
                                                        ctx.R0 = ctx.R0 & ctx.R3;
                                                        uint _t14 = ctx.R0;
                                                        ctx.Z = _t14 == 0;
                                                        if (ctx.Z)
                                                        {
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                                            ctx.R6 = 6;
                                                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R6, 0x5F915F91u);
                                                            ctx.R6 = 2;
                                                            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R6, 0x40184018u);
                                                            ctx.R0 = ctx.R0 - ctx.R1;
                                                            ctx.R0 = ctx.R0 & ctx.R3;
                                                            uint _t15 = ctx.R0;
                                                            ctx.Z = _t15 == 0;
                                                            if (ctx.Z)
                                                            {
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                // Only a record that passes every test raises the
                                                                // count in R5.
                                                                ctx.R5 = ctx.R5 + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Steps R2 to the next 32-byte record and loops until the countdown
                        // reaches zero. R4 starts positive here, so it reaches zero exactly after
                        // R9 records.
                        ctx.R2 = ctx.R2 + 32;
                        ctx.R4 = ctx.R4 - 1;
                        uint _t16 = ctx.R4;
                        ctx.Z = _t16 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_080CE3DE;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Restores the row index from R7 and repeats the row scan while it is below
                    // R10 as a signed comparison.
                    ctx.R6 = ctx.R7;
                    uint _t17 = ctx.R6;
                    uint _v5 = ctx.R10;
                    uint _r5 = _t17 - _v5;
                    ctx.N = (int)(_r5) < 0;
                    ctx.V = ((int)(((_t17 ^ _v5) & (_t17 ^ _r5))) < 0);
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // If no record qualified, the count is zero and the method exits without building the
            // array or calling GenerateMaze.
            uint _t18 = ctx.R5;
            uint _v6 = 0;
            uint _r6 = _t18 - _v6;
            ctx.N = (int)(_r6) < 0;
            ctx.Z = _r6 == 0;
            ctx.C = _t18 >= _v6;
            ctx.V = ((int)(((_t18 ^ _v6) & (_t18 ^ _r6))) < 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Clears the 256-byte frame array one byte at a time, from offset 255 down to
                // offset 0, starting at the stack pointer plus 255.
                ctx.R1 = 0;
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 255;

L_080CE4CA:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Write8 stores the low byte of R1, which stays zero for the whole loop.
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = ctx.R0 - 1;
                uint _t19 = ctx.R0;
                uint _v7 = ctx.R13;
                uint _r7 = _t19 - _v7;
                ctx.N = (int)(_r7) < 0;
                ctx.V = ((int)(((_t19 ^ _v7) & (_t19 ^ _r7))) < 0);
                // N == V after subtracting the stack pointer means R0 is still at or above it as a
                // signed comparison. Offset 0 is therefore also cleared before the loop falls
                // through.
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080CE4CA;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Sets slot 0 as the only nonzero byte. The shuffle moves this marker, and its
                // final slot decides which qualifying record is used. R8 starts at 63, so the swap
                // loop runs 64 times.
                ctx.R1 = ctx.R13;
                ctx.R0 = 1;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R7 = 63;
                ctx.R8 = ctx.R7;

L_080CE4E4:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Each iteration draws two indices from DungeonRandInt, both with the qualifying
                // count in R5 as the argument. The first result is parked in R4 because the second
                // call overwrites R0.
                uint _t20 = ctx.R5;
                uint _v8 = 0;
                uint _r8 = _t20 + _v8;
                ctx.N = (int)(_r8) < 0;
                ctx.Z = _r8 == 0;
                ctx.C = _r8 < _t20;
                ctx.V = ((int)(((_t20 ^ _r8) & (_v8 ^ _r8))) < 0);
                ctx.R0 = _r8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134541735;
                Funcs.DungeonRandInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134541734)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                uint _t21 = ctx.R5;
                uint _v9 = 0;
                uint _r9 = _t21 + _v9;
                ctx.N = (int)(_r9) < 0;
                ctx.Z = _r9 == 0;
                ctx.C = _r9 < _t21;
                ctx.V = ((int)(((_t21 ^ _r9) & (_v9 ^ _r9))) < 0);
                ctx.R0 = _r9;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134541743;
                Funcs.DungeonRandInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134541742)) { return; }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 0, 2, 2, 2);
                // Swaps the bytes at the stack pointer plus each index. Both bytes are read before
                // either is written, so drawing the same index twice leaves the array unchanged.
                ctx.R1 = ctx.R13;
                ctx.R2 = ctx.R1 + ctx.R4;
                ctx.R3 = Memory.Read8(ctx.R2, 0x78087808u);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R1, 0x700B700Bu);
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R3);
                // Builds -1 in R3 as 0 - 1 and adds it to R8. The loop repeats while R8 is zero or
                // positive, so it ends when R8 reaches -1 after the 64th swap.
                ctx.R3 = 1;
                ctx.R3 = 0 - ctx.R3;
                ctx.R8 = ctx.R8 + ctx.R3;
                ctx.R4 = ctx.R8;
                uint _t22 = ctx.R4;
                uint _v10 = 0;
                uint _r10 = _t22 - _v10;
                ctx.N = (int)(_r10) < 0;
                ctx.V = ((int)(((_t22 ^ _v10) & (_t22 ^ _r10))) < 0);
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080CE4E4;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Second pass. R6 is again the row index, and R8 now counts the qualifying records
                // seen so far, serving as the index into the shuffled array. If R10 is not
                // positive the method exits without calling GenerateMaze.
                ctx.R6 = 0;
                ctx.R8 = ctx.R6;
                uint _t23 = ctx.R6;
                uint _v11 = ctx.R10;
                uint _r11 = _t23 - _v11;
                ctx.N = (int)(_r11) < 0;
                ctx.Z = _r11 == 0;
                ctx.C = _t23 >= _v11;
                ctx.V = ((int)(((_t23 ^ _v11) & (_t23 ^ _r11))) < 0);
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // R12 marks the start of the current row. It begins at the grid base kept in
                    // the frame and advances by 480 bytes per row.
                    ctx.R7 = Word(ctx.R13 + 256, 0x24002400u);
                    ctx.R12 = ctx.R7;

L_080CE688:
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // R4 counts records up from zero toward R9. R2 and R5 both walk the row: R2
                    // for the field tests and R5 as the pointer handed to GenerateMaze.
                    ctx.R4 = 0;
                    uint _t24 = ctx.R4;
                    uint _v12 = ctx.R9;
                    uint _r12 = _t24 - _v12;
                    ctx.N = (int)(_r12) < 0;
                    ctx.V = ((int)(((_t24 ^ _v12) & (_t24 ^ _r12))) < 0);
                    // If R9 is zero or negative, no record in the row is visited and the pass
                    // moves on to the next row.
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = ctx.R12;
                        ctx.R5 = ctx.R12;

// Repeats the first pass's tests in the same order, so the records reached here are exactly those
// counted before, in the same sequence. Changing the tests in one pass but not the other would
// break the match between the count and the array slots.
L_080CE69C:
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Memory.Read8(ctx.R2 + 8, 0xD135D135u);
                        uint _t25 = ctx.R0;
                        ctx.Z = _t25 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 17, 0xD132D132u);
                            uint _t26 = ctx.R0;
                            ctx.Z = _t26 == 0;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2 + 11, 0xD02FD02Fu);
                                uint _t27 = ctx.R0;
                                ctx.Z = _t27 == 0;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 10, 0xD02CD02Cu);
                                    uint _t28 = ctx.R0;
                                    ctx.Z = _t28 == 0;
                                    if (ctx.Z)
                                    {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Memory.Read8(ctx.R2 + 12, 0xD129D129u);
                                        uint _t29 = ctx.R0;
                                        ctx.Z = _t29 == 0;
                                        if (!ctx.Z)
                                        {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2 + 15, 0xD126D126u);
                                            uint _t30 = ctx.R0;
                                            ctx.Z = _t30 == 0;
                                            if (!ctx.Z)
                                            {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                ctx.R0 = Memory.Read8(ctx.R2 + 14, 0xD123D123u);
                                                uint _t31 = ctx.R0;
                                                ctx.Z = _t31 == 0;
                                                if (!ctx.Z)
                                                {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                    ctx.R0 = Memory.Read8(ctx.R2 + 9, 0xD120D120u);
                                                    uint _t32 = ctx.R0;
                                                    ctx.Z = _t32 == 0;
                                                    if (!ctx.Z)
                                                    {
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                                        ctx.R1 = 4;
                                                        ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x5ED15ED1u);
                                                        ctx.R3 = 0;
                                                        ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0x23012301u);
                                                        ctx.R0 = ctx.R0 - ctx.R1;
                                                        ctx.R3 = 1;
                                                        ctx.R0 = ctx.R0 & ctx.R3;
                                                        uint _t33 = ctx.R0;
                                                        ctx.Z = _t33 == 0;
                                                        if (ctx.Z)
                                                        {
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                                            ctx.R7 = 6;
                                                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R7, 0x5FD15FD1u);
                                                            ctx.R7 = 2;
                                                            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R7, 0x40184018u);
                                                            ctx.R0 = ctx.R0 - ctx.R1;
                                                            ctx.R0 = ctx.R0 & ctx.R3;
                                                            uint _t34 = ctx.R0;
                                                            ctx.Z = _t34 == 0;
                                                            if (ctx.Z)
                                                            {
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else
                                                            {
                                                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                                // Reads the shuffled byte at this record's ordinal.
                                                                // For example, if the marker ended in slot 2, the
                                                                // third qualifying record in scan order is the one
                                                                // chosen.
                                                                ctx.R0 = ctx.R13;
                                                                ctx.R0 = ctx.R0 + ctx.R8;
                                                                ctx.R0 = Memory.Read8(ctx.R0, 0xD008D008u);
                                                                uint _t35 = ctx.R0;
                                                                ctx.Z = _t35 == 0;
                                                                if (ctx.Z)
                                                                {
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                                else
                                                                {
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                    // Calls GenerateMaze with R0 set to this record's
                                                                    // address and R1 set to 0, then jumps straight to
                                                                    // the epilogue. At most one record is passed on per
                                                                    // call.
                                                                    uint _t36 = ctx.R5;
                                                                    uint _v13 = 0;
                                                                    uint _r13 = _t36 + _v13;
                                                                    ctx.C = _r13 < _t36;
                                                                    ctx.V = ((int)(((_t36 ^ _r13) & (_v13 ^ _r13))) < 0);
                                                                    ctx.R0 = _r13;
                                                                    uint _t37 = 0;
                                                                    ctx.N = (int)(_t37) < 0;
                                                                    ctx.Z = _t37 == 0;
                                                                    ctx.R1 = _t37;
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 134541891;
                                                                    Funcs.GenerateMaze(ctx);
                                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134541890)) { return; }
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    goto L_080CED58;
                                                                }
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                // The record qualified but its slot holds zero, so
                                                                // the ordinal moves on to the next slot.
                                                                ctx.R0 = 1;
                                                                ctx.R8 = ctx.R8 + ctx.R0;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Advances both record pointers by 32 bytes and the record counter by 1,
                        // and repeats while the counter is below R9 as a signed comparison.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 32;
                        ctx.R5 = ctx.R5 + 32;
                        ctx.R4 = ctx.R4 + 1;
                        uint _t38 = ctx.R4;
                        uint _v14 = ctx.R9;
                        uint _r14 = _t38 - _v14;
                        ctx.N = (int)(_r14) < 0;
                        ctx.V = ((int)(((_t38 ^ _v14) & (_t38 ^ _r14))) < 0);
                        if (ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_080CE69C;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Moves R12 to the next row by 240 << 1 = 480 bytes and repeats for each row
                    // below R10. If no qualifying record's ordinal meets the marker, both loops
                    // finish and the method exits without calling GenerateMaze.
                    ctx.R1 = 240;
                    ctx.R1 = (ctx.R1 << 1);
                    ctx.R12 = ctx.R12 + ctx.R1;
                    ctx.R6 = ctx.R6 + 1;
                    uint _t39 = ctx.R6;
                    uint _v15 = ctx.R10;
                    uint _r15 = _t39 - _v15;
                    ctx.N = (int)(_r15) < 0;
                    ctx.Z = _r15 == 0;
                    ctx.C = _t39 >= _v15;
                    ctx.V = ((int)(((_t39 ^ _v15) & (_t39 ^ _r15))) < 0);
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080CE688;
                    }
                }
            }
        // Common exit for every path, including the early ones that never touched the array. It
        // undoes the prologue in reverse order.
        L_080CED58:
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Adding 260 points R13 at the saved high-register group. Each pop group is followed
            // by a SequentialSaving refund and an R13 increase equal to the group's size.
            ctx.R13 = ctx.R13 + 260;
            uint _b77 = ctx.R13;
            ctx.R3 = Memory.Read32(_b77 + 0, 0x46A146A1u);
            ctx.R4 = Memory.Read32(_b77 + 4, 0x46A146A1u);
            ctx.R5 = Memory.Read32(_b77 + 8, 0x46A146A1u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_b77 + 0, 3);
            ctx.R13 = ctx.R13 + 12;
            // The three words popped into R3 to R5 are the caller's R8 to R10, moved back into
            // their own registers before R4 to R7 are popped.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _b78 = ctx.R13;
            ctx.R4 = Memory.Read32(_b78 + 0, 0x47004700u);
            ctx.R5 = Memory.Read32(_b78 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(_b78 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(_b78 + 12, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_b78 + 0, 4);
            ctx.R13 = ctx.R13 + 16;
            // The last word popped is the R14 saved at entry. It is loaded into R0 and used as the
            // jump target, so R0 holds that address on exit.
            uint _b79 = ctx.R13;
            ctx.R0 = Memory.Read32(_b79 + 0, 0x00000000u);
            ctx.R13 = ctx.R13 + 4;
            uint newTarget = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(newTarget, (newTarget & 1) != 0);
            // When the target matches the entry return address, ignoring bit 0, nothing else is
            // done and the C# call simply returns to its caller.
            if ((newTarget & 0xFFFFFFFEu) != r14_start)
            {
                // A target whose address, with bit 0 cleared, lies in the 420 bytes starting at
                // 134541522 raises JumpError instead of being followed.
                if ((((newTarget) & 0xFFFFFFFEu) - 134541522) < 420)
                {
                    throw LibRecomp.Recomp.JumpError("GenerateMazeRoom", 134541940, newTarget);
                }
                // Any other target is dispatched through IndirectJump with bit 0 intact, and this
                // method returns as soon as that call ends.
                LibRecomp.Recomp.IndirectJump(ctx, newTarget);
                return;
            }
        }
    }
}
