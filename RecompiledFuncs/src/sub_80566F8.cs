/*
 * Walks a packed x/y position, starting at the halfwords at offsets 4 and 6 of the base pointer in
 * R0, one table-given offset per step, and acts on the first qualifying tile entity it meets. A
 * first loop only counts steps in R7. It stops on a tile whose halfword has both low bits clear,
 * on an entity for which GetEntityType returns 1, at the step limit passed in R2, or when the
 * position leaves x 0..55 / y 0..31. That count sets the frame total, phase increment and
 * multiplier for a second loop. The second loop restores the start position and walks again,
 * calling sub_800E3AC and DungeonRunFrameActions once per frame, and collects a target through
 * SetNewTarget. The collected targets go to UseMoveAgainstTargets, or, when there are none and the
 * limit is 1, the path may end in DungeonWaitFrames_Async and sub_8041168. All state lives in
 * RecompContext registers, an 0x54-byte stack frame, and a flag byte behind the pointer at
 * 0x0203B418 that stays 1 between the two walks and the end.
 */
using System;
using LibRecomp;
using GCM = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Register arguments: R0 is a base pointer kept in R10 for the whole call. R1 is a pointer
        /// saved at sp+0x1C, whose halfword at +2 goes to sub_800ED20 and MoveRequiresCharging. R2
        /// is the signed step limit saved at sp+0x20. The low byte of R3 decides whether a sin_4096
        /// offset is applied. Two further caller stack words are read at sp+0x74 and sp+0x78 once
        /// the prologue has run. On the normal path control leaves through the popped link value
        /// checked in the epilogue.
        /// </summary>
        public static void sub_80566F8(RecompContext ctx) {
            // Holds the link value at entry without bit 0. The epilogue compares the popped return
            // value against it to choose between a plain C# return and IndirectJump.
            var __funcStart = ctx.R14 & ~1u;
            // Cycle accounting for the fetched instructions. Once Cycles reaches NextEvent,
            // HandleEvents runs pending scheduler work before the body touches memory; the loops
            // below repeat this check at their heads.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 7, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest address.
            // The SequentialSaving credit is subtracted because a multi-word store after the first
            // word costs sequential rather than full accesses.
            var __sreqSP2 = ctx.R13 - 20u;
            GCM.Write32(__sreqSP2, ctx.R4);
            GCM.Write32(__sreqSP2 + 4u, ctx.R5);
            GCM.Write32(__sreqSP2 + 8u, ctx.R6);
            GCM.Write32(__sreqSP2 + 12u, ctx.R7);
            GCM.Write32(__sreqSP2 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sreqSP2, 5);
            ctx.R13 = __sreqSP2;
            // R8–R10 are copied into R5–R7 and pushed as a second three-word group. The epilogue
            // pops them back through R3–R5, so the two groups must be restored in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var __sreqSP7 = ctx.R13 - 12u;
            GCM.Write32(__sreqSP7, ctx.R5);
            GCM.Write32(__sreqSP7 + 4u, ctx.R6);
            GCM.Write32(__sreqSP7 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sreqSP7, 3);
            ctx.R13 = __sreqSP7;
            // Reserves 0x54 bytes of locals. sp+0 to sp+8 hold outgoing stack arguments and sp+0xC
            // the packed position. sp+0x10 holds the packed pair for sub_800E3AC and sp+0x14 the
            // target array. sp+0x1C, 0x20 and 0x24 hold the R1, R2 and R3 arguments. sp+0x28 and
            // 0x2C hold the step offsets, 0x30 the step counter and 0x34 the target count. sp+0x38
            // holds the sin multiplier, 0x3C a table word, and 0x40 the sub_8056564 result or -1.
            // sp+0x44 holds the speed, 0x48 the phase increment, and 0x4C and 0x50 the per-frame
            // deltas.
            ctx.R13 -= 0x54;
            ctx.R10 = ctx.R0;
            GCM.Write32(ctx.R13 + 0x1C, ctx.R1);
            GCM.Write32(ctx.R13 + 0x20, ctx.R2);
            // The left shift by 24 followed by the logical right shift keeps only the low byte of
            // R3, zero-extended; for example 0x1FF becomes 0xFF. C receives the last bit shifted
            // out.
            ctx.R3 = ctx.R3 << 24;
            ctx.C = (ctx.R3 & 0x800000u) != 0;
            ctx.R3 = ctx.R3 >> 24;
            GCM.Write32(ctx.R13 + 0x24, ctx.R3);
            // sp+0x34 counts targets gathered by SetNewTarget and starts at zero. R7 counts steps
            // of the first walk and later scales the frame total, so it must be 0 before that
            // loop.
            ctx.R0 = 0;
            GCM.Write32(ctx.R13 + 0x34, ctx.R0);
            ctx.R7 = 0;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = ctx.R10;
            // R6 receives the word at base+0x70. Its byte at +0x46 indexes both offset tables used
            // below.
            ctx.R6 = Loads.Word(ctx.R1 + 0x70, 2286979152u);
            ctx.R2 = Loads.Word(ctx.R13 + 0x1C, 4156094392u);
            // The halfword at +2 of the R1 argument is passed in R0 to sub_800ED20. Its result
            // selects the speed value stored at sp+0x44.
            ctx.R0 = Loads.Halfword(ctx.R2 + 0x2, 4211079935u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call R14 holds the return address with bit 0 set. The address without
            // bit 0 is what TryResumeAt receives right after the call.
            ctx.R14 = 0x08056723;
            Funcs.sub_800ED20(ctx);
            // If the runtime is unwinding, TryResumeAt decides whether execution may continue
            // here; otherwise the method returns at once. Every later call is followed by the same
            // check with its own return address.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056722)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Speed mapping: a result of 1 keeps 2, a result of 2 gives 3, and any other result
            // gives 6. Each value divides 24 later, giving 12, 8 or 4 frames per step.
            ctx.R1 = 2;
            GCM.Write32(ctx.R13 + 0x44, ctx.R1);
            ctx.Z = ctx.R0 == 1;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R2 = 6;
                GCM.Write32(ctx.R13 + 0x44, ctx.R2);
                ctx.Z = ctx.R0 == 2;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 3;
                    GCM.Write32(ctx.R13 + 0x44, ctx.R0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 3, 8, 3, 6);
            ctx.R1 = ctx.R10;
            // Packs the halfword at base+6 into the high half and the one at base+4 into the low
            // half. The low half is read back as signed x and the high half by arithmetic shift as
            // signed y. Example: x=10, y=5 gives 0x0005000A.
            ctx.R0 = Loads.Halfword(ctx.R1 + 6, 2290845835u);
            ctx.R0 = (uint)(ctx.R0 << 16);
            ctx.R3 = Loads.Halfword(ctx.R1 + 4, 2466484995u);
            ctx.R3 |= ctx.R0;
            GCM.Write32(ctx.R13 + 0xC, ctx.R3);
            ctx.R1 = 0x080F4448;
            ctx.R2 = ctx.R6;
            ctx.R2 += 0x46;
            // The byte at pointer+0x46, times 4, indexes four-byte entries at 0x080F4448. The
            // entry's two signed halfwords become the per-step offsets for x (sp+0x28) and y
            // (sp+0x2C).
            ctx.R0 = GCM.Read8(ctx.R2, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 += ctx.R1;
            ctx.R1 = 0;
            ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 553787650u);
            GCM.Write32(ctx.R13 + 0x28, ctx.R6);
            ctx.R1 = 2;
            ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 637543936u);
            GCM.Write32(ctx.R13 + 0x2C, ctx.R6);
            ctx.R6 = 0;
            GCM.Write32(ctx.R13 + 0x30, ctx.R6);
            // R8 keeps the address of that index byte so it can be re-read after the calls in
            // between, without reloading base+0x70.
            ctx.R8 = ctx.R2;
            ctx.R0 = Loads.Word(ctx.R13 + 0x20, 3661814338u);
            // N, Z, C and V mirror the ARM condition flags, and each branch tests them as the
            // matching condition code would. Here N==V means 0 is signed greater than or equal to
            // the limit, so a limit of 0 or less skips the first walk and R7 stays 0.
            ctx.N = (int)(ctx.R6 - ctx.R0) < 0;
            ctx.Z = ctx.R6 == ctx.R0;
            ctx.C = ctx.R6 >= ctx.R0;
            ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ (ctx.R6 - ctx.R0))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R13 + 0xC;
                ctx.R2 = 0;
                // Before any step, the start position must have x not negative, y not negative, x
                // at most 55 and y at most 31. The checks run in that order, and any failure skips
                // the first walk.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3678264125u);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)((int)ctx.R3 >> 16);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = (int)(ctx.R1 - 55) < 0;
                        ctx.Z = ctx.R1 == 55;
                        ctx.C = ctx.R1 >= 55;
                        ctx.V = (int)((ctx.R1 ^ 55) & (ctx.R1 ^ (ctx.R1 - 55))) < 0;
                        // The test !Z && N==V is a signed greater-than, so x above 55 leaves the
                        // walk out.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = (int)(ctx.R0 - 31) < 0;
                            ctx.Z = ctx.R0 == 31;
                            ctx.C = ctx.R0 >= 31;
                            ctx.V = (int)((ctx.R0 ^ 31) & (ctx.R0 ^ (ctx.R0 - 31))) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = ctx.R13 + 0xC;
                                // First walk, one cell per pass. It only probes tiles and
                                // entities; nothing is drawn or changed here except the position,
                                // the counters and R3.
                                while (true) {
                                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 3, 6, 1, 5);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    ctx.R0 = Loads.Halfword(ctx.R6, 406853696u);
                                    ctx.R1 = Loads.Word(ctx.R13 + 0x28, 67109888u);
                                    ctx.R0 += ctx.R1;
                                    // x+dx is cut to 16 bits and merged into the low half of the
                                    // packed word in R3. y is then taken from the merged word by
                                    // arithmetic shift, has dy added, and is shifted into the high
                                    // half. Example: 0x0005000A with dx=1, dy=-1 gives 0x0004000B.
                                    // R3 must hold the current packed word, which is why it is
                                    // refreshed from sp+0xC at the bottom of each pass.
                                    ctx.R0 = (uint)(ctx.R0 << 16);
                                    ctx.R0 = ctx.R0 >> 16;
                                    ctx.R2 = 0xFFFF0000u;
                                    ctx.R2 &= ctx.R3;
                                    ctx.R2 |= ctx.R0;
                                    ctx.R0 = (uint)((int)ctx.R2 >> 16);
                                    ctx.R1 = Loads.Word(ctx.R13 + 0x2C, 67109888u);
                                    ctx.R0 += ctx.R1;
                                    ctx.R0 = (uint)(ctx.R0 << 16);
                                    ctx.R1 = 0xFFFFu;
                                    ctx.R1 &= ctx.R2;
                                    ctx.R1 |= ctx.R0;
                                    GCM.Write32(ctx.R13 + 0xC, ctx.R1);
                                    // V records signed overflow of the step-count increment, as a
                                    // flag-setting add would.
                                    ctx.V = ctx.R7 == 0x7FFFFFFFu;
                                    ctx.R7++;
                                    ctx.R2 = 0;
                                    // R0 gets the new x sign-extended and R1 the new y by
                                    // arithmetic shift; these are the two GetTile arguments.
                                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4159895538u);
                                    ctx.C = (ctx.R1 & 0x8000u) != 0;
                                    ctx.R1 = (uint)((int)ctx.R1 >> 16);
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080567AD;
                                    Funcs.GetTile(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080567AC)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                    ctx.R2 = ctx.R0;
                                    // GetTile returns a pointer. If the low two bits of its first
                                    // halfword are both clear, the walk ends on this cell, and R7
                                    // has already counted the cell.
                                    ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                                    ctx.R0 = 3;
                                    ctx.R0 &= ctx.R1;
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // A non-zero word at tile+0x10 is passed to GetEntityType, and
                                    // a result of 1 ends the walk. A zero word skips the check and
                                    // the walk goes on.
                                    ctx.R0 = Loads.Word(ctx.R2 + 0x10, 3489910787u);
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x080567C3;
                                        Funcs.GetEntityType(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080567C2)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.N = (int)(ctx.R0 - 1) < 0;
                                        ctx.Z = ctx.R0 == 1;
                                        ctx.C = ctx.R0 >= 1;
                                        ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                                    // sp+0x30 counts passes that were not stopped by the tile.
                                    // Once it reaches the limit at sp+0x20 (signed
                                    // greater-or-equal), the walk ends.
                                    ctx.R0 = Loads.Word(ctx.R13 + 0x30, 2416742412u);
                                    ctx.R0 = ctx.R0 + 1;
                                    GCM.Write32(ctx.R13 + 0x30, ctx.R0);
                                    ctx.R1 = Loads.Word(ctx.R13 + 0x20, 3658275340u);
                                    ctx.N = (int)(ctx.R0 - ctx.R1) < 0;
                                    ctx.Z = ctx.R0 == ctx.R1;
                                    ctx.C = ctx.R0 >= ctx.R1;
                                    ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
                                    if (ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R0 = 0;
                                    // Bounds are checked again on the new position in the same
                                    // order. R3 is reloaded from sp+0xC first so the next pass
                                    // merges into the latest packed word.
                                    ctx.R2 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 3674790664u);
                                    ctx.N = (int)ctx.R2 < 0;
                                    ctx.Z = ctx.R2 == 0;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R13 + 0xC, 469965827u);
                                    ctx.R1 = (uint)((int)ctx.R0 >> 16);
                                    ctx.R3 = ctx.R0;
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.N = (int)(ctx.R2 - 55) < 0;
                                    ctx.Z = ctx.R2 == 55;
                                    ctx.C = ctx.R2 >= 55;
                                    ctx.V = (int)((ctx.R2 ^ 55) & (ctx.R2 ^ (ctx.R2 - 55))) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.N = (int)(ctx.R1 - 31) < 0;
                                    ctx.Z = ctx.R1 == 31;
                                    ctx.C = ctx.R1 >= 31;
                                    ctx.V = (int)((ctx.R1 ^ 31) & (ctx.R1 ^ (ctx.R1 - 31))) < 0;
                                    // The last bound, y above 31, ends the walk; otherwise the
                                    // loop steps again.
                                    if (!ctx.Z && ctx.N == ctx.V) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // MoveRequiresCharging gets R0 = base and R1 = the halfword at +2 of the argument
            // pointer. Only a non-zero low byte of its result leads to the
            // MoveMatchesBideClassStatus check.
            ctx.R2 = Loads.Word(ctx.R13 + 0x1C, 1179666000u);
            ctx.R1 = Loads.Halfword(ctx.R2 + 0x2, 4026593280u);
            ctx.R0 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080567F7;
            Funcs.MoveRequiresCharging(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080567F6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R0 = ctx.R10;
                ctx.R1 = Loads.Word(ctx.R13 + 0x1C, 4233428052u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056805;
                Funcs.MoveMatchesBideClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056804)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // When MoveMatchesBideClassStatus returns zero in its low byte, sp+0x40 is set to
                // -1 and sub_8056564 is skipped. A negative sp+0x40 later turns off the per-frame
                // sub_800E3AC calls and the sub_800DC14 call.
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R6 = 1;
                    ctx.R6 = 0 - ctx.R6;
                    GCM.Write32(ctx.R13 + 0x40, ctx.R6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // sub_8056564 gets R0 = base, R1 = the position address (sp+0xC still holds where the
            // first walk stopped), R2 = the argument pointer and R3 = the limit. Its result goes
            // to sp+0x40, and any negative result acts like the -1 above.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 1);
            ctx.R0 = ctx.R10;
            ctx.R1 = ctx.R13 + 0xC;
            ctx.R2 = Loads.Word(ctx.R13 + 0x1C, 4160747519u);
            ctx.R3 = Loads.Word(ctx.R13 + 0x20, 4271701660u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805682D;
            Funcs.sub_8056564(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805682C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            GCM.Write32(ctx.R13 + 0x40, ctx.R0);
            // Restores sp+0xC to the start position from base+4 and base+6, so the second walk
            // replays from the same cell. The step offsets are reloaded through the byte address
            // saved in R8.
            L0:;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 2, 8, 4, 6);
            ctx.R0 = ctx.R10;
            ctx.R1 = Loads.Halfword(ctx.R0 + 0x4, 2147581953u);
            ctx.R0 = ctx.R13 + 0xC;
            GCM.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R2 = ctx.R10;
            ctx.R1 = Loads.Halfword(ctx.R2 + 0x6, 1225607437u);
            GCM.Write16(ctx.R0 + 2, (ushort)ctx.R1);
            ctx.R1 = 0x080F4448;
            ctx.R6 = ctx.R8;
            ctx.R0 = GCM.Read8(ctx.R6, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.C = ctx.R0 + ctx.R1 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ (ctx.R0 + ctx.R1)) & (ctx.R1 ^ (ctx.R0 + ctx.R1))) < 0;
            ctx.R0 += ctx.R1;
            ctx.R2 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 553787650u);
            GCM.Write32(ctx.R13 + 0x28, ctx.R1);
            ctx.R1 = 2;
            ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 538451992u);
            GCM.Write32(ctx.R13 + 0x2C, ctx.R6);
            // __divsi3(24, speed) gives the frames per step, and this is multiplied by the first
            // walk's step count R7. Example: speed 2 and 3 steps give 12 × 3 = 36.
            ctx.R0 = 0x18;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = Loads.Word(ctx.R13 + 0x44, 4197710387u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805685B;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805685A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R1 = ctx.R7;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            ctx.R1 = ctx.R0 * ctx.R1;
            ctx.R2 = Loads.Word(ctx.R13 + 0x20, 3708411145u);
            ctx.N = (int)(ctx.R2 - 1) < 0;
            ctx.Z = ctx.R2 == 1;
            ctx.V = (int)((ctx.R2 ^ 1) & (ctx.R2 ^ (ctx.R2 - 1))) < 0;
            // sp+0x38 becomes 32 when the limit is 1 or less. Otherwise it is the frame total plus
            // 8, capped: 36 gives 44, while 60 gives 68, which is replaced by 64.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R6 = ctx.R1;
                ctx.R6 = ctx.R6 + 8;
                GCM.Write32(ctx.R13 + 0x38, ctx.R6);
                ctx.N = (int)(ctx.R6 - 63) < 0;
                ctx.Z = ctx.R6 == 63;
                ctx.V = (int)((ctx.R6 ^ 63) & (ctx.R6 ^ (ctx.R6 - 63))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 64;
                GCM.Write32(ctx.R13 + 0x38, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R2 = 32;
            GCM.Write32(ctx.R13 + 0x38, ctx.R2);
            L1:;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R9 is a phase accumulator starting at 0. The frame total is still in R1 on every
            // path here, so __divsi3(0x80000, total) is the per-frame phase step. Example: 36
            // frames give 524288 / 36 = 14563, and R9 >> 8 reaches about 2048 after all frames.
            ctx.R6 = 0;
            ctx.R9 = ctx.R6;
            ctx.R0 = 0x80;
            ctx.C = (ctx.R0 & 0x100000u) != 0;
            ctx.R0 = (uint)(ctx.R0 << 12);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056889;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056888)) return;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 6, 5, 6, 2);
            GCM.Write32(ctx.R13 + 0x48, ctx.R0);
            // The same index byte selects a word from the four-byte table at 0x081069D4. It is
            // saved at sp+0x3C and added to the third sub_800E3AC argument every frame.
            ctx.R1 = 0x081069D4;
            ctx.R2 = ctx.R8;
            ctx.R0 = GCM.Read8(ctx.R2, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 1211451445u);
            GCM.Write32(ctx.R13 + 0x3C, ctx.R0);
            // Sets the byte at +0x1C05E behind the pointer at 0x0203B418 to 1. It is cleared only
            // after sub_804178C_Async at the end, so it spans the whole replay.
            ctx.R0 = 0x0203B418;
            ctx.R0 = Loads.Word(ctx.R0, 427825536u);
            ctx.R6 = 0x0001C05E;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R1 = 1;
            GCM.Write8(ctx.R0, (byte)ctx.R1);
            // The second walk uses the same limit and the same start bounds as the first, and any
            // failure jumps straight to the wrap-up without stepping.
            ctx.R0 = 0;
            GCM.Write32(ctx.R13 + 0x30, ctx.R0);
            ctx.R1 = Loads.Word(ctx.R13 + 0x20, 3674266368u);
            ctx.N = (int)(ctx.R0 - ctx.R1) < 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13 + 0xC;
            ctx.R2 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
            ctx.N = (int)ctx.R1 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R0 + 0x2, 335549440u);
            ctx.R0 = (uint)(ctx.R0 << 16);
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)(ctx.R1 - 55) < 0;
            ctx.Z = ctx.R1 == 55;
            ctx.V = (int)((ctx.R1 ^ 55) & (ctx.R1 ^ (ctx.R1 - 55))) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)(ctx.R0 - 31) < 0;
            ctx.Z = ctx.R0 == 31;
            ctx.V = (int)((ctx.R0 ^ 31) & (ctx.R0 ^ (ctx.R0 - 31))) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = ctx.R13 + 0xC;
            // Second walk: each pass steps one cell, may run the per-frame loop, then applies the
            // tile and entity rules, which can pick a target.
            while (true) {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 3, 4, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R6 keeps the packed word from before the step, so the frame interpolation starts
                // at the cell being left.
                ctx.R6 = Loads.Word(ctx.R13 + 0xC, 2567608586u);
                ctx.R0 = Loads.Halfword(ctx.R7, 406853696u);
                ctx.R1 = Loads.Word(ctx.R13 + 0x28, 2151186488u);
                ctx.R0 += ctx.R1;
                GCM.Write16(ctx.R7, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 411048064u);
                ctx.R2 = Loads.Word(ctx.R13 + 0x2C, 2155380856u);
                // x and y are updated in place as halfwords, so each wraps at 16 bits, and the new
                // position is what sub_803F428 and GetTile see.
                ctx.N = (int)(ctx.R0 + ctx.R2) < 0;
                ctx.Z = ctx.R0 + ctx.R2 == 0;
                ctx.C = ctx.R0 + ctx.R2 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ (ctx.R0 + ctx.R2)) & (ctx.R2 ^ (ctx.R0 + ctx.R2))) < 0;
                ctx.R0 += ctx.R2;
                GCM.Write16(ctx.R7 + 0x2, (ushort)ctx.R0);
                ctx.R0 = ctx.R13 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080568EF;
                // sub_803F428 receives the position address. A zero low byte in its result sends
                // the step to L3, which skips the frames. A non-zero byte at +0x1820A behind
                // 0x0203B418 does the same.
                Funcs.sub_803F428(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080568EE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x0001820A;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = GCM.Read8(ctx.R0, 3489714176u);
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(17, 0, 6, 3, 5);
                // Start coordinates in 8-bit fixed point: x × 24 × 256 + 12 × 256 and y × 24 × 256
                // + 16 × 256, where 3x shifted left by 11 equals 6144x. Example: x=10 gives 61440
                // + 3072 = 64512, and y=5 gives 30720 + 4096 = 34816.
                ctx.R1 = (uint)(ctx.R6 << 16);
                ctx.R1 = (uint)((int)ctx.R1 >> 16);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)(ctx.R0 << 11);
                ctx.R2 = 0xC0;
                ctx.R2 = (uint)(ctx.R2 << 4);
                ctx.R4 = ctx.R0 + ctx.R2;
                ctx.R1 = (uint)((int)ctx.R6 >> 16);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint)(ctx.R0 << 11);
                ctx.R6 = 0x80;
                ctx.R6 = (uint)(ctx.R6 << 5);
                ctx.R5 = ctx.R0 + ctx.R6;
                // The per-frame deltas are (offset << 8) × speed. Example: dx=1 at speed 2 gives
                // 512, and 12 frames × 512 = 6144, one 24 × 256 cell. Speed 3 (768 × 8) and speed
                // 6 (1536 × 4) give the same total.
                ctx.R1 = Loads.Word(ctx.R13 + 0x28, 2651954705u);
                ctx.R0 = ctx.R1 << 8;
                ctx.R6 = Loads.Word(ctx.R13 + 0x44, 1128416066u);
                ctx.R2 = ctx.R6;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                ctx.R2 = ctx.R0 * ctx.R2;
                GCM.Write32(ctx.R13 + 0x4C, ctx.R2);
                ctx.R1 = Loads.Word(ctx.R13 + 0x2C, 473046066u);
                ctx.R0 = ctx.R1 << 8;
                ctx.R2 = ctx.R6;
                ctx.R2 = ctx.R2 + 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                ctx.R2 = ctx.R0 * ctx.R2;
                GCM.Write32(ctx.R13 + 0x50, ctx.R2);
                // R6 counts frames and R8 receives the frame total 24 / speed. The frame loop runs
                // only if that total is positive.
                ctx.R6 = 0;
                ctx.R0 = 0x18;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.Word(ctx.R13 + 0x44, 4190042558u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056945;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056944)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R8 = ctx.R0;
                ctx.N = (int)(ctx.R6 - ctx.R8) < 0;
                ctx.C = ctx.R6 >= ctx.R8;
                ctx.V = (int)((ctx.R6 ^ ctx.R8) & (ctx.R6 ^ (ctx.R6 - ctx.R8))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                do
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The drawing part of a frame runs only while sp+0x40 is non-negative.
                    // DungeonRunFrameActions runs every frame regardless.
                    ctx.R0 = Loads.Word(ctx.R13 + 0x40, 3678526273u);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // When the byte argument at sp+0x24 is non-zero, the vertical offset R3 is
                        // sp+0x38 × sin_4096(R9 / 256). Otherwise R3 is 0.
                        ctx.R1 = Loads.Word(ctx.R13 + 0x24, 3490893842u);
                        ctx.Z = ctx.R1 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R9;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.V = false;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // Adding 255 before the arithmetic shift by 8 makes a negative R9
                                // divide by 256 toward zero rather than downward.
                                ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0xFF)) & (0xFFu ^ (ctx.R0 + 0xFF))) < 0;
                                ctx.R0 = (uint)(ctx.R0 + 0xFF);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.C = (ctx.R0 & 0x80u) != 0;
                            ctx.R0 = (uint)((int)ctx.R0 >> 8);
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08056965;
                            Funcs.sin_4096(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056964)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
                            ctx.R2 = Loads.Word(ctx.R13 + 0x38, 1129530195u);
                            ctx.R3 = ctx.R0;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
                            ctx.R3 = ctx.R2 * ctx.R3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 0;
                        L2:;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // x pixel: R4 / 256 rounded toward zero, then bits 8–23 kept as 16 bits,
                        // merged into the low half of sp+0x10. Example: 64512 gives 252.
                        ctx.R0 = ctx.R4;
                        ctx.N = (int)ctx.R4 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 0xFF;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                        ctx.R0 = (uint)(ctx.R0 << 8);
                        ctx.R0 = ctx.R0 >> 16;
                        ctx.R1 = 0xFFFF0000u;
                        ctx.R2 = Loads.Word(ctx.R13 + 0x10, 1124221698u);
                        ctx.R2 &= ctx.R1;
                        ctx.R2 |= ctx.R0;
                        GCM.Write32(ctx.R13 + 0x10, ctx.R2);
                        // y pixel: (R5 − offset) / 256 goes into the high half of sp+0x10.
                        // Example: 34816 with offset 0 gives 136, so sp+0x10 holds 0x008800FC.
                        ctx.R0 = ctx.R5 - ctx.R3;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = (uint)(ctx.R0 + 0xFF);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
                        ctx.R0 = (uint)(ctx.R0 << 8);
                        ctx.R0 = ctx.R0 >> 16;
                        ctx.R0 = (uint)(ctx.R0 << 16);
                        ctx.R1 = 0xFFFFu;
                        ctx.R2 = (uint)(ctx.R2 & ctx.R1);
                        ctx.R2 = (uint)(ctx.R2 | ctx.R0);
                        GCM.Write32(ctx.R13 + 0x10, ctx.R2);
                        // Third argument: (R5 / 256 minus the signed halfword at +0x181F2 behind
                        // 0x0203B418) halved toward zero, then plus sp+0x3C. Adding the sign bit
                        // before the shift turns −3 into −1, not −2. Example: 136 − 40 = 96,
                        // halved to 48.
                        ctx.R2 = ctx.R5;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = (uint)(ctx.R2 + 0xFF);
                        }
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 2, 4, 2, 4);
                        ctx.R2 = (uint)((int)ctx.R2 >> 8);
                        ctx.R0 = 0x0203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = 0x000181F2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 265293776u);
                        ctx.R2 = (uint)(ctx.R2 - ctx.R0);
                        ctx.R0 = ctx.R2 >> 31;
                        ctx.R2 = (uint)(ctx.R2 + ctx.R0);
                        ctx.R2 = (uint)((int)ctx.R2 >> 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 0x3C, 2551224336u);
                        ctx.N = (int)(ctx.R2 + ctx.R0) < 0;
                        ctx.Z = ctx.R2 + ctx.R0 == 0;
                        ctx.C = ctx.R2 + ctx.R0 < ctx.R2;
                        ctx.V = (int)((ctx.R2 ^ (ctx.R2 + ctx.R0)) & (ctx.R0 ^ (ctx.R2 + ctx.R0))) < 0;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        // sub_800E3AC gets R0 = the sp+0x40 value, R1 = the address of the packed
                        // pair at sp+0x10, and R2 = the value computed above.
                        ctx.R0 = Loads.Word(ctx.R13 + 0x40, 4156028855u);
                        ctx.R1 = ctx.R13 + 0x10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080569D5;
                        Funcs.sub_800E3AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080569D4)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRunFrameActions(48) runs once per frame. After it, x, y and the phase
                    // advance by their per-frame steps, and the frame loop ends when R6 reaches
                    // R8.
                    ctx.R0 = 48;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080569DB;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080569DA)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x4C, 2585041428u);
                    ctx.R4 = (uint)(ctx.R4 + ctx.R1);
                    ctx.R2 = Loads.Word(ctx.R13 + 0x50, 2551355410u);
                    ctx.R5 = ctx.R5 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R13 + 0x48, 906049025u);
                    ctx.R9 = ctx.R9 + ctx.R0;
                    ctx.R6++;
                    ctx.N = (int)(ctx.R6 - ctx.R8) < 0;
                    ctx.C = ctx.R6 >= ctx.R8;
                    ctx.V = (int)((ctx.R6 ^ ctx.R8) & (ctx.R6 ^ (ctx.R6 - ctx.R8))) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                L3:;
                // L3 skips the frames but still advances R9 by the whole step's phase, increment ×
                // (24 / speed). This keeps the phase of later animated steps where it would have
                // been.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R0 = 0x18;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.Word(ctx.R13 + 0x44, 4183619932u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056A09;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A08)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 0x48, 1149322369u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R1 * ctx.R0;
                ctx.R9 = ctx.R9 + ctx.R0;
                L4:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R2 = 0;
                // L4 calls GetTile on the new signed x and y. A tile with both low flag bits clear
                // ends the second walk, as in the first.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1605984185u);
                ctx.R6 = 2;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R6, 4254727577u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056A1B;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A1A)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R6 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R6, 1074282504u);
                ctx.R0 = 3;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 0x10, 3492859952u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056A31;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A30)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R0 - 1) < 0;
                    ctx.Z = ctx.R0 == 1;
                    ctx.C = ctx.R0 >= 1;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        // For an entity of type 1, a non-zero low byte from sub_80571F0(entity
                        // word, argument pointer) lets the walk pass it. A zero result stops the
                        // walk: at once if a target is already held, otherwise after SetNewTarget.
                        ctx.R0 = Loads.Word(ctx.R6 + 0x10, 4026593280u);
                        ctx.R1 = Loads.Word(ctx.R13 + 0x1C, 4225432538u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08056A3D;
                        Funcs.sub_80571F0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A3C)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 0x34, 3694582838u);
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.V = false;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // R4 becomes 1 when the byte at +0xBC of the pointer at base+0x70 is 2
                            // or 4, or the byte at +0xE8 is 1; otherwise it stays 0. It is passed
                            // as SetNewTarget's third stack argument.
                            ctx.R4 = 0;
                            ctx.R2 = ctx.R10;
                            ctx.R1 = Loads.Word(ctx.R2 + 0x70, 817639612u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 0xBC;
                            ctx.R2 = GCM.Read8(ctx.R0, 3490041861u);
                            ctx.Z = ctx.R2 == 2;
                            ctx.C = ctx.R2 >= 2;
                            ctx.V = (int)((ctx.R2 ^ 2) & (ctx.R2 ^ (ctx.R2 - 2))) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = ctx.R0 + 0x2C;
                                ctx.R0 = GCM.Read8(ctx.R0, 3489779713u);
                                ctx.Z = ctx.R0 == 1;
                                ctx.C = ctx.R0 >= 1;
                                ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.Z = ctx.R2 == 4;
                                    ctx.C = ctx.R2 >= 4;
                                    ctx.V = (int)((ctx.R2 ^ 4) & (ctx.R2 ^ (ctx.R2 - 4))) < 0;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L5;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1;
                            L5:;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R10;
                            ctx.R1 = Loads.Word(ctx.R13 + 0x1C, 4029083686u);
                            ctx.R2 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08056A71;
                            // GetMoveTargetAndRangeForPokemon(base, argument pointer, 0). The low
                            // halfword of its result, sign-extended, becomes R2 for SetNewTarget.
                            Funcs.GetMoveTargetAndRangeForPokemon(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A70)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 1, 5, 1);
                            ctx.V = false;
                            ctx.R2 = ctx.R0;
                            ctx.R2 = (uint)(ctx.R2 << 16);
                            ctx.C = (ctx.R2 & 0x8000u) != 0;
                            ctx.R2 = (uint)((int)ctx.R2 >> 16);
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0;
                            ctx.R0 = Loads.Word(ctx.R6 + 0x10, 2651299335u);
                            // Stack arguments for SetNewTarget: [sp] the entity word, [sp+4] the
                            // argument pointer, [sp+8] R4. R0 is the current count, R1 the array
                            // at sp+0x14 and R3 the base. The count it returns replaces sp+0x34,
                            // and the walk then stops.
                            GCM.Write32(ctx.R13, ctx.R0);
                            ctx.R6 = Loads.Word(ctx.R13 + 0x1C, 2483196930u);
                            GCM.Write32(ctx.R13 + 0x4, ctx.R6);
                            GCM.Write32(ctx.R13 + 0x8, ctx.R4);
                            ctx.R0 = Loads.Word(ctx.R13 + 0x34, 1179862611u);
                            ctx.R1 = ctx.R13 + 0x14;
                            ctx.R3 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08056A8B;
                            Funcs.SetNewTarget(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056A8A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                            GCM.Write32(ctx.R13 + 0x34, ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // Step counter and bounds check for the second walk, the same rules as in the
                // first. A pass that completes starts the next step.
                ctx.R0 = Loads.Word(ctx.R13 + 0x30, 2416742412u);
                ctx.R0 = ctx.R0 + 1;
                GCM.Write32(ctx.R13 + 0x30, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 0x20, 3658340877u);
                ctx.N = (int)(ctx.R0 - ctx.R1) < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 3674856201u);
                ctx.N = (int)ctx.R1 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R7 + 0x2, 335549440u);
                ctx.R0 = (uint)(ctx.R0 << 16);
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)ctx.R0 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R1 - 55) < 0;
                ctx.Z = ctx.R1 == 55;
                ctx.V = (int)((ctx.R1 ^ 55) & (ctx.R1 ^ (ctx.R1 - 55))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R0 - 31) < 0;
                ctx.Z = ctx.R0 == 31;
                ctx.V = (int)((ctx.R0 ^ 31) & (ctx.R0 ^ (ctx.R0 - 31))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            L6:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // L6: sub_800DC14 receives the sp+0x40 value only when it is non-negative, that is,
            // only when sub_8056564 ran and returned zero or more.
            ctx.R6 = Loads.Word(ctx.R13 + 0x40, 3674397442u);
            ctx.N = (int)ctx.R6 < 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056AC3;
                Funcs.sub_800DC14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056AC2)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08056AC9;
            // sub_804178C_Async(1) runs before the flag byte at +0x1C05E is cleared. R2 stays 0
            // after this, and the terminator store below relies on that.
            Funcs.sub_804178C_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056AC8)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);
            ctx.R0 = 0x0203B418;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 0x0001C05E;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            GCM.Write8(ctx.R0, (byte)ctx.R2);
            // With a positive count, 0 is written at sp+0x14 + count × 4 to end the list; for a
            // count of 1 that is sp+0x18. sp+0x74 and sp+0x78 are the caller's stack arguments,
            // 0x54 bytes of locals plus 0x20 of saved registers up. They go to
            // UseMoveAgainstTargets as R3 and as its stack argument.
            ctx.R6 = Loads.Word(ctx.R13 + 0x34, 3708869904u);
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 3, 1);
                ctx.R1 = ctx.R6 << 2;
                ctx.R0 = ctx.R13 + 0x14;
                ctx.N = (int)(ctx.R1 + ctx.R0) < 0;
                ctx.Z = ctx.R1 + ctx.R0 == 0;
                ctx.C = ctx.R1 + ctx.R0 < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ (ctx.R1 + ctx.R0)) & (ctx.R0 ^ (ctx.R1 + ctx.R0))) < 0;
                ctx.R1 = ctx.R1 + ctx.R0;
                GCM.Write32(ctx.R1, ctx.R2);
                ctx.R1 = Loads.Word(ctx.R13 + 0x78, 1179731537u);
                GCM.Write32(ctx.R13, ctx.R1);
                ctx.R1 = ctx.R10;
                ctx.R2 = Loads.Word(ctx.R13 + 0x1C, 4160550908u);
                ctx.R3 = Loads.Word(ctx.R13 + 0x74, 4262133258u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056AF1;
                Funcs.UseMoveAgainstTargets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056AF0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Without targets, only a limit of exactly 1 continues. sub_803F428 is checked on the
            // position where the second walk stopped, and a non-zero result leads to
            // DungeonWaitFrames_Async(1, 74) and then sub_8041168(base, 0, argument pointer,
            // position address).
            ctx.R0 = Loads.Word(ctx.R13 + 0x20, 3507474703u);
            ctx.N = (int)(ctx.R0 - 1) < 0;
            ctx.Z = ctx.R0 == 1;
            ctx.C = ctx.R0 >= 1;
            ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08056B09;
                Funcs.sub_803F428(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056B08)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.R1 = 74;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056B17;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056B16)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R10;
                    ctx.R1 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = Loads.Word(ctx.R13 + 0x1C, 4159371242u);
                    ctx.R3 = ctx.R13 + 0xC;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056B23;
                    Funcs.sub_8041168(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08056B22)) return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            L7:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Epilogue: frees the locals, pops the saved R8–R10 through R3–R5, restores R4–R7,
            // then pops the saved link value into R0.
            ctx.R13 = ctx.R13 + 0x54;
            var __sreqSP1015 = ctx.R13;
            ctx.R3 = GCM.Read32(__sreqSP1015, 1184974497u);
            ctx.R4 = GCM.Read32(__sreqSP1015 + 4u, 1184974497u);
            ctx.R5 = GCM.Read32(__sreqSP1015 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sreqSP1015, 3);
            ctx.R13 = ctx.R13 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var __sreqSP1020 = ctx.R13;
            ctx.R4 = GCM.Read32(__sreqSP1020, 1191200512u);
            ctx.R5 = GCM.Read32(__sreqSP1020 + 4u, 1191200512u);
            ctx.R6 = GCM.Read32(__sreqSP1020 + 8u, 1191200512u);
            ctx.R7 = GCM.Read32(__sreqSP1020 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sreqSP1020, 4);
            ctx.R13 = ctx.R13 + 16u;
            var __sreqSP1023 = ctx.R13;
            ctx.R0 = GCM.Read32(__sreqSP1023, 0u);
            ctx.R13 = ctx.R13 + 4u;
            var __sreqT1024 = ctx.R0;
            // JumpCycles charges the return branch, with bit 0 of the popped value passed as the
            // mode flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(__sreqT1024, (__sreqT1024 & 1) != 0);
            // A popped value equal to the entry link value means a normal return. Otherwise a
            // target inside this method's own range (0x080566FA plus 0x438 bytes) throws
            // JumpError, and any other target continues through IndirectJump.
            if ((__sreqT1024 & ~1u) != __funcStart)
            {
                if ((__sreqT1024 & ~1u) - 0x080566FA < 0x438u) throw Recomp.JumpError(nameof(sub_80566F8), 0x08056B30, __sreqT1024);
                Recomp.IndirectJump(ctx, __sreqT1024);
            }
        }
    }
}
