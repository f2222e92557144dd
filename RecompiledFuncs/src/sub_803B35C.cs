/*
 * Fills a destination record, whose address arrives in R1, from a source record, whose address
 * arrives in R0, and keeps the two pointers in R4 and R5 across every call. It first saves R4, R5
 * and R14 on the emulated stack and calls sub_803C21C on destination+24. It then picks a branch
 * from the source byte at offset 2, through a nine-word table, or from the byte at offset 1 when
 * that value falls outside the table; the branches write small codes to bytes 64–66 (and 46), and
 * some store call results at offsets 4, 76 and 80. A shared tail copies source fields, sets bytes
 * 67 and 68 from the source's first byte through a second table, stores the source pointer at 84
 * and returns through the saved R14, with cycle costs added to Scheduler.Cycles throughout.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the emulated CPU state in ctx; on entry R0 must address the source record and R1
        /// the destination record, and all results are written into the destination's memory rather
        /// than returned in registers.
        /// </summary>
        public static void sub_803B35C(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared; the epilogue compares the popped return
            // target against it to decide whether a plain return is enough.
            var original_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are serviced once the cycle count reaches NextEvent, before
            // any register or memory work is done.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var tmp = ctx.R13;
            // Pushes R4, R5 and R14 in that order into the 12 bytes below R13, so R4 sits at the
            // new R13 and the saved R14 at R13+8; the epilogue pops them back from the same
            // layout.
            var sp = tmp - 12U;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4U, ctx.R5);
            Memory.Write32(sp + 8U, ctx.R14);
            // SequentialSaving is subtracted here, which lowers the charge for the three
            // consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = tmp - 12U;
            // R5 keeps the incoming R0 (source) and R4 the incoming R1 (destination) for the rest
            // of the method, because the callees may change R0 and R1.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            var tmp_1 = ctx.R1;
            var tmp_2 = 24U;
            // R1 becomes destination+24 for sub_803C21C while R0 still holds the source pointer;
            // the flags set here describe only this add.
            var tmp_3 = tmp_1 + tmp_2;
            ctx.N = (int)tmp_3 < 0;
            ctx.Z = tmp_3 == 0U;
            ctx.C = tmp_3 < tmp_1;
            ctx.V = (((int)(tmp_1 ^ tmp_3) & (int)(tmp_2 ^ tmp_3)) < 0);
            ctx.R1 = tmp_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume point with bit 0 set; when IsUnwinding holds after the call,
            // TryResumeAt is tried with that value minus one, and the method returns at once if it
            // fails.
            ctx.R14 = 134460265U;
            Funcs.sub_803C21C(ctx);
            if (IsUnwinding && !TryResumeAt(134460264U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Index for the first table: the source byte at offset 2 minus one. A byte of 0 wraps
            // to 0xFFFFFFFF, so it goes to L14, and so does any byte of 10 or more, since both
            // give a value above 8.
            ctx.R0 = Memory.Read8(ctx.R5 + 2U, 671623176U);
            ctx.R0 = ctx.R0 - 1U;
            var tmp_4 = ctx.R0;
            var tmp_5 = 8U;
            var tmp_6 = tmp_4 - tmp_5;
            ctx.Z = tmp_6 == 0U;
            ctx.C = tmp_4 >= tmp_5;
            // C set with Z clear is an unsigned greater-than-8 test; only values 0 through 8 read
            // the table, so it has nine entries, one per case below.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L14;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The entry address is 134460288 + index*4; for a source byte of 3, the index is 2 and
            // the word at 134460296 is loaded.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134460288U;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 3011556224U);
            var tmp_7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the loaded word is cleared before matching; a word that matches none of the
            // nine cases throws SwitchError with the raw value.
            var target = tmp_7 & ~1U;
            switch (target)
            {
                case 134460324: goto L0;
                case 134460350: goto L1;
                case 134460376: goto L2;
                case 134460402: goto L3;
                case 134460436: goto L4;
                case 134460482: goto L6;
                case 134460528: goto L8;
                case 134460574: goto L10;
                case 134460620: goto L12;
                default: throw SwitchError("sub_803B35C", 134460282U, tmp_7);
            }
            // l0
            L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
            // L0, L1 and L2 differ only in the value 0, 1 or 2 written to both bytes 64 and 65;
            // each sets byte 66 to 6 and leaves R1 and R0 ready for the shared store at L19.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 0U;
            // Bytes 64 and 65 are written through one incremented pointer, so both receive the
            // same value from R1.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 + 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 6U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Subtracting 20 from destination+66 points R1 at offset 46, where L19 stores the 5
            // loaded next.
            ctx.R1 = ctx.R1 - 20U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l1
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 + 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 6U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 - 20U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l2
            L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 2U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 + 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 6U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 - 20U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l3
            L3:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 4, 0, 0);
            // L3 writes 3 to bytes 64 and 65 and 6 to byte 66, then makes two calls and jumps to
            // L20; unlike the other branches, it never reaches the store at L19.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 3U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 + 1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            var tmp_8 = ctx.R1;
            var tmp_9 = 66U;
            var tmp_10 = tmp_8 + tmp_9;
            // Only C and V come from the add; N and Z are then set from the constant 6.
            ctx.C = tmp_10 < tmp_8;
            ctx.V = (((int)(tmp_8 ^ tmp_10) & (int)(tmp_9 ^ tmp_10)) < 0);
            ctx.R1 = tmp_10;
            var tmp_11 = 6U;
            ctx.N = (int)tmp_11 < 0;
            ctx.Z = tmp_11 == 0U;
            ctx.R0 = tmp_11;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134460427U;
            // sub_8096DD8 and sub_8096DE8 are each called with the registers as left here; their
            // R0 results are stored as words at destination+76 and destination+80.
            Funcs.sub_8096DD8(ctx);
            if (IsUnwinding && !TryResumeAt(134460426U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            Memory.Write32(ctx.R4 + 76U, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134460433U;
            Funcs.sub_8096DE8(ctx);
            if (IsUnwinding && !TryResumeAt(134460432U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write32(ctx.R4 + 80U, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
            // l4
            L4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // L4 reads the source byte at offset 1: a value of 3 gives byte 64 = 11 and byte 66 =
            // 1, and any other value gives 12 and 2; byte 65 is then set to 4 through L19.
            ctx.R0 = Memory.Read8(ctx.R5 + 1U, 3506950407U);
            var tmp_12 = ctx.R0 - 3U;
            ctx.Z = tmp_12 == 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 11U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L7;
            // l5
            L5:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 12U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 2U;
            // L7 is shared by both outcomes of L4: it stores the pending byte for offset 66, then
            // prepares 4 for offset 65.
            L7:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 65U;
            ctx.R0 = 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l6
            L6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // L6 repeats L4's test on the source byte at offset 1 and writes the same values to
            // bytes 64 and 66, but sets byte 65 to 5 instead of 4.
            ctx.R0 = Memory.Read8(ctx.R5 + 1U, 3506950407U);
            var tmp_13 = ctx.R0 - 3U;
            ctx.Z = tmp_13 == 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 11U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L9;
            L7_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64U;
            ctx.R1 = 12U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R0 = 2U;
            L9:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 65U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l8
            L8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 is set to the source pointer through an add of zero, which also sets all four
            // flags from that pointer.
            var tmp_14 = ctx.R5;
            var tmp_15 = 0U;
            var tmp_16 = tmp_14 + tmp_15;
            ctx.N = (int)tmp_16 < 0;
            ctx.Z = tmp_16 == 0U;
            ctx.C = tmp_16 < tmp_14;
            ctx.V = (((int)(tmp_14 ^ tmp_16) & (int)(tmp_15 ^ tmp_16)) < 0);
            ctx.R0 = tmp_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134460535U;
            // The R0 result of sub_803B600 is stored as a word at destination+4 and then compared
            // with 0xFFFFFFFF, which is built as 0 minus 1.
            Funcs.sub_803B600(ctx);
            if (IsUnwinding && !TryResumeAt(134460534U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The result is written before the comparison, so destination+4 holds it whichever way
            // the branch goes.
            Memory.Write32(ctx.R4 + 4U, ctx.R0);
            ctx.R1 = 1U;
            ctx.R1 = 0U - ctx.R1;
            var tmp_17 = ctx.R0 - ctx.R1;
            ctx.Z = tmp_17 == 0U;
            // A result of 0xFFFFFFFF gives byte 64 = 9 and any other result gives 4; both paths
            // then set byte 65 to 6 and byte 66 to 4.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 9U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L11;
            L9_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 4U;
            L11:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // L11 stores the chosen byte-64 value, then writes 6 to byte 65 and leaves R1 at
            // destination+66 with R0 = 4 for L19.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 65U;
            ctx.R0 = 6U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l10
            L10:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L10 follows L8's pattern with sub_803B628: the result goes to destination+4, byte 64
            // becomes 9 for 0xFFFFFFFF or 5 otherwise, byte 65 becomes 7 and byte 66 becomes 4.
            var tmp_18 = ctx.R5;
            var tmp_19 = 0U;
            var tmp_20 = tmp_18 + tmp_19;
            ctx.N = (int)tmp_20 < 0;
            ctx.Z = tmp_20 == 0U;
            ctx.C = tmp_20 < tmp_18;
            ctx.V = (((int)(tmp_18 ^ tmp_20) & (int)(tmp_19 ^ tmp_20)) < 0);
            ctx.R0 = tmp_20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134460581U;
            Funcs.sub_803B628(ctx);
            if (IsUnwinding && !TryResumeAt(134460580U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R4 + 4U, ctx.R0);
            ctx.R1 = 1U;
            ctx.R1 = 0U - ctx.R1;
            var tmp_21 = ctx.R0 - ctx.R1;
            ctx.Z = tmp_21 == 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L11_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 9U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L13;
            L11_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 5U;
            L13:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 65U;
            ctx.R0 = 7U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l12
            L12:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L12 follows the same pattern with sub_803B66C: byte 64 becomes 10 for 0xFFFFFFFF or
            // 6 otherwise, byte 65 becomes 8 and byte 66 becomes 5.
            var tmp_22 = ctx.R5;
            var tmp_23 = 0U;
            var tmp_24 = tmp_22 + tmp_23;
            ctx.N = (int)tmp_24 < 0;
            ctx.Z = tmp_24 == 0U;
            ctx.C = tmp_24 < tmp_22;
            ctx.V = (((int)(tmp_22 ^ tmp_24) & (int)(tmp_23 ^ tmp_24)) < 0);
            ctx.R0 = tmp_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134460627U;
            Funcs.sub_803B66C(ctx);
            if (IsUnwinding && !TryResumeAt(134460626U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Memory.Write32(ctx.R4 + 4U, ctx.R0);
            ctx.R1 = 1U;
            ctx.R1 = 0U - ctx.R1;
            var tmp_25 = ctx.R0 - ctx.R1;
            ctx.Z = tmp_25 == 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 10U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L15;
            L13_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 6U;
            L15:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 65U;
            ctx.R0 = 8U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l14
            L14:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // L14 handles source bytes at offset 2 of 0 or 10 and above, and sets bytes 64, 65 and
            // 66 from the source byte at offset 1: 1 gives 9/13/4, 2 gives 10/14/5, 3 gives
            // 11/15/1, 4 gives 12/16/2, and 0 or 5 and above give 8/12/3.
            ctx.R0 = Memory.Read8(ctx.R5 + 1U, 3490959379U);
            var tmp_26 = ctx.R0 - 2U;
            ctx.Z = tmp_26 == 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp_27 = ctx.R0;
                var tmp_28 = 2U;
                var tmp_29 = tmp_27 - tmp_28;
                ctx.N = (int)tmp_29 < 0;
                ctx.Z = tmp_29 == 0U;
                ctx.V = (((int)(tmp_27 ^ tmp_28) & (int)(tmp_27 ^ tmp_29)) < 0);
                // Z set, or N differing from V, is a signed less-or-equal test against 2; since R0
                // holds a byte, it agrees with the unsigned test, so only 0 and 1 enter this block
                // and 0 falls to L18.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var tmp_30 = ctx.R0 - 1U;
                    ctx.Z = tmp_30 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L15_1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L18;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Values above 2 are tested for 3 (L16) and 4 (L17); all other values fall to L18.
                var tmp_31 = ctx.R0 - 3U;
                ctx.Z = tmp_31 == 0U;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var tmp_32 = ctx.R0 - 4U;
                ctx.Z = tmp_32 == 0U;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L17;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
                L15_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 64U;
                ctx.R0 = 9U;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = ctx.R1 + 1U;
                ctx.R0 = 13U;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = ctx.R1 + 1U;
                ctx.R0 = 4U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            // Reached only when the source byte at offset 1 equals 2.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 10U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 14U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 5U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l16
            L16:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 11U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 15U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l17
            L17:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 12U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 16U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 2U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L19;
            // l18
            L18:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 64U;
            ctx.R0 = 8U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 12U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = ctx.R1 + 1U;
            ctx.R0 = 3U;
            // L19 is the common store of R0's low byte to the address in R1; every branch that
            // reaches it sets both registers first.
            L19:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // L20 copies source fields: destination+8 gets the source pointer plus 4,
            // destination+12 is cleared, the halfwords at source 12 and 14 go to destination 16
            // and 18, and the byte at source 16 goes to destination 20.
            L20:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 6, 0);
            ctx.R0 = ctx.R5 + 4U;
            Memory.Write32(ctx.R4 + 8U, ctx.R0);
            ctx.R0 = 0U;
            Memory.Write32(ctx.R4 + 12U, ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R5 + 12U, 2183168544U);
            // R1 is zeroed here so that the out-of-range path below writes 0 to bytes 67 and 68.
            ctx.R1 = 0U;
            Memory.Write16(ctx.R4 + 16U, (ushort)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R5 + 14U, 2083028008U);
            Memory.Write16(ctx.R4 + 18U, (ushort)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R5 + 16U, 2015918120U);
            Memory.Write8(ctx.R4 + 20U, (byte)ctx.R0);
            // The index for the second table is the source's first byte minus 2; bytes 0, 1 and 10
            // or more give a value above 7 and skip the table.
            ctx.R0 = Memory.Read8(ctx.R5, 671557639U);
            ctx.R0 = ctx.R0 - 2U;
            var tmp_33 = ctx.R0;
            var tmp_34 = 7U;
            var tmp_35 = tmp_33 - tmp_34;
            ctx.Z = tmp_35 == 0U;
            ctx.C = tmp_33 >= tmp_34;
            // This is the same unsigned greater-than test as before: a first byte of 2 gives index
            // 0, and a first byte of 9 gives index 7, the last entry.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                // The entry address is 134460836 + index*4; only three targets are handled for the
                // eight entries, and any other word throws SwitchError.
                ctx.R1 = 134460836U;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 3047470500U);
                var tmp_36 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                target = tmp_36 & ~1U;
                switch (target)
                {
                    // This target sets both bytes 67 and 68 to 1 through the shared pair of stores
                    // at L81.
                    case 134460868:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 67U;
                        ctx.R1 = 1U;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L81;
                    // This target writes 0 to byte 67 and 3 to byte 68 directly, then skips to
                    // L82.
                    case 134460876:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 67U;
                        ctx.R0 = 0U;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        var tmp_37 = ctx.R1;
                        var tmp_38 = 1U;
                        var tmp_39 = tmp_37 + tmp_38;
                        ctx.C = tmp_39 < tmp_37;
                        ctx.V = (((int)(tmp_37 ^ tmp_39) & (int)(tmp_38 ^ tmp_39)) < 0);
                        ctx.R1 = tmp_39;
                        var tmp_40 = 3U;
                        ctx.N = (int)tmp_40 < 0;
                        ctx.Z = tmp_40 == 0U;
                        ctx.R0 = tmp_40;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L82;
                    // This target writes 3 to byte 67 and 2 to byte 68 directly, then skips to
                    // L82.
                    case 134460892:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                        ctx.R1 = ctx.R4;
                        ctx.R1 = ctx.R1 + 67U;
                        ctx.R0 = 3U;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        var tmp_41 = ctx.R1;
                        var tmp_42 = 1U;
                        var tmp_43 = tmp_41 + tmp_42;
                        ctx.C = tmp_43 < tmp_41;
                        ctx.V = (((int)(tmp_41 ^ tmp_43) & (int)(tmp_42 ^ tmp_43)) < 0);
                        ctx.R1 = tmp_43;
                        var tmp_44 = 2U;
                        ctx.N = (int)tmp_44 < 0;
                        ctx.Z = tmp_44 == 0U;
                        ctx.R0 = tmp_44;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L82;
                    default: throw SwitchError("sub_803B35C", 134460830U, tmp_36);
                }
            }
            // On the out-of-range path, R0 points at destination+67 and R1 still holds the 0 set
            // before the table.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 67U;
            // L81 writes R1's low byte to both destination+67 and destination+68.
            L81:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 1, 0, 0);
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            var tmp_45 = ctx.R0;
            var tmp_46 = 1U;
            var tmp_47 = tmp_45 + tmp_46;
            ctx.N = (int)tmp_47 < 0;
            ctx.Z = tmp_47 == 0U;
            ctx.C = tmp_47 < tmp_45;
            ctx.V = (((int)(tmp_45 ^ tmp_47) & (int)(tmp_46 ^ tmp_47)) < 0);
            ctx.R0 = tmp_47;
            // The flags come from the pointer increment, and R0 ends at destination+68.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            L82:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // Every path stores the source pointer as a word at destination+84.
            Memory.Write32(ctx.R4 + 84U, ctx.R5);
            var tmp_48 = ctx.R13;
            var tmp_49 = tmp_48;
            // Restores R4 and R5 from the two lowest stack words; the third word, the R14 pushed
            // on entry, is popped next.
            ctx.R4 = Memory.Read32(tmp_49, 1191200512U);
            ctx.R5 = Memory.Read32(tmp_49 + 4U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_49, 2);
            ctx.R13 = tmp_48 + 8U;
            var tmp_50 = ctx.R13;
            var tmp_51 = tmp_50;
            // The saved R14 is read into R0, not R14, and R13 ends 12 bytes higher, past
            // everything pushed on entry.
            ctx.R0 = Memory.Read32(tmp_51, 0U);
            ctx.R13 = tmp_50 + 4U;
            var tmp_52 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_52, (tmp_52 & 1) != 0U);
            // A target equal to the entry R14 with bit 0 cleared is an ordinary return.
            if ((tmp_52 & ~1U) == original_r14)
            {
                return;
            }
            switch (tmp_52 & ~1U)
            {
                // Any other target inside this range, which holds every resume point and switch
                // target used in this method, throws JumpError; targets outside it go to
                // IndirectJump.
                case >= 134460254 and <= 134460925:
                {
                    throw JumpError("sub_803B35C", 134460924U, tmp_52);
                }
                default:
                {
                    IndirectJump(ctx, tmp_52);
                    break;
                }
            }
        }
    }
}
