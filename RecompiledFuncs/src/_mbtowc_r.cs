/*
 * Implements four byte-level routines that work on a RecompContext register file: arguments arrive
 * in R0–R3, the result leaves in R0, R13 is the stack pointer and R14 the return address. They
 * convert one source byte into a stored word, search a buffer for a byte value, copy a range with
 * overlap handling, and provide two lock hooks that do nothing but return. Each method charges its
 * costs to the shared Cycles counter and calls HandleEvents whenever Cycles reaches NextEvent, so
 * scheduled events interleave even with long loops. The two routines that save registers push them
 * below R13 on entry and pop them before leaving. On exit each method compares the return target
 * with the R14 value captured at entry: a match returns to the C# caller; otherwise control goes
 * to IndirectJump, or, in the three larger routines, JumpError is thrown when the target falls
 * inside the routine's own address window.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Converts one character. R1 is the output slot, R2 the source byte pointer and R3 the
        /// available length; R0 is not read. It stores the byte at R2 as a 32-bit value at R1. R0
        /// returns 0 for a null R2 or a zero byte, -1 (0xFFFFFFFF) when R3 is 0, and 1 otherwise.
        /// </summary>
        public static void _mbtowc_r(RecompContext ctx)
        {
            // The return address is captured with the Thumb bit cleared; the exit compares the
            // final target against it to choose between a plain return and IndirectJump.
            uint lr = ctx.R14 & ~1U;
            // Charges the entry block and lets HandleEvents run any event that fell due before
            // registers or memory are touched.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Reserves a 4-byte stack slot that serves as the output location when the caller
            // passes a null R1; it is released again before returning.
            ctx.R13 -= 4;
            uint pop_0 = ctx.R1;
            ctx.Z = pop_0 == 0;
            // A non-zero R1 is used as given; a zero R1 is replaced by the reserved stack slot, so
            // the store below lands on the stack instead of address 0.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Null-source test: when R2 is 0 none of the inner branches runs, result_set stays
            // false, and R0 ends up 0.
            uint cmp_0 = ctx.R2;
            uint cmp_1 = 0;
            uint cmp_2 = cmp_0 - cmp_1;
            ctx.Z = cmp_2 == 0;
            ctx.C = (cmp_0 >= cmp_1);
            ctx.V = (int)((cmp_0 ^ cmp_1) & (cmp_0 ^ cmp_2)) < 0;
            // Records whether an inner branch already put the return value in R0; while it is
            // false, the shared tail stores 0.
            bool result_set = false;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint pop_1 = ctx.R3;
                ctx.Z = pop_1 == 0;
                // R2 is non-null but the length in R3 is zero: the result is 0 - 1 = 0xFFFFFFFF,
                // i.e. -1, and no memory is read or written.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    uint neg_0 = ctx.R0;
                    uint neg_1 = 0;
                    uint neg_2 = neg_1 - neg_0;
                    ctx.N = (int)neg_2 < 0;
                    ctx.Z = neg_2 == 0;
                    ctx.C = (neg_1 >= neg_0);
                    ctx.V = (int)((neg_1 ^ neg_0) & (neg_1 ^ neg_2)) < 0;
                    ctx.R0 = neg_2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    result_set = true;
                }
                else
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(1, 0, 1, 2, 1);
                    // Fetches the source byte and stores the value Read8 returned as a full word
                    // at R1, which is either the caller's pointer or the stack slot.
                    ctx.R0 = Read8(ctx.R2, 2014345232u);
                    Write32(ctx.R1, ctx.R0);
                    // Re-reads the same byte to choose the result: 0 leaves result_set false so
                    // the tail returns 0; any other value returns 1.
                    ctx.R0 = Read8(ctx.R2, 3489779713u);
                    uint cmp_3 = ctx.R0;
                    uint cmp_4 = 0;
                    uint cmp_5 = cmp_3 - cmp_4;
                    ctx.Z = cmp_5 == 0;
                    ctx.C = (cmp_3 >= cmp_4);
                    ctx.V = (int)((cmp_3 ^ cmp_4) & (cmp_3 ^ cmp_5)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint mov_2 = 1;
                        ctx.N = (int)mov_2 < 0;
                        ctx.Z = mov_2 == 0;
                        ctx.R0 = mov_2;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        result_set = true;
                    }
                }
            }
            if (!result_set)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint mov_3 = 0;
                ctx.N = (int)mov_3 < 0;
                ctx.Z = mov_3 == 0;
                ctx.R0 = mov_3;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Releases the scratch slot reserved on entry, restoring R13 to the caller's value.
            ctx.R13 += 4;
            uint target = ctx.R14;
            Cycles += JumpCycles(target, (target & 1U) != 0);
            // R14 is never written in this method, so the target is the register as it stands now;
            // if it still equals the entry value, the method returns directly to its C# caller.
            if ((target & ~1U) == lr)
                return;

            // Targets inside the 40-byte window starting at 134961014 throw JumpError, which
            // reports 134961052; any other address goes to IndirectJump.
            if ((target & ~1U) - 134961014u < 40u)
                throw JumpError(nameof(_mbtowc_r), 134961052u, target);
            IndirectJump(ctx, target);
        }

        /// <summary>
        /// Searches the first R2 bytes starting at R0 for the low byte of R1. R0 returns the
        /// address of the first match, or 0 when none occurs. Word-aligned buffers longer than 3
        /// bytes are scanned a word at a time; the rest, and any leftover bytes, go through a byte
        /// loop.
        /// </summary>
        public static void memchr(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1U;
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4–R7 and R14 as a 20-byte block below SP, lowest register at the lowest
            // address, matching the pop at the end.
            uint sp_transfer_4_0 = ctx.R13; // SP copy for transfer start
            uint sp_transfer_4_1 = sp_transfer_4_0 - 20;
            Write32(sp_transfer_4_1, ctx.R4);
            Write32(sp_transfer_4_1 + 4, ctx.R5);
            Write32(sp_transfer_4_1 + 8, ctx.R6);
            Write32(sp_transfer_4_1 + 12, ctx.R7);
            Write32(sp_transfer_4_1 + 16, ctx.R14);
            Cycles -= SequentialSaving(sp_transfer_4_1, 5);
            ctx.R13 = sp_transfer_4_0 - 20;
            // Argument shuffle: R5 becomes the target byte (c & 0xFF, so 0x141 searches for 0x41),
            // and R1 takes over as the moving pointer, which frees R0 as a scratch register.
            ctx.R5 = ctx.R1;
            ctx.R1 = ctx.R0;
            ctx.R0 = 0xFF;
            ctx.R5 &= ctx.R0;
            // Lengths of 3 or less go straight to the byte loop; the unsigned test `!C || Z` means
            // R2 <= 3.
            uint r2_1 = ctx.R2;
            uint imm_0 = 3;
            uint cmp_0 = r2_1 - imm_0;
            ctx.Z = cmp_0 == 0;
            ctx.C = (r2_1 >= imm_0);
            bool found = false;
            if (!ctx.C || ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Only a pointer with its low two bits clear takes the word path. For example, an
                // address ending in 0x2 gives R0 = 2 and goes to the byte loop with R1 still at
                // the start.
                ctx.R0 = 3;
                ctx.R0 &= ctx.R1;
                uint r0_1 = ctx.R0;
                ctx.Z = r0_1 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // R4 becomes the word pointer, R6 the accumulating byte pattern and R1 a
                    // counter starting at 0.
                    ctx.R4 = ctx.R1;
                    ctx.R6 = 0;
                    ctx.R1 = 0;
                    // Runs four times (R1 = 1..4, exiting once R1 > 3), shifting in R5 each pass,
                    // so R6 holds the target in every byte: c = 0x41 gives 0x41414141.
                    while (true)
                    {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R0 = ctx.R6 << 8;
                        ctx.R6 = ctx.R0 + ctx.R5;
                        ctx.R1 = ctx.R1 + 1;
                        uint r1_1 = ctx.R1;
                        uint imm_2 = 3;
                        uint cmp_2 = r1_1 - imm_2;
                        ctx.Z = cmp_2 == 0;
                        ctx.C = (r1_1 >= imm_2);
                        if (ctx.C && !ctx.Z)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint r2_2 = ctx.R2;
                    uint imm_3 = 3;
                    uint cmp_3 = r2_2 - imm_3;
                    ctx.Z = cmp_3 == 0;
                    ctx.C = (r2_2 >= imm_3);
                    if (!ctx.C || ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + ROMFetch(2, 2, 1, 0, 2);
                        // R12 = 0xFEFEFEFF is -0x01010101 and R7 = 0x80808080; together they form
                        // the zero-byte test (x - 0x01010101) & ~x & 0x80808080, which is non-zero
                        // exactly when some byte of x is zero.
                        ctx.R0 = 0xFEFEFEFF;
                        ctx.R12 = ctx.R0;
                        ctx.R7 = 0x80808080;
                        while (true)
                        {
                            Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            // XOR with the replicated pattern turns every byte equal to the target
                            // into 0x00. Example: 0x12413456 ^ 0x41414141 = 0x53007517.
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 1180911203u);
                            ctx.R1 ^= ctx.R6;
                            ctx.R3 = ctx.R12;
                            // Continuing the example: 0x51FF7416 & 0xACFF8AE8 & 0x80808080 =
                            // 0x00800000, which is non-zero, so this word is rescanned.
                            ctx.R0 = ctx.R1 + ctx.R3;
                            ctx.R0 &= ~ctx.R1;
                            ctx.R0 &= ctx.R7;
                            uint r0_2 = ctx.R0;
                            ctx.Z = r0_2 == 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // A flagged word is rescanned byte by byte from its start, with R3
                                // counting 0..3, because the test shows only that some byte
                                // matched, not which one; the first equal byte leaves R1 pointing
                                // at it.
                                ctx.R1 = ctx.R4;
                                ctx.R3 = 0;
                                while (true)
                                {
                                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    if (Cycles >= NextEvent) HandleEvents(ctx);
                                    ctx.R0 = Read8(ctx.R1, 3490828305u);
                                    uint sub_3 = ctx.R0 - ctx.R5;
                                    ctx.Z = sub_3 == 0;
                                    if (ctx.Z)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        found = true;
                                        break;
                                    }
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R1 = ctx.R1 + 1;
                                    ctx.R3 = ctx.R3 + 1;
                                    uint r3_1 = ctx.R3;
                                    uint imm_5 = 3;
                                    uint cmp_5 = r3_1 - imm_5;
                                    ctx.Z = cmp_5 == 0;
                                    ctx.C = (r3_1 >= imm_5);
                                    // After four bytes without an equal byte, the rescan ends and
                                    // the word loop moves on to the next word.
                                    if (ctx.C && !ctx.Z)
                                    {
                                        break;
                                    }
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                if (found)
                                {
                                    break;
                                }
                            }
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Advances one word; the loop runs while more than 3 bytes remain,
                            // which leaves 0..3 bytes for the byte loop. For R2 = 10: after two
                            // words R2 = 2 and R4 has moved 8 bytes.
                            ctx.R2 = ctx.R2 - 4;
                            ctx.R4 = ctx.R4 + 4;
                            uint r2_3 = ctx.R2;
                            uint imm_6 = 3;
                            uint cmp_6 = r2_3 - imm_6;
                            ctx.Z = cmp_6 == 0;
                            ctx.C = (r2_3 >= imm_6);
                            if (!ctx.C || ctx.Z)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // No match in any whole word, so the byte loop resumes at R4, the first
                    // unscanned byte.
                    if (!found)
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = ctx.R4;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            if (!found)
            {
                // Byte loop: R2 is tested before it is decremented, so the loop visits exactly R2
                // bytes and exits with found false when the count reaches zero. A zero length
                // therefore returns 0 without reading memory.
                while (true)
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                    ctx.R2 = ctx.R2 - 1;
                    uint r0_4 = ctx.R0;
                    uint imm_8 = 0;
                    uint cmp_12 = r0_4 - imm_8;
                    ctx.Z = cmp_12 == 0;
                    ctx.C = (r0_4 >= imm_8);
                    ctx.V = (int)((r0_4 ^ imm_8) & (r0_4 ^ cmp_12)) < 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Compares each byte with the target; on equality R1 is left at the matching
                    // address.
                    ctx.R0 = Read8(ctx.R1, 3506557185u);
                    uint sub_5 = ctx.R0 - ctx.R5;
                    ctx.Z = sub_5 == 0;
                    if (ctx.Z)
                    {
                        found = true;
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 1;
                }
            }
            // R1 holds the match address from either the word rescan or the byte loop; it is
            // copied to R0 as an add of 0, which also sets the flags.
            if (found)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint add_1_0 = ctx.R1;
                uint add_1_1 = 0;
                uint add_1_2 = add_1_0 + add_1_1;
                ctx.N = (int)add_1_2 < 0;
                ctx.Z = add_1_2 == 0;
                ctx.C = (add_1_2 < add_1_0);
                ctx.V = (int)((add_1_0 ^ add_1_2) & (add_1_1 ^ add_1_2)) < 0;
                ctx.R0 = add_1_2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint mov_12 = 0;
                ctx.N = (int)mov_12 < 0;
                ctx.Z = mov_12 == 0;
                ctx.R0 = mov_12;
            }
            Cycles += 1 + ROMFetch(1, 0, 0, 0, 0);
            // Pops R4–R7 from the block saved on entry and takes the fifth word, the saved R14, as
            // the jump target instead of reloading R14.
            uint sp_transfer_5_0 = ctx.R13;
            uint sp_transfer_5_1 = sp_transfer_5_0;
            ctx.R4 = Read32(sp_transfer_5_1, 470096901u);
            ctx.R5 = Read32(sp_transfer_5_1 + 4, 470096901u);
            ctx.R6 = Read32(sp_transfer_5_1 + 8, 470096901u);
            ctx.R7 = Read32(sp_transfer_5_1 + 12, 470096901u);
            uint mr_target = Read32(sp_transfer_5_1 + 16, 470096901u);
            Cycles -= SequentialSaving(sp_transfer_5_1, 5);
            ctx.R13 = sp_transfer_5_0 + 20;
            // JumpCycles is charged with the Thumb flag passed as true for this popped target,
            // regardless of its low bit.
            Cycles += JumpCycles(mr_target, true);
            if ((mr_target & ~1U) == lr)
                return;

            // A popped target within the 126-byte window starting at 134961058 throws JumpError;
            // any other target that is not the entry return address goes to IndirectJump.
            if ((mr_target & ~1U) - 134961058u < 126u)
                throw JumpError(nameof(memchr), 134961182u, mr_target);
            IndirectJump(ctx, mr_target);
        }

        /// <summary>
        /// Copies R2 bytes from R1 to R0 with overlap handling and returns the starting destination
        /// in R0. When the destination begins inside the source range, it copies backwards byte by
        /// byte. Otherwise it copies forward: 16 and then 4 bytes per step when both pointers are
        /// word-aligned and more than 15 bytes are requested, finishing with single bytes.
        /// </summary>
        public static void memmove(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1U;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Saves R4, R5 and R14 in a 12-byte block; R5 keeps the destination so it can be
            // returned at the end.
            uint sp_transfer_8_0 = ctx.R13; // SP copy for transfer start
            uint sp_transfer_8_1 = sp_transfer_8_0 - 12;
            Write32(sp_transfer_8_1, ctx.R4);
            Write32(sp_transfer_8_1 + 4, ctx.R5);
            Write32(sp_transfer_8_1 + 8, ctx.R14);
            Cycles -= SequentialSaving(sp_transfer_8_1, 3);
            ctx.R13 = sp_transfer_8_0 - 12;
            // R4 is the moving destination pointer, R3 the moving source pointer and R2 the
            // remaining count.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R5;
            ctx.R3 = ctx.R1;
            uint r3_2 = ctx.R3;
            uint r5_4 = ctx.R5;
            // Source at or above the destination: a forward copy never overwrites bytes it has yet
            // to read.
            ctx.C = (r3_2 >= r5_4);
            bool copied_backward = false;
            if (ctx.C)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Source below the destination: a forward copy is still correct if the destination
                // starts at or past src + n. For example, src 0x100, n 0x10 and dest 0x110 go
                // forward.
                ctx.R0 = ctx.R3 + ctx.R2;
                uint r5_5 = ctx.R5;
                uint r0_6 = ctx.R0;
                ctx.C = (r5_5 >= r0_6);
                if (ctx.C)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Overlapping case: both pointers move to one past the end of their ranges,
                    // and the copy runs from the last byte down, so each source byte is read
                    // before a destination write can overwrite it.
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                    ctx.R4 = ctx.R5 + ctx.R2;
                    // Counter scheme: R2 = n - 1, and the loop stops when R2 reaches -1
                    // (0xFFFFFFFF). So n = 0 skips the loop, and n = 3 copies 3 bytes as R2 goes
                    // 2, 1, 0, -1.
                    ctx.R2 = ctx.R2 - 1;
                    ctx.R0 = 1;
                    ctx.R0 = 0u - ctx.R0;
                    uint add_3_2 = ctx.R2 - ctx.R0;
                    ctx.Z = add_3_2 == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        while (true)
                        {
                            Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            // Pre-decrements both pointers, then moves one byte.
                            ctx.R4 = ctx.R4 - 1;
                            ctx.R3 = ctx.R3 - 1;
                            ctx.R0 = Read8(ctx.R3, 973158913u);
                            Write8(ctx.R4, (byte)ctx.R0);
                            ctx.R2 = ctx.R2 - 1;
                            uint add_4_2 = ctx.R2 - ctx.R1;
                            ctx.Z = add_4_2 == 0;
                            if (ctx.Z)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    copied_backward = true;
                }
            }
            if (!copied_backward)
            {
                // The fast path needs more than 15 bytes and both addresses word-aligned; OR-ing
                // the pointers and masking with 3 tests both alignments at once.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r2_6 = ctx.R2;
                uint imm_10 = 15;
                uint cmp_17 = r2_6 - imm_10;
                ctx.Z = cmp_17 == 0;
                ctx.C = (r2_6 >= imm_10);
                if (!ctx.C || ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3;
                    ctx.R0 |= ctx.R4;
                    ctx.R1 = 3;
                    ctx.R0 &= ctx.R1;
                    uint r0_9 = ctx.R0;
                    ctx.Z = r0_9 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R3;
                        // Moves four words (16 bytes) per pass while more than 15 bytes remain,
                        // with R1 as the source pointer and R4 as the destination.
                        while (true)
                        {
                            Cycles += 4 + ROMFetch(2, 0, 1, 7, 1);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            uint r1_7 = ctx.R1;
                            uint ldr_45 = r1_7;
                            ctx.R0 = Read32(ldr_45, 3372337409u);
                            ctx.R1 = r1_7 + 4;
                            uint r4_31 = ctx.R4;
                            Write32(r4_31, ctx.R0);
                            ctx.R4 = r4_31 + 4;
                            uint r1_8 = ctx.R1;
                            uint ldr_46 = r1_8;
                            ctx.R0 = Read32(ldr_46, 3372337409u);
                            ctx.R1 = r1_8 + 4;
                            uint r4_32 = ctx.R4;
                            Write32(r4_32, ctx.R0);
                            ctx.R4 = r4_32 + 4;
                            uint r1_9 = ctx.R1;
                            uint ldr_47 = r1_9;
                            ctx.R0 = Read32(ldr_47, 3372337409u);
                            ctx.R1 = r1_9 + 4;
                            uint r4_33 = ctx.R4;
                            Write32(r4_33, ctx.R0);
                            ctx.R4 = r4_33 + 4;
                            uint r1_10 = ctx.R1;
                            uint ldr_48 = r1_10;
                            ctx.R0 = Read32(ldr_48, 974141968u);
                            ctx.R1 = r1_10 + 4;
                            uint r4_34 = ctx.R4;
                            Write32(r4_34, ctx.R0);
                            ctx.R4 = r4_34 + 4;
                            ctx.R2 = ctx.R2 - 16;
                            uint r2_7 = ctx.R2;
                            uint imm_12 = 15;
                            uint cmp_19 = r2_7 - imm_12;
                            ctx.Z = cmp_19 == 0;
                            ctx.C = (r2_7 >= imm_12);
                            if (!ctx.C || ctx.Z)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Then moves single words while more than 3 bytes remain. Example n = 37:
                        // the 16-byte loop leaves 5, the word loop leaves 1, and the byte tail
                        // copies the last byte.
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint r2_8 = ctx.R2;
                        uint imm_13 = 3;
                        uint cmp_20 = r2_8 - imm_13;
                        ctx.Z = cmp_20 == 0;
                        ctx.C = (r2_8 >= imm_13);
                        if (!ctx.C || ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            while (true)
                            {
                                Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
                                if (Cycles >= NextEvent) HandleEvents(ctx);
                                uint r1_11 = ctx.R1;
                                uint ldr_49 = r1_11;
                                ctx.R0 = Read32(ldr_49, 973355524u);
                                ctx.R1 = r1_11 + 4;
                                uint r4_35 = ctx.R4;
                                Write32(r4_35, ctx.R0);
                                ctx.R4 = r4_35 + 4;
                                ctx.R2 = ctx.R2 - 4;
                                uint r2_9 = ctx.R2;
                                uint imm_14 = 3;
                                uint cmp_21 = r2_9 - imm_14;
                                ctx.Z = cmp_21 == 0;
                                ctx.C = (r2_9 >= imm_14);
                                if (!ctx.C || ctx.Z)
                                {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Hands the advanced source pointer back to R3 for the byte tail; R4
                        // already points past the last word written.
                        ctx.R3 = ctx.R1;
                    }
                }
                // The byte tail uses the same n - 1 / -1 counter as the backward copy. It handles
                // short copies, misaligned copies and the 0..3 bytes left over from the word path.
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 - 1;
                ctx.R0 = 1;
                ctx.R0 = 0u - ctx.R0;
                uint add_5_2 = ctx.R2 - ctx.R0;
                ctx.Z = add_5_2 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    while (true)
                    {
                        Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R0 = Read8(ctx.R3, 855716609u);
                        Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R2 = ctx.R2 - 1;
                        uint add_6_2 = ctx.R2 - ctx.R1;
                        ctx.Z = add_6_2 == 0;
                        if (ctx.Z)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Cycles += 1 + ROMFetch(2, 0, 0, 0, 0);
            // Returns the destination saved in R5 at entry, as an add of 0 that also sets N, Z, C
            // and V.
            uint add_8_0 = ctx.R5;
            uint add_8_1 = 0;
            uint add_8_2 = add_8_0 + add_8_1;
            ctx.N = (int)add_8_2 < 0;
            ctx.Z = add_8_2 == 0;
            ctx.C = (add_8_2 < add_8_0);
            ctx.V = (int)((add_8_0 ^ add_8_2) & (add_8_1 ^ add_8_2)) < 0;
            ctx.R0 = add_8_2;
            // Restores R4 and R5, takes the saved R14 as the return target, then drops the 12-byte
            // block.
            uint sp_transfer_9_0 = ctx.R13;
            uint sp_transfer_9_1 = sp_transfer_9_0;
            ctx.R4 = Read32(sp_transfer_9_1, 0u);
            ctx.R5 = Read32(sp_transfer_9_1 + 4, 0u);
            uint mr_target_3 = Read32(sp_transfer_9_1 + 8, 0u);
            Cycles -= SequentialSaving(sp_transfer_9_1, 3);
            ctx.R13 = sp_transfer_9_0 + 12;
            Cycles += JumpCycles(mr_target_3, true);
            if ((mr_target_3 & ~1U) == lr)
                return;

            // Popped targets inside the 134-byte window from 134961186 throw JumpError; other
            // targets that are not the entry return address go to IndirectJump.
            if ((mr_target_3 & ~1U) - 134961186u < 134u)
                throw JumpError(nameof(memmove), 134961318u, mr_target_3);
            IndirectJump(ctx, mr_target_3);
        }

        /// <summary>
        /// Does no work besides charging one fetch, servicing due events and returning through R14.
        /// This method has no window check, so any target other than the entry value goes directly
        /// to IndirectJump.
        /// </summary>
        public static void __malloc_lock(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1U;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint target = ctx.R14;
            Cycles += JumpCycles(target, (target & 1U) != 0);
            if ((target & ~1U) == lr)
                return;

            IndirectJump(ctx, target);
        }

        /// <summary>
        /// Has the same body as __malloc_lock: one fetch charge, an event check, and a return
        /// through R14, with no window check before IndirectJump.
        /// </summary>
        public static void __malloc_unlock(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1U;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint target = ctx.R14;
            Cycles += JumpCycles(target, (target & 1U) != 0);
            if ((target & ~1U) == lr)
                return;

            IndirectJump(ctx, target);
        }
    }
}
