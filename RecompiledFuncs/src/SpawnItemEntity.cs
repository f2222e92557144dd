/*
 * Looks for a free entity slot and, if it finds one, sets it up as an item at the tile coordinates
 * that R0 points to. It returns the slot's entity pointer in R0, or zero. A byte reached through
 * the word at 0x203B418 first decides whether the tile is checked: when that byte is 1, GetTileMut
 * fetches the tile, and a low-two-bit value of 2 skips the search. The slot scan calls
 * EntityIsValid on up to 64 pointers, and SetEntityPixelPos then places the claimed entity. R4–R9
 * and R14 are saved on entry and restored on exit, and work is charged to Scheduler.Cycles, with
 * events handled once the count reaches Scheduler.NextEvent.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void SpawnItemEntity(RecompContext ctx)
            {
                // The caller's return address with the low bit cleared; the epilogue compares the
                // popped target against it to choose between a plain return and an indirect jump.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 5, 5, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // Pushes R4–R7 and R14 as five words below the stack top, lowest register at the
                // lowest address; the epilogue pops them in the same layout.
                uint stackTop = ctx.R13;
                uint frame = stackTop - 0x14u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4u, ctx.R5);
                Memory.Write32(frame + 0x8u, ctx.R6);
                Memory.Write32(frame + 0xCu, ctx.R7);
                Memory.Write32(frame + 0x10u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = stackTop - 0x14u;
                // R8 and R9 are moved into R6 and R7 and pushed as a second two-word frame, so
                // both can be used here and restored at the end.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                stackTop = ctx.R13;
                frame = stackTop - 0x8u;
                Memory.Write32(frame, ctx.R6);
                Memory.Write32(frame + 0x4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stackTop - 0x8u;
                // R8 keeps the incoming R0, a pointer whose signed halfwords at +0 and +2 are read
                // later as the two tile coordinates.
                ctx.R8 = ctx.R0;
                ctx.R1 = 0x810ACC0u;
                // Three chained loads: the word at 0x203B418 plus 0x3A0E addresses a signed
                // halfword, which is added to 0x810ACC0 to pick the byte tested below.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 0x3A0Eu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 2013296640u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3510227257u);
                uint mode = ctx.R0;
                uint modeDiff = mode - 1u;
                // Flags are set as by a compare with 1, but only Z is used: a byte of exactly 1
                // takes the tile check, and any other value goes straight to the slot search.
                ctx.Z = modeDiff == 0u; ctx.C = mode >= 1u; ctx.V = (int)((mode ^ 1u) & (mode ^ modeDiff)) < 0;

                bool searchSlots;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    searchSlots = true;
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                    // GetTileMut receives the two signed coordinates in R0 and R1 and returns an
                    // address in R0, whose halfword is read next.
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305u);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R3 = 2u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4281204525u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8045737u;
                    GetTileMut(ctx);
                    // If the callee left the runtime unwinding and it cannot resume at this return
                    // point, the method returns at once, skipping everything after it, including
                    // the register restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045736u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = 3u;
                    // Only the low two bits of the tile halfword are kept. A value of 2 means no
                    // item is spawned and R0 ends as zero; 0, 1 or 3 fall through to the search.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint terrain = ctx.R0;
                    uint terrainDiff = terrain - 2u;
                    ctx.Z = terrainDiff == 0u; ctx.C = terrain >= 2u; ctx.V = (int)((terrain ^ 2u) & (terrain ^ terrainDiff)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        searchSlots = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        searchSlots = false;
                    }
                }

                bool spawn = false;
                if (searchSlots)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // R5 is the slot index and R9 holds 0x203B418 through the loop, which is why
                    // R9 was saved on entry.
                    ctx.R5 = 0u;
                    ctx.R3 = 0x203B418u;
                    ctx.R9 = ctx.R3;
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Loads.Word(ctx.R1, 1242253835u);
                        // Each slot is a 4-byte pointer at word[0x203B418] + 0x1361C + index*4.
                        // For index 5, R6 is 20, and R6 keeps that byte offset for use after the
                        // loop.
                        ctx.R6 = ctx.R5 << 2;
                        ctx.R2 = 0x1361Cu;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                        uint entity = ctx.R4;
                        uint sum = entity + 0u;
                        // Flags are set as from adding zero to the slot pointer, which
                        // EntityIsValid receives in R0.
                        ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < entity; ctx.V = (int)((entity ^ sum) & (0u ^ sum)) < 0;
                        ctx.R0 = sum;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80457B7u;
                        EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80457B6u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left then right by 24 keeps only the low byte of the result.
                        // Zero marks the slot as free; R7 is then 0 and is reused below to clear
                        // fields.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R7 = ctx.R0 >> 24;
                        ctx.Z = ctx.R7 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            spawn = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 0x1u;
                        uint index = ctx.R5;
                        uint diff = index - 0x3Fu;
                        // Signed compare with 63 after the increment: the loop exits only once R5
                        // exceeds 63. Indices 0 through 63 are tried, 64 slots in all, and a full
                        // table leaves spawn false.
                        ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = index >= 0x3Fu; ctx.V = (int)((index ^ 0x3Fu) & (index ^ diff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                if (spawn)
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(15, 3, 6, 2, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 3u;
                    // Claims the slot by storing 3 in the entity's first word.
                    Memory.Write32(ctx.R4, ctx.R0);
                    ctx.R0 = 0x3804u;
                    // The word at +0x70 is set to word[0x203B418] + 0x3804 + index*4; for index 5
                    // that is the base plus 0x3818.
                    ctx.R1 = ctx.R6 + ctx.R0;
                    ctx.R2 = ctx.R9;
                    ctx.R0 = Loads.Word(ctx.R2, 1730176800u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R4 + 0x70u, ctx.R0);
                    ctx.R3 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R3, 553656576u);
                    // The word at the coordinate pointer is copied whole into the entity at +4.
                    Memory.Write32(ctx.R4 + 0x4u, ctx.R0);
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 403249161u);
                    // Each coordinate becomes (c*24 + 4) << 8, built as c*2 + c, then times 8,
                    // plus 4, shifted by 8. For c = 2 the steps give 6, 48, 52, then 13312. R1 and
                    // R2 carry the two results into SetEntityPixelPos.
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + 0x4u;
                    ctx.R1 = ctx.R1 << 8;
                    ctx.R2 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 403838994u);
                    ctx.R2 = ctx.R0 << 1;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R2 = ctx.R2 + 0x4u;
                    ctx.R2 = ctx.R2 << 8;
                    uint item = ctx.R4;
                    uint itemSum = item + 0u;
                    ctx.N = (int)itemSum < 0; ctx.Z = itemSum == 0u; ctx.C = itemSum < item; ctx.V = (int)((item ^ itemSum) & (0u ^ itemSum)) < 0;
                    ctx.R0 = itemSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8045789u;
                    SetEntityPixelPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8045788u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
                    ctx.R0 = 0u;
                    // R7 is zero here, so these stores clear the halfword at +0x26, the byte at
                    // +0x22 and the word at +0x1C after the position is set.
                    Memory.Write16(ctx.R4 + 0x26u, (ushort)ctx.R7);
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0x22u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    Memory.Write32(ctx.R4 + 0x1Cu, ctx.R7);
                    uint spawned = ctx.R4;
                    uint result = spawned + 0u;
                    ctx.N = (int)result < 0; ctx.Z = result == 0u; ctx.C = result < spawned; ctx.V = (int)((spawned ^ result) & (0u ^ result)) < 0;
                    // The entity pointer is returned in R0, with flags set as from adding zero.
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // No slot was claimed: R0 is zero and the flags read as a zero result.
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                stackTop = ctx.R13;
                // Pops the saved R8/R9 through R3/R4 first, then R4–R7, reversing the two pushes;
                // the last word popped is the return address.
                ctx.R3 = Memory.Read32(stackTop, 1184974497u);
                ctx.R4 = Memory.Read32(stackTop + 0x4u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 2);
                ctx.R13 = stackTop + 0x8u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 1191724808u);
                ctx.R5 = Memory.Read32(stackTop + 0x4u, 1191724808u);
                ctx.R6 = Memory.Read32(stackTop + 0x8u, 1191724808u);
                ctx.R7 = Memory.Read32(stackTop + 0xCu, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
                ctx.R13 = stackTop + 0x10u;
                stackTop = ctx.R13;
                ctx.R1 = Memory.Read32(stackTop, 0u);
                ctx.R13 = stackTop + 0x4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped target equal to the entry return address ends the method normally. A
                // target inside this routine's own address range throws a jump error, and any
                // other target is passed to Recomp.IndirectJump.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x804570Au < 0xD2u)
                        throw Recomp.JumpError("SpawnItemEntity", 0x80457D0u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
