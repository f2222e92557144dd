/*
 * Four routines that run on an emulated CPU context: they read and write registers and flags in
 * ctx, go through Memory and Loads for data, add to Scheduler.Cycles as they run, and call
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. sub_8084778 copies a string into
 * the buffer at 0x202E088 and then scans job slots, passing the first matching slot's halfword to
 * CopyCyanMonsterNametoBuffer. sub_80847D4 clears two bytes and calls UpdateMinimap. It then
 * searches a table of 8-byte records at 0x8107234 for a key taken from the block whose address is
 * stored at 0x203B418, and hands the match to sub_8084854. sub_8084854 picks one of the record's
 * bytes by cutscene flags, stores it at offset 0x3A0D of that block and calls sub_807E5E4, while
 * ShouldShowDungeonBanner only returns 1.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Copies the string at 0x8107224 into the buffer at 0x202E088, then looks for a job slot
        /// whose bytes 0 and 1 are 6 and 2 and whose byte 4 equals the byte at offset 0x644 of the
        /// block at 0x203B418. For the first such slot it writes that slot's name into the same
        /// buffer.
        /// </summary>
        public static void sub_8084778(RecompContext ctx) {
            // Taken before any call overwrites R14, so the exit code can tell a normal return from
            // a jump elsewhere.
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4 and the link register are pushed into 8 bytes below SP, and the exit code pops
            // them in the same order.
            uint var_0024 = ctx.R13 - 0x8;
            Memory.Write32((var_0024), ctx.R4);
            Memory.Write32((var_0024 + 0x4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_0024, 0x2);
            ctx.R13 = ctx.R13 - 0x8;
            ctx.R0 = 0x202E088;
            ctx.R1 = 0x8107224;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call site so the callee's own exit check sees a
            // normal return.
            ctx.R14 = 0x8084782 + 1;
            Funcs.strcpy(ctx);
            // If the runtime is unwinding and cannot resume here, the method returns at once,
            // skipping the pop of R4 and the return-address check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084781 + 1)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 is the slot index; it is callee-saved, so it survives each GetJobSlotInfo call.
            ctx.R4 = 0x0;
            lbl_080847AE:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Shifting left then right by 24 keeps only the low byte, zero-extended, because R0 is
            // unsigned; e.g. R4 = 0x105 would give 0x05.
            ctx.R0 = ctx.R4 << 24;
            var var_0001 = ctx.R0 >> 24;
            ctx.N = (int)(var_0001) < 0;
            ctx.Z = var_0001 == 0x0;
            // C takes bit 23 of the left-shifted value, which is the last bit shifted out by the
            // right shift.
            ctx.C = (ctx.R0 & (1 << 23)) != 0;
            ctx.R0 = var_0001;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808478C + 1;
            Funcs.GetJobSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808478B + 1)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // GetJobSlotInfo returns a slot pointer in R0; it is moved to R1 so that R0 can hold
            // the loaded bytes.
            ctx.R1 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1, 0xD119D119);
            var var_0005 = ctx.R0 - 0x6;
            ctx.Z = var_0005 == 0x0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084810;
            }
            Scheduler.Cycles += 0x5 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
            // The word at 0x203B418 is used as a base pointer, and the byte at base+0x644 must
            // equal slot byte 4.
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x18801880);
            ctx.R2 = 0x644;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 0x42904290);
            ctx.R2 = Memory.Read8((ctx.R1 + 0x4), 0xD111D111);
            var var_0009 = ctx.R0 - ctx.R2;
            ctx.Z = var_0009 == 0x0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084810;
            }
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Slot byte 1 must be 2; C and V are computed, but only Z decides the branch.
            ctx.R0 = Memory.Read8((ctx.R1 + 0x1), 0xD10ED10E);
            var var_000a = ctx.R0;
            var var_000b = (uint)0x2;
            var var_000c = var_000a - var_000b;
            ctx.Z = var_000c == 0x0;
            ctx.C = var_000a >= var_000b;
            ctx.V = (int)((var_000a ^ var_000b) & (var_000a ^ var_000c)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084810;
            }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            // R0 = 0xE serves as the offset. The halfword at slot+0xE is sign-extended, so 0xFFFE
            // becomes 0xFFFFFFFE in R1.
            var var_000d = (uint)0xE;
            ctx.N = (int)(var_000d) < 0;
            ctx.Z = var_000d == 0x0;
            ctx.R0 = var_000d;
            ctx.R1 = Loads.SignedHalfword((ctx.R1 + ctx.R0), 0xF009F009);
            ctx.R0 = 0x202E088;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80847B4 + 1;
            // Called with R0 = buffer and R1 = the halfword. Afterwards control jumps straight to
            // the exit, so only the first matching slot is used.
            Funcs.CopyCyanMonsterNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80847B3 + 1)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08084822;
            lbl_08084810:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // After the increment, the loop exits only when R4 is signed-greater than 7. Tracing
            // it, R4 = 7 still loops and R4 = 8 exits, so slots 0 through 7 are checked.
            ctx.R4 = ctx.R4 + 0x1;
            var var_000e = ctx.R4;
            var var_000f = (uint)0x7;
            var var_0010 = var_000e - var_000f;
            ctx.N = (int)(var_0010) < 0;
            ctx.Z = var_0010 == 0x0;
            ctx.C = var_000e >= var_000f;
            ctx.V = (int)((var_000e ^ var_000f) & (var_000e ^ var_0010)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                goto lbl_08084822;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_080847AE;
            lbl_08084822:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then the saved link value into R0, raising SP by 8 in total so that it
            // matches the push.
            var var_0011 = ctx.R13;
            ctx.R4 = Memory.Read32(var_0011, 0x47004700);
            ctx.R13 = ctx.R13 + 0x4;
            var var_0012 = ctx.R13;
            ctx.R0 = Memory.Read32(var_0012, 0xB530B530);
            ctx.R13 = ctx.R13 + 0x4;
            // If the popped address differs from the entry R14, a target inside this routine's own
            // range throws JumpError; any other target is dispatched through IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
            if ((ctx.R0 & ~1u) != ReturnAddress) {
                if (((ctx.R0 & ~1u) - 0x808477A < 0x5A)) {
                    throw Recomp.JumpError("sub_8084778", 0x80847D1 + 1, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Clears the bytes at base+0x3A0D and base+0x1356C, where base is the word at 0x203B418,
        /// and calls UpdateMinimap. It then searches the record table at 0x8107234 for a key and
        /// calls sub_8084854 on a hit. It always ends by calling FlushTempCutsceneFlags.
        /// </summary>
        public static void sub_80847D4(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 0x5 + CPUTiming.ROMFetch(4, 6, 4, 5, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and the link register into 12 bytes, and the exit pops them in the
            // same order.
            uint var_0028 = ctx.R13 - 0xC;
            Memory.Write32((var_0028), ctx.R4);
            Memory.Write32((var_0028 + 0x4), ctx.R5);
            Memory.Write32((var_0028 + 0x8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_0028, 0x3);
            ctx.R13 = ctx.R13 - 0xC;
            // R2 still holds 0x203B418 here, so the second base load below reads the same word
            // before R2 is reused as an offset.
            ctx.R2 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R2, 0x18401840);
            ctx.R1 = 0x3A0D;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0x0;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            // R1 is still 0 from the store above, so base+0x1356C is cleared with the same value.
            ctx.R0 = Loads.Word(ctx.R2, 0x18801880);
            ctx.R2 = (uint)0x1356C;
            var var_0001 = ctx.R0;
            var var_0002 = ctx.R2;
            var var_0003 = var_0001 + var_0002;
            ctx.N = (int)(var_0003) < 0;
            ctx.Z = var_0003 == 0x0;
            ctx.C = var_0003 < var_0001;
            ctx.V = (int)((var_0001 ^ var_0003) & (var_0002 ^ var_0003)) < 0;
            ctx.R0 = var_0003;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80847EE + 1;
            Funcs.UpdateMinimap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80847ED + 1)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 counts the records checked. A zero key byte in the first record means the table
            // is empty, so the search is skipped.
            ctx.R4 = 0x0;
            ctx.R0 = 0x8107234;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD026D026);
            var var_0004 = ctx.R0;
            var var_0005 = (uint)0x0;
            var var_0006 = var_0004 - var_0005;
            ctx.N = (int)(var_0006) < 0;
            ctx.Z = var_0006 == 0x0;
            ctx.C = var_0004 >= var_0005;
            ctx.V = (int)((var_0004 ^ var_0005) & (var_0004 ^ var_0006)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_080848AA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R3 is the byte offset of the current record and grows by 8 for each record.
            ctx.R3 = 0x0;
            lbl_08084840:
            Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The key is the sign-extended halfword at base+0x3A14, and it is read again on each
            // pass.
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x19401940);
            ctx.R5 = 0x3A14;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R2 = 0x0;
            ctx.R1 = Loads.SignedHalfword((ctx.R0 + ctx.R2), 0x381C381C);
            ctx.R0 = ctx.R1;
            // Keys from 0x1C to 0x31 are folded to 0x1B, because only an unsigned (key-0x1C) above
            // 0x15 keeps the key. For example, 30 gives 2 and becomes 27, 50 gives 22 and stays
            // 50, and -1 wraps high and stays -1.
            ctx.R0 = ctx.R0 - 0x1C;
            var var_0007 = ctx.R0;
            var var_0008 = (uint)0x15;
            var var_0009 = var_0007 - var_0008;
            ctx.Z = var_0009 == 0x0;
            ctx.C = var_0007 >= var_0008;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084866;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 0x1B;
            lbl_08084866:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // R2 keeps the table base for the rest of the loop, and R5 is the current record's
            // first byte, its key.
            ctx.R2 = 0x8107234;
            ctx.R0 = ctx.R3 + ctx.R2;
            ctx.R5 = Memory.Read8((ctx.R0), 0xD10CD10C);
            var var_000a = ctx.R1;
            var var_000b = ctx.R5;
            var var_000c = var_000a - var_000b;
            ctx.N = (int)(var_000c) < 0;
            ctx.Z = var_000c == 0x0;
            ctx.C = var_000a >= var_000b;
            ctx.V = (int)((var_000a ^ var_000b) & (var_000a ^ var_000c)) < 0;
            // The 32-bit key is compared with a zero-extended byte, so a negative key can never
            // match any record.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084876;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 still points at the matching record (table + R3), and sub_8084854 receives it as
            // its argument.
            ctx.R14 = 0x808481E + 1;
            Funcs.sub_8084854(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808481D + 1)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_080848AA;
            lbl_08084876:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // The loop exits when R4 is signed-greater than 0x3E6 (998) after the increment.
            // Tracing it, the record at index 998 is still checked, so at most 999 records are
            // searched.
            ctx.R3 = ctx.R3 + 0x8;
            ctx.R4 = ctx.R4 + 0x1;
            ctx.R0 = 0x3E6;
            var var_000d = ctx.R4;
            var var_000e = ctx.R0;
            var var_000f = var_000d - var_000e;
            ctx.N = (int)(var_000f) < 0;
            ctx.Z = var_000f == 0x0;
            ctx.C = var_000d >= var_000e;
            ctx.V = (int)((var_000d ^ var_000e) & (var_000d ^ var_000f)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_080848AA;
            }
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // A record whose key byte is zero ends the table.
            ctx.R0 = ctx.R3 + ctx.R2;
            ctx.R0 = Memory.Read8((ctx.R0), 0xD1D9D1D9);
            var var_0010 = ctx.R0;
            var var_0011 = (uint)0x0;
            var var_0012 = var_0010 - var_0011;
            ctx.N = (int)(var_0012) < 0;
            ctx.Z = var_0012 == 0x0;
            ctx.C = var_0010 >= var_0011;
            ctx.V = (int)((var_0010 ^ var_0011) & (var_0010 ^ var_0012)) < 0;
            if (ctx.Z) {
                goto lbl_080848AA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08084840;
            lbl_080848AA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808484A + 1;
            // Reached on a match, on no match and on an empty table alike.
            Funcs.FlushTempCutsceneFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084849 + 1)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then the return address into R0, with SP raised by 12 in total.
            var var_0013 = ctx.R13;
            ctx.R4 = Memory.Read32(var_0013, 0x47004700);
            ctx.R5 = Memory.Read32((var_0013 + 0x4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_0013, 0x2);
            ctx.R13 = ctx.R13 + 0x8;
            var var_0014 = ctx.R13;
            ctx.R0 = Memory.Read32(var_0014, 0x03E603E6);
            ctx.R13 = ctx.R13 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
            // Same return check as the other routines, against this routine's range 0x80847D6 to
            // 0x80847D6+0x7E.
            if ((ctx.R0 & ~1u) != ReturnAddress) {
                if (((ctx.R0 & ~1u) - 0x80847D6 < 0x7E)) {
                    throw Recomp.JumpError("sub_80847D4", 0x808484D + 1, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Takes a record pointer in R0 and stores one of its bytes at base+0x3A0D. If the byte at
        /// base+0x678 is nonzero or flag rec[4] is set, it stores rec[5]. Otherwise it stores
        /// rec[3] if flag rec[2] is set, or else rec[1]. After that it sets byte base+0x675 to 1
        /// and calls sub_807E5E4(0).
        /// </summary>
        public static void sub_8084854(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_0020 = ctx.R13 - 0xC;
            Memory.Write32((var_0020), ctx.R4);
            Memory.Write32((var_0020 + 0x4), ctx.R5);
            Memory.Write32((var_0020 + 0x8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_0020, 0x3);
            ctx.R13 = ctx.R13 - 0xC;
            // R4 keeps the record pointer, and R5 keeps 0x203B418, so both survive the calls
            // below.
            ctx.R4 = ctx.R0;
            ctx.R5 = 0x203B418;
            ctx.R2 = Loads.Word(ctx.R5, 0x00C900C9);
            // 0xCF << 3 = 0x678, the offset of the byte tested first.
            ctx.R1 = 0xCF;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R2 + ctx.R1;
            ctx.R0 = Memory.Read8((ctx.R0), 0xD009D009);
            var var_0001 = ctx.R0;
            var var_0002 = (uint)0x0;
            var var_0003 = var_0001 - var_0002;
            ctx.N = (int)(var_0003) < 0;
            ctx.Z = var_0003 == 0x0;
            ctx.C = var_0001 >= var_0002;
            ctx.V = (int)((var_0001 ^ var_0002) & (var_0001 ^ var_0003)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_0808487A;
            }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            // rec[5] is stored without consulting any cutscene flag.
            ctx.R1 = Memory.Read8((ctx.R4 + 0x5), 0x18D018D0);
            ctx.R3 = 0x3A0D;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08084950;
            lbl_0808487A:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // GetCutsceneFlag is asked about the flag numbered by rec[4].
            ctx.R0 = Memory.Read8((ctx.R4 + 0x4), 0xFC3FFC3F);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8084882 + 1;
            Funcs.GetCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084881 + 1)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: a result of 0x100 becomes 0 after the shift
            // and is treated as clear.
            ctx.R0 = ctx.R0 << 24;
            var var_0004 = ctx.R0;
            var var_0005 = (uint)0x0;
            var var_0006 = var_0004 - var_0005;
            ctx.N = (int)(var_0006) < 0;
            ctx.Z = var_0006 == 0x0;
            ctx.C = var_0004 >= var_0005;
            ctx.V = (int)((var_0004 ^ var_0005) & (var_0004 ^ var_0006)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_080848CE;
            }
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            // The base word is loaded again after the call rather than reused from R2.
            ctx.R0 = Loads.Word(ctx.R5, 0x4A014A01);
            ctx.R1 = Memory.Read8((ctx.R4 + 0x5), 0x18801880);
            ctx.R2 = 0x3A0D;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08084950;
            lbl_080848CE:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // Second test: the flag numbered by rec[2].
            ctx.R0 = Memory.Read8((ctx.R4 + 0x2), 0xFC31FC31);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808489E + 1;
            Funcs.GetCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808489D + 1)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var var_0007 = ctx.R0;
            ctx.Z = var_0007 == 0x0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084926;
            }
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x4B014B01);
            // When flag rec[2] is set, rec[3] is stored.
            ctx.R1 = Memory.Read8((ctx.R4 + 0x3), 0x18C018C0);
            ctx.R3 = 0x3A0D;
            ctx.R0 = ctx.R0 + ctx.R3;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08084950;
            lbl_08084926:
            Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
            // Neither flag is set, so rec[1] is stored.
            ctx.R0 = Loads.Word(ctx.R5, 0x4A094A09);
            ctx.R1 = Memory.Read8((ctx.R4 + 0x1), 0x18801880);
            ctx.R2 = 0x3A0D;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            // R0 is left holding rec[2], which becomes SetTempCutsceneFlag's argument; a value of
            // 0x40 skips that call.
            ctx.R0 = Memory.Read8((ctx.R4 + 0x2), 0xD001D001);
            var var_0008 = ctx.R0;
            var var_0009 = (uint)0x40;
            var var_000a = var_0008 - var_0009;
            ctx.N = (int)(var_000a) < 0;
            ctx.Z = var_000a == 0x0;
            ctx.C = var_0008 >= var_0009;
            ctx.V = (int)((var_0008 ^ var_0009) & (var_0008 ^ var_000a)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08084950;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80848C8 + 1;
            Funcs.SetTempCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80848C7 + 1)) return;
            goto lbl_08084950;
            lbl_08084950:
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
            // Every path ends here, setting the byte at base+0x675 to 1.
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x18C018C0);
            ctx.R3 = (uint)0x675;
            var var_000b = ctx.R0;
            var var_000c = ctx.R3;
            var var_000d = var_000b + var_000c;
            ctx.C = var_000d < var_000b;
            ctx.V = (int)((var_000b ^ var_000d) & (var_000c ^ var_000d)) < 0;
            ctx.R0 = var_000d;
            ctx.R1 = 0x1;
            Memory.Write8((ctx.R0), (byte)ctx.R1);
            // sub_807E5E4 is called with R0 = 0.
            var var_000e = (uint)0x0;
            ctx.N = (int)(var_000e) < 0;
            ctx.Z = var_000e == 0x0;
            ctx.R0 = var_000e;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80848DA + 1;
            Funcs.sub_807E5E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80848D9 + 1)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then the return address, and checks it against the range 0x8084856
            // to 0x8084856+0x96.
            var var_000f = ctx.R13;
            ctx.R4 = Memory.Read32(var_000f, 0x47004700);
            ctx.R5 = Memory.Read32((var_000f + 0x4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_000f, 0x2);
            ctx.R13 = ctx.R13 + 0x8;
            var var_0010 = ctx.R13;
            ctx.R0 = Memory.Read32(var_0010, 0x3A0D3A0D);
            ctx.R13 = ctx.R13 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
            if ((ctx.R0 & ~1u) != ReturnAddress) {
                if (((ctx.R0 & ~1u) - 0x8084856 < 0x96)) {
                    throw Recomp.JumpError("sub_8084854", 0x80848DD + 1, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Returns 1 in R0 with N and Z cleared, going back through R14 without touching the stack.
        /// </summary>
        public static void ShouldShowDungeonBanner(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var var_0000 = (uint)0x1;
            ctx.N = (int)(var_0000) < 0;
            ctx.Z = var_0000 == 0x0;
            ctx.R0 = var_0000;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 0x1) != 0);
            if ((ctx.R14 & ~1u) != ReturnAddress) {
                if (((ctx.R14 & ~1u) - 0x80848EE < 0x2)) {
                    throw Recomp.JumpError("ShouldShowDungeonBanner", 0x80848ED + 1, ctx.R14);
                }
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
    }
}
