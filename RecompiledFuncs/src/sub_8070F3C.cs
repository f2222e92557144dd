/*
 * Returns 1 or 0 in R0 for an object pointed to by R0, a pair of signed halfwords pointed to by
 * R1, and an index in R2. GetCrossableTerrain, fed a halfword reached through R0+112, gives a byte
 * offset kept in R5. The tile at the R1 pair, shifted by the table entry for R2, yields 0 if bit 4
 * of its flags is set, or if its word at +16 is nonzero and GetEntityType of that word is not 1.
 * Unless IsCurrentFixedRoomBossFight reports true, R5 may be replaced by 3 or 2, based on a byte
 * at +228, HasHeldItem with 9, and IqSkillIsEnabled with 12 and 13. The answer then tests byte 10
 * + R5 of the tile at the unshifted pair against a byte table indexed by R2 & 7.
 */
namespace RecompiledFuncs;
using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8070F3C(RecompContext ctx) {
            // The entry R14 with bit 0 cleared is the address the final jump treats as an ordinary
            // return.
            uint thumb_comparison = (ctx.R14 & 4294967294u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 4, 0, 2);
            // Pending scheduler events are handled after the entry cost is charged and before any
            // register or stack change.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint var_R13 = ctx.R13;
            // Reserves five words, with R4-R7 at SP..SP+12 and R14 at SP+16; the exit reads the
            // four registers back and then the return address from SP+16.
            var_R13 -= 20u;
            {
                uint _address = var_R13;
                Memory.Write32(_address, (uint)ctx.R4);
                Memory.Write32(_address + 4, (uint)ctx.R5);
                Memory.Write32(_address + 8, (uint)ctx.R6);
                Memory.Write32(_address + 12, (uint)ctx.R7);
                Memory.Write32(_address + 16, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_address, 5);
            }
            ctx.R13 = var_R13;
            // R4, R6 and R7 keep the R0, R1 and R2 arguments for use after the calls. R5 is saved
            // because it later holds the terrain byte offset.
            ctx.R4 = (uint)(ctx.R0);
            ctx.R6 = (uint)(ctx.R1);
            {
                // Copies R2 into R7 through an add of 0, which clears C and V: var_R7 < lhs is
                // false, and the V term is (lhs ^ lhs) & ... = 0.
                uint lhs = (uint)(ctx.R2);
                uint rhs = (uint)(0u);
                uint var_R7 = lhs + rhs;
                ctx.C = var_R7 < lhs;
                ctx.V = (int)((lhs ^ var_R7) & (uint)(rhs ^ var_R7)) < 0;
                ctx.R7 = (uint)var_R7;
            }
            // The word at R4+112 is used as an address, and the signed halfword at offset 2 of
            // that block becomes GetCrossableTerrain's argument in R0.
            ctx.R0 = Loads.Word((uint)(ctx.R4 + 112u), 1581276736u);
            ctx.R1 = (uint)(2u);
            ctx.N = (int)((uint)2u) < 0;
            ctx.Z = (uint)2u == 0;
            {
                uint _address = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = Loads.SignedHalfword((uint)(_address), 4201511533u);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every call here sets R14 to its resume address with bit 0 set. If an unwind is in
            // progress that TryResumeAt cannot stop at that address, the method returns at once,
            // without restoring R4-R7 or the stack.
            ctx.R14 = 134680142 + 1;
            Funcs.GetCrossableTerrain(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680142)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 1, 4, 1, 4);
            ctx.R0 = ctx.R0 << 24;
            // Keeps only the low byte of the result. The uint cast applies before the shift, so >>
            // 24 is logical; 0x000001FE becomes 0xFE000000 and then 254, not -2.
            ctx.R5 = (uint)((int)(ctx.R0)) >> 24;
            ctx.R2 = (uint)(0u);
            {
                uint _address = (uint)(ctx.R6 + ctx.R2);
                ctx.R0 = Loads.SignedHalfword((uint)(_address), 12189882u);
            }
            ctx.R1 = 135218248u;
            // Uses four-byte table entries of two signed halfwords. For R7 = 2, the halfwords at
            // base+8 and base+10 are added to the pair at R6 and R6+2.
            ctx.R2 = (uint)(ctx.R7 << 2);
            ctx.R2 = (uint)(ctx.R2 + ctx.R1);
            ctx.R3 = (uint)(0u);
            {
                uint _address = (uint)(ctx.R2 + ctx.R3);
                ctx.R1 = Loads.SignedHalfword((uint)(_address), 587342594u);
            }
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = (uint)(2u);
            {
                uint _address = (uint)(ctx.R6 + ctx.R3);
                ctx.R1 = Loads.SignedHalfword((uint)(_address), 1590845138u);
            }
            ctx.R3 = (uint)(2u);
            {
                uint _address = (uint)(ctx.R2 + ctx.R3);
                ctx.R2 = Loads.SignedHalfword((uint)(_address), 4158191576u);
            }
            {
                // Adds the two halfwords with a full NZCV update; none of these flags is read
                // before GetTile returns.
                uint lhs = (uint)(ctx.R1);
                uint rhs = (uint)(ctx.R2);
                uint var_R1 = lhs + rhs;
                ctx.N = (int)(var_R1) < 0;
                ctx.Z = var_R1 == 0;
                ctx.C = var_R1 < lhs;
                ctx.V = (int)((lhs ^ var_R1) & (uint)(rhs ^ var_R1)) < 0;
                ctx.R1 = (uint)var_R1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134680176 + 1;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680176)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = (uint)(ctx.R0);
            ctx.R1 = Loads.Halfword((uint)(ctx.R2 + 0u), 1074282504u);
            ctx.R0 = (uint)(16u);
            // Tests bit 4 (mask 16) of the tile's first halfword; when it is set, passable stays
            // false and the result is 0.
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 >= 0u;
            ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
            bool passable = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero word at tile+16 is passed, still in R0, to GetEntityType. A zero word
                // skips that call and counts as allowed.
                ctx.R0 = Loads.Word((uint)(ctx.R2 + 16u), 3489910787u);
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                // occupantAllowed starts true, so the zero-word path reaches the boss-fight check
                // without further tests.
                bool occupantAllowed = true;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680198 + 1;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680198)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Compares the returned type with 1; any other value, including 0, clears
                    // occupantAllowed and the result is 0.
                    ctx.C = ctx.R0 >= 1u;
                    ctx.Z = (ctx.R0 - 1u) == 0;
                    ctx.N = ((ctx.R0 - 1u) & 0x80000000) != 0;
                    ctx.V = ((int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u)))) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        occupantAllowed = false;
                    }
                }
                if (occupantAllowed) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680206 + 1;
                    Funcs.IsCurrentFixedRoomBossFight(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680206)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned value is tested, since R0 << 24 is zero
                    // exactly when bits 0-7 are zero; 0x100 counts as false. A true result skips
                    // every override and keeps the GetCrossableTerrain byte in R5.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.C = ctx.R0 >= 0u;
                    ctx.Z = (ctx.R0 - 0u) == 0;
                    ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Reads the byte at +228 of the block addressed by the word at R4+112; a
                        // value of 3 sets R5 to 3 without further calls.
                        ctx.R0 = Loads.Word((uint)(ctx.R4 + 112u), 2013296640u);
                        ctx.R0 = (uint)(ctx.R0 + 228u);
                        ctx.R0 = Memory.Read8((uint)(ctx.R0), 3490107398u);
                        ctx.Z = (ctx.R0 - 3u) == 0;
                        ctx.C = ctx.R0 >= 3u;
                        ctx.V = ((int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u)))) < 0;
                        bool checkSkills = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                // Calls HasHeldItem with R4 and 9. A nonzero low byte in the
                                // result also sets R5 to 3, and a zero one moves on to the skill
                                // checks.
                                uint lhs = (uint)(ctx.R4);
                                uint rhs = (uint)(0u);
                                uint var_R0 = lhs + rhs;
                                ctx.C = var_R0 < lhs;
                                ctx.V = (int)((lhs ^ var_R0) & (uint)(rhs ^ var_R0)) < 0;
                                ctx.R0 = (uint)var_R0;
                            }
                            ctx.R1 = (uint)(9u);
                            ctx.N = (int)((uint)9u) < 0;
                            ctx.Z = (uint)9u == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134680230 + 1;
                            Funcs.HasHeldItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680230)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.Z = (ctx.R0 - 0u) == 0;
                            ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkSkills = true;
                            }
                        }
                        // checkSkills is false both when the byte equals 3 and when HasHeldItem
                        // returned nonzero; either way, R5 becomes 3.
                        if (!checkSkills) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R5 = (uint)(3u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint lhs = (uint)(ctx.R4);
                                uint rhs = (uint)(0u);
                                uint var_R0 = lhs + rhs;
                                ctx.C = var_R0 < lhs;
                                ctx.V = (int)((lhs ^ var_R0) & (uint)(rhs ^ var_R0)) < 0;
                                ctx.R0 = (uint)var_R0;
                            }
                            // If IqSkillIsEnabled(R4, 12) returns a nonzero low byte,
                            // setTerrainTwo keeps its initial true and R5 becomes 2.
                            ctx.R1 = (uint)(12u);
                            ctx.N = (int)((uint)12u) < 0;
                            ctx.Z = (uint)12u == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134680252 + 1;
                            Funcs.IqSkillIsEnabled(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680252)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.Z = (ctx.R0 - 0u) == 0;
                            ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                            bool setTerrainTwo = true;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    uint lhs = (uint)(ctx.R4);
                                    uint rhs = (uint)(0u);
                                    uint var_R0 = lhs + rhs;
                                    ctx.C = var_R0 < lhs;
                                    ctx.V = (int)((lhs ^ var_R0) & (uint)(rhs ^ var_R0)) < 0;
                                    ctx.R0 = (uint)var_R0;
                                }
                                // When skill 12 is off, IqSkillIsEnabled(R4, 13) decides; a zero
                                // low byte leaves R5 as GetCrossableTerrain gave it.
                                ctx.R1 = (uint)(13u);
                                ctx.N = (int)((uint)13u) < 0;
                                ctx.Z = (uint)13u == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134680266 + 1;
                                Funcs.IqSkillIsEnabled(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680266)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.C = ctx.R0 >= 0u;
                                ctx.Z = (ctx.R0 - 0u) == 0;
                                ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    setTerrainTwo = false;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // With skill 13 on, R5 is 3 when R7 is even and 2 when R7 is
                                    // odd. For example, R7 = 4 keeps 3, while R7 = 5 falls through
                                    // and is overwritten with 2 below.
                                    ctx.R0 = (uint)(1u);
                                    ctx.R0 = (uint)(ctx.R0 & ctx.R7);
                                    ctx.R5 = (uint)(3u);
                                    ctx.Z = ctx.R0 == 0u;
                                    ctx.C = ctx.R0 >= 0u;
                                    ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        setTerrainTwo = false;
                                    }
                                }
                            }
                            if (setTerrainTwo) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = (uint)(2u);
                            }
                        }
                    }
                    // Every path that passed the occupant check reaches here with R5 settled,
                    // whether or not the overrides ran.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = (uint)(0u);
                    {
                        uint _address = (uint)(ctx.R6 + ctx.R1);
                        // The second GetTile call uses the R6 pair without the table offsets.
                        ctx.R0 = Loads.SignedHalfword((uint)(_address), 1588682417u);
                    }
                    ctx.R2 = (uint)(2u);
                    ctx.N = (int)((uint)2u) < 0;
                    ctx.Z = (uint)2u == 0;
                    {
                        uint _address = (uint)(ctx.R6 + ctx.R2);
                        ctx.R1 = Loads.SignedHalfword((uint)(_address), 4214422322u);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680296 + 1;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680296)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                    ctx.R2 = (uint)(ctx.R0);
                    ctx.R1 = (uint)(ctx.R2);
                    // The tile byte index is 10 + R5; for example, R5 = 2 reads tile+12 and R5 = 3
                    // reads tile+13. With R5 taken straight from GetCrossableTerrain, the index
                    // can reach 10 + 255.
                    ctx.R1 = (uint)(ctx.R1 + 10u);
                    ctx.R1 = (uint)(ctx.R1 + ctx.R5);
                    ctx.R2 = 135294901u;
                    ctx.R0 = (uint)(7u);
                    // The table byte is picked by R7 & 7 and ANDed with the tile byte, so any
                    // shared set bit gives 1.
                    ctx.R0 = (uint)(ctx.R0 & ctx.R7);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    ctx.R1 = Memory.Read8((uint)(ctx.R1 + 0u), 1074282504u);
                    ctx.R0 = Memory.Read8((uint)(ctx.R0 + 0u), 671098880u);
                    ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 >= 0u;
                    ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = (uint)(1u);
                        ctx.N = (int)((uint)1u) < 0;
                        ctx.Z = (uint)1u == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        passable = true;
                    }
                }
            }
            // Reached with passable false after bit 4 was set, an entity type other than 1, or a
            // zero AND; the result is then 0 with Z set.
            if (!passable) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = (uint)(0u);
                ctx.N = false;
                ctx.Z = true;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint var_R13_pop = ctx.R13;
                {
                    uint _address = var_R13_pop;
                    // Restores R4-R7 from SP..SP+12, then pops the saved R14 into R1, so R1 is not
                    // preserved for the caller.
                    ctx.R4 = Memory.Read32(_address, 1191724808u);
                    ctx.R5 = Memory.Read32(_address + 4, 1191724808u);
                    ctx.R6 = Memory.Read32(_address + 8, 1191724808u);
                    ctx.R7 = Memory.Read32(_address + 12, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_address, 4);
                }
                ctx.R13 = var_R13_pop + 16u;
                {
                    uint _address = ctx.R13;
                    ctx.R1 = Memory.Read32(_address, 3039868208u);
                    ctx.R13 = ctx.R13 + 4u;
                }
            }
            {
                uint jump_address = (uint)(ctx.R1);
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1) != 0);
                // A target equal to the entry return address ends with a plain C# return. A target
                // in [134680126, 134680340), the span holding this routine's resume addresses,
                // throws JumpError, and any other target goes to IndirectJump.
                if ((jump_address & 4294967294u) != thumb_comparison) {
                    if ((jump_address & 4294967294u) >= 134680126 && (jump_address & 4294967294u) < 134680340) {
                        throw Recomp.JumpError("sub_8070F3C", 134680338, jump_address);
                    } else {
                        Recomp.IndirectJump(ctx, jump_address);
                    }
                }
                return;
            }
        }
    }
}
