/*
 * Decides whether the entity whose pointer arrives in R0 stands on a qualifying tile, and returns
 * 1 or 0 in R0. It works on an emulated register file, flag set, stack and cycle counter held in
 * ctx and the static Cycles. It first derives a column index in R5 from GetCrossableTerrain, a
 * boss-fight check, a byte of the entity data, a held item and three IQ skills. Index 3 skips the
 * tile lookup and runs a random counter instead. Any other index picks the byte at GetTile(...) +
 * 10 + index, which is matched against five values. Every exit leaves through one epilogue that
 * restores R4 and R5 and returns through the saved R14.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void IsAtJunction(RecompContext ctx) {
                // The entry link address with its Thumb bit cleared; the epilogue compares the
                // popped return address against it to tell a plain return from an indirect jump.
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(0, 1, 4, 0, 2);
                // Pending scheduler events are serviced once on entry, after the entry fetch cost
                // has been added to Cycles.
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 as a 12-byte frame; the epilogue pops the same three words
                // in the same order, so the frame layout must not change without changing both
                // places.
                uint old = ctx.R13;
                uint new_addr = old - 12;
                Write32(new_addr, ctx.R4);
                Write32(new_addr + 4, ctx.R5);
                Write32(new_addr + 8, ctx.R14);
                Cycles -= SequentialSaving(new_addr, 3);
                ctx.R13 = old - 12;
                // Copies R0 into R4 through an add of zero, which also yields the C and V values
                // that instruction produces; R4 keeps the entity pointer across the calls below.
                uint old_2 = ctx.R0;
                uint cout = 0u;
                uint result = old_2 + cout;
                ctx.C = result < old_2;
                ctx.V = (int)((old_2 ^ result) & (cout ^ result)) < 0;
                ctx.R4 = result;
                // Follows the pointer at offset 112 of the entity and reads the signed halfword at
                // offset 2 of that block as the argument to GetCrossableTerrain.
                ctx.R0 = Word(ctx.R4 + 112, 1581276736u);
                uint value = 2;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4291297223u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address the callee returns to, with the Thumb bit set;
                // TryResumeAt receives the same address with that bit cleared.
                ctx.R14 = 134681499; /* 0x807139b */
                Funcs.GetCrossableTerrain(ctx);
                // If the callee leaves an unwind in progress and TryResumeAt does not accept this
                // address, the method returns at once and skips its own epilogue, so the saved
                // registers stay on the emulated stack.
                if (IsUnwinding && !TryResumeAt(134681498)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // A shift left then right by 24 keeps only the low byte of the result; C takes bit
                // 23 of the shifted value, the last bit shifted out.
                ctx.R0 = (ctx.R0 << 24);
                uint result_3 = ctx.R0 >> 24;
                ctx.N = (int)result_3 < 0;
                ctx.Z = result_3 == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R5 = result_3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134681507; /* 0x80713a3 */
                // A nonzero low byte from IsCurrentFixedRoomBossFight leaves R5 at the terrain
                // value and goes straight to checkLevel.
                Funcs.IsCurrentFixedRoomBossFight(ctx);
                if (IsUnwinding && !TryResumeAt(134681506)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24);
                uint result_5 = ctx.R0;
                ctx.Z = result_5 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    // Reads the byte at offset 228 of the block that the entity's offset-112
                    // pointer refers to; a value of 3 sets R5 to 3 without calling HasHeldItem.
                    ctx.R0 = Word(ctx.R4 + 112, 2013296640u);
                    ctx.R0 = ctx.R0 + 228;
                    ctx.R0 = Read8(ctx.R0, 3491155990u);
                    uint result_6 = ctx.R0 - 3;
                    ctx.Z = result_6 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        uint old_10 = ctx.R4;
                        uint cout_12 = 0u;
                        uint result_14 = old_10 + cout_12;
                        ctx.C = result_14 < old_10;
                        ctx.V = (int)((old_10 ^ result_14) & (cout_12 ^ result_14)) < 0;
                        ctx.R0 = result_14;
                        // HasHeldItem gets the entity in R0 and 9 in R1; a nonzero low byte also
                        // leads to R5 = 3.
                        ctx.R1 = 9;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134681531; /* 0x80713bb */
                        Funcs.HasHeldItem(ctx);
                        if (IsUnwinding && !TryResumeAt(134681530)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        uint result_20 = ctx.R0;
                        ctx.Z = result_20 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            uint old_27 = ctx.R4;
                            uint cout_29 = 0u;
                            uint result_31 = old_27 + cout_29;
                            ctx.C = result_31 < old_27;
                            ctx.V = (int)((old_27 ^ result_31) & (cout_29 ^ result_31)) < 0;
                            ctx.R0 = result_31;
                            // Checks IQ skill 12 first; when it is enabled, R5 becomes 2 and skill
                            // 13 is never checked.
                            ctx.R1 = 12;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134681545; /* 0x80713c9 */
                            Funcs.IqSkillIsEnabled(ctx);
                            if (IsUnwinding && !TryResumeAt(134681544)) {
                                return;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 << 24);
                            uint result_37 = ctx.R0;
                            ctx.Z = result_37 == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                ctx.R5 = 2u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto checkLevel;
                            }
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            uint old_40 = ctx.R4;
                            uint cout_42 = 0u;
                            uint result_44 = old_40 + cout_42;
                            ctx.C = result_44 < old_40;
                            ctx.V = (int)((old_40 ^ result_44) & (cout_42 ^ result_44)) < 0;
                            ctx.R0 = result_44;
                            // Skill 13 is reached only when skill 12 is off; enabled gives R5 = 3,
                            // disabled leaves R5 at the terrain value.
                            ctx.R1 = 13;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134681563; /* 0x80713db */
                            Funcs.IqSkillIsEnabled(ctx);
                            if (IsUnwinding && !TryResumeAt(134681562)) {
                                return;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 << 24);
                            uint result_49 = ctx.R0;
                            ctx.Z = result_49 == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto checkLevel;
                            }
                        }
                    }
                    // Shared by three paths: the byte equal to 3, the held item found, and skill
                    // 13 enabled.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 3u;
                }
            checkLevel:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Only an index of exactly 3 takes the random-counter branch; every other value
                // goes on to the tile lookup.
                uint len = ctx.R5;
                uint value_50 = 3;
                uint result_51 = len - value_50;
                ctx.Z = result_51 == 0;
                ctx.C = len >= value_50;
                ctx.V = (int)((len ^ value_50) & (len ^ result_51)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // R4 is overwritten with the offset-112 block pointer here, which is why this
                    // branch never reaches the later code that reads the entity through R4.
                    ctx.R4 = Word(ctx.R4 + 112, 4027772946u);
                    uint old_53 = 100;
                    ctx.N = (int)old_53 < 0;
                    ctx.Z = old_53 == 0;
                    ctx.R0 = old_53;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134681583; /* 0x80713ef */
                    // DungeonRandInt receives 100 in R0 and its result in R0 is added to the
                    // counter.
                    Funcs.DungeonRandInt(ctx);
                    if (IsUnwinding && !TryResumeAt(134681582)) {
                        return;
                    }
                    Cycles += 1 + ROMFetch(6, 1, 2, 0, 1);
                    // 253 shifted left once gives 506, the offset of a 16-bit counter inside the
                    // block.
                    ctx.R1 = 253;
                    ctx.R1 = (ctx.R1 << 1);
                    ctx.R2 = (ctx.R4 + ctx.R1);
                    ctx.R1 = Halfword(ctx.R2, 2148630545u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // The sum is stored back truncated to 16 bits, then sign-extended for the
                    // compare; for example 150 + 60 = 210 is above 199, so the counter is reset
                    // and 1 is returned, while 100 + 50 = 150 is kept and 0 is returned.
                    Write16(ctx.R2, (ushort)ctx.R1);
                    ctx.R1 = (ctx.R1 << 16);
                    ctx.R1 = (uint)((int)ctx.R1 >> 16);
                    uint old_62 = ctx.R1;
                    uint value_63 = 199;
                    uint result_65 = old_62 - value_63;
                    ctx.N = (int)result_65 < 0;
                    ctx.Z = result_65 == 0;
                    ctx.C = old_62 >= value_63;
                    ctx.V = (int)((old_62 ^ value_63) & (old_62 ^ result_65)) < 0;
                    // Z set or N unequal to V is the signed less-or-equal test, so a counter of
                    // exactly 199 still returns 0.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto returnFalse;
                    }
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    // Clears the counter only when the threshold was passed, so the next call
                    // starts counting from zero.
                    ctx.R0 = 0;
                    Write16(ctx.R2, (ushort)ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
                Cycles += 6 + ROMFetch(5, 3, 3, 3, 3);
                // R1 holds the base of a byte table; R0 loads a word from a fixed address, adds
                // 14862 and reads the signed halfword there to use as the table index.
                ctx.R1 = 135310528; /* 0x810acc0 */
                ctx.R0 = 33797144; /* 0x203b418 */
                ctx.R0 = Word(ctx.R0, 411048064u);
                ctx.R2 = 14862;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R2 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 2013296640u);
                ctx.R0 = ctx.R0 + ctx.R1;
                // Only a table byte of 1 together with R5 equal to 1 leads to the check of IQ
                // skill 20.
                ctx.R0 = Read8(ctx.R0, 3507081481u);
                uint old_86 = ctx.R0;
                uint value_87 = 1;
                uint result_89 = old_86 - value_87;
                ctx.Z = result_89 == 0;
                ctx.C = old_86 >= value_87;
                ctx.V = (int)((old_86 ^ value_87) & (old_86 ^ result_89)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint old_93 = ctx.R5;
                    uint value_94 = 1;
                    uint result_96 = old_93 - value_94;
                    ctx.Z = result_96 == 0;
                    ctx.C = old_93 >= value_94;
                    ctx.V = (int)((old_93 ^ value_94) & (old_93 ^ result_96)) < 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        uint old_97 = ctx.R4;
                        uint cout_98 = 0u;
                        uint result_99 = old_97 + cout_98;
                        ctx.C = result_99 < old_97;
                        ctx.V = (int)((old_97 ^ result_99) & (cout_98 ^ result_99)) < 0;
                        ctx.R0 = result_99;
                        // When skill 20 is enabled, R5 drops to 0, so the tile lookup below reads
                        // column 0 instead of column 1.
                        uint value_99 = 20;
                        ctx.N = (int)value_99 < 0;
                        ctx.Z = value_99 == 0;
                        ctx.R1 = value_99;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134681643; /* 0x807142b */
                        Funcs.IqSkillIsEnabled(ctx);
                        if (IsUnwinding && !TryResumeAt(134681642)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        uint old_100 = ctx.R0;
                        uint value_101 = 0;
                        uint result_103 = old_100 - value_101;
                        ctx.Z = result_103 == 0;
                        ctx.C = old_100 >= value_101;
                        ctx.V = (int)((old_100 ^ value_101) & (old_100 ^ result_103)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0u;
                        }
                    }
                }
                // The signed halfwords at offsets 4 and 6 of the entity become the two GetTile
                // arguments in R0 and R1.
                Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 4;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                uint value_110 = 6;
                ctx.N = (int)value_110 < 0;
                ctx.Z = value_110 == 0;
                ctx.R2 = value_110;
                ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 4169660551u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134681663; /* 0x807143f */
                Funcs.GetTile(ctx);
                if (IsUnwinding && !TryResumeAt(134681662)) {
                    return;
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // R5 is an unsigned offset past byte 10 of the returned tile data, so R5 values 0,
                // 1, 2 and any terrain value select different bytes.
                ctx.R0 = ctx.R0 + 10;
                ctx.R0 = ctx.R0 + ctx.R5;
                // The byte is compared in turn with 84, 81, 69, 21 and 85; the first match returns
                // 1, and when none matches control falls into returnFalse.
                ctx.R0 = Read8(ctx.R0, 3490697231u);
                uint old_117 = ctx.R0;
                uint value_118 = 84;
                uint result_120 = old_117 - value_118;
                ctx.Z = result_120 == 0;
                ctx.C = old_117 >= value_118;
                ctx.V = (int)((old_117 ^ value_118) & (old_117 ^ result_120)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint old_122 = ctx.R0;
                uint value_123 = 81;
                uint result_125 = old_122 - value_123;
                ctx.Z = result_125 == 0;
                ctx.C = old_122 >= value_123;
                ctx.V = (int)((old_122 ^ value_123) & (old_122 ^ result_125)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint old_127 = ctx.R0;
                uint value_128 = 69;
                uint result_130 = old_127 - value_128;
                ctx.Z = result_130 == 0;
                ctx.C = old_127 >= value_128;
                ctx.V = (int)((old_127 ^ value_128) & (old_127 ^ result_130)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint old_132 = ctx.R0;
                uint value_133 = 21;
                uint result_135 = old_132 - value_133;
                ctx.Z = result_135 == 0;
                ctx.C = old_132 >= value_133;
                ctx.V = (int)((old_132 ^ value_133) & (old_132 ^ result_135)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint old_137 = ctx.R0;
                uint value_138 = 85;
                uint result_140 = old_137 - value_138;
                ctx.Z = result_140 == 0;
                ctx.C = old_137 >= value_138;
                ctx.V = (int)((old_137 ^ value_138) & (old_137 ^ result_140)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto returnTrue;
                }
            // Also reached from the counter branch when the counter stays at or below 199.
            returnFalse:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint value_141 = 0;
                ctx.N = (int)value_141 < 0;
                ctx.Z = value_141 == 0;
                ctx.R0 = value_141;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            returnTrue:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint value_142 = 1;
                ctx.N = (int)value_142 < 0;
                ctx.Z = value_142 == 0;
                ctx.R0 = value_142;
            // Pops R4 and R5, then pops the saved return address into R1 and adds the cost of the
            // branch to Cycles.
            epilogue:
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint load_181 = ctx.R13;
                uint ea_183 = load_181;
                ctx.R4 = Read32(ea_183, 1191724808u);
                ctx.R5 = Read32(ea_183 + 4, 1191724808u);
                Cycles -= SequentialSaving(ea_183, 2);
                ctx.R13 = load_181 + 8;
                uint load_184 = ctx.R13;
                uint ea_186 = load_184;
                ctx.R1 = Read32(ea_186, 3037771024u);
                ctx.R13 = load_184 + 4;
                uint new_value = ctx.R1;
                Cycles += JumpCycles(new_value, (new_value & 1) != 0);
                // A return address that differs from the one seen on entry throws JumpError if it
                // lies inside this method's own 226-byte range and otherwise hands control to
                // IndirectJump.
                if ((new_value & ~1u) != returnAddress) {
                    if ((new_value & ~1u) - 134681486u < 226u) {
                        throw JumpError("IsAtJunction", 134681710u, new_value);
                    }
                    IndirectJump(ctx, new_value);
                }
            }
        }
    }
}
