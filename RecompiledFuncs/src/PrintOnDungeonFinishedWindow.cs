/*
 * Prints a block of text lines into the window given in R0, reading its values from a record whose
 * address arrives in R2, and prints the R1 string first. It works on the emulated CPU state in
 * ctx. It saves R4–R8 and reserves a 204-byte frame. Then it repeats one pattern: load a
 * format-string pointer, store the needed values in a fixed two-word block at 0x202DE30 or a
 * 200-byte stack buffer, and call PrintFormattedStringOnWindow with x in R0, y in R1, text in R2
 * and the window in R3. R7 keeps the window, R6 the record and R5 the running y position;
 * sub_80073B8 runs before the prints and sub_80073E0 after them, each with the window in R0.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the window in R0, a string pointer in R1 and a record pointer in R2, and reads
        /// record offsets 0 to 46. On a normal return, SP and R4–R8 hold their entry values again;
        /// the cycle cost of every block is added to Scheduler.Cycles as it runs.
        /// </summary>
        public static void PrintOnDungeonFinishedWindow(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, captured before any call below
            // overwrites R14. The epilogue compares the popped return address with it to choose
            // between a plain C# return and an indirect jump.
            uint entry_r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Events due by now are handled before the function touches memory, so they are not
            // delayed until the first callee runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint tmp_add = ctx.R13;
            // R4–R7 and the link register go into five consecutive words below SP, R4 lowest,
            // which is the order the epilogue pops them back in.
            uint _tmp_addr_5 = tmp_add - 20;
            Memory.Write32(_tmp_addr_5 + 0, ctx.R4);
            Memory.Write32(_tmp_addr_5 + 4, ctx.R5);
            Memory.Write32(_tmp_addr_5 + 8, ctx.R6);
            Memory.Write32(_tmp_addr_5 + 12, ctx.R7);
            Memory.Write32(_tmp_addr_5 + 16, ctx.R14);
            // A five-word store from one base address is charged less than five separate stores,
            // so the sequential-access discount is subtracted here.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_addr_5, 5);
            ctx.R13 = tmp_add - 20;
            // R8 is saved through R7 into the word just below the five-word block.
            ctx.R7 = ctx.R8;
            uint tmp_add_2 = ctx.R13;
            Memory.Write32(tmp_add_2 - 4, ctx.R7);
            ctx.R13 = tmp_add_2 - 4;
            // After this, SP+0 is the word written before every print call, SP+4 to SP+203 is a
            // 200-byte text buffer, and SP+204 holds the saved R8.
            ctx.R13 = ctx.R13 - 204;
            // The arguments move into callee-saved registers because R0–R3 are overwritten by
            // every call below: R7 keeps the window and R4 the R1 string.
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R2 is copied into R6 by adding zero. Adding zero always leaves C and V false, while
            // N and Z follow the value; the same pattern recurs wherever R7 is copied into R3 or
            // R0 before a call.
            uint tmp_add_3 = ctx.R2;
            uint tmp_imm_4 = 0u;
            uint tmp_add_4 = tmp_add_3 + tmp_imm_4;
            ctx.N = (int)tmp_add_4 < 0;
            ctx.Z = (tmp_add_4) == 0u;
            ctx.C = tmp_add_4 < tmp_add_3;
            ctx.V = (int)((tmp_add_3 ^ tmp_add_4) & (tmp_imm_4 ^ tmp_add_4)) < 0;
            ctx.R6 = tmp_add_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return addresses are written with bit 0 set to mark Thumb state, and the resume
            // check after the call uses the same address with that bit clear. sub_80073B8 receives
            // the untouched R0–R2 arguments of this method.
            ctx.R14 = 0x809456B;
            Funcs.sub_80073B8(ctx);
            // If the call left the runtime unwinding and it cannot resume here, the method returns
            // at once without running its epilogue; every later call is followed by the same
            // check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809456A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R5 starts at 0 and serves as the SP+0 value for the first two prints. The first
            // print draws the R1 string at x 16, y 0.
            ctx.R5 = 0;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            ctx.R0 = 16;
            ctx.R1 = 0;
            ctx.R2 = ctx.R4;
            uint tmp_add_5 = ctx.R7;
            uint tmp_imm_6 = 0u;
            uint tmp_add_6 = tmp_add_5 + tmp_imm_6;
            ctx.N = (int)tmp_add_6 < 0;
            ctx.Z = (tmp_add_6) == 0u;
            ctx.C = tmp_add_6 < tmp_add_5;
            ctx.V = (int)((tmp_add_5 ^ tmp_add_6) & (tmp_imm_6 ^ tmp_add_6)) < 0;
            ctx.R3 = tmp_add_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809457B;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809457A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 now holds the fixed buffer 0x202DF98. PrintYellowDungeonNametoBuffer gets it in
            // R0 and the record address plus 24 in R1.
            ctx.R4 = 0x202DF98;
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 24;
            uint tmp_add_7 = ctx.R4;
            uint tmp_imm_8 = 0u;
            uint tmp_add_8 = tmp_add_7 + tmp_imm_8;
            ctx.N = (int)tmp_add_8 < 0;
            ctx.Z = (tmp_add_8) == 0u;
            ctx.C = tmp_add_8 < tmp_add_7;
            ctx.V = (int)((tmp_add_7 ^ tmp_add_8) & (tmp_imm_8 ^ tmp_add_8)) < 0;
            ctx.R0 = tmp_add_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094587;
            Funcs.PrintYellowDungeonNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094586)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            // A string pointer is loaded from a fixed address and printed at x 4, y 16. R5 is
            // still 0 here, so SP+0 is again 0.
            ctx.R0 = 0x8113850;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 537141252u);
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            ctx.R0 = 4;
            ctx.R1 = 16;
            uint tmp_add_9 = ctx.R7;
            uint tmp_imm_10 = 0u;
            uint tmp_add_10 = tmp_add_9 + tmp_imm_10;
            ctx.N = (int)tmp_add_10 < 0;
            ctx.Z = (tmp_add_10) == 0u;
            ctx.C = tmp_add_10 < tmp_add_9;
            ctx.V = (int)((tmp_add_9 ^ tmp_add_10) & (tmp_imm_10 ^ tmp_add_10)) < 0;
            ctx.R3 = tmp_add_10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094597;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094596)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R5 becomes the y of the next line, 26. It is later raised to 36, 52, 62, 72, 82 and
            // finally 98.
            ctx.R5 = 26;
            // StrncpyCustom gets the same buffer 0x202DF98, the record start and a limit of 10.
            ctx.R0 = ctx.R4;
            uint tmp_add_11 = ctx.R6;
            uint tmp_imm_12 = 0u;
            uint tmp_add_12 = tmp_add_11 + tmp_imm_12;
            ctx.C = tmp_add_12 < tmp_add_11;
            ctx.V = (int)((tmp_add_11 ^ tmp_add_12) & (tmp_imm_12 ^ tmp_add_12)) < 0;
            ctx.R1 = tmp_add_12;
            uint tmp_imm_13 = 10u;
            ctx.N = (int)tmp_imm_13 < 0;
            ctx.Z = (tmp_imm_13) == 0u;
            ctx.R2 = tmp_imm_13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80945A3;
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945A2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // R4 advances by 80 to 0x202DFE8, the destination for the record's field at offset 10,
            // again with a limit of 10.
            ctx.R4 = ctx.R4 + 80;
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 10;
            uint tmp_add_13 = ctx.R4;
            uint tmp_imm_14 = 0u;
            uint tmp_add_14 = tmp_add_13 + tmp_imm_14;
            ctx.C = tmp_add_14 < tmp_add_13;
            ctx.V = (int)((tmp_add_13 ^ tmp_add_14) & (tmp_imm_14 ^ tmp_add_14)) < 0;
            ctx.R0 = tmp_add_14;
            uint tmp_imm_15 = 10u;
            ctx.N = (int)tmp_imm_15 < 0;
            ctx.Z = (tmp_imm_15) == 0u;
            ctx.R2 = tmp_imm_15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80945B1;
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945B0)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            uint tmp_imm_16 = 20u;
            ctx.N = (int)tmp_imm_16 < 0;
            ctx.Z = (tmp_imm_16) == 0u;
            ctx.R1 = tmp_imm_16;
            // R1 = 20 serves as a register offset: R0 receives the sign-extended halfword at
            // record offset 20.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 4290314168u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80945B9;
            Funcs.HasDefeatedByPrefix(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945B8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so the zero test treats
            // the return as a byte. For example, 0x100 becomes 0 and takes the zero path, while
            // 0x01 becomes 0x01000000 and takes the other path.
            ctx.R0 = ctx.R0 << 24;
            uint tmp_sub = ctx.R0;
            uint tmp_imm_17 = 0u;
            uint tmp_sub_2 = tmp_sub - tmp_imm_17;
            ctx.Z = (tmp_sub_2) == 0u;
            ctx.C = tmp_sub >= tmp_imm_17;
            ctx.V = (int)((tmp_sub ^ tmp_imm_17) & (tmp_sub ^ tmp_sub_2)) < 0;
            // A zero result formats the string from the pointer at 0x8113870 below; a nonzero
            // result formats the one from 0x8113868 and skips ahead. Both paths write into the
            // stack buffer at SP+4.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 0x8113868;
                ctx.R0 = Loads.Word(ctx.R0 + 0, 2835458305u);
                // FormatString gets the format in R0, the buffer start SP+4 in R1, SP+204 (just
                // past the 200 bytes, at the saved R8) in R2 and 0 in R3.
                ctx.R2 = ctx.R13 + 204;
                ctx.R1 = ctx.R13 + 4;
                uint tmp_imm_18 = 0u;
                ctx.N = (int)tmp_imm_18 < 0;
                ctx.Z = (tmp_imm_18) == 0u;
                ctx.R3 = tmp_imm_18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80945CD;
                Funcs.FormatString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945CC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_80945EA;
            }
            // Zero path: the same FormatString call, using the other format pointer.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x8113870;
            ctx.R0 = Loads.Word(ctx.R0 + 0, 2835458305u);
            ctx.R2 = ctx.R13 + 204;
            ctx.R1 = ctx.R13 + 4;
            uint tmp_imm_19 = 0u;
            ctx.N = (int)tmp_imm_19 < 0;
            ctx.Z = (tmp_imm_19) == 0u;
            ctx.R3 = tmp_imm_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80945EB;
            Funcs.FormatString(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945EA)) return;
        LOC_80945EA:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Both branches meet here with the formatted text at SP+4, whose width
            // GetStringLineWidth returns in R0.
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80945F1;
            Funcs.GetStringLineWidth(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80945F0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 1, 1, 0, 0);
            // Centres the line in a 176-wide span as x = (176 − width) / 2, rounded toward zero by
            // adding the sign bit before the arithmetic shift. A width of 100 gives 38. A width of
            // 177 gives −1, plus 1 is 0, so x is 0 rather than −1.
            ctx.R4 = 176;
            ctx.R0 = ctx.R4 - ctx.R0;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R1 = 0;
            // R8 is set to 0 here and serves as the zero stored at SP+0 for several later prints.
            ctx.R8 = ctx.R1;
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            // The centred line is printed at y 26 from the stack buffer.
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R13 + 4;
            uint tmp_add_15 = ctx.R7;
            uint tmp_imm_20 = 0u;
            uint tmp_add_16 = tmp_add_15 + tmp_imm_20;
            ctx.N = (int)tmp_add_16 < 0;
            ctx.Z = (tmp_add_16) == 0u;
            ctx.C = tmp_add_16 < tmp_add_15;
            ctx.V = (int)((tmp_add_15 ^ tmp_add_16) & (tmp_imm_20 ^ tmp_add_16)) < 0;
            ctx.R3 = tmp_add_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809460B;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809460A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // y advances by 10 to 36 for the next centred line.
            uint tmp_add_17 = ctx.R5;
            uint tmp_imm_21 = 10u;
            uint tmp_add_18 = tmp_add_17 + tmp_imm_21;
            ctx.C = tmp_add_18 < tmp_add_17;
            ctx.V = (int)((tmp_add_17 ^ tmp_add_18) & (tmp_imm_21 ^ tmp_add_18)) < 0;
            ctx.R5 = tmp_add_18;
            uint tmp_imm_22 = 20u;
            ctx.N = (int)tmp_imm_22 < 0;
            ctx.Z = (tmp_imm_22) == 0u;
            ctx.R1 = tmp_imm_22;
            // The halfword at record offset 20 is reloaded, because R0 was overwritten since the
            // first read. WriteDeathText gets it together with the stack buffer in R1.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 4160747519u);
            ctx.R1 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094617;
            Funcs.WriteDeathText(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094616)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809461D;
            Funcs.GetStringLineWidth(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809461C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            // The same centring as above. It consumes R4, so R4 no longer holds 176 after this
            // block.
            ctx.R4 = ctx.R4 - ctx.R0;
            ctx.R0 = ctx.R4 >> 31;
            ctx.R4 = ctx.R4 + ctx.R0;
            ctx.R0 = (uint)((int)ctx.R4 >> 1);
            ctx.R1 = ctx.R8;
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R13 + 4;
            uint tmp_add_19 = ctx.R7;
            uint tmp_imm_23 = 0u;
            uint tmp_add_20 = tmp_add_19 + tmp_imm_23;
            ctx.N = (int)tmp_add_20 < 0;
            ctx.Z = (tmp_add_20) == 0u;
            ctx.C = tmp_add_20 < tmp_add_19;
            ctx.V = (int)((tmp_add_19 ^ tmp_add_20) & (tmp_imm_23 ^ tmp_add_20)) < 0;
            ctx.R3 = tmp_add_20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094633;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094632)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
            // y moves to 52.
            ctx.R5 = ctx.R5 + 16;
            ctx.R1 = 0x202DE30;
            // The record word at offset 32 and the byte at offset 42 are written to the two words
            // at 0x202DE30 just before the print that follows.
            ctx.R0 = Loads.Word(ctx.R6 + 32, 472914992u);
            Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 42;
            ctx.R0 = Memory.Read8(ctx.R0 + 0, 677587043u);
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            uint tmp_sub_3 = ctx.R0;
            uint tmp_imm_24 = 99u;
            uint tmp_sub_4 = tmp_sub_3 - tmp_imm_24;
            ctx.N = (int)tmp_sub_4 < 0;
            ctx.Z = (tmp_sub_4) == 0u;
            ctx.V = (int)((tmp_sub_3 ^ tmp_imm_24) & (tmp_sub_3 ^ tmp_sub_4)) < 0;
            // Z or N≠V is a signed less-or-equal test against 99. The byte is 0–255, so the
            // subtraction never overflows. For example, 99 sets Z and falls through to the string
            // from 0x8113898, while 100 gives a positive result and prints the string from
            // 0x81138C0. Both print at x 4, y 52 with SP+0 = R8 = 0.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                ctx.R0 = 0x81138C0;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 2415955968u);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                ctx.R0 = 4;
                ctx.R1 = ctx.R5;
                uint tmp_add_21 = ctx.R7;
                uint tmp_imm_25 = 0u;
                uint tmp_add_22 = tmp_add_21 + tmp_imm_25;
                ctx.N = (int)tmp_add_22 < 0;
                ctx.Z = (tmp_add_22) == 0u;
                ctx.C = tmp_add_22 < tmp_add_21;
                ctx.V = (int)((tmp_add_21 ^ tmp_add_22) & (tmp_imm_25 ^ tmp_add_22)) < 0;
                ctx.R3 = tmp_add_22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094659;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094658)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_809467A;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R0 = 0x8113898;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 2432733440u);
            ctx.R1 = ctx.R8;
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_23 = ctx.R7;
            uint tmp_imm_26 = 0u;
            uint tmp_add_24 = tmp_add_23 + tmp_imm_26;
            ctx.N = (int)tmp_add_24 < 0;
            ctx.Z = (tmp_add_24) == 0u;
            ctx.C = tmp_add_24 < tmp_add_23;
            ctx.V = (int)((tmp_add_23 ^ tmp_add_24) & (tmp_imm_26 ^ tmp_add_24)) < 0;
            ctx.R3 = tmp_add_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809467B;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809467A)) return;
        LOC_809467A:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 3, 3, 2);
            // y 62: the sign-extended halfword at record offset 36 replaces the first word of the
            // 0x202DE30 block.
            ctx.R5 = ctx.R5 + 10;
            ctx.R4 = 0x202DE30;
            ctx.R1 = 36;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1209223187u);
            Memory.Write32(ctx.R4 + 0, ctx.R0);
            ctx.R0 = 0x81138D0;
            // The string from 0x81138D0 is printed at x 4. R8 is cleared again first, and it stays
            // 0 for the rest of the method.
            ctx.R2 = Loads.Word(ctx.R0 + 0, 1182811776u);
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_25 = ctx.R7;
            uint tmp_imm_27 = 0u;
            uint tmp_add_26 = tmp_add_25 + tmp_imm_27;
            ctx.N = (int)tmp_add_26 < 0;
            ctx.Z = (tmp_add_26) == 0u;
            ctx.C = tmp_add_26 < tmp_add_25;
            ctx.V = (int)((tmp_add_25 ^ tmp_add_26) & (tmp_imm_27 ^ tmp_add_26)) < 0;
            ctx.R3 = tmp_add_26;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094699;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094698)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 3, 2, 3);
            // y 72: record bytes 38 and 40 fill the two block words, then byte 43 picks the
            // format. Byte 38 stays in R2 so it can be summed without rereading.
            ctx.R5 = ctx.R5 + 10;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 38;
            ctx.R2 = Memory.Read8(ctx.R0 + 0, 805449730u);
            Memory.Write32(ctx.R4 + 0, ctx.R2);
            ctx.R0 = ctx.R0 + 2;
            ctx.R0 = Memory.Read8(ctx.R0 + 0, 472914992u);
            Memory.Write32(ctx.R4 + 4, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 43;
            ctx.R1 = Memory.Read8(ctx.R0 + 0, 3491024916u);
            uint tmp_U32 = ctx.R1;
            ctx.Z = (tmp_U32) == 0u;
            // When byte 43 is 0, the string from 0x81138E4 is printed and byte 38 is left in
            // place. Otherwise the first word becomes byte 38 + byte 43 (e.g. 5 + 3 = 8) and the
            // string from 0x8113950 is printed.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R2 + ctx.R0;
                Memory.Write32(ctx.R4 + 0, ctx.R0);
                ctx.R0 = 0x8113950;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 2432733440u);
                ctx.R1 = ctx.R8;
                Memory.Write32(ctx.R13 + 0, ctx.R1);
                ctx.R0 = 4;
                ctx.R1 = ctx.R5;
                uint tmp_add_27 = ctx.R7;
                uint tmp_imm_28 = 0u;
                uint tmp_add_28 = tmp_add_27 + tmp_imm_28;
                ctx.N = (int)tmp_add_28 < 0;
                ctx.Z = (tmp_add_28) == 0u;
                ctx.C = tmp_add_28 < tmp_add_27;
                ctx.V = (int)((tmp_add_27 ^ tmp_add_28) & (tmp_imm_28 ^ tmp_add_28)) < 0;
                ctx.R3 = tmp_add_28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80946CB;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80946CA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_80946EC;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R0 = 0x81138E4;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 537141252u);
            // R1 is the byte just tested, which is 0 on this path, so SP+0 is 0 here as well.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_29 = ctx.R7;
            uint tmp_imm_30 = 0u;
            uint tmp_add_30 = tmp_add_29 + tmp_imm_30;
            ctx.N = (int)tmp_add_30 < 0;
            ctx.Z = (tmp_add_30) == 0u;
            ctx.C = tmp_add_30 < tmp_add_29;
            ctx.V = (int)((tmp_add_29 ^ tmp_add_30) & (tmp_imm_30 ^ tmp_add_30)) < 0;
            ctx.R3 = tmp_add_30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80946ED;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80946EC)) return;
        LOC_80946EC:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Still on y 72 and x 4, byte 45 decides a second print. A nonzero value is added to
            // the second block word and the string from 0x8113974 is printed; zero prints the
            // string from 0x8113900.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 45;
            ctx.R1 = Memory.Read8(ctx.R0 + 0, 3491024916u);
            uint tmp_U32_2 = ctx.R1;
            ctx.Z = (tmp_U32_2) == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 4, 3, 3, 1);
                ctx.R2 = 0x202DE30;
                // The second word still holds byte 40 at this point; for example, 7 plus byte 45 =
                // 2 gives 9.
                ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R0 = 0x8113974;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 2415955968u);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                ctx.R0 = 4;
                ctx.R1 = ctx.R5;
                uint tmp_add_31 = ctx.R7;
                uint tmp_imm_32 = 0u;
                uint tmp_add_32 = tmp_add_31 + tmp_imm_32;
                ctx.N = (int)tmp_add_32 < 0;
                ctx.Z = (tmp_add_32) == 0u;
                ctx.C = tmp_add_32 < tmp_add_31;
                ctx.V = (int)((tmp_add_31 ^ tmp_add_32) & (tmp_imm_32 ^ tmp_add_32)) < 0;
                ctx.R3 = tmp_add_32;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094711;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094710)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_8094730;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R0 = 0x8113900;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 537141252u);
            // R1 is 0 on this path, so this SP+0 store writes 0.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_33 = ctx.R7;
            uint tmp_imm_34 = 0u;
            uint tmp_add_34 = tmp_add_33 + tmp_imm_34;
            ctx.N = (int)tmp_add_34 < 0;
            ctx.Z = (tmp_add_34) == 0u;
            ctx.C = tmp_add_34 < tmp_add_33;
            ctx.V = (int)((tmp_add_33 ^ tmp_add_34) & (tmp_imm_34 ^ tmp_add_34)) < 0;
            ctx.R3 = tmp_add_34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094731;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094730)) return;
        LOC_8094730:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 2, 4);
            // y 82 repeats the y-72 pattern with record bytes 39 and 41, adding byte 44 to the
            // first word and byte 46 to the second when each is nonzero.
            ctx.R5 = ctx.R5 + 10;
            ctx.R2 = 0x202DE30;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 39;
            // R3 keeps byte 39 so the byte-44 sum below can use it.
            ctx.R3 = Memory.Read8(ctx.R0 + 0, 805449730u);
            Memory.Write32(ctx.R2 + 0, ctx.R3);
            ctx.R0 = ctx.R0 + 2;
            ctx.R0 = Memory.Read8(ctx.R0 + 0, 472914992u);
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 44;
            ctx.R1 = Memory.Read8(ctx.R0 + 0, 3490959379u);
            uint tmp_U32_3 = ctx.R1;
            ctx.Z = (tmp_U32_3) == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0);
                ctx.R0 = ctx.R1;
                // The first word becomes byte 39 + byte 44; the second word stays byte 41 until
                // the byte-46 check.
                ctx.R0 = ctx.R3 + ctx.R0;
                Memory.Write32(ctx.R2 + 0, ctx.R0);
                ctx.R0 = 0x8113990;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 2415955968u);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                ctx.R0 = 4;
                ctx.R1 = ctx.R5;
                uint tmp_add_35 = ctx.R7;
                uint tmp_imm_36 = 0u;
                uint tmp_add_36 = tmp_add_35 + tmp_imm_36;
                ctx.N = (int)tmp_add_36 < 0;
                ctx.Z = (tmp_add_36) == 0u;
                ctx.C = tmp_add_36 < tmp_add_35;
                ctx.V = (int)((tmp_add_35 ^ tmp_add_36) & (tmp_imm_36 ^ tmp_add_36)) < 0;
                ctx.R3 = tmp_add_36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094765;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094764)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_8094784;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R0 = 0x8113918;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 537141252u);
            // R1 is 0 on this path, so SP+0 is written as 0.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_37 = ctx.R7;
            uint tmp_imm_38 = 0u;
            uint tmp_add_38 = tmp_add_37 + tmp_imm_38;
            ctx.N = (int)tmp_add_38 < 0;
            ctx.Z = (tmp_add_38) == 0u;
            ctx.C = tmp_add_38 < tmp_add_37;
            ctx.V = (int)((tmp_add_37 ^ tmp_add_38) & (tmp_imm_38 ^ tmp_add_38)) < 0;
            ctx.R3 = tmp_add_38;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094785;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094784)) return;
        LOC_8094784:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 46;
            ctx.R1 = Memory.Read8(ctx.R0 + 0, 3491024916u);
            uint tmp_U32_4 = ctx.R1;
            ctx.Z = (tmp_U32_4) == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 4, 3, 3, 1);
                ctx.R2 = 0x202DE30;
                ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272u);
                // Byte 46 is added to the second word, which holds byte 41 on either path above.
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                ctx.R0 = 0x81139B4;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 2415955968u);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                ctx.R0 = 4;
                ctx.R1 = ctx.R5;
                uint tmp_add_39 = ctx.R7;
                uint tmp_imm_40 = 0u;
                uint tmp_add_40 = tmp_add_39 + tmp_imm_40;
                ctx.N = (int)tmp_add_40 < 0;
                ctx.Z = (tmp_add_40) == 0u;
                ctx.C = tmp_add_40 < tmp_add_39;
                ctx.V = (int)((tmp_add_39 ^ tmp_add_40) & (tmp_imm_40 ^ tmp_add_40)) < 0;
                ctx.R3 = tmp_add_40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80947A9;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80947A8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_80947C8;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R0 = 0x8113934;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 537141252u);
            // R1 is 0 on this path, so SP+0 is written as 0.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_41 = ctx.R7;
            uint tmp_imm_42 = 0u;
            uint tmp_add_42 = tmp_add_41 + tmp_imm_42;
            ctx.N = (int)tmp_add_42 < 0;
            ctx.Z = (tmp_add_42) == 0u;
            ctx.C = tmp_add_42 < tmp_add_41;
            ctx.V = (int)((tmp_add_41 ^ tmp_add_42) & (tmp_imm_42 ^ tmp_add_42)) < 0;
            ctx.R3 = tmp_add_42;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80947C9;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80947C8)) return;
        LOC_80947C8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // y 98: bit 0 of the byte at record offset 28 decides how the buffer at 0x202DE58 is
            // filled before the last print.
            ctx.R5 = ctx.R5 + 16;
            ctx.R2 = ctx.R6;
            ctx.R2 = ctx.R2 + 28;
            ctx.R1 = Memory.Read8(ctx.R6 + 28, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint tmp_add_43 = ctx.R0;
            uint tmp_imm_44 = 0u;
            uint tmp_add_44 = tmp_add_43 - tmp_imm_44;
            ctx.N = (int)tmp_add_44 < 0;
            ctx.Z = (tmp_add_44) == 0u;
            ctx.C = tmp_add_43 >= tmp_imm_44;
            ctx.V = (int)((tmp_add_43 ^ tmp_imm_44) & (tmp_add_43 ^ tmp_add_44)) < 0;
            // Bit clear: strcpy copies the string pointed to by the word at 0x81139B8 into the
            // buffer. Bit set: sub_8090E14 gets the buffer, the record address plus 28, and 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x202DE58;
                uint tmp_add_45 = ctx.R2;
                uint tmp_imm_46 = 0u;
                uint tmp_add_46 = tmp_add_45 + tmp_imm_46;
                ctx.C = tmp_add_46 < tmp_add_45;
                ctx.V = (int)((tmp_add_45 ^ tmp_add_46) & (tmp_imm_46 ^ tmp_add_46)) < 0;
                ctx.R1 = tmp_add_46;
                uint tmp_imm_47 = 0u;
                ctx.N = (int)tmp_imm_47 < 0;
                ctx.Z = (tmp_imm_47) == 0u;
                ctx.R2 = tmp_imm_47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80947E3;
                Funcs.sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80947E2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_80947F6;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = 0x202DE58;
            ctx.R1 = 0x81139B8;
            ctx.R1 = Loads.Word(ctx.R1 + 0, 4165990479u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80947F7;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80947F6)) return;
        LOC_80947F6:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R0 = 0x81139CC;
            ctx.R2 = Loads.Word(ctx.R0 + 0, 2415955968u);
            ctx.R0 = 0;
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 4;
            ctx.R1 = ctx.R5;
            uint tmp_add_47 = ctx.R7;
            uint tmp_imm_48 = 0u;
            uint tmp_add_48 = tmp_add_47 + tmp_imm_48;
            ctx.N = (int)tmp_add_48 < 0;
            ctx.Z = (tmp_add_48) == 0u;
            ctx.C = tmp_add_48 < tmp_add_47;
            ctx.V = (int)((tmp_add_47 ^ tmp_add_48) & (tmp_imm_48 ^ tmp_add_48)) < 0;
            ctx.R3 = tmp_add_48;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094809;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094808)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_80073E0 receives the window in R0, just as sub_80073B8 did at the start.
            uint tmp_add_49 = ctx.R7;
            uint tmp_imm_50 = 0u;
            uint tmp_add_50 = tmp_add_49 + tmp_imm_50;
            ctx.N = (int)tmp_add_50 < 0;
            ctx.Z = (tmp_add_50) == 0u;
            ctx.C = tmp_add_50 < tmp_add_49;
            ctx.V = (int)((tmp_add_49 ^ tmp_add_50) & (tmp_imm_50 ^ tmp_add_50)) < 0;
            ctx.R0 = tmp_add_50;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809480F;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809480E)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The 204-byte frame is dropped, and the saved R8 comes back through R3, reversing the
            // order of the entry sequence.
            ctx.R13 = ctx.R13 + 204;
            uint tmp_add_51 = ctx.R13;
            uint _tmp_addr_44 = tmp_add_51;
            ctx.R3 = Memory.Read32(_tmp_addr_44 + 0, 3169893616u);
            ctx.R13 = tmp_add_51 + 4;
            ctx.R8 = ctx.R3;
            uint tmp_add_52 = ctx.R13;
            uint _tmp_addr_43 = tmp_add_52;
            // R4–R7 are reloaded from the same four-word layout they were stored in.
            ctx.R4 = Memory.Read32(_tmp_addr_43 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(_tmp_addr_43 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_tmp_addr_43 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_tmp_addr_43 + 12, 1191200512u);
            // This applies the same sequential-access discount as on entry, here for four reads.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_addr_43, 4);
            ctx.R13 = tmp_add_52 + 16;
            uint tmp_add_53 = ctx.R13;
            uint _tmp_addr_45 = tmp_add_53;
            // The popped link-register word becomes the jump target. Its bit 0 selects Thumb or
            // ARM timing in JumpCycles.
            ctx.R0 = Memory.Read32(_tmp_addr_45 + 0, 0u);
            ctx.R13 = tmp_add_53 + 4;
            uint jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1u) != 0u);
            // A target equal to the entry return address means a normal return to the C# caller.
            // Any other target inside this function's own address range throws JumpError, and one
            // outside it goes through IndirectJump.
            if ((jump & ~1u) != entry_r14) {
                if ((jump & ~1u) >= 0x809455A && (jump & ~1u) <= 0x8094827) throw Recomp.JumpError("PrintOnDungeonFinishedWindow", 0x8094818, jump);
                Recomp.IndirectJump(ctx, jump);
            }
        }
    }
}
