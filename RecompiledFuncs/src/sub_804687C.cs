/*
 * Places up to a caller-given count of entities on tiles near a base position, moves them by a
 * fixed per-frame step for 24 frames, then spawns an item on each tile that was found. The count
 * is the first stack argument, read from sp+1384 at every loop bound. R0, R1 and R3 are spilled to
 * sp+1316, sp+1320 and sp+1324, and R2 stays in R8 during the search. Four phases share one
 * 1352-byte frame: a tile search filling 4-byte slots at sp+1164 guarded by 30 used-flags at
 * sp+1284, setup of 116-byte records at sp+4 with step pairs at sp+1204, a frame loop that moves
 * and redraws them, and the item spawns. If nothing can be placed, a message is logged and the
 * animation and spawns are skipped.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
namespace RecompiledFuncs;
public static partial class Funcs 
{
public static partial class Original
{
/* sub_804687C @ 0x804687C */
public static void sub_804687C(RecompContext ctx)
{
// R14 with the Thumb bit cleared. At the end it is compared with the popped return target to
// decide whether a plain return is enough or an indirect jump is needed.
uint returnAddress = ctx.R14 & ~1u;
uint lhs, rhs, diff, shifted;

// The entry cost is charged before the prologue. Pending scheduler events are handled as soon as
// the running total reaches NextEvent, and every loop head below repeats this check.
Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 9, 8, 1, 3);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
// push {r4-r7,lr}
uint stackTop = ctx.R13;
// Pushes r4-r7 and lr as five words at sp-20 upward, lowest register at the lowest address. The
// cost is then adjusted by SequentialSaving for the five sequential stores.
uint pushBase = stackTop - 20u;
AGBModern.Memory.Write32(pushBase, ctx.R4);
AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
ctx.R13 = stackTop - 20u;
// r8-r10 are copied into r5-r7 so a second low-register push can save them. The epilogue pops them
// back through r3-r5.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
// push {r5-r7} (saved r8-r10)
stackTop = ctx.R13;
pushBase = stackTop - 12u;
AGBModern.Memory.Write32(pushBase, ctx.R5);
AGBModern.Memory.Write32(pushBase + 4u, ctx.R6);
AGBModern.Memory.Write32(pushBase + 8u, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
ctx.R13 = stackTop - 12u;
// 4294965944 is -1352 in two's complement, so the add reserves a 1352-byte frame that the epilogue
// releases with 169<<3. Above it sit 12 bytes of saved r8-r10 and 20 bytes of r4-r7/lr, which puts
// the caller's first stack argument at sp+1384 (173<<3).
ctx.R4 = 4294965944u;
ctx.R13 = ctx.R13 + ctx.R4;
// Argument spills: R0 goes to sp+1316 and is reused as R0 for every message call. R1 (165<<3 =
// sp+1320) is a pointer to two signed halfwords that give the starting coordinates. R2 moves to
// R8, and R3 goes to sp+1324.
ctx.R5 = 1316u;
ctx.R5 = ctx.R5 + ctx.R13;
AGBModern.Memory.Write32(ctx.R5, ctx.R0);
ctx.R0 = 165u;
ctx.R0 = ctx.R0 << 3;
ctx.R0 = ctx.R0 + ctx.R13;
AGBModern.Memory.Write32(ctx.R0, ctx.R1);
ctx.R8 = ctx.R2;
ctx.R1 = 1324u;
ctx.R1 = ctx.R1 + ctx.R13;
AGBModern.Memory.Write32(ctx.R1, ctx.R3);
ctx.R1 = 0u;
// Worked trace: R7 counts down from 29 and the loop exits once the decrement makes it negative.
// That writes 30 zero bytes, from sp+1313 down to sp+1284, one flag per offset-table entry.
ctx.R7 = 29u;
ctx.R0 = 1313u;
ctx.R0 = ctx.R0 + ctx.R13;
// clear the 30 "tile used" flags
while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = ctx.R0 - 1u;
    ctx.R7 = ctx.R7 - 1u;
    lhs = ctx.R7;
    rhs = 0u;
    diff = lhs - rhs;
    // N differs from V after subtracting zero exactly when R7 is negative as a signed value.
    ctx.N = (int)diff < 0;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    if (ctx.N != ctx.V) {
        break;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
// Signed test 0 < count. A count of zero or less skips the search, and the setup loop is skipped
// too, so R1 stays 0 and the "nothing placed" message path runs.
ctx.R7 = 0u;
ctx.R2 = 173u;
ctx.R2 = ctx.R2 << 3;
ctx.R2 = ctx.R2 + ctx.R13;
ctx.R2 = Loads.Word(ctx.R2, 3674266368u);
lhs = ctx.R7;
rhs = ctx.R2;
diff = lhs - rhs;
ctx.N = (int)diff < 0;
ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
if (ctx.N != ctx.V) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 4, 3, 1, 3);
    // R9 holds the mask 0xFFFF throughout the search. It keeps the low half when merging y, and it
    // fills a slot when no tile is found.
    ctx.R3 = 65535u;
    ctx.R9 = ctx.R3;
    // 135218280 is the base of a table of 4-byte entries: an x offset halfword, then a y offset
    // halfword. An x of 99 ends the table. The first entry's x is cached at sp+1332 so each
    // entity's emptiness check reads the stack instead of the table.
    ctx.R5 = 135218280u;
    ctx.R0 = 0u;
    ctx.R5 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1147683944u);
    ctx.R0 = 1332u;
    ctx.R0 = ctx.R0 + ctx.R13;
    AGBModern.Memory.Write32(ctx.R0, ctx.R5);
    // find a free tile for each entity
    while (true) {
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(13, 3, 4, 2, 4);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R1 = ctx.R8;
        ctx.R0 = Loads.Halfword(ctx.R1, 1074544652u);
        ctx.R1 = 4294901760u;
        ctx.R4 = ctx.R4 & ctx.R1;
        ctx.R4 = ctx.R4 | ctx.R0;
        ctx.R2 = ctx.R8;
        ctx.R0 = Loads.Halfword(ctx.R2 + 2u, 1179338315u);
        ctx.R0 = ctx.R0 << 16;
        ctx.R3 = ctx.R9;
        ctx.R4 = ctx.R4 & ctx.R3;
        ctx.R4 = ctx.R4 | ctx.R0;
        ctx.R5 = 0u;
        // The next entity index is kept in R10 because R7 is still needed to address this entity's
        // slot. R7 is reloaded from R10 when the iteration ends.
        ctx.R0 = ctx.R7 + 1u;
        ctx.R10 = ctx.R0;
        ctx.R1 = 135218280u;
        ctx.R2 = 1332u;
        ctx.R2 = ctx.R2 + ctx.R13;
        // If the table's first x is 99, no candidate is tried and the entity goes straight to the
        // failure marking below.
        ctx.R2 = Loads.Word(ctx.R2, 3495612506u);
        diff = ctx.R2 - 99u;
        ctx.Z = diff == 0u;
        bool placed = false;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 0, 2);
            // Stores the slot array base, sp+1164, at sp+1348. The accept path reloads it there
            // and indexes it by entity index times 4.
            ctx.R3 = 1164u;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R0 = 1348u;
            ctx.R0 = ctx.R0 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R0, ctx.R3);
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 1284u;
                ctx.R0 = ctx.R0 + ctx.R13;
                // R6 points at candidate R5's used flag. A nonzero flag means an earlier entity
                // already took that offset, so the candidate is skipped.
                ctx.R6 = ctx.R0 + ctx.R5;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6, 3511013701u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(15, 1, 5, 0, 5);
                    // The candidate position is table[R5] plus the base at R8, each half truncated
                    // to 16 bits. Example: x offset -1 loads as 0xFFFF; with base x 10 the sum is
                    // 0x10009, which is masked to 9. With y offset 2 and base y 7, R4 becomes
                    // 0x00090009.
                    ctx.R2 = ctx.R5 << 2;
                    ctx.R2 = ctx.R2 + ctx.R1;
                    ctx.R0 = Loads.Halfword(ctx.R2, 2282326025u);
                    ctx.R1 = ctx.R8;
                    ctx.R1 = Loads.Halfword(ctx.R1, 67109888u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    ctx.R1 = 4294901760u;
                    ctx.R4 = ctx.R4 & ctx.R1;
                    ctx.R4 = ctx.R4 | ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R2 + 2u, 2287110226u);
                    ctx.R2 = ctx.R8;
                    ctx.R2 = Loads.Halfword(ctx.R2 + 2u, 67109888u);
                    lhs = ctx.R0;
                    rhs = ctx.R2;
                    diff = lhs + rhs;
                    ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
                    ctx.R0 = diff;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R3 = ctx.R9;
                    ctx.R4 = ctx.R4 & ctx.R3;
                    ctx.R4 = ctx.R4 | ctx.R0;
                    // GetTile receives the position as signed values: R0 is the sign-extended low
                    // half and R1 the arithmetic-shifted high half, so 0xFFFF arrives as -1.
                    ctx.R0 = ctx.R4 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    shifted = (uint)((int)ctx.R4 >> 16);
                    ctx.N = (int)shifted < 0;
                    ctx.Z = shifted == 0u;
                    ctx.C = (ctx.R4 & 32768u) != 0u;
                    ctx.R1 = shifted;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Call pattern used at every call: R14 gets the return address with the Thumb
                    // bit set. If an unwind is in progress and cannot resume at the even address,
                    // this routine returns at once without running its epilogue.
                    ctx.R14 = 134506817u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134506816u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // A tile is accepted only if the halfword at the returned pointer has bit 0 or
                    // bit 1 set, has bit 9 clear (128<<2 = 512), and the word at offset 20 is
                    // zero. Any other result falls through to the next candidate.
                    ctx.R2 = ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                    ctx.R0 = 3u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R3 = 128u;
                        ctx.R3 = ctx.R3 << 2;
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R2 + 20u, 3508457758u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 4, 0, 2);
                                // On acceptance, the packed position is stored in slot
                                // sp+1164+index*4, the candidate's flag is set to 1 so no later
                                // entity can reuse it, and the search ends with placed set.
                                ctx.R0 = ctx.R7 << 2;
                                ctx.R5 = 1348u;
                                ctx.R5 = ctx.R5 + ctx.R13;
                                ctx.R5 = Loads.Word(ctx.R5, 1610899460u);
                                ctx.R0 = ctx.R5 + ctx.R0;
                                AGBModern.Memory.Write32(ctx.R0, ctx.R4);
                                ctx.R0 = 1u;
                                AGBModern.Memory.Write8(ctx.R6, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                placed = true;
                                break;
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances to the next candidate. The search stops after index 29, giving 30
                // candidates to match the 30 flags, or at an entry whose x is 99. Entry 0 was
                // checked through the cached copy instead.
                ctx.R5 = ctx.R5 + 1u;
                lhs = ctx.R5;
                rhs = 29u;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                ctx.R0 = ctx.R5 << 2;
                ctx.R1 = 135218280u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3517567401u);
                diff = ctx.R0 - 99u;
                ctx.Z = diff == 0u;
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        if (!placed) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 0u;
            ctx.Z = ctx.R3 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Failure marking: ORing 0xFFFF into both halves makes the slot read back as (-1,
                // -1) as signed halfwords. Later phases skip a slot whose x is negative.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 1, 2);
                ctx.R1 = 1164u;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R0 = ctx.R7 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = Loads.Halfword(ctx.R1, 1125139216u);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 | ctx.R2;
                AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R2 = Loads.Halfword(ctx.R1 + 2u, 1125139216u);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 | ctx.R2;
                AGBModern.Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
            }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
        // Continues with the next index while it is below the count re-read from sp+1384 (signed
        // comparison).
        ctx.R7 = ctx.R10;
        ctx.R5 = 173u;
        ctx.R5 = ctx.R5 << 3;
        ctx.R5 = ctx.R5 + ctx.R13;
        ctx.R5 = Loads.Word(ctx.R5, 3657488896u);
        lhs = ctx.R7;
        rhs = ctx.R5;
        diff = lhs - rhs;
        ctx.N = (int)diff < 0;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
} else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}

// set up the entities on their tiles
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
// R9 becomes 1 if any entity lacks a tile, and R1 becomes 1 if any got one. Iterations for failed
// slots leave R1 untouched, so after the loop R1 is nonzero exactly when at least one entity was
// placed. R8 supplies the zeros stored into records.
ctx.R1 = 0u;
ctx.R9 = ctx.R1;
ctx.R7 = 0u;
ctx.R0 = 173u;
ctx.R0 = ctx.R0 << 3;
ctx.R0 = ctx.R0 + ctx.R13;
ctx.R0 = Loads.Word(ctx.R0, 3674266368u);
lhs = ctx.R7;
rhs = ctx.R0;
diff = lhs - rhs;
ctx.N = (int)diff < 0;
ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
if (ctx.N != ctx.V) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R2 = 0u;
    ctx.R8 = ctx.R2;
    while (true) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R0 = 1164u;
        ctx.R0 = ctx.R0 + ctx.R13;
        ctx.R2 = ctx.R7 << 2;
        ctx.R3 = ctx.R0 + ctx.R2;
        ctx.R4 = 0u;
        // A non-negative slot x means a tile was found for this entity.
        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 3658275340u);
        lhs = ctx.R0;
        rhs = 0u;
        diff = lhs - rhs;
        ctx.N = (int)diff < 0;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(29, 7, 14, 1, 7);
            // The record base is sp+4+index*116; for example, index 2 gives sp+236. This block
            // writes the word 3 at +0, 0 at bytes +34 and +36, and 1 at byte +32.
            ctx.R0 = 116u;
            ctx.R6 = ctx.R7;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R6);
            ctx.R6 = ctx.R0 * ctx.R6;
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + ctx.R6;
            ctx.R4 = ctx.R4 + 4u;
            ctx.R0 = 3u;
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 36u;
            ctx.R1 = ctx.R8;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 32u;
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 34u;
            ctx.R5 = ctx.R8;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
            // Record offset 112 (sp+116+index*116) receives arg3 plus index*4. Record offset 4
            // receives the packed tile position copied from the slot.
            ctx.R0 = ctx.R13 + 116u;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R1 = 1324u;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R1, 1610768386u);
            ctx.R2 = ctx.R1 + ctx.R2;
            AGBModern.Memory.Write32(ctx.R0, ctx.R2);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R1 = Loads.Word(ctx.R3, 581247653u);
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            // Converts each signed halfword v from the arg1 pointer to (v*24+4)*256 using shifts:
            // 3v, then 24v. Example: v=5 gives 124*256 = 31744. These become the x and y passed to
            // SetEntityPixelPos with the record in R0.
            ctx.R2 = 165u;
            ctx.R2 = ctx.R2 << 3;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = Loads.Word(ctx.R2, 1599102800u);
            ctx.R5 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 403249161u);
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 4u;
            ctx.R1 = ctx.R1 << 8;
            ctx.R5 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 403838994u);
            ctx.R2 = ctx.R0 << 1;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 3;
            ctx.R2 = ctx.R2 + 4u;
            ctx.R2 = ctx.R2 << 8;
            lhs = ctx.R4;
            rhs = 0u;
            diff = lhs + rhs;
            ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
            ctx.R0 = diff;
            // The slot pointer is saved at sp+1344 (168<<3) and reloaded after each call. The adds
            // and shifts here only set R0 and R5 and the flags; they do not alter values.
            ctx.R5 = 168u;
            shifted = ctx.R5 << 3;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.C = (ctx.R5 & 536870912u) != 0u;
            ctx.R5 = shifted;
            ctx.R5 = ctx.R5 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R5, ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134507153u;
            Funcs.SetEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507152u)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(17, 3, 6, 1, 3);
            ctx.R0 = ctx.R8;
            // After positioning, halfword +38 of the record is cleared.
            AGBModern.Memory.Write16(ctx.R4 + 38u, (ushort)ctx.R0);
            ctx.R4 = 1204u;
            ctx.R4 = ctx.R4 + ctx.R13;
            // Step x = (slot pixel x minus the word at record+12) / 24, computed with signed
            // __divsi3 so any remainder is dropped, and stored at sp+1204+index*8. Example: slot x
            // 6 gives 37888; with 31744 at +12, the step is 6144/24 = 256.
            ctx.R5 = ctx.R7 << 3;
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R1 = 168u;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R3 = Loads.Word(ctx.R1, 1587109529u);
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 406853696u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4u;
            ctx.R0 = ctx.R0 << 8;
            ctx.R1 = ctx.R13 + 16u;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = Loads.Word(ctx.R1, 555229464u);
            lhs = ctx.R0;
            rhs = ctx.R1;
            diff = lhs - rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            ctx.R0 = diff;
            ctx.R1 = 24u;
            ctx.R2 = 168u;
            shifted = ctx.R2 << 3;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.C = (ctx.R2 & 536870912u) != 0u;
            ctx.R2 = shifted;
            ctx.R2 = ctx.R2 + ctx.R13;
            AGBModern.Memory.Write32(ctx.R2, ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134507209u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507208u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 1, 4, 0, 3);
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            // Step y uses the slot's y halfword and the word at record+16, and is stored at
            // sp+1208+index*8 (151<<3 = 1208) next to the x step.
            ctx.R4 = 151u;
            ctx.R4 = ctx.R4 << 3;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R5 = 168u;
            ctx.R5 = ctx.R5 << 3;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R3 = Loads.Word(ctx.R5, 1578720793u);
            ctx.R0 = 2u;
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 406853696u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4u;
            ctx.R0 = ctx.R0 << 8;
            ctx.R1 = ctx.R13 + 20u;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = Loads.Word(ctx.R1, 555229464u);
            lhs = ctx.R0;
            rhs = ctx.R1;
            diff = lhs - rhs;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            ctx.R0 = diff;
            shifted = 24u;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0u;
            ctx.R1 = shifted;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134507255u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507254u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            // Marks that at least one entity was placed; this value decides the branch after the
            // loop.
            ctx.R1 = 1u;
        } else {
            // An unplaced entity gets 0 in record word 0, and R9 is set to record that some entity
            // had no tile.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            ctx.R0 = 116u;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R7 * ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = ctx.R0 + 4u;
            ctx.R5 = ctx.R8;
            AGBModern.Memory.Write32(ctx.R0, ctx.R5);
            ctx.R0 = 1u;
            ctx.R9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
        ctx.R7 = ctx.R7 + 1u;
        ctx.R2 = 173u;
        ctx.R2 = ctx.R2 << 3;
        ctx.R2 = ctx.R2 + ctx.R13;
        ctx.R2 = Loads.Word(ctx.R2, 3657488896u);
        lhs = ctx.R7;
        rhs = ctx.R2;
        diff = lhs - rhs;
        ctx.N = (int)diff < 0;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
} else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}

// R1 zero means no entity was placed, including when the count is zero or less. If the count is 1
// or less (signed), the message id comes from the word at 135238716; otherwise it comes from the
// word at 135238748. Either way arg0 is R0, and control then goes to the epilogue.
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
ctx.Z = ctx.R1 == 0u;
if (ctx.Z) {
    // nothing was placed: show a message and finish
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    ctx.R3 = 173u;
    ctx.R3 = ctx.R3 << 3;
    ctx.R3 = ctx.R3 + ctx.R13;
    ctx.R3 = Loads.Word(ctx.R3, 3708869904u);
    lhs = ctx.R3;
    rhs = 1u;
    diff = lhs - rhs;
    ctx.N = (int)diff < 0;
    ctx.Z = diff == 0u;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
        ctx.R0 = 135238716u;
        ctx.R1 = Loads.Word(ctx.R0, 1148011629u);
        ctx.R5 = 1316u;
        ctx.R5 = ctx.R5 + ctx.R13;
        ctx.R0 = Loads.Word(ctx.R5, 4222614447u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134507339u;
        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507338u)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
        ctx.R0 = 135238748u;
        ctx.R1 = Loads.Word(ctx.R0, 1147946092u);
        ctx.R4 = 1316u;
        ctx.R4 = ctx.R4 + ctx.R13;
        ctx.R0 = Loads.Word(ctx.R4, 4223728576u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134507305u;
        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507304u)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
} else {
    // At least one entity was placed. If any entity failed (R9 nonzero), a third message, whose id
    // is from the word at 135238780, is logged before the animation starts.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R9;
    lhs = ctx.R0;
    rhs = 0u;
    diff = lhs - rhs;
    ctx.N = (int)diff < 0;
    ctx.Z = diff == 0u;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
        ctx.R0 = 135238780u;
        ctx.R1 = Loads.Word(ctx.R0, 1147815018u);
        ctx.R2 = 1316u;
        ctx.R2 = ctx.R2 + ctx.R13;
        ctx.R0 = Loads.Word(ctx.R2, 4221631392u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134507369u;
        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507368u)) { return; }
    }
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 3, 2, 2);
    ctx.R3 = 0u;
    ctx.R9 = ctx.R3;
    // Loads a byte found 98832 bytes past the pointer stored at 33797144 and keeps it at sp+1328
    // (166<<3). It is passed as R1 to sub_80462AC for every entity on every frame.
    ctx.R0 = 33797144u;
    ctx.R0 = Loads.Word(ctx.R0, 419436800u);
    ctx.R4 = 98832u;
    ctx.R0 = ctx.R0 + ctx.R4;
    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 15532269u);
    ctx.R5 = 166u;
    ctx.R5 = ctx.R5 << 3;
    ctx.R5 = ctx.R5 + ctx.R13;
    AGBModern.Memory.Write32(ctx.R5, ctx.R0);
    // Frame loop state: R10 is the value given to sin_4096, starting at 0 and rising by 85 each
    // frame. R6 is the frame counter, starting at 0. R9, reset to 0, supplies the low byte passed
    // in R3.
    ctx.R10 = ctx.R3;
    ctx.R6 = 0u;
    // animate the entities frame by frame
    while (true) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 4, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R7 = 0u;
        ctx.R0 = ctx.R10;
        // The next R10 (current + 85) and the next R6 (current + 1) are staged at sp+1336 and
        // sp+1340, then read back once the frame's calls are done.
        ctx.R0 = ctx.R0 + 85u;
        ctx.R1 = 167u;
        ctx.R1 = ctx.R1 << 3;
        ctx.R1 = ctx.R1 + ctx.R13;
        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
        ctx.R2 = ctx.R6 + 1u;
        ctx.R3 = 1340u;
        ctx.R3 = ctx.R3 + ctx.R13;
        AGBModern.Memory.Write32(ctx.R3, ctx.R2);
        ctx.R4 = 173u;
        ctx.R4 = ctx.R4 << 3;
        ctx.R4 = ctx.R4 + ctx.R13;
        ctx.R4 = Loads.Word(ctx.R4, 3661093431u);
        lhs = ctx.R7;
        rhs = ctx.R4;
        diff = lhs - rhs;
        ctx.N = (int)diff < 0;
        ctx.C = lhs >= rhs;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R8 holds R9 shifted into the top byte, and R8>>24 recovers it as R3 for each entity.
            // Because R9 is masked to 0..7, the byte is that value unchanged.
            ctx.R5 = ctx.R9;
            ctx.R5 = ctx.R5 << 24;
            ctx.R8 = ctx.R5;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 116u;
                ctx.R5 = ctx.R7;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                ctx.R5 = ctx.R0 * ctx.R5;
                ctx.R4 = ctx.R13;
                ctx.R4 = ctx.R4 + ctx.R5;
                ctx.R4 = ctx.R4 + 4u;
                lhs = ctx.R4;
                rhs = 0u;
                diff = lhs + rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = diff < lhs;
                ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
                ctx.R0 = diff;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134507453u;
                // EntityIsValid is called on the record, and only the low byte of its result is
                // tested (via <<24). A zero skips moving and drawing this entity for the frame.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507452u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 0, 3);
                    // IncreaseEntityPixelPos gets the record and this entity's step pair, read
                    // from sp+1204+index*8 and the word after it.
                    ctx.R0 = 1204u;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R2 = ctx.R7 << 3;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R0, 12583104u);
                    ctx.R0 = 151u;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R2 = Loads.Word(ctx.R0, 4160681982u);
                    lhs = ctx.R4;
                    rhs = 0u;
                    diff = lhs + rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = diff < lhs;
                    ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
                    ctx.R0 = diff;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134507485u;
                    Funcs.IncreaseEntityPixelPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507484u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134507491u;
                    // sin_4096 of the frame's R10 is multiplied by 12 (3x, then <<2) and stored at
                    // record+28 (sp+32+index*116). Example: a result of 100 stores 1200.
                    Funcs.sin_4096(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507490u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 2, 3, 0, 1);
                    ctx.R2 = ctx.R13 + 32u;
                    ctx.R2 = ctx.R2 + ctx.R5;
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 2;
                    AGBModern.Memory.Write32(ctx.R2, ctx.R1);
                    // Writing zero at [sp] supplies the fifth argument for sub_80462AC, which is
                    // called with the record, the stored byte, 1, and the R9 byte.
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    lhs = ctx.R4;
                    rhs = 0u;
                    diff = lhs + rhs;
                    ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
                    ctx.R0 = diff;
                    ctx.R2 = 166u;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R2 = ctx.R2 + ctx.R13;
                    ctx.R1 = Loads.Word(ctx.R2, 1178879556u);
                    ctx.R2 = 1u;
                    ctx.R4 = ctx.R8;
                    shifted = ctx.R4 >> 24;
                    ctx.N = (int)shifted < 0;
                    ctx.Z = shifted == 0u;
                    ctx.C = (ctx.R4 & 8388608u) != 0u;
                    ctx.R3 = shifted;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134507527u;
                    Funcs.sub_80462AC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507526u)) { return; }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R7 = ctx.R7 + 1u;
                ctx.R5 = 173u;
                ctx.R5 = ctx.R5 << 3;
                ctx.R5 = ctx.R5 + ctx.R13;
                ctx.R5 = Loads.Word(ctx.R5, 3687504842u);
                lhs = ctx.R7;
                rhs = ctx.R5;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        shifted = 19u;
        ctx.N = (int)shifted < 0;
        ctx.Z = shifted == 0u;
        ctx.R0 = shifted;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134507547u;
        // DungeonRunFrameActions runs once per frame with argument 19, after every entity has been
        // handled.
        Funcs.DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507546u)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
        ctx.R0 = 167u;
        ctx.R0 = ctx.R0 << 3;
        ctx.R0 = ctx.R0 + ctx.R13;
        // R10 takes its staged value. R9 is incremented when the frame number R6 is a multiple of
        // 4, then masked to 0..7. Trace: frame 0 uses 0, frames 1-4 use 1, frames 5-8 use 2, and
        // so on up to frames 21-23, which use 6.
        ctx.R0 = Loads.Word(ctx.R0, 537075715u);
        ctx.R10 = ctx.R0;
        ctx.R0 = 3u;
        ctx.R0 = ctx.R0 & ctx.R6;
        ctx.Z = ctx.R0 == 0u;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 1u;
            ctx.R9 = ctx.R9 + ctx.R1;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
        ctx.R0 = 7u;
        ctx.R2 = ctx.R9;
        ctx.R2 = ctx.R2 & ctx.R0;
        ctx.R9 = ctx.R2;
        ctx.R3 = 1340u;
        ctx.R3 = ctx.R3 + ctx.R13;
        // Stops once the staged counter exceeds 23, so exactly 24 frames run (R6 from 0 to 23).
        // The last sin input is 23*85 = 1955.
        ctx.R6 = Loads.Word(ctx.R3, 3718241695u);
        lhs = ctx.R6;
        rhs = 23u;
        diff = lhs - rhs;
        ctx.N = (int)diff < 0;
        ctx.Z = diff == 0u;
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
        if (!ctx.Z && ctx.N == ctx.V) {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    ctx.R4 = 173u;
    ctx.R4 = ctx.R4 << 3;
    ctx.R4 = ctx.R4 + ctx.R13;
    // Item spawning runs only for a positive count from sp+1384.
    ctx.R4 = Loads.Word(ctx.R4, 3709263126u);
    lhs = ctx.R4;
    rhs = 0u;
    diff = lhs - rhs;
    ctx.N = (int)diff < 0;
    ctx.Z = diff == 0u;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        // spawn items on the recorded tiles
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 1, 3);
        // R4 walks the slots at sp+1164 and R5 walks arg3 in matching 4-byte steps, while R7
        // counts down from the count. Each slot whose x is non-negative gets SpawnItem with the
        // slot pointer, the matching arg3 address, and 1.
        ctx.R0 = 1324u;
        ctx.R0 = ctx.R0 + ctx.R13;
        ctx.R5 = Loads.Word(ctx.R0, 1147946092u);
        ctx.R4 = 1164u;
        ctx.R4 = ctx.R4 + ctx.R13;
        ctx.R1 = 173u;
        ctx.R1 = ctx.R1 << 3;
        ctx.R1 = ctx.R1 + ctx.R13;
        ctx.R7 = Loads.Word(ctx.R1, 1587568288u);
        while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3674528516u);
            lhs = ctx.R0;
            rhs = 0u;
            diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                lhs = ctx.R5;
                rhs = 0u;
                diff = lhs + rhs;
                ctx.C = diff < lhs;
                ctx.V = (int)((lhs ^ diff) & (rhs ^ diff)) < 0;
                ctx.R1 = diff;
                shifted = 1u;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.R2 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134507635u;
                Funcs.SpawnItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134507634u)) { return; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 4u;
            ctx.R4 = ctx.R4 + 4u;
            ctx.R7 = ctx.R7 - 1u;
            lhs = ctx.R7;
            rhs = 0u;
            diff = lhs - rhs;
            ctx.Z = diff == 0u;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
}

// epilogue
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
// Releases the 1352-byte frame (169<<3). Saved r8-r10 come back through r3-r5 and saved r4-r7 are
// reloaded, in the reverse of the prologue's push order.
ctx.R3 = 169u;
shifted = ctx.R3 << 3;
ctx.N = (int)shifted < 0;
ctx.Z = shifted == 0u;
ctx.C = (ctx.R3 & 536870912u) != 0u;
ctx.R3 = shifted;
ctx.R13 = ctx.R13 + ctx.R3;
stackTop = ctx.R13;
ctx.R3 = AGBModern.Memory.Read32(stackTop, 1184974497u);
ctx.R4 = AGBModern.Memory.Read32(stackTop + 4u, 1184974497u);
ctx.R5 = AGBModern.Memory.Read32(stackTop + 8u, 1184974497u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
ctx.R13 = stackTop + 12u;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
stackTop = ctx.R13;
ctx.R4 = AGBModern.Memory.Read32(stackTop, 1191200512u);
ctx.R5 = AGBModern.Memory.Read32(stackTop + 4u, 1191200512u);
ctx.R6 = AGBModern.Memory.Read32(stackTop + 8u, 1191200512u);
ctx.R7 = AGBModern.Memory.Read32(stackTop + 12u, 1191200512u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
ctx.R13 = stackTop + 16u;
stackTop = ctx.R13;
// The saved lr is popped into R0 as the branch target, so R0 holds no result value after this
// routine.
ctx.R0 = AGBModern.Memory.Read32(stackTop, 2491192444u);
ctx.R13 = stackTop + 4u;
uint target = ctx.R0;
// A target that differs from the caller's return address and lies between 134506622 and 134507695
// (this routine's own code range) raises JumpError. Any other mismatched target is dispatched
// through IndirectJump.
Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
if ((target & ~1u) != returnAddress) {
    if ((target & ~1u) - 134506622u < 1074u) {
        throw Recomp.JumpError("sub_804687C", 134507662u, target);
    }
    Recomp.IndirectJump(ctx, target);
}
}
}
}
