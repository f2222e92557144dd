/*
 * Two routines that test a map position or an entity against tile, terrain and skill data, working
 * on a simulated register context (R0–R14 plus the N, Z, C and V flags) and simulated memory. Each
 * routine saves registers on the simulated stack and charges cycles to the scheduler as it goes.
 * It calls GetTile, IsCurrentFixedRoomBossFight, HasHeldItem, GetCrossableTerrain and
 * IqSkillIsEnabled with arguments in R0/R1, and reads each result from the low byte of R0. Each
 * routine leaves 0 or 1 in R0, restores the saved registers and returns through the saved link
 * value. CanCrossWalls repeats the first three entity checks of sub_80703A0, but with the opposite
 * result.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes an entity pointer in R0 and a pointer to two signed halfwords in R1 (first at
            /// offset 0, second at offset 2), and returns 1 or 0 in R0. Out-of-range coordinates, a
            /// nonzero word at tile+0x10 and tile flag 0x10 each return 1 before any entity or
            /// terrain check runs.
            /// </summary>
            public static void sub_80703A0(RecompContext ctx)
            {
                // Address of the return trampoline that returns from the function.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry cost, then services pending scheduler events as soon as the
                // running count reaches NextEvent, before any state is touched.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 5, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and the link register as five words (0x14 bytes), with R4 at the
                // lowest address, so the epilogue can pop them in the same order.
                uint spBase = ctx.R13;
                uint spAfter = spBase - 0x14;
                Memory.Write32(spAfter, ctx.R4);
                Memory.Write32(spAfter + 0x4, ctx.R5);
                Memory.Write32(spAfter + 0x8, ctx.R6);
                Memory.Write32(spAfter + 0xC, ctx.R7);
                Memory.Write32(spAfter + 0x10, ctx.R14);
                // The discount for a sequential multi-word store is taken off the cycle count
                // after the writes.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAfter, 5);
                ctx.R13 = ctx.R13 - 0x14u;
                // R6 keeps the entity pointer across calls, because R0–R3 are overwritten by each
                // callee.
                ctx.R6 = ctx.R0;
                { uint __temp = ctx.R1; uint __temp2 = 0x0u; uint __temp3 = __temp + __temp2; ctx.C = __temp3 < __temp; ctx.V = (int)((__temp ^ __temp3) & (__temp2 ^ __temp3)) < 0; ctx.R4 = __temp3; }
                // R7 holds the word at entity+0x70. Both the byte at +0xE4 and the signed halfword
                // at +2 are later read through this pointer.
                ctx.R7 = Loads.Word(ctx.R6 + 0x70, 1583373920u);
                ctx.R1 = 0x0u;
                //  ldrsh r0, [r4, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                // The offset register doubles as a flag-setting move, so N and Z reflect the
                // constant 2 before the load.
                ctx.R2 = 0x2u;
                ctx.N = (ctx.R2 & 0x80000000u) != 0; ctx.Z = ctx.R2 == 0;
                //  ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4174182604u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is this point's address with bit 0 set. TryResumeAt below takes
                // the same value with bit 0 cleared (one less).
                ctx.R14 = 134677429u;
                // GetTile receives the first coordinate in R0 and the second in R1.
                Funcs.GetTile(ctx);
                // If the callee began unwinding, execution continues here only when TryResumeAt
                // accepts this resume point; otherwise the method exits at once without its
                // epilogue.
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677428u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R5 keeps the tile pointer for the checks on its word at +0x10 and its halfword
                // at offset 0.
                ctx.R5 = ctx.R0;
                // The first coordinate is reloaded because GetTile left its own result in R0.
                ctx.R1 = 0x0u;
                //  ldrsh r0, [r4, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3679181643u);
                {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                // N != V after subtracting zero is the signed "less than" test, so any negative
                // coordinate, e.g. -1, returns 1.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0x2u;
                //  ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3678919495u);
                {uint __a = ctx.R1; uint __b = 0x0u; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __a = ctx.R0; uint __b = 0x37u; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                // Signed "greater than" test: the first coordinate is accepted only in 0..55
                // (0x37), so 56 returns 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __a = ctx.R1; uint __b = 0x1fu; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                // The second coordinate is accepted only in 0..31 (0x1f), so 32 returns 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Any nonzero word at tile+0x10 returns 1.
                ctx.R0 = Loads.Word(ctx.R5 + 0x10, 3510686016u);
                {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R5, 1074282504u);
                ctx.R0 = ctx.R1;
                // Bit 0x10 of the tile halfword alone decides this branch; a halfword of 0x13
                // gives 0x10 and returns 1, 0x03 gives 0 and continues.
                ctx.R0 = 0x10u & ctx.R0;
                {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677475u;
                // When this reports a nonzero low byte, the entity checks below are skipped and
                // only the terrain rules apply.
                Funcs.IsCurrentFixedRoomBossFight(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677474u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result for the zero test, so
                // higher bits in R0 never affect the branch.
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + 0xE4u;
                    // A byte value of 3 at (entity+0x70)+0xE4 returns 0 here, the same condition
                    // that makes CanCrossWalls return 1.
                    ctx.R0 = Memory.Read8(ctx.R0, 3492663341u);
                    {uint __a = ctx.R0; uint __b = 0x3u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ReturnFalse;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    { uint __temp = ctx.R0; uint __temp2 = 0x0u; uint __temp3 = __temp + __temp2; ctx.C = __temp3 < __temp; ctx.V = (int)((__temp ^ __temp3) & (__temp2 ^ __temp3)) < 0; ctx.R0 = __temp3; }
                    // Asks HasHeldItem about item 9 for the entity in R0; a held item returns 0.
                    ctx.R1 = 0x9u;
                    ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134677499u;
                    Funcs.HasHeldItem(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(134677498u))
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)((int)ctx.R0 << 24);
                    {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ReturnFalse;
                    }
                }
                // Terrain stage: every path from here ends at ReturnTrue or ReturnFalse through
                // the R4/R5 table below.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = 0x2u;
                ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                //  ldrsh r0, [r7, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4287692688u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677513u;
                // GetCrossableTerrain is called with the signed halfword read from
                // (entity+0x70)+2.
                Funcs.GetCrossableTerrain(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677512u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // R4 becomes the zero-extended low byte of the terrain result, so it is always in
                // 0..255.
                ctx.R4 = ctx.R0 >> 24;
                ctx.R0 = Loads.Halfword(ctx.R5, 1074085893u);
                // R5 becomes the low two bits of the tile halfword read again from offset 0, a
                // value from 0 to 3.
                ctx.R5 = 0x3u;
                ctx.R5 = ctx.R5 & ctx.R0;
                ctx.R0 = ctx.R6;
                { uint __temp = ctx.R0; uint __temp2 = 0x0u; uint __temp3 = __temp + __temp2; ctx.C = __temp3 < __temp; ctx.V = (int)((__temp ^ __temp3) & (__temp2 ^ __temp3)) < 0; ctx.R0 = __temp3; }
                // If skill 0xC is enabled, R4 is forced to 2, whatever GetCrossableTerrain
                // returned.
                ctx.R1 = 0xCu;
                ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677531u;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677530u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0x2u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                { uint __temp = ctx.R0; uint __temp2 = 0x0u; uint __temp3 = __temp + __temp2; ctx.C = __temp3 < __temp; ctx.V = (int)((__temp ^ __temp3) & (__temp2 ^ __temp3)) < 0; ctx.R0 = __temp3; }
                // Skill 0xD is checked second and forces R4 to 3, so when both skills are enabled
                // the 3 from this check is what remains.
                ctx.R1 = 0xDu;
                ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677547u;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677546u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0x3u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint __r = ctx.R4 - 0x1u; ctx.Z = __r == 0; }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint __a = ctx.R4; uint __b = 0x1u; uint __r = __a - __b; ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {uint __a = ctx.R4; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                        // R4 0 shares the R5 != 1 rule with R4 1, without that case's extra R5 ==
                        // 2 exclusion.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CheckTerrainBitsOne;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // No other value below 2 can reach here, since R4 is unsigned and 1 was
                        // handled above.
                        goto ReturnFalse;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint __a = ctx.R4; uint __b = 0x2u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckTerrainBitsZero;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R4 values of 3 and above, including the value 3 forced by skill 0xD, always
                    // return 0.
                    goto ReturnFalse;
                }
                // Path for R4 1: R5 2 returns 0 before control falls into the shared R5 != 1 rule.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __a = ctx.R5; uint __b = 0x2u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnFalse;
                }
            // Returns 1 when R5 is 0, 2 or 3 and falls through to 0 when R5 is 1.
            CheckTerrainBitsOne:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __a = ctx.R5; uint __b = 0x1u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
            // Events are serviced again before 0 is written, since this point is reached from many
            // branches with differing cycle totals.
            ReturnFalse:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x0u;
                ctx.N = (ctx.R0 & 0x80000000u) != 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            // Used only for R4 2: R5 0 returns 1 and any other value returns 0.
            CheckTerrainBitsZero:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint __a = ctx.R5; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnFalse;
                }
            // All early exits from the coordinate and tile checks, and the table's true cases, set
            // R0 to 1 here.
            ReturnTrue:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
                ctx.N = (ctx.R0 & 0x80000000u) != 0; ctx.Z = ctx.R0 == 0;
            // Shared exit: R0 already holds the result and N/Z match it.
            Epilogue:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint spReload = ctx.R13;
                uint spReload2 = spReload;
                // Pops R4–R7 from the words pushed at entry, lowest address first.
                ctx.R4 = Memory.Read32(spReload2, 1191724808u);
                ctx.R5 = Memory.Read32(spReload2 + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(spReload2 + 0x8, 1191724808u);
                ctx.R7 = Memory.Read32(spReload2 + 0xC, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spReload2, 4);
                ctx.R13 = ctx.R13 + 0x10u;
                uint spReload3 = ctx.R13;
                uint spReload4 = spReload3;
                // The saved link value is popped into R1, not R0, so the result in R0 survives the
                // return.
                ctx.R1 = Memory.Read32(spReload4, 0u);
                ctx.R13 = ctx.R13 + 0x4u;
                uint jumpTarget = ctx.R1;
                // Bit 0 of the target is passed to JumpCycles as its state flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A normal return matches the caller's link value and just leaves the method; any
                // other target goes through IndirectJump.
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // A target inside this routine's own address range cannot be resumed here and
                    // raises a JumpError.
                    if ((jumpTarget & ~1u) >= 134677410 && (jumpTarget & ~1u) <= 134677596)
                    {
                        throw Recomp.JumpError("sub_80703A0", 134677596, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Takes an entity pointer in R0 and returns 1 in R0 if the byte at (entity+0x70)+0xE4
            /// is 3, if item 9 is held, or if GetCrossableTerrain's low byte is 3. Otherwise it
            /// returns 0. The checks run in that order and stop at the first match.
            /// </summary>
            public static void CanCrossWalls(RecompContext ctx)
            {
                // Address of the return trampoline that returns from the function.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint spBase = ctx.R13;
                // Only R4 and the link register are saved (8 bytes), because R4 is the sole
                // callee-saved register this routine uses.
                uint spAfter = spBase - 0x8;
                Memory.Write32(spAfter, ctx.R4);
                Memory.Write32(spAfter + 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAfter, 2);
                ctx.R13 = ctx.R13 - 0x8u;
                ctx.R1 = ctx.R0;
                // R4 keeps the word at entity+0x70 so the later terrain lookup can read offset 2
                // through it after HasHeldItem has used R0–R3.
                ctx.R0 = Loads.Word(ctx.R1 + 0x70, 820261092u);
                ctx.R4 = ctx.R0;
                ctx.R0 = ctx.R0 + 0xE4u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490762768u);
                {uint __a = ctx.R0; uint __b = 0x3u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                // A byte value of 3 returns 1 at once, skipping both calls.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R1 still holds the entity pointer here; moving it back to R0 frees R1 for the
                // item number 9.
                ctx.R0 = ctx.R1;
                { uint __temp = ctx.R0; uint __temp2 = 0x0u; uint __temp3 = __temp + __temp2; ctx.C = __temp3 < __temp; ctx.V = (int)((__temp ^ __temp3) & (__temp2 ^ __temp3)) < 0; ctx.R0 = __temp3; }
                ctx.R1 = 0x9u;
                ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677625u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677624u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of HasHeldItem's result counts; any nonzero byte returns 1.
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                {uint __a = ctx.R0; uint __b = 0x0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = 0x2u;
                ctx.N = (ctx.R1 & 0x80000000u) != 0; ctx.Z = ctx.R1 == 0;
                //  ldrsh r0, [r4, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4283563857u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134677639u;
                // GetCrossableTerrain receives the signed halfword at (entity+0x70)+2 in R0.
                Funcs.GetCrossableTerrain(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (!Recomp.TryResumeAt(134677638u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 << 24);
                // Shift left and then right by 24 zero-extends the low byte, so only a byte equal
                // to 3 returns 1; for example 0x103 gives 3 and matches.
                ctx.R0 = ctx.R0 >> 24;
                {uint __a = ctx.R0; uint __b = 0x3u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;}
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // No check matched, so 0 is returned through the shared epilogue.
                ctx.R0 = 0x0u;
                ctx.N = (ctx.R0 & 0x80000000u) != 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            ReturnTrue:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
                ctx.N = (ctx.R0 & 0x80000000u) != 0; ctx.Z = ctx.R0 == 0;
            Epilogue:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint spReload = ctx.R13;
                uint spReload2 = spReload;
                // Pops R4 and then the saved link value into R1, in the order they were pushed,
                // keeping the result in R0.
                ctx.R4 = Memory.Read32(spReload2, 1191724808u);
                ctx.R13 = ctx.R13 + 0x4u;
                uint spReload3 = ctx.R13;
                uint spReload4 = spReload3;
                ctx.R1 = Memory.Read32(spReload4, 0u);
                ctx.R13 = ctx.R13 + 0x4u;
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A matching link value simply returns; a target in this routine's own range
                // raises JumpError, and any other target is handed to IndirectJump.
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    if ((jumpTarget & ~1u) >= 134677602 && (jumpTarget & ~1u) <= 134677656)
                    {
                        throw Recomp.JumpError("CanCrossWalls", 134677656, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
