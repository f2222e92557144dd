/*
 * Checks an object and, if allowed, turns two words into a packed pair of 16-bit values and passes
 * it to sub_800E8AC. R0 is the object, R1 points at two words, R2 is an optional pointer to two
 * offsets added after conversion, and R3 is a value whose whole part, in 256ths, is subtracted
 * from the high half. R0 returns 1 when sub_800E8AC was called and 0 when either guard fails.
 * R4–R7 and R14 are pushed first, then R8 and R9, then 8 bytes of locals. The epilogue undoes
 * these steps in reverse order.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
// Address: 0x80A7310
public static void sub_80A7310(RecompContext ctx)
{
    // Entry return address, low bit cleared, checked against the popped return value at the end.
    var _31 = ctx.R14 & ~1u;
    Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
    if (Cycles >= NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    uint _32 = ctx.R13;
    uint _33 = _32 - 20;
    Write32(_33, ctx.R4);
    Write32(_33 + 4, ctx.R5);
    Write32(_33 + 8, ctx.R6);
    Write32(_33 + 12, ctx.R7);
    Write32(_33 + 16, ctx.R14);
    Cycles -= CPUTiming.SequentialSaving(_33, 5);
    ctx.R13 = _32 - 20;
    // R8 and R9 are pushed by way of R6 and R7 and come back through R3 and R4 in the epilogue.
    ctx.R7 = ctx.R9;
    ctx.R6 = ctx.R8;
    uint _34 = ctx.R13;
    uint _35 = _34 - 8;
    Write32(_35, ctx.R6);
    Write32(_35 + 4, ctx.R7);
    Cycles -= CPUTiming.SequentialSaving(_35, 2);
    ctx.R13 = _34 - 8;
    // Reserves 8 bytes: [SP] later holds the stacked argument for sub_800E8AC and [SP+4] the
    // packed pair.
    ctx.R13 = ctx.R13 - 8;
    // R12 keeps the object pointer, R4 the pointer to the two words and R5 the optional offset
    // pointer for the rest of the method.
    ctx.R12 = ctx.R0;
    ctx.R4 = ctx.R1;
    ctx.R5 = ctx.R2;
    ctx.R0 = ctx.R0 + 80;
    ctx.R1 = Loads.Halfword(ctx.R0, 8388736);
    ctx.R0 = 128;
    // 128 << 2 gives mask 0x200, so only bit 9 of the halfword at offset 80 matters; a clear bit
    // returns 0.
    ctx.R0 = ctx.R0 << 2;
    ctx.R0 = ctx.R0 & ctx.R1;
    uint _36 = ctx.R0;
    uint _37 = 0;
    uint _38 = _36 - _37;
    ctx.Z = _38 == 0;
    ctx.C = _36 >= _37;
    ctx.V = (int)((_36 ^ _37) & (_36 ^ _38)) < 0;
    if (ctx.Z)
    {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
        ctx.R0 = ctx.R12;
        ctx.R0 = Loads.Word(ctx.R0 + 92, 536944641);
        ctx.R8 = ctx.R0;
        ctx.R0 = 1;
        // 0 - 1 gives 0xFFFFFFFF; a word at offset 92 equal to it also returns 0, otherwise it
        // stays in R8 as the first argument to sub_800E8AC.
        ctx.R0 = 0 - ctx.R0;
        uint _39 = ctx.R8;
        uint _40 = ctx.R0;
        uint _41 = _39 - _40;
        ctx.Z = _41 == 0;
        ctx.C = _39 >= _40;
        ctx.V = (int)((_39 ^ _40) & (_39 ^ _41)) < 0;
        if (ctx.Z)
        {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 3657488896);
            uint _42 = ctx.R0;
            uint _43 = 0;
            uint _44 = _42 - _43;
            ctx.N = (int)_44 < 0;
            ctx.V = (int)((_42 ^ _43) & (_42 ^ _44)) < 0;
            // N equal to V means the word is not negative; a negative word gets 255 added so the
            // shifts below divide by 256 rounding toward zero.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }
            Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 1, 2);
            // Left 8 then logical right 16 keeps bits 8 to 23, the low 16 bits of the quotient;
            // e.g. 0x1280 gives 0x12, and -300 raised to -45 gives 0xFFFF (-1).
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = 4294901760;
            ctx.R9 = ctx.R1;
            // Only the low half of the local word is set here; its high half is overwritten from
            // the second word just after.
            ctx.R2 = Loads.Word(ctx.R13 + 4, 1124221698);
            ctx.R2 = ctx.R2 & ctx.R1;
            ctx.R2 = ctx.R2 | ctx.R0;
            Write32(ctx.R13 + 4, ctx.R2);
            ctx.R0 = Loads.Word(ctx.R4 + 4, 3657488896);
            uint _45 = ctx.R0;
            uint _46 = 0;
            uint _47 = _45 - _46;
            ctx.N = (int)_47 < 0;
            ctx.V = (int)((_45 ^ _46) & (_45 ^ _47)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }
            Cycles += 4 + CPUTiming.ROMFetch(13, 3, 4, 1, 3);
            // The second word goes through the same rounding and lands in the high half, with
            // 0xFFFF in R6 keeping the low half.
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R0 = ctx.R0 << 16;
            ctx.R6 = 65535;
            ctx.R4 = ctx.R6;
            ctx.R4 = ctx.R4 & ctx.R2;
            ctx.R4 = ctx.R4 | ctx.R0;
            Write32(ctx.R13 + 4, ctx.R4);
            // R2 is the signed high half; R7 becomes it minus the word four bytes past a fixed
            // address, plus the signed halfword at object offset 106, plus 2, and later goes in R3
            // to sub_800E8AC.
            ctx.R2 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = 33791448;
            ctx.R0 = Loads.Word(ctx.R0 + 4, 1180780129);
            ctx.R0 = ctx.R2 - ctx.R0;
            ctx.R1 = ctx.R12;
            ctx.R1 = ctx.R1 + 106;
            ctx.R7 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 478616711);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R7 = ctx.R0 + 2;
            // R3 is divided by 256 the same way and its whole part is subtracted from the high
            // half; R7 above was taken before this subtraction.
            uint _48 = ctx.R3;
            uint _49 = 0;
            uint _50 = _48 - _49;
            ctx.N = (int)_50 < 0;
            ctx.V = (int)((_48 ^ _49) & (_48 ^ _50)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 255;
            }
            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            ctx.R0 = (uint)((int)ctx.R3 >> 8);
            ctx.R0 = ctx.R2 - ctx.R0;
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = ctx.R6;
            ctx.R2 = ctx.R2 & ctx.R4;
            ctx.R2 = ctx.R2 | ctx.R0;
            Write32(ctx.R13 + 4, ctx.R2);
            uint _51 = ctx.R5;
            ctx.Z = _51 == 0;
            // With R5 zero the offsets are skipped; otherwise the word at R5 is added to the low
            // half and the word at R5+4 to the high half, each cut to 16 bits with the other half
            // kept.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3, 0, 3);
                ctx.R1 = Loads.Word(ctx.R5, 2281736192);
                ctx.R0 = ctx.R13 + 4;
                ctx.R0 = Loads.Halfword(ctx.R0, 67699721);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = ctx.R1 >> 16;
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R2 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = Loads.Word(ctx.R5 + 4, 67699721);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 << 16;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13 + 4, ctx.R0);
            }
            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            // Object address plus 60 goes to [SP] as the stacked argument; R0 is the word from
            // offset 92, R1 points at the packed pair, R2 is 0 and R3 is R7.
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 60;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R13 + 4;
            ctx.R2 = 0;
            uint _52 = ctx.R7;
            uint _53 = 0;
            uint _54 = _52 + _53;
            ctx.N = (int)_54 < 0;
            ctx.Z = _54 == 0;
            ctx.C = _54 < _52;
            ctx.V = (int)((_52 ^ _54) & (_53 ^ _54)) < 0;
            ctx.R3 = _54;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902731;
            Funcs.sub_800E8AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902730)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Returns 1 after the call; the fall-through below returns 0 when a guard failed.
            uint _55 = 1;
            ctx.N = (int)_55 < 0;
            ctx.Z = _55 == 0;
            ctx.R0 = _55;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_80a75a8;
        }
    }
    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    uint _56 = 0;
    ctx.N = (int)_56 < 0;
    ctx.Z = _56 == 0;
    ctx.R0 = _56;
    l_80a75a8:
    Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
    // Drops the 8 local bytes, then restores R8 and R9 through R3 and R4 before popping R4–R7.
    ctx.R13 = ctx.R13 + 8;
    uint _57 = ctx.R13;
    uint _58 = _57;
    ctx.R3 = Read32(_58, 1184974497);
    ctx.R4 = Read32(_58 + 4, 1184974497);
    Cycles -= CPUTiming.SequentialSaving(_58, 2);
    ctx.R13 = _57 + 8;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    uint _59 = ctx.R13;
    uint _60 = _59;
    ctx.R4 = Read32(_60, 1191724808);
    ctx.R5 = Read32(_60 + 4, 1191724808);
    ctx.R6 = Read32(_60 + 8, 1191724808);
    ctx.R7 = Read32(_60 + 12, 1191724808);
    Cycles -= CPUTiming.SequentialSaving(_60, 4);
    ctx.R13 = _59 + 16;
    uint _61 = ctx.R13;
    uint _62 = _61;
    ctx.R1 = Read32(_62, 3036722432);
    ctx.R13 = _61 + 4;
    uint _63 = ctx.R1;
    Cycles += CPUTiming.JumpCycles(_63, (_63 & 1u) != 0);
    // A match returns normally, a target within 0xDA bytes after this routine's start raises
    // JumpError, and anything else goes to IndirectJump.
    if ((_63 & ~1u) != _31)
    {
        if ((_63 & ~1u) - 0x80a7312 < 0xda)
            throw Recomp.JumpError("sub_80A7310", 134902762, _63);
        Recomp.IndirectJump(ctx, _63);
    }
}

    }
}
