/*
 * Three guest routines drive a list menu of IQ skills, using a RecompContext as the register file,
 * flat guest memory, and a cycle counter in Scheduler. All three reach a shared state block
 * through the pointer word at 0x0203B23C. CreateIQSkillListMenu allocates that block if the
 * pointer is zero, fills it, opens its windows and builds the menu at state+36.
 * HandleIQSkillListMenuInput then reads key presses against that menu and returns a small action
 * code. GetIQSkillSelection computes a value from three halfwords inside the same menu block.
 * Every routine charges fetch and access cycles as it goes and ends by returning through the saved
 * link address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 0 in R0 if HasNoAvailIQSkills reports a nonzero low byte; otherwise it sets
            /// up the shared block and the menu and returns 1. R0's low halfword is the entry
            /// index, R1 is kept in R6 as a window slot index, and R2 is kept in R7 and passed on
            /// to sub_8012D08 and CreateMenuOnWindow.
            /// </summary>
            public static void CreateIQSkillListMenu(RecompContext ctx) {
    // Entry return address with the Thumb bit cleared; the epilogue compares the popped address
    // against it to tell a plain return from any other jump.
    uint r14 = ctx.R14 & ~1U;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
    // Pending scheduler events are serviced only here at entry, not between the later
    // instructions.
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint r13 = ctx.R13;
    // Push R4–R7 and LR as one 20-byte frame, lowest register at the lowest address; the epilogue
    // pops them in the same layout.
    uint addr = r13 - 20;
    Memory.Write32(addr, ctx.R4);
    Memory.Write32(addr + 4, ctx.R5);
    Memory.Write32(addr + 8, ctx.R6);
    Memory.Write32(addr + 12, ctx.R7);
    Memory.Write32(addr + 16, ctx.R14);
    // The five stores are a sequential burst, so the per-access cost already charged is reduced by
    // the sequential saving.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
    ctx.R13 = r13 - 20;
    ctx.R6 = ctx.R1;
    ctx.R7 = ctx.R2;
    // Shift left then arithmetic shift right sign-extends the low halfword, e.g. 0x0001FFFF
    // becomes 0xFFFFFFFF (-1).
    ctx.R0 = ctx.R0 << 16;
    ctx.R0 = (uint)((int)ctx.R0 >> 16);
    // Flag-setting add of zero acts as a move into R4; it sets N and Z from the value, and C and V
    // always come out false.
    uint a = ctx.R0;
    uint b = 0;
    uint result = (uint)(a + b);
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.C = result < a;
    ctx.V = (((a ^ result) & (b ^ result)) >> 31) != 0;
    ctx.R4 = result;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    // LR is loaded with the return point plus the Thumb bit; on unwinding, TryResumeAt takes the
    // same address without that bit, and a false result ends this routine.
    ctx.R14 = 0x0801C255;
    Funcs.HasNoAvailIQSkills(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C254)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of the callee's result counts, so the shift discards the upper 24 bits
    // before testing for zero.
    ctx.R0 = ctx.R0 << 24;
    uint a_1 = ctx.R0;
    uint b_1 = 0;
    uint result_1 = (uint)(a_1 - b_1);
    ctx.Z = result_1 == 0;
    ctx.C = a_1 >= b_1;
    ctx.V = (((a_1 ^ b_1) & (a_1 ^ result_1)) >> 31) != 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint r0_1 = 0;
        ctx.N = (int)r0_1 < 0;
        ctx.Z = r0_1 == 0;
        ctx.R0 = r0_1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_Return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    // R5 keeps the address of the state pointer word for the rest of the routine, so each later
    // access reloads the current pointer through it.
    ctx.R5 = 0x0203B23C;
    ctx.R0 = Loads.Word(ctx.R5, 3506753796);
    uint a_2 = ctx.R0;
    uint b_2 = 0;
    uint result_2 = (uint)(a_2 - b_2);
    ctx.Z = result_2 == 0;
    ctx.C = a_2 >= b_2;
    ctx.V = (((a_2 ^ b_2) & (a_2 ^ result_2)) >> 31) != 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        // First use: MemoryAlloc is called with 196 and 8 in R0 and R1, and the returned pointer
        // is stored at 0x0203B23C so later calls reuse the block.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = 196;
        uint r1_1 = 8;
        ctx.N = (int)r1_1 < 0;
        ctx.Z = r1_1 == 0;
        ctx.R1 = r1_1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x0801C26F;
        Funcs.MemoryAlloc(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C26E)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        Memory.Write32(ctx.R5, ctx.R0);
    }

    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 5, 3, 3);
    ctx.R0 = Loads.Word(ctx.R5, 1260538658);
    // The signed entry index is stored as a halfword at state+0; state+4 gets the word at
    // 0x0203B45C plus index*88, e.g. index 2 gives base+176.
    Memory.Write16(ctx.R0, (ushort)ctx.R4);
    ctx.R3 = 0x0203B45C;
    ctx.R1 = 88;
    ctx.R2 = ctx.R4;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
    uint result_3 = (uint)(ctx.R1 * ctx.R2);
    ctx.R2 = result_3;
    ctx.R1 = Loads.Word(ctx.R3, 1614897217);
    ctx.R1 = ctx.R1 + ctx.R2;
    Memory.Write32(ctx.R0 + 4, ctx.R1);
    uint a_3 = ctx.R0;
    uint b_3 = 8;
    uint result_4 = (uint)(a_3 + b_3);
    ctx.C = result_4 < a_3;
    ctx.V = (((a_3 ^ result_4) & (b_3 ^ result_4)) >> 31) != 0;
    ctx.R0 = result_4;
    // GetNumAvailableIQSkills receives state+8 in R0 and the signed halfword at offset 20 of that
    // 88-byte entry in R1.
    uint r2_0 = 20;
    ctx.N = (int)r2_0 < 0;
    ctx.Z = r2_0 == 0;
    ctx.R2 = r2_0;
    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4237229198);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C28D;
    Funcs.GetNumAvailableIQSkills(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C28C)) { return; }
    // The count returned goes to state+32 and the slot index to state+88; state+92 gets
    // state+96+slot*24, built as ((slot*2+slot)<<3)+96, so slot 1 gives state+120.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 2, 1);
    ctx.R1 = ctx.R0;
    ctx.R0 = Loads.Word(ctx.R5, 1703306630);
    Memory.Write32(ctx.R0 + 32, ctx.R1);
    Memory.Write32(ctx.R0 + 88, ctx.R6);
    ctx.R1 = ctx.R6 << 1;
    ctx.R1 = ctx.R1 + ctx.R6;
    ctx.R1 = ctx.R1 << 3;
    ctx.R1 = ctx.R1 + 96;
    ctx.R1 = ctx.R0 + ctx.R1;
    Memory.Write32(ctx.R0 + 92, ctx.R1);
    uint a_4 = ctx.R0;
    uint b_4 = 96;
    uint result_5 = (uint)(a_4 + b_4);
    ctx.N = (int)result_5 < 0;
    ctx.Z = result_5 == 0;
    ctx.C = result_5 < a_4;
    ctx.V = (((a_4 ^ result_5) & (b_4 ^ result_5)) >> 31) != 0;
    ctx.R0 = result_5;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    // RestoreSavedWindows is called with R0 = state+96.
    ctx.R14 = 0x0801C2A7;
    Funcs.RestoreSavedWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2A6)) { return; }
    // Recomputes the slot address from the stored index at state+88, matching the value written to
    // state+92 above.
    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
    ctx.R1 = Loads.Word(ctx.R5, 5242960);
    ctx.R2 = Loads.Word(ctx.R1 + 88, 411048064);
    ctx.R0 = ctx.R2 << 1;
    ctx.R0 = ctx.R0 + ctx.R2;
    ctx.R0 = ctx.R0 << 3;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R1 = ctx.R1 + 96;

    // Two three-word load/store pairs copy 24 bytes from this fixed address into the slot; R0 and
    // R1 each advance by 12 between them, like ldmia/stmia with writeback.
    ctx.R0 = 135118320;
    uint r0_5 = ctx.R0;
    ctx.R2 = Memory.Read32(r0_5, 3357329436);
    ctx.R3 = Memory.Read32(r0_5 + 4, 3357329436);
    ctx.R4 = Memory.Read32(r0_5 + 8, 3357329436);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_5, 3);
    ctx.R0 = r0_5 + 12;
    uint r1_4 = ctx.R1;
    var addr_1 = r1_4;
    Memory.Write32(addr_1, ctx.R2);
    Memory.Write32(addr_1 + 4, ctx.R3);
    Memory.Write32(addr_1 + 8, ctx.R4);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
    ctx.R1 = r1_4 + 12;

    uint r0_6 = ctx.R0;
    ctx.R2 = Memory.Read32(r0_6, 1747544105);
    ctx.R3 = Memory.Read32(r0_6 + 4, 1747544105);
    ctx.R4 = Memory.Read32(r0_6 + 8, 1747544105);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_6, 3);
    ctx.R0 = r0_6 + 12;
    uint r1_5 = ctx.R1;
    var addr_2 = r1_5;
    Memory.Write32(addr_2, ctx.R2);
    Memory.Write32(addr_2 + 4, ctx.R3);
    Memory.Write32(addr_2 + 8, ctx.R4);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
    ctx.R1 = r1_5 + 12;

    // Offset 20 of the filled slot is set to state+192, a pointer into the 196-byte block.
    ctx.R1 = Loads.Word(ctx.R5, 834679232);
    ctx.R0 = Loads.Word(ctx.R1 + 92, 1631674689);
    ctx.R1 = ctx.R1 + 192;
    Memory.Write32(ctx.R0 + 20, ctx.R1);
    uint a_5 = ctx.R7;
    uint b_5 = 0;
    uint result_6 = (uint)(a_5 + b_5);
    ctx.N = (int)result_6 < 0;
    ctx.Z = result_6 == 0;
    ctx.C = result_6 < a_5;
    ctx.V = (((a_5 ^ result_6) & (b_5 ^ result_6)) >> 31) != 0;
    ctx.R1 = result_6;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    // sub_8012D08 is called with the slot address in R0 and the saved R2 argument in R1.
    ctx.R14 = 0x0801C2CD;
    Funcs.sub_8012D08(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2CC)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C2D1;
    Funcs.ResetUnusedInputStruct(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2D0)) { return; }
    // ShowWindows gets state+96 with 1 in both R1 and R2.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R5, 553722113);
    uint a_6 = ctx.R0;
    uint b_6 = 96;
    uint result_7 = (uint)(a_6 + b_6);
    ctx.C = result_7 < a_6;
    ctx.V = (((a_6 ^ result_7) & (b_6 ^ result_7)) >> 31) != 0;
    ctx.R0 = result_7;
    ctx.R1 = 1;
    uint r2_3 = 1;
    ctx.N = (int)r2_3 < 0;
    ctx.Z = r2_3 == 0;
    ctx.R2 = r2_3;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C2DD;
    Funcs.ShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2DC)) { return; }
    // CreateMenuOnWindow gets the menu block at state+36, the skill count from state+32, the saved
    // R2 argument and the slot index, in R0 to R3.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
    ctx.R1 = Loads.Word(ctx.R5, 807677988);
    ctx.R0 = ctx.R1;
    ctx.R0 = ctx.R0 + 36;
    ctx.R1 = Loads.Word(ctx.R1 + 32, 473111603);
    ctx.R2 = ctx.R7;
    uint a_7 = ctx.R6;
    uint b_7 = 0;
    uint result_8 = (uint)(a_7 + b_7);
    ctx.N = (int)result_8 < 0;
    ctx.Z = result_8 == 0;
    ctx.C = result_8 < a_7;
    ctx.V = (((a_7 ^ result_8) & (b_7 ^ result_8)) >> 31) != 0;
    ctx.R3 = result_8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C2ED;
    Funcs.CreateMenuOnWindow(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2EC)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C2F1;
    Funcs.sub_801C440(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2F0)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C2F5;
    Funcs.BuildIQSkillList(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C2F4)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // Success path returns 1; the early exit above joins at L_Return with 0.
    uint r0_8 = 1;
    ctx.N = (int)r0_8 < 0;
    ctx.Z = r0_8 == 0;
    ctx.R0 = r0_8;
// Shared epilogue: pops R4–R7, then pops the saved LR into R1 and branches through it.
L_Return:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint r13_1 = ctx.R13;
    var addr_3 = r13_1;
    ctx.R4 = Memory.Read32(addr_3, 1191724808);
    ctx.R5 = Memory.Read32(addr_3 + 4, 1191724808);
    ctx.R6 = Memory.Read32(addr_3 + 8, 1191724808);
    ctx.R7 = Memory.Read32(addr_3 + 12, 1191724808);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3, 4);
    ctx.R13 = r13_1 + 16;
    uint r13_2 = ctx.R13;
    var addr_4 = r13_2;
    ctx.R1 = Memory.Read32(addr_4, 2990322236);
    ctx.R13 = r13_2 + 4;
    uint r1_6 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(r1_6, (r1_6 & 1) != 0);
    // A popped address equal to the entry LR is a plain return; one inside this routine's own
    // range (unsigned offset from 0x0801C246 below 194) throws JumpError; any other goes through
    // IndirectJump.
    if ((r1_6 & ~1U) != r14) {
        if ((r1_6 & ~1U) - 0x0801C246 < 194) { throw Recomp.JumpError("CreateIQSkillListMenu", 0x0801C2FA, r1_6); }
        Recomp.IndirectJump(ctx, r1_6);
    }
}

            /// <summary>
            /// Works on the menu block at state+36. The action code in R0 is: 0 when the low byte
            /// of R0 is zero (after sub_8013660) or when MenuCursorUpdate returns a zero low byte;
            /// 2 for key 2, 3 for key 1 and 4 for key 4, each after a sound; 1 after the list is
            /// rebuilt.
            /// </summary>
            public static void HandleIQSkillListMenuInput(RecompContext ctx) {
    uint r14 = ctx.R14 & ~1U;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint r13 = ctx.R13;
    var addr = r13 - 4;
    // Only LR is pushed, a 4-byte frame popped at L3.
    Memory.Write32(addr, ctx.R14);
    ctx.R13 = r13 - 4;
    // Only the low byte of the incoming R0 decides between the sub_8013660 path and key handling.
    ctx.R0 = ctx.R0 << 24;
    uint a = ctx.R0;
    ctx.Z = a == 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 0x0203B23C;
        ctx.R0 = Loads.Word(ctx.R0, 4160223223);
        uint a_1 = ctx.R0;
        uint b_1 = 0x24;
        uint result = (uint)(a_1 + b_1);
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < a_1;
        ctx.V = (((a_1 ^ result) & (b_1 ^ result)) >> 31) != 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        // R0 = state+0x24 is passed to sub_8013660; the routine then returns 0 without reading
        // keys.
        ctx.R14 = 0x0801C31B;
        Funcs.sub_8013660(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C31A)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint r0_1 = 0;
        ctx.N = (int)r0_1 < 0;
        ctx.Z = r0_1 == 0;
        ctx.R0 = r0_1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L3;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 0x0203B23C;
    ctx.R0 = Loads.Word(ctx.R0, 4160157686);
    uint a_2 = ctx.R0;
    uint b_2 = 0x24;
    uint result_1 = (uint)(a_2 + b_2);
    ctx.N = (int)result_1 < 0;
    ctx.Z = result_1 == 0;
    ctx.C = result_1 < a_2;
    ctx.V = (((a_2 ^ result_1) & (b_2 ^ result_1)) >> 31) != 0;
    ctx.R0 = result_1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C32F;
    // GetKeyPress gets the same menu block; its result in R0 is then compared against 2, then
    // against 4 or 1.
    Funcs.GetKeyPress(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C32E)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint a_3 = ctx.R0;
    uint b_3 = 2;
    uint result_2 = (uint)(a_3 - b_3);
    ctx.Z = result_2 == 0;
    ctx.C = a_3 >= b_3;
    ctx.V = (((a_3 ^ b_3) & (a_3 ^ result_2)) >> 31) != 0;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint a_4 = ctx.R0;
        uint b_4 = 2;
        uint result_3 = (uint)(a_4 - b_4);
        ctx.N = (int)result_3 < 0;
        ctx.Z = result_3 == 0;
        ctx.V = (((a_4 ^ b_4) & (a_4 ^ result_3)) >> 31) != 0;
        // Signed greater-than test (Z clear and N equal to V): above 2 goes on to the compare with
        // 4, below 2 to the compare with 1.
        if (!ctx.Z && ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint a_5 = ctx.R0;
            uint b_5 = 1;
            uint result_4 = (uint)(a_5 - b_5);
            ctx.Z = result_4 == 0;
            ctx.C = a_5 >= b_5;
            ctx.V = (((a_5 ^ b_5) & (a_5 ^ result_4)) >> 31) != 0;
            // Key 1 goes to L0; any other value below 2, such as 0, goes to the cursor path L2.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        }
        // Above 2, only 4 goes to L1; e.g. key 3 falls through to L2.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint a_6 = ctx.R0;
        uint b_6 = 4;
        uint result_5 = (uint)(a_6 - b_6);
        ctx.Z = result_5 == 0;
        ctx.C = a_6 >= b_6;
        ctx.V = (((a_6 ^ b_6) & (a_6 ^ result_5)) >> 31) != 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L2;
    }
    // Key 2: sound effect 1 is played, then 2 is returned.
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint r0_2 = 1;
    ctx.N = (int)r0_2 < 0;
    ctx.Z = r0_2 == 0;
    ctx.R0 = r0_2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C34D;
    Funcs.PlayMenuSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C34C)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint r0_3 = 2;
    ctx.N = (int)r0_3 < 0;
    ctx.Z = r0_3 == 0;
    ctx.R0 = r0_3;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L3;
// Key 1: sound effect 0, return code 3.
L0:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint r0_4 = 0;
    ctx.N = (int)r0_4 < 0;
    ctx.Z = r0_4 == 0;
    ctx.R0 = r0_4;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C357;
    Funcs.PlayMenuSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C356)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint r0_5 = 3;
    ctx.N = (int)r0_5 < 0;
    ctx.Z = r0_5 == 0;
    ctx.R0 = r0_5;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L3;
// Key 4: sound effect 4 and return code 4.
L1:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    uint r0_6 = 4;
    ctx.N = (int)r0_6 < 0;
    ctx.Z = r0_6 == 0;
    ctx.R0 = r0_6;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C361;
    Funcs.PlayMenuSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C360)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint r0_7 = 4;
    ctx.N = (int)r0_7 < 0;
    ctx.Z = r0_7 == 0;
    ctx.R0 = r0_7;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L3;
// MenuCursorUpdate gets the menu block and 1 in R1.
L2:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
    ctx.R0 = 0x0203B23C;
    ctx.R0 = Loads.Word(ctx.R0, 553722113);
    uint a_8 = ctx.R0;
    uint b_8 = 0x24;
    uint result_7 = (uint)(a_8 + b_8);
    ctx.C = result_7 < a_8;
    ctx.V = (((a_8 ^ result_7) & (b_8 ^ result_7)) >> 31) != 0;
    ctx.R0 = result_7;
    uint r1_2 = 1;
    ctx.N = (int)r1_2 < 0;
    ctx.Z = r1_2 == 0;
    ctx.R1 = r1_2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C371;
    Funcs.MenuCursorUpdate(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C370)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // A zero low byte from MenuCursorUpdate returns 0; otherwise sub_801C440 and BuildIQSkillList
    // run and 1 is returned, the same calls that end the create routine.
    ctx.R0 = ctx.R0 << 24;
    uint a_9 = ctx.R0;
    uint b_9 = 0;
    uint result_8 = (uint)(a_9 - b_9);
    ctx.N = (int)result_8 < 0;
    ctx.Z = result_8 == 0;
    ctx.C = a_9 >= b_9;
    ctx.V = (((a_9 ^ b_9) & (a_9 ^ result_8)) >> 31) != 0;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint r0_11 = 0;
        ctx.N = (int)r0_11 < 0;
        ctx.Z = r0_11 == 0;
        ctx.R0 = r0_11;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L3;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C385;
    Funcs.sub_801C440(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C384)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801C389;
    Funcs.BuildIQSkillList(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801C388)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    uint r0_12 = 1;
    ctx.N = (int)r0_12 < 0;
    ctx.Z = r0_12 == 0;
    ctx.R0 = r0_12;
// Pops the saved LR into R1; the range check uses this routine's bounds, 0x0801C30A plus 132.
L3:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint r13_4 = ctx.R13;
    var addr_1 = r13_4;
    ctx.R1 = Memory.Read32(addr_1, 0);
    ctx.R13 = r13_4 + 4;
    uint r1_5 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(r1_5, (r1_5 & 1) != 0);
    if ((r1_5 & ~1U) != r14) {
        if ((r1_5 & ~1U) - 0x0801C30A < 132) { throw Recomp.JumpError("HandleIQSkillListMenuInput", 0x0801C38C, r1_5); }
        Recomp.IndirectJump(ctx, r1_5);
    }
}
            /// <summary>
            /// Leaf routine with no stack frame: it returns signed halfword at state+66 times
            /// signed halfword at state+64, plus signed halfword at state+60. These lie at offsets
            /// 30, 28 and 24 in the menu block at state+36; e.g. values 2, 8 and 3 give 19.
            /// </summary>
            public static void GetIQSkillSelection(RecompContext ctx) {
    uint r14 = ctx.R14 & ~1U;
    // The cost of every instruction in this routine is charged at once, before the event check.
    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 4, 2, 4);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    ctx.R0 = 0x0203B23C;
    ctx.R2 = Loads.Word(ctx.R0, 809644098);
    ctx.R0 = ctx.R2;
    ctx.R0 = ctx.R0 + 66;
    ctx.R3 = 0;
    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520);
    ctx.R0 = ctx.R0 - 2;
    ctx.R3 = 0;
    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 591143740);
    // Multiply timing depends on the multiplier operand, here the halfword from state+64.
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
    uint result = (uint)(ctx.R1 * ctx.R0);
    ctx.R0 = result;
    ctx.R3 = 60;
    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1198540656);
    var a = ctx.R0;
    var b = ctx.R1;
    uint result_1 = (uint)(a + b);
    ctx.N = (int)result_1 < 0;
    ctx.Z = result_1 == 0;
    ctx.C = result_1 < a;
    ctx.V = (((a ^ result_1) & (b ^ result_1)) >> 31) != 0;
    ctx.R0 = result_1;
    // Returns straight through LR; since LR is not changed here, the masked compare matches the
    // entry value.
    uint r1 = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(r1, (r1 & 1) != 0);
    if ((r1 & ~1U) != r14) {
        if ((r1 & ~1U) - 0x0801C392 < 30) { throw Recomp.JumpError("GetIQSkillSelection", 0x0801C3AA, r1); }
        Recomp.IndirectJump(ctx, r1);
    }
}
        }
    }
}
