/*
 * Feeds fields of in-memory structures, one field per call, to byte, boolean, 8-bit and 16-bit
 * write helpers, all driven through one shared RecompContext register set and emulated memory.
 * Each method charges cycles and runs due scheduler events on entry, pushes its saved registers
 * onto the stack at R13, and keeps the first argument in a saved register so it can put it back in
 * R0 before every helper call. After each call it returns at once if an unwind is in progress and
 * cannot resume at that call's return point. On exit it pops the frame, then either returns or
 * hands the popped address to an indirect jump.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Passes the first argument to WriteBlame. It then reads eleven bytes from the
            /// structure whose address is stored at 0x0203B418, at offsets 0x18208 through 0x18213
            /// except 0x18212, and hands each one to a writer with the first argument in R0. The
            /// first two bytes go through WriteU8 and the other nine through WriteBool8, in
            /// ascending offset order.
            /// </summary>
            public static void WriteDungeonVisibility(RecompContext ctx) {
                // The caller's link register with bit 0 cleared; the epilogue compares the popped
                // return value against it to choose between a plain return and an indirect jump.
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                // Pending scheduler events are checked only here at entry; the cycle additions
                // later in this method are not compared against NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push frame: with R13 = S on entry, R4 goes to S-12, R5 to S-8 and the link
                // register to S-4, and R13 becomes S-12. The epilogue reads back the same layout.
                uint addr_1 = ctx.R13;
                uint addr_2 = addr_1 - 12;
                Memory.Write32(addr_2 + 0, ctx.R4);
                Memory.Write32(addr_2 + 4, ctx.R5);
                Memory.Write32(addr_2 + 8, ctx.R14);
                // The saving for three consecutive word accesses is subtracted after the stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
                ctx.R13 = addr_1 - 12;
                // Adding zero copies R0 into R5 while setting flags. N and Z follow the value,
                // while C and V always end false because the sum equals the operand and op2 is
                // zero. For R0 = 0x80000000, N is true and Z false.
                uint res_3 = ctx.R0;
                uint op2_3 = 0x00000000;
                uint res_4 = res_3 + op2_3;
                ctx.N = (int) res_4 < 0;
                ctx.Z = res_4 == 0;
                ctx.C = res_4 < res_3;
                ctx.V = ((int) ((res_3 ^ res_4) & (op2_3 ^ res_4)) < 0);
                ctx.R5 = res_4;
                // R0 still holds the first argument, so WriteBlame receives it together with this
                // constant in R1.
                ctx.R1 = 0x081071E0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is odd; the resume check after the call uses the same address
                // with bit 0 cleared, 0x08081666.
                ctx.R14 = 0x08081667;
                WriteBlame(ctx);
                // If an unwind cannot resume at this call's return point, the method returns here
                // and skips the remaining writes and the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081666)) {
                    return;
                }
                // Charged once the call has returned or resumed, before the next field is loaded.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // R4 keeps the address of the pointer slot for all later fields. R0 is replaced by
                // the first argument before each call, so the structure pointer is read again
                // through R4 for every field.
                ctx.R4 = 0x0203B418;
                // Example: if the word at 0x0203B418 is 0x02000000, the byte at 0x02018208 is
                // loaded into R1 as the value to write.
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x18208;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                // This flag-setting copy puts the first argument back from R5 into R0 as the
                // destination for WriteU8.
                uint res_5 = ctx.R5;
                uint op2_4 = 0x00000000;
                uint res_6 = res_5 + op2_4;
                ctx.N = (int) res_6 < 0;
                ctx.Z = res_6 == 0;
                ctx.C = res_6 < res_5;
                ctx.V = ((int) ((res_5 ^ res_6) & (op2_4 ^ res_6)) < 0);
                ctx.R0 = res_6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081677;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081676)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                // The second byte, at offset 0x18209, also goes through WriteU8.
                ctx.R1 = 0x18209;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_7 = ctx.R5;
                uint op2_5 = 0x00000000;
                uint res_8 = res_7 + op2_5;
                ctx.N = (int) res_8 < 0;
                ctx.Z = res_8 == 0;
                ctx.C = res_8 < res_7;
                ctx.V = ((int) ((res_7 ^ res_8) & (op2_5 ^ res_8)) < 0);
                ctx.R0 = res_8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081685;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081684)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                // From offset 0x1820A on, each byte goes through WriteBool8 instead of WriteU8.
                ctx.R1 = 0x1820A;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_9 = ctx.R5;
                uint op2_6 = 0x00000000;
                uint res_10 = res_9 + op2_6;
                ctx.N = (int) res_10 < 0;
                ctx.Z = res_10 == 0;
                ctx.C = res_10 < res_9;
                ctx.V = ((int) ((res_9 ^ res_10) & (op2_6 ^ res_10)) < 0);
                ctx.R0 = res_10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081693;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081692)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1820B;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_11 = ctx.R5;
                uint op2_7 = 0x00000000;
                uint res_12 = res_11 + op2_7;
                ctx.N = (int) res_12 < 0;
                ctx.Z = res_12 == 0;
                ctx.C = res_12 < res_11;
                ctx.V = ((int) ((res_11 ^ res_12) & (op2_7 ^ res_12)) < 0);
                ctx.R0 = res_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816A1;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816A0)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1820C;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_13 = ctx.R5;
                uint op2_8 = 0x00000000;
                uint res_14 = res_13 + op2_8;
                ctx.N = (int) res_14 < 0;
                ctx.Z = res_14 == 0;
                ctx.C = res_14 < res_13;
                ctx.V = ((int) ((res_13 ^ res_14) & (op2_8 ^ res_14)) < 0);
                ctx.R0 = res_14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816AF;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816AE)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1820D;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_15 = ctx.R5;
                uint op2_9 = 0x00000000;
                uint res_16 = res_15 + op2_9;
                ctx.N = (int) res_16 < 0;
                ctx.Z = res_16 == 0;
                ctx.C = res_16 < res_15;
                ctx.V = ((int) ((res_15 ^ res_16) & (op2_9 ^ res_16)) < 0);
                ctx.R0 = res_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816BD;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816BC)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1820E;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_17 = ctx.R5;
                uint op2_10 = 0x00000000;
                uint res_18 = res_17 + op2_10;
                ctx.N = (int) res_18 < 0;
                ctx.Z = res_18 == 0;
                ctx.C = res_18 < res_17;
                ctx.V = ((int) ((res_17 ^ res_18) & (op2_10 ^ res_18)) < 0);
                ctx.R0 = res_18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816CB;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816CA)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1820F;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_19 = ctx.R5;
                uint op2_11 = 0x00000000;
                uint res_20 = res_19 + op2_11;
                ctx.N = (int) res_20 < 0;
                ctx.Z = res_20 == 0;
                ctx.C = res_20 < res_19;
                ctx.V = ((int) ((res_19 ^ res_20) & (op2_11 ^ res_20)) < 0);
                ctx.R0 = res_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816D9;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816D8)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x18210;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_21 = ctx.R5;
                uint op2_12 = 0x00000000;
                uint res_22 = res_21 + op2_12;
                ctx.N = (int) res_22 < 0;
                ctx.Z = res_22 == 0;
                ctx.C = res_22 < res_21;
                ctx.V = ((int) ((res_21 ^ res_22) & (op2_12 ^ res_22)) < 0);
                ctx.R0 = res_22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816E7;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816E6)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x18211;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_23 = ctx.R5;
                uint op2_13 = 0x00000000;
                uint res_24 = res_23 + op2_13;
                ctx.N = (int) res_24 < 0;
                ctx.Z = res_24 == 0;
                ctx.C = res_24 < res_23;
                ctx.V = ((int) ((res_23 ^ res_24) & (op2_13 ^ res_24)) < 0);
                ctx.R0 = res_24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080816F5;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080816F4)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                // Offset 0x18212 is skipped; this last field is read at 0x18213.
                ctx.R1 = 0x18213;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xF001F001);
                uint res_25 = ctx.R5;
                uint op2_14 = 0x00000000;
                uint res_26 = res_25 + op2_14;
                ctx.N = (int) res_26 < 0;
                ctx.Z = res_26 == 0;
                ctx.C = res_26 < res_25;
                ctx.V = ((int) ((res_25 ^ res_26) & (op2_14 ^ res_26)) < 0);
                ctx.R0 = res_26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081703;
                WriteBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081702)) {
                    return;
                }
                // Epilogue: R4 and R5 are restored from S-12 and S-8. The saved link value at S-4
                // is then popped into R0 and R13 returns to S, so R0 carries no result back to the
                // caller.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint addr_4 = ctx.R13;
                uint addr_5 = addr_4;
                ctx.R4 = Memory.Read32(addr_5 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(addr_5 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_5, 2);
                ctx.R13 = addr_4 + 8;
                uint addr_6 = ctx.R13;
                uint addr_7 = addr_6;
                ctx.R0 = Memory.Read32(addr_7 + 0, 0x71E071E0);
                ctx.R13 = addr_6 + 4;
                uint return_location_8 = ctx.R0;
                // The jump cost depends on the target and on whether bit 0 of the popped value is
                // set.
                Scheduler.Cycles += CPUTiming.JumpCycles(return_location_8, (return_location_8 & 1) != 0);
                // A popped address equal to the entry link register is a normal return. Any other
                // target inside this method's own range, 0x0808165E up to 0x0808173C, raises a
                // JumpError. A target outside that range is dispatched through IndirectJump, and
                // this method then returns.
                if ((return_location_8 & ~1U) != returnAddress) {
                    if ((return_location_8 & ~1U) >= 0x0808165E && (return_location_8 & ~1U) < 0x0808173C) {
                        throw Recomp.JumpError("WriteDungeonVisibility", 0x08081706, return_location_8);
                    }
                    Recomp.IndirectJump(ctx, return_location_8);
                    return;
                }
                return;
            }

            /// <summary>
            /// Passes three consecutive signed 16-bit values to WriteS16, with the first argument
            /// in R0 each time. They lie at offsets 0x1CED6, 0x1CED8 and 0x1CEDA of the structure
            /// pointed to by the word at 0x0203B418. It uses the same stack frame, pointer reload
            /// and resume checks as WriteDungeonVisibility.
            /// </summary>
            public static void WriteDungeonMusic(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint addr_14 = ctx.R13;
                uint addr_15 = addr_14 - 12;
                Memory.Write32(addr_15 + 0, ctx.R4);
                Memory.Write32(addr_15 + 4, ctx.R5);
                Memory.Write32(addr_15 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_15, 3);
                ctx.R13 = addr_14 - 12;
                // The first argument moves to R5 before R0 is reused for the structure address.
                ctx.R5 = ctx.R0;
                ctx.R4 = 0x0203B418;
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1CED6;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R2 is the zero index of a register-offset load. The halfword is sign-extended,
                // so a stored 0xFFFF reaches WriteS16 as 0xFFFFFFFF.
                ctx.R2 = 0x00000000;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xF001F001);
                uint res_59 = ctx.R5;
                uint op2_31 = 0x00000000;
                uint res_60 = res_59 + op2_31;
                ctx.N = (int) res_60 < 0;
                ctx.Z = res_60 == 0;
                ctx.C = res_60 < res_59;
                ctx.V = ((int) ((res_59 ^ res_60) & (op2_31 ^ res_60)) < 0);
                ctx.R0 = res_60;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081753;
                WriteS16(ctx);
                // An unwind that cannot resume at 0x08081752 ends the method before the other two
                // values are written.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081752)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // Each field reads the pointer again through R4, at an offset 2 bytes past the
                // previous one.
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1CED8;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0x00000000;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xF001F001);
                uint res_61 = ctx.R5;
                uint op2_32 = 0x00000000;
                uint res_62 = res_61 + op2_32;
                ctx.N = (int) res_62 < 0;
                ctx.Z = res_62 == 0;
                ctx.C = res_62 < res_61;
                ctx.V = ((int) ((res_61 ^ res_62) & (op2_32 ^ res_62)) < 0);
                ctx.R0 = res_62;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081763;
                WriteS16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081762)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x1CEDA;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0x00000000;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xF001F001);
                uint res_63 = ctx.R5;
                uint op2_33 = 0x00000000;
                uint res_64 = res_63 + op2_33;
                ctx.N = (int) res_64 < 0;
                ctx.Z = res_64 == 0;
                ctx.C = res_64 < res_63;
                ctx.V = ((int) ((res_63 ^ res_64) & (op2_33 ^ res_64)) < 0);
                ctx.R0 = res_64;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081773;
                WriteS16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081772)) {
                    return;
                }
                // Same pop of R4, R5 and the link value into R0 as in WriteDungeonVisibility. The
                // self-range that raises JumpError here is 0x0808173E up to 0x08081788.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint addr_16 = ctx.R13;
                uint addr_17 = addr_16;
                ctx.R4 = Memory.Read32(addr_17 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(addr_17 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_17, 2);
                ctx.R13 = addr_16 + 8;
                uint addr_18 = ctx.R13;
                uint addr_19 = addr_18;
                ctx.R0 = Memory.Read32(addr_19 + 0, 0xB418B418);
                ctx.R13 = addr_18 + 4;
                uint return_location_20 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_location_20, (return_location_20 & 1) != 0);
                if ((return_location_20 & ~1U) != returnAddress) {
                    if ((return_location_20 & ~1U) >= 0x0808173E && (return_location_20 & ~1U) < 0x08081788) {
                        throw Recomp.JumpError("WriteDungeonMusic", 0x08081776, return_location_20);
                    }
                    Recomp.IndirectJump(ctx, return_location_20);
                    return;
                }
                return;
            }

            /// <summary>
            /// Passes three bytes at consecutive addresses, starting at the second argument, to
            /// WriteBytes. Each call gets the first argument in R0 as the destination, a pointer in
            /// R1 and R2 = 1. With R1 = 0x03001000, the calls receive 0x03001000, 0x03001001 and
            /// 0x03001002.
            /// </summary>
            public static void WriteItem(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint addr_26 = ctx.R13;
                uint addr_27 = addr_26 - 12;
                Memory.Write32(addr_27 + 0, ctx.R4);
                Memory.Write32(addr_27 + 4, ctx.R5);
                Memory.Write32(addr_27 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_27, 3);
                ctx.R13 = addr_26 - 12;
                // R4 keeps the destination and R5 the base pointer, because R0 to R2 are loaded
                // again before every call.
                ctx.R4 = ctx.R0;
                uint res_71 = ctx.R1;
                uint op2_37 = 0x00000000;
                uint res_72 = res_71 + op2_37;
                // Only C and V come from the copy of R1, and both end false. N and Z are then set
                // from the constant 1 loaded into R2, so both are false before the call.
                ctx.C = res_72 < res_71;
                ctx.V = ((int) ((res_71 ^ res_72) & (op2_37 ^ res_72)) < 0);
                ctx.R5 = res_72;
                uint res_73 = 0x00000001;
                ctx.N = (int) res_73 < 0;
                ctx.Z = res_73 == 0;
                ctx.R2 = res_73;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08081795;
                WriteBytes(ctx);
                // An unwind that cannot resume at 0x08081794 ends WriteItem at once, before the
                // second and third bytes.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081794)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Second byte: the base pointer plus 1; R5 itself is left unchanged.
                ctx.R1 = ctx.R5 + 1;
                uint res_74 = ctx.R4;
                uint op2_38 = 0x00000000;
                uint res_75 = res_74 + op2_38;
                ctx.C = res_75 < res_74;
                ctx.V = ((int) ((res_74 ^ res_75) & (op2_38 ^ res_75)) < 0);
                ctx.R0 = res_75;
                uint res_76 = 0x00000001;
                ctx.N = (int) res_76 < 0;
                ctx.Z = res_76 == 0;
                ctx.R2 = res_76;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808179F;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808179E)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Third byte: R5 is advanced by 2 in place. The caller's R5 still comes back from
                // S-8 in the epilogue.
                ctx.R5 = ctx.R5 + 2;
                ctx.R0 = ctx.R4;
                uint res_77 = ctx.R5;
                uint op2_39 = 0x00000000;
                uint res_78 = res_77 + op2_39;
                ctx.C = res_78 < res_77;
                ctx.V = ((int) ((res_77 ^ res_78) & (op2_39 ^ res_78)) < 0);
                ctx.R1 = res_78;
                uint res_79 = 0x00000001;
                ctx.N = (int) res_79 < 0;
                ctx.Z = res_79 == 0;
                ctx.R2 = res_79;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080817AB;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080817AA)) {
                    return;
                }
                // Same pop sequence as in the other methods. The self-range that raises JumpError
                // here is 0x0808178A up to 0x080817B0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint addr_28 = ctx.R13;
                uint addr_29 = addr_28;
                ctx.R4 = Memory.Read32(addr_29 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(addr_29 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_29, 2);
                ctx.R13 = addr_28 + 8;
                uint addr_30 = ctx.R13;
                uint addr_31 = addr_30;
                ctx.R0 = Memory.Read32(addr_31 + 0, 0xB500B500);
                ctx.R13 = addr_30 + 4;
                uint return_location_32 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_location_32, (return_location_32 & 1) != 0);
                if ((return_location_32 & ~1U) != returnAddress) {
                    if ((return_location_32 & ~1U) >= 0x0808178A && (return_location_32 & ~1U) < 0x080817B0) {
                        throw Recomp.JumpError("WriteItem", 0x080817AE, return_location_32);
                    }
                    Recomp.IndirectJump(ctx, return_location_32);
                    return;
                }
                return;
            }

            /// <summary>
            /// Copies the low byte of R1 into a 4-byte scratch slot on the stack and passes that
            /// slot's address to WriteBytes as R1, with R2 = 1. R0 is left as the caller's first
            /// argument. Unlike the other methods it saves only the link register, so R4 and R5 are
            /// neither used nor restored.
            /// </summary>
            public static void WriteMonsterUnk64(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint addr_38 = ctx.R13;
                // Stack layout with R13 = S on entry: the link value is at S-4, the scratch slot
                // at S-8, and R13 is S-8 during the call.
                Memory.Write32(addr_38 - 4, ctx.R14);
                ctx.R13 = addr_38 - 4;
                ctx.R13 = ctx.R13 - 4;
                ctx.R2 = ctx.R13;
                // Only the low 8 bits are stored, so for R1 = 0x1234 the slot's first byte becomes
                // 0x34.
                Memory.Write8(ctx.R2, (byte) ctx.R1);
                ctx.R1 = ctx.R13;
                uint res_86 = 0x00000001;
                ctx.N = (int) res_86 < 0;
                ctx.Z = res_86 == 0;
                ctx.R2 = res_86;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080817C1;
                // R0 has not been touched since entry, so WriteBytes receives the caller's first
                // argument as the destination.
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080817C0)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Dropping the scratch slot brings R13 back to S-4, where the link value is popped
                // into R0; R13 ends at S.
                ctx.R13 = ctx.R13 + 4;
                uint addr_39 = ctx.R13;
                uint addr_40 = addr_39;
                ctx.R0 = Memory.Read32(addr_40 + 0, 0x00000000);
                ctx.R13 = addr_39 + 4;
                uint return_location_41 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_location_41, (return_location_41 & 1) != 0);
                if ((return_location_41 & ~1U) != returnAddress) {
                    // The self-range for this method is 0x080817B2 up to 0x080817C6; a popped
                    // target inside it that is not the entry return address raises JumpError.
                    if ((return_location_41 & ~1U) >= 0x080817B2 && (return_location_41 & ~1U) < 0x080817C6) {
                        throw Recomp.JumpError("WriteMonsterUnk64", 0x080817C4, return_location_41);
                    }
                    Recomp.IndirectJump(ctx, return_location_41);
                    return;
                }
                return;
            }

            /// <summary>
            /// Passes three single bytes from the structure at the second argument, at offsets 2,
            /// 20 and 22, to WriteBytes. Each call gets the first argument as the destination and
            /// R2 = 1. For a second argument of 0x02001000, the pointers passed are 0x02001002,
            /// 0x02001014 and 0x02001016.
            /// </summary>
            public static void WriteActionContainer(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint addr_47 = ctx.R13;
                uint addr_48 = addr_47 - 12;
                Memory.Write32(addr_48 + 0, ctx.R4);
                Memory.Write32(addr_48 + 4, ctx.R5);
                Memory.Write32(addr_48 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_48, 3);
                ctx.R13 = addr_47 - 12;
                // R5 keeps the first argument and R4 the structure address. R0 is not reassigned
                // before the first call, so it still holds the first argument.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                uint res_87 = ctx.R4;
                uint op2_42 = 0x00000002;
                uint res_88 = res_87 + op2_42;
                // C and V come from the add of 2, then N and Z from loading 1 into R2. With R4 =
                // 0xFFFFFFFF the add wraps to 0x00000001 and sets C, while V stays false.
                ctx.C = res_88 < res_87;
                ctx.V = ((int) ((res_87 ^ res_88) & (op2_42 ^ res_88)) < 0);
                ctx.R1 = res_88;
                uint res_89 = 0x00000001;
                ctx.N = (int) res_89 < 0;
                ctx.Z = res_89 == 0;
                ctx.R2 = res_89;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080817D7;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080817D6)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Offset 20 is formed in R1 from a copy of R4, so R4 keeps the base address for
                // the third field.
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 20;
                uint res_90 = ctx.R5;
                uint op2_43 = 0x00000000;
                uint res_91 = res_90 + op2_43;
                ctx.C = res_91 < res_90;
                ctx.V = ((int) ((res_90 ^ res_91) & (op2_43 ^ res_91)) < 0);
                ctx.R0 = res_91;
                uint res_92 = 0x00000001;
                ctx.N = (int) res_92 < 0;
                ctx.Z = res_92 == 0;
                ctx.R2 = res_92;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080817E3;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080817E2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Here R4 itself is advanced to the third field. The caller's R4 is restored from
                // S-12 in the epilogue.
                ctx.R4 = ctx.R4 + 22;
                ctx.R0 = ctx.R5;
                uint res_93 = ctx.R4;
                uint op2_44 = 0x00000000;
                uint res_94 = res_93 + op2_44;
                ctx.C = res_94 < res_93;
                ctx.V = ((int) ((res_93 ^ res_94) & (op2_44 ^ res_94)) < 0);
                ctx.R1 = res_94;
                uint res_95 = 0x00000001;
                ctx.N = (int) res_95 < 0;
                ctx.Z = res_95 == 0;
                ctx.R2 = res_95;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080817EF;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080817EE)) {
                    return;
                }
                // Pops R4, R5 and the link value as in the other methods. A popped target in
                // 0x080817CA up to 0x080817F4 that is not the entry return address raises
                // JumpError.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint addr_49 = ctx.R13;
                uint addr_50 = addr_49;
                ctx.R4 = Memory.Read32(addr_50 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(addr_50 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_50, 2);
                ctx.R13 = addr_49 + 8;
                uint addr_51 = ctx.R13;
                uint addr_52 = addr_51;
                ctx.R0 = Memory.Read32(addr_52 + 0, 0xB500B500);
                ctx.R13 = addr_51 + 4;
                uint return_location_53 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_location_53, (return_location_53 & 1) != 0);
                if ((return_location_53 & ~1U) != returnAddress) {
                    if ((return_location_53 & ~1U) >= 0x080817CA && (return_location_53 & ~1U) < 0x080817F4) {
                        throw Recomp.JumpError("WriteActionContainer", 0x080817F2, return_location_53);
                    }
                    Recomp.IndirectJump(ctx, return_location_53);
                    return;
                }
                return;
            }
        }
    }
}
