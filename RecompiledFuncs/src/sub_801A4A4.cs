/*
 * Builds a list on a window by modelling an ARM Thumb routine over a shared register context,
 * emulated memory and a cycle scheduler. It saves R4–R9 and the return address on the emulated
 * stack and reserves 180 bytes of locals. It then reads a structure through the pointer stored at
 * 0x203B21C and passes the word at offset 52 to two setup calls and a header print. A loop fetches
 * each entry with GetKecleonWareItem, builds local data, calls GetActualBuyPrice and prints the
 * entry one of two ways, depending on a comparison against a value loaded through 0x203B460. Every
 * call is followed by an unwinding check, and the epilogue restores registers and dispatches on
 * the popped return address.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
// Silence Warnings
#pragma warning disable CS0162 // Unreachable Code
#pragma warning disable CS0164 // Unreferenced label
#pragma warning disable CS8600 // Converting null literal or possible null value to non-nullable type
#pragma warning disable CS8602 // Dereference of a possibly null reference

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Arguments are set up in ctx registers the way Thumb code passes them: R0–R3 hold the
            /// first four, and PrintStringOnWindow also gets a fifth value written to the word at
            /// the current R13.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveOptimization)]
            public static void sub_801A4A4(RecompContext ctx)
            {
                // Bit 0 (the Thumb state bit) is cleared so the popped return address can be
                // compared with this value at the end whatever that bit holds.
                uint _savedLR = ctx.R14 & 0xFFFFFFFE;
                // Cycle costs are added before the work they stand for; once the running count
                // reaches NextEvent, pending events are handled before the prologue runs.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 4, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint _sp = ctx.R13;
                // Five words (R4–R7, R14) go into the 20 bytes below the stack pointer, lowest
                // register at the lowest address, as a PUSH {R4-R7, LR} would; R13 is lowered only
                // after all writes.
                uint _pushAddr = _sp - 20;
                AGBModern.Memory.Write32(_pushAddr, ctx.R4);
                AGBModern.Memory.Write32(_pushAddr + 4, ctx.R5);
                AGBModern.Memory.Write32(_pushAddr + 8, ctx.R6);
                AGBModern.Memory.Write32(_pushAddr + 12, ctx.R7);
                AGBModern.Memory.Write32(_pushAddr + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushAddr, 5);
                ctx.R13 -= 20;
                // R8 and R9 can't be pushed directly in Thumb, so they are copied into the already
                // saved R6 and R7 and pushed as a second 8-byte block; the epilogue pops them
                // through R3 and R4 in the same order.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint _sp2 = ctx.R13;
                uint _pushAddr2 = _sp2 - 8;
                AGBModern.Memory.Write32(_pushAddr2, ctx.R6);
                AGBModern.Memory.Write32(_pushAddr2 + 4, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushAddr2, 2);
                ctx.R13 -= 8;
                // Reserves 180 bytes of locals, so the frame is 20+8+180 = 208 bytes below the
                // entry stack pointer. Offsets used from the new R13: [0] holds the fifth print
                // argument, +4 and +96 are buffers, +84 holds data written byte by byte, and +176
                // holds one packed word.
                ctx.R13 -= 180;
                // R4 keeps 0x203B21C across the next two calls and is reused after them, so the
                // code relies on callees leaving R4 unchanged.
                ctx.R4 = 0x203B21C;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7EEF7EE);
                ctx.R0 = Loads.Word(ctx.R0 + 52, 0xFBCEFBCE);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A4B9; 
                // The word at offset 52 is the only argument here and again for sub_80073B8; it is
                // reloaded before the second call because R0 is not kept across calls.
                CallPrepareTextbox_8008C54(ctx);
                // If an unwind is in progress and execution can't resume at the address after this
                // call, the method returns at once without restoring the stack or registers; the
                // same check follows every call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A4B8)) { return; }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0xF7ECF7EC);
                ctx.R0 = Loads.Word(ctx.R0 + 52, 0xFF7CFF7C);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A4C1; 
                sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A4C0)) { return; }
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 5, 1, 3);
                ctx.R1 = Loads.Word(ctx.R4, 0x5E885E88);
                ctx.R2 = 30;
                // Header print arguments: R0 is the signed halfword at offset 30 times 8 plus 10,
                // so a value of 4 gives 42. R2 points at 0x80DB92C, R3 is the word at offset 52,
                // and R1 and the stack argument are 0.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x300A300A);
                ctx.R0 = ctx.R0 << 3;
                uint _original_R0 = ctx.R0;
                uint _original_R2 = 10;
                ctx.R0 += _original_R2;
                ctx.C = ctx.R0 < _original_R0; ctx.V = (int)((_original_R0 ^ ctx.R0) & (_original_R2 ^ ctx.R0)) < 0; // Set flags after calculation
                ctx.R2 = 0x80DB92C;
                ctx.R3 = Loads.Word(ctx.R1 + 52, 0x91009100);
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; // Update negative and zero flags after assignment
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A4D7; 
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A4D6)) { return; }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R6 = 0;
                ctx.R0 = Loads.Word(ctx.R4, 0x5E405E40);
                ctx.R1 = 26;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDA6ADA6A);
                { uint _op1 = ctx.R6; uint _res = _op1 - ctx.R0; ctx.Z = _res == 0; ctx.N = (int)_res < 0; ctx.C = _op1 >= ctx.R0; ctx.V = (int)((_op1 ^ ctx.R0) & (_op1 ^ _res)) < 0; }
                // The loop runs only while R6, starting at 0, is below the signed halfword at
                // offset 26. N equal to V after the subtraction means R6 >= count, so a count of 0
                // or less skips the list. With a count of 5, 0-5 sets N=1 and V=0, so the loop is
                // entered.
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Loop registers: R7 keeps the structure address, R4 now points at the packed
                    // word at sp+176, R5 at the data at sp+84 and R8 at the buffer at sp+96. R9
                    // takes R6's current value, 0, and that value is written as a byte and as the
                    // print stack argument on every pass.
                    ctx.R7 = ctx.R4;
                    ctx.R4 = ctx.R13 + 176;
                    ctx.R9 = ctx.R6;
                    ctx.R5 = ctx.R13 + 84;
                    ctx.R2 = ctx.R13 + 96;
                    ctx.R8 = ctx.R2;
                while (true) {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // The entry index is the halfword at 30 times the halfword at 28, plus R6, cut
                    // to its low 8 bits by the shift pair. For example 2*10+3 = 23 stays 23, while
                    // 261 becomes 5.
                    ctx.R0 = Loads.Word(ctx.R7, 0x5E815E81);
                    ctx.R2 = 30;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x5E805E80);
                    ctx.R2 = 28;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x19801980);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R0 * ctx.R1;
                    uint _op1_R0 = ctx.R0;
                    uint _op2_R0 = ctx.R6;
                    uint _sum_R0 = _op1_R0 + _op2_R0;
                    ctx.V = (int)((_op1_R0 ^ _sum_R0) & (_op2_R0 ^ _sum_R0)) < 0;
                    ctx.R0 = _sum_R0;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // Update negative and zero flags after shift and mask
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A505; 
                    GetKecleonWareItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A504)) { return; }
                    AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 8, 9, 3, 4);
                    // GetKecleonWareItem's result in R0 supplies two bytes. Byte 0 goes to bits
                    // 16–23 and byte 1 to bits 8–15 of the word at sp+176, the low byte is forced
                    // to 3, and bits 24–31 keep their old value. Bytes 0x12 and 0x34 over
                    // 0xAB000000 give 0xAB123403.
                    ctx.R2 = AGBModern.Memory.Read8(ctx.R0, 0x4B1B4B1B);
                    ctx.R2 = ctx.R2 << 16;
                    ctx.R3 = 0xFF00FFFF;
                    ctx.R1 = Loads.Word(ctx.R4, 0x43114311);
                    ctx.R1 = ctx.R1 & ctx.R3;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    AGBModern.Memory.Write32(ctx.R4, ctx.R1);
                    ctx.R2 = AGBModern.Memory.Read8(ctx.R0 + 1, 0x48194819);
                    ctx.R2 = ctx.R2 << 8;
                    ctx.R0 = 0xFFFF00FF;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    ctx.R0 = 0xFFFFFF00;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = 3;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    AGBModern.Memory.Write32(ctx.R4, ctx.R1);
                    // Data at sp+84: word 1 at +0, R9's byte at +4, halfword 88 at +6 and byte 1
                    // at +8. Its address goes to sub_8090E14 in R2, the packed word's address in
                    // R1 and sp+4 in R0.
                    ctx.R1 = 1;
                    AGBModern.Memory.Write32(ctx.R13 + 84, ctx.R1);
                    ctx.R0 = ctx.R9;
                    AGBModern.Memory.Write8(ctx.R5 + 4, (byte)ctx.R0);
                    ctx.R0 = 88;
                    AGBModern.Memory.Write16(ctx.R5 + 6, (ushort)ctx.R0);
                    AGBModern.Memory.Write8(ctx.R5 + 8, (byte)ctx.R1);
                    ctx.R0 = ctx.R13 + 4;
                    ctx.R1 = ctx.R4;
                    ctx.R2 = ctx.R5 + 0;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; ctx.C = false; ctx.V = false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A53F; 
                    sub_8090E14(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A53E)) { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4 + 0;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A545; 
                    // GetActualBuyPrice takes the packed word's address. Its R0 result is
                    // compared, signed, with the word at offset 608 (152 shifted left by 2) of the
                    // structure whose pointer is stored at 0x203B460.
                    GetActualBuyPrice(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A544)) { return; }
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    ctx.R1 = 0x203B460;
                    ctx.R1 = Loads.Word(ctx.R1, 0x920092);
                    ctx.R2 = 152;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 += ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R1, 0xDC19DC19);
                    { uint _op1 = ctx.R0; uint _res = _op1 - ctx.R1; ctx.Z = _res == 0; ctx.N = (int)_res < 0; ctx.C = _op1 >= ctx.R1; ctx.V = (int)((_op1 ^ ctx.R1) & (_op1 ^ _res)) < 0; }
                    // This branch is taken when the result is less than or equal to that word (Z
                    // set, or N differing from V) and prints the sp+4 buffer directly. Otherwise
                    // sprintfStatic is first called with sp+96, 0x80DB934 and sp+4, and sp+96 is
                    // printed instead.
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R7, 0xF7F9F7F9);
                        ctx.R1 = ctx.R6 + 0;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801A55D; 
                        // GetMenuEntryYCoord gets the word at [R7] and the row index R6. Its
                        // result moves to R1, and R0 is set to 8 before the print.
                        GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A55C)) { return; }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                        ctx.R1 = ctx.R0 + 0; ctx.C = false; ctx.V = false;
                        ctx.R0 = Loads.Word(ctx.R7, 0x46484648);
                        ctx.R3 = Loads.Word(ctx.R0 + 52, 0x90009000);
                        ctx.R0 = ctx.R9;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 8;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R2 = ctx.R13 + 4;
                        ctx.R14 = 0x801A5CF; 
                        PrintStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5CE)) { return; }
                        // Charges the cost of leaving this branch to rejoin the loop tail.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                    // Charges the taken branch into this path before its work begins.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = 0x80DB934;
                    ctx.R2 = ctx.R13 + 4;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A5F3; 
                    sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5F2)) { return; }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R7, 0xF7F9F7F9);
                    ctx.R1 = ctx.R6 + 0;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A5FB; 
                    GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5FA)) { return; }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                    ctx.R1 = ctx.R0 + 0; ctx.C = false; ctx.V = false;
                    ctx.R0 = Loads.Word(ctx.R7, 0x464A464A);
                    ctx.R3 = Loads.Word(ctx.R0 + 52, 0x92009200);
                    ctx.R2 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = 8;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                    ctx.R2 = ctx.R8;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The resume address here differs from the other print call, so an unwind
                    // through this call lands at 0x801A5AC.
                    ctx.R14 = 0x801A5AD; 
                    PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5AC)) { return; }
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // The count at offset 26 is reread on every pass rather than kept in a
                    // register.
                    ctx.R6 += 1;
                    ctx.R0 = Loads.Word(ctx.R7, 0x5E405E40);
                    ctx.R1 = 26;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDB9ADB9A);
                    { uint _op1 = ctx.R6; uint _res = _op1 - ctx.R0; ctx.Z = _res == 0; ctx.N = (int)_res < 0; ctx.C = _op1 >= ctx.R0; ctx.V = (int)((_op1 ^ ctx.R0) & (_op1 ^ _res)) < 0; }
                    // The same signed test as on entry: the loop ends once R6 >= count.
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    // Charges the backward branch to the loop head.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // The structure address is rebuilt because R4 may have been repointed into the
                // stack frame by the loop; the word at offset 52 is then passed to sub_80073E0.
                ctx.R0 = 0x203B21C;
                ctx.R0 = Loads.Word(ctx.R0, 0xF7ECF7EC);
                ctx.R0 = Loads.Word(ctx.R0 + 52, 0xFF0FFF0F);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A5C3; 
                sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5C2)) { return; }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // The epilogue undoes the prologue in reverse. It releases the 180 bytes, pops the
                // two saved high registers through R3 and R4 into R8 and R9, then R4–R7, then the
                // return address into R0. Each pop subtracts a sequential-access saving from the
                // cycle count.
                ctx.R13 += 180;
                uint _popAddr = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(_popAddr, 0x46A146A1);
                ctx.R4 = AGBModern.Memory.Read32(_popAddr + 4, 0x46A146A1);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_popAddr, 2);
                ctx.R13 += 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint _popAddr2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(_popAddr2, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(_popAddr2 + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(_popAddr2 + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(_popAddr2 + 12, 0x47004700);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_popAddr2, 4);
                ctx.R13 += 16;
                uint _popAddr3 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(_popAddr3, 0xB934B934);
                ctx.R13 += 4;
                { uint tmp = ctx.R0;  AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(tmp, (tmp & 1) != 0);  if ((tmp & 0xFFFFFFFE) != _savedLR) { if ((tmp & 0xFFFFFFFE) >= 0x801A4A6 && (tmp & 0xFFFFFFFE) <= 0x801A5D7) { throw Recomp.JumpError("sub_801A4A4", 0x801A5CE, tmp); } else { Recomp.IndirectJump(ctx, tmp); } } }
            }
        }
    }
}
