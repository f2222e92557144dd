/*
 * Three routines that work on a block whose address is stored in the word at 0x203B2BC. Each one
 * pushes registers to the emulated stack, adds ROM-fetch cycles to Scheduler.Cycles and handles
 * due events. Each calls other recompiled routines with a Thumb return address in R14, then pops
 * the saved return address to either return or jump elsewhere. sub_80276A8 and sub_8027794 both
 * clear the halfwords at block + 0x16C with MemoryFill16 and write a table of 8-byte pairs at
 * offsets 0x11C to 0x130; sub_80276A8 also sets the first halfword when
 * GetNumberOfFilledInventorySlots returns zero and then checks the word at block + 0x74 against
 * that table. sub_80277FC passes 1 to FriendList_HandleInput and uses the result, 0 to 4, to index
 * a ROM jump table whose targets record friend data in the block and set an action menu state,
 * free the friend list, or do nothing. After any call that leaves the runtime unwinding, a routine
 * resumes at that call's return address through TryResumeAt or returns at once.
 */
#pragma warning disable CA1823, CA2211, IDE0060, IDE0079, CS0109, CS0114, CS0219, CS0162

using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Writes two (pointer, value) pairs at block + 0x11C and block + 0x124. It then keeps the
        /// word at block + 0x74 only if it equals the value of a pair whose halfword at block +
        /// 0x16C + 2i is zero. Otherwise it copies the value of the first pair with a zero halfword
        /// into block + 0x74. If both halfwords are nonzero, block + 0x74 is left as it was.
        /// </summary>
        public static void sub_80276A8(RecompContext ctx)
        {
            // Entrypoint: 0x080276A8
            // Size: 236
            uint recomp_ret_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000007, 0x00000002, 0x00000001, 0x00000002, 0x00000000); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            var temp_800 = temp_r13;

            // Emulated PUSH {R4-R7, LR}: five words go just below the old stack pointer, with the
            // lowest register at the lowest address, in the layout the epilogue pops back.
            Write32(temp_800 - 0x00000014, ctx.R4);
            Write32(temp_800 - 0x00000010, ctx.R5);
            Write32(temp_800 - 0x0000000C, ctx.R6);
            Write32(temp_800 - 0x00000008, ctx.R7);
            Write32(temp_800 - 0x00000004, ctx.R14);
            // Takes off the cycles that CPUTiming counts as saved by storing five consecutive
            // words in sequence.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_800 - 0x00000014, 5);
            ctx.R13 = temp_r13 - 0x14;
            // R5 holds the address of the block pointer, not the block itself. The pointer is read
            // again through it after each call.
            ctx.R5 = 0x203B2BC;
            ctx.R0 = Loads.Word(ctx.R5, 0x007F007F);
            // R7 = 0xB6 << 1 = 0x16C, the offset of the halfword area. It is used again after the
            // inventory call to address that area.
            ctx.R7 = 0xB6;
            ctx.R7 = ctx.R7 << 0x01;
            // R0 = block + 0x16C, R1 = 0 and R2 = 0x14 are the destination, fill value and length
            // arguments for MemoryFill16.
            uint cmp_right = ctx.R7;
            uint cmp_left = ctx.R0;
            uint cmp_result = cmp_left + cmp_right;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R0 = cmp_result;
            ctx.R1 = 0;
            uint temp_r0_6 = 0x14;
            ctx.N = (int)(temp_r0_6) < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.R2 = temp_r0_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            // R14 holds the return address with bit 0 set for Thumb. If the call leaves the
            // runtime unwinding, TryResumeAt is asked to continue at the even address 0x080276BC,
            // and a false result ends this routine immediately.
            ctx.R14 = 0x80276BD;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(0x080276BC)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000006, 0x00000002, 0x00000004, 0x00000001, 0x00000002); 
            // The block pointer is reloaded because R0 to R3 are not preserved across calls under
            // the ARM calling convention. Offset 0x11C (0x8E << 1) receives the ROM address
            // 0x80DD92C.
            ctx.R2 = Loads.Word(ctx.R5, 0x00400040);
            ctx.R0 = 0x8E;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R0 = 0x80DD92C;
            Write32(ctx.R1, ctx.R0);
            // Offset 0x120 (0x90 << 1) receives 0xA, the value word paired with the pointer at
            // 0x11C.
            ctx.R3 = 0x90;
            ctx.R3 = ctx.R3 << 0x01;
            cmp_left = ctx.R2;
            cmp_right = ctx.R3;
            cmp_result = cmp_left + cmp_right;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R1 = cmp_result;
            uint temp_r0_7 = 0xA;
            ctx.N = (int)(temp_r0_7) < 0;
            ctx.Z = temp_r0_7 == 0;
            ctx.R0 = temp_r0_7;
            Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            ctx.R14 = 0x80276D7;
            // The result comes back in R0. A nonzero count skips ahead to block_3; zero falls
            // through to set the first halfword.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(0x080276D6)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
            var temp_r1 = ctx.R0;
            ctx.Z = temp_r1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_3;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000002, 0x00000001, 0x00000001, 0x00000000, 0x00000001); 
            // Only when the count is zero: the halfword at block + 0x16C is set to 1, so the
            // search below treats pair 0 as ineligible.
            ctx.R0 = Loads.Word(ctx.R5, 0x19001900);
            ctx.R4 = ctx.R7;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = 0x1;
            Write16(ctx.R0, unchecked((ushort)(ctx.R1)));
        block_3:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0x00000013, 0x00000004, 0x00000005, 0x00000002, 0x00000002); 
            // Fills pair 1: offset 0x124 gets the word read from ROM at 0x80D4970, and offset
            // 0x128 gets 4. Offsets 0x12C and 0x130 then receive 0 and 1.
            ctx.R4 = Loads.Word(ctx.R5, 0x20922092);
            ctx.R2 = 0x1;
            ctx.R0 = 0x92;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0x80D4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x23942394);
            Write32(ctx.R1, ctx.R0);
            ctx.R3 = 0x94;
            ctx.R3 = ctx.R3 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R3;
            ctx.R0 = 0x4;
            Write32(ctx.R1, ctx.R0);
            // R6 = 2 is the number of pairs examined by both search loops.
            ctx.R6 = 0x2;
            ctx.R0 = 0x96;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0;
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x98;
            ctx.R1 = ctx.R1 << 0x01;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write32(ctx.R0, ctx.R2);
            // Loop state: R3 is the pair index, R12 the block, R4 steps through value words from
            // block + 0x120 in 8-byte strides, and R2 steps through halfwords from block + 0x16C
            // in 2-byte strides.
            ctx.R3 = 0;
            ctx.R12 = ctx.R4;
            ctx.R4 = 0x90;
            ctx.R4 = ctx.R4 << 0x01;
            ctx.R4 = ctx.R4 + ctx.R12;
            ctx.R0 = ctx.R12;
            ctx.R2 = ctx.R0 + ctx.R7;
        // First scan: looks for a pair with a zero halfword whose value equals block + 0x74; a
        // match returns with nothing changed. For example, with halfwords {1, 0} and block + 0x74
        // = 4, pair 0 is skipped and pair 1's value 4 matches. Due events are handled on every
        // pass.
        block_4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000001, 0x00000000, 0x00000001); 
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104);
            var temp_r0_2 = ctx.R0;
            ctx.Z = temp_r0_2 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_10;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000002, 0x00000000, 0x00000002); 
            ctx.R1 = Loads.Word(ctx.R4, 0x6F786F78);
            ctx.R7 = ctx.R12;
            // R7 is overwritten with the block here, so later code rebuilds the 0x16C offset as
            // 0xB6 << 1.
            ctx.R0 = Loads.Word(ctx.R7 + 0x74, 0xD02ED02E);
            var cmp_left_0 = ctx.R1;
            var cmp_right_0 = ctx.R0;
            // Subtracts block + 0x74 from the pair's value word; only Z, meaning the two are
            // equal, decides the branch.
            var temp_r0_3 = cmp_left_0 - cmp_right_0;
            ctx.N = (int)(temp_r0_3) < 0;
            ctx.Z = temp_r0_3 == 0;
            ctx.C = cmp_left_0 >= cmp_right_0;
            ctx.V = (int)(((cmp_left_0 ^ cmp_right_0) & (cmp_left_0 ^ temp_r0_3))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_28;
            }
        // Advances to the next pair. The signed less-than test (N != V) repeats while R3 < 2, so
        // after pairs 0 and 1 control falls into block_11.
        block_10:
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
            ctx.R4 = ctx.R4 + 0x8;
            ctx.R2 = ctx.R2 + 0x2;
            ctx.R3 = ctx.R3 + 0x1;
            var cmp_left_1 = ctx.R3;
            var cmp_right_1 = ctx.R6;
            var temp_r0_1 = cmp_left_1 - cmp_right_1;
            ctx.N = (int)(temp_r0_1) < 0;
            ctx.V = (int)(((cmp_left_1 ^ cmp_right_1) & (cmp_left_1 ^ temp_r0_1))) < 0;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_4;
            }
        // No pair matched. R3 restarts at 0 and is compared with R6; since 0 < 2, N differs from
        // V, the exit branch is not taken, and the search for a replacement begins at pair 0.
        block_11:
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
            ctx.R3 = 0;
            var cmp_left_2 = ctx.R3;
            var cmp_right_2 = ctx.R6;
            temp_r0_1 = cmp_left_2 - cmp_right_2;
            ctx.N = (int)(temp_r0_1) < 0;
            ctx.Z = temp_r0_1 == 0;
            ctx.C = cmp_left_2 >= cmp_right_2;
            ctx.V = (int)(((cmp_left_2 ^ cmp_right_2) & (cmp_left_2 ^ temp_r0_1))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_28;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000002, 0x00000000, 0x00000002); 
            // Pair 0: a nonzero halfword at block + 0x16C sends control to block_38. Otherwise the
            // value word at block + 0x120 is copied into block + 0x74.
            ctx.R1 = Loads.Word(ctx.R5, 0x00520052);
            ctx.R2 = 0xB6;
            ctx.R2 = ctx.R2 << 0x01;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Loads.Halfword(ctx.R0, 0xD10CD10C);
            var temp_r0_2_0 = ctx.R0;
            ctx.Z = temp_r0_2_0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_38;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000001, 0x00000001, 0x00000001); 
            ctx.R3 = 0x90;
            ctx.R3 = ctx.R3 << 0x01;
            cmp_left = ctx.R1;
            cmp_right = ctx.R3;
            cmp_result = cmp_left + cmp_right;
            ctx.N = (int)(cmp_result) < 0;
            ctx.Z = cmp_result == 0;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R0 = cmp_result;
            ctx.R0 = Loads.Word(ctx.R0, 0xE019E019);
            Write32(ctx.R1 + 0x74, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            goto block_28;
        // Tries pair R3 + 1; once R3 reaches 2, no pair was eligible and block + 0x74 keeps its
        // old value. For pair i the halfword is at block + 0x16C + 2i and the value at block +
        // 0x120 + 8i, so pair 1 reads 0x16E and 0x128.
        block_38:
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = ctx.R3 + 0x1;
            uint cmp_left_3 = ctx.R3;
            uint cmp_right_3 = ctx.R6;
            uint temp_r0_4 = cmp_left_3 - cmp_right_3;
            ctx.N = (int)(temp_r0_4) < 0;
            ctx.Z = temp_r0_4 == 0;
            ctx.C = cmp_left_3 >= cmp_right_3;
            ctx.V = (int)(((cmp_left_3 ^ cmp_right_3) & (cmp_left_3 ^ temp_r0_4))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_28;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000002, 0x00000000, 0x00000002); 
            ctx.R2 = Loads.Word(ctx.R5, 0x24B624B6);
            ctx.R0 = ctx.R3 << 0x01;
            ctx.R4 = 0xB6;
            ctx.R4 = ctx.R4 << 0x01;
            ctx.R1 = ctx.R2 + ctx.R4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F3D1F3);
            var temp_r0_2_1 = ctx.R0;
            ctx.Z = temp_r0_2_1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_38;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0x00000005, 0x00000000, 0x00000000, 0x00000001, 0x00000001); 
            ctx.R0 = ctx.R3 << 0x03;
            ctx.R7 = 0x90;
            ctx.R7 = ctx.R7 << 0x01;
            ctx.R1 = ctx.R2 + ctx.R7;
            var cmp_left_4 = ctx.R1;
            var cmp_right_4 = ctx.R0;
            var cmp_result_0 = cmp_left_4 + cmp_right_4;
            ctx.N = (int)(cmp_result_0) < 0;
            ctx.Z = cmp_result_0 == 0;
            ctx.C = cmp_result_0 < cmp_left_4;
            ctx.V = (int)(((cmp_left_4 ^ cmp_result_0) & (cmp_right_4 ^ cmp_result_0))) < 0;
            ctx.R1 = cmp_result_0;
            ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0);
            Write32(ctx.R2 + 0x74, ctx.R0);
        // Emulated POP of R4 to R7 from the four words at SP, followed by the saved LR loaded into
        // R0, which ends with SP 0x14 higher, where the caller had it.
        block_28:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000000, 0x00000000, 0x00000001, 0x00000001, 0x00000001); 
            var temp_800_0 = ctx.R13;
            ctx.R4 = Read32(temp_800_0, 0x47004700);
            ctx.R5 = Read32(temp_800_0 + 0x00000004, 0x47004700);
            ctx.R6 = Read32(temp_800_0 + 0x00000008, 0x47004700);
            ctx.R7 = Read32(temp_800_0 + 0x0000000C, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_800_0 + 0x0, 4);
            var temp_r13_2 = ctx.R13;
            ctx.R13 = temp_r13_2 + 0x10;
            var temp_800_1 = ctx.R13;
            ctx.R0 = Read32(temp_800_1, 0xB510B510);
            ctx.R13 = temp_r13_2 + 0x14;
            var jump_address_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_1, (jump_address_1 & 0x1) != 0);
            // A popped address equal to the entry return address is a normal return. Any other
            // target inside this routine's code (addresses in the 234 bytes from 0x80276AA) throws
            // JumpError; unsigned subtraction makes lower addresses wrap to large values, so those
            // and all other addresses go through IndirectJump.
            if ((jump_address_1 & 0xFFFFFFFE) != recomp_ret_address)
            {
                uint rel_address = (uint)(jump_address_1 & 0xFFFFFFFE) - 0x80276AA;
                if (rel_address < 234)
                {
                    throw Recomp.JumpError("sub_80276A8", 0x08027792, jump_address_1);
                }
                Recomp.IndirectJump(ctx, jump_address_1);
            }
        }

        /// <summary>
        /// Clears the halfwords at block + 0x16C and writes a fixed table. Offset 0x11C gets the
        /// ROM word at 0x80D4920 with value 2 at 0x120; offset 0x124 gets the ROM word at 0x80D4928
        /// with value 3 at 0x128; then 0 goes to 0x12C and 1 to 0x130. Unlike sub_80276A8, it
        /// neither calls the inventory routine nor touches block + 0x74.
        /// </summary>
        public static void sub_8027794(RecompContext ctx)
        {
            // Entrypoint: 0x08027794
            // Size: 104
            uint recomp_ret_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000007, 0x00000002, 0x00000001, 0x00000002, 0x00000000); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            var temp_800 = temp_r13;

            // Pushes only R4 and LR, so the epilogue pops one register, then the return address,
            // and raises SP by 8 in total.
            Write32(temp_800 - 0x00000008, ctx.R4);
            Write32(temp_800 - 0x00000004, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_800 - 0x00000008, 2);
            ctx.R13 = temp_r13 - 0x8;
            // R4 holds the address of the block pointer across the fill call, since R4 is
            // callee-saved under the ARM convention. Afterwards it is replaced by the block
            // pointer itself.
            ctx.R4 = 0x203B2BC;
            ctx.R0 = Loads.Word(ctx.R4, 0x00490049);
            ctx.R1 = 0xB6;
            ctx.R1 = ctx.R1 << 0x01;
            uint cmp_right = ctx.R1;
            uint cmp_left = ctx.R0;
            uint cmp_result = cmp_left + cmp_right;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R0 = cmp_result;
            ctx.R1 = 0;
            uint temp_r0_6 = 0x14;
            ctx.N = (int)(temp_r0_6) < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.R2 = temp_r0_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            ctx.R14 = 0x80277A9;
            Funcs.MemoryFill16(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(0x080277A8)) return;
            }
            // No branch follows, so a single cycle charge covers the rest of the routine up to the
            // return jump.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(0x00000011, 0x00000006, 0x00000007, 0x00000006, 0x00000003); 
            ctx.R4 = Loads.Word(ctx.R4, 0x208E208E);
            ctx.R3 = 0;
            ctx.R0 = 0x8E;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0x80D4920;
            ctx.R0 = Loads.Word(ctx.R0, 0x20902090);
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x90;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0x2;
            Write32(ctx.R1, ctx.R0);
            ctx.R2 = 0x1;
            ctx.R0 = 0x92;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0x80D4928;
            ctx.R0 = Loads.Word(ctx.R0, 0x20942094);
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x94;
            ctx.R0 = ctx.R0 << 0x01;
            ctx.R1 = ctx.R4 + ctx.R0;
            ctx.R0 = 0x3;
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x96;
            ctx.R1 = ctx.R1 << 0x01;
            ctx.R0 = ctx.R4 + ctx.R1;
            Write32(ctx.R0, ctx.R3);
            // 0x12C + 4 = 0x130, the last table word, which receives R2 = 1.
            ctx.R1 = ctx.R1 + 0x4;
            cmp_left = ctx.R4;
            cmp_right = ctx.R1;
            cmp_result = cmp_left + cmp_right;
            ctx.N = (int)(cmp_result) < 0;
            ctx.Z = cmp_result == 0;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R0 = cmp_result;
            Write32(ctx.R0, ctx.R2);
            // Pops R4, then loads the saved return address into R0, undoing the 8-byte push.
            var temp_800_0 = ctx.R13;
            ctx.R4 = Read32(temp_800_0, 0x47004700);
            ctx.R13 = temp_800_0 + 0x00000004;
            var temp_r0 = ctx.R13;
            ctx.R0 = Read32(temp_r0, 0x00000000);
            ctx.R13 = temp_r0 + 0x00000004;
            var jump_address_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_1, (jump_address_1 & 0x1) != 0);
            // Same return test as above. The guarded range here is the 102 bytes starting at
            // 0x8027796.
            if ((jump_address_1 & 0xFFFFFFFE) != recomp_ret_address)
            {
                uint rel_address = (uint)(jump_address_1 & 0xFFFFFFFE) - 0x8027796;
                if (rel_address < 102)
                {
                    throw Recomp.JumpError("sub_8027794", 0x80277EC, jump_address_1);
                }
                Recomp.IndirectJump(ctx, jump_address_1);
            }
        }

        /// <summary>
        /// Runs FriendList_HandleInput with argument 1 and dispatches on its result code through
        /// the jump table at 0x8027818.
        /// </summary>
        public static void sub_80277FC(RecompContext ctx)
        {
            // Entrypoint: 0x080277FC
            // Size: 184
            uint recomp_ret_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000001, 0x00000001, 0x00000000, 0x00000000); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            var temp_800 = temp_r13;

            Write32(temp_800 - 0x00000008, ctx.R4);
            Write32(temp_800 - 0x00000004, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_800 - 0x00000008, 2);
            ctx.R13 = temp_r13 - 0x8;
            // R0 = 1 is the only argument passed to FriendList_HandleInput; the code it returns in
            // R0 chooses the action.
            uint temp_r0_1 = 0x1;
            ctx.N = (int)(temp_r0_1) < 0;
            ctx.Z = temp_r0_1 == 0;
            ctx.R0 = temp_r0_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            ctx.R14 = 0x8027805;
            Funcs.FriendList_HandleInput(ctx);
            if (Recomp.IsUnwinding)
            {
                if (!Recomp.TryResumeAt(0x08027804)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
            var temp_r1 = ctx.R0;
            var cmp_left = temp_r1;
            uint cmp_right = 0x4;
            var temp_r0_2 = cmp_left - cmp_right;
            ctx.N = (int)(temp_r0_2) < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = cmp_left >= cmp_right;
            ctx.V = (int)(((cmp_left ^ cmp_right) & (cmp_left ^ temp_r0_2))) < 0;
            // Unsigned-higher test (C set and Z clear): results above 4, which includes every
            // value negative as signed, go straight to the epilogue. For example, 5 - 4 sets C and
            // clears Z and exits, while 4 - 4 sets Z and falls through to the table lookup.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                goto block_9_jt_80278AE;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000002, 0x00000001, 0x00000002, 0x00000000, 0x00000002); 
            // Table entries are 4-byte words at 0x8027818 + 4 * result, so result 2 reads
            // 0x8027820. The loaded target, with bit 0 cleared, is matched against the known
            // targets.
            ctx.R0 = ctx.R0 << 0x02;
            ctx.R1 = 0x8027818;
            cmp_left = ctx.R0;
            cmp_right = ctx.R1;
            var cmp_result = cmp_left + cmp_right;
            ctx.N = (int)(cmp_result) < 0;
            ctx.Z = cmp_result == 0;
            ctx.C = cmp_result < cmp_left;
            ctx.V = (int)(((cmp_left ^ cmp_result) & (cmp_right ^ cmp_result))) < 0;
            ctx.R0 = cmp_result;
            ctx.R0 = Loads.Word(ctx.R0, 0x00000000);
            var temp_r0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
            // switch
            switch (temp_r0 & 0xFFFFFFFE)
            {
                // Stores the id from FriendList_GetCurrId as a halfword at block + 8. It looks up
                // that record in an array of 0x58-byte records whose base pointer is at 0x203B45C,
                // and saves the record's address at block + 0x18 and its byte at offset 2 at block
                // + 0x1C. It then calls PeekPokemonItem and sets the action menu state to 3.
                case 0x802782C /* 0802782C */:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x8027831;
                    Funcs.FriendList_GetCurrId(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x08027830)) return;
                    }
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0x00000004, 0x00000003, 0x00000005, 0x00000007, 0x00000004); 
                    ctx.R4 = 0x203B2BC;
                    ctx.R1 = Loads.Word(ctx.R4, 0x4B0B4B0B);
                    Write16(ctx.R1 + 0x8, unchecked((ushort)(ctx.R0)));
                    ctx.R3 = 0x203B45C;
                    ctx.R0 = 0x8;
                    // The id is re-read sign-extended and multiplied by 0x58 to get a byte offset;
                    // for example, id 3 gives 0x108. The multiply cost is charged from the operand
                    // value in R2.
                    ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x43424342);
                    ctx.R0 = 0x58;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    var temp_r0_3 = ctx.R0 * ctx.R2;
                    ctx.R2 = temp_r0_3;
                    ctx.R0 = Loads.Word(ctx.R3, 0x61886188);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Write32(ctx.R1 + 0x18, ctx.R0);
                    ctx.R0 = Read8(ctx.R0 + 0x2, 0x68216821);
                    Write8(ctx.R1 + 0x1C, (byte)(ctx.R0));
                    // The block pointer is reloaded because R1 was reused. R0 = id and R1 = block
                    // + 0x14 are the arguments to PeekPokemonItem.
                    ctx.R1 = Loads.Word(ctx.R4, 0x5E885E88);
                    ctx.R2 = 0x8;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xF065F065);
                    var temp_r1_1 = ctx.R1;
                    uint temp_r2 = 0x14;
                    var temp_r1_2 = temp_r1_1 + temp_r2;
                    ctx.N = (int)(temp_r1_2) < 0;
                    ctx.Z = temp_r1_2 == 0;
                    ctx.C = temp_r1_2 < temp_r1_1;
                    ctx.V = (int)(((temp_r1_1 ^ temp_r1_2) & (temp_r2 ^ temp_r1_2))) < 0;
                    ctx.R1 = temp_r1_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x8027857;
                    Funcs.PeekPokemonItem(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x08027856)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    uint temp_r0_4 = 0x3;
                    ctx.N = (int)(temp_r0_4) < 0;
                    ctx.Z = temp_r0_4 == 0;
                    ctx.R0 = temp_r0_4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x802785D;
                    Funcs.SetFriendAreaActionMenuState(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x0802785C)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto block_9_jt_80278AE;
                }
                // Does the same work as the 0x802782C case, except that the action menu state is
                // set to 4.
                case 0x8027868 /* 08027868 */:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x802786D;
                    Funcs.FriendList_GetCurrId(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x0802786C)) return;
                    }
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(0x00000004, 0x00000003, 0x00000005, 0x00000007, 0x00000004); 
                    ctx.R4 = 0x203B2BC;
                    ctx.R1 = Loads.Word(ctx.R4, 0x4B0B4B0B);
                    Write16(ctx.R1 + 0x8, unchecked((ushort)(ctx.R0)));
                    ctx.R3 = 0x203B45C;
                    ctx.R0 = 0x8;
                    ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x43424342);
                    ctx.R0 = 0x58;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                    var temp_r0_3_0 = ctx.R0 * ctx.R2;
                    ctx.R2 = temp_r0_3_0;
                    ctx.R0 = Loads.Word(ctx.R3, 0x61886188);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Write32(ctx.R1 + 0x18, ctx.R0);
                    ctx.R0 = Read8(ctx.R0 + 0x2, 0x68216821);
                    Write8(ctx.R1 + 0x1C, (byte)(ctx.R0));
                    ctx.R1 = Loads.Word(ctx.R4, 0x5E885E88);
                    ctx.R2 = 0x8;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xF065F065);
                    var temp_r1_1_0 = ctx.R1;
                    uint temp_r2_0 = 0x14;
                    var temp_r1_2_0 = temp_r1_1_0 + temp_r2_0;
                    ctx.N = (int)(temp_r1_2_0) < 0;
                    ctx.Z = temp_r1_2_0 == 0;
                    ctx.C = temp_r1_2_0 < temp_r1_1_0;
                    ctx.V = (int)(((temp_r1_1_0 ^ temp_r1_2_0) & (temp_r2_0 ^ temp_r1_2_0))) < 0;
                    ctx.R1 = temp_r1_2_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x8027893;
                    Funcs.PeekPokemonItem(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x08027892)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    uint temp_r0_4_0 = 0x4;
                    ctx.N = (int)(temp_r0_4_0) < 0;
                    ctx.Z = temp_r0_4_0 == 0;
                    ctx.R0 = temp_r0_4_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x8027899;
                    Funcs.SetFriendAreaActionMenuState(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x08027898)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    goto block_9_jt_80278AE;
                }
                // Frees the friend list and sets the action menu state to 0x11. The return address
                // of the last call, 0x80278AF, is the epilogue itself, so resuming there and the
                // goto reach the same code with no further cycle charge.
                case 0x80278A4 /* 080278A4 */:
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000002, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x80278A9;
                    Funcs.FriendList_Free(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x080278A8)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000003, 0x00000000, 0x00000000, 0x00000000, 0x00000000);
                    uint temp_r0_4_0_0 = 0x11;
                    ctx.N = (int)(temp_r0_4_0_0) < 0;
                    ctx.Z = temp_r0_4_0_0 == 0;
                    ctx.R0 = temp_r0_4_0_0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x00000001, 0x00000001, 0x00000000, 0x00000000, 0x00000000);
                    ctx.R14 = 0x80278AF;
                    Funcs.SetFriendAreaActionMenuState(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (!Recomp.TryResumeAt(0x080278AE)) return;
                    }
                    goto block_9_jt_80278AE;
                }
                // This table target is the epilogue itself, so the code returns without any
                // action.
                case 0x80278AE /* 080278AE */:
                {
                    goto block_9_jt_80278AE;
                }
                // Any loaded target not listed above cannot be reached by a direct branch, so it
                // is reported as a SwitchError naming the dispatch address.
                default:
                {
                    throw Recomp.SwitchError("sub_80277FC", 0x08027810, temp_r0);
                }
            }
            // label: 0x080278AE
        block_9_jt_80278AE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x00000000, 0x00000000, 0x00000001, 0x00000001, 0x00000001); 
            // Pops R4, then the saved return address into R0, and raises SP by 8 to undo the
            // prologue.
            var temp_800_0 = ctx.R13;
            ctx.R4 = Read32(temp_800_0, 0x47004700);
            ctx.R13 = temp_800_0 + 0x00000004;
            var temp_r0_5 = ctx.R13;
            ctx.R0 = Read32(temp_r0_5, 0xB510B510);
            ctx.R13 = temp_r0_5 + 0x00000004;
            var jump_address_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_2, (jump_address_2 & 0x1) != 0);
            // Return test for this routine: the popped address is compared with the entry return
            // address, and other targets within the 182 bytes from 0x80277FE throw JumpError.
            if ((jump_address_2 & 0xFFFFFFFE) != recomp_ret_address)
            {
                uint rel_address = (uint)(jump_address_2 & 0xFFFFFFFE) - 0x80277FE;
                if (rel_address < 182)
                {
                    throw Recomp.JumpError("sub_80277FC", 0x080278B2, jump_address_2);
                }
                Recomp.IndirectJump(ctx, jump_address_2);
            }
        }
    }
}
