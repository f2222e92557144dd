/*
 * Runs RunAxAnimationFrame for an object whose pointer arrives in R0. If the low byte of R1 is
 * nonzero, the halfword at offset 110 is cleared and exactly one frame runs. Otherwise the
 * halfword at offset 108 is added to the one at offset 110, and one frame runs for each 256 taken
 * back off while the sum stays above 255. R4–R7 and R14 sit on the stack across the calls, and the
 * cycle counter is charged as the steps run.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
// Address: 0x80A72B8
public static void sub_80A72B8(RecompContext ctx)
{
    // Entry return address with its low bit cleared; the epilogue compares the popped return value
    // against it to tell a plain return from a redirected one.
    var _10 = ctx.R14 & ~1u;
    Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Cycles >= NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    // Pushes R4–R7 and R14 as a 20-byte block with the lowest register at the lowest address; the
    // epilogue pops the same layout.
    uint _11 = ctx.R13;
    uint _12 = _11 - 20;
    Write32(_12, ctx.R4);
    Write32(_12 + 4, ctx.R5);
    Write32(_12 + 8, ctx.R6);
    Write32(_12 + 12, ctx.R7);
    Write32(_12 + 16, ctx.R14);
    Cycles -= CPUTiming.SequentialSaving(_12, 5);
    ctx.R13 = _11 - 20;
    ctx.R6 = ctx.R0;
    // Shifting left by 24 keeps only the low byte of R1, so Z is set exactly when that byte is
    // zero and higher bits of the argument play no part.
    ctx.R1 = ctx.R1 << 24;
    uint _13 = ctx.R1;
    ctx.Z = _13 == 0;
    if (ctx.Z)
    {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        ctx.R1 = ctx.R6;
        ctx.R1 = ctx.R1 + 110;
        // Clearing the counter at offset 110 before the single frame drops any remainder left by
        // earlier calls.
        ctx.R0 = 0;
        Write16(ctx.R1, (ushort)ctx.R0);
        uint _14 = ctx.R6;
        uint _15 = 0;
        // Adding zero copies R6 into R0 as the call argument and sets N and Z from it; C and V
        // always come out false here.
        uint _16 = _14 + _15;
        ctx.N = (int)_16 < 0;
        ctx.Z = _16 == 0;
        ctx.C = _16 < _14;
        ctx.V = (int)((_14 ^ _16) & (_15 ^ _16)) < 0;
        ctx.R0 = _16;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 gets a value one past the resume point given to TryResumeAt; if an unwind is in
        // progress and cannot resume there, the method returns at once without popping its stack
        // block.
        ctx.R14 = 134902481;
        Funcs.RunAxAnimationFrame(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902480)) return;
        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto l_80a72f8;
    }
    Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 1, 1);
    ctx.R5 = ctx.R6;
    ctx.R5 = ctx.R5 + 110;
    ctx.R0 = ctx.R6;
    ctx.R0 = ctx.R0 + 108;
    ctx.R0 = Loads.Halfword(ctx.R0, 406853696);
    ctx.R1 = Loads.Halfword(ctx.R5, 2150137896);
    // Adds the step at offset 108 to the counter at offset 110 and stores the 16-bit sum; the
    // shift pair below sign-extends it for the signed compare with 255.
    ctx.R0 = ctx.R0 + ctx.R1;
    Write16(ctx.R5, (ushort)ctx.R0);
    ctx.R0 = ctx.R0 << 16;
    ctx.R0 = (uint)((int)ctx.R0 >> 16);
    uint _17 = ctx.R0;
    uint _18 = 255;
    uint _19 = _17 - _18;
    ctx.N = (int)_19 < 0;
    ctx.Z = _19 == 0;
    ctx.C = _17 >= _18;
    ctx.V = (int)((_17 ^ _18) & (_17 ^ _19)) < 0;
    if (ctx.Z || ctx.N != ctx.V)
    {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        // R7 holds 0xFFFFFF00 (-256) for the whole loop; adding it and storing 16 bits takes 256
        // off the counter.
        ctx.R0 = 4294967040;
        ctx.R7 = ctx.R0;
        // One frame per 256 removed, stopping once the signed counter is 255 or less, so the
        // remainder carries over; e.g. 384 + 256 = 640 runs two frames and leaves 128.
        while (true)
        {
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R4 = ctx.R5;
            ctx.R1 = Loads.Halfword(ctx.R5, 2150137896);
            ctx.R0 = ctx.R7 + ctx.R1;
            Write16(ctx.R5, (ushort)ctx.R0);
            uint _20 = ctx.R6;
            uint _21 = 0;
            uint _22 = _20 + _21;
            ctx.N = (int)_22 < 0;
            ctx.Z = _22 == 0;
            ctx.C = _22 < _20;
            ctx.V = (int)((_20 ^ _22) & (_21 ^ _22)) < 0;
            ctx.R0 = _22;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134902525;
            Funcs.RunAxAnimationFrame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902524)) return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0;
            // The loop test re-reads the counter from memory through R4, a copy of R5, as a
            // sign-extended halfword after each call.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3707034868);
            uint _23 = ctx.R0;
            uint _24 = 255;
            uint _25 = _23 - _24;
            ctx.N = (int)_25 < 0;
            ctx.Z = _25 == 0;
            ctx.C = _23 >= _24;
            ctx.V = (int)((_23 ^ _24) & (_23 ^ _25)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                break;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    l_80a72f8:
    Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint _26 = ctx.R13;
    uint _27 = _26;
    ctx.R4 = Read32(_27, 1191200512);
    ctx.R5 = Read32(_27 + 4, 1191200512);
    ctx.R6 = Read32(_27 + 8, 1191200512);
    ctx.R7 = Read32(_27 + 12, 1191200512);
    Cycles -= CPUTiming.SequentialSaving(_27, 4);
    ctx.R13 = _26 + 16;
    uint _28 = ctx.R13;
    uint _29 = _28;
    ctx.R0 = Read32(_29, 0);
    ctx.R13 = _28 + 4;
    uint _30 = ctx.R0;
    Cycles += CPUTiming.JumpCycles(_30, (_30 & 1u) != 0);
    // A target matching the entry return address ends normally; one inside the 0x56 bytes after
    // this routine's start raises JumpError; any other goes to IndirectJump.
    if ((_30 & ~1u) != _10)
    {
        if ((_30 & ~1u) - 0x80a72ba < 0x56)
            throw Recomp.JumpError("sub_80A72B8", 134902536, _30);
        Recomp.IndirectJump(ctx, _30);
    }
}

    }
}
