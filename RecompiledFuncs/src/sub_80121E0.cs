/*
 * Allocates a 2048-byte buffer, fills fields in it, passes it to WriteSaveSector and returns
 * WriteSaveSector's R0 after freeing the buffer. The fields are: the caller's R0 at offset 24, a
 * fixed word at 20, a word derived from GetDungeonLocationInfo's result at 28, a 16-byte strncpy
 * at 4, and sub_80958E4's work from offset 32. R4 holds the buffer, R5 first the argument and
 * later the result, and R6 the size across all calls. All three are pushed on entry and restored
 * before the return jump. WriteSaveSector also gets a pointer to a stack word holding 31.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80121E0(RecompContext ctx) {
            // Bit 0 is masked off so the final comparison ignores the low bit; it is captured
            // before the calls below overwrite R14.
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            // Pending scheduler events are handled only here at entry, once Cycles has reached
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5, R6 and R14 as consecutive words, lowest register lowest; the
                // restore reads them back in that order, with R14's copy going into R1.
                Memory.Write32(ctx.R13 - 16, ctx.R4);
                Memory.Write32(ctx.R13 - 16 + 4, ctx.R5);
                Memory.Write32(ctx.R13 - 16 + 8, ctx.R6);
                Memory.Write32(ctx.R13 - 16 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16, 4);
                ctx.R13 -= 16;
                // Reserves one more word; SP then addresses the local that receives 31 and later
                // becomes WriteSaveSector's R0.
                ctx.R13 -= 4;
                // Keeps the incoming argument in R5 so it survives MemoryAlloc and can be stored
                // at offset 24.
                ctx.R5 = ctx.R0;
                ctx.R6 = 128;
                // 128 << 4 = 2048, the buffer size; R6 keeps it for WriteSaveSector.
                ctx.R6 <<= 4;
            }
            {
                // Adding zero acts as a move that also writes C and V: for x + 0 the result equals
                // x, so both come out false, while N and Z stay as they were.
                uint _op1 = ctx.R6;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R0 = _result;
            }
            {
                uint _result = 5U;
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address checked below plus one (134291955 vs 134291954),
            // the same pattern used before every call here.
            ctx.R14 = 134291955;
            {
                Funcs.MemoryAlloc(ctx);
            }
            // When unwinding and TryResumeAt rejects this point, the method returns at once and
            // the pushed registers are not restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291954U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
            {
                uint _op1 = ctx.R0;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                // The allocated pointer lands in R4, the base for every field write and the
                // argument MemoryFree receives.
                ctx.R4 = _result;
            }
            {
                uint _result = 31U;
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            // The reserved stack word now holds 31, and R0 = 31 is also GetDungeonLocationInfo's
            // argument.
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R4 + 24, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134291967;
            {
                Funcs.GetDungeonLocationInfo(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291966U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
            ctx.R0 = Loads.Word(ctx.R0, 1208895502U);
            Memory.Write32(ctx.R4 + 28, ctx.R0);
            ctx.R0 = 84349970U;
            Memory.Write32(ctx.R4 + 20, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134291979;
            {
                Funcs.GetGameInternalName(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291978U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // strncpy gets destination R4 + 4, the pointer returned by GetGameInternalName, and
            // count 16, so it stays within bytes 4 to 19, below the word already written at offset
            // 20.
            ctx.R1 = ctx.R0;
            {
                uint _op1 = ctx.R4;
                uint _op2 = 4U;
                uint _result = unchecked(_op1 + _op2);
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R0 = _result;
            }
            {
                uint _result = 16U;
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.R2 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134291989;
            {
                Funcs.strncpy(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291988U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint _op1 = ctx.R0;
                uint _op2 = 32U;
                uint _result = unchecked(_op1 + _op2);
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R0 = _result;
            }
            {
                uint _result = 0U;
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134291999;
            {
                Funcs.sub_80958E4(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291998U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // WriteSaveSector receives R0 = SP (the word holding 31), R1 = buffer and R2 = 2048.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R4;
            {
                uint _op1 = ctx.R6;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R2 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292009;
            {
                Funcs.WriteSaveSector(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292008U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The result is parked in R5 because R0 must carry the buffer to MemoryFree; R5 was
            // saved on entry.
            ctx.R5 = ctx.R0;
            {
                uint _op1 = ctx.R4;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292017;
            {
                Funcs.MemoryFree(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292016U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                uint _op1 = ctx.R5;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R0 = _result;
            }
            // Drops the local word first so SP addresses the saved R4.
            ctx.R13 += 4;
            {
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 += 12;
            }
            {
                ctx.R1 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & 4294967294U) != return_address) {
                // Unsigned subtraction turns this into a range test: targets 134291938 to
                // 134292031 throw, e.g. 134291950 − 134291938 = 12 < 94, while lower targets wrap
                // to huge values and go to IndirectJump like higher ones.
                if ((ctx.R1 & 4294967294U) - 134291938U < 94U) {
                    throw Recomp.JumpError("sub_80121E0", 134292024U, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
