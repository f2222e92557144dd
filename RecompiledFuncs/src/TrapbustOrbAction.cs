/*
 * Scans a rectangle of tiles around the entity passed in R1. A tile counts as a hit when its
 * object has type 2 and the first byte from GetTrapInfo isn't 17; each hit passes its packed
 * coordinates to sub_807FE04 and sets a found flag. After the scan it shows one of two messages,
 * and when anything was found it also refreshes the minimap and trap visibility, then returns the
 * flag in R0. When IsFloorwideFixedRoom gives a nonzero low byte, the scan is skipped, another
 * message is logged and 0 is returned. Registers and flags live in RecompContext, locals sit on
 * the emulated stack at R13, and each call sets R14 and then checks for unwinding.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entry R0 and R1 are kept at sp+4 and sp+8 for the closing messages. Local frame after
        /// setup: sp+0 packed coordinates for sub_807FE04, sp+4 entry R0, sp+8 entry R1, sp+12
        /// lower y bound, sp+16 found flag.
        /// </summary>
        public static void TrapbustOrbAction(RecompContext ctx) {
            // Entry link address with the Thumb bit cleared. The epilogue compares the popped
            // return address against it to choose between a plain return and an indirect jump.
            uint r14 = unchecked(ctx.R14 & 0xFFFFFFFE);
            // Charges the prologue fetch, then services any scheduler event that is already due
            // before memory is touched.
            Cycles += ROMFetch(4, 4, 4, 1, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words below SP, lowest register at the lowest address,
            // matching the pop order in the epilogue.
            uint sp = ctx.R13;
            uint tmp1 = sp - 20;
            Write32(tmp1, ctx.R4);
            Write32(tmp1 + 4, ctx.R5);
            Write32(tmp1 + 8, ctx.R6);
            Write32(tmp1 + 12, ctx.R7);
            Write32(tmp1 + 16, ctx.R14);
            Cycles -= SequentialSaving(tmp1, 5);
            ctx.R13 = sp - 20;
            // R8–R10 are copied into R5–R7 so they can be pushed as a second three-word block. The
            // epilogue pops them through R3–R5 and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp1 = ctx.R13;
            uint tmp11 = sp1 - 12;
            Write32(tmp11, ctx.R5);
            Write32(tmp11 + 4, ctx.R6);
            Write32(tmp11 + 8, ctx.R7);
            Cycles -= SequentialSaving(tmp11, 3);
            ctx.R13 = sp1 - 12;
            // Reserves the 20-byte local frame laid out in the method comment.
            ctx.R13 = ctx.R13 - 20;
            Write32(ctx.R13 + 4, ctx.R0);
            Write32(ctx.R13 + 8, ctx.R1);
            ctx.R0 = unchecked((uint)0);
            // Clears the found flag. Only a matching tile in the scan sets it to 1.
            Write32(ctx.R13 + 16, ctx.R0);
            // A move done as an add of zero, so that N, Z, C and V are recomputed as the Thumb
            // instruction would. Here it sets R0 = R1 for GetTileAtEntitySafe.
            uint sp2 = ctx.R1;
            uint aluRes2 = sp2 + (uint)0;
            ctx.N = (int)aluRes2 < 0;
            ctx.Z = aluRes2 == 0;
            ctx.C = aluRes2 < sp2;
            ctx.V = (int)(((sp2 ^ aluRes2) & ((uint)0 ^ aluRes2)) & 0x80000000) != 0;
            ctx.R0 = aluRes2;
            Cycles += ROMFetch(1, 1);
            // Return address is the resume site plus 1 for Thumb state, 134594394 + 1 = 134594395.
            // Every call below uses the same pairing.
            ctx.R14 = unchecked((uint)134594395);
            Funcs.GetTileAtEntitySafe(ctx);
            // If the callee is unwinding and execution can't resume at this call site, return at
            // once without running the epilogue.
            if (IsUnwinding && !TryResumeAt(134594394)) {
                return;
            }
            Cycles += ROMFetch(3, 0);
            uint r01 = ctx.R0;
            uint aluRes4 = r01 + (uint)0;
            ctx.N = (int)aluRes4 < 0;
            ctx.Z = aluRes4 == 0;
            ctx.C = aluRes4 < r01;
            ctx.V = (int)(((r01 ^ aluRes4) & ((uint)0 ^ aluRes4)) & 0x80000000) != 0;
            // R4 keeps the tile pointer so its offset-9 byte can still be read after
            // IsFloorwideFixedRoom returns.
            ctx.R4 = aluRes4;
            Cycles += ROMFetch(1, 1);
            ctx.R14 = unchecked((uint)134594401);
            Funcs.IsFloorwideFixedRoom(ctx);
            if (IsUnwinding && !TryResumeAt(134594400)) {
                return;
            }
            Cycles += ROMFetch(3, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is zero. That case selects the scan path.
            ctx.R0 = ctx.R0 << 24;
            uint r03 = ctx.R0;
            uint aluRes6 = r03 - (uint)0;
            ctx.N = (int)aluRes6 < 0;
            ctx.Z = aluRes6 == 0;
            ctx.C = r03 >= (uint)0;
            ctx.V = (int)(((r03 ^ (uint)0) & (r03 ^ aluRes6)) & 0x80000000) != 0;
            if (ctx.Z) {
                Cycles += 0 + ROMFetch(1, 1);
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R4 + 9, 3507933462u);
                uint r03_2 = ctx.R0;
                uint aluRes7 = r03_2 - unchecked((uint)255);
                ctx.Z = aluRes7 == 0;
                // Any byte other than 255 at offset 9 of the tile indexes a table of 28-byte
                // records.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1);
                    Cycles += 8 + ROMFetch(8, 3, 8, 1, 7);
                    ctx.R2 = unchecked((uint)33797144);
                    ctx.R1 = Read8(ctx.R4 + 9, 440408640u);
                    // R0 = byte*8 - byte = byte*7, then *4 = byte*28, plus 66756 and the base word
                    // at 33797144. For byte 3 the offset is 84 + 66756 = 66840.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R4 = unchecked((uint)66756);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = Word(ctx.R2, 570565122u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = unchecked((uint)2);
                    // The record's signed halfwords at +2, +4, +6 and +8 give the bounds widened
                    // by one tile on each side: R2 = x1 - 1, sp+12 = y1 - 1, R10 = x2 + 1, R7 = y2
                    // + 1.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 587473668u);
                    ctx.R2 = ctx.R0 - unchecked((uint)1);
                    ctx.R3 = unchecked((uint)4);
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 2416152579u);
                    ctx.R0 = ctx.R0 - unchecked((uint)1);
                    Write32(ctx.R13 + 12, ctx.R0);
                    ctx.R4 = unchecked((uint)6);
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 1182942850u);
                    ctx.R0 = ctx.R0 + unchecked((uint)1);
                    ctx.R10 = ctx.R0;
                    ctx.R3 = unchecked((uint)8);
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 471211030u);
                    ctx.R7 = ctx.R0 + unchecked((uint)1);
                } else {
                    // Byte 255 takes this path. The bounds come from the entity at sp+8 (its
                    // signed halfwords at +4 and +6) and from a byte read at offset 98825 from the
                    // base word at 33797144.
                    Cycles += 9 + ROMFetch(4, 3, 7, 3, 6);
                    ctx.R2 = Word(ctx.R13 + 8, 1590779601u);
                    ctx.R3 = unchecked((uint)4);
                    ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 1744857088u);
                    ctx.R0 = unchecked((uint)33797144);
                    ctx.R0 = Word(ctx.R0, 419436800u);
                    ctx.R4 = unchecked((uint)98825);
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R0 = Read8(ctx.R0, 2600639234u);
                    // R2 and sp+12 become the lower x and y bounds, each entity coordinate minus
                    // that byte; for example 10 - 2 = 8.
                    ctx.R2 = ctx.R1 - ctx.R0;
                    ctx.R3 = Word(ctx.R13 + 8, 1595498265u);
                    ctx.R4 = unchecked((uint)6);
                    ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 2432930051u);
                    ctx.R1 = ctx.R1 - ctx.R0;
                    Write32(ctx.R13 + 12, ctx.R1);
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R10 = ctx.R1;
                    ctx.R3 = Word(ctx.R13 + 12, 3759857690u);
                    ctx.R7 = ctx.R3 + ctx.R0;
                    Cycles += ROMFetch(1, 1);
                }
                Cycles += ROMFetch(3, 0);
                // R6 is the x counter. The scan runs while R6 <= R10 compared as signed values, so
                // a lower bound above the upper bound skips it entirely.
                ctx.R6 = ctx.R2;
                uint r26 = ctx.R6;
                uint r210 = ctx.R10;
                uint aluRes36 = r26 - r210;
                ctx.N = (int)aluRes36 < 0;
                ctx.Z = aluRes36 == 0;
                ctx.V = (int)(((r26 ^ r210) & (r26 ^ aluRes36)) & 0x80000000) != 0;
                // Not Z with N equal to V is the signed greater-than condition. It is used for
                // every loop bound in this method.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += 0 + ROMFetch(1, 1);
                } else {
                    while (true) {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        // Each column restarts y from the lower bound at sp+12. R9 carries the
                        // next x across the inner loop, which reuses R4, and is copied back into
                        // R6 after the column.
                        ctx.R5 = Word(ctx.R13 + 12, 1184974497u);
                        ctx.R4 = ctx.R6 + (uint)1;
                        ctx.R9 = ctx.R4;
                        uint r59 = ctx.R5;
                        uint r79 = ctx.R7;
                        uint aluRes39 = r59 - r79;
                        ctx.N = (int)aluRes39 < 0;
                        ctx.Z = aluRes39 == 0;
                        ctx.V = (int)(((r59 ^ r79) & (r59 ^ aluRes39)) & 0x80000000) != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += 0 + ROMFetch(1, 1);
                        } else {
                            Cycles += ROMFetch(3, 0);
                            // R8 holds the low 16 bits of x, zero-extended, ready to be packed
                            // with y for sub_807FE04.
                            ctx.R0 = ctx.R6 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            ctx.R8 = ctx.R0;
                            while (true) {
                                Cycles += 0 + ROMFetch(4, 0);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                // GetTileMut receives x in R0 and y in R1, and returns a tile
                                // pointer in R0.
                                ctx.R0 = ctx.R6;
                                uint r51 = ctx.R5;
                                uint aluRes12_2 = r51 + (uint)0;
                                ctx.N = (int)aluRes12_2 < 0;
                                ctx.Z = aluRes12_2 == 0;
                                ctx.C = aluRes12_2 < r51;
                                ctx.V = (int)(((r51 ^ aluRes12_2) & ((uint)0 ^ aluRes12_2)) & 0x80000000) != 0;
                                ctx.R1 = aluRes12_2;
                                Cycles += ROMFetch(1, 1);
                                ctx.R14 = unchecked((uint)134594553);
                                Funcs.GetTileMut(ctx);
                                if (IsUnwinding && !TryResumeAt(134594552)) {
                                    return;
                                }
                                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                // The word at offset 20 of the tile is tested for zero. Zero means
                                // this tile is skipped with no calls.
                                ctx.R4 = Word(ctx.R0 + 20, 3491024916u);
                                uint r415 = ctx.R4;
                                ctx.Z = r415 == 0;
                                if (ctx.Z) {
                                    Cycles += 0 + ROMFetch(1, 1);
                                } else {
                                    Cycles += ROMFetch(3, 0);
                                    uint r416 = ctx.R4;
                                    uint aluRes17 = r416 + (uint)0;
                                    ctx.N = (int)aluRes17 < 0;
                                    ctx.Z = aluRes17 == 0;
                                    ctx.C = aluRes17 < r416;
                                    ctx.V = (int)(((r416 ^ aluRes17) & ((uint)0 ^ aluRes17)) & 0x80000000) != 0;
                                    ctx.R0 = aluRes17;
                                    Cycles += ROMFetch(1, 1);
                                    ctx.R14 = unchecked((uint)134594565);
                                    Funcs.GetEntityType(ctx);
                                    if (IsUnwinding && !TryResumeAt(134594564)) {
                                        return;
                                    }
                                    Cycles += ROMFetch(2, 0);
                                    uint r020 = ctx.R0;
                                    // Only a GetEntityType result of 2 goes on to GetTrapInfo.
                                    uint aluRes21 = r020 - unchecked((uint)2);
                                    ctx.Z = aluRes21 == 0;
                                    if (!ctx.Z) {
                                        Cycles += 0 + ROMFetch(1, 1);
                                    } else {
                                        Cycles += ROMFetch(3, 0);
                                        uint r417 = ctx.R4;
                                        uint aluRes22 = r417 + (uint)0;
                                        ctx.N = (int)aluRes22 < 0;
                                        ctx.Z = aluRes22 == 0;
                                        ctx.C = aluRes22 < r417;
                                        ctx.V = (int)(((r417 ^ aluRes22) & ((uint)0 ^ aluRes22)) & 0x80000000) != 0;
                                        ctx.R0 = aluRes22;
                                        Cycles += ROMFetch(1, 1);
                                        ctx.R14 = unchecked((uint)134594575);
                                        Funcs.GetTrapInfo(ctx);
                                        if (IsUnwinding && !TryResumeAt(134594574)) {
                                            return;
                                        }
                                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Read8(ctx.R0, 3490304009u);
                                        uint r023 = ctx.R0;
                                        // A first byte of 17 from GetTrapInfo is skipped. Any
                                        // other value counts as a hit.
                                        uint aluRes26 = r023 - unchecked((uint)17);
                                        ctx.Z = aluRes26 == 0;
                                        ctx.V = (int)(((r023 ^ unchecked((uint)17)) & (r023 ^ aluRes26)) & 0x80000000) != 0;
                                        if (ctx.Z) {
                                            Cycles += 0 + ROMFetch(1, 1);
                                        } else {
                                            Cycles += ROMFetch(6, 1, 1, 0, 0);
                                            uint r424 = ctx.R5;
                                            // Packs y into the high half and x into the low half;
                                            // for example y 5 and x 7 give 0x00050007. The word is
                                            // stored at sp+0, and sub_807FE04 gets its address in
                                            // R0 and 0 in R1.
                                            uint lshift1 = r424 << 16;
                                            ctx.C = (r424 & 0x10000u) != 0;
                                            ctx.R0 = lshift1;
                                            ctx.R1 = ctx.R8;
                                            ctx.R0 = ctx.R0 | ctx.R1;
                                            Write32(ctx.R13, ctx.R0);
                                            ctx.R0 = ctx.R13;
                                            uint r127 = unchecked((uint)0);
                                            ctx.N = (int)r127 < 0;
                                            ctx.Z = r127 == 0;
                                            ctx.R1 = r127;
                                            Cycles += ROMFetch(1, 1);
                                            ctx.R14 = unchecked((uint)134594597);
                                            Funcs.sub_807FE04(ctx);
                                            if (IsUnwinding && !TryResumeAt(134594596)) {
                                                return;
                                            }
                                            Cycles += ROMFetch(1, 1);
                                            ctx.R2 = unchecked((uint)1);
                                            // Sets the found flag. Later hits write the same 1
                                            // again.
                                            Write32(ctx.R13 + 16, ctx.R2);
                                        }
                                    }
                                }
                                Cycles += 0 + ROMFetch(3, 0);
                                // Advances y. The inner loop ends once y exceeds R7 as a signed
                                // value.
                                ctx.R5 = ctx.R5 + 1;
                                uint r438 = ctx.R5;
                                uint r740 = ctx.R7;
                                uint aluRes40 = r438 - r740;
                                ctx.N = (int)aluRes40 < 0;
                                ctx.Z = aluRes40 == 0;
                                ctx.V = (int)(((r438 ^ r740) & (r438 ^ aluRes40)) & 0x80000000) != 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Cycles += ROMFetch(1, 1);
                            }
                        }
                        Cycles += 0 + ROMFetch(3, 0);
                        // Advances x from R9. The outer loop ends once x exceeds R10.
                        ctx.R6 = ctx.R9;
                        uint r642 = ctx.R6;
                        uint r1043 = ctx.R10;
                        uint aluRes42 = r642 - r1043;
                        ctx.N = (int)aluRes42 < 0;
                        ctx.Z = aluRes42 == 0;
                        ctx.V = (int)(((r642 ^ r1043) & (r642 ^ aluRes42)) & 0x80000000) != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1);
                    }
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The found flag chooses the outcome. Zero uses the word at 135254476 and nothing
                // more. Nonzero uses the word at 135254448 and then calls UpdateMinimap and
                // UpdateTrapsVisibility.
                ctx.R3 = Word(ctx.R13 + 16, 3490762768u);
                uint r344 = ctx.R3;
                uint aluRes44 = r344 - unchecked((uint)0);
                ctx.N = (int)aluRes44 < 0;
                ctx.Z = aluRes44 == 0;
                ctx.C = r344 >= unchecked((uint)0);
                ctx.V = (int)(((r344 ^ unchecked((uint)0)) & (r344 ^ aluRes44)) & 0x80000000) != 0;
                if (ctx.Z) {
                    Cycles += 0 + ROMFetch(1, 1);
                    Cycles += 4 + ROMFetch(1, 1, 2, 3, 1);
                    ctx.R0 = unchecked((uint)135254476);
                    ctx.R2 = Word(ctx.R0, 2567084290u);
                    // Message arguments: R0 and R1 are the entry R0 and R1 reloaded from sp+4 and
                    // sp+8, and R2 is the loaded word.
                    ctx.R0 = Word(ctx.R13 + 4, 4160157686u);
                    ctx.R1 = Word(ctx.R13 + 8, 4182178118u);
                    Cycles += 0 + ROMFetch(1, 1);
                    ctx.R14 = unchecked((uint)134594665);
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134594664)) {
                        return;
                    }
                } else {
                    Cycles += 4 + ROMFetch(1, 1, 2, 3, 1);
                    ctx.R0 = unchecked((uint)135254448);
                    ctx.R2 = Word(ctx.R0, 2567084290u);
                    ctx.R0 = Word(ctx.R13 + 4, 4160157686u);
                    ctx.R1 = Word(ctx.R13 + 8, 4183292247u);
                    Cycles += ROMFetch(1, 1);
                    ctx.R14 = unchecked((uint)134594631);
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134594630)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0);
                    Cycles += 0 + ROMFetch(1, 1);
                    ctx.R14 = unchecked((uint)134594635);
                    Funcs.UpdateMinimap(ctx);
                    if (IsUnwinding && !TryResumeAt(134594634)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0);
                    Cycles += 0 + ROMFetch(1, 1);
                    ctx.R14 = unchecked((uint)134594639);
                    Funcs.UpdateTrapsVisibility(ctx);
                    if (IsUnwinding && !TryResumeAt(134594638)) {
                        return;
                    }
                    Cycles += 0 + ROMFetch(1, 0, 0, 0, 0);
                    Cycles += 0 + ROMFetch(1, 1);
                }
                Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                // Returns the found flag, 0 or 1, in R0.
                ctx.R0 = Word(ctx.R13 + 16, 3157834808u);
            } else {
                Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = unchecked((uint)135254508);
                // Skipped-scan path. R1 gets the word at 135254508 and R0 the entry R0 from sp+4,
                // and after the message R0 is set to 0.
                ctx.R1 = Word(ctx.R0, 4160157686u);
                ctx.R0 = Word(ctx.R13 + 4, 4187814300u);
                Cycles += ROMFetch(1, 1);
                ctx.R14 = unchecked((uint)134594417);
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134594416)) {
                    return;
                }
                Cycles += ROMFetch(2, 0);
                uint r16 = unchecked((uint)0);
                uint aluRes12 = r16;
                ctx.N = (int)aluRes12 < 0;
                ctx.Z = aluRes12 == 0;
                ctx.R0 = aluRes12;
                Cycles += ROMFetch(1, 1);
            }
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Drops the 20-byte frame, then pops the three saved words through R3–R5 back into
            // R8–R10.
            ctx.R13 = ctx.R13 + 20;
            uint r1345 = ctx.R13;
            uint addr1 = r1345;
            ctx.R3 = Read32(addr1, 1184974497u);
            ctx.R4 = Read32(addr1 + 4, 1184974497u);
            ctx.R5 = Read32(addr1 + 8, 1184974497u);
            Cycles -= SequentialSaving(addr1, 3);
            ctx.R13 = r1345 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r1346 = ctx.R13;
            uint addr2 = r1346;
            // Restores R4–R7, then pops the saved LR into R1 as the return target.
            ctx.R4 = Read32(addr2, 1191724808u);
            ctx.R5 = Read32(addr2 + 4, 1191724808u);
            ctx.R6 = Read32(addr2 + 8, 1191724808u);
            ctx.R7 = Read32(addr2 + 12, 1191724808u);
            Cycles -= SequentialSaving(addr2, 4);
            ctx.R13 = r1346 + 16;
            uint r1347 = ctx.R13;
            uint addr3 = r1347;
            ctx.R1 = Read32(addr3, 0u);
            ctx.R13 = r1347 + 4;
            uint r48 = ctx.R1;
            // Bit 0 of the target selects Thumb or ARM state when charging the jump cycles.
            Cycles += JumpCycles(r48, (r48 & 1) != 0);
            // A target equal to the entry link address just leaves this method. Any other target
            // goes through IndirectJump, except one inside the 318 bytes starting at 134594370,
            // which throws JumpError.
            if ((r48 & 0xFFFFFFFE) != r14) {
                if ((r48 & 0xFFFFFFFE) - 134594370u < 318u) {
                    throw JumpError("TrapbustOrbAction", 134594680u, r48);
                }
                IndirectJump(ctx, r48);
            }
            return;
        }
    }
}
