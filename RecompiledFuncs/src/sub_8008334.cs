/*
 * Carries out six guest routines over a shared RecompContext of registers and flags, guest Memory
 * and the Scheduler cycle count. Every routine adds its fetch cost and lets Recomp.HandleEvents
 * run once Scheduler.Cycles reaches Scheduler.NextEvent. It then finishes by comparing its return
 * target with the R14 it was entered with. In the five routines that use the guest stack, a
 * mismatching target inside the routine's own address window throws a JumpError, and any other
 * mismatch goes to Recomp.IndirectJump. Calls pass up to four arguments in R0-R3 and set R14 to
 * the return point. After each call, the caller stops early when an unwind cannot resume at that
 * point. DisplayMonPortraitSpriteFlipped forwards to DisplayMonPortraitFlipped, which calls
 * DisplayMonPortraitSprite and then drives sub_8008334 over pairs of 32-byte blocks to swap and
 * nibble-reverse their words.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes two word addresses in R0 and R1 and reads both words. It then writes to each
        /// address the other word with its eight 4-bit fields in reverse order. Both reads happen
        /// before either write, so when R0 equals R1 the word is just reversed in place. Example:
        /// 0x12345678 at R0 and 0x9ABCDEF0 at R1 end as 0x0FEDCBA9 at R0 and 0x87654321 at R1.
        /// R0-R3 and R12 are clobbered, while R4-R7 are reloaded from the stack before returning.
        /// </summary>
        public static void sub_8008334(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared; the popped target is masked the same way at
            // the end, so the comparison ignores bit 0.
            uint LR = ctx.R14 & ~1u;
            // Charges the fetch cost first, then runs scheduler events that have come due before
            // any guest state is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4-R7 and the link register as five words below R13, lowest register at the
            // lowest address; the epilogue reloads the same slots in the same order, so both sides
            // must change together.
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp,                    ctx.R4);
            Memory.Write32(sp + 4,                ctx.R5);
            Memory.Write32(sp + 8,                ctx.R6);
            Memory.Write32(sp + 12,               ctx.R7);
            Memory.Write32(sp + 16,               ctx.R14/*R14*/);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // R7 and R12 keep the two addresses for the final stores, because R1 is consumed below
            // as a shifting source.
            ctx.R7 = ctx.R0;
            ctx.R12 = ctx.R1;
            ctx.R4 = Loads.Word(ctx.R7, 587211520);
            ctx.R1 = Loads.Word(ctx.R1, 570434048);
            // R2 and R3 collect the reversed words, R6 is the 4-bit mask, and R5 counts down from
            // 28 in steps of 4.
            ctx.R3 = 0;
            ctx.R2 = 0;
            ctx.R6 = 15;
            ctx.R5 = 28;
            // Each pass shifts both collectors up by 4 and moves the low nibble of R4 into R2 and
            // of R1 into R3, so the first nibble taken ends up highest. R5 runs 24, 20, ..., 0, -4
            // and the loop exits on -4, giving exactly eight passes, one per nibble of a 32-bit
            // word.
            do
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(13, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R2 = ctx.R2 << 4;
                ctx.R3 = ctx.R3 << 4;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.R3 = ctx.R3 | ctx.R0;
                ctx.R4 = ctx.R4 >> 4;
                ctx.R1 = ctx.R1 >> 4;
                ctx.R5 = ctx.R5 - 4;
                {
                    // Compares R5 with zero, setting N, Z, C and V as a subtraction would; the
                    // exit test N != V is a signed less-than-zero check.
                    var subrhs = 0u;
                    var subres = ctx.R5 - subrhs;
                    ctx.N = (Int32) subres < 0;
                    ctx.Z = subres == 0;
                    ctx.C = ctx.R5 >= subrhs;
                    ctx.V = (Int32) ((ctx.R5 ^ subrhs) & (ctx.R5 ^ subres)) < 0;
                }
                if (ctx.N != ctx.V) break;
                // The loop-back branch is charged only on passes that run again.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 2, 0);
            // The reversed second word goes to the first address and the reversed first word to
            // the second, completing the swap.
            Memory.Write32(ctx.R7, ctx.R3);
            ctx.R0 = ctx.R12;
            Memory.Write32(ctx.R0, ctx.R2);
            // Reloads R4-R7 from the slots written on entry, then pops the saved link value into
            // R0 as the return target.
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp,                    0x47004700);
            ctx.R5 = Memory.Read32(sp + 4,                0x47004700);
            ctx.R6 = Memory.Read32(sp + 8,                0x47004700);
            ctx.R7 = Memory.Read32(sp + 12,               0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp,                    0xB530B530);
            ctx.R13 = sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A target equal to the entry link value simply returns to the C# caller. Otherwise
            // the unsigned subtraction flags only targets inside the 54-byte window from
            // 0x08008336, because lower addresses wrap to huge values. For example, 0x08008340
            // gives 10 and throws, while targets outside the window go to Recomp.IndirectJump.
            if ((ctx.R0 & ~1u) != (LR & ~1u))
            {
                if ((ctx.R0 & ~1u) - 0x08008336 < 54)
                    throw Recomp.JumpError("sub_8008334", 0x0800836A, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Moves its arguments R0-R2 up into R1-R3, puts the constant 0x2027370 in R0 and calls
        /// DisplayMonPortraitFlipped. R4, R5 and the link register are saved around the call.
        /// </summary>
        public static void DisplayMonPortraitSpriteFlipped(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 12;
            Memory.Write32(sp,                    ctx.R4);
            Memory.Write32(sp + 4,                ctx.R5);
            Memory.Write32(sp + 8,                ctx.R14/*R14*/);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // Incoming values are staged in R4 and R5 so that R0 and R1 can be overwritten without
            // losing them.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R2;
            ctx.R0 = 0x2027370;
            ctx.R1 = ctx.R4;
            {
                var addrhs = 0u;
                var addres = ctx.R5 + addrhs;
                ctx.N = (Int32)addres < 0;
                ctx.Z = addres == 0;
                ctx.C = addres < ctx.R5;
                ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                ctx.R2 = addres;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set. After the call, if the runtime is
            // unwinding and cannot resume at that address with bit 0 cleared (0x0800837F becomes
            // 0x0800837E), the method returns at once and skips its epilogue.
            ctx.R14 = 0x0800837F;
            Funcs.DisplayMonPortraitFlipped(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800837E)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            // Restores R4 and R5, pops the return target, and checks it as in sub_8008334 against
            // this routine's 26-byte window from 0x0800836E.
            ctx.R4 = Memory.Read32(sp,                    0x47004700);
            ctx.R5 = Memory.Read32(sp + 4,                0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp,                    0x73707370);
            ctx.R13 = sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != (LR & ~1u))
            {
                if ((ctx.R0 & ~1u) - 0x0800836E < 26)
                    throw Recomp.JumpError("DisplayMonPortraitSpriteFlipped", 0x08008382, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Charges one instruction fetch, gives due scheduler events a chance to run, and returns
        /// through R14 without reading or writing any register or guest memory itself.
        /// </summary>
        public static void nullsub_163(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint temp = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp, (temp & 1) != 0);
            if ((temp & ~1u) != (LR & ~1u))
                Recomp.IndirectJump(ctx, temp);
        }
        /// <summary>
        /// Takes a table base in R0, an index in R1 and two further values in R2 and R3, and
        /// selects the 72-byte record at R0 + R1 * 72. It calls DisplayMonPortraitSprite with the
        /// index and the two values. Then, for each row counted by the record's halfword at offset
        /// 8, it pairs every block in the first half of the row with its mirror block. Each pair is
        /// passed word by word to sub_8008334.
        /// </summary>
        public static void DisplayMonPortraitFlipped(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp,                    ctx.R4);
            Memory.Write32(sp + 4,                ctx.R5);
            Memory.Write32(sp + 8,                ctx.R6);
            Memory.Write32(sp + 12,               ctx.R7);
            Memory.Write32(sp + 16,               ctx.R14/*R14*/);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // R8-R10 serve as loop state here, so they are copied into low registers and pushed as
            // a second group below the first; the epilogue pops them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                var sptr = ctx.R13;
                sptr -= 12;
                Memory.Write32(sptr,                  ctx.R5);
                Memory.Write32(sptr + 4,              ctx.R6);
                Memory.Write32(sptr + 8,              ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sptr, 3);
                ctx.R13 = sptr;
            }
            // R4 = ((R1 << 3) + R1) << 3, that is R1 * 72. For R1 = 2 this gives 18 and then 144,
            // so R7 = R0 + 144, and R7 stays the record pointer for the rest of the routine.
            ctx.R4 = ctx.R1;
            ctx.R4 = (uint)(ctx.R4 << 3);
            ctx.R4 = ctx.R4 + ctx.R1;
            ctx.R4 = (uint)(ctx.R4 << 3);
            ctx.R7 = ctx.R0 + ctx.R4;
            // Call arguments: the index moves to R0, and the values in R2 and R3 move down to R1
            // and R2.
            ctx.R0 = ctx.R1;
            ctx.R1 = ctx.R2;
            {
                var addrhs = 0u;
                var addres = ctx.R3 + addrhs;
                ctx.N = (Int32)addres < 0;
                ctx.Z = addres == 0;
                ctx.C = addres < ctx.R3;
                ctx.V = (Int32) ((ctx.R3 ^ addres) & (addrhs ^ addres)) < 0;
                ctx.R2 = addres;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080083A9;
            Funcs.DisplayMonPortraitSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080083A8)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R9 is the outer row index and starts at 0.
            ctx.R0 = 0;
            ctx.R9 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Leaves the outer loop once R9 is signed-greater-or-equal to the signed halfword
                // at record offset 8, so a count of zero or below skips all mirroring.
                ctx.R1 = 8;
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 0xDBA9DBA9);
                {
                    var subrhs = ctx.R0;
                    var subres = ctx.R9 - subrhs;
                    ctx.N = (Int32) subres < 0;
                    ctx.Z = subres == 0;
                    ctx.C = ctx.R9 >= subrhs;
                    ctx.V = (Int32) ((ctx.R9 ^ subrhs) & (ctx.R9 ^ subres)) < 0;
                }
                if (ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R1 = 4;
                // R8 is half the signed halfword w at offset 4, rounded toward zero by adding the
                // sign bit before the arithmetic shift. It gets one more when w is odd, so
                // positive widths round up: w = 7 gives 3 then 4, and w = 4 gives 2.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 0x18401840);
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = (uint) ((Int32) ctx.R0 >> 1);
                ctx.R8 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R7 + 4, 0x40084008);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = (ctx.R0 == 0);
                // Bit 0 of the same halfword, read unsigned, decides the extra 1 for odd widths.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.R8 = ctx.R8 + ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R6 is the column within the row, and R10 holds the next row index, copied into
                // R9 when the row is done. The inner loop is skipped entirely when R8 is zero or
                // negative.
                ctx.R6 = 0;
                ctx.R1 = 1;
                ctx.R1 = ctx.R1 + ctx.R9;
                ctx.R10 = ctx.R1;
                {
                    var subrhs = ctx.R8;
                    var subres = ctx.R6 - subrhs;
                    ctx.N = (Int32) subres < 0;
                    ctx.V = (Int32) ((ctx.R6 ^ subrhs) & (ctx.R6 ^ subres)) < 0;
                }
                if (ctx.N != ctx.V)
                {
                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(13, 0, 3, 0, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // With base the word at offset 24, R4 = base + (w*R9 + R6) * 32 and R5 =
                        // base + (w*R9 + w - 1 - R6) * 32, the block at the same position counted
                        // from the other end of the row. For example, w = 4, R9 = 1, R6 = 0 gives
                        // R4 = base + 128 and R5 = base + 224.
                        ctx.R0 = 4;
                        ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 0x43484348);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = (uint)(ctx.R1 * ctx.R0);
                        ctx.R4 = ctx.R0 + ctx.R6;
                        ctx.R4 = (uint)(ctx.R4 << 5);
                        ctx.R5 = Loads.Word(ctx.R7 + 24, 0x38013801);
                        ctx.R4 = ctx.R5 + ctx.R4;
                        ctx.R0 = ctx.R0 - 1;
                        ctx.R1 = ctx.R1 - ctx.R6;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = (uint)(ctx.R0 << 5);
                        ctx.R5 = ctx.R5 + ctx.R0;
                        ctx.R0 = ctx.R4;
                        // Eight calls follow. Each passes the current R4 and R5 and then advances
                        // both by 4, so one 32-byte block pair is handled as eight word pairs.
                        // R4-R7 keep their values across the calls because sub_8008334 restores
                        // them.
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080083FB;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080083FA)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08008407;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008406)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08008413;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008412)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800841F;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800841E)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800842B;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800842A)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08008437;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008436)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R1 = ctx.R5;
                        {
                            var addrhs = 4u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R5 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08008443;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008442)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The eighth call passes R5 through a flag-setting copy without advancing,
                        // since both pointers are recomputed on the next column.
                        ctx.R0 = ctx.R4;
                        {
                            var addrhs = 0u;
                            var addres = ctx.R5 + addrhs;
                            ctx.N = (Int32)addres < 0;
                            ctx.Z = addres == 0;
                            ctx.C = addres < ctx.R5;
                            ctx.V = (Int32) ((ctx.R5 ^ addres) & (addrhs ^ addres)) < 0;
                            ctx.R1 = addres;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800844B;
                        Funcs.sub_8008334(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800844A)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Next column, repeating while R6 < R8 signed. For odd w the last column
                        // is its own mirror: w = 5 gives R8 = 3 and column 2 pairs with itself, so
                        // its words are only reversed in place.
                        ctx.R6 = ctx.R6 + 1;
                        {
                            var subrhs = ctx.R8;
                            var subres = ctx.R6 - subrhs;
                            ctx.N = (Int32) subres < 0;
                            ctx.V = (Int32) ((ctx.R6 ^ subrhs) & (ctx.R6 ^ subres)) < 0;
                        }
                        if (ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R9 = ctx.R10;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            sp = ctx.R13;
            // Pops the high-register group into R3-R5 and moves it back to R8-R10 in push order.
            // This must happen before R4-R7 are reloaded, since the group sits lower on the stack.
            ctx.R3 = Memory.Read32(sp,                    0x46A146A1);
            ctx.R4 = Memory.Read32(sp + 4,                0x46A146A1);
            ctx.R5 = Memory.Read32(sp + 8,                0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp,                    0x47004700);
            ctx.R5 = Memory.Read32(sp + 4,                0x47004700);
            ctx.R6 = Memory.Read32(sp + 8,                0x47004700);
            ctx.R7 = Memory.Read32(sp + 12,               0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp,                    0xB570B570);
            ctx.R13 = sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Same return-target check as sub_8008334, over this routine's 218-byte window from
            // 0x0800838E.
            if ((ctx.R0 & ~1u) != (LR & ~1u))
            {
                if ((ctx.R0 & ~1u) - 0x0800838E < 218)
                    throw Recomp.JumpError("DisplayMonPortraitFlipped", 0x08008466, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Calls CloseFile twice, first with the word stored at 0x202F18C and then with the word at
        /// 0x202EE88. Only the link register is kept on the stack. R0 after the second call is
        /// overwritten by the popped return target, so no result is passed back.
        /// </summary>
        public static void sub_8049820(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 4;
            Memory.Write32(sp,                    ctx.R14/*R14*/);
            ctx.R13 = sp;
            ctx.R0 = 0x202F18C;
            ctx.R0 = Loads.Word(ctx.R0, 0xF8F5F8F5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804982B;
            Funcs.CloseFile(ctx);
            // Each call site has its own resume address, so an unwind that resumes at the first
            // call's return point runs the second call afresh.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804982A)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = 0x202EE88;
            ctx.R0 = Loads.Word(ctx.R0, 0xF8F1F8F1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049833;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08049832)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp,                    0);
            ctx.R13 = sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != (LR & ~1u))
            {
                if ((ctx.R0 & ~1u) - 0x08049822 < 30)
                    throw Recomp.JumpError("sub_8049820", 0x08049834, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Reads a word from 0x203B418, loads the signed halfword 14862 bytes past it and passes it
        /// to sub_8043CE4. Based on the low byte of the result, it stores one of two constants at
        /// 0x203B430.
        /// </summary>
        public static void sub_8049840(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 4;
            Memory.Write32(sp,                    ctx.R14/*R14*/);
            ctx.R13 = sp;
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
            ctx.R1 = 14862;
            {
                var addrhs = ctx.R1;
                var addres = ctx.R0 + addrhs;
                ctx.C = addres < ctx.R0;
                ctx.V = (Int32) ((ctx.R0 ^ addres) & (addrhs ^ addres)) < 0;
                ctx.R0 = addres;
            }
            // The add above updates only C and V, and this zero offset then sets N false and Z
            // true as a move of zero would.
            ctx.R1 = 0;
            ctx.N = (Int32)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFA49FA49);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049853;
            Funcs.sub_8043CE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08049852)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low 8 bits of the result, so the zero test
            // ignores the upper bits. A result of 0x100 becomes 0 and takes the first branch,
            // while 0x101 does not.
            ctx.R0 = (uint)(ctx.R0 << 24);
            {
                var subrhs = 0u;
                var subres = ctx.R0 - subrhs;
                ctx.N = (Int32) subres < 0;
                ctx.Z = subres == 0;
                ctx.C = ctx.R0 >= subrhs;
                ctx.V = (Int32) ((ctx.R0 ^ subrhs) & (ctx.R0 ^ subres)) < 0;
            }
            // A zero low byte selects 0x80F69D4, otherwise 0x80F69EC; both paths share the single
            // store below.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
                ctx.R1 = 0x203B430;
                ctx.R0 = 0x80F69D4;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                ctx.R1 = 0x203B430;
                ctx.R0 = 0x80F69EC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            Memory.Write32(ctx.R1, ctx.R0);
            sp = ctx.R13;
            // Pops the return target and checks it as the other routines do, over the 66-byte
            // window from 0x08049842.
            ctx.R0 = Memory.Read32(sp,                    0);
            ctx.R13 = sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != (LR & ~1u))
            {
                if ((ctx.R0 & ~1u) - 0x08049842 < 66)
                    throw Recomp.JumpError("sub_8049840", 0x08049878, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
