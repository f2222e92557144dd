/*
 * Four menu routines share one heap structure whose pointer is kept in the word at 0x203B3FC, and
 * they are written as register and memory operations on a RecompContext. sub_803B050 allocates
 * that structure and fills it. It also builds a halfword list at offset 0xA0 and creates the menu.
 * sub_803B100, sub_803B120 and sub_803B168 only read the pointer back, so they depend on
 * sub_803B050 having stored it first. Every routine charges Scheduler.Cycles and gives pending
 * events a chance to run once the total reaches NextEvent. After each helper call a routine
 * returns early if an unwind is in progress and cannot resume at that call's return point.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        // sub_803B050
        public static void sub_803B050(RecompContext ctx)
        {
            // The return address is saved with bit 0 cleared. At exit the popped address is
            // compared with it, and only a mismatch leads to the range check and the indirect
            // jump.
            uint savedR14 = ctx.R14 & ~1u;
Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
    Recomp.HandleEvents(ctx);
}

            // Pushes a 20-byte frame with R4 at the lowest address and R14 at offset 0x10. The
            // epilogue pops the same words in the same order, so the two must change together.
            ctx.R13 = unchecked(ctx.R13 - 0x14);
            Write32(ctx.R13, ctx.R4);
            Write32(unchecked(ctx.R13 + 0x4), ctx.R5);
            Write32(unchecked(ctx.R13 + 0x8), ctx.R6);
            Write32(unchecked(ctx.R13 + 0xC), ctx.R7);
            Write32(unchecked(ctx.R13 + 0x10), ctx.R14);
            // One multi-word transfer gets cheaper sequential access after its first word, so
            // those cycles are subtracted here.
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
            ctx.R4 = 0x203B3FC;
            // Allocation arguments: R0 = 0xF4 << 2 = 0x3D0 (976 bytes) and R1 = 8; the flag
            // updates mirror the instructions.
            ctx.R0 = 0xF4;
            ctx.C = (ctx.R0 & 0x40000000) != 0; ctx.R0 = unchecked(ctx.R0 << 2);
            ctx.R1 = 0x8; ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return point with bit 0 set, while TryResumeAt receives the same
            // address with bit 0 clear. Every call below uses this pattern.
            ctx.R14 = 0x803B05F;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B05E)) { return; }
Scheduler.Cycles += ROMFetch(3, 3, 3, 0, 0);
            ctx.R1 = 0x3;
            // The returned pointer (ptr) is published at 0x203B3FC before anything else uses it.
            // Then [ptr+0x34] = 3 and [ptr+0x38] = ptr+0x84.
            Write32(ctx.R4, ctx.R0);
            Write32(unchecked(ctx.R0 + 0x34), ctx.R1);
            ctx.R1 = ctx.R0;
            ctx.R1 = unchecked(ctx.R1 + 0x84);
            Write32(unchecked(ctx.R0 + 0x38), ctx.R1);
            { uint _a = ctx.R0; ctx.R0 = unchecked(_a + 0x3C); ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < _a; ctx.V = unchecked((int)((_a ^ ctx.R0) & (0x3C ^ ctx.R0)) < 0); }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B071;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B070)) { return; }
Scheduler.Cycles += 7 + ROMFetch(5, 2, 4, 7, 2);
            // The pointer is reloaded through R4, which still holds 0x203B3FC across the call.
            ctx.R1 = Word(ctx.R4, 0x500050);
            ctx.R2 = Word(unchecked(ctx.R1 + 0x34), 0x18801880);
            // Destination = ptr + 0x3C + count*24, where count is the word at ptr+0x34. With the 3
            // stored above, 3*24 = 72 = 0x48, giving ptr+0x84, the same address placed in
            // ptr+0x38.
            ctx.R0 = unchecked(ctx.R2 << 1);
            ctx.R0 = unchecked(ctx.R0 + ctx.R2);
            ctx.R0 = unchecked(ctx.R0 << 3);
            ctx.R1 = unchecked(ctx.R1 + ctx.R0);
            ctx.R1 = unchecked(ctx.R1 + 0x3C);
            ctx.R0 = 0x80E7F54;
unchecked
{
    // Runs exactly once, because i = 12 fails the test, so it loads three consecutive words into
    // R2, R3 and R5.
    for (uint i = 0; i < 12; i += 12)
    {
        uint _src = ctx.R0;
        ctx.R2 = Read32(unchecked(_src + i), 0xC82CC82C);
        ctx.R3 = Read32(unchecked(_src + i + 0x4), 0xC82CC82C);
        ctx.R5 = Read32(unchecked(_src + i + 0x8), 0xC82CC82C);
    }
    Scheduler.Cycles -= SequentialSaving(ctx.R0, 3);
}
            ctx.R0 = unchecked(ctx.R0 + 0xC);
unchecked
{
    // Stores those three words at R1. R0 and R1 then each advance 12, so the second pair copies
    // the next 12 bytes, 24 bytes in all.
    for (uint i = 0; i < 12; i += 12)
    {
        uint _dst = ctx.R1;
        Write32(unchecked(_dst + i), ctx.R2);
        Write32(unchecked(_dst + i + 0x4), ctx.R3);
        Write32(unchecked(_dst + i + 0x8), ctx.R5);
    }
    Scheduler.Cycles -= SequentialSaving(ctx.R1, 3);
}
            ctx.R1 = unchecked(ctx.R1 + 0xC);
unchecked
{
    for (uint i = 0; i < 12; i += 12)
    {
        uint _src = ctx.R0;
        ctx.R2 = Read32(unchecked(_src + i), 0x68206820);
        ctx.R3 = Read32(unchecked(_src + i + 0x4), 0x68206820);
        ctx.R5 = Read32(unchecked(_src + i + 0x8), 0x68206820);
    }
    Scheduler.Cycles -= SequentialSaving(ctx.R0, 3);
}
            ctx.R0 = unchecked(ctx.R0 + 0xC);
unchecked
{
    for (uint i = 0; i < 12; i += 12)
    {
        uint _dst = ctx.R1;
        Write32(unchecked(_dst + i), ctx.R2);
        Write32(unchecked(_dst + i + 0x4), ctx.R3);
        Write32(unchecked(_dst + i + 0x8), ctx.R5);
    }
    Scheduler.Cycles -= SequentialSaving(ctx.R1, 3);
}
            ctx.R1 = unchecked(ctx.R1 + 0xC);
            // Sets the word at offset 0x14 of the 24-byte record just copied (ptr+0x98) to
            // ptr+0x9C.
            ctx.R0 = Word(ctx.R4, 0x309C309C);
            ctx.R1 = Word(unchecked(ctx.R0 + 0x38), 0x61486148);
            { uint _a = ctx.R0; ctx.R0 = unchecked(_a + 0x9C); ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < _a; ctx.V = unchecked((int)((_a ^ ctx.R0) & (0x9C ^ ctx.R0)) < 0); }
            Write32(unchecked(ctx.R1 + 0x14), ctx.R0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B095;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B094)) { return; }
Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // Calls ShowWindows with R0 = ptr+0x3C, R1 = 1 and R2 = 1.
            ctx.R0 = Word(ctx.R4, 0x21012101);
            { uint _a = ctx.R0; ctx.R0 = unchecked(_a + 0x3C); ctx.C = ctx.R0 < _a; ctx.V = unchecked((int)((_a ^ ctx.R0) & (0x3C ^ ctx.R0)) < 0); }
            ctx.R1 = 0x1;
            ctx.R2 = 0x1; ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B0A1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B0A0)) { return; }
Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
            // Loop setup: R2 counts matches and starts at 0. R3 is the current index, R5 the byte
            // offset of a 12-byte record in the table at 0x812F1F8, and R6 holds (index+1) << 16.
            // R7 = 0xCB << 1 = 406 is the last index.
            ctx.R2 = 0x0;
            ctx.R3 = 0x0;
            ctx.R7 = 0xCB;
            ctx.R7 = unchecked(ctx.R7 << 1);
            ctx.R6 = 0x80;
            ctx.R6 = unchecked(ctx.R6 << 9);
            ctx.R5 = 0x0;
            while (true)
            {
Scheduler.Cycles += 3 + ROMFetch(4, 2, 2, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
    Recomp.HandleEvents(ctx);
}
                ctx.R0 = 0x812F1F8;
                ctx.R0 = unchecked(ctx.R5 + ctx.R0);
                ctx.R1 = 0x2;
                // Reads the sign-extended halfword at offset 2 of record R3.
                ctx.R0 = SignedHalfword(unchecked(ctx.R0 + ctx.R1), 0x280A280A);
                ctx.R4 = 0x203B3FC;
                { int _r = unchecked((int)ctx.R0 - (int)(0xA)); ctx.Z = _r == 0; }
                if (!ctx.Z)
                {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                    ctx.R0 = Word(ctx.R4, 0x30A030A0);
                    ctx.R1 = unchecked(ctx.R2 << 1);
                    ctx.R0 = unchecked(ctx.R0 + 0xA0);
                    ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                    Write16(ctx.R0, unchecked((ushort)ctx.R3));
                    ctx.R2 = unchecked(ctx.R2 + 0x1);
                }
Scheduler.Cycles += ROMFetch(8, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R3 = 0x80;
                ctx.R3 = unchecked(ctx.R3 << 9);
                ctx.R6 = unchecked(ctx.R6 + ctx.R3);
                ctx.R5 = unchecked(ctx.R5 + 0xC);
                // R3 becomes the next index, taken from the old R6 >> 16. The loop ends when that
                // index is signed-greater than 406, so indices 0 to 406 (407 records) are scanned.
                // After index 406, R3 = 407 exits.
                ctx.R3 = unchecked((uint)((int)ctx.R0 >> 16));
                { int _r = unchecked((int)ctx.R3 - (int)ctx.R7); ctx.N = _r < 0; ctx.Z = _r == 0; ctx.V = unchecked((int)((ctx.R3 ^ ctx.R7) & (ctx.R3 ^ _r)) < 0); }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
Scheduler.Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
            // CreateMenuOnWindow receives R0 = ptr, R1 = the match count, R2 = 10 and R3 = the
            // word at ptr+0x34.
            ctx.R0 = Word(ctx.R4, 0x1C111C11);
            ctx.R3 = Word(unchecked(ctx.R0 + 0x34), 0x220A220A);
            ctx.R1 = unchecked(ctx.R2 + 0x0); ctx.C = ctx.R1 < ctx.R2; ctx.V = unchecked((int)((ctx.R2 ^ ctx.R1) & (0x0 ^ ctx.R1)) < 0);
            ctx.R2 = 0xA; ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B0E5;
            Funcs.CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B0E4)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B0E9;
            Funcs.sub_803B204(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B0E8)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B0ED;
            Funcs.sub_803B284(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B0EC)) { return; }
Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Returns 1 in R0.
            ctx.R0 = 0x1; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
// Pops R4 to R7 from the frame in a single pass, then pops the saved return address into R1.
unchecked
{
    for (uint i = 0; i < 16; i += 16)
    {
        uint _src = ctx.R13;
        ctx.R4 = Read32(unchecked(_src + i), 0x47084708);
        ctx.R5 = Read32(unchecked(_src + i + 0x4), 0x47084708);
        ctx.R6 = Read32(unchecked(_src + i + 0x8), 0x47084708);
        ctx.R7 = Read32(unchecked(_src + i + 0xC), 0x47084708);
    }
    Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
}
            ctx.R13 = unchecked(ctx.R13 + 0x10);
            ctx.R1 = Read32(ctx.R13, 0xB3FCB3FC);
            ctx.R13 = unchecked(ctx.R13 + 0x4);
            Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // The unsigned subtraction folds a range test into one comparison, since addresses
            // below 0x803B052 wrap to large values. Only 0x803B052 to 0x803B0FF (0x803B052 + 0xAE
            // = 0x803B100) throws JumpError; any other mismatched address goes to IndirectJump.
            if ((ctx.R1& ~1u) != savedR14)
            {
                if ((ctx.R1& ~1u) - 0x803B052u < 0xAEu)
                {
                    throw Recomp.JumpError("sub_803B050", 0x803B0F2u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        // sub_803B100
        public static void sub_803B100(RecompContext ctx)
        {
            uint savedR14 = ctx.R14 & ~1u;
Scheduler.Cycles += 2 + ROMFetch(3, 2, 3, 1, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
    Recomp.HandleEvents(ctx);
}

            // Pushes only R14, in a 4-byte frame.
            Write32(unchecked(ctx.R13 - 0x4), ctx.R14);
            ctx.R13 = unchecked(ctx.R13 - 0x4);
            // R1 = the low 16 bits of R0, sign-extended. For example, 0x0001FFFF becomes
            // 0xFFFFFFFF (-1) and 0x00000005 stays 5.
            ctx.R1 = unchecked(ctx.R0 + 0x0); ctx.V = unchecked((int)((ctx.R0 ^ ctx.R1) & (0x0 ^ ctx.R1)) < 0);
            ctx.R1 = unchecked(ctx.R1 << 16);
            ctx.C = (ctx.R1 & 0x8000) != 0;
            ctx.R1 = unchecked((uint)((int)ctx.R1 >> 16)); ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
            ctx.R0 = 0x203B3FC;
            // Calls MoveMenuToEntryId with R0 = ptr and R1 = that extended id, then runs
            // sub_803B204 and sub_803B284 in that order.
            ctx.R0 = Word(ctx.R0, 0xFBB4FBB4);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B111;
            Funcs.MoveMenuToEntryId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B110)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B115;
            Funcs.sub_803B204(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B114)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B119;
            Funcs.sub_803B284(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B118)) { return; }
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // The return address is popped into R0, so at return R0 holds that address rather than
            // a value from the calls.
            ctx.R0 = Read32(ctx.R13, 0xB3FCB3FC);
            ctx.R13 = unchecked(ctx.R13 + 0x4);
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // Addresses 0x803B102 to 0x803B11F (0x803B102 + 0x1E) throw; any other mismatch jumps
            // indirectly.
            if ((ctx.R0& ~1u) != savedR14)
            {
                if ((ctx.R0& ~1u) - 0x803B102u < 0x1Eu)
                {
                    throw Recomp.JumpError("sub_803B100", 0x803B11Au, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        // sub_803B120
        public static void sub_803B120(RecompContext ctx)
        {
            uint savedR14 = ctx.R14 & ~1u;
Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 2, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
    Recomp.HandleEvents(ctx);
}

            // Pushes R4 and R14, so R4 keeps 0x203B3FC across the calls below.
            ctx.R13 = unchecked(ctx.R13 - 0x8);
            Write32(ctx.R13, ctx.R4);
            Write32(unchecked(ctx.R13 + 0x4), ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R4 = 0x203B3FC;
            // Calls GetKeyPress with R0 = ptr.
            ctx.R0 = Word(ctx.R4, 0xFCBBFCBB);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803B12B;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B12A)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint _r = unchecked(ctx.R0 - 0x1); ctx.Z = _r == 0; ctx.C = ctx.R0 >= 0x1; ctx.V = unchecked((int)((ctx.R0 ^ 0x1) & (ctx.R0 ^ _r)) < 0); }
            if (ctx.Z)
            {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x3; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                { uint _r = unchecked(ctx.R0 - 0x2); ctx.Z = _r == 0; ctx.C = ctx.R0 >= 0x2; ctx.V = unchecked((int)((ctx.R0 ^ 0x2) & (ctx.R0 ^ _r)) < 0); }
                if (ctx.Z)
                {
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x1; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803B139;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B138)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x2; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 0xF7D8F7D8);
                    ctx.R1 = 0x1; ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803B14D;
                    Funcs.MenuCursorUpdate(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B14C)) { return; }
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of MenuCursorUpdate's result is tested, because shifting
                    // left by 24 discards the rest. A result of 0x100 therefore counts as zero and
                    // returns 0.
                    ctx.R0 = unchecked(ctx.R0 << 24);
                    { int _r = unchecked((int)ctx.R0 - (int)(0x0)); ctx.N = _r < 0; ctx.Z = _r == 0; ctx.C = unchecked(ctx.R0 >= (0x0)); ctx.V = unchecked((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ _r)) < 0); }
                    if (ctx.Z)
                    {
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x0; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
// A nonzero low byte runs sub_803B204 and then sub_803B284, and returns 1.
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803B15B;
                        Funcs.sub_803B204(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B15A)) { return; }
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803B15F;
                        Funcs.sub_803B284(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B15E)) { return; }
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0x1; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                    }
                }
            }
Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 first and then the return address into R1, matching the push order.
            ctx.R4 = Read32(ctx.R13, 0x47084708);
            ctx.R13 = unchecked(ctx.R13 + 0x4);
            ctx.R1 = Read32(ctx.R13, 0x0);
            ctx.R13 = unchecked(ctx.R13 + 0x4);
            Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            if ((ctx.R1& ~1u) != savedR14)
            {
                // Addresses 0x803B122 to 0x803B165 (0x803B122 + 0x44) throw JumpError.
                if ((ctx.R1& ~1u) - 0x803B122u < 0x44u)
                {
                    throw Recomp.JumpError("sub_803B120", 0x803B164u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Returns the halfword from the list at ptr+0xA0 at index h1E*h1C + h18, where each h is
        /// the signed halfword at that offset of the structure. For example, 2*5 + 3 = 13 gives
        /// byte offset 26 and reads ptr+0xBA. It uses no stack and returns through R14 directly.
        /// </summary>
        public static void sub_803B168(RecompContext ctx)
        {
            uint savedR14 = ctx.R14 & ~1u;
Scheduler.Cycles += 6 + ROMFetch(5, 1, 5, 2, 5);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
    Recomp.HandleEvents(ctx);
}

            ctx.R0 = 0x203B3FC;
            ctx.R0 = Word(ctx.R0, 0x5E425E42);
            ctx.R1 = 0x1E;
            ctx.R2 = SignedHalfword(unchecked(ctx.R0 + ctx.R1), 0x5EC15EC1);
            ctx.R3 = 0x1C;
            ctx.R1 = SignedHalfword(unchecked(ctx.R0 + ctx.R3), 0x23182318);
// Multiply charges cycles based on R1's value before the product overwrites it.
Scheduler.Cycles += Multiply(ctx.R1);
            ctx.R1 = unchecked(ctx.R2 * ctx.R1);
            ctx.R3 = 0x18;
            ctx.R2 = SignedHalfword(unchecked(ctx.R0 + ctx.R3), 0x490049);
            ctx.R1 = unchecked(ctx.R1 + ctx.R2);
            // The index is doubled because list entries are 2 bytes wide.
            ctx.R1 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R0 + 0xA0);
            { uint _a = ctx.R0; ctx.R0 = unchecked(_a + ctx.R1); ctx.C = ctx.R0 < _a; ctx.V = unchecked((int)((_a ^ ctx.R0) & (ctx.R1 ^ ctx.R0)) < 0); }
            ctx.R1 = 0x0;
            ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
            // The result is sign-extended into R0.
            ctx.R0 = SignedHalfword(unchecked(ctx.R0 + ctx.R1), 0xB3FCB3FC);
            Scheduler.Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            if ((ctx.R14& ~1u) != savedR14)
            {
                // Addresses 0x803B16A to 0x803B18B (0x803B16A + 0x22) throw; any other mismatched
                // R14 jumps indirectly.
                if ((ctx.R14& ~1u) - 0x803B16Au < 0x22u)
                {
                    throw Recomp.JumpError("sub_803B168", 0x803B186u, ctx.R14);
                }
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
    }
}
