/*
 * Runs a decision routine on an emulated ARM register set (ctx.R0–R14 plus the N/Z/C/V flags),
 * emulated memory and the shared cycle counter in Scheduler. R0 points at a record; R8 keeps that
 * pointer, and R6 keeps the pointer found at offset 0x70 of it. A chain of checks uses helper
 * calls, random rolls and a scan over up to 21 slots to choose an action code (0x24, 0x23, 0x31 or
 * 0x39). The code is passed to SetMonsterActionFields at R6+0x44, and related byte, halfword and
 * word fields near R6 are filled in beside it. Each path ends in one epilogue that restores R4–R10
 * and SP and then returns through the saved return address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its inputs from ctx (R0 as the record pointer, R13 as a valid stack pointer, R14
        /// as the return address) and gives its results as memory writes, not in R0. On the normal
        /// exit R0 holds the popped return address. Calls to other Funcs methods pass arguments in
        /// R0–R3 and read results from R0, so any value needed after a call is kept in R4–R10 or in
        /// the stack frame.
        /// </summary>
        public static void AIDecideUseItem(RecompContext ctx)
        {
            // Captured before any call overwrites R14. Bit 0 only marks Thumb state, so it is
            // cleared here and in the epilogue compare; otherwise a Thumb return address would
            // never match.
            uint __return_addr = ctx.R14 & ~1u;
            // Charges the entry instructions to Scheduler.Cycles. The check below services due
            // events before any register or memory side effect.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as one five-word block, with R4 at the lowest address (SP−0x14)
            // and R14 at SP−0x04.
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 0x14;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 0x4, ctx.R5);
            Memory.Write32(pushBase + 0x8, ctx.R6);
            Memory.Write32(pushBase + 0xC, ctx.R7);
            Memory.Write32(pushBase + 0x10, ctx.R14);
            // A multi-register store is charged as a burst, so a saving from
            // CPUTiming.SequentialSaving is taken back out of the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackTop - 0x14;
            // R8–R10 are copied into R5–R7 so they can be pushed with a low-register store. The
            // epilogue puts them back into R8–R10, so the body can reuse R8, R9 and R10 as
            // scratch.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highStackTop = ctx.R13;
            uint highPushBase = highStackTop - 0xC;
            Memory.Write32(highPushBase, ctx.R5);
            Memory.Write32(highPushBase + 0x4, ctx.R6);
            Memory.Write32(highPushBase + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = highStackTop - 0xC;
            // Reserves a 0x58-byte local frame. SP+0 is an array of 4-byte entries filled by
            // GetPossibleAIArcItemTargets, SP+0x50 holds the slot counter of the scan loop, and
            // SP+0x54 holds the slot code later copied to R6+0x48.
            ctx.R13 = ctx.R13 - 0x58;
            // R0 is reused for every call's argument and result, so the incoming record pointer is
            // kept in R8 for the whole method.
            ctx.R8 = ctx.R0;
            // R6 becomes the base for the 0x06–0xFC offsets read and written below.
            // SetMonsterActionFields always receives R6+0x44.
            ctx.R6 = Loads.Word(ctx.R0 + 0x70, 4210752250u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the resume address plus 1, the ARM way of marking a Thumb
            // return.
            ctx.R14 = 0u + 0x807366C + 1;
            CheckVariousConditions(ctx);
            // After each call, if Recomp.IsUnwinding is set, execution carries on only when
            // Recomp.TryResumeAt accepts this call's resume address. Otherwise the method returns
            // at once, with ctx and the stack left as they are.
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807366Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only bits 0–7 of the result, so only the low byte counts
            // as the boolean. A result of 0x100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_1 = ctx.R0;
            ctx.Z = (@__temp_1) == 0u;
            // A false result from CheckVariousConditions leads to the item-selection logic at
            // __label1__.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label1__;
            }
            // On a true result the byte at R6+0xFC is cleared, and the method exits without
            // choosing an action.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = ctx.R6;
            uint @__temp_2 = ctx.R1;
            uint @__temp_3 = 0xFCu;
            uint @__temp_4 = @__temp_2 + @__temp_3;
            // The C and V writes follow ARM rules for an add that sets flags, so ctx's flags keep
            // the values that step would leave.
            ctx.C = @__temp_4 < @__temp_2;
            ctx.V = (int)((@__temp_2 ^ @__temp_4) & (@__temp_3 ^ @__temp_4)) < 0;
            ctx.R1 = @__temp_4;
            uint @__temp_5 = 0u;
            ctx.N = (int)(@__temp_5) < 0;
            ctx.Z = (@__temp_5) == 0u;
            ctx.R0 = @__temp_5;
            Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // __label16__ is the shared epilogue.
            goto __label16__;
        // Reached from the first direction loop (__label17__) when DungeonRandOutcome succeeds. R5
        // then holds the winning index and R7 holds R5*4.
        __label0__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // SetMonsterActionFields(R6+0x44, 0x24).
            ctx.R0 = ctx.R6;
            uint @__temp_6 = ctx.R0;
            uint @__temp_7 = 0x44u;
            uint @__temp_8 = @__temp_6 + @__temp_7;
            ctx.C = @__temp_8 < @__temp_6;
            ctx.V = (int)((@__temp_6 ^ @__temp_8) & (@__temp_7 ^ @__temp_8)) < 0;
            ctx.R0 = @__temp_8;
            uint @__temp_9 = 0x24u;
            ctx.N = (int)(@__temp_9) < 0;
            ctx.Z = (@__temp_9) == 0u;
            ctx.R1 = @__temp_9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073686 + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073686u)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 4, 6, 3, 3);
            ctx.R0 = ctx.R6;
            // Copies the low byte of the slot code at SP+0x54 (0x81 on this path, stored at
            // __label1__) into R6+0x48.
            uint @__temp_10 = ctx.R0 + 0x48;
            ctx.R0 = @__temp_10;
            ctx.R1 = ctx.R13 + 0x54;
            ctx.R1 = Memory.Read8(ctx.R1, 1178748482u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
            // R0 is now R6+0x48, so R0+4 is R6+0x4C. That field receives the halfword at R8+4.
            ctx.R2 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R2 + 4, 2147581953u);
            uint @__temp_11 = ctx.R0 + 4;
            ctx.R0 = @__temp_11;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            // R6+0x4E receives the halfword at R8+6, so the pair at R8+4/R8+6 is copied to
            // R6+0x4C/R6+0x4E.
            ctx.R0 = Loads.Halfword(ctx.R2 + 6, 827208014u);
            ctx.R1 = ctx.R6;
            uint @__temp_12 = ctx.R1 + 0x4E;
            ctx.R1 = @__temp_12;
            Memory.Write16(ctx.R1, unchecked((ushort)ctx.R0));
            // Reads a word from the table at 33747760u at the same R5*4 offset used to walk the
            // table at 33747800u. Its low three bits go to R6+0x46. For example, R5=2 gives offset
            // 8; a word of 0x0A stores 2.
            ctx.R0 = 33747760u;
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
            ctx.R1 = 0x7;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = ctx.R6;
            uint @__temp_13 = ctx.R1 + 0x46;
            ctx.R1 = @__temp_13;
            Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // At __label2__, R5 is below the count after a success, so that path exits and does
            // not fall to the 0x39 action.
            goto __label2__;
        // CheckVariousConditions returned false. A zero byte at R6+0xFC selects the slot scan at
        // __label6__; a non-zero byte selects the single-slot path that uses R6+0x60.
        __label1__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xFC;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            uint @__temp_14 = ctx.R0;
            uint @__temp_15 = 0u;
            uint @__temp_16 = @__temp_14 - @__temp_15;
            ctx.Z = (@__temp_16) == 0u;
            ctx.C = @__temp_14 >= @__temp_15;
            ctx.V = (int)((@__temp_14 ^ @__temp_15) & (@__temp_14 ^ @__temp_16)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label6__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R7 = R6+0x60 is the slot record for this path. If bit 0 of its first byte is clear,
            // the method exits with no action set.
            ctx.R7 = ctx.R6;
            ctx.R7 = ctx.R7 + 0x60;
            ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint @__temp_17 = ctx.R0;
            uint @__temp_18 = 0u;
            uint @__temp_19 = @__temp_17 - @__temp_18;
            ctx.N = (int)(@__temp_19) < 0;
            ctx.Z = (@__temp_19) == 0u;
            ctx.C = @__temp_17 >= @__temp_18;
            ctx.V = (int)((@__temp_17 ^ @__temp_18) & (@__temp_17 ^ @__temp_19)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label16__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 0);
            // Stores 0x81 as the slot code in the SP+0x54 word. Later code reads only its low byte
            // from there.
            uint @__temp_20 = 0x81u;
            ctx.N = (int)(@__temp_20) < 0;
            ctx.Z = (@__temp_20) == 0u;
            ctx.R3 = @__temp_20;
            Memory.Write32(ctx.R13 + 0x54, ctx.R3);
            // The byte at offset 2 of the slot record is the argument for GetItemCategory. Its low
            // byte chooses the branch: 0 continues here, 1 goes to arc targets, 2 and 3 go to
            // action 0x23, and other values go to 0x39.
            ctx.R0 = Memory.Read8(ctx.R7 + 0x2, 4202297977u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80736DE + 1;
            GetItemCategory(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80736DEu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint @__temp_21 = ctx.R0;
            ctx.Z = (@__temp_21) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label3__;
            }
            // Category 0 calls GetPossibleAIThrownItemDirections(R8, 2, R7, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = 0x2;
            uint @__temp_22 = ctx.R7;
            uint @__temp_23 = 0x0u;
            uint @__temp_24 = @__temp_22 + @__temp_23;
            ctx.C = @__temp_24 < @__temp_22;
            ctx.V = (int)((@__temp_22 ^ @__temp_24) & (@__temp_23 ^ @__temp_24)) < 0;
            ctx.R2 = @__temp_24;
            uint @__temp_25 = 0x1u;
            ctx.N = (int)(@__temp_25) < 0;
            ctx.Z = (@__temp_25) == 0u;
            ctx.R3 = @__temp_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80736F2 + 1;
            GetPossibleAIThrownItemDirections(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80736F2u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R5 is the loop index. The count is a word read from 33797184u. After the signed
            // subtract, N==V means R5 >= count, so a count of 0 or a negative count skips the
            // loop.
            ctx.R5 = 0u;
            ctx.R0 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R0, 3658340877u);
            uint @__temp_26 = ctx.R5;
            uint @__temp_27 = ctx.R0;
            uint @__temp_28 = @__temp_26 - @__temp_27;
            ctx.N = (int)(@__temp_28) < 0;
            ctx.V = (int)((@__temp_26 ^ @__temp_27) & (@__temp_26 ^ @__temp_28)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label2__;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // R4 walks a word table at 33747800u, advancing 4 bytes for each step of R5. Each word
            // is passed to DungeonRandOutcome.
            ctx.R4 = 33747800u;
        // Loop head. Due events are serviced on every pass, so a long loop does not delay them.
        __label17__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R7 = R5*4 keeps the current offset for __label0__'s lookup in the second table. The
            // N/Z/C writes follow a flag-setting left shift by 2, whose carry is bit 30 of R5.
            uint @__temp_29 = ctx.R5 << 2;
            ctx.N = (int)(@__temp_29) < 0;
            ctx.Z = (@__temp_29) == 0u;
            ctx.C = (ctx.R5 & 0x40000000u) != 0u;
            ctx.R7 = @__temp_29;
            ctx.R0 = Loads.Word(ctx.R4, 4246732063u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073706 + 1;
            DungeonRandOutcome(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073706u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_30 = ctx.R0;
            ctx.Z = (@__temp_30) == 0u;
            // The first roll whose low byte is non-zero ends the loop and goes to __label0__ with
            // R5 and R7 still pointing at that entry.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label0__;
            }
            // Steps to the next table word and index, re-reads the count, and loops while R5 is
            // below it in a signed compare.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R4 = ctx.R4 + 0x4;
            ctx.R5 = ctx.R5 + 1;
            ctx.R0 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R0, 3690126322u);
            uint @__temp_31 = ctx.R5;
            uint @__temp_32 = ctx.R0;
            uint @__temp_33 = @__temp_31 - @__temp_32;
            ctx.N = (int)(@__temp_33) < 0;
            ctx.V = (int)((@__temp_31 ^ @__temp_32) & (@__temp_31 ^ @__temp_33)) < 0;
            if (ctx.N == ctx.V)
            {
                goto __label2__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label17__;
        // R5 equals the count only when every roll failed or the count was 0. Only then does
        // control fall to the default action 0x39. For example, with count 3, a success at R5=1
        // exits (1≠3), while three failures leave R5=3 and reach __label4__.
        __label2__:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R0, 3489714176u);
            uint @__temp_34 = ctx.R5;
            uint @__temp_35 = ctx.R0;
            uint @__temp_36 = @__temp_34 - @__temp_35;
            ctx.N = (int)(@__temp_36) < 0;
            ctx.Z = (@__temp_36) == 0u;
            ctx.C = @__temp_34 >= @__temp_35;
            ctx.V = (int)((@__temp_34 ^ @__temp_35) & (@__temp_34 ^ @__temp_36)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label16__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label4__;
        // Category is non-zero. Category 1 uses arc targets here; all other categories go to
        // __label18__.
        __label3__:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint @__temp_37 = ctx.R0 - 0x1;
            ctx.Z = (@__temp_37) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label18__;
            }
            // GetPossibleAIArcItemTargets(R8, R7, SP, 1) writes its entries into the array at
            // SP+0. The count it leaves at 33797184u is read just after.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            uint @__temp_38 = ctx.R7;
            uint @__temp_39 = 0x0u;
            uint @__temp_40 = @__temp_38 + @__temp_39;
            ctx.C = @__temp_40 < @__temp_38;
            ctx.V = (int)((@__temp_38 ^ @__temp_40) & (@__temp_39 ^ @__temp_40)) < 0;
            ctx.R1 = @__temp_40;
            ctx.R2 = ctx.R13;
            uint @__temp_41 = 0x1u;
            ctx.N = (int)(@__temp_41) < 0;
            ctx.Z = (@__temp_41) == 0u;
            ctx.R3 = @__temp_41;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x807373C + 1;
            GetPossibleAIArcItemTargets(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807373Cu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R0, 3492204582u);
            uint @__temp_42 = ctx.R0;
            uint @__temp_43 = 0u;
            uint @__temp_44 = @__temp_42 - @__temp_43;
            ctx.N = (int)(@__temp_44) < 0;
            ctx.Z = (@__temp_44) == 0u;
            ctx.C = @__temp_42 >= @__temp_43;
            ctx.V = (int)((@__temp_42 ^ @__temp_43) & (@__temp_42 ^ @__temp_44)) < 0;
            // No targets means the default action 0x39 at __label4__.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label4__;
            }
            // R0 still holds the target count, which is the argument to DungeonRandInt. The
            // result, kept in R4, selects an entry of the SP array.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073748 + 1;
            DungeonRandInt(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073748u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.R0 = ctx.R6;
            uint @__temp_45 = ctx.R0;
            uint @__temp_46 = 0x44u;
            uint @__temp_47 = @__temp_45 + @__temp_46;
            ctx.C = @__temp_47 < @__temp_45;
            ctx.V = (int)((@__temp_45 ^ @__temp_47) & (@__temp_46 ^ @__temp_47)) < 0;
            ctx.R0 = @__temp_47;
            uint @__temp_48 = 0x24u;
            ctx.N = (int)(@__temp_48) < 0;
            ctx.Z = (@__temp_48) == 0u;
            ctx.R1 = @__temp_48;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073754 + 1;
            // SetMonsterActionFields(R6+0x44, 0x24). R4 is used to hold the random index because
            // that register keeps its value across the call.
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073754u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 2, 2);
            // Same slot-code byte and R8+4/R8+6 halfword copies as at __label0__. The direction
            // byte is set at __label12__ instead.
            ctx.R0 = ctx.R6;
            uint @__temp_49 = ctx.R0 + 0x48;
            ctx.R0 = @__temp_49;
            ctx.R1 = ctx.R13 + 0x54;
            ctx.R1 = Memory.Read8(ctx.R1, 1178748482u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R1));
            ctx.R2 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R2 + 4, 2147581953u);
            uint @__temp_50 = ctx.R0 + 4;
            ctx.R0 = @__temp_50;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            ctx.R0 = Loads.Halfword(ctx.R2 + 6, 827208014u);
            ctx.R1 = ctx.R6;
            uint @__temp_51 = ctx.R1 + 0x4E;
            ctx.R1 = @__temp_51;
            Memory.Write16(ctx.R1, unchecked((ushort)ctx.R0));
            // Sets up __label12__: R0 = R8+4, and R4 = SP + index*4 (index 2 gives SP+8), the
            // address of the chosen target entry.
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 0x4;
            ctx.R4 = ctx.R4 << 2;
            ctx.R4 = ctx.R4 + ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label12__;
        // Category ≥ 2. (category−2) truncated to a byte is compared unsigned with 1, and anything
        // above 1 goes to 0x39. Category 2 gives 0 and category 3 gives 1, so both continue;
        // category 4 gives 2 and jumps.
        __label18__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - 0x2;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint @__temp_52 = ctx.R0;
            uint @__temp_53 = 0x1u;
            uint @__temp_54 = @__temp_52 - @__temp_53;
            ctx.Z = (@__temp_54) == 0u;
            ctx.C = @__temp_52 >= @__temp_53;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label4__;
            }
            // Categories 2 and 3 call SetMonsterActionFields(R6+0x44, 0x23). __label9__ then
            // copies the slot code and halfwords but does not touch R6+0x46.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint @__temp_55 = ctx.R0;
            uint @__temp_56 = 0x44u;
            uint @__temp_57 = @__temp_55 + @__temp_56;
            ctx.C = @__temp_57 < @__temp_55;
            ctx.V = (int)((@__temp_55 ^ @__temp_57) & (@__temp_56 ^ @__temp_57)) < 0;
            ctx.R0 = @__temp_57;
            uint @__temp_58 = 0x23u;
            ctx.N = (int)(@__temp_58) < 0;
            ctx.Z = (@__temp_58) == 0u;
            ctx.R1 = @__temp_58;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073790 + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073790u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label9__;
        // Default outcome: only SetMonsterActionFields(R6+0x44, 0x39), with no other field
        // written, then exit.
        __label4__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint @__temp_59 = ctx.R0;
            uint @__temp_60 = 0x44u;
            uint @__temp_61 = @__temp_59 + @__temp_60;
            ctx.C = @__temp_61 < @__temp_59;
            ctx.V = (int)((@__temp_59 ^ @__temp_61) & (@__temp_60 ^ @__temp_61)) < 0;
            ctx.R0 = @__temp_61;
            uint @__temp_62 = 0x39u;
            ctx.N = (int)(@__temp_62) < 0;
            ctx.Z = (@__temp_62) == 0u;
            ctx.R1 = @__temp_62;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x807379C + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807379Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label16__;
        // Reached from the second direction loop (__label23__) on a successful roll. It mirrors
        // __label0__, but the table offset is in R10 because R7 must keep the slot record pointer
        // during that loop.
        __label5__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R6;
            uint @__temp_63 = ctx.R0;
            uint @__temp_64 = 0x44u;
            uint @__temp_65 = @__temp_63 + @__temp_64;
            ctx.C = @__temp_65 < @__temp_63;
            ctx.V = (int)((@__temp_63 ^ @__temp_65) & (@__temp_64 ^ @__temp_65)) < 0;
            ctx.R0 = @__temp_65;
            uint @__temp_66 = 0x24u;
            ctx.N = (int)(@__temp_66) < 0;
            ctx.Z = (@__temp_66) == 0u;
            ctx.R1 = @__temp_66;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80737A8 + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80737A8u)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 4, 7, 2, 4);
            ctx.R0 = ctx.R6;
            uint @__temp_67 = ctx.R0 + 0x48;
            ctx.R0 = @__temp_67;
            ctx.R3 = ctx.R13 + 0x54;
            // SP+0x54 holds the slot code chosen at __label8__ for the slot now being handled.
            ctx.R3 = Memory.Read8(ctx.R3, 1178617408u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R3));
            ctx.R0 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 810299468u);
            ctx.R0 = ctx.R6;
            uint @__temp_68 = ctx.R0 + 0x4C;
            ctx.R0 = @__temp_68;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            ctx.R1 = ctx.R8;
            ctx.R0 = Loads.Halfword(ctx.R1 + 6, 827208014u);
            ctx.R1 = ctx.R6;
            uint @__temp_69 = ctx.R1 + 0x4E;
            ctx.R1 = @__temp_69;
            Memory.Write16(ctx.R1, unchecked((ushort)ctx.R0));
            // R10 = R5*4 selects the word in the 33747760u table. Its low three bits become the
            // direction byte at R6+0x46.
            ctx.R0 = 33747760u;
            ctx.R0 = ctx.R0 + ctx.R10;
            ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
            ctx.R1 = 0x7;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = ctx.R6;
            uint @__temp_70 = ctx.R1;
            uint @__temp_71 = 0x46u;
            uint @__temp_72 = @__temp_70 + @__temp_71;
            ctx.N = (int)(@__temp_72) < 0;
            ctx.Z = (@__temp_72) == 0u;
            ctx.C = @__temp_72 < @__temp_70;
            ctx.V = (int)((@__temp_70 ^ @__temp_72) & (@__temp_71 ^ @__temp_72)) < 0;
            ctx.R1 = @__temp_72;
            Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label16__;
        // R6+0xFC was zero. IqSkillIsEnabled(R8, 0x16) must return a non-zero low byte, or the
        // method exits with no action.
        __label6__:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            uint @__temp_73 = 0x16u;
            ctx.N = (int)(@__temp_73) < 0;
            ctx.Z = (@__temp_73) == 0u;
            ctx.R1 = @__temp_73;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80737E4 + 1;
            IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80737E4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_74 = ctx.R0;
            uint @__temp_75 = 0u;
            uint @__temp_76 = @__temp_74 - @__temp_75;
            ctx.N = (int)(@__temp_76) < 0;
            ctx.Z = (@__temp_76) == 0u;
            ctx.C = @__temp_74 >= @__temp_75;
            ctx.V = (int)((@__temp_74 ^ @__temp_75) & (@__temp_74 ^ @__temp_76)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label16__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The slot counter lives in the frame at SP+0x50, not in a register, because the calls
            // in the loop body reuse R0–R10. It starts at 1.
            ctx.R2 = 1u;
            Memory.Write32(ctx.R13 + 0x50, ctx.R2);
        // Loop head for slots. Counter 1 uses R6+0x60 with code 0x81, counter 0 uses a map tile
        // with code 0x80, and counters 2–21 use entries of a word-addressed array.
        __label7__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = Loads.Word(ctx.R13 + 0x50, 3506688259u);
            uint @__temp_77 = ctx.R3 - 0x1;
            ctx.Z = (@__temp_77) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label19__;
            }
            // Counter 1: the slot record is R6+0x60, the same record the non-zero R6+0xFC path
            // used, and the slot code is 0x81.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R7 = ctx.R6;
            ctx.R7 = ctx.R7 + 0x60;
            ctx.R0 = 0x81u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label8__;
        // Counter 0 looks up the tile at the signed halfword pair R8+4/R8+6, passed to GetTile as
        // R0 and R1.
        __label19__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 0x50, 3507933462u);
            uint @__temp_78 = ctx.R1;
            uint @__temp_79 = 0u;
            uint @__temp_80 = @__temp_78 - @__temp_79;
            ctx.Z = (@__temp_80) == 0u;
            ctx.C = @__temp_78 >= @__temp_79;
            ctx.V = (int)((@__temp_78 ^ @__temp_79) & (@__temp_78 ^ @__temp_80)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label20__;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
            ctx.R2 = ctx.R8;
            ctx.R3 = 0x4;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1590779601u);
            uint @__temp_81 = 0x6u;
            ctx.N = (int)(@__temp_81) < 0;
            ctx.Z = (@__temp_81) == 0u;
            ctx.R3 = @__temp_81;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4271767197u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073812 + 1;
            GetTile(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073812u)) return;
            // R4 keeps the returned pointer. A zero word at R4+0x14 means no entry, so this slot
            // is skipped via __label15__.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 0x14, 3506491648u);
            uint @__temp_82 = ctx.R0;
            uint @__temp_83 = 0u;
            uint @__temp_84 = @__temp_82 - @__temp_83;
            ctx.N = (int)(@__temp_84) < 0;
            ctx.Z = (@__temp_84) == 0u;
            ctx.C = @__temp_82 >= @__temp_83;
            ctx.V = (int)((@__temp_82 ^ @__temp_83) & (@__temp_82 ^ @__temp_84)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073820 + 1;
            // The word at R4+0x14 is passed to GetEntityType. Only a result of exactly 3
            // continues; any other value skips the slot.
            GetEntityType(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073820u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint @__temp_85 = ctx.R0;
            uint @__temp_86 = 0x3u;
            uint @__temp_87 = @__temp_85 - @__temp_86;
            ctx.N = (int)(@__temp_87) < 0;
            ctx.Z = (@__temp_87) == 0u;
            ctx.C = @__temp_85 >= @__temp_86;
            ctx.V = (int)((@__temp_85 ^ @__temp_86) & (@__temp_85 ^ @__temp_87)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // GetItemInfo on the same word gives the slot record in R7, and the slot code is 0x80.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4 + 0x14, 4235132014u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x807382C + 1;
            GetItemInfo(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807382Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            ctx.R0 = 0x80;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label8__;
        // Counters 2–21 need a non-zero byte at R6+7, or the slot is skipped.
        __label20__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 0x7, 3506491648u);
            uint @__temp_88 = ctx.R0;
            uint @__temp_89 = 0u;
            uint @__temp_90 = @__temp_88 - @__temp_89;
            ctx.N = (int)(@__temp_90) < 0;
            ctx.Z = (@__temp_90) == 0u;
            ctx.C = @__temp_88 >= @__temp_89;
            ctx.V = (int)((@__temp_88 ^ @__temp_89) & (@__temp_88 ^ @__temp_90)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label16__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R7 = word at 33797216u + (counter*4 − 8), and the slot code = (counter − 1)
            // truncated to a byte. Counter 2 gives offset 0 and code 1; counter 21 gives offset 76
            // and code 20.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            ctx.R1 = 33797216u;
            ctx.R2 = Loads.Word(ctx.R13 + 0x50, 940062728u);
            ctx.R0 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 - 0x8;
            ctx.R1 = Loads.Word(ctx.R1, 470817808u);
            ctx.R7 = ctx.R1 + ctx.R0;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 - 1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
        // Shared per-slot check. The code in R0 is stored as a full word at SP+0x54, and R1 keeps
        // the slot record's first byte for the three bit tests below.
        __label8__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            Memory.Write32(ctx.R13 + 0x54, ctx.R0);
            // The slot qualifies only if bit 0 is set and bits 1 and 3 are clear. For example,
            // 0x01 passes, while 0x00, 0x03 and 0x09 are skipped.
            ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint @__temp_91 = ctx.R0;
            ctx.Z = (@__temp_91) == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x2;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint @__temp_92 = ctx.R0;
            ctx.Z = (@__temp_92) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x8;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint @__temp_93 = ctx.R0;
            uint @__temp_94 = 0u;
            uint @__temp_95 = @__temp_93 - @__temp_94;
            ctx.Z = (@__temp_95) == 0u;
            ctx.C = @__temp_93 >= @__temp_94;
            ctx.V = (int)((@__temp_93 ^ @__temp_94) & (@__temp_93 ^ @__temp_95)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // TestItemAIFlag(item id at R7+2, 0). A false result skips the use-probability path
            // and tries the throw path at __label10__.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R7 + 0x2, 4028493853u);
            uint @__temp_96 = 0x0u;
            ctx.N = (int)(@__temp_96) < 0;
            ctx.Z = (@__temp_96) == 0u;
            ctx.R1 = @__temp_96;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073878 + 1;
            TestItemAIFlag(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073878u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_97 = ctx.R0;
            ctx.Z = (@__temp_97) == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label10__;
            }
            // GetAIUseItemProbability(R8, R7, 2). The result is kept in R5 for the roll at
            // __label21__, and zero goes straight to __label10__.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            uint @__temp_98 = ctx.R7;
            uint @__temp_99 = 0x0u;
            uint @__temp_100 = @__temp_98 + @__temp_99;
            ctx.C = @__temp_100 < @__temp_98;
            ctx.V = (int)((@__temp_98 ^ @__temp_100) & (@__temp_99 ^ @__temp_100)) < 0;
            ctx.R1 = @__temp_100;
            uint @__temp_101 = 0x2u;
            ctx.N = (int)(@__temp_101) < 0;
            ctx.Z = (@__temp_101) == 0u;
            ctx.R2 = @__temp_101;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073888 + 1;
            GetAIUseItemProbability(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073888u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            uint @__temp_102 = ctx.R5;
            uint @__temp_103 = 0u;
            uint @__temp_104 = @__temp_102 - @__temp_103;
            ctx.N = (int)(@__temp_104) < 0;
            ctx.Z = (@__temp_104) == 0u;
            ctx.C = @__temp_102 >= @__temp_103;
            ctx.V = (int)((@__temp_102 ^ @__temp_103) & (@__temp_102 ^ @__temp_104)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label10__;
            }
            // The category's low byte is kept in R4 so it survives the DungeonRandOutcome call and
            // can be tested again after the roll.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R7 + 0x2, 4187945374u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073894 + 1;
            GetItemCategory(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073894u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R4 = ctx.R0;
            uint @__temp_105 = ctx.R4 - 0x9;
            ctx.Z = (@__temp_105) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label21__;
            }
            // Category 9 also needs a non-zero byte at R6+6; otherwise this slot falls to the
            // throw path.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 0x6, 3492007971u);
            uint @__temp_106 = ctx.R0;
            ctx.Z = (@__temp_106) == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label10__;
            }
        // Rolls DungeonRandOutcome with the probability in R5. A failed roll goes to the throw
        // path at __label10__.
        __label21__:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint @__temp_107 = ctx.R5;
            uint @__temp_108 = 0u;
            uint @__temp_109 = @__temp_107 + @__temp_108;
            ctx.N = (int)(@__temp_109) < 0;
            ctx.Z = (@__temp_109) == 0u;
            ctx.C = @__temp_109 < @__temp_107;
            ctx.V = (int)((@__temp_107 ^ @__temp_109) & (@__temp_108 ^ @__temp_109)) < 0;
            ctx.R0 = @__temp_109;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80738AA + 1;
            DungeonRandOutcome(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80738AAu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_110 = ctx.R0;
            ctx.Z = (@__temp_110) == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label10__;
            }
            // A successful roll with category 9 selects action 0x31. Any other category selects
            // 0x23 at __label22__. Both then fill fields at __label9__.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint @__temp_111 = ctx.R4 - 0x9;
            ctx.Z = (@__temp_111) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label22__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint @__temp_112 = ctx.R0;
            uint @__temp_113 = 0x44u;
            uint @__temp_114 = @__temp_112 + @__temp_113;
            ctx.C = @__temp_114 < @__temp_112;
            ctx.V = (int)((@__temp_112 ^ @__temp_114) & (@__temp_113 ^ @__temp_114)) < 0;
            ctx.R0 = @__temp_114;
            uint @__temp_115 = 0x31u;
            ctx.N = (int)(@__temp_115) < 0;
            ctx.Z = (@__temp_115) == 0u;
            ctx.R1 = @__temp_115;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80738BE + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80738BEu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label9__;
        __label22__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            uint @__temp_116 = ctx.R0;
            uint @__temp_117 = 0x44u;
            uint @__temp_118 = @__temp_116 + @__temp_117;
            ctx.C = @__temp_118 < @__temp_116;
            ctx.V = (int)((@__temp_116 ^ @__temp_118) & (@__temp_117 ^ @__temp_118)) < 0;
            ctx.R0 = @__temp_118;
            uint @__temp_119 = 0x23u;
            ctx.N = (int)(@__temp_119) < 0;
            ctx.Z = (@__temp_119) == 0u;
            ctx.R1 = @__temp_119;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80738CE + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80738CEu)) return;
        // Copies the slot code byte to R6+0x48, R8+4 to R6+0x4C and R8+6 to R6+0x4E, then exits.
        // R0 steps from 0x4C to 0x4E by adding 2.
        __label9__:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 5, 1, 3);
            ctx.R0 = ctx.R6;
            uint @__temp_120 = ctx.R0 + 0x48;
            ctx.R0 = @__temp_120;
            ctx.R3 = ctx.R13 + 0x54;
            ctx.R3 = Memory.Read8(ctx.R3, 1178617408u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R3));
            ctx.R0 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 810299468u);
            ctx.R0 = ctx.R6;
            uint @__temp_121 = ctx.R0 + 0x4C;
            ctx.R0 = @__temp_121;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            ctx.R2 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R2 + 6, 2147581953u);
            uint @__temp_122 = ctx.R0;
            uint @__temp_123 = 0x2u;
            uint @__temp_124 = @__temp_122 + @__temp_123;
            ctx.N = (int)(@__temp_124) < 0;
            ctx.Z = (@__temp_124) == 0u;
            ctx.C = @__temp_124 < @__temp_122;
            ctx.V = (int)((@__temp_122 ^ @__temp_124) & (@__temp_123 ^ @__temp_124)) < 0;
            ctx.R0 = @__temp_124;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label16__;
        // Throw path. MonsterCanThrowItems receives R6, not R8, and a false low byte skips to the
        // next slot.
        __label10__:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint @__temp_125 = ctx.R6;
            uint @__temp_126 = 0u;
            uint @__temp_127 = @__temp_125 + @__temp_126;
            ctx.N = (int)(@__temp_127) < 0;
            ctx.Z = (@__temp_127) == 0u;
            ctx.C = @__temp_127 < @__temp_125;
            ctx.V = (int)((@__temp_125 ^ @__temp_127) & (@__temp_126 ^ @__temp_127)) < 0;
            ctx.R0 = @__temp_127;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x80738F2 + 1;
            MonsterCanThrowItems(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x80738F2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_128 = ctx.R0;
            uint @__temp_129 = 0x0u;
            uint @__temp_130 = @__temp_128 - @__temp_129;
            ctx.Z = (@__temp_130) == 0u;
            ctx.C = @__temp_128 >= @__temp_129;
            ctx.V = (int)((@__temp_128 ^ @__temp_129) & (@__temp_128 ^ @__temp_130)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label15__;
            }
            // R9 counts passes 1 and 2 (see __label14__). It is free to change because the
            // caller's R9 was saved in the prologue.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint @__temp_131 = 0x1u;
            ctx.N = (int)(@__temp_131) < 0;
            ctx.Z = (@__temp_131) == 0u;
            ctx.R3 = @__temp_131;
            ctx.R9 = ctx.R3;
        // Each pass passes R9 as the second argument to TestItemAIFlag for the slot's item id. A
        // false result goes to the next pass.
        __label11__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = Memory.Read8(ctx.R7 + 0x2, 4028493853u);
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073904 + 1;
            TestItemAIFlag(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073904u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_132 = ctx.R0;
            uint @__temp_133 = 0u;
            uint @__temp_134 = @__temp_132 - @__temp_133;
            ctx.N = (int)(@__temp_134) < 0;
            ctx.Z = (@__temp_134) == 0u;
            ctx.C = @__temp_132 >= @__temp_133;
            ctx.V = (int)((@__temp_132 ^ @__temp_133) & (@__temp_132 ^ @__temp_134)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label14__;
            }
            // Category 1 uses arc targets; any other category uses thrown directions at
            // __label13__.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R7 + 0x2, 4183882080u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073910 + 1;
            GetItemCategory(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073910u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint @__temp_135 = ctx.R0 - 0x1;
            ctx.Z = (@__temp_135) == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label13__;
            }
            // Arc targets here are requested with R3 = 0, where the non-zero R6+0xFC path passed
            // 1. Results again go to the SP array.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            uint @__temp_136 = ctx.R7;
            uint @__temp_137 = 0x0u;
            uint @__temp_138 = @__temp_136 + @__temp_137;
            ctx.C = @__temp_138 < @__temp_136;
            ctx.V = (int)((@__temp_136 ^ @__temp_138) & (@__temp_137 ^ @__temp_138)) < 0;
            ctx.R1 = @__temp_138;
            ctx.R2 = ctx.R13;
            uint @__temp_139 = 0x0u;
            ctx.N = (int)(@__temp_139) < 0;
            ctx.Z = (@__temp_139) == 0u;
            ctx.R3 = @__temp_139;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073924 + 1;
            GetPossibleAIArcItemTargets(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073924u)) return;
            // A target count of 0 moves on to the next pass at __label14__.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R1, 3493908544u);
            uint @__temp_140 = ctx.R0;
            uint @__temp_141 = 0u;
            uint @__temp_142 = @__temp_140 - @__temp_141;
            ctx.N = (int)(@__temp_142) < 0;
            ctx.Z = (@__temp_142) == 0u;
            ctx.C = @__temp_140 >= @__temp_141;
            ctx.V = (int)((@__temp_140 ^ @__temp_141) & (@__temp_140 ^ @__temp_142)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label14__;
            }
            // Picks a random target, sets action 0x24, copies the slot code and the R8+4/R8+6
            // halfwords, and then falls into __label12__ with R4 = SP + index*4 and R0 = R8+4.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073930 + 1;
            DungeonRandInt(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073930u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.R0 = ctx.R6;
            uint @__temp_143 = ctx.R0;
            uint @__temp_144 = 0x44u;
            uint @__temp_145 = @__temp_143 + @__temp_144;
            ctx.C = @__temp_145 < @__temp_143;
            ctx.V = (int)((@__temp_143 ^ @__temp_145) & (@__temp_144 ^ @__temp_145)) < 0;
            ctx.R0 = @__temp_145;
            uint @__temp_146 = 0x24u;
            ctx.N = (int)(@__temp_146) < 0;
            ctx.Z = (@__temp_146) == 0u;
            ctx.R1 = @__temp_146;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x807393C + 1;
            SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807393Cu)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 4, 2, 2);
            ctx.R0 = ctx.R6;
            uint @__temp_147 = ctx.R0 + 0x48;
            ctx.R0 = @__temp_147;
            ctx.R2 = ctx.R13 + 0x54;
            ctx.R2 = Memory.Read8(ctx.R2, 1178814019u);
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R2));
            ctx.R3 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R3 + 4, 2147581953u);
            uint @__temp_148 = ctx.R0 + 4;
            ctx.R0 = @__temp_148;
            Memory.Write16(ctx.R0, unchecked((ushort)ctx.R1));
            ctx.R0 = Loads.Halfword(ctx.R3 + 6, 827208014u);
            ctx.R1 = ctx.R6;
            uint @__temp_149 = ctx.R1 + 0x4E;
            ctx.R1 = @__temp_149;
            Memory.Write16(ctx.R1, unchecked((ushort)ctx.R0));
            ctx.R4 = ctx.R4 << 2;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R0 = ctx.R8;
            uint @__temp_150 = ctx.R0 + 0x4;
            ctx.R0 = @__temp_150;
        // GetDirectionTowardsPosition(R8+4, R4). Its low three bits go to R6+0x46, then the chosen
        // 4-byte entry at R4 is copied to R6+0x58, and the method exits.
        __label12__:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint @__temp_151 = ctx.R4;
            uint @__temp_152 = 0x0u;
            uint @__temp_153 = @__temp_151 + @__temp_152;
            ctx.N = (int)(@__temp_153) < 0;
            ctx.Z = (@__temp_153) == 0u;
            ctx.C = @__temp_153 < @__temp_151;
            ctx.V = (int)((@__temp_151 ^ @__temp_153) & (@__temp_152 ^ @__temp_153)) < 0;
            ctx.R1 = @__temp_153;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073964 + 1;
            GetDirectionTowardsPosition(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073964u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 2, 0);
            ctx.R1 = 0x7;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = ctx.R6;
            uint @__temp_154 = ctx.R1;
            uint @__temp_155 = 0x46u;
            uint @__temp_156 = @__temp_154 + @__temp_155;
            ctx.N = (int)(@__temp_156) < 0;
            ctx.Z = (@__temp_156) == 0u;
            ctx.C = @__temp_156 < @__temp_154;
            ctx.V = (int)((@__temp_154 ^ @__temp_156) & (@__temp_155 ^ @__temp_156)) < 0;
            ctx.R1 = @__temp_156;
            Memory.Write8(ctx.R1, unchecked((byte)ctx.R0));
            ctx.R0 = Loads.Word(ctx.R4, 3760709671u);
            Memory.Write32(ctx.R6 + 0x58, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label16__;
        // GetPossibleAIThrownItemDirections(R8, R9, R7, 0). The second argument is the pass number
        // R9, where the non-zero R6+0xFC path used the constant 2.
        __label13__:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R9;
            uint @__temp_157 = ctx.R7;
            uint @__temp_158 = 0x0u;
            uint @__temp_159 = @__temp_157 + @__temp_158;
            ctx.C = @__temp_159 < @__temp_157;
            ctx.V = (int)((@__temp_157 ^ @__temp_159) & (@__temp_158 ^ @__temp_159)) < 0;
            ctx.R2 = @__temp_159;
            uint @__temp_160 = 0x0u;
            ctx.N = (int)(@__temp_160) < 0;
            ctx.Z = (@__temp_160) == 0u;
            ctx.R3 = @__temp_160;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x8073984 + 1;
            GetPossibleAIThrownItemDirections(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x8073984u)) return;
            // Same loop bounds as __label17__: R5 from 0 while below the signed count at
            // 33797184u, with R4 walking the 33747800u table.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R5 = 0u;
            ctx.R1 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R1, 3658471951u);
            uint @__temp_161 = ctx.R5;
            uint @__temp_162 = ctx.R0;
            uint @__temp_163 = @__temp_161 - @__temp_162;
            ctx.N = (int)(@__temp_163) < 0;
            ctx.V = (int)((@__temp_161 ^ @__temp_162) & (@__temp_161 ^ @__temp_163)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label14__;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R4 = 33747800u;
        // Loop head over candidate directions for this pass.
        __label23__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // The offset goes to R10 instead of R7, because R7 must still point at the slot record
            // if this loop fails and __label11__ runs again.
            uint @__temp_164 = ctx.R5 << 2;
            ctx.N = (int)(@__temp_164) < 0;
            ctx.Z = (@__temp_164) == 0u;
            ctx.C = (ctx.R5 & 0x40000000u) != 0u;
            ctx.R2 = @__temp_164;
            ctx.R10 = ctx.R2;
            ctx.R0 = Loads.Word(ctx.R4, 4225104853u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0u + 0x807399A + 1;
            DungeonRandOutcome(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(0x807399Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint @__temp_165 = ctx.R0;
            ctx.Z = (@__temp_165) == 0u;
            // A successful roll ends the scan at __label5__ with R10 selecting the direction word.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label5__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Advances both cursors and loops while R5 is still below the re-read count.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R4 = ctx.R4 + 0x4;
            ctx.R5 = ctx.R5 + 1;
            ctx.R3 = 33797184u;
            ctx.R0 = Loads.Word(ctx.R3, 3689995248u);
            uint @__temp_166 = ctx.R5;
            uint @__temp_167 = ctx.R0;
            uint @__temp_168 = @__temp_166 - @__temp_167;
            ctx.N = (int)(@__temp_168) < 0;
            ctx.V = (int)((@__temp_166 ^ @__temp_167) & (@__temp_166 ^ @__temp_168)) < 0;
            if (ctx.N == ctx.V)
            {
                goto __label14__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto __label23__;
        // Next pass. Z or N≠V after R9−2 means R9 ≤ 2 (signed), so R9 takes 1 then 2. Going from 2
        // to 3 falls through to the next slot.
        __label14__:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x1u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R1 = ctx.R9;
            uint @__temp_169 = ctx.R1;
            uint @__temp_170 = 0x2u;
            uint @__temp_171 = @__temp_169 - @__temp_170;
            ctx.N = (int)(@__temp_171) < 0;
            ctx.Z = (@__temp_171) == 0u;
            ctx.C = @__temp_169 >= @__temp_170;
            ctx.V = (int)((@__temp_169 ^ @__temp_170) & (@__temp_169 ^ @__temp_171)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label11__;
            }
        // Next slot. The counter is written back before the compare, and Z or N≠V loops while it
        // is ≤ 0x15. A counter of 20 becomes 21 and loops; 21 becomes 22 and falls into the
        // epilogue with no action set.
        __label15__:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 0x50, 2450821652u);
            ctx.R2 = ctx.R2 + 0x1;
            Memory.Write32(ctx.R13 + 0x50, ctx.R2);
            uint @__temp_172 = ctx.R2;
            uint @__temp_173 = 0x15u;
            uint @__temp_174 = @__temp_172 - @__temp_173;
            ctx.N = (int)(@__temp_174) < 0;
            ctx.Z = (@__temp_174) == 0u;
            ctx.C = @__temp_172 >= @__temp_173;
            ctx.V = (int)((@__temp_172 ^ @__temp_173) & (@__temp_172 ^ @__temp_174)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __label7__;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Shared exit for every path. Its pops must mirror the prologue's pushes in reverse order.
        __label16__:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 0x58-byte local frame so SP points at the saved copies of R8–R10.
            ctx.R13 = ctx.R13 + 0x58;
            // The three saved words are loaded through R3–R5 and then moved into R8–R10, restoring
            // the caller's values.
            uint highPopBase = ctx.R13;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 0x4, 1184974497u);
            ctx.R5 = Memory.Read32(highPopBase + 0x8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
            ctx.R13 = highPopBase + 0xC;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // Restores the caller's R4–R7 from the first pushed block.
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 0x4, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 0x8, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 0xC, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 0x10;
            // The saved R14 is popped into R0, so on exit R0 carries the return address, not a
            // value computed here.
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 3024139328u);
            ctx.R13 = returnSlot + 0x4;
            uint jumpTarget = ctx.R0;
            // The cost of the branch depends on the target and on whether bit 0 (Thumb) is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // Matching the entry return address, bit 0 ignored, is the normal case, and the C#
            // method simply returns.
            if ((jumpTarget & ~1u) != __return_addr)
            {
                // A target inside 0x807365A–0x80739DB, the span that holds every resume address
                // used in this method, makes Recomp.JumpError throw. Any other mismatched target
                // is handed to Recomp.IndirectJump.
                if ((jumpTarget & ~1u) - 0x807365Au < 0x382u)
                {
                    throw Recomp.JumpError("AIDecideUseItem", 0x80739D2u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
