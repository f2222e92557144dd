/*
 * Two routines that work on a block whose address is kept in a word at a fixed guest address,
 * stepping guest Thumb instructions on the RecompContext registers and adding each step's cost to
 * Scheduler.Cycles. DeleteKecleonBros passes the block's word at offset 0xd4 to CloseFile, passes
 * the block to MemoryFree, then zeroes the stored address. It does nothing when that address is
 * zero. SetKecleonBrosState writes R0 at offset 8 of the block, then calls sub_8018D30 and
 * UpdateKecleonStoreDialogue. Each routine keeps its saved registers on the guest stack at R13 and
 * returns through the address it pops.
 */
using System;

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs{
public static partial class Original{
public static void DeleteKecleonBros(RecompContext ctx) { /* 0x8018cf0-0x8018d18 size: 0x28 */
// 0x8018cf0: PUSH      {R4,LR}
    uint func_start_addr = (ctx.R14 & 0xfffffffe);
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(2), (uint)(2), 1, 2, 0);
    // Pending events are handled only here, at entry. Cycles added later in the body wait for the
    // next check made elsewhere.
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _old_sp_1 = ctx.R13;
    uint _old_sp_2 = _old_sp_1 - 8;
    // R4 goes to the lower slot and R14 to the higher one, so the two pops below read them back in
    // that order.
    Memory.Write32(_old_sp_2 + 0, ctx.R4);
    Memory.Write32(_old_sp_2 + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_old_sp_2), 2);
    ctx.R13 = _old_sp_1 - 8;
// 0x8018cf2: LDR       r4, [@lit_8018d14]
    ctx.R4 = 33796624;
// 0x8018cf4: LDR       r0, [r4]
    ctx.R0 = Loads.Word((uint)(ctx.R4), 3490238472);
// 0x8018cf6: CMP       r0, #0
    {
        uint imm1 = (uint)((int)(0));
        uint alu_out = (uint)((               ctx.R0 - imm1));
        ctx.N = (int)alu_out < 0;
        ctx.Z = alu_out == 0;
        // An unsigned comparison with zero is always true, so only Z, set when the stored address
        // is zero, picks the path.
        ctx.C = (   ctx.R0 >= imm1);
        ctx.V = (int)((               ctx.R0 ^ imm1) & (    ctx.R0 ^ alu_out)) < 0;
    }
// 0x8018cf8: BEQ       #0x8018d0c
    if (ctx.Z) {
        // This is the zero path, which skips the close, the free and the store.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
// 0x8018cfa: ADDS      r0, #0xd4
        {
            uint imm2 = 0xd4;
            uint alu_in = ctx.R0;
            // This forms the address of the word at offset 0xd4. For example, a block at 0x2000000
            // is read at 0x20000D4.
            uint alu_out = alu_in + imm2;
            ctx.N = (int)alu_out < 0;
            ctx.Z = alu_out == 0;
            ctx.C = alu_out < alu_in;
            ctx.V = (int)((alu_in ^ alu_out) & (imm2 ^ alu_out)) < 0;
            ctx.R0 = alu_out;
        }
// 0x8018cfc: LDR       r0, [r0]
        ctx.R0 = Loads.Word((uint)(ctx.R0), 4270456457);
// 0x8018cfe: BL        #0x801e3e4
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address has bit 0 set to mark Thumb state.
        ctx.R14 = 0x8018d03;
        Funcs.CloseFile(ctx);
        // If a callee is unwinding and execution can't resume at the next instruction, this
        // returns to pass the unwind upward.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018d02)) { return; }
// 0x8018d02: LDR       r0, [r4]
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
        // R0 was overwritten by CloseFile, so the block address is read again through R4, which
        // keeps the fixed address across the call.
        ctx.R0 = Loads.Word((uint)(ctx.R4), 4218616690);
// 0x8018d04: BL        #0x81b09ac
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8018d09;
        Funcs.MemoryFree(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018d08)) { return; }
// 0x8018d08: MOVS      r0, #0
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0;
        {
            ctx.N = 0 < 0;
        }
        {
            ctx.Z = (0 == 0);
        }
// 0x8018d0a: STR       r0, [r4]
        Memory.Write32(ctx.R4, ctx.R0);
    }
// 0x8018d0c: POP       {r4}
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint _load_addr_129 = (ctx.R13);
    ctx.R4 = Memory.Read32((uint)(_load_addr_129), 1191200512);
    ctx.R13 += 4;
    uint _load_addr_130 = (ctx.R13);
    // The saved R14 is popped into R0 and used as the jump target.
    ctx.R0 = Memory.Read32((uint)(_load_addr_130), 0);
    ctx.R13 += 4;
// 0x8018d0e: POP       {r0}
// 0x8018d10: BX        r0
// 0x8018d10: return;
    uint jump_address_1 = ctx.R0;
    // JumpCycles.
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_1, (jump_address_1 & 1) != 0);
    // A target equal to the caller's return address captured at entry ends the routine as a plain
    // return.
    if ((jump_address_1 & 0xfffffffe) != func_start_addr) {
        // Targets from 0x8018cf2 to 0x8018d17 throw. For example, 0x8018d00 - 0x8018cf2 = 14,
        // which is below 38. Lower addresses wrap to large unsigned values and don't throw.
        if ((jump_address_1 & 0xfffffffe) - 0x8018cf2 < 38) { throw Recomp.JumpError("DeleteKecleonBros", 0x8018d10, jump_address_1); }
        Recomp.IndirectJump(ctx, jump_address_1);
        return;
    }
}

public static void SetKecleonBrosState(RecompContext ctx) { /* 0x8018d18-0x8018d30 size: 0x18 */
// 0x8018d18: PUSH      {R14}
    uint func_start_addr = (ctx.R14 & 0xfffffffe);
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(1), (uint)(2), 2, 3, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _old_sp_3 = (ctx.R13 - 4);
    {
        Memory.Write32(_old_sp_3, ctx.R14);
        ctx.R13 = _old_sp_3;
    }
// 0x8018d1a: LDR       r1, [@lit_8018d2c]
    ctx.R1 = 33796624;
// 0x8018d1c: LDR       r1, [r1]
    ctx.R1 = Loads.Word((uint)(ctx.R1), 4026593280);
// 0x8018d1e: STR       r0, [r1, #8]
    Memory.Write32(ctx.R1 + 8, ctx.R0);
// 0x8018d20: BL        #0x8018d30
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8018d25;
    Funcs.sub_8018D30(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018d24)) { return; }
// 0x8018d24: BL        #0x8018d9c
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8018d29;
    Funcs.UpdateKecleonStoreDialogue(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018d28)) { return; }
// 0x8018d28: POP       {r0}
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint _load_addr_131 = (ctx.R13);
    ctx.R0 = Memory.Read32((uint)(_load_addr_131), 2987438608);
    ctx.R13 += 4;
// 0x8018d2a: BX        r0
// 0x8018d2a: return;
    uint jump_address_2 = ctx.R0;
    // JumpCycles.
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_2, (jump_address_2 & 1) != 0);
    if ((jump_address_2 & 0xfffffffe) != func_start_addr) {
        // Same rule as in DeleteKecleonBros, for the range 0x8018d1a to 0x8018d2f.
        if ((jump_address_2 & 0xfffffffe) - 0x8018d1a < 22) { throw Recomp.JumpError("SetKecleonBrosState", 0x8018d2a, jump_address_2); }
        Recomp.IndirectJump(ctx, jump_address_2);
        return;
    }
}

}

}
