/*
 * Stops or fades out audio for the 16-bit value passed in r0, using the low 16 bits of r1 divided
 * by 16 and clamped to 1..16 as the fade speed kept in r9. The value picks one of four paths,
 * tested in this order: exactly 997 sweeps slots 2 to 6 of an 8-byte record table at 0x03000FD8; a
 * value accepted by IsSoundEffect handles the one slot named by GetMusicPlayerIndex; exactly 998
 * handles the player at 0x02000970; a value accepted by IsFanfare handles that same player only
 * when 0x0202D68E holds the value. Each path wraps its work in DisableInterrupts and, only when
 * that call returned a nonzero byte, EnableInterrupts. A player that IsMusicPlayerPlaying reports
 * as playing is passed to m4aMPlayFadeOut; otherwise it goes to m4aMPlayStop and its record gets
 * 997 written back. R4 to r10 are saved on entry and restored before control returns through the
 * saved r14.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its arguments in ctx.R0 and ctx.R1 and works only on ctx registers and emulated
        /// memory. Each block adds its modelled fetch cost to Cycles before it runs.
        /// </summary>
        public static void FadeOutFanfareSE(RecompContext ctx) {
            // The entry return address with the Thumb bit cleared. The epilogue compares the
            // popped address against it to choose between a plain return and an indirect jump.
            var bkup_r14 = ctx.R14 & 0xfffffffe;
            // Charges the prologue's fetch cost. Once Cycles reaches NextEvent, pending scheduler
            // events run before any register or memory changes.
            Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Pushes r4 to r7 and r14 as a 20-byte frame. SequentialSaving then takes back cycles
            // for the five consecutive stores.
            ctx.R13 = ctx.R13 - 20;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 to r10 are copied into r5 to r7 and pushed as a second 12-byte frame below the
            // first. The epilogue pops this frame first, in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            Write32(ctx.R13 + 0, ctx.R5);
            Write32(ctx.R13 + 4, ctx.R6);
            Write32(ctx.R13 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // The left shift by 16 followed by the right shift keeps only the low 16 bits in r4.
            // For example, 0x1234ABCD becomes 0xABCD. R4 holds this value for all later dispatch
            // tests.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            // Moves r1's low half into the top half so it can be compared with 128 << 17 =
            // 0x01000000, which corresponds to a low half of 0x100.
            ctx.R1 = ctx.R1 << 16;
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 17;
            // Unsigned-higher test. A low half above 0x100, for example 0x200 giving 0x02000000,
            // sets r9 straight to 16. A value equal to or below 0x100 falls through to the
            // division.
            ctx.Z = (ctx.R1 - ctx.R0) == 0; ctx.C = ctx.R1 >= ctx.R0; if (!ctx.C || ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 16;
            ctx.R9 = ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The speed is the low half divided by 16: 0x40 becomes 0x00400000 >> 20 = 4, and
            // exactly 0x100 becomes 16.
            ctx.R1 = ctx.R1 >> 20;
            ctx.R9 = ctx.R1;
            // A low half below 16, for example 5 (0x00050000 >> 20 = 0), is raised to 1. So r9
            // always ends in 1..16, and it is the second argument to every m4aMPlayFadeOut call.
            ctx.Z = ctx.R1 == 0; if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 1;
            ctx.R9 = ctx.R1;
            }
            L0:;
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // 997 stays in r8 for the whole call. It is both the value the input and the records
            // are compared against and the value written back into reset records.
            ctx.R0 = 997;
            ctx.R8 = ctx.R0;
            // First dispatch. Only an input of exactly 997 enters the sweep below; any other value
            // skips ahead to the IsSoundEffect test.
            ctx.N = (Int32)(ctx.R4 - ctx.R8) < 0; ctx.V = (Int32)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ (ctx.R4 - ctx.R8))) < 0;
            ctx.Z = (ctx.R4 - ctx.R8) == 0; ctx.C = ctx.R4 >= ctx.R8; if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, as a Thumb call leaves it. If the callee
            // is unwinding and cannot resume at that address, this method returns at once and its
            // epilogue does not run.
            ctx.R14 = 0x800c42e | 1;
            DisableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c42e)) return;
            Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 1, 1);
            // The low byte of DisableInterrupts' result is kept in r10, whose caller value is
            // already on the stack. It decides after the loop whether EnableInterrupts runs.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R10 = ctx.R0;
            // Loop state: r7 is the slot index, starting at 2. R5 is that slot's record,
            // 0x03000FD8 + 2*8. R6 is the address of its 12-byte table entry, 0x09E8665C + 2*12.
            // All three advance together at L1.
            ctx.R7 = 2;
            ctx.R5 = 0x03000FE8;
            ctx.R0 = 0x09E8665C;
            ctx.R6 = ctx.R0;
            ctx.R6 = ctx.R6 + 24;
            while (true) {
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Events are checked once per iteration, so the sweep's cycle cost cannot run far past
            // NextEvent.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // A record whose halfword at offset 2 already equals 997 is skipped without any call.
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 0xd01cd01c);
            var tmp_0 = ctx.R0;
            var tmp_1 = ctx.R8;
            var tmp_2 = tmp_0 - tmp_1;
            ctx.Z = (tmp_2) == 0; ctx.V = (Int32)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The slot index, truncated to 16 bits, is passed in r0 to IsMusicPlayerPlaying.
            ctx.R0 = ctx.R7 << 16;
            var tmp_3 = ctx.R0 >> 16;
            ctx.N = (Int32)(tmp_3) < 0; ctx.Z = (tmp_3) == 0; ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = tmp_3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c44c | 1;
            IsMusicPlayerPlaying(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c44c)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the result counts. Zero sends the slot to the stop-and-reset
            // path.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            var tmp_4 = ctx.R4;
            var tmp_5 = 0u;
            var tmp_6 = tmp_4 - tmp_5;
            ctx.N = (Int32)(tmp_6) < 0; ctx.Z = (tmp_6) == 0; ctx.C = (tmp_4) >= (tmp_5); ctx.V = (Int32)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The first word of the slot's 12-byte entry goes in r0 and the fade speed in r1 for
            // m4aMPlayFadeOut. The record is left unchanged.
            ctx.R0 = Loads.Word(ctx.R6, 0xf0a2f0a2);
            ctx.R1 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c45c | 1;
            m4aMPlayFadeOut(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c45c)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The slot is not playing, so the same entry word is passed to m4aMPlayStop and the
            // record is then reset.
            ctx.R0 = Loads.Word(ctx.R6, 0xf9a7f9a7);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c472 | 1;
            m4aMPlayStop(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c472)) return;
            Cycles += CPUTiming.ROMFetch(0, 3, 2, 1, 0);
            // R4 is zero here because this path is taken only on a zero result. The record
            // therefore becomes halfword 0 at offset 0, 997 at offset 2, 0 at offset 4, and byte 0
            // at offset 6.
            Write16(ctx.R5, (UInt16)ctx.R4);
            ctx.R1 = ctx.R8;
            Write16(ctx.R5 + 2, (UInt16)ctx.R1);
            Write16(ctx.R5 + 4, (UInt16)ctx.R4);
            ctx.R0 = 0;
            Write8(ctx.R5 + 6, (byte)ctx.R0);
            }
            L1:;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Steps to the next entry, record and slot. The exit test fires when r7 reaches 7, so
            // slots 2, 3, 4, 5 and 6 are each visited once, leaving r5 at 0x03001010 and r6 at
            // 0x09E8665C + 84.
            ctx.R6 = ctx.R6 + 12;
            ctx.R7 = ctx.R7 + 1;
            ctx.R5 = ctx.R5 + 8;
            var tmp_7 = ctx.R7;
            var tmp_8 = 6u;
            var tmp_9 = tmp_7 - tmp_8;
            ctx.N = (Int32)(tmp_9) < 0; ctx.Z = (tmp_9) == 0; ctx.V = (Int32)((tmp_7 ^ tmp_8) & (tmp_7 ^ tmp_9)) < 0;
            // Signed greater-than test of r7 against 6 ends the loop.
            if (!ctx.Z && ctx.N == ctx.V) break;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // EnableInterrupts runs only when the byte saved from DisableInterrupts is nonzero. A
            // zero byte goes straight to the epilogue.
            ctx.R1 = ctx.R10;
            var tmp_10 = ctx.R1;
            var tmp_11 = 0u;
            var tmp_12 = tmp_10 - tmp_11;
            ctx.N = (Int32)(tmp_12) < 0; ctx.Z = (tmp_12) == 0; ctx.C = (tmp_10) >= (tmp_11); ctx.V = (Int32)((tmp_10 ^ tmp_11) & (tmp_10 ^ tmp_12)) < 0;
            if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c494 | 1;
            EnableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c494)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Second dispatch. The input, moved to r0 with flags set as an add of zero, goes to
            // IsSoundEffect. A nonzero low byte selects the single-slot path; otherwise control
            // moves on to the 998 test.
            var tmp_13 = ctx.R4;
            var tmp_14 = 0u;
            var tmp_15 = tmp_13 + tmp_14;
            ctx.N = (Int32)(tmp_15) < 0; ctx.Z = (tmp_15) == 0; ctx.C = (tmp_15) < (tmp_13); ctx.V = (Int32)((tmp_13 ^ tmp_15) & (tmp_14 ^ tmp_15)) < 0;
            ctx.R0 = tmp_15;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c49c | 1;
            IsSoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c49c)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var tmp_16 = ctx.R0;
            ctx.Z = (tmp_16) == 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var tmp_17 = ctx.R4;
            var tmp_18 = 0u;
            var tmp_19 = tmp_17 + tmp_18;
            ctx.N = (Int32)(tmp_19) < 0; ctx.Z = (tmp_19) == 0; ctx.C = (tmp_19) < (tmp_17); ctx.V = (Int32)((tmp_17 ^ tmp_19) & (tmp_18 ^ tmp_19)) < 0;
            ctx.R0 = tmp_19;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c4a8 | 1;
            GetMusicPlayerIndex(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c4a8)) return;
            Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
            // The slot index comes back from GetMusicPlayerIndex, truncated to 16 bits. The record
            // address is 0x03000FD8 + index*8, and the entry offset is ((index*2)+index)*4. For
            // example, index 3 gives record 0x03000FF0 and entry 0x09E8665C + 36.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            ctx.R1 = ctx.R4 << 3;
            ctx.R0 = 0x03000FD8;
            ctx.R5 = ctx.R1 + ctx.R0;
            ctx.R1 = 0x09E8665C;
            ctx.R0 = ctx.R4 << 1;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R0 = ctx.R0 << 2;
            var tmp_20 = ctx.R0;
            var tmp_21 = ctx.R1;
            var tmp_22 = tmp_20 + tmp_21;
            ctx.N = (Int32)(tmp_22) < 0; ctx.Z = (tmp_22) == 0; ctx.C = (tmp_22) < (tmp_20); ctx.V = (Int32)((tmp_20 ^ tmp_22) & (tmp_21 ^ tmp_22)) < 0;
            ctx.R0 = tmp_22;
            // Unlike the sweep, r6 here holds the entry's first word itself rather than the
            // entry's address, so it is passed on directly.
            ctx.R6 = Loads.Word(ctx.R0, 0xf8aff8af);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c4c2 | 1;
            // The interrupt state byte is kept in r7 for the test at L2.
            DisableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c4c2)) return;
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 << 24;
            ctx.R7 = ctx.R0 >> 24;
            // Same skip rule as the sweep: a record already holding 997 at offset 2 gets no fade,
            // no stop and no reset.
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 0xd018d018);
            var tmp_23 = ctx.R0 - ctx.R8;
            ctx.Z = (tmp_23) == 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var tmp_24 = ctx.R4;
            var tmp_25 = 0u;
            var tmp_26 = tmp_24 + tmp_25;
            ctx.N = (Int32)(tmp_26) < 0; ctx.Z = (tmp_26) == 0; ctx.C = (tmp_26) < (tmp_24); ctx.V = (Int32)((tmp_24 ^ tmp_26) & (tmp_25 ^ tmp_26)) < 0;
            ctx.R0 = tmp_26;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c4d2 | 1;
            // The slot index in r4 is passed to IsMusicPlayerPlaying, and the result's low byte
            // then replaces r4. So on the stop path, r4 is zero when it is written into the
            // record.
            IsMusicPlayerPlaying(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c4d2)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            var tmp_27 = ctx.R4;
            ctx.Z = (tmp_27) == 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_28 = ctx.R6;
            var tmp_29 = 0u;
            var tmp_30 = tmp_28 + tmp_29;
            ctx.N = (Int32)(tmp_30) < 0; ctx.Z = (tmp_30) == 0; ctx.C = (tmp_30) < (tmp_28); ctx.V = (Int32)((tmp_28 ^ tmp_30) & (tmp_29 ^ tmp_30)) < 0;
            ctx.R0 = tmp_30;
            ctx.R1 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c4e2 | 1;
            m4aMPlayFadeOut(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c4e2)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var tmp_31 = ctx.R6;
            var tmp_32 = 0u;
            var tmp_33 = tmp_31 + tmp_32;
            ctx.N = (Int32)(tmp_33) < 0; ctx.Z = (tmp_33) == 0; ctx.C = (tmp_33) < (tmp_31); ctx.V = (Int32)((tmp_31 ^ tmp_33) & (tmp_32 ^ tmp_33)) < 0;
            ctx.R0 = tmp_33;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c4f2 | 1;
            m4aMPlayStop(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c4f2)) return;
            Cycles += CPUTiming.ROMFetch(1, 2, 1, 2, 0);
            ctx.R0 = 0;
            // Resets the record the same way as the sweep: 0, then 997, then 0, then byte 0.
            Write16(ctx.R5, (UInt16)ctx.R4);
            ctx.R1 = ctx.R8;
            Write16(ctx.R5 + 2, (UInt16)ctx.R1);
            Write16(ctx.R5 + 4, (UInt16)ctx.R4);
            Write8(ctx.R5 + 6, (byte)ctx.R0);
            }
            L2:;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // EnableInterrupts runs only when the byte saved in r7 is nonzero.
            var tmp_34 = ctx.R7;
            var tmp_35 = 0u;
            var tmp_36 = tmp_34 - tmp_35;
            ctx.N = (Int32)(tmp_36) < 0; ctx.Z = (tmp_36) == 0; ctx.C = tmp_34 >= tmp_35; ctx.V = (Int32)((tmp_34 ^ tmp_35) & (tmp_34 ^ tmp_36)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c506 | 1;
            EnableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c506)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // Third dispatch. Exactly 998 handles the player at 0x02000970; any other value goes
            // on to IsFanfare.
            ctx.R0 = 998;
            ctx.N = (Int32)(ctx.R4 - ctx.R0) < 0; ctx.V = (Int32)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
            ctx.Z = (ctx.R4 - ctx.R0) == 0; ctx.C = ctx.R4 >= ctx.R0; if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c512 | 1;
            DisableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c512)) return;
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = ctx.R0 << 24;
            // The interrupt state byte is kept in r5 for the test at L3.
            ctx.R5 = ctx.R0 >> 24;
            ctx.R0 = 0x0202D690;
            // Nothing is faded or stopped when the halfword at 0x0202D690 is zero, or when the
            // halfword at 0x0202D68E already equals 997.
            ctx.R0 = Loads.Halfword(ctx.R0, 0xd01bd01b);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R4 = 0x0202D68E;
            ctx.R0 = Loads.Halfword(ctx.R4, 0xd017d017);
            var tmp_37 = ctx.R0;
            var tmp_38 = ctx.R8;
            var tmp_39 = tmp_37 - tmp_38;
            ctx.Z = (tmp_39) == 0; ctx.C = (tmp_37) >= (tmp_38); ctx.V = (Int32)((tmp_37 ^ tmp_38) & (tmp_37 ^ tmp_39)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // IsMusicPlayerPlaying is queried with the fixed value 1 on this path rather than with
            // a looked-up index.
            ctx.R0 = 1;
            ctx.N = (Int32)(ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c52c | 1;
            IsMusicPlayerPlaying(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c52c)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var tmp_40 = ctx.R0;
            var tmp_41 = 0u;
            var tmp_42 = tmp_40 - tmp_41;
            ctx.N = (Int32)(tmp_42) < 0; ctx.Z = (tmp_42) == 0; ctx.C = (tmp_40) >= (tmp_41); ctx.V = (Int32)((tmp_40 ^ tmp_41) & (tmp_40 ^ tmp_42)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // While that player plays, it is faded at speed r9. Otherwise it is stopped and 997 is
            // stored into 0x0202D68E.
            ctx.R0 = 0x02000970;
            ctx.R1 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c53a | 1;
            m4aMPlayFadeOut(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c53a)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x02000970;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c552 | 1;
            m4aMPlayStop(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c552)) return;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Write16(ctx.R4, (UInt16)ctx.R0);
            }
            }
            L3:;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // EnableInterrupts runs only when the byte saved in r5 is nonzero.
            var tmp_43 = ctx.R5;
            var tmp_44 = 0u;
            var tmp_45 = tmp_43 - tmp_44;
            ctx.N = (Int32)(tmp_45) < 0; ctx.Z = (tmp_45) == 0; ctx.C = (tmp_43) >= (tmp_44); ctx.V = (Int32)((tmp_43 ^ tmp_44) & (tmp_43 ^ tmp_45)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c55e | 1;
            EnableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c55e)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Fourth dispatch. A value IsFanfare rejects, meaning a zero low byte, goes straight
            // to L5, so the call does nothing beyond saving and restoring registers.
            var tmp_46 = ctx.R4;
            var tmp_47 = 0u;
            var tmp_48 = tmp_46 + tmp_47;
            ctx.N = (Int32)(tmp_48) < 0; ctx.Z = (tmp_48) == 0; ctx.C = (tmp_48) < (tmp_46); ctx.V = (Int32)((tmp_46 ^ tmp_48) & (tmp_47 ^ tmp_48)) < 0;
            ctx.R0 = tmp_48;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c56a | 1;
            IsFanfare(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c56a)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var tmp_49 = ctx.R0;
            var tmp_50 = 0u;
            var tmp_51 = tmp_49 - tmp_50;
            ctx.N = (Int32)(tmp_51) < 0; ctx.Z = (tmp_51) == 0; ctx.C = (tmp_49) >= (tmp_50); ctx.V = (Int32)((tmp_49 ^ tmp_50) & (tmp_49 ^ tmp_51)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c574 | 1;
            DisableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c574)) return;
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = ctx.R0 << 24;
            // The interrupt state byte is kept in r6, leaving r4 holding the input value for the
            // comparison below.
            ctx.R6 = ctx.R0 >> 24;
            ctx.R0 = 0x0202D690;
            ctx.R0 = Loads.Halfword(ctx.R0, 0xd01ad01a);
            var tmp_52 = ctx.R0;
            ctx.Z = (tmp_52) == 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R5 = 0x0202D68E;
            // Unlike the 998 path, work goes ahead only when 0x0202D68E holds exactly the input
            // value. The halfword at 0x0202D690 must also be nonzero, as before.
            ctx.R0 = Loads.Halfword(ctx.R5, 0xd116d116);
            var tmp_53 = ctx.R0;
            var tmp_54 = ctx.R4;
            var tmp_55 = tmp_53 - tmp_54;
            ctx.Z = (tmp_55) == 0; ctx.C = (tmp_53) >= (tmp_54); ctx.V = (Int32)((tmp_53 ^ tmp_54) & (tmp_53 ^ tmp_55)) < 0;
            if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (Int32)(ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c58e | 1;
            IsMusicPlayerPlaying(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c58e)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var tmp_56 = ctx.R0;
            var tmp_57 = 0u;
            var tmp_58 = tmp_56 - tmp_57;
            ctx.N = (Int32)(tmp_58) < 0; ctx.Z = (tmp_58) == 0; ctx.C = (tmp_56) >= (tmp_57); ctx.V = (Int32)((tmp_56 ^ tmp_57) & (tmp_56 ^ tmp_58)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x02000970;
            ctx.R1 = ctx.R9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c59c | 1;
            m4aMPlayFadeOut(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c59c)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x02000970;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c5b2 | 1;
            m4aMPlayStop(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c5b2)) return;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The stop path overwrites the matched value at 0x0202D68E with 997.
            ctx.R1 = ctx.R8;
            Write16(ctx.R5, (UInt16)ctx.R1);
            }
            }
            L4:;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // EnableInterrupts runs only when the byte saved in r6 is nonzero.
            var tmp_59 = ctx.R6;
            var tmp_60 = 0u;
            var tmp_61 = tmp_59 - tmp_60;
            ctx.N = (Int32)(tmp_61) < 0; ctx.Z = (tmp_61) == 0; ctx.C = tmp_59 >= tmp_60; ctx.V = (Int32)((tmp_59 ^ tmp_60) & (tmp_59 ^ tmp_61)) < 0;
            if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800c5be | 1;
            EnableInterrupts(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800c5be)) return;
            }
            }
            L5:;
            // The epilogue pops the 12-byte frame into r3 to r5 and moves it back into r8 to r10.
            // It then pops r4 to r7, then pops the saved r14 into r0.
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            var tmp_62 = ctx.R13;
            var tmp_63 = tmp_62;
            ctx.R3 = Read32(tmp_63, 0x46a146a1);
            ctx.R4 = Read32(tmp_63 + 4, 0x46a146a1);
            ctx.R5 = Read32(tmp_63 + 8, 0x46a146a1);
            Cycles -= CPUTiming.SequentialSaving(tmp_63, 3);
            ctx.R13 = tmp_62 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var tmp_64 = ctx.R13;
            var tmp_65 = tmp_64;
            ctx.R4 = Read32(tmp_65, 0x47004700);
            ctx.R5 = Read32(tmp_65 + 4, 0x47004700);
            ctx.R6 = Read32(tmp_65 + 8, 0x47004700);
            ctx.R7 = Read32(tmp_65 + 12, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(tmp_65, 4);
            ctx.R13 = tmp_64 + 16;
            var tmp_66 = ctx.R13;
            var tmp_67 = tmp_66;
            ctx.R0 = Read32(tmp_67, 0x09700970);
            ctx.R13 = tmp_66 + 4;
            var tmp_68 = ctx.R0;
            // Jump cost is charged before the check. A popped address equal to the entry r14
            // simply ends the method. A different address inside 0x0800c3fa..0x0800c5cf throws
            // JumpError; because the subtraction is unsigned, lower addresses wrap high and fall
            // outside that range. Any other address is handed to Recomp.IndirectJump.
            Cycles += CPUTiming.JumpCycles(tmp_68, (tmp_68 & 1) != 0);
            if ((tmp_68 & 0xfffffffe) != bkup_r14) {
                if ((tmp_68 & 0xfffffffe) - 0x0800c3fa < 0x1d6) throw Recomp.JumpError(nameof(FadeOutFanfareSE), 0x0800c5ca, tmp_68);
                Recomp.IndirectJump(ctx, tmp_68);
            }
        }
    }
}
