/*
 * Sets up and prints a menu window on the emulated machine. It reads and writes guest registers
 * through ctx and guest memory through Memory. It saves R4–R7, LR and R8–R10 on the guest stack
 * and reserves 200 bytes of locals. It builds a 96-byte block at SP+100, copies it to SP+4, and
 * fills a record at a fixed guest address. It then shows the copy as a window and prints one
 * string at fixed coordinates plus five or six entry strings, each placed at a Y coordinate from
 * GetMenuEntryYCoord. A guest byte read twice decides whether there are five or six entries. Every
 * call passes arguments in R0–R3 and a return address in R14, and afterwards checks
 * Recomp.IsUnwinding.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects ctx.R13 to be the guest stack pointer and ctx.R14 the caller's return
            /// address. When it finishes normally, SP is back at its entry value and R4–R10 hold
            /// their entry values again.
            /// </summary>
            public static void PrintOthersMenuOptions(RecompContext ctx) {
                // The caller's return address with bit 0 cleared. The epilogue compares the popped
                // return address against it to decide whether a plain C# return is enough.
                ulong savedThumb = ctx.R14 & ~1UL;
                // Entry cycles are charged first. Pending scheduler events are then serviced once,
                // before any guest state is touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint ctx_R13 = ctx.R13;
                // Pushes R4, R5, R6, R7 and R14, lowest register at the lowest address. For
                // example, with SP at 1000 the words go to 980, 984, 988, 992 and 996, and SP
                // becomes 980.
                uint addrUnderscore13 = ctx_R13 - 20;
                Memory.Write32(addrUnderscore13, ctx.R4);
                Memory.Write32(addrUnderscore13 + 4, ctx.R5);
                Memory.Write32(addrUnderscore13 + 8, ctx.R6);
                Memory.Write32(addrUnderscore13 + 12, ctx.R7);
                Memory.Write32(addrUnderscore13 + 16, ctx.R14);
                // Sequential stores cost less than separate ones, so the saving reported for five
                // consecutive words is subtracted from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrUnderscore13, 5);
                ctx.R13 = ctx_R13 - 20;
                // R8–R10 are first copied into R5–R7 and then pushed as three words. That way R8,
                // R9 and R10 end up at SP, SP+4 and SP+8, matching the order the epilogue pops
                // them back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint ctx_R13ba = ctx.R13;
                uint addrUnderscore13b = ctx_R13ba - 12;
                Memory.Write32(addrUnderscore13b, ctx.R5);
                Memory.Write32(addrUnderscore13b + 4, ctx.R6);
                Memory.Write32(addrUnderscore13b + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addrUnderscore13b, 3);
                ctx.R13 = ctx_R13ba - 12;
                // Reserves 200 bytes of locals. The layout is: the word at SP is the
                // fifth-argument slot for PrintFormattedStringOnWindow; SP+4..SP+99 holds the
                // copy; SP+100..SP+195 holds the block; SP+196..SP+199 is a four-byte area.
                ctx.R13 = ctx.R13 - 200;
                // R5 keeps the block's base address until the memcpy source is set. After that, R5
                // is reused for the entry count.
                ctx.R5 = ctx.R13 + 100;
                uint local_4 = ctx.R5;
                // Moving R5 into R0 goes through an add of zero that updates carry and overflow
                // like the guest instruction. Both flags always come out false, because x + 0
                // never wraps.
                uint local_0 = unchecked(local_4 + 0);
                ctx.C = local_0 < local_4;
                ctx.V = ((int)((local_4 ^ local_0) & (0 ^ local_0)) < 0);
                ctx.R0 = local_0;
                ctx.R1 = 0;
                // memset arguments: R0 = SP+100, R1 = 0 and R2 = 96. These clear the whole block,
                // so every field not written below reads as zero.
                uint local_100 = 96;
                ctx.N = (int)local_100 < 0;
                ctx.Z = local_100 == 0;
                ctx.R2 = local_100;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set (134632041), while TryResumeAt receives the
                // even value 134632040. Every call in this method follows the same odd/even
                // pairing.
                ctx.R14 = 134632041;
                Funcs.memset(ctx);
                // While the stack is unwinding, execution continues only if TryResumeAt accepts
                // this point. Otherwise the method returns at once, skipping everything after it,
                // including the epilogue's register and stack restore.
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632040)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(16, 9, 9, 1, 0);
                // Fills the block: the word at offset 4 is 6; halfwords at offsets 8 and 10 are 2;
                // offset 12 is 18; offsets 14 and 16 are 16. Offset 16 gets 16 because R1 still
                // holds the value written at offset 14.
                ctx.R0 = 6;
                Memory.Write32(ctx.R13 + 104, ctx.R0);
                ctx.R0 = ctx.R13 + 108;
                ctx.R4 = 0;
                ctx.R7 = 0;
                ctx.R1 = 2;
                // The constants 2, 18 and 16 are parked in R9, R10 and R8. Later steps reload them
                // from there, after calls that may change R0–R3.
                ctx.R9 = ctx.R1;
                ctx.R1 = ctx.R9;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                Memory.Write16(ctx.R0 + 2, (ushort)ctx.R1);
                ctx.R0 = ctx.R13 + 112;
                ctx.R1 = 18;
                ctx.R10 = ctx.R1;
                ctx.R1 = ctx.R10;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = ctx.R0 + 2;
                ctx.R1 = 16;
                ctx.R8 = ctx.R1;
                ctx.R1 = ctx.R8;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = ctx.R13 + 116;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // R6 points at the four-byte area at SP+196, and the block stores that pointer at
                // offset 20. R6 stays valid across calls for the byte writes below.
                ctx.R6 = ctx.R13 + 196;
                Memory.Write32(ctx.R13 + 120, ctx.R6);
                // The word 3 goes to block offsets 28, 52 and 76, which is offset 4 of the second,
                // third and fourth 24-byte slice. The first slice received 6 at that offset.
                ctx.R1 = 3;
                Memory.Write32(ctx.R13 + 128, ctx.R1);
                ctx.R0 = ctx.R13 + 148;
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                ctx.R0 = ctx.R13 + 172;
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                // memcpy(dest = SP+4, src = SP+100, 96 bytes) duplicates the finished block. The
                // later edits at SP+4 offsets 8, 12, 14 and 16 change only the copy, which is the
                // one passed to DungeonShowWindows.
                ctx.R0 = ctx.R13 + 4;
                uint local_6 = ctx.R5;
                uint local_2 = unchecked(local_6 + 0);
                ctx.C = local_2 < local_6;
                ctx.V = ((int)((local_6 ^ local_2) & (0 ^ local_2)) < 0);
                ctx.R1 = local_2;
                uint local_102 = 96;
                ctx.N = (int)local_102 < 0;
                ctx.Z = local_102 == 0;
                ctx.R2 = local_102;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632111;
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632110)) {
                        return;
                    }
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 4, 2, 8, 1);
                ctx.R0 = 1;
                // The four-byte area becomes 1, 0, ?, 0 here; byte 2 gets 10 after the height is
                // known. R4 is still 0 from the earlier assignment, so it supplies the zeros.
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                Memory.Write8(ctx.R6 + 1, (byte)ctx.R4);
                Memory.Write8(ctx.R6 + 3, (byte)ctx.R4);
                // R4 holds a fixed guest record address for the rest of the method. The callees
                // are expected to preserve R4, so every GetMenuEntryYCoord call can pass it as R0
                // without reloading.
                ctx.R4 = 33746448;
                ctx.R0 = 33747680;
                // A word read from another fixed address is stored as a halfword at record offset
                // 24; the upper 16 bits are dropped.
                ctx.R0 = Loads.Word(ctx.R0, 1229343046);
                Memory.Write16(ctx.R4 + 24, (ushort)ctx.R0);
                // Follows a pointer stored at 33797144, adds 203 << 3 = 1624 and reads one byte.
                // Zero selects an entry count of 5 and non-zero selects 6. The same byte is read
                // again before the last entries are printed.
                ctx.R1 = 33797144;
                ctx.R0 = Loads.Word(ctx.R1, 13172937);
                ctx.R1 = 203;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                ctx.R5 = 5;
                uint local_108 = ctx.R0;
                ctx.Z = local_108 == 0;
                if (ctx.Z) {
                    // The two arms charge different fetch cycles, because the taken branch and the
                    // extra move cost different amounts.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 8, 0);
                // The entry count goes to record offsets 26 and 28. Offsets 30, 32, 4, 12, 14 and
                // 20 are zeroed from R7. Offset 6 gets 16 from R8, and the 32-bit store at offset
                // 0 clears bytes 0–3.
                Memory.Write16(ctx.R4 + 26, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 28, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 30, (ushort)ctx.R7);
                Memory.Write16(ctx.R4 + 32, (ushort)ctx.R7);
                Memory.Write16(ctx.R4 + 4, (ushort)ctx.R7);
                ctx.R0 = ctx.R8;
                Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
                Memory.Write16(ctx.R4 + 12, (ushort)ctx.R7);
                Memory.Write16(ctx.R4 + 14, (ushort)ctx.R7);
                Memory.Write16(ctx.R4 + 20, (ushort)ctx.R7);
                Memory.Write32(ctx.R4, ctx.R7);
                // ResetTouchScreenMenuInput receives R4 + 40, an address inside the same record.
                // This add sets N, Z, C and V from the result, unlike the zero-adds that leave N
                // and Z alone.
                ctx.R0 = ctx.R4;
                uint local_8 = ctx.R0;
                uint local_110 = 40;
                uint local_3 = unchecked(local_8 + local_110);
                ctx.N = (int)local_3 < 0;
                ctx.Z = local_3 == 0;
                ctx.C = local_3 < local_8;
                ctx.V = ((int)((local_8 ^ local_3) & (local_110 ^ local_3)) < 0);
                ctx.R0 = local_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632177;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632176)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Rewrites offset 12 of the copy with 18 from R10. This is the same value the
                // memcpy already placed there.
                ctx.R0 = ctx.R13 + 4;
                ctx.R1 = ctx.R10;
                Memory.Write16(ctx.R0 + 12, (ushort)ctx.R1);
                // CalcEntriesTotalHeight gets R0 = entry count (5 or 6) and R1 = 12, and returns
                // its result in R0.
                uint local_10 = ctx.R5;
                uint local_4_1 = unchecked(local_10 + 0);
                ctx.C = local_4_1 < local_10;
                ctx.V = ((int)((local_10 ^ local_4_1) & (0 ^ local_4_1)) < 0);
                ctx.R0 = local_4_1;
                uint local_112 = 12;
                ctx.N = (int)local_112 < 0;
                ctx.Z = local_112 == 0;
                ctx.R1 = local_112;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632191;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632190)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 1, 0);
                ctx.R2 = ctx.R13 + 4;
                ctx.R1 = ctx.R2;
                // The height plus 2 is stored at copy offsets 14 and 16, replacing the 16 copied
                // from the block. For example, a result of 60 stores 62 in both.
                ctx.R0 = ctx.R0 + 2;
                Memory.Write16(ctx.R1 + 16, (ushort)ctx.R0);
                Memory.Write16(ctx.R2 + 14, (ushort)ctx.R0);
                ctx.R0 = 10;
                // Completes the four-byte area as 1, 0, 10, 0.
                Memory.Write8(ctx.R6 + 2, (byte)ctx.R0);
                uint local_12 = ctx.R1;
                uint local_6_1 = unchecked(local_12 + 0);
                ctx.C = local_6_1 < local_12;
                ctx.V = ((int)((local_12 ^ local_6_1) & (0 ^ local_6_1)) < 0);
                ctx.R0 = local_6_1;
                // Offset 8 of the copy is rewritten with 2 from R9. The window is then shown with
                // R0 = SP+4 and R1 = 1.
                ctx.R1 = ctx.R9;
                Memory.Write16(ctx.R0 + 8, (ushort)ctx.R1);
                uint local_114 = 1;
                ctx.N = (int)local_114 < 0;
                ctx.Z = local_114 == 0;
                ctx.R1 = local_114;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632217;
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632216)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_80137B0 is called with R0 = the record address in R4 and R1 = 0.
                uint local_14 = ctx.R4;
                uint local_116 = 0;
                uint local_8_1 = unchecked(local_14 + local_116);
                ctx.C = local_8_1 < local_14;
                ctx.V = ((int)((local_14 ^ local_8_1) & (local_116 ^ local_8_1)) < 0);
                ctx.R0 = local_8_1;
                uint local_118 = 0;
                ctx.N = (int)local_118 < 0;
                ctx.Z = local_118 == 0;
                ctx.R1 = local_118;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632225;
                Funcs.sub_80137B0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632224)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_80073B8 is called with R0 = 0.
                uint local_120 = 0;
                ctx.N = (int)local_120 < 0;
                ctx.Z = local_120 == 0;
                ctx.R0 = local_120;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632231;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632230)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
                // R5 is cleared to 0 and stored at SP as the fifth argument. Its entry count is no
                // longer needed, because the record already holds it.
                ctx.R5 = 0;
                // PrintFormattedStringOnWindow gets R0 = 16, R1 = 0, R2 = the word loaded from
                // 135260408, R3 = 0, and 0 in the stack slot. These coordinates are fixed, unlike
                // the entry lines that follow.
                ctx.R0 = 135260408;
                ctx.R2 = Loads.Word(ctx.R0, 537927696);
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 16;
                ctx.R1 = 0;
                uint local_122 = 0;
                ctx.N = (int)local_122 < 0;
                ctx.Z = local_122 == 0;
                ctx.R3 = local_122;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632249;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632248)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // GetMenuEntryYCoord(record, 0) returns entry 0's Y coordinate in R0. It is then
                // moved to R1 for the print.
                uint local_18 = ctx.R4;
                uint local_124 = 0;
                uint local_14_1 = unchecked(local_18 + local_124);
                ctx.C = local_14_1 < local_18;
                ctx.V = ((int)((local_18 ^ local_14_1) & (local_124 ^ local_14_1)) < 0);
                ctx.R0 = local_14_1;
                uint local_126 = 0;
                ctx.N = (int)local_126 < 0;
                ctx.Z = local_126 == 0;
                ctx.R1 = local_126;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632257;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632256)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                uint local_20 = ctx.R0;
                uint local_128 = 0;
                uint local_16 = unchecked(local_20 + local_128);
                ctx.C = local_16 < local_20;
                ctx.V = ((int)((local_20 ^ local_16) & (local_128 ^ local_16)) < 0);
                ctx.R1 = local_16;
                // Entry lines use R0 = 8, R1 = Y, R2 = the loaded word, R3 = 0 and a zero fifth
                // argument taken from R7. Only the source address of R2 differs from one entry to
                // the next.
                ctx.R0 = 135260620;
                ctx.R2 = Loads.Word(ctx.R0, 537403400);
                Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 8;
                uint local_130 = 0;
                ctx.N = (int)local_130 < 0;
                ctx.Z = local_130 == 0;
                ctx.R3 = local_130;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632273;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632272)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Same pattern for entry 1, with R1 = 1 passed to GetMenuEntryYCoord.
                uint local_24 = ctx.R4;
                uint local_132 = 0;
                uint local_20_1 = unchecked(local_24 + local_132);
                ctx.C = local_20_1 < local_24;
                ctx.V = ((int)((local_24 ^ local_20_1) & (local_132 ^ local_20_1)) < 0);
                ctx.R0 = local_20_1;
                uint local_134 = 1;
                ctx.N = (int)local_134 < 0;
                ctx.Z = local_134 == 0;
                ctx.R1 = local_134;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632281;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632280)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                uint local_26 = ctx.R0;
                uint local_136 = 0;
                uint local_22 = unchecked(local_26 + local_136);
                ctx.C = local_22 < local_26;
                ctx.V = ((int)((local_26 ^ local_22) & (local_136 ^ local_22)) < 0);
                ctx.R1 = local_22;
                ctx.R0 = 135260648;
                ctx.R2 = Loads.Word(ctx.R0, 537403400);
                Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 8;
                uint local_138 = 0;
                ctx.N = (int)local_138 < 0;
                ctx.Z = local_138 == 0;
                ctx.R3 = local_138;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632297;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632296)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Same pattern for entry 2.
                uint local_28 = ctx.R4;
                uint local_140 = 0;
                uint local_26_1 = unchecked(local_28 + local_140);
                ctx.C = local_26_1 < local_28;
                ctx.V = ((int)((local_28 ^ local_26_1) & (local_140 ^ local_26_1)) < 0);
                ctx.R0 = local_26_1;
                uint local_142 = 2;
                ctx.N = (int)local_142 < 0;
                ctx.Z = local_142 == 0;
                ctx.R1 = local_142;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632305;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632304)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                uint local_30 = ctx.R0;
                uint local_144 = 0;
                uint local_28_1 = unchecked(local_30 + local_144);
                ctx.C = local_28_1 < local_30;
                ctx.V = ((int)((local_30 ^ local_28_1) & (local_144 ^ local_28_1)) < 0);
                ctx.R1 = local_28_1;
                ctx.R0 = 135260664;
                ctx.R2 = Loads.Word(ctx.R0, 537403400);
                Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 8;
                uint local_146 = 0;
                ctx.N = (int)local_146 < 0;
                ctx.Z = local_146 == 0;
                ctx.R3 = local_146;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632321;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632320)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R5 = 4 is the index of the last entry, used when the byte read below is zero.
                // Each non-zero path raises it to 5, after printing one more line at index 4.
                ctx.R5 = 4;
                uint local_32 = ctx.R4;
                uint local_148 = 0;
                uint local_30_1 = unchecked(local_32 + local_148);
                ctx.C = local_30_1 < local_32;
                ctx.V = ((int)((local_32 ^ local_30_1) & (local_148 ^ local_30_1)) < 0);
                ctx.R0 = local_30_1;
                uint local_150 = 3;
                ctx.N = (int)local_150 < 0;
                ctx.Z = local_150 == 0;
                ctx.R1 = local_150;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632331;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632330)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                uint local_34 = ctx.R0;
                uint local_152 = 0;
                uint local_32_1 = unchecked(local_34 + local_152);
                ctx.C = local_32_1 < local_34;
                ctx.V = ((int)((local_34 ^ local_32_1) & (local_152 ^ local_32_1)) < 0);
                ctx.R1 = local_32_1;
                ctx.R0 = 135260688;
                ctx.R2 = Loads.Word(ctx.R0, 537403400);
                Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 8;
                uint local_154 = 0;
                ctx.N = (int)local_154 < 0;
                ctx.Z = local_154 == 0;
                ctx.R3 = local_154;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632347;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632346)) {
                        return;
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // Re-reads the byte that chose the entry count, through the same pointer chain and
                // 1624 offset. The compare against zero always sets C and clears V.
                ctx.R1 = 33797144;
                ctx.R0 = Loads.Word(ctx.R1, 13172937);
                ctx.R1 = 203;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3492925489u);
                uint local_34_1 = ctx.R0;
                uint local_36_1 = 0;
                uint local_33 = unchecked(local_34_1 - local_36_1);
                ctx.N = (int)local_33 < 0;
                ctx.Z = local_33 == 0;
                ctx.C = local_34_1 >= local_36_1;
                ctx.V = ((int)((local_34_1 ^ local_36_1) & (local_34_1 ^ local_33)) < 0);
                // A zero byte goes to the final entry with R5 still 4. This gives five entry lines
                // in total, matching the count of 5 written into the record earlier.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134632367;
                    // For a non-zero byte, IsFloorwideFixedRoom's result is shifted left by 24, so
                    // only its low byte decides the branch.
                    Funcs.IsFloorwideFixedRoom(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134632366)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint local_38 = ctx.R0;
                    ctx.Z = local_38 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Non-zero low byte: R5 becomes 5, and the string loaded from 135260740 is
                        // printed at entry index 4.
                        ctx.R5 = 5;
                        uint local_44 = ctx.R4;
                        uint local_164 = 0;
                        uint local_40_1 = unchecked(local_44 + local_164);
                        ctx.C = local_40_1 < local_44;
                        ctx.V = ((int)((local_44 ^ local_40_1) & (local_164 ^ local_40_1)) < 0);
                        ctx.R0 = local_40_1;
                        uint local_166 = 4;
                        ctx.N = (int)local_166 < 0;
                        ctx.Z = local_166 == 0;
                        ctx.R1 = local_166;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134632447;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134632446)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                        uint local_46 = ctx.R0;
                        uint local_168 = 0;
                        uint local_42_1 = unchecked(local_46 + local_168);
                        ctx.C = local_42_1 < local_46;
                        ctx.V = ((int)((local_46 ^ local_42_1) & (local_168 ^ local_42_1)) < 0);
                        ctx.R1 = local_42_1;
                        ctx.R0 = 135260740;
                        ctx.R2 = Loads.Word(ctx.R0, 537403400);
                        Memory.Write32(ctx.R13, ctx.R7);
                        ctx.R0 = 8;
                        uint local_170 = 0;
                        ctx.N = (int)local_170 < 0;
                        ctx.Z = local_170 == 0;
                        ctx.R3 = local_170;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134632463;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134632462)) {
                                return;
                            }
                        }
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Zero low byte: R5 becomes 5 as well, but the string loaded from
                        // 135260712 is printed at index 4.
                        ctx.R5 = 5;
                        uint local_40 = ctx.R4;
                        uint local_158 = 0;
                        uint local_36_2 = unchecked(local_40 + local_158);
                        ctx.C = local_36_2 < local_40;
                        ctx.V = ((int)((local_40 ^ local_36_2) & (local_158 ^ local_36_2)) < 0);
                        ctx.R0 = local_36_2;
                        uint local_160 = 4;
                        ctx.N = (int)local_160 < 0;
                        ctx.Z = local_160 == 0;
                        ctx.R1 = local_160;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134632383;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134632382)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                        uint local_42 = ctx.R0;
                        uint local_162 = 0;
                        uint local_38_1 = unchecked(local_42 + local_162);
                        ctx.C = local_38_1 < local_42;
                        ctx.V = ((int)((local_42 ^ local_38_1) & (local_162 ^ local_38_1)) < 0);
                        ctx.R1 = local_38_1;
                        ctx.R0 = 135260712;
                        ctx.R2 = Loads.Word(ctx.R0, 537403400);
                        Memory.Write32(ctx.R13, ctx.R7);
                        ctx.R0 = 8;
                        uint local_163 = 0;
                        ctx.N = (int)local_163 < 0;
                        ctx.Z = local_163 == 0;
                        ctx.R3 = local_163;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134632399;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134632398)) {
                                return;
                            }
                        }
                        // Charges the branch that skips the other arm, so both paths reach the
                        // join with comparable timing.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Loads the record address directly instead of copying R4; both hold 33746448. R1
                // = R5 picks index 4 or 5.
                ctx.R0 = 33746448;
                uint local_46_1 = ctx.R5;
                uint local_172 = 0;
                uint local_44_1 = unchecked(local_46_1 + local_172);
                ctx.N = (int)local_44_1 < 0;
                ctx.Z = local_44_1 == 0;
                ctx.C = local_44_1 < local_46_1;
                ctx.V = ((int)((local_46_1 ^ local_44_1) & (local_172 ^ local_44_1)) < 0);
                ctx.R1 = local_44_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632471;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632470)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                uint local_48 = ctx.R0;
                uint local_174 = 0;
                uint local_46_2 = unchecked(local_48 + local_174);
                ctx.C = local_46_2 < local_48;
                ctx.V = ((int)((local_48 ^ local_46_2) & (local_174 ^ local_46_2)) < 0);
                ctx.R1 = local_46_2;
                ctx.R0 = 135260752;
                // The last string, loaded from 135260752, is printed at that Y. The zero for the
                // fifth-argument slot comes from R0 here rather than R7.
                ctx.R2 = Loads.Word(ctx.R0, 2415955968);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8;
                uint local_176 = 0;
                ctx.N = (int)local_176 < 0;
                ctx.Z = local_176 == 0;
                ctx.R3 = local_176;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632489;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632488)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_80073E0 is called with R0 = 0 after all lines are printed.
                uint local_178 = 0;
                ctx.N = (int)local_178 < 0;
                ctx.Z = local_178 == 0;
                ctx.R0 = local_178;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134632495;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134632494)) {
                        return;
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Releases the 200 bytes and pops three words into R3–R5, then moves them to
                // R8–R10. This restores the values pushed from R5–R7 in the prologue.
                ctx.R13 = ctx.R13 + 200;
                uint local_48_1 = ctx.R13;
                uint __addr_48 = local_48_1;
                ctx.R3 = (uint)Memory.Read32(__addr_48 + 0, 1184974497);
                ctx.R4 = (uint)Memory.Read32(__addr_48 + 4, 1184974497);
                ctx.R5 = (uint)Memory.Read32(__addr_48 + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_48, 3);
                ctx.R13 = local_48_1 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint local_51_1 = ctx.R13;
                uint __addr_51 = local_51_1;
                // Pops R4–R7, then the saved LR into R0. In total SP rises by 200 + 12 + 16 + 4 =
                // 232, which equals the 20 + 12 + 200 taken on entry.
                ctx.R4 = (uint)Memory.Read32(__addr_51 + 0, 1191200512);
                ctx.R5 = (uint)Memory.Read32(__addr_51 + 4, 1191200512);
                ctx.R6 = (uint)Memory.Read32(__addr_51 + 8, 1191200512);
                ctx.R7 = (uint)Memory.Read32(__addr_51 + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_51, 4);
                ctx.R13 = local_51_1 + 16;
                uint local_54 = ctx.R13;
                uint __addr_54 = local_54;
                ctx.R0 = (uint)Memory.Read32(__addr_54 + 0, 0);
                ctx.R13 = local_54 + 4;
                uint addrReturn_58 = ctx.R0;
                // Bit 0 of the popped address is passed to JumpCycles as its flag, so the jump
                // cost depends on it.
                Scheduler.Cycles += CPUTiming.JumpCycles(addrReturn_58, (addrReturn_58 & 1) != 0);
                // If the popped address, with bit 0 cleared, equals the entry LR, the C# return
                // itself resumes the caller.
                if ((addrReturn_58 & ~1u) != savedThumb) {
                    // A mismatched address inside [134632018, 134632524) points back into this
                    // method's own range and raises JumpError. Any other address is dispatched
                    // through IndirectJump.
                    if ((addrReturn_58 & ~1u) >= 134632018 && ((addrReturn_58 & ~1u) - 134632018) < 506) {
                        throw Recomp.JumpError("PrintOthersMenuOptions", 134632508, addrReturn_58);
                    }
                    Recomp.IndirectJump(ctx, addrReturn_58);
                }
            }
        }
    }
}
