/*
 * Updates a block of fields reached through R7 (the word at 33797144 plus 98792) from values in a
 * second structure. Palette-table calls, writes into the 16-bit array at 33730616 and several
 * helper calls run only when a cached halfword between R7+54 and R7+64 differs from its new value,
 * and that cache is then updated. Everything runs on the shared RecompContext registers: R4–R10
 * and R14 are pushed on entry and popped on exit, and one local flag word sits at [SP]. R8, R9 and
 * R10 carry three inputs read near the top through the whole method. Each block adds its cost to
 * Scheduler.Cycles, and each callee's return is checked against Recomp.IsUnwinding before
 * execution goes on.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_803FB74(RecompContext ctx)
        {
            // Keeps the caller's return address with the low bit cleared. The epilogue compares
            // the popped return address with it to choose between a plain return and an indirect
            // jump.
            uint bl_lr_save = (uint)ctx.R14 & ~1u;
            // Charges the entry block's cycles and services any scheduler events that are due
            // before register or memory work starts.
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(9, 5, 8, 4, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 in ascending order into the 20 bytes below SP. The pop at the
            // end reads them back in the same order, so the two sequences must stay in step.
            uint _sp = (uint)ctx.R13;
            uint _addr = _sp -  20;
            Memory.Write32(_addr +  0, (uint)ctx.R4);
            Memory.Write32(_addr +  4, (uint)ctx.R5);
            Memory.Write32(_addr +  8, (uint)ctx.R6);
            Memory.Write32(_addr + 12, (uint)ctx.R7);
            Memory.Write32(_addr + 16, (uint)ctx.R14);
            // Returns the cycles that SequentialSaving computes for a 5-word burst at this
            // address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
            ctx.R13 -=  20;
            // R8–R10 are copied into R5–R7 so they can be pushed as ordinary words. The epilogue
            // pops them into R3–R5 and moves them back to R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp1 = (uint)ctx.R13;
            uint _addr1 = _sp1 -  12;
            Memory.Write32(_addr1 +  0, (uint)ctx.R5);
            Memory.Write32(_addr1 +  4, (uint)ctx.R6);
            Memory.Write32(_addr1 +  8, (uint)ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr1, 3);
            ctx.R13 -=  12;
            // Reserves one word at [SP] as a local flag, read again after the first palette
            // choice.
            ctx.R13 -= 4;
            // R7 becomes the base pointer for every cached field below. Fields at R7+16, +42 and
            // +46 are read, and halfwords from R7+54 to R7+66 are compared and rewritten.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 407312455);
            ctx.R1 = 98792;
            ctx.R7 = ctx.R0 + ctx.R1;
            ctx.R4 = 0;
            ctx.R2 = 0;
            // The local flag starts at 0 because R2 is 0 here. It becomes 1 only when
            // FixedPointToInt returns zero.
            Memory.Write32((uint)ctx.R13, (uint)ctx.R2);
            // Follows R7+16 and then +112 to a second structure. From it, R9 takes the signed
            // halfword at +14, R8 the signed halfword at +16 and R10 the byte at +9. These stay in
            // R8–R10 until the epilogue.
            ctx.R0 = Loads.Word(ctx.R7 + 16, 554574094);
            ctx.R0 = Loads.Word(ctx.R0 + 112, 1581473347);
            ctx.R1 = 14;
            ctx.R3 = Loads.SignedHalfword((uint)ctx.R0 + (uint)ctx.R1, 588260112);
            ctx.R9 = ctx.R3;
            ctx.R3 = 16;
            ctx.R2 = Loads.SignedHalfword((uint)ctx.R0 + (uint)ctx.R3, 2051111489);
            ctx.R8 = ctx.R2;
            ctx.R1 = Memory.Read8((uint)ctx.R0 + 9, 571351566);
            ctx.R10 = ctx.R1;
            ctx.R2 = 14;
            // Re-reads the +14 halfword, the same value as R9, for the comparison that follows.
            ctx.R1 = Loads.SignedHalfword((uint)ctx.R0 + (uint)ctx.R2, 3708280071);
            uint lhs, rhs, res;
            lhs = ctx.R1;
            res = lhs - 0u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0u;
            ctx.V = (int)(lhs & (lhs ^ res)) < 0;
            // R4 ends as 1 only when 0 < R9 <= R8/4. When R9 is zero or negative the whole test is
            // skipped and R4 stays 0.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                lhs = ctx.R0;
                res = lhs - 0u;
                ctx.N = (int)res < 0;
                ctx.V = (int)(lhs & (lhs ^ res)) < 0;
                // Signed division of R8 by 4 that rounds toward zero: negatives get 3 added before
                // the arithmetic shift. Example: R8 = -5 gives (-5+3)>>2 = -1, and R8 = 10 gives
                // 2.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> (int)(2));
                lhs = ctx.R1;
                rhs = ctx.R0;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // The branch is taken when R9 > R8/4, which leaves R4 at 0; otherwise R4 = 1.
                // Example: R9 = 2 and R8 = 10 give 2 <= 2, so R4 = 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 1, 2);
            ctx.R0 = Loads.Word(ctx.R7 + 16, 597566366);
            ctx.R0 = Loads.Word(ctx.R0 + 112, 5963867);
            // 158 << 1 = 316, so the word passed to FixedPointToInt in R0 comes from the second
            // structure at +316.
            ctx.R3 = 158;
            ctx.R3 = ctx.R3 << (int)(1);
            lhs = ctx.R0;
            rhs = ctx.R3;
            res = lhs + rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0u;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            ctx.R0 = Loads.Word(ctx.R0, 4232313923);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address execution resumes at after the call. If the callee leaves
            // Recomp.IsUnwinding set and TryResumeAt cannot resume here, the method returns at
            // once without running its epilogue. The same guard follows every call below.
            ctx.R14 = 134478795;
            Funcs.FixedPointToInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478794)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero result from FixedPointToInt sets the local flag at [SP] to 1; any other
            // result leaves it 0.
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 1;
                Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Choosing R5 and R6: both become 32 when R4 is 1 and bit 4 (value 16) of the word at
            // 33746380 is set. Otherwise both become 0. Either way, the next block can raise both
            // to 48.
            ctx.Z = ctx.R4 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33746380;
                ctx.R0 = Loads.Word(ctx.R0, 1074282504);
                ctx.R1 = 16;
                ctx.R0 = (uint)ctx.R0 & (uint)ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 32;
                    ctx.R6 = 32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // Reached when R4 is 0 or the tested bit is clear; the 32 path jumps past it.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R5 = 0;
            ctx.R6 = 0;
L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the local flag back. When the flag is set and the same bit 4 is set, both R5
            // and R6 become 48, replacing 32 or 0.
            ctx.R1 = Loads.Word(ctx.R13, 3490172935);
            ctx.Z = ctx.R1 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33746380;
                ctx.R0 = Loads.Word(ctx.R0, 1074282504);
                ctx.R1 = 16;
                ctx.R0 = (uint)ctx.R0 & (uint)ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 48;
                    ctx.R6 = 48;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // When R5 is still 0, a nonzero byte at R7+42 gives 96. Failing that, a nonzero byte
            // at offset 11 of the structure that the word at 33797228 points to gives 64. If both
            // bytes are zero, R5 stays 0.
            ctx.Z = ctx.R5 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 42;
                ctx.R0 = Memory.Read8((uint)ctx.R0, 3489910787);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 96;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33797228;
                ctx.R0 = Loads.Word(ctx.R0, 671098880);
                ctx.R0 = Memory.Read8((uint)ctx.R0 + 11, 3489714176);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 64;
                }
            }
L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R6 gets only the second fallback (64 from the same byte at offset 11). The R7+42
            // test does not apply to it, so R5 and R6 can differ, for example 96 and 0.
            ctx.Z = ctx.R6 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33797228;
                ctx.R0 = Loads.Word(ctx.R0, 671098880);
                ctx.R0 = Memory.Read8((uint)ctx.R0 + 11, 3489714176);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 64;
                }
            }
            // The halfword at R7+54 caches the last R5 applied. Palette calls run only when the
            // two differ, and the new value is stored before the calls. The sign-extended halfword
            // is compared with the full register.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 54;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R7 + (uint)ctx.R2, 3491221527);
            ctx.Z = ctx.R0 - ctx.R5 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                Memory.Write16(ctx.R7 + 54, (ushort)ctx.R5);
                // R5 becomes a byte offset (the value times 4) into the table at 33738856, and R4
                // holds the table base. Four consecutive words from there are passed in R1, with
                // R0 = 252, 253, 254 and 255. Example: R5 = 32 gives R1 = base+128, +132, +136 and
                // +140.
                ctx.R5 = ctx.R5 << (int)(2);
                ctx.R4 = 33738856;
                lhs = ctx.R5;
                rhs = ctx.R4;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 252;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478935;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478934)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R4 and R5 are read again after the call, so this relies on the callee keeping
                // them, as the ARM calling convention requires for R4–R11.
                ctx.R1 = ctx.R4 + 4;
                lhs = ctx.R5;
                rhs = ctx.R1;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 253;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478945;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478944)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 8;
                lhs = ctx.R5;
                rhs = ctx.R1;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 254;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478957;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478956)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 12;
                // R5 ends as the address of the fourth entry and is reassigned before its next
                // read.
                ctx.R5 = ctx.R5 + ctx.R4;
                ctx.R0 = 255;
                res = ctx.R5;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478969;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478968)) return;
            }
            // Same pattern for R6 against the cache at R7+56, with the same table and indices
            // 252–255, but each call goes to nullsub_5.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = 56;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R7 + (uint)ctx.R3, 3491221527);
            ctx.Z = ctx.R0 - ctx.R6 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                Memory.Write16(ctx.R7 + 56, (ushort)ctx.R6);
                // Here R5 is computed from R6, not from its own value.
                ctx.R5 = ctx.R6 << (int)(2);
                ctx.R4 = 33738856;
                lhs = ctx.R5;
                rhs = ctx.R4;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 252;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478991;
                Funcs.nullsub_5(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134478990)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R4 + 4;
                lhs = ctx.R5;
                rhs = ctx.R1;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 253;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479001;
                Funcs.nullsub_5(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479000)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 8;
                lhs = ctx.R5;
                rhs = ctx.R1;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 254;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479013;
                Funcs.nullsub_5(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479012)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 12;
                ctx.R5 = ctx.R5 + ctx.R4;
                ctx.R0 = 255;
                res = ctx.R5;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479025;
                Funcs.nullsub_5(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479024)) return;
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 3, 3, 4, 3);
            // R5 now becomes the base of the halfword array at 33730616 that the rest of the
            // method fills. R2 is the same structure pointer read at the start.
            ctx.R5 = 33730616;
            ctx.R0 = 33797144;
            ctx.R2 = Loads.Word(ctx.R0, 403773457);
            ctx.R0 = 1605;
            ctx.R1 = ctx.R2 + ctx.R0;
            ctx.R3 = 20;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R2 + (uint)ctx.R3, 407246918);
            ctx.R1 = Memory.Read8((uint)ctx.R1, 557457722);
            // R6 = the signed halfword at R2+20 plus the byte at R2+1605.
            ctx.R6 = ctx.R0 + ctx.R1;
            ctx.R1 = 58;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R7 + (uint)ctx.R1, 875443246);
            // R4 = R7+46. The byte there is passed in R2 to every later sub_803FE30, sub_803FF18
            // and sub_803FA4C call.
            ctx.R4 = ctx.R7;
            ctx.R4 = ctx.R4 + 46;
            // Compares the cache at R7+58 with R6. On a change the cache is stored and array
            // entries from R5+2 are rewritten.
            ctx.Z = ctx.R0 - ctx.R6 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                Memory.Write16(ctx.R7 + 58, (ushort)ctx.R6);
                ctx.R3 = 1604;
                lhs = ctx.R2;
                rhs = ctx.R3;
                res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                // The byte at R2+1604 is passed to IsStairDirectionUp. R2 still holds the
                // structure pointer because nothing in between reassigns it.
                ctx.R0 = Memory.Read8((uint)ctx.R0, 4193516019);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479067;
                Funcs.IsStairDirectionUp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479066)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low 8 bits of the result are tested, since shifting left by 24 discards
                // the rest. A nonzero byte writes 0 to R5+2, and a zero byte writes 62142.
                ctx.R0 = ctx.R0 << (int)24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 62142;
                ctx.R0 = ctx.R1;
L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                Memory.Write16(ctx.R5 + 2, (ushort)ctx.R0);
                lhs = ctx.R6;
                rhs = 9u;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // When R6 > 9 (signed), sub_803FE30 gets R3 = 0 and 62136 goes to R5+8. When R6 <=
                // 9, it gets R3 = 1 and 62136 goes to R5+6. Both calls pass R0 = R6 and R1 = R5+4.
                // Example: R6 = 12 takes the +8 path, and R6 = 5 takes the +6 path.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5 + 4;
                    ctx.R4 = ctx.R7;
                    ctx.R4 = ctx.R4 + 46;
                    ctx.R2 = Memory.Read8((uint)ctx.R4, 587277057);
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R6;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R3 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134479127;
                    Funcs.sub_803FE30(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479126)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R2 = 62136;
                    ctx.R0 = ctx.R2;
                    Memory.Write16(ctx.R5 + 6, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R1 = ctx.R5 + 4;
                ctx.R4 = ctx.R7;
                ctx.R4 = ctx.R4 + 46;
                ctx.R2 = Memory.Read8((uint)ctx.R4, 587211520);
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R6;
                ctx.N = false;
                ctx.Z = true;
                ctx.R3 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479161;
                Funcs.sub_803FE30(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479160)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                ctx.R3 = 62136;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);
            }
L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Compares the cache at R7+60 with R10, the byte read from +9 at the start. On a
            // change it writes 62137 and 62138 at R5+10 and R5+12, then calls sub_803FE30 with R0
            // = R10, R1 = R5+14 and R3 = 0.
            ctx.R1 = 60;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R7 + (uint)ctx.R1, 3490631694);
            ctx.Z = ctx.R0 - ctx.R10 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 4, 2, 1);
                ctx.R2 = ctx.R10;
                Memory.Write16(ctx.R7 + 60, (ushort)ctx.R2);
                ctx.R3 = 62137;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R5 + 10, (ushort)ctx.R0);
                ctx.R1 = 62138;
                ctx.R0 = ctx.R1;
                Memory.Write16(ctx.R5 + 12, (ushort)ctx.R0);
                ctx.R1 = ctx.R5;
                lhs = ctx.R1;
                rhs = 14u;
                res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                // R4 still points at R7+46 on every path that reaches here.
                ctx.R2 = Memory.Read8((uint)ctx.R4, 587211520);
                ctx.R0 = ctx.R10;
                ctx.N = false;
                ctx.Z = true;
                ctx.R3 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479205;
                Funcs.sub_803FE30(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479204)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Compares the cache at R7+62 with R9. On a change it writes 62139 and 62140 at R5+18
            // and R5+20, then calls sub_803FF18 with R1 = R5+22. Unlike the earlier caches, R7+62
            // is not updated here but after sub_803FA4C.
            ctx.R2 = 62;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R7 + (uint)ctx.R2, 3490435083);
            ctx.Z = ctx.R0 - ctx.R9 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 4, 1, 2);
                ctx.R3 = 62139;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R5 + 18, (ushort)ctx.R0);
                ctx.R1 = 62140;
                ctx.R0 = ctx.R1;
                Memory.Write16(ctx.R5 + 20, (ushort)ctx.R0);
                ctx.R1 = ctx.R5;
                lhs = ctx.R1;
                rhs = 22u;
                res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.R2 = Memory.Read8((uint)ctx.R4, 4026593280);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479237;
                Funcs.sub_803FF18(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479236)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R6 = R7+64, the cache for R8. It follows the same pattern, with 62141 at R5+28 and
            // R1 = R5+30, and it too is updated only after sub_803FA4C.
            ctx.R6 = ctx.R7;
            ctx.R6 = ctx.R6 + 64;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R6 + (uint)ctx.R2, 3490238472);
            lhs = ctx.R0;
            rhs = ctx.R8;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                ctx.R3 = 62141;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R5 + 28, (ushort)ctx.R0);
                ctx.R1 = ctx.R5;
                lhs = ctx.R1;
                rhs = 30u;
                res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
                ctx.R2 = Memory.Read8((uint)ctx.R4, 4026593280);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134479267;
                Funcs.sub_803FF18(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479266)) return;
            }
            // Called on every run, with R0 = R9, R1 = R8 and R2 = the R7+46 byte, before the R7+62
            // and R7+64 caches take the new values.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = Memory.Read8((uint)ctx.R4, 1178682945);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134479277;
            Funcs.sub_803FA4C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134479276)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            // Stores R8 at R7+64 (through R6) and R9 at R7+62, so later runs skip the calls above
            // unless these values change.
            ctx.R0 = ctx.R8;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            ctx.R1 = ctx.R9;
            Memory.Write16(ctx.R7 + 62, (ushort)ctx.R1);
            // R7+66 gets R8 / 8 rounded up for non-negative R8: a bias of 7 before the shift for
            // negatives, then +1 when any of the low three bits is set. Example: R8 = 20 gives 2,
            // and 20 & 7 = 4, so the result is 3; R8 = 16 stays 2.
            ctx.R0 = ctx.R8;
            lhs = ctx.R0;
            res = lhs - 0u;
            ctx.N = (int)res < 0;
            ctx.V = (int)(lhs & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 7;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            ctx.R1 = (uint)((int)ctx.R0 >> (int)(3));
            ctx.R4 = ctx.R7;
            ctx.R4 = ctx.R4 + 66;
            Memory.Write16(ctx.R4, (ushort)ctx.R1);
            ctx.R0 = 7;
            ctx.R2 = ctx.R8;
            ctx.R2 = (uint)ctx.R2 & (uint)ctx.R0;
            ctx.Z = ctx.R2 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = ctx.R1 + 1;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
            }
            // Values above 11 are capped at 12. Example: R8 = 100 gives 12 + 1 = 13, which is
            // stored as 12.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword((uint)ctx.R4 + (uint)ctx.R3, 3707886849);
            lhs = ctx.R0;
            rhs = 11u;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0u;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 12;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 0, 2);
            // Fills 12 halfwords from 33730616+36 to +58 with (716 + i) | 0xF000 for i = 0 to 11.
            // R3 has bits 12–31 set and the store keeps only the low 16 bits. Example: i = 0
            // writes 62156 and i = 11 writes 62167. This runs on every call, whatever the caches
            // held.
            ctx.R1 = 0;
            ctx.R0 = 33730616;
            ctx.R2 = 179;
            ctx.R2 = ctx.R2 << (int)(2);
            ctx.R4 = ctx.R2;
            ctx.R2 = 4294963200;
            ctx.R3 = ctx.R2;
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 36;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Pending scheduler events are serviced between stores, the same way as at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R3;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R2 = ctx.R2 + 2;
                ctx.R1 = ctx.R1 + 1;
                lhs = ctx.R1;
                rhs = 11u;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // Exits once R1 reaches 12, that is, R1 > 11 signed.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the local flag word, then pops in the same order as the entry pushes. Three
            // words return to R8–R10 by way of R3–R5, then R4–R7 are restored, then the saved R14
            // goes into R0.
            ctx.R13 = ctx.R13 + 4;
            uint _sp2 = (uint)ctx.R13;
            uint _addr2 = _sp2;
            ctx.R3 = Memory.Read32(_addr2 + 0, 1184974497);
            ctx.R4 = Memory.Read32(_addr2 + 4, 1184974497);
            ctx.R5 = Memory.Read32(_addr2 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr2, 3);
            ctx.R13 = _sp2 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp3 = (uint)ctx.R13;
            uint _addr3 = _sp3;
            ctx.R4 = Memory.Read32(_addr3 + 0, 1191200512);
            ctx.R5 = Memory.Read32(_addr3 + 4, 1191200512);
            ctx.R6 = Memory.Read32(_addr3 + 8, 1191200512);
            ctx.R7 = Memory.Read32(_addr3 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr3, 4);
            ctx.R13 = _sp3 + 16;
            uint _sp4 = (uint)ctx.R13;
            uint _addr4 = _sp4;
            ctx.R0 = Memory.Read32(_addr4 + 0, 0);
            ctx.R13 = _sp4 + 4;
            // A popped address equal to the entry return address (low bit ignored) means a normal
            // return. Otherwise, an address in the range 0x803FB76 to 698 bytes above it raises
            // JumpError, and anything else goes through Recomp.IndirectJump. The unsigned
            // subtraction makes addresses below the start wrap around and fail the range test.
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
            if (((uint)ctx.R0 & ~1u) == (bl_lr_save & ~1u))
                return;
            if (((uint)ctx.R0 & ~1u) - 0x803FB76u < 698u)
                throw Recomp.JumpError("sub_803FB74", 0x0803FE0C, (uint)ctx.R0);
            Recomp.IndirectJump(ctx, (uint)ctx.R0);
        }

    }

}
