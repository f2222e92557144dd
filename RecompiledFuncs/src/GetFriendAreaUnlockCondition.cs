/*
 * Each method mimics a short register-level routine over a shared RecompContext. It adds its cost
 * to Scheduler.Cycles, lets pending events run once the next event is due, and works on R0–R5 and
 * the stack pointer R13. It ends by comparing the current return address with the one saved at
 * entry. The lookups turn the low byte of R0 or R1 into a scaled offset, add a fixed base, and
 * return the loaded byte or word in R0. UnlockFriendArea, GetFriendAreaStatus and
 * HasAllFriendAreas use one byte array reached through a pointer loaded from a fixed address; the
 * two formatting methods call other Funcs routines through R14.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Returns in R0 the byte at offset 2 of an 8-byte record chosen by the low byte of R0.
/// </summary>
public static void GetFriendAreaUnlockCondition(RecompContext ctx) {
    // Bit 0 is cleared so the exit can tell whether the return register still points back to the
    // caller; only a changed target leads to a jump.
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
    // Events are handled only once the charged cycles reach Scheduler.NextEvent, so anything they
    // do sees this method's cost already counted.
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Shifting left 24 and then right 21 keeps only the low byte and multiplies it by 8: R0 =
    // 0x105 becomes 0x05000000, then 40.
    ctx.R0 = (ctx.R0 << 24);
    ctx.R1 = 135309968u;
    ctx.R0 = (ctx.R0 >> 21);
    {
        uint val = (ctx.R0 + ctx.R1);
        // N comes from the sign and C from unsigned wrap (result below the first operand). V is
        // set when both operands share a sign that the result lacks.
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R0);
        ctx.V = (int) (((ctx.R0 ^ val) & (ctx.R1 ^ val)) & 0x80000000u) != 0;

        ctx.R0 = val;
    }
    ctx.R0 = Memory.Read8(ctx.R0 + 2u, 2861607568u);
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
        // The unsigned test (target - start) < length catches both ends of this method's own span
        // in one compare, because a target below the start wraps to a huge value. A target inside
        // the span throws; any other changed target is jumped to.
        if ((ctx.R14 & ~1u) != old_lr) {
            if (((ctx.R14 & ~1u) - 134817078u) < 14u) {
                throw Recomp.JumpError("GetFriendAreaUnlockCondition", 134817086u, ctx.R14);
            }
            Recomp.IndirectJump(ctx, ctx.R14);
        }
    }
}

public static void GetFriendAreaPrice(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Uses the same 8-byte record as GetFriendAreaUnlockCondition but returns the word at offset
    // 4: for R0 = 3 the load is 3*8 + 4 = 28 bytes past the base.
    ctx.R0 = (ctx.R0 << 24);
    ctx.R1 = 135309968u;
    ctx.R0 = (ctx.R0 >> 21);
    ctx.R1 = (ctx.R1 + 4u);
    {
        uint val = (ctx.R0 + ctx.R1);
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R0);
        ctx.V = (int) (((ctx.R0 ^ val) & (ctx.R1 ^ val)) & 0x80000000u) != 0;

        ctx.R0 = val;
    }
    ctx.R0 = Loads.Word(ctx.R0, 0u);
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
        if ((ctx.R14 & ~1u) != old_lr) {
            if (((ctx.R14 & ~1u) - 134817094u) < 18u) {
                throw Recomp.JumpError("GetFriendAreaPrice", 134817104u, ctx.R14);
            }
            Recomp.IndirectJump(ctx, ctx.R14);
        }
    }
}

/// <summary>
/// Calls sprintfStatic with R0 as passed by the caller, a fixed address in R1, and in R2 the
/// word-table entry selected by the low byte of R1.
/// </summary>
public static void sub_8092558(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 4, 1, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    {
        // R14 is pushed because the nested call overwrites it; the pushed value is later popped
        // into R0 and used as the return target.
        uint val = ctx.R13;
        Memory.Write32(val - 4u, ctx.R14);
        ctx.R13 = val - 4u;
    }
    ctx.R2 = (ctx.R1 << 24);
    ctx.R1 = 135305380u;
    ctx.R3 = 135346640u;
    // The shift pair gives the low byte times 4: R1 = 7 yields offset 28.
    ctx.R2 = (ctx.R2 >> 22);
    {
        uint val = (ctx.R2 + ctx.R3);
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R2);
        ctx.V = (int) (((ctx.R2 ^ val) & (ctx.R3 ^ val)) & 0x80000000u) != 0;

        ctx.R2 = val;
    }
    ctx.R2 = Loads.Word(ctx.R2, 4260888055u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 is set to the address after the call before the call is made. If an unwind is in
    // progress and TryResumeAt fails, the method returns at once, leaving the pushed word on the
    // stack.
    ctx.R14 = 134817131u;
    Funcs.sprintfStatic(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134817130u)) {
        return;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    {
        uint addr = ctx.R13;
        // The saved return address is popped into R0 rather than R14, so the exit check below
        // tests R0.
        ctx.R0 = Memory.Read32(addr, 0u);
        ctx.R13 = addr + 4;
    }
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
        if ((ctx.R0 & ~1u) != old_lr) {
            if (((ctx.R0 & ~1u) - 134817114u) < 30u) {
                throw Recomp.JumpError("sub_8092558", 134817132u, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }
}

/// <summary>
/// Writes text for the entry whose index is the low byte of R1 into the buffer passed in R0. If the
/// low byte of R2 is nonzero, the record word at offset 4 goes through WriteHighDecimal into a
/// stack buffer and sprintfStatic writes the result. Otherwise strcpy copies the word-table entry
/// to the destination.
/// </summary>
public static void WriteFriendAreaName(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    {
        // Stores R4, R5 and R14 at rising addresses like one multi-register store;
        // SequentialSaving takes back cycles for the sequential accesses.
        uint addr = ctx.R13 - 12u;
        Memory.Write32(addr, ctx.R4);
        Memory.Write32(addr + 4, ctx.R5);
        Memory.Write32(addr + 8, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
        ctx.R13 = addr;
    }
    // Reserves 24 more bytes: R13+4 becomes a scratch buffer and [R13] carries a stacked argument
    // for sprintfStatic.
    ctx.R13 = (ctx.R13 - 24u);
    // R5 keeps the destination and R4 the byte-sized index, because the calls below overwrite
    // R0–R3.
    ctx.R5 = ctx.R0;
    ctx.R1 = (ctx.R1 << 24);
    ctx.R4 = (ctx.R1 >> 24);
    // Only the low byte of R2 is tested, so R2 = 0x100 counts as zero and takes the strcpy path.
    ctx.R2 = (ctx.R2 << 24);
    {
        uint val = ctx.R2;
        ctx.Z = val == 0;
    }
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
        ctx.R0 = 135309968u;
        // index*8 + 4 reaches the same word GetFriendAreaPrice returns; index 2 gives offset 20.
        ctx.R1 = (ctx.R4 << 3);
        ctx.R0 = (ctx.R0 + 4u);
        {
            uint val = (ctx.R1 + ctx.R0);
            ctx.C = (val < ctx.R1);
            ctx.V = (int) (((ctx.R1 ^ val) & (ctx.R0 ^ val)) & 0x80000000u) != 0;

            ctx.R1 = val;
        }
        ctx.R0 = Loads.Word(ctx.R1, 570499585u);
        // The loaded word goes in R0, the stack buffer at R13+4 in R1, and 1 in R2 for
        // WriteHighDecimal.
        ctx.R1 = (ctx.R13 + 4u);
        {
            uint val = 1u;
            ctx.N = (int)(val) < 0;
            ctx.Z = val == 0;

            ctx.R2 = val;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134817179u;
        Funcs.WriteHighDecimal(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134817178u)) {
            return;
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 1, 2);
        ctx.R1 = 135305388u;
        ctx.R2 = 135346640u;
        ctx.R0 = (ctx.R4 << 2);
        ctx.R0 = (ctx.R0 + ctx.R2);
        ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
        ctx.R0 = (ctx.R13 + 4u);
        // The scratch buffer address is stored at [R13] because only R0–R3 carry register
        // arguments; R0 gets the saved destination and R3 gets 96.
        Memory.Write32(ctx.R13, ctx.R0);
        {
            uint val = (ctx.R5 + 0u);
            ctx.C = (val < ctx.R5);
            ctx.V = (int) (((ctx.R5 ^ val) & (0u ^ val)) & 0x80000000u) != 0;

            ctx.R0 = val;
        }
        {
            uint val = 96u;
            ctx.N = (int)(val) < 0;
            ctx.Z = val == 0;

            ctx.R3 = val;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134817201u;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134817200u)) {
            return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Both paths meet at label1, which drops the 24-byte frame and restores the three pushed
        // registers.
        goto label1;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
    ctx.R0 = 135346640u;
    ctx.R1 = (ctx.R4 << 2);
    ctx.R1 = (ctx.R1 + ctx.R0);
    ctx.R1 = Loads.Word(ctx.R1, 4028690464u);
    {
        uint val = (ctx.R5 + 0u);
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R5);
        ctx.V = (int) (((ctx.R5 ^ val) & (0u ^ val)) & 0x80000000u) != 0;

        ctx.R0 = val;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134817231u;
    // R0 holds the destination and R1 the word-table entry for the index.
    Funcs.strcpy(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134817230u)) {
        return;
    }
    label1:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R13 = (ctx.R13 + 24u);
    {
        uint addr = ctx.R13;
        // R4 and R5 are restored for the caller; the pushed R14 is then read into R0 for the exit
        // check.
        ctx.R4 = Memory.Read32(addr, 1191200512u);
        ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
        ctx.R13 = addr + 8;
    }
    {
        uint addr = ctx.R13;
        ctx.R0 = Memory.Read32(addr, 0u);
        ctx.R13 = addr + 4;
    }
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
        if ((ctx.R0 & ~1u) != old_lr) {
            if (((ctx.R0 & ~1u) - 134817146u) < 98u) {
                throw Recomp.JumpError("WriteFriendAreaName", 134817236u, ctx.R0);
            }
            Recomp.IndirectJump(ctx, ctx.R0);
        }
    }
}

/// <summary>
/// Returns the word at index*4 in a word table; the shift pair limits the index to 0–255, so
/// offsets run from 0 to 1020.
/// </summary>
public static void GetFriendAreaDescription(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    ctx.R0 = (ctx.R0 << 24);
    ctx.R1 = 135347760u;
    ctx.R0 = (ctx.R0 >> 22);
    {
        uint val = (ctx.R0 + ctx.R1);
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R0);
        ctx.V = (int) (((ctx.R0 ^ val) & (ctx.R1 ^ val)) & 0x80000000u) != 0;

        ctx.R0 = val;
    }
    ctx.R0 = Loads.Word(ctx.R0, 1043349040u);
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
        if ((ctx.R14 & ~1u) != old_lr) {
            if (((ctx.R14 & ~1u) - 134817246u) < 14u) {
                throw Recomp.JumpError("GetFriendAreaDescription", 134817254u, ctx.R14);
            }
            Recomp.IndirectJump(ctx, ctx.R14);
        }
    }
}

public static void UnlockFriendArea(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // The low byte of R0 is the offset into the array whose pointer is read from a fixed address.
    // A 1 is stored there, and R0 also returns 1 with N and Z cleared.
    ctx.R0 = (ctx.R0 << 24);
    ctx.R0 = (ctx.R0 >> 24);
    ctx.R1 = 33797224u;
    ctx.R1 = Loads.Word(ctx.R1, 536944641u);
    {
        uint val = (ctx.R1 + ctx.R0);
        ctx.C = (val < ctx.R1);
        ctx.V = (int) (((ctx.R1 ^ val) & (ctx.R0 ^ val)) & 0x80000000u) != 0;

        ctx.R1 = val;
    }
    {
        uint val = 1u;
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;

        ctx.R0 = val;
    }
    Memory.Write8(ctx.R1, (byte)ctx.R0);
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
        if ((ctx.R14 & ~1u) != old_lr) {
            if (((ctx.R14 & ~1u) - 134817262u) < 18u) {
                throw Recomp.JumpError("UnlockFriendArea", 134817274u, ctx.R14);
            }
            Recomp.IndirectJump(ctx, ctx.R14);
        }
    }
}

public static void GetFriendAreaStatus(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Reads back, zero-extended into R0, the byte UnlockFriendArea sets for the same index.
    ctx.R0 = (ctx.R0 << 24);
    ctx.R0 = (ctx.R0 >> 24);
    ctx.R1 = 33797224u;
    ctx.R1 = Loads.Word(ctx.R1, 2013820936u);
    {
        uint val = (ctx.R1 + ctx.R0);
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;
        ctx.C = (val < ctx.R1);
        ctx.V = (int) (((ctx.R1 ^ val) & (ctx.R0 ^ val)) & 0x80000000u) != 0;

        ctx.R1 = val;
    }
    ctx.R0 = Memory.Read8(ctx.R1, 0u);
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
        if ((ctx.R14 & ~1u) != old_lr) {
            if (((ctx.R14 & ~1u) - 134817282u) < 18u) {
                throw Recomp.JumpError("GetFriendAreaStatus", 134817292u, ctx.R14);
            }
            Recomp.IndirectJump(ctx, ctx.R14);
        }
    }
}

/// <summary>
/// Returns 0 in R0 at the first zero byte among offsets 1 to 57 of the shared array, and 1 when
/// none is zero. Offset 0 is never examined.
/// </summary>
public static void HasAllFriendAreas(RecompContext ctx) {
    uint old_lr = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    {
        uint val = ctx.R13;
        Memory.Write32(val - 4u, ctx.R14);
        ctx.R13 = val - 4u;
    }
    ctx.R1 = 1u;
    ctx.R0 = 33797224u;
    ctx.R2 = Loads.Word(ctx.R0, 2013296640u);
    // Events are checked on every pass, so scheduled work still runs during the scan.
    while (true) {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = (ctx.R2 + ctx.R1);
        ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
        {
            uint val = ctx.R0;
            uint arg2 = 0u;
            uint neg_val = (uint)(val - (uint)arg2);
            ctx.Z = (neg_val == 0);
            ctx.C = (val >= arg2);
            // Comparing with 0 sets Z only for a zero byte, which ends the scan with a result of
            // 0.
            ctx.V = (((val ^ arg2) & (val ^ (val - arg2))) >> 31) == 0b1;
        }
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val = 0u;
                ctx.N = (int)(val) < 0;
                ctx.Z = val == 0;

                ctx.R0 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label1;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R1 = (ctx.R1 + 1u);
        uint arg2_1 = 57u;
        uint neg_val_1 = (uint)(ctx.R1 - (uint)arg2_1);
        ctx.N = (neg_val_1 >> 31) == 0b1;
        ctx.Z = (neg_val_1 == 0);
        ctx.C = (ctx.R1 >= arg2_1);
        ctx.V = (((ctx.R1 ^ arg2_1) & (ctx.R1 ^ (ctx.R1 - arg2_1))) >> 31) == 0b1;
        // !Z && N == V is a signed greater-than. R1 = 57 keeps looping, so offset 57 is checked;
        // R1 = 58 ends the loop.
        if (!ctx.Z && ctx.N == ctx.V) {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    {
        uint val = 1u;
        ctx.N = (int)(val) < 0;
        ctx.Z = val == 0;

        ctx.R0 = val;
    }
    label1:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    {
        uint addr = ctx.R13;
        // The return address is popped into R1 so R0 keeps the 0 or 1 result.
        ctx.R1 = Memory.Read32(addr, 3052451312u);
        ctx.R13 = addr + 4;
    }
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
        if ((ctx.R1 & ~1u) != old_lr) {
            if (((ctx.R1 & ~1u) - 134817302u) < 34u) {
                throw Recomp.JumpError("HasAllFriendAreas", 134817334u, ctx.R1);
            }
            Recomp.IndirectJump(ctx, ctx.R1);
        }
    }
}

}// class Original
    }// class Funcs
} // namespace RecompiledFuncs
