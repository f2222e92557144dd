/*
 * Three routines work on a sound work area whose address is read from the word at 0x03007ff0. Each
 * one runs on the registers and flags in a RecompContext and adds its cycle cost to
 * Scheduler.Cycles. m4aSoundMode and SoundClear go ahead only when the area's first word equals
 * 0x68736d53. They store that value plus one while they work and write the marker back when they
 * finish. m4aSoundMode decodes bit fields of the mode passed in R0; when bits 16-19 are non-zero,
 * it calls m4aSoundVSyncOff and then SampleFreqSet with the same value. Each routine pushes its
 * callee registers on entry, pops them at exit and returns through the saved R14.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a value in R0 whose bits 16-19 select a halfword from the table at 0x0826fb00.
            /// It stores that entry and quotients derived from it in the sound area. It then writes
            /// 16-bit values at 0x04000102 and 0x04000100, calls m4aSoundVSyncOn, and waits on the
            /// byte at 0x04000006 before writing 128 to 0x04000102.
            /// </summary>
            public static void SampleFreqSet(RecompContext ctx) {
                        // The return address is kept with bit 0 cleared so the exit code can tell
                        // a plain return from any other jump target.
                        uint returnAddress = ctx.R14 & ~1U;
                        Scheduler.Cycles += unchecked(4 + CPUTiming.ROMFetch(12, 4, 4, 3, 2));
                        // Events are serviced whenever the accumulated cycle count reaches
                        // Scheduler.NextEvent; this check is repeated at each loop head below.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        var entrySp = ctx.R13;
                        // The 16-byte frame holds R4, R5, R6 and R14 in that order, and the exit
                        // code pops them back at the same offsets.
                        var frame = unchecked(entrySp - 16U);
                        Memory.Write32(frame + 0U, ctx.R4);
                        Memory.Write32(frame + 4U, ctx.R5);
                        Memory.Write32(frame + 8U, ctx.R6);
                        Memory.Write32(frame + 12U, ctx.R14);
                        // The four stores are consecutive words, so the SequentialSaving credit
                        // for that burst is taken back off the cycle count.
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                        ctx.R13 = unchecked(entrySp - 16U);
                        // The caller's argument is moved to R2 because R0 is about to be reused as
                        // an address.
                        ctx.R2 = ctx.R0;
                        ctx.R0 = 0x03007ff0U;
                        // R4 holds the sound area pointer for the table writes below. It is
                        // replaced by 0x04000100 only after the last write into the area, at
                        // offset 24.
                        ctx.R4 = Loads.Word(ctx.R0, 0x03000300U);
                        ctx.R0 = 0xf0U;
                        // 0xf0 << 12 is 0xF0000, a mask for bits 16-19, so after the shift right
                        // by 16 R2 is an index from 0 to 15.
                        ctx.R0 = ctx.R0 << 12;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.R2 = ctx.R0 >> 16;
                        ctx.R6 = 0U;
                        // The raw index is stored as a byte at offset 8 before it is used for the
                        // lookup.
                        Memory.Write8(ctx.R4 + 8U, (byte)(ctx.R2 >> 0));
                        ctx.R1 = 0x0826fb00U;
                        // The table address is base + (index - 1) * 2. For example, an argument of
                        // 0x40000 gives index 4 and reads the halfword at 0x0826fb06.
                        ctx.R0 = unchecked(ctx.R2 - 1U);
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                        ctx.R5 = Loads.Halfword(ctx.R0, 0x20c620c6U);
                        // The table entry stays in R5 for the rest of the routine and is the
                        // divisor or multiplicand in every computation below.
                        Memory.Write32(ctx.R4 + 16U, (uint)(ctx.R5));
                        ctx.R0 = 0xc6U;
                        // 0xc6 << 3 is 0x630 (1584), the dividend for the first division.
                        ctx.R0 = ctx.R0 << 3;
                        {
                        // Adding zero only copies R5 into R1 while setting the flags; __divsi3
                        // takes the dividend in R0 and the divisor in R1 and returns the quotient
                        // in R0.
                        uint lhs = ctx.R5;
                        uint rhs = 0U;
                        uint sum = unchecked(lhs + rhs);
                        ctx.N = (int)(sum) < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < lhs;
                        ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >= 0x80000000;
                        ctx.R1 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the resume address with bit 0 set, and the unwinding check
                        // below passes the same address with that bit cleared.
                        ctx.R14 = 0x080af447U;
                        Funcs.__divsi3(ctx);
                        // If the callee started an unwind and this routine cannot resume at that
                        // point, it returns right away without restoring its frame.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af446U)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 3, 3, 1);
                        // The byte at offset 11 receives 1584 / entry; for an entry of 0x100 that
                        // is 6.
                        Memory.Write8(ctx.R4 + 11U, (byte)(ctx.R0 >> 0));
                        ctx.R0 = 0x91d1bU;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        // The product entry * 0x91d1b is rounded to the nearest multiple: adding
                        // 0x1388 (5000) before dividing by 0x2710 (10000) makes the division round
                        // half up instead of truncating.
                        ctx.R0 = unchecked(ctx.R5 * ctx.R0);
                        ctx.R1 = 0x1388U;
                        {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R1;
                        uint sum = unchecked(lhs + rhs);
                        ctx.N = (int)(sum) < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < lhs;
                        ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >= 0x80000000;
                        ctx.R0 = sum;
                        }
                        ctx.R1 = 0x2710U;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080af457U;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af456U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        {
                        uint lhs = ctx.R0;
                        uint rhs = 0U;
                        // The quotient is copied to R1, both to be stored at offset 20 and to
                        // become the divisor of the next division.
                        uint sum = unchecked(lhs + rhs);
                        ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >= 0x80000000;
                        ctx.R1 = sum;
                        }
                        Memory.Write32(ctx.R4 + 20U, ctx.R1);
                        ctx.R0 = 0x80U;
                        {
                        // 0x80 << 17 is 0x1000000, and the carry takes bit 15 of the source as the
                        // last bit shifted out.
                        uint shifted = ctx.R0 << 17;
                        ctx.N = (int)(shifted) < 0;
                        ctx.Z = shifted == 0;
                        ctx.C = (ctx.R0 & 0x8000U) != 0;
                        ctx.R0 = shifted;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080af463U;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af462U)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 1, 4, 0);
                        // Adding one and then shifting right arithmetically halves the quotient
                        // with rounding. For example, a quotient of 7 becomes 4, which is stored
                        // at offset 24.
                        ctx.R0 = unchecked(ctx.R0 + 1U);
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        Memory.Write32(ctx.R4 + 24U, ctx.R0);
                        ctx.R0 = 0x04000102U;
                        // R6 was zeroed earlier, so this writes 0 to the halfword at 0x04000102
                        // before the new value is written at 0x04000100.
                        Memory.Write16(ctx.R0 + 0U, (ushort)(ctx.R6 >> 0));
                        ctx.R4 = 0x04000100U;
                        // 0x44940 is 280896, which is divided by the table entry held in R5.
                        ctx.R0 = 0x44940U;
                        {
                        uint lhs = ctx.R5;
                        uint rhs = 0U;
                        uint sum = unchecked(lhs + rhs);
                        ctx.N = (int)(sum) < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < lhs;
                        ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >= 0x80000000;
                        ctx.R1 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080af477U;
                        Funcs.__divsi3(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af476U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                        {
                        uint operand = ctx.R0;
                        uint zero = 0U;
                        // The quotient is negated with full flag updates, and its low 16 bits are
                        // written to 0x04000100. For example, a quotient of 1000 writes 0xFC18.
                        uint diff = unchecked(zero - operand);
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0;
                        ctx.C = zero >= operand;
                        ctx.V = ((zero ^ operand) & (zero ^ diff)) >= 0x80000000;
                        ctx.R0 = diff;
                        }
                        Memory.Write16(ctx.R4 + 0U, (ushort)(ctx.R0 >> 0));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080af47fU;
                        // m4aSoundVSyncOn is called after the write at 0x04000100 and before the
                        // writes at 0x04000102 resume.
                        Funcs.m4aSoundVSyncOn(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af47eU)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R1 = 0x04000006U;
                        // The first loop spins while the byte at 0x04000006 equals 159 and leaves
                        // as soon as it differs. Scheduled events keep running inside the loop, so
                        // the value can change.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = Memory.Read8(ctx.R1 + 0U, 0xd0fcd0fcU);
                            uint diff = unchecked(ctx.R0 - 159U);
                            ctx.Z = diff == 0;
                            if (!ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R1 = 0x04000006U;
                        // The second loop spins until that byte becomes 159. Together with the
                        // first loop, this waits for a fresh transition into 159 and not one
                        // already in progress.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = Memory.Read8(ctx.R1 + 0U, 0xd1fcd1fcU);
                            uint lhs = ctx.R0;
                            uint rhs = 159U;
                            uint diff = unchecked(lhs - rhs);
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
                        ctx.R1 = 0x04000102U;
                        {
                        // The value 128 is loaded with N and Z set from it, then written to
                        // 0x04000102 once the wait is over.
                        uint value = 128U;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                        }
                        Memory.Write16(ctx.R1 + 0U, (ushort)(ctx.R0 >> 0));
                        uint popSp = ctx.R13;
                        var popBase = popSp;
                        // Only R4-R6 are restored from the frame; the fourth word, saved from R14,
                        // is popped separately into R0 as the jump target.
                        ctx.R4 = Memory.Read32(popBase + 0U, 0x47004700U);
                        ctx.R5 = Memory.Read32(popBase + 4U, 0x47004700U);
                        ctx.R6 = Memory.Read32(popBase + 8U, 0x47004700U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                        ctx.R13 = unchecked(popSp + 12U);
                        uint pcSp = ctx.R13;
                        uint pcBase = pcSp;
                        ctx.R0 = Memory.Read32(pcBase + 0U, 0U);
                        ctx.R13 = unchecked(pcSp + 4U);
                        uint target = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        // A target equal to the caller's return address simply returns. A target
                        // inside this routine's own span, 0xa2 bytes from 0x080af41e, throws a
                        // JumpError, and any other target goes through Recomp.IndirectJump.
                        if ((target & ~1U) != returnAddress) {
                            if ((target & ~1U) - 0x080af41eU < 0xa2U) throw Recomp.JumpError("SampleFreqSet", 0x080af498U, target);
                            Recomp.IndirectJump(ctx, target);
                        }
            }
            /// <summary>
            /// Applies the fields of the mode word in R0 to the sound area, but only while its
            /// first word holds the marker 0x68736d53. The field in bits 16-19 triggers
            /// m4aSoundVSyncOff and SampleFreqSet.
            /// </summary>
            public static void m4aSoundMode(RecompContext ctx) {
                        uint returnAddress = ctx.R14 & ~1U;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        var entrySp = ctx.R13;
                        // The 12-byte frame holds R4, R5 and R14, and R3 keeps the mode for all
                        // the field tests below.
                        var frame = unchecked(entrySp - 12U);
                        Memory.Write32(frame + 0U, ctx.R4);
                        Memory.Write32(frame + 4U, ctx.R5);
                        Memory.Write32(frame + 8U, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                        ctx.R13 = unchecked(entrySp - 12U);
                        ctx.R3 = ctx.R0;
                        ctx.R0 = 0x03007ff0U;
                        ctx.R5 = Loads.Word(ctx.R0, 0x48214821U);
                        // R5 keeps the area pointer, and R1 is the area's first word, which is
                        // compared against the marker.
                        ctx.R1 = Loads.Word(ctx.R5, 0x42814281U);
                        ctx.R0 = 0x68736d53U;
                        {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint diff = unchecked(lhs - rhs);
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                        }
                        // If the marker is absent, nothing in the area is changed and the routine
                        // goes straight to the exit.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            ctx.R0 = unchecked(ctx.R1 + 1U);
                            Memory.Write32(ctx.R5 + 0U, ctx.R0);
                            ctx.R4 = 0xffU;
                            // Bits 0-7: when non-zero, the value is reduced to its low 7 bits and
                            // stored at offset 5. For example, 0xFF stores 0x7F, while 0 leaves
                            // offset 5 unchanged.
                            ctx.R4 = ctx.R4 & ctx.R3;
                            ctx.Z = ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                ctx.R0 = 127U;
                                ctx.R4 = ctx.R4 & ctx.R0;
                                Memory.Write8(ctx.R5 + 5U, (byte)(ctx.R4 >> 0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = 0xf0U;
                            // Bits 8-11: 0xf0 << 4 is 0xF00, and a non-zero field is shifted down
                            // and stored at offset 6.
                            ctx.R4 = ctx.R4 << 4;
                            ctx.R4 = ctx.R4 & ctx.R3;
                            ctx.Z = ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                ctx.R0 = ctx.R4 >> 8;
                                Memory.Write8(ctx.R5 + 6U, (byte)(ctx.R0 >> 0));
                                // After that store, a zero byte is written at offset 80 and then
                                // every 64 bytes, twelve times in all (offsets 80 to 784).
                                ctx.R4 = 12U;
                                ctx.R0 = ctx.R5;
                                ctx.R0 = unchecked(ctx.R0 + 80U);
                                ctx.R1 = 0U;
                                while (true) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    Memory.Write8(ctx.R0 + 0U, (byte)(ctx.R1 >> 0));
                                    ctx.R4 = unchecked(ctx.R4 - 1U);
                                    ctx.R0 = unchecked(ctx.R0 + 64U);
                                    ctx.Z = ctx.R4 == 0;
                                    if (ctx.Z) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = 0xf0U;
                            // Bits 12-15: 0xF000, stored shifted down by 12 at offset 7 when
                            // non-zero.
                            ctx.R4 = ctx.R4 << 8;
                            ctx.R4 = ctx.R4 & ctx.R3;
                            ctx.Z = ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R0 = ctx.R4 >> 12;
                                Memory.Write8(ctx.R5 + 7U, (byte)(ctx.R0 >> 0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = 176U;
                            // 176 << 16 is 0xB00000, which tests bits 20, 21 and 23; any of them
                            // being set enters the update below.
                            ctx.R4 = ctx.R4 << 16;
                            ctx.R4 = ctx.R4 & ctx.R3;
                            ctx.Z = ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 1, 1);
                                ctx.R0 = 0xc0U;
                                ctx.R0 = ctx.R0 << 14;
                                ctx.R0 = ctx.R0 & ctx.R4;
                                // Only bits 20-21 are kept (0xc0 << 14 is 0x300000) and moved to
                                // bits 6-7. For example, 0x200000 becomes 0x80, while bit 23 alone
                                // gives 0.
                                ctx.R4 = ctx.R0 >> 14;
                                ctx.R2 = 0x04000089U;
                                ctx.R1 = Memory.Read8(ctx.R2 + 0U, 0x40084008U);
                                ctx.R0 = 63U;
                                // The byte at 0x04000089 keeps its low 6 bits and takes the new
                                // bits 6-7. So when bit 23 alone is set, this clears bits 6-7.
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R4;
                                Memory.Write8(ctx.R2 + 0U, (byte)(ctx.R0 >> 0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = 0xf0U;
                            // Bits 16-19 (0xF0000) are the frequency field that SampleFreqSet
                            // reads.
                            ctx.R4 = ctx.R4 << 12;
                            ctx.R4 = ctx.R4 & ctx.R3;
                            {
                            uint lhs = ctx.R4;
                            uint rhs = 0U;
                            uint diff = unchecked(lhs - rhs);
                            ctx.N = (int)(diff) < 0;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080af53dU;
                                // R4 still holds the masked field after this call because the code
                                // relies on R4 being preserved by the callee.
                                Funcs.m4aSoundVSyncOff(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af53cU)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                // The field is passed in R0 still at bits 16-19, because
                                // SampleFreqSet does its own mask and shift.
                                uint lhs = ctx.R4;
                                uint rhs = 0U;
                                uint sum = unchecked(lhs + rhs);
                                ctx.N = (int)(sum) < 0;
                                ctx.Z = sum == 0;
                                ctx.C = sum < lhs;
                                ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >= 0x80000000;
                                ctx.R0 = sum;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080af543U;
                                Funcs.SampleFreqSet(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af542U)) return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                            ctx.R0 = 0x68736d53U;
                            Memory.Write32(ctx.R5 + 0U, ctx.R0);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        uint popSp = ctx.R13;
                        var popBase = popSp;
                        ctx.R4 = Memory.Read32(popBase + 0U, 0x47004700U);
                        ctx.R5 = Memory.Read32(popBase + 4U, 0x47004700U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                        ctx.R13 = unchecked(popSp + 8U);
                        uint pcSp = ctx.R13;
                        uint pcBase = pcSp;
                        // The word saved from R14 on entry becomes the jump target, and the same
                        // return-or-jump check follows.
                        ctx.R0 = Memory.Read32(pcBase + 0U, 0x7ff07ff0U);
                        ctx.R13 = unchecked(pcSp + 4U);
                        uint target = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        if ((target & ~1U) != returnAddress) {
                            // A target that lands within this routine's own 0x96-byte span from
                            // 0x080af4c2 is treated as an error instead of being followed.
                            if ((target & ~1U) - 0x080af4c2U < 0x96U) throw Recomp.JumpError("m4aSoundMode", 0x080af54aU, target);
                            Recomp.IndirectJump(ctx, target);
                        }
            }
            /// <summary>
            /// When the sound area holds the marker, the first pass clears the byte at offset 80 of
            /// twelve 64-byte blocks. If the word at offset 28 is non-zero, it then calls the
            /// routine whose address is at offset 44 for arguments 1 to 4, clearing one byte per
            /// call.
            /// </summary>
            public static void SoundClear(RecompContext ctx) {
                        uint returnAddress = ctx.R14 & ~1U;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 1, 4, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        var entrySp = ctx.R13;
                        // The 20-byte frame holds R4-R7 and R14, because R6 and R7 are needed
                        // across the calls made in the second loop.
                        var frame = unchecked(entrySp - 20U);
                        Memory.Write32(frame + 0U, ctx.R4);
                        Memory.Write32(frame + 4U, ctx.R5);
                        Memory.Write32(frame + 8U, ctx.R6);
                        Memory.Write32(frame + 12U, ctx.R7);
                        Memory.Write32(frame + 16U, ctx.R14);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                        ctx.R13 = unchecked(entrySp - 20U);
                        ctx.R0 = 0x03007ff0U;
                        ctx.R6 = Loads.Word(ctx.R0, 0x48114811U);
                        ctx.R1 = Loads.Word(ctx.R6, 0x42814281U);
                        ctx.R0 = 0x68736d53U;
                        {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint diff = unchecked(lhs - rhs);
                        ctx.N = (int)(diff) < 0;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            ctx.R0 = unchecked(ctx.R1 + 1U);
                            Memory.Write32(ctx.R6 + 0U, ctx.R0);
                            ctx.R5 = 12U;
                            ctx.R4 = ctx.R6;
                            ctx.R4 = unchecked(ctx.R4 + 80U);
                            ctx.R0 = 0U;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                Memory.Write8(ctx.R4 + 0U, (byte)(ctx.R0 >> 0));
                                ctx.R5 = unchecked(ctx.R5 - 1U);
                                ctx.R4 = unchecked(ctx.R4 + 64U);
                                uint lhs = ctx.R5;
                                uint rhs = 0U;
                                uint diff = unchecked(lhs - rhs);
                                ctx.N = (int)(diff) < 0;
                                ctx.Z = diff == 0;
                                ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                                // The loop exits once the counter is zero or signed-negative, so
                                // starting from 12 it writes exactly twelve zero bytes at offsets
                                // 80, 144, … 784.
                                if (ctx.Z || ctx.N != ctx.V) break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // R4 is reloaded from offset 28 and used as a pointer; a zero value
                            // skips the channel loop entirely.
                            ctx.R4 = Loads.Word(ctx.R6 + 28U, 0xd00bd00bU);
                            {
                            uint lhs = ctx.R4;
                            uint rhs = 0U;
                            uint diff = unchecked(lhs - rhs);
                            ctx.N = (int)(diff) < 0;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // R5 counts from 1 and R7 holds the zero byte stored after each
                                // call; both registers are expected to survive the indirect call.
                                ctx.R5 = 1U;
                                ctx.R7 = 0U;
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    // Shifting left then right by 24 keeps only the low byte of
                                    // the counter as the argument in R0, with the carry taking bit
                                    // 23 of the shifted value.
                                    ctx.R0 = ctx.R5 << 24;
                                    uint channel = ctx.R0 >> 24;
                                    ctx.N = (int)(channel) < 0;
                                    ctx.Z = channel == 0;
                                    ctx.C = (ctx.R0 & 0x800000U) != 0;
                                    ctx.R0 = channel;
                                    // The call target is reloaded from offset 44 on every pass, so
                                    // the call goes through whatever address that word holds at
                                    // that moment.
                                    ctx.R1 = Loads.Word(ctx.R6 + 44U, 0xfb7cfb7cU);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080af591U;
                                    Funcs._call_via_r1(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080af590U)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                    // After each call, a zero byte is written at R4, then at R4 +
                                    // 64, R4 + 128 and R4 + 192.
                                    Memory.Write8(ctx.R4 + 0U, (byte)(ctx.R7 >> 0));
                                    ctx.R5 = unchecked(ctx.R5 + 1U);
                                    ctx.R4 = unchecked(ctx.R4 + 64U);
                                    uint lhs = ctx.R5;
                                    uint rhs = 4U;
                                    uint diff = unchecked(lhs - rhs);
                                    ctx.N = (int)(diff) < 0;
                                    ctx.Z = diff == 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >= 0x80000000;
                                    // The loop leaves when the counter is signed-greater than 4,
                                    // so the call runs for arguments 1, 2, 3 and 4.
                                    if (!ctx.Z && ctx.N == ctx.V) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                            ctx.R0 = 0x68736d53U;
                            Memory.Write32(ctx.R6 + 0U, ctx.R0);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        uint popSp = ctx.R13;
                        var popBase = popSp;
                        // Four saved registers are popped before the fifth word, which was saved
                        // from R14, is read as the return target.
                        ctx.R4 = Memory.Read32(popBase + 0U, 0x47004700U);
                        ctx.R5 = Memory.Read32(popBase + 4U, 0x47004700U);
                        ctx.R6 = Memory.Read32(popBase + 8U, 0x47004700U);
                        ctx.R7 = Memory.Read32(popBase + 12U, 0x47004700U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                        ctx.R13 = unchecked(popSp + 16U);
                        uint pcSp = ctx.R13;
                        uint pcBase = pcSp;
                        ctx.R0 = Memory.Read32(pcBase + 0U, 0x7ff07ff0U);
                        ctx.R13 = unchecked(pcSp + 4U);
                        uint target = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                        if ((target & ~1U) != returnAddress) {
                            // A jump back into this routine's 0x52-byte span from 0x080af55a
                            // throws a JumpError; any other target that is not the return address
                            // goes through Recomp.IndirectJump.
                            if ((target & ~1U) - 0x080af55aU < 0x52U) throw Recomp.JumpError("SoundClear", 0x080af5a2U, target);
                            Recomp.IndirectJump(ctx, target);
                        }
            }
        }
    }
}
