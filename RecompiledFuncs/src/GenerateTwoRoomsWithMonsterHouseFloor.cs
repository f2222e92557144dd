/*
 * Generates a floor with two rooms side by side, using ARM Thumb register and stack conventions
 * emulated through a RecompContext, and adds a monster house. A stack frame holds a grid of
 * 32-byte cells at sp+8 plus a few locals near sp+0x1C28. The grid is set up by InitDungeonGrid. A
 * nested loop then picks a random size and offset for each room inside fixed boundary lists and
 * marks every tile of the room through GetTileMut. Finally it calls CreateGridCellConnections and
 * GenerateMonsterHouse on the same grid before restoring registers and returning through the saved
 * link address. Cycle counts go to Scheduler throughout, and each loop head and the entry call
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent.
 */
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Recomp = LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes no meaningful input in R0-R3, since they are overwritten before first use;
        /// everything it builds lives in its own stack frame or is reached through the callees.
        /// </summary>
        public static void GenerateTwoRoomsWithMonsterHouseFloor(LibRecomp.RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared, compared against the popped
            // target at the end so a normal return exits with a plain C# return.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xE, 0xB, 0x8, 0x3, 0x0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4-R7 and LR as five consecutive words (0x14 bytes) below the current stack
            // pointer.
            uint addr12 = r13 - 0x14u;
            Memory.Write32(addr12, ctx.R4);
            Memory.Write32(addr12 + 4, ctx.R5);
            Memory.Write32(addr12 + 8, ctx.R6);
            Memory.Write32(addr12 + 12, ctx.R7);
            Memory.Write32(addr12 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr12, 5);
            ctx.R13 = r13 - 0x14u;
            // Thumb PUSH only takes low registers, so R8-R10 are copied into R5-R7 first and
            // pushed as a second block of three words.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r132 = ctx.R13;
            uint addr11 = r132 - 0xCu;
            Memory.Write32(addr11, ctx.R5);
            Memory.Write32(addr11 + 4, ctx.R6);
            Memory.Write32(addr11 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr11, 3);
            ctx.R13 = r132 - 0xCu;
            // Adding 0xFFFFE33C wraps around to subtracting 0x1CC4 (7364) bytes, reserving the
            // frame for the grid and the locals; the epilogue adds 0x1CC4 back.
            ctx.R4 = 0xFFFFE33Cu;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R0 = 0;
            // 0xE5 << 5 is 0x1CA0, the slot for a room counter that starts at 0 and becomes each
            // room's index byte.
            ctx.R1 = 0xE5u;
            {
                uint shifted = ctx.R1 << 5;
                ctx.C = (ctx.R1 & 0x08000000u) != 0;
                ctx.R1 = shifted;
            }
            ctx.R1 = ctx.R1 + ctx.R13;
            Memory.Write32(ctx.R1, ctx.R0);
            // Boundary list at sp+0x1C28 holds {2, 28, 54}: three entries bounding two cells along
            // the coordinate passed first to GetTileMut.
            ctx.R1 = 0x1C28u;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R2 = 0x2u;
            Memory.Write32(ctx.R1, ctx.R2);
            ctx.R0 = 0x1Cu;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            ctx.R0 = 0x36u;
            Memory.Write32(ctx.R1 + 8, ctx.R0);
            // Boundary list at sp+0x1C64 holds {2, 30}: two entries bounding one cell along the
            // second coordinate.
            ctx.R1 = 0x1C64u;
            ctx.R1 = ctx.R1 + ctx.R13;
            Memory.Write32(ctx.R1, ctx.R2);
            ctx.R0 = 0x1Eu;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            // Calls InitDungeonGrid with the grid base sp+8 and the counts 2 and 1, which match
            // the sizes of the two boundary lists.
            ctx.R0 = ctx.R13 + 0x8u;
            ctx.R1 = 0x2u;
            {
                uint value = 1u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x0804CA0Du;
            Funcs.InitDungeonGrid(ctx);
            // If the callee left the recompiler unwinding, execution continues here only when
            // TryResumeAt accepts this return address; otherwise the function returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CA0Cu)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x5, 0x6, 0x4, 0x1, 0x3);
            // R0 is the outer index j, starting at 0. Pointers to both boundary lists are kept at
            // sp+0x1CA4 and sp+0x1CAC because every register is reused inside the loops.
            ctx.R0 = 0;
            ctx.R2 = 0x1C28u;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R3 = 0x1CA4u;
            ctx.R3 = ctx.R3 + ctx.R13;
            Memory.Write32(ctx.R3, ctx.R2);
            ctx.R4 = 0x1C64u;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R1 = 0x1CACu;
            ctx.R1 = ctx.R1 + ctx.R13;
            Memory.Write32(ctx.R1, ctx.R4);
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x5, 0x6, 0x5, 0x0, 0x3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R7 is the inner index i. Per j, the loop saves j*4 (list offset), j+1 (next
                // index) and j*32 (cell offset along the second axis) at sp+0x1CB0, 0x1CBC and
                // 0x1CB4.
                ctx.R7 = 0;
                ctx.R2 = ctx.R0 << 2;
                ctx.R3 = 0x1CB0u;
                ctx.R3 = ctx.R3 + ctx.R13;
                Memory.Write32(ctx.R3, ctx.R2);
                ctx.R4 = ctx.R0 + 0x1u;
                ctx.R1 = 0x1CBCu;
                ctx.R1 = ctx.R1 + ctx.R13;
                Memory.Write32(ctx.R1, ctx.R4);
                ctx.R0 = ctx.R0 << 5;
                ctx.R2 = 0x1CB4u;
                ctx.R2 = ctx.R2 + ctx.R13;
                Memory.Write32(ctx.R2, ctx.R0);
                while (true)
                {
                    Scheduler.Cycles += 17 + CPUTiming.ROMFetch(0x11, 0x8, 0x11, 0x1, 0x10);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Reads the first list at i; the room's lowest first coordinate is that
                    // boundary plus 1, kept in R10.
                    ctx.R0 = ctx.R7 << 2;
                    ctx.R3 = 0x1CA4u;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    ctx.R3 = Loads.Word(ctx.R3, 0x68016801u);
                    ctx.R0 = ctx.R3 + ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R0, 0x46A246A2u);
                    ctx.R4 = ctx.R1 + 0x1u;
                    ctx.R10 = ctx.R4;
                    ctx.R2 = 0x1CACu;
                    ctx.R2 = ctx.R2 + ctx.R13;
                    // Same for the second list at j; boundary plus 1 is stored at sp+0x1CA8
                    // because no free register remains for it.
                    ctx.R2 = Loads.Word(ctx.R2, 0x446B446Bu);
                    ctx.R3 = 0x1CB0u;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    ctx.R3 = Loads.Word(ctx.R3, 0x68026802u);
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R2 = Loads.Word(ctx.R0, 0x485D485Du);
                    ctx.R4 = ctx.R2 + 0x1u;
                    ctx.R0 = 0x1CA8u;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    Memory.Write32(ctx.R0, ctx.R4);
                    // Space along the first axis is next boundary minus this one minus 3. For i=0
                    // that is 28-2-3=23, and for i=1 it is 54-28-3=23.
                    ctx.R3 = ctx.R7 + 0x1u;
                    ctx.R9 = ctx.R3;
                    ctx.R0 = ctx.R3 << 2;
                    ctx.R4 = 0x1CA4u;
                    ctx.R4 = ctx.R4 + ctx.R13;
                    ctx.R4 = Loads.Word(ctx.R4, 0x68046804u);
                    ctx.R0 = ctx.R4 + ctx.R0;
                    ctx.R4 = Loads.Word(ctx.R0, 0x3C033C03u);
                    ctx.R4 = ctx.R4 - ctx.R1;
                    ctx.R4 = ctx.R4 - 0x3u;
                    // Space along the second axis for j=0 is 30-2-3=25.
                    ctx.R1 = 0x1CBCu;
                    ctx.R1 = ctx.R1 + ctx.R13;
                    ctx.R1 = Loads.Word(ctx.R1, 0x4B504B50u);
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R3 = 0x1CACu;
                    ctx.R3 = ctx.R3 + ctx.R13;
                    ctx.R3 = Loads.Word(ctx.R3, 0x68056805u);
                    ctx.R0 = ctx.R3 + ctx.R0;
                    ctx.R5 = Loads.Word(ctx.R0, 0x3D033D03u);
                    ctx.R5 = ctx.R5 - ctx.R2;
                    ctx.R5 = ctx.R5 - 0x3u;
                    // DungeonRandRange(10, 23) gives the room's size along the first axis, kept in
                    // R8.
                    ctx.R0 = 0xAu;
                    {
                        uint left = ctx.R4;
                        uint right = 0u;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x0804CA97u;
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CA96u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x5, 0x0, 0x0, 0x0, 0x0);
                    ctx.R8 = ctx.R0;
                    // DungeonRandRange(16, 25) gives the size along the second axis, kept in R6.
                    ctx.R0 = 0x10u;
                    {
                        uint left = ctx.R5;
                        uint right = 0u;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x0804CAA1u;
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CAA0u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x0, 0x0, 0x0, 0x0);
                    ctx.R6 = ctx.R0;
                    ctx.R0 = ctx.R8;
                    // The leftover space (span minus size) goes to DungeonRandInt for an offset;
                    // adding R10 gives the start, so the room begins after the boundary plus 1.
                    ctx.R4 = ctx.R4 - ctx.R0;
                    {
                        uint left = ctx.R4;
                        uint right = 0u;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x0804CAADu;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CAACu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x0, 0x0, 0x0, 0x0);
                    ctx.R4 = ctx.R0;
                    ctx.R4 = ctx.R4 + ctx.R10;
                    // Same leftover-and-offset step along the second axis; its start becomes the
                    // saved base at sp+0x1CA8 plus the random result.
                    ctx.R5 = ctx.R5 - ctx.R6;
                    {
                        uint left = ctx.R5;
                        uint right = 0u;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x0804CAB9u;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CAB8u)) return;
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(0x12, 0x6, 0x9, 0x3, 0x6);
                    ctx.R2 = 0x1CA8u;
                    ctx.R2 = ctx.R2 + ctx.R13;
                    // The end coordinates are start plus size: R3 on the first axis, R6 on the
                    // second. The starts are R4 and R10.
                    ctx.R1 = Loads.Word(ctx.R2, 0x468A468Au);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R10 = ctx.R1;
                    ctx.R0 = ctx.R8;
                    ctx.R3 = ctx.R4 + ctx.R0;
                    ctx.R6 = ctx.R6 + ctx.R10;
                    // Cell address is i*480 + j*32 + sp+8, computed as ((i<<4)-i)<<5, so i steps
                    // by 15 cells of 32 bytes. For i=1, j=0 it is sp+0x1E8.
                    ctx.R0 = ctx.R7 << 4;
                    ctx.R0 = ctx.R0 - ctx.R7;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = 0x1CB4u;
                    ctx.R1 = ctx.R1 + ctx.R13;
                    ctx.R1 = Loads.Word(ctx.R1, 0x44684468u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = ctx.R0 + 0x8u;
                    // Sets the cell's byte at +10 to 1 and stores start and end of both axes as
                    // halfwords at +0, +4, +2 and +6.
                    ctx.R1 = 0x1u;
                    Memory.Write8(ctx.R0 + 10, (byte)ctx.R1);
                    Memory.Write16(ctx.R0, (ushort)ctx.R4);
                    Memory.Write16(ctx.R0 + 4, (ushort)ctx.R3);
                    ctx.R2 = ctx.R10;
                    Memory.Write16(ctx.R0 + 2, (ushort)ctx.R2);
                    Memory.Write16(ctx.R0 + 6, (ushort)ctx.R6);
                    // Saves i+1 at sp+0x1CB8, since R7 and R9 are reused by the tile loops and the
                    // inner loop test reloads it from there.
                    ctx.R0 = ctx.R9;
                    ctx.R1 = 0x1CB8u;
                    ctx.R1 = ctx.R1 + ctx.R13;
                    Memory.Write32(ctx.R1, ctx.R0);
                    // R9 holds the room counter plus 1, written back only after this room's tiles
                    // are marked, so those tiles get the old counter value.
                    ctx.R0 = 0xE5u;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R2 = Loads.Word(ctx.R0, 0x46914691u);
                    ctx.R2 = ctx.R2 + 0x1u;
                    ctx.R9 = ctx.R2;
                    {
                        // Signed compare: when the start on the first axis is not below its end,
                        // the room has no columns and the tile marking is skipped.
                        uint left = ctx.R4;
                        uint right = ctx.R3;
                        uint result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    }
                    else
                    {
                        // Runs along the first axis from R4 up to R3-1. R7 holds the next value
                        // because R4 must stay the current one for GetTileMut.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R5 = ctx.R10;
                            ctx.R7 = ctx.R4 + 0x1u;
                            {
                                uint left = ctx.R5;
                                uint right = ctx.R6;
                                uint result = left - right;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            // Skips the inner pass when the second-axis start R10 is not below its
                            // end R6.
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x1, 0x1, 0x1, 0x0, 0x1);
                                // Mask 0xFFFC kept in R8 clears the two low bits of a tile's
                                // halfword before setting them to 1.
                                ctx.R1 = 0xFFFCu;
                                ctx.R8 = ctx.R1;
                                while (true)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0x5, 0x1, 0x2, 0x0, 0x0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R0 = ctx.R4;
                                    {
                                        uint left = ctx.R5;
                                        uint right = 0u;
                                        uint result = left + right;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R1 = result;
                                    }
                                    // 0xE6 << 5 is 0x1CC0. R3, the first-axis end, is spilled
                                    // there around the GetTileMut calls and reloaded after each
                                    // tile.
                                    ctx.R2 = 0xE6u;
                                    {
                                        uint shifted = ctx.R2 << 5;
                                        ctx.N = (int)shifted < 0;
                                        ctx.Z = shifted == 0;
                                        ctx.C = (ctx.R2 & 0x08000000u) != 0;
                                        ctx.R2 = shifted;
                                    }
                                    ctx.R2 = ctx.R2 + ctx.R13;
                                    Memory.Write32(ctx.R2, ctx.R3);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                                    ctx.R14 = 0x0804CB1Du;
                                    // GetTileMut is called with the first coordinate in R0 and the
                                    // second in R1; the result in R0 is used as the tile's
                                    // address.
                                    Funcs.GetTileMut(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CB1Cu)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x6, 0x1, 0x2, 0x0, 0x1);
                                    // Replaces the low two bits of the tile's first halfword with
                                    // 01 and keeps the other 14 bits.
                                    ctx.R1 = Loads.Halfword(ctx.R0, 0x40114011u);
                                    ctx.R2 = ctx.R8;
                                    ctx.R1 = ctx.R1 & ctx.R2;
                                    ctx.R2 = 0x1u;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                                    ctx.R0 = ctx.R4;
                                    {
                                        uint left = ctx.R5;
                                        uint right = 0u;
                                        uint result = left + right;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.C = result < left;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R1 = result;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                                    ctx.R14 = 0x0804CB31u;
                                    // Looks the same tile up again, because R0 and R1 were
                                    // overwritten by the first call and the halfword edit.
                                    Funcs.GetTileMut(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CB30u)) return;
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x7, 0x0, 0x2, 0x1, 0x2);
                                    ctx.R1 = 0xE5u;
                                    ctx.R1 = ctx.R1 << 5;
                                    ctx.R1 = ctx.R1 + ctx.R13;
                                    // Copies the low byte of the room counter at sp+0x1CA0 into
                                    // the tile's byte at +9, giving 0 for the first room and 1 for
                                    // the second.
                                    ctx.R1 = Memory.Read8(ctx.R1, 0x35013501u);
                                    Memory.Write8(ctx.R0 + 9, (byte)ctx.R1);
                                    ctx.R5 = ctx.R5 + 0x1u;
                                    ctx.R2 = 0xE6u;
                                    ctx.R2 = ctx.R2 << 5;
                                    ctx.R2 = ctx.R2 + ctx.R13;
                                    ctx.R3 = Loads.Word(ctx.R2, 0xDBE1DBE1u);
                                    {
                                        uint left = ctx.R5;
                                        uint right = ctx.R6;
                                        uint result = left - right;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    }
                                    // Signed test: leaves the inner pass once the second
                                    // coordinate R5 reaches R6.
                                    if (ctx.N == ctx.V) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                            ctx.R4 = ctx.R7;
                            {
                                uint left = ctx.R4;
                                uint right = ctx.R3;
                                uint result = left - right;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            // Leaves the column loop once the next first coordinate reaches the
                            // spilled end in R3.
                            if (ctx.N == ctx.V) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x6, 0x2, 0x2, 0x1, 0x1);
                    ctx.R3 = ctx.R9;
                    ctx.R4 = 0xE5u;
                    ctx.R4 = ctx.R4 << 5;
                    ctx.R4 = ctx.R4 + ctx.R13;
                    // Commits the incremented room counter after the room's tiles are done.
                    Memory.Write32(ctx.R4, ctx.R3);
                    ctx.R0 = 0x1CB8u;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R7 = Loads.Word(ctx.R0, 0xDC00DC00u);
                    {
                        uint left = ctx.R7;
                        uint right = 0x1u;
                        uint result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // Exits when i+1 > 1 as a signed compare, so the inner loop runs for i = 0 and
                    // i = 1 only, one room per entry pair of the first list.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
                ctx.R1 = 0x1CBCu;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R0 = Loads.Word(ctx.R1, 0xDC00DC00u);
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // Exits when j+1 > 0, so the outer loop runs once, for j = 0.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0xA, 0x6, 0x4, 0x3, 0x1);
            ctx.R0 = ctx.R13 + 0x8u;
            ctx.R2 = 0x0u;
            ctx.R1 = 0x1u;
            // Sets the byte at offset 0x16 of cell (0,0) at sp+8, and the byte at sp+0x1FD, which
            // is offset 0x15 of cell (1,0) at sp+0x1E8.
            Memory.Write8(ctx.R0 + 0x16, (byte)ctx.R1);
            ctx.R0 = 0x1FDu;
            ctx.R0 = ctx.R0 + ctx.R13;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = 0x1C28u;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R0 = 0x1C64u;
            ctx.R0 = ctx.R0 + ctx.R13;
            // CreateGridCellConnections gets the grid, counts 2 and 1, and the first boundary list
            // in R3. The second list's pointer and 0 go on the stack at sp and sp+4, the only
            // stack-passed arguments here.
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 0x4, ctx.R2);
            ctx.R0 = ctx.R13 + 0x8u;
            ctx.R1 = 0x2u;
            {
                uint value = 1u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x0804CB95u;
            Funcs.CreateGridCellConnections(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CB94u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x5, 0x1, 0x1, 0x0, 0x1);
            // GenerateMonsterHouse gets the grid, counts 2 and 1, and 0x3E7 (999) in R3.
            ctx.R3 = 0x3E7u;
            ctx.R0 = ctx.R13 + 0x8u;
            ctx.R1 = 0x2u;
            {
                uint value = 1u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x0804CBA1u;
            Funcs.GenerateMonsterHouse(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804CBA0u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0x3, 0x1, 0x3, 0x1, 0x3);
            ctx.R3 = 0x1CC4u;
            // Releases the 0x1CC4-byte frame, so sp points at the three saved high-register words.
            ctx.R13 = ctx.R13 + ctx.R3;
            uint r134 = ctx.R13;
            uint addr13 = r134;
            // Pops three words into R3-R5 and moves them to R8-R10, undoing the low-register
            // staging of the prologue.
            ctx.R3 = Memory.Read32(addr13, 0x46A146A1u);
            ctx.R4 = Memory.Read32(addr13 + 0x4, 0x46A146A1u);
            ctx.R5 = Memory.Read32(addr13 + 0x8, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr13, 3);
            ctx.R13 = r134 + 0xCu;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r133 = ctx.R13;
            uint addr14 = r133;
            // Pops the original R4-R7, then the saved LR into R0 as the return target.
            ctx.R4 = Memory.Read32(addr14, 0x47004700u);
            ctx.R5 = Memory.Read32(addr14 + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(addr14 + 0x8, 0x47004700u);
            ctx.R7 = Memory.Read32(addr14 + 0xC, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr14, 4);
            ctx.R13 = r133 + 0x10u;
            uint r135 = ctx.R13;
            uint addr15 = r135;
            ctx.R0 = Memory.Read32(addr15, 0u);
            ctx.R13 = r135 + 0x4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address is an ordinary return. One inside this
            // function's own 538-byte address range raises a JumpError. Any other target goes
            // through Recomp.IndirectJump.
            if ((target & ~1u) == lr) return;
            if (((target & ~1u) - 0x0804C9D2u) < 538u) throw Recomp.JumpError("GenerateTwoRoomsWithMonsterHouseFloor", 0x0804CBB0u, target);
            Recomp.IndirectJump(ctx, target);
        }
    }
}
