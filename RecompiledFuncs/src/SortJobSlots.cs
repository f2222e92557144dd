/*
 * Register-level routines that work on a memory block found through a word loaded from one fixed
 * address. They cover an eight-entry sort of 20-byte records, two helpers that return addresses
 * inside the block, a setter and a getter for a byte table at offset 752, and a search for a free
 * index in that table. Each method takes its arguments from the RecompContext registers and leaves
 * its results there. Each adds modeled cycle costs to Scheduler.Cycles block by block and runs
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. Every routine ends by comparing
 * its jump target with the R14 captured on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Sorts the eight 20-byte records that start 240 bytes past the base word with an exchange
        /// sort. For each i from 0 to 6 and each j from i+1 to 7, records i and j swap when record
        /// j's first byte is nonzero and record i's byte 4 is greater, or the byte-4 values tie and
        /// record i's byte 5 is greater. Both comparisons are unsigned. R4 to R10 are restored on
        /// exit, while R0 to R3 and R12 are left changed.
        /// </summary>
        public static void SortJobSlots(RecompContext ctx)
        {
            // Return address with bit 0 cleared. The exit compares its popped target against this
            // value to choose between a plain return and an indirect jump.
            uint ra = ctx.R14 & ~(uint)1;
            // Each basic block adds its cost to Scheduler.Cycles before doing its work. Pending
            // events can therefore run in the middle of the routine, at its entry and at each loop
            // head.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4 to R7 and R14 (five words, lowest register at the lowest address) and
                // lowers R13 by 20. The last block pops them back in the same layout.
                uint sp = ctx.R13;
                uint addr = sp - 20;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R7);
                Memory.Write32(addr + 16, ctx.R14);
                // Multi-word transfers take back CPUTiming.SequentialSaving for their start
                // address and word count after being charged by the block cost.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = sp - 20;
            }
            // High registers R8 to R10 are copied down to R5 to R7 so they can be pushed too. The
            // exit pops them into R3 to R5 and moves them back up.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint sp = ctx.R13;
                uint addr = sp - 12;
                Memory.Write32(addr, ctx.R5);
                Memory.Write32(addr + 4, ctx.R6);
                Memory.Write32(addr + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp - 12;
            }
            // Reserves 24 bytes. The words at sp+0 to sp+19 form the 20-byte swap buffer, and
            // sp+20 holds the address of record j.
            ctx.R13 = ctx.R13 - 24;
            // R1 is the outer index i. R6 later keeps i+1 through the whole inner loop, because
            // nothing in the inner loop writes R6.
            ctx.R1 = 0;

loc_80920DA:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // j starts at i+1 and lives in R10.
            ctx.R6 = ctx.R1 + 1u;
            ctx.R10 = ctx.R6;
            {
                uint left = ctx.R6;
                uint right = 7;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            // This is a signed greater-than test against 7. Because i never exceeds 6, i+1 is at
            // most 7 and this branch is not taken, so the inner loop runs at least once.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8092176;
            }
            // R9 becomes i*20 and R4 becomes j*20 by shift-and-add. For i = 2: (2 << 2) + 2 = 10,
            // then 10 << 2 = 40. R8 keeps the fixed address so the base word can be reloaded on
            // every pass.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
            ctx.R0 = 33797264;
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R6 << 2;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R4 = ctx.R0 << 2;

loc_8092102:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R1 = ctx.R8;
            // The base word is reread each iteration. Record j sits at base + 240 + j*20, and its
            // address is parked at sp+20 for the swap.
            ctx.R2 = Loads.Word(ctx.R1, 471669789);
            ctx.R3 = ctx.R2 + ctx.R4;
            ctx.R5 = ctx.R3;
            ctx.R5 = ctx.R5 + 240;
            Memory.Write32(ctx.R13 + 20, ctx.R5);
            // A zero first byte in record j skips the pair, so such a record is never moved into
            // slot i. Record i's first byte is not checked at all.
            ctx.R0 = Memory.Read8(ctx.R5, 3492335656);
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.Z = result == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809216A;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
            ctx.R2 = ctx.R2 + ctx.R9;
            ctx.R12 = ctx.R2;
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 244;
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 244;
            // Compares byte 4 of record i (R2) with byte 4 of record j (R0). Unsigned greater goes
            // straight to the swap, less skips the pair, and only a tie falls through to byte 5.
            ctx.R2 = Memory.Read8(ctx.R0, 1115832962);
            ctx.R0 = Memory.Read8(ctx.R1, 3624458248);
            {
                uint left = ctx.R2;
                uint right = ctx.R0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_80920D4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint left = ctx.R2;
                uint right = ctx.R0;
                uint result = left - right;
                ctx.Z = result == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809216A;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 245;
            // R1 still points at record j's byte 4, so adding 1 reaches its byte 5. Record i's
            // byte 5 comes from R12 + 245.
            ctx.R1 = ctx.R1 + 1;
            ctx.R0 = Memory.Read8(ctx.R0, 1116226184);
            ctx.R1 = Memory.Read8(ctx.R1, 3642087701);
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
            }
            // Swaps only when record i's byte 5 is strictly greater, so equal keys stay in place.
            // Example: both byte-4 values are 2 and the byte-5 values are 5 and 4, so the pair
            // swaps.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809216A;
            }

loc_80920D4:
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 0, 2, 11, 3);
            // Three-way swap through the stack buffer. Record i is copied to sp+0 as a 12-byte and
            // an 8-byte burst. Record j, whose address comes from sp+20, is then copied over
            // record i, and finally the buffer is copied into record j.
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 240;
            ctx.R1 = ctx.R13;
            ctx.R0 = ctx.R2;
            {
                uint src = ctx.R0;
                ctx.R3 = Memory.Read32(src, 3364407432);
                ctx.R5 = Memory.Read32(src + 4, 3364407432);
                ctx.R7 = Memory.Read32(src + 8, 3364407432);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
            }
            ctx.R0 = ctx.R0 + 12;
            {
                uint dst = ctx.R1;
                Memory.Write32(dst, ctx.R3);
                Memory.Write32(dst + 4, ctx.R5);
                Memory.Write32(dst + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
            }
            ctx.R1 = ctx.R1 + 12;
            {
                uint src = ctx.R0;
                ctx.R3 = Memory.Read32(src, 2550503429);
                ctx.R7 = Memory.Read32(src + 4, 2550503429);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 2);
            }
            ctx.R0 = ctx.R0 + 8;
            {
                uint dst = ctx.R1;
                Memory.Write32(dst, ctx.R3);
                Memory.Write32(dst + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 2);
            }
            ctx.R1 = ctx.R1 + 8;
            ctx.R0 = Loads.Word(ctx.R13 + 20, 3265446562);
            {
                uint src = ctx.R0;
                ctx.R1 = Memory.Read32(src, 3358115880);
                ctx.R5 = Memory.Read32(src + 4, 3358115880);
                ctx.R7 = Memory.Read32(src + 8, 3358115880);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
            }
            ctx.R0 = ctx.R0 + 12;
            {
                uint dst = ctx.R2;
                Memory.Write32(dst, ctx.R1);
                Memory.Write32(dst + 4, ctx.R5);
                Memory.Write32(dst + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
            }
            ctx.R2 = ctx.R2 + 12;
            {
                uint src = ctx.R0;
                ctx.R3 = Memory.Read32(src, 1179076167);
                ctx.R5 = Memory.Read32(src + 4, 1179076167);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 2);
            }
            ctx.R0 = ctx.R0 + 8;
            {
                uint dst = ctx.R2;
                Memory.Write32(dst, ctx.R3);
                Memory.Write32(dst + 4, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 2);
            }
            ctx.R2 = ctx.R2 + 8;
            // Record j's address is rebuilt from the base word and R4, because the copies above
            // overwrote R0 to R3, R5 and R7.
            ctx.R7 = ctx.R8;
            ctx.R1 = Loads.Word(ctx.R7, 837825008);
            ctx.R1 = ctx.R1 + ctx.R4;
            ctx.R1 = ctx.R1 + 240;
            ctx.R0 = ctx.R13;
            {
                uint src = ctx.R0;
                ctx.R2 = Memory.Read32(src, 3364145284);
                ctx.R3 = Memory.Read32(src + 4, 3364145284);
                ctx.R5 = Memory.Read32(src + 8, 3364145284);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
            }
            ctx.R0 = ctx.R0 + 12;
            {
                uint dst = ctx.R1;
                Memory.Write32(dst, ctx.R2);
                Memory.Write32(dst + 4, ctx.R3);
                Memory.Write32(dst + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
            }
            ctx.R1 = ctx.R1 + 12;
            {
                uint src = ctx.R0;
                ctx.R2 = Memory.Read32(src, 873739284);
                ctx.R7 = Memory.Read32(src + 4, 873739284);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 2);
            }
            ctx.R0 = ctx.R0 + 8;
            {
                uint dst = ctx.R1;
                Memory.Write32(dst, ctx.R2);
                Memory.Write32(dst + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 2);
            }
            ctx.R1 = ctx.R1 + 8;

loc_809216A:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Moves to the next record: R4 grows by one record length (20) and j grows by 1. The
            // inner loop repeats while j is at most 7 in a signed compare.
            ctx.R4 = ctx.R4 + 20;
            ctx.R3 = 1;
            ctx.R10 = ctx.R10 + ctx.R3;
            ctx.R5 = ctx.R10;
            {
                uint left = ctx.R5;
                uint right = 7;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8092102;
            }

loc_8092176:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // i takes the saved value i+1. The outer loop repeats while i is at most 6, so the
            // final pass compares only records 6 and 7.
            ctx.R1 = ctx.R6;
            {
                uint left = ctx.R1;
                uint right = 6;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_80920DA;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 24-byte frame, then pops in reverse push order. First come the three
            // moved-down high registers, then R4 to R7, then the saved R14, which lands in R0 as
            // the return target.
            ctx.R13 = ctx.R13 + 24;
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R3 = Memory.Read32(addr, 1184974497);
                ctx.R4 = Memory.Read32(addr + 4, 1184974497);
                ctx.R5 = Memory.Read32(addr + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R4 = Memory.Read32(addr, 1191200512);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512);
                ctx.R6 = Memory.Read32(addr + 8, 1191200512);
                ctx.R7 = Memory.Read32(addr + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = sp + 16;
            }
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R0 = Memory.Read32(addr, 0);
                ctx.R13 = sp + 4;
            }
            {
                // A target equal to the entry R14 just ends this method. Any other target goes to
                // Recomp.IndirectJump, except one inside the checked range, which throws.
                uint ptr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096D26 && (ptr & ~(uint)1) <= 0x8096DD7)
                        throw Recomp.JumpError("SortJobSlots", 0x8096DD0, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the base word plus 400 (200 &lt;&lt; 1), an address inside the block. R1
        /// is left at 400, and the flags reflect the addition.
        /// </summary>
        public static void sub_8096DD8(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = 33797264;
            ctx.R0 = Loads.Word(ctx.R0, 4784201);
            ctx.R1 = 200;
            ctx.R1 = ctx.R1 << 1;
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((int)((left ^ result) & (right ^ result)) < 0);
                ctx.R0 = result;
            }
            {
                uint ptr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096DDA && (ptr & ~(uint)1) <= 0x8096DE7)
                        throw Recomp.JumpError("sub_8096DD8", 0x8096DE2, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }

        /// <summary>
        /// Works like sub_8096DD8 but adds 440 (220 &lt;&lt; 1) instead, leaving that value in R1.
        /// </summary>
        public static void sub_8096DE8(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = 33797264;
            ctx.R0 = Loads.Word(ctx.R0, 4784201);
            ctx.R1 = 220;
            ctx.R1 = ctx.R1 << 1;
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((int)((left ^ result) & (right ^ result)) < 0);
                ctx.R0 = result;
            }
            {
                uint ptr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096DEA && (ptr & ~(uint)1) <= 0x8096DF7)
                        throw Recomp.JumpError("sub_8096DE8", 0x8096DF2, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }

        /// <summary>
        /// Sets entry R0 of the byte table at base + 752 (188 &lt;&lt; 2) to 1. Only the low 8 bits
        /// of R0 are used, so an index of 0x105 writes to table entry 5. R0 comes back as 1, with N
        /// and Z cleared by the move.
        /// </summary>
        public static void ReceivePKMNNews(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Shifting an unsigned value left then right by 24 zero-extends its low byte, which
            // keeps the index in the range 0 to 255.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 33797264;
            ctx.R1 = Loads.Word(ctx.R1, 9568402);
            ctx.R2 = 188;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = ctx.R1 + ctx.R2;
            {
                uint left = ctx.R1;
                uint right = ctx.R0;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = ((int)((left ^ result) & (right ^ result)) < 0);
                ctx.R1 = result;
            }
            ctx.R0 = 1;
            {
                uint val = ctx.R0;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            {
                uint ptr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096DFA && (ptr & ~(uint)1) <= 0x8096E13)
                        throw Recomp.JumpError("ReceivePKMNNews", 0x8096E0C, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }

        /// <summary>
        /// Reads entry R0 (low byte only) of the same table that ReceivePKMNNews writes and returns
        /// it zero-extended in R0. R1 is left pointing at that entry.
        /// </summary>
        public static void CheckPKMNNewsSlot(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 33797264;
            ctx.R1 = Loads.Word(ctx.R1, 9568402);
            ctx.R2 = 188;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = ctx.R1 + ctx.R2;
            {
                uint left = ctx.R1;
                uint right = ctx.R0;
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((int)((left ^ result) & (right ^ result)) < 0);
                ctx.R1 = result;
            }
            ctx.R0 = Memory.Read8(ctx.R1, 3029382288);
            {
                uint ptr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096E16 && (ptr & ~(uint)1) <= 0x8096E2B)
                        throw Recomp.JumpError("CheckPKMNNewsSlot", 0x8096E26, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }

        /// <summary>
        /// Returns in R0 a free index in the byte table at base + 752, or 56 if none is found. It
        /// first scans four 20-byte records starting at the base word itself and keeps one more
        /// than the largest byte 5 among those whose first byte is 1 and whose byte 5 is at most
        /// 49. The search for a zero table byte starts at that value and ends at index 49. Example:
        /// records with byte-5 values 3 and 7 give a start of 8; if table[8] is nonzero and
        /// table[9] is zero, the result is 9.
        /// </summary>
        public static void sub_8096E2C(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Only R14 is pushed, and the shared exit pops it into R1.
                uint val = ctx.R14;
                Memory.Write32(ctx.R13 - 4, val);
                ctx.R13 = ctx.R13 - 4;
            }
            // R3 builds up the start index and stays 0 if no record qualifies. R2 counts down from
            // 3 and the loop runs while it stays non-negative, so exactly four records are
            // visited.
            ctx.R3 = 0;
            ctx.R0 = 33797264;
            ctx.R1 = Loads.Word(ctx.R0, 2013820936);
            ctx.R2 = 3;

        loc_8096E38:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = Memory.Read8(ctx.R1, 3506819333);
            {
                // A record qualifies only if its first byte equals 1; any other value, including
                // 0, skips it.
                uint val = ctx.R0 - 1;
                ctx.Z = val == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096E4A;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R1 + 5, 3691174914);
            {
                uint left = ctx.R3;
                uint right = ctx.R0;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            // Skips the record when R3 is already greater than its byte 5 (signed compare).
            // Otherwise byte 5 is above every earlier qualifying value, since R3 holds the
            // previous maximum plus one.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096E4A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint left = ctx.R0;
                uint right = 49;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
            }
            // Byte-5 values above 49 are ignored, so R3 can never exceed 50.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096E4A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = ctx.R0 + 1;

        loc_8096E4A:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 20;
            ctx.R2 = ctx.R2 - 1;
            {
                uint val = ctx.R2;
                uint left = val;
                uint result = left - 0;
                ctx.N = (int)result < 0;
                ctx.V = ((int)((left ^ 0) & (left ^ result)) < 0);
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096E38;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R3;
            {
                uint left = ctx.R2;
                uint right = 49;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            // A start index of 50 lies past the last table index checked (49). In that case the
            // search is skipped and 56 is returned.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096EBE;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33797264;
            ctx.R0 = Loads.Word(ctx.R0, 10158235);
            ctx.R3 = 188;
            ctx.R3 = ctx.R3 << 2;
            ctx.R1 = ctx.R0 + ctx.R3;

        loc_8096E8E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Reads table[R2] at base + 752 + R2. The first zero byte ends the search, and R2,
            // masked to 8 bits, becomes the result.
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
            {
                uint left = ctx.R0;
                uint right = 0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096EB2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R2 << 24;
            {
                uint result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8096E70;

loc_8096EB2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero entry advances R2. If index 49 is also nonzero, control falls through to
            // the not-found result.
            ctx.R2 = ctx.R2 + 1;
            {
                uint left = ctx.R2;
                uint right = 49;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((int)((left ^ right) & (left ^ result)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8096E8E;
            }

loc_8096EBE:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // 56 is the not-found result. It is also used when the start index is already 50.
            ctx.R0 = 56;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;

loc_8096E70:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                uint addr = sp;
                // The R14 pushed on entry is popped into R1 and becomes the return target, checked
                // the same way as in the other routines.
                ctx.R1 = Memory.Read32(addr, 3036722432);
                ctx.R13 = sp + 4;
            }
            {
                uint ptr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(ptr, (ptr & 1) != 0);
                if ((ptr & ~(uint)1) != ra)
                {
                    if ((ptr & ~(uint)1) >= 0x8096E2E && (ptr & ~(uint)1) <= 0x8096E7F)
                        throw Recomp.JumpError("sub_8096E2C", 0x8096E7E, ptr);
                    Recomp.IndirectJump(ctx, ptr);
                }
            }
        }
    }
}
