/*
 * Builds links between neighbouring cells of a grid whose base address arrives in R0. Each cell is
 * 32 bytes, and one step in x is 480 bytes (15 cells). The function works on the emulated
 * registers in the RecompContext and on the emulated stack, and it charges Scheduler cycles as it
 * goes so that due events run at loop heads. The first phase is a random walk that starts at x =
 * R3 and y = the first stack argument. It takes as many steps as byte +5 of the structure in the
 * second stack argument, and each successful move sets a link byte in +19..+22 on both cells.
 * Unless byte +11 of that structure is nonzero, a second phase then scans the grid over and over,
 * trying to give each single-link cell a second link, and stops after a pass that adds none.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void AssignGridCellConnections(LibRecomp.RecompContext ctx)
            {
                // This is the caller's return address with bit 0 (the Thumb state bit) cleared. At
                // exit the popped return target is compared with this value, so a normal return
                // goes straight back to the C# caller instead of through an indirect jump.
                uint lr = ctx.R14 & ~1u;
                {
                    // The entry instruction costs are charged before anything else, and any due
                    // scheduler events run before the stack is touched. The block then stores
                    // R4–R7 and LR in ascending order into the 20 bytes below SP, just as a Thumb
                    // PUSH would.
                    Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 3, 4, 5, 1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint sp = ctx.R13;
                    sp -= 20;
                    Memory.Write32(sp + 0, ctx.R4);
                    Memory.Write32(sp + 4, ctx.R5);
                    Memory.Write32(sp + 8, ctx.R6);
                    Memory.Write32(sp + 12, ctx.R7);
                    Memory.Write32(sp + 16, ctx.R14);
                    // The five-word store burst gets a SequentialSaving credit. The local sp
                    // variable is only a copy, so R13 itself is lowered by the statement that
                    // follows.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
                }
                // SP drops only after the stores, so the words land where a push would put them.
                // These 20 bytes must match the 16 + 4 bytes popped at the exit.
                ctx.R13 = ctx.R13 - (20);
                // A Thumb PUSH takes only low registers and LR, so R8–R10 are first copied into
                // R5–R7 and pushed from there. At the exit they come back through R3–R5 and are
                // moved up again.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint sp = ctx.R13;
                    sp -= 12;
                    Memory.Write32(sp + 0, ctx.R5);
                    Memory.Write32(sp + 4, ctx.R6);
                    Memory.Write32(sp + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                }
                // With these 12 bytes and the 20 before them, the saved registers fill 32 bytes of
                // frame above the locals that come next.
                ctx.R13 = ctx.R13 - (12);
                // This reserves 32 bytes of locals. Offsets from the new SP are: +0 grid base, +4
                // x bound, +8 y bound, +12 walk step count, +16 x*16, +20 next x, +24 next y, +28
                // saved column base, +32 saved R8–R10, +44 saved R4–R7, +60 saved LR, and +64 and
                // +68 the caller's first and second stack arguments.
                ctx.R13 = ctx.R13 - (32);
                // R0–R2 are spilled here because each DungeonRandInt call may overwrite R0–R3
                // under the ARM procedure call standard. Every bound test therefore reloads these
                // slots instead of trusting the registers.
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                Memory.Write32(ctx.R13 + 8, ctx.R2);
                {
                    // This copies R3 into R7 as an add of zero, with C and V set the way the
                    // instruction defines them. From here on R7 is the x index of the current
                    // cell.
                    uint _t_5 = ctx.R3;
                    uint _t_result = (0) + (_t_5);
                    ctx.C = _t_result < _t_5;
                    ctx.V = (int)(((_t_5 ^ _t_result) & ((0) ^ _t_result))) < 0;
                    ctx.R7 = _t_result;
                }
                // The first stack argument becomes R6, the y index of the current cell.
                ctx.R6 = Loads.Word(ctx.R13 + 64, 2034268480);
                // The second stack argument is a pointer to a structure. Its byte +5 is the number
                // of walk steps, kept at sp+12 so that every step can compare against it after the
                // calls.
                ctx.R0 = Loads.Word(ctx.R13 + 68, 2416152579);
                ctx.R0 = Memory.Read8(ctx.R0 + 5, 537141252);
                Memory.Write32(ctx.R13 + 12, ctx.R0);
                {
                    // The first DungeonRandInt call takes 4 in R0, and its result becomes the
                    // initial direction in R5. Later code reads only R5 & 3, so any result maps to
                    // one of four directions.
                    uint _t_value = (4);
                    ctx.N = (int)(_t_value) < 0;
                    ctx.Z = _t_value == 0;
                    ctx.R0 = _t_value;
                }
                // The cost of the call sequence is charged before control passes to
                // DungeonRandInt.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set for Thumb state, and TryResumeAt
                // receives the same address with bit 0 clear. If the runtime is unwinding and
                // cannot resume here, the method returns at once and leaves SP lowered with the
                // saved registers still on the stack.
                ctx.R14 = 134534675;
                Funcs.DungeonRandInt(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134534674))
                {
                    return;
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                // The direction moves to R5 and R10 becomes the step counter at 0. The count byte
                // is reloaded from sp+12 because R2 may have changed during the call.
                ctx.R5 = ctx.R0;
                ctx.R1 = 0;
                ctx.R10 = ctx.R1;
                ctx.R2 = Loads.Word(ctx.R13 + 12, 3674266368);
                {
                    uint _t_0 = ctx.R10;
                    uint _t_1 = ctx.R2;
                    uint _t_result = (_t_0) - (_t_1);
                    ctx.N = (int)(_t_result) < 0;
                    ctx.V = (int)(((_t_0 ^ _t_1) & (_t_0 ^ _t_result))) < 0;
                }
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto cc1_2007EBC;
                }
                
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1));
                // R9 = y*32 is the byte offset of the cell inside its column. R0 = (x*16 - x)*32 =
                // x*480, and adding the grid base gives the column start in R8. Example: x = 2 and
                // y = 3 give R9 = 96 and R8 = base + 960, so the cell is at base + 1056. The walk
                // keeps R8 + R9 equal to the current cell by adjusting them together with R7 and
                // R6.
                ctx.R4 = ctx.R6 << 5;
                ctx.R9 = ctx.R4;
                ctx.R0 = ctx.R7 << 4;
                ctx.R0 = ctx.R0 - (ctx.R7);
                ctx.R0 = ctx.R0 << 5;
                ctx.R1 = Loads.Word(ctx.R13 + 0, 1182811776);
                {
                    uint _t_3 = ctx.R0;
                    uint _t_4 = ctx.R1;
                    uint _t_result = (_t_3) + (_t_4);
                    ctx.C = _t_result < _t_3;
                    ctx.V = (int)(((_t_3 ^ _t_result) & (_t_4 ^ _t_result))) < 0;
                    ctx.R0 = _t_result;
                }
                ctx.R8 = ctx.R0;
// Each pass of this loop is one walk step. It may pick a new direction, finds a direction that
// stays inside the grid, then tries to move one cell that way.
while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Events are serviced at the head of every step, so a long walk still lets the
                    // scheduler run.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        // DungeonRandInt(8) decides whether the direction changes, and its result
                        // is kept in R4.
                        uint _t_value = (8);
                        ctx.N = (int)(_t_value) < 0;
                        ctx.Z = _t_value == 0;
                        ctx.R0 = _t_value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134534711;
                    Funcs.DungeonRandInt(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134534710))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint _t_5 = ctx.R0;
                        uint _t_result = (_t_5) + (0);
                        ctx.C = _t_result < _t_5;
                        ctx.V = (int)(((_t_5 ^ _t_result) & ((0) ^ _t_result))) < 0;
                        ctx.R4 = _t_result;
                    }
                    {
                        // A second draw, DungeonRandInt(4), is always made. Even when its value is
                        // thrown away, the random sequence advances by two calls per step.
                        uint _t_value = (4);
                        ctx.N = (int)(_t_value) < 0;
                        ctx.Z = _t_value == 0;
                        ctx.R0 = _t_value;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134534719;
                    Funcs.DungeonRandInt(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134534718))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Z clear with N == V means R4 > 3 as signed numbers, and then the old
                        // direction stays. For R4 ≤ 3, R5 takes the new draw. Example: R4 = 5
                        // keeps R5, while R4 = 2 replaces it with the second result.
                        var _t_left = ctx.R4;
                        uint _t_right = (3);
                        var _t_result = unchecked(_t_left - _t_right);
                        ctx.N = (int)(_t_result) < 0;
                        ctx.Z = _t_result == 0;
                        ctx.V = (int)(((_t_left ^ _t_right) & (_t_left ^ _t_result))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 now holds step counter + 1. It is committed to R10 after the move attempt
                    // whether or not the move happens.
                    ctx.R4 = ctx.R10;
                    ctx.R4 = ctx.R4 + (1);
                    // This loop searches for a legal direction. Direction 0 is x+1 and needs x <
                    // (sp+4) - 1. Direction 1 is y-1 and needs y > 0. Direction 2 is x-1 and needs
                    // x > 0. Direction 3 is y+1 and needs y < (sp+8) - 1. R1 is zeroed at the top
                    // and never set inside, so the test at cc1_2007E40 does not end the loop. Only
                    // a break for an in-bounds side does. Example: R5 = 6 at x = 0 gives 2, which
                    // is blocked, so R5 becomes 7 and direction 3 is tried.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = 0;
                        ctx.R0 = 3;
                        ctx.R0 = ctx.R0 & (ctx.R5);
                        {
                            // Only Z from R0 - 1 is used. When R0 is 1 the code falls through to
                            // the y > 0 test after this block.
                            uint _t_value = unchecked((ctx.R0) - (1));
                            ctx.Z = _t_value == 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Signed R0 > 1 leads to the tests for 2 and 3. Otherwise R0 is 0
                                // here and goes to the x+1 bound test at cc1_2007E20.
                                uint _t_9 = ctx.R0;
                                uint _t_10 = 1;
                                uint _t_result = (_t_9) - (_t_10);
                                ctx.N = (int)(_t_result) < 0;
                                ctx.Z = _t_result == 0;
                                ctx.V = (int)(((_t_9 ^ _t_10) & (_t_9 ^ _t_result))) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto cc1_2007E20;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2007E40;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _t_value = unchecked((ctx.R0) - (2));
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2007E28;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _t_value = unchecked((ctx.R0) - (3));
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2007E38;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2007E40;
                        cc1_2007E20:
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                            // This is the x+1 test. The bound is (sp+4) - 1, and a signed x <
                            // bound - 1 is a legal move that leaves the search. Example: with the
                            // bound at 6, x = 4 passes and x = 5 is blocked.
                            ctx.R0 = Loads.Word(ctx.R13 + 4, 1116160647);
                            {
                                uint _t_value = ctx.R0;

                                _t_value = unchecked((_t_value) - (1));
                                ctx.R0 = _t_value;
                            }

                            {
                                uint _t_19 = ctx.R7;
                                uint _t_20 = ctx.R0;
                                uint _t_result = (_t_19) - (_t_20);
                                ctx.N = (int)(_t_result) < 0;
                                ctx.V = (int)(((_t_19 ^ _t_20) & (_t_19 ^ _t_result))) < 0;
                            }
                            if (ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2007E5E;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // This is the y-1 test. Z clear and N == V after y - 0 means y > 0 as
                            // signed numbers. For y = 0 the code falls to cc1_2007E5E to try the
                            // next direction.
                            uint _t_12 = ctx.R6;
                            uint _t_13 = 0;
                            uint _t_result = (_t_12) - (_t_13);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.Z = _t_result == 0;
                            ctx.V = (int)(((_t_12 ^ _t_13) & (_t_12 ^ _t_result))) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007E5E;
                    cc1_2007E28:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // This is the x-1 test, the same signed x > 0 check applied to R7.
                            uint _t_15 = ctx.R7;
                            uint _t_16 = 0;
                            uint _t_result = (_t_15) - (_t_16);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.Z = _t_result == 0;
                            ctx.V = (int)(((_t_15 ^ _t_16) & (_t_15 ^ _t_result))) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007E5E;
                    cc1_2007E38:
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                        // This is the y+1 test against (sp+8) - 1. N != V means y < bound - 1,
                        // which makes the move legal.
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 1116095110);
                        {
                            uint _t_value = ctx.R0;

                            _t_value = unchecked((_t_value) - (1));
                            ctx.R0 = _t_value;
                        }

                        {
                            uint _t_23 = ctx.R6;
                            uint _t_24 = ctx.R0;
                            uint _t_result = (_t_23) - (_t_24);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.V = (int)(((_t_23 ^ _t_24) & (_t_23 ^ _t_result))) < 0;
                        }
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    cc1_2007E5E:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // A blocked side moves R5 to the next direction. Only the low two bits are
                        // read, so after 3 comes 0 again: R5 = 3 becomes 4, and 4 & 3 = 0.
                        ctx.R5 = ctx.R5 + (1);
                    cc1_2007E40:
                        ;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            ctx.Z = ctx.R1 == 0;
                        }
                        if (!ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // The move is dispatched on R5 & 3 with the same case order as the search.
                    // Each case reads byte +8 of the target cell, and a nonzero value leaves the
                    // position unchanged. The step is still counted.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 3;
                    ctx.R1 = ctx.R1 & (ctx.R5);
                    {
                        uint _t_value = unchecked((ctx.R1) - (1));
                        ctx.Z = _t_value == 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _t_31 = ctx.R1;
                            uint _t_32 = 1;
                            uint _t_result = (_t_31) - (_t_32);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.Z = _t_result == 0;
                            ctx.V = (int)(((_t_31 ^ _t_32) & (_t_31 ^ _t_result))) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                ctx.Z = ctx.R1 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2007E82;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2007F06;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _t_value = unchecked((ctx.R1) - (2));
                            ctx.Z = _t_value == 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2007ED6;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _t_value = unchecked((ctx.R1) - (3));
                            ctx.Z = _t_value == 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2007F2C;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007F06;
                    cc1_2007E82:
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1));
                        // This is case 0, x+1. R1 is the current cell and R2 is the cell 480 bytes
                        // further (240 << 1), which is the next column at the same y.
                        ctx.R1 = ctx.R9;
                        ctx.R1 = ctx.R1 + (ctx.R8);
                        ctx.R0 = 240;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R2 = ctx.R1 + (ctx.R0);
                        ctx.R0 = Memory.Read8(ctx.R2 + 8, 3509834035);
                        {
                            uint _t_value = ctx.R0;
                            ctx.Z = _t_value == 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2007F06;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                        // The link is set on both cells: current +22 (towards x+1) and neighbour
                        // +21 (towards x-1). Example: at x = 2, y = 3 the cell is base + 1056, the
                        // neighbour is base + 1536, and the writes go to base + 1078 and base +
                        // 1557.
                        ctx.R0 = 1;
                        Memory.Write8(ctx.R1 + 22, (byte)ctx.R0);
                        Memory.Write8(ctx.R2 + 21, (byte)ctx.R0);
                        ctx.R1 = 240;
                        ctx.R1 = ctx.R1 << 1;
                        // R8 and R7 advance together, so R8 + R9 names the new current cell on the
                        // next step.
                        ctx.R8 = ctx.R8 + (ctx.R1);
                        ctx.R7 = ctx.R7 + (1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007F06;
                    }
                    // This is case 1, y-1. R3 is the cell 32 bytes back, the previous y in the
                    // same column.
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                    ctx.R2 = ctx.R9;
                    ctx.R2 = ctx.R2 + (ctx.R8);
                    ctx.R3 = ctx.R2;
                    ctx.R3 = ctx.R3 - (32);
                    ctx.R0 = Memory.Read8(ctx.R3 + 8, 3508850980);
                    {
                        uint _t_value = ctx.R0;
                        ctx.Z = _t_value == 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007F06;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    // R1 still holds R5 & 3, which is 1 on this path, so the byte written is 1 as
                    // in the other cases. Current +19 (towards y-1) and neighbour +20 (towards
                    // y+1) are set.
                    Memory.Write8(ctx.R2 + 19, (byte)ctx.R1);
                    Memory.Write8(ctx.R3 + 20, (byte)ctx.R1);
                    ctx.R2 = 32;
                    // R2 becomes 0 - 32, which wraps to the two's-complement form of -32, so the
                    // add lowers R9 by 32. R6 then drops by one to match.
                    ctx.R2 = 0 - (ctx.R2);
                    ctx.R9 = ctx.R9 + (ctx.R2);
                    ctx.R6 = ctx.R6 - (1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto cc1_2007F06;
                cc1_2007ED6:
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2));
                    // This is case 2, x-1. 4294966816 is 2^32 - 480, so the wrapping add points R2
                    // at the previous column. Example: cell base + 1056 gives neighbour base +
                    // 576.
                    ctx.R1 = ctx.R9;
                    ctx.R1 = ctx.R1 + (ctx.R8);
                    ctx.R0 = 4294966816;
                    ctx.R2 = ctx.R1 + (ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 8, 3507933462);
                    {
                        uint _t_value = ctx.R0;
                        ctx.Z = _t_value == 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2007F06;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 2, 1, 2, 0));
                    ctx.R0 = 1;
                    // Current +21 and neighbour +22 are set, then R8 moves back 480 bytes and R7
                    // drops by one so the pair stays consistent.
                    Memory.Write8(ctx.R1 + 21, (byte)ctx.R0);
                    Memory.Write8(ctx.R2 + 22, (byte)ctx.R0);
                    ctx.R1 = 4294966816;
                    ctx.R8 = ctx.R8 + (ctx.R1);
                    ctx.R7 = ctx.R7 - (1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto cc1_2007F06;
                cc1_2007F2C:
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                    // This is case 3, y+1. The neighbour is 32 bytes on, current +20 and neighbour
                    // +19 are set, and R9 and R6 then advance.
                    ctx.R1 = ctx.R9;
                    ctx.R1 = ctx.R1 + (ctx.R8);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = ctx.R2 + (32);
                    ctx.R0 = Memory.Read8(ctx.R2 + 8, 3506819333);
                    {
                        uint _t_value = ctx.R0;
                        ctx.Z = _t_value == 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                        ctx.R0 = 1;
                        Memory.Write8(ctx.R1 + 20, (byte)ctx.R0);
                        Memory.Write8(ctx.R2 + 19, (byte)ctx.R0);
                        ctx.R1 = 32;
                        ctx.R9 = ctx.R9 + (ctx.R1);
                        ctx.R6 = ctx.R6 + (1);
                    }
                cc1_2007F06:
                    ;
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                    // The step counter is committed here on every path, moved or blocked, so each
                    // iteration counts exactly once.
                    ctx.R10 = ctx.R4;
                    // The count is reloaded from sp+12 because R2 has been reused. The walk
                    // continues while the new counter is still below it as a signed number.
                    ctx.R2 = Loads.Word(ctx.R13 + 12, 3682917252);
                    {
                        uint _t_38 = ctx.R10;
                        uint _t_39 = ctx.R2;
                        uint _t_result = (_t_38) - (_t_39);
                        ctx.N = (int)(_t_result) < 0;
                        ctx.C = _t_38 >= _t_39;
                        ctx.V = (int)(((_t_38 ^ _t_39) & (_t_38 ^ _t_result))) < 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                    }
                    else
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            cc1_2007EBC:
                ;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // The second stack argument is reloaded, and a nonzero byte +11 sends control
                // straight to the exit, which skips the second phase.
                ctx.R4 = Loads.Word(ctx.R13 + 68, 671098880);
                ctx.R0 = Memory.Read8(ctx.R4 + 11, 3489714176);
                {
                    uint _t_x = ctx.R0;
                    uint _t_y = (0);
                    uint _t_result = (_t_x) - (_t_y);
                    ctx.N = (int)(_t_result) < 0;
                    ctx.Z = _t_result == 0;
                    ctx.C = _t_x >= _t_y;
                    ctx.V = (int)(((_t_x ^ _t_y) & (_t_x ^ _t_result))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto cc1_200806C;
                }
// Each pass of this loop scans the whole grid once. R9 is the flag that records whether this pass
// added a link, and it is cleared at the top. R7 restarts at x = 0. If the x bound is 0 or
// negative, control goes directly to cc1_2008066 with R9 = 0, and the phase ends.
while (true)
                {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 0;
                    ctx.R9 = ctx.R0;
                    ctx.R7 = 0;
                    ctx.R1 = Loads.Word(ctx.R13 + 4, 3674266368);
                    {
                        uint _t_42 = ctx.R9;
                        uint _t_43 = ctx.R1;
                        uint _t_result = (_t_42) - (_t_43);
                        ctx.N = (int)(_t_result) < 0;
                        ctx.V = (int)(((_t_42 ^ _t_43) & (_t_42 ^ _t_result))) < 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto cc1_2008066;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R8 = 1 is the byte value this phase writes into link slots. It is set once
                    // per pass and not changed inside it.
                    ctx.R2 = 1;
                    ctx.R8 = ctx.R2;
while (true)
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0));
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // y restarts at 0 for each column. The next x is saved at sp+20 because R4
                        // gets reused for cell offsets.
                        ctx.R6 = 0;
                        ctx.R4 = ctx.R7 + (1);
                        Memory.Write32(ctx.R13 + 20, ctx.R4);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 3674266368);
                        {
                            uint _t_48 = ctx.R6;
                            uint _t_49 = ctx.R0;
                            uint _t_result = (_t_48) - (_t_49);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.V = (int)(((_t_48 ^ _t_49) & (_t_48 ^ _t_result))) < 0;
                        }
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2008054;
                        }
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1));
                        // x*16 goes to sp+16 so the column start can be rebuilt after the call. R3
                        // = base + (x*16 - x)*32 is that column's start.
                        ctx.R1 = ctx.R7 << 4;
                        Memory.Write32(ctx.R13 + 16, ctx.R1);
                        ctx.R0 = ctx.R1 - (ctx.R7);
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R2 = Loads.Word(ctx.R13 + 0, 24117616);
                        ctx.R3 = ctx.R0 + (ctx.R2);
while (true)
                        {
                            // This per-cell loop keeps the offset y*32 in R4 and saves the next y
                            // at sp+24. The loop advances by reloading that slot into R6 at
                            // cc1_2008130.
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1));
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R6 << 5;
                            ctx.R2 = ctx.R0 + (ctx.R3);
                            // A cell is skipped if byte +8 or byte +10 is nonzero. Only cells with
                            // both bytes zero go on to the link count.
                            ctx.R1 = Memory.Read8(ctx.R2 + 8, 477109360);
                            ctx.R4 = ctx.R0;
                            ctx.R0 = ctx.R6 + (1);
                            Memory.Write32(ctx.R13 + 24, ctx.R0);
                            {
                                var _t_value = (ctx.R1);
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                            ctx.R0 = Memory.Read8(ctx.R2 + 10, 3489714176);
                            {
                                var _t_value = (ctx.R0);
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2));
                            // This counts nonzero link bytes. For a byte b, (0 - b) | b has bit 31
                            // set exactly when b ≠ 0, so the unsigned shift by 31 yields 1 or 0.
                            // Example: b = 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, so the result is
                            // 1. b = 0 gives 0.
                            ctx.R0 = Memory.Read8(ctx.R2 + 19, 1124156161);
                            ctx.R1 = (0) - (ctx.R0);
                            ctx.R1 = ctx.R1 | (ctx.R0);
                            ctx.R1 = ctx.R1 >> 31;
                            ctx.R0 = Memory.Read8(ctx.R2 + 20, 3489714176);
                            {
                                var _t_value = (ctx.R0);
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 + (1);
                            }
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                            ctx.R0 = Memory.Read8(ctx.R2 + 21, 3489714176);
                            {
                                var _t_value = (ctx.R0);
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 + (1);
                            }
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                            ctx.R0 = Memory.Read8(ctx.R2 + 22, 3489714176);
                            {
                                var _t_value = (ctx.R0);
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 + (1);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Only cells with exactly one link continue. Example: link bytes
                                // 0, 1, 0, 0 give a count of 1 and the cell is processed, while 1,
                                // 1, 0, 0 give 2 and the cell is left alone.
                                uint _t_x = ctx.R1;
                                uint _t_y = 1;
                                uint _t_result = (_t_x) - (_t_y);
                                ctx.Z = _t_result == 0;
                                ctx.C = _t_x >= _t_y;
                                ctx.V = (int)(((_t_x ^ _t_y) & (_t_x ^ _t_result))) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                            {
                                // The direction draw is DungeonRandInt(4). R3 is saved to sp+28
                                // first because the call may overwrite R0–R3, and it is reloaded
                                // after the call.
                                ctx.R0 = (4);
                                ctx.N = (int)(ctx.R0) < 0;
                                ctx.Z = ctx.R0 == 0;
                            }
                            Memory.Write32(ctx.R13 + 28, ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134535077;
                            Funcs.DungeonRandInt(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134535076))
                            {
                                return;
                            }
                            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 0, 2, 0, 3));
                            // R5 is the first direction to try and R2 counts attempts from 0. R10
                            // is also set to 0.
                            ctx.R5 = ctx.R0;
                            ctx.R2 = 0;
                            ctx.R10 = ctx.R2;
                            // R1 is rebuilt as (x*16 - x)*32 + grid base + y*32, the current
                            // cell's address, since R0–R3 could not survive the call.
                            ctx.R1 = Loads.Word(ctx.R13 + 16, 20971840);
                            ctx.R0 = ctx.R1 - (ctx.R7);
                            ctx.R0 = ctx.R0 << 5;
                            ctx.R1 = Loads.Word(ctx.R13 + 0, 404822049);
                            ctx.R0 = ctx.R0 + (ctx.R1);
                            ctx.R1 = ctx.R4 + (ctx.R0);
                            ctx.R3 = Loads.Word(ctx.R13 + 28, 1076379688);
// This loop looks for a side that is inside the grid and whose link byte on this cell is still
// zero. It uses the same direction numbering and bound tests as the walk. A free side jumps to
// cc1_200801A. Otherwise R5 advances and R2 counts the failure, and the loop gives up once R2
// exceeds 7, after eight attempts or two full turns. Example: a cell linked only at +22 that
// starts with R5 = 0 fails once and then tries direction 1.
while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R0 = 3;
                                ctx.R0 = ctx.R0 & (ctx.R5);
                                {
                                    uint _t_value = unchecked((ctx.R0) - (1));
                                    ctx.Z = _t_value == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint _t_54 = ctx.R0;
                                        uint _t_55 = 1;
                                        uint _t_result = (_t_54) - (_t_55);
                                        ctx.N = (int)(_t_result) < 0;
                                        ctx.Z = _t_result == 0;
                                        ctx.V = (int)(((_t_54 ^ _t_55) & (_t_54 ^ _t_result))) < 0;
                                    }
                                    if (!ctx.Z && ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            ctx.Z = ctx.R0 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                goto cc1_2007F84;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto cc1_2007FDC;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint _t_value = unchecked((ctx.R0) - (2));
                                        ctx.Z = _t_value == 0;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto cc1_2007FA0;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint _t_value = unchecked((ctx.R0) - (3));
                                        ctx.Z = _t_value == 0;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto cc1_2007FBA;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2007FDC;
                                cc1_2007F84:
                                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                    // This is the x+1 side. N == V means x ≥ (sp+4) - 1, which is
                                    // outside the grid, so the attempt fails. Otherwise link byte
                                    // +22 is read.
                                    ctx.R0 = Loads.Word(ctx.R13 + 4, 1116160647);
                                    {
                                        uint _t_value = ctx.R0;

                                        _t_value = unchecked((_t_value) - (1));
                                        ctx.R0 = _t_value;
                                    }

                                    {
                                        uint _t_59 = ctx.R7;
                                        uint _t_60 = ctx.R0;
                                        uint _t_result = (_t_59) - (_t_60);
                                        ctx.N = (int)(_t_result) < 0;
                                        ctx.V = (int)(((_t_59 ^ _t_60) & (_t_59 ^ _t_result))) < 0;
                                    }
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto cc1_2008008;
                                    }
                                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                                    ctx.R0 = Memory.Read8(ctx.R1 + 22, 771763712);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2007FFA;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    // This is the y-1 side. y ≤ 0 fails. Otherwise link byte +19
                                    // is read.
                                    uint _t_62 = ctx.R6;
                                    uint _t_63 = 0;
                                    uint _t_result = (_t_62) - (_t_63);
                                    ctx.N = (int)(_t_result) < 0;
                                    ctx.Z = _t_result == 0;
                                    ctx.V = (int)(((_t_62 ^ _t_63) & (_t_62 ^ _t_result))) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2008008;
                                }
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                                ctx.R0 = Memory.Read8(ctx.R1 + 19, 788541184);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2007FFA;
                            cc1_2007FA0:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    // This is the x-1 side. x ≤ 0 fails. Otherwise link byte +21
                                    // is read.
                                    uint _t_65 = ctx.R7;
                                    uint _t_66 = 0;
                                    uint _t_result = (_t_65) - (_t_66);
                                    ctx.N = (int)(_t_result) < 0;
                                    ctx.Z = _t_result == 0;
                                    ctx.V = (int)(((_t_65 ^ _t_66) & (_t_65 ^ _t_result))) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2008008;
                                }
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                                ctx.R0 = Memory.Read8(ctx.R1 + 21, 2550306818);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2007FFA;
                            cc1_2007FBA:
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                                // This is the y+1 side. y ≥ (sp+8) - 1 fails. Otherwise link byte
                                // +20 is read.
                                ctx.R0 = Loads.Word(ctx.R13 + 8, 1116095110);
                                {
                                    uint _t_value = ctx.R0;

                                    _t_value = unchecked((_t_value) - (1));
                                    ctx.R0 = _t_value;
                                }

                                {
                                    uint _t_70 = ctx.R6;
                                    uint _t_71 = ctx.R0;
                                    uint _t_result = (_t_70) - (_t_71);
                                    ctx.N = (int)(_t_result) < 0;
                                    ctx.V = (int)(((_t_70 ^ _t_71) & (_t_70 ^ _t_result))) < 0;
                                }
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2008008;
                                }
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1));
                                ctx.R0 = Memory.Read8(ctx.R1 + 20, 3490172935);
                            cc1_2007FFA:
                                ;
                                // A zero link byte means this side is free, so the chosen
                                // direction stays in R5 and control goes to the link step.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    var _t_value = (ctx.R0);

                                    ctx.Z = _t_value == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_200801A;
                                }
                            cc1_2008008:
                                ;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // The side was out of bounds or already linked, so the next
                                // direction in turn is tried.
                                ctx.R5 = ctx.R5 + (1);
                            cc1_2007FDC:
                                ;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R10;
                                {
                                    var _t_value = (ctx.R0);

                                    ctx.Z = _t_value == 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_200801A;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The attempt counter is compared as a signed number. It leaves
                                // when R2 - 7 is nonzero with N == V, which means R2 > 7.
                                ctx.R2 = ctx.R2 + (1);
                                {
                                    uint _t_75 = ctx.R2;
                                    uint _t_76 = 7;
                                    uint _t_result = (_t_75) - (_t_76);
                                    ctx.N = (int)(_t_result) < 0;
                                    ctx.Z = _t_result == 0;
                                    ctx.V = (int)(((_t_75 ^ _t_76) & (_t_75 ^ _t_result))) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // After eight failed attempts the cell is left unchanged, R9 keeps its
                            // value, and the scan moves to the next y.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2008130;
                        cc1_200801A:
                            ;
                            // The link is dispatched on R5 & 3. Each case tests byte +8 at R1 +
                            // 480 and writes nothing if it is nonzero.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R2 = 3;
                            ctx.R2 = ctx.R2 & (ctx.R5);
                            {
                                uint _t_value = unchecked((ctx.R2) - (1));
                                ctx.Z = _t_value == 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _t_79 = ctx.R2;
                                    uint _t_80 = 1;
                                    uint _t_result = (_t_79) - (_t_80);
                                    ctx.N = (int)(_t_result) < 0;
                                    ctx.Z = _t_result == 0;
                                    ctx.V = (int)(((_t_79 ^ _t_80) & (_t_79 ^ _t_result))) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        ctx.Z = ctx.R2 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto cc1_2008076;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto cc1_2008130;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _t_82 = ctx.R2;
                                    uint _t_83 = 2;
                                    uint _t_result = (_t_82) - (_t_83);
                                    ctx.Z = _t_result == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_20080E6;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _t_85 = ctx.R2;
                                    uint _t_86 = 3;
                                    uint _t_result = (_t_85) - (_t_86);
                                    ctx.Z = _t_result == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_20080F0;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            cc1_2008076:
                                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                                // This is case 0. R4 is free to overwrite with 480, because the
                                // next y is taken from sp+24. R2 = cell + 480, and when its byte
                                // +8 is zero, R8 (1) goes to cell +22 and R2 +21.
                                ctx.R1 = ctx.R4 + (ctx.R3);
                                ctx.R4 = 240;
                                ctx.R4 = ctx.R4 << 1;
                                ctx.R2 = ctx.R1 + (ctx.R4);
                                ctx.R0 = Memory.Read8(ctx.R2 + 8, 3509702961);
                                {
                                    uint _t_value = ctx.R0;
                                    ctx.Z = _t_value == 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto cc1_2008130;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                                ctx.R0 = ctx.R8;
                                Memory.Write8(ctx.R1 + 22, (byte)ctx.R0);
                                Memory.Write8(ctx.R2 + 21, (byte)ctx.R0);
                                ctx.R1 = 1;
                                // R9 = 1 records that this pass added a link, which forces another
                                // full pass.
                                ctx.R9 = ctx.R1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                            // This is case 1. It applies the same byte +8 test at R1 + 480, then
                            // writes R2, which equals 1 on this path, to cell +19 and to cell - 32
                            // at +20.
                            ctx.R1 = ctx.R4 + (ctx.R3);
                            ctx.R4 = 240;
                            ctx.R4 = ctx.R4 << 1;
                            ctx.R0 = ctx.R1 + (ctx.R4);
                            ctx.R0 = Memory.Read8(ctx.R0 + 8, 3508850980);
                            {
                                uint _t_value = ctx.R0;
                                ctx.Z = _t_value == 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                            Memory.Write8(ctx.R1 + 19, (byte)ctx.R2);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 - (32);
                            Memory.Write8(ctx.R0 + 20, (byte)ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_200812A;
                        cc1_20080E6:
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                            ctx.R1 = ctx.R4 + (ctx.R3);
                            ctx.R2 = 240;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R0 = ctx.R1 + (ctx.R2);
                            ctx.R0 = Memory.Read8(ctx.R0 + 8, 3508064536);
                            {
                                uint _t_value = ctx.R0;
                                ctx.Z = _t_value == 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 3, 2, 1, 0));
                            ctx.R4 = ctx.R8;
                            Memory.Write8(ctx.R1 + 21, (byte)ctx.R4);
                            ctx.R2 = 4294966816;
                            ctx.R0 = ctx.R1 + (ctx.R2);
                            Memory.Write8(ctx.R0 + 22, (byte)ctx.R4);
                            ctx.R4 = 1;
                            ctx.R9 = ctx.R4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto cc1_2008130;
                        cc1_20080F0:
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1));
                            ctx.R1 = ctx.R4 + (ctx.R3);
                            ctx.R2 = 240;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R0 = ctx.R1 + (ctx.R2);
                            ctx.R0 = Memory.Read8(ctx.R0 + 8, 3506884870);
                            {
                                uint _t_value = ctx.R0;
                                ctx.Z = _t_value == 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto cc1_2008130;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                            ctx.R4 = ctx.R8;
                            Memory.Write8(ctx.R1 + 20, (byte)ctx.R4);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + (32);
                            Memory.Write8(ctx.R0 + 19, (byte)ctx.R4);
                        cc1_200812A:
                            ;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Reaching this point means a link was written, so the pass is marked
                            // as having changed the grid.
                            ctx.R0 = 1;
                            ctx.R9 = ctx.R0;
                        cc1_2008130:
                            ;
                            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                            // The next y comes from sp+24 and is checked against the y bound. N ==
                            // V means next y ≥ bound as signed numbers, which ends this column.
                            ctx.R6 = Loads.Word(ctx.R13 + 24, 1116619406);
                            ctx.R1 = Loads.Word(ctx.R13 + 8, 3657488896);
                            {
                                uint _t_88 = ctx.R6;
                                uint _t_89 = ctx.R1;
                                uint _t_result = (_t_88) - (_t_89);
                                ctx.N = (int)(_t_result) < 0;
                                ctx.V = (int)(((_t_88 ^ _t_89) & (_t_88 ^ _t_result))) < 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    cc1_2008054:
                        ;
                        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                        // The next x comes from sp+20 and is checked against the x bound in the
                        // same signed way to end the pass.
                        ctx.R7 = Loads.Word(ctx.R13 + 20, 1117209239);
                        ctx.R2 = Loads.Word(ctx.R13 + 4, 3657488896);
                        {
                            uint _t_92 = ctx.R7;
                            uint _t_93 = ctx.R2;
                            uint _t_result = (_t_92) - (_t_93);
                            ctx.N = (int)(_t_result) < 0;
                            ctx.V = (int)(((_t_92 ^ _t_93) & (_t_92 ^ _t_result))) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                cc1_2008066:
                    ;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // If R9 is 0 the pass added nothing, and the phase stops. Otherwise the grid
                    // is scanned again, because the links written in this pass change the counts
                    // of the cells they touched.
                    ctx.R4 = ctx.R9;
                    {
                        uint _t_96 = ctx.R4;
                        uint _t_97 = (0);
                        uint _t_result = (_t_96) - (_t_97);
                        ctx.N = (int)(_t_result) < 0;
                        ctx.Z = _t_result == 0;
                        ctx.C = _t_96 >= _t_97;
                        ctx.V = (int)(((_t_96 ^ _t_97) & (_t_96 ^ _t_result))) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            cc1_200806C:
                ;
                // This is the epilogue. It frees the 32 bytes of locals, then pops in the reverse
                // of the push order: three words into R3–R5 that are moved back to R8–R10, then
                // R4–R7, then the return target into R0.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2));
                ctx.R13 = ctx.R13 + (32);
                {
                    uint sp = ctx.R13;
                    ctx.R3 = Memory.Read32(sp + 0, 1184974497);
                    ctx.R4 = Memory.Read32(sp + 4, 1184974497);
                    ctx.R5 = Memory.Read32(sp + 8, 1184974497);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                    sp += 12;
                    ctx.R13 = sp;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp + 0, 1191200512);
                    ctx.R5 = Memory.Read32(sp + 4, 1191200512);
                    ctx.R6 = Memory.Read32(sp + 8, 1191200512);
                    ctx.R7 = Memory.Read32(sp + 12, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                    sp += 16;
                    ctx.R13 = sp;
                }
                {
                    uint sp = ctx.R13;
                    
                    ctx.R0 = Memory.Read32(sp + 0, 3052451312);
                    sp += 4;
                    ctx.R13 = sp;
                }
                {
                    // JumpCycles is charged using the target's Thumb bit. A target equal to the
                    // saved return address ends the method.
                    var _t_val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_t_val, (_t_val & 1) != 0);
                    if ((_t_val & ~1u) == lr) return;
                    // The unsigned subtraction checks both ends of the 726-byte span from
                    // 134534642 with one compare, because a target below the start wraps to a huge
                    // value. A target inside that span raises JumpError. Any other target goes to
                    // IndirectJump, and the method then returns.
                    if ((_t_val & ~1u) - 134534642u < 726u)
                        throw Recomp.JumpError("AssignGridCellConnections", 134535366, _t_val);
                    Recomp.IndirectJump(ctx, _t_val);
                    return;
                }
                
            }
        }
    }
}
