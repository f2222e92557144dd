/*
 * Sorts a run of signed halfwords in place with a bubble sort, ordering them by the low 16 bits of
 * what GetAlphabetParentNo returns for each. A pointer is read from 0x3001B5C. The word at that
 * pointer plus 8 is the element count, and r9 is set to the pointer plus 2*count plus 10, the
 * address where every inner pass starts. The outer loop counts r2 up from zero. The inner loop
 * walks r5 down two bytes at a time and swaps the halfword below r5 with the one at r5 when the
 * lower one ranks higher. Registers and flags live in ctx, and Scheduler.Cycles is charged per
 * block, with events handled once it reaches NextEvent.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80237E0(RecompContext ctx)
        {
            // The incoming return address is kept with its low bit cleared, so the epilogue can
            // check whether the popped target is a plain return.
            uint r14 = ctx.R14 & ~1U; // Return address
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 3, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Saves r4-r7 and the link register in one 20-byte block below SP. The final POP {r0}
            // reads the saved link register back from the top of this block.
            uint sp = ctx.R13;
            uint addr = (sp - 20);
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20;
            // MOV   r7, r9
            ctx.R7 = ctx.R9;
            // MOV   r6, r8
            ctx.R6 = ctx.R8;
            // PUSH  {r6, r7}
            uint sp2 = ctx.R13;
            // r8 and r9 can only be pushed through low registers, so they are copied into r6 and
            // r7 first. The POP {r3, r4} near the end reverses this.
            uint addr2 = (sp2 - 8);
            Memory.Write32(addr2, ctx.R6);
            Memory.Write32(addr2 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 2);
            ctx.R13 = sp2 - 8;
            // SUB   SP, SP, #4
            ctx.R13 = ctx.R13 - 0x4;
            // LDR   r3, =0x3001B5C
            ctx.R3 = 0x3001B5C;
            // LDR   r2, [r3]
            ctx.R2 = Loads.Word(ctx.R3, 0x480048);
            // LDR   r1, [r2, #8]
            ctx.R1 = Loads.Word(ctx.R2 + 0x8, 0x300A300A);
            // LSLS  r0, r1, #1
            ctx.R0 = ctx.R1 << 1;
            // ADDS  r0, #10
            ctx.R0 = ctx.R0 + 0xA;
            // ADDS  r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // MOV   r9, r2
            ctx.R9 = ctx.R2;
            // MOVS  r2, #0
            ctx.R2 = 0x0;
            // SUBS  r1, #1
            ctx.R1 = ctx.R1 - 0x1;
            // CMP   r2, r1
            uint tmp_0030 = ctx.R2;
            // For a count of 1, r1 is 0 and the compare gives 0 >= 0. For a count of 0, r1 is -1
            // and 0 >= -1. Either way the BGE below skips all sorting.
            uint tmp_0031 = ctx.R1;
            uint tmp_0032 = tmp_0030 - tmp_0031;
            ctx.N = (tmp_0032 & 0x80000000) != 0;
            ctx.Z = tmp_0032 == 0;
            ctx.C = tmp_0030 >= tmp_0031;
            ctx.V = ((tmp_0030 ^ tmp_0031) & (tmp_0030 ^ tmp_0032) & 0x80000000) != 0;
            // BGE   .LBB1_9
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // .LBB1_1:
                while (true)
                {
                    // Top of the outer pass. The count is re-read from memory on every pass
                    // instead of being kept from the prologue.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // MOV   r5, r9
                    ctx.R5 = ctx.R9;
                    // LDR   r0, [r3]
                    ctx.R0 = Loads.Word(ctx.R3, 0x1E471E47);
                    // LDR   r0, [r0, #8]
                    ctx.R0 = Loads.Word(ctx.R0 + 0x8, 0x1C501C50);
                    // SUBS  r7, r0, #1
                    ctx.R7 = ctx.R0 - 0x1;
                    // ADDS  r0, r2, #1
                    ctx.R0 = ctx.R2 + 0x1;
                    // MOV   r8, r0
                    ctx.R8 = ctx.R0;
                    // CMP   r7, r2
                    uint tmp_0033 = ctx.R7;
                    // r7 starts at count-1 and the pass runs while r7 > r2. With count 3 and r2 =
                    // 0, it compares two adjacent pairs, then one pair when r2 = 1, so three
                    // comparisons in total.
                    uint tmp_0034 = ctx.R2;
                    uint tmp_0035 = tmp_0033 - tmp_0034;
                    ctx.N = (tmp_0035 & 0x80000000) != 0;
                    ctx.Z = tmp_0035 == 0;
                    ctx.V = ((tmp_0033 ^ tmp_0034) & (tmp_0033 ^ tmp_0035) & 0x80000000) != 0;
                    // BLE   .LBB1_8
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // .LBB1_2:
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // SUBS  r6, r5, #2
                            uint tmp_0101 = ctx.R5;
                            // r6 becomes the address of the halfword just below r5. Only C and V
                            // are computed here, and the MOVS below overwrites N and Z.
                            uint tmp_0102 = 0x2;
                            uint tmp_0103 = tmp_0101 - tmp_0102;
                            ctx.C = tmp_0101 >= tmp_0102;
                            ctx.V = ((tmp_0101 ^ tmp_0102) & (tmp_0101 ^ tmp_0103) & 0x80000000) != 0;
                            ctx.R6 = tmp_0103;
                            // MOVS  r1, #0
                            ctx.R1 = 0x0;
                            // LDRSH r0, [r6, r1]
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x92009200);
                            // MOVS  r1, #0
                            uint tmp_0201 = 0x0;
                            // MOVS also sets N and Z from the zero it loads, which clears N and
                            // sets Z.
                            ctx.N = (tmp_0201 & 0x80000000) != 0;
                            ctx.Z = tmp_0201 == 0;
                            ctx.R1 = tmp_0201;
                            // STR   r2, [sp, #0]	@ 4-byte Spill
                            Memory.Write32(ctx.R13, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // BL    GetAlphabetParentNo
                            ctx.R14 = 0x802381F;
                            Funcs.GetAlphabetParentNo(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802381E))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // ADDS  r4, r0, #0
                            uint tmp_0202 = ctx.R0;
                            // Copies the first call's result into r4 so it survives the second
                            // call. Adding zero leaves C and V false.
                            uint tmp_0203 = 0x0;
                            uint tmp_0204 = tmp_0202 + tmp_0203;
                            ctx.C = tmp_0204 < tmp_0202;
                            ctx.V = ((tmp_0202 ^ tmp_0204) & (tmp_0203 ^ tmp_0204) & 0x80000000) != 0;
                            ctx.R4 = tmp_0204;
                            // MOVS  r1, #0
                            ctx.R1 = 0x0;
                            // LDRSH r0, [r5, r1]
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xF06AF06A);
                            // MOVS  r1, #0
                            uint tmp_0301 = 0x0;
                            ctx.N = (tmp_0301 & 0x80000000) != 0;
                            ctx.Z = tmp_0301 == 0;
                            ctx.R1 = tmp_0301;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // BL    GetAlphabetParentNo
                            ctx.R14 = 0x802382B;
                            Funcs.GetAlphabetParentNo(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802382A))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // LSLS  r4, r4, #16
                            ctx.R4 = ctx.R4 << 16;
                            // LSLS  r0, r0, #16
                            ctx.R0 = ctx.R0 << 16;
                            // LDR   r2, [sp, #0]	@ 4-byte Reload
                            ctx.R2 = Loads.Word(ctx.R13, 0xDD04DD04);
                            // CMP   r4, r0
                            uint tmp_0401 = ctx.R4;
                            uint tmp_0402 = ctx.R0;
                            uint tmp_0403 = tmp_0401 - tmp_0402;
                            ctx.N = (tmp_0403 & 0x80000000) != 0;
                            ctx.Z = tmp_0403 == 0;
                            ctx.V = ((tmp_0401 ^ tmp_0402) & (tmp_0401 ^ tmp_0403) & 0x80000000) != 0;
                            // BLE   .LBB1_6
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Swaps the two halfwords. The upper value is read sign-extended
                                // into r1 before the lower one is copied up, and only 16 bits of
                                // each are stored back.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 0, 3, 1);
                                // MOVS  r0, #0
                                ctx.R0 = 0x0;
                                // LDRSH r1, [r5, r0]
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x80288028);
                                // LDRH  r0, [r6]
                                ctx.R0 = Loads.Halfword(ctx.R6, 0x80318031);
                                // STRH  r0, [r5]
                                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                // STRH  r1, [r6]
                                Memory.Write16(ctx.R6, (ushort)ctx.R1);
                            }
                            // .LBB1_6:
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // ADDS  r5, r6, #0
                            ctx.R5 = ctx.R6;
                            // SUBS  r7, #1
                            ctx.R7 = ctx.R7 - 0x1;
                            // CMP   r7, r2
                            uint tmp_0504 = ctx.R7;
                            // The pass ends once r7 drops to r2, so elements at positions below r2
                            // are never touched again.
                            uint tmp_0505 = ctx.R2;
                            uint tmp_0506 = tmp_0504 - tmp_0505;
                            ctx.N = (tmp_0506 & 0x80000000) != 0;
                            ctx.Z = tmp_0506 == 0;
                            ctx.V = ((tmp_0504 ^ tmp_0505) & (tmp_0504 ^ tmp_0506) & 0x80000000) != 0;
                            // BGT   .LBB1_2
                            if (ctx.Z || ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // .LBB1_8:
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                    // MOV   r2, r8
                    ctx.R2 = ctx.R8;
                    // LDR   r3, =0x3001B5C
                    ctx.R3 = 0x3001B5C;
                    // LDR   r0, [r3]
                    ctx.R0 = Loads.Word(ctx.R3, 0x38013801);
                    // LDR   r0, [r0, #8]
                    ctx.R0 = Loads.Word(ctx.R0 + 0x8, 0x42824282);
                    // SUBS  r0, #1
                    ctx.R0 = ctx.R0 - 0x1;
                    // CMP   r2, r0
                    uint tmp_0601 = ctx.R2;
                    // The outer loop goes on while r2 < count-1, tested against the count as it is
                    // now in memory.
                    uint tmp_0602 = ctx.R0;
                    uint tmp_0603 = tmp_0601 - tmp_0602;
                    ctx.N = (tmp_0603 & 0x80000000) != 0;
                    ctx.Z = tmp_0603 == 0;
                    ctx.C = tmp_0601 >= tmp_0602;
                    ctx.V = ((tmp_0601 ^ tmp_0602) & (tmp_0601 ^ tmp_0603) & 0x80000000) != 0;
                    // BLT   .LBB1_1
                    if (ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // .LBB1_9:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // ADD    SP, SP, #4
            ctx.R13 = ctx.R13 + 0x4;
            // POP   {r3, r4}
            uint sp_0601 = ctx.R13;
            uint addr_0601 = sp_0601;
            ctx.R3 = Memory.Read32(addr_0601, 0x46A146A1);
            ctx.R4 = Memory.Read32(addr_0601 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0601, 2);
            ctx.R13 = sp_0601 + 8;
            // MOV   r8, r3
            ctx.R8 = ctx.R3;
            // MOV   r9, r4
            ctx.R9 = ctx.R4;
            // POP   {r4, r5, r6, r7}
            uint sp_0602 = ctx.R13;
            uint addr_0602 = sp_0602;
            ctx.R4 = Memory.Read32(addr_0602, 0x47004700);
            ctx.R5 = Memory.Read32(addr_0602 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_0602 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(addr_0602 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0602, 4);
            ctx.R13 = sp_0602 + 16;
            // POP   {r0}
            uint sp_0701 = ctx.R13;
            uint addr_0701 = sp_0701;
            // The saved link register is popped into r0 and used as the jump target.
            ctx.R0 = Memory.Read32(addr_0701, 0x0);
            ctx.R13 = sp_0701 + 4;
            uint target_0701 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_0701, (target_0701 & 1) != 0);
            // A target equal to the saved return address is a normal return. Any other target is
            // dispatched through IndirectJump.
            if (((target_0701 & ~1U) != r14))
            {
                // The unsigned subtraction tests whether the target lies in 0x80237E2 to
                // 0x8023867, inside this function's own code. Such a jump cannot be followed from
                // here, so it raises an error instead.
                if (((target_0701 & ~1U)) - 0x80237E2u < 0x86u)
                    throw Recomp.JumpError("sub_80237E0", 0x8023860, target_0701);
                Recomp.IndirectJump(ctx, target_0701);
            }
            return;
        }
    }
}
