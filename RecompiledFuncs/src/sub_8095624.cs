/*
 * Drives a sequence of bit-writer calls that all share one 16-byte work area on the emulated
 * stack. The caller's R0 and R1 go to InitBitWriter together with that area. A first loop passes
 * 32 entries, spaced 48 bytes apart, to sub_8095824. A run of WriteBits calls and field-specific
 * writer calls follows, each taking an offset from a base pointer read from memory, and a second
 * loop writes 32 more words. FinishBitSerializer then runs, and the word at offset 8 of the area
 * comes back in R0. Cycles are charged throughout, and every call is followed by an unwind check.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8095624(RecompContext ctx)
        {
            // The entry link value with its low bit cleared, kept for the return check at the end:
            // a popped return target equal to it means a plain return to the caller.
            var lr = ctx.R14 & ~1u;
            // Charges the fetch cost of the prologue. Pending scheduler events run as soon as the
            // cycle count reaches NextEvent, before any emulated memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and the link register just below the old stack pointer, in
            // ascending order. R4 ends up lowest, at t0-16, and the link value highest, at t0-4.
            // The epilogue pops them in the same order.
            var t0 = ctx.R13;
            Memory.Write32(t0 - 16, ctx.R4);
            Memory.Write32(t0 - 12, ctx.R5);
            Memory.Write32(t0 - 8, ctx.R6);
            Memory.Write32(t0 - 4, ctx.R14);
            // The four stores hit consecutive words, so the sequential-access discount for a
            // 4-word burst is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t0 - 16, 4);
            ctx.R13 = t0 - 16;
            // Reserves a second 16 bytes as the local work area. From here R13 to R13+15 is that
            // area and R13+16 to R13+31 holds the saved registers. Every writer call below
            // receives R13 in R0, so they all operate on this one area.
            ctx.R13 -= 16;
            // The incoming R0 and R1 are moved aside so that R0 can carry the work-area pointer.
            // The original R0 reaches InitBitWriter as R1 (through R3) and the original R1 as R2.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R13;
            {
                // Adding zero is a register move that also sets flags. The result equals R3, so C
                // and V always come out false here.
                var a = ctx.R3;
                var b = 0u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus one, so it has the low bit set. The same
            // pattern, link = check address + 1, repeats before every call below.
            ctx.R14 = 134829621;
            Funcs.InitBitWriter(ctx);
            // After each call, if an unwind is in progress and it cannot resume at this address,
            // the function returns at once and skips the rest, including the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829620))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // First loop setup: R6 holds the address to read a base pointer from, R5 the byte
            // offset starting at 0, and R4 the countdown starting at 31.
            ctx.R6 = 33797248;
            ctx.R5 = 0;
            ctx.R4 = 31;
            // Runs 32 times. R4 goes from 31 down to 0 and the loop exits once it becomes -1. R5
            // takes the values 0, 48, ..., 1488.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // The base pointer is reloaded from the address in R6 on every pass rather than
                // being kept in a register. The offset in R5 is then added to it to form the entry
                // address passed to sub_8095824.
                ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                {
                    var a = ctx.R1;
                    var b = ctx.R5;
                    var r = a + b;
                    ctx.N = (r & 0x80000000u) != 0;
                    ctx.Z = r == 0;
                    ctx.C = r < a;
                    ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                    ctx.R1 = r;
                }
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829637;
                Funcs.sub_8095824(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829636))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Steps to the next 48-byte entry and counts down one pass.
                ctx.R5 = ctx.R5 + 48;
                ctx.R4 = ctx.R4 - 1;
                {
                    // Subtracting zero makes V always false, so the exit test N != V reduces to
                    // "R4 is negative". With R4 = 0 the loop continues, and with R4 = 0xFFFFFFFF
                    // (-1) N is set and the loop stops.
                    var a = ctx.R4;
                    var b = 0u;
                    var r = a - b;
                    ctx.N = (r & 0x80000000u) != 0;
                    ctx.C = a >= b;
                    ctx.V = ((int)(a ^ b) & (int)(a ^ r)) < 0;
                }
                // Signed less-than-zero exit. The trailing fetch charge applies only to the
                // backward branch taken when the loop continues.
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R4 = 33797252;
            // The word stored at 33797252 is passed directly as R1 to a 32-bit WriteBits call.
            ctx.R1 = Loads.Word(ctx.R4, 572531232);
            ctx.R0 = ctx.R13;
            {
                var a = 32u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829657;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829656))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // The same word at 33797252 is reloaded into R5 to serve as the base for the field
            // offsets used by every call up to the 80-bit write. R4 is reused as a running
            // pointer, starting at base+4.
            ctx.R5 = Loads.Word(ctx.R4, 1181238888);
            ctx.R4 = ctx.R5 + 4;
            ctx.R0 = ctx.R13;
            {
                var a = ctx.R4;
                var b = 0u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            {
                var a = 2u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829671;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829670))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            {
                // Field at base+6, 1 bit. The calls that follow step through the offsets in
                // increasing order: +7, +8, +12, +16, +20, +24, +26, +28 through +32, +36, +40,
                // +44, +48 and +80.
                var a = ctx.R5;
                var b = 6u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 1u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829681;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829680))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            {
                var a = ctx.R5;
                var b = 7u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 7u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829691;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829690))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 advances from base+4 to base+8, the only field address formed from R4 instead of
            // from R5 plus a constant.
            ctx.R4 = ctx.R4 + 4;
            ctx.R0 = ctx.R13;
            {
                var a = ctx.R4;
                var b = 0u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829701;
            Funcs.WriteDungeonLocationBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829700))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // From here on, R1 is rebuilt from R5 for each field. R5 is callee-saved under the
            // convention the prologue follows, so it still holds the base after each call.
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 12u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 9u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829713;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829712))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 16u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829723;
            // The record at base+16 and the one at base+20 are each passed to WritePoke1LevelBits,
            // with no bit count in R2.
            Funcs.WritePoke1LevelBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829722))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 20u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829733;
            Funcs.WritePoke1LevelBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829732))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Two consecutive 10-bit fields at base+24 and base+26, then four 8-bit fields at
            // base+28 through base+31.
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 24u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 10u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829745;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829744))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 26u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 10u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829757;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829756))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 28u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 8u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829769;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829768))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 29u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 8u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829781;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829780))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 30u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 8u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829793;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829792))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 31u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 8u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829805;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829804))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                // Two 24-bit fields at base+32 and base+36, then a 4-bit field at base+40.
                var a = ctx.R1;
                var b = 32u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 24u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829817;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829816))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 36u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 24u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829829;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829828))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 40u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 4u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829841;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829840))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 44u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829851;
            // Only R0 and R1 are set up for this call. The count left in R2 from the previous call
            // is not reset here.
            Funcs.WriteHeldItemBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829850))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 48u;
                var r = a + b;
                ctx.N = (r & 0x80000000u) != 0;
                ctx.Z = r == 0;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829861;
            Funcs.WritePoke1MovesBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829860))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The last field of this record: 80 bits starting at base+80.
            ctx.R1 = ctx.R5;
            {
                var a = ctx.R1;
                var b = 80u;
                var r = a + b;
                ctx.C = r < a;
                ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                ctx.R1 = r;
            }
            ctx.R0 = ctx.R13;
            {
                var a = 80u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829873;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829872))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // Same pattern as the earlier read at 33797252: the word stored at 33797260 is itself
            // passed to a 32-bit WriteBits call.
            ctx.R4 = 33797260;
            ctx.R1 = Loads.Word(ctx.R4, 572531232);
            ctx.R0 = ctx.R13;
            {
                var a = 32u;
                ctx.N = (a & 0x80000000u) != 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829885;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829884))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Second loop setup: R6 keeps 33797260, the offset starts at 4 (the word at offset 0
            // is not written again), and R4 again counts 31 down to 0.
            ctx.R6 = ctx.R4;
            ctx.R5 = 4;
            ctx.R4 = 31;
            // Runs 32 times, writing 32 bits from the base pointer plus offsets 4, 8, ..., 128.
            // The exit test works the same way as in the first loop.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // The base pointer is reloaded on every pass, as in the first loop.
                ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                {
                    var a = ctx.R1;
                    var b = ctx.R5;
                    var r = a + b;
                    ctx.C = r < a;
                    ctx.V = ((int)(a ^ r) & (int)(b ^ r)) < 0;
                    ctx.R1 = r;
                }
                ctx.R0 = ctx.R13;
                {
                    var a = 32u;
                    ctx.N = (a & 0x80000000u) != 0;
                    ctx.Z = a == 0;
                    ctx.R2 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829903;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829902))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next word and counts down one pass.
                ctx.R5 = ctx.R5 + 4;
                ctx.R4 = ctx.R4 - 1;
                {
                    var a = ctx.R4;
                    var b = 0u;
                    var r = a - b;
                    ctx.N = (r & 0x80000000u) != 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = ((int)(a ^ b) & (int)(a ^ r)) < 0;
                }
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134829917;
            // Called last, after all fields have been written into the shared work area.
            Funcs.FinishBitSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829916))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // The return value is the word at offset 8 of the work area, read before the area is
            // released.
            ctx.R0 = Loads.Word(ctx.R13 + 8, 3161504880);
            // Releases the 16-byte work area, so R13 points at the saved R4.
            ctx.R13 += 16;
            {
                // Restores R4 to R6 from consecutive words in push order and charges a 3-word
                // sequential read.
                var t1 = ctx.R13;
                ctx.R4 = Memory.Read32(t1, 1191724808);
                ctx.R5 = Memory.Read32(t1 + 4, 1191724808);
                ctx.R6 = Memory.Read32(t1 + 8, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 3);
                ctx.R13 = t1 + 12;
            }
            {
                // The saved link value is popped into R1 and used as the return target.
                var t1 = ctx.R13;
                ctx.R1 = Memory.Read32(t1, 0u);
                ctx.R13 = t1 + 4;
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry link value, ignoring bit 0, ends the function
                // normally, because control simply returns to the C# caller.
                if ((target & ~1u) != lr)
                {
                    // Any other target inside the 334-byte range starting at 134829606 counts as a
                    // jump back into this function's own code, which this method cannot re-enter,
                    // so it throws.
                    if ((target & ~1u) - 134829606u < 334u)
                        throw Recomp.JumpError("sub_8095624", 134829924, target);
                    // Targets outside that range are handed to the generic indirect-jump
                    // dispatcher with the current register state.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
