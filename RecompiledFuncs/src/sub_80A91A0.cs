/*
 * Two routines work on a shared register context (R0–R14 and the N/Z/C/V flags) and on emulated
 * memory. Each charges instruction-fetch cycles to the global Cycles counter and calls
 * HandleEvents once Cycles reaches the scheduler's NextEvent: at entry, and also on every pass of
 * the search loop. Both index 496-byte records that start at a base pointer read from one fixed
 * address, and a halfword of -1 at offset 2 marks a record as unused. sub_80A91A0 builds two point
 * pairs from two records, runs two direction calls on them and writes direction bytes back into
 * both records. GetLivesCollision_80A92A0 scans records for a mask and bound match and returns its
 * index or -1.
 */
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

#pragma warning disable CS0162 // Unreachable code detected
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#warning Project might be too large for Rider to compile, consider using Omit lists!
[SkipLocalsInit]
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes two record indices in the low halfwords of R0 and R1. It returns 1 in R0 after
        /// updating both records. It returns 0 when the indices are equal, when either record is
        /// unused, or when either direction call yields -1. R8–R10 serve as scratch and are
        /// restored in the epilogue. The frame holds 20 bytes of low registers, 12 bytes of high
        /// registers and 16 bytes of locals.
        /// </summary>
        public static void sub_80A91A0(RecompContext ctx) 
        {
            // Entry return address with the low bit cleared; the epilogue compares the popped
            // address against it to choose between a plain return and an indirect jump.
            uint ra = ctx.R14 & ~1u;

            Cycles += ROMFetch(8, 2, 2, 0, 0)
            ;
            if (Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            uint pushAddr = ctx.R13 - 20;
            // R4–R7 and R14 are stored at ascending addresses below SP, so the epilogue can reload
            // R4–R7 from this block and then take the return address from its fifth word.
            Write32(pushAddr + 0, ctx.R4); Write32(pushAddr + 4, ctx.R5); Write32(pushAddr + 8, ctx.R6); Write32(pushAddr + 12, ctx.R7); Write32(pushAddr + 16, ctx.R14);
            // Charged cycles drop by an amount SequentialSaving computes from the block start and
            // its five-word length; the same pattern follows every multi-word save and restore
            // below.
            Cycles -= SequentialSaving(pushAddr, 5)
            ;
            ctx.R13 -= 20;
            // R8–R10 are copied into R5–R7, whose old values are already saved, and pushed as a
            // second three-word block; the epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highPushAddr = ctx.R13 - 12;
            Write32(highPushAddr + 0, ctx.R5); Write32(highPushAddr + 4, ctx.R6); Write32(highPushAddr + 8, ctx.R7);
            Cycles -= SequentialSaving(highPushAddr, 3)
            ;
            ctx.R13 -= 12;
            // Reserves 16 bytes of locals at SP for the two point pairs passed to both direction
            // calls.
            ctx.R13 -= 16;
            // A left shift followed by an arithmetic right shift of 16 sign-extends the low
            // halfword, so 0x0000FFFF becomes -1 and 0x00010002 becomes 2; R2 and R4 end up
            // holding the two indices.
            ctx.R0 = (uint)(ctx.R0 << 16);
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = (uint)(ctx.R1 << 16);
            ctx.R4 = (uint)((int)ctx.R1 >> 16);
            {
                // Only Z from this compare is used: equal indices skip all work and fall to the
                // return-0 tail.
                uint lhs = ctx.R2;
                uint rhs = ctx.R4;
                uint diff = lhs - rhs;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }

            // Set only at the end of the deepest branch; every early exit leaves it false, so the
            // shared tail loads 0 into R0.
            bool returnsOne = false;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0)
                ;
            }
            else
            {
                Cycles += 3 + ROMFetch(13, 1, 3, 0, 3)
                ;
                // The word at this fixed address is the base of the record array. Each index is
                // scaled by ((i<<5)-i)<<4 = i*496, so index 2 yields base+992. R7 ends up pointing
                // at the first record and R8 at the second.
                ctx.R1 = 50338692u;
                ctx.R0 = (uint)(ctx.R2 << 5);
                ctx.R0 = ctx.R0 - ctx.R2;
                ctx.R0 = (uint)(ctx.R0 << 4);
                ctx.R1 = Word(ctx.R1, 23069024u);
                ctx.R7 = (uint)(ctx.R1 + ctx.R0);
                ctx.R0 = (uint)(ctx.R4 << 5);
                ctx.R0 = ctx.R0 - ctx.R4;
                ctx.R0 = (uint)(ctx.R0 << 4);
                ctx.R1 = (uint)(ctx.R1 + ctx.R0);
                ctx.R8 = ctx.R1;
                ctx.R1 = 2u;
                // A halfword of -1 at offset 2 marks a record unused. R10 keeps 0xFFFFFFFF (0 - 1)
                // for this test and for the later -1 checks on the direction results.
                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 1112687186u);
                ctx.R2 = 1u;
                ctx.R2 = 0u - ctx.R2;
                ctx.R10 = ctx.R2;
                {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R10;
                    uint diff = lhs - rhs;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }

                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                    ;
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1)
                    ;
                    // Same unused-record test for the second record, at R8.
                    ctx.R3 = ctx.R8;
                    ctx.R1 = 2u;
                    ctx.R0 = SignedHalfword(ctx.R3 + ctx.R1, 3495153747u);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R10;
                        uint diff = lhs - rhs;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }

                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0)
                        ;
                    }
                    else
                    {
                        Cycles += 8 + ROMFetch(15, 4, 9, 3, 5)
                        ;
                        // 162<<1 = 324. The local at SP+0 gets the sum of the first record's words
                        // at 324 and 20. SP+4 gets the sum of its words at 328 (164<<1) and 24.
                        ctx.R3 = 162u;
                        ctx.R3 = (uint)(ctx.R3 << 1);
                        ctx.R0 = (uint)(ctx.R7 + ctx.R3);
                        ctx.R0 = Word(ctx.R0, 406853696u);
                        ctx.R1 = Word(ctx.R7 + 20u, 2415955968u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        Write32(ctx.R13, ctx.R0);
                        ctx.R2 = 164u;
                        ctx.R2 = (uint)(ctx.R2 << 1);
                        ctx.R0 = (uint)(ctx.R7 + ctx.R2);
                        ctx.R0 = Word(ctx.R0, 406853696u);
                        ctx.R1 = Word(ctx.R7 + 24u, 2416021505u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        Write32(ctx.R13 + 4, ctx.R0);
                        // R3 still holds 324 here, so this reads the second record's word at 324.
                        // SP+8 and SP+12 receive the same two sums for the second record, and R4
                        // is left pointing at that pair.
                        ctx.R3 = (uint)(ctx.R3 + ctx.R8);
                        ctx.R0 = Word(ctx.R3, 1767467353u);
                        ctx.R3 = ctx.R8;
                        ctx.R1 = Word(ctx.R3 + 20u, 2416087042u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        Write32(ctx.R13 + 8, ctx.R0);
                        ctx.R2 = (uint)(ctx.R2 + ctx.R8);
                        ctx.R0 = Word(ctx.R2, 406853696u);
                        ctx.R1 = Word(ctx.R3 + 24u, 2885856258u);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R4 = (uint)(ctx.R13 + 8);
                        Write32(ctx.R4 + 4, ctx.R0);
                        // Arguments for both calls are R0 = SP (first pair), R1 = first record +
                        // 12, R2 = SP+8 (second pair) and R3 = second record + 12. R4–R6 keep
                        // these values so the second call can rebuild them after the first
                        // overwrites R0–R3.
                        ctx.R5 = ctx.R7;
                        ctx.R5 = ctx.R5 + 12;
                        ctx.R6 = ctx.R8;
                        ctx.R6 = ctx.R6 + 12;
                        ctx.R0 = ctx.R13;
                        ctx.R1 = ctx.R5;
                        ctx.R2 = ctx.R4;
                        {
                            // Adding zero moves R6 into R3 while setting N, Z, C and V from it, as
                            // a flag-setting move would.
                            uint lhs = ctx.R6;
                            uint rhs = 0;
                            uint sum = lhs + rhs;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < lhs;
                            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                            ctx.R3 = sum;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0)
                        ;
                        // R14 gets the continue address with its low bit set. After the call, if
                        // unwinding is in progress, this method returns at once, skipping its
                        // epilogue, unless TryResumeAt accepts that same address with the low bit
                        // cleared.
                        ctx.R14 = 134910511u;
                        Funcs.SizedDeltaDirection8(ctx);
                        if (IsUnwinding && !TryResumeAt(134910510u)) return;
                        Cycles += ROMFetch(9, 0, 0, 0, 0)
                        ;
                        // The callee's result is taken as a signed byte, so 0xFF gives -1. R9
                        // keeps it because the next call overwrites R0.
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        ctx.R0 = (uint)((int)ctx.R0 >> 24);
                        ctx.R9 = ctx.R0;
                        ctx.R0 = ctx.R13;
                        ctx.R1 = ctx.R5;
                        ctx.R2 = ctx.R4;
                        {
                            uint lhs = ctx.R6;
                            uint rhs = 0;
                            uint sum = lhs + rhs;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < lhs;
                            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                            ctx.R3 = sum;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0)
                        ;
                        ctx.R14 = 134910529u;
                        // Called with the same four arguments, rebuilt from SP and R4–R6.
                        Funcs.SizedDeltaDirection4(ctx);
                        if (IsUnwinding && !TryResumeAt(134910528u)) return;
                        Cycles += ROMFetch(4, 0, 0, 0, 0)
                        ;
                        // The second result, sign-extended from its low byte, stays in R1 for the
                        // store choices below.
                        ctx.R0 = (uint)(ctx.R0 << 24);
                        ctx.R1 = (uint)((int)ctx.R0 >> 24);
                        {
                            // Either direction result equal to -1 ends the method with 0, and
                            // neither record is written.
                            uint lhs = ctx.R9;
                            uint rhs = ctx.R10;
                            uint diff = lhs - rhs;
                            ctx.Z = diff == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        }

                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0)
                            ;
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0)
                            ;
                            {
                                uint lhs = ctx.R1;
                                uint rhs = ctx.R10;
                                uint diff = lhs - rhs;
                                ctx.Z = diff == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            }

                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0)
                                ;
                            }
                            else
                            {
                                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1)
                                ;
                                ctx.R2 = 2u;
                                // The first record's halfword at offset 2 picks which result it
                                // keeps. A signed value above 36 (!Z && N==V) stores the
                                // SizedDeltaDirection4 result from R1. A value of 36 or less
                                // stores the SizedDeltaDirection8 result from R9. Either one lands
                                // as a byte at offset 322 (161<<1); for example, 40 stores R1 and
                                // 36 stores R9.
                                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R2, 3691502599u);
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = 36u;
                                    uint diff = lhs - rhs;
                                    ctx.N = (int)diff < 0;
                                    ctx.Z = diff == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                }

                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                                    ;
                                    Cycles += ROMFetch(3, 1, 0, 0, 0)
                                    ;
                                    ctx.R3 = 161u;
                                    ctx.R3 = (uint)(ctx.R3 << 1);
                                    ctx.R0 = (uint)(ctx.R7 + ctx.R3);
                                    Write8(ctx.R0, (byte)ctx.R1);
                                }
                                else
                                {
                                    Cycles += ROMFetch(4, 1, 1, 0, 0)
                                    ;
                                    ctx.R3 = 161u;
                                    ctx.R3 = (uint)(ctx.R3 << 1);
                                    ctx.R0 = (uint)(ctx.R7 + ctx.R3);
                                    ctx.R2 = ctx.R9;
                                    Write8(ctx.R0, (byte)ctx.R2);
                                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                                    ;
                                }
                                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1)
                                ;
                                ctx.R2 = ctx.R8;
                                ctx.R3 = 2u;
                                // The second record uses a threshold of 37: a halfword above 37
                                // passes R1 on to TransformDirection1, otherwise R9 is passed.
                                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 3691109377u);
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = 37u;
                                    uint diff = lhs - rhs;
                                    ctx.N = (int)diff < 0;
                                    ctx.Z = diff == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                }

                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                                    ;
                                    Cycles += ROMFetch(1, 0, 0, 0, 0)
                                    ;
                                    {
                                        // Adding zero copies R1 into R0, updating C and V as the
                                        // flag-setting move does.
                                        uint lhs = ctx.R1;
                                        uint rhs = 0u;
                                        uint sum = lhs + rhs;
                                        ctx.C = sum < lhs;
                                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                                        ctx.R0 = sum;
                                    }
                                }
                                else
                                {
                                    Cycles += ROMFetch(2, 0, 0, 0, 0)
                                    ;
                                    ctx.R0 = ctx.R9;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                                    ;
                                }
                                Cycles += ROMFetch(3, 0, 0, 0, 0)
                                ;
                                // TransformDirection1 gets the chosen direction in R0 and 5 in R1;
                                // its R0 result is the byte stored afterwards.
                                ctx.R1 = 5u;
                                ctx.N = false;
                                ctx.Z = false;
                                Cycles += ROMFetch(1, 1, 0, 0, 0)
                                ;
                                ctx.R14 = 134910595u;
                                Funcs.TransformDirection1(ctx);
                                if (IsUnwinding && !TryResumeAt(134910594u)) return;
                                Cycles += ROMFetch(4, 1, 1, 0, 0)
                                ;
                                // 161<<1 = 322 again. The carry after a one-bit left shift is bit
                                // 31 of the input, which is 0 for 161. The transformed byte goes
                                // into the second record at offset 322, and R0 becomes 1 as the
                                // return value.
                                ctx.R1 = 161u;
                                ctx.C = (ctx.R1 & 0x80000000u) != 0u;
                                ctx.R1 = (uint)(ctx.R1 << 1);
                                ctx.R1 = (uint)(ctx.R1 + ctx.R8);
                                Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R0 = 1u;
                                ctx.N = false;
                                ctx.Z = false;
                                Cycles += ROMFetch(1, 1, 0, 0, 0)
                                ;
                                returnsOne = true;
                            }
                        }
                    }
                }
            }

            // Every path that did not finish both stores lands here and returns 0, with Z set as a
            // move of zero leaves it.
            if (!returnsOne)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0)
                ;
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
            }

            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2)
            ;
            // Releasing the 16 bytes of locals leaves SP at the saved high registers.
            ctx.R13 = (uint)(ctx.R13 + 16u);
            uint highPopAddr = ctx.R13;
            // Saved R8–R10 come back through R3–R5, and then the saved R4–R7 are reloaded over
            // those temporaries. This order must mirror the prologue's two pushes.
            ctx.R3 = Read32(highPopAddr + 0, 1184974497u);
            ctx.R4 = Read32(highPopAddr + 4, 1184974497u);
            ctx.R5 = Read32(highPopAddr + 8, 1184974497u);
            Cycles -= SequentialSaving(highPopAddr, 3)
            ;
            ctx.R13 = (uint)(highPopAddr + 12u);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint popAddr = ctx.R13;
            ctx.R4 = Read32(popAddr + 0, 1191724808u);
            ctx.R5 = Read32(popAddr + 4, 1191724808u);
            ctx.R6 = Read32(popAddr + 8, 1191724808u);
            ctx.R7 = Read32(popAddr + 12, 1191724808u);
            Cycles -= SequentialSaving(popAddr, 4)
            ;
            ctx.R13 = (uint)(popAddr + 16u);
            uint returnAddr = ctx.R13;
            // The saved R14 is popped into R1, so R0 keeps the result while the jump target is
            // examined.
            ctx.R1 = Read32(returnAddr, 3052451312u);
            ctx.R13 = (uint)(returnAddr + 4u);
            uint jumpaddr = ctx.R1;

            Cycles += JumpCycles(jumpaddr, (jumpaddr & 1) != 0
            );
            // When the popped address differs from the entry R14, a target inside a fixed window
            // raises JumpError, and any other target goes through IndirectJump. Subtracting the
            // window start wraps addresses below it to large unsigned values, so one comparison
            // checks both bounds.
            if ((jumpaddr & ~1u) != ra)
            {
                if ((jumpaddr & ~1u) - 134910370u < 254u) throw JumpError("sub_80A91A0", 134910622u, jumpaddr);
                IndirectJump(ctx, jumpaddr);
            }
        }

        /// <summary>
        /// Scans records 0 through 23 for the first one that meets every test. Its index must
        /// differ from the low halfword of R0, it must be in use, and its word at 284 must share a
        /// bit with the mask in R1. Its bound words must also compare as required against the word
        /// pairs at R3 and R2. The matching index is returned in R0, or -1 if none matches.
        /// </summary>
        public static void GetLivesCollision_80A92A0(RecompContext ctx) 
        {
            uint ra = ctx.R14 & ~1u;

            Cycles += 2 + ROMFetch(11, 3, 3, 1, 1)
            ;
            if (Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            uint pushAddr = ctx.R13 - 20;
            Write32(pushAddr + 0, ctx.R4); Write32(pushAddr + 4, ctx.R5); Write32(pushAddr + 8, ctx.R6); Write32(pushAddr + 12, ctx.R7); Write32(pushAddr + 16, ctx.R14);
            Cycles -= SequentialSaving(pushAddr, 5)
            ;
            ctx.R13 -= 20;
            // Only R8 and R9 are borrowed here, so two high registers are saved through R6 and R7,
            // and no locals are reserved.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint highPushAddr = ctx.R13 - 8;
            Write32(highPushAddr + 0, ctx.R6); Write32(highPushAddr + 4, ctx.R7);
            Cycles -= SequentialSaving(highPushAddr, 2)
            ;
            ctx.R13 -= 8;
            // The mask moves to R9 and the second pair pointer to R4, since R1 and R2 are reused
            // inside the loop.
            ctx.R9 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R0 = (uint)(ctx.R0 << 16);
            ctx.R6 = (uint)((int)ctx.R0 >> 16);
            // R12 walks the records, starting at the base pointer from the fixed address. R8 holds
            // -1 for the unused test and R2 holds the current index, starting at 0. R5 is a 16.16
            // counter starting at 65536 (128<<9) that yields the next index.
            ctx.R0 = 50338692u;
            ctx.R0 = Word(ctx.R0, 570434048u);
            ctx.R12 = ctx.R0;
            ctx.R2 = 0u;
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            ctx.R8 = ctx.R0;
            ctx.R5 = 128u;
            ctx.R5 = (uint)(ctx.R5 << 9);

            bool found = false;
            while (true)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0)
                ;
                if (Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
                // The record whose index equals the excluded index from R0 is skipped.
                ctx.Z = ctx.R2 - ctx.R6 == 0u;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                    ;
                }
                else
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1)
                    ;
                    ctx.R1 = ctx.R12;
                    ctx.R7 = 2u;
                    // Unused records, with a halfword of -1 at offset 2, are skipped.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7, 3492270119u);
                    ctx.Z = ctx.R0 - ctx.R8 == 0u;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0)
                        ;
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(6, 0, 1, 0, 1)
                        ;
                        // 142<<1 = 284. The record's word there must share at least one bit with
                        // the R9 mask; a zero AND skips the record.
                        ctx.R0 = 142u;
                        ctx.R0 = (uint)(ctx.R0 << 1);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                        ctx.R0 = Word(ctx.R0, 1074282504u);
                        ctx.R1 = ctx.R9;
                        ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0)
                            ;
                        }
                        else
                        {
                            Cycles += 2 + ROMFetch(4, 0, 1, 1, 1)
                            ;
                            // Signed compare of the record's word at 324 with the first word at
                            // R3. The record passes only if its word is smaller (N != V).
                            ctx.R0 = 162u;
                            ctx.R0 = (uint)(ctx.R0 << 1);
                            ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                            ctx.R1 = Word(ctx.R0, 1115767425u);
                            ctx.R0 = Word(ctx.R3, 3659061784u);
                            {
                                uint lhs = ctx.R1;
                                uint rhs = ctx.R0;
                                uint diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            }

                            if (ctx.N == ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0)
                                ;
                            }
                            else
                            {
                                Cycles += 2 + ROMFetch(4, 0, 1, 1, 1)
                                ;
                                // The record's word at 332 (166<<1) is compared with the first
                                // word at R4. It passes only if strictly greater; equal or less
                                // skips it.
                                ctx.R0 = 166u;
                                ctx.R0 = (uint)(ctx.R0 << 1);
                                ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                                ctx.R1 = Word(ctx.R0, 1115767425u);
                                ctx.R0 = Word(ctx.R4, 3708935441u);
                                {
                                    uint lhs = ctx.R1;
                                    uint rhs = ctx.R0;
                                    uint diff = lhs - rhs;
                                    ctx.N = (int)diff < 0;
                                    ctx.Z = diff == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                }

                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0)
                                    ;
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(4, 0, 1, 1, 1)
                                    ;
                                    // The record's word at 328 is compared with the second word at
                                    // R3 and must again be smaller.
                                    ctx.R0 = 164u;
                                    ctx.R0 = (uint)(ctx.R0 << 1);
                                    ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                                    ctx.R1 = Word(ctx.R0, 1115767425u);
                                    ctx.R0 = Word(ctx.R3 + 4u, 3658144266u);
                                    {
                                        uint lhs = ctx.R1;
                                        uint rhs = ctx.R0;
                                        uint diff = lhs - rhs;
                                        ctx.N = (int)diff < 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                    }

                                    if (ctx.N == ctx.V)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0)
                                        ;
                                    }
                                    else
                                    {
                                        Cycles += 2 + ROMFetch(4, 0, 1, 1, 1)
                                        ;
                                        // The record's word at 336 is compared with the second
                                        // word at R4 and must be strictly greater; passing all
                                        // four tests accepts the record.
                                        ctx.R0 = 168u;
                                        ctx.R0 = (uint)(ctx.R0 << 1);
                                        ctx.R0 = (uint)(ctx.R0 + ctx.R12);
                                        ctx.R1 = Word(ctx.R0, 1115767425u);
                                        ctx.R0 = Word(ctx.R4 + 4u, 3708017923u);
                                        {
                                            uint lhs = ctx.R1;
                                            uint rhs = ctx.R0;
                                            uint diff = lhs - rhs;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0u;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                                        }

                                        if (ctx.Z || ctx.N != ctx.V)
                                        {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0)
                                            ;
                                        }
                                        else
                                        {
                                            Cycles += ROMFetch(2, 0, 0, 0, 0)
                                            ;
                                            {
                                                // The matching index moves into R0 with flags set,
                                                // and found ends the scan at the next check.
                                                uint lhs = ctx.R2;
                                                uint rhs = 0u;
                                                uint sum = lhs + rhs;
                                                ctx.N = (int)sum < 0;
                                                ctx.Z = sum == 0u;
                                                ctx.C = sum < lhs;
                                                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                                                ctx.R0 = sum;
                                            }
                                            Cycles += ROMFetch(1, 1, 0, 0, 0)
                                            ;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) break;

                Cycles += ROMFetch(10, 0, 0, 0, 0)
                ;
                // The counter's high half becomes the next index, then the counter grows by 65536
                // and R12 by 496 (248<<1). After index 23 is checked, the counter gives 24, so 24
                // records are examined in all.
                ctx.R0 = ctx.R5;
                ctx.R7 = 128u;
                ctx.R7 = (uint)(ctx.R7 << 9);
                ctx.R5 = (uint)(ctx.R5 + ctx.R7);
                ctx.R2 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = 248u;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R12 = (uint)(ctx.R12 + ctx.R0);
                {
                    uint lhs = ctx.R2;
                    uint rhs = 23u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }

                // A signed value above 23 leaves the loop with found still false.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0)
                ;
            }

            if (!found)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0)
                ;
                // No record matched, so R0 becomes 0 - 1 = -1, with flags set as a negation sets
                // them.
                ctx.R0 = 1u;
                {
                    uint rhs = ctx.R0;
                    uint lhs = 0u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    ctx.R0 = diff;
                }
            }

            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2)
            ;
            // Restores R8 and R9 from the two-word block through R3 and R4, then reloads R4–R7,
            // reversing the prologue.
            uint highPopAddr = ctx.R13;
            ctx.R3 = Read32(highPopAddr + 0, 1184974497u);
            ctx.R4 = Read32(highPopAddr + 4, 1184974497u);
            Cycles -= SequentialSaving(highPopAddr, 2)
            ;
            ctx.R13 = (uint)(highPopAddr + 8u);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint popAddr = ctx.R13;
            ctx.R4 = Read32(popAddr + 0, 1191724808u);
            ctx.R5 = Read32(popAddr + 4, 1191724808u);
            ctx.R6 = Read32(popAddr + 8, 1191724808u);
            ctx.R7 = Read32(popAddr + 12, 1191724808u);
            Cycles -= SequentialSaving(popAddr, 4)
            ;
            ctx.R13 = (uint)(popAddr + 16u);
            uint returnAddr = ctx.R13;
            // The return address is popped into R1 so the index or -1 in R0 survives.
            ctx.R1 = Read32(returnAddr, 3052451312u);
            ctx.R13 = (uint)(returnAddr + 4u);
            uint jumpaddr = ctx.R1;

            Cycles += JumpCycles(jumpaddr, (jumpaddr & 1) != 0
            );
            // Same return check as in sub_80A91A0, with its own fixed window for JumpError.
            if ((jumpaddr & ~1u) != ra)
            {
                if ((jumpaddr & ~1u) - 134910626u < 162u) throw JumpError("GetLivesCollision_80A92A0", 134910786u, jumpaddr);
                IndirectJump(ctx, jumpaddr);
            }
        }
    }
}
#pragma warning restore CS0162 // Unreachable code detected
#pragma warning restore CS0219 // Variable is assigned but its value is never used
