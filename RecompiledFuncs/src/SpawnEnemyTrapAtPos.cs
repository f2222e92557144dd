/*
 * Looks up a tile for a pair of coordinates and creates a trap through SpawnTrap, working on an
 * emulated ARM register context. On entry R0 is cut to its low byte, R1 and R2 hold the two
 * coordinates and R3 is cut to a byte. The coordinates go first to GetTileMut, whose result is
 * kept in R7. They are then packed into one stack word, whose address goes to SpawnTrap along with
 * the R0 byte. When SpawnTrap returns nonzero, that value is stored into the tile record and the
 * R3 byte is written into it. Cycle costs feed the shared Scheduler throughout.
 */
using System;
using System.Runtime.CompilerServices;

using LibRecomp;

using AGBModern;

namespace RecompiledFuncs;
    public static partial class Funcs
    {
        public static partial class Original 
        {
            
        
            /// <summary>
            /// Arguments arrive in R0-R3 and callee results come back in R0; on a normal return
            /// R4-R8 and R13 hold their entry values again.
            /// </summary>
            public static void SpawnEnemyTrapAtPos(RecompContext ctx)
            {
                // The entry R14 with its low bit cleared is kept so the word popped at the end can
                // be checked against it.
                uint restore_LR = ctx.R14 & ~1U;
                // Each block adds its fetch cost to the shared cycle counter, and pending
                // scheduler events run once the counter reaches NextEvent.
                Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint temp_r13 = ctx.R13;
                uint temp_r13_2 = temp_r13 - 20;
                uint lvalue_283 = temp_r13_2;
                uint lvalue_284 = temp_r13_2;
                // Pushes R4-R7 and R14 as five consecutive words, 20 bytes below the entry stack
                // pointer; the sequential-access saving is then taken back off the cycle count.
                Memory.Write32(lvalue_284, ctx.R4);
                uint lvalue_285 = lvalue_284 + 4;
                Memory.Write32(lvalue_285, ctx.R5);
                uint lvalue_286 = lvalue_285 + 4;
                Memory.Write32(lvalue_286, ctx.R6);
                uint lvalue_287 = lvalue_286 + 4;
                Memory.Write32(lvalue_287, ctx.R7);
                uint lvalue_288 = lvalue_287 + 4;
                Memory.Write32(lvalue_288, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lvalue_283, 5);
                ctx.R13 = temp_r13 - 20;
                // R8 is saved through R7 and another 4 bytes are reserved for the packed
                // coordinate word, so the frame is 28 bytes deep in total.
                ctx.R7 = ctx.R8;
                uint temp_r13_3 = ctx.R13;
                uint lvalue_289 = temp_r13_3 - 4;
                Memory.Write32(lvalue_289, ctx.R7);
                ctx.R13 = (lvalue_289);
                ctx.R13 = ctx.R13 - 4;
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R5 = ctx.R2;
                // Shifting left and then right by 24 keeps only the low byte, e.g. 0x1FF becomes
                // 0xFF; R3 is cut the same way and parked in R8 across both calls.
                ctx.R6 = (uint)(ctx.R6 << 24);
                ctx.R6 = (uint)(ctx.R6 >> 24);
                ctx.R3 = (uint)(ctx.R3 << 24);
                ctx.R3 = (uint)(ctx.R3 >> 24);
                ctx.R8 = ctx.R3;
                ctx.R0 = ctx.R4;
                // Adding zero copies R2 into R1 and sets flags as a move would; GetTileMut
                // receives the coordinates in R0 and R1.
                uint op1_1772 = ctx.R5;
                uint op2_1772 = 0;
                uint result_1772 = op1_1772 + op2_1772;
                ctx.N = (int)result_1772 < 0;
                ctx.Z = result_1772 == 0;
                ctx.C = result_1772 < op1_1772;
                ctx.V = (int)(((ulong)op1_1772 ^ (ulong)result_1772) & ((ulong)op2_1772 ^ (ulong)result_1772)) < 0;
                ctx.R1 = (result_1772);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // R14 is set before the call; if an unwind is in progress and cannot resume here,
                // the routine returns at once without popping its frame.
                ctx.R14 = 134552133;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134552132))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1);
                ctx.R7 = ctx.R0;
                // Packs the low half of the first coordinate under the second coordinate shifted
                // into the upper half, e.g. 5 and 7 give 0x00070005, and stores the word in the
                // reserved stack slot.
                ctx.R4 = (uint)(ctx.R4 << 16);
                ctx.R5 = (uint)(ctx.R5 << 16);
                ctx.R4 = (uint)(ctx.R4 >> 16);
                ctx.R4 = ctx.R4 | ctx.R5;
                Memory.Write32(ctx.R13, ctx.R4);
                uint op1_1773 = ctx.R6;
                uint op2_1773 = 0;
                uint result_1773 = op1_1773 + op2_1773;
                ctx.C = result_1773 < op1_1773;
                ctx.V = (int)(((ulong)op1_1773 ^ (ulong)result_1773) & ((ulong)op2_1773 ^ (ulong)result_1773)) < 0;
                ctx.R0 = (result_1773);
                // SpawnTrap gets the byte from R6 in R0, a pointer to the packed word in R1 and
                // zero in R2.
                ctx.R1 = ctx.R13;
                uint result_1774 = 0;
                ctx.N = (int)result_1774 < 0;
                ctx.Z = result_1774 == 0;
                ctx.R2 = (result_1774);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134552155;
                Funcs.SpawnTrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134552154))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                // Comparing the returned value with zero decides whether anything is recorded; a
                // zero result goes straight to the epilogue.
                uint op1_1774 = ctx.R0;
                uint op2_1775 = 0;
                uint result_1775 = op1_1774 - op2_1775;
                ctx.N = (int)result_1775 < 0;
                ctx.Z = result_1775 == 0;
                ctx.C = op1_1774 >= op2_1775;
                ctx.V = (int)(((ulong)op1_1774 ^ (ulong)op2_1775) & ((ulong)op1_1774 ^ (ulong)result_1775)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1);
                    // The result is stored at offset 20 of the record GetTileMut returned, and the
                    // byte kept in R8 is written at offset 32 of the result itself.
                    Memory.Write32(ctx.R7 + 20, ctx.R0);
                    uint op1_1775 = ctx.R0;
                    uint op2_1776 = 32;
                    uint result_1776 = op1_1775 + op2_1776;
                    ctx.N = (int)result_1776 < 0;
                    ctx.Z = result_1776 == 0;
                    ctx.C = result_1776 < op1_1775;
                    ctx.V = (int)(((ulong)op1_1775 ^ (ulong)result_1776) & ((ulong)op2_1776 ^ (ulong)result_1776)) < 0;
                    ctx.R0 = (result_1776);
                    ctx.R1 = ctx.R8;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                // Drops the packed-word slot, pops the saved R8 through R3, then restores R4-R7 in
                // one sequential run.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 4;
                uint temp_r13_4 = ctx.R13;
                uint lvalue_290 = temp_r13_4;
                ctx.R3 = Memory.Read32(lvalue_290, 0xbcf0bcf0);
                ctx.R13 = temp_r13_4 + 4;
                ctx.R8 = ctx.R3;
                uint temp_r13_5 = ctx.R13;
                uint lvalue_291 = temp_r13_5;
                ctx.R4 = Memory.Read32(lvalue_291, 0x47004700);
                uint lvalue_292 = lvalue_291 + 4;
                ctx.R5 = Memory.Read32(lvalue_292, 0x47004700);
                uint lvalue_293 = lvalue_292 + 4;
                ctx.R6 = Memory.Read32(lvalue_293, 0x47004700);
                uint lvalue_294 = lvalue_293 + 4;
                ctx.R7 = Memory.Read32(lvalue_294, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lvalue_291, 4);
                ctx.R13 = temp_r13_5 + 16;
                uint temp_r13_6 = ctx.R13;
                uint lvalue_295 = temp_r13_6;
                // The last word popped is the R14 saved at entry, which leaves the stack pointer
                // at its entry value.
                ctx.R0 = Memory.Read32(lvalue_295, 0);
                ctx.R13 = temp_r13_6 + 4;
                uint temp_r0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0, (temp_r0 & 1) != 0);
                // A match simply returns to the caller. Otherwise, a target inside the checked
                // range raises a jump error naming this routine, and any other target is
                // dispatched indirectly.
                if ((temp_r0 & ~1U) != restore_LR)
                {
                    if ((temp_r0 & ~1U) >= 134552102 && (temp_r0 & ~1U) < 134552178)
                    {
                        throw Recomp.JumpError("SpawnEnemyTrapAtPos", 134552176, temp_r0);
                    }
                    Recomp.IndirectJump(ctx, temp_r0);
                    return;
                }
            }
        
        }
        
    }
