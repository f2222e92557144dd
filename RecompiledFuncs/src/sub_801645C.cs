/*
 * Runs one Thumb routine against the emulated registers in ctx and the shared memory and
 * scheduler. It saves R4–R7 and LR on the emulated stack, reads a block pointer stored at
 * 0x203B204, and passes the area 0xA8 bytes into that block to RestoreSavedWindows. The word at
 * block offset 4 then picks a path: 2 and 8 or 11 mark some 24-byte slots with 0x80 and copy ROM
 * table entries into others, while any other value copies a table entry into all four slots. Each
 * path ends by calling ResetUnusedInputStruct and then ShowWindows on the slot area before a
 * shared epilogue. Cycle costs are added to Scheduler.Cycles block by block, and after every call
 * the routine returns early if the runtime is unwinding and cannot resume there.
 */
using System.Runtime;
using AGBModern;
using LibRecomp;
using System;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R4–R7 and R13 come back to their entry values through the stack frame; R0–R3, R12 and
        /// the flags are left changed, and R0 ends holding the popped return address.
        /// </summary>
        public static void sub_801645C(LibRecomp.RecompContext ctx) {
            // Bit 0 of LR marks Thumb state, so it is cleared; the epilogue compares the popped
            // address with this value to tell a plain return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            // When the running cycle total reaches the next scheduled event, HandleEvents services
            // it before the routine goes on.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Builds a 20-byte frame as a Thumb PUSH {r4-r7, lr} does, lowest register at the
            // lowest address; the epilogue at L4 reads it back in the same order.
            uint frame = ctx.R13 - 20;
            AGBModern.Memory.Write32(frame, ctx.R4);
            AGBModern.Memory.Write32(frame + 4, ctx.R5);
            AGBModern.Memory.Write32(frame + 8, ctx.R6);
            AGBModern.Memory.Write32(frame + 12, ctx.R7);
            AGBModern.Memory.Write32(frame + 16, ctx.R14);
            // Subtracts the saving SequentialSaving computes for five consecutive word stores
            // starting at frame.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R4 holds the address of the block pointer on the 2, 8 and 11 paths; the pointer
            // itself is reloaded from memory before each use, so changes made by the called
            // routines are seen.
            ctx.R4 = 0x203B204;
            ctx.R0 = Loads.Word(ctx.R4, 4159764464u);
            {
                // R0 becomes pointer + 0xA8, the start of four 24-byte slots used by every path;
                // flags follow Thumb ADDS: C on unsigned carry, V when both operands share a sign
                // the result lacks.
                uint lhs = ctx.R0;
                uint rhs = 0xA8;
                uint result = lhs + rhs;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR gets the return point with bit 0 set for Thumb; TryResumeAt below is given the
            // same address without that bit.
            ctx.R14 = 0x8016469;
            Funcs.RestoreSavedWindows(ctx);
            // If the callee is unwinding the emulated stack and this return point is not the one
            // being resumed, the routine returns at once and skips its epilogue.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8016468)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Reloads the block pointer, since the call may have changed R0, then reads the
            // selector word at offset 4.
            ctx.R0 = Loads.Word(ctx.R4, 688400648u);
            ctx.R1 = Loads.Word(ctx.R0 + 0x4, 3491614749u);
            {
                // Only Z feeds the equality test, so only Z is computed; a selector of 8 goes
                // straight to L1.
                uint result = ctx.R1 - 0x8;
                ctx.Z = (uint)(result) == 0;
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Signed compare with 8: Z set or N != V means R1 <= 8. For R1 = 2 the result is
                // -6, N=1, V=0, so the inner test runs; for R1 = 11 the result is 3, N=0, V=0, and
                // control moves on to the test for 11.
                uint lhs = ctx.R1;
                uint rhs = 0x8;
                uint result = lhs - rhs;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Within the <= 8 range only 2 goes to L0; every other value, negatives
                    // included, goes to L3.
                    uint result = ctx.R1 - 0x2;
                    ctx.Z = (uint)(result) == 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Above 8 only 11 joins 8 at L1; every other value goes to L3.
                uint result = ctx.R1 - 11;
                ctx.Z = (uint)(result) == 0;
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L0:
            AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(3, 4, 4, 7, 1);
            ctx.R0 = ctx.R0 + 0xA8;
            ctx.R1 = 0x80;
            AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1879142401u);
            ctx.R0 = ctx.R0 + 0xC0;
            AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1879142401u);
            ctx.R0 = ctx.R0 + 0xD8;
            AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
            // R1 becomes pointer + 0xF0, slot 3 (0xA8 + 3 × 24); 0x80DB6F4 is the table base
            // 0x80DB6DC plus 24, that is entry 1.
            ctx.R1 = Loads.Word(ctx.R4, 1208109058u);
            {
                uint lhs = ctx.R1;
                uint rhs = 0xF0;
                uint result = lhs + rhs;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = 0x80DB6F4;
            {
                // Moves 24 bytes as two three-word load/store pairs with writeback: R0 and R1 each
                // advance 12 after every transfer, and R5–R7 are overwritten, which the entry push
                // allows.
                uint src = ctx.R0;
                ctx.R2 = AGBModern.Memory.Read32(src, 3368339652u);
                ctx.R3 = AGBModern.Memory.Read32(src + 0x4, 3368339652u);
                ctx.R5 = AGBModern.Memory.Read32(src + 0x8, 3368339652u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(src, 3);
                ctx.R0 = src + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R3);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R5);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0 + 0x0, 3759661079u);
                ctx.R6 = AGBModern.Memory.Read32(ctx.R0 + 0x4, 3759661079u);
                ctx.R7 = AGBModern.Memory.Read32(ctx.R0 + 0x8, 3759661079u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R6);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        L1:
            AGBModern.Scheduler.Cycles += 11 + LibRecomp.CPUTiming.ROMFetch(4, 5, 4, 12, 3);
            ctx.R4 = 0x203B204;
            ctx.R0 = Loads.Word(ctx.R4, 562045312u);
            ctx.R0 = ctx.R0 + 0xA8;
            ctx.R1 = 0x80;
            AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1879142401u);
            ctx.R0 = ctx.R0 + 0xC0;
            AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R1 = Loads.Word(ctx.R4, 1208698891u);
            ctx.R1 = ctx.R1 + 0xF0;
            ctx.R0 = 0x80DB6F4;
            {
                uint src = ctx.R0;
                ctx.R3 = AGBModern.Memory.Read32(src, 3364669580u);
                ctx.R5 = AGBModern.Memory.Read32(src + 0x4, 3364669580u);
                ctx.R6 = AGBModern.Memory.Read32(src + 0x8, 3364669580u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(src, 3);
                ctx.R0 = src + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R3);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R5);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R6);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0 + 0x0, 1747019809u);
                ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 0x4, 1747019809u);
                ctx.R7 = AGBModern.Memory.Read32(ctx.R0 + 0x8, 1747019809u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R3);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
            }
            // R1 becomes pointer + 0xD8, slot 2; 0x80DB70C is the table base plus 48, entry 2.
            ctx.R1 = Loads.Word(ctx.R4, 1208567817u);
            {
                uint lhs = ctx.R1;
                uint rhs = 0xD8;
                uint result = lhs + rhs;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
            }
            ctx.R0 = 0x80DB70C;
            {
                uint src = ctx.R0;
                ctx.R5 = AGBModern.Memory.Read32(src, 3358378028u);
                ctx.R6 = AGBModern.Memory.Read32(src + 0x4, 3358378028u);
                ctx.R7 = AGBModern.Memory.Read32(src + 0x8, 3358378028u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(src, 3);
                ctx.R0 = src + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R5);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R6);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
                ctx.R2 = AGBModern.Memory.Read32(ctx.R0 + 0x0, 4159633390u);
                ctx.R3 = AGBModern.Memory.Read32(ctx.R0 + 0x4, 4159633390u);
                ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 0x8, 4159633390u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 12;
                AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R2);
                AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R3);
                AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R5);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 12;
            }
        // L2 joins L0 and L1: ResetUnusedInputStruct runs, then ShowWindows gets R0 = pointer +
        // 0xA8, R1 = 1 and R2 = 0.
        L2:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80164DD;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80164DC)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // The pointer is read again because the call may have changed R0 or the stored
            // pointer.
            ctx.R0 = Loads.Word(ctx.R4, 553722113u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0xA8;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 1;
            {
                // R2 = 0 with N and Z set as Thumb MOVS #0 sets them.
                uint result = 0;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.R2 = result;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80164E9;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80164E8)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips L3 and goes to the shared epilogue.
            goto L4;
        L3:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 2);
            ctx.R6 = 0x203B204;
            ctx.R12 = ctx.R6;
            ctx.R4 = 0x80DB6DC;
            ctx.R3 = 0;
            ctx.R2 = 3;
            while (true) {
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                // The check repeats on every pass, so pending events are serviced between slots.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R7 = ctx.R12;
                // R1 = pointer + R3 + 0xA8, the slot being filled this pass.
                ctx.R1 = Loads.Word(ctx.R7, 833106344u);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + 0xA8;
                // R0 restarts at 0x80DB6DC each pass because R4 is never advanced, so all four
                // slots receive the same 24-byte entry.
                ctx.R0 = ctx.R4;
                {
                    uint src = ctx.R0;
                    ctx.R5 = AGBModern.Memory.Read32(src, 3370174688u);
                    ctx.R6 = AGBModern.Memory.Read32(src + 0x4, 3370174688u);
                    ctx.R7 = AGBModern.Memory.Read32(src + 0x8, 3370174688u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(src, 3);
                    ctx.R0 = src + 12;
                    AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R5);
                    AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R6);
                    AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 = ctx.R1 + 12;
                    ctx.R5 = AGBModern.Memory.Read32(ctx.R0 + 0x0, 857223960u);
                    ctx.R6 = AGBModern.Memory.Read32(ctx.R0 + 0x4, 857223960u);
                    ctx.R7 = AGBModern.Memory.Read32(ctx.R0 + 0x8, 857223960u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R0, 3);
                    ctx.R0 = ctx.R0 + 12;
                    AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R5);
                    AGBModern.Memory.Write32(ctx.R1 + 0x4, ctx.R6);
                    AGBModern.Memory.Write32(ctx.R1 + 0x8, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 = ctx.R1 + 12;
                }
                // R2 counts down from 3 and the loop leaves only when it turns negative: the body
                // runs four times with R3 = 0, 24, 48, 72, filling offsets 0xA8 through 0x107.
                ctx.R3 = ctx.R3 + 24;
                ctx.R2 = ctx.R2 - 1;
                {
                    uint lhs = ctx.R2;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = (uint)(result) == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // N != V after comparing with 0 is a signed less-than, true first when R2 reaches
                // -1.
                if (ctx.N != ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8016521;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8016520)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 no longer holds 0x203B204 on this path, so the address is loaded directly.
            ctx.R0 = 0x203B204;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0xA8;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 1;
            {
                // Unlike L2, this path passes R2 = 1 to ShowWindows.
                uint result = 1;
                ctx.N = (int)(result) < 0;
                ctx.Z = (uint)(result) == 0;
                ctx.R2 = result;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801652F;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x801652E)) {
                return;
            }
        L4:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2986652164u);
            ctx.R13 += 4;
            uint dst = ctx.R0;
            // JumpCycles charges the return branch, with bit 0 telling whether the target is Thumb
            // code.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(dst, (dst & 1) != 0);
            // A target equal to the entry LR is a plain return and needs nothing more.
            if ((dst & ~1U) != returnAddress) {
                // The subtraction is unsigned, so targets below 0x801645E wrap to large values;
                // only 0x801645E to 0x801653B, inside this routine, raise JumpError, and any other
                // target goes to IndirectJump.
                if (((dst & ~1U) - 0x801645E) < 0xDE) {
                    throw LibRecomp.Recomp.JumpError("sub_801645C", 0x8016532, dst);
                }
                LibRecomp.Recomp.IndirectJump(ctx, dst);
            }
        }
    }
}
