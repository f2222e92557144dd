/*
 * Sets up, uses and releases one 1204-byte heap block whose address is kept in a fixed memory slot
 * (33796600) that all four methods share, running each step against RecompContext registers,
 * Memory and the Scheduler cycle count. sub_8015080 allocates the block, fills four 24-byte
 * entries from a fixed source table, then calls ShowWindows, FormatString, PrintStringOnWindow and
 * other helpers on parts of the block, and returns 1. sub_801516C and sub_8015198 read through the
 * slot and rely on sub_8015080 having filled it. sub_80151A4 frees the block and zeroes the slot.
 * Each method ends by comparing its return target with the R14 it was entered with: a match simply
 * returns from the C# method, anything else is thrown or dispatched.
 */
namespace RecompiledFuncs;

using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes two arguments in R0 and R1, which are kept in R8 and R9 across the calls, and
        /// returns 1 in R0. R8-R10 are saved first because the body reuses them, and 8 bytes of
        /// stack hold the stack-passed arguments of later calls.
        /// </summary>
        public static void sub_8015080(RecompContext ctx)
        {
            // Return address with the Thumb bit cleared; the final jump is compared against it to
            // decide whether this C# method can just return.
            var lr = ctx.R14 & ~1U;
            // Charges the cycles for entry and lets due scheduler events run before any register
            // or memory work.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 4, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Prologue
            {
                // Pushes R4-R7 and R14 as five words below the old stack pointer, R4 at the lowest
                // address, matching the five-word pops near the end.
                var temp = ctx.R13; ctx.R13 = temp - 0x14;
                Memory.Write32(temp - 0x14, ctx.R4); Memory.Write32(temp - 0x10, ctx.R5); Memory.Write32(temp - 0xC, ctx.R6);
                Memory.Write32(temp - 0x8, ctx.R7); Memory.Write32(temp - 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp - 0x14, 5);
            }
            
            // High registers R8-R10 are saved through low registers: they are copied into R5-R7
            // and pushed as a second three-word block, and the epilogue brings them back through
            // R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // Prologue
            {
                var temp = ctx.R13; ctx.R13 = temp - 0xC;
                Memory.Write32(temp - 0xC, ctx.R5); Memory.Write32(temp - 0x8, ctx.R6); Memory.Write32(temp - 0x4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp - 0xC, 3);
            }
            // Reserves the two words at [SP] and [SP+4] for the stack arguments of
            // PrintStringOnWindow and sub_8012D60.
            ctx.R13 = ctx.R13 - 8;
            
            // The caller's R0 and R1 move into R8 and R9 so they outlive MemoryAlloc; R8 later
            // feeds FormatString, and R9 feeds sub_8012CAC and sub_8012D60.
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R1;
            // R4 holds the address of the shared slot that receives the block pointer, the same
            // slot the other methods here read.
            ctx.R4 = 33796600;
            ctx.R0 = 1204;
            var temp20 = 8U;
            ctx.N = unchecked((int)temp20) < 0; ctx.Z = temp20 == 0;
            ctx.R1 = temp20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set for Thumb state; the resume address given
            // to TryResumeAt is that value with bit 0 cleared (0x801509B becomes 0x801509A,
            // 134303898).
            ctx.R14 = 0x801509B;
            Funcs.MemoryAlloc(ctx);
            // If an unwind is in progress and execution cannot resume at this return point, the
            // rest of the method is skipped; each later call site repeats this check with its own
            // return address.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134303898)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
            // Stores the new block pointer into the slot, then zeroes the block's first word, the
            // word sub_8015198 reads back.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R1 = 0;
            Memory.Write32(ctx.R0, ctx.R1);
            // From here R12 and R5 both hold the slot address, R10 the start of the source table,
            // R3 the byte offset into the block and R2 the loop counter.
            ctx.R12 = ctx.R4;
            ctx.R0 = 135114608;
            ctx.R10 = ctx.R0;
            ctx.R5 = ctx.R12;
            ctx.R3 = 0;
            ctx.R2 = 3;
            // Copies the same 24 bytes to block offsets 84, 108, 132 and 156. R2 goes 3, 2, 1, 0,
            // -1 and the loop exits only once it turns negative, so the body runs four times while
            // R3 grows by 24.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2); // Backwards Branch
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = ctx.R12;
                // Reloads the block pointer from the slot on every pass and adds the running
                // offset plus 0x54 (84) to get the destination.
                ctx.R1 = Loads.Word(ctx.R4, 827601236);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + 0x54;
                // R0 restarts at R10 on every pass and R10 never moves, so every entry receives
                // the first 24 bytes of the table.
                ctx.R0 = ctx.R10;
                var temp77 = ctx.R0;
                var temp78 = temp77;
                // Each transfer moves three words, 12 bytes, and then advances R0 or R1 by 12, so
                // two load/store pairs cover one 24-byte entry.
                ctx.R4 = Memory.Read32(temp78, 3369126096);
                ctx.R6 = Memory.Read32(temp78 + 4, 3369126096);
                ctx.R7 = Memory.Read32(temp78 + 8, 3369126096);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp78, 3);
                ctx.R0 = temp77 + 12;
                var temp85 = ctx.R1;
                var temp86 = temp85;
                Memory.Write32(temp86, ctx.R4);
                Memory.Write32(temp86 + 4, ctx.R6);
                Memory.Write32(temp86 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp86, 3);
                ctx.R1 = temp85 + 12;
                var temp93 = ctx.R0;
                var temp94 = temp93;
                ctx.R4 = Memory.Read32(temp94, 857223960);
                ctx.R6 = Memory.Read32(temp94 + 4, 857223960);
                ctx.R7 = Memory.Read32(temp94 + 8, 857223960);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp94, 3);
                ctx.R0 = temp93 + 12;
                var temp101 = ctx.R1;
                var temp102 = temp101;
                Memory.Write32(temp102, ctx.R4);
                Memory.Write32(temp102 + 4, ctx.R6);
                Memory.Write32(temp102 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp102, 3);
                ctx.R1 = temp101 + 12;
                ctx.R3 = ctx.R3 + 24;
                ctx.R2 = ctx.R2 - 1;
                var temp110 = ctx.R2;
                var temp111 = 0U;
                var temp112 = temp110 - temp111;
                ctx.N = unchecked((int)temp112) < 0;
                ctx.V = unchecked((int)((temp110 ^ temp111) & (temp110 ^ temp112))) < 0; // Signed int overflow
                // N differs from V only when R2 minus 0 is negative as a signed value, which is
                // the signed less-than exit test.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(6, 2, 3, 10, 3);
            // R4 is cleared here and later stored as PrintStringOnWindow's stack argument at [SP].
            ctx.R4 = 0;
            // Overwrites the entry at block offset 84 with the 24 bytes at table offset 24
            // (135114632 = 135114608 + 24), replacing the copy the loop wrote there.
            ctx.R1 = Loads.Word(ctx.R5, 1210402853);
            ctx.R1 = ctx.R1 + 84;
            ctx.R0 = 135114632;
            var temp136 = ctx.R0;
            var temp137 = temp136;
            ctx.R2 = Memory.Read32(temp137, 3368601800);
            ctx.R6 = Memory.Read32(temp137 + 4, 3368601800);
            ctx.R7 = Memory.Read32(temp137 + 8, 3368601800);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp137, 3);
            ctx.R0 = temp136 + 12;
            var temp144 = ctx.R1;
            var temp147 = temp144;
            Memory.Write32(temp147, ctx.R2);
            Memory.Write32(temp147 + 4, ctx.R6);
            Memory.Write32(temp147 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp147, 3);
            ctx.R1 = temp144 + 12;
            var temp159 = ctx.R0;
            var temp160 = temp159;
            ctx.R3 = Memory.Read32(temp160, 1747544105);
            ctx.R6 = Memory.Read32(temp160 + 4, 1747544105);
            ctx.R7 = Memory.Read32(temp160 + 8, 1747544105);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp160, 3);
            ctx.R0 = temp159 + 12;
            var temp167 = ctx.R1;
            var temp168 = temp167;
            Memory.Write32(temp168, ctx.R3);
            Memory.Write32(temp168 + 4, ctx.R6);
            Memory.Write32(temp168 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp168, 3);
            ctx.R1 = temp167 + 12;
            // Overwrites the entry at block offset 132 with the 24 bytes at table offset 48
            // (135114656); the entries at 108 and 156 keep the loop's copy.
            ctx.R1 = Loads.Word(ctx.R5, 1210271779);
            ctx.R1 = ctx.R1 + 132;
            ctx.R0 = 135114656;
            var temp198 = ctx.R0;
            var temp199 = temp198;
            ctx.R2 = Memory.Read32(temp199, 3364669580);
            ctx.R3 = Memory.Read32(temp199 + 4, 3364669580);
            ctx.R6 = Memory.Read32(temp199 + 8, 3364669580);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp199, 3);
            ctx.R0 = temp198 + 12;
            var temp206 = ctx.R1;
            var temp209 = temp206;
            Memory.Write32(temp209, ctx.R2);
            Memory.Write32(temp209 + 4, ctx.R3);
            Memory.Write32(temp209 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp209, 3);
            ctx.R1 = temp206 + 12;
            var temp221 = ctx.R0;
            var temp222 = temp221;
            ctx.R2 = Memory.Read32(temp222, 1747478568);
            ctx.R3 = Memory.Read32(temp222 + 4, 1747478568);
            ctx.R7 = Memory.Read32(temp222 + 8, 1747478568);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp222, 3);
            ctx.R0 = temp221 + 12;
            var temp229 = ctx.R1;
            var temp232 = temp229;
            Memory.Write32(temp232, ctx.R2);
            Memory.Write32(temp232 + 4, ctx.R3);
            Memory.Write32(temp232 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp232, 3);
            ctx.R1 = temp229 + 12;
            // Passes the entry at block offset 132 in R0 and the caller's second argument in R1 to
            // sub_8012CAC.
            ctx.R0 = Loads.Word(ctx.R5, 1179207241);
            var temp245 = ctx.R0;
            var temp244 = 132U;
            var temp246 = temp245 + temp244;
            ctx.N = unchecked((int)temp246) < 0;
            ctx.Z = temp246 == 0;
            ctx.C = temp246 < temp245;
            ctx.V = unchecked((int)((temp245 ^ temp246) & (temp244 ^ temp246))) < 0; // Signed int overflow
            ctx.R0 = temp246;
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80150EF;
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134303982)) return;
            // ResetUnusedInputStruct is called without setting any argument register, so R0-R3
            // hold whatever sub_8012CAC left there.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80150F3;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134303986)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows receives the entry at block offset 84 in R0 and 1 in both R1 and R2.
            ctx.R0 = Loads.Word(ctx.R5, 553722113);
            var temp298 = ctx.R0;
            var temp297 = 84U;
            var temp299 = temp298 + temp297;
            ctx.C = temp299 < temp298;
            ctx.V = unchecked((int)((temp298 ^ temp299) & (temp297 ^ temp299))) < 0; // Signed int overflow
            ctx.R0 = temp299;
            ctx.R1 = 1;
            var temp305 = 1U;
            ctx.N = unchecked((int)temp305) < 0; ctx.Z = temp305 == 0;
            ctx.R2 = temp305;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80150FF;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134303998)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_80073B8 here and sub_80073E0 after printing are both called with 0 in R0, one
            // before FormatString and one after PrintStringOnWindow.
            var temp320 = 0U;
            ctx.N = unchecked((int)temp320) < 0; ctx.Z = temp320 == 0;
            ctx.R0 = temp320;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015105;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304004)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
            // FormatString gets the caller's first argument in R0, block+180 in R1, block+1204
            // (one past the end of the allocation) in R2 and 0 in R3. R1 and R2 span bytes 180 to
            // 1203, which is 1024 bytes (1204 - 180).
            ctx.R2 = Loads.Word(ctx.R5, 833892788);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 180;
            ctx.R6 = 1204;
            var temp398 = ctx.R2;
            var temp399 = ctx.R6;
            var temp400 = temp398 + temp399;
            ctx.C = temp400 < temp398;
            ctx.V = unchecked((int)((temp398 ^ temp400) & (temp399 ^ temp400))) < 0; // Signed int overflow
            ctx.R2 = temp400;
            ctx.R0 = ctx.R8;
            var temp403 = 0U;
            ctx.N = unchecked((int)temp403) < 0; ctx.Z = temp403 == 0;
            ctx.R3 = temp403;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015117;
            Funcs.FormatString(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304022)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // PrintStringOnWindow takes R0 = 4, R1 = 4, R2 = block+180 (the same area given to
            // FormatString), R3 = 0, and 0 at [SP] taken from R4.
            ctx.R2 = Loads.Word(ctx.R5, 2483065856);
            var temp422 = ctx.R2;
            var temp421 = 180U;
            var temp423 = temp422 + temp421;
            ctx.C = temp423 < temp422;
            ctx.V = unchecked((int)((temp422 ^ temp423) & (temp421 ^ temp423))) < 0; // Signed int overflow
            ctx.R2 = temp423;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 4;
            ctx.R1 = 4;
            var temp430 = 0U;
            ctx.N = unchecked((int)temp430) < 0; ctx.Z = temp430 == 0;
            ctx.R3 = temp430;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015127;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304038)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var temp445 = 0U;
            ctx.N = unchecked((int)temp445) < 0; ctx.Z = temp445 == 0;
            ctx.R0 = temp445;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801512D;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304044)) return;
            // sub_8012D60 takes block+4 in R0, the caller's second argument in R1, 0 in R2 and R3,
            // and the stack arguments 0xFFFFFFFF (0 minus 1) at [SP] and 2 at [SP+4].
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5, 553722113);
            ctx.R0 = ctx.R0 + 4;
            ctx.R1 = 1;
            var temp474 = ctx.R1;
            var temp475 = 0U;
            var temp476 = temp475 - temp474;
            ctx.C = temp475 >= temp474;
            ctx.V = unchecked((int)((temp475 ^ temp474) & (temp475 ^ temp476))) < 0; // Signed int overflow
            ctx.R1 = temp476;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = 2;
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = ctx.R9;
            ctx.R2 = 0;
            var temp488 = 0U;
            ctx.N = unchecked((int)temp488) < 0; ctx.Z = temp488 == 0;
            ctx.R3 = temp488;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015145;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304068)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The result 1 goes into R0 before the stack is unwound; the pops below never touch
            // R0, so it survives.
            var temp528 = 1U;
            ctx.N = unchecked((int)temp528) < 0; ctx.Z = temp528 == 0;
            ctx.R0 = temp528;
            // Drops the two argument words, then pops the saved R8-R10 into R3-R5 and moves them
            // back; R4 and R5 are restored again by the next pop.
            ctx.R13 = ctx.R13 + 8;
            var temp539 = ctx.R13;
            var temp540 = temp539;
            ctx.R3 = Memory.Read32(temp540, 1184974497);
            ctx.R4 = Memory.Read32(temp540 + 4, 1184974497);
            ctx.R5 = Memory.Read32(temp540 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp540, 3);
            ctx.R13 = temp539 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var temp548 = ctx.R13;
            var temp549 = temp548;
            // Restores R4-R7 from the first push; the saved R14 then pops into R1 and becomes the
            // jump target.
            ctx.R4 = Memory.Read32(temp549, 1191724808);
            ctx.R5 = Memory.Read32(temp549 + 4, 1191724808);
            ctx.R6 = Memory.Read32(temp549 + 8, 1191724808);
            ctx.R7 = Memory.Read32(temp549 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp549, 4);
            ctx.R13 = temp548 + 16;
            var temp559 = ctx.R13;
            var temp560 = temp559;
            ctx.R1 = Memory.Read32(temp560, 0);
            ctx.R13 = temp559 + 4;
            var temp567 = ctx.R1;
            // If the popped address equals the entry R14, the C# method returns to its caller. A
            // target inside this body (0x8015082 up to 0x801516C, 234 bytes) raises JumpError. Any
            // other target, including one below the start whose unsigned difference wraps to a
            // large value, goes to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp567, (temp567 & 1U) != 0);
            if ((temp567 & ~1U) != lr)
            {
                if ((temp567 & ~1U) - 0x8015082u < 234)
                {
                    throw Recomp.JumpError(nameof(sub_8015080), 0x8015154u, temp567);
                }
                Recomp.IndirectJump(ctx, temp567);
            }
        }
        
        /// <summary>
        /// Calls sub_8012FD8 on block+4. If its result has a zero low byte, it also calls
        /// sub_8013114 on block+4 and returns 3; otherwise it returns 0. For example, a result of
        /// 0x100 becomes 0 after the shift by 24, so the first branch runs.
        /// </summary>
        public static void sub_801516C(RecompContext ctx)
        {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Prologue
            {
                var temp = ctx.R13; ctx.R13 = temp - 0x8;
                Memory.Write32(temp - 0x8, ctx.R4); Memory.Write32(temp - 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp - 0x8, 2);
            }
            
            // Reads the block pointer from the slot that sub_8015080 filled and passes block+4 to
            // sub_8012FD8.
            ctx.R4 = 33796600;
            ctx.R0 = Loads.Word(ctx.R4, 4160616445);
            var temp61 = ctx.R0;
            var temp62 = 4U;
            var temp63 = temp61 + temp62;
            ctx.N = unchecked((int)temp63) < 0; ctx.Z = temp63 == 0;
            ctx.C = temp63 < temp61;
            ctx.V = unchecked((int)((temp61 ^ temp63) & (temp62 ^ temp63))) < 0; // Signed int overflow
            ctx.R0 = temp63;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8015179;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304120)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so the zero test ignores
            // bits 8 to 31.
            ctx.R0 = ctx.R0 << 24;
            var temp102 = ctx.R0;
            var temp103 = 0U;
            var temp104 = temp102 - temp103;
            ctx.Z = temp104 == 0;
            ctx.C = temp102 >= temp103;
            ctx.V = unchecked((int)((temp102 ^ temp103) & (temp102 ^ temp104))) < 0; // Signed int overflow
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The block pointer is read from the slot again because the call result replaced
                // R0; R4 still addresses the slot.
                ctx.R1 = Loads.Word(ctx.R4, 4160616445);
                var temp129 = ctx.R1;
                var temp130 = 4U;
                var temp131 = temp129 + temp130;
                ctx.N = unchecked((int)temp131) < 0; ctx.Z = temp131 == 0;
                ctx.C = temp131 < temp129;
                ctx.V = unchecked((int)((temp129 ^ temp131) & (temp130 ^ temp131))) < 0; // Signed int overflow
                ctx.R0 = temp131;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8015191;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304144)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var temp140 = 3U;
                ctx.N = unchecked((int)temp140) < 0; ctx.Z = temp140 == 0;
                ctx.R0 = temp140;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp120 = 0U;
                ctx.N = unchecked((int)temp120) < 0; ctx.Z = temp120 == 0;
                ctx.R0 = temp120;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Epilogue
            {
                // Pops R4, then pops the saved R14 into R1 as the jump target. A mismatching
                // target from 0x801516E up to 0x8015198 raises JumpError; any other mismatch goes
                // to IndirectJump.
                var temp = ctx.R13;
                ctx.R4 = Memory.Read32(temp, 1191724808);
                ctx.R13 = ctx.R13 + 4;
            }
            {
                var temp = ctx.R13;
                ctx.R1 = Memory.Read32(temp, 1208043521);
                ctx.R13 = ctx.R13 + 4;
            }
            
            var temp150 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp150, (temp150 & 1U) != 0);
            if ((temp150 & ~1U) != lr)
            {
                if ((temp150 & ~1U) - 0x801516Eu < 42)
                {
                    throw Recomp.JumpError(nameof(sub_801516C), 0x8015196u, temp150);
                }
                Recomp.IndirectJump(ctx, temp150);
            }
        }
        
        /// <summary>
        /// Builds no stack frame: it follows the shared slot to the block and returns the block's
        /// first word in R0, the word sub_8015080 set to 0. Nothing here writes R14, so the final
        /// compare matches lr and the method simply returns.
        /// </summary>
        public static void sub_8015198(RecompContext ctx)
        {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 33796600;
            ctx.R0 = Loads.Word(ctx.R0, 1198540656);
            ctx.R0 = Loads.Word(ctx.R0, 2985865720);
            var temp38 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp38, (temp38 & 1U) != 0);
            if ((temp38 & ~1U) != lr)
            {
                if ((temp38 & ~1U) - 0x801519Au < 10)
                {
                    throw Recomp.JumpError(nameof(sub_8015198), 0x801519Eu, temp38);
                }
                Recomp.IndirectJump(ctx, temp38);
            }
        }
        
        /// <summary>
        /// Frees the block named by the shared slot and writes 0 to the slot, so a second call
        /// finds zero and skips MemoryFree. With an empty slot it only restores R4 and returns.
        /// </summary>
        public static void sub_80151A4(RecompContext ctx)
        {
            var lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Prologue
            {
                var temp = ctx.R13; ctx.R13 = temp - 0x8;
                Memory.Write32(temp - 0x8, ctx.R4); Memory.Write32(temp - 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp - 0x8, 2);
            }
            
            ctx.R4 = 33796600;
            // A zero slot content is treated as the empty case and the branch below skips freeing.
            ctx.R0 = Loads.Word(ctx.R4, 3489910787);
            var temp59 = ctx.R0;
            var temp60 = 0U;
            var temp61 = temp59 - temp60;
            ctx.N = unchecked((int)temp61) < 0; ctx.Z = temp61 == 0;
            ctx.C = temp59 >= temp60;
            ctx.V = unchecked((int)((temp59 ^ temp60) & (temp59 ^ temp61))) < 0; // Signed int overflow
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80151B3;
                // MemoryFree gets the block pointer in R0, which the slot load above left there.
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134304178)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                var temp80 = 0U;
                ctx.N = unchecked((int)temp80) < 0; ctx.Z = temp80 == 0;
                ctx.R0 = temp80;
                // Clears the slot after freeing; sub_801516C and sub_8015198 read through this
                // same slot.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            // Epilogue
            {
                var temp = ctx.R13;
                ctx.R4 = Memory.Read32(temp, 1191200512);
                ctx.R13 = ctx.R13 + 4;
            }
            {
                var temp = ctx.R13;
                // The saved R14 pops into R0, so R0 on exit holds the return address, not a
                // result. A mismatching target from 0x80151A6 up to 0x80151C0 raises JumpError.
                ctx.R0 = Memory.Read32(temp, 2985865720);
                ctx.R13 = ctx.R13 + 4;
            }
            
            var temp105 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp105, (temp105 & 1U) != 0);
            if ((temp105 & ~1U) != lr)
            {
                if ((temp105 & ~1U) - 0x80151A6u < 26)
                {
                    throw Recomp.JumpError(nameof(sub_80151A4), 0x80151BAu, temp105);
                }
                Recomp.IndirectJump(ctx, temp105);
            }
        }
    }
}
