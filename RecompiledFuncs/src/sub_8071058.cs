/*
 * Computes a yes/no result in R0 for the entity pointer in R0 and the direction in R1, working on
 * an emulated ARM register context `ctx`. It adds a per-direction offset to the entity's halfword
 * coordinates and looks up that neighbouring tile with GetTile. A tile flag or an occupant check
 * can end the test early with 0. Otherwise it picks a column index in R6 from GetCrossableTerrain,
 * the boss-fight state, a held item and two IQ skills. That column selects a byte on the entity's
 * own tile, which is ANDed with a per-direction mask byte. Helper calls pass everything through
 * `ctx` registers, and every exit path charges cycles to Scheduler and pops the saved registers.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8071058(RecompContext ctx)
        {
            // The incoming link value with its low (Thumb) bit cleared. The epilogue compares the
            // popped return target against it to decide whether a plain C# return is enough.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            // Cycle charges build up in Scheduler.Cycles, and pending events run as soon as the
            // count reaches NextEvent, before any guest state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // This pushes R4–R7 and R14 as five words at descending addresses, so R4 lands at the
            // lowest one. The epilogue pops them back in that order: four words, then the link
            // word.
            uint entrySp = ctx.R13;
            uint frame = entrySp - 20u;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4u, ctx.R5);
            AGBModern.Memory.Write32(frame + 8u, ctx.R6);
            AGBModern.Memory.Write32(frame + 12u, ctx.R7);
            AGBModern.Memory.Write32(frame + 16u, ctx.R14);
            // The five stores go to consecutive addresses, so the sequential-access saving for the
            // burst is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = entrySp - 20u;
            // R5 keeps the entity pointer and R7 keeps the direction through all later calls,
            // because callees receive arguments in R0/R1.
            ctx.R5 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R7 = ctx.R1 + 0u;
            // Loads the pointer at entity+112, then the signed halfword at +2 of that block. This
            // value is the argument passed to GetCrossableTerrain.
            ctx.R0 = Loads.Word(ctx.R5 + 112u, 1581276736u);
            ctx.N = ((int)2u < 0) != (false);
            ctx.Z = (2u) == (0u);
            ctx.R1 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4183882080u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every helper call sets R14 to the address just past the call, with the Thumb bit
            // set. If an unwind is in progress and execution cannot resume at the matching even
            // address, the function returns at once, leaving the stack frame unpopped.
            ctx.R14 = 134680681u;
            Funcs.GetCrossableTerrain(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680680u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 1, 4, 1, 4);
            // The shift left then right by 24 keeps only the low byte of the result. For example,
            // 0x00000102 becomes 0x02. This byte is the default column index in R6.
            ctx.R0 <<= 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R2 = 4u;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 12189882u);
            // A fixed base address for a table of 4-byte entries, one per direction, each holding
            // two signed halfwords. Entry address = base + direction*4. The first halfword is
            // added to the entity's halfword at +4, and the second to its halfword at +6.
            ctx.R1 = 135218248u;
            ctx.R2 = ctx.R7 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1590845138u);
            ctx.R3 = 2u;
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4158191576u);
            // This is an add that sets flags, so N, Z, C and V are computed from the y sum. C is
            // an unsigned carry-out, where sum < R1 means the addition wrapped.
            uint sum = ctx.R1 + ctx.R2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R2 ^ sum)) < 0;
            ctx.R1 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134680715u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680714u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R4 holds the neighbouring tile pointer. If bit 0x10 of its first halfword is set,
            // `allowed` stays false and the result is 0.
            ctx.R4 = ctx.R0;
            ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
            ctx.R0 = 16u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = (ctx.R0) == (0u);
            ctx.C = true;
            ctx.V = false;
            bool allowed = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero word at tile+16 means there is an occupant to inspect. If it is zero,
                // the code goes straight to the boss-fight check.
                ctx.R0 = Loads.Word(ctx.R4 + 16u, 3490238472u);
                ctx.N = ((int)ctx.R0 < 0) != (false);
                ctx.Z = (ctx.R0) == (0u);
                ctx.C = true;
                ctx.V = false;
                bool blocked = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680737u;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680736u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Compares the occupant type with 1. Type 1 passes without further checks. Any
                    // other type reads the occupant's pointer at +112 and the byte at +6 of that
                    // block, and a nonzero byte sets `blocked`, giving a result of 0.
                    ctx.N = ((int)(ctx.R0 - 1u) < 0) != (false);
                    ctx.Z = ((ctx.R0 - 1u)) == (0u);
                    ctx.C = ctx.R0 >= 1u;
                    ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 16u, 2038462848u);
                        ctx.R0 = Loads.Word(ctx.R0 + 112u, 671098880u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 6u, 3510686016u);
                        ctx.N = ((int)ctx.R0 < 0) != (false);
                        ctx.Z = (ctx.R0) == (0u);
                        ctx.C = true;
                        ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            blocked = true;
                        }
                    }
                }
                // When IsCurrentFixedRoomBossFight returns a nonzero low byte, the block below is
                // skipped and R6 keeps the GetCrossableTerrain byte.
                if (!blocked) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680755u;
                    Funcs.IsCurrentFixedRoomBossFight(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680754u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = (ctx.R0) == (0u);
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Reads the byte at +228 of the entity's +112 block. The value 3 forces R6
                        // to 3. Any other value leads to a HasHeldItem(entity, 9) call: a nonzero
                        // result also forces R6 to 3, and zero moves on to the skill checks.
                        ctx.R0 = Loads.Word(ctx.R5 + 112u, 2013296640u);
                        ctx.R0 = ctx.R0 + 228u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3490107398u);
                        ctx.Z = ((ctx.R0 - 3u)) == (0u);
                        ctx.C = ctx.R0 >= 3u;
                        ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;
                        bool checkSkills = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R0 = ctx.R5 + 0u;
                            ctx.N = ((int)9u < 0) != (false);
                            ctx.Z = (9u) == (0u);
                            ctx.R1 = 9u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134680779u;
                            Funcs.HasHeldItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680778u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            ctx.Z = (ctx.R0) == (0u);
                            ctx.C = true;
                            ctx.V = false;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkSkills = true;
                            }
                        }
                        // `checkSkills` is false on both forcing paths: when the +228 byte was 3,
                        // or when the held item was found.
                        if (!checkSkills) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 3u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R0 = ctx.R5 + 0u;
                            ctx.N = ((int)12u < 0) != (false);
                            ctx.Z = (12u) == (0u);
                            ctx.R1 = 12u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134680801u;
                            // With skill 12 enabled, `useTwo` stays true and R6 becomes 2.
                            Funcs.IqSkillIsEnabled(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680800u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            ctx.Z = (ctx.R0) == (0u);
                            ctx.C = true;
                            ctx.V = false;
                            bool useTwo = true;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.C = false;
                                ctx.V = false;
                                ctx.R0 = ctx.R5 + 0u;
                                ctx.N = ((int)13u < 0) != (false);
                                ctx.Z = (13u) == (0u);
                                ctx.R1 = 13u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134680815u;
                                // Skill 13 disabled leaves R6 unchanged. Skill 13 enabled sets R6
                                // to 3, then keeps 3 for an even direction or switches to 2 for an
                                // odd one. For example, direction 5 gives 5 & 1 = 1, so R6 = 2.
                                Funcs.IqSkillIsEnabled(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680814u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 <<= 24;
                                ctx.Z = (ctx.R0) == (0u);
                                ctx.C = true;
                                ctx.V = false;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    useTwo = false;
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    ctx.R0 = ctx.R0 & ctx.R7;
                                    ctx.R6 = 3u;
                                    ctx.Z = (ctx.R0) == (0u);
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        useTwo = false;
                                    }
                                }
                            }
                            if (useTwo) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 2u;
                            }
                        }
                    }
                    // Looks up the entity's own tile, at the unmodified coordinates at +4 and +6,
                    // as opposed to the neighbouring tile checked earlier.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                    ctx.R2 = 6u;
                    ctx.N = ((int)(ctx.R2) < 0) != (false);
                    ctx.Z = (ctx.R2) == (0u);
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4196465184u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680845u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680844u)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                    // The selected byte is at tile+10+R6. For example, with R6 = 2 it is at
                    // tile+12. That byte is ANDed with the mask byte at a fixed base + (direction
                    // & 7). Any common bit gives the result 1.
                    ctx.R4 = ctx.R0;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 10u;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R2 = 135294925u;
                    ctx.R0 = 7u;
                    ctx.R0 = ctx.R0 & ctx.R7;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R1, 1074282504u);
                    ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = (ctx.R0) == (0u);
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = ((int)1 < 0) != (false);
                        ctx.Z = (1) == (0u);
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        allowed = true;
                    }
                }
            }
            // Every rejecting path reaches here with `allowed` false, including the tile flag, a
            // blocking occupant and an empty mask intersection, and returns 0 with Z set.
            if (!allowed) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = ((int)0 < 0) != (false);
                ctx.Z = (0) == (0u);
                ctx.R0 = 0u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp = ctx.R13;
            // Pops R4–R7 from the frame saved on entry, again crediting the sequential-access
            // saving for the four-word burst.
            ctx.R4 = AGBModern.Memory.Read32(sp, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;
            uint returnSp = ctx.R13;
            // The fifth saved word, the entry R14, is popped into R1 and used as the jump target.
            // R13 ends 20 bytes above its value after the push, which restores it to the entry
            // value.
            ctx.R1 = AGBModern.Memory.Read32(returnSp, 3044062576u);
            ctx.R13 = returnSp + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the target matches the entry link value, the function simply returns to its C#
            // caller. A target inside [134680666, 134680888) throws a jump error. Any other target
            // goes through IndirectJump.
            if ((target & 0xFFFFFFFE) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134680666u < 222u) {
                    throw Recomp.JumpError("sub_8071058", 134680886u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
