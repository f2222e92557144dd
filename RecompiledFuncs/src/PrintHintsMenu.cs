/*
 * Builds and draws a menu by running a guest routine against a register context, with the emulated
 * stack in R13 and the link in R14. It saves R4–R7 and R14, then R8–R10, reserves a 200-byte frame
 * and fills a 96-byte block there before copying it to a second slot. It also prepares a block at
 * a fixed address and sizes the window from CalcEntriesTotalHeight. It shows the window through
 * DungeonShowWindows, then prints a title and seven rows through PrintFormattedStringOnWindow,
 * taking their words from a table. Each nested call sets R14, then checks Recomp.IsUnwinding,
 * while Scheduler.Cycles is charged per block. The return goes to the popped link value, either as
 * a plain C# return or through IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PrintHintsMenu(RecompContext ctx)
        {
            // Captures the caller's return address with bit 0 cleared before R14 is reused for
            // nested calls; the epilogue compares the popped link with it to choose between a
            // plain return and an indirect jump.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            // Runs pending scheduler events once the cycle total reaches the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13;
            // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address, then lowers R13 by 20.
            uint r12 = r13 - 20;
            Memory.Write32(r12, ctx.R4);
            Memory.Write32(r12 + 4, ctx.R5);
            Memory.Write32(r12 + 8, ctx.R6);
            Memory.Write32(r12 + 12, ctx.R7);
            Memory.Write32(r12 + 16, ctx.R14);
            // Subtracts SequentialSaving's figure for the five consecutive word stores from the
            // cycle total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r12, 5);
            ctx.R13 = r13 - 20;
            // R8–R10 are moved into R5–R7 so they can be pushed as a second three-word group; the
            // epilogue pops the groups in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_1 = ctx.R13;
            uint r12_1 = r13_1 - 12;
            Memory.Write32(r12_1, ctx.R5);
            Memory.Write32(r12_1 + 4, ctx.R6);
            Memory.Write32(r12_1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_1, 3);
            ctx.R13 = r13_1 - 12;
            // Frame layout: [sp] holds a stacked argument for the print calls, sp+4..sp+99 the
            // copy given to DungeonShowWindows, sp+100..sp+195 the block built first,
            // sp+196..sp+199 a four-byte record.
            ctx.R13 = ctx.R13 - 200;
            ctx.R0 = ctx.R13 + 100;
            // R10 keeps the block address across memset so it can serve as the memcpy source.
            ctx.R10 = ctx.R0;
            ctx.R1 = 0;
            uint _tmp_memset_b6f = 96;
            // N and Z follow the immediate moved into R2, as a flag-setting move would; 96 leaves
            // both false.
            ctx.N = (int)_tmp_memset_b6f < 0;
            ctx.Z = _tmp_memset_b6f == 0;
            ctx.R2 = _tmp_memset_b6f;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus one, with bit 0 set; TryResumeAt below
            // gets the even address of the same point.
            ctx.R14 = 134634693;
            Funcs.memset(ctx);
            // If an unwind is in progress, execution continues only when TryResumeAt accepts this
            // point; otherwise the method returns at once, skipping the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634692)) return;
            // L134634692:
            Scheduler.Cycles += CPUTiming.ROMFetch(13, 9, 9, 1, 0);
            // Treats the zeroed block as four 24-byte records at sp+100, sp+124, sp+148 and
            // sp+172: offset 4 gets 6 in the first and 3 in the rest. The first also gets
            // halfwords 2, 2 at +8, 12 at +12, 16 at +14 and +16, and the pointer to sp+196 at
            // +20.
            ctx.R0 = 6;
            Memory.Write32(ctx.R13 + 104, ctx.R0);
            ctx.R0 = ctx.R13 + 108;
            ctx.R4 = 0;
            ctx.R5 = 0;
            ctx.R1 = 2;
            // R9 keeps 2 past the calls below for a later store at offset 8 of the copy.
            ctx.R9 = ctx.R1;
            ctx.R1 = ctx.R9;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 2, (ushort)ctx.R1);
            ctx.R0 = ctx.R13 + 112;
            ctx.R7 = 12;
            Memory.Write16(ctx.R0, (ushort)ctx.R7);
            uint _tmp_43_sum1 = ctx.R0;
            uint _tmp_44_addend2 = 2;
            uint _tmp_45_sum = _tmp_43_sum1 + _tmp_44_addend2;
            ctx.C = _tmp_45_sum < _tmp_43_sum1;
            ctx.V = ((uint)((int)(_tmp_43_sum1 ^ _tmp_45_sum) & (int)(_tmp_44_addend2 ^ _tmp_45_sum))) >> 31 != 0;
            ctx.R0 = _tmp_45_sum;
            ctx.R6 = 16;
            Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R0 = ctx.R13 + 116;
            Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R0 = ctx.R13 + 196;
            ctx.R8 = ctx.R0;
            Memory.Write32(ctx.R13 + 120, ctx.R0);
            ctx.R1 = 3;
            Memory.Write32(ctx.R13 + 128, ctx.R1);
            ctx.R0 = ctx.R13 + 148;
            Memory.Write32(ctx.R0 + 4, ctx.R1);
            ctx.R0 = ctx.R13 + 172;
            Memory.Write32(ctx.R0 + 4, ctx.R1);
            // Copies the finished 96 bytes from sp+100 to sp+4; later edits touch only the copy.
            ctx.R0 = ctx.R13 + 4;
            ctx.R1 = ctx.R10;
            uint _tmp_memcpy_b76 = 96;
            ctx.N = (int)_tmp_memcpy_b76 < 0;
            ctx.Z = _tmp_memcpy_b76 == 0;
            ctx.R2 = _tmp_memcpy_b76;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634757;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634756)) return;
            // L134634756:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 2, 13, 0);
            ctx.R0 = 1;
            ctx.R1 = ctx.R8;
            // Fills the record at sp+196: byte 0 is 1, and bytes 1 and 3 take R4's 0; byte 2 is
            // set to 10 after the height call.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Memory.Write8(ctx.R1 + 1, (byte)ctx.R4);
            Memory.Write8(ctx.R1 + 3, (byte)ctx.R4);
            // R4 now points at a fixed-address block. R5's zero clears the word at 0 and several
            // halfwords, 7 goes to offsets 26 and 28, and R6's 16 to offset 6. This function
            // reuses R4 as this pointer for sub_80137B0 and each GetMenuEntryYCoord call.
            ctx.R4 = 33746448;
            Memory.Write16(ctx.R4 + 24, (ushort)ctx.R5);
            ctx.R0 = 7;
            Memory.Write16(ctx.R4 + 26, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 28, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 30, (ushort)ctx.R5);
            Memory.Write16(ctx.R4 + 32, (ushort)ctx.R5);
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R5);
            Memory.Write16(ctx.R4 + 6, (ushort)ctx.R6);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R5);
            Memory.Write16(ctx.R4 + 14, (ushort)ctx.R5);
            Memory.Write16(ctx.R4 + 20, (ushort)ctx.R5);
            Memory.Write32(ctx.R4, ctx.R5);
            // ResetTouchScreenMenuInput receives the address 40 bytes into that block, with flags
            // set as a flag-setting add would.
            ctx.R0 = ctx.R4;
            uint _tmp_46_lhs = ctx.R0;
            uint _tmp_47_rhs = 40;
            uint _tmp_48_sum = _tmp_46_lhs + _tmp_47_rhs;
            ctx.N = (int)_tmp_48_sum < 0;
            ctx.Z = _tmp_48_sum == 0;
            ctx.C = _tmp_48_sum < _tmp_46_lhs;
            ctx.V = ((uint)((int)(_tmp_46_lhs ^ _tmp_48_sum) & (int)(_tmp_47_rhs ^ _tmp_48_sum))) >> 31 != 0;
            ctx.R0 = _tmp_48_sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634801;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634800)) return;
            // L134634800:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            Memory.Write16(ctx.R0 + 12, (ushort)ctx.R7);
            // CalcEntriesTotalHeight is called with R0 = 7 and R1 = 12, and its result returns in
            // R0.
            ctx.R0 = 7;
            uint _tmp_49_arg = 12;
            ctx.N = (int)_tmp_49_arg < 0;
            ctx.Z = _tmp_49_arg == 0;
            ctx.R1 = _tmp_49_arg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634813;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634812)) return;
            // L134634812:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 1, 0);
            ctx.R2 = ctx.R13 + 4;
            ctx.R1 = ctx.R2;
            // Adds 2 to the returned height and stores it at copy offsets 16 and 14; a result of
            // 14 gives 16 in both fields.
            ctx.R0 = ctx.R0 + 2;
            Memory.Write16(ctx.R1 + 16, (ushort)ctx.R0);
            Memory.Write16(ctx.R2 + 14, (ushort)ctx.R0);
            ctx.R0 = 10;
            ctx.R1 = ctx.R8;
            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            uint _tmp_50_lhs = ctx.R2;
            uint _tmp_51_rhs = 0;
            uint _tmp_52_sum = _tmp_50_lhs + _tmp_51_rhs;
            ctx.C = _tmp_52_sum < _tmp_50_lhs;
            ctx.V = ((uint)((int)(_tmp_50_lhs ^ _tmp_52_sum) & (int)(_tmp_51_rhs ^ _tmp_52_sum))) >> 31 != 0;
            ctx.R0 = _tmp_52_sum;
            // Stores R9's 2 at offset 8 of the copy.
            ctx.R1 = ctx.R9;
            Memory.Write16(ctx.R0 + 8, (ushort)ctx.R1);
            uint _tmp_dungeon_1 = 1;
            ctx.N = (int)_tmp_dungeon_1 < 0;
            ctx.Z = _tmp_dungeon_1 == 0;
            // DungeonShowWindows gets the copy at sp+4 in R0 and 1 in R1.
            ctx.R1 = _tmp_dungeon_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634841;
            Funcs.DungeonShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634840)) return;
            // L134634840:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _tmp_53_lhs = ctx.R4;
            uint _tmp_54_rhs = 0;
            uint _tmp_55_sum = _tmp_53_lhs + _tmp_54_rhs;
            ctx.C = _tmp_55_sum < _tmp_53_lhs;
            ctx.V = ((uint)((int)(_tmp_53_lhs ^ _tmp_55_sum) & (int)(_tmp_54_rhs ^ _tmp_55_sum))) >> 31 != 0;
            // sub_80137B0 gets the fixed block in R0 and 0 in R1.
            ctx.R0 = _tmp_55_sum;
            uint _tmp_sub7B0 = 0;
            ctx.N = (int)_tmp_sub7B0 < 0;
            ctx.Z = _tmp_sub7B0 == 0;
            ctx.R1 = _tmp_sub7B0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634849;
            Funcs.sub_80137B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634848)) return;
            // L134634848:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_sub73B8 = 0;
            ctx.N = (int)_tmp_sub73B8 < 0;
            ctx.Z = _tmp_sub73B8 == 0;
            ctx.R0 = _tmp_sub73B8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634855;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634854)) return;
            // L134634854:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R0 = 135264112;
            // Title call: R0 = 16, R1 = 0, R2 = the word loaded for address 135264112, R3 = 0, and
            // R5's 0 stored at [sp] as the stacked argument.
            ctx.R2 = Loads.Word(ctx.R0, 537927696);
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 16;
            ctx.R1 = 0;
            uint _tmp_sub7B50 = 0;
            ctx.N = (int)_tmp_sub7B50 < 0;
            ctx.Z = _tmp_sub7B50 == 0;
            ctx.R3 = _tmp_sub7B50;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634871;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634870)) return;
            // L134634870:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
            ctx.R4 = 0;
            // R4 counts rows from 0. R5 walks a word table starting one word after the title's
            // address, advancing 4 per row.
            ctx.R5 = 135264116;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Checks for due events on every iteration, since the loop repeats without
                // returning.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 33746448;
                uint _tmp_56_lhs = ctx.R4;
                uint _tmp_57_rhs = 0;
                uint _tmp_58_sum = _tmp_56_lhs + _tmp_57_rhs;
                ctx.N = (int)_tmp_58_sum < 0;
                ctx.Z = _tmp_58_sum == 0;
                ctx.C = _tmp_58_sum < _tmp_56_lhs;
                ctx.V = ((uint)((int)(_tmp_56_lhs ^ _tmp_58_sum) & (int)(_tmp_57_rhs ^ _tmp_58_sum))) >> 31 != 0;
                // GetMenuEntryYCoord gets the fixed block in R0 and the row index in R1.
                ctx.R1 = _tmp_58_sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134634883;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634882)) return;
                // L134634882:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                uint _tmp_59_lhs = ctx.R0;
                uint _tmp_60_rhs = 0;
                uint _tmp_61_sum = _tmp_59_lhs + _tmp_60_rhs;
                ctx.C = _tmp_61_sum < _tmp_59_lhs;
                ctx.V = ((uint)((int)(_tmp_59_lhs ^ _tmp_61_sum) & (int)(_tmp_60_rhs ^ _tmp_61_sum))) >> 31 != 0;
                // The returned coordinate becomes R1 for printing, and R2 takes the row's table
                // word as R5 moves on.
                ctx.R1 = _tmp_61_sum;
                uint _tmp_62_addr = ctx.R5;
                uint _tmp_63_addr = _tmp_62_addr;
                ctx.R2 = Memory.Read32(_tmp_63_addr, 2415955968u);
                ctx.R5 = _tmp_62_addr + 4;
                ctx.R0 = 0;
                // Each row is printed with R0 = 8, R3 = 0 and 0 as the stacked argument.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8;
                uint _tmp_sub7C0 = 0;
                ctx.N = (int)_tmp_sub7C0 < 0;
                ctx.Z = _tmp_sub7C0 == 0;
                ctx.R3 = _tmp_sub7C0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134634899;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634898)) return;
                // L134634898:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The exit test is signed greater-than, so rows run for R4 = 0 through 6. After
                // the seventh print R4 is 7, and 7 − 6 = 1 leaves Z clear and N = V = false, so
                // the loop breaks.
                ctx.R4 = ctx.R4 + 1;
                uint _tmp_64_lhs = ctx.R4;
                uint _tmp_65_rhs = 6;
                uint _tmp_66_diff = _tmp_64_lhs - _tmp_65_rhs;
                ctx.N = (int)_tmp_66_diff < 0;
                ctx.Z = _tmp_66_diff == 0;
                ctx.C = _tmp_64_lhs >= _tmp_65_rhs;
                ctx.V = ((uint)((int)(_tmp_64_lhs ^ _tmp_65_rhs) & (int)(_tmp_64_lhs ^ _tmp_66_diff))) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_sub73E0 = 0;
            ctx.N = (int)_tmp_sub73E0 < 0;
            ctx.Z = _tmp_sub73E0 == 0;
            ctx.R0 = _tmp_sub73E0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134634911;
            // sub_80073E0 is called with R0 = 0 after all rows are printed.
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134634910)) return;
            // L134634910:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 200-byte frame, pops three words into R3–R5 and moves them back to
            // R8–R10, then pops R4–R7.
            ctx.R13 = ctx.R13 + 200;
            uint r13_2 = ctx.R13;
            uint r12_2 = r13_2;
            ctx.R3 = Memory.Read32(r12_2, 1184974497u);
            ctx.R4 = Memory.Read32(r12_2 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(r12_2 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_2, 3);
            ctx.R13 = r13_2 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_3 = ctx.R13;
            uint r12_3 = r13_3;
            ctx.R4 = Memory.Read32(r12_3, 1191200512u);
            ctx.R5 = Memory.Read32(r12_3 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(r12_3 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(r12_3 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_3, 4);
            ctx.R13 = r13_3 + 16;
            uint r13_4 = ctx.R13;
            uint r12_4 = r13_4;
            // The last word popped is the R14 pushed at entry; it becomes the jump target.
            ctx.R0 = Memory.Read32(r12_4, 0u);
            ctx.R13 = r13_4 + 4;
            uint t = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1u) != 0u);
            // A target matching the entry link, with bit 0 ignored on both sides, is a plain
            // return. A target less than 270 bytes past 134634670 raises JumpError, and any other
            // goes to IndirectJump. The unsigned subtraction wraps targets below the base, so
            // 134634669 fails the test while 134634700 (difference 30) passes.
            if ((t & ~1u) != lr)
            {
                if ((t & ~1u) - 134634670u < 270u)
                    throw Recomp.JumpError("PrintHintsMenu", 134634924u, t);
                Recomp.IndirectJump(ctx, t);
            }
        }
    }
}
