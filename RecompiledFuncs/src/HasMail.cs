/*
 * Seven routines scan one table of 32 records, each 0x30 bytes long, whose base address is the
 * word stored at 0x0203B480; the only fields read are the byte at record offset 0 and the word at
 * record offset 0x10. HasMail and GetMailIndex match both fields against the low byte of R0 and
 * the word in R1. GetFirstIndexofMailType matches the byte alone and sub_8095400 matches the word
 * alone. CountMailType and CountAllMail count records, and sub_8095374 finds the last record whose
 * byte is 1. Every routine returns its result in R0 and charges emulated cycles to
 * Scheduler.Cycles, running due events through Recomp.HandleEvents whenever the counter reaches
 * Scheduler.NextEvent. Each routine pushes R14 on the emulated stack and pops it into R1 at exit;
 * it returns normally only if the popped address equals its entry return address, and otherwise
 * throws or passes the target to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 1 in R0 when a record's byte at offset 0 equals the low byte of R0 and its word
        /// at offset 0x10 equals R1, and returns 0 once all 32 records fail. R4 is borrowed to hold
        /// R1's value and is restored from the stack. R1, R2 and R3 come back altered, and R1 holds
        /// the popped return address.
        /// </summary>
        public static void HasMail(RecompContext ctx)
        {
            // The caller's return address is kept with bit 0 cleared, so the address popped at
            // exit can be compared with it whether or not that word has bit 0 set.
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            // The entry cost is charged before the first event check, so an event that falls due
            // during the prologue runs before any table memory is read.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes an 8-byte frame with R4 at SP-8 and R14 at SP-4. The two pops at label_2 read
            // these back in that order and leave R13 as it was on entry.
            var r12 = ctx.R13;
            var addr1 = r12 - 8;
            Memory.Write32(addr1, ctx.R4);
            Memory.Write32(addr1 + 4, ctx.R14);
            // The two stores are charged as one run: the counter is lowered by SequentialSaving
            // for two words starting at addr1.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 2);
            ctx.R13 = r12 - 8;
            // R1's value moves to R4 because R1 is reused for the type byte just below.
            ctx.R4 = ctx.R1;
            // Shifting left and then right by 24 keeps only the low byte, zero-filled because the
            // register is unsigned. For example, 0x123456AB becomes 0xAB.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.R3 = 0;
            ctx.R0 = 0x0203B480;
            // R2 starts at the table base read from 0x0203B480 and moves one record forward per
            // pass, while R3 counts the record index from 0.
            ctx.R2 = Loads.Word(ctx.R0, 0x42884288u);
            do
            {
                // Each pass charges its cost and runs any due events first, so scheduled events
                // can fire between records during a long scan.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // The type byte is compared first, and a mismatch skips the word load entirely.
                ctx.R0 = Memory.Read8(ctx.R2, 0xD107D107u);
                var cmp2 = ctx.R0 - ctx.R1;
                ctx.Z = cmp2 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This is reached only after the type byte matched; the word at offset 0x10 must
                // then equal the value saved in R4.
                ctx.R0 = Loads.Word(ctx.R2 + 0x10, 0xD104D104u);
                var r0_28 = ctx.R0;
                var r4_28 = ctx.R4;
                var sub28 = r0_28 - r4_28;
                ctx.Z = sub28 == 0;
                ctx.C = r0_28 >= r4_28;
                ctx.V = (int)((r0_28 ^ r4_28) & (r0_28 ^ sub28)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A match sets R0 to 1, sets N and Z from it, and jumps straight to the shared
                // epilogue, bypassing the zero result.
                ctx.R0 = 1;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_2;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next 0x30-byte record and the next index.
                ctx.R2 = ctx.R2 + 0x30;
                ctx.R3 = ctx.R3 + 1;
                var cmp40 = ctx.R3;
                var op240 = 0x1Fu;
                // This is a signed greater-than test of R3 against 31, so indices 0 through 31 are
                // examined, 32 records in all. After record 31, R3 is 32 and sub40 is 1, so Z is
                // false and N equals V; the loop exits.
                var sub40 = cmp40 - op240;
                ctx.N = ((int)sub40) < 0;
                ctx.Z = sub40 == 0;
                ctx.C = cmp40 >= op240;
                ctx.V = (int)((cmp40 ^ op240) & (cmp40 ^ sub40)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    goto exit_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
exit_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // No record matched, so R0 becomes 0 with Z set.
            var op38 = 0u;
            ctx.N = ((int)op38) < 0;
            ctx.Z = op38 == 0;
            ctx.R0 = op38;
label_2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Shared epilogue: it pops the saved R4 and then the return address into R1.
            var spAddr43 = ctx.R13;
            ctx.R4 = Memory.Read32(spAddr43, 0x47084708u);
            ctx.R13 = spAddr43 + 4;
            var spAddr46 = ctx.R13;
            ctx.R1 = Memory.Read32(spAddr46, 0xB510B510u);
            ctx.R13 = spAddr46 + 4;
            var jumpAddr = ctx.R1;
            // The jump cost depends on the target and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            // When the popped address equals the entry LR, the method falls off its end and
            // returns to its C# caller.
            if (jump != LR)
            {
                // Unsigned subtraction turns this into a range test: only targets in the 50 bytes
                // starting at 0x080952F2 throw. A target below the start wraps to a huge value;
                // for example, 0x080952F0 gives 0xFFFFFFFE, which is not below 50, so it goes to
                // IndirectJump.
                if (jump - (0x080952F2u) < 50)
                {
                    throw Recomp.JumpError("HasMail", 0x08095322u, jumpAddr);
                }
                // IndirectJump continues execution at the target, and this method returns with no
                // further work.
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Counts the records whose byte at offset 0 equals the low byte of R0 and returns the
        /// count, 0 to 32, in R0. R4 holds the type during the scan and is restored from the stack
        /// at exit.
        /// </summary>
        public static void CountMailType(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var r12 = ctx.R13;
            var addr54 = r12 - 8;
            Memory.Write32(addr54, ctx.R4);
            Memory.Write32(addr54 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr54, 2);
            ctx.R13 = r12 - 8;
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            ctx.R3 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R1 = Loads.Word(ctx.R0, 0x78087808u);
            // R2 is a down-counter starting at 31, and R3 is the running match count starting at
            // 0.
            ctx.R2 = 0x1F;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Memory.Read8(ctx.R1, 0xD100D100u);
                var cmp64 = ctx.R0 - ctx.R4;
                ctx.Z = cmp64 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // A match adds one to R3; both the match and mismatch paths then fall into the
                // advance step.
                ctx.R3 = ctx.R3 + 1;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x30;
                // The loop leaves when R2 turns negative, that is when N differs from V, after R2
                // has taken the values 31 down to 0. At the last record R2 drops from 0 to
                // 0xFFFFFFFF, so N is true and V is false, and control exits after 32 records.
                ctx.R2 = ctx.R2 - 1;
                var cmp70 = ctx.R2;
                var op270 = 0u;
                var sub70 = cmp70 - op270;
                ctx.N = ((int)sub70) < 0;
                ctx.V = (int)((cmp70 ^ op270) & (cmp70 ^ sub70)) < 0;
                if (ctx.N != ctx.V)
                {
                    goto label_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
label_2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The count is copied to R0 with the flags of an add of zero: N and Z follow the
            // value, and C and V are always false.
            var r3_80 = ctx.R3;
            var op16c = 0u;
            var sub80 = r3_80 + op16c;
            ctx.N = ((int)sub80) < 0;
            ctx.Z = sub80 == 0;
            ctx.C = sub80 < r3_80;
            ctx.V = (int)((r3_80 ^ sub80) & (op16c ^ sub80)) < 0;
            ctx.R0 = sub80;
            var spAddr86 = ctx.R13;
            ctx.R4 = Memory.Read32(spAddr86, 0x47084708u);
            ctx.R13 = spAddr86 + 4;
            var spAddr89 = ctx.R13;
            // The return address is popped into R1, so the caller sees R1 overwritten.
            ctx.R1 = Memory.Read32(spAddr89, 0u);
            ctx.R13 = spAddr89 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 42 bytes from 0x08095326 throw; any other target that differs
                // from LR goes to IndirectJump.
                if (jump - (0x08095326u) < 42)
                {
                    throw Recomp.JumpError("CountMailType", 0x08095348u, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Counts the records whose byte at offset 0 is non-zero and returns the count in R0. It
        /// reads no argument registers, and only R14 is saved because R4 is never touched.
        /// </summary>
        public static void CountAllMail(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            // This is a one-word frame holding just the return address, which is popped back into
            // R1 at exit.
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R3 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R1 = Loads.Word(ctx.R0, 0x78087808u);
            ctx.R2 = 0x1F;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // A zero byte skips the increment; any other byte value counts the record.
                ctx.R0 = Memory.Read8(ctx.R1, 0xD000D000u);
                var cmp92 = ctx.R0;
                ctx.Z = cmp92 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 1;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x30;
                // R2 counts down from 31 exactly as in CountMailType, so 32 records are examined
                // before R2 turns negative.
                ctx.R2 = ctx.R2 - 1;
                var cmp98 = ctx.R2;
                var op298 = 0u;
                var sub98 = cmp98 - op298;
                ctx.N = ((int)sub98) < 0;
                ctx.V = (int)((cmp98 ^ op298) & (cmp98 ^ sub98)) < 0;
                if (ctx.N != ctx.V)
                {
                    goto label_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
label_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var r3_a0 = ctx.R3;
            var op1b4 = 0u;
            // The count moves to R0 with add-of-zero flags, leaving C and V false.
            var suba0 = r3_a0 + op1b4;
            ctx.N = ((int)suba0) < 0;
            ctx.Z = suba0 == 0;
            ctx.C = suba0 < r3_a0;
            ctx.V = (int)((r3_a0 ^ suba0) & (op1b4 ^ suba0)) < 0;
            ctx.R0 = suba0;
            var spAddrA6 = ctx.R13;
            ctx.R1 = Memory.Read32(spAddrA6, 0xB480B480u);
            ctx.R13 = spAddrA6 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 34 bytes from 0x08095352 throw instead of being passed to
                // IndirectJump.
                if (jump - (0x08095352u) < 34)
                {
                    throw Recomp.JumpError("CountAllMail", 0x0809536Eu, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Scans all 32 records and returns in R0 the index of the last record whose byte at offset
        /// 0 is 1, or 0xFFFFFFFF if no record has that byte. The scan never stops early.
        /// </summary>
        public static void sub_8095374(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R3 = 1;
            // Computing 0 - 1 gives 0xFFFFFFFF, which is the result returned when no record
            // matches.
            ctx.R3 = 0u - ctx.R3;
            ctx.R2 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R1 = Loads.Word(ctx.R0, 0x28012801u);
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Memory.Read8(ctx.R1, 0xD100D100u);
                var r0_f0 = ctx.R0;
                var op1f0 = 1u;
                // The loaded byte is compared with the constant 1 rather than with an argument.
                var subF0 = r0_f0 - op1f0;
                ctx.Z = subF0 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Each match overwrites R3 with the current index, so a later match replaces an
                // earlier one. For example, with a 1 byte in records 2 and 7, R3 ends as 7.
                ctx.R3 = ctx.R2;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x30;
                // R2 counts indices 0 through 31 and uses the same signed greater-than exit as
                // HasMail.
                ctx.R2 = ctx.R2 + 1;
                var cmp104 = ctx.R2;
                var op2104 = 0x1Fu;
                var sub104 = cmp104 - op2104;
                ctx.N = ((int)sub104) < 0;
                ctx.Z = sub104 == 0;
                ctx.V = (int)((cmp104 ^ op2104) & (cmp104 ^ sub104)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    goto label_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
label_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var r3_110 = ctx.R3;
            var op1110 = 0u;
            // The result moves to R0 with add-of-zero flags, so the no-match value 0xFFFFFFFF
            // leaves N set.
            var sub110 = r3_110 + op1110;
            ctx.N = ((int)sub110) < 0;
            ctx.Z = sub110 == 0;
            ctx.C = sub110 < r3_110;
            ctx.V = (int)((r3_110 ^ sub110) & (op1110 ^ sub110)) < 0;
            ctx.R0 = sub110;
            var spAddr116 = ctx.R13;
            ctx.R1 = Memory.Read32(spAddr116, 0u);
            ctx.R13 = spAddr116 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 38 bytes from 0x08095376 throw.
                if (jump - (0x08095376u) < 38)
                {
                    throw Recomp.JumpError("sub_8095374", 0x08095394u, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Uses the same two-field match as HasMail but returns the index of the first matching
        /// record, 0 to 31, or 0xFFFFFFFF when none matches. R4 holds R1's value during the scan
        /// and is restored at exit.
        /// </summary>
        public static void GetMailIndex(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var r12 = ctx.R13;
            var addr124 = r12 - 8;
            Memory.Write32(addr124, ctx.R4);
            Memory.Write32(addr124 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr124, 2);
            ctx.R13 = r12 - 8;
            ctx.R4 = ctx.R1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.R3 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R2 = Loads.Word(ctx.R0, 0x42884288u);
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Memory.Read8(ctx.R2, 0xD107D107u);
                var cmp126 = ctx.R0 - ctx.R1;
                ctx.Z = cmp126 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R2 + 0x10, 0xD104D104u);
                var r0_134 = ctx.R0;
                var r4_134 = ctx.R4;
                var sub134 = r0_134 - r4_134;
                ctx.Z = sub134 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The scan stops at the first hit, so the lowest matching index is copied into R0
                // with add-of-zero flags.
                var r3_13c = ctx.R3;
                var op13c = 0u;
                var sub13c = r3_13c + op13c;
                ctx.N = ((int)sub13c) < 0;
                ctx.Z = sub13c == 0;
                ctx.C = sub13c < r3_13c;
                ctx.V = (int)((r3_13c ^ sub13c) & (op13c ^ sub13c)) < 0;
                ctx.R0 = sub13c;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_2;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 0x30;
                ctx.R3 = ctx.R3 + 1;
                var cmp148 = ctx.R3;
                var op3148 = 0x1Fu;
                var sub148 = cmp148 - op3148;
                ctx.N = ((int)sub148) < 0;
                ctx.Z = sub148 == 0;
                ctx.V = (int)((cmp148 ^ op3148) & (cmp148 ^ sub148)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    goto exit_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
exit_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Computes 0 - 1 with subtraction flags, giving 0xFFFFFFFF with N set and Z, C and V
            // clear; C is clear because 0 is below 1.
            ctx.R0 = 1;
            var r0_14c = ctx.R0;
            var op0x14c = 0u;
            var sub14c = op0x14c - r0_14c;
            ctx.N = ((int)sub14c) < 0;
            ctx.Z = sub14c == 0;
            ctx.C = op0x14c >= r0_14c;
            ctx.V = (int)((op0x14c ^ r0_14c) & (op0x14c ^ sub14c)) < 0;
            ctx.R0 = sub14c;
label_2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var spAddr150 = ctx.R13;
            ctx.R4 = Memory.Read32(spAddr150, 0x47084708u);
            ctx.R13 = spAddr150 + 4;
            var spAddr153 = ctx.R13;
            ctx.R1 = Memory.Read32(spAddr153, 0u);
            ctx.R13 = spAddr153 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 52 bytes from 0x0809539E throw.
                if (jump - (0x0809539Eu) < 52)
                {
                    throw Recomp.JumpError("GetMailIndex", 0x080953D0u, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Returns the index of the first record whose byte at offset 0 equals the low byte of R0,
        /// or 0xFFFFFFFF if none does. The word at offset 0x10 is never read.
        /// </summary>
        public static void GetFirstIndexofMailType(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R0 = ctx.R0 << 24;
            // The type byte is kept in R3 and the index in R2, leaving R1 free as the record
            // pointer.
            ctx.R3 = ctx.R0 >> 24;
            ctx.R2 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R1 = Loads.Word(ctx.R0, 0x42984298u);
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Memory.Read8(ctx.R1, 0xD104D104u);
                var cmp158 = ctx.R0 - ctx.R3;
                ctx.Z = cmp158 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var r2_15c = ctx.R2;
                var op15c = 0u;
                // On the first hit, the index is copied to R0 and control jumps past the not-found
                // result.
                var sub15c = r2_15c + op15c;
                ctx.N = ((int)sub15c) < 0;
                ctx.Z = sub15c == 0;
                ctx.C = sub15c < r2_15c;
                ctx.V = (int)((r2_15c ^ sub15c) & (op15c ^ sub15c)) < 0;
                ctx.R0 = sub15c;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_2;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x30;
                ctx.R2 = ctx.R2 + 1;
                var cmp168 = ctx.R2;
                var op3168 = 0x1Fu;
                var sub168 = cmp168 - op3168;
                ctx.N = ((int)sub168) < 0;
                ctx.Z = sub168 == 0;
                ctx.V = (int)((cmp168 ^ op3168) & (cmp168 ^ sub168)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    goto exit_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
exit_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // No record matched, so R0 is set to 0 - 1 = 0xFFFFFFFF with subtraction flags.
            ctx.R0 = 1;
            var r0_16c = ctx.R0;
            var op0x16c = 0u;
            var sub16c = op0x16c - r0_16c;
            ctx.N = ((int)sub16c) < 0;
            ctx.Z = sub16c == 0;
            ctx.C = op0x16c >= r0_16c;
            ctx.V = (int)((op0x16c ^ r0_16c) & (op0x16c ^ sub16c)) < 0;
            ctx.R0 = sub16c;
label_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var spAddr170 = ctx.R13;
            // Only the return address was pushed, and it is popped into R1.
            ctx.R1 = Memory.Read32(spAddr170, 0xB500B500u);
            ctx.R13 = spAddr170 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 42 bytes from 0x080953D6 throw.
                if (jump - (0x080953D6u) < 42)
                {
                    throw Recomp.JumpError("GetFirstIndexofMailType", 0x080953FEu, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }

        /// <summary>
        /// Returns the index of the first record whose word at offset 0x10 equals the full 32-bit
        /// value in R0, or 0xFFFFFFFF if none does. The type byte is never read.
        /// </summary>
        public static void sub_8095400(RecompContext ctx)
        {
            var LR = (ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // The value to find moves to R3 because R0 is reused for the base pointer and for each
            // loaded word.
            ctx.R3 = ctx.R0;
            ctx.R2 = 0;
            ctx.R0 = 0x0203B480;
            ctx.R0 = Loads.Word(ctx.R0, 0x31103110u);
            // R1 points directly at record 0's field at offset 0x10 and advances 0x30 per pass, so
            // each load reads that field of the next record.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0x10;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R1, 0xD103D103u);
                var cmp180 = ctx.R0 - ctx.R3;
                ctx.Z = cmp180 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var r2_184 = ctx.R2;
                var op184 = 0u;
                // On the first hit, the index in R2 becomes the result with add-of-zero flags.
                var sub184 = r2_184 + op184;
                ctx.N = ((int)sub184) < 0;
                ctx.Z = sub184 == 0;
                ctx.C = sub184 < r2_184;
                ctx.V = (int)((r2_184 ^ sub184) & (op184 ^ sub184)) < 0;
                ctx.R0 = sub184;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_2;
label_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x30;
                ctx.R2 = ctx.R2 + 1;
                var cmp190 = ctx.R2;
                var op4190 = 0x1Fu;
                var sub190 = cmp190 - op4190;
                ctx.N = ((int)sub190) < 0;
                ctx.Z = sub190 == 0;
                ctx.V = (int)((cmp190 ^ op4190) & (cmp190 ^ sub190)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    goto exit_0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
exit_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // No record matched, so R0 is set to 0xFFFFFFFF, with N set and C clear.
            ctx.R0 = 1;
            var r0_194 = ctx.R0;
            var op0x194 = 0u;
            var sub194 = op0x194 - r0_194;
            ctx.N = ((int)sub194) < 0;
            ctx.Z = sub194 == 0;
            ctx.C = op0x194 >= r0_194;
            ctx.V = (int)((op0x194 ^ r0_194) & (op0x194 ^ sub194)) < 0;
            ctx.R0 = sub194;
label_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var spAddr198 = ctx.R13;
            // The return address is popped into R1, which clobbers the record pointer left there.
            ctx.R1 = Memory.Read32(spAddr198, 0xB510B510u);
            ctx.R13 = spAddr198 + 4;
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 0b1) != 0);
            var jump = jumpAddr & 0xFFFFFFFEu;
            if (jump != LR)
            {
                // Targets in the 42 bytes from 0x08095402 throw; any other target that differs
                // from LR goes to IndirectJump.
                if (jump - (0x08095402u) < 42)
                {
                    throw Recomp.JumpError("sub_8095400", 0x0809542Au, jumpAddr);
                }
                Recomp.IndirectJump(ctx, jumpAddr);
                return;
            }
        }
    }
}
