/*
 * Performs 2·n random swaps of 32-bit words in an array whose address arrives in R0 and whose
 * element count n arrives in R1. Each pass calls DungeonRandInt(n) twice to pick the two slots. R7
 * keeps the array base, R5 keeps n and R6 counts passes across the calls. Cycle costs go to
 * Scheduler.Cycles, and pending events are serviced whenever the count reaches NextEvent.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShuffleSpawnPositions(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared, compared with the popped address at
            // exit.
            uint _r14_0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _temp_0_0 = ctx.R13;
            // Room for five words: R4–R7 and R14, restored in the same order at exit.
            uint _temp_1_0 = _temp_0_0 - 20u;
            Memory.Write32(_temp_1_0 + 0, ctx.R4);
            Memory.Write32(_temp_1_0 + 4, ctx.R5);
            Memory.Write32(_temp_1_0 + 8, ctx.R6);
            Memory.Write32(_temp_1_0 + 12, ctx.R7);
            Memory.Write32(_temp_1_0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp_1_0, 5);
            ctx.R13 = _temp_0_0 - 20u;
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 << 1;
                uint _temp_42_0 = ctx.R6;
                uint _temp_43_0 = ctx.R0;
                // Signed compare of pass counter against 2n; N==V means R6 >= 2n, so n=3 runs
                // passes 0 to 5 (six swaps) and n=0 exits before any call.
                uint _temp_44_0 = _temp_42_0 - _temp_43_0;
                ctx.N = (int)(_temp_44_0) < 0;
                ctx.Z = _temp_44_0 == 0;
                ctx.C = _temp_42_0 >= _temp_43_0;
                ctx.V = (int)((_temp_42_0 ^ _temp_43_0) & (_temp_42_0 ^ _temp_44_0)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint _temp_2_0 = ctx.R5;
                uint _temp_3_0 = 0u;
                // Adding zero copies n into R0 as DungeonRandInt's argument while setting flags.
                uint _temp_4_0 = _temp_2_0 + _temp_3_0;
                ctx.N = (int)(_temp_4_0) < 0;
                ctx.Z = _temp_4_0 == 0;
                ctx.C = _temp_4_0 < _temp_2_0;
                ctx.V = (int)((_temp_2_0 ^ _temp_4_0) & (_temp_3_0 ^ _temp_4_0)) < 0;
                ctx.R0 = _temp_4_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address carries bit 0 for Thumb; resumption after unwinding uses the even
                // address.
                ctx.R14 = 0x0804FEE1;
                Funcs.DungeonRandInt(ctx);
                // If unwinding cannot resume here, the function returns at once, skipping the
                // remaining swaps and the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804FEE0)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                uint _temp_7_0 = ctx.R5;
                uint _temp_8_0 = 0u;
                uint _temp_9_0 = _temp_7_0 + _temp_8_0;
                ctx.N = (int)(_temp_9_0) < 0;
                ctx.Z = _temp_9_0 == 0;
                ctx.C = _temp_9_0 < _temp_7_0;
                ctx.V = (int)((_temp_7_0 ^ _temp_9_0) & (_temp_8_0 ^ _temp_9_0)) < 0;
                ctx.R0 = _temp_9_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804FEE9;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804FEE8)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 2, 2);
                // Slot address is base + 4·index, e.g. index 2 with base B gives B+8.
                ctx.R4 = ctx.R4 << 2;
                ctx.R4 = ctx.R4 + ctx.R7;
                ctx.R2 = Loads.Word(ctx.R4, 432019904u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R1 = Loads.Word(ctx.R0, 1610768386u);
                // Both words are read before either write, so equal indices just rewrite the same
                // value.
                Memory.Write32(ctx.R4, ctx.R1);
                Memory.Write32(ctx.R0, ctx.R2);
                ctx.R6 = ctx.R6 + 0x1;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _temp_48_0 = ctx.R13;
            uint _temp_49_0 = _temp_48_0;
            ctx.R4 = Memory.Read32(_temp_49_0 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(_temp_49_0 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_temp_49_0 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_temp_49_0 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_temp_49_0, 4);
            // Pops R4–R7; the saved R14 is still on the stack and is popped next into R0.
            ctx.R13 = _temp_48_0 + 16;
            uint _temp_51_0 = ctx.R13;
            uint _temp_52_0 = _temp_51_0;
            ctx.R0 = Memory.Read32(_temp_52_0 + 0, 0u);
            ctx.R13 = _temp_51_0 + 0x4;
            uint _ret_22 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_ret_22, (_ret_22 & 1) != 0);
            // A popped address other than the entry one raises JumpError if it lies inside this
            // function's range, otherwise it is followed as an indirect jump.
            if ((_ret_22 & ~1u) != _r14_0) { if ((_ret_22 & ~1u) - 0x0804FED2u < (0x0804FF06u - 0x0804FED2u)) { throw Recomp.JumpError("ShuffleSpawnPositions", 0x0804FF04, _ret_22); } Recomp.IndirectJump(ctx, _ret_22); return; }
            return;
        }
    }
}
