/*
 * Decides whether a monster entity may step one tile in a direction by running a Thumb routine on
 * the emulated registers in ctx and on emulated memory. R0 holds the entity pointer, R1 a
 * direction and R2 the address of an output byte. The routine finds the target tile through a
 * signed offset table. It then runs flag and occupant checks on that tile, which consult
 * IqSkillIsEnabled, GetEntityType, HasHeldItem, IsCurrentFixedRoomBossFight and two dungeon
 * globals, and any failed check returns 0 in R0. Paths that pass pick a terrain index in R6 and
 * test a byte of the entity's current tile against a mask for the direction. Each call sets R14
 * and then checks for unwinding, and each block adds its cost to Scheduler.Cycles.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments and results pass only through ctx. On entry R0 is the entity, R1 the direction
        /// and R2 the output byte address. On exit R0 is 1 or 0, and R4–R8 and R13 are restored to
        /// their entry values.
        /// </summary>
        public static void CanAIMonsterMoveInDirection(RecompContext ctx) {
            // The caller's return address is captured here with the Thumb bit cleared, because R14
            // is overwritten before each bl below. The epilogue compares the popped address
            // against this value.
            uint savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 5, 0, 2);
            // Pending scheduler events are run before any register or memory work once the cycle
            // count reaches the next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // push {r4, r5, r6, r7, lr}
                uint r13mod10 = ctx.R13;
                // The frame holds five words, 20 bytes, with R4 at the lowest address and R14 at
                // the highest. This matches the order in which the later pops read them back.
                uint r13mod10m1 = r13mod10 - 20;
                uint r13mod10m0 = r13mod10m1;
                Memory.Write32(r13mod10m0, ctx.R4);
                Memory.Write32(r13mod10m0 + 4, ctx.R5);
                Memory.Write32(r13mod10m0 + 8, ctx.R6);
                Memory.Write32(r13mod10m0 + 12, ctx.R7);
                Memory.Write32(r13mod10m0 + 16, ctx.R14);
                // Five consecutive stores cost less than five separate ones, so the saving is
                // subtracted from the cycles charged at entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13mod10m0, 5);
                ctx.R13 = r13mod10 - 20;
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                uint r13mod11 = ctx.R13;
                // R8 is saved through R7 and lands just below the first frame, so it is the first
                // word the epilogue pops.
                uint r13mod11m4 = r13mod11 - 4;
                uint r13mod11m0 = r13mod11m4;
                Memory.Write32(r13mod11m0, ctx.R7);
                ctx.R13 = r13mod11 - 4;
                // mov r4, r0
                ctx.R4 = ctx.R0;
                // adds r7, r1, #0
                uint copy0 = ctx.R1;
                // Adding zero leaves the value unchanged and always clears C and V. R7 keeps the
                // direction for the table index, the parity test and the mask lookup.
                uint copyZero0 = 0;
                uint copySum0 = copy0 + copyZero0;
                ctx.C = copySum0 < copy0;
                ctx.V = (int)((copy0 ^ copySum0) & (copyZero0 ^ copySum0)) < 0;
                ctx.R7 = copySum0;
                // mov r8, r2
                ctx.R8 = ctx.R2;
                // ldr r0, [r4, #112]
                ctx.R0 = Loads.Word(ctx.R4 + 112, 0x5E405E40);
                // movs r1, #2
                uint imm1 = 2;
                ctx.N = (int)imm1 < 0;
                ctx.Z = imm1 == 0;
                ctx.R1 = imm1;
                // ldrsh r0, [r0, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF87FF87F);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address for the bl carries the Thumb bit. The resume address passed
                // below, 134681130, equals 0x807122A, which is this value with bit 0 cleared.
                ctx.R14 = 0x807122B;
                // bl GetCrossableTerrain
                GetCrossableTerrain(ctx);
                // If the callee is unwinding and execution cannot resume at that address inside
                // this method, the method returns at once, leaving the frame and registers as they
                // are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681130))
                    return;
                // Shifting left and then right by 24 keeps only the low byte of
                // GetCrossableTerrain's result in R6, so 0x00000302 becomes 0x02. The output byte
                // is then set to 0 before any early exit, so every path that ends with R0 = 0
                // leaves it at 0, except the one path that sets it to 1. The target coordinates
                // come from the table at 0x80F4448, which uses 4 bytes per direction: a signed
                // halfword added to entity+4 and one added to entity+6. For direction 3 the
                // entries are read from 0x80F4454 and 0x80F4456.
                Scheduler.Cycles += (5 + CPUTiming.ROMFetch(10, 2, 5, 1, 4));
                // lsls r0, r0, #24
                ctx.R0 <<= 24;
                // lsrs r6, r0, #24
                ctx.R6 = ctx.R0 >> 24;
                // movs r0, #0
                ctx.R0 = 0;
                // mov r2, r8
                ctx.R2 = ctx.R8;
                // strb r0, [r2]
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                // movs r3, #4
                ctx.R3 = 4;
                // ldrsh r0, [r4, r3]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x00BA00BA);
                // ldr r1, .L176
                ctx.R1 = 0x80F4448;
                // lsls r2, r7, #2
                ctx.R2 = ctx.R7 << 2;
                // adds r2, r2, r1
                ctx.R2 = ctx.R2 + ctx.R1;
                // movs r3, #0
                ctx.R3 = 0;
                // ldrsh r1, [r2, r3]
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x23062306);
                // adds r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // movs r3, #6
                ctx.R3 = 6;
                // ldrsh r1, [r4, r3]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x5ED25ED2);
                // movs r3, #2
                ctx.R3 = 2;
                // ldrsh r2, [r2, r3]
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xF7D8F7D8);
                // adds r1, r1, r2
                uint addLhs1 = ctx.R1;
                // R0 already holds the first coordinate plus its offset, and this sum becomes the
                // second coordinate in R1, completing the two GetTile arguments.
                uint addRhs1 = ctx.R2;
                uint addRes1 = addLhs1 + addRhs1;
                ctx.N = (int)addRes1 < 0;
                ctx.Z = addRes1 == 0;
                ctx.C = addRes1 < addLhs1;
                ctx.V = (int)((addLhs1 ^ addRes1) & (addRhs1 ^ addRes1)) < 0;
                ctx.R1 = addRes1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The same return-address scheme applies: 0x8071253 minus its Thumb bit gives the
                // 134681170 checked after the call.
                ctx.R14 = 0x8071253;
                // bl GetTile
                GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681170))
                    return;
                // R5 keeps the target tile pointer for every later check, including the word at
                // +16 that is tested after the mask passes.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // ldrh r1, [r5]
                ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
                // movs r0, #16
                ctx.R0 = 16;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0, #0
                uint cmpLhs1 = ctx.R0;
                // Testing bit 0x10 of the tile's halfword flags. Any nonzero result jumps to L2
                // and returns 0.
                uint cmpRhs1 = 0;
                uint cmpRes1 = cmpLhs1 - cmpRhs1;
                ctx.Z = cmpRes1 == 0;
                ctx.C = cmpLhs1 >= cmpRhs1;
                ctx.V = (int)((cmpLhs1 ^ cmpRhs1) & (cmpLhs1 ^ cmpRes1)) < 0;
                // bne .L2
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Two fetch charges are added on the taken branch, against one on the
                    // fall-through, before the jump to L2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                // Bit 0x40 is tested next. When it is clear, the whole block that includes the
                // dungeon byte and skill 15 is skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // movs r0, #64
                ctx.R0 = 64;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                // beq past the impossible-tile check
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // This block runs only when bit 0x40 is set. It reads the byte at offset 1649
                    // of the structure whose pointer is stored at 0x203B418.
                    Scheduler.Cycles += (4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2));
                    // ldr r0, .L177 (gDungeon)
                    ctx.R0 = 0x203B418;
                    // 0x203B418 holds a pointer, so the address is loaded first and 1649 is added
                    // to the loaded value, not to the constant.
                    ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                    // ldr r1, .L177+4
                    ctx.R1 = 1649;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // ldrb r0, [r0]
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD107D107);
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0;
                    // A nonzero byte passes this check without asking IqSkillIsEnabled.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The skill query receives the entity in R0 and 15 in R1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // adds r0, r4, #0
                        uint copy1 = ctx.R4;
                        uint copyZero1 = 0;
                        uint copySum1 = copy1 + copyZero1;
                        ctx.C = copySum1 < copy1;
                        ctx.V = (int)((copy1 ^ copySum1) & (copyZero1 ^ copySum1)) < 0;
                        ctx.R0 = copySum1;
                        // movs r1, #15
                        uint imm2 = 15;
                        ctx.N = (int)imm2 < 0;
                        ctx.Z = imm2 == 0;
                        ctx.R1 = imm2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807127F;
                        // bl IqSkillIsEnabled
                        IqSkillIsEnabled(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681214))
                            return;
                        // Only the low byte of the returned value counts, because shifting left by
                        // 24 discards the rest. A return of 0x100 therefore reads as zero. A
                        // nonzero low byte goes to L2 and returns 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 <<= 24;
                        // cmp r0, #0
                        uint cmpLhs2 = ctx.R0;
                        uint cmpRhs2 = 0;
                        uint cmpRes2 = cmpLhs2 - cmpRhs2;
                        ctx.Z = cmpRes2 == 0;
                        ctx.C = cmpLhs2 >= cmpRhs2;
                        ctx.V = (int)((cmpLhs2 ^ cmpRhs2) & (cmpLhs2 ^ cmpRes2)) < 0;
                        // bne .L2
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                }
                // The word at tile+20 is tested. If it is zero, the occupant checks are skipped
                // and the flag test continues below.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // ldr r0, [r5, #20]
                ctx.R0 = Loads.Word(ctx.R5 + 20, 0xD015D015);
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // With a nonzero word at tile+20, skill 14 is queried for the entity. If it is
                    // disabled, the occupant is not inspected further.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // adds r0, r4, #0
                    uint copy2 = ctx.R4;
                    uint copyZero2 = 0;
                    uint copySum2 = copy2 + copyZero2;
                    ctx.C = copySum2 < copy2;
                    ctx.V = (int)((copy2 ^ copySum2) & (copyZero2 ^ copySum2)) < 0;
                    ctx.R0 = copySum2;
                    // movs r1, #14
                    uint imm3 = 14;
                    ctx.N = (int)imm3 < 0;
                    ctx.Z = imm3 == 0;
                    ctx.R1 = imm3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8071295;
                    // bl IqSkillIsEnabled
                    IqSkillIsEnabled(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681236))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsls r0, r0, #24
                    ctx.R0 <<= 24;
                    // cmp r0, #0
                    uint cmpLhs3 = ctx.R0;
                    uint cmpRhs3 = 0;
                    uint cmpRes3 = cmpLhs3 - cmpRhs3;
                    ctx.N = (int)cmpRes3 < 0;
                    ctx.Z = cmpRes3 == 0;
                    ctx.C = cmpLhs3 >= cmpRhs3;
                    ctx.V = (int)((cmpLhs3 ^ cmpRhs3) & (cmpLhs3 ^ cmpRes3)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // GetEntityType receives the tile+20 word itself, not the moving entity.
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1));
                        // ldr r0, [r5, #20]
                        ctx.R0 = Loads.Word(ctx.R5 + 20, 0xFF2CFF2C);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80712A1;
                        // bl GetEntityType
                        GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681248))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r0, #2
                        uint entityTypeDiff = ctx.R0 - 2;
                        ctx.Z = entityTypeDiff == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // The byte at offset 32 of the tile+20 object is read. Any nonzero
                            // value returns 0.
                            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2));
                            // ldr r0, [r5, #20]
                            ctx.R0 = Loads.Word(ctx.R5 + 20, 0x78007800);
                            // adds r0, #32
                            ctx.R0 = ctx.R0 + 32;
                            // ldrb r0, [r0]
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD167D167);
                            // cmp r0, #0
                            uint cmpLhs4 = ctx.R0;
                            uint cmpRhs4 = 0;
                            uint cmpRes4 = cmpLhs4 - cmpRhs4;
                            ctx.Z = cmpRes4 == 0;
                            ctx.C = cmpLhs4 >= cmpRhs4;
                            ctx.V = (int)((cmpLhs4 ^ cmpRhs4) & (cmpLhs4 ^ cmpRes4)) < 0;
                            // bne .L2
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            }
                            // Next, the byte at offset 232 of the moving entity's +112 structure
                            // is read. A value of exactly 3 returns 0.
                            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2));
                            // ldr r0, [r4, #112]
                            ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
                            // adds r0, #232
                            ctx.R0 = ctx.R0 + 232;
                            // ldrb r0, [r0]
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD062D062);
                            // cmp r0, #3
                            uint cmpLhs5 = ctx.R0;
                            uint cmpRhs5 = 3;
                            uint cmpRes5 = cmpLhs5 - cmpRhs5;
                            ctx.Z = cmpRes5 == 0;
                            ctx.C = cmpLhs5 >= cmpRhs5;
                            ctx.V = (int)((cmpLhs5 ^ cmpRhs5) & (cmpLhs5 ^ cmpRes5)) < 0;
                            // beq .L2
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            }
                        }
                    }
                }
                // The flags are reloaded from the tile because R1 was overwritten by the calls
                // above. Only the low two bits are tested against 2, so flags 0x0006 match and
                // 0x0007 does not.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                // ldrh r1, [r5]
                ctx.R1 = Loads.Halfword(ctx.R5, 0x40084008);
                // movs r0, #3
                ctx.R0 = 3;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0, #2
                uint cmpLhs6 = ctx.R0;
                uint cmpRhs6 = 2;
                uint cmpRes6 = cmpLhs6 - cmpRhs6;
                ctx.N = (int)cmpRes6 < 0;
                ctx.Z = cmpRes6 == 0;
                ctx.C = cmpLhs6 >= cmpRhs6;
                ctx.V = (int)((cmpLhs6 ^ cmpRhs6) & (cmpLhs6 ^ cmpRes6)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // When the low bits equal 2, a signed halfword at offset 14862 of the
                    // 0x203B418 structure indexes the byte table at 0x810ACC0. A negative index
                    // reads below the table base.
                    Scheduler.Cycles += (6 + CPUTiming.ROMFetch(5, 3, 3, 3, 3));
                    ctx.R1 = 0x810ACC0;
                    // ldr r0, (gDungeon)
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x18801880);
                    ctx.R2 = 14862;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R3 = 0;
                    // ldrsh r0, [r0, r3]
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x78007800);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // ldrb r0, [r0]
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD106D106);
                    // cmp r0, #1
                    uint cmpLhs7 = ctx.R0;
                    uint cmpRhs7 = 1;
                    uint cmpRes7 = cmpLhs7 - cmpRhs7;
                    ctx.N = (int)cmpRes7 < 0;
                    ctx.Z = cmpRes7 == 0;
                    ctx.C = cmpLhs7 >= cmpRhs7;
                    ctx.V = (int)((cmpLhs7 ^ cmpRhs7) & (cmpLhs7 ^ cmpRes7)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // When that byte equals 1, skill 20 is queried. If it is enabled, the
                        // routine returns 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // adds r0, r4, #0
                        uint copy3 = ctx.R4;
                        uint copyZero3 = 0;
                        uint copySum3 = copy3 + copyZero3;
                        ctx.C = copySum3 < copy3;
                        ctx.V = (int)((copy3 ^ copySum3) & (copyZero3 ^ copySum3)) < 0;
                        ctx.R0 = copySum3;
                        // movs r1, #20
                        uint imm4 = 20;
                        ctx.N = (int)imm4 < 0;
                        ctx.Z = imm4 == 0;
                        ctx.R1 = imm4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80712E1;
                        // bl IqSkillIsEnabled
                        IqSkillIsEnabled(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681312))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 <<= 24;
                        // cmp r0, #0
                        uint cmpLhs8 = ctx.R0;
                        uint cmpRhs8 = 0;
                        uint cmpRes8 = cmpLhs8 - cmpRhs8;
                        ctx.N = (int)cmpRes8 < 0;
                        ctx.Z = cmpRes8 == 0;
                        ctx.C = cmpLhs8 >= cmpRhs8;
                        ctx.V = (int)((cmpLhs8 ^ cmpRhs8) & (cmpLhs8 ^ cmpRes8)) < 0;
                        // bne .L2
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The boss-fight query receives no arguments set here. Its low byte decides
                // whether R6 keeps the terrain value from GetCrossableTerrain.
                ctx.R14 = 0x80712EB;
                // bl IsCurrentFixedRoomBossFight
                IsCurrentFixedRoomBossFight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681322))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0, r0, #24
                ctx.R0 <<= 24;
                // cmp r0, #0
                uint cmpLhs9 = ctx.R0;
                uint cmpRhs9 = 0;
                uint cmpRes9 = cmpLhs9 - cmpRhs9;
                ctx.Z = cmpRes9 == 0;
                ctx.C = cmpLhs9 >= cmpRhs9;
                ctx.V = (int)((cmpLhs9 ^ cmpRhs9) & (cmpLhs9 ^ cmpRes9)) < 0;
                // A nonzero result goes straight to L1 with R6 unchanged.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Otherwise, a byte of exactly 3 at offset 228 of the entity's +112 structure
                    // skips HasHeldItem and sets R6 to 3.
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2));
                    // ldr r0, [r4, #112]
                    ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800);
                    // adds r0, #228
                    ctx.R0 = ctx.R0 + 228;
                    // ldrb r0, [r0]
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD006D006);
                    // cmp r0, #3
                    uint cmpLhs10 = ctx.R0;
                    uint cmpRhs10 = 3;
                    uint cmpRes10 = cmpLhs10 - cmpRhs10;
                    ctx.Z = cmpRes10 == 0;
                    ctx.C = cmpLhs10 >= cmpRhs10;
                    ctx.V = (int)((cmpLhs10 ^ cmpRhs10) & (cmpLhs10 ^ cmpRes10)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // HasHeldItem receives the entity and 9. A nonzero low byte sets R6 to 3,
                        // and a zero result moves on to the skill checks at L0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // adds r0, r4, #0
                        uint copy4 = ctx.R4;
                        uint copyZero4 = 0;
                        uint copySum4 = copy4 + copyZero4;
                        ctx.C = copySum4 < copy4;
                        ctx.V = (int)((copy4 ^ copySum4) & (copyZero4 ^ copySum4)) < 0;
                        ctx.R0 = copySum4;
                        // movs r1, #9
                        uint imm5 = 9;
                        ctx.N = (int)imm5 < 0;
                        ctx.Z = imm5 == 0;
                        ctx.R1 = imm5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8071303;
                        // bl HasHeldItem
                        HasHeldItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681346))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 <<= 24;
                        // cmp r0, #0
                        uint cmpLhs11 = ctx.R0;
                        uint cmpRhs11 = 0;
                        uint cmpRes11 = cmpLhs11 - cmpRhs11;
                        ctx.Z = cmpRes11 == 0;
                        ctx.C = cmpLhs11 >= cmpRhs11;
                        ctx.V = (int)((cmpLhs11 ^ cmpRhs11) & (cmpLhs11 ^ cmpRes11)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                    }
                    // This path sets R6 to 3 and jumps over the L0 checks to the mask test.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r6, #3
                    ctx.R6 = 3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                    L0: ;
                    // Skill 12 is queried first. If it is enabled, R6 becomes 2 with no parity
                    // check.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // adds r0, r4, #0
                    uint copy5 = ctx.R4;
                    uint copyZero5 = 0;
                    uint copySum5 = copy5 + copyZero5;
                    ctx.C = copySum5 < copy5;
                    ctx.V = (int)((copy5 ^ copySum5) & (copyZero5 ^ copySum5)) < 0;
                    ctx.R0 = copySum5;
                    // movs r1, #12
                    uint imm6 = 12;
                    ctx.N = (int)imm6 < 0;
                    ctx.Z = imm6 == 0;
                    ctx.R1 = imm6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8071329;
                    // bl IqSkillIsEnabled
                    IqSkillIsEnabled(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681384))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsls r0, r0, #24
                    ctx.R0 <<= 24;
                    // cmp r0, #0
                    uint cmpLhs12 = ctx.R0;
                    uint cmpRhs12 = 0;
                    uint cmpRes12 = cmpLhs12 - cmpRhs12;
                    ctx.Z = cmpRes12 == 0;
                    ctx.C = cmpLhs12 >= cmpRhs12;
                    ctx.V = (int)((cmpLhs12 ^ cmpRhs12) & (cmpLhs12 ^ cmpRes12)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // With skill 12 off, skill 13 decides the outcome. If skill 13 is also
                        // off, R6 keeps the terrain value.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // adds r0, r4, #0
                        uint copy6 = ctx.R4;
                        uint copyZero6 = 0;
                        uint copySum6 = copy6 + copyZero6;
                        ctx.C = copySum6 < copy6;
                        ctx.V = (int)((copy6 ^ copySum6) & (copyZero6 ^ copySum6)) < 0;
                        ctx.R0 = copySum6;
                        // movs r1, #13
                        uint imm7 = 13;
                        ctx.N = (int)imm7 < 0;
                        ctx.Z = imm7 == 0;
                        ctx.R1 = imm7;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8071337;
                        // bl IqSkillIsEnabled
                        IqSkillIsEnabled(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681398))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsls r0, r0, #24
                        ctx.R0 <<= 24;
                        // cmp r0, #0
                        uint cmpLhs13 = ctx.R0;
                        uint cmpRhs13 = 0;
                        uint cmpRes13 = cmpLhs13 - cmpRhs13;
                        ctx.Z = cmpRes13 == 0;
                        ctx.C = cmpLhs13 >= cmpRhs13;
                        ctx.V = (int)((cmpLhs13 ^ cmpRhs13) & (cmpLhs13 ^ cmpRes13)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        // With skill 13 on, the direction's parity picks the index. Direction 4 is
                        // even and keeps R6 = 3, while direction 5 is odd and falls through to R6
                        // = 2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // movs r0, #1
                        ctx.R0 = 1;
                        // ands r0, r7
                        ctx.R0 = ctx.R0 & ctx.R7;
                        // movs r6, #3
                        ctx.R6 = 3;
                        // cmp r0, #0
                        uint cmpLhs14 = ctx.R0;
                        uint cmpRhs14 = 0;
                        uint cmpRes14 = cmpLhs14 - cmpRhs14;
                        ctx.Z = cmpRes14 == 0;
                        ctx.C = cmpLhs14 >= cmpRhs14;
                        ctx.V = (int)((cmpLhs14 ^ cmpRhs14) & (cmpLhs14 ^ cmpRes14)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                    }
                    // This point is reached when skill 12 is enabled or when skill 13 is enabled
                    // with an odd direction.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // movs r6, #2
                    ctx.R6 = 2;
                }
                // At L1, R6 is the terrain value from GetCrossableTerrain, 2 or 3, depending on
                // the path above.
                L1: ;
                // The coordinates are read again from the entity without an offset, so this
                // GetTile looks up the entity's current tile, not the target.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2));
                // movs r1, #4
                ctx.R1 = 4;
                // ldrsh r0, [r4, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
                // movs r2, #6
                uint imm8 = 6;
                ctx.N = (int)imm8 < 0;
                ctx.Z = imm8 == 0;
                ctx.R2 = imm8;
                // ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xF8FCF8FC);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8071355;
                // bl GetTile
                GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134681428))
                    return;
                // The byte at current tile +10+R6 is masked with the byte at 0x8106FDD+(direction
                // & 7). With R6 = 2 and direction 13, the code reads tile+12 and 0x8106FE2. A zero
                // AND falls through to L2 and returns 0.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(7, 1, 2, 1, 2));
                // adds r0, #10
                ctx.R0 = ctx.R0 + 10;
                // adds r0, r0, r6
                ctx.R0 = ctx.R0 + ctx.R6;
                // ldr r2, .L178 (adjMasks)
                ctx.R2 = 0x8106FDD;
                // movs r1, #7
                ctx.R1 = 7;
                // ands r1, r7
                ctx.R1 = ctx.R1 & ctx.R7;
                // adds r1, r1, r2
                ctx.R1 = ctx.R1 + ctx.R2;
                // ldrb r2, [r0]
                ctx.R2 = Memory.Read8(ctx.R0, 0x40104010);
                // ldrb r0, [r1]
                ctx.R0 = Memory.Read8(ctx.R1, 0x28002800);
                // ands r0, r2
                ctx.R0 = ctx.R0 & ctx.R2;
                // cmp r0, #0
                uint cmpLhs15 = ctx.R0;
                uint cmpRhs15 = 0;
                uint cmpRes15 = cmpLhs15 - cmpRhs15;
                ctx.Z = cmpRes15 == 0;
                ctx.C = cmpLhs15 >= cmpRhs15;
                ctx.V = (int)((cmpLhs15 ^ cmpRhs15) & (cmpLhs15 ^ cmpRes15)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The mask passed, so the word at offset 16 of the target tile, held in R5,
                    // decides the result.
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                    // ldr r0, [r5, #16]
                    ctx.R0 = Loads.Word(ctx.R5 + 16, 0xD103D103);
                    // cmp r0, #0
                    uint cmpLhs16 = ctx.R0;
                    uint cmpRhs16 = 0;
                    uint cmpRes16 = cmpLhs16 - cmpRhs16;
                    ctx.Z = cmpRes16 == 0;
                    ctx.C = cmpLhs16 >= cmpRhs16;
                    ctx.V = (int)((cmpLhs16 ^ cmpRhs16) & (cmpLhs16 ^ cmpRes16)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // When that word is zero, the routine returns 1 through L3. This skips L2
                        // and leaves the output byte at 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // movs r0, #1
                        uint imm9 = 1;
                        ctx.N = (int)imm9 < 0;
                        ctx.Z = imm9 == 0;
                        ctx.R0 = imm9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    // When it is nonzero, the output byte is set to 1 and execution falls into L2,
                    // so R0 is 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                    // movs r0, #1
                    ctx.R0 = 1;
                    // mov r3, r8
                    ctx.R3 = ctx.R8;
                    // strb r0, [r3]
                    Memory.Write8(ctx.R3, (byte)ctx.R0);
                }
                // L2 is the shared exit that returns 0. Every early rejection jumps here.
                L2: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r0, #0
                uint imm10 = 0;
                ctx.N = (int)imm10 < 0;
                ctx.Z = imm10 == 0;
                ctx.R0 = imm10;
                // At L3, R0 holds the result, either 1 from the path above or 0 from L2.
                L3: ;
                // pop {r3}
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2));
                uint r13mod12 = ctx.R13;
                uint r13mod12p0 = r13mod12;
                // The saved R8 is popped first, because it was pushed last, below the other saved
                // registers.
                ctx.R3 = Memory.Read32(r13mod12p0, 0xBCF0BCF0);
                ctx.R13 = r13mod12 + 4;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4, r5, r6, r7}
                uint r13mod13 = ctx.R13;
                uint r13mod13p0 = r13mod13;
                // R4–R7 come back from the first frame in the order they were pushed. The frame's
                // last word, the saved R14, is popped next into R1.
                ctx.R4 = Memory.Read32(r13mod13p0, 0x47084708);
                ctx.R5 = Memory.Read32(r13mod13p0 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(r13mod13p0 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(r13mod13p0 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13mod13p0, 4);
                ctx.R13 = r13mod13 + 16;
                // pop {r1}
                uint r13mod14 = ctx.R13;
                uint r13mod14p0 = r13mod14;
                // The saved return address is placed in R1 so the final bx can use it. R0 is left
                // holding the result.
                ctx.R1 = Memory.Read32(r13mod14p0, 0);
                ctx.R13 = r13mod14 + 4;
                // bx r1
                uint r1bx = ctx.R1;
                // The cost of the jump depends on the target address and on whether its Thumb bit
                // is set.
                Scheduler.Cycles += (CPUTiming.JumpCycles(r1bx, (r1bx & 1) != 0));
                // A matching address means a normal return to the caller, which needs no further
                // action.
                if ((r1bx & ~1u) != savedReturnAddress)
                {
                    // Because the subtraction is unsigned, addresses below 0x8071216 wrap to large
                    // values. Only targets from 0x8071216 up to but not including 0x807138A throw
                    // here, and that span holds the return addresses this method sets.
                    if ((r1bx & ~1u) - 0x8071216 < 0x174) throw Recomp.JumpError("CanAIMonsterMoveInDirection", 0x8071388, r1bx);
                    // Any other mismatched address is handed to the indirect-jump handler with the
                    // current ctx.
                    Recomp.IndirectJump(ctx, r1bx);
                }
            }
        }
    }
}
