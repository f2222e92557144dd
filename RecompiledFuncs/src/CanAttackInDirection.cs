/*
 * Computes a 1-or-0 answer in R0 for the entity pointer passed in R0 and the direction index
 * passed in R1, running Thumb-style steps over the emulated register context and charging cycles
 * as it goes. It pushes R4–R6 and the link register, then gets a value from GetCrossableTerrain
 * and keeps its low byte in R5. It then looks up the neighbouring tile through a per-direction
 * offset table and checks its flag bit and occupant word, and may then change R5 through the
 * boss-fight, held-item and IQ-skill checks. Last, it tests one mask byte of the entity's own
 * tile, picked by R5, against a per-direction bit. Each callee runs through CallFunction, and a
 * failed resume after an unwind returns at once, leaving the pushed frame in place.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // 0x0807113A
        public static void CanAttackInDirection(RecompContext ctx) {
            // Link register with the Thumb bit cleared, so that at the end a popped return address
            // equal to it can finish as a plain C# return instead of an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // Pending scheduler events are only serviced here at entry, not after the later
                // cycle charges in this method.
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 in ascending order into a 16-byte frame below SP; SP is
            // moved only after all four writes.
            uint stack = ctx.R13 - 16u;
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R6);
            Memory.Write32(stack + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack;
            // R4 keeps the entity pointer and R6 the direction across every call, since callees
            // may clobber R0–R3.
            ctx.R4 = ctx.R0;
            // Adding zero is a register copy: it clears C and V, and the result is held in R6.
            ctx.R6 = AddCarryOverflow(ctx, ctx.R1, 0u);
            ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 1581276736u);
            ctx.R1 = 2u;
            SetResultFlags(ctx, ctx.R1);
            // Argument for GetCrossableTerrain is the signed halfword 2 bytes into the structure
            // that the word at entity+0x70 points to.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4176541936u);
            if (!CallFunction(ctx, Funcs.GetCrossableTerrain, 0x08071148u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left then right by 24 keeps only the low byte of the result, zero-extended.
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.Z = ctx.R5 == 1u;
            ctx.C = ctx.R5 >= 1u;
            // C set and Z clear means R5 is unsigned-greater than 1, so results 0 and 1 become 2
            // while any larger value is kept.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 2u;
            }

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
            ctx.R2 = 4u;
            // Neighbour position: X is the halfword at entity+4 plus the first signed halfword of
            // the 4-byte table entry at 0x080F4448 + direction*4, and Y is entity+6 plus the
            // second; for direction 3 the entry sits at 0x080F4454.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 11665586u);
            ctx.R1 = 0x080F4448u;
            ctx.R2 = ctx.R6 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1590845138u);
            ctx.R3 = 2u;
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4158191576u);
            ctx.R1 = AddCarryOverflow(ctx, ctx.R1, ctx.R2);
            SetResultFlags(ctx, ctx.R1);
            if (!CallFunction(ctx, Funcs.GetTile, 0x08071170u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
            ctx.R0 = 16u;
            ctx.R0 = ctx.R0 & ctx.R1;
            // Bit 0x10 of the tile's first halfword set sends control straight to the 0 result.
            Compare(ctx, ctx.R0, 0u);

            bool canAttack = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R2 + 16u, 3489910787u);
                Compare(ctx, ctx.R0, 0u);
                // Compare leaves N untouched, so N is set here by hand from the loaded word.
                ctx.N = (int)ctx.R0 < 0;
                bool blocked = false;
                // A zero word at tile+16 skips GetEntityType; a nonzero one is passed to it still
                // in R0.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!CallFunction(ctx, Funcs.GetEntityType, 0x08071186u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R0, 1u);
                    ctx.N = (int)(ctx.R0 - 1u) < 0;
                    // Any type other than 1 gives the 0 result.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        blocked = true;
                    }
                }

                if (!blocked) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!CallFunction(ctx, Funcs.IsCurrentFixedRoomBossFight, 0x0807118Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    Compare(ctx, ctx.R0, 0u);
                    // A nonzero low byte from IsCurrentFixedRoomBossFight skips every R5
                    // adjustment and keeps the value set after GetCrossableTerrain.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 2013296640u);
                        ctx.R0 = ctx.R0 + 228u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                        // A byte value of 3 at offset 228 of the structure reached through
                        // entity+0x70 sets R5 to 3 without calling HasHeldItem.
                        Compare(ctx, ctx.R0, 3u);
                        bool diagonalAllowed;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            diagonalAllowed = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = AddCarryOverflow(ctx, ctx.R4, 0u);
                            ctx.R1 = 9u;
                            SetResultFlags(ctx, ctx.R1);
                            // HasHeldItem gets the entity in R0 and 9 in R1; a nonzero low byte
                            // also sets R5 to 3.
                            if (!CallFunction(ctx, Funcs.HasHeldItem, 0x080711A6u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            Compare(ctx, ctx.R0, 0u);
                            diagonalAllowed = !ctx.Z;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        if (diagonalAllowed) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R5 = 3u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = AddCarryOverflow(ctx, ctx.R4, 0u);
                            ctx.R1 = 12u;
                            SetResultFlags(ctx, ctx.R1);
                            // Skill 12 enabled sets R5 to 2; otherwise skill 13 is checked.
                            if (!CallFunction(ctx, Funcs.IqSkillIsEnabled, 0x080711BCu)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            Compare(ctx, ctx.R0, 0u);
                            bool setTwo = true;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = AddCarryOverflow(ctx, ctx.R4, 0u);
                                ctx.R1 = 13u;
                                SetResultFlags(ctx, ctx.R1);
                                if (!CallFunction(ctx, Funcs.IqSkillIsEnabled, 0x080711CAu)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                Compare(ctx, ctx.R0, 0u);
                                // Skill 13 disabled leaves R5 as it was.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    setTwo = false;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    ctx.R0 = ctx.R0 & ctx.R6;
                                    ctx.R5 = 3u;
                                    Compare(ctx, ctx.R0, 0u);
                                    // With skill 13 enabled, an even direction keeps R5 at 3 and
                                    // an odd one falls through to R5 = 2; for example direction 5
                                    // gives 5 & 1 = 1, so R5 becomes 2.
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        setTwo = false;
                                    }
                                }
                            }
                            if (setTwo) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = 2u;
                            }
                        }
                    }

                    // Second GetTile lookup uses the entity's own coordinates, with no direction
                    // offset.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                    ctx.R2 = 6u;
                    SetResultFlags(ctx, ctx.R2);
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4189256114u);
                    if (!CallFunction(ctx, Funcs.GetTile, 0x080711E8u)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                    ctx.R2 = ctx.R0;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 10u;
                    // R5 picks which byte after offset 10 of the own tile is read; R5 = 2 reads
                    // tile+12, R5 = 3 reads tile+13.
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R2 = 0x08106FD5u;
                    ctx.R0 = 7u;
                    ctx.R0 = ctx.R0 & ctx.R6;
                    // Bit mask comes from the byte table at 0x08106FD5 indexed by direction & 7,
                    // so direction 9 uses entry 1.
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R1, 1074282504u);
                    ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Compare(ctx, ctx.R0, 0u);
                    // Any bit shared by the tile byte and the direction mask gives 1; no shared
                    // bit falls through to 0.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        SetResultFlags(ctx, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        canAttack = true;
                    }
                }
            }

            if (!canAttack) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                SetResultFlags(ctx, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint frame = ctx.R13;
            // Restores the caller's R4–R6 from the frame; the saved link register is popped into
            // R1 rather than PC, then SP is moved back by 16.
            ctx.R4 = Memory.Read32(frame, 1191724808u);
            ctx.R5 = Memory.Read32(frame + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(frame + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R1 = Memory.Read32(frame + 12u, 3052451312u);
            ctx.R13 = frame + 16u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address matches the entry link register, the C# return is the whole
            // return path; otherwise control leaves by indirect jump.
            if ((target & ~1u) != returnAddress) {
                // A target inside this routine's 218-byte range starting at 0x0807113A cannot be
                // entered mid-body, so it raises a jump error instead of jumping.
                if ((target & ~1u) - 0x0807113Au < 218u) {
                    throw Recomp.JumpError("CanAttackInDirection", 0x08071212u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }

            // Sets R14 to the resume address with the Thumb bit set, then runs the callee. Returns
            // false only when an unwind is in progress and cannot resume at that address, and
            // callers then return at once.
            static bool CallFunction(RecompContext ctx, Action<RecompContext> function, uint resumeAddress) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress + 1u;
                function(ctx);
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeAddress));
            }

            // Flags follow an ARM ADDS. C is the unsigned carry, for example 0xFFFFFFFF + 1 gives
            // 0 with C set. V is set when both operands share a sign that the sum lacks.
            static uint AddCarryOverflow(RecompContext ctx, uint left, uint right) {
                uint sum = left + right;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            // Only N and Z are updated; C and V keep whatever the previous step left.
            static void SetResultFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
            }

            // Flags follow an ARM CMP except that N is not written. C means no borrow, so 0
            // compared with 1 clears C, and V flags a signed overflow of the subtraction.
            static void Compare(RecompContext ctx, uint left, uint right) {
                uint difference = left - right;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }
        }
    }
}
