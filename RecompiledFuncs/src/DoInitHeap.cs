/*
 * Emulates four memory-management routines over a CPU register context (R0 to R14 plus the N, Z, C
 * and V flags), with memory reached through Memory and Loads and cycle costs kept in Scheduler.
 * InitSubHeap carves a table of 24-byte entries off the front of a {start, size} region and passes
 * the rest to DoInitHeap. DoInitHeap fills a header at R0, appends R0 to a counted table at fixed
 * addresses, and writes entry 0 describing the remaining space as one block. MemorySearchFromFront
 * later scans that entry table, first-fit or best-fit, for a free block at least as large as a
 * requested size. Each routine saves registers on the emulated stack, charges cycles, runs due
 * events once Cycles reaches NextEvent, and ends by jumping to the saved link value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R0 = header to fill, R1 = address of a {start, size} word pair, R2 = entry
            /// table address and R3 = a value copied to header+16. R0 through R6 are all
            /// overwritten before it returns.
            /// </summary>
            public static void DoInitHeap(LibRecomp.RecompContext ctx) {
                // Bit 0 is cleared so the final comparison with the popped target ignores the mode
                // bit that JumpCycles reads separately.
                uint return_addr = ctx.R14 & ~1U;
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(11, 11, 12, 13, 3);
                // Due events run before any register or memory work, so they see the state as it
                // was on entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and the link value with the lowest register at the lowest
                // address; the three pops at the end read them back in reverse order, so both
                // sides must change together.
                uint sp_2 = ctx.R13;
                uint pushAddr_2 = sp_2 - 16;
                Memory.Write32(pushAddr_2, ctx.R4);
                Memory.Write32(pushAddr_2 + 4, ctx.R5);
                Memory.Write32(pushAddr_2 + 8, ctx.R6);
                Memory.Write32(pushAddr_2 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_2, 4);
                ctx.R13 = sp_2 - 16;
                // R8 and R9 are staged through R5 and R6 and pushed because both are reused as
                // scratch below; they are restored from this pair before returning.
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint sp_3 = ctx.R13;
                uint pushAddr_3 = sp_3 - 8;
                Memory.Write32(pushAddr_3, ctx.R5);
                Memory.Write32(pushAddr_3 + 4, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_3, 2);
                ctx.R13 = sp_3 - 8;
                // R9 becomes the size word at R1+4 rounded down to a multiple of 4, since 0 - 4 is
                // 0xFFFFFFFC. For example, 1003 becomes 1000.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R1 + 4, 604251140);
                ctx.R9 = ctx.R4;
                ctx.R4 = 4;
                ctx.R4 = 0u - ctx.R4;
                ctx.R5 = ctx.R9;
                ctx.R5 = ctx.R5 & ctx.R4;
                ctx.R9 = ctx.R5;
                // R6 is the base of a table of header pointers and R8 the address of its count. R0
                // is stored at base + count * 4, so a count of 3 writes base + 12.
                ctx.R6 = 33558152;
                ctx.R4 = 33558184;
                ctx.R8 = ctx.R4;
                ctx.R5 = LibRecomp.Loads.Word(ctx.R4, 430184868);
                ctx.R4 = ctx.R5 << 2;
                ctx.R4 = ctx.R4 + ctx.R6;
                Memory.Write32(ctx.R4, ctx.R0);
                // The count is incremented and written back. C and V are set as an add would set
                // them; the value wraps at 2^32 with no bound check here.
                uint left = ctx.R5;
                uint right = 1;
                uint temp = left + right;
                ctx.C = temp < left;
                ctx.V = (int)(((left ^ temp) & (right ^ temp))) < 0;
                ctx.R5 = temp;
                ctx.R4 = ctx.R8;
                Memory.Write32(ctx.R4, ctx.R5);
                // The start word from the pair goes to header+20 and the rounded size to
                // header+24.
                ctx.R5 = LibRecomp.Loads.Word(ctx.R1, 1179207241);
                Memory.Write32(ctx.R0 + 20, ctx.R5);
                ctx.R1 = ctx.R9;
                Memory.Write32(ctx.R0 + 24, ctx.R1);
                // Header+0 = 2, +4 = 0, +8 = entry table, +12 = 1 and +16 = R3.
                // MemorySearchFromFront reads +8 as the table and +12 as the entry count, so a
                // fresh heap searches exactly one entry.
                ctx.R1 = 2;
                Memory.Write32(ctx.R0, ctx.R1);
                // R4 stays 0 through the entry writes below.
                ctx.R4 = 0;
                Memory.Write32(ctx.R0 + 4, ctx.R4);
                Memory.Write32(ctx.R0 + 8, ctx.R2);
                uint uintVal = 1;
                ctx.N = (int)uintVal < 0; ctx.Z = uintVal == 0;
                ctx.R1 = uintVal;
                Memory.Write32(ctx.R0 + 12, ctx.R1);
                Memory.Write32(ctx.R0 + 16, ctx.R3);
                // Writes entry 0: zero at +0, +4, +8 and +20, the start address at +12 and the
                // rounded size at +16. Because bit 0 of the +4 word is clear,
                // MemorySearchFromFront treats this block as free.
                Memory.Write32(ctx.R2, ctx.R4);
                Memory.Write32(ctx.R2 + 4, ctx.R4);
                Memory.Write32(ctx.R2 + 12, ctx.R5);
                ctx.R5 = ctx.R9;
                Memory.Write32(ctx.R2 + 16, ctx.R5);
                Memory.Write32(ctx.R2 + 20, ctx.R4);
                Memory.Write32(ctx.R2 + 8, ctx.R4);
                // Pops the saved R8/R9 pair through R3 and R4, so R3 comes back changed rather
                // than as passed in.
                uint sp_4 = ctx.R13;
                uint popAddr_2 = sp_4;
                ctx.R3 = Memory.Read32(popAddr_2, 1184974497u);
                ctx.R4 = Memory.Read32(popAddr_2 + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_2, 2);
                ctx.R13 = sp_4 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                // Restores R4 to R6 from the first push.
                uint sp_5 = ctx.R13;
                uint popAddr_3 = sp_5;
                ctx.R4 = Memory.Read32(popAddr_3, 1191200512u);
                ctx.R5 = Memory.Read32(popAddr_3 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(popAddr_3 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_3, 3);
                ctx.R13 = sp_5 + 12;
                uint sp_6 = ctx.R13;
                uint popAddr_4 = sp_6;
                // The saved link value is popped into R0, so the header pointer is not returned in
                // R0.
                ctx.R0 = Memory.Read32(popAddr_4, 243797640u);
                ctx.R13 = sp_6 + 4;
                uint targetAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                // If the target equals return_addr, the method simply returns. Otherwise a target
                // inside the 98-byte window at 134229922 raises JumpError, and any other target
                // goes through IndirectJump.
                if ((targetAddr & ~1U) != return_addr) { if ((uint)(targetAddr & ~1U) - 134229922U < 98U) { throw LibRecomp.Recomp.JumpError("DoInitHeap", 134230010u, targetAddr); } else LibRecomp.Recomp.IndirectJump(ctx, targetAddr); }
            }
            /// <summary>
            /// Expects R0 = header, R1 = address of a {base, size} pair and R2 = entry count n. The
            /// first n * 24 bytes become the entry table and the rest becomes the block that
            /// DoInitHeap records.
            /// </summary>
            public static void InitSubHeap(LibRecomp.RecompContext ctx) {
                uint return_addr = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 4, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Saves R4, R5 and the link value; the call below overwrites R14, so the link must
                // be on the stack before that.
                uint sp_2 = ctx.R13;
                uint pushAddr_2 = sp_2 - 12;
                Memory.Write32(pushAddr_2, ctx.R4);
                Memory.Write32(pushAddr_2 + 4, ctx.R5);
                Memory.Write32(pushAddr_2 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_2, 3);
                ctx.R13 = sp_2 - 12;
                // Reserves 8 bytes for a local {start, size} pair whose address is handed to
                // DoInitHeap as R1.
                ctx.R13 = ctx.R13 - 8;
                // R3 keeps the count for DoInitHeap, which stores it at header+16.
                ctx.R3 = ctx.R2;
                // Computes n * 24 as (n * 2 + n) << 3. For n = 4: 8 + 4 = 12, and 12 * 8 = 96.
                ctx.R4 = ctx.R3 << 1;
                ctx.R4 = ctx.R4 + ctx.R3;
                ctx.R2 = 4;
                ctx.R2 = 0u - ctx.R2;
                ctx.R4 = ctx.R4 << 3;
                // Remaining size = (size - n * 24) rounded down to 4. For size 1002 and n = 4:
                // 1002 - 96 = 906, which becomes 904.
                ctx.R5 = LibRecomp.Loads.Word(ctx.R1 + 4, 1075134485);
                ctx.R5 = ctx.R5 - ctx.R4;
                ctx.R5 = ctx.R5 & ctx.R2;
                // R2 becomes the region base, so the entry table starts there, and R4 = base + n *
                // 24 is where the free block begins.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 2483065856);
                uint left = ctx.R2;
                uint right = ctx.R4;
                uint temp = left + right;
                ctx.N = (int)temp < 0; ctx.Z = temp == 0;
                ctx.C = temp < left;
                ctx.V = (int)(((left ^ temp) & (right ^ temp))) < 0;
                ctx.R4 = temp;
                // Fills the local pair as {base + n * 24, rounded remaining size} for DoInitHeap
                // to read.
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is set so that DoInitHeap's final jump matches its return_addr
                // and control comes back here through a normal return.
                ctx.R14 = 134230057u;
                // Dispatches through Funcs rather than calling Original.DoInitHeap directly.
                Funcs.DoInitHeap(ctx);
                // When the runtime is unwinding and TryResumeAt declines, this routine returns at
                // once, leaving its stack frame unpopped.
                if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134230056u)) return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the local pair before popping the saved registers.
                ctx.R13 = ctx.R13 + 8;
                uint sp_3 = ctx.R13;
                uint popAddr_2 = sp_3;
                ctx.R4 = Memory.Read32(popAddr_2, 1191200512u);
                ctx.R5 = Memory.Read32(popAddr_2 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_2, 2);
                ctx.R13 = sp_3 + 8;
                uint sp_4 = ctx.R13;
                uint popAddr_3 = sp_4;
                // The link value is popped into R0, so R0 is not preserved across this call.
                ctx.R0 = Memory.Read32(popAddr_3, 3036722432u);
                ctx.R13 = sp_4 + 4;
                uint targetAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                // Only a target inside the 42-byte window at 134230022 raises JumpError; other
                // mismatched targets go through IndirectJump.
                if ((targetAddr & ~1U) != return_addr) { if ((uint)(targetAddr & ~1U) - 134230022U < 42U) { throw LibRecomp.Recomp.JumpError("InitSubHeap", 134230062u, targetAddr); } else LibRecomp.Recomp.IndirectJump(ctx, targetAddr); }
            }
            /// <summary>
            /// Maps the flags word in R0 to a code in R0. Zero gives 0; bit 3 set gives 4;
            /// otherwise the low three bits map 7 to 1, 1 to 2, 3 to 3 and anything else to 5. For
            /// example, 0x0F gives 4, 0x07 gives 1 and 0x06 gives 5.
            /// </summary>
            public static void xxx_memory_attr_related(LibRecomp.RecompContext ctx) {
                uint return_addr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Only the link value is pushed, because R2 is the only other register changed and
                // it is not restored.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // The input is copied to R1 because R0 is reused for both the masks and the
                // result.
                ctx.R1 = ctx.R0;
                uint left = ctx.R1;
                uint right = 0;
                uint temp = left - right;
                ctx.Z = temp == 0;
                ctx.C = left >= right;
                ctx.V = (int)(((left ^ right) & (left ^ temp))) < 0;
                uint uintVal;
                // A zero input returns 0 before any bit tests.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uintVal = 0;
                    ctx.N = (int)uintVal < 0; ctx.Z = uintVal == 0;
                    ctx.R0 = uintVal;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }
                // Bit 3 is tested before the low bits, so it wins whatever they hold.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint left2 = ctx.R0;
                uint right2 = 0;
                uint temp2 = left2 - right2;
                ctx.Z = temp2 == 0;
                ctx.C = left2 >= right2;
                ctx.V = (int)(((left2 ^ right2) & (left2 ^ temp2))) < 0;
                uint uintVal2;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uintVal2 = 4;
                    ctx.N = (int)uintVal2 < 0; ctx.Z = uintVal2 == 0;
                    ctx.R0 = uintVal2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }
                // R0 is preset to 1 before the compare, so the equal-to-7 branch leaves with that
                // value without writing R0 again.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = 7;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R0 = 1;
                uint left3 = ctx.R2;
                uint right3 = 7;
                uint temp3 = left3 - right3;
                ctx.N = (int)temp3 < 0; ctx.Z = temp3 == 0;
                ctx.C = left3 >= right3;
                ctx.V = (int)(((left3 ^ right3) & (left3 ^ temp3))) < 0;
                uint left4;
                uint right4;
                uint temp4;
                uint left5;
                uint right5;
                uint temp5;
                uint uintVal3;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // The same pattern applies here: R0 is preset to 2 for the case where the low
                    // bits equal 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    left4 = ctx.R2;
                    right4 = 1;
                    temp4 = left4 - right4;
                    ctx.N = (int)temp4 < 0; ctx.Z = temp4 == 0;
                    ctx.C = left4 >= right4;
                    ctx.V = (int)(((left4 ^ right4) & (left4 ^ temp4))) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // R0 = 5 is the fallback; only low bits equal to 3 replace it with 3.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 5;
                        left5 = ctx.R2;
                        right5 = 3;
                        temp5 = left5 - right5;
                        ctx.N = (int)temp5 < 0; ctx.Z = temp5 == 0;
                        ctx.C = left5 >= right5;
                        ctx.V = (int)(((left5 ^ right5) & (left5 ^ temp5))) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uintVal3 = 3;
                            ctx.N = (int)uintVal3 < 0; ctx.Z = uintVal3 == 0;
                            ctx.R0 = uintVal3;
                        }
                    }
                }
            // All paths join here. The link value is popped into R1, so the result in R0 survives
            // the return.
            done:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_2 = ctx.R13;
                uint popAddr = sp_2;
                ctx.R1 = Memory.Read32(popAddr, 3052451312u);
                ctx.R13 = sp_2 + 4;
                uint targetAddr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                if ((targetAddr & ~1U) != return_addr) { if ((uint)(targetAddr & ~1U) - 134230066U < 50U) { throw LibRecomp.Recomp.JumpError("xxx_memory_attr_related", 134230114u, targetAddr); } else LibRecomp.Recomp.IndirectJump(ctx, targetAddr); }
            }
            /// <summary>
            /// Expects R0 = header, R1 = mode flags and R2 = requested size. It returns an entry
            /// index or -1 in R0. Entries are 24 bytes at header+8, with the count at header+12,
            /// bit 0 of the +4 word marking a used entry and the size at +16. Counts and sizes are
            /// compared as signed values.
            /// </summary>
            public static void MemorySearchFromFront(LibRecomp.RecompContext ctx) {
                uint return_addr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint pushAddr = sp - 20;
                Memory.Write32(pushAddr, ctx.R4);
                Memory.Write32(pushAddr + 4, ctx.R5);
                Memory.Write32(pushAddr + 8, ctx.R6);
                Memory.Write32(pushAddr + 12, ctx.R7);
                Memory.Write32(pushAddr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 5);
                ctx.R13 = sp - 20;
                // R5 keeps the header and R6 the request, because R0 and R2 are reused. Bit 2
                // (value 4) of R1 selects first-fit; if it is clear, the search is best-fit.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R2;
                ctx.R0 = 4;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint modeBits = ctx.R0;
                ctx.Z = modeBits == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // With a count of 0 or less, including a negative signed count, nothing is
                    // scanned and the result is -1.
                    ctx.R4 = 0;
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R5 + 8, 1117012628);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R5 + 12, 3661879875);
                    uint left = ctx.R4;
                    uint right = ctx.R2;
                    uint temp = left - right;
                    ctx.N = (int)temp < 0;
                    ctx.V = (int)(((left ^ right) & (left ^ temp))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto not_found;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // If entry 0 is free and large enough, the routine returns index 0 at once. If
                    // it is free but too small, the search moves on to scan_free.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 4, 1074282504);
                    ctx.R1 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint usedBit = ctx.R0;
                    ctx.Z = usedBit == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 16, 3675249423);
                        uint left_size = ctx.R0;
                        uint right_size = ctx.R6;
                        uint temp_size = left_size - right_size;
                        ctx.N = (int)temp_size < 0; ctx.C = left_size >= right_size;
                        ctx.V = (int)(((left_size ^ right_size) & (left_size ^ temp_size))) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto scan_free;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint uintVal = 0;
                        ctx.N = (int)uintVal < 0; ctx.Z = uintVal == 0;
                        ctx.R0 = uintVal;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                    // Steps past used entries until a free one appears or the count runs out. Each
                    // pass polls events so long scans still let due events run.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R3 = ctx.R3 + 24;
                        uint left_index = ctx.R4;
                        uint right_index = ctx.R2;
                        uint temp_index = left_index - right_index;
                        ctx.N = (int)temp_index < 0;
                        ctx.V = (int)(((left_index ^ right_index) & (left_index ^ temp_index))) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto not_found;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 4, 1074282504);
                        ctx.R1 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint usedBit2 = ctx.R0;
                        ctx.Z = usedBit2 == 0;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // The first free entry found is tested for size. If it is too small, scan_free
                    // continues from this same index.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 16, 3674331905);
                    uint left_size2 = ctx.R0;
                    uint right_size2 = ctx.R6;
                    uint temp_size2 = left_size2 - right_size2;
                    ctx.N = (int)temp_size2 < 0;
                    ctx.V = (int)(((left_size2 ^ right_size2) & (left_size2 ^ temp_size2))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto scan_free;
                    }
                // Returns the index in R4. Adding 0 sets the flags from the result as the other
                // exits do.
                found_index:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    uint left_result = ctx.R4;
                    uint right_result = 0;
                    uint temp_result = left_result + right_result;
                    ctx.N = (int)temp_result < 0; ctx.Z = temp_result == 0;
                    ctx.C = temp_result < left_result;
                    ctx.V = (int)(((left_result ^ temp_result) & (right_result ^ temp_result))) < 0;
                    ctx.R0 = temp_result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue;
                // Reached with R4 at a free but too-small entry, which is checked again first. R5
                // is reused as the used-bit mask and R1 holds the count; the header pointer is no
                // longer needed.
                scan_free:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint left_index2 = ctx.R4;
                    uint right_index2 = ctx.R2;
                    uint temp_index2 = left_index2 - right_index2;
                    ctx.N = (int)temp_index2 < 0;
                    ctx.V = (int)(((left_index2 ^ right_index2) & (left_index2 ^ temp_index2))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto not_found;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 1;
                    ctx.R1 = ctx.R2;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 4, 671098880);
                        ctx.R0 = ctx.R0 & ctx.R5;
                        uint usedBit3 = ctx.R0;
                        ctx.Z = usedBit3 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 16, 3673348850);
                            uint left_size3 = ctx.R0;
                            uint right_size3 = ctx.R6;
                            uint temp_size3 = left_size3 - right_size3;
                            ctx.N = (int)temp_size3 < 0;
                            ctx.V = (int)(((left_size3 ^ right_size3) & (left_size3 ^ temp_size3))) < 0;
                            // N == V here means size >= request in signed terms, so the first free
                            // entry meeting that test is returned.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto found_index;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R3 = ctx.R3 + 24;
                        uint left_index3 = ctx.R4;
                        uint right_index3 = ctx.R1;
                        uint temp_index3 = left_index3 - right_index3;
                        ctx.N = (int)temp_index3 < 0;
                        ctx.V = (int)(((left_index3 ^ right_index3) & (left_index3 ^ temp_index3))) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // When the scan runs out of entries, no fit was found and the result is -1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto not_found;
                }
                // Best-fit setup: R7 is the best index, starting at -1, and R1 is the smallest
                // fitting size seen so far. Because R1 starts at 147457, a block is picked only if
                // its size is below that value.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R7 = 1;
                ctx.R7 = 0u - ctx.R7;
                ctx.R1 = 147457;
                ctx.R4 = 0;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R5 + 8, 1117012628);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R5 + 12, 3658471951);
                uint left_best = ctx.R4;
                uint right_best = ctx.R2;
                uint temp_best = left_best - right_best;
                ctx.N = (int)temp_best < 0;
                ctx.V = (int)(((left_best ^ right_best) & (left_best ^ temp_best))) < 0;
                // With a count of 0 or less, the loop is skipped and R7 = -1 is returned.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 4, 671098880);
                        ctx.R0 = ctx.R0 & ctx.R5;
                        uint usedBit4 = ctx.R0;
                        ctx.Z = usedBit4 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 16, 3674462979);
                            uint left_fit = ctx.R0;
                            uint right_fit = ctx.R6;
                            uint temp_fit = left_fit - right_fit;
                            ctx.N = (int)temp_fit < 0;
                            ctx.V = (int)(((left_fit ^ right_fit) & (left_fit ^ temp_fit))) < 0;
                            // Entries smaller than the request are skipped. Among fitting entries,
                            // only a strictly smaller size replaces the best, so ties keep the
                            // earlier index. For a request of 100 with free sizes 200, 120 and 120
                            // at indices 1 to 3, the result is 2.
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint left_smaller = ctx.R0;
                                uint right_smaller = ctx.R1;
                                uint temp_smaller = left_smaller - right_smaller;
                                ctx.N = (int)temp_smaller < 0;
                                ctx.V = (int)(((left_smaller ^ right_smaller) & (left_smaller ^ temp_smaller))) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R7 = ctx.R4;
                                    ctx.R1 = ctx.R0;
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R3 = ctx.R3 + 24;
                        uint left_next = ctx.R4;
                        uint right_next = ctx.R2;
                        uint temp_next = left_next - right_next;
                        ctx.N = (int)temp_next < 0;
                        ctx.V = (int)(((left_next ^ right_next) & (left_next ^ temp_next))) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Returns R7, which is -1 if no free entry fit.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint left_bestIndex = ctx.R7;
                uint right_bestIndex = 0;
                uint temp_bestIndex = left_bestIndex + right_bestIndex;
                ctx.N = (int)temp_bestIndex < 0; ctx.Z = temp_bestIndex == 0;
                ctx.C = temp_bestIndex < left_bestIndex;
                ctx.V = (int)(((left_bestIndex ^ temp_bestIndex) & (right_bestIndex ^ temp_bestIndex))) < 0;
                ctx.R0 = temp_bestIndex;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            // Computes 0 - 1 = 0xFFFFFFFF and sets the flags as a subtract would, so callers see N
            // set and Z clear.
            not_found:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                uint left_neg = 0;
                uint right_neg = ctx.R0;
                uint temp_neg = left_neg - right_neg;
                ctx.N = (int)temp_neg < 0; ctx.Z = temp_neg == 0;
                ctx.C = left_neg >= right_neg;
                ctx.V = (int)(((left_neg ^ right_neg) & (left_neg ^ temp_neg))) < 0;
                ctx.R0 = temp_neg;
            // Restores R4 to R7 for every exit path. The link value is then popped into R1, so the
            // result in R0 is preserved.
            epilogue:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp_2 = ctx.R13;
                uint popAddr = sp_2;
                ctx.R4 = Memory.Read32(popAddr, 1191724808u);
                ctx.R5 = Memory.Read32(popAddr + 4, 1191724808u);
                ctx.R6 = Memory.Read32(popAddr + 8, 1191724808u);
                ctx.R7 = Memory.Read32(popAddr + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 4);
                ctx.R13 = sp_2 + 16;
                uint sp_3 = ctx.R13;
                uint popAddr_2 = sp_3;
                ctx.R1 = Memory.Read32(popAddr_2, 0u);
                ctx.R13 = sp_3 + 4;
                uint targetAddr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                // Only a target inside the 168-byte window at 134230118 raises JumpError; other
                // mismatched targets go through IndirectJump.
                if ((targetAddr & ~1U) != return_addr) { if ((uint)(targetAddr & ~1U) - 134230118U < 168U) { throw LibRecomp.Recomp.JumpError("MemorySearchFromFront", 134230284u, targetAddr); } else LibRecomp.Recomp.IndirectJump(ctx, targetAddr); }
            }
        }
    }
}
