/*
 * Both routines work on a structure reached through a pointer stored at the fixed address
 * 0x0203B0D8, using the shared register context, emulated memory and a cycle counter.
 * FrameUpdateDungeonStatusSprites does nothing while that pointer is zero. Otherwise it takes a
 * counter from the structure's first word and uses it modulo 4 to choose a group of four
 * LoadStatusGraphics indices. It then walks 22 entries of 64 bytes, calling UpdateStatusSprite
 * twice for each flagged entry, and finally increments the counter so the next call picks the next
 * group. AddPokemonDungeonSprite fills a slot from GetFirstFreeSlot, unless GetSpriteById already
 * finds the id. Both save R4–R7, the link value and R8 on the emulated stack, and restore them in
 * reverse order on exit.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 as an argument that is passed unchanged as the third argument (R2) to every
        /// UpdateStatusSprite call. Returns no value; the stored counter is its only lasting change
        /// besides what its callees do.
        /// </summary>
        public static void FrameUpdateDungeonStatusSprites(RecompContext ctx)
        {
            // The return address with bit 0 cleared, kept so the epilogue can tell a plain return
            // from a jump elsewhere.
            uint _retAddr = ctx.R14 & ~1u;
            // Every block adds its cost to Scheduler.Cycles, and pending events are handled before
            // any work once the count reaches Scheduler.NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and the link value as one 20-byte block with R4 at the lowest
                // address. The cost is reduced by CPUTiming.SequentialSaving for the five
                // consecutive words.
                uint _sp = ctx.R13;
                uint _base = _sp - 20u;
                Memory.Write32(_base + 0u, ctx.R4);
                Memory.Write32(_base + 4u, ctx.R5);
                Memory.Write32(_base + 8u, ctx.R6);
                Memory.Write32(_base + 12u, ctx.R7);
                Memory.Write32(_base + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_base, 5);
                ctx.R13 = _sp - 20u;
            }
            // R8 cannot be stored directly, so it is copied through R7 and pushed as a separate
            // word, below the block above. The epilogue pops it first.
            ctx.R7 = ctx.R8;
            {
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 4u, ctx.R7);
                ctx.R13 = _sp - 4u;
            }
            // The argument moves into R8, which is restored on exit, so it is still available
            // after each call and in every loop iteration.
            ctx.R8 = ctx.R0;
            ctx.R0 = 0x0203B0D8u;
            // R0 now holds the structure pointer; a zero pointer goes straight to the epilogue, so
            // nothing is loaded and the counter is not touched.
            ctx.R0 = Loads.Word(ctx.R0, 3496988783u);
            {
                uint _a = ctx.R0;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R1 is the counter in the structure's first word. R0 keeps a copy so a negative
            // counter can be biased before the shift.
            ctx.R1 = Loads.Word(ctx.R0, 687876352u);
            ctx.R0 = ctx.R1;
            {
                uint _a = ctx.R1;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // The signed greater-or-equal test after comparing with zero; only negative counters
            // fall through to add 3.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L32;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Adding 3 makes the arithmetic shift below round toward zero instead of down.
            ctx.R0 = ctx.R1 + 3u;
L32:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Together with the subtraction, this yields the counter's signed remainder by 4, with
            // the counter's sign. For 7: 7>>2=1, 1<<2=4, 7−4=3. For −5: (−5+3)>>2=−1, −1<<2=−4,
            // −5−(−4)=−1. The result therefore lies in −3..3.
            ctx.R0 = (uint)((int)ctx.R0 >> 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R1 - ctx.R0;
            {
                uint _a = ctx.R0;
                uint _b = 1u;
                uint _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // Remainder 1 selects graphics 5–8.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = ctx.R0;
                uint _b = 1u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // The signed greater-than test: remainders 2 and 3 are checked at L36.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L36;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = ctx.R0;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // Remainder 0 selects graphics 1–4.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Only a negative remainder arrives here; it skips graphics loading and goes straight
            // to the entry walk.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
L36:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = ctx.R0;
                uint _b = 2u;
                uint _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // Remainder 2 selects graphics 9–12.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = ctx.R0;
                uint _b = 3u;
                uint _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // Remainder 3 selects graphics 13–16.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            // No other remainder reaches this point; the default also skips loading.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
// Each LoadStatusGraphics call gets the graphics index in R0 and 1 in R1.
L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x1u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the address after the call with bit 0 set. After the call, the
            // method returns early while Recomp.IsUnwinding is set, unless Recomp.TryResumeAt
            // accepts the same address with bit 0 cleared.
            ctx.R14 = 0x800f817;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f816u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x2u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f81f;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f81eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x3u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f827;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f826u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The group's fourth index is left in R0, and the shared call at L2 loads it.
            ctx.R0 = 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
// Group for remainder 1: 5, 6 and 7 here, then 8 through L2.
L3:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x5u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f833;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f832u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x6u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f83b;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f83au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x7u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f843;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f842u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
// Group for remainder 2: 9, 10 and 11 here, then 12 at L2, which this block falls into instead of
// branching.
L9:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x9u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f84f;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f84eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xAu;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f857;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f856u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xBu;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f85f;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f85eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0xCu;
// Shared last call for the remainder 0, 1 and 2 groups. R0 was set by whichever block jumped here.
L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f867;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f866u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
// Group for remainder 3. All four calls are made here, then execution falls into the entry walk.
L5:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xDu;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f871;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f870u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xEu;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f879;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f878u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xFu;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f881;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f880u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x10u;
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f889;
            RecompiledFuncs.Funcs.LoadStatusGraphics(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f888u)) return;
// Every path except a zero pointer reaches the walk, whether or not graphics were loaded.
L4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R5 is the entry index. R6 is the byte offset of that entry's flag byte, which starts
            // at 4 and grows by 64 per entry.
            ctx.R5 = 0x0u;
            ctx.R6 = 0x4u;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                // Events are polled once per iteration, so a long walk still lets scheduled events
                // run.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The structure pointer is read again on every iteration and not cached. R7 keeps
                // the address, and the counter update after the loop reuses it.
                ctx.R7 = 0x0203B0D8u;
                ctx.R4 = Loads.Word(ctx.R7, 404756512u);
                // Flag address = pointer + index·64 + 4; index 3 reads the byte at pointer+196.
                ctx.R0 = ctx.R5 << 6;
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3490369546u);
                {
                    uint _v = ctx.R0;
                    ctx.Z = _v == 0;
                }
                // A zero flag skips both updates for this entry.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L77;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 becomes the same address as the flag byte just tested, and it is passed as
                // the entry. R4 is read again for the second call.
                ctx.R4 = ctx.R4 + ctx.R6;
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                {
                    uint _r = 0u;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                // First update: entry in R0, 0 in R1, the method's argument in R2.
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800f8a7;
                RecompiledFuncs.Funcs.UpdateStatusSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f8a6u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _r = _a + _b;
                    ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                {
                    uint _r = 1u;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                // Second update: same entry and argument, with 1 in R1.
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800f8b1;
                RecompiledFuncs.Funcs.UpdateStatusSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f8b0u)) return;
L77:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Advances to the next entry. The loop leaves once the index passes 21 (signed),
                // so entries 0 through 21 are visited: 22 in all.
                ctx.R6 = ctx.R6 + 64u;
                ctx.R5 = ctx.R5 + 1u;
                {
                    uint _a = ctx.R5;
                    uint _b = 21u;
                    uint _r = _a - _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
            // R1 is the structure pointer and R0 its first word, the counter used above. The
            // counter is incremented and written back, so successive calls cycle through
            // remainders 0, 1, 2, 3.
            ctx.R1 = Loads.Word(ctx.R7, 805384193u);
            ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
            {
                uint _a = ctx.R0;
                uint _b = 1u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Memory.Write32(ctx.R1 + 0u, ctx.R0);
// Shared exit. The zero-pointer check jumps here directly, skipping the counter increment.
L1:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint _sp = ctx.R13;
                // R8 was pushed last, so it is popped first, through R3.
                ctx.R3 = Memory.Read32(_sp + 0u, 3169893616u);
                ctx.R13 = _sp + 4u;
                ctx.R8 = ctx.R3;
            }
            {
                uint _sp = ctx.R13;
                // Restores R4–R7 from the 20-byte block, leaving the saved link value on top of
                // the stack.
                ctx.R4 = Memory.Read32(_sp + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(_sp + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_sp + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(_sp + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16u;
            }
            {
                uint _sp = ctx.R13;
                // The saved link value is popped into R0, so R0 holds the return address on exit
                // rather than a result.
                ctx.R0 = Memory.Read32(_sp + 0u, 0u);
                ctx.R13 = _sp + 4u;
            }
            {
                uint _dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_dest, (_dest & 1u) != 0u);
                // A destination equal to the entry link value, ignoring bit 0, is a normal return.
                // Any other destination is dispatched through Recomp.IndirectJump.
                if ((_dest & ~1u) != _retAddr)
                {
                    // A destination within the 254 bytes starting at this constant raises
                    // Recomp.JumpError instead of being dispatched.
                    if ((_dest & ~1u) - 134281170u < 254u)
                        throw Recomp.JumpError(nameof(FrameUpdateDungeonStatusSprites), 134281416u, _dest);
                    Recomp.IndirectJump(ctx, _dest);
                    return;
                }
            }
        }

        /// <summary>
        /// Arguments: R0 is the id, R1 a value whose low 16 bits are stored sign-extended, R2 a
        /// pointer to a word to copy, and R3 a byte to store. The slot is filled only when the
        /// structure pointer is non-zero, GetSpriteById returns zero for the id, and
        /// GetFirstFreeSlot returns a non-zero slot address. Otherwise the method returns with no
        /// memory changed except the stack.
        /// </summary>
        public static void AddPokemonDungeonSprite(RecompContext ctx)
        {
            uint _retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Same frame layout as the routine above: R4–R7 and the link value in one 20-byte
                // block, then R8 in its own word.
                uint _sp = ctx.R13;
                uint _base = _sp - 20u;
                Memory.Write32(_base + 0u, ctx.R4);
                Memory.Write32(_base + 4u, ctx.R5);
                Memory.Write32(_base + 8u, ctx.R6);
                Memory.Write32(_base + 12u, ctx.R7);
                Memory.Write32(_base + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_base, 5);
                ctx.R13 = _sp - 20u;
            }
            ctx.R7 = ctx.R8;
            {
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 4u, ctx.R7);
                ctx.R13 = _sp - 4u;
            }
            // The arguments are moved into R5–R8 so they are still available after both calls.
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R2;
            ctx.R8 = ctx.R3;
            // Shifting left then arithmetically right by 16 sign-extends the low halfword:
            // R1=0x0001FFFF gives R6=0xFFFFFFFF, and 0x00007FFF gives 0x00007FFF.
            ctx.R1 = ctx.R1 << 16;
            ctx.R6 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = 0x0203B0D8u;
            // A zero structure pointer returns without touching any slot.
            ctx.R0 = Loads.Word(ctx.R0, 3491483675u);
            {
                uint _a = ctx.R0;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _a = ctx.R5;
                uint _b = 0u;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f8ef;
            // Looks up the id, which is passed in R0.
            RecompiledFuncs.Funcs.GetSpriteById(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f8eeu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            {
                uint _a = ctx.R4;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // A non-zero result means the id already has a sprite, and nothing is added.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f8f9;
            // Reached only when the lookup returned zero, so R4 is zero from here on.
            RecompiledFuncs.Funcs.GetFirstFreeSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800f8f8u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            {
                uint _a = ctx.R1;
                uint _b = 0u;
                uint _r = _a - _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            // A zero slot address means no slot is free; the method returns without writing.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 1, 13, 0);
            {
                uint _r = 1u;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            // Fills the slot at R1. Byte 0 is set to 1, then the id goes at +4, the sign-extended
            // halfword at +8, and zero (R4) at +12.
            Memory.Write8(ctx.R1 + 0u, (byte)ctx.R0);
            Memory.Write32(ctx.R1 + 4u, ctx.R5);
            Memory.Write16(ctx.R1 + 8u, (ushort)ctx.R6);
            Memory.Write32(ctx.R1 + 12u, ctx.R4);
            // The word that the R2 argument points to is copied to +20. The low byte of the R3
            // argument goes to +17.
            ctx.R0 = Loads.Word(ctx.R7, 1178617408u);
            Memory.Write32(ctx.R1 + 20u, ctx.R0);
            ctx.R0 = ctx.R8;
            Memory.Write8(ctx.R1 + 17u, (byte)ctx.R0);
            ctx.R0 = 0x080d3564u;
            // A word read from a fixed address is stored at both +28 and +24.
            ctx.R0 = Loads.Word(ctx.R0, 1636327816u);
            Memory.Write32(ctx.R1 + 28u, ctx.R0);
            Memory.Write32(ctx.R1 + 24u, ctx.R0);
            // R4 is still the zero lookup result, so words +40 through +52 are cleared.
            Memory.Write32(ctx.R1 + 40u, ctx.R4);
            Memory.Write32(ctx.R1 + 44u, ctx.R4);
            Memory.Write32(ctx.R1 + 48u, ctx.R4);
            Memory.Write32(ctx.R1 + 52u, ctx.R4);
// Shared exit for the early returns and the filled slot; it restores registers in reverse push
// order.
L3:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint _sp = ctx.R13;
                ctx.R3 = Memory.Read32(_sp + 0u, 3169893616u);
                ctx.R13 = _sp + 4u;
                ctx.R8 = ctx.R3;
            }
            {
                uint _sp = ctx.R13;
                ctx.R4 = Memory.Read32(_sp + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(_sp + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_sp + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(_sp + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16u;
            }
            {
                uint _sp = ctx.R13;
                ctx.R0 = Memory.Read32(_sp + 0u, 0u);
                ctx.R13 = _sp + 4u;
            }
            {
                uint _dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_dest, (_dest & 1u) != 0u);
                // Same return check as the other routine: a match with the entry link value
                // returns normally, and anything else is dispatched indirectly.
                if ((_dest & ~1u) != _retAddr)
                {
                    // A destination within the 98 bytes starting at this constant raises
                    // Recomp.JumpError instead.
                    if ((_dest & ~1u) - 134281426u < 98u)
                        throw Recomp.JumpError(nameof(AddPokemonDungeonSprite), 134281512u, _dest);
                    Recomp.IndirectJump(ctx, _dest);
                    return;
                }
            }
        }
    }
}
