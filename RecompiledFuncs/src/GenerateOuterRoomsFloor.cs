/*
 * Builds a 7328-byte stack frame and runs a fixed chain of calls over a grid stored in it. The
 * frame holds 7200 bytes at sp+8, laid out as columns of 480 bytes (15 cells of 32 bytes),
 * followed by two 60-byte areas at sp+7208 and sp+7268. Arguments arrive in emulated registers: R0
 * is the column count, R1 the cell count per column, and R2 a pointer whose bytes at offsets 9, 13
 * and 19 feed later calls. Between the early calls, four loops set flag bytes to 1: offset 10 in
 * every used cell, offset 8 in interior cells, offsets 21/22 along the first and last cell of each
 * column, and offsets 19/20 along the first and last columns. Every step charges Scheduler.Cycles
 * and polls events; the method then pops the saved registers and returns or jumps to the popped
 * address.
 */
using System;
using System.Numerics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void GenerateOuterRoomsFloor(RecompContext ctx) {
            // The return address with its Thumb bit cleared. The exit code compares the popped
            // target against it to decide whether a plain C# return is enough.
            uint _after_pc = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 5, 4, 1, 2);
            // This poll appears here and inside every loop, so a long fill still reaches pending
            // scheduler events on time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint addr = ctx.R13; uint _t = addr - 0x14u; Memory.Write32(_t + 0u, ctx.R4); Memory.Write32(_t + 4u, ctx.R5); Memory.Write32(_t + 8u, ctx.R6); Memory.Write32(_t + 12u, ctx.R7); Memory.Write32(_t + 16u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_t, 5); }
            // The block above stored R4–R7 and LR in the 20 bytes below the old stack pointer, so
            // sp moves down by exactly 5 words.
            ctx.R13 = ctx.R13 - 20u;
            // R8–R10 go through low registers so they can be stored by the second 3-word block and
            // restored in the epilogue.
            ctx.R7 = ctx.R10; ctx.R6 = ctx.R9; ctx.R5 = ctx.R8;
            { uint addr = ctx.R13; uint _t = addr - 0xCu; Memory.Write32(_t + 0u, ctx.R5); Memory.Write32(_t + 4u, ctx.R6); Memory.Write32(_t + 8u, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(_t, 3); }
            ctx.R13 = ctx.R13 - 12u;
            // 4294959968 is 2^32 − 7328, so the wrapping add lowers sp by 7328 = 8 bytes of
            // outgoing stack arguments + 7200 grid bytes + two 60-byte areas.
            ctx.R4 = 4294959968u; ctx.R13 += ctx.R4;
            // The arguments move into R7, R6 and R10 before R0–R3 are reused for the call. R0 and
            // R1 point to the two 60-byte areas.
            ctx.R10 = ctx.R2; ctx.R7 = ctx.R0; ctx.R6 = ctx.R1; ctx.R0 = 7208u; ctx.R0 += ctx.R13; ctx.R1 = 7268u; ctx.R1 += ctx.R13;
            ctx.R2 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              // Adding zero copies R6 into R3 and sets flags. C and V always come out false.
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R3 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the call-site address with bit 0 set, the same form the epilogue later
            // checks.
            ctx.R14 = 0x0804C561u; RecompiledFuncs.Funcs.GetGridPositions(ctx);
            // If an unwind is in progress, execution goes on here only when TryResumeAt accepts
            // this call site. Otherwise the method returns at once without restoring the frame.
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C560u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Passes the grid base sp+8 together with both counts.
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C56Bu; RecompiledFuncs.Funcs.InitDungeonGrid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C56Au)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Loop 1: R2 is the column index x, starting at 0.
            ctx.R2 = 0u;
            { uint _op1 = ctx.R2; uint _op2 = ctx.R7; uint _res = _op1 - _op2;
              // Signed compare 0 − R7. For example, R7 = 6 gives a negative result with no
              // overflow, so N ≠ V and the loop runs. R7 ≤ 0 skips it.
              ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
            if ((ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R3 keeps x+1 because R2 is overwritten with the value 1 that gets stored.
                    ctx.R3 = ctx.R2 + 1u;
                    { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Skips the column when R6 ≤ 0 (signed).
                    if (((ctx.Z) || (ctx.N != ctx.V))) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // Column address is x*480: (x<<4 − x)<<5. For x = 2 this is 30<<5 = 960,
                        // plus sp+8.
                        ctx.R0 = ctx.R2 << 4;
                        ctx.R0 -= ctx.R2;
                        ctx.R2 = 1u;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R0 += ctx.R13;
                        ctx.R0 += 8u;
                        ctx.R1 = ctx.R6;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // Sets byte 10 of each cell in the column, stepping 32 bytes per cell
                            // for R6 cells.
                            Memory.Write8((ctx.R0) + 10u, (byte)ctx.R2);
                            ctx.R0 += 32u;
                            ctx.R1 -= 1u;
                            { uint _res = ctx.R1;
                              ctx.Z = _res == 0; }
                            if (ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R3;
                    { uint _op1 = ctx.R2; uint _op2 = ctx.R7; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Continues while x+1 < R7, signed.
                    if ((ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R2 = 1u;
            ctx.R0 = ctx.R7 - 1u;
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R6 - 1u;
            ctx.R9 = ctx.R1;
            ctx.R0 = ctx.R10;
            ctx.R0 = Memory.Read8((ctx.R0) + 13u, 1161971010u);
            ctx.R12 = ctx.R0;
            { uint _op1 = ctx.R2; uint _op2 = ctx.R8; uint _res = _op1 - _op2;
              ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
            // Loop 2 covers columns 1 to R7−2. It is skipped when R8 ≤ 1, that is, with fewer than
            // three columns.
            if ((ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R9;
                ctx.R5 = ctx.R8;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R3 = ctx.R2 + 1u;
                    { uint _op1 = ctx.R4; uint _op2 = 1u; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Skips when R9 ≤ 1, because no interior cell exists.
                    if (((ctx.Z) || (ctx.N != ctx.V))) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2 << 4;
                        ctx.R0 -= ctx.R2;
                        ctx.R2 = 1u;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R0 += ctx.R13;
                        ctx.R0 += 8u;
                        // The extra 32 starts at cell 1, and R1 = R9−1 = R6−2 cells are written.
                        // For R7 = 6 and R6 = 4, columns 1–4 get cells 1–2 marked.
                        ctx.R0 += 32u;
                        ctx.R1 = ctx.R4 - 1u;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // Sets byte 8 of each interior cell.
                            Memory.Write8((ctx.R0) + 8u, (byte)ctx.R2);
                            ctx.R0 += 32u;
                            ctx.R1 -= 1u;
                            { uint _res = ctx.R1;
                              ctx.Z = _res == 0; }
                            if (ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R3;
                    { uint _op1 = ctx.R2; uint _op2 = ctx.R5; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    if ((ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 4, 0, 2);
            ctx.R3 = 7208u;
            ctx.R3 += ctx.R13;
            ctx.R0 = 7268u;
            ctx.R0 += ctx.R13;
            // Outgoing stack arguments: [sp] = sp+7268 and [sp+4] = the offset-13 byte, with R3 =
            // sp+7208.
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R1 = ctx.R12;
            Memory.Write32(ctx.R13 + 4u, ctx.R1);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C5EBu; RecompiledFuncs.Funcs.CreateRoomsAndAnchors(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C5EAu)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Loop 3 runs x from 0 to R7−2. R5 = R9*32 is the offset of the last cell in a column,
            // and R12 = R7−2.
            ctx.R2 = 0u;
            { uint _op1 = ctx.R2; uint _op2 = ctx.R8; uint _res = _op1 - _op2;
              ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
            if ((ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = 1u;
                ctx.R0 = ctx.R9;
                ctx.R5 = ctx.R0 << 5;
                ctx.R1 = ctx.R7 - 2u;
                ctx.R12 = ctx.R1;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    { uint _res = ctx.R2;
                      ctx.Z = _res == 0; }
                    // Column 0 never gets byte 22.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 1, 0, 0);
                        ctx.R0 = ctx.R2 << 4;
                        ctx.R0 -= ctx.R2;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R1 = ctx.R13 + (uint)ctx.R0;
                        ctx.R1 += 8u;
                        // Byte 22 is set in cell 0 of column x, then in the last cell (offset R5)
                        // of the same column.
                        Memory.Write8((ctx.R1) + 22u, (byte)ctx.R4);
                        ctx.R0 += (uint)ctx.R5;
                        ctx.R0 += ctx.R13;
                        ctx.R0 += 8u;
                        Memory.Write8((ctx.R0) + 22u, (byte)ctx.R4);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R2 + 1u;
                    { uint _op1 = ctx.R2; uint _op2 = ctx.R12; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Byte 21 is written only when x < R7−2, and it goes to column x+1. For R7 =
                    // 6, R6 = 4 both bytes land on columns 1–4, in cells 0 and 3.
                    if ((ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 1, 0, 0);
                        ctx.R0 = ctx.R3 << 4;
                        ctx.R0 -= ctx.R3;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R1 = ctx.R13 + (uint)ctx.R0;
                        ctx.R1 += 8u;
                        Memory.Write8((ctx.R1) + 21u, (byte)ctx.R4);
                        ctx.R0 += (uint)ctx.R5;
                        ctx.R0 += ctx.R13;
                        ctx.R0 += 8u;
                        Memory.Write8((ctx.R0) + 21u, (byte)ctx.R4);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R3;
                    { uint _op1 = ctx.R2; uint _op2 = ctx.R8; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Loop 3 ends once x+1 ≥ R8.
                    if ((ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Loop 4 runs y from 0 to R6−2. R2 walks column 0 and R0 walks column R7−1 (R8*480
            // from the grid base), starting at cell 0.
            ctx.R1 = 0u;
            { uint _op1 = ctx.R1; uint _op2 = ctx.R9; uint _res = _op1 - _op2;
              ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
            if ((ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                ctx.R3 = 1u;
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2 << 4;
                ctx.R0 -= ctx.R2;
                ctx.R0 = ctx.R0 << 5;
                ctx.R0 += ctx.R13;
                ctx.R0 += 8u;
                ctx.R2 = ctx.R13 + 8u;
                ctx.R5 = ctx.R6 - 2u;
                ctx.R4 = ctx.R9;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    { uint _res = ctx.R1;
                      ctx.Z = _res == 0; }
                    // Cell 0 of both columns never gets byte 19.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                        Memory.Write8((ctx.R2) + 19u, (byte)ctx.R3);
                        Memory.Write8((ctx.R0) + 19u, (byte)ctx.R3);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint _op1 = ctx.R1; uint _op2 = ctx.R5; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    // Byte 20 is set only while y < R6−2. For R6 = 4, byte 19 goes to y = 1, 2 and
                    // byte 20 to y = 0, 1.
                    if ((ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                        Memory.Write8((ctx.R2) + 20u, (byte)ctx.R3);
                        Memory.Write8((ctx.R0) + 20u, (byte)ctx.R3);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Both pointers move one 32-byte cell down their columns together.
                    ctx.R0 = ctx.R0 + 32u;
                    ctx.R2 = ctx.R2 + 32u;
                    ctx.R1 = ctx.R1 + 1u;
                    { uint _op1 = ctx.R1; uint _op2 = ctx.R4; uint _res = _op1 - _op2;
                      ctx.N = (int)_res < 0; ctx.V = (((_op1 ^ _op2) & (_op1 ^ _res)) >> 31) != 0; }
                    if ((ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 0, 2);
            ctx.R5 = 7208u;
            ctx.R5 += ctx.R13;
            ctx.R4 = 7268u;
            ctx.R4 += ctx.R13;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 0u; Memory.Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7; ctx.R2 = ctx.R6;
            { uint _op1 = ctx.R5; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R3 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C685u; RecompiledFuncs.Funcs.CreateGridCellConnections(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C684u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // R4 still holds sp+7268 because callees preserve it. [sp+4] is not rewritten, so it
            // stays 0 for this call.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7; ctx.R2 = ctx.R6;
            { uint _op1 = ctx.R5; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R3 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C693u; RecompiledFuncs.Funcs.EnsureConnectedGrid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C692u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R10;
            // The fourth argument is the byte at offset 9 of the third argument.
            ctx.R3 = Memory.Read8((ctx.R0) + 9u, 473504825u);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C6A1u; RecompiledFuncs.Funcs.GenerateMazeRoom(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6A0u)) return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 33747376u;
            ctx.R1 = 0u;
            // The fourth argument is a signed halfword read from the fixed address 33747376.
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 473504825u);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C6B1u; RecompiledFuncs.Funcs.GenerateKecleonShop(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6B0u)) return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 33747378u;
            ctx.R2 = 0u;
            // This time the fourth argument is the signed halfword at the next address, 33747378.
            ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 473504825u);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C6C1u; RecompiledFuncs.Funcs.GenerateMonsterHouse(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6C0u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R10;
            // The fourth argument is the byte at offset 19 of the third argument.
            ctx.R3 = Memory.Read8((ctx.R0) + 19u, 473504825u);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C6CFu; RecompiledFuncs.Funcs.GenerateExtraHallways(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6CEu)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Passes only the grid base and both counts, as does the call that follows.
            ctx.R14 = 0x0804C6D9u; RecompiledFuncs.Funcs.GenerateRoomImperfections(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6D8u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 8u; ctx.R1 = ctx.R7;
            { uint _op1 = ctx.R6; uint _op2 = 0u; uint _res = _op1 + _op2;
              ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op1; ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0; ctx.R2 = _res; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804C6E3u; RecompiledFuncs.Funcs.GenerateSecondaryStructures(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x0804C6E2u)) return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            ctx.R3 = 229u;
            { uint _t = ctx.R3 << 5; ctx.N = (int)_t < 0; ctx.Z = _t == 0; ctx.C = (ctx.R3 & (1u << 27)) != 0; ctx.R3 = _t; }
            ctx.R13 = ctx.R13 + (uint)ctx.R3;
            { uint addr = ctx.R13; uint _t = addr - 0u; ctx.R3 = Memory.Read32(_t + 0u, 1184974497u); ctx.R4 = Memory.Read32(_t + 4u, 1184974497u); ctx.R5 = Memory.Read32(_t + 8u, 1184974497u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_t, 3); }
            ctx.R13 = ctx.R13 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            { uint addr = ctx.R13; uint _t = addr - 0u; ctx.R4 = Memory.Read32(_t + 0u, 1191200512u); ctx.R5 = Memory.Read32(_t + 4u, 1191200512u); ctx.R6 = Memory.Read32(_t + 8u, 1191200512u); ctx.R7 = Memory.Read32(_t + 12u, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_t, 4); }
            ctx.R13 = ctx.R13 + 16u;
            { uint addr = ctx.R13; ctx.R0 = Memory.Read32(addr, 0u); ctx.R13 = ctx.R13 + 4u; uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A popped target equal to the saved return address needs nothing more than the C#
                // return.
                if ((target & ~(uint)1) != _after_pc) {
                    // A different target inside 0x0804C53E–0x0804C70B, this method's own range,
                    // throws. Any other target is dispatched through IndirectJump.
                    if ((target & ~(uint)1) >= 0x0804C53Eu && (target & ~(uint)1) <= 0x0804C70Bu) throw Recomp.JumpError(nameof(GenerateOuterRoomsFloor), 0x0804C6F4u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
