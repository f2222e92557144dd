/*
 * Two routines that each move one entry of a list of 8-byte records by one slot within a block of
 * linked sequences, then return that entry's index. Each one saves registers, reserves a scratch
 * buffer on the emulated stack and sets bit 0x80 in the chosen entry's first byte as a mark. It
 * then calls a helper that fills the buffer with sequences and another that returns the slot
 * holding the mark. It swaps that slot with a neighbour, writes the buffer back through a third
 * helper, and finds the mark again to learn the entry's new index. The first routine works on
 * eight 64-byte slots and swaps with the next slot; the second works on four 32-byte slots and
 * swaps with the previous one.
 */
namespace RecompiledFuncs;

using static LibRecomp.Loads;
using static AGBModern.Memory;

using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the list base in R0 and an entry index in R1, and returns in R0 the index at which
        /// the marked entry ends up after its sequence is swapped with the next one.
        /// </summary>
        public static void unk_SetMoveToLastInLinkedSequence8_v2(RecompContext ctx)
        {
            // fnend is the caller's return address with the Thumb bit cleared; at the end, a
            // popped address equal to it means a plain C# return instead of an emulated jump.
            uint fnend = ctx.R14 & 0xFFFFFFFE;
            // Each block charges its instruction fetch cycles up front, and pending scheduler
            // events run as soon as the count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 4, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            sp -= 0x14;
            Write32(sp + 0x0, ctx.R4);
            Write32(sp + 0x4, ctx.R5);
            Write32(sp + 0x8, ctx.R6);
            Write32(sp + 0xC, ctx.R7);
            Write32(sp + 0x10, ctx.R14);
            // The five stores are sequential, so the saving from SequentialSaving is taken back
            // off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 -= 0x14;
            // Thumb push only takes low registers and LR, so R8 is copied through R7 to be saved
            // in its own slot.
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            sp -= 0x4;
            Write32(sp + 0x0, ctx.R7);
            ctx.R13 -= 0x4;
            // Adding 0xFFFFFE00 lowers SP by 0x200, giving a 512-byte buffer that holds eight
            // 64-byte sequence slots.
            ctx.R4 = 0xFFFFFE00;
            ctx.R13 += ctx.R4;
            // R7 keeps the list base across the calls. R8 keeps the input index, which also
            // becomes the return value if the final scan finds no marked entry.
            ctx.R7 = ctx.R0;
            ctx.R8 = ctx.R1;
            // Entries are 8 bytes wide, so index 3 addresses base + 0x18. Bit 0x80 of that entry's
            // first byte marks it so it can still be found after the list is rebuilt.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R2 = Read8(ctx.R0, 1125204753);
            ctx.R1 = 0x80;
            ctx.R1 = ctx.R1 | ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            uint opA = ctx.R7;
            uint opB = 0x0;
            uint r = opA + opB;
            ctx.N = (int)r < 0;
            ctx.Z = r == 0;
            ctx.C = r < opA;
            ctx.V = (int)((opA ^ r) & (opB ^ r)) < 0;
            ctx.R0 = r;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with the Thumb bit set. If the callee is unwinding and
            // execution can't resume at this address, the routine returns at once.
            ctx.R14 = 0x80930bf;
            Funcs.unk_GetLinkedSequences8_v2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80930be)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80930c5;
            // The helper scans the buffer pointed to by R0 and returns, in R0, the slot index
            // holding the marked entry.
            Funcs.unk_FindMarkedMoveInLinkedSequences88_v2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80930c4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R0;
            // This is an unsigned compare, so any result above 6 skips the swap. Slot 7 has no
            // later slot, and values that wrap around are also above 6.
            uint _v1 = ctx.R3;
            uint _v2 = 0x6;
            uint _v3 = _v1 - _v2;
            ctx.Z = _v3 == 0;
            ctx.C = _v1 >= _v2;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // R4 points to the found slot and R5 to the next one. For slot 2 these are SP +
                // 0x80 and SP + 0xC0.
                ctx.R1 = ctx.R3 << 0x6;
                ctx.R0 = ctx.R3 + 0x1;
                ctx.R0 = ctx.R0 << 0x6;
                ctx.R2 = ctx.R13;
                ctx.R5 = ctx.R0 + ctx.R2;
                ctx.R4 = ctx.R1 + ctx.R2;
                // R6 counts down from 7, and the loop repeats while R6 is still 0 or more after
                // the decrement. That gives 8 passes of 8 bytes each, the full 64-byte slot.
                ctx.R6 = 0x7;
                do
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 1, 5, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Both word pairs are loaded before either is stored, so the two slots swap
                    // without a temporary buffer.
                    ctx.R2 = Word(ctx.R4 + 0x0, 1747478568);
                    ctx.R3 = Word(ctx.R4 + 0x4, 1751738473);
                    ctx.R0 = Word(ctx.R5 + 0x0, 3288581123);
                    ctx.R1 = Word(ctx.R5 + 0x4, 3305948428);
                    {
                        uint _base = ctx.R4;
                        uint _a = _base;
                        Write32(_a + 0x0, ctx.R0);
                        Write32(_a + 0x4, ctx.R1);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    }
                    ctx.R4 = ctx.R4 + 0x8;
                    {
                        uint _base = ctx.R5;
                        uint _a = _base;
                        Write32(_a + 0x0, ctx.R2);
                        Write32(_a + 0x4, ctx.R3);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    }
                    ctx.R5 = ctx.R5 + 0x8;
                    ctx.R6 = ctx.R6 - 0x1;
                    uint _v4 = ctx.R6;
                    uint _v5 = 0x0;
                    uint _v6 = _v4 - _v5;
                    ctx.N = (int)_v6 < 0;
                    ctx.V = (int)((_v4 ^ _v5) & (_v4 ^ _v6)) < 0;
                    // N != V is a signed "less than zero", so the loop ends once R6 becomes -1.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _a1 = ctx.R7;
            uint _b1 = 0x0;
            uint _r1 = _a1 + _b1;
            ctx.N = (int)_r1 < 0;
            ctx.Z = _r1 == 0;
            ctx.C = _r1 < _a1;
            ctx.V = (int)((_a1 ^ _r1) & (_b1 ^ _r1)) < 0;
            ctx.R0 = _r1;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80930f3;
            // Writes the reordered sequences from the buffer back into the 8-byte entries at R7.
            Funcs.unk_LinkedSequencesToMoves8_v2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80930f2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R3 is the entry index, R1 walks the entries 8 bytes at a time, R5 is the mark mask
            // and R4 the mask that clears it.
            ctx.R3 = 0x0;
            ctx.R5 = 0x80;
            ctx.R4 = 0x7f;
            ctx.R1 = ctx.R7;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = Read8(ctx.R1 + 0x0, 1074806800);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint _a2 = ctx.R0;
                ctx.Z = _a2 == 0;
                // An unmarked entry falls through to advance to the next one.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    uint _a3 = ctx.R4;
                    uint _b2 = 0x0;
                    uint _r2 = _a3 + _b2;
                    ctx.V = (int)((_a3 ^ _r2) & (_b2 ^ _r2)) < 0;
                    ctx.R0 = _r2;
                    // Masking with 0x7F clears the mark. The entry's index goes into R8 as the
                    // result, and the scan stops.
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Write8(ctx.R1 + 0x0, (byte)ctx.R0);
                    ctx.R8 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x8;
                ctx.R3 = ctx.R3 + 0x1;
                uint _a4 = ctx.R3;
                uint _b3 = 0x7;
                uint _r3 = _a4 - _b3;
                ctx.N = (int)_r3 < 0;
                ctx.Z = _r3 == 0;
                ctx.V = (int)((_a4 ^ _b3) & (_a4 ^ _r3)) < 0;
                // The loop breaks when R3 > 7 (signed), so it checks entries 0 to 7.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            while (true);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            ctx.R0 = ctx.R8;
            // 0x80 << 2 is 0x200, which releases exactly the scratch buffer reserved at entry.
            ctx.R3 = 0x80;
            uint _a5 = ctx.R3 << 0x2;
            ctx.N = (int)_a5 < 0;
            ctx.Z = _a5 == 0;
            ctx.C = (ctx.R3 & 0x40000000) != 0;
            ctx.R3 = _a5;
            ctx.R13 = ctx.R13 + ctx.R3;
            uint _base1 = ctx.R13;
            uint _a6 = _base1;
            // Pops the saved R8 first, reversing the order in which it was pushed.
            ctx.R3 = Read32(_a6 + 0x0, 3169893616);
            ctx.R13 = _base1 + 0x4;
            ctx.R8 = ctx.R3;
            uint _base2 = ctx.R13;
            uint _a7 = _base2;
            // Restores R4 to R7 from the block stored at entry.
            ctx.R4 = Read32(_a7 + 0x0, 1191724808);
            ctx.R5 = Read32(_a7 + 0x4, 1191724808);
            ctx.R6 = Read32(_a7 + 0x8, 1191724808);
            ctx.R7 = Read32(_a7 + 0xC, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_a7, 4);
            ctx.R13 = _base2 + 0x10;
            uint _base3 = ctx.R13;
            uint _a8 = _base3;
            // The saved LR is popped into R1 and used as the return target.
            ctx.R1 = Read32(_a8 + 0x0, 0);
            ctx.R13 = _base3 + 0x4;
            uint _dst = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_dst, (_dst & 1) != 0);
            if ((_dst & 0xFFFFFFFE) != fnend)
            {
                // A target inside this routine's own address range can't be followed from here, so
                // it raises JumpError. Any other target goes through IndirectJump.
                if ((_dst & 0xFFFFFFFE) >= 0x809309e && (_dst & 0xFFFFFFFE) < 0x809312e) throw Recomp.JumpError("unk_SetMoveToLastInLinkedSequence8_v2", 0x0809312c, _dst);
                Recomp.IndirectJump(ctx, _dst);
            }
        }

        /// <summary>
        /// Same input and output as the routine above, but with four 32-byte slots and a swap with
        /// the previous slot.
        /// </summary>
        public static void unk_SetMoveToFirstInLinkedSequence4(RecompContext ctx)
        {
            uint fnend = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            sp -= 0x14;
            Write32(sp + 0x0, ctx.R4);
            Write32(sp + 0x4, ctx.R5);
            Write32(sp + 0x8, ctx.R6);
            Write32(sp + 0xC, ctx.R7);
            Write32(sp + 0x10, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 -= 0x14;
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            sp -= 0x4;
            Write32(sp + 0x0, ctx.R7);
            ctx.R13 -= 0x4;
            // Reserves 0x80 bytes, enough for four 32-byte sequence slots.
            ctx.R13 -= 0x80;
            ctx.R7 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R7 + ctx.R0;
            ctx.R2 = Read8(ctx.R0, 1125204753);
            ctx.R1 = 0x80;
            ctx.R1 = ctx.R1 | ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            uint opA = ctx.R7;
            uint opB = 0x0;
            uint r = opA + opB;
            ctx.N = (int)r < 0;
            ctx.Z = r == 0;
            ctx.C = r < opA;
            ctx.V = (int)((opA ^ r) & (opB ^ r)) < 0;
            ctx.R0 = r;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8093151;
            Funcs.unk_GetLinkedSequences4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093150)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8093157;
            // Returns, in R0, the slot index that holds the marked entry.
            Funcs.unk_FindMarkedMoveInLinkedSequences44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093156)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 becomes slot - 1, and an unsigned compare with 2 allows the swap only for slots 1
            // to 3. Slot 0 wraps to 0xFFFFFFFF and skips it, since there is no earlier slot.
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R1 - 0x1;
            uint _v1 = ctx.R0;
            uint _v2 = 0x2;
            uint _v3 = _v1 - _v2;
            ctx.Z = _v3 == 0;
            ctx.C = _v1 >= _v2;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 is the found slot and R5 the one before it. For slot 2 these are SP + 0x40
                // and SP + 0x20.
                ctx.R1 = ctx.R1 << 0x5;
                ctx.R0 = ctx.R0 << 0x5;
                ctx.R2 = ctx.R13;
                ctx.R5 = ctx.R0 + ctx.R2;
                ctx.R4 = ctx.R1 + ctx.R2;
                // Starting at 3, the loop makes 4 passes of 8 bytes, which covers one 32-byte
                // slot.
                ctx.R6 = 0x3;
                do
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 1, 5, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R2 = Word(ctx.R4 + 0x0, 1747478568);
                    ctx.R3 = Word(ctx.R4 + 0x4, 1751738473);
                    ctx.R0 = Word(ctx.R5 + 0x0, 3288581123);
                    ctx.R1 = Word(ctx.R5 + 0x4, 3305948428);
                    {
                        uint _base = ctx.R4;
                        uint _a = _base;
                        Write32(_a + 0x0, ctx.R0);
                        Write32(_a + 0x4, ctx.R1);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    }
                    ctx.R4 = ctx.R4 + 0x8;
                    {
                        uint _base = ctx.R5;
                        uint _a = _base;
                        Write32(_a + 0x0, ctx.R2);
                        Write32(_a + 0x4, ctx.R3);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    }
                    ctx.R5 = ctx.R5 + 0x8;
                    ctx.R6 = ctx.R6 - 0x1;
                    uint _v4 = ctx.R6;
                    uint _v5 = 0x0;
                    uint _v6 = _v4 - _v5;
                    ctx.N = (int)_v6 < 0;
                    ctx.V = (int)((_v4 ^ _v5) & (_v4 ^ _v6)) < 0;
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _a1 = ctx.R7;
            uint _b1 = 0x0;
            uint _r1 = _a1 + _b1;
            ctx.N = (int)_r1 < 0;
            ctx.Z = _r1 == 0;
            ctx.C = _r1 < _a1;
            ctx.V = (int)((_a1 ^ _r1) & (_b1 ^ _r1)) < 0;
            ctx.R0 = _r1;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8093185;
            // Rebuilds the entries at R7 from the reordered buffer.
            Funcs.unk_LinkedSequencesToMoves4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8093184)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 0x0;
            ctx.R5 = 0x80;
            ctx.R4 = 0x7f;
            // R2 walks the entries and R1 counts them. If no entry carries the mark, R8 still
            // holds the input index.
            ctx.R2 = ctx.R7;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R3 = Read8(ctx.R2 + 0x0, 1075331096);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R3;
                uint _a2 = ctx.R0;
                ctx.Z = _a2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    uint _a3 = ctx.R4;
                    uint _b2 = 0x0;
                    uint _r2 = _a3 + _b2;
                    ctx.C = _r2 < _a3;
                    ctx.V = (int)((_a3 ^ _r2) & (_b2 ^ _r2)) < 0;
                    ctx.R0 = _r2;
                    // Clears the mark bit. The found index is then stored in R8 as the result.
                    uint _r3 = ctx.R0 & ctx.R3;
                    ctx.N = (int)_r3 < 0;
                    ctx.Z = _r3 == 0;
                    ctx.R0 = _r3;
                    Write8(ctx.R2 + 0x0, (byte)ctx.R0);
                    ctx.R8 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 0x8;
                ctx.R1 = ctx.R1 + 0x1;
                uint _v7 = ctx.R1;
                uint _v8 = 0x3;
                uint _v9 = _v7 - _v8;
                ctx.N = (int)_v9 < 0;
                ctx.Z = _v9 == 0;
                ctx.C = _v7 >= _v8;
                ctx.V = (int)((_v7 ^ _v8) & (_v7 ^ _v9)) < 0;
                // Breaks once R1 > 3, so only entries 0 to 3 are checked.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            while (true);
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R0 = ctx.R8;
            // Releases the 0x80-byte buffer before the saved registers are popped.
            ctx.R13 = ctx.R13 + 0x80;
            uint _base1 = ctx.R13;
            uint _a4 = _base1;
            ctx.R3 = Read32(_a4 + 0x0, 3169893616);
            ctx.R13 = _base1 + 0x4;
            ctx.R8 = ctx.R3;
            uint _base2 = ctx.R13;
            uint _a5 = _base2;
            ctx.R4 = Read32(_a5 + 0x0, 1191724808);
            ctx.R5 = Read32(_a5 + 0x4, 1191724808);
            ctx.R6 = Read32(_a5 + 0x8, 1191724808);
            ctx.R7 = Read32(_a5 + 0xC, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_a5, 4);
            ctx.R13 = _base2 + 0x10;
            uint _base3 = ctx.R13;
            uint _a6 = _base3;
            ctx.R1 = Read32(_a6 + 0x0, 0);
            ctx.R13 = _base3 + 0x4;
            uint _dst = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_dst, (_dst & 1) != 0);
            if ((_dst & 0xFFFFFFFE) != fnend)
            {
                // An address inside this routine raises JumpError; any other address is followed
                // through IndirectJump.
                if ((_dst & 0xFFFFFFFE) >= 0x8093132 && (_dst & 0xFFFFFFFE) < 0x80931b6) throw Recomp.JumpError("unk_SetMoveToFirstInLinkedSequence4", 0x080931b4, _dst);
                Recomp.IndirectJump(ctx, _dst);
            }
        }
    }
}
