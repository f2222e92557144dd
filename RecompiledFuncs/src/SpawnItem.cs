/*
 * Emulates a guest CPU routine that spawns an item entity, links it to a map tile, may add the
 * item's price to a running total, and then recounts the entity slots in use. Guest registers and
 * flags live in ctx, guest memory is reached through Read/Write/Word helpers, and the shared
 * Cycles counter is charged for each fetch and checked against NextEvent so scheduler events can
 * run. The routine saves R4–R7 and the link register on the guest stack, then calls
 * SpawnItemEntity. If no entity comes back, it returns 0 in R0. Otherwise it returns 1 after the
 * tile, price and slot-scan steps. Before each guest call R14 is set, and after it the unwind
 * state is checked.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R0 to point at two signed 16-bit values at offsets 0 and 2, R1 to point at
            /// an item record, and the low byte of R2 to hold a flag. The result comes back in R0.
            /// </summary>
            public static void SpawnItem(RecompContext ctx) {
                // The entry return address, with bit 0 cleared, is compared at exit against the
                // popped link word to decide whether this is a plain return.
                var returnAddress = ctx.R14 & ~1u;
                Cycles += ROMFetch(5, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                var var_R13 = ctx.R13;
                // Pushes five words, with R4–R7 at the lowest addresses and R14 last. This lets
                // the epilogue restore four registers and then pop the link word separately.
                var temp_address = var_R13 - 20u;
                Write32(temp_address, ctx.R4);
                Write32(temp_address + 4u, ctx.R5);
                Write32(temp_address + 8u, ctx.R6);
                Write32(temp_address + 12u, ctx.R7);
                Write32(temp_address + 16u, ctx.R14);
                // The charge is reduced because the five stores form one sequential burst.
                Cycles -= SequentialSaving(temp_address, 5);
                ctx.R13 = var_R13 - 20u;
                ctx.R5 = ctx.R0;
                var temp_r1 = ctx.R1;
                var temp_r1_5 = temp_r1 + 0u;
                ctx.V = (int)((temp_r1 ^ temp_r1_5) & (0u ^ temp_r1_5)) < 0;
                ctx.R6 = temp_r1_5;
                // Shifting R2 left and then right by 24 keeps only its low byte. Because the shift
                // is on a uint, R7 falls in 0–255; for example, R2 = 511 gives 255.
                ctx.R2 = ctx.R2 << 24;
                var signedIndex = (ctx.R2 >> 24);
                ctx.N = (int)signedIndex < 0;
                ctx.Z = signedIndex == 0;
                ctx.C = (ctx.R2 & (1u << 23)) != 0;
                ctx.R7 = signedIndex;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The resume check after the call uses this link value minus one.
                ctx.R14 = 134504711u;
                SpawnItemEntity(ctx);
                // If an unwind is under way and cannot resume here, the routine returns at once,
                // skipping its epilogue.
                if (IsUnwinding && !TryResumeAt(134504710u)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R4 keeps the spawned entity pointer for the rest of the routine. Zero means the
                // spawn failed.
                ctx.R4 = ctx.R0;
                var temp_r4 = ctx.R4;
                var temp_r4_2 = temp_r4 - 0u;
                ctx.Z = temp_r4_2 == 0u;
                ctx.C = temp_r4 >= 0u;
                ctx.V = (int)((temp_r4 ^ 0u) & (temp_r4 ^ temp_r4_2)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // On failure, R0 is set to 0 and control goes straight to the epilogue. This
                    // skips the tile link, the price update and the slot scan.
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp_r0_4 = 0u;
                    ctx.N = (int)temp_r0_4 < 0;
                    ctx.Z = temp_r0_4 == 0u;
                    ctx.R0 = temp_r0_4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Cycles += 6 + ROMFetch(3, 2, 6, 4, 3);
                // The word at entity+112 is used as a pointer, and the first word of the item
                // record is copied to where it points.
                ctx.R1 = Word(ctx.R4 + 112u, 1611161608u);
                ctx.R0 = Word(ctx.R6, 1864527650u);
                Write32(ctx.R1, ctx.R0);
                ctx.R2 = Word(ctx.R4 + 112u, 552542447u);
                ctx.R1 = Read8(ctx.R2, 1074282504u);
                // Masking with 239 clears bit 4 of that byte; for example, 63 becomes 47.
                ctx.R0 = 239u;
                ctx.R0 = ctx.R0 & ctx.R1;
                Write8(ctx.R2, (byte) ctx.R0);
                ctx.R1 = ctx.R4;
                var temp_r1_2 = ctx.R1;
                var temp_r1_3 = temp_r1_2 + 32u;
                ctx.C = temp_r1_3 < temp_r1_2;
                ctx.V = (int)((temp_r1_2 ^ temp_r1_3) & (32u ^ temp_r1_3)) < 0;
                ctx.R1 = temp_r1_3;
                ctx.R0 = 1u;
                Write8(ctx.R1, (byte) ctx.R0);
                ctx.R1 = 0u;
                // The signed halfwords at R5+0 and R5+2 become R0 and R1 for GetTileMut.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                const uint constant_32 = 2u;
                ctx.N = (int)constant_32 < 0;
                ctx.Z = constant_32 == 0;
                ctx.R2 = constant_32;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4197382702u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134504757u;
                GetTileMut(ctx);
                if (IsUnwinding && !TryResumeAt(134504756u)) {
                    return;
                }
                Cycles += 1 + ROMFetch(3, 1, 1, 1, 0);
                // Stores the entity pointer at offset 20 of the returned tile. Bit 5 (value 32) of
                // the tile's first halfword decides whether any price is counted.
                Write32(ctx.R0 + 20u, ctx.R4);
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 32u;
                ctx.R0 = ctx.R0 & ctx.R1;
                var temp_r0 = ctx.R0;
                var temp_r0_5 = temp_r0 - 0u;
                ctx.N = (int)temp_r0_5 < 0;
                ctx.Z = temp_r0_5 == 0u;
                ctx.C = temp_r0 >= 0u;
                ctx.V = (int)((temp_r0 ^ 0u) & (temp_r0 ^ temp_r0_5)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                    // The byte at offset 2 of the item record is passed to IsShoppableItem. Only
                    // the low 8 bits of its result are tested, through the shift by 24.
                    ctx.R0 = Read8(ctx.R6 + 2u, 4191156687u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134504775u;
                    IsShoppableItem(ctx);
                    if (IsUnwinding && !TryResumeAt(134504774u)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    var temp_r0_7 = ctx.R0;
                    ctx.Z = temp_r0_7 == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        // Bit 1 of the item record's first byte picks the buy path when set and
                        // the sell path when clear.
                        ctx.R1 = Read8(ctx.R6, 1074282504u);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        var temp_r0_8 = ctx.R0;
                        ctx.Z = temp_r0_8 == 0u;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            var temp_r0_9 = ctx.R7;
                            ctx.Z = temp_r0_9 == 0u;
                            // The buy path adds a price only when R7 is nonzero. When R7 is zero,
                            // no total changes.
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L1;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            var temp_r0_10 = ctx.R6;
                            var temp_r0_11 = temp_r0_10 + 0u;
                            ctx.N = (int)temp_r0_11 < 0;
                            ctx.Z = temp_r0_11 == 0u;
                            ctx.C = temp_r0_11 < temp_r0_10;
                            ctx.V = (int)((temp_r0_10 ^ temp_r0_11) & (0u ^ temp_r0_11)) < 0;
                            ctx.R0 = temp_r0_11;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134504801u;
                            GetActualBuyPrice(ctx);
                            if (IsUnwinding && !TryResumeAt(134504800u)) {
                                return;
                            }
                            Cycles += 3 + ROMFetch(2, 2, 1, 2, 1);
                            // R2 gets the base pointer stored at this fixed address, and R1 gets
                            // offset 1676 before the code joins L0.
                            ctx.R1 = 33797144u;
                            ctx.R2 = Word(ctx.R1, 3758809098u);
                            ctx.R1 = 1676u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var temp_r0_12 = ctx.R6;
                        var temp_r0_13 = temp_r0_12 + 0u;
                        ctx.N = (int)temp_r0_13 < 0;
                        ctx.Z = temp_r0_13 == 0u;
                        ctx.C = temp_r0_13 < temp_r0_12;
                        ctx.V = (int)((temp_r0_12 ^ temp_r0_13) & (0u ^ temp_r0_13)) < 0;
                        ctx.R0 = temp_r0_13;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134504823u;
                        GetActualSellPrice(ctx);
                        if (IsUnwinding && !TryResumeAt(134504822u)) {
                            return;
                        }
                        Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = 33797144u;
                        ctx.R2 = Word(ctx.R1, 13172937u);
                        // 210 << 3 is 1680, so the sell total sits four bytes after the buy total
                        // at 1676.
                        ctx.R1 = 210u;
                        ctx.R1 = ctx.R1 << 3;
                        // R0 still holds the price returned by GetActualBuyPrice or
                        // GetActualSellPrice, since only R1 and R2 changed after the call. That
                        // price is added to the 32-bit word at base+offset.
                        L0:
                        Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R2 = ctx.R2 + ctx.R1;
                        ctx.R1 = Word(ctx.R2, 1611751441u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        Write32(ctx.R2, ctx.R1);
                    }
                }
                L1:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // R6 tracks one past the highest valid slot, and R4 is the slot index.
                ctx.R6 = 0u;
                ctx.R4 = 0u;
                // Runs 64 times, for indices 0 through 63.
                do {
                    Cycles += 4 + ROMFetch(3, 2, 4, 1, 3);
                    // Scheduler events are serviced on each pass so the long scan does not delay
                    // them.
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R5 = 33797144u;
                    ctx.R0 = Word(ctx.R5, 1242253835u);
                    ctx.R1 = ctx.R4 << 2;
                    // The slot address is the base word plus 79388 plus 4 times the index; index 3
                    // reads from offset 79400.
                    ctx.R2 = 79388u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    var temp_r0_14 = ctx.R0;
                    var temp_r1_7 = ctx.R1;
                    var temp_r0_15 = temp_r0_14 + temp_r1_7;
                    ctx.N = (int)temp_r0_15 < 0;
                    ctx.Z = temp_r0_15 == 0u;
                    ctx.C = temp_r0_15 < temp_r0_14;
                    ctx.V = (int)((temp_r0_14 ^ temp_r0_15) & (temp_r1_7 ^ temp_r0_15)) < 0;
                    ctx.R0 = temp_r0_15;
                    ctx.R0 = Word(ctx.R0, 4288872354u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134504861u;
                    EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(134504860u)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = ctx.R4 + 1u;
                    var temp_r0_18 = ctx.R0;
                    ctx.Z = temp_r0_18 == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Each valid slot sets R6 to index+1. With valid slots 2 and 5, R6 ends at
                        // 6; with none, it stays 0.
                        ctx.R6 = ctx.R1;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R1;
                    var temp_r4_2_1 = ctx.R4;
                    var temp_r1_8 = 63u;
                    var temp_r4_2_2 = temp_r4_2_1 - temp_r1_8;
                    ctx.N = (int)temp_r4_2_2 < 0;
                    ctx.Z = temp_r4_2_2 == 0u;
                    ctx.V = (int)((temp_r4_2_1 ^ temp_r1_8) & (temp_r4_2_1 ^ temp_r4_2_2)) < 0;
                    // The signed greater-than test ends the loop once R4 reaches 64.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
                // R5 still holds the base-pointer address set inside the loop. The slot count in
                // R6 is stored as 16 bits at base+14596.
                ctx.R0 = Word(ctx.R5, 406853696u);
                ctx.R1 = 14596u;
                var temp_r0_21 = ctx.R0;
                var temp_r1_9 = ctx.R1;
                var temp_r0_22 = temp_r0_21 + temp_r1_9;
                ctx.C = temp_r0_22 < temp_r0_21;
                ctx.V = (int)((temp_r0_21 ^ temp_r0_22) & (temp_r1_9 ^ temp_r0_22)) < 0;
                ctx.R0 = temp_r0_22;
                Write16(ctx.R0, (ushort) ctx.R6);
                // Success returns 1 in R0.
                const uint constant_48 = 1u;
                ctx.N = (int)constant_48 < 0;
                ctx.Z = constant_48 == 0;
                ctx.R0 = constant_48;
                // This epilogue is shared by the success path and the failed-spawn path.
                L2:
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                var temp_r13 = ctx.R13;
                var temp = temp_r13;
                // Restores the caller's R4–R7 from the four words saved on entry.
                ctx.R4 = Read32(temp + 0u, 1191724808u);
                ctx.R5 = Read32(temp + 4u, 1191724808u);
                ctx.R6 = Read32(temp + 8u, 1191724808u);
                ctx.R7 = Read32(temp + 12u, 1191724808u);
                Cycles -= SequentialSaving(temp, 4);
                ctx.R13 = temp_r13 + 16u;
                var var_sp = ctx.R13;
                var temp_ptr = var_sp;
                // The saved link word is popped into R1 and becomes the return target.
                ctx.R1 = Read32(temp_ptr + 0u, 3021517848u);
                ctx.R13 = var_sp + 4u;
                var temp_r0_24 = ctx.R1;
                Cycles += JumpCycles(temp_r0_24, (temp_r0_24 & 1u) != 0u);
                // A target equal to the entry return address is a plain return. A target inside
                // this routine's own address span throws JumpError. Any other target is handed to
                // IndirectJump.
                if ((temp_r0_24 & ~1u) != returnAddress) {
                    if ((temp_r0_24 & ~1u) >= 134504698u && (temp_r0_24 & ~1u) < 134504904u) {
                        throw JumpError("SpawnItem", 134504890u, temp_r0_24);
                    }
                    IndirectJump(ctx, temp_r0_24);
                }
            }
        }
    }
}
