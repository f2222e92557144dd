/*
 * Sets up graphics for a map screen, and tears down the files it opened, by running step by step
 * on a register context (ctx.R0–R14 and the N/Z/C/V flags) over emulated memory, charging each
 * step's cost to Scheduler.Cycles. FriendAreasMap_InitGfx opens several files and stores five of
 * the handles at offsets 0, 4, 8, 12 and 16 of a block reached through the pointer word at
 * 33796324. It then loads palette, tile and color data and clears some fields of that block.
 * FriendAreasMap_CloseFiles later closes those five stored handles, so InitGfx must run first.
 * Both methods take arguments and return values in R0–R3, and use R13 as the stack pointer.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void FriendAreasMap_InitGfx(RecompContext ctx)
        {
            // The return target is the incoming R14 with bit 0 cleared. The exit jump is compared
            // against it to decide whether to simply return or to dispatch elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending scheduler events run as soon as the cycle count reaches NextEvent, before
            // any of this method's work.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and R14 as five words (20 bytes) below R13, with R4 at the lowest
                // address. Sequential stores are cheaper, so SequentialSaving is subtracted from
                // the cycle count.
                uint OFS = ctx.R13;
                uint EA = OFS - 20;
                Memory.Write32(EA, ctx.R4);
                Memory.Write32(EA + 4, ctx.R5);
                Memory.Write32(EA + 8, ctx.R6);
                Memory.Write32(EA + 12, ctx.R7);
                Memory.Write32(EA + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(EA, 5);
                ctx.R13 = OFS - 20;
            }
            // R8–R10 cannot be pushed directly here, so they are copied into R5–R7 and pushed as a
            // second group of 12 bytes. The epilogue restores them through R3–R5 in the same
            // order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint OFS = ctx.R13;
                uint EA = OFS - 12;
                Memory.Write32(EA, ctx.R5);
                Memory.Write32(EA + 4, ctx.R6);
                Memory.Write32(EA + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(EA, 3);
                ctx.R13 = OFS - 12;
            }
            // Reserves 12 more bytes of stack. R13 points at them later as the text buffer filled
            // by sprintf and then passed to OpenFileAndGetFileDataPtr.
            ctx.R13 = ctx.R13 - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to a link value first. If an unwind is in progress and
            // TryResumeAt cannot resume here, the method returns at once, skipping all later steps
            // including the stack restore.
            ctx.R14 = unchecked((uint)134286773);
            GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286772u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // R9 keeps GetLeaderMon1's result. The signed halfword at R9+8 is read twice later,
            // once for sprintf and once for GetPokemonOverworldPalette.
            ctx.R9 = ctx.R0;
            // R6 points at a table of words. Entries +0, +4, +8 and +12 each become the first
            // argument to an OpenFileAndGetFileDataPtr call.
            ctx.R6 = unchecked((uint)135086220);
            ctx.R0 = Loads.Word(ctx.R6, 472456233);
            ctx.R5 = unchecked((uint)137887744);
            {
                // Adding zero copies R5 into R1 while setting flags. Because of the zero, C and V
                // always come out false, and N and Z follow R5's value.
                uint a = ctx.R5;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286787);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286786u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R10 holds the first opened file. DecompressATGlobalFile reads it and CloseFile
            // closes it near the end of this method; it is not stored in the shared block.
            ctx.R10 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R6 + 4, 4160354297);
            {
                uint a = ctx.R5;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286797);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286796u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            {
                // Copies the second open's result into R7, updating only C and V. R7 feeds
                // DecompressATFile and is closed before ShowWindows.
                uint a = ctx.R0;
                uint b = 0;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R7 = result;
            }
            ctx.R1 = unchecked((uint)135086308);
            ctx.R0 = ctx.R9;
            {
                uint val = 8;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R3 = val;
            }
            // The format call gets R0 = the stack buffer, R1 = a format address, and R2 = the
            // signed halfword at R9+8 (R3 holds the offset 8).
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4037144737);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286813);
            sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286812u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = unchecked((uint)139526144);
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286825);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286824u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 3, 1);
            ctx.R4 = unchecked((uint)33796324);
            // The block pointer is reloaded from 33796324 before every store rather than kept in a
            // register. The handle from the sprintf-named file goes to offset 12.
            ctx.R1 = Loads.Word(ctx.R4, 1211648056);
            Memory.Write32((uint)(ctx.R1 + 12), ctx.R0);
            ctx.R0 = unchecked((uint)135086316);
            {
                uint a = ctx.R5;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286839);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286838u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            ctx.R1 = Loads.Word(ctx.R4, 1756391600);
            Memory.Write32((uint)(ctx.R1 + 8), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R6 + 8, 4160354297);
            {
                uint a = ctx.R5;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286851);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286850u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R1 = Loads.Word(ctx.R4, 1211320371);
            Memory.Write32((uint)(ctx.R1 + 16), ctx.R0);
            ctx.R0 = unchecked((uint)135086324);
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286863);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286862u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            ctx.R1 = Loads.Word(ctx.R4, 1760585968);
            // The handle opened from 135086324 with R8 is stored at offset 4.
            Memory.Write32((uint)(ctx.R1 + 4), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R6 + 12, 4160354297);
            {
                uint a = ctx.R5;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286875);
            OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286874u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R1 = Loads.Word(ctx.R4, 1179207241);
            // The handle from table entry +12 is stored at offset 0, completing the five slots (0,
            // 4, 8, 12, 16) that FriendAreasMap_CloseFiles closes.
            Memory.Write32((uint)(ctx.R1), ctx.R0);
            ctx.R1 = ctx.R9;
            ctx.R2 = 8;
            // Same halfword at R9+8 as the sprintf argument, now passed in R0 with R1 = 0.
            ctx.R0 = Loads.SignedHalfword((uint)(ctx.R1 + ctx.R2), 4034719868);
            {
                uint val = 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R1 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286891);
            GetPokemonOverworldPalette(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286890u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 2, 1);
            ctx.R2 = Loads.Word(ctx.R4, 416356561);
            ctx.R3 = 19920;
            {
                uint a = ctx.R2;
                uint b = ctx.R3;
                uint result = a + b;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R1 = result;
            }
            // Shifting left then right by 24 keeps only the low byte of the palette result. For
            // example, 0x1234 becomes 0x34, and that value is stored as a word at block+19920. C
            // takes bit 23 of the shifted value.
            ctx.R0 = ctx.R0 << 24;
            {
                uint val = ctx.R0 >> 24;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = val;
            }
            Memory.Write32((uint)(ctx.R1), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 8, 572465695);
            ctx.R1 = 64;
            // Arguments are R0 = handle at block+8, R1 = 64, R2 = 31, R3 = 0.
            ctx.R2 = 31;
            {
                uint val = 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R3 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286915);
            sub_8005610(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286914u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Arguments are R0 = 100696064, R1 = 0, R2 = the first opened file in R10.
            ctx.R0 = unchecked((uint)100696064);
            {
                uint val = 0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R1 = val;
            }
            ctx.R2 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286925);
            DecompressATGlobalFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286924u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R1 = Loads.Word(ctx.R4, 411572360);
            // Arguments are R0 = block+19532, R1 = the handle at block+16, and R2 = 16.
            ctx.R2 = 19532;
            {
                uint a = ctx.R1;
                uint b = ctx.R2;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = Loads.Word(ctx.R1 + 16, 4159961075);
            {
                uint val = 16;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R2 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286939);
            ReadAnimatedColorData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286938u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 128;
            // 128 shifted left by 7 gives R1 = 16384. R0 becomes block+20, and R2 is the second
            // opened file in R7.
            ctx.R1 = ctx.R1 << 7;
            ctx.R0 = Loads.Word(ctx.R4, 473570362);
            {
                int result = (int)ctx.R0 + 20;
                ctx.R0 = unchecked((uint)result);
            }
            {
                uint a = ctx.R7;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134286953);
            DecompressATFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134286952u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 6, 4, 3, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415766728);
            // With R2 = 0, this clears the word at block+19916. Adding 8 to 19916 gives 19924, so
            // the next store clears the halfword at block+19924.
            ctx.R3 = 19916;
            ctx.R0 = (uint)(ctx.R1 + ctx.R3);
            ctx.R2 = 0;
            Memory.Write32((uint)(ctx.R0), ctx.R2);
            ctx.R3 = ctx.R3 + 8;
            ctx.R0 = (uint)(ctx.R1 + ctx.R3);
            Memory.Write16(ctx.R0, (ushort)(ctx.R2));
            ctx.R0 = 19926;
            {
                // R1 becomes block+19926, whose halfword is also cleared. After that, R1 is reused
                // as the loop counter.
                int result = (int)ctx.R1 + (int)ctx.R0;
                ctx.R1 = unchecked((uint)result);
            }
            Memory.Write16(ctx.R1, (ushort)(ctx.R2));
            // The loop clears one halfword per pass at block+18992+R2, with R2 stepping 0, 60, …,
            // 420. R1 counts 7 down to -1, so there are 8 passes. The N != V test is a signed
            // check for R1 < 0.
            ctx.R5 = 18992;
            ctx.R3 = 0;
            ctx.R1 = 7;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                // Pending events are handled on every pass, so long loops still let scheduled work
                // run.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The block pointer is read again on each pass rather than cached.
                ctx.R0 = Loads.Word(ctx.R4, 423631168);
                ctx.R0 = ctx.R2 + ctx.R0;
                ctx.R0 = ctx.R0 + ctx.R5;
                Memory.Write16(ctx.R0, (ushort)(ctx.R3));
                ctx.R2 = ctx.R2 + 60;
                ctx.R1 = ctx.R1 - 1;
                uint a_367 = ctx.R1, b_368 = 0, result_369 = a_367 - b_368;
                ctx.N = (int)result_369 < 0;
                ctx.Z = result_369 == 0;
                ctx.C = a_367 >= b_368;
                ctx.V = (int)((a_367 ^ b_368) & (a_367 ^ result_369)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Closes the two files opened into R10 and R7, which were used only for decompression
            // in this method.
            ctx.R0 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287003);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287002u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R7;
                uint b = 0;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & ((uint)b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287009);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287008u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments are R0 = 0, R1 = 1, R2 = 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            {
                uint val = 1;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R2 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287019);
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287018u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 12-byte buffer, then pops the saved R8–R10 values into R3–R5 and copies
            // them back. This undoes the two pushes in reverse order.
            ctx.R13 = ctx.R13 + 12;
            {
                int OFS = (int)ctx.R13;
                int EA = OFS;
                ctx.R3 = Memory.Read32((uint)EA, 1184974497u);
                ctx.R4 = Memory.Read32((uint)EA + 4, 1184974497u);
                ctx.R5 = Memory.Read32((uint)EA + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)EA, 3);
                ctx.R13 = unchecked((uint)(OFS + 12));
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                int OFS = (int)ctx.R13;
                int EA = OFS;
                ctx.R4 = Memory.Read32((uint)EA, 1191200512u);
                ctx.R5 = Memory.Read32((uint)EA + 4, 1191200512u);
                ctx.R6 = Memory.Read32((uint)EA + 8, 1191200512u);
                ctx.R7 = Memory.Read32((uint)EA + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)EA, 4);
                ctx.R13 = unchecked((uint)(OFS + 16));
            }
            {
                int OFS = (int)ctx.R13;
                int EA = OFS;
                // Pops the saved R14 into R0 as the exit target.
                ctx.R0 = Memory.Read32((uint)EA, 0u);
                ctx.R13 = (uint)OFS + 4;
            }
            var indirectTemp2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTemp2, (indirectTemp2 & 1) != 0);
            // Returning to the caller needs nothing more. A different target inside the checked
            // span throws JumpError; any other target goes to IndirectJump. The unsigned
            // subtraction makes addresses below the span's start wrap to large values, so they
            // fail the < test.
            if ((indirectTemp2 & ~1u) != returnAddress)
            {
                if ((indirectTemp2 & ~1u) - 134286758u < 330)
                {
                    throw Recomp.JumpError(nameof(FriendAreasMap_InitGfx), 134287032u, indirectTemp2);
                }
                Recomp.IndirectJump(ctx, indirectTemp2);
            }
        }

        public static void FriendAreasMap_CloseFiles(RecompContext ctx)
        {
            // The link value with bit 0 cleared is kept to compare against the exit target.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4 and R14 (8 bytes), because R4 is reused to hold the address of the
                // block pointer across the calls.
                uint OFS = ctx.R13;
                uint EA = OFS - 8;
                Memory.Write32(EA, ctx.R4);
                Memory.Write32(EA + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(EA, 2);
                ctx.R13 = OFS - 8;
            }
            ctx.R4 = unchecked((uint)33796324);
            // Closes the five handles stored by FriendAreasMap_InitGfx, in slot order 16, 8, 12,
            // 0, 4. The block pointer is reloaded before each read, since each CloseFile call may
            // change R0–R3.
            ctx.R0 = Loads.Word(ctx.R4, 4160354297);
            ctx.R0 = Loads.Word(ctx.R0 + 16, 4253875596);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287101);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287100u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4160354297);
            ctx.R0 = Loads.Word(ctx.R0 + 8, 4253613448);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287109);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287108u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4160354297);
            ctx.R0 = Loads.Word(ctx.R0 + 12, 4253351300);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287117);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287116u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4160354297);
            ctx.R0 = Loads.Word(ctx.R0 + 0, 4253089152);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287125);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287124u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4160354297);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 4252827004);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)134287133);
            CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134287132u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                int OFS = (int)ctx.R13;
                int EA = OFS;
                // Restores R4, then pops the saved R14 into R0 for the exit jump.
                ctx.R4 = Memory.Read32((uint)EA, 1191200512u);
                ctx.R13 = unchecked((uint)(OFS + 4));
            }
            {
                int OFS = (int)ctx.R13;
                int EA = OFS;
                ctx.R0 = Memory.Read32((uint)EA, 0u);
                ctx.R13 = (uint)OFS + 4;
            }
            var indirectTemp2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTemp2, (indirectTemp2 & 1) != 0);
            // A return to the caller ends here. Otherwise a target inside this method's checked
            // span raises JumpError, and any other target is passed to IndirectJump.
            if ((indirectTemp2 & ~1u) != returnAddress)
            {
                if ((indirectTemp2 & ~1u) - 134287090u < 54)
                {
                    throw Recomp.JumpError(nameof(FriendAreasMap_CloseFiles), 134287136u, indirectTemp2);
                }
                Recomp.IndirectJump(ctx, indirectTemp2);
            }
        }

    }

}
