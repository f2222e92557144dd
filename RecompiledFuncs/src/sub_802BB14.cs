/*
 * Recompiled routines that run a small state machine kept in a structure whose address is stored
 * at 0x203B2D4. sub_802BB98 passes the structure's offset 136 and its word at offset 36 to
 * sub_8012A64, then branches on the result: it may play a menu sound and hand a new state value to
 * sub_802BB14. sub_802BB14 stores that value in the structure's first word and then calls
 * sub_802BB28. sub_802BB28 draws only when that state is 0 or 1, printing a headline and one entry
 * from a word table before advancing an index at offset 8. Each routine charges scheduler cycles,
 * spills registers to emulated memory through R13, and returns by popping its saved link value and
 * checking it against what R14 held on entry.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the new state in R0 and writes it through the pointer held at 0x203B2D4. It then
        /// runs sub_802BB28 at once, so the value takes effect immediately. The caller's LR is kept
        /// on the emulated stack across that call.
        /// </summary>
        public static void sub_802BB14(RecompContext ctx)
            {
                // This is the return address expected on entry; the epilogue compares the popped
                // value against it to tell a normal return from a redirected one.
                var __savedLR__ = ctx.R14;
                // Charges this block's cycles and services any scheduler event that has come due
                // before memory is touched.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _frame802BB14 = ctx.R13;
                // Push LR: R13 is moved down 4 bytes only after the write, so the slot lies just
                // below the caller's stack pointer.
                Memory.Write32(_frame802BB14 - 4, ctx.R14);
                ctx.R13 = _frame802BB14 - 4;
                ctx.R1 = 0x203B2D4;
                // R1 now holds the structure pointer rather than the global's address, so the
                // write below lands in the structure's first word.
                ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the resume address with bit 0 set, marking a Thumb return; TryResumeAt is
                // given the same address with that bit cleared.
                ctx.R14 = 0x802BB21;
                Funcs.sub_802BB28(ctx);
                // While an unwind is in progress, control continues here only if the unwind can
                // resume at this call site. Otherwise this frame returns at once and skips the
                // rest of the function.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB20)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _ldr802BB14_addr_00 = ctx.R13;
                // Pops the saved LR into R0, so R0 no longer holds the argument once this function
                // returns.
                ctx.R0 = Memory.Read32(_ldr802BB14_addr_00, 0xB2D4B2D4);
                ctx.R13 = ctx.R13 + 4;
                uint _pop802BB14_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Bit 0 is masked on both sides so the Thumb and ARM forms of one address compare
                // equal; a match means a plain return to the caller.
                if ((_pop802BB14_target & ~(uint)1) != (__savedLR__ & ~(uint)1)) {
                    // Unsigned wraparound makes this a single range test. With start 0x802BB16 and
                    // length 18, a target of 0x802BB20 gives 0xA and throws. Any target below the
                    // start wraps to a huge value and goes to IndirectJump instead.
                    if (unchecked((_pop802BB14_target & ~(uint)1) - (uint)0x802BB16) < 18) {
                        throw Recomp.JumpError(nameof(sub_802BB14), 0x802BB22u, _pop802BB14_target);
                    }
                    Recomp.IndirectJump(ctx, _pop802BB14_target);
                }
                return;
            }
        /// <summary>
        /// Draws for the current state: it reads the structure's first word and acts only on 0 or
        /// 1. It then calls the textbox and print routines with the word at offset 36 and advances
        /// the index at offset 8. It keeps R4 and R5 for the caller.
        /// </summary>
        public static void sub_802BB28(RecompContext ctx)
            {
                var __savedLR__ = ctx.R14;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _frame802BB28 = ctx.R13;
                uint _push802BB28_addr = _frame802BB28 - 12;
                Memory.Write32(_push802BB28_addr, ctx.R4);
                Memory.Write32(_push802BB28_addr + 4, ctx.R5);
                Memory.Write32(_push802BB28_addr + 8, ctx.R14);
                // Adjusts the cycle charge for the three-word burst of stores starting at the push
                // address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_push802BB28_addr,3);
                ctx.R13 = _frame802BB28 - 12;
                // Reserves one extra stack word; it is written through R13 before each
                // PrintFormattedStringOnWindow call.
                ctx.R13 = ctx.R13 - 4;
                // R5 keeps the global's address across every call below; the structure pointer is
                // reloaded from it after each call rather than held in a register.
                ctx.R5 = 0x203B2D4;
                ctx.R1 = Loads.Word(ctx.R5, 0x28002800);
                ctx.R0 = Loads.Word(ctx.R1, 0xDB2ADB2A);
                {
                    var tmp = ctx.R0 - 0;
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R0 >= 0;
                    ctx.V = (int)((ctx.R0 ^ tmp) & (ctx.R0 ^ 0) & 0x80000000) != 0;
                }
                // Signed test of R0 < 0: a negative state skips straight to the epilogue.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var tmp = ctx.R0 - 1;
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = ctx.R0 >= 1;
                        ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ tmp) & 0x80000000) != 0;
                    }
                    // Signed R0 > 1 also skips, so the body runs only for states 0 and 1. For
                    // example, when sub_802BB98 stores 2 or 3, nothing is drawn here.
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The first argument to the textbox routine is the word at offset 36; the
                        // same word is passed again to sub_80073B8, both prints and sub_80073E0.
                        ctx.R0 = Loads.Word(ctx.R1 + 36, 0xF88AF88A);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB41;
                        Funcs.CallPrepareTextbox_8008C54(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB40)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R5, 0xF7DBF7DB);
                        ctx.R0 = Loads.Word(ctx.R0 + 36, 0xFC38FC38);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB49;
                        Funcs.sub_80073B8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB48)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R5, 0xF010F010);
                        // The byte at offset 4 is the only argument to GetPokemonMailHeadline; its
                        // R0 result becomes R2 for the print that follows.
                        ctx.R0 = Memory.Read8(ctx.R0 + 4, 0xFB20FB20);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB51;
                        Funcs.GetPokemonMailHeadline(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB50)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                        {
                            // Copies the result into R2; adding zero changes only the C and V
                            // flags.
                            uint tmp = ctx.R0;
                            ctx.R0 = ctx.R0 + 0;
                            ctx.C = ctx.R0 < tmp;
                            ctx.V = (int)((tmp ^ ctx.R0) & (0 ^ ctx.R0) & 0x80000000) != 0;
                            ctx.R2 = ctx.R0;
                        }
                        ctx.R0 = Loads.Word(ctx.R5, 0x24002400);
                        ctx.R3 = Loads.Word(ctx.R0 + 36, 0x94009400);
                        // R4 is zeroed once and stored to the slot at R13 before each print, so
                        // both calls see a zero stack argument.
                        ctx.R4 = 0;
                        Memory.Write32(ctx.R13, ctx.R4);
                        // Register arguments for this print: R0 = 10, R1 = 0, R2 = headline
                        // result, R3 = word at offset 36.
                        ctx.R0 = 0xA;
                        ctx.R1 = 0;
                        {
                            var tmp = ctx.R1 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB63;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB62)) return;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                        ctx.R3 = Loads.Word(ctx.R5, 0x890089);
                        ctx.R1 = Loads.Word(ctx.R3 + 8, 0x1C181C18);
                        // The index at offset 8 times 4 addresses a word table that begins at
                        // offset 16. For example, index 3 gives 12 and reads the word at offset
                        // 28.
                        ctx.R1 = ctx.R1 << 2;
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 + 16;
                        {
                            uint tmp = ctx.R0;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.C = ctx.R0 < tmp;
                            ctx.V = (int)((tmp ^ ctx.R0) & (ctx.R1 ^ ctx.R0) & 0x80000000) != 0;
                        }
                        ctx.R2 = Loads.Word(ctx.R0, 0x94009400);
                        ctx.R3 = Loads.Word(ctx.R3 + 36, 0x20062006);
                        Memory.Write32(ctx.R13, ctx.R4);
                        // The second print uses R0 = 6 and R1 = 20, with the table entry in R2 and
                        // the same zero stack argument.
                        ctx.R0 = 0x6;
                        ctx.R1 = 0x14;
                        {
                            var tmp = ctx.R1 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB7D;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB7C)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R5, 0xF7DBF7DB);
                        ctx.R0 = Loads.Word(ctx.R0 + 36, 0xFC2EFC2E);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BB85;
                        Funcs.sub_80073E0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BB84)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R5, 0x30013001);
                        // Adds one to the index at offset 8 after each drawing pass, so the next
                        // pass reads the following table entry; no bound is applied here.
                        ctx.R0 = Loads.Word(ctx.R1 + 8, 0x60886088);
                        {
                            uint tmp = ctx.R0;
                            ctx.R0 = ctx.R0 + 1;
                            ctx.N = (int)(ctx.R0) < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = ctx.R0 < tmp;
                            ctx.V = (int)((tmp ^ ctx.R0) & (1 ^ ctx.R0) & 0x80000000) != 0;
                        }
                        Memory.Write32(ctx.R1 + 8, ctx.R0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the argument slot first, so the pop address matches the place where R4
                // and R5 were pushed.
                ctx.R13 = ctx.R13 + 4;
                uint _pop802BB28_addr = ctx.R13;
                ctx.R4 = Memory.Read32(_pop802BB28_addr, 0x47004700);
                ctx.R5 = Memory.Read32(_pop802BB28_addr + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop802BB28_addr,2);
                ctx.R13 = ctx.R13 + 8;
                uint _ldr802BB28_addr_00 = ctx.R13;
                ctx.R0 = Memory.Read32(_ldr802BB28_addr_00, 0xB2D4B2D4);
                ctx.R13 = ctx.R13 + 4;
                uint _pop802BB28_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((_pop802BB28_target & ~(uint)1) != (__savedLR__ & ~(uint)1)) {
                    // Same return check as in sub_802BB14, here covering 110 bytes from 0x802BB2A.
                    if (unchecked((_pop802BB28_target & ~(uint)1) - (uint)0x802BB2A) < 110) {
                        throw Recomp.JumpError(nameof(sub_802BB28), 0x802BB92u, _pop802BB28_target);
                    }
                    Recomp.IndirectJump(ctx, _pop802BB28_target);
                }
                return;
            }
        /// <summary>
        /// Runs one step of the state machine. It may bump a counter at offset 32 and then calls
        /// sub_8012A64. The result of that call decides which sound plays and which state goes to
        /// sub_802BB14. R4 is kept for the caller and used to hold the global's address.
        /// </summary>
        public static void sub_802BB98(RecompContext ctx)
            {
                var __savedLR__ = ctx.R14;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _frame802BB98 = ctx.R13;
                uint _push802BB98_addr = _frame802BB98 - 8;
                Memory.Write32(_push802BB98_addr, ctx.R4);
                Memory.Write32(_push802BB98_addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_push802BB98_addr,2);
                ctx.R13 = _frame802BB98 - 8;
                ctx.R0 = 0x203B2D4;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C041C04);
                ctx.R1 = Loads.Word(ctx.R2 + 12, 0x29002900);
                // R4 keeps the global's address across calls, so the structure can be reloaded
                // after each one.
                ctx.R4 = ctx.R0;
                {
                    var tmp = ctx.R1 - 0;
                    ctx.Z = tmp == 0;
                }
                // A zero word at offset 12 skips the bit test and the counter update.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R2 + 32, 0x40084008);
                    ctx.R1 = 0x8;
                    // Tests bit 3 of the word at offset 32; when it is set, sub_8013E54 is called
                    // with R0 = 8, R1 = 8 and R2 = structure pointer.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        var tmp = ctx.R0 - 0;
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = ctx.R0 >= 0;
                        ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp) & 0x80000000) != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BBB5;
                        Funcs.sub_8013E54(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBB4)) return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x30013001);
                    ctx.R0 = Loads.Word(ctx.R1 + 32, 0x62086208);
                    ctx.R0 = ctx.R0 + 1;
                    // Increments the word at offset 32 whenever offset 12 is nonzero, whether or
                    // not bit 3 was set. For example, 7 (bit 3 clear) becomes 8, so the next pass
                    // calls sub_8013E54.
                    Memory.Write32(ctx.R1 + 32, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = Loads.Word(ctx.R4, 0x30883088);
                ctx.R0 = ctx.R1;
                {
                    uint tmp = ctx.R0;
                    // R0 becomes the address of offset 136 inside the structure, not a value
                    // loaded from it.
                    ctx.R0 = ctx.R0 + 136;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ctx.R0 < tmp;
                    ctx.V = (int)((tmp ^ ctx.R0) & (136 ^ ctx.R0) & 0x80000000) != 0;
                }
                ctx.R1 = Loads.Word(ctx.R1 + 36, 0xFF4EFF4E);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802BBC9;
                // The result left in R0 picks the branch: 1, 2, or any other value.
                Funcs.sub_8012A64(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBC8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp = ctx.R0 - 1;
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R0 >= 1;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ tmp) & 0x80000000) != 0;
                }
                // Result 1: plays sound 0, then sets state 1 if offset 12 is nonzero or state 3 if
                // it is zero. Only state 1 makes sub_802BB28 print.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    {
                        var tmp = ctx.R0 - 0;
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802BBDF;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBDE)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x28002800);
                    ctx.R0 = Loads.Word(ctx.R0 + 12, 0xD003D003);
                    {
                        var tmp = ctx.R0 - 0;
                        ctx.Z = tmp == 0;
                        ctx.C = ctx.R0 >= 0;
                        ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp) & 0x80000000) != 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        {
                            var tmp = ctx.R0 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BBED;
                        Funcs.sub_802BB14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBEC)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 3;
                        {
                            var tmp = ctx.R0 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BBF5;
                        Funcs.sub_802BB14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBF4)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var tmp = ctx.R0 - 2;
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = ctx.R0 >= 2;
                        ctx.V = (int)((ctx.R0 ^ 2) & (ctx.R0 ^ tmp) & 0x80000000) != 0;
                    }
                    // Result 2: plays sound 1 and sets state 2, which sub_802BB28 stores but does
                    // not draw.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        {
                            var tmp = ctx.R0 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BBFD;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BBFC)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        {
                            var tmp = ctx.R0 - 0;
                            ctx.N = (int)(tmp) < 0;
                            ctx.Z = tmp == 0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802BC03;
                        Funcs.sub_802BB14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802BC02)) return;
                    }
                    else
                    {
                        // Any other result, including 0, leaves the state and sound untouched.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _ldr802BB98_addr_00 = ctx.R13;
                // Pops R4 before the return target; the two reads match the two-word push in the
                // prologue.
                ctx.R4 = Memory.Read32(_ldr802BB98_addr_00, 0x47004700);
                ctx.R13 = ctx.R13 + 4;
                uint _pop802BB98_addr = ctx.R13;
                ctx.R0 = Memory.Read32(_pop802BB98_addr, 0xB510B510);
                ctx.R13 = ctx.R13 + 4;
                uint _pop802BB98_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Same return check as in sub_802BB14, here covering 110 bytes from 0x802BB9A.
                if ((_pop802BB98_target & ~(uint)1) != (__savedLR__ & ~(uint)1)) {
                    if (unchecked((_pop802BB98_target & ~(uint)1) - (uint)0x802BB9A) < 110) {
                        throw Recomp.JumpError(nameof(sub_802BB98), 0x802BC06u, _pop802BB98_target);
                    }
                    Recomp.IndirectJump(ctx, _pop802BB98_target);
                }
                return;
            }
    }
}
