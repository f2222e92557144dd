/*
 * Runs two guest routines against a shared RecompContext that holds ARM-style registers, with
 * Memory and a cycle-counting Scheduler alongside it. BufferMoveName saves registers and builds a
 * small text buffer at stack offset 20. It then picks a value for R6 from GetColorForMove and two
 * flag bytes. When the word at R5 is at most 4, that word indexes an in-memory jump table that
 * chooses one of five formatting paths in BufferMoveInfoLine, which uses LoadMoveBasePP,
 * TestMoveFlag and PrintMoveInfo to pass values through registers and the caller's reserved stack
 * frame. InitPokemonMove fills a six-byte record at R0, and every call to a Funcs routine checks
 * Recomp.IsUnwinding and returns at once when it cannot resume.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void BufferMoveName(RecompContext ctx) {
            // The low bit of R14 is cleared so the address popped at the end can be compared with
            // it; for example, 0x08001235 becomes 0x08001234.
            uint jumpTarget = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // Pending scheduler events run before any register or memory work in this routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // Pushes R4–R7 and R14 as five words (0x14 bytes), with the lowest register at the
            // lowest address; the epilogue pops them in the same order.
            uint frame = stack - 0x14;
            Memory.Write32(frame + 0, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            ctx.R7 = ctx.R8;
            // R8 is pushed by first copying it into R7. The following 0x20 bytes of locals hold
            // five outgoing stack arguments in the first 20 bytes and the text buffer from offset
            // 20, so the two areas never overlap.
            Memory.Write32(ctx.R13 - 4, ctx.R7);
            ctx.R13 = ctx.R13 - 4;
            ctx.R13 = ctx.R13 - 0x20;
            // The three arguments move from R0–R2 into R7, R4 and R5, where the code keeps using
            // them after the calls below.
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address passed in R14 has bit 0 set, and TryResumeAt gets the same
            // address with bit 0 clear.
            ctx.R14 = 0x080928D5;
            Funcs.GetColorForMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080928D4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left and then right by 24 keeps only the low byte, so 0x00000103 becomes 3;
            // R6 holds this value until it is passed as a format argument.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            // A zero R5 is replaced by a fixed address, so the later reads at R5+8, R5+9, R5 and
            // R5+4 always have a target.
            ctx.Z = ctx.R5 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R5 = 135305412;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero byte at R4+5 becomes an empty string, because the zero written is R1 itself;
            // any other value is formatted into the buffer by sprintfStatic.
            ctx.R1 = Memory.Read8(ctx.R4 + 5, 3490304009U);
            CompareWithFlags(ctx, ctx.R1, 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = ctx.R13 + 20;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R1 = 135305436;
                ctx.R2 = Memory.Read8(ctx.R4 + 5, 4152031098U);
                ctx.R0 = ctx.R13 + 20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080928EF;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080928EE)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R6 is forced to 2 when the byte at R5+8 is nonzero, or when the byte at R5+9 is
            // nonzero and DoesMoveCharge returns a nonzero low byte; otherwise it keeps the color
            // byte.
            ctx.R0 = Memory.Read8(ctx.R5 + 8, 3489714176U);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 2U;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R5 + 9, 3490107398U);
            CompareWithFlags(ctx, ctx.R0, 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // DoesMoveCharge receives the halfword at R4+2, and only the low byte of its
                // result is tested after the shift.
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 4237229198U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08092911;
                Funcs.DoesMoveCharge(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092910)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = 2U;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 3640711424U);
            // After comparing with 4, the test !C || Z is unsigned "lower or same". Values 0 to 4
            // go through the table, while a larger value such as 7 skips the text and only unwinds
            // the frame.
            CompareWithFlags(ctx, ctx.R0, 4);
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // A false result means unwinding stopped inside the helper, so the epilogue is
                // skipped.
                if (!BufferMoveInfoLine(ctx)) {
                    return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The frame is undone in reverse order: the locals are dropped, R8 is popped through
            // R3, R4–R7 are popped, and then the return address is popped into R0.
            ctx.R13 = ctx.R13 + 0x20;
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616U);
            ctx.R13 = ctx.R13 + 4;
            ctx.R8 = ctx.R3;
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191200512U);
            ctx.R5 = Memory.Read32(saved + 4, 1191200512U);
            ctx.R6 = Memory.Read32(saved + 8, 1191200512U);
            ctx.R7 = Memory.Read32(saved + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 4);
            ctx.R13 = saved + 16;
            ctx.R0 = Memory.Read32(ctx.R13, 0U);
            ctx.R13 = ctx.R13 + 4;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 0x1) != 0);
            // A popped address that matches the saved one is a normal return. A different address
            // inside this routine's own range, 0x080928C2 to 0x08092A87, raises JumpError, and any
            // other address goes to IndirectJump.
            if ((returnAddress & 0xFFFFFFFEU) != jumpTarget) {
                if ((returnAddress & 0xFFFFFFFEU) - 0x080928C2U < 0x1C6U) {
                    throw Recomp.JumpError("BufferMoveName", 0x08092A74, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }

        /// <summary>
        /// Finds the case address from the table at 0x08092930: R0 (0 to 4) is multiplied by 4 and
        /// added to the base, so 3 reads the word at 0x0809293C. Bit 0 of the loaded word is
        /// cleared before matching, and an unknown target raises SwitchError.
        /// </summary>
        private static bool BufferMoveInfoLine(RecompContext ctx) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x08092930;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0U);
            uint caseTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            switch (caseTarget & 0xFFFFFFFEU) {
                case 0x08092944:
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 3, 3, 3, 2);
                    ctx.R1 = 135305440;
                    ctx.R2 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 1745053699U);
                    ctx.R0 = 33786984;
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 411048064U);
                    // The entry address is the halfword at R4+2 times 36, plus the word at
                    // 33786984. R2<<3 plus R2 gives 9×, and the shift by 2 makes it 36×, so a
                    // halfword of 10 gives base+360; the entry's first word goes to R3.
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 2415955968U);
                    ctx.R0 = ctx.R13 + 20;
                    // The pointer to the SP+20 buffer becomes the fifth argument at [SP], with the
                    // destination from R7 in R0 and R6 in R2.
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R7;
                    ctx.R2 = AddWithFlags(ctx, ctx.R6, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08092963;
                    Funcs.sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092962)) {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                // Three cases call GetMoveBasePP, set a format address in R8 and let TestMoveFlag
                // choose R12. They then share the PrintMoveInfo call at 0x08092A0E, which is
                // followed by two extra fetch charges.
                case 0x0809296C:
                    if (!LoadMoveBasePP(ctx, 0x08092972)) {
                        return false;
                    }
                    ctx.R8 = 135305452;
                    if (TestMoveFlag(ctx, 8)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135305480;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R12 = ctx.R0;
                    }
                    break;
                case 0x08092998:
                    if (!LoadMoveBasePP(ctx, 0x0809299E)) {
                        return false;
                    }
                    ctx.R8 = 135305488;
                    if (TestMoveFlag(ctx, 8)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135305480;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R12 = ctx.R0;
                    }
                    break;
                case 0x080929C4:
                    if (!LoadMoveBasePP(ctx, 0x080929CA)) {
                        return false;
                    }
                    ctx.R8 = 135305452;
                    if (TestMoveFlag(ctx, 4)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135305512;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R12 = ctx.R0;
                    }
                    break;
                // This case calls PrintMoveInfo with its own call-site address and returns that
                // result directly, without the trailing fetch charges.
                case 0x08092A20:
                    if (!LoadMoveBasePP(ctx, 0x08092A26)) {
                        return false;
                    }
                    ctx.R8 = 135305488;
                    if (TestMoveFlag(ctx, 4)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135305512;
                        ctx.R12 = ctx.R0;
                    }
                    return PrintMoveInfo(ctx, 0x08092A6A);
                default:
                    throw Recomp.SwitchError("BufferMoveName", 0x08092928, caseTarget);
            }
            if (!PrintMoveInfo(ctx, 0x08092A0E)) {
                return false;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return true;
        }

        /// <summary>
        /// callAddress is the call-site address; R14 gets it with bit 0 set, and TryResumeAt gets
        /// it plain. The result is copied to R3, which PrintMoveInfo stores as the ninth argument.
        /// </summary>
        private static bool LoadMoveBasePP(RecompContext ctx, uint callAddress) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = callAddress + 1;
            Funcs.GetMoveBasePP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callAddress)) {
                return false;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 0, 3);
            ctx.R3 = ctx.R0;
            return true;
        }

        private static bool TestMoveFlag(RecompContext ctx, uint mask) {
            // Reads the byte at R4 and ANDs it with mask. R12 is always set to the default address
            // first, so a clear bit leaves that default and returns false, and a true result lets
            // the caller replace R12.
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504U);
            ctx.R0 = mask;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 135305484;
            ctx.R12 = ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return false;
            }
            return true;
        }

        private static bool PrintMoveInfo(RecompContext ctx, uint callAddress) {
            // Lays out five stack arguments at SP through SP+16: the first word of the 36-byte
            // table entry, the SP+20 buffer pointer, the word at R5+4, the byte at R4+4, and the
            // R3 value from LoadMoveBasePP. R3 is stored before it is overwritten with R12, and
            // then R0–R3 take R7, R8, R6 and R12.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 2, 3, 8, 2);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 1744988162U);
            ctx.R0 = 33786984;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 406853696U);
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2835720453U);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R1 = ctx.R13 + 20;
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4, 2032171296U);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R4 + 4, 2466550532U);
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            Memory.Write32(ctx.R13 + 16, ctx.R3);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R8;
            ctx.R2 = AddWithFlags(ctx, ctx.R6, 0);
            ctx.R3 = ctx.R12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = callAddress + 1;
            Funcs.sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callAddress)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the record at R0 as follows: byte 0 is 5, byte 1 is 0, the halfword at +2 is the
        /// low 16 bits of R1, byte 4 is the low byte of GetMoveBasePP's result, and byte 5 is 0.
        /// These are the offsets that BufferMoveName reads.
        /// </summary>
        public static void InitPokemonMove(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint frame = ctx.R13 - 12;
            Memory.Write32(frame + 0, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R4 = ctx.R0;
            ctx.R2 = 0;
            ctx.R0 = 5;
            Memory.Write8(ctx.R4 + 0, (byte)(ctx.R0));
            Memory.Write8(ctx.R4 + 1, (byte)(ctx.R2));
            ctx.R5 = 0U;
            // The halfword at +2 is written before GetMoveBasePP runs, because that routine
            // receives the record pointer in R0.
            Memory.Write16(ctx.R4 + 2, (ushort)(ctx.R1));
            ctx.R0 = AddWithFlags(ctx, ctx.R4, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08092AB3;
            Funcs.GetMoveBasePP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092AB2)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 3, 0);
            // R5, zeroed before the call, supplies the zero stored at +5; afterward R4 and R5 are
            // popped and then the return address.
            Memory.Write8(ctx.R4 + 4, (byte)(ctx.R0));
            Memory.Write8(ctx.R4 + 5, (byte)(ctx.R5));
            uint stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191200512U);
            ctx.R5 = Memory.Read32(stack + 4, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
            ctx.R13 = stack + 8;
            ctx.R0 = Memory.Read32(ctx.R13, 3039868208U);
            ctx.R13 = ctx.R13 + 4;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 0x1) != 0);
            if ((returnAddress & 0xFFFFFFFEU) != jumpTarget) {
                // A differing return address between 0x08092A8A and 0x08092AA7 raises JumpError,
                // and any other differing address goes to IndirectJump.
                if ((returnAddress & 0xFFFFFFFEU) - 0x08092A8AU < 0x1EU) {
                    throw Recomp.JumpError("InitPokemonMove", 0x08092ABA, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
