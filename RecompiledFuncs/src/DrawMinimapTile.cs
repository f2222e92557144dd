/*
 * Emulates a guest routine that takes grid coordinates x in R0 and y in R1 and chooses a pattern
 * index. It merges that pattern into a 32-byte cell of a buffer inside the structure whose pointer
 * is stored at 0x203B418, then appends a 12-byte record for the cell to a 40-entry list. Guest
 * registers, the guest stack at R13 and the N, Z, C, V flags all live in ctx, and each executed
 * block adds its timing to Scheduler.Cycles. Control passes several gate checks, then calls
 * GetTile, GetFloorType, GetEntityType and others, each with R14 set to a return address so an
 * unwinding call can resume there. Locals sit in a 28-byte frame below the saved registers, and
 * paths that do not unwind leave through the epilogue at L_8016d1c.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
/// <summary>
/// Reads x from R0 and y from R1 and keeps them in R8 and at SP+0. R4-R10 are saved on entry and
/// restored in the epilogue, so on a normal return the caller gets them back unchanged, while R0-R3
/// and the flags come back altered.
/// </summary>
public static void DrawMinimapTile(RecompContext ctx) {
    // The return address is captured before R14 is reused for the inner calls. The epilogue
    // compares the popped address against it, with bit 0 (the Thumb state bit) cleared on both
    // sides.
    uint bounceReturn_800A358 = ctx.R14 & ~1u;
    // Charges the entry cost, then runs any due scheduler events with ctx before any register or
    // stack change is made.
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 4, 4, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    {uint addr = ctx.R13 - 20; Memory.Write32(addr, (uint)ctx.R4); Memory.Write32(addr+4, (uint)ctx.R5); Memory.Write32(addr+8, (uint)ctx.R6); Memory.Write32(addr+12, (uint)ctx.R7); Memory.Write32(addr+16, (uint)ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);}
    // The block above stored R4-R7 and R14 into the 20 bytes under R13, lowest register at the
    // lowest address, and took back the sequential-access saving. R13 drops only now, which
    // matches a full descending push.
    ctx.R13 = ctx.R13 - 20;
    // R8-R10 are copied into R5-R7 so they can be pushed as a second group of three. The epilogue
    // pops that group into R3-R5 and copies it back in the reverse direction.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    {uint addr = ctx.R13 - 12; Memory.Write32(addr, (uint)ctx.R5); Memory.Write32(addr+4, (uint)ctx.R6); Memory.Write32(addr+8, (uint)ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);}
    // The stack now holds 32 bytes of saved registers: R8-R10 at the new R13, with R4-R7 and the
    // return address above them.
    ctx.R13 = ctx.R13 - 12;
    // Reserves 28 bytes of locals: +0 y, +4 the structure pointer, +8 the tile's low two bits,
    // +12, +16 and +20 flag bytes copied from the structure, and +24 a byte chosen after
    // GetFloorType, or zero.
    ctx.R13 = ctx.R13 - 28;
    // x moves to R8 because R0 carries the arguments and results of every call below. R8 is read
    // back for the bounds checks, the GetTile arguments and the cell address.
    ctx.R8 = ctx.R0;
    Memory.Write32(ctx.R13, (uint)ctx.R1);
    // R4 keeps the address 0x203B418. The word stored there is the structure pointer used for all
    // the large offsets below, and it is cached at SP+4 so later code can reload it from the
    // frame.
    ctx.R4 = 0x203B418;
    ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
    Memory.Write32(ctx.R13 + 4, (uint)ctx.R0);
    // R10 works as a "nothing chosen yet" flag. It starts at 1 and is set to 0 wherever a
    // candidate fixes the pattern index in R6, which stops later candidates from replacing it.
    ctx.R1 = 1;
    ctx.R10 = ctx.R1;
    // The word at 0x202EE04 must be nonzero. The draw step dereferences it to reach the pattern
    // table, so a zero value leaves at once through the epilogue.
    ctx.R0 = 0x202EE04;
    ctx.R0 = Loads.Word(ctx.R0, 0xD100D100);
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z) {
        // Each guard charges one fetch cost for the fall-through side and another for the taken
        // branch. Here the taken side jumps straight to the epilogue without drawing.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    // Second gate: the byte at 0x202EE01 must be nonzero to continue.
    ctx.R0 = 0x202EE01;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD100D100);
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 is set to the guest return address, with bit 0 set, before each call. The unwinding
    // check after the call uses the same address to decide whether execution may continue here.
    ctx.R14 = 0x80402DE | 1;
    Funcs.sub_800EC74(ctx);
    // If the call left an unwind in progress and TryResumeAt refuses this return address, the
    // method returns at once without running its epilogue.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80402DE)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the result, so any nonzero low byte counts as
    // true. A nonzero value here means leave without drawing.
    ctx.R0 = ctx.R0 << 24;
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // After x is compared with 0, N equal to V is the signed "greater or equal" test, so a
    // negative x exits.
    ctx.R2 = ctx.R8;
    {uint _l = ctx.R2; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    // Not Z together with N equal to V is signed "greater than", so y must be at least 2.
    ctx.R3 = Loads.Word((uint)((ctx.R13 + 0)), 0xDC00DC00);
    {uint _l = ctx.R3; uint _r = 1; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z && ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    {uint _l = ctx.R2; uint _r = 55; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // Z, or N not equal to V, is signed "less or equal", so x must be at most 55. Together with
    // the other checks the accepted range is x 0..55 and y 2..30.
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    {uint _l = ctx.R3; uint _r = 30; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // y must be at most 30. For example, y = 31 takes the branch to the epilogue.
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // The add-with-zero block after this line copies y from R3 into R1 and sets the flags as a
    // side effect. GetTile then receives x in R0 and y in R1.
    ctx.R0 = ctx.R8;
    {uint _l = ctx.R3; uint _r = 0; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R1 = _res;}
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x804030A | 1;
    Funcs.GetTile(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804030A)) return;
    Scheduler.Cycles += 11 + CPUTiming.ROMFetch(8, 5, 7, 8, 6);
    // GetTile's result is used as a pointer. R9 keeps it as the current tile for the reads at
    // offsets 0, 4, 16 and 20 below.
    ctx.R9 = ctx.R0;
    ctx.R0 = Loads.Halfword(ctx.R0, 0x40054005);
    ctx.R5 = 3;
    // The low two bits of the tile's first halfword are saved at SP+8. Later code tests this value
    // for 1 to choose the neighbour-mask pattern, and uses the same test when scanning adjacent
    // tiles.
    ctx.R5 = ctx.R5 & ctx.R0;
    Memory.Write32(ctx.R13 + 8, (uint)ctx.R5);
    ctx.R0 = Loads.Word(ctx.R4, 0x19C119C1);
    // Five structure bytes are read here: 0x18210 goes to SP+12, 0x1820A to R5, 0x1820F to SP+20,
    // 0x1820E to SP+16 and 0x1820B to R0.
    ctx.R7 = 0x18210;
    ctx.R1 = ctx.R0 + ctx.R7;
    ctx.R1 = (uint)Memory.Read8((uint)((ctx.R1 + 0)), 0x4A0F4A0F);
    Memory.Write32(ctx.R13 + 12, (uint)ctx.R1);
    ctx.R2 = 0x1820A;
    ctx.R1 = ctx.R0 + ctx.R2;
    ctx.R5 = (uint)Memory.Read8((uint)((ctx.R1 + 0)), 0x18C118C1);
    ctx.R3 = 0x1820F;
    ctx.R1 = ctx.R0 + ctx.R3;
    ctx.R1 = (uint)Memory.Read8((uint)((ctx.R1 + 0)), 0x3F023F02);
    Memory.Write32(ctx.R13 + 20, (uint)ctx.R1);
    // 0x18210 minus 2 gives offset 0x1820E, reusing the constant already held in R7.
    ctx.R7 = ctx.R7 - 2;
    ctx.R1 = ctx.R0 + ctx.R7;
    ctx.R1 = (uint)Memory.Read8((uint)((ctx.R1 + 0)), 0x490B490B);
    Memory.Write32(ctx.R13 + 16, (uint)ctx.R1);
    ctx.R1 = 0x1820B;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD014D014);
    {uint _l = ctx.R5; uint _r = 0; uint _res = _l - _r; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // When byte 0x1820A is nonzero, R7 takes bit 0 of tile byte 4, since R10 is still 1 and the
    // AND isolates that bit. SP+24 becomes 0 and GetFloorType is skipped.
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
        ctx.R2 = ctx.R9;
        ctx.R0 = (uint)Memory.Read8((uint)((ctx.R2 + 4)), 0x40074007);
        ctx.R7 = ctx.R10;
        ctx.R7 = ctx.R7 & ctx.R0;
        {uint _res = 0; ctx.N = (int)_res < 0; ctx.Z = _res == 0;}
        ctx.R3 = 0;
        Memory.Write32(ctx.R13 + 24, (uint)ctx.R3);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_80164b4;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // With byte 0x1820A zero, a nonzero byte 0x1820B forces R7 to 1. Otherwise R7 again takes bit
    // 0 of tile byte 4. Both paths then call GetFloorType.
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {uint _res = 1; ctx.N = (int)_res < 0; ctx.Z = _res == 0;}
        ctx.R7 = 1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_80164a8;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    ctx.R7 = ctx.R9;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R7 + 4)), 0x40074007);
    ctx.R7 = ctx.R10;
    {uint _res = ctx.R7 & ctx.R0; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.R7 = _res;}
L_80164a8:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x804037C | 1;
    Funcs.GetFloorType(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804037C)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // A zero low byte from GetFloorType copies structure byte 0x18211 into SP+24, and a nonzero
    // one stores 0 there. SP+24 later gates the floor-based patterns 5 and 6 when the tile has no
    // object at offset 20.
    ctx.R0 = ctx.R0 << 24;
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 2);
        ctx.R0 = 0x203B418;
        ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
        ctx.R1 = 0x18211;
        {uint _l = ctx.R0; uint _r = ctx.R1; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
        ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xE005E005);
        Memory.Write32(ctx.R13 + 24, (uint)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_80164b4;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    {uint _res = 0; ctx.N = (int)_res < 0; ctx.Z = _res == 0;}
    ctx.R2 = 0;
    Memory.Write32(ctx.R13 + 24, (uint)ctx.R2);
// All three paths above meet here. A zero low byte from GameOptions_ShowMiniMap sends control to
// L_8016a26, which uses pattern 1 and skips every candidate check.
L_80164b4:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80403A0 | 1;
    Funcs.GameOptions_ShowMiniMap(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80403A0)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = ctx.R0 == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016a26;
    }
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
    ctx.R0 = 0x203B418;
    ctx.R0 = Loads.Word(ctx.R0, 0x18C018C0);
    // A nonzero byte at offset 0x1356C of the structure also takes the pattern-1 path at
    // L_8016a26.
    ctx.R3 = 0x1356C;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD000D000);
    ctx.Z = ctx.R0 == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016a26;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // R6 holds the pattern index. A value of 0 means no pattern has been chosen yet; that case is
    // resolved near L_801679e.
    ctx.R6 = 0;
    // The first candidate comes from the word at tile offset 16. It is considered only while byte
    // 0x1820A is zero and that word is nonzero.
    ctx.Z = ctx.R5 == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = ctx.R9;
        ctx.R4 = Loads.Word((uint)((ctx.R0 + 16)), 0xD04BD04B);
        ctx.Z = ctx.R4 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint _l = ctx.R4; uint _r = 0; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80403CC | 1;
            // The returned type goes to R1 and must equal 1, and the byte at 0x202EE00 must be
            // nonzero. Only then is ShouldMinimapDisplayEntity asked about the same object.
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80403CC)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R1 = ctx.R0;
            ctx.R0 = 0x202EE00;
            ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD043D043);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R1 - 1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {uint _l = ctx.R4; uint _r = 0; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80403E0 | 1;
                    Funcs.ShouldMinimapDisplayEntity(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80403E0)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A zero low byte leaves R6 and R10 untouched, so the second candidate is
                    // still examined.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // The object's word at +112 is another pointer. If its byte at +64 equals
                        // 74 or 71, R0 becomes 1; any other value gives R0 = 0.
                        ctx.R1 = Loads.Word((uint)((ctx.R4 + 112)), 0x30403040);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 64;
                        ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD001D001);
                        ctx.Z = ctx.R0 - 74 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 71 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_8016629;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801662e;
L_8016629:
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0;
L_801662e:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0;
                        // R0 = 1 goes straight to pattern 10. Otherwise the byte at +164 being 1
                        // or 4 also gives 10; failing that, a nonzero byte at +6 gives 2, and a
                        // zero byte at +7 gives 10.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 164;
                            ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD01FD01F);
                            ctx.Z = ctx.R0 - 1 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R0 - 4 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R1 + 6)), 0xD001D001);
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R6 = 2;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_8016634;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R1 + 7)), 0xD015D015);
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 4, 4, 4, 3);
                                        // This is the remaining case, with byte +6 zero and byte
                                        // +7 nonzero. x and the low halfword of y go to the
                                        // halfwords at 0x203B410 and 0x203B412. R6 becomes 8 if
                                        // structure byte 0x18214 is nonzero; otherwise it stays 0
                                        // and later takes the fallback.
                                        ctx.R0 = 0x203B410;
                                        ctx.R1 = ctx.R8;
                                        Memory.Write16((uint)((ctx.R0 + 0)), (ushort)ctx.R1);
                                        ctx.R2 = ctx.R13;
                                        ctx.R2 = Loads.Halfword(ctx.R2, 0x48054805);
                                        Memory.Write16((uint)((ctx.R0 + 2)), (ushort)ctx.R2);
                                        ctx.R0 = 0x203B418;
                                        ctx.R0 = Loads.Word(ctx.R0, 0x18C018C0);
                                        ctx.R3 = 0x18214;
                                        ctx.R0 = ctx.R0 + ctx.R3;
                                        ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD009D009);
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto L_8016634;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R6 = 8;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_8016634;
                                    }
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 10;
// Every outcome of the first candidate that reaches this label clears R10, including the one that
// leaves R6 at 0.
L_8016634:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R10 = ctx.R0;
                    }
                }
            }
        }
    }
    // The second candidate is tried only while R10 is still 1.
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R1 = ctx.R10;
    ctx.Z = ctx.R1 == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // R5 still holds byte 0x1820A here. When that byte is nonzero, control skips to the
        // tile-bit floor check further down.
        ctx.Z = ctx.R5 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R9;
            ctx.R4 = Loads.Word((uint)((ctx.R2 + 20)), 0xD047D047);
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint _l = ctx.R4; uint _r = 0; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8040476 | 1;
                // The type of the object at tile offset 20 replaces R5. What follows depends on
                // R7, which holds either bit 0 of tile byte 4 or the forced 1.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8040476)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R0;
                // With R7 zero, only type 3 can choose a pattern. It needs byte 0x1820E nonzero or
                // bit 1 of the tile halfword at +4, plus a nonzero SP+8, and then gives 3. Every
                // other case leaves R6 at 0. R10 is not cleared on this path.
                ctx.Z = ctx.R7 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = 0;
                    ctx.Z = ctx.R5 - 3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801676c;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word((uint)((ctx.R13 + 16)), 0xD105D105);
                    ctx.Z = ctx.R3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R5 = ctx.R9;
                        ctx.R1 = Loads.Halfword(ctx.R5 + 4, 0x40084008);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_801676c;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word((uint)((ctx.R13 + 8)), 0xD059D059);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801676c;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R6 = 3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801676c;
                }
                // With R7 nonzero and type 2, GetTrapInfo chooses the pattern and R10 is cleared,
                // provided the object's byte at +32 or the byte at SP+20 is nonzero. Otherwise
                // control goes on to L_8016702.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R5 - 2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 32;
                    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0xD102D102);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word((uint)((ctx.R13 + 20)), 0xD008D008);
                        ctx.Z = ctx.R1 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_8016702;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {uint _l = ctx.R4; uint _r = 0; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80404B8 | 1;
                    Funcs.GetTrapInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80404B8)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    ctx.R1 = 0x80F65F0;
                    // The first byte of GetTrapInfo's result indexes the byte table at 0x80F65F0,
                    // and the table entry becomes the pattern index.
                    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0x78067806);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R6 = (uint)Memory.Read8((uint)((ctx.R0 + 0)), 0x46924692);
                    ctx.R2 = 0;
                    ctx.R10 = ctx.R2;
                }
// After the type-2 step, a cleared R10 goes to L_801676c. Otherwise type 3 repeats the
// SP+16-or-tile-bit test and, when SP+8 is nonzero, gives pattern 3 and clears R10.
L_8016702:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R10;
                ctx.Z = ctx.R3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801676c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R5 - 3 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R5 is overwritten with SP+16 here. The type is not read again, because
                    // L_80166cc reloads R5 from SP+8.
                    ctx.R5 = Loads.Word((uint)((ctx.R13 + 16)), 0xD105D105);
                    ctx.Z = ctx.R5 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = Loads.Halfword(ctx.R0 + 4, 0x40084008);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_80166cc;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word((uint)((ctx.R13 + 8)), 0xD002D002);
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = 3;
                        ctx.R2 = 0;
                        ctx.R10 = ctx.R2;
                    }
                }
// If nothing is chosen yet and the tile's low two bits are 1, R6 stays 0 and control reaches the
// neighbour-mask step through L_8016727. Any other value sets R6 to 0 and ends in pattern 1 at the
// fallback.
L_80166cc:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R10;
                ctx.Z = ctx.R3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801676c;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R5 = Loads.Word((uint)((ctx.R13 + 8)), 0xD027D027);
                ctx.Z = ctx.R5 - 1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8016727;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801676c;
            }
            // This path has no object at tile offset 20 and R7 zero. SP+24 must be nonzero and bit
            // 0x200 of the tile halfword must be set; GetFloorType then gives 5 for a nonzero low
            // byte and 6 for zero. Any failed test goes to L_8016727 with R10 still set.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R7 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word((uint)((ctx.R13 + 24)), 0xD01ED01E);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8016727;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R2 = ctx.R9;
                // 0x80 shifted left by 2 is 0x200, which is tested against the tile's first
                // halfword.
                ctx.R1 = Loads.Halfword(ctx.R2, 0x00800080);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8016727;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804051C | 1;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804051C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = 5;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801676c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801676c;
            }
            // This is reached when byte 0x1820A is nonzero, or when R7 is nonzero and there is no
            // object at offset 20. The same 0x200 bit and GetFloorType choose 5 or 6, and R10 is
            // cleared. No SP+24 test is made on this path.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R3 = ctx.R9;
            ctx.R1 = Loads.Halfword(ctx.R3, 0x00800080);
            ctx.R0 = 0x80;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 & ctx.R1;
            {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804053A | 1;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804053A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = 5;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = 0;
                ctx.R10 = ctx.R5;
            }
        }
// A still-set R10 skips the SP+12 override below and goes to L_801678a with R6 at 0.
L_8016727:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R10;
        ctx.Z = ctx.R0 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801678a;
        }
    }
// When byte SP+12 (structure byte 0x18210) is nonzero, any nonzero pattern index becomes 11. An
// index of 0 stays 0 and goes to the fallback at L_801679e.
L_801676c:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R1 = Loads.Word((uint)((ctx.R13 + 12)), 0xD002D002);
    ctx.Z = ctx.R1 == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R6 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801679e;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R6 = 11;
    }
// A nonzero index is final here, apart from the +64 or +128 offsets added at L_8016814.
L_801678a:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = ctx.R6 == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016814;
    }
// Fallback for index 0: when R7 is nonzero and the tile's low two bits are 1, the pattern is built
// from the neighbours. In every other case it is 1.
L_801679e:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = ctx.R7 == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R2 = Loads.Word((uint)((ctx.R13 + 8)), 0xD001D001);
        ctx.Z = ctx.R2 - 1 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80167dc;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R6 = 1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_8016814;
// R4 starts with four bits set, one per neighbour: bit 0 for y+1, bit 2 for y-1, bit 1 for x+1 and
// bit 3 for x-1. A neighbour whose low two bits are 1 clears its bit.
L_80167dc:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    ctx.R4 = 15;
    ctx.R3 = Loads.Word((uint)((ctx.R13 + 0)), 0xDC0ADC0A);
    {uint _l = ctx.R3; uint _r = 30; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // The y+1 neighbour is read only when y is at most 30. Setting R4 to 14 equals clearing bit 0
    // of 15, because this is the first neighbour test.
    if (!ctx.Z && ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R3;
        {uint _l = ctx.R1; uint _r = 1; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R1 = _res;}
        ctx.R0 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x804057E | 1;
        Funcs.GetTile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804057E)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
        ctx.R0 = 3;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.Z = ctx.R0 - 1 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 14;
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R5 = Loads.Word((uint)((ctx.R13 + 0)), 0xDD0CDD0C);
    {uint _l = ctx.R5; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R1 = ctx.R5;
        {uint _l = ctx.R1; uint _r = 1; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0; ctx.R1 = _res;}
        ctx.R0 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x804059A | 1;
        Funcs.GetTile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804059A)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
        ctx.R0 = 3;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.Z = ctx.R0 - 1 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 5;
            // 0 - 5 is 0xFFFFFFFB, so the AND clears bit 2 for a matching y-1 neighbour, which is
            // read only when y is positive.
            ctx.R0 = 0 - ctx.R0;
            ctx.R4 = ctx.R4 & ctx.R0;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // The x+1 neighbour is read only when x is at most 54, which keeps the column within 0..55. 0
    // - 3 clears bit 1.
    ctx.R7 = ctx.R8;
    {uint _l = ctx.R7; uint _r = 54; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z && ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
        ctx.R0 = ctx.R8;
        {uint _l = ctx.R0; uint _r = 1; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
        ctx.R1 = Loads.Word((uint)((ctx.R13 + 0)), 0xFFC9FFC9);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80405BA | 1;
        Funcs.GetTile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80405BA)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
        ctx.R0 = 3;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.Z = ctx.R0 - 1 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.R0 = 0 - ctx.R0;
            ctx.R4 = ctx.R4 & ctx.R0;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // The x-1 neighbour is read only when x is positive, and 0 - 9 clears bit 3. Example: matching
    // neighbours at y+1 and x-1 turn 15 into 14 and then into 6.
    ctx.R0 = ctx.R8;
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (ctx.Z || ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        {uint _l = ctx.R0; uint _r = 1; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
        ctx.R1 = Loads.Word((uint)((ctx.R13 + 0)), 0xFFBAFFBA);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80405D8 | 1;
        Funcs.GetTile(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80405D8)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
        ctx.R0 = 3;
        ctx.R0 = ctx.R0 & ctx.R1;
        ctx.Z = ctx.R0 - 1 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 9;
            ctx.R0 = 0 - ctx.R0;
            ctx.R4 = ctx.R4 & ctx.R0;
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
    // The shift pair sign-extends the low 16 bits into R6. Bit 1 of the tile halfword at +4 adds
    // 16; otherwise 32 is added, so the example mask 6 becomes 38 when that bit is clear.
    ctx.R0 = ctx.R4 << 16;
    ctx.R6 = (uint)((int)ctx.R0 >> 16);
    ctx.R2 = ctx.R9;
    ctx.R1 = Loads.Halfword(ctx.R2 + 4, 0x40084008);
    ctx.R0 = 2;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = ctx.R0 == 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 16;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016a3c;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = ctx.R6;
    ctx.R0 = ctx.R0 + 32;
L_8016a3c:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 16;
    ctx.R6 = (uint)((int)ctx.R0 >> 16);
// Every chosen index passes through here. When byte +4 of the object whose pointer is at 0x203B46C
// equals 6, 128 is added. Otherwise, a return of 1 from GameOptions_IsTransparentMiniMap adds 64,
// and any other value keeps the index unchanged.
L_8016814:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
    ctx.R0 = 0x203B46C;
    ctx.R0 = Loads.Word(ctx.R0, 0x28062806);
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R0 + 4)), 0xD105D105);
    {uint _l = ctx.R0; uint _r = 6; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 128;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016a98;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8040620 | 1;
    Funcs.GameOptions_IsTransparentMiniMap(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8040620)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.R0 = ctx.R0 >> 24;
    ctx.Z = ctx.R0 - 1 == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016a8a;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = ctx.R6;
    ctx.R0 = ctx.R0 + 64;
// Each adjusted index is truncated and sign-extended to 16 bits before use.
L_8016a98:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 16;
    ctx.R6 = (uint)((int)ctx.R0 >> 16);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_8016a8a;
// This pattern-1 path runs when the first option check returns zero or structure byte 0x1356C is
// set. It also writes 100 to the halfword at 0x203B410.
L_8016a26:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
    ctx.R6 = 1;
    ctx.R1 = 0x203B410;
    ctx.R0 = 100;
    Memory.Write16((uint)((ctx.R1 + 0)), (ushort)ctx.R0);
// Draw step. Each cell covers a 2x2 group of grid positions: x/2 gives the column and (y-2)/2 the
// row. The quadrant 0..3 is the parity of x plus twice the parity of y-2.
L_8016a8a:
    Scheduler.Cycles += 35 + CPUTiming.ROMFetch(28, 11, 23, 20, 15);
    ctx.R3 = ctx.R8;
    // Adding the sign bit before the arithmetic shift rounds toward zero. Since x is nonnegative
    // this is plain halving; for example, x = 5 gives 2 in R9.
    ctx.R0 = ctx.R3 >> 31;
    ctx.R0 = ctx.R0 + ctx.R8;
    ctx.R0 = (uint)((int)ctx.R0 >> 1);
    ctx.R9 = ctx.R0;
    ctx.R0 = Loads.Word((uint)((ctx.R13 + 0)), 0x0FC10FC1);
    ctx.R0 = ctx.R0 - 2;
    ctx.R1 = ctx.R0 >> 31;
    ctx.R1 = ctx.R0 + ctx.R1;
    ctx.R1 = (uint)((int)ctx.R1 >> 1);
    ctx.R5 = ctx.R9;
    ctx.R3 = ctx.R5 << 1;
    ctx.R7 = ctx.R8;
    ctx.R3 = ctx.R7 - ctx.R3;
    ctx.R2 = ctx.R1 << 1;
    ctx.R0 = ctx.R0 - ctx.R2;
    ctx.R0 = ctx.R0 << 1;
    ctx.R3 = ctx.R3 + ctx.R0;
    // R1 * 7 shifted left by 7 equals row * 896, a row stride of 28 cells of 32 bytes. Example
    // with x = 5 and y = 7: row 2, column 2, quadrant 3, and R4 = structure + 0x1822C + 1792 + 64.
    ctx.R0 = ctx.R1 << 3;
    ctx.R5 = ctx.R0 - ctx.R1;
    ctx.R0 = ctx.R5 << 7;
    ctx.R1 = 0x1822C;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R2 = Loads.Word((uint)((ctx.R13 + 4)), 0x464F464F);
    ctx.R0 = ctx.R2 + ctx.R0;
    ctx.R7 = ctx.R9;
    ctx.R1 = ctx.R7 << 5;
    ctx.R4 = ctx.R0 + ctx.R1;
    ctx.R0 = 0x202EE04;
    // The pattern table base is reached by loading the word at 0x202EE04, then the word at +4 from
    // there, then the word that points to. Entry (R6 * 4 + quadrant) * 4 holds a pointer to eight
    // mask/value pairs; index 38 with quadrant 3 reads byte offset 620.
    ctx.R0 = Loads.Word((uint)((ctx.R0 + 0)), 0x00B000B0);
    ctx.R1 = Loads.Word((uint)((ctx.R0 + 4)), 0x18C018C0);
    ctx.R0 = ctx.R6 << 2;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R1 = Loads.Word((uint)((ctx.R1 + 0)), 0x18401840);
    ctx.R0 = ctx.R0 << 2;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R2 = Loads.Word((uint)((ctx.R0 + 0)), 0x68116811);
    // Each of the cell's eight words is ANDed with its pair's mask, which clears bits, and then
    // ORed with its value, which sets bits. Together the eight updates cover all 32 bytes of the
    // cell.
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 0)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 0)), 0x68516851);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 4)), 0x60206020);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 0)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 4)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 8)), 0x68D168D1);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 12)), 0x60606060);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 4)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 8)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 16)), 0x69516951);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 20)), 0x60A060A0);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 8)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 12)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 24)), 0x69D169D1);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 28)), 0x60E060E0);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 12)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 16)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 32)), 0x6A516A51);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 36)), 0x61206120);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 16)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 20)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 40)), 0x6AD16AD1);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 44)), 0x61606160);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 20)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 24)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 48)), 0x6B516B51);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 52)), 0x61A061A0);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 24)), (uint)ctx.R0);
    ctx.R0 = Loads.Word((uint)((ctx.R4 + 28)), 0x40084008);
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 56)), 0x6BD16BD1);
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = Loads.Word((uint)((ctx.R2 + 60)), 0x61E061E0);
    ctx.R0 = ctx.R0 | ctx.R1;
    Memory.Write32((uint)((ctx.R4 + 28)), (uint)ctx.R0);
    // A nonzero byte at structure offset 0x1BDD1 marks the record list as already overflowed. In
    // that case the cell is drawn but not recorded.
    ctx.R0 = Loads.Word((uint)((ctx.R13 + 4)), 0x18421842);
    ctx.R1 = 0x1BDD1;
    ctx.R2 = ctx.R0 + ctx.R1;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R2 + 0)), 0xD142D142);
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 3, 0, 3);
    // R10 becomes row * 28, and R3 becomes the cell index row * 28 + column; for example, row 2
    // and column 2 give 58. R8 now holds 0x1BA2C, the offset of an array with one byte per cell.
    ctx.R5 = ctx.R5 << 2;
    ctx.R10 = ctx.R5;
    ctx.R3 = ctx.R9;
    ctx.R3 = ctx.R3 + ctx.R10;
    ctx.R5 = 0x1BA2C;
    ctx.R8 = ctx.R5;
    ctx.R0 = Loads.Word((uint)((ctx.R13 + 4)), 0x18C118C1);
    ctx.R0 = ctx.R0 + ctx.R8;
    ctx.R1 = ctx.R0 + ctx.R3;
    ctx.R0 = (uint)Memory.Read8((uint)((ctx.R1 + 0)), 0xD136D136);
    {uint _l = ctx.R0; uint _r = 0; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    // A nonzero byte means the cell already has a record, so no duplicate is added. Otherwise the
    // byte is set to 1 before the record is written.
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
    ctx.R0 = 1;
    Memory.Write8((uint)((ctx.R1 + 0)), (byte)ctx.R0);
    ctx.R7 = Loads.Word((uint)((ctx.R13 + 4)), 0x187E187E);
    ctx.R1 = 0x1BDCC;
    ctx.R6 = ctx.R7 + ctx.R1;
    // The count word at offset 0x1BDCC holds the number of records used so far. While it is at
    // most 39, a 12-byte record at 0x1BBEC + count * 12 is filled and the count increments. The
    // list thus holds 40 records and ends exactly where the count word starts.
    ctx.R5 = Loads.Word((uint)((ctx.R6 + 0)), 0xDC2DDC2D);
    {uint _l = ctx.R5; uint _r = 39; uint _res = _l - _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _l >= _r; ctx.V = (((_l ^ _r) & (_l ^ _res)) & 0x80000000u) != 0;}
    if (!ctx.Z && ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 8, 7, 2, 3);
        // count * 2 + count, shifted left by 2, is count * 12; for example, a count of 3 gives 36.
        ctx.R1 = ctx.R5 << 1;
        ctx.R1 = ctx.R1 + ctx.R5;
        ctx.R1 = ctx.R1 << 2;
        ctx.R0 = 0x1BBEC;
        ctx.R2 = ctx.R7 + ctx.R0;
        ctx.R2 = ctx.R2 + ctx.R1;
        ctx.R0 = 0x202EE08;
        // The first record word is the word at 0x202EE08 plus the cell index * 32.
        ctx.R3 = ctx.R3 << 5;
        ctx.R0 = Loads.Word((uint)((ctx.R0 + 0)), 0x60106010);
        ctx.R0 = ctx.R0 + ctx.R3;
        Memory.Write32((uint)((ctx.R2 + 0)), (uint)ctx.R0);
        ctx.R2 = 0x1BBF0;
        ctx.R0 = ctx.R7 + ctx.R2;
        ctx.R0 = ctx.R0 + ctx.R1;
        // The second word is the address of the updated cell in R4. The third is the address of
        // the cell's byte in the 0x1BA2C array, rebuilt from R10 + R8 + structure + column.
        Memory.Write32((uint)((ctx.R0 + 0)), (uint)ctx.R4);
        ctx.R3 = 0x1BBF4;
        ctx.R2 = ctx.R7 + ctx.R3;
        ctx.R2 = ctx.R2 + ctx.R1;
        ctx.R0 = ctx.R10;
        ctx.R0 = ctx.R0 + ctx.R8;
        ctx.R0 = ctx.R7 + ctx.R0;
        ctx.R0 = ctx.R0 + ctx.R9;
        Memory.Write32((uint)((ctx.R2 + 0)), (uint)ctx.R0);
        {uint _l = ctx.R5; uint _r = 1; uint _res = _l + _r; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _l; ctx.V = (((_l ^ _res) & (_r ^ _res)) & 0x80000000u) != 0; ctx.R0 = _res;}
        Memory.Write32((uint)((ctx.R6 + 0)), (uint)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_8016d1c;
    }
    // This branch runs when the count is 40 or more. R0 is still 1 and R2 still points at offset
    // 0x1BDD1, so the overflow byte is set and later calls skip recording. The cell's own byte
    // also stays 1.
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
    Memory.Write8((uint)((ctx.R2 + 0)), (byte)ctx.R0);
// Epilogue shared by every early exit and by the end of drawing. It drops the 28-byte locals,
// restores R8-R10 through R3-R5, then restores R4-R7.
L_8016d1c:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    ctx.R13 = ctx.R13 + 28;
    {uint addr = ctx.R13; ctx.R3 = Memory.Read32(addr, 0x46A146A1); ctx.R4 = Memory.Read32(addr+4, 0x46A146A1); ctx.R5 = Memory.Read32(addr+8, 0x46A146A1); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);}
    ctx.R13 = ctx.R13 + 12;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    {uint addr = ctx.R13; ctx.R4 = Memory.Read32(addr, 0x47004700); ctx.R5 = Memory.Read32(addr+4, 0x47004700); ctx.R6 = Memory.Read32(addr+8, 0x47004700); ctx.R7 = Memory.Read32(addr+12, 0x47004700); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);}
    ctx.R13 = ctx.R13 + 16;
    // The saved link value is popped into R0 rather than straight into the program counter, so the
    // method can check where the return goes.
    ctx.R0 = Memory.Read32(ctx.R13, 0);
    ctx.R13 = ctx.R13 + 4;
    // Charges the cost of the jump. Bit 0 of the target selects the instruction-set state used for
    // the timing.
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    // A matching return address ends the call normally by falling out of the method. A target
    // inside this routine's own address range throws a JumpError, and any other target is handed
    // to Recomp.IndirectJump.
    if ((ctx.R0 & ~1u) != bounceReturn_800A358) {
        if ((ctx.R0 & ~1u) >= 0x80402AE && (ctx.R0 & ~1u) <= 0x8040785) throw Recomp.JumpError("DrawMinimapTile", 0x8040784, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
    }
}
    }
}
