/*
 * Four routines run against a register file, flags and stack pointer held in ctx, reaching memory
 * through Memory, Word and Halfword. sub_8038440 and sub_80384D0 work on a block whose pointer is
 * stored at 0x203B360. The first rewrites halfwords at offset 0x1A8 and zeroes a counter at offset
 * 0x1B0. The second adds one to that counter on each call and calls AddSprite while the counter's
 * bit 3 is set. CreateSaveMenu uses a 436-byte buffer whose pointer is kept at 0x203B364: it
 * allocates the buffer if the slot is empty and otherwise reuses it, then fills it and calls
 * ShowWindows, SetMenuItems and two further routines. CleanSaveMenu frees that buffer and clears
 * the slot; each routine charges cycles to Scheduler, pushes registers on the ctx.R13 stack, and
 * pops its return address into R0 at exit.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using Be = System.Numerics.BitOperations;
using System.Numerics;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Edits the block pointed to by the word at 0x203B360: halfwords at +0x1A8, +0x1AA, +0x1AC
        /// and +0x1AE, and the word at +0x1B0, which is set to zero so the counter that sub_80384D0
        /// reads restarts from 0. R4 and R5 are saved and restored around the body, while R0–R3 and
        /// R12 are left holding working values.
        /// </summary>
        public static void sub_8038440(RecompContext ctx)
        {
            // The entry return target with its low bit cleared; the address popped at exit is
            // compared with this to decide whether a plain return suffices.
            var original_return_pos = ctx.R14 & ~1u;
            // The body's cycle cost is charged up front, and any due scheduled events run before
            // memory is touched.
            Scheduler.Cycles += 14 + CPUTiming.ROMFetch(27, 14, 16, 4, 10);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three words below the stack pointer, lowest address first,
            // then lowers R13 by 12; the pops at the end read these slots back in the same order.
            var RAM_1 = ctx.R13;
            uint RAM_2 = RAM_1 - 12;
            Memory.Write32(RAM_2, ctx.R4);
            Memory.Write32(RAM_2 + 4, ctx.R5);
            Memory.Write32(RAM_2 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_2, 3);
            ctx.R13 = RAM_1 - 12;
            ctx.R5 = 0;
            // R12 takes the block pointer loaded from 0x203B360, and R3 becomes its +0x1A8 field
            // because 0xD4 << 1 = 0x1A8.
            ctx.R0 = 0x203B360;
            ctx.R0 = Word(ctx.R0, 0x23D423D4);
            ctx.R12 = ctx.R0;
            ctx.R3 = 0xD4;
            ctx.R3 = ctx.R3 << 1;
            ctx.R3 = ctx.R3 + ctx.R12;
            ctx.R1 = Halfword(ctx.R3, 0x40084008);
            // The five AND masks together with 0x3FFF clear bits 8 through 15, and 0x80 << 7 =
            // 0x4000 is then ORed in. The halfword therefore becomes its own low byte with bit 14
            // set; for example, 0x12AB becomes 0x40AB.
            ctx.R0 = 0xFEFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0xFDFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R4 = 0xF3FF;
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R1 = 0xEFFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0xDFFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R2 = 0x80;
            ctx.R2 = ctx.R2 << 7;
            ctx.R1 = 0x3FFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write16(ctx.R3, (ushort)ctx.R0);
            // The halfword at +4 is built from its old bits masked by 0xFC00, ORed with 0x3F0
            // (0xFC << 2), masked by 0xF3FF and 0xFFF, then ORed with 0xF000 (0xF0 << 8). Traced
            // through, the value written is 0xF3F0.
            ctx.R2 = 0xFC;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = Halfword(ctx.R3 + 4, 0x2000200);
            ctx.R0 = 0xFC;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R2 = 0xF;
            ctx.R4 = 0xF0;
            ctx.R4 = ctx.R4 << 8;
            ctx.R1 = 0xFFF;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R4;
            Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
            // Writes the constant 0x70 to the halfword at +2.
            ctx.R0 = 0x70;
            Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
            // The halfword at +6 keeps only its low four bits and gains 0x700 (0xE0 << 3); for
            // example, 0x1234 becomes 0x0704.
            ctx.R1 = 0xE0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = Halfword(ctx.R3 + 6, 0x430A430A);
            ctx.R2 = ctx.R2 & ctx.R0;
            ctx.R2 = ctx.R2 | ctx.R1;
            Memory.Write16(ctx.R3 + 6, (ushort)ctx.R2);
            // 0xD8 << 1 = 0x1B0. N and Z come from the shifted result, and C comes from bit 31 of
            // the value before the shift. The word at R12 + 0x1B0 is then set from R5, which is
            // still zero.
            ctx.R0 = 0xD8;
            var RAM_0 = ctx.R0 << 1;
            ctx.N = (int)(RAM_0) < 0;
            ctx.Z = RAM_0 == 0;
            ctx.C = (ctx.R0 & 0x80000000) != 0;
            ctx.R0 = RAM_0;
            ctx.R0 = ctx.R0 + ctx.R12;
            Memory.Write32(ctx.R0, ctx.R5);
            // Pops R4 and R5 from the two lowest saved slots and raises the stack pointer by 8.
            RAM_1 = ctx.R13;
            var RAM_3 = RAM_1;
            ctx.R4 = Memory.Read32(RAM_3, 0x47004700U);
            ctx.R5 = Memory.Read32(RAM_3 + 4, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_3, 2);
            ctx.R13 = RAM_1 + 8;
            // Pops the saved R14 into R0, which leaves R13 where it was on entry.
            RAM_1 = ctx.R13;
            var RAM_4 = RAM_1;
            ctx.R0 = Memory.Read32(RAM_4, 0x0);
            ctx.R13 = RAM_1 + 4;
            var RAM_5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(RAM_5, (RAM_5 & 1) != 0);
            // If the popped address differs from the entry return address, a target inside a fixed
            // address window throws JumpError, and any other target goes to IndirectJump. The
            // unsigned subtraction wraps addresses below the window to large values, so a single
            // comparison checks both ends.
            if ((RAM_5 & ~1u) != original_return_pos)
            {
                if (((RAM_5 & ~1u) - 134448194) < 142)
                    throw Recomp.JumpError("sub_8038440", 0x80384AC, RAM_5);
                else
                    Recomp.IndirectJump(ctx, RAM_5);
            }
        }

        /// <summary>
        /// Treats the word at +0x1B0 of the block pointed to by 0x203B360 as a counter. When bit 3
        /// is set, it calls AddSprite with R0 = block + 0x1A8, R1 = 0x100 and R2 = R3 = 0, then
        /// adds one to the counter. Starting from 0, AddSprite is skipped on counts 0–7, called on
        /// 8–15, skipped on 16–23, and so on.
        /// </summary>
        public static void sub_80384D0(RecompContext ctx)
        {
            var original_return_pos = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            var RAM_1 = ctx.R13;
            uint RAM_2 = RAM_1 - 12;
            Memory.Write32(RAM_2, ctx.R4);
            Memory.Write32(RAM_2 + 4, ctx.R5);
            Memory.Write32(RAM_2 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_2, 3);
            ctx.R13 = RAM_1 - 12;
            // R5 holds the slot address rather than the pointer, so the pointer can be read again
            // after the call. R4 = 0xD8 << 1 = 0x1B0 is the counter offset used on both paths.
            ctx.R5 = 0x203B360;
            ctx.R2 = Word(ctx.R5, 0x640064);
            ctx.R4 = 0xD8;
            ctx.R4 = ctx.R4 << 1;
            ctx.R0 = ctx.R2 + ctx.R4;
            ctx.R0 = Word(ctx.R0, 0x40084008);
            ctx.R1 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            RAM_1 = ctx.R0;
            ctx.Z = RAM_1 == 0;
            // A zero result means bit 3 is clear, so the call is skipped and only the skipped
            // branch's fetch cost is charged.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0008, 0000, 0000, 0000, 0000);
                // 0xD4 << 1 = 0x1A8 gives R0 = block + 0x1A8, and 0x1A8 − 0xA8 = 0x100 goes to R1.
                // C and V are set as a subtraction sets them.
                ctx.R1 = 0xD4;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R2 + ctx.R1;
                var RAM_0 = ctx.R1;
                RAM_1 = 0xA8;
                var RAM_3 = RAM_0 - RAM_1;
                ctx.C = RAM_0 >= RAM_1;
                ctx.V = (int)((RAM_0 ^ RAM_1) & (RAM_0 ^ RAM_3)) < 0;
                ctx.R1 = RAM_3;
                ctx.R2 = 0;
                RAM_1 = 0;
                ctx.N = (int)(RAM_1) < 0;
                ctx.Z = RAM_1 == 0;
                ctx.R3 = RAM_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                // R14 gets the odd address just past the call site. If the callee is unwinding and
                // TryResumeAt rejects the even address one below it, this method returns at once
                // without its epilogue or the counter update.
                ctx.R14 = 134448375u;
                AddSprite(ctx);
                if (IsUnwinding && !TryResumeAt(134448374u))
                {
                    return;
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0000, 0001, 0003, 0002, 0002);
            // The pointer is reloaded through R5 because R2 was reused for call arguments. The
            // counter at +0x1B0 is incremented and stored back, wrapping from 0xFFFFFFFF to 0 with
            // C set.
            ctx.R1 = Word(ctx.R5, 0x68086808);
            ctx.R1 = ctx.R1 + ctx.R4;
            ctx.R0 = Word(ctx.R1, 0x60086008);
            var RAM_4 = ctx.R0;
            RAM_1 = 1;
            var RAM_5 = RAM_4 + RAM_1;
            ctx.N = (int)(RAM_5) < 0;
            ctx.Z = RAM_5 == 0;
            ctx.C = RAM_5 < RAM_4;
            ctx.V = (int)((RAM_4 ^ RAM_5) & (RAM_1 ^ RAM_5)) < 0;
            ctx.R0 = RAM_5;
            Memory.Write32(ctx.R1, ctx.R0);
            RAM_1 = ctx.R13;
            var RAM_6 = RAM_1;
            // Pops R4, R5 and then the return address, mirroring the three-word push on entry.
            ctx.R4 = Memory.Read32(RAM_6, 0x47004700U);
            ctx.R5 = Memory.Read32(RAM_6 + 4, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_6, 2);
            ctx.R13 = RAM_1 + 8;
            RAM_1 = ctx.R13;
            var RAM_7 = RAM_1;
            ctx.R0 = Memory.Read32(RAM_7, 0x0);
            ctx.R13 = RAM_1 + 4;
            var RAM_8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(RAM_8, (RAM_8 & 1) != 0);
            if ((RAM_8 & ~1u) != original_return_pos)
            {
                // Same return check as sub_8038440, but the throwing window here is 58 bytes wide.
                if (((RAM_8 & ~1u) - 134448338) < 58)
                    throw Recomp.JumpError("sub_80384D0", 0x80384C4, RAM_8);
                else
                    Recomp.IndirectJump(ctx, RAM_8);
            }
        }


        /// <summary>
        /// Keeps its R0 argument in R8 for the whole body and builds menu state in a buffer whose
        /// pointer lives at 0x203B364. R8 and R9 are saved because the body uses them. Sixteen more
        /// bytes are reserved to hold the four stacked words passed to SetMenuItems.
        /// </summary>
        public static void CreateSaveMenu(RecompContext ctx)
        {
            var original_return_pos = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0004, 0003, 0003, 0001, 0001);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4–R7 and R14 (20 bytes), then copies R8 and R9 through R6 and R7 and pushes
            // those 8 bytes. The exit must pop the two groups in reverse order.
            var RAM_1 = ctx.R13;
            uint RAM_2 = RAM_1 - 20;
            Memory.Write32(RAM_2, ctx.R4);
            Memory.Write32(RAM_2 + 4, ctx.R5);
            Memory.Write32(RAM_2 + 8, ctx.R6);
            Memory.Write32(RAM_2 + 12, ctx.R7);
            Memory.Write32(RAM_2 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_2, 5);
            ctx.R13 = RAM_1 - 20;
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            RAM_1 = ctx.R13;
            RAM_2 = RAM_1 - 8;
            Memory.Write32(RAM_2, ctx.R6);
            Memory.Write32(RAM_2 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_2, 2);
            ctx.R13 = RAM_1 - 8;
            // Reserves the 16-byte area at the new stack pointer where the words for SetMenuItems
            // are later stored at R13, R13+4, R13+8 and R13+12.
            ctx.R13 = ctx.R13 - 16;
            ctx.R8 = ctx.R0;
            // A nonzero pointer in the slot means a buffer already exists and is reused without
            // clearing; a zero pointer leads to allocation.
            ctx.R5 = 0x203B364;
            ctx.R0 = Word(ctx.R5, 0xD10AD10A);
            var RAM_0 = ctx.R0;
            ctx.Z = RAM_0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0006, 0000, 0000, 0000, 0000);
                // MemoryAlloc is called with R0 = 0xDA << 1 = 0x1B4 (436) and R1 = 8. The
                // additions of zero only set C and V as an add would.
                ctx.R4 = 0xDA;
                ctx.R4 = ctx.R4 << 1;
                RAM_1 = ctx.R4;
                uint RAM_3 = 0x0;
                RAM_2 = RAM_1 + RAM_3;
                ctx.C = RAM_2 < RAM_1;
                ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_3 ^ RAM_2)) < 0;
                ctx.R0 = RAM_2;
                RAM_1 = 0x8;
                ctx.N = (int)(RAM_1) < 0;
                ctx.Z = RAM_1 == 0;
                ctx.R1 = RAM_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                ctx.R14 = 134448429u;
                MemoryAlloc(ctx);
                if (IsUnwinding && !TryResumeAt(134448428u))
                {
                    return;
                }
                // The returned pointer is stored in the slot and, still in R0, passed to
                // MemoryFill8 with R1 = 0 and R2 = 436, so a newly allocated buffer starts zeroed.
                Scheduler.Cycles += CPUTiming.ROMFetch(0003, 0001, 0001, 0000, 0000);
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0;
                RAM_1 = ctx.R4;
                RAM_3 = 0;
                RAM_2 = RAM_1 + RAM_3;
                ctx.N = (int)(RAM_2) < 0;
                ctx.Z = RAM_2 == 0;
                ctx.C = RAM_2 < RAM_1;
                ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_3 ^ RAM_2)) < 0;
                ctx.R2 = RAM_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                ctx.R14 = 134448439u;
                MemoryFill8(ctx);
                if (IsUnwinding && !TryResumeAt(134448438u))
                {
                    return;
                }
            }
            // R12 keeps the slot address, R9 = 0xA4 << 1 = 0x148 is the destination offset, R4 is
            // the source address 0x80E6F20, R3 is the running offset from 0, and R2 counts down
            // from 3.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0006, 0001, 0001, 0000, 0001);
            ctx.R12 = ctx.R5;
            ctx.R0 = 0xA4;
            ctx.R0 = ctx.R0 << 1;
            ctx.R9 = ctx.R0;
            ctx.R4 = 0x80E6F20;
            ctx.R3 = 0;
            ctx.R2 = 3;
            // Each pass copies the same 24 bytes from 0x80E6F20, in two 12-byte groups through
            // R5–R7, to buffer + 0x148 + R3, then adds 24 to R3. With R2 running 3, 2, 1, 0 there
            // are four passes, filling offsets 0x148, 0x160, 0x178 and 0x190, which ends at 0x1A7,
            // inside the 436-byte buffer.
            do
            {
                // Cycles are charged and due events handled on every pass, so HandleEvents can run
                // between copies.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0006, 0000, 0002, 0003, 0002);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R5 = ctx.R12;
                // The buffer pointer is re-read from the slot on every pass instead of being kept
                // in a register.
                ctx.R1 = Word(ctx.R5, 0x44494449);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R0 = ctx.R4;
                RAM_1 = ctx.R0;
                var RAM_4 = RAM_1;
                ctx.R5 = Memory.Read32(RAM_4, 0xC8E0C8E0);
                ctx.R6 = Memory.Read32(RAM_4 + 4, 0xC8E0C8E0);
                ctx.R7 = Memory.Read32(RAM_4 + 8, 0xC8E0C8E0);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_4, 3);
                ctx.R0 = RAM_1 + 12;
                RAM_1 = ctx.R1;
                RAM_4 = RAM_1;
                Memory.Write32(RAM_4, ctx.R5);
                Memory.Write32(RAM_4 + 4, ctx.R6);
                Memory.Write32(RAM_4 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_4, 3);
                ctx.R1 = RAM_1 + 12;
                RAM_1 = ctx.R0;
                RAM_4 = RAM_1;
                ctx.R5 = Memory.Read32(RAM_4, 0x33183318);
                ctx.R6 = Memory.Read32(RAM_4 + 4, 0x33183318);
                ctx.R7 = Memory.Read32(RAM_4 + 8, 0x33183318);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_4, 3);
                ctx.R0 = RAM_1 + 12;
                RAM_1 = ctx.R1;
                RAM_4 = RAM_1;
                Memory.Write32(RAM_4, ctx.R5);
                Memory.Write32(RAM_4 + 4, ctx.R6);
                Memory.Write32(RAM_4 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_4, 3);
                ctx.R1 = RAM_1 + 12;
                ctx.R3 = ctx.R3 + 24;
                ctx.R2 = ctx.R2 - 1;
                RAM_1 = ctx.R2;
                RAM_2 = 0;
                var RAM_5 = RAM_1 - RAM_2;
                ctx.N = (int)(RAM_5) < 0;
                ctx.Z = RAM_5 == 0;
                ctx.C = RAM_1 >= RAM_2;
                ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_1 ^ RAM_5)) < 0;
                // N differing from V after comparing R2 with 0 is the signed less-than test. It
                // becomes true only once R2 drops from 0 to −1.
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            }
            while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(0002, 0000, 0000, 0000, 0000);

            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448483u;
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(134448482u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0007, 0001, 0001, 0001, 0001);
            // ShowWindows is called with R0 = buffer + 0x148, the start of the copied records, and
            // R1 = R2 = 1.
            ctx.R4 = 0x203B364;
            ctx.R0 = Word(ctx.R4, 0x760076);
            ctx.R6 = 0xA4;
            ctx.R6 = ctx.R6 << 1;
            RAM_1 = ctx.R0;
            RAM_0 = ctx.R6;
            RAM_2 = RAM_1 + RAM_0;
            ctx.C = RAM_2 < RAM_1;
            ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_0 ^ RAM_2)) < 0;
            ctx.R0 = RAM_2;
            ctx.R1 = 1;
            RAM_0 = 1;
            ctx.N = (int)(RAM_0) < 0;
            ctx.Z = RAM_0 == 0;
            ctx.R2 = RAM_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448501u;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134448500u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0003, 0000, 0000, 0000, 0000);
            // Both paths call SetMenuItems with R0 = buffer + 8, R1 = buffer + 0x148, R2 = 0, R3 =
            // 0x80E6F38 and the words 0, 6 and 0 at R13+4 to R13+12. Only the word at R13 differs:
            // 0x80E6F50 when the R8 argument is not 0x2E, and 0x80E7090 when it is.
            ctx.R7 = ctx.R8;
            RAM_1 = ctx.R7;
            RAM_0 = 0x2E;
            var RAM_6 = RAM_1 - RAM_0;
            ctx.Z = RAM_6 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0008, 0004, 0004, 0003, 0002);
                ctx.R1 = Word(ctx.R4, 0x30083008);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 8;
                // R2 briefly holds 0x148 here but is set to 0 before the call.
                RAM_1 = 0xA4;
                RAM_1 = RAM_1 << 1;
                ctx.R2 = RAM_1;
                RAM_0 = ctx.R1;
                RAM_2 = RAM_0 + RAM_1;
                ctx.C = RAM_2 < RAM_0;
                ctx.V = (int)((RAM_0 ^ RAM_2) & (RAM_1 ^ RAM_2)) < 0;
                ctx.R1 = RAM_2;
                ctx.R3 = 0x80E6F38;
                ctx.R2 = 0x80E6F50;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1;
                Memory.Write32(RAM_2, ctx.R2);
                ctx.R4 = 0;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1 + 4;
                Memory.Write32(RAM_2, ctx.R4);
                ctx.R2 = 6;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1 + 8;
                Memory.Write32(RAM_2, ctx.R2);
                RAM_2 = ctx.R13 + 12;
                Memory.Write32(RAM_2, ctx.R4);
                RAM_0 = 0;
                ctx.N = (int)(RAM_0) < 0;
                ctx.Z = RAM_0 == 0;
                ctx.R2 = RAM_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                ctx.R14 = 134448591u;
                SetMenuItems(ctx);
                if (IsUnwinding && !TryResumeAt(134448590u))
                {
                    return;
                }
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0006, 0004, 0004, 0003, 0002);
                ctx.R1 = Word(ctx.R4, 0x30083008);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 8;
                RAM_1 = ctx.R1;
                RAM_0 = ctx.R6;
                RAM_2 = RAM_1 + RAM_0;
                ctx.C = RAM_2 < RAM_1;
                ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_0 ^ RAM_2)) < 0;
                ctx.R1 = RAM_2;
                ctx.R3 = 0x80E6F38;
                ctx.R2 = 0x80E7090;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1;
                Memory.Write32(RAM_2, ctx.R2);
                ctx.R4 = 0;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1 + 4;
                Memory.Write32(RAM_2, ctx.R4);
                ctx.R2 = 6;
                RAM_1 = ctx.R13;
                RAM_2 = RAM_1 + 8;
                Memory.Write32(RAM_2, ctx.R2);
                RAM_2 = ctx.R13 + 12;
                Memory.Write32(RAM_2, ctx.R4);
                RAM_0 = 0;
                ctx.N = (int)(RAM_0) < 0;
                ctx.Z = RAM_0 == 0;
                ctx.R2 = RAM_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                ctx.R14 = 134448537u;
                SetMenuItems(ctx);
                if (IsUnwinding && !TryResumeAt(134448536u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0000, 0000, 0000, 0000);
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            }
            // sub_8035CF4 is called with R0 = buffer + 8, R1 = 0 and R2 = 1, the buffer pointer
            // being re-read from the slot.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0005, 0001, 0001, 0001, 0001);
            ctx.R4 = 0x203B364;
            ctx.R0 = Word(ctx.R4, 0x21002100);
            RAM_1 = ctx.R0;
            RAM_0 = 8;
            RAM_2 = RAM_1 + RAM_0;
            ctx.C = RAM_2 < RAM_1;
            ctx.V = (int)((RAM_1 ^ RAM_2) & (RAM_0 ^ RAM_2)) < 0;
            ctx.R0 = RAM_2;
            ctx.R1 = 0;
            RAM_0 = 1;
            ctx.N = (int)(RAM_0) < 0;
            ctx.Z = RAM_0 == 0;
            ctx.R2 = RAM_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448605u;
            sub_8035CF4(ctx);
            if (IsUnwinding && !TryResumeAt(134448604u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0000, 0002, 0004, 0000, 0001);
            // Sets the first two words of the buffer: +4 becomes zero and +0 becomes the R8
            // argument. R0 stays 0 for the call to sub_8038830.
            ctx.R1 = Word(ctx.R4, 0x60486048);
            RAM_0 = 0;
            ctx.N = (int)(RAM_0) < 0;
            ctx.Z = RAM_0 == 0;
            ctx.R0 = RAM_0;
            RAM_2 = ctx.R1 + 4;
            Memory.Write32(RAM_2, ctx.R0);
            ctx.R5 = ctx.R8;
            RAM_2 = ctx.R1;
            Memory.Write32(RAM_2, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448619u;
            sub_8038830(ctx);
            if (IsUnwinding && !TryResumeAt(134448618u))
            {
                return;
            }
            // Releases the 16-byte argument area, pops the saved R8 and R9 values through R3 and
            // R4, then pops R4–R7 and finally the return address, reversing the two pushes made on
            // entry.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0002, 0000, 0002, 0001, 0002);
            RAM_1 = ctx.R13;
            ctx.R13 = RAM_1 + 16;
            RAM_2 = ctx.R13;
            var RAM_7 = RAM_2;
            ctx.R3 = Memory.Read32(RAM_7, 0x46A146A1);
            ctx.R4 = Memory.Read32(RAM_7 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_7, 2);
            ctx.R13 = RAM_2 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            RAM_2 = ctx.R13;
            var RAM_8 = RAM_2;
            ctx.R4 = Memory.Read32(RAM_8, 0x47004700U);
            ctx.R5 = Memory.Read32(RAM_8 + 4, 0x47004700U);
            ctx.R6 = Memory.Read32(RAM_8 + 8, 0x47004700U);
            ctx.R7 = Memory.Read32(RAM_8 + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_8, 4);
            RAM_1 = ctx.R13;
            ctx.R13 = RAM_1 + 16;
            RAM_2 = ctx.R13;
            var RAM_9 = RAM_2;
            ctx.R0 = Memory.Read32(RAM_9, 0x6F386F38);
            ctx.R13 = RAM_2 + 4;
            var RAM_10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(RAM_10, (RAM_10 & 1) != 0);
            if ((RAM_10 & ~1u) != original_return_pos)
            {
                // Same return check as the other routines, with a throwing window 246 bytes wide.
                if (((RAM_10 & ~1u) - 134448398) < 246)
                    throw Recomp.JumpError("CreateSaveMenu", 0x80385F6, RAM_10);
                else
                    Recomp.IndirectJump(ctx, RAM_10);
            }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct, then ShowWindows with R0 = 0 and R1 = R2 = 1, then frees
        /// the buffer named by the slot at 0x203B364 if there is one. Zeroing the slot afterwards
        /// makes the next CreateSaveMenu allocate a new buffer rather than reuse the freed pointer.
        /// If the slot is already zero, nothing is freed.
        /// </summary>
        public static void CleanSaveMenu(RecompContext ctx)
        {
            var original_return_pos = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0000, 0001, 0002, 0000, 0000);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Only R4 and R14 are pushed; R4 is then used to hold the slot address.
            var RAM_1 = ctx.R13;
            uint RAM_2 = RAM_1 - 8;
            Memory.Write32(RAM_2, ctx.R4);
            Memory.Write32(RAM_2 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(RAM_2, 2);
            ctx.R13 = RAM_1 - 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448651u;
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(134448650u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0005, 0000, 0000, 0000, 0000);
            ctx.R0 = 0;
            ctx.R1 = 1;
            RAM_1 = 1;
            ctx.N = (int)(RAM_1) < 0;
            ctx.Z = RAM_1 == 0;
            ctx.R2 = RAM_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            ctx.R14 = 134448661u;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134448660u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0002, 0001, 0001, 0001, 0001);
            ctx.R4 = 0x203B364;
            ctx.R0 = Word(ctx.R4, 0xD003D003);
            RAM_1 = ctx.R0;
            uint RAM_0 = 0;
            var RAM_6 = RAM_1 - RAM_0;
            ctx.N = (int)(RAM_6) < 0;
            ctx.Z = RAM_6 == 0;
            ctx.C = RAM_1 >= RAM_0;
            ctx.V = (int)((RAM_1 ^ RAM_0) & (RAM_1 ^ RAM_6)) < 0;
            // A zero slot skips MemoryFree; otherwise R0 still holds the loaded pointer when
            // MemoryFree is called.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0002, 0000, 0000, 0000, 0000);
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                ctx.R14 = 134448673u;
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(134448672u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0001, 0001, 0000, 0000, 0000);
                // After the free, the slot at 0x203B364, addressed through R4, is set to zero.
                RAM_1 = 0;
                ctx.N = (int)(RAM_1) < 0;
                ctx.Z = RAM_1 == 0;
                ctx.R0 = RAM_1;
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0000, 0000, 0001, 0001, 0001);
            // Pops R4, then the return address, one word each, restoring R13 to its entry value.
            RAM_1 = ctx.R13;
            var RAM_3 = RAM_1;
            ctx.R4 = Memory.Read32(RAM_3, 0x47004700U);
            ctx.R13 = RAM_1 + 4;
            RAM_1 = ctx.R13;
            var RAM_4 = RAM_1;
            ctx.R0 = Memory.Read32(RAM_4, 0x0);
            ctx.R13 = RAM_1 + 4;
            var RAM_5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(RAM_5, (RAM_5 & 1) != 0);
            if ((RAM_5 & ~1u) != original_return_pos)
            {
                if (((RAM_5 & ~1u) - 134448646) < 42)
                    throw Recomp.JumpError("CleanSaveMenu", 0x80385E8, RAM_5);
                else
                    Recomp.IndirectJump(ctx, RAM_5);
            }
        }
    }
}
