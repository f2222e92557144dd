/*
 * Renders a list window from a structure found through the word stored at 0x3001B5C. It prepares a
 * window from the word at offset 0x390 of that structure, prints a fixed string and a number, then
 * loops once per entry counted by the halfword at offset 0x376. For each row it reads an entry
 * value, picks a code of 7, 4 or 5 from GetFriendArea, GetFriendAreaCapacity2 and HasRecruitedMon,
 * draws the GetDexInternalNo result as up to three decimal characters, formats a line with
 * sprintfStatic and prints it. It closes with sub_80073E0 and returns through the link value it
 * pushed. Across calls R5 carries the entry value, R7 the code, R8 the row coordinate and R10 the
 * loop index, while R13 holds a 0x178-byte local frame.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps R4–R10 and R13 unchanged for its caller and uses R0–R3 as scratch. It takes no
        /// register arguments; its inputs come from memory. It returns by jumping to the link value
        /// it pushed on entry, so R0 ends up holding that address and carries no result.
        /// </summary>
        public static void sub_80234BC(RecompContext ctx) {
            // Bit 0 of R14 only marks Thumb state. It is cleared here so the epilogue can compare
            // the popped return address with the caller's address and fall out of the method when
            // they match.
            uint savedReturn = ctx.R14 & 0xfffffffeu;
            // The first block's cycle cost is charged up front. If that reaches the next scheduled
            // event, pending events are handled before the body runs.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 5, 1, 2); // Interlock later
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Stores five words below the stack pointer in register order, with LR at the highest
            // address. This is the layout of a Thumb push of R4–R7 and LR, and the epilogue pops
            // it in the same layout.
            uint r13_00 = ctx.R13;
            uint r13_01 = r13_00 - 20;
            Memory.Write32(r13_01 + 0, ctx.R4);
            Memory.Write32(r13_01 + 4, ctx.R5);
            Memory.Write32(r13_01 + 8, ctx.R6);
            Memory.Write32(r13_01 + 12, ctx.R7);
            Memory.Write32(r13_01 + 16, ctx.R14);
            // Subtracts the cycles saved by making the five stores as one sequential burst.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_01, 5); // Interlock early
            ctx.R13 = r13_00 - 20;
            // R8–R10 are copied through R5–R7 and stored as a second three-word block, because a
            // Thumb push can only name low registers. The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_02 = ctx.R13;
            uint r13_03 = r13_02 - 12;
            Memory.Write32(r13_03 + 0, ctx.R5);
            Memory.Write32(r13_03 + 4, ctx.R6);
            Memory.Write32(r13_03 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_03, 3); // Interlock early
            ctx.R13 = r13_02 - 12;
            // Reserves 0x178 bytes of locals. sp+0 and sp+4 hold stack arguments for callees, sp+8
            // receives the formatted row text, sp+0x108 is a buffer filled by sub_808D930, and
            // sp+0x16C is a record filled by GetFriendAreaCapacity2.
            ctx.R13 = ctx.R13 - 0x178;
            // R5 keeps this address until the loop starts. R4 becomes 0xE4 << 2 = 0x390, the
            // offset of the word that is passed to every window call below.
            ctx.R5 = 0x3001B5C;
            ctx.R0 = Loads.Word(ctx.R5, 10748068u);
            ctx.R4 = 0xE4;
            ctx.R4 = ctx.R4 << 2;
            uint r0_0 = ctx.R0;
            uint r4_0 = ctx.R4;
            uint r0_1 = r0_0 + r4_0;
            // Flags are set as an ARM ADDS would set them, kept in ctx alongside the sum.
            ctx.N = (int)r0_1 < 0;
            ctx.Z = r0_1 == 0;
            ctx.C = r0_1 < r0_0;
            ctx.V = (int)((r0_0 ^ r0_1) & (r4_0 ^ r0_1)) < 0;
            ctx.R0 = r0_1;
            // R0 now holds the word at base+0x390, the first argument to
            // CallPrepareTextbox_8008C54.
            ctx.R0 = Loads.Word(ctx.R0, 4223597502u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            // R14 is set to the next instruction's address with bit 0 set, as a Thumb BL does. If
            // an unwind is in progress and execution cannot resume at that address, the method
            // returns at once without restoring its stack frame.
            ctx.R14 = 0x80234D8 + 1;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80234D8)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2); // Interlock max
            // The base pointer is read again from 0x3001B5C instead of being kept in a register,
            // and the word at base+0x390 is passed to sub_80073B8.
            ctx.R0 = Loads.Word(ctx.R5, 1744857088u);
            uint r0_2 = ctx.R0;
            uint r4_1 = ctx.R4;
            uint r0_3 = r0_2 + r4_1;
            ctx.N = (int)r0_3 < 0;
            ctx.Z = r0_3 == 0;
            ctx.C = r0_3 < r0_2;
            ctx.V = (int)((r0_2 ^ r0_3) & (r4_1 ^ r0_3)) < 0;
            ctx.R0 = r0_3;
            ctx.R0 = Loads.Word(ctx.R0, 4285267819u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            ctx.R14 = 0x80234E2 + 1;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80234E2)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2); // Interlock max
            // Arguments for PrintStringOnWindow are set up here: R0 = 10, R1 = 0, R2 = 0x80DC934,
            // R3 = the base+0x390 word, and a zero fifth argument written at sp+0.
            ctx.R2 = 0x80DC934;
            ctx.R0 = Loads.Word(ctx.R5, 1745053699u);
            uint r0_4 = ctx.R0;
            uint r4_2 = ctx.R4;
            uint r0_5 = r0_4 + r4_2;
            ctx.C = r0_5 < r0_4;
            ctx.V = (int)((r0_4 ^ r0_5) & (r4_2 ^ r0_5)) < 0;
            ctx.R0 = r0_5;
            ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
            ctx.R0 = 0;
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 0xA;
            uint r1_0 = 0;
            ctx.N = (int)r1_0 < 0;
            ctx.Z = r1_0 == 0;
            ctx.R1 = r1_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            ctx.R14 = 0x80234F6 + 1;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80234F6)) return;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 6, 2, 5); // Interlock max
            // Arguments for PrintNumOnWindow are built from the structure. R0 is the byte at
            // base+0x3FA times 8 plus 4, so a byte of 3 gives 28.
            ctx.R3 = Loads.Word(ctx.R5, 408426584u);
            ctx.R1 = 0x3FA;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 805580804u); // Interlock later
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R2 = 0x37A;
            ctx.R1 = ctx.R3 + ctx.R2;
            ctx.R6 = 0;
            // R2 becomes the signed halfword at base+0x37A plus one, so a stored 0 is printed as
            // 1.
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 554115335u);
            ctx.R2 = ctx.R2 + 1;
            ctx.R1 = 7;
            // The stack arguments are 7 at sp+0 and the base+0x390 word at sp+4. Register
            // arguments are R1 = 0 and R3 = 2.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            uint r3_0 = ctx.R3;
            uint r4_3 = ctx.R4;
            uint r3_1 = r3_0 + r4_3;
            ctx.C = r3_1 < r3_0;
            ctx.V = (int)((r3_0 ^ r3_1) & (r4_3 ^ r3_1)) < 0;
            ctx.R3 = r3_1;
            ctx.R1 = Loads.Word(ctx.R3, 553656576u);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = 0;
            uint r3_2 = 2;
            ctx.N = (int)r3_2 < 0;
            ctx.Z = r3_2 == 0;
            ctx.R3 = r3_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            ctx.R14 = 0x802351E + 1;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802351E)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2); // Interlock max
            // R10 is the loop index and starts at 0. The loop bound is the signed halfword at
            // base+0x376.
            ctx.R0 = 0;
            ctx.R10 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5, 406853696u);
            ctx.R1 = 0x376;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3674266368u); // Interlock later
            uint r10_0 = ctx.R10;
            uint r0_6 = ctx.R0;
            uint r10_1 = r10_0 - r0_6;
            ctx.N = (int)r10_1 < 0;
            ctx.V = (int)((r10_0 ^ r0_6) & (r10_0 ^ r10_1)) < 0;
            // Signed less-than test of index 0 against the count, using N != V. A count of 5 gives
            // 0 − 5 = −5, with N set and V clear, so the result is true. A count of 0 or any
            // negative count gives false, and the loop is skipped entirely.
            bool hasEntries = ctx.N != ctx.V;
            // Each branch charges the fetch cost of the taken or not-taken conditional branch.
            if (hasEntries) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Interlock later
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            }
            while (hasEntries) {
                // Pending events are checked at the top of every iteration as well as at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1); // Interlock max
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R3 = 0x3001B5C;
                ctx.R0 = Loads.Word(ctx.R3, 11927734u);
                // R6 becomes 0xD7 << 2 = 0x35C. GetMenuEntryYCoord receives base+0x35C and the
                // index R10.
                ctx.R6 = 0xD7;
                ctx.R6 = ctx.R6 << 2;
                uint r0_7 = ctx.R0;
                uint r6_0 = ctx.R6;
                uint r0_8 = r0_7 + r6_0;
                ctx.N = (int)r0_8 < 0;
                ctx.Z = r0_8 == 0;
                ctx.C = r0_8 < r0_7;
                ctx.V = (int)((r0_7 ^ r0_8) & (r6_0 ^ r0_8)) < 0;
                ctx.R0 = r0_8;
                ctx.R1 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x8023542 + 1;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023542)) return;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(12, 2, 4, 3, 4); // Interlock max
                // The result is kept in R8 and passed as R1 to every draw and print call in this
                // iteration.
                ctx.R8 = ctx.R0;
                ctx.R0 = 0x3001B5C;
                ctx.R1 = Loads.Word(ctx.R0, 411572360u);
                ctx.R2 = 0x37A;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R3 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 428349832u);
                // R6 becomes 0x35C + 0x1C = 0x378, so R0 is the signed halfword at base+0x378.
                ctx.R6 = ctx.R6 + 0x1C;
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R3 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1146111056u); // Interlock later
                // Multiply timing depends on the value of the operand R0.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint r2_0 = ctx.R2;
                uint r0_9 = ctx.R0;
                // The element index is halfword(base+0x37A) × halfword(base+0x378) + R10, doubled
                // to get a byte offset into the halfword array at base+0xC. For example, 1 × 8 + 2
                // = 10 gives offset 20, so the element is read at base+0x20.
                uint r0_10 = r2_0 * r0_9;
                ctx.R0 = r0_10;
                ctx.R0 = ctx.R0 + ctx.R10;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + 0xC;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R6 = 0;
                // R5 holds this signed entry value for the rest of the iteration and is passed to
                // each lookup below.
                ctx.R5 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 4033540202u); // Interlock later
                uint r5_0 = ctx.R5;
                uint r0_11 = 0;
                uint r0_12 = r5_0 + r0_11;
                ctx.N = (int)r0_12 < 0;
                ctx.Z = r0_12 == 0;
                ctx.C = r0_12 < r5_0;
                ctx.V = (int)((r5_0 ^ r0_12) & (r0_11 ^ r0_12)) < 0;
                ctx.R0 = r0_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x802356C + 1;
                Funcs.GetFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802356C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0); // Interlock max
                // The shift pair keeps only the low 8 bits of the GetFriendArea result before it
                // is passed on.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // R4 = sp+0x16C is the output record for GetFriendAreaCapacity2, passed as R1 with
                // R2 and R3 set to zero.
                ctx.R4 = ctx.R13 + 0x16C;
                uint r4_4 = ctx.R4;
                uint r0_13 = 0;
                uint r0_14 = r4_4 + r0_13;
                ctx.C = r0_14 < r4_4;
                ctx.V = (int)((r4_4 ^ r0_14) & (r0_13 ^ r0_14)) < 0;
                ctx.R1 = r0_14;
                ctx.R2 = 0;
                uint r3_3 = 0;
                ctx.N = (int)r3_3 < 0;
                ctx.Z = r3_3 == 0;
                ctx.R3 = r3_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x802357C + 1;
                Funcs.GetFriendAreaCapacity2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802357C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); // Interlock max
                // R7 defaults to 7. It stays 7 when the byte at sp+0x170, offset 4 of the record,
                // is zero.
                ctx.R7 = 7;
                ctx.R0 = Memory.Read8(ctx.R4 + 4, 3490172935u); // Interlock later
                uint r0_15 = ctx.R0;
                ctx.Z = r0_15 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // Interlock max
                    uint r5_1 = ctx.R5;
                    uint r0_16 = 0;
                    uint r0_17 = r5_1 + r0_16;
                    ctx.N = (int)r0_17 < 0;
                    ctx.Z = r0_17 == 0;
                    ctx.C = r0_17 < r5_1;
                    ctx.V = (int)((r5_1 ^ r0_17) & (r0_16 ^ r0_17)) < 0;
                    ctx.R0 = r0_17;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    ctx.R14 = 0x802358A + 1;
                    Funcs.HasRecruitedMon(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802358A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Interlock max
                    // Only the low 8 bits of the HasRecruitedMon result are tested: zero leaves R7
                    // at 4 and nonzero sets it to 5.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R7 = 4;
                    uint r0_18 = ctx.R0;
                    ctx.Z = r0_18 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Interlock later
                        ctx.R7 = 5;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Interlock max
                uint r5_2 = ctx.R5;
                uint r0_19 = 0;
                uint r0_20 = r5_2 + r0_19;
                ctx.C = r0_20 < r5_2;
                ctx.V = (int)((r5_2 ^ r0_20) & (r0_19 ^ r0_20)) < 0;
                ctx.R0 = r0_20;
                uint r1_1 = 0;
                ctx.N = (int)r1_1 < 0;
                ctx.Z = r1_1 == 0;
                ctx.R1 = r1_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x802359C + 1;
                Funcs.GetDexInternalNo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802359C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // Interlock max
                ctx.R0 = ctx.R0 << 16;
                // The GetDexInternalNo(R5, 0) result is sign-extended from 16 bits into R4, which
                // is the number drawn below.
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                uint r4_5 = ctx.R4;
                uint r0_21 = 0;
                uint r0_22 = r4_5 + r0_21;
                ctx.C = r0_22 < r4_5;
                ctx.V = (int)((r4_5 ^ r0_22) & (r0_21 ^ r0_22)) < 0;
                ctx.R0 = r0_22;
                uint r1_2 = 0xA;
                ctx.N = (int)r1_2 < 0;
                ctx.Z = r1_2 == 0;
                ctx.R1 = r1_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x80235A8 + 1;
                // R4 mod 10 gives the last decimal digit. Adding 0x30 turns a digit 0–9 into its
                // ASCII character, and the shift pair keeps the low byte.
                Funcs.__modsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80235A8)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 2, 2, 2); // Interlock max
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 0x30;
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R6 = 0x3001B5C;
                ctx.R0 = Loads.Word(ctx.R6, 8978569u);
                ctx.R1 = 0xE4;
                ctx.R1 = ctx.R1 << 2;
                // R9 keeps 0x390 here, and the third-digit path below reuses it as an offset. The
                // caller's R9 was saved in the prologue.
                ctx.R9 = ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R0 = Loads.Word(ctx.R0, 538189844u);
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                // The character goes at x = 20 (R0), row R8, character R2, code R7 in R3, with the
                // base+0x390 word as the stack argument.
                ctx.R0 = 0x14;
                ctx.R1 = ctx.R8;
                uint r7_0 = ctx.R7;
                uint r1_3 = 0;
                uint r1_4 = r7_0 + r1_3;
                ctx.N = (int)r1_4 < 0;
                ctx.Z = r1_4 == 0;
                ctx.C = r1_4 < r7_0;
                ctx.V = (int)((r7_0 ^ r1_4) & (r1_3 ^ r1_4)) < 0;
                ctx.R3 = r1_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x80235CA + 1;
                Funcs.DrawCharOnWindowWidth12(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80235CA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Interlock max
                uint r4_6 = ctx.R4;
                uint r1_5 = 9;
                uint r0_23 = r4_6 - r1_5;
                ctx.N = (int)r0_23 < 0;
                ctx.Z = r0_23 == 0;
                ctx.V = (int)((r4_6 ^ r1_5) & (r4_6 ^ r0_23)) < 0;
                // A signed value of 9 or less stops after one character. Otherwise the quotient by
                // 10 becomes R4 and its last digit is drawn at x = 13, then at x = 6. For 123 this
                // draws '3' at 20, '2' at 13 and '1' at 6. For 1234 it draws '4', '3' and '2',
                // because there are only three positions.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Interlock max
                    uint r4_7 = ctx.R4;
                    uint r0_24 = 0;
                    uint r0_25 = r4_7 + r0_24;
                    ctx.C = r0_25 < r4_7;
                    ctx.V = (int)((r4_7 ^ r0_25) & (r0_24 ^ r0_25)) < 0;
                    ctx.R0 = r0_25;
                    ctx.R1 = 0xA;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    ctx.R14 = 0x80235D6 + 1;
                    // The quotient replaces R4, so the next comparison tests the remaining higher
                    // digits.
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80235D6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Interlock max
                    uint r0_26 = ctx.R0;
                    uint r0_27 = 0;
                    uint r0_28 = r0_26 + r0_27;
                    ctx.C = r0_28 < r0_26;
                    ctx.V = (int)((r0_26 ^ r0_28) & (r0_27 ^ r0_28)) < 0;
                    ctx.R4 = r0_28;
                    ctx.R1 = 0xA;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    ctx.R14 = 0x80235DE + 1;
                    Funcs.__modsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80235DE)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 2, 1, 2); // Interlock max
                    ctx.R2 = ctx.R0;
                    ctx.R2 = ctx.R2 + 0x30;
                    ctx.R2 = ctx.R2 << 24;
                    ctx.R2 = ctx.R2 >> 24;
                    ctx.R0 = Loads.Word(ctx.R6, 10158235u);
                    ctx.R3 = 0xE4;
                    ctx.R3 = ctx.R3 << 2;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R0, 537731085u);
                    Memory.Write32(ctx.R13 + 0, ctx.R0);
                    // The second character goes at x = 13, seven pixels left of the first.
                    ctx.R0 = 0xD;
                    ctx.R1 = ctx.R8;
                    uint r7_1 = ctx.R7;
                    uint r1_6 = 0;
                    uint r1_7 = r7_1 + r1_6;
                    ctx.N = (int)r1_7 < 0;
                    ctx.Z = r1_7 == 0;
                    ctx.C = r1_7 < r7_1;
                    ctx.V = (int)((r7_1 ^ r1_7) & (r1_6 ^ r1_7)) < 0;
                    ctx.R3 = r1_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    ctx.R14 = 0x80235FC + 1;
                    Funcs.DrawCharOnWindowWidth12(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80235FC)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Interlock max
                    uint r4_8 = ctx.R4;
                    uint r1_8 = 9;
                    uint r0_29 = r4_8 - r1_8;
                    ctx.N = (int)r0_29 < 0;
                    ctx.Z = r0_29 == 0;
                    ctx.V = (int)((r4_8 ^ r1_8) & (r4_8 ^ r0_29)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Interlock max
                        uint r4_9 = ctx.R4;
                        uint r0_30 = 0;
                        uint r0_31 = r4_9 + r0_30;
                        ctx.C = r0_31 < r4_9;
                        ctx.V = (int)((r4_9 ^ r0_31) & (r0_30 ^ r0_31)) < 0;
                        ctx.R0 = r0_31;
                        ctx.R1 = 0xA;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                        ctx.R14 = 0x8023608 + 1;
                        // This quotient stays in R0 and goes straight into __modsi3, so R4 is not
                        // updated at this level.
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023608)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // Interlock max
                        ctx.R1 = 0xA;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                        ctx.R14 = 0x802360E + 1;
                        Funcs.__modsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802360E)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 2, 1, 2); // Interlock max
                        ctx.R2 = ctx.R0;
                        ctx.R2 = ctx.R2 + 0x30;
                        ctx.R2 = ctx.R2 << 24;
                        ctx.R2 = ctx.R2 >> 24;
                        ctx.R0 = Loads.Word(ctx.R6, 1744857088u);
                        ctx.R0 = ctx.R0 + ctx.R9;
                        ctx.R0 = Loads.Word(ctx.R0, 537272326u);
                        Memory.Write32(ctx.R13 + 0, ctx.R0);
                        // The third character goes at x = 6.
                        ctx.R0 = 6;
                        ctx.R1 = ctx.R8;
                        uint r7_2 = ctx.R7;
                        uint r1_9 = 0;
                        uint r1_10 = r7_2 + r1_9;
                        ctx.N = (int)r1_10 < 0;
                        ctx.Z = r1_10 == 0;
                        ctx.C = r1_10 < r7_2;
                        ctx.V = (int)((r7_2 ^ r1_10) & (r1_9 ^ r1_10)) < 0;
                        ctx.R3 = r1_10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                        ctx.R14 = 0x8023628 + 1;
                        Funcs.DrawCharOnWindowWidth12(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023628)) return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // Interlock max
                // sub_808D930 receives the buffer at sp+0x108 and the entry value R5. R4 keeps the
                // buffer address for the formatting call.
                ctx.R4 = ctx.R13 + 0x108;
                ctx.R0 = ctx.R4;
                uint r5_3 = ctx.R5;
                uint r0_32 = 0;
                uint r0_33 = r5_3 + r0_32;
                ctx.N = (int)r0_33 < 0;
                ctx.Z = r0_33 == 0;
                ctx.C = r0_33 < r5_3;
                ctx.V = (int)((r5_3 ^ r0_33) & (r0_32 ^ r0_33)) < 0;
                ctx.R1 = r0_33;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x8023632 + 1;
                Funcs.sub_808D930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023632)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1); // Interlock max
                // sprintfStatic writes to sp+8 using the format at 0x80DC93C, with R7's code and
                // the sp+0x108 buffer as the two values.
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 0x80DC93C;
                ctx.R2 = ctx.R7;
                uint r4_10 = ctx.R4;
                uint r0_34 = 0;
                uint r0_35 = r4_10 + r0_34;
                ctx.N = (int)r0_35 < 0;
                ctx.Z = r0_35 == 0;
                ctx.C = r0_35 < r4_10;
                ctx.V = (int)((r4_10 ^ r0_35) & (r0_34 ^ r0_35)) < 0;
                ctx.R3 = r0_35;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x802363E + 1;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802363E)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2); // Interlock max
                ctx.R6 = 0x3001B5C;
                ctx.R0 = Loads.Word(ctx.R6, 8978569u);
                ctx.R1 = 0xE4;
                ctx.R1 = ctx.R1 << 2;
                uint r0_36 = ctx.R0;
                uint r1_11 = ctx.R1;
                uint r0_37 = r0_36 + r1_11;
                ctx.C = r0_37 < r0_36;
                ctx.V = (int)((r0_36 ^ r0_37) & (r1_11 ^ r0_37)) < 0;
                ctx.R0 = r0_37;
                // The formatted text at sp+8 is printed at x = 0x24 = 36 on row R8, with the
                // base+0x390 word as window argument and a zero fifth argument at sp+0.
                ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                uint r0_38 = 0x24;
                ctx.N = (int)r0_38 < 0;
                ctx.Z = r0_38 == 0;
                ctx.R0 = r0_38;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R13 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                ctx.R14 = 0x8023658 + 1;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023658)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2); // Interlock max
                ctx.R2 = 1;
                // The index advances, and the count at base+0x376 is read again on every pass, so
                // the bound follows any change made to it during the iteration.
                ctx.R10 = ctx.R10 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R6, 415242432u);
                ctx.R3 = 0x376;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 3657488896u); // Interlock later
                uint r10_2 = ctx.R10;
                uint r0_39 = ctx.R0;
                uint r10_3 = r10_2 - r0_39;
                ctx.N = (int)r10_3 < 0;
                ctx.V = (int)((r10_2 ^ r0_39) & (r10_2 ^ r10_3)) < 0;
                // N == V means the index is signed greater than or equal to the count, so the loop
                // ends. A count of 3 exits after index 2, because 3 − 3 = 0.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
                    break;
                }
                // These charges cover the not-taken exit branch and the backward branch to the
                // loop top.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Interlock later
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2); // Interlock max
            // This is reached both after the loop and when the count was zero or negative.
            // sub_80073E0 receives the base+0x390 word.
            ctx.R0 = 0x3001B5C;
            ctx.R0 = Loads.Word(ctx.R0, 8978569u);
            ctx.R1 = 0xE4;
            ctx.R1 = ctx.R1 << 2;
            uint r0_40 = ctx.R0;
            uint r1_12 = ctx.R1;
            uint r0_41 = r0_40 + r1_12;
            ctx.N = (int)r0_41 < 0;
            ctx.Z = r0_41 == 0;
            ctx.C = r0_41 < r0_40;
            ctx.V = (int)((r0_40 ^ r0_41) & (r1_12 ^ r0_41)) < 0;
            ctx.R0 = r0_41;
            ctx.R0 = Loads.Word(ctx.R0, 4273143474u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Interlock later
            ctx.R14 = 0x802367C + 1;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802367C)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2); // Interlock max
            // Releases the locals, then pops three words into R3–R5 and moves them back into
            // R8–R10.
            ctx.R13 = ctx.R13 + 0x178;
            uint r13_04 = ctx.R13;
            uint r13_05 = r13_04;
            ctx.R3 = Memory.Read32(r13_05, 1184974497u);
            ctx.R4 = Memory.Read32(r13_05 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(r13_05 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_05, 3); // Interlock early
            ctx.R13 = r13_04 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_06 = ctx.R13;
            uint r13_07 = r13_06;
            // Restores R4–R7 from the first saved block.
            ctx.R4 = Memory.Read32(r13_07, 1191200512u);
            ctx.R5 = Memory.Read32(r13_07 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(r13_07 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(r13_07 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_07, 4); // Interlock early
            ctx.R13 = r13_06 + 16;
            uint r13_08 = ctx.R13;
            uint r13_09 = r13_08;
            // The pushed link value is popped into R0 and used as the return target.
            ctx.R0 = Memory.Read32(r13_09, 459021148u);
            ctx.R13 = r13_08 + 4;
            uint returnAddress = ctx.R0;
            // Branch cost depends on the target address and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // A match with the caller's address needs no jump, and the method simply returns. A
            // target inside this method's own body, from 0x80234BE up to 0x80236A4, raises
            // JumpError. Any other target is handed to IndirectJump.
            if ((returnAddress & ~1u) != savedReturn) {
                if ((returnAddress & ~1u) - 0x80234BE < 0x1e6) throw Recomp.JumpError("sub_80234BC", 0x8023689 + 1, returnAddress);
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}

}
