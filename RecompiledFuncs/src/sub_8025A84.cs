/*
 * Two friend-list menu handlers are written as translated Thumb routines over a shared
 * RecompContext. Its registers R0–R4, R13 and R14 and its N/Z/C/V flags act as the CPU, Memory and
 * Loads back the emulated address space, and Scheduler.Cycles is charged for each instruction.
 * sub_8025A84 runs FriendList_HandleInput, queries sub_8012FD8 and sub_8013114 with the structure
 * pointed to by the word at 0x203B2B4 plus 0x78, then uses a stack-held code to pick one of eleven
 * jump-table targets, most of which call SetFriendListMenuState. sub_8025BCC runs
 * RecruitedMonSummaryMenu_Input and, when the result is 2 or 3, destroys that menu and sets state
 * 2. Both put a return address with the low bit set in R14 before each call, stop when unwinding
 * cannot resume, and jump indirectly at the end only when the popped return address differs from
 * the one captured on entry.
 */
using System;
using LibRecomp;
using AGBModern;

#pragma warning disable IDE1006

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
/// <summary>
/// Mutates ctx in place and returns nothing. The emulated stack is balanced only on a normal exit:
/// an unwinding return skips the epilogue.
/// </summary>
public static void sub_8025A84(RecompContext ctx) {
    // The Thumb bit is cleared so the popped return address can be compared with this value at the
    // end whatever its low bit.
    uint savedLr = ctx.R14 & 0xFFFFFFFEu;
    // Entry fetch cost is charged first, so pending scheduler events run before any emulated
    // memory is touched.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    var sp = ctx.R13;
    // These two stores and the SP adjustment below push {r4, lr}: R4 goes to sp-8 and R14 to sp-4.
    Memory.Write32(sp +  0xFFFFFFF8u, ctx.R4);
    Memory.Write32(sp +  0xFFFFFFFCu, ctx.R14);
    // The two stores are adjacent words, so their sequential-access saving is subtracted from the
    // cycle count.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp + 0xFFFFFFF8u, 2);
    ctx.R13 = sp + 0xFFFFFFF8u;
    // A further word is reserved, and the new SP becomes a one-word slot that holds the code read
    // by the later dispatch.
    ctx.R13 = ctx.R13 + 0xFFFFFFFCu;
    // The slot is zeroed before any call. If sub_8013114 is skipped, the dispatch reads 0, and 0 -
    // 1 wraps to 0xFFFFFFFF, which fails the <= 10 test, so no case runs.
    uint tmpR0 = 0x0u;
    ctx.N = (int)(tmpR0) < 0;
    ctx.Z = tmpR0 == 0;
    ctx.R0 = tmpR0;
    Memory.Write32(ctx.R13, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The return address carries the Thumb bit. The resume address passed to TryResumeAt on the
    // next line is the same value without it.
    ctx.R14 = 0x8025A91u;
    Funcs.FriendList_HandleInput(ctx);
    // When an unwind is in progress and cannot resume at this point, the rest of the function,
    // epilogue included, is abandoned.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025A90u)) { return; }
    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
    // R4 keeps the address 0x203B2B4 across the calls that follow. The word stored there is the
    // base pointer that all later offsets use.
    ctx.R4 = 0x203B2B4u;
    ctx.R0 = Loads.Word(ctx.R4, 0xF7EDF7EDu);
    uint aluOp32_7 = ctx.R0;
    uint aluOp32_8 = 0x78u;
    uint aluRes32_7 = (aluOp32_7 + aluOp32_8);
    ctx.N = (int)(aluRes32_7) < 0;
    ctx.Z = aluRes32_7 == 0;
    ctx.C = aluRes32_7 < aluOp32_7;
    ctx.V = (int)((aluOp32_7 ^ aluRes32_7) & (aluOp32_8 ^ aluRes32_7)) < 0;
    ctx.R0 = aluRes32_7;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025A9Bu;
    Funcs.sub_8012FD8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025A9Au)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the callee's result in the Z test. For
    // example, 0x100 becomes 0 and takes the sub_8013114 path, while 0x101 does not.
    ctx.R0 = ctx.R0 << 24;
    uint tmpR0_2 = ctx.R0;
    ctx.Z = tmpR0_2 == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0x46694669u);
        uint aluOp32_5 = ctx.R0;
        uint aluOp32_6 = 0x78u;
        uint aluRes32_5 = (aluOp32_5 + aluOp32_6);
        ctx.N = (int)(aluRes32_5) < 0;
        ctx.Z = aluRes32_5 == 0;
        ctx.C = aluRes32_5 < aluOp32_5;
        ctx.V = (int)((aluOp32_5 ^ aluRes32_5) & (aluOp32_6 ^ aluRes32_5)) < 0;
        ctx.R0 = aluRes32_5;
        // R1 is passed as the address of the reserved stack slot, and that slot is read back into
        // R1 right after the call.
        ctx.R1 = ctx.R13;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8025AABu;
        Funcs.sub_8013114(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025AAAu)) { return; }
        Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R1 = Loads.Word(ctx.R13, 0xD001D001u);
        // Z is set only when the slot value is exactly 1. Any other value, including 0, is copied
        // to base+0x70.
        uint aluRes32_6 = (ctx.R1 - 1);
        ctx.Z = aluRes32_6 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
            // The base pointer is reloaded through R4 rather than reused, because R0 was
            // overwritten by the call.
            ctx.R0 = Loads.Word(ctx.R4, 0x98009800u);
            Memory.Write32(ctx.R0 + 0x70u, ctx.R1);
        }
    }
    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    // The code v is read from the slot, decremented and compared unsigned with 10. The table
    // branch is taken when C is clear or Z is set, that is, for v from 1 to 11.
    ctx.R0 = Loads.Word(ctx.R13, 0x280A280Au);
    ctx.R0 = ctx.R0 - 0x1u;
    uint tmpR0_3 = ctx.R0;
    uint aluOp32_9 = tmpR0_3;
    uint aluOp32_10 = 0xAu;
    uint aluRes32_8 = (aluOp32_9 - aluOp32_10);
    ctx.N = (int)(aluRes32_8) < 0;
    ctx.Z = aluRes32_8 == 0;
    ctx.C = aluOp32_9 >= aluOp32_10;
    ctx.V = (int)((aluOp32_9 ^ aluOp32_10) & (aluOp32_9 ^ aluRes32_8)) < 0;
    if (!ctx.C || ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // The jump-table address is 0x8025AD0 + (v-1)*4. For example, v = 3 gives index 2 and
        // reads the word at 0x8025AD8.
        ctx.R0 = ctx.R0 << 2;
        ctx.R1 = 0x8025AD0u;
        uint aluOp32_11 = ctx.R0;
        uint aluOp32_12 = ctx.R1;
        uint aluRes32_9 = (aluOp32_11 + aluOp32_12);
        ctx.N = (int)(aluRes32_9) < 0;
        ctx.Z = aluRes32_9 == 0;
        ctx.C = aluRes32_9 < aluOp32_11;
        ctx.V = (int)((aluOp32_11 ^ aluRes32_9) & (aluOp32_12 ^ aluRes32_9)) < 0;
        ctx.R0 = aluRes32_9;
        ctx.R0 = Loads.Word(ctx.R0, 0xB2B4B2B4u);
        uint tmpR0_4 = ctx.R0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Table entries are Thumb addresses, so bit 0 is dropped before matching them against the
        // case labels, which are entry addresses in the emulated code.
        uint off = tmpR0_4 & 0xFFFFFFFEu;
        switch (off) {
// A signed halfword is read at offset 8 of the object that base+0x1C points to and passed to
// GetFriendArea. The low byte of the result is stored at base+0xD before the list is freed and
// state 0x13 is set.
case 0x8025AFC: {
    Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
    ctx.R4 = 0x203B2B4u;
    ctx.R0 = Loads.Word(ctx.R4, 0x21082108u);
    ctx.R0 = Loads.Word(ctx.R0 + 0x1Cu, 0x5E405E40u);
    uint tmpR1_6 = 0x8u;
    ctx.N = (int)(tmpR1_6) < 0;
    ctx.Z = tmpR1_6 == 0;
    ctx.R1 = tmpR1_6;
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF84FF84Fu);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B0Bu;
    Funcs.GetFriendArea(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B0Au)) { return; }
    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
    ctx.R1 = Loads.Word(ctx.R4, 0xF7FEF7FEu);
    Memory.Write8(ctx.R1 + 0xDu, (byte)ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B13u;
    Funcs.FriendList_Free(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B12u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_5 = 0x13u;
    ctx.N = (int)(tmpR0_5) < 0;
    ctx.Z = tmpR0_5 == 0;
    ctx.R0 = tmpR0_5;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B19u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B18u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
// This target only sets menu state 0xB.
case 0x8025B20: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_6 = 0xBu;
    ctx.N = (int)(tmpR0_6) < 0;
    ctx.Z = tmpR0_6 == 0;
    ctx.R0 = tmpR0_6;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B27u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B26u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
// Sound 0x14D plays first. The byte at base+0x18 then decides whether AddHeldItemToInventory is
// called with base+0x18 as its argument.
case 0x8025B28: {
    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x14Du;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B2Fu;
    Funcs.PlaySound(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B2Eu)) { return; }
    Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
    ctx.R4 = 0x203B2B4u;
    ctx.R1 = Loads.Word(ctx.R4, 0x28002800u);
    ctx.R0 = Memory.Read8(ctx.R1 + 0x18u, 0xD003D003u);
    uint aluOp32_13 = ctx.R0;
    uint aluOp32_14 = 0x0u;
    uint aluRes32_10 = (aluOp32_13 - aluOp32_14);
    ctx.N = (int)(aluRes32_10) < 0;
    ctx.Z = aluRes32_10 == 0;
    ctx.C = aluOp32_13 >= aluOp32_14;
    ctx.V = (int)((aluOp32_13 ^ aluOp32_14) & (aluOp32_13 ^ aluRes32_10)) < 0;
    // Z comes from comparing the byte with 0, so the inventory call runs only for a nonzero byte.
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R1;
        uint aluOp32_15 = ctx.R0;
        uint aluOp32_16 = 0x18u;
        uint aluRes32_11 = (aluOp32_15 + aluOp32_16);
        ctx.N = (int)(aluRes32_11) < 0;
        ctx.Z = aluRes32_11 == 0;
        ctx.C = aluRes32_11 < aluOp32_15;
        ctx.V = (int)((aluOp32_15 ^ aluRes32_11) & (aluOp32_16 ^ aluRes32_11)) < 0;
        ctx.R0 = aluRes32_11;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8025B41u;
        Funcs.AddHeldItemToInventory(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B40u)) { return; }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B45u;
    // FillInventoryGaps runs on both paths, whether or not an item was added.
    Funcs.FillInventoryGaps(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B44u)) { return; }
    Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
    // The bytes at base+0x18 and base+0x19 are cleared through R1 = 0, and the base is reloaded
    // from 0x203B2B4 before each store.
    ctx.R0 = Loads.Word(ctx.R4, 0x76017601u);
    ctx.R1 = 0x0u;
    Memory.Write8(ctx.R0 + 0x18u, (byte)ctx.R1);
    ctx.R0 = Loads.Word(ctx.R4, 0x68216821u);
    Memory.Write8(ctx.R0 + 0x19u, (byte)ctx.R1);
    // GivePokemonItem receives the signed halfword at base+0xE in R0 and the just-cleared
    // base+0x18 in R1.
    ctx.R1 = Loads.Word(ctx.R4, 0x5E885E88u);
    ctx.R2 = 0xEu;
    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xF067F067u);
    uint aluOp32_17 = ctx.R1;
    uint aluOp32_18 = 0x18u;
    uint aluRes32_12 = (aluOp32_17 + aluOp32_18);
    ctx.N = (int)(aluRes32_12) < 0;
    ctx.Z = aluRes32_12 == 0;
    ctx.C = aluRes32_12 < aluOp32_17;
    ctx.V = (int)((aluOp32_17 ^ aluRes32_12) & (aluOp32_18 ^ aluRes32_12)) < 0;
    ctx.R1 = aluRes32_12;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B5Bu;
    Funcs.GivePokemonItem(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B5Au)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B5Fu;
    Funcs.nullsub_104(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B5Eu)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_7 = 0xAu;
    ctx.N = (int)(tmpR0_7) < 0;
    ctx.Z = tmpR0_7 == 0;
    ctx.R0 = tmpR0_7;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B65u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B64u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
// Bit 1 of the halfword at [base+0x1C] is cleared with the mask 0xFFFD. For example, 0x0007
// becomes 0x0005. The listed calls follow, and the target ends by setting state 7.
case 0x8025B70: {
    Scheduler.Cycles += 0x5 + CPUTiming.ROMFetch(2, 3, 3, 4, 1);
    ctx.R0 = 0x203B2B4u;
    ctx.R0 = Loads.Word(ctx.R0, 0x88118811u);
    ctx.R2 = Loads.Word(ctx.R0 + 0x1Cu, 0x48074807u);
    ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008u);
    ctx.R0 = 0xFFFDu;
    uint aluRes32_13 = (ctx.R0 & ctx.R1);
    ctx.N = (int)(aluRes32_13) < 0;
    ctx.Z = aluRes32_13 == 0;
    ctx.R0 = aluRes32_13;
    Memory.Write16(ctx.R2, (ushort)ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B83u;
    Funcs.nullsub_104(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B82u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B87u;
    Funcs.sub_808ED00(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B86u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B8Bu;
    Funcs.FriendList_Free(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B8Au)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_8 = 0x7u;
    ctx.N = (int)(tmpR0_8) < 0;
    ctx.Z = tmpR0_8 == 0;
    ctx.R0 = tmpR0_8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025B91u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025B90u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
// This and the next four targets each only set a fixed state: 0xF, 0x12, 4, 5 and 2 in turn.
case 0x8025B9C: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_9 = 0xFu;
    ctx.N = (int)(tmpR0_9) < 0;
    ctx.Z = tmpR0_9 == 0;
    ctx.R0 = tmpR0_9;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BA3u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BA2u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
case 0x8025BA4: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_10 = 0x12u;
    ctx.N = (int)(tmpR0_10) < 0;
    ctx.Z = tmpR0_10 == 0;
    ctx.R0 = tmpR0_10;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BABu;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BAAu)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
case 0x8025BAC: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_11 = 0x4u;
    ctx.N = (int)(tmpR0_11) < 0;
    ctx.Z = tmpR0_11 == 0;
    ctx.R0 = tmpR0_11;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BB3u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BB2u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
case 0x8025BB4: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_12 = 0x5u;
    ctx.N = (int)(tmpR0_12) < 0;
    ctx.Z = tmpR0_12 == 0;
    ctx.R0 = tmpR0_12;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BBBu;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BBAu)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    break;
}
case 0x8025BBC: {
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint tmpR0_13 = 0x2u;
    ctx.N = (int)(tmpR0_13) < 0;
    ctx.Z = tmpR0_13 == 0;
    ctx.R0 = tmpR0_13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BC3u;
    Funcs.SetFriendListMenuState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BC2u)) { return; }
    // The last target charges no trailing fetch, unlike the others, before falling to the shared
    // epilogue.
    break;
}
// 0x8025BC2 is the resume address after the state-2 call, so a table entry pointing there goes
// straight to the epilogue.
case 0x8025BC2:
    break;
default:
    // Any other table value throws and reports the raw word that was read, including its Thumb
    // bit.
    throw Recomp.SwitchError("sub_8025A84", 0x8025AC6u, tmpR0_4);
        }
    } else {
        // This path is for codes outside 1 to 11, including the 0 left in the slot when
        // sub_8013114 was skipped.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // The slot is released, R4 is popped, and then the saved return address is popped into R0,
    // which balances the two pushes and the reservation made at entry.
    ctx.R13 = ctx.R13 + 0x4u;
    var tmpR13 = ctx.R13;
    var addr_45 = tmpR13;
    ctx.R4 = Memory.Read32(addr_45, 0x47004700u);
    ctx.R13 = tmpR13 + (uint)4;
    var tmpR13_2 = ctx.R13;
    var addr_46 = tmpR13_2;
    ctx.R0 = Memory.Read32(addr_46, 0x0u);
    ctx.R13 = tmpR13_2 + (uint)4;
    uint r0_47 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r0_47, (r0_47 & 1) != 0);
    // A popped address equal to savedLr is an ordinary return. Any other address from 0x8025A86 up
    // to 0x8025BC9 lies inside this body and throws. Addresses below 0x8025A86 wrap to large
    // unsigned differences and go to IndirectJump.
    if ((r0_47 & 0xFFFFFFFEu) != savedLr) {
        if ((r0_47 & 0xFFFFFFFEu) - 0x8025A86u < 0x144u) {
            throw Recomp.JumpError("sub_8025A84", 0x8025BC8u, r0_47);
        }
        Recomp.IndirectJump(ctx, r0_47);
    }
}

/// <summary>
/// This is the summary-menu handler. It only pushes R14, so R4 and the other registers are left as
/// the callees leave them.
/// </summary>
public static void sub_8025BCC(RecompContext ctx) {
    uint savedLr = ctx.R14 & 0xFFFFFFFEu;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    var sp = ctx.R13;
    Memory.Write32(sp +  0xFFFFFFFCu, ctx.R14);
    ctx.R13 = sp + 0xFFFFFFFCu;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8025BD3u;
    Funcs.RecruitedMonSummaryMenu_Input(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BD2u)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // R0 - 1 is compared unsigned, so results 0 and 1 skip everything. For example, 0 wraps to
    // 0xFFFFFFFF with C clear.
    uint aluOp32_19 = ctx.R0;
    uint aluOp32_20 = 0x1u;
    uint aluRes32_14 = (aluOp32_19 - aluOp32_20);
    ctx.N = (int)(aluRes32_14) < 0;
    ctx.Z = aluRes32_14 == 0;
    ctx.C = aluOp32_19 >= aluOp32_20;
    ctx.V = (int)((aluOp32_19 ^ aluOp32_20) & (aluOp32_19 ^ aluRes32_14)) < 0;
    if (!ctx.C || ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // A second compare against 3 skips results above 3. For example, 4 - 3 = 1 sets C and
        // clears Z, so only 2 and 3 reach the destroy call.
        uint aluOp32_21 = ctx.R0;
        uint aluOp32_22 = 0x3u;
        uint aluRes32_15 = (aluOp32_21 - aluOp32_22);
        ctx.N = (int)(aluRes32_15) < 0;
        ctx.Z = aluRes32_15 == 0;
        ctx.C = aluOp32_21 >= aluOp32_22;
        ctx.V = (int)((aluOp32_21 ^ aluOp32_22) & (aluOp32_21 ^ aluRes32_15)) < 0;
        if (ctx.C && !ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025BDFu;
            // The menu is destroyed before state 2 is set, and both calls check for unwinding.
            Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BDEu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmpR0_14 = 0x2u;
            ctx.N = (int)(tmpR0_14) < 0;
            ctx.Z = tmpR0_14 == 0;
            ctx.R0 = tmpR0_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025BE5u;
            Funcs.SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025BE4u)) { return; }
        }
    }
    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    var tmpR13_3 = ctx.R13;
    var addr_47 = tmpR13_3;
    // The saved R14 is popped into R0 and used as the branch target, which restores SP to its
    // value on entry.
    ctx.R0 = Memory.Read32(addr_47, 0xB500B500u);
    ctx.R13 = tmpR13_3 + (uint)4;
    uint r0_48 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r0_48, (r0_48 & 1) != 0);
    if ((r0_48 & 0xFFFFFFFEu) != savedLr) {
        // Mismatched targets from 0x8025BCE to 0x8025BE7 lie within this body and throw, and every
        // other mismatch is taken as an indirect jump.
        if ((r0_48 & 0xFFFFFFFEu) - 0x8025BCEu < 0x1Au) {
            throw Recomp.JumpError("sub_8025BCC", 0x8025BE6u, r0_48);
        }
        Recomp.IndirectJump(ctx, r0_48);
    }
}
    }
}
