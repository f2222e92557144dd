/*
 * Marks tiles of a 56 by 32 grid, meaning it passes them to SetSecondaryTerrainOnWall, and does so
 * only when byte 13 of the structure in R1 shares a bit with the mask in R0. It first runs random
 * walks, their count drawn from an eight-word ROM table, that mark each tile they cross and can
 * scatter and smooth marks around the walker. Shapes grown in a 10 by 10 scratch grid at the
 * bottom of the 164-byte frame are stamped next, their count taken from byte 21 of that structure.
 * A final sweep rewrites the low two bits of tiles whose low bits are 2.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        /// <summary>
        /// Takes a bit mask in R0 and a structure pointer in R1. R4 to R10 and R13 are restored
        /// before it returns; R0 to R3 are not.
        /// </summary>
        public static void GenerateSecondaryTerrainFormations(RecompContext ctx) {
            // This is the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return target against it to choose between a normal return and a jump
            // elsewhere.
            uint savedLr = ctx.R14 & ~1u;
            // Entry cost. Every block below first adds its own fetch cost through
            // CPUTiming.ROMFetch, so the cycle count follows the path actually taken.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 1, 0);
            // When the running cycle count reaches the next scheduled event, the pending events
            // are run before any register is saved.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push { r4, r5, r6, r7, r14 }
            uint frame = ctx.R13 - 20u;
            // Saves R4 to R7 and the return address at rising addresses, with R4 lowest and R14 at
            // frame+16. The last two pops of the epilogue read them back in the same order.
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Each multi-register save and load in this method subtracts
            // CPUTiming.SequentialSaving for its block, on top of the fetch cost already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8 to R10 are moved into R5 to R7 and saved as a second group of three words. The
            // epilogue restores them through R3 to R5 in the same way.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push { r5, r6, r7 }
            frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // sub sp, #0xa4
            ctx.R13 -= 164u;
            // The structure pointer from R1 is kept at sp+100, just above the 100-byte scratch
            // grid at sp+0..99. The shape pass rereads byte 21 through it long after R1 has been
            // reused.
            Memory.Write32(ctx.R13 + 100u, ctx.R1);
            // Byte 13 of the structure is ANDed with the mask in R0. A zero result, for example
            // byte 0x04 with mask 0x03, skips all three passes and goes straight to the epilogue.
            ctx.R1 = Memory.Read8(ctx.R1 + 13u, 687876352u);
            ctx.R1 &= ctx.R0;
            {uint val1 = ctx.R1; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
            // Each braced block sets the emulated N, Z, C and V flags as for a compare. The
            // branches then read them as ARM conditions: Z is equal, !Z && N==V is signed greater,
            // Z || N!=V is signed less-or-equal, N!=V is signed less, N==V is signed
            // greater-or-equal, and C && !Z is unsigned higher.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Base of a ROM table of 32-bit words. One entry, picked at random below, gives how
            // many walks to run.
            ctx.R4 = 0x080F6DF8;
            // R0 = 8 is the argument to DungeonRandInt, and the result comes back in R0. The flag
            // updates mirror a flag-setting move; nothing reads these flags before the call.
            ctx.R0 = 8u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. After the call, if Recomp is unwinding
            // and cannot resume at that same address with bit 0 clear, this method returns at once
            // and skips its epilogue. Every call below uses this pattern.
            ctx.R14 = 0x08050711;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050710)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The random index is scaled by 4 to a byte offset. An index of 5 reads the word at
            // 0x080F6DF8 + 20.
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R4;
            // The chosen table word becomes the walk count in R4.
            ctx.R4 = Loads.Word(ctx.R0, 3506491648u);
            {uint val1 = ctx.R4; uint val2 = 0u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
            // A table value of 0 skips the walks and goes on to the shape pass at riversDone.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto riversDone;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Walk loop, one pass per walk. R9 holds x and R10 holds y. The remaining walk count
            // is spilled to sp+152 because R4 is reused inside.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Each loop head charges its cost and lets the scheduler run due events, so long
                // loops do not hold events back.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // DungeonRandInt(100) chooses the starting edge and the vertical direction of the
                // walk.
                ctx.R0 = 100u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08050723;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050722)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint val1 = ctx.R0; uint val2 = 49u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                // A result above 49 starts at y = 0 with dy = +1 and start flag sp+116 = 0.
                // Otherwise the walk starts at y = 31 with dy = -1 and the flag set to 1.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R13 + 116u, ctx.R0);
                    // R10 is the walker's y, here the top row 0. sp+112 holds dy.
                    ctx.R10 = ctx.R0;
                    ctx.R1 = 1u;
                    Memory.Write32(ctx.R13 + 112u, ctx.R1);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                    ctx.R0 = 1u;
                    Memory.Write32(ctx.R13 + 116u, ctx.R0);
                    ctx.R1 = 31u;
                    // The bottom row 31 becomes the starting y.
                    ctx.R10 = ctx.R1;
                    ctx.R2 = 1u;
                    {uint val1 = 0u; uint val2 = ctx.R2; uint res = val1 - val2; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0; ctx.R2 = res;}
                    Memory.Write32(ctx.R13 + 112u, ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Steps until the scatter, computed as DungeonRandInt(50) + 10 and kept at sp+120.
                // It is set once per walk and never reloaded, so the scatter runs only on the step
                // where it reaches zero.
                ctx.R0 = 50u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805074D;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805074C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                {uint val1 = ctx.R0; uint res = val1 + 10u; ctx.C = res < val1; ctx.V = (int)((val1 ^ res) & (10u ^ res)) < 0; ctx.R0 = res;}
                Memory.Write32(ctx.R13 + 120u, ctx.R0);
                // DungeonRandRange with R0 = 2 and R1 = 54 gives the walker's starting x in R9.
                // Later bounds tests accept x from 0 to 55.
                ctx.R0 = 2u;
                ctx.R1 = 54u; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08050759;
                Funcs.DungeonRandRange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050758)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                // Starting x for this walk.
                ctx.R9 = ctx.R0;
                ctx.R2 = 0u;
                // The first segment moves only vertically, since dx at sp+108 is 0 while dy is ±1.
                Memory.Write32(ctx.R13 + 108u, ctx.R2);
                {uint val1 = ctx.R4; uint res = val1 - 1u; ctx.C = val1 >= 1u; ctx.V = (int)((val1 ^ 1u) & (val1 ^ res)) < 0; ctx.R4 = res;}
                Memory.Write32(ctx.R13 + 152u, ctx.R4);
                // Segment loop. Each segment moves a set number of steps in one direction, and
                // segmentDone then turns the walker.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The segment length DungeonRandInt(6) + 2 is kept at sp+104 and counted down
                    // one per step.
                    ctx.R0 = 6u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08050769;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050768)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 + 2u;
                    Memory.Write32(ctx.R13 + 104u, ctx.R0);
                    ctx.Z = ctx.R0 == 0u;
                    // A zero length skips the step loop and goes straight to the turn at
                    // segmentDone.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto segmentDone;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Step loop. It visits tile (R9, R10), possibly marks it, advances by (dx, dy)
                    // and may trigger the scatter.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R9;
                        {uint val1 = ctx.R0; uint val2 = 55u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        // This compare is unsigned. Any x above 55, including a negative x that
                        // wraps to a large value, skips the tile work for this step, but the
                        // walker still advances.
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0805077F;
                            // GetTile(x, y) returns a tile pointer in R0. If the first halfword of
                            // that tile has low two bits equal to 2, this walk ends at once
                            // through nextRiver, leaving the segment and step loops. A walk
                            // therefore stops when it reaches a tile already in that state.
                            Funcs.GetTile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805077E)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Reads the tile's first halfword. Only its low two bits are compared
                            // against 2.
                            ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                            ctx.R0 = 3u;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 - 2u == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto nextRiver;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Signed bounds test requiring 0 <= x <= 55 and 0 <= y <= 31. R0 ends
                            // at 0 only when both hold, and only then is the tile marked.
                            ctx.R1 = ctx.R9;
                            {uint val1 = ctx.R1; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R2 = ctx.R10;
                                {uint val1 = ctx.R2; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R9;
                                    {uint val1 = ctx.R0; uint val2 = 55u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R1 = ctx.R10;
                                        {uint val1 = ctx.R1; uint val2 = 31u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto stepInBounds;
                                        }
                                    }
                                }
                            }
                            // At least one coordinate is outside the grid, so no tile is marked.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto stepBoundsChecked;
                        stepInBounds:
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Both coordinates are inside the grid.
                            ctx.R0 = 0u;
                        stepBoundsChecked:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                ctx.R1 = ctx.R10;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080507B5;
                                // GetTileMut(x, y) leaves the tile pointer in R0, which is the
                                // argument SetSecondaryTerrainOnWall receives.
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080507B4)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080507B9;
                                Funcs.SetSecondaryTerrainOnWall(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080507B8)) {
                                    return;
                                }
                            }
                        }
                        // Advances one step. The step count at sp+104 drops by one, then dx from
                        // sp+108 and dy from sp+112 are added to x and y. The frame slots are
                        // reloaded because the calls above may change R0 to R3.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
                        ctx.R2 = Loads.Word(ctx.R13 + 104u, 2451214874u);
                        ctx.R2 = ctx.R2 - 1u;
                        Memory.Write32(ctx.R13 + 104u, ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R13 + 108u, 2568788252u);
                        // Adding dx = 0xFFFFFFFF moves x left by one through 32-bit wraparound.
                        ctx.R9 = ctx.R9 + ctx.R0;
                        ctx.R1 = Loads.Word(ctx.R13 + 112u, 1179797074u);
                        ctx.R10 = ctx.R10 + ctx.R1;
                        ctx.R2 = ctx.R10;
                        {uint val1 = ctx.R2; uint val2 = 31u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2;}
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // Counts down to the scatter.
                        ctx.R0 = Loads.Word(ctx.R13 + 120u, 2417922078u);
                        ctx.R0 = ctx.R0 - 1u;
                        Memory.Write32(ctx.R13 + 120u, ctx.R0);
                        {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        // While the countdown is nonzero, the walker skips to stepDone. When it
                        // reaches exactly zero, the scatter and smoothing around (R9, R10) run
                        // first.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto stepDone;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Scatter: 64 tries, with sp+124 running from 63 down past 0. Each try
                        // offsets the walker by DungeonRandInt(7) - 3 on each axis.
                        ctx.R1 = 63u;
                        Memory.Write32(ctx.R13 + 124u, ctx.R1);
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // The first draw becomes the x offset.
                            ctx.R0 = 7u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080507E5;
                            Funcs.DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080507E4)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            {uint val1 = ctx.R0; uint res = val1 - 3u; ctx.C = val1 >= 3u; ctx.V = (int)((val1 ^ 3u) & (val1 ^ res)) < 0; ctx.R0 = res;}
                            // The x offset is saved at sp+132 because R0 carries the next call's
                            // argument and result.
                            Memory.Write32(ctx.R13 + 132u, ctx.R0);
                            ctx.R0 = 7u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080507EF;
                            Funcs.DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080507EE)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // The second draw minus 3 is the y offset, held in R1.
                            ctx.R1 = ctx.R0 - 3u;
                            ctx.R6 = Loads.Word(ctx.R13 + 132u, 514858672u);
                            // Candidate x in R6 is the walker x plus the saved offset.
                            ctx.R6 = ctx.R6 + ctx.R9;
                            ctx.R0 = ctx.R6 - 2u;
                            {uint val1 = ctx.R0; uint val2 = 51u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2;}
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R10;
                                // Candidate y in R5 is the walker y plus the y offset.
                                ctx.R5 = ctx.R1 + ctx.R2;
                                {uint val1 = ctx.R5; uint val2 = 1u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                // A candidate with y of 1 or less is skipped.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {uint val1 = ctx.R5; uint val2 = 29u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                    // A candidate with y above 29 is skipped, so accepted
                                    // candidates have 2 <= y <= 29 and every neighbour y stays
                                    // within 1..30.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                        // R4 = x+1 and R8 = y+1, and later R7 = y-1 and R4 = x-1.
                                        // The chain below checks the eight neighbours in the order
                                        // (x+1,y+1), (x+1,y), (x+1,y-1), (x,y+1), (x,y-1),
                                        // (x-1,y+1), (x-1,y), (x-1,y-1). It stops at the first one
                                        // whose low two bits are 2.
                                        ctx.R4 = ctx.R6 + 1u;
                                        ctx.R0 = ctx.R5 + 1u;
                                        ctx.R8 = ctx.R0;
                                        ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                        ctx.R1 = ctx.R8;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08050815;
                                        Funcs.GetTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050814)) {
                                            return;
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                        ctx.R2 = 3u;
                                        ctx.R0 = ctx.R2;
                                        ctx.R0 &= ctx.R1;
                                        ctx.Z = ctx.R0 - 2u == 0u;
                                        // A match on any neighbour falls out of the remaining
                                        // nested checks to the placement code after the chain.
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                            ctx.R0 = ctx.R4;
                                            ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                            // The mask 3 is parked at sp+156 and reloaded after
                                            // each call, because R2 is not kept across GetTile.
                                            Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0805082B;
                                            Funcs.GetTile(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805082A)) {
                                                return;
                                            }
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                            ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                            ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                            ctx.R0 = ctx.R2;
                                            ctx.R0 &= ctx.R1;
                                            ctx.Z = ctx.R0 - 2u == 0u;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                                // R7 = y-1 is the row used by the third, fifth and
                                                // eighth neighbour checks.
                                                ctx.R7 = ctx.R5 - 1u;
                                                ctx.R0 = ctx.R4;
                                                ctx.R1 = ctx.R7; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x08050841;
                                                Funcs.GetTile(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050840)) {
                                                    return;
                                                }
                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                ctx.R0 = ctx.R2;
                                                ctx.R0 &= ctx.R1;
                                                ctx.Z = ctx.R0 - 2u == 0u;
                                                if (ctx.Z) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                    // Next neighbour (x, y+1), using R6 for x.
                                                    ctx.R0 = ctx.R6; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                                    ctx.R1 = ctx.R8;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x08050855;
                                                    Funcs.GetTile(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050854)) {
                                                        return;
                                                    }
                                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                    ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                    ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                    ctx.R0 = ctx.R2;
                                                    ctx.R0 &= ctx.R1;
                                                    ctx.Z = ctx.R0 - 2u == 0u;
                                                    if (ctx.Z) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } else {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                        // Next neighbour (x, y-1).
                                                        ctx.R0 = ctx.R6;
                                                        ctx.R1 = ctx.R7; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 0x08050869;
                                                        Funcs.GetTile(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050868)) {
                                                            return;
                                                        }
                                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                        ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                        ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                        ctx.R0 = ctx.R2;
                                                        ctx.R0 &= ctx.R1;
                                                        ctx.Z = ctx.R0 - 2u == 0u;
                                                        if (ctx.Z) {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                                            // R4 is reused as x-1 for the last three neighbours.
                                                            ctx.R4 = ctx.R6 - 1u;
                                                            ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                                            ctx.R1 = ctx.R8;
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 0x0805087F;
                                                            Funcs.GetTile(ctx);
                                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805087E)) {
                                                                return;
                                                            }
                                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                            ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                            ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                            ctx.R0 = ctx.R2;
                                                            ctx.R0 &= ctx.R1;
                                                            ctx.Z = ctx.R0 - 2u == 0u;
                                                            if (ctx.Z) {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            } else {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                // Next neighbour (x-1, y).
                                                                ctx.R0 = ctx.R4;
                                                                ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                ctx.R14 = 0x08050893;
                                                                Funcs.GetTile(ctx);
                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050892)) {
                                                                    return;
                                                                }
                                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                                ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                                ctx.R0 = ctx.R2;
                                                                ctx.R0 &= ctx.R1;
                                                                ctx.Z = ctx.R0 - 2u == 0u;
                                                                if (ctx.Z) {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                } else {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                    // Last neighbour (x-1, y-1).
                                                                    ctx.R0 = ctx.R4;
                                                                    ctx.R1 = ctx.R7; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x080508A7;
                                                                    Funcs.GetTile(ctx);
                                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080508A6)) {
                                                                        return;
                                                                    }
                                                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                                                    ctx.R1 = Loads.Halfword(ctx.R0, 470817808u);
                                                                    ctx.R2 = Loads.Word(ctx.R13 + 156u, 1074282504u);
                                                                    ctx.R0 = ctx.R2;
                                                                    ctx.R0 &= ctx.R1;
                                                                    ctx.Z = ctx.R0 - 2u == 0u;
                                                                    // None of the eight neighbours has low bits 2, so
                                                                    // this candidate is skipped.
                                                                    if (!ctx.Z) {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        goto lakeSpotDone;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // x is rebuilt from sp+132 and R9 because R0 was
                                        // overwritten by the calls. The same signed bounds test as
                                        // the step loop uses follows, with R1 = 0 meaning inside.
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R0 = Loads.Word(ctx.R13 + 132u, 671098880u);
                                        ctx.R0 = ctx.R0 + ctx.R9;
                                        {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                        if (ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            {uint val1 = ctx.R5; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                            if (ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                {uint val1 = ctx.R0; uint val2 = 55u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    {uint val1 = ctx.R5; uint val2 = 31u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                                    if (ctx.Z || ctx.N != ctx.V) {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        goto lakeSpotInBounds;
                                                    }
                                                }
                                            }
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // The candidate is outside the grid, so it is not marked.
                                        ctx.R1 = 1u;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto lakeSpotChecked;
                                    lakeSpotInBounds:
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        // The candidate is inside the grid.
                                        ctx.R1 = 0u;
                                    lakeSpotChecked:
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.Z = ctx.R1 == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // R0 still holds the candidate x from the bounds test
                                            // and R1 becomes its y, so the candidate tile itself
                                            // is marked.
                                            ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x080508D7;
                                            Funcs.GetTileMut(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080508D6)) {
                                                return;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x080508DB;
                                            Funcs.SetSecondaryTerrainOnWall(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080508DA)) {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        lakeSpotDone:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // Counts the scatter tries down.
                            ctx.R1 = Loads.Word(ctx.R13 + 124u, 2434765087u);
                            ctx.R1 = ctx.R1 - 1u;
                            Memory.Write32(ctx.R13 + 124u, ctx.R1);
                            {uint val1 = ctx.R1; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            // The loop ends once the counter goes negative, after the try with
                            // value 0. That makes 64 tries in all.
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Smoothing over the 7 by 7 square centred on the walker. The column
                        // offset starts at -3 in R0 and goes back into each outer iteration.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 3u;
                        ctx.R0 = 0u - ctx.R0;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R2 = 3u;
                            ctx.R2 = 0u - ctx.R2;
                            // sp+128 counts rows from -3 and ends the row loop after 3, giving
                            // seven rows per column.
                            Memory.Write32(ctx.R13 + 128u, ctx.R2);
                            ctx.R1 = ctx.R9;
                            // The square column x is kept at sp+144 for the final GetTileMut and
                            // in R7 for the neighbour checks.
                            ctx.R1 = ctx.R0 + ctx.R1;
                            Memory.Write32(ctx.R13 + 144u, ctx.R1);
                            // Offset + 1 is saved at sp+140. It ends the column loop after offset
                            // 3 and becomes the next offset.
                            ctx.R0 = ctx.R0 + 1u;
                            Memory.Write32(ctx.R13 + 140u, ctx.R0);
                            ctx.R7 = ctx.R1;
                            ctx.R5 = ctx.R10;
                            // R5 is the cell y, starting at walker y - 3 and rising one per row.
                            ctx.R5 = ctx.R5 - 3u;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // R6 counts neighbours whose low two bits are 2. It restarts at 0
                                // for every cell.
                                ctx.R6 = 0u;
                                // The cell's x must be in 2..53 (unsigned x - 2 against 51), or
                                // the cell is skipped.
                                ctx.R0 = ctx.R7 - 2u;
                                {uint val1 = ctx.R0; uint val2 = 51u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2;}
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto fillSpotDone;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                                // y is copied to sp+136 for the bounds test and to sp+148 for the
                                // marking call. Both are reloaded after the neighbour calls.
                                Memory.Write32(ctx.R13 + 136u, ctx.R5);
                                Memory.Write32(ctx.R13 + 148u, ctx.R5);
                                {uint val1 = ctx.R5; uint val2 = 1u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                // Cells with y of 1 or less, or above 29, are skipped, as in the
                                // scatter.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto fillSpotDone;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {uint val1 = ctx.R5; uint val2 = 29u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto fillSpotDone;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 2, 0, 0);
                                // The neighbour order is the same as in the scatter, but every
                                // neighbour is counted instead of stopping at the first hit. R3 =
                                // y+1 and R4 = x+1.
                                ctx.R4 = ctx.R7 + 1u;
                                ctx.R3 = ctx.R5 + 1u;
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R3; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 160u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050929;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050928)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1183860368u);
                                ctx.R2 = 3u;
                                // R8 holds the mask 3 for the whole neighbour count. R3 and later
                                // R2 = y-1 are spilled to sp+160 and sp+156 around each call and
                                // read back afterwards.
                                ctx.R8 = ctx.R2;
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R3 = Loads.Word(ctx.R13 + 160u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // The first neighbour sets the count to 1 directly, since R6
                                    // was just cleared.
                                    ctx.R6 = 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 160u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050945;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050944)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R3 = Loads.Word(ctx.R13 + 160u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // Each later matching neighbour adds one to the count.
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 2, 1, 0);
                                // R2 = y-1 is the row for the (x+1,y-1), (x,y-1) and (x-1,y-1)
                                // checks.
                                ctx.R2 = ctx.R5 - 1u;
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R2; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Memory.Write32(ctx.R13 + 160u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050961;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050960)) {
                                    return;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 671229954u);
                                ctx.R3 = Loads.Word(ctx.R13 + 160u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
                                ctx.R0 = ctx.R7;
                                ctx.R1 = ctx.R3; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Memory.Write32(ctx.R13 + 160u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0805097D;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805097C)) {
                                    return;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 671229954u);
                                ctx.R3 = Loads.Word(ctx.R13 + 160u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
                                ctx.R0 = ctx.R7;
                                ctx.R1 = ctx.R2; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Memory.Write32(ctx.R13 + 160u, ctx.R3);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050999;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050998)) {
                                    return;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 671229954u);
                                ctx.R3 = Loads.Word(ctx.R13 + 160u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                                // R4 becomes x-1 for the last three neighbours.
                                ctx.R4 = ctx.R7 - 1u;
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R3; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080509B5;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080509B4)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080509CD;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080509CC)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 3506491648u);
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4;
                                ctx.R1 = ctx.R2; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080509E3;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080509E2)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R8;
                                ctx.R0 &= ctx.R1;
                                ctx.Z = ctx.R0 - 2u == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R6 = ctx.R6 + 1u;
                                }
                                // A cell is marked only when the count is above 3, meaning at
                                // least 4 of its 8 neighbours. Cells are counted and marked in
                                // loop order, so a cell marked earlier counts toward the cells
                                // after it. A cell with 3 marked neighbours becomes marked if an
                                // earlier cell in the sweep became its fourth.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {uint val1 = ctx.R6; uint val2 = 3u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {uint val1 = ctx.R7; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                    if (ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {uint val1 = ctx.R5; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                        if (ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            {uint val1 = ctx.R7; uint val2 = 55u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                            if (!ctx.Z && ctx.N == ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                // The cell's y is read back from sp+136 for the
                                                // upper bound.
                                                ctx.R0 = Loads.Word(ctx.R13 + 136u, 3707886849u);
                                                {uint val1 = ctx.R0; uint val2 = 31u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                                if (ctx.Z || ctx.N != ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    goto fillInBounds;
                                                }
                                            }
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto fillChecked;
                                fillInBounds:
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R0 = 0u;
                                fillChecked:
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                                        // x from sp+144 and y from sp+148 name the cell being
                                        // marked.
                                        ctx.R0 = Loads.Word(ctx.R13 + 144u, 4160288760u);
                                        ctx.R1 = Loads.Word(ctx.R13 + 148u, 4257086909u);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08050A17;
                                        Funcs.GetTileMut(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050A16)) {
                                            return;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08050A1B;
                                        Funcs.SetSecondaryTerrainOnWall(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050A1A)) {
                                            return;
                                        }
                                    }
                                }
                            fillSpotDone:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                                // Next row of this column.
                                ctx.R5 = ctx.R5 + 1u;
                                ctx.R1 = Loads.Word(ctx.R13 + 128u, 2434830624u);
                                ctx.R1 = ctx.R1 + 1u;
                                Memory.Write32(ctx.R13 + 128u, ctx.R1);
                                {uint val1 = ctx.R1; uint val2 = 3u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                // The row loop ends when the counter passes 3.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The column loop ends when offset + 1 passes 3.
                            ctx.R0 = Loads.Word(ctx.R13 + 140u, 3691043840u);
                            {uint val1 = ctx.R0; uint val2 = 3u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    stepDone:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // When the segment's step count is 0, the step loop ends and segmentDone
                        // turns the walker. Otherwise the next step runs.
                        ctx.R2 = Loads.Word(ctx.R13 + 104u, 3489714176u);
                        ctx.Z = ctx.R2 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                segmentDone:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A horizontal segment (dx nonzero) is followed by a vertical one, and a
                    // vertical segment by a horizontal one.
                    ctx.R0 = Loads.Word(ctx.R13 + 108u, 3490369546u);
                    {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                        ctx.R1 = 1u;
                        Memory.Write32(ctx.R13 + 112u, ctx.R1);
                        // The start flag fixes the vertical direction. A walk from y = 0 always
                        // resumes with dy = +1, and one from y = 31 with dy = -1.
                        ctx.R2 = Loads.Word(ctx.R13 + 116u, 3489845250u);
                        ctx.Z = ctx.R2 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            ctx.R0 = 1u;
                            // dy = -1 is written as 0 - 1.
                            ctx.R0 = 0u - ctx.R0;
                            Memory.Write32(ctx.R13 + 112u, ctx.R0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R1 = 0u;
                        Memory.Write32(ctx.R13 + 108u, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The horizontal direction is drawn afresh with DungeonRandInt(100). Above
                        // 49 gives dx = +1, otherwise dx = -1.
                        ctx.R0 = 100u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08050A5B;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050A5A)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R2 = 1u;
                        // dx defaults to +1 before the draw is compared.
                        Memory.Write32(ctx.R13 + 108u, ctx.R2);
                        {uint val1 = ctx.R0; uint val2 = 49u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            ctx.R0 = 1u;
                            // dx = -1.
                            ctx.R0 = 0u - ctx.R0;
                            Memory.Write32(ctx.R13 + 108u, ctx.R0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R1 = 0u;
                        // dy = 0 makes the next segment purely horizontal.
                        Memory.Write32(ctx.R13 + 112u, ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The walk ends when y is outside 0..31, compared unsigned. A walk that drifts
                    // outside 0..55 in x keeps turning, and the x test at the top of the step loop
                    // skips its tiles.
                    ctx.R2 = ctx.R10;
                    {uint val1 = ctx.R2; uint val2 = 31u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            nextRiver:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reloads the remaining walk count. At 0 all walks are done.
                ctx.R4 = Loads.Word(ctx.R13 + 152u, 3489714176u);
                {uint val1 = ctx.R4; uint val2 = 0u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        riversDone:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The shape count is byte 21 of the structure saved at sp+100.
            ctx.R0 = 0u;
            ctx.R1 = Loads.Word(ctx.R13 + 100u, 1116226184u);
            ctx.R1 = Memory.Read8(ctx.R1 + 21u, 3674266368u);
            {uint val1 = ctx.R0; uint val2 = ctx.R1; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
            // The signed test 0 >= count skips the shape pass when the byte is 0.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto blobsDone;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Per-shape setup. R9 and R8 will hold the centre x and y, and R5 counts failed
                // centre picks. R0 carries the previous shape index in, and R10 becomes this
                // shape's 1-based index.
                ctx.R2 = 0u;
                ctx.R8 = ctx.R2;
                ctx.R9 = ctx.R2;
                ctx.R5 = 0u;
                // The index starts at 1 for the first shape, since R0 was 0.
                ctx.R0 = ctx.R0 + 1u;
                ctx.R10 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto pickBlobCenter;
            // Each rejected centre adds one to R5 before picking again.
            retryBlobCenter:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R5 = ctx.R5 + 1u;
            pickBlobCenter:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint val1 = ctx.R5; uint val2 = 199u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                // At most 200 picks are made. Once R5 exceeds 199, no more picks happen.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 56u; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08050AA5;
                    // DungeonRandRange with R0 = 0 and R1 = 56 gives the centre x in R9.
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050AA4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 0u;
                    ctx.R1 = 32u; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08050AAF;
                    // DungeonRandRange with R0 = 0 and R1 = 32 gives the centre y in R8.
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050AAE)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = ctx.R9;
                    ctx.R0 = ctx.R0 - 1u;
                    {uint val1 = ctx.R0; uint val2 = 53u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2;}
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto retryBlobCenter;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    {uint val1 = ctx.R0; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                    // A centre y of 0 or less is rejected.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto retryBlobCenter;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint val1 = ctx.R0; uint val2 = 30u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                    // A centre y above 30 is rejected, so accepted centres have 1 <= y <= 30.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto retryBlobCenter;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 equals 200 only when all 200 picks were rejected. In that case this shape
                // draws nothing.
                ctx.Z = ctx.R5 - 200u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Fills the 10 by 10 byte grid at sp+0. R3 = 1 is the border value and R1 = 0
                    // the inner value.
                    ctx.R7 = 0u;
                    ctx.R3 = 1u;
                    ctx.R1 = 0u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = 0u;
                        // The row base is row*10, built as ((row << 2) + row) << 1. For row 3 it
                        // is sp + 30.
                        ctx.R0 = ctx.R7 << 2;
                        ctx.R4 = ctx.R7 + 1u;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // Rows 0 and 9 and columns 0 and 9 are border cells and get 1. All
                            // other cells get 0.
                            ctx.Z = ctx.R7 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R7 - 9u == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.Z = ctx.R2 == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.Z = ctx.R2 - 9u == 0u;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto clearCell;
                                        }
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                            // Border cell.
                            Memory.Write8(ctx.R0, (byte)ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cellWritten;
                        clearCell:
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            // Inner cell.
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                        cellWritten:
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 1u;
                            ctx.R2 = ctx.R2 + 1u;
                            {uint val1 = ctx.R2; uint val2 = 9u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            // The column loop ends after column 9.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R7 = ctx.R4;
                        {uint val1 = ctx.R7; uint val2 = 9u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        // The row loop ends after row 9.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Growth runs 80 tries, with R5 from 79 down past 0. Each try picks an inner
                    // cell and sets it to 1 if the cell in the row before, the row after, the
                    // column before or the column after is already 1. The 1s spread inward from
                    // the border, and the 0s left over form the shape.
                    ctx.R5 = 79u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = 8u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08050B05;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050B04)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R4 is row - 1 and R7 = DungeonRandInt(8) + 1 is the chosen row.
                        ctx.R4 = ctx.R0;
                        {uint val1 = ctx.R4; uint res = val1 + 1u; ctx.C = res < val1; ctx.V = (int)((val1 ^ res) & (1u ^ res)) < 0; ctx.R7 = res;}
                        ctx.R0 = 8u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08050B0F;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050B0E)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                        // R2 = DungeonRandInt(8) + 1 is the chosen column.
                        ctx.R2 = ctx.R0 + 1u;
                        // Offset of the cell one row before: (row - 1)*10 + col.
                        ctx.R0 = ctx.R4 << 2;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = ctx.R2 + ctx.R0;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507998999u);
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                            // Offset of the cell one row after: (row + 1)*10 + col.
                            ctx.R1 = ctx.R7 + 1u;
                            ctx.R0 = ctx.R1 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R0 = ctx.R2 + ctx.R0;
                            ctx.R0 = ctx.R0 + ctx.R13;
                            ctx.R0 = Memory.Read8(ctx.R0, 3507409166u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                                // R1 = row*10. R1 - 1 + col is the cell one column before.
                                ctx.R0 = ctx.R7 << 2;
                                ctx.R0 = ctx.R0 + ctx.R7;
                                ctx.R1 = ctx.R0 << 1;
                                ctx.R0 = ctx.R1 - 1u;
                                ctx.R0 = ctx.R2 + ctx.R0;
                                ctx.R0 = ctx.R0 + ctx.R13;
                                ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
                                ctx.Z = ctx.R0 == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                    // R1 + 1 + col is the cell one column after.
                                    ctx.R0 = ctx.R1 + 1u;
                                    ctx.R0 = ctx.R2 + ctx.R0;
                                    ctx.R0 = ctx.R0 + ctx.R13;
                                    ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                                    ctx.Z = ctx.R0 == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto blobCellDone;
                                    }
                                }
                            }
                        }
                        // Sets the chosen cell to 1. For example, with only the border set, row 1
                        // column 4 succeeds through row 0, while row 4 column 4 waits until a
                        // chain of 1s reaches it.
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 0, 0, 0);
                        ctx.R0 = ctx.R7 << 2;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = ctx.R2 + ctx.R0;
                        ctx.R2 = ctx.R13;
                        ctx.R1 = ctx.R2 + ctx.R0;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    blobCellDone:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 - 1u;
                        {uint val1 = ctx.R5; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        // Growth ends after the try with counter 0.
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Stamp pass. Each 0 cell at (row, col) leads to GetTileMut(centre x + row -
                    // 5, centre y + col - 5) and then SetSecondaryTerrainOnWall. For centre (20,
                    // 10), row 3 column 7 marks tile (18, 12).
                    ctx.R7 = 0u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R7 << 2;
                        ctx.R4 = ctx.R7 + 1u;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = ctx.R0 << 1;
                        // R6 is the tile y, starting at centre y - 5 for column 0.
                        ctx.R6 = ctx.R8;
                        ctx.R6 = ctx.R6 - 5u;
                        ctx.R1 = ctx.R13;
                        ctx.R5 = ctx.R0 + ctx.R1;
                        // R7 becomes centre x + row, and the -5 is applied when the call argument
                        // is formed. R4 keeps the next row index.
                        ctx.R7 = ctx.R7 + ctx.R9;
                        // R2 counts the 10 columns down from 9.
                        ctx.R2 = 9u;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // R5 walks along the row's cells in the scratch grid.
                            ctx.R0 = Memory.Read8(ctx.R5, 3506950407u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                // x argument is centre x + row - 5.
                                ctx.R0 = ctx.R7 - 5u;
                                ctx.R1 = ctx.R6; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                // R2 is saved at sp+156 over the two calls and read back after
                                // them.
                                Memory.Write32(ctx.R13 + 156u, ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050B8D;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050B8C)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08050B91;
                                Funcs.SetSecondaryTerrainOnWall(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050B90)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                                // Restores the column counter.
                                ctx.R2 = Loads.Word(ctx.R13 + 156u, 889271553u);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R6 = ctx.R6 + 1u;
                            ctx.R5 = ctx.R5 + 1u;
                            ctx.R2 = ctx.R2 - 1u;
                            {uint val1 = ctx.R2; uint val2 = 0u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            // The row ends once the counter goes negative, after ten columns.
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Next row. The pass ends after row 9.
                        ctx.R7 = ctx.R4;
                        {uint val1 = ctx.R7; uint val2 = 9u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R0 = ctx.R10;
                // Stops when the 1-based index in R10 reaches the count in byte 21, compared
                // signed. A count of 3 gives shapes 1, 2 and 3.
                ctx.R2 = Loads.Word(ctx.R13 + 100u, 1116750480u);
                ctx.R2 = Memory.Read8(ctx.R2 + 21u, 3657488896u);
                {uint val1 = ctx.R0; uint val2 = ctx.R2; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        blobsDone:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Final sweep over every tile, with x in R9 from 0 to 55 and y in R10 from 0 to 31. R6
            // = 1 is the replacement low-bit value.
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            ctx.R6 = 1u;
            // 0xFFFC clears the low two bits of a halfword and keeps bits 2 to 15.
            ctx.R1 = 0xFFFCu;
            ctx.R5 = ctx.R1;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 0u;
                ctx.R10 = ctx.R2;
                ctx.R4 = ctx.R9;
                {uint val1 = ctx.R4; uint res = val1 + 1u; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = res < val1; ctx.V = (int)((val1 ^ res) & (1u ^ res)) < 0; ctx.R4 = res;}
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08050BC9;
                    // GetTileMut(x, y). Its pointer is kept in R2 for the read and the write back.
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08050BC8)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R2 = ctx.R0;
                    // First halfword of the tile.
                    ctx.R3 = Loads.Halfword(ctx.R2, 1075331096u);
                    ctx.R0 = 3u;
                    ctx.R0 &= ctx.R3;
                    // Only tiles whose low two bits are 2 are changed. All other tiles are left as
                    // they are.
                    ctx.Z = ctx.R0 - 2u == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The mask 176 << 1 = 0x160 tests bits 5, 6 and 8. If any is set, the
                        // tile's low bits become 1.
                        ctx.R1 = 176u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R1;
                        ctx.R0 &= ctx.R3;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Otherwise bit 0 of the halfword at tile+4 decides. If it is set, the
                            // low bits also become 1.
                            ctx.R1 = Loads.Halfword(ctx.R2 + 4u, 1074282504u);
                            ctx.R0 = ctx.R6;
                            ctx.R0 &= ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto checkEdge;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Rewrites the low bits as 1, so 0x0022 becomes (0x0022 & 0xFFFC) | 1 =
                        // 0x0021.
                        ctx.R0 = ctx.R3;
                        ctx.R0 &= ctx.R5;
                        ctx.R0 |= ctx.R6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto writeTile;
                    checkEdge:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // A remaining kind-2 tile keeps its bits only for 2 <= x <= 54 and 2 <= y
                        // <= 30. x - 2 is compared unsigned against 52, which also rejects x of 0
                        // and 1.
                        ctx.R0 = ctx.R9;
                        ctx.R0 = ctx.R0 - 2u;
                        {uint val1 = ctx.R0; uint val2 = 52u; uint res = val1 - val2; ctx.Z = res == 0u; ctx.C = val1 >= val2;}
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10;
                            {uint val1 = ctx.R0; uint val2 = 1u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {uint val1 = ctx.R0; uint val2 = 30u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                                // An interior y, with x already checked, keeps the tile unchanged.
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto nextTile;
                                }
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // On the outer band the low bits are cleared to 0, so 0x0006 becomes
                        // 0x0004.
                        ctx.R0 = Loads.Halfword(ctx.R2, 2148565008u);
                        ctx.R0 &= ctx.R5;
                    writeTile:
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        // Writes the updated halfword back into the tile.
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    }
                nextTile:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    // Next y.
                    ctx.R10 = ctx.R10 + ctx.R1;
                    ctx.R2 = ctx.R10;
                    {uint val1 = ctx.R2; uint val2 = 31u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                    // The y loop ends after 31.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R9 = ctx.R4;
                {uint val1 = ctx.R4; uint val2 = 55u; uint res = val1 - val2; ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ res)) < 0;}
                // The x loop ends after 55, finishing the sweep.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // Also reached straight from the byte-13 test. It releases the 164-byte frame before the
        // pops.
        epilogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, #0xa4
            ctx.R13 += 164u;
            // pop { r3, r4, r5 }
            uint popBase = ctx.R13;
            // The first pop reads the saved R8 to R10 into R3 to R5 and then moves them back into
            // the high registers.
            ctx.R3 = Memory.Read32(popBase, 1184974497u);
            ctx.R4 = Memory.Read32(popBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(popBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop { r4, r5, r6, r7 }
            popBase = ctx.R13;
            // Restores R4 to R7 saved at entry.
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            // pop { r0 }
            popBase = ctx.R13;
            // The saved return address is popped into R0.
            ctx.R0 = Memory.Read32(popBase, 3052451312u);
            ctx.R13 = popBase + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the saved link register, ignoring bit 0, is a normal return to the
            // caller.
            if ((target & ~1u) != savedLr) {
                // The unsigned difference checks both ends of the range at once: a target below
                // 0x080506F2 wraps high and fails. A target inside the 0x53E bytes from that
                // address throws JumpError.
                if ((target & ~1u) - 0x080506F2u < 0x53Eu) {
                    throw Recomp.JumpError("GenerateSecondaryTerrainFormations", 0x08050C2E, target);
                }
                // Any other target is passed to Recomp.IndirectJump with the current context.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
