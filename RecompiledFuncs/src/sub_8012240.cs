/*
 * Allocates a 2048-byte buffer and passes it to MemoryFill8 with 255 and 4. It then calls
 * StopBGMResetSoundEffectCounters, hands the buffer to WriteFlashData with 31 as first argument
 * and then calls StartBGMusic. The buffer is freed, and the routine returns 0 in R0 when
 * WriteFlashData returned 0, else 2. R4 holds the size and later the write result, and R5 holds
 * the buffer pointer. Both are pushed on entry and popped before the return jump. sub_80122A8
 * calls this routine last in its chain.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8012240(RecompContext ctx) {
            // Entry R14 with bit 0 cleared, compared with the popped return word at the end.
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5 and R14 only; no local stack word is reserved, since nothing here
                // takes a pointer into the stack.
                Memory.Write32(ctx.R13 - 12, ctx.R4);
                Memory.Write32(ctx.R13 - 12 + 4, ctx.R5);
                Memory.Write32(ctx.R13 - 12 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
                ctx.R13 -= 12;
                ctx.R4 = 128;
                // R4 = 128 << 4 = 2048, the allocation size and later WriteFlashData's length.
                ctx.R4 <<= 4;
            }
            {
                // Move through add-zero: C and V end false, N and Z untouched.
                uint _op1 = ctx.R4;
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
            ctx.R14 = 134292047;
            {
                Funcs.MemoryAlloc(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292046U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            {
                // The returned pointer is copied to R5 but also stays in R0, which makes it
                // MemoryFill8's first argument.
                uint _op1 = ctx.R0;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R5 = _result;
            }
            ctx.R1 = unchecked((uint)255);
            {
                uint _result = 4U;
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.R2 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292057;
            {
                Funcs.MemoryFill8(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292056U)) return;
            // No arguments are set before StopBGMResetSoundEffectCounters; R0 to R2 hold whatever
            // MemoryFill8 left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292061;
            {
                Funcs.StopBGMResetSoundEffectCounters(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292060U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // WriteFlashData gets R0 = 31, R1 = buffer, R2 = 2048 taken from R4.
            ctx.R0 = unchecked((uint)31);
            ctx.R1 = ctx.R5;
            {
                uint _op1 = ctx.R4;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R2 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292071;
            {
                Funcs.WriteFlashData(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292070U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // The write result moves into R4, now free because the size is no longer needed,
                // so it survives StartBGMusic and MemoryFree.
                uint _op1 = ctx.R0;
                uint _op2 = 0U;
                uint _result = unchecked(_op1 + _op2);
                ctx.N = _result >= 0x80000000;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = ((_op1 ^ _result) & (_op2 ^ _result)) >= 0x80000000;
                ctx.R4 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292077;
            {
                Funcs.StartBGMusic(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292076U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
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
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292083;
            {
                Funcs.MemoryFree(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292082U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares the result with 0, updating Z, C and V but not N; only Z decides the
                // branch.
                uint _op1 = ctx.R4;
                uint _op2 = unchecked((uint)0);
                uint _result = unchecked(_op1 - _op2);
                bool _ = _result == 0;
                ctx.Z = _;
                bool __ = _op1 >= _op2;
                ctx.C = __;
                bool ___ = (_op1 ^ _op2) >= 0x80000000 && (_op1 ^ _result) >= 0x80000000;
                ctx.V = ___;
            }
            // R4 == 0 yields R0 = 0, any other value yields R0 = 2; each branch adds its own fetch
            // cost, so the cycle total differs by path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _result = unchecked((uint)0);
                    ctx.N = _result >= 0x80000000;
                    bool _ = _result == 0;
                    ctx.Z = _;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint _result = unchecked((uint)2);
                    ctx.N = _result >= 0x80000000;
                    bool _ = _result == 0;
                    ctx.Z = _;
                    ctx.R0 = _result;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4 and R5; the third saved word, the entry R14, is then read into R1 as the
                // return target.
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 += 8;
            }
            {
                ctx.R1 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & 4294967294U) != return_address) {
                // Mismatched targets from 134292034 to 134292097 throw, e.g. 134292040 − 134292034
                // = 6 < 64; others go to IndirectJump.
                if ((ctx.R1 & 4294967294U) - 134292034U < 64U) {
                    throw Recomp.JumpError("sub_8012240", 134292096U, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
