/*
 * Manages a 0x138-byte block whose pointer is kept in the word at 0x203b3f0, running each routine
 * against an emulated CPU context that holds registers and flags, and charging Scheduler.Cycles as
 * it goes. sub_803A45C allocates the block, stores the pointer and enters state 0 through
 * sub_803A504. sub_803A504 writes a state into the block's first word and then fills and shows the
 * window records through sub_803A51C. sub_803A48C dispatches on that state word, and sub_803A4E8
 * frees the block and zeroes the slot. The middle methods read through the slot directly, so they
 * rely on sub_803A45C having run first.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using Funcs = RecompiledFuncs.Funcs;
using CPUTiming = LibRecomp.CPUTiming;
using System;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Resets input and calls ShowWindows with (0, 1, 1). It then allocates 0x138 bytes with R1
        /// = 8, stores the returned pointer at 0x203b3f0 and calls sub_803A504 with R0 = 0. It
        /// returns 1 in R0. R4 is pushed and popped because the body overwrites it with the slot
        /// address.
        /// </summary>
        public static void sub_803A45C(RecompContext ctx) {
    uint returnTarget;
    // This is the caller's return address with bit 0 cleared. At exit the popped address is
    // compared with it to choose between a plain C# return and a dispatched jump.
    returnTarget = ctx.R14 & 0xfffffffe;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    // Pending scheduler events are serviced once at entry, before any guest register or memory
    // changes.
    if (Scheduler.NextEvent <= Scheduler.Cycles) {
        Recomp.HandleEvents(ctx);
    }
    Memory.Write32(ctx.R13 - 8,ctx.R4);
    Memory.Write32(ctx.R13 - 4,ctx.R14);
    // Two consecutive stack words were stored, so SequentialSaving takes cycles back off the
    // charge for the sequential access.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8,2);
    ctx.R13 = ctx.R13 - 8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Each call sets R14 to the following address with bit 0 set. If an unwind is under way and
    // cannot resume at that address, this method returns at once so the unwind continues up the C#
    // stack.
    ctx.R14 = 0x803a463;
    RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a462)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 0;
    ctx.R1 = 1;
    ctx.R2 = 1;
    ctx.N = (int)ctx.R2 < 0;
    ctx.Z = ctx.R2 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a46d;
    RecompiledFuncs.Funcs.ShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a46c)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
    ctx.R4 = 0x203b3f0;
    ctx.R0 = 0x9c;
    // C takes the bit shifted out of bit 31. 0x9c has that bit clear, so C is false and R0 becomes
    // 0x138 (312), the allocation size.
    ctx.C = (ctx.R0 & 0x80000000) != 0;
    ctx.R0 = ctx.R0 << 1;
    ctx.R1 = 8;
    ctx.N = (int)ctx.R1 < 0;
    ctx.Z = ctx.R1 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a479;
    RecompiledFuncs.Funcs.MemoryAlloc(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a478)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    // R0 is MemoryAlloc's result. Storing it at 0x203b3f0 makes it the block that every other
    // method here reads through that slot.
    Memory.Write32(ctx.R4, ctx.R0);
    ctx.R0 = 0;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a481;
    RecompiledFuncs.Funcs.sub_803A504(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a480)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R0 = 1;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    // Pops the saved R4, then pops the return address into R1, which leaves the 1 set above in R0
    // as the result.
    ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
    ctx.R13 = ctx.R13 + 4;
    ctx.R1 = Memory.Read32(ctx.R13, 3018896368u);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
    // A mismatch means the stack held another return address. A target from 0x803a45e up to 0x2e
    // bytes on throws JumpError, and any other target goes to IndirectJump. The unsigned
    // subtraction wraps lower addresses to huge values: 0x803a470 gives 0x12 and throws, while
    // 0x8000000 wraps and is dispatched.
    if ((ctx.R1 & ~1u) != returnTarget) {
        if ((ctx.R1 & ~1u) - 0x803a45e < 0x2e) {
          throw Recomp.JumpError("sub_803A45C", 0x803a486, ctx.R1);
        } else {
          Recomp.IndirectJump(ctx, ctx.R1);
        }
        return;
    }
}


/// <summary>
/// Runs the handler for the block's state word and returns 0 in R0, or 3 when the table entry is
/// 0x803a4dc.
/// </summary>
public static void sub_803A48C(RecompContext ctx) {
    uint returnTarget;
    returnTarget = ctx.R14 & 0xfffffffe;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
    if (Scheduler.NextEvent <= Scheduler.Cycles) {
        Recomp.HandleEvents(ctx);
    }
    Memory.Write32(ctx.R13 - 4,ctx.R14);
    ctx.R13 = ctx.R13 - 4;
    ctx.R0 = 0x203b3f0;
    ctx.R0 = Loads.Word(ctx.R0, 671426565u);
    ctx.R0 = Loads.Word(ctx.R0, 3626227747u);
    // These flags come from comparing the state with 5. C set with Z clear means the state is
    // above 5 unsigned, so such states, including negative ones read as unsigned, skip the table
    // and return 0.
    ctx.Z = ctx.R0 - 5 == 0;
    ctx.C = ctx.R0 >= 5;
    ctx.V = (int)((ctx.R0 ^ 5) & (ctx.R0 ^ (ctx.R0 - 5))) < 0;
    bool returnsZero = true;
    if (ctx.C && !ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // The state times 4 is added to 0x803a4ac, and the word stored there is the handler
        // address. For state 2, 2<<2 = 8, so the entry is read from 0x803a4b4.
        ctx.R0 = ctx.R0 << 2;
        ctx.R1 = 0x803a4ac;
        {
            uint left = ctx.R0;
            uint right = ctx.R1;
            uint result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;
        }
        ctx.R0 = Loads.Word(ctx.R0, 0u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Bit 0 of the entry is ignored. An address that matches no case throws SwitchError.
        switch(ctx.R0 & ~1u) {
    case 0x803a4c4:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a4c9;
    RecompiledFuncs.Funcs.sub_803A740(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a4c8)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
    case 0x803a4ca:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a4cf;
    RecompiledFuncs.Funcs.sub_803A7B0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a4ce)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
    case 0x803a4d0:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a4d5;
    RecompiledFuncs.Funcs.sub_803A810(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a4d4)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
    case 0x803a4d6:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a4db;
    RecompiledFuncs.Funcs.sub_803A86C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a4da)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
    case 0x803a4dc:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // This handler calls nothing and returns 3, so returnsZero is cleared to skip the zeroing
    // below.
    ctx.R0 = 3;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    returnsZero = false;
    break;
            default: throw Recomp.SwitchError("sub_803A48C", 0x803a4a0, ctx.R0);
        }
    }
    // States above 5 and each handler that made a call end here with R0 = 0.
    if (returnsZero) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    // Only the return address was pushed, so one pop restores the stack. Popping into R1 leaves R0
    // as the result.
    ctx.R1 = Memory.Read32(ctx.R13, 0U);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
    if ((ctx.R1 & ~1u) != returnTarget) {
        if ((ctx.R1 & ~1u) - 0x803a48e < 0x58) {
          throw Recomp.JumpError("sub_803A48C", 0x803a4e4, ctx.R1);
        } else {
          Recomp.IndirectJump(ctx, ctx.R1);
        }
        return;
    }
}


/// <summary>
/// Frees the block if the slot at 0x203b3f0 is nonzero, then zeroes the slot. The popped return
/// address lands in R0, so R0 carries no result.
/// </summary>
public static void sub_803A4E8(RecompContext ctx) {
    uint returnTarget;
    returnTarget = ctx.R14 & 0xfffffffe;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (Scheduler.NextEvent <= Scheduler.Cycles) {
        Recomp.HandleEvents(ctx);
    }
    Memory.Write32(ctx.R13 - 8,ctx.R4);
    Memory.Write32(ctx.R13 - 4,ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8,2);
    ctx.R13 = ctx.R13 - 8;
    ctx.R4 = 0x203b3f0;
    ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    // These flags match comparing R0 with zero: no borrow occurs, so C is set, and overflow is
    // impossible, so V is clear.
    ctx.C = true;
    ctx.V = false;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x803a4f7;
        RecompiledFuncs.Funcs.MemoryFree(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a4f6)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        // Zeroing the slot after the free means a repeat call takes the zero branch and does not
        // free the same pointer again.
        Memory.Write32(ctx.R4, ctx.R0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
    ctx.R13 = ctx.R13 + 4;
    ctx.R0 = Memory.Read32(ctx.R13, 3018896368u);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    if ((ctx.R0 & ~1u) != returnTarget) {
        if ((ctx.R0 & ~1u) - 0x803a4ea < 0x1a) {
          throw Recomp.JumpError("sub_803A4E8", 0x803a4fe, ctx.R0);
        } else {
          Recomp.IndirectJump(ctx, ctx.R0);
        }
        return;
    }
}


/// <summary>
/// Stores the R0 argument as the block's state, then calls sub_803A51C and sub_803A5A0 in that
/// order. sub_803A51C reads the new state, so the store must come first. The return address is
/// popped into R0, overwriting the argument.
/// </summary>
public static void sub_803A504(RecompContext ctx) {
    uint returnTarget;
    returnTarget = ctx.R14 & 0xfffffffe;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
    if (Scheduler.NextEvent <= Scheduler.Cycles) {
        Recomp.HandleEvents(ctx);
    }
    Memory.Write32(ctx.R13 - 4,ctx.R14);
    ctx.R13 = ctx.R13 - 4;
    ctx.R1 = 0x203b3f0;
    ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
    // This first word is the state that sub_803A48C dispatches on and sub_803A51C branches on.
    Memory.Write32(ctx.R1, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a511;
    RecompiledFuncs.Funcs.sub_803A51C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a510)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a515;
    RecompiledFuncs.Funcs.sub_803A5A0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a514)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    ctx.R0 = Memory.Read32(ctx.R13, 3018896368u);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    if ((ctx.R0 & ~1u) != returnTarget) {
        if ((ctx.R0 & ~1u) - 0x803a506 < 0x16) {
          throw Recomp.JumpError("sub_803A504", 0x803a516, ctx.R0);
        } else {
          Recomp.IndirectJump(ctx, ctx.R0);
        }
        return;
    }
}


/// <summary>
/// Passes block+0xd8 to RestoreSavedWindows, then fills 24-byte records at 0xd8, 0xf0, 0x108 and
/// 0x120 from the table at 0x80e7e34 according to the state. It then resets input and calls
/// ShowWindows on block+0xd8 with (1, 1). The last record ends at 0x138, the size sub_803A45C
/// allocates.
/// </summary>
public static void sub_803A51C(RecompContext ctx) {
    uint returnTarget;
    returnTarget = ctx.R14 & 0xfffffffe;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
    if (Scheduler.NextEvent <= Scheduler.Cycles) {
        Recomp.HandleEvents(ctx);
    }
    Memory.Write32(ctx.R13 - 0x14,ctx.R4);
    Memory.Write32(ctx.R13 - 0x10,ctx.R5);
    Memory.Write32(ctx.R13 - 0xc,ctx.R6);
    Memory.Write32(ctx.R13 - 8,ctx.R7);
    Memory.Write32(ctx.R13 - 4,ctx.R14);
    // Five words form the 0x14-byte frame: R4 to R7 and the return address. The epilogue restores
    // four of them and pops the fifth as the return target.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 0x14,5);
    ctx.R13 = ctx.R13 - 0x14;
    ctx.R4 = 0x203b3f0;
    ctx.R0 = Loads.Word(ctx.R4, 4157339595u);
    {
        uint left = ctx.R0;
        uint right = 0xd8;
        uint result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a529;
    RecompiledFuncs.Funcs.RestoreSavedWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a528)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // R1 reloads the block pointer and R0 its state. States 2 and 3 each overwrite one record, and
    // every other state rewrites all four.
    ctx.R1 = Loads.Word(ctx.R4, 671229954u);
    ctx.R0 = Loads.Word(ctx.R1, 3490304009u);
    ctx.Z = ctx.R0 - 2 == 0;
    bool copyEachWindow = false;
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
        // For state 2 the destination is block+0x108 (0x84<<1), the third record. The source is
        // 0x80e7e4c, 0x18 past the table start.
        ctx.R0 = 0x84;
        ctx.R0 = ctx.R0 << 1;
        {
            uint left = ctx.R1;
            uint right = ctx.R0;
            uint result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R1 = result;
        }
        ctx.R0 = 0x80e7e4c;
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 - 3 == 0;
        if (ctx.Z)
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            {
                uint left = ctx.R1;
                uint right = 0xf0;
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
            }
            // For state 3 the destination is block+0xf0, the second record. The source is
            // 0x80e7e64, 0x30 past the table start.
            ctx.R0 = 0x80e7e64;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            copyEachWindow = true;
        }
    }
    if (!copyEachWindow)
    {
    // Two three-word block moves copy 24 bytes from R0 to R1. R4 is overwritten here, and the
    // epilogue restores it.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
    ctx.R2 = Memory.Read32(ctx.R0, 3370174688u);
    ctx.R3 = Memory.Read32(ctx.R0 + 4, 3370174688u);
    ctx.R4 = Memory.Read32(ctx.R0 + 8, 3370174688u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
    ctx.R0 = ctx.R0 + 0xc;
    Memory.Write32(ctx.R1, ctx.R2);
    Memory.Write32(ctx.R1 + 4, ctx.R3);
    Memory.Write32(ctx.R1 + 8, ctx.R4);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
    ctx.R1 = ctx.R1 + 0xc;
    ctx.R5 = Memory.Read32(ctx.R0, 3759398931u);
    ctx.R6 = Memory.Read32(ctx.R0 + 4, 3759398931u);
    ctx.R7 = Memory.Read32(ctx.R0 + 8, 3759398931u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
    ctx.R0 = ctx.R0 + 0xc;
    Memory.Write32(ctx.R1, ctx.R5);
    Memory.Write32(ctx.R1 + 4, ctx.R6);
    Memory.Write32(ctx.R1 + 8, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
    ctx.R1 = ctx.R1 + 0xc;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
    // R12 keeps the slot address because R4 becomes the source pointer. The block pointer is
    // reloaded from the slot on each pass.
    ctx.R12 = ctx.R4;
    ctx.R4 = 0x80e7e34;
    ctx.R3 = 0;
    ctx.R2 = 3;
    // R2 runs 3, 2, 1, 0 and the loop exits when it turns negative (N differs from the cleared V).
    // That gives four passes with R3 = 0, 0x18, 0x30 and 0x48. R0 restarts from R4 on each pass,
    // so the same 24 bytes at 0x80e7e34 go to every record.
    while(true)
    {
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
        // Events are checked on each pass as well as at entry.
        if (Scheduler.NextEvent <= Scheduler.Cycles) {
              Recomp.HandleEvents(ctx);
        }
        ctx.R0 = ctx.R12;
        ctx.R1 = Loads.Word(ctx.R0, 836252120u);
        ctx.R1 = ctx.R1 + ctx.R3;
        ctx.R1 = ctx.R1 + 0xd8;
        ctx.R0 = ctx.R4;
        ctx.R5 = Memory.Read32(ctx.R0, 3370174688u);
        ctx.R6 = Memory.Read32(ctx.R0 + 4, 3370174688u);
        ctx.R7 = Memory.Read32(ctx.R0 + 8, 3370174688u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
        ctx.R0 = ctx.R0 + 0xc;
        Memory.Write32(ctx.R1, ctx.R5);
        Memory.Write32(ctx.R1 + 4, ctx.R6);
        Memory.Write32(ctx.R1 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
        ctx.R1 = ctx.R1 + 0xc;
        ctx.R5 = Memory.Read32(ctx.R0, 857223960u);
        ctx.R6 = Memory.Read32(ctx.R0 + 4, 857223960u);
        ctx.R7 = Memory.Read32(ctx.R0 + 8, 857223960u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0,3);
        ctx.R0 = ctx.R0 + 0xc;
        Memory.Write32(ctx.R1, ctx.R5);
        Memory.Write32(ctx.R1 + 4, ctx.R6);
        Memory.Write32(ctx.R1 + 8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1,3);
        ctx.R1 = ctx.R1 + 0xc;
        ctx.R3 = ctx.R3 + 0x18;
        ctx.R2 = ctx.R2 - 1;
        ctx.N = (int)ctx.R2 < 0;
        ctx.Z = ctx.R2 == 0;
        ctx.C = true;
        ctx.V = false;
        if (ctx.N != ctx.V)
            break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a583;
    RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a582)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
    // R0 becomes block+0xd8, the start of the records just written, and it is passed with R1 = R2
    // = 1.
    ctx.R0 = 0x203b3f0;
    ctx.R0 = Loads.Word(ctx.R0, 553722113u);
    {
        uint left = ctx.R0;
        uint right = 0xd8;
        uint result = left + right;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;
    }
    ctx.R1 = 1;
    ctx.R2 = 1;
    ctx.N = (int)ctx.R2 < 0;
    ctx.Z = ctx.R2 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803a591;
    RecompiledFuncs.Funcs.ShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803a590)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    // Restores R4 to R7 from the frame, then pops the return address into R0.
    ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
    ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
    ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
    ctx.R7 = Memory.Read32(ctx.R13 + 0xc, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13,4);
    ctx.R13 = ctx.R13 + 0x10;
    ctx.R0 = Memory.Read32(ctx.R13, 0U);
    ctx.R13 = ctx.R13 + 4;
    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
    if ((ctx.R0 & ~1u) != returnTarget) {
        // A target from 0x803a51e up to 0x82 bytes on throws JumpError. Any other mismatched
        // target goes to IndirectJump.
        if ((ctx.R0 & ~1u) - 0x803a51e < 0x82) {
          throw Recomp.JumpError("sub_803A51C", 0x803a594, ctx.R0);
        } else {
          Recomp.IndirectJump(ctx, ctx.R0);
        }
        return;
    }
}

    }

}
