/*
 * Visits every cell of a 56-by-32 grid, with columns 0..55 and rows 0..31, while keeping an
 * emulated ARM register context and cycle count. For each cell it calls GetTileMut with the column
 * in R0 and the row in R1. It reads the byte at offset 14 of the pointer that comes back in R0.
 * When that byte is above 15, it calls PlaceFixedRoomTile. Every block adds its fetch cost to
 * Scheduler.Cycles and runs pending events once NextEvent is reached. After each call, an unwind
 * that cannot resume here ends the method early.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8051E3C(RecompContext ctx)
            {
                // Entry link register with bit 0 cleared, kept so the epilogue can tell an
                // ordinary return from a redirected one.
                uint u = ctx.R14 & 4294967294u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint r2 = ctx.R13;
                // Pushes R4, R5, R6 and R14 in ascending address order, with R4 at the lowest
                // word, then refunds the cycle saving for the sequential burst.
                uint u2 = r2 - 16;
                Memory.Write32(u2, ctx.R4);
                Memory.Write32(u2 + 4, ctx.R5);
                Memory.Write32(u2 + 8, ctx.R6);
                Memory.Write32(u2 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(u2, 4);
                // A further 4-byte slot below the saved registers holds the stack argument that
                // PlaceFixedRoomTile reads at [R13].
                u2 -= 4;
                ctx.R13 = u2;
                ctx.R5 = 0u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R4 = 0u;
                    ctx.R6 = ctx.R5 + 1;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R4;
                        uint u5 = ctx.R5;
                        // Adding zero copies R5 into R1 and sets flags from it, so C and V always
                        // end up clear; for example, R5 = 3 gives R1 = 3 with N, Z and C all
                        // false.
                        var un11 = 0u;
                        var uResult11 = u5 + un11;
                        ctx.N = (int)uResult11 < 0;
                        ctx.Z = uResult11 == 0;
                        ctx.C = uResult11 < u5;
                        ctx.V = (((u5 ^ uResult11) & (un11 ^ uResult11)) & (1u << 31)) != 0;
                        ctx.R1 = uResult11;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The return address is set before the call, and the resume check uses the
                        // same value with its low bit cleared.
                        ctx.R14 = 134553167u;
                        Funcs.GetTileMut(ctx);
                        if (IsUnwinding && !TryResumeAt(134553166u))
                        {
                            return;
                        }
                        // The extra cycle is the load's internal cycle; R2 keeps the tile pointer
                        // because R0 is reused for the loaded byte.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R2 + 14, 0xD907D907);
                        uint u3 = ctx.R0;
                        var un3 = 15u;
                        var uResult3 = u3 - un3;
                        ctx.Z = uResult3 == 0;
                        ctx.C = u3 >= un3;
                        // The unsigned "higher" test skips values up to 15: a byte of 15 sets Z
                        // and is skipped, while 16 sets C with Z clear and makes the call.
                        if (!(ctx.C && !ctx.Z))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                            ctx.R1 = ctx.R0;
                            ctx.R0 = 0u;
                            // The arguments are R0 = tile pointer, R1 = byte, R2 = column, R3 =
                            // row and [R13] = 0.
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = ctx.R2;
                            ctx.R2 = ctx.R4;
                            u5 = ctx.R5;
                            un11 = 0u;
                            uResult11 = u5 + un11;
                            ctx.N = (int)uResult11 < 0;
                            ctx.Z = uResult11 == 0;
                            ctx.C = uResult11 < u5;
                            ctx.V = (((u5 ^ uResult11) & (un11 ^ uResult11)) & (1u << 31)) != 0;
                            ctx.R3 = uResult11;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134553191u;
                            Funcs.PlaceFixedRoomTile(ctx);
                            if (IsUnwinding && !TryResumeAt(134553190u))
                            {
                                return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Signed greater-than test on the incremented column: 56 - 55 = 1 leaves
                        // N, Z and V clear and breaks, so columns 0 through 55 are visited.
                        ctx.R4 = ctx.R4 + 1;
                        u2 = ctx.R4;
                        var un5 = 55u;
                        var uResult5 = u2 - un5;
                        ctx.N = (int)uResult5 < 0;
                        ctx.Z = uResult5 == 0;
                        ctx.V = (((u2 ^ un5) & (u2 ^ uResult5)) & (1u << 31)) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R6 was set to row+1 before the inner loop and survives the calls as a
                    // callee-saved register; the loop leaves when R5 reaches 32, after rows 0
                    // through 31.
                    ctx.R5 = ctx.R6;
                    u2 = ctx.R5;
                    var un2 = 31u;
                    var uResult2 = u2 - un2;
                    ctx.N = (int)uResult2 < 0;
                    ctx.Z = uResult2 == 0;
                    ctx.C = u2 >= un2;
                    ctx.V = (((u2 ^ un2) & (u2 ^ uResult2)) & (1u << 31)) != 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the argument slot, then restores R4-R6 in the same order they were pushed.
                ctx.R13 = ctx.R13 + 4;
                r2 = ctx.R13;
                uint u4 = r2;
                ctx.R4 = Memory.Read32(u4, 0x47004700);
                ctx.R5 = Memory.Read32(u4 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(u4 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(u4, 3);
                u4 += 12;
                ctx.R13 = u4;
                uint r0_1 = u4;
                // The saved link word is popped into R0, which overwrites any value the calls left
                // there.
                ctx.R0 = Memory.Read32(r0_1, 0x0);
                ctx.R13 = ctx.R13 + 4;
                uint returnAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
                // A matching address falls through to a plain return; otherwise an address inside
                // the 60-byte window starting at 134553150 raises JumpError, and any other address
                // goes through IndirectJump.
                if ((returnAddress & 4294967294u) != u)
                {
                    if ((returnAddress & 4294967294u) - 134553150u < 60u)
                    {
                        throw JumpError("sub_8051E3C", 134553208u, returnAddress);
                    }
                    IndirectJump(ctx, returnAddress);
                    return;
                }
            }
        }
    }
}
