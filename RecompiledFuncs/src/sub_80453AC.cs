/*
 * Finds room for a creature in a byte table at 33746544 and in one of four entity slots, then
 * fills in that entity. The creature id in R0 is sign-extended into R8. GetBodySize gives a run
 * length in R6, and a first-fit scan of table indices 0 to 5 puts the start of the run in R9, with
 * -1 meaning none was found. Only when a start was found does it walk the slots with EntityIsValid
 * and fill the first one that reports zero. Filling marks the chosen table bytes with 1 and takes
 * a number from a shared halfword counter. R4-R10 and the link value are saved at entry and
 * restored at exit, and the function keeps its state in them between calls.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reserves a run of free palette slots sized by GetBodySize for the creature id in R0,
        /// then fills the first of four entity slots that EntityIsValid reports as zero. Returns
        /// that entity in R0, or 0 when no run fits or all four slots are taken.
        /// </summary>
        public static void sub_80453AC(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The exit path compares the popped
            // link value against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Each block adds its fetch cost to Cycles, and checks like this one run HandleEvents
            // once Cycles reaches NextEvent.
            Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            // Pushes R4-R7 and R14 as 20 bytes, with the lowest register at the lowest address.
            // The first pop at exit reads them back in the same layout.
            uint lowPushTop = ctx.R13;
            uint lowPushBase = lowPushTop - 20u;
            Write32(lowPushBase, ctx.R4);
            Write32(lowPushBase + 4u, ctx.R5);
            Write32(lowPushBase + 8u, ctx.R6);
            Write32(lowPushBase + 12u, ctx.R7);
            Write32(lowPushBase + 16u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(lowPushBase, 5);
            ctx.R13 = lowPushTop - 20u;
            // R8-R10 are copied into R5-R7 first and then pushed as a second 12-byte block below
            // the first one. The exit path pops this block first.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highPushTop = ctx.R13;
            uint highPushBase = highPushTop - 12u;
            Write32(highPushBase, ctx.R5);
            Write32(highPushBase + 4u, ctx.R6);
            Write32(highPushBase + 8u, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = highPushTop - 12u;

            // Sign-extends the low 16 bits of the id, so 0x0000FFFF becomes 0xFFFFFFFF (-1) and
            // 0x00000123 stays 0x123. R8 keeps this value for the later id write and for both
            // GetMonsterApparentID calls.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R8 = ctx.R0;
            // R9 starts as 0 - 1 = 0xFFFFFFFF, which marks that no start index was found. The
            // flags set here are overwritten before anything tests them.
            ctx.R0 = 1u;
            uint negOperand = ctx.R0;
            uint negResult = 0u - negOperand;
            ctx.N = (int)negResult < 0;
            ctx.Z = negResult == 0u;
            ctx.C = 0u >= negOperand;
            ctx.V = (int)(negOperand & negResult) < 0;
            ctx.R0 = negResult;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume point plus 1. On unwinding, TryResumeAt gets the same address with
            // bit 0 cleared. If the resume fails, the function returns at once without restoring
            // registers or the stack.
            ctx.R14 = 134501321u;
            Funcs.GetBodySize(ctx);
            if (IsUnwinding && !TryResumeAt(134501320u)) {
                return;
            }

            Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            // Keeps only the low byte of the size, so a result of 0x102 gives R6 = 2. R3 = 6 - R6
            // is the last start index tried, so a run never passes index 5. For R6 = 2, starts 0
            // to 4 are tried.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R5 = 0u;
            ctx.R0 = 6u;
            ctx.R3 = ctx.R0 - ctx.R6;
            // Base of the scanned byte table. A zero byte counts as free and a nonzero byte counts
            // as taken.
            ctx.R4 = 33746544u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            while (true) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint startIndex = ctx.R5;
                uint lastStart = ctx.R3;
                uint startDiff = startIndex - lastStart;
                ctx.N = (int)startDiff < 0;
                ctx.Z = startDiff == 0u;
                ctx.V = (int)((startIndex ^ lastStart) & (startIndex ^ startDiff)) < 0;
                // Signed greater-than test that stops once the start passes R3. When R6 is above
                // 6, R3 is negative (R6 = 8 gives R3 = -2), so the first check exits and R9 stays
                // -1.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }

                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R2 counts consecutive free bytes from the current start. When R6 is 0 the signed
                // test below already passes, so the byte loop is skipped and start 0 is accepted.
                ctx.R2 = 0u;
                uint runLength = ctx.R2;
                uint wantedLength = ctx.R6;
                uint runDiff = runLength - wantedLength;
                ctx.N = (int)runDiff < 0;
                ctx.V = (int)((runLength ^ wantedLength) & (runLength ^ runDiff)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = ctx.R5 + ctx.R4;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A nonzero byte ends the run early with R2 below R6, so this start fails.
                        ctx.R0 = Read8(ctx.R1, 3505967352u);
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        // The byte is tested before the count grows, so R2 reaches R6 only when
                        // all R6 bytes from the start were zero.
                        ctx.R1 = ctx.R1 + 1u;
                        ctx.R2 = ctx.R2 + 1u;
                        uint count = ctx.R2;
                        uint wanted = ctx.R6;
                        uint countDiff = count - wanted;
                        ctx.N = (int)countDiff < 0;
                        ctx.V = (int)((count ^ wanted) & (count ^ countDiff)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                }

                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // First fit, for example: bytes 1,0,0 at indices 0-2 with R6 = 2. Start 0 fails on
                // its first byte and start 1 succeeds, giving R9 = 1.
                uint foundDiff = ctx.R2 - ctx.R6;
                ctx.Z = foundDiff == 0u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R5 + 1u;
                    continue;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R9 = ctx.R5;
                break;
            }

            // Compares R9 with 0xFFFFFFFF. Only Z is used, to jump straight to the zero return
            // when no start was found.
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            uint paletteStart = ctx.R9;
            uint noPalette = ctx.R0;
            uint paletteDiff = paletteStart - noPalette;
            ctx.Z = paletteDiff == 0u;
            ctx.C = paletteStart >= noPalette;
            ctx.V = (int)((paletteStart ^ noPalette) & (paletteStart ^ paletteDiff)) < 0;

            bool spawned = false;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R5 = 0u;
                // R7 is the offset of the current slot's info record. It is advanced after each
                // slot that is skipped.
                ctx.R7 = 1692u;
                while (true) {
                    Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Reads the entity pointer for slot R5 from a word array at offset 79228 in
                    // the structure whose pointer is stored at 33797144, 4 bytes per slot.
                    ctx.R1 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R1, 1244940852u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79228u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134501409u;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(134501408u)) {
                        return;
                    }

                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts. It is kept in R10, so
                    // R10 is always 0 in the fill branch below.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R10 = ctx.R0;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 2 + CPUTiming.ROMFetch(6, 5, 4, 2, 0);
                        ctx.R0 = 1u;
                        // Word 0 of the entity is set to 1 before its other fields are written.
                        Write32(ctx.R4, ctx.R0);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 36u;
                        // Byte 36 records which of the four slots this entity occupies.
                        Write8(ctx.R0, (byte)ctx.R5);
                        // The slot's info record lies R7 bytes into the same structure. Its
                        // address is stored at entity offset 112 and reloaded from there by later
                        // writes, and the creature id goes into its halfword at offset 2.
                        ctx.R1 = 33797144u;
                        ctx.R0 = Loads.Word(ctx.R1, 1730176800u);
                        uint dungeonBase = ctx.R0;
                        uint infoOffset = ctx.R7;
                        uint infoAddress = dungeonBase + infoOffset;
                        ctx.C = infoAddress < dungeonBase;
                        ctx.V = (int)((dungeonBase ^ infoAddress) & (infoOffset ^ infoAddress)) < 0;
                        ctx.R0 = infoAddress;
                        Write32(ctx.R4 + 112u, ctx.R0);
                        ctx.R2 = ctx.R8;
                        Write16(ctx.R0 + 2u, (ushort)ctx.R2);
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R0 = 0u;
                        ctx.R1 = ctx.R8;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134501449u;
                        // Called with R0 = 0 and R1 = the id. The result becomes the halfword at
                        // info offset 4, and the byte at offset 6 is then cleared.
                        Funcs.GetMonsterApparentID(ctx);
                        if (IsUnwinding && !TryResumeAt(134501448u)) {
                            return;
                        }

                        Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                        ctx.R1 = Loads.Word(ctx.R4 + 112u, 1864396576u);
                        Write16(ctx.R1 + 4u, (ushort)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 1904570757u);
                        ctx.R5 = 0u;
                        Write8(ctx.R0 + 6u, (byte)ctx.R5);
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R0 = 0u;
                        ctx.R1 = ctx.R8;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134501467u;
                        // Called again with the same arguments. This result is sign-extended from
                        // 16 bits and passed to GetSpriteData, whose return value is stored in the
                        // entity word at offset 100.
                        Funcs.GetMonsterApparentID(ctx);
                        if (IsUnwinding && !TryResumeAt(134501466u)) {
                            return;
                        }

                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        uint apparentId = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)apparentId < 0;
                        ctx.Z = apparentId == 0u;
                        ctx.C = (ctx.R0 & 0x8000u) != 0u;
                        ctx.R0 = apparentId;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134501475u;
                        Funcs.GetSpriteData(ctx);
                        if (IsUnwinding && !TryResumeAt(134501474u)) {
                            return;
                        }

                        Cycles += CPUTiming.ROMFetch(10, 8, 9, 0, 0);
                        Write32(ctx.R4 + 100u, ctx.R0);
                        // The halfword at offset 104 is R9 * 16 + 64 for the chosen start, so
                        // start 1 gives 80 and start 5 gives 144.
                        ctx.R1 = ctx.R9;
                        ctx.R0 = ctx.R1 << 4;
                        ctx.R0 = ctx.R0 + 64u;
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 104u;
                        Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R1 = ctx.R1 + 2u;
                        // Bytes 106 to 111 get 7, 0xFF at 107, 0 at 108, 1 at 109 and 1 at 111. R1
                        // steps from 106 to 107 between those writes.
                        ctx.R0 = 7u;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 108u;
                        ctx.R2 = 0u;
                        Write8(ctx.R0, (byte)ctx.R2);
                        ctx.R1 = ctx.R1 + 1u;
                        ctx.R0 = 0xFFu;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 109u;
                        ctx.R5 = 1u;
                        Write8(ctx.R0, (byte)ctx.R5);
                        uint flagAddress = ctx.R0;
                        uint nextFlagAddress = flagAddress + 2u;
                        ctx.N = (int)nextFlagAddress < 0;
                        ctx.Z = nextFlagAddress == 0u;
                        ctx.C = nextFlagAddress < flagAddress;
                        ctx.V = (int)((flagAddress ^ nextFlagAddress) & (2u ^ nextFlagAddress)) < 0;
                        ctx.R0 = nextFlagAddress;
                        Write8(ctx.R0, (byte)ctx.R5);
                        // R10 is 0 here, so offset 28 is cleared and sub_8045ACC is entered with
                        // R0 = 0. R4 is read again after the call.
                        ctx.R0 = ctx.R10;
                        Write32(ctx.R4 + 28u, ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134501529u;
                        Funcs.sub_8045ACC(ctx);
                        if (IsUnwinding && !TryResumeAt(134501528u)) {
                            return;
                        }

                        Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 2, 1);
                        // Records the run in the info record: byte 359 gets the start index and
                        // byte 360 (180 << 1) gets the length. This has to happen before the
                        // marking loop, which moves R9 past the run.
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 406853696u);
                        ctx.R1 = 359u;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R2 = ctx.R9;
                        Write8(ctx.R0, (byte)ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 7143533u);
                        ctx.R5 = 180u;
                        ctx.R5 = ctx.R5 << 1;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Write8(ctx.R0, (byte)ctx.R6);
                        ctx.Z = ctx.R6 == 0u;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            // Marks the R6 bytes from the start with 1 so later scans treat them
                            // as taken. With R9 = 1 and R6 = 2, bytes 1 and 2 are set and R9 ends
                            // at 3, and the exit pop restores the caller's R9.
                            ctx.R3 = 33746544u;
                            ctx.R2 = 1u;
                            ctx.R1 = ctx.R6;
                            while (true) {
                                Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                ctx.R5 = ctx.R9;
                                ctx.R0 = ctx.R5 + ctx.R3;
                                Write8(ctx.R0, (byte)ctx.R2);
                                ctx.R0 = 1u;
                                ctx.R9 = ctx.R9 + ctx.R0;
                                ctx.R1 = ctx.R1 - 1u;
                                ctx.Z = ctx.R1 == 0u;
                                if (ctx.Z) {
                                    break;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
                        // Takes a number from the halfword counter at offset 1640 (205 << 3) of
                        // that structure. The old value goes to entity offset 38 and the counter
                        // is stored back plus one, so 7 gives the entity 7 and leaves 8. 0xFFFF
                        // wraps to 0 in the 16-bit store.
                        ctx.R1 = 33797144u;
                        ctx.R0 = Loads.Word(ctx.R1, 13762770u);
                        ctx.R2 = 205u;
                        ctx.R2 = ctx.R2 << 3;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R2 = Loads.Halfword(ctx.R0, 2147581953u);
                        ctx.R1 = ctx.R2 + 1u;
                        Write16(ctx.R0, (ushort)ctx.R1);
                        Write16(ctx.R4 + 38u, (ushort)ctx.R2);
                        ctx.N = (int)ctx.R4 < 0;
                        ctx.Z = ctx.R4 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        // The entity pointer becomes the return value, and the break leaves the
                        // slot loop with spawned set.
                        ctx.R0 = ctx.R4;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        spawned = true;
                        break;
                    }

                    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 130u;
                    ctx.R0 = ctx.R0 << 2;
                    // Slot info records are 520 bytes apart: offsets 1692, 2212, 2732 and 3252.
                    ctx.R7 = ctx.R7 + ctx.R0;
                    ctx.R5 = ctx.R5 + 1u;
                    uint slotIndex = ctx.R5;
                    uint slotDiff = slotIndex - 3u;
                    ctx.N = (int)slotDiff < 0;
                    ctx.Z = slotDiff == 0u;
                    ctx.C = slotIndex >= 3u;
                    ctx.V = (int)((slotIndex ^ 3u) & (slotIndex ^ slotDiff)) < 0;
                    // Stops after slot index 3, so four entity slots are checked.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Reached when no palette run fits or all four slots are taken; returns 0.
            if (!spawned) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
            }

            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint highPopBase = ctx.R13;
            // Pops the 12-byte block into R3-R5 and moves it back into R8-R10, then pops R4-R7. R0
            // is untouched, so the result survives the restore.
            ctx.R3 = Read32(highPopBase, 1184974497u);
            ctx.R4 = Read32(highPopBase + 4u, 1184974497u);
            ctx.R5 = Read32(highPopBase + 8u, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopBase = ctx.R13;
            ctx.R4 = Read32(lowPopBase, 1191724808u);
            ctx.R5 = Read32(lowPopBase + 4u, 1191724808u);
            ctx.R6 = Read32(lowPopBase + 8u, 1191724808u);
            ctx.R7 = Read32(lowPopBase + 12u, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopBase + 16u;
            uint returnSlot = ctx.R13;
            // The saved link value is popped into R1 so it can be checked before control leaves.
            ctx.R1 = Read32(returnSlot, 3052451312u);
            ctx.R13 = returnSlot + 4u;

            uint target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target matching the entry return address is a normal return. Any other target
            // within 350 bytes above 134501294 raises JumpError naming this function, and anything
            // else is passed to IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134501294u < 350u) {
                    throw JumpError("sub_80453AC", 134501642u, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
