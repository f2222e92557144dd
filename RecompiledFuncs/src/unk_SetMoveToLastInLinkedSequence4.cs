/*
 * Two routines with the same steps, differing only in sizes. Each takes a table base in R0 and an
 * entry index in R1. Entries are 8 bytes apart, and bit 7 of an entry's first byte is used as a
 * mark. Each routine marks the chosen entry, has unk_GetLinkedSequences* fill a stack buffer from
 * the table, asks unk_FindMarkedMoveInLinkedSequences* which buffer block holds the mark, swaps
 * that block with the next one, and writes the buffer back through unk_LinkedSequencesToMoves*. It
 * then finds the first still-marked table entry, clears its mark and returns that entry's index in
 * R0. The 4 variant uses four 32-byte blocks; the 8 variant uses eight 64-byte blocks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works on the shared register context: R0 is the table base and R1 an entry index, and
        /// the resulting index comes back in R0. R4–R8 and the stack pointer are restored before it
        /// returns through the saved link register.
        /// </summary>
        public static void unk_SetMoveToLastInLinkedSequence4(RecompContext ctx) {
            // Clearing bit 0 strips the Thumb marker, so the popped target can be compared with
            // the address where the caller expects to resume.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8,3,4,0,1);
            // Services any scheduler event that has come due before the routine touches memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var __saved_sp = ctx.R13;
            ctx.R13 -= 20u;
            // R4–R7 and the link register are stored as one 20-byte block, lowest register at the
            // lowest address, which is the layout the epilogue reads back.
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            // Refunds cycles because the five stores are sequential accesses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R13 = __saved_sp - 20u;
            // R8 is a high register that this push cannot list directly, so it is copied through
            // R7 and gets its own 4-byte slot below the block.
            ctx.R7 = ctx.R8;
            // push.w {r7}
            ctx.R13 -= 4u;
            Memory.Write32(ctx.R13, ctx.R7);
            // Reserves a 128-byte scratch buffer of four 32-byte blocks, which the helper calls
            // fill and read through R13.
            ctx.R13 -= 128u;
            // The base and the incoming index are kept in callee-saved R7 and R8 across the calls.
            // R8 also remains the return value if the final scan finds no marked entry.
            ctx.R7 = ctx.R0;
            ctx.R8 = ctx.R1;
            // The entry address is base + index*8; for example, base 0x02000000 and index 2 give
            // 0x02000010.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R2 = Memory.Read8(ctx.R0, 0x43114311u);
            ctx.R1 = 128;
            // Sets bit 7 of the entry's first byte and leaves the other seven bits unchanged.
            ctx.R1 = ctx.R1 | ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // Copies the base into R0 with the flag updates of an add of zero, so the flags match
            // the emulated instruction.
            var __x = ctx.R7;
            var __y = 0u;
            var __result = __x + __y;
            ctx.N = (int)__result < 0;
            ctx.Z = __result == 0u;
            ctx.C = __result < __x;
            ctx.V = (int)(((__x ^ __result) & (__y ^ __result))) < 0;
            ctx.R0 = __result;
            // Passes the start of the scratch buffer as the second argument.
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // The return address has bit 0 set for Thumb; TryResumeAt is given the same address
            // with that bit clear.
            ctx.R14 = 0x8092FA1;
            Funcs.unk_GetLinkedSequences4(ctx);
            // If an unwind is in progress and cannot resume at this call's return point, the
            // routine exits at once without restoring registers or the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092FA0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // Only the buffer is passed; the block index comes back in R0.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x8092FA7;
            Funcs.unk_FindMarkedMoveInLinkedSequences44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092FA6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R3 = ctx.R0;
            // cmp.w r3, #2
            uint __left = ctx.R3;
            uint __right = 2u;
            uint __result7 = __left - __right;
            ctx.Z = __result7 == 0u;
            ctx.C = __left >= __right;
            // The unsigned compare skips the swap when the index is above 2, which also skips any
            // value that is negative as a signed number. Indices 0, 1 and 2 swap with the
            // following block, so block 3, the last one, is never paired with memory past the
            // buffer.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(7,0,0,0,0);
                // R4 points at block R3 and R5 at block R3+1, 32 bytes apart; for index 1 these
                // are sp+32 and sp+64.
                ctx.R1 = ctx.R3 << 5;
                ctx.R0 = ctx.R3 + 1;
                ctx.R0 = ctx.R0 << 5;
                ctx.R2 = ctx.R13;
                ctx.R5 = ctx.R0 + ctx.R2;
                ctx.R4 = ctx.R1 + ctx.R2;
                // The counter runs down from 3 and the loop stops once it goes negative. That
                // gives four passes of 8 bytes, which covers one whole 32-byte block.
                ctx.R6 = 3u;
                do {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,0,1,5,1);
                    // Polls for due events on every pass, as the prologue does.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Both 8-byte pieces are loaded before either is stored, so each pass
                    // exchanges the pieces instead of copying one over the other.
                    ctx.R2 = Loads.Word(ctx.R4, 0x68286828u);
                    ctx.R3 = Loads.Word(ctx.R4 + 4, 0x68696869u);
                    ctx.R0 = Loads.Word(ctx.R5, 0xC403C403u);
                    ctx.R1 = Loads.Word(ctx.R5 + 4, 0xC50CC50Cu);
                    var addr = ctx.R4;
                    Memory.Write32(addr, ctx.R0);
                    Memory.Write32(addr+4, ctx.R1);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R4 = ctx.R4 + 8;
                    var addr1 = ctx.R5;
                    Memory.Write32(addr1, ctx.R2);
                    Memory.Write32(addr1+4, ctx.R3);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 2);
                    ctx.R5 = ctx.R5 + 8;
                    ctx.R6 = ctx.R6 - 1;
                    var __x0 = ctx.R6;
                    var __y0 = 0u;
                    var __result0 = __x0 - __y0;
                    ctx.N = (int)__result0 < 0;
                    ctx.V = (int)(((__x0 ^ __y0) & (__x0 ^ __result0))) < 0;
                    // Subtracting zero leaves V clear, so N != V reduces to the counter having
                    // become negative.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // Passes the table base in R0 and the buffer in R1, so the possibly reordered buffer
            // is written back into the table.
            var __x1 = ctx.R7;
            var __y1 = 0u;
            var __result1 = __x1 + __y1;
            ctx.N = (int)__result1 < 0;
            ctx.Z = __result1 == 0u;
            ctx.C = __result1 < __x1;
            ctx.V = (int)(((__x1 ^ __result1) & (__y1 ^ __result1))) < 0;
            ctx.R0 = __result1;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x8092FD5;
            Funcs.unk_LinkedSequencesToMoves4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092FD4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // Scans entries from the table base. R3 holds the index, R5 the bit-7 test mask and R4
            // the mask that clears it.
            ctx.R3 = 0u;
            ctx.R5 = 128;
            ctx.R4 = 127;
            ctx.R1 = ctx.R7;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R2 = Memory.Read8(ctx.R1, 0x40104010u);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                // An unmarked entry falls through to the step to the next 8-byte entry.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                    var __x2 = ctx.R4;
                    var __y2 = 0u;
                    var __result2 = __x2 + __y2;
                    ctx.C = __result2 < __x2;
                    ctx.V = (int)(((__x2 ^ __result2) & (__y2 ^ __result2))) < 0;
                    ctx.R0 = __result2;
                    // Clears bit 7 of the first marked entry found, records its index in R8 and
                    // ends the scan, so only that one entry is unmarked.
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R8 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R1 = ctx.R1 + 8;
                ctx.R3 = ctx.R3 + 1;
                    var __x3 = ctx.R3;
            var __y3 = 3u;
            var __result3 = __x3 - __y3;
            ctx.N = (int)__result3 < 0;
            ctx.Z = __result3 == 0u;
            ctx.C = __x3 >= __y3;
            ctx.V = (int)(((__x3 ^ __y3) & (__x3 ^ __result3))) < 0;
                // The loop ends once the index is greater than 3 in a signed compare, so entries 0
                // to 3 are examined.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } while (true);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,0,2,1,2);
            // The result index moves to R0 before R8 is overwritten with its saved value.
            ctx.R0 = ctx.R8;
            // The buffer is released first, because the saved R8 slot lies directly above it and
            // is popped next.
            ctx.R13 += 128u;
            var addr2 = ctx.R13;
            ctx.R3 = Memory.Read32(addr2, 0xBCF0BCF0u);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            
            var addr4 = ctx.R13;
                        // Restores R4–R7 from the prologue's block; the slot after them holds the
                        // saved link register.
                        ctx.R4 = Memory.Read32(addr4, 0x47084708u);
            ctx.R5 = Memory.Read32(addr4 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(addr4 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(addr4 + 12, 0x47084708u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 4);
            ctx.R13 = addr4 + 16u;
            var addr3 = ctx.R13;
            ctx.R1 = Memory.Read32(addr3, 0u);
            ctx.R13 += 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Returning to the address the caller supplied ends the method normally; any other
            // target needs a jump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // A target within 0x84 bytes above 0x8092F82, the span holding this routine's own
                // resume addresses, cannot be entered partway through the method and raises a
                // JumpError. Any other target goes through IndirectJump.
                if ((target & 0xFFFFFFFEu) - 0x8092F82u < 0x84u) {
                    throw Recomp.JumpError("unk_SetMoveToLastInLinkedSequence4", 0x8093004u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Follows the same steps as the 4 variant scaled to eight blocks: a 512-byte buffer,
        /// 64-byte blocks, a swap bound of 6 and a final scan of entries 0 to 7.
        /// </summary>
        public static void unk_SetMoveToLastInLinkedSequence8(RecompContext ctx) {
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9,4,4,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var __saved_sp = ctx.R13;
            ctx.R13 -= 20u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R13 = __saved_sp - 20u;
            ctx.R7 = ctx.R8;
            // push.w {r7}
            ctx.R13 -= 4u;
            Memory.Write32(ctx.R13, ctx.R7);
            // Adding 0xFFFFFE00 wraps around to a subtraction of 512, which reserves the scratch
            // buffer of eight 64-byte blocks.
            ctx.R4 = 0xFFFFFE00;
            ctx.R13 += ctx.R4;
            ctx.R7 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R2 = Memory.Read8(ctx.R0, 0x43114311u);
            ctx.R1 = 128;
            ctx.R1 = ctx.R1 | ctx.R2;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            var __x = ctx.R7;
            var __y = 0u;
            var __result = __x + __y;
            ctx.N = (int)__result < 0;
            ctx.Z = __result == 0u;
            ctx.C = __result < __x;
            ctx.V = (int)(((__x ^ __result) & (__y ^ __result))) < 0;
            ctx.R0 = __result;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x809302B;
            // Calls the 8-block fill helper with the same register arguments as the 4 variant.
            Funcs.unk_GetLinkedSequences8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809302A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x8093031;
            Funcs.unk_FindMarkedMoveInLinkedSequences88(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093030)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R3 = ctx.R0;
            // cmp.w r3, #6
            uint __left = ctx.R3;
            uint __right = 6u;
            uint __result7 = __left - __right;
            ctx.Z = __result7 == 0u;
            ctx.C = __left >= __right;
            // Indices 0 to 6 swap block R3 with block R3+1. Above 6 (unsigned) nothing is swapped,
            // so block 7 is never paired with memory past the buffer.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(7,0,0,0,0);
                // Blocks are 64 bytes apart here; index 3 gives R4 = sp+192 and R5 = sp+256.
                ctx.R1 = ctx.R3 << 6;
                ctx.R0 = ctx.R3 + 1;
                ctx.R0 = ctx.R0 << 6;
                ctx.R2 = ctx.R13;
                ctx.R5 = ctx.R0 + ctx.R2;
                ctx.R4 = ctx.R1 + ctx.R2;
                // Eight passes, as the counter goes from 7 down to -1, move 8 bytes each and
                // exchange a full 64-byte block.
                ctx.R6 = 7u;
                do {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,0,1,5,1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R2 = Loads.Word(ctx.R4, 0x68286828u);
                    ctx.R3 = Loads.Word(ctx.R4 + 4, 0x68696869u);
                    ctx.R0 = Loads.Word(ctx.R5, 0xC403C403u);
                    ctx.R1 = Loads.Word(ctx.R5 + 4, 0xC50CC50Cu);
                    var addr = ctx.R4;
                    Memory.Write32(addr, ctx.R0);
                    Memory.Write32(addr+4, ctx.R1);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R4 = ctx.R4 + 8;
                    var addr1 = ctx.R5;
                    Memory.Write32(addr1, ctx.R2);
                    Memory.Write32(addr1+4, ctx.R3);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 2);
                    ctx.R5 = ctx.R5 + 8;
                    ctx.R6 = ctx.R6 - 1;
                    var __x0 = ctx.R6;
                    var __y0 = 0u;
                    var __result0 = __x0 - __y0;
                    ctx.N = (int)__result0 < 0;
                    ctx.V = (int)(((__x0 ^ __y0) & (__x0 ^ __result0))) < 0;
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            var __x1 = ctx.R7;
            var __y1 = 0u;
            var __result1 = __x1 + __y1;
            ctx.N = (int)__result1 < 0;
            ctx.Z = __result1 == 0u;
            ctx.C = __result1 < __x1;
            ctx.V = (int)(((__x1 ^ __result1) & (__y1 ^ __result1))) < 0;
            ctx.R0 = __result1;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x809305F;
            // Writes the buffer back using the 8-block helper.
            Funcs.unk_LinkedSequencesToMoves8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809305E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            ctx.R3 = 0u;
            ctx.R5 = 128;
            ctx.R4 = 127;
            ctx.R1 = ctx.R7;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R2 = Memory.Read8(ctx.R1, 0x40104010u);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                    var __x2 = ctx.R4;
                    var __y2 = 0u;
                    var __result2 = __x2 + __y2;
                    ctx.V = (int)(((__x2 ^ __result2) & (__y2 ^ __result2))) < 0;
                    ctx.R0 = __result2;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R8 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R1 = ctx.R1 + 8;
                ctx.R3 = ctx.R3 + 1;
                    var __x3 = ctx.R3;
            var __y3 = 7u;
            var __result3 = __x3 - __y3;
            ctx.N = (int)__result3 < 0;
            ctx.Z = __result3 == 0u;
            ctx.V = (int)(((__x3 ^ __y3) & (__x3 ^ __result3))) < 0;
                // The loop ends after index 7, so eight entries are checked.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } while (true);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4,0,2,1,2);
            ctx.R0 = ctx.R8;
            ctx.R3 = 128;
            // 128 shifted left by 2 is 512, the amount reserved in the prologue, so the stack
            // returns to the saved R8 slot.
            var __shifted = ctx.R3 << 2;
            ctx.N = (int)__shifted < 0;
            ctx.Z = __shifted == 0u;
            ctx.C = (ctx.R3 & 0x40000000u) != 0u;
            ctx.R3 = __shifted;
            ctx.R13 += ctx.R3;
            var addr2 = ctx.R13;
            ctx.R3 = Memory.Read32(addr2, 0xBCF0BCF0u);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            
            // Pops R4–R7 in the same order the prologue stored them.
            var addr4 = ctx.R13;
                        ctx.R4 = Memory.Read32(addr4, 0x47084708u);
            ctx.R5 = Memory.Read32(addr4 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(addr4 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(addr4 + 12, 0x47084708u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 4);
            ctx.R13 = addr4 + 16u;
            var addr3 = ctx.R13;
            ctx.R1 = Memory.Read32(addr3, 0u);
            ctx.R13 += 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Here the guarded span is 0x90 bytes from 0x809300A, which covers this routine's
                // own resume addresses.
                if ((target & 0xFFFFFFFEu) - 0x809300Au < 0x90u) {
                    throw Recomp.JumpError("unk_SetMoveToLastInLinkedSequence8", 0x8093098u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
