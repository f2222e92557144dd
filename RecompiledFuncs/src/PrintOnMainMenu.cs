/*
 * Draws a menu screen through the emulated register state in ctx. A block at 33746448 is reset,
 * then five menu labels are printed. If the byte argument in R0 is nonzero, a panel follows with
 * the current dungeon name, two converted values, a third value, the weather name, the play-time
 * parts and up to four entity rows. The callees take their arguments in R0–R3 and in the word at
 * the stack pointer, and return results in R0. Every call sets R14 first and checks for unwinding
 * after it returns. The epilogue pops the saved registers and returns through the popped address.
 */
using System;
using System.Numerics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Original: PrintOnMainMenu
        public static void PrintOnMainMenu(RecompContext ctx)
        {
            // Scratch values for flag and address arithmetic. Several are reused for unrelated
            // steps later (val0_2, val7_1, tmp0_36, val0_24 and others), so none holds a value
            // that matters across a call.
            uint ctr1;
            uint tmp0;
            uint val0_2;
            uint tmp0_3;
            uint val1;
            uint tmp0_6;
            uint val0_7;
            uint tmp0_9;
            uint val2_0;
            uint val3_0;
            uint tmp0_21;
            uint val4_0;
            uint val6_0;
            uint val0_17;
            uint val0_21;
            uint val0_24;
            uint val0_28;
            uint val0_30;
            uint val7_1;
            uint val8_1;
            uint val9_0;
            uint val10_0;
            uint val0_33;
            uint val11_0;
            uint val0_36;
            uint val13_0;
            uint val14_0;
            uint val0_39;
            uint tmp0_1;
            uint tmp0_8;
            uint tmp0_33;
            uint tmp0_34;
            uint tmp0_36;
            uint tmp0_37;
            uint tmp0_38;
            uint tmp0_39;
            uint tmp0_40;
            uint tmp0_41;
            uint tmp0_42;
            uint tmp0_43;
            uint halved;
            uint tmp0_44;
            uint tmp0_45;
            uint tmp0_46;
            uint tmp0_47;
            uint tmp0_48;
            uint tmp0_49;
            uint tmp0_50;
            uint tmp0_51;
            uint tmp0_52;
            uint tmp0_53;
            uint tmp0_54;
            uint tmp0_55;
            uint tmp0_56;
            uint tmp0_57;
            uint tmp0_58;
            uint tmp0_59;
            uint tmp0_60;
            uint tmp0_61;
            uint tmp0_62;
            uint tmp0_63;
            uint tmp0_64;
            uint tmp0_65;
            uint tmp0_66;
            uint tmp0_67;
            uint tmp0_68;
            // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return address against it to choose between a plain return and IndirectJump.
            ctr1 = ctx.R14 & 0xfffffffeu;
            // Charges the entry cost to Scheduler.Cycles and runs pending scheduler events before
            // any work if the cycle count has reached NextEvent.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 6, 6, 7, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6, R7 and R14 as five words at the new stack pointer, lowest
            // register at the lowest address. The epilogue pops them in the same order, so the
            // layout must stay in step with it.
            tmp0 = ctx.R13;
            ctx.R13 = tmp0 - 20u;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R5);
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R6);
            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R7);
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R14);
            // The five stores are sequential, so CPUTiming.SequentialSaving returns a cycle amount
            // that is taken back from the count.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R13 = tmp0 - 20u;
            // R8 is copied through R7 and pushed as a sixth word, because this method later
            // overwrites R8 with the buffer address in the entity loop. The epilogue pops this
            // word first, into R3, and moves it back to R8.
            ctx.R7 = ctx.R8;
            tmp0_3 = ctx.R13;
            AGBModern.Memory.Write32(tmp0_3 - 4u, ctx.R7);
            ctx.R13 = tmp0_3 - 4u;
            // Reserves 16 bytes of locals. The word at R13 is the fifth argument read by each
            // print call. The words at R13+4, R13+8 and R13+12 receive the three outputs of
            // DeconstructPlayTime.
            ctx.R13 = ctx.R13 - 16u;
            // Keeps only the low byte of the argument. For example, R0 = 0x1FF becomes 0xFF000000
            // after the left shift and 0xFF (255) after the logical right shift. R5 keeps this
            // byte for the two branch tests below.
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            // R4 holds the base of a block whose fields are reset here. The halfwords at +24 and
            // +30 get 0 and those at +26 and +28 get 5. At +4 the halfword gets 0 and at +6 it
            // gets 2. The halfwords at +12, +14 and +20 get 0, and the word at +0 gets 0.
            ctx.R4 = 33746448u;
            ctx.R0 = 0u;
            AGBModern.Memory.Write16(ctx.R4 + 24u, (ushort)ctx.R0);
            ctx.R1 = 5u;
            AGBModern.Memory.Write16(ctx.R4 + 26u, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R4 + 28u, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R4 + 30u, (ushort)ctx.R0);
            AGBModern.Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R0);
            ctx.R1 = 2u;
            AGBModern.Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R1);
            AGBModern.Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
            AGBModern.Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R0);
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            AGBModern.Memory.Write16(ctx.R4 + 20u, (ushort)ctx.R0);
            ctx.R0 = ctx.R4;
            val0_2 = ctx.R0;
            val1 = 40u;
            // An addition that sets the flags: N is the result's sign bit, and Z means the result
            // is zero. C is the unsigned carry, true when the wrapped sum is smaller than the
            // first operand. V is signed overflow, where both operands share a sign that the
            // result lacks; for example, 0x7FFFFFFF + 1 sets V and N. Here the sum is the block
            // base plus 40.
            tmp0_6 = val0_2 + val1;
            ctx.N = (int)tmp0_6 < 0;
            ctx.Z = tmp0_6 == 0;
            ctx.C = tmp0_6 < val0_2;
            ctx.V = ((((val0_2 ^ tmp0_6) & (val1 ^ tmp0_6))) >> 31) != 0;
            ctx.R0 = tmp0_6;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address with bit 0 set, and TryResumeAt is given the same
            // address minus one. If a callee is unwinding and resumption here fails, this method
            // returns at once, without running the epilogue. Every call below follows this
            // pattern.
            ctx.R14 = 134609277u;
            // Receives the address 40 bytes past the reset block.
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609276)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding 0 with flag updates is a register move: R0 gets the block base, C and V come
            // out false, and N and Z are then set from the 56 loaded into R1. sub_80137B0 is
            // called with (base, 56).
            tmp0_9 = ctx.R4;
            val2_0 = 0u;
            tmp0_9 = tmp0_9 + val2_0;
            ctx.C = tmp0_9 < ctx.R4;
            ctx.V = ((((ctx.R4 ^ tmp0_9) & (val2_0 ^ tmp0_9))) >> 31) != 0;
            ctx.R0 = tmp0_9;
            val3_0 = 56u;
            ctx.N = (int)val3_0 < 0;
            ctx.Z = val3_0 == 0;
            ctx.R1 = val3_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609285u;
            Funcs.sub_80137B0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609284)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A flag-setting compare of the stored argument byte against 0. Z decides which of the
            // two sub_803EAF0 calls runs.
            tmp0_21 = ctx.R5;
            val4_0 = 0u;
            tmp0_21 = tmp0_21 - val4_0;
            ctx.Z = tmp0_21 == 0;
            ctx.C = ctx.R5 >= val4_0;
            ctx.V = ((((ctx.R5 ^ val4_0) & (ctx.R5 ^ tmp0_21))) >> 31) != 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Nonzero argument: sub_803EAF0 is called with R0 = 7 and R1 = 0.
                ctx.R0 = 7u;
                val6_0 = 0u;
                ctx.N = (int)val6_0 < 0;
                ctx.Z = val6_0 == 0;
                ctx.R1 = val6_0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609297u;
                Funcs.sub_803EAF0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609296)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Zero argument: the branch's cycle cost is charged before the block's own fetch
                // cost. sub_803EAF0 is called with R0 = 6 and R1 = 0.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 6u;
                val7_1 = 0u;
                ctx.N = (int)val7_1 < 0;
                ctx.Z = val7_1 == 0;
                ctx.R1 = val7_1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609313u;
                Funcs.sub_803EAF0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609312)) {
                    return;
                 }
            }
            // Opens the first of three paired calls, sub_80073B8(n) before and sub_80073E0(n)
            // after. n is 0 here, and each PrintStringOnWindow call in between passes 0 in R3. The
            // same pairing is used later with 1 and 2.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.R0 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609319u;
            Funcs.sub_80073B8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609318)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609323u;
            // GetLeader's result stays in R0 and becomes the first argument of
            // ShouldMonsterRunAwayAndShowEffect, with R1 = 1.
            Funcs.GetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609322)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = 1u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.R1 = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609329u;
            Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609328)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value is tested. For example, a return of 0x100
            // shifts to 0 and counts as zero.
            ctx.R0 = ctx.R0 << 24;
            val0_17 = ctx.R0;
            ctx.Z = val0_17 == 0;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 4, 1);
                // Zero result: the same value 7 is written to the five bytes at 33715354 + 1
                // through + 5.
                ctx.R1 = 33715354u;
                ctx.R0 = 7u;
                AGBModern.Memory.Write8(ctx.R1 + 1u, (byte)ctx.R0);
                AGBModern.Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
                AGBModern.Memory.Write8(ctx.R1 + 3u, (byte)ctx.R0);
                AGBModern.Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                AGBModern.Memory.Write8(ctx.R1 + 5u, (byte)ctx.R0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 3, 3, 3, 1);
                // Nonzero result: 2 is written to the bytes at offsets +1, +2, +3 and +5, and 7
                // only to the byte at +4. Byte +0 is left unchanged on both paths.
                ctx.R0 = 33715354u;
                ctx.R2 = 2u;
                AGBModern.Memory.Write8(ctx.R0 + 1u, (byte)ctx.R2);
                AGBModern.Memory.Write8(ctx.R0 + 2u, (byte)ctx.R2);
                AGBModern.Memory.Write8(ctx.R0 + 3u, (byte)ctx.R2);
                ctx.R1 = 7u;
                AGBModern.Memory.Write8(ctx.R0 + 4u, (byte)ctx.R1);
                AGBModern.Memory.Write8(ctx.R0 + 5u, (byte)ctx.R2);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Five label rows follow, each with the same steps for index 0 to 4.
            // GetMenuEntryYCoord(base, index) returns a value in R0, which is moved into R1.
            // PrintStringOnWindow is then called with R0 = 8, R2 = a string pointer from the label
            // table, R3 = 0, and the stack word set to R6.
            ctx.R4 = 33746448u;
            tmp0_33 = ctx.R4;
            val7_1 = 0u;
            tmp0_33 = tmp0_33 + val7_1;
            ctx.C = tmp0_33 < ctx.R4;
            ctx.V = ((((ctx.R4 ^ tmp0_33) & (val7_1 ^ tmp0_33))) >> 31) != 0;
            ctx.R0 = tmp0_33;
            val0_24 = 0u;
            ctx.N = (int)val0_24 < 0;
            ctx.Z = val0_24 == 0;
            ctx.R1 = val0_24;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609381u;
            Funcs.GetMenuEntryYCoord(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609380)) {
                return;
             }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            tmp0_36 = ctx.R0;
            val8_1 = 0u;
            tmp0_36 = tmp0_36 + val8_1;
            ctx.C = tmp0_36 < ctx.R0;
            ctx.V = ((((ctx.R0 ^ tmp0_36) & (val8_1 ^ tmp0_36))) >> 31) != 0;
            ctx.R1 = tmp0_36;
            // The label pointers lie 16 bytes apart: 135260552 for index 0, then 135260568,
            // 135260584, 135260600 and 135260616 for indices 1 to 4.
            ctx.R0 = 135260552u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 2516620800u);
            // R6 is set to 0 here and then stored as the stack argument of this print and of each
            // later print up to the entity loop. In that loop R6 also serves as the slot index,
            // starting from this value.
            ctx.R6 = 0u;
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 8u;
            val9_0 = 0u;
            ctx.N = (int)val9_0 < 0;
            ctx.Z = val9_0 == 0;
            ctx.R3 = val9_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609399u;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609398)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            val0_28 = ctx.R4;
            val10_0 = 0u;
            tmp0_39 = val0_28 + val10_0;
            ctx.C = tmp0_39 < val0_28;
            ctx.V = ((((val0_28 ^ tmp0_39) & (val10_0 ^ tmp0_39))) >> 31) != 0;
            ctx.R0 = tmp0_39;
            val0_30 = 1u;
            ctx.N = (int)val0_30 < 0;
            ctx.Z = val0_30 == 0;
            ctx.R1 = val0_30;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609407u;
            // Index 1; the label pointer is read from 135260568.
            Funcs.GetMenuEntryYCoord(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609406)) {
                return;
             }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            tmp0_36 = ctx.R0;
            val11_0 = 0u;
            tmp0_36 = tmp0_36 + val11_0;
            ctx.C = tmp0_36 < ctx.R0;
            ctx.V = ((((ctx.R0 ^ tmp0_36) & (val11_0 ^ tmp0_36))) >> 31) != 0;
            ctx.R1 = tmp0_36;
            ctx.R0 = 135260568u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 537403400u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 8u;
            val13_0 = 0u;
            ctx.N = (int)val13_0 < 0;
            ctx.Z = val13_0 == 0;
            ctx.R3 = val13_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609423u;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609422)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            val0_36 = ctx.R4;
            val14_0 = 0u;
            tmp0_36 = val0_36 + val14_0;
            ctx.C = tmp0_36 < val0_36;
            ctx.V = ((((val0_36 ^ tmp0_36) & (val14_0 ^ tmp0_36))) >> 31) != 0;
            ctx.R0 = tmp0_36;
            val0_39 = 2u;
            ctx.N = (int)val0_39 < 0;
            ctx.Z = val0_39 == 0;
            ctx.R1 = val0_39;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609431u;
            // Index 2; the label pointer is read from 135260584.
            Funcs.GetMenuEntryYCoord(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609430)) {
                return;
             }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            tmp0_36 = ctx.R0;
            val0_33 = 0u;
            tmp0_36 = tmp0_36 + val0_33;
            ctx.C = tmp0_36 < ctx.R0;
            ctx.V = ((((ctx.R0 ^ tmp0_36) & (val0_33 ^ tmp0_36))) >> 31) != 0;
            ctx.R1 = tmp0_36;
            ctx.R0 = 135260584u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 537403400u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 8u;
            val0_24 = 0u;
            ctx.N = (int)val0_24 < 0;
            ctx.Z = val0_24 == 0;
            ctx.R3 = val0_24;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609447u;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609446)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            val0_17 = ctx.R4;
            val0_21 = 0u;
            tmp0_33 = val0_17 + val0_21;
            ctx.C = tmp0_33 < val0_17;
            ctx.V = ((((val0_17 ^ tmp0_33) & (val0_21 ^ tmp0_33))) >> 31) != 0;
            ctx.R0 = tmp0_33;
            val0_7 = 3u;
            ctx.N = (int)val0_7 < 0;
            ctx.Z = val0_7 == 0;
            ctx.R1 = val0_7;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609455u;
            // Index 3; the label pointer is read from 135260600.
            Funcs.GetMenuEntryYCoord(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609454)) {
                return;
             }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            tmp0_36 = ctx.R0;
            val0_7 = 0u;
            tmp0_36 = tmp0_36 + val0_7;
            ctx.C = tmp0_36 < ctx.R0;
            ctx.V = ((((ctx.R0 ^ tmp0_36) & (val0_7 ^ tmp0_36))) >> 31) != 0;
            ctx.R1 = tmp0_36;
            ctx.R0 = 135260600u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 537403400u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 8u;
            val2_0 = 0u;
            ctx.N = (int)val2_0 < 0;
            ctx.Z = val2_0 == 0;
            ctx.R3 = val2_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609471u;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609470)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            val0_28 = ctx.R4;
            val3_0 = 0u;
            tmp0_39 = val0_28 + val3_0;
            ctx.C = tmp0_39 < val0_28;
            ctx.V = ((((val0_28 ^ tmp0_39) & (val3_0 ^ tmp0_39))) >> 31) != 0;
            ctx.R0 = tmp0_39;
            val4_0 = 4u;
            ctx.N = (int)val4_0 < 0;
            ctx.Z = val4_0 == 0;
            ctx.R1 = val4_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609479u;
            // Index 4, the last label; its pointer is read from 135260616.
            Funcs.GetMenuEntryYCoord(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609478)) {
                return;
             }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            tmp0_36 = ctx.R0;
            val4_0 = 0u;
            tmp0_36 = tmp0_36 + val4_0;
            ctx.C = tmp0_36 < ctx.R0;
            ctx.V = ((((ctx.R0 ^ tmp0_36) & (val4_0 ^ tmp0_36))) >> 31) != 0;
            ctx.R1 = tmp0_36;
            ctx.R0 = 135260616u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 537403400u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 8u;
            val6_0 = 0u;
            ctx.N = (int)val6_0 < 0;
            ctx.Z = val6_0 == 0;
            ctx.R3 = val6_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609495u;
            Funcs.PrintStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609494)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.R0 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134609501u;
            // Closes the pair opened with sub_80073B8(0).
            Funcs.sub_80073E0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609500)) {
                return;
             }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Tests the argument byte again. Only a nonzero byte draws the info panel. The zero
            // path charges the branch cost and goes straight to the epilogue.
            tmp0_37 = ctx.R5;
            tmp0_1 = 0u;
            tmp0_38 = tmp0_37 - tmp0_1;
            ctx.N = (int)tmp0_38 < 0;
            ctx.Z = tmp0_38 == 0;
            ctx.C = tmp0_37 >= tmp0_1;
            ctx.V = ((((tmp0_37 ^ tmp0_1) & (tmp0_37 ^ tmp0_38))) >> 31) != 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609511u;
                // R0 holds the leader from GetLeader. R7 is loaded with the word at leader + 112
                // and is read again at the two FixedPointToInt loads below.
                Funcs.GetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609510)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R7 = LibRecomp.Loads.Word(ctx.R0 + 112u, 4220058504u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609517u;
                // The returned name pointer is copied into R5 so it is still available as the
                // string for the print at R2. GetStringLineWidth also receives it in R0 and
                // returns the width.
                Funcs.GetCurrentDungeonName(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609516)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                tmp0_40 = ctx.R0;
                tmp0_3 = 0u;
                tmp0_41 = tmp0_40 + tmp0_3;
                ctx.N = (int)tmp0_41 < 0;
                ctx.Z = tmp0_41 == 0;
                ctx.C = tmp0_41 < tmp0_40;
                ctx.V = ((((tmp0_40 ^ tmp0_41) & (tmp0_3 ^ tmp0_41))) >> 31) != 0;
                ctx.R5 = tmp0_41;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609523u;
                Funcs.GetStringLineWidth(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609522)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // Computes (136 − width) / 2, rounded toward zero. Adding the sign bit before the
                // arithmetic shift corrects negative odd values. Width 40 gives 96 and then 48.
                // Width 141 gives −5, then −4, then −2. Without the correction −5 >> 1 would give
                // −3. This is the offset that leaves equal space on both sides of a line of that
                // width within 136.
                ctx.R4 = 136u;
                ctx.R4 = ctx.R4 - ctx.R0;
                ctx.R0 = ctx.R4 >> 31;
                tmp0_42 = ctx.R4;
                tmp0_6 = ctx.R0;
                tmp0_43 = tmp0_42 + tmp0_6;
                ctx.V = ((((tmp0_42 ^ tmp0_43) & (tmp0_6 ^ tmp0_43))) >> 31) != 0;
                ctx.R4 = tmp0_43;
                halved = (uint)((int)ctx.R4 >> 1);
                ctx.C = (ctx.R4 & 1u) != 0;
                ctx.R4 = halved;
                tmp0_44 = 1u;
                ctx.N = (int)tmp0_44 < 0;
                ctx.Z = tmp0_44 == 0;
                ctx.R0 = tmp0_44;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609539u;
                // Opens the second pair with argument 1. The name print inside it passes 1 in R3.
                Funcs.sub_80073B8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609538)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                tmp0_45 = ctx.R5;
                val7_1 = 0u;
                tmp0_45 = tmp0_45 + val7_1;
                ctx.C = tmp0_45 < ctx.R5;
                ctx.V = ((((ctx.R5 ^ tmp0_45) & (val7_1 ^ tmp0_45))) >> 31) != 0;
                // The name print's arguments: R0 = the computed offset, R1 = 2, R2 = the name
                // saved in R5, R3 = 1, and the stack word = R6.
                ctx.R0 = ctx.R4;
                ctx.R1 = 2u;
                ctx.R2 = tmp0_45;
                tmp0_46 = 1u;
                ctx.N = (int)tmp0_46 < 0;
                ctx.Z = tmp0_46 == 0;
                ctx.R3 = tmp0_46;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609553u;
                Funcs.PrintStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609552)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.R0 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609559u;
                Funcs.sub_80073E0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609558)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.R0 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609565u;
                // Opens the third pair with argument 2. The four formatted prints and the entity
                // rows all pass 2 in R3, and the pair is closed after the loop.
                Funcs.sub_80073B8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609564)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // DeconstructPlayTime is called with the word loaded from 33797244 in R0 and three
                // output addresses in the local area: R13+4 in R1, R13+8 in R2 and R13+12 in R3.
                // Those three words are copied to the buffer before the fourth formatted print.
                ctx.R0 = 33797244u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2869144323u);
                ctx.R2 = ctx.R13 + 8u;
                ctx.R3 = ctx.R13 + 12u;
                ctx.R1 = ctx.R13 + 4u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609579u;
                Funcs.DeconstructPlayTime(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609578)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                // 158 << 1 = 316, so the word at R7 + 316 is converted by FixedPointToInt. The
                // result is stored as the first word of the buffer at 33742384, which R4 keeps
                // from here on.
                ctx.R1 = 158u;
                ctx.R1 = ctx.R1 << 1;
                tmp0_47 = ctx.R7;
                tmp0_8 = ctx.R1;
                tmp0_48 = tmp0_47 + tmp0_8;
                ctx.N = (int)tmp0_48 < 0;
                ctx.Z = tmp0_48 == 0;
                ctx.C = tmp0_48 < tmp0_47;
                ctx.V = ((((tmp0_47 ^ tmp0_48) & (tmp0_8 ^ tmp0_48))) >> 31) != 0;
                ctx.R0 = tmp0_48;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4241358029u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609591u;
                Funcs.FixedPointToInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609590)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 1, 2);
                ctx.R4 = 33742384u;
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                ctx.R2 = 160u;
                // 160 << 1 = 320. The word at R7 + 320 is converted the same way and stored at
                // buffer + 4.
                ctx.R2 = ctx.R2 << 1;
                tmp0_49 = ctx.R7;
                tmp0_9 = ctx.R2;
                tmp0_50 = tmp0_49 + tmp0_9;
                ctx.N = (int)tmp0_50 < 0;
                ctx.Z = tmp0_50 == 0;
                ctx.C = tmp0_50 < tmp0_49;
                ctx.V = ((((tmp0_49 ^ tmp0_50) & (tmp0_9 ^ tmp0_50))) >> 31) != 0;
                ctx.R0 = tmp0_50;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4240833733u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609607u;
                Funcs.FixedPointToInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609606)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 3, 0);
                tmp0_34 = ctx.R4;
                tmp0_51 = tmp0_34 + 4u;
                AGBModern.Memory.Write32(tmp0_51, ctx.R0);
                // The first formatted print: R0 = 115, R1 = 0, R2 = the format pointer read from
                // 135238004, R3 = 2. The buffer words filled just above are written before this
                // call.
                ctx.R0 = 135238004u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 544415859u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 115u;
                ctx.R1 = 0u;
                val0_2 = 2u;
                ctx.N = (int)val0_2 < 0;
                ctx.Z = val0_2 == 0;
                ctx.R3 = val0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609625u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609624)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 5, 2);
                // Reads the word at 33797216, adds 152 << 2 = 608 to it, and loads the word at
                // that address. The value overwrites buffer + 0 before the second formatted print,
                // which uses R1 = 12 and the format pointer from 135238032.
                ctx.R0 = 33797216u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 152u;
                ctx.R1 = ctx.R1 << 2;
                tmp0_52 = ctx.R0;
                tmp0_8 = ctx.R1;
                tmp0_53 = tmp0_52 + tmp0_8;
                ctx.C = tmp0_53 < tmp0_52;
                ctx.V = ((((tmp0_52 ^ tmp0_53) & (tmp0_8 ^ tmp0_53))) >> 31) != 0;
                ctx.R0 = tmp0_53;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1211713593u);
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135238032u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 544415859u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 115u;
                ctx.R1 = 12u;
                val0_2 = 2u;
                ctx.N = (int)val0_2 < 0;
                ctx.Z = val0_2 == 0;
                ctx.R3 = val0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609655u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609654)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // The address 33742744 is kept in R5 and becomes the first argument of
                // GetWeatherName. SubstitutePlaceholderStringTags in the loop below is given the
                // same address.
                ctx.R5 = 33742744u;
                val0_7 = 0u;
                ctx.N = (int)val0_7 < 0;
                ctx.Z = val0_7 == 0;
                ctx.R0 = val0_7;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609663u;
                Funcs.GetApparentWeather(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609662)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Only the low byte of GetApparentWeather's result goes to GetWeatherName as R1.
                // For example, 0x1203 becomes 0x03.
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                tmp0_54 = ctx.R5;
                tmp0_3 = 0u;
                tmp0_55 = tmp0_54 + tmp0_3;
                ctx.N = (int)tmp0_55 < 0;
                ctx.Z = tmp0_55 == 0;
                ctx.C = tmp0_55 < tmp0_54;
                ctx.V = ((((tmp0_54 ^ tmp0_55) & (tmp0_3 ^ tmp0_55))) >> 31) != 0;
                ctx.R0 = tmp0_55;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609675u;
                Funcs.GetWeatherName(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609674)) {
                    return;
                 }
                // The third formatted print uses R1 = 24 and the format pointer read from
                // 135238056.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                ctx.R0 = 135238056u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 544415859u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 115u;
                ctx.R1 = 24u;
                val0_2 = 2u;
                ctx.N = (int)val0_2 < 0;
                ctx.Z = val0_2 == 0;
                ctx.R3 = val0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609691u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609690)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 8, 1);
                // Copies the three play-time words from the stack locals to buffer + 0, + 4 and +
                // 8. The fourth formatted print, with R1 = 36 and the format pointer from
                // 135238088, follows.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 2550306818u);
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8u, 2550372355u);
                AGBModern.Memory.Write32(ctx.R4 + 4u, ctx.R0);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 12u, 1210861612u);
                AGBModern.Memory.Write32(ctx.R4 + 8u, ctx.R0);
                ctx.R0 = 135238088u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 544415859u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 115u;
                ctx.R1 = 36u;
                val0_2 = 2u;
                ctx.N = (int)val0_2 < 0;
                ctx.Z = val0_2 == 0;
                ctx.R3 = val0_2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609719u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609718)) {
                    return;
                 }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Loop state: R6 is the slot index, R7 is the value passed in R1 to each row
                // print, starting at 0. R8 gets a copy of the buffer address, because R4 is
                // overwritten with a per-entity pointer inside the loop.
                ctx.R7 = 0u;
                ctx.R8 = ctx.R4;
                while (true)
                {
                    // Events are checked at the top of every iteration, as at entry, so the count
                    // is compared with NextEvent on each pass.
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Slot address = (word at 33797144) + 79228 + R6 × 4. With R6 = 2, that is the
                    // base plus 79236. The word there is the entity pointer, kept in R5 and also
                    // passed to EntityIsValid in R0.
                    ctx.R0 = 33797144u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1244088871u);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 79228u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 4159043557u);
                    val0_33 = ctx.R5;
                    val2_0 = 0u;
                    tmp0_56 = val0_33 + val2_0;
                    ctx.N = (int)tmp0_56 < 0;
                    ctx.Z = tmp0_56 == 0;
                    ctx.C = tmp0_56 < val0_33;
                    ctx.V = ((((val0_33 ^ tmp0_56) & (val2_0 ^ tmp0_56))) >> 31) != 0;
                    ctx.R0 = tmp0_56;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134609743u;
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609742)) {
                        return;
                     }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    val0_36 = ctx.R0;
                    ctx.Z = val0_36 == 0;
                    // When the low byte of EntityIsValid's result is zero, the slot is skipped. R7
                    // does not advance, so the next valid entity is printed with the same R1
                    // value.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // R4 gets the word at entity + 112. Its signed halfwords at +14 and +16
                        // are read after the tag substitution.
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R5 + 112u, 472456233u);
                        ctx.R0 = 33742744u;
                        val0_21 = ctx.R5;
                        tmp0_1 = 0u;
                        tmp0_57 = val0_21 + tmp0_1;
                        ctx.C = tmp0_57 < val0_21;
                        ctx.V = ((((val0_21 ^ tmp0_57) & (tmp0_1 ^ tmp0_57))) >> 31) != 0;
                        ctx.R1 = tmp0_57;
                        tmp0_58 = 0u;
                        ctx.N = (int)tmp0_58 < 0;
                        ctx.Z = tmp0_58 == 0;
                        ctx.R2 = tmp0_58;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134609761u;
                        // Called with R0 = 33742744, R1 = the entity and R2 = 0.
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609760)) {
                            return;
                         }
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 3, 4, 3, 2);
                        ctx.R1 = 14u;
                        // Sign-extended loads: a halfword of 0xFFFF becomes −1 and is stored as
                        // the word 0xFFFFFFFF. The two values go to buffer + 0 and + 4 through R8.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 1611685904u);
                        ctx.R2 = ctx.R8;
                        AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                        ctx.R1 = 16u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 1209878557u);
                        AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R0);
                        ctx.R0 = 135238112u;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 2415955968u);
                        ctx.R0 = 0u;
                        // For the row print the stack word is written from R0, which is 0. Then R0
                        // = 4, R1 = R7, R2 = the format pointer read from 135238112, and R3 = 2.
                        AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 4u;
                        val0_36 = ctx.R7;
                        tmp0_59 = 0u;
                        tmp0_60 = val0_36 + tmp0_59;
                        ctx.C = tmp0_60 < val0_36;
                        ctx.V = ((((val0_36 ^ tmp0_60) & (tmp0_59 ^ tmp0_60))) >> 31) != 0;
                        ctx.R1 = tmp0_60;
                        val0_17 = 2u;
                        ctx.N = (int)val0_17 < 0;
                        ctx.Z = val0_17 == 0;
                        ctx.R3 = val0_17;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134609793u;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609792)) {
                            return;
                         }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R7 advances by 12 after each printed row. The check "not zero and N
                        // equals V" is a signed greater-than test against 47. After the rows at 0,
                        // 12, 24 and 36, R7 = 48 is greater than 47 and the loop ends. At most
                        // four rows are printed.
                        ctx.R7 = ctx.R7 + 12u;
                        val0_30 = ctx.R7;
                        val0_24 = 47u;
                        tmp0_61 = val0_30 - val0_24;
                        ctx.N = (int)tmp0_61 < 0;
                        ctx.Z = tmp0_61 == 0;
                        ctx.C = val0_30 >= val0_24;
                        ctx.V = ((((val0_30 ^ val0_24) & (val0_30 ^ tmp0_61))) >> 31) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R6 advances after every slot, printed or skipped, and the loop ends once R6
                    // is greater than 3. Slots 0 to 3 are therefore visited at most, even if fewer
                    // than four rows are printed.
                    ctx.R6 = ctx.R6 + 1u;
                    val0_28 = ctx.R6;
                    val0_36 = 3u;
                    tmp0_62 = val0_28 - val0_36;
                    ctx.N = (int)tmp0_62 < 0;
                    ctx.Z = tmp0_62 == 0;
                    ctx.C = val0_28 >= val0_36;
                    ctx.V = ((((val0_28 ^ val0_36) & (val0_28 ^ tmp0_62))) >> 31) != 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.R0 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134609811u;
                // Closes the pair opened with sub_80073B8(2), after the last entity row.
                Funcs.sub_80073E0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134609810)) {
                    return;
                 }
            }
            else
            {
                // Zero-argument path: only the branch cost is charged before the epilogue.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 16 local bytes. The next pop gives R8 the value saved at entry, through
            // R3.
            ctx.R13 = ctx.R13 + 16u;
            tmp0_63 = ctx.R13;
            tmp0_64 = tmp0_63;
            ctx.R3 = AGBModern.Memory.Read32(tmp0_64, 3169893616u);
            ctx.R13 = tmp0_63 + 4u;
            ctx.R8 = ctx.R3;
            tmp0_65 = ctx.R13;
            tmp0_66 = tmp0_65;
            // Pops R4 to R7 in the order they were pushed. The four sequential reads get a cycle
            // amount taken back, as in the prologue.
            ctx.R4 = AGBModern.Memory.Read32(tmp0_66, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(tmp0_66 + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(tmp0_66 + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(tmp0_66 + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp0_66, 4);
            ctx.R13 = tmp0_65 + 16u;
            tmp0_67 = ctx.R13;
            tmp0_68 = tmp0_67;
            // Pops the saved R14 as the return address. JumpCycles is charged with bit 0 of that
            // address as its flag.
            ctx.R0 = AGBModern.Memory.Read32(tmp0_68, 0u);
            ctx.R13 = tmp0_67 + 4u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // A popped address equal to the entry link value, with bit 0 cleared, means a plain
            // return to the caller. Any other address that falls within 666 bytes from 134609230
            // raises JumpError. Any other address outside that range is handed to IndirectJump.
            if ((ctx.R0 & 0xfffffffeu) != ctr1)
            {
                if ((ctx.R0 & 0xfffffffeu) - 134609230u < 666)
                    throw LibRecomp.Recomp.JumpError("PrintOnMainMenu", 134609820, ctx.R0);
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
