/*
 * Draws a window and three strings through a series of guest calls, working on a register context
 * (RecompContext) and emulated memory. It reserves a 200-byte stack frame and zero-fills a 96-byte
 * descriptor in it. It fills chosen fields of that descriptor, copies it, and adjusts the copy,
 * then resets a block at a fixed address. It then calls routines to size and show the window and
 * prints three strings, the last two at Y positions returned by GetMenuEntryYCoord. Each call
 * loads arguments into R0–R3 (plus one stack word for printing) and sets R14 first. After each
 * call an unwind check can end the routine early. Cycle costs build up in Scheduler.Cycles, and
 * the exit restores the saved registers and jumps to the popped return address.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /* 806544E - PrintQuickSaveMenuOptions */
        public static void PrintQuickSaveMenuOptions(RecompContext ctx)
        {
            // The exit path compares the popped target against this value, the caller's R14 with
            // its low bit cleared, to tell a plain return from any other jump.
            uint _entry = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            // Events are serviced here once the charged cycles reach the scheduler's next event,
            // before any memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint _sp = ctx.R13;
            // Pushes R4–R7 and R14 as five words below SP, a drop of 20 bytes. SequentialSaving
            // then refunds part of the cycle cost for the consecutive stores.
            uint _sp_a1 = _sp -  20U;
            AGBModern.Memory.Write32(_sp_a1, ctx.R4);
            AGBModern.Memory.Write32(_sp_a1 + 0x4U, ctx.R5);
            AGBModern.Memory.Write32(_sp_a1 + 0x8U, ctx.R6);
            AGBModern.Memory.Write32(_sp_a1 + 0xCU, ctx.R7);
            AGBModern.Memory.Write32(_sp_a1 + 0x10U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_a1, 5);
            ctx.R13 = _sp -  20U;
            // R8–R10 are moved into R5–R7 so they can be pushed with the same low-register store;
            // the exit restores them in reverse through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp_a2 = ctx.R13;
            uint _sp_a3 = _sp_a2 -  12U;
            AGBModern.Memory.Write32(_sp_a3, ctx.R5);
            AGBModern.Memory.Write32(_sp_a3 + 0x4U, ctx.R6);
            AGBModern.Memory.Write32(_sp_a3 + 0x8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_a3, 3);
            ctx.R13 = _sp_a2 -  12U;
            // Frame layout: SP+0 is the stack argument slot for PrintFormattedStringOnWindow,
            // SP+4..SP+99 the working copy, SP+100..SP+195 the template, and SP+196..SP+199 a
            // 4-byte record reached through R8.
            ctx.R13 = ctx.R13 - 200U;
            // memset takes dest R0 = SP+100 (also kept in R10 as the memcpy source), value R1 = 0
            // and length R2 = 96, covering exactly SP+100..SP+195.
            ctx.R0 = ctx.R13 + 100U;
            ctx.R10 = ctx.R0;
            ctx.R1 = 0;
            uint _tmp = 96U;
            ctx.N = (int)_tmp < 0;
            ctx.Z = _tmp == 0u;
            ctx.R2 = _tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with its low bit set; TryResumeAt below is given the same
            // address minus one.
            ctx.R14 = 134632549U;
            memset(ctx);
            // If an unwind is in progress and it cannot resume at this call's return point, the
            // routine returns immediately and skips all later steps, including the register
            // restore.
            if (IsUnwinding && !TryResumeAt(134632548U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(13, 9, 9, 1, 0);
            // Template fields by offset from SP+100: 4 = 6, 8 and 10 = 2, 12 = 18, 14 and 16 = 16,
            // 20 = pointer to SP+196, 28, 52 and 76 = 3. R4 and R5 hold zero, R9 holds 2, R7 holds
            // 18 and R6 holds 16; these are reused below.
            ctx.R0 = 6U;
            AGBModern.Memory.Write32(ctx.R13 + 104U, ctx.R0);
            ctx.R0 = ctx.R13 + 108U;
            ctx.R4 = 0;
            ctx.R5 = 0;
            ctx.R1 = 2U;
            ctx.R9 = ctx.R1;
            ctx.R2 = ctx.R9;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R2);
            AGBModern.Memory.Write16(ctx.R0 + 0x2U, (ushort)ctx.R2);
            ctx.R0 = ctx.R13 + 112U;
            ctx.R7 = 18U;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R7);
            // Carry and overflow are set as the guest add would leave them. No test in this
            // routine reads them.
            uint _add_lhs = ctx.R0;
            uint _add_rhs = 2U;
            uint _add_res = _add_lhs + _add_rhs;
            ctx.C = _add_res < _add_lhs;
            ctx.V = (int)((_add_lhs ^ _add_res) & (_add_rhs ^ _add_res)) < 0;
            ctx.R0 = _add_res;
            ctx.R6 = 16U;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R0 = ctx.R13 + 116U;
            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R0 = ctx.R13 + 196U;
            ctx.R8 = ctx.R0;
            AGBModern.Memory.Write32(ctx.R13 + 120U, ctx.R0);
            ctx.R1 = 3U;
            AGBModern.Memory.Write32(ctx.R13 + 128U, ctx.R1);
            ctx.R0 = ctx.R13 + 148U;
            AGBModern.Memory.Write32(ctx.R0 + 0x4U, ctx.R1);
            ctx.R0 = ctx.R13 + 172U;
            AGBModern.Memory.Write32(ctx.R0 + 0x4U, ctx.R1);
            // memcpy(dest SP+4, src SP+100, 96) duplicates the template. Later edits touch only
            // the copy at SP+4, and the copy's offset 20 still points at SP+196.
            ctx.R0 = ctx.R13 +  4U;
            ctx.R1 = ctx.R10;
            uint _tmp2 = 96U;
            ctx.N = (int)_tmp2 < 0;
            ctx.Z = _tmp2 == 0u;
            ctx.R2 = _tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632613U;
            memcpy(ctx);
            if (IsUnwinding && !TryResumeAt(134632612U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 2, 13, 0);
            // Bytes of the record at SP+196: [0] = 1, [1] = 0, [3] = 0. Byte [2] is set to 10 only
            // after the height is known.
            ctx.R0 = 1;
            ctx.R1 = ctx.R8;
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            AGBModern.Memory.Write8(ctx.R1 + 0x1U, (byte)ctx.R4);
            AGBModern.Memory.Write8(ctx.R1 + 0x3U, (byte)ctx.R4);
            // R4 keeps this fixed base through the calls below and is passed to several of them.
            // Halfwords here are set to 0, 2 or 16, and the word at offset 0 is cleared last.
            ctx.R4 = 33746448U;
            AGBModern.Memory.Write16(ctx.R4 + 0x18U, (ushort)ctx.R5);
            ctx.R2 = ctx.R9;
            AGBModern.Memory.Write16(ctx.R4 + 0x1AU, (ushort)ctx.R2);
            AGBModern.Memory.Write16(ctx.R4 + 0x1CU, (ushort)ctx.R2);
            AGBModern.Memory.Write16(ctx.R4 + 0x1EU, (ushort)ctx.R5);
            AGBModern.Memory.Write16(ctx.R4 + 0x20U, (ushort)ctx.R5);
            AGBModern.Memory.Write16(ctx.R4 + 0x4U, (ushort)ctx.R5);
            AGBModern.Memory.Write16(ctx.R4 + 0x6U, (ushort)ctx.R6);
            AGBModern.Memory.Write16(ctx.R4 + 0xCU, (ushort)ctx.R5);
            AGBModern.Memory.Write16(ctx.R4 + 0xEU, (ushort)ctx.R5);
            AGBModern.Memory.Write16(ctx.R4 + 0x14U, (ushort)ctx.R5);
            AGBModern.Memory.Write32(ctx.R4, ctx.R5);
            // ResetTouchScreenMenuInput receives R4 + 40, a location inside the same fixed block.
            ctx.R0 = ctx.R4;
            uint _add_lhs1 = ctx.R0;
            uint _add_rhs1 = 40U;
            uint _add_res1 = _add_lhs1 + _add_rhs1;
            ctx.N = (int)_add_res1 < 0;
            ctx.Z = _add_res1 == 0u;
            ctx.C = _add_res1 < _add_lhs1;
            ctx.V = (int)((_add_lhs1 ^ _add_res1) & (_add_rhs1 ^ _add_res1)) < 0;
            ctx.R0 = _add_res1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632657U;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (IsUnwinding && !TryResumeAt(134632656U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = ctx.R13 +  4U;
            AGBModern.Memory.Write16(ctx.R0 + 0xCU, (ushort)ctx.R7);
            // CalcEntriesTotalHeight is called with R0 = 2 and R1 = 12, and its result comes back
            // in R0.
            ctx.R0 = 2U;
            uint _tmp3 = 12U;
            ctx.N = (int)_tmp3 < 0;
            ctx.Z = _tmp3 == 0u;
            ctx.R1 = _tmp3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632669U;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (IsUnwinding && !TryResumeAt(134632668U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 1, 0);
            ctx.R2 = ctx.R13 +  4U;
            ctx.R1 = ctx.R2;
            // The height plus 2 goes to offsets 16 and 14 of the copy (SP+20 and SP+18), replacing
            // the 16 copied from the template. For a result of 24, both become 26.
            ctx.R0 = ctx.R0 +  2U;
            AGBModern.Memory.Write16(ctx.R1 + 0x10U, (ushort)ctx.R0);
            AGBModern.Memory.Write16(ctx.R2 + 0xEU, (ushort)ctx.R0);
            ctx.R0 = 10U;
            ctx.R1 = ctx.R8;
            AGBModern.Memory.Write8(ctx.R1 + 0x2U, (byte)ctx.R0);
            uint _add_lhs2 = ctx.R2;
            uint _add_rhs2 = 0U;
            uint _add_res2 = _add_lhs2 + _add_rhs2;
            ctx.C = _add_res2 < _add_lhs2;
            ctx.V = (int)((_add_lhs2 ^ _add_res2) & (_add_rhs2 ^ _add_res2)) < 0;
            ctx.R0 = _add_res2;
            ctx.R2 = ctx.R9;
            // Offset 8 of the copy is written with 2 from R9.
            AGBModern.Memory.Write16(ctx.R0 + 0x8U, (ushort)ctx.R2);
            // DungeonShowWindows gets the copy at SP+4 in R0 and 1 in R1.
            ctx.R1 = 1U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.R1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632697U;
            Funcs.DungeonShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134632696U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // sub_80137B0 is called with the fixed block in R0 and 0 in R1.
            uint _add_lhs3 = ctx.R4;
            uint _add_rhs3 = 0U;
            uint _add_res3 = _add_lhs3 + _add_rhs3;
            ctx.C = _add_res3 < _add_lhs3;
            ctx.V = (int)((_add_lhs3 ^ _add_res3) & (_add_rhs3 ^ _add_res3)) < 0;
            ctx.R0 = _add_res3;
            ctx.R1 = 0U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.R1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632705U;
            Funcs.sub_80137B0(ctx);
            if (IsUnwinding && !TryResumeAt(134632704U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_80073B8 is called with R0 = 0, and sub_80073E0 is called with 0 after the
            // prints.
            ctx.R0 = 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.R0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632711U;
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(134632710U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            // R2 gets a word loaded from a fixed address. The zero in R5 is stored at [SP] as the
            // fifth argument, with R0 = 16, R1 = 0 and R3 = 0.
            ctx.R0 = 135260404U;
            ctx.R2 = Loads.Word(ctx.R0, 537927696U);
            AGBModern.Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 16U;
            ctx.R1 = 0U;
            ctx.R3 = 0U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0u;
            ctx.R3 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632727U;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(134632726U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // GetMenuEntryYCoord(block, 0) returns a coordinate in R0, which is moved to R1 for
            // the next print.
            uint _add_lhs4 = ctx.R4;
            uint _add_rhs4 = 0U;
            uint _add_res4 = _add_lhs4 + _add_rhs4;
            ctx.C = _add_res4 < _add_lhs4;
            ctx.V = (int)((_add_lhs4 ^ _add_res4) & (_add_rhs4 ^ _add_res4)) < 0;
            ctx.R0 = _add_res4;
            ctx.R1 = 0U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.R1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632735U;
            Funcs.GetMenuEntryYCoord(ctx);
            if (IsUnwinding && !TryResumeAt(134632734U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 1, 2);
            ctx.R1 = ctx.R0;
            // R6 now holds a table base. 172 << 1 = 344 selects the word at base + 344 as the
            // string argument, and R0 = 8 for this print.
            ctx.R6 = 135232592U;
            ctx.R2 = 172U;
            ctx.R2 = ctx.R2 << 1;
            uint _add_lhs5 = ctx.R6;
            uint _add_rhs5 = ctx.R2;
            uint _add_res5 = _add_lhs5 + _add_rhs5;
            ctx.C = _add_res5 < _add_lhs5;
            ctx.V = (int)((_add_lhs5 ^ _add_res5) & (_add_rhs5 ^ _add_res5)) < 0;
            ctx.R0 = _add_res5;
            ctx.R2 = Loads.Word(ctx.R0, 537403400U);
            AGBModern.Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8U;
            ctx.R3 = 0U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0u;
            ctx.R3 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632757U;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(134632756U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _add_lhs6 = ctx.R4;
            uint _add_rhs6 = 0U;
            uint _add_res6 = _add_lhs6 + _add_rhs6;
            ctx.C = _add_res6 < _add_lhs6;
            ctx.V = (int)((_add_lhs6 ^ _add_res6) & (_add_rhs6 ^ _add_res6)) < 0;
            ctx.R0 = _add_res6;
            // The same pattern runs for entry index 1.
            ctx.R1 = 1U;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.R1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632765U;
            Funcs.GetMenuEntryYCoord(ctx);
            if (IsUnwinding && !TryResumeAt(134632764U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            ctx.R1 = ctx.R0;
            // 184 << 1 = 368, so this string word sits 24 bytes past the previous one in the same
            // table.
            ctx.R2 = 184U;
            ctx.R2 = ctx.R2 << 1;
            uint _add_lhs7 = ctx.R6;
            uint _add_rhs7 = ctx.R2;
            uint _add_res7 = _add_lhs7 + _add_rhs7;
            ctx.C = _add_res7 < _add_lhs7;
            ctx.V = (int)((_add_lhs7 ^ _add_res7) & (_add_rhs7 ^ _add_res7)) < 0;
            ctx.R0 = _add_res7;
            ctx.R2 = Loads.Word(ctx.R0, 537403400U);
            AGBModern.Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 8U;
            ctx.R3 = 0U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0u;
            ctx.R3 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632785U;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(134632784U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.R0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134632791U;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(134632790U)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 200-byte frame. The three words then popped into R3–R5 are the earlier
            // copies of R8–R10 and are moved back there.
            ctx.R13 = ctx.R13 + 200U;
            uint _sp_a4 = ctx.R13;
            uint _sp_a5 = _sp_a4;
            ctx.R3 = AGBModern.Memory.Read32(_sp_a5, 1184974497U);
            ctx.R4 = AGBModern.Memory.Read32(_sp_a5 + 0x4U, 1184974497U);
            ctx.R5 = AGBModern.Memory.Read32(_sp_a5 + 0x8U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_a5, 3);
            ctx.R13 = _sp_a4 +  12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp_a6 = ctx.R13;
            uint _sp_a7 = _sp_a6;
            // Restores R4–R7 in push order, leaving only the saved R14 on the stack.
            ctx.R4 = AGBModern.Memory.Read32(_sp_a7, 1191200512U);
            ctx.R5 = AGBModern.Memory.Read32(_sp_a7 + 0x4U, 1191200512U);
            ctx.R6 = AGBModern.Memory.Read32(_sp_a7 + 0x8U, 1191200512U);
            ctx.R7 = AGBModern.Memory.Read32(_sp_a7 + 0xCU, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_a7, 4);
            ctx.R13 = _sp_a6 +  16U;
            uint _sp_a8 = ctx.R13;
            uint _sp_a9 = _sp_a8;
            // The saved R14 is popped into R0 and used as the branch target.
            ctx.R0 = AGBModern.Memory.Read32(_sp_a9, 0U);
            ctx.R13 = _sp_a8 +  4U;
            uint _bx_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_bx_target, (_bx_target & 1U) != 0U);
            // A target equal to _entry returns to the C# caller. A target inside this routine's
            // own 294 bytes from 0x806544E throws JumpError. Any other target goes through
            // IndirectJump.
            if ((_bx_target & ~1U) != _entry) {
                if ((_bx_target & ~1U) - 134632526U < 294U) throw Recomp.JumpError("PrintQuickSaveMenuOptions",  134632804U, _bx_target);
                Recomp.IndirectJump(ctx,  _bx_target);
            }
        }
    }
}
