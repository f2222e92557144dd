/*
 * Runs four ARM routines against a shared RecompContext, whose registers R0–R14 and N, Z, C, V
 * flags act as the CPU state, with AGBModern.Memory as the address space. Each method pushes the
 * registers it clobbers onto the stack at R13, runs its body, and pops them back. It then either
 * returns normally, when the popped address matches the caller's R14, or continues through
 * LibRecomp.Recomp.IndirectJump. Every block adds its cost to AGBModern.Scheduler.Cycles and calls
 * HandleEvents once Cycles reaches NextEvent, so timed events fire between instruction blocks. Two
 * methods scan a pointer table reached through a fixed global word, testing each slot with
 * EntityIsValid; one forwards its argument to two callees in turn; the last repeatedly shifts a
 * word at offset 372 of a block and runs DungeonRunFrameActions after each shift.
 */
using System;
using System.Runtime.CompilerServices;

#pragma warning disable CS0219, IDE0059

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Visits 16 table slots (R5 = 0..15). For each valid pointer whose byte at
        /// [pointer+112]+64 is not 65, it calls _call_via_r6 with that pointer in R0, while R6
        /// still holds the caller's R0.
        /// </summary>
        public static void sub_808563C(LibRecomp.RecompContext ctx) {
            // The caller's return address with bit 0 cleared; the epilogue compares the popped
            // address against it to decide whether an ordinary C# return is enough.
            uint reentryAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            // Lets scheduled events run before the body continues once the cycle budget is
            // reached.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint r13_2 = ctx.R13;
            // Reserves 16 bytes for R4, R5, R6 and R14, stored lowest address first; the epilogue
            // reads them back in the same order.
            uint r13_3 = r13_2 - 16;
            AGBModern.Memory.Write32(r13_3, ctx.R4);
            AGBModern.Memory.Write32(r13_3 + 4, ctx.R5);
            AGBModern.Memory.Write32(r13_3 + 8, ctx.R6);
            AGBModern.Memory.Write32(r13_3 + 12, ctx.R14);
            // The four stores form one burst, so part of their per-access cost is refunded here.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_3, 4);
            ctx.R13 = r13_2 - 16;
            // R6 carries the caller's R0 through the whole loop, because R0 is overwritten by
            // every call.
            ctx.R6 = ctx.R0;
            ctx.R5 = 0u;
            do {
                AGBModern.Scheduler.Cycles += (4) + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = 33797144;
                // The table base is read from a fixed global word on each pass rather than cached,
                // so a change made by a callee is seen on the next slot.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1242319372);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79244;
                // Slot address = base + 79244 + R5*4; for R5 = 3 that is base + 79256.
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4156553151);
                uint a0 = ctx.R4;
                uint a1 = 0;
                // Adding zero copies R4 into R0 and sets N and Z from it; C and V always come out
                // false in this form.
                uint a5 = a0 + a1;
                ctx.N = (int)a5 < 0;
                ctx.Z = a5 == 0;
                ctx.C = a5 < a0;
                ctx.V = (int)((a0 ^ a5) & (a1 ^ a5)) < 0;
                ctx.R0 = a5;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764119;
                // R14 is set with bit 0 on. If the callee leaves the runtime unwinding and
                // TryResumeAt refuses the same address with bit 0 cleared, this method returns at
                // once and skips its epilogue.
                Funcs.EntityIsValid(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764118u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so Z is
                // set when that byte is zero (e.g. 0x100 counts as false).
                ctx.R0 = ctx.R0 << 24;
                uint a6 = ctx.R0;
                ctx.Z = a6 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Follows the pointer at slot+112 and reads the byte 64 past it; a value of 65
                    // skips the call for this slot.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112, 2013296640);
                    ctx.R0 = ctx.R0 + 64;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489845250);
                    uint a7 = ctx.R0 - 65;
                    ctx.Z = a7 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint a8 = ctx.R4;
                        uint a9 = 0;
                        uint ab = a8 + a9;
                        ctx.N = (int)ab < 0;
                        ctx.Z = ab == 0;
                        ctx.C = ab < a8;
                        ctx.V = (int)((a8 ^ ab) & (a9 ^ ab)) < 0;
                        ctx.R0 = ab;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // When _call_via_r6 runs, the slot pointer is in R0 and the caller's R0 is
                        // in R6.
                        ctx.R14 = 134764141;
                        Funcs._call_via_r6(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764140u)) return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                uint ac = ctx.R5;
                uint ad = 15;
                uint af = ac - ad;
                ctx.N = (int)af < 0;
                ctx.Z = af == 0;
                ctx.C = ac >= ad;
                ctx.V = (int)((ac ^ ad) & (ac ^ af)) < 0;
                // Breaks when R5 > 15 as a signed compare (not equal and N == V), so slots 0
                // through 15 are visited, 16 in all.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while(true);
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_6 = ctx.R13;
            uint a = r13_6;
            // Restores R4–R6 from the entry frame, then pops the saved R14 into R0; R0 is free
            // here because the routine leaves no result.
            ctx.R4 = AGBModern.Memory.Read32(a, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(a + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(a + 8, 1191200512);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(a, 3);
            ctx.R13 = r13_6 + 12;
            uint r13_8 = ctx.R13;
            uint b = r13_8;
            ctx.R0 = AGBModern.Memory.Read32(b, 3021517848);
            ctx.R13 = r13_8 + 4;
            uint c = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(c, (c & 1) != 0);
            // A return address equal to the caller's means an ordinary C# return is enough.
            // Otherwise a target inside the 66-byte window from 134764094 raises JumpError, and
            // any other target goes to IndirectJump.
            if ((c & ~1u) != reentryAddress) {
                if (((c & ~1u) - (134764094u)) < 66) throw LibRecomp.Recomp.JumpError("sub_808563C", 134764150u, c);
                LibRecomp.Recomp.IndirectJump(ctx, c);
            }
        }

        /// <summary>
        /// Searches 20 table slots (R5 = 0..19) for the first valid pointer whose byte at
        /// [pointer+112]+164 equals the low byte of the incoming R0. It returns that pointer in R0,
        /// or 0 when no slot matches.
        /// </summary>
        public static void GetEntityFromMonsterBehavior(LibRecomp.RecompContext ctx) {
            uint reentryAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint r13_2 = ctx.R13;
            uint r13_3 = r13_2 - 16;
            AGBModern.Memory.Write32(r13_3, ctx.R4);
            AGBModern.Memory.Write32(r13_3 + 4, ctx.R5);
            AGBModern.Memory.Write32(r13_3 + 8, ctx.R6);
            AGBModern.Memory.Write32(r13_3 + 12, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_3, 4);
            ctx.R13 = r13_2 - 16;
            // Shifting left, then right, by 24 keeps only the low byte of the argument: 0x1234
            // becomes 0x34, so the compare below works on the same width as Read8.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R5 = 0u;
            bool found = false;
            do {
                AGBModern.Scheduler.Cycles += (4) + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = 33797144;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1242122761);
                ctx.R1 = ctx.R5 << 2;
                // This table starts at base + 79308, 64 bytes past the one scanned by sub_808563C
                // (79244), through the same global base word.
                ctx.R2 = 79308;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4156553151);
                uint ae = ctx.R4;
                uint af = 0;
                uint b1 = ae + af;
                ctx.N = (int)b1 < 0;
                ctx.Z = b1 == 0;
                ctx.C = b1 < ae;
                ctx.V = (int)((ae ^ b1) & (af ^ b1)) < 0;
                ctx.R0 = b1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764189;
                Funcs.EntityIsValid(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764188u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint b2 = ctx.R0;
                ctx.Z = b2 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112, 2013296640);
                    ctx.R0 = ctx.R0 + 164;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506819333);
                    // A zero difference means the byte matches R6; only then does the search stop.
                    uint b3 = ctx.R0 - ctx.R6;
                    ctx.Z = b3 == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint b4 = ctx.R4;
                        uint b5 = 0;
                        uint b7 = b4 + b5;
                        ctx.N = (int)b7 < 0;
                        ctx.Z = b7 == 0;
                        ctx.C = b7 < b4;
                        ctx.V = (int)((b4 ^ b7) & (b5 ^ b7)) < 0;
                        // R0 now holds the matching pointer as the return value, and found skips
                        // the zero fallback below.
                        ctx.R0 = b7;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                uint b8 = ctx.R5;
                uint b9 = 19;
                uint bb = b8 - b9;
                ctx.N = (int)bb < 0;
                ctx.Z = bb == 0;
                ctx.C = b8 >= b9;
                ctx.V = (int)((b8 ^ b9) & (b8 ^ bb)) < 0;
                // Breaks once R5 > 19, so 20 slots are tried when no match turns up.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while(true);
            // Runs only when the loop ended without a match, so the caller gets 0.
            if (!found) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint bc = 0;
                ctx.N = (int)bc < 0;
                ctx.Z = bc == 0;
                ctx.R0 = bc;
            }
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_7 = ctx.R13;
            uint bd = r13_7;
            ctx.R4 = AGBModern.Memory.Read32(bd, 1191724808);
            ctx.R5 = AGBModern.Memory.Read32(bd + 4, 1191724808);
            ctx.R6 = AGBModern.Memory.Read32(bd + 8, 1191724808);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(bd, 3);
            ctx.R13 = r13_7 + 12;
            uint r13_9 = ctx.R13;
            uint be = r13_9;
            // The saved R14 is popped into R1, not R0, so the result in R0 survives the epilogue.
            ctx.R1 = AGBModern.Memory.Read32(be, 0);
            ctx.R13 = r13_9 + 4;
            uint bf = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(bf, (bf & 1) != 0);
            if ((bf & ~1u) != reentryAddress) {
                // Same return rule as sub_808563C, but the window that raises JumpError is 68
                // bytes from 134764162.
                if (((bf & ~1u) - (134764162u)) < 68) throw LibRecomp.Recomp.JumpError("GetEntityFromMonsterBehavior", 134764228u, bf);
                LibRecomp.Recomp.IndirectJump(ctx, bf);
            }
        }

        /// <summary>
        /// Saves R4 and R14 and keeps the incoming R0 in R4. It calls sub_80694C0 with R3 = 1 and
        /// R0–R2 unchanged, then calls UpdateEntityPixelPos with the saved R0 and R1 = 0.
        /// </summary>
        public static void sub_80856C8(LibRecomp.RecompContext ctx) {
            uint reentryAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint r13_2 = ctx.R13;
            uint r13_3 = r13_2 - 8;
            AGBModern.Memory.Write32(r13_3, ctx.R4);
            AGBModern.Memory.Write32(r13_3 + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_3, 2);
            ctx.R13 = r13_2 - 8;
            uint r0 = ctx.R0;
            uint r1 = 0;
            uint r2 = r0 + r1;
            ctx.C = r2 < r0;
            ctx.V = (int)((r0 ^ r2) & (r1 ^ r2)) < 0;
            // R4 is preserved across calls, so the argument is still available after sub_80694C0
            // returns.
            ctx.R4 = r2;
            uint rr = 1;
            ctx.N = (int)rr < 0;
            ctx.Z = rr == 0;
            // N and Z come from the constant 1, not from R4, because this later flag-setting move
            // overrides them; C and V keep the values from the copy.
            ctx.R3 = rr;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764243;
            Funcs.sub_80694C0(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764242u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint rr0 = ctx.R4;
            uint rr1 = 0;
            uint rr2 = rr0 + rr1;
            ctx.C = rr2 < rr0;
            ctx.V = (int)((rr0 ^ rr2) & (rr1 ^ rr2)) < 0;
            ctx.R0 = rr2;
            uint rr3 = 0;
            ctx.N = (int)rr3 < 0;
            ctx.Z = rr3 == 0;
            ctx.R1 = rr3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764251;
            // UpdateEntityPixelPos receives the same R0 that sub_80694C0 got, with R1 = 0.
            Funcs.UpdateEntityPixelPos(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764250u)) return;
            AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_2_ = ctx.R13;
            uint rr4 = r13_2_;
            // The frame is 8 bytes: R4 at R13 and the return address at R13+4, which is popped
            // into R0.
            ctx.R4 = AGBModern.Memory.Read32(rr4, 1191200512);
            ctx.R13 = r13_2_ + 4;
            uint rr5 = ctx.R13;
            uint rr6 = rr5;
            ctx.R0 = AGBModern.Memory.Read32(rr6, 3052451312);
            ctx.R13 = rr5 + 4;
            uint rr7 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(rr7, (rr7 & 1) != 0);
            if ((rr7 & ~1u) != reentryAddress) {
                if (((rr7 & ~1u) - (134764234u)) < 22) throw LibRecomp.Recomp.JumpError("sub_80856C8", 134764254u, rr7);
                LibRecomp.Recomp.IndirectJump(ctx, rr7);
            }
        }

        /// <summary>
        /// Takes a pointer in R0 and a value in R1 and calls sub_80861D4(pointer, 6, value). It
        /// raises the word at [pointer+112]+372 by 512 five times, stores value &amp; 7 at offset
        /// 70 of that block, and calls sub_806CE68(pointer, value). It then lowers the word by 512
        /// five times and finally zeroes it, running DungeonRunFrameActions(70) after each change.
        /// </summary>
        public static void sub_80856E0(LibRecomp.RecompContext ctx) {
            uint reentryAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint r13_2 = ctx.R13;
            uint r13_3 = r13_2 - 20;
            AGBModern.Memory.Write32(r13_3, ctx.R4);
            AGBModern.Memory.Write32(r13_3 + 4, ctx.R5);
            AGBModern.Memory.Write32(r13_3 + 8, ctx.R6);
            AGBModern.Memory.Write32(r13_3 + 12, ctx.R7);
            AGBModern.Memory.Write32(r13_3 + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_3, 5);
            ctx.R13 = r13_2 - 20;
            // R8 is a high register, so it is copied through R7 and pushed as a separate 4-byte
            // slot below the 20-byte frame; the epilogue pops that slot first.
            ctx.R7 = ctx.R8;
            uint r13_4 = ctx.R13;
            AGBModern.Memory.Write32(r13_4 - 4, ctx.R7);
            ctx.R13 = r13_4 - 4;
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 112, 472914992);
            // R8 holds the pointer read from offset 112 of the R0 block; the loops and the byte
            // store below address fields of that block.
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R6;
            // Arguments for sub_80861D4: R0 = the block pointer, R1 = 6, R2 = the incoming R1 kept
            // in R7.
            ctx.R1 = 6;
            uint rr2 = ctx.R7;
            uint rr3 = 0;
            uint rr4 = rr2 + rr3;
            ctx.N = (int)rr4 < 0;
            ctx.Z = rr4 == 0;
            ctx.C = rr4 < rr2;
            ctx.V = (int)((rr2 ^ rr4) & (rr3 ^ rr4)) < 0;
            ctx.R2 = rr4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764281;
            Funcs.sub_80861D4(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764280u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = 186;
            // 186 << 1 = 372, so R5 points at the word at R8+372; the second loop and the final
            // store use the same address.
            ctx.R5 = ctx.R5 << 1;
            ctx.R5 = ctx.R5 + ctx.R8;
            // R4 counts 4, 3, 2, 1, 0, and the loop exits only after the decrement takes it to -1,
            // so the body runs five times.
            ctx.R4 = 4;
            do {
                AGBModern.Scheduler.Cycles += (1) + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 8978569);
                ctx.R1 = 128;
                // 128 << 2 = 512 is added to the word and written back on each pass, so five
                // passes raise it by 2560.
                ctx.R1 = ctx.R1 << 2;
                uint rr5 = ctx.R0;
                uint rr6 = ctx.R1;
                uint rr7 = rr5 + rr6;
                ctx.C = rr7 < rr5;
                ctx.V = (int)((rr5 ^ rr7) & (rr6 ^ rr7)) < 0;
                ctx.R0 = rr7;
                AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                uint rr8 = 70;
                ctx.N = (int)rr8 < 0;
                ctx.Z = rr8 == 0;
                ctx.R0 = rr8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764305;
                // R0 = 70 is the argument to DungeonRunFrameActions on every pass.
                Funcs.DungeonRunFrameActions(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764304u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 1;
                uint rr9 = ctx.R4;
                uint rre = 0;
                uint rrf = rr9 - rre;
                ctx.N = (int)rrf < 0;
                ctx.V = (int)((rr9 ^ rre) & (rr9 ^ rrf)) < 0;
                // N != V after comparing with zero means R4 has gone negative as a signed value.
                if (ctx.N != ctx.V) break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while(true);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            ctx.R1 = 7;
            ctx.R0 = ctx.R7;
            // Keeps the low three bits of the incoming R1: 13 & 7 = 5, written as a byte at R8+70.
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = ctx.R8;
            ctx.R1 = ctx.R1 + 70;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
            ctx.R0 = ctx.R6;
            uint rr18 = ctx.R7;
            uint rr19 = 0;
            uint rr20 = rr18 + rr19;
            ctx.N = (int)rr20 < 0;
            ctx.Z = rr20 == 0;
            ctx.C = rr20 < rr18;
            ctx.V = (int)((rr18 ^ rr20) & (rr19 ^ rr20)) < 0;
            ctx.R1 = rr20;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764331;
            Funcs.sub_806CE68(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764330u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = 186;
            ctx.R5 = ctx.R5 << 1;
            ctx.R5 = ctx.R5 + ctx.R8;
            ctx.R4 = 4;
            do {
                AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 406853696);
                // 4294966784 is 2^32 − 512, so the wrapping add lowers the word by 512. Five
                // passes take back the 2560 added earlier if the callees left the word alone.
                ctx.R1 = 4294966784;
                uint rr5 = ctx.R0;
                uint rr6 = ctx.R1;
                uint rr7 = rr5 + rr6;
                ctx.C = rr7 < rr5;
                ctx.V = (int)((rr5 ^ rr7) & (rr6 ^ rr7)) < 0;
                ctx.R0 = rr7;
                AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                uint rr8 = 70;
                ctx.N = (int)rr8 < 0;
                ctx.Z = rr8 == 0;
                ctx.R0 = rr8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764353;
                Funcs.DungeonRunFrameActions(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764352u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 1;
                uint rr9 = ctx.R4;
                uint rre = 0;
                uint rrf = rr9 - rre;
                ctx.N = (int)rrf < 0;
                ctx.V = (int)((rr9 ^ rre) & (rr9 ^ rrf)) < 0;
                if (ctx.N != ctx.V) break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while(true);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R1 = 186;
            uint rr10 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & 2147483648) != 0;
            ctx.R1 = rr10;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R0 = 0;
            // After the loop, the word at R8+372 is set to 0 outright, whatever value the loops
            // left.
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            uint rr11 = 70;
            ctx.N = (int)rr11 < 0;
            ctx.Z = rr11 == 0;
            ctx.R0 = rr11;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764375;
            // One more DungeonRunFrameActions(70) runs after the reset, before the epilogue.
            Funcs.DungeonRunFrameActions(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134764374u)) return;
            AGBModern.Scheduler.Cycles += (3) + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint r13_2_1 = ctx.R13;
            uint rr12 = r13_2_1;
            // Pops the R8 slot first (through R3, since the pop must land in a low register), then
            // R4–R7, then the return address into R0.
            ctx.R3 = AGBModern.Memory.Read32(rr12, 3169893616);
            ctx.R13 = r13_2_1 + 4;
            ctx.R8 = ctx.R3;
            uint rr13 = ctx.R13;
            uint rr14 = rr13;
            ctx.R4 = AGBModern.Memory.Read32(rr14, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(rr14 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(rr14 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(rr14 + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(rr14, 4);
            ctx.R13 = rr13 + 16;
            uint rr15 = ctx.R13;
            uint rr16 = rr15;
            ctx.R0 = AGBModern.Memory.Read32(rr16, 4261477888);
            ctx.R13 = rr15 + 4;
            uint rr17 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(rr17, (rr17 & 1) != 0);
            if ((rr17 & ~1u) != reentryAddress) {
                // Same return rule as the other methods, with a 130-byte window from 134764258
                // raising JumpError.
                if (((rr17 & ~1u) - (134764258u)) < 130) throw LibRecomp.Recomp.JumpError("sub_80856E0", 134764382u, rr17);
                LibRecomp.Recomp.IndirectJump(ctx, rr17);
            }
        }
    }
}
