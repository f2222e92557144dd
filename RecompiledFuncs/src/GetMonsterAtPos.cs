/*
 * Each method models a routine on the emulated CPU. It runs on the registers and condition flags
 * in ctx, charges fetch and access costs to Scheduler.Cycles, and lets Recomp.HandleEvents run
 * when the cycle count reaches Scheduler.NextEvent. Every routine pushes R14 on the emulated stack
 * at R13, and calls helpers such as GetTile after loading R14 with a return address. It leaves
 * early when the runtime is unwinding. On return it pops the saved address and either returns to
 * the C# caller or hands the address to Recomp.IndirectJump. GetMonsterAtPos and PosHasItem look
 * up the tile at a position and test one of its fields. DiscoverMinimap marks a rectangle of tiles
 * and redraws each one.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the word stored at offset 16 of the tile, but only when the first word it
        /// points to equals 1. In every other case R0 is 0.
        /// </summary>
        public static void GetMonsterAtPos(RecompContext ctx)
        {
            // Keeps the caller's return address with the Thumb bit cleared, so the exit code can
            // tell a plain return from a jump elsewhere.
            var curFunc = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            // Runs pending scheduler events before the routine does its work, so long call chains
            // still let timed events fire.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var addr = ctx.R13;
            // Pushes the return address one word below the current stack pointer. The pop at the
            // end reads it back from the same slot.
            Memory.Write32(addr - 4, ctx.R14);
            ctx.R13 = addr - 4;
            ctx.R1 = 0;
            // The signed halfwords at offsets 0 and 2 of the structure in R0 become the R0 and R1
            // arguments of GetTile.
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1589731009u);
            ctx.R3 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4160681982u);
            var src = ctx.R2;
            // Adding zero models a flag-setting register move. Only R0 and the flags change.
            var res32 = src + 0u;
            ctx.N = (int)res32 < 0;
            ctx.Z = res32 == 0;
            ctx.C = res32 < src;
            ctx.V = (int)((src ^ res32) & res32) < 0;
            ctx.R0 = res32;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has its low bit set. TryResumeAt below is given the same value
            // with that bit cleared, 134524188.
            ctx.R14 = 134524189u;
            Funcs.GetTile(ctx);
            // If GetTile left the runtime unwinding and this return point is not accepted, the
            // method returns at once so the unwinding reaches its own caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524188u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 is the word at offset 16 of the returned tile. The code treats it as a pointer,
            // and zero means there is nothing to check.
            ctx.R1 = Loads.Word(ctx.R0 + 16, 3489976324u);
            var alu32 = ctx.R1 - 0u;
            ctx.Z = alu32 == 0;
            ctx.C = true;
            ctx.V = false;
            var found = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Dereferences the pointer and compares its first word with 1. Only an exact match
                // counts as found.
                ctx.R0 = Loads.Word(ctx.R1, 3506557185u);
                var value = ctx.R0;
                var alu32_2 = value - 1u;
                ctx.Z = alu32_2 == 0;
                ctx.C = value >= 1u;
                ctx.V = (int)((value ^ 1u) & (value ^ alu32_2)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The pointer itself is the result, so a caller gets the object and not the
                    // tile.
                    var monster = ctx.R1;
                    var res32_2 = monster + 0u;
                    ctx.N = (int)res32_2 < 0;
                    ctx.Z = res32_2 == 0;
                    ctx.C = res32_2 < monster;
                    ctx.V = (int)((monster ^ res32_2) & res32_2) < 0;
                    ctx.R0 = res32_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                }
            }
            // The shared failure path for a null pointer and for a first word other than 1. It
            // returns 0 with Z set.
            if (!found)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            addr = sp;
            // The return address is popped into R1, so the result in R0 stays intact.
            ctx.R1 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address means a normal return, which is the C#
            // return.
            if ((target & 0xFFFFFFFE) != curFunc)
            {
                // The unsigned subtraction tests whether the target lies in [134524174,
                // 134524210). For example, a target of 134524180 gives 6, which is below 36 and
                // throws. Any target below the start wraps to a huge value and passes through to
                // IndirectJump.
                if ((target & 0xFFFFFFFE) - 134524174u < 36u) throw Recomp.JumpError("GetMonsterAtPos", 134524208u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns 1 in R0 when the tile at the position holds a nonzero word at offset 16+4 whose
        /// entity type is 3, and 0 otherwise.
        /// </summary>
        public static void PosHasItem(RecompContext ctx)
        {
            var curFunc = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
            ctx.R13 = addr - 4;
            ctx.R1 = 0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1589731009u);
            ctx.R3 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4160681982u);
            var src = ctx.R2;
            var res32 = src + 0u;
            ctx.N = (int)res32 < 0;
            ctx.Z = res32 == 0;
            ctx.C = res32 < src;
            ctx.V = (int)((src ^ res32) & res32) < 0;
            ctx.R0 = res32;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134524149u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524148u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The word at offset 20 of the tile becomes both the null test and the argument that
            // GetEntityType receives in R0.
            ctx.R0 = Loads.Word(ctx.R0 + 20, 3490041861u);
            var alu32 = ctx.R0 - 0u;
            ctx.N = (int)alu32 < 0;
            ctx.Z = alu32 == 0;
            ctx.C = true;
            ctx.V = false;
            var hasItem = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134524159u;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524158u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var entityType = ctx.R0;
                var alu32_2 = entityType - 3u;
                ctx.Z = alu32_2 == 0;
                ctx.C = entityType >= 3u;
                ctx.V = (int)((entityType ^ 3u) & (entityType ^ alu32_2)) < 0;
                // Only type 3 yields 1. Any other type returns 0 with Z set.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    hasItem = true;
                }
            }
            if (!hasItem)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            addr = sp;
            ctx.R1 = Memory.Read32(addr, 3036722432u);
            ctx.R13 = sp + 4;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != curFunc)
            {
                // Same range guard as above, covering [134524134, 134524172).
                if ((target & 0xFFFFFFFE) - 134524134u < 38u) throw Recomp.JumpError("PosHasItem", 134524170u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Takes a position structure in R0. Unless the flag byte at base+0x1820A is set, it picks
        /// a rectangle of tile coordinates and walks it row by row. On each tile it sets the low
        /// two bits of the halfword at offset 4 and calls DrawMinimapTile.
        /// </summary>
        public static void DiscoverMinimap(RecompContext ctx)
        {
            var curFunc = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 5, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            var addr = sp - 20;
            // Pushes R4–R7 and R14 as five consecutive words (20 bytes). SequentialSaving then
            // credits the cheaper cost of the later consecutive accesses.
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20;
            // R8 and R9 can't be pushed directly here, so they pass through R6 and R7 into two
            // more stack words. They are restored in reverse at the end, because the loops use R8
            // and R9 as bounds.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            sp = ctx.R13;
            addr = sp - 8;
            Memory.Write32(addr, ctx.R6);
            Memory.Write32(addr + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = sp - 8;
            var src = ctx.R0;
            var res32 = src + 0u;
            ctx.C = res32 < src;
            ctx.V = (int)((src ^ res32) & res32) < 0;
            // R4 keeps the position pointer across GetTile, which may change R0–R3.
            ctx.R4 = res32;
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4237032587u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134523959u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134523958u)) return;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 2, 3, 3, 3);
            // R1 is the byte at offset 9 of the tile. The value 255 selects the square around the
            // position, and any other value indexes a table entry.
            ctx.R1 = Memory.Read8(ctx.R0 + 9, 1745053699u);
            ctx.R0 = 0x0203B418u;
            // R3 is the base pointer read from the fixed address. R2 and R0 are the bytes at
            // base+0x18209 and base+0x1820A.
            ctx.R3 = Loads.Word(ctx.R0, 425204056u);
            ctx.R5 = 0x18209u;
            ctx.R0 = ctx.R3 + ctx.R5;
            ctx.R2 = Memory.Read8(ctx.R0, 425204056u);
            ctx.R5 = ctx.R5 + 1;
            ctx.R0 = ctx.R3 + ctx.R5;
            ctx.R0 = Memory.Read8(ctx.R0, 3510882627u);
            var alu32 = ctx.R0 - 0u;
            ctx.N = (int)alu32 < 0;
            ctx.Z = alu32 == 0;
            ctx.C = true;
            ctx.V = false;
            // A nonzero byte at base+0x1820A skips all discovery and goes straight to the exit.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R2 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // A zero radius byte defaults to 2.
                    ctx.R2 = 2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var alu32_2 = ctx.R1 - 255u;
                ctx.Z = alu32_2 == 0;
                var discover = true;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                    ctx.R0 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1184450201u);
                    // The square spans x−R2..x+R2 in R9..R6 and y−R2..y+R2 in R3..R8. For example,
                    // x=10, y=5, R2=2 gives columns 8..12 and rows 3..7.
                    ctx.R3 = ctx.R1 - ctx.R2;
                    ctx.R9 = ctx.R3;
                    ctx.R5 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 411965582u);
                    ctx.R3 = ctx.R0 - ctx.R2;
                    ctx.R6 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R8 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    // Computes R1*28 through ((R1<<3)−R1)<<2. For example, R1=2 gives 56, so the
                    // entry sits at base+0x104C4+56.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x104C4u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // The entry address uses R3 while it still holds the base pointer. The code
                    // then overwrites R3 with a row bound.
                    ctx.R2 = ctx.R3 + ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R2 + 1, 3508982054u);
                    var alu32_3 = ctx.R0 - 0u;
                    ctx.N = (int)alu32_3 < 0;
                    ctx.Z = alu32_3 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    // A nonzero byte at entry+1 means the entry was already handled, so nothing is
                    // drawn.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        discover = false;
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 5, 0, 4);
                        ctx.R0 = 1;
                        // Sets the byte to 1 before reading the bounds, so a later call with the
                        // same entry takes the skip path.
                        Memory.Write8(ctx.R2 + 1, (byte)ctx.R0);
                        ctx.R3 = 2;
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1182877313u);
                        // The lower bounds are the entry's halfwords at +2 and +4 minus one. The
                        // upper bounds at +6 and +8 are used as they are.
                        ctx.R0 = ctx.R0 - 1;
                        ctx.R9 = ctx.R0;
                        ctx.R5 = 4;
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 537272326u);
                        ctx.R3 = ctx.R0 - 1;
                        ctx.R0 = 6;
                        ctx.R6 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1599168337u);
                        ctx.R5 = 8;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 471669789u);
                        ctx.R8 = ctx.R1;
                    }
                }
                if (discover)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R3;
                    var rowY = ctx.R5;
                    var endY = ctx.R8;
                    var alu32_4 = rowY - endY;
                    ctx.N = (int)alu32_4 < 0;
                    ctx.Z = alu32_4 == 0;
                    ctx.C = rowY >= endY;
                    ctx.V = (int)((rowY ^ endY) & (rowY ^ alu32_4)) < 0;
                    // N equal to V with Z clear is a signed greater-than. A start row above the
                    // end row skips the loops entirely.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R4 = ctx.R9;
                            // R7 holds the next row because R4–R7 survive the calls, while R0–R3
                            // do not.
                            ctx.R7 = ctx.R5 + 1;
                            var startX = ctx.R4;
                            var endX = ctx.R6;
                            var alu32_5 = startX - endX;
                            ctx.N = (int)alu32_5 < 0;
                            ctx.Z = alu32_5 == 0;
                            ctx.V = (int)((startX ^ endX) & (startX ^ alu32_5)) < 0;
                            // A start column greater than the end column skips this row's inner
                            // loop.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                while (true)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Checks for events on every tile, so scheduled events still
                                    // run during a large rectangle.
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    ctx.R0 = ctx.R4;
                                    var alu32_13 = ctx.R5;
                                    var res32_7 = alu32_13 + 0u;
                                    ctx.N = (int)res32_7 < 0;
                                    ctx.Z = res32_7 == 0;
                                    ctx.C = res32_7 < alu32_13;
                                    ctx.V = (int)((alu32_13 ^ res32_7) & res32_7) < 0;
                                    ctx.R1 = res32_7;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134524089u;
                                    // GetTileMut returns the tile for (R4, R5) in R0, and the
                                    // halfword at offset 4 gets its bits 0 and 1 set.
                                    Funcs.GetTileMut(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524088u)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                                    ctx.R2 = Loads.Halfword(ctx.R0 + 4, 1125204753u);
                                    ctx.R1 = 3;
                                    ctx.R1 = ctx.R1 | ctx.R2;
                                    Memory.Write16((ctx.R0 + 4), (ushort)ctx.R1);
                                    ctx.R0 = ctx.R4;
                                    var alu32_14 = ctx.R5;
                                    var res32_8 = alu32_14 + 0u;
                                    ctx.N = (int)res32_8 < 0;
                                    ctx.Z = res32_8 == 0;
                                    ctx.C = res32_8 < alu32_14;
                                    ctx.V = (int)((alu32_14 ^ res32_8) & res32_8) < 0;
                                    ctx.R1 = res32_8;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134524105u;
                                    // The same coordinates are passed again because GetTileMut's
                                    // result has replaced R0 and R1.
                                    Funcs.DrawMinimapTile(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524104u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R4 + 1;
                                    var tileX = ctx.R4;
                                    var lastX = ctx.R6;
                                    var alu32_15 = tileX - lastX;
                                    ctx.N = (int)alu32_15 < 0;
                                    ctx.Z = alu32_15 == 0;
                                    ctx.V = (int)((tileX ^ lastX) & (tileX ^ alu32_15)) < 0;
                                    // Stops once the column exceeds R6, so both ends are included.
                                    // For example, columns 8..12 give five calls.
                                    if (!ctx.Z && ctx.N == ctx.V)
                                    {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = ctx.R7;
                            var tileY = ctx.R5;
                            var lastY = ctx.R8;
                            var alu32_16 = tileY - lastY;
                            ctx.N = (int)alu32_16 < 0;
                            ctx.Z = alu32_16 == 0;
                            ctx.C = tileY >= lastY;
                            ctx.V = (int)((tileY ^ lastY) & (tileY ^ alu32_16)) < 0;
                            // Rows are also inclusive. The loop exits after the row that equals
                            // R8.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            sp = ctx.R13;
            addr = sp;
            // Pops the two words pushed from R8 and R9 into R3 and R4, then moves them back.
            ctx.R3 = Memory.Read32(addr, 1184974497u);
            ctx.R4 = Memory.Read32(addr + 4, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = sp + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            sp = ctx.R13;
            addr = sp;
            // Restores R4–R7 from the first push. Together with the 8-byte pop this brings R13
            // back to 4 bytes below its entry value.
            ctx.R4 = Memory.Read32(addr, 1191200512u);
            ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
            ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
            ctx.R7 = Memory.Read32(addr + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            addr = sp;
            // The saved return address is popped into R0, so R0 on exit holds that address.
            ctx.R0 = Memory.Read32(addr, 79955140u);
            ctx.R13 = sp + 4;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != curFunc)
            {
                // Same range guard as above, covering [134523938, 134524132).
                if ((target & 0xFFFFFFFE) - 134523938u < 194u) throw Recomp.JumpError("DiscoverMinimap", 134524126u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
