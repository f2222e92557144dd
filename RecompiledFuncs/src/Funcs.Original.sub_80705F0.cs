/*
 * Computes a yes-or-no answer in R0 from an entity pointer passed in R0 and a pointer to a pair of
 * signed 16-bit coordinates passed in R1, working on the ctx registers and flags, emulated memory
 * and the scheduler's cycle count. It first checks the coordinates against 0..55 and 0..31 and
 * fetches a tile with GetTile. It then looks at that tile's flags and occupant, asks
 * GetEntityType, IsCurrentFixedRoomBossFight and HasHeldItem, and finally reads a terrain value
 * from GetCrossableTerrain, which IqSkillIsEnabled may override. R0 ends as 1 on the early exits:
 * coordinates out of range, tile bit 16 set, or an occupant type other than 1. On the later paths
 * R0 is 1 only when the terrain value is 0..2 and the tile's low two bits are 0. Before every call
 * R14 is set to a resume point, and after it an unwinding scheduler can end the routine at once.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its arguments in ctx.R0 and ctx.R1 and leaves the result in ctx.R0; R4–R7 and R13
        /// are given back to the caller with their entry values before returning.
        /// </summary>
        public static void sub_80705F0(RecompContext ctx) {
            // Entry return address with bit 0, the Thumb state bit, cleared; the popped return
            // address is compared with it at the end to choose between a plain C# return and an
            // indirect jump.
            uint R14Backup = ctx.R14 & 0xFFFFFFFE;
            // Charges the prologue's fetch cycles, then lets pending scheduler events run once the
            // count reaches NextEvent, before any register or stack state changes.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 5, 0, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackBase = ctx.R13;
            // Five words are pushed (R4–R7 and R14), 5 × 4 = 20 bytes below the incoming stack
            // pointer, lowest register at the lowest address; the epilogue pops them back in the
            // same order.
            uint saveAddress = stackBase - 20;
            AGBModern.Memory.Write32(saveAddress, ctx.R4);
            AGBModern.Memory.Write32(saveAddress + 4, ctx.R5);
            AGBModern.Memory.Write32(saveAddress + 8, ctx.R6);
            AGBModern.Memory.Write32(saveAddress + 12, ctx.R7);
            AGBModern.Memory.Write32(saveAddress + 16, ctx.R14);
            // The cost of the five stack writes is settled through SequentialSaving for the block
            // that starts at saveAddress.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddress, 5);
            // Push 20 bytes onto the stack
            ctx.R13 = stackBase - 20;
            // R6 keeps the entity pointer for the whole routine, because HasHeldItem and
            // IqSkillIsEnabled later take it back in R0.
            ctx.R6 = ctx.R0;
            uint position = ctx.R1;
            uint positionAddend = 0U;
            // The register move is emulated as an add of 0, so C and V both come out false; R4
            // holds the coordinate pointer from here on.
            uint positionSum = position + positionAddend;
            ctx.C = positionSum < position;
            ctx.V = ((position ^ positionSum) & (positionAddend ^ positionSum)) >> 31 != 0;
            ctx.R4 = positionSum;
            // R7 is the word at entity+112; its halfword at +2 later feeds GetCrossableTerrain and
            // its byte at +228 is compared with 3.
            ctx.R7 = Loads.Word(ctx.R6 + 112, 0x5E605E60);
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
            uint yOffset = 2;
            // A move of an immediate sets only N and Z; C and V keep whatever the previous step
            // left in them.
            ctx.N = ((int)(yOffset)) < 0;
            ctx.Z = (yOffset) == 0;
            ctx.R2 = yOffset;
            // GetTile receives signed x from position+0 in R0 and signed y from position+2 in R1.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFFA4FFA4);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume point plus 1 for the Thumb bit, so 0x08070605 here pairs
            // with 0x08070604 in the TryResumeAt check below.
            ctx.R14 = 0x08070605;
            Funcs.GetTile(ctx);
            // If the callee started unwinding and this routine is not the resume target, it
            // returns at once and leaves registers and stack as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070604)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R5 keeps the tile pointer returned by GetTile; its halfword at +0 and its word at
            // +16 are read below.
            ctx.R5 = ctx.R0;
            ctx.R1 = 0;
            // R0 now holds the tile pointer rather than x, so x is loaded again from position+0.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDB45DB45);
            uint x = ctx.R0;
            uint xMin = 0;
            uint xDiff = x - xMin;
            ctx.N = ((int)(xDiff)) < 0;
            ctx.C = x >= xMin;
            ctx.V = ((x ^ xMin) & (x ^ xDiff)) >> 31 != 0;
            // resultOne starts true and only the tests after the boss-fight check clear it; every
            // earlier exit leaves it true, so those paths end with R0 = 1.
            bool resultOne = true;
            // Signed less-than against 0 (N differs from V): x = -1 reads as 0xFFFFFFFF, giving N
            // set and V clear, so it takes the short path with resultOne still true.
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 2;
                // y is read again from position+2; a negative y exits the same way as a negative
                // x.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xDB41DB41);
                uint y = ctx.R1;
                uint yMin = 0;
                uint yDiff = y - yMin;
                ctx.N = ((int)(yDiff)) < 0;
                ctx.C = y >= yMin;
                ctx.V = ((y ^ yMin) & (y ^ yDiff)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint xCheck = ctx.R0;
                    uint xMax = 55;
                    uint xOver = xCheck - xMax;
                    ctx.N = ((int)(xOver)) < 0;
                    ctx.Z = (xOver) == 0;
                    ctx.C = xCheck >= xMax;
                    ctx.V = ((xCheck ^ xMax) & (xCheck ^ xOver)) >> 31 != 0;
                    // Signed greater-than against 55 (Z clear and N equal to V): x = 56 gives
                    // xOver = 1, so it exits with resultOne true, while x = 55 sets Z and goes on,
                    // so only 0..55 continues.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint yCheck = ctx.R1;
                        uint yMax = 31;
                        uint yOver = yCheck - yMax;
                        ctx.N = ((int)(yOver)) < 0;
                        ctx.Z = (yOver) == 0;
                        ctx.C = yCheck >= yMax;
                        ctx.V = ((yCheck ^ yMax) & (yCheck ^ yOver)) >> 31 != 0;
                        // The same greater-than test against 31, so y must lie in 0..31 to reach
                        // the tile checks.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
                            ctx.R0 = 16;
                            // Keeps bit 4 (mask 16) of the tile's first halfword; when it is set
                            // the routine exits with resultOne still true.
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint tileFlag = ctx.R0;
                            uint flagZero = 0;
                            uint flagDiff = tileFlag - flagZero;
                            ctx.Z = (flagDiff) == 0;
                            ctx.C = tileFlag >= flagZero;
                            ctx.V = ((tileFlag ^ flagZero) & (tileFlag ^ flagDiff)) >> 31 != 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // Word at tile+16; zero skips GetEntityType and goes straight to
                                // the boss-fight check.
                                ctx.R0 = Loads.Word(ctx.R5 + 16, 0xD003D003);
                                uint occupant = ctx.R0;
                                uint occupantZero = 0;
                                uint occupantDiff = occupant - occupantZero;
                                ctx.N = ((int)(occupantDiff)) < 0;
                                ctx.Z = (occupantDiff) == 0;
                                ctx.C = occupant >= occupantZero;
                                ctx.V = ((occupant ^ occupantZero) & (occupant ^ occupantDiff)) >> 31 != 0;
                                // checkBossFight stays true for a zero word or a returned type of
                                // exactly 1; any other type skips every remaining test and leaves
                                // resultOne true.
                                bool checkBossFight = true;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x08070633;
                                    // GetEntityType receives the nonzero word from tile+16 in R0,
                                    // and its result in R0 is compared with 1.
                                    Funcs.GetEntityType(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070632)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint entityType = ctx.R0;
                                    uint expectedType = 1;
                                    uint typeDiff = entityType - expectedType;
                                    ctx.N = ((int)(typeDiff)) < 0;
                                    ctx.Z = (typeDiff) == 0;
                                    ctx.C = entityType >= expectedType;
                                    ctx.V = ((entityType ^ expectedType) & (entityType ^ typeDiff)) >> 31 != 0;
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        checkBossFight = false;
                                    }
                                }
                                if (checkBossFight) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0807063B;
                                    // IsCurrentFixedRoomBossFight gets no arguments set up here;
                                    // only its returned R0 is used.
                                    Funcs.IsCurrentFixedRoomBossFight(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807063A)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Only the low byte of the result counts: shifting left by 24
                                    // moves it to the top so Z reflects that byte alone, e.g.
                                    // 0x100 becomes 0 and tests as false.
                                    ctx.R0 = ctx.R0 << 24;
                                    uint bossFight = ctx.R0;
                                    uint bossZero = 0;
                                    uint bossDiff = bossFight - bossZero;
                                    ctx.Z = (bossDiff) == 0;
                                    ctx.C = bossFight >= bossZero;
                                    ctx.V = ((bossFight ^ bossZero) & (bossFight ^ bossDiff)) >> 31 != 0;
                                    // When a boss fight is reported, checkTerrain stays true and
                                    // both the entity-byte and held-item tests are skipped;
                                    // otherwise either of those tests can clear it, which forces
                                    // R0 to 0.
                                    bool checkTerrain = true;
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R7;
                                        ctx.R0 = ctx.R0 + 228;
                                        // Byte at R7+228, zero-extended into R0; a value equal to
                                        // 3 ends the routine with 0 without calling HasHeldItem.
                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD025D025);
                                        uint entityByte = ctx.R0;
                                        uint expectedByte = 3;
                                        uint byteDiff = entityByte - expectedByte;
                                        ctx.Z = (byteDiff) == 0;
                                        ctx.C = entityByte >= expectedByte;
                                        ctx.V = ((entityByte ^ expectedByte) & (entityByte ^ byteDiff)) >> 31 != 0;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            checkTerrain = false;
                                        } else {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            uint entity = ctx.R6;
                                            uint entityAddend = 0;
                                            uint entitySum = entity + entityAddend;
                                            ctx.C = entitySum < entity;
                                            ctx.V = ((entity ^ entitySum) & (entityAddend ^ entitySum)) >> 31 != 0;
                                            ctx.R0 = entitySum;
                                            // HasHeldItem gets the entity pointer in R0 and 9 in
                                            // R1; a nonzero low byte in its result ends the
                                            // routine with 0.
                                            uint itemArgument = 9;
                                            ctx.N = ((int)(itemArgument)) < 0;
                                            ctx.Z = (itemArgument) == 0;
                                            ctx.R1 = itemArgument;
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x08070653;
                                            Funcs.HasHeldItem(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070652)) {
                                                return;
                                            }
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            uint held = ctx.R0;
                                            uint heldZero = 0;
                                            uint heldDiff = held - heldZero;
                                            ctx.Z = (heldDiff) == 0;
                                            ctx.C = held >= heldZero;
                                            ctx.V = ((held ^ heldZero) & (held ^ heldDiff)) >> 31 != 0;
                                            if (!ctx.Z) {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                checkTerrain = false;
                                            }
                                        }
                                    }
                                    if (!checkTerrain) {
                                        resultOne = false;
                                    } else {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                        uint terrainOffset = 2;
                                        ctx.N = ((int)(terrainOffset)) < 0;
                                        ctx.Z = (terrainOffset) == 0;
                                        ctx.R1 = terrainOffset;
                                        // GetCrossableTerrain receives the signed halfword at R7+2
                                        // in R0.
                                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 0xFE64FE64);
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08070661;
                                        Funcs.GetCrossableTerrain(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070660)) {
                                            return;
                                        }
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R0 << 24;
                                        // Shifting left and then right by 24 zero-extends the low
                                        // byte into R4, so R4 is 0..255 and the signed test
                                        // against 0 below never sees a negative value.
                                        ctx.R4 = ctx.R0 >> 24;
                                        ctx.R0 = Loads.Halfword(ctx.R5, 0x40054005);
                                        ctx.R5 = 3;
                                        // The tile halfword is read again through R5, and its low
                                        // two bits then replace the tile pointer in R5.
                                        ctx.R5 = ctx.R5 & ctx.R0;
                                        uint firstEntity = ctx.R6;
                                        uint firstAddend = 0;
                                        uint firstSum = firstEntity + firstAddend;
                                        ctx.C = firstSum < firstEntity;
                                        ctx.V = ((firstEntity ^ firstSum) & (firstAddend ^ firstSum)) >> 31 != 0;
                                        ctx.R0 = firstSum;
                                        uint firstSkill = 12;
                                        ctx.N = ((int)(firstSkill)) < 0;
                                        ctx.Z = (firstSkill) == 0;
                                        ctx.R1 = firstSkill;
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08070673;
                                        // If skill 12 is enabled for the entity, the terrain value
                                        // in R4 is overridden with 2.
                                        Funcs.IqSkillIsEnabled(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070672)) {
                                            return;
                                        }
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        uint firstSkillResult = ctx.R0;
                                        ctx.Z = (firstSkillResult) == 0;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R4 = 2;
                                        }
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        uint secondEntity = ctx.R6;
                                        uint secondAddend = 0;
                                        uint secondSum = secondEntity + secondAddend;
                                        ctx.C = secondSum < secondEntity;
                                        ctx.V = ((secondEntity ^ secondSum) & (secondAddend ^ secondSum)) >> 31 != 0;
                                        ctx.R0 = secondSum;
                                        uint secondSkill = 13;
                                        ctx.N = ((int)(secondSkill)) < 0;
                                        ctx.Z = (secondSkill) == 0;
                                        ctx.R1 = secondSkill;
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08070683;
                                        // Skill 13 is checked after skill 12, so when both are
                                        // enabled R4 ends at 3, not 2.
                                        Funcs.IqSkillIsEnabled(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08070682)) {
                                            return;
                                        }
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        uint secondSkillResult = ctx.R0;
                                        ctx.Z = (secondSkillResult) == 0;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R4 = 3;
                                        }
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        uint terrain = ctx.R4;
                                        uint terrainMin = 0;
                                        uint terrainDiff = terrain - terrainMin;
                                        ctx.N = ((int)(terrainDiff)) < 0;
                                        ctx.C = terrain >= terrainMin;
                                        ctx.V = ((terrain ^ terrainMin) & (terrain ^ terrainDiff)) >> 31 != 0;
                                        // With R4 zero-extended this branch never fires; the upper
                                        // bound below decides the terrain test.
                                        if (ctx.N != ctx.V) {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            resultOne = false;
                                        } else {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            uint terrainCheck = ctx.R4;
                                            uint terrainMax = 2;
                                            uint terrainOver = terrainCheck - terrainMax;
                                            ctx.N = ((int)(terrainOver)) < 0;
                                            ctx.Z = (terrainOver) == 0;
                                            ctx.C = terrainCheck >= terrainMax;
                                            ctx.V = ((terrainCheck ^ terrainMax) & (terrainCheck ^ terrainOver)) >> 31 != 0;
                                            // Terrain above 2 gives 0: with skill 13 enabled R4 =
                                            // 3, so 3 − 2 = 1 leaves Z clear and N equal to V, and
                                            // resultOne is cleared.
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                resultOne = false;
                                            } else {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                uint tileBits = ctx.R5;
                                                uint tileBitsZero = 0;
                                                uint tileBitsDiff = tileBits - tileBitsZero;
                                                ctx.Z = (tileBitsDiff) == 0;
                                                ctx.C = tileBits >= tileBitsZero;
                                                ctx.V = ((tileBits ^ tileBitsZero) & (tileBits ^ tileBitsDiff)) >> 31 != 0;
                                                // With the terrain accepted, R0 ends as 1 only when
                                                // the tile's low two bits are 0; any of 1, 2 or 3
                                                // gives 0.
                                                if (ctx.Z) {
                                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    resultOne = false;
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
            // The answer is written to R0 and N and Z are set from it as a move-immediate would;
            // the zero path is also charged for one more branch.
            if (resultOne) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint oneValue = 1;
                ctx.N = ((int)(oneValue)) < 0;
                ctx.Z = (oneValue) == 0;
                ctx.R0 = oneValue;
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint zeroValue = 0;
                ctx.N = ((int)(zeroValue)) < 0;
                ctx.Z = (zeroValue) == 0;
                ctx.R0 = zeroValue;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint stackTop = ctx.R13;
            uint restoreAddress = stackTop + 0;
            // Pops R4–R7 from the current stack pointer in push order, restoring the caller's
            // values.
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(restoreAddress + 4, 0x47084708);
            ctx.R6 = AGBModern.Memory.Read32(restoreAddress + 8, 0x47084708);
            ctx.R7 = AGBModern.Memory.Read32(restoreAddress + 12, 0x47084708);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 4);
            // R13 moves past the four restored words, which leaves it pointing at the pushed R14.
            ctx.R13 = stackTop + 16;
            uint returnBase = ctx.R13;
            uint returnSlot = returnBase + 0;
            // The fifth pushed word, the entry R14, is popped into R1, and R13 moves past it, so
            // in total 16 + 4 = 20 bytes come off and R13 is back at its entry value.
            ctx.R1 = AGBModern.Memory.Read32(returnSlot, 0x0);
            ctx.R13 = returnBase + 4;
            var returnAddress = ctx.R1;
            // Jump cycles are charged for the popped target, taking its bit 0 into account.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // When the popped address matches the entry link with bit 0 ignored, the C# return
            // stands in for the branch back to the caller.
            if ((returnAddress & 0xFFFFFFFE) != R14Backup) {
                // A target from 0x080705F2 to 175 bytes past it raises JumpError; any address
                // below 0x080705F2 wraps to a large unsigned value in the subtraction and goes to
                // IndirectJump like any other address.
                if ((returnAddress & 0xFFFFFFFE) - 0x080705F2 < 176) {
                    throw Recomp.JumpError("sub_80705F0", 0x080706A0, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
            return;
        }
    }
}
