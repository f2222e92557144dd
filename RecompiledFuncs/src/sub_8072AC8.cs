/*
 * Two Thumb routines run here as C# against emulated registers, memory and a cycle scheduler.
 * sub_8072AC8 zeroes four halfword slots at R0, then walks the list that GetLevelUpMoves returns;
 * each entry whose trailing byte does not exceed R2 gets its halfword stored in the next free
 * slot, or in a slot picked by DungeonRandInt(4) once all four are used. sub_8072B24 scans eight
 * 8-byte records at R1, clears bit 1 in each one whose bit 0 is set and counts those records. It
 * passes the count to DungeonRandInt, removes the record at the returned index by shifting later
 * records down, and clears the last record's first byte. Both save R4-R7 and LR on the emulated
 * stack, and on return they compare the popped address with the entry LR to choose between a plain
 * return and an indirect jump.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

#pragma warning disable CS0164,CS0219,CS0168,CS0618

public static partial class Funcs
{
    public static partial class Original
    {
    /// <summary>
    /// Inputs: R0 is the four-halfword destination, R1 is sign-extended from 16 bits and passed to
    /// GetLevelUpMoves, and R2 is the signed upper bound for each entry's trailing byte.
    /// </summary>
    public static void sub_8072AC8(RecompContext ctx)
    {
        // Saved return address. Strip Thumb bit.
        uint lr = ctx.R14 & ~1u;
    // push {r4-r7, lr}; sub sp,#4
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
    // Each block adds its fetch cost to Scheduler.Cycles first, and pending events are serviced as
    // soon as the total reaches NextEvent.
    if (Scheduler.Cycles >= Scheduler.NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    uint spIn = ctx.R13;
    // Five words are stored upward from SP-20 in the order R4, R5, R6, R7, LR, as push lays them
    // out, and SequentialSaving is deducted after the burst.
    uint pushBase = spIn - 20u;
    Memory.Write32(pushBase, ctx.R4);
    Memory.Write32(pushBase + 4u, ctx.R5);
    Memory.Write32(pushBase + 8u, ctx.R6);
    Memory.Write32(pushBase + 12u, ctx.R7);
    Memory.Write32(pushBase + 16u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
    ctx.R13 = spIn - 20u;
    // The extra 4 bytes reserve a scratch slot at SP; DecompressMoveID receives its address in R1,
    // and the halfword left there is what gets stored into the buffer.
    ctx.R13 = ctx.R13 - 4u;
    ctx.R6 = ctx.R0;
    ctx.R7 = ctx.R2;
    // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so 0xFFFF
    // becomes 0xFFFFFFFF (-1) in R0, the argument for GetLevelUpMoves.
    ctx.R1 <<= 16;
    ctx.R0 = (uint)((int)ctx.R1 >> 16);
    ctx.R3 = 0;
    // R2 starts at the last halfword (offset 6) and walks down, writing the zero held in R3.
    ctx.R2 = ctx.R6 + 6u;
    while (true)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        Memory.Write16(ctx.R2, (ushort)ctx.R3);
        ctx.R2 -= 2u;
        uint cmp = ctx.R2 - ctx.R6;
        ctx.N = (int)cmp < 0; ctx.C = ctx.R2 >= ctx.R6;
        ctx.V = (((ctx.R2 ^ ctx.R6) & (ctx.R2 ^ cmp)) & 0x80000000u) != 0;
        // Stops when R2 < R6 (signed, N != V). Trace: writes land at +6, +4, +2 and +0, after
        // which R2 = R6-2 ends the loop, so exactly 8 bytes are zeroed.
        if (ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint r9a = 0u;
    ctx.N = (int)r9a < 0; ctx.Z = r9a == 0u;
    // R5 counts used slots and starts at 0.
    ctx.R5 = r9a;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // LR is set to the return address with bit 0 set, so the callee's own return check sees a
    // normal return.
    ctx.R14 = 0x08072AE6u | 1u;
    Funcs.GetLevelUpMoves(ctx);
    // If the callee is unwinding and execution cannot resume at this return address, this routine
    // returns at once and skips its epilogue.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08072AE6u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // R4 becomes the list cursor returned in R0.
    ctx.R4 = ctx.R0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    while (true)
    {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Memory.Read8(ctx.R4, 3490238472u);
        uint rA = ctx.R0; uint rB = 0u; uint diffA = rA - rB;
        ctx.N = (int)diffA < 0; ctx.Z = diffA == 0u; ctx.C = rA >= rB;
        ctx.V = (((rA ^ rB) & (rA ^ diffA)) & 0x80000000u) != 0;
        // A zero byte at the cursor ends the list.
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        uint r0c = ctx.R4;
        uint imm = 0u;
        // Adding 0 copies R4 into R0 and sets N and Z from the pointer, while C and V come out
        // cleared.
        uint res = r0c + imm;
        ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = res < r0c;
        ctx.V = (((r0c ^ res) & (imm ^ res)) & 0x80000000u) != 0;
        ctx.R0 = res;
        ctx.R1 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08072B12u | 1u;
        Funcs.DecompressMoveID(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08072B12u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        // DecompressMoveID returns the advanced cursor in R0; the byte there is read, skipped and
        // compared with R7.
        ctx.R4 = ctx.R0;
        ctx.R0 = Memory.Read8(ctx.R4, 1119371960u);
        ctx.R4 = ctx.R4 + 1u;
        uint rB5 = ctx.R0; uint rC5 = ctx.R7; uint diff5 = rB5 - rC5;
        ctx.N = (int)diff5 < 0; ctx.Z = diff5 == 0u; ctx.C = rB5 >= rC5;
        ctx.V = (((rB5 ^ rC5) & (rB5 ^ diff5)) & 0x80000000u) != 0;
        // A byte greater than R7 (signed) ends the walk, while equal or smaller values are kept.
        if (!ctx.Z && ctx.N == ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        uint rd = ctx.R5; uint rn = 4u; uint diff = rd - rn;
        ctx.Z = diff == 0u; ctx.C = rd >= rn; ctx.V = (((rd ^ rn) & (rd ^ diff)) & 0x80000000u) != 0;
        // While R5 is below 4 the slot index is R5, which then increments; once R5 is 4 it stays
        // there and every later entry goes to the slot index DungeonRandInt returns for argument
        // 4.
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R5 = ctx.R5 + 1u;
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r0z = 4u; ctx.N = (int)r0z < 0; ctx.Z = r0z == 0u; ctx.R0 = r0z;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08072AF4u | 1u;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08072AF4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 1, 1);
        // The index becomes a byte offset (slot 3 gives R6+6), and the halfword DecompressMoveID
        // left at SP is stored there.
        ctx.R0 = ctx.R0 << 1;
        ctx.R0 = ctx.R0 + ctx.R6;
        ctx.R1 = ctx.R13;
        ctx.R1 = Loads.Halfword(ctx.R1, 2015393824u);
        Memory.Write16(ctx.R0, (ushort)ctx.R1);
    }
    // add sp,#4; pop {r4-r7}; pop {r0}; bx r0
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // Frees the scratch slot, reloads R4-R7 and pops the return address into R0, as pop {r0}; bx
    // r0 does.
    ctx.R13 = ctx.R13 + 4u;
    uint sp = ctx.R13;
    ctx.R4 = Memory.Read32(sp, 1191200512u);
    ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
    ctx.R6 = Memory.Read32(sp + 8u, 1191200512u);
    ctx.R7 = Memory.Read32(sp + 12u, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
    ctx.R13 = sp + 16u;
    uint retSp = ctx.R13;
    ctx.R0 = Memory.Read32(retSp, 3052451312u);
    ctx.R13 = retSp + 4u;
    uint pc = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1u) != 0u);
    // A popped address equal to the entry LR is a normal return. Otherwise an address within 90
    // bytes from 0x08072ACA throws JumpError, and any other address goes through IndirectJump.
    // Lower addresses wrap above the bound in the unsigned subtraction, so one compare covers both
    // ends of the range.
    if ((pc & ~1u) != lr)
    {
        if ((pc & ~1u) - 0x08072ACAu < 90u) { throw Recomp.JumpError("sub_8072AC8", 0x08072B22u, pc); }
        Recomp.IndirectJump(ctx, pc);
    }
    }

    /// <summary>
    /// Input: R1 points at eight 8-byte records (64 bytes).
    /// </summary>
    public static void sub_8072B24(RecompContext ctx)
    {
        // Saved return address. Strip Thumb bit.
        uint lr = ctx.R14 & ~1u;
    // push {r4-r7, lr}
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
    {
        Recomp.HandleEvents(ctx);
    }
    uint spIn = ctx.R13;
    uint pushBase = spIn - 20u;
    Memory.Write32(pushBase, ctx.R4);
    Memory.Write32(pushBase + 4u, ctx.R5);
    Memory.Write32(pushBase + 8u, ctx.R6);
    Memory.Write32(pushBase + 12u, ctx.R7);
    Memory.Write32(pushBase + 16u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
    ctx.R13 = spIn - 20u;
    ctx.R5 = ctx.R1;
    ctx.R4 = 0u;
    ctx.R7 = 1u;
    // R7 = 1 tests bit 0 of each record's first byte, R6 = 253 clears bit 1 (0x03 becomes 0x01),
    // R4 counts matches, and R3 counts down from 7.
    ctx.R6 = 253u;
    ctx.R2 = ctx.R5;
    ctx.R3 = 7u;
    for (;;)
    {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
        ctx.R0 = ctx.R7;
        ctx.R0 = ctx.R0 & ctx.R1;
        uint rand = ctx.R0;
        ctx.Z = rand == 0u;
        // A record with bit 0 clear is left unchanged and is not counted.
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write8(ctx.R2, (byte)ctx.R0);
            ctx.R4 = ctx.R4 + 1u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R2 = ctx.R2 + 8u;
        ctx.R3 = ctx.R3 - 1u;
        uint loopReg = ctx.R3; uint loopImm = 0u; uint loopRes = loopReg - loopImm;
        ctx.N = (int)loopRes < 0;
        ctx.V = (((loopReg ^ loopImm) & (loopReg ^ loopRes)) & 0x80000000u) != 0;
        // R3 runs from 7 to 0, so the records at offsets 0, 8, ..., 56 are visited, and the loop
        // breaks once R3 becomes -1.
        if (ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint r4a = ctx.R4;
    uint r4b = 0u;
    // The count moves into R0, with flags set, as the argument to DungeonRandInt.
    uint r4c = r4a + r4b;
    ctx.N = (int)r4c < 0; ctx.Z = r4c == 0u; ctx.C = r4c < r4a;
    ctx.V = (((r4a ^ r4c) & (r4b ^ r4c)) & 0x80000000u) != 0;
    ctx.R0 = r4c;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08072B52u | 1u;
    Funcs.DungeonRandInt(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08072B52u)) return;
    {
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R3 = ctx.R0;
    ctx.R4 = ctx.R5;
    // R4 now points at the last record (offset 56), replacing the count, which is no longer used.
    ctx.R4 = ctx.R4 + 56u;
    uint r3 = ctx.R3; uint r3a = 6u; uint res = r3 - r3a;
    ctx.N = (int)res < 0; ctx.Z = res == 0u; ctx.C = r3 >= r3a;
    ctx.V = (((r3 ^ r3a) & (r3 ^ res)) & 0x80000000u) != 0;
    // An index above 6 (signed) skips the shift; index 7 selects the last record, which only gets
    // cleared below.
    if (!ctx.Z && ctx.N == ctx.V)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.R0 = ctx.R3 << 3;
        ctx.R2 = ctx.R0 + ctx.R5;
        // Each pass copies the 8-byte record at R2+8 down to R2. Trace for index 5: record 6 moves
        // to slot 5 and R3 becomes 6, then record 7 moves to slot 6 and R3 becomes 7, which ends
        // the loop.
        while (true)
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = Loads.Word(ctx.R2 + 8u, 3255026179u);
            ctx.R1 = Loads.Word(ctx.R2 + 12u, 855716609u);
            uint p0 = ctx.R2;
            uint t0 = p0;
            Memory.Write32(t0, ctx.R0); Memory.Write32(t0 + 4, ctx.R1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t0, 2);
            ctx.R2 = p0 + 8u;
            ctx.R3 = ctx.R3 + 1u;
            uint rx = ctx.R3; uint rid = 6u; uint diff = rx - rid;
            ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = rx >= rid;
            ctx.V = (((rx ^ rid) & (rx ^ diff)) & 0x80000000u) != 0;
            if (!ctx.Z && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
    uint zero = 0u; ctx.N = (int)zero < 0; ctx.Z = zero == 0u; ctx.R0 = zero;
    // The last record's first byte is cleared on both paths; when the index was 6 or less, the
    // shift has already copied that record down one slot.
    Memory.Write8(ctx.R4, (byte)ctx.R0);
    }
    // pop {r4-r7}; pop {r0}; bx r0
    uint sp0 = ctx.R13;
    ctx.R4 = Memory.Read32(sp0, 1191200512u);
    ctx.R5 = Memory.Read32(sp0 + 4u, 1191200512u);
    ctx.R6 = Memory.Read32(sp0 + 8u, 1191200512u);
    ctx.R7 = Memory.Read32(sp0 + 12u, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 4);
    ctx.R13 = sp0 + 16u;
    uint retSp = ctx.R13;
    ctx.R0 = Memory.Read32(retSp, 0u);
    ctx.R13 = retSp + 4u;
    uint popPC = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(popPC, (popPC & 1u) != 0u);
    // This is the same return check as in sub_8072AC8, with the body range set to 80 bytes from
    // 0x08072B26.
    if ((popPC & ~1u) != lr)
    {
        if ((popPC & ~1u) - 0x08072B26u < 80u) { throw Recomp.JumpError("sub_8072B24", 0x08072B74u, popPC); }
        Recomp.IndirectJump(ctx, popPC);
    }
    }

    }
}
