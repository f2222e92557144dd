/*
 * Two routines emulate guest ARM Thumb functions over a RecompContext register file, charging
 * cycles to Scheduler as they run. Each one saves R4–R7 and the link register on the emulated
 * stack. It reads a base pointer from the word at 0x203b210, calls MemoryFill16 on the region at
 * base+116, and writes a table of eight-byte entries from base+52 whose second word is a small id.
 * It keeps a stored selection if it equals an id whose halfword flag at base+116+2i is zero;
 * otherwise it stores the first id with a zero flag. Both routines then pop the saved registers
 * and return through the popped link value.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Main-menu variant: five table entries (count held in R6), with the selection word at
        /// base+40.
        /// </summary>
        public static void BuildKecleonBrosMainMenu(RecompContext ctx) {
            // Entry link with the Thumb bit cleared; the epilogue compares the popped return
            // address against it to choose between a plain C# return and IndirectJump.
            uint ret = ctx.R14 & ~1u;
            // Charges the prologue's cost first, so pending events are serviced before any guest
            // state changes once the running count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates a five-register push: R4–R7 and then R14 at ascending addresses below the
            // old stack pointer, so the epilogue pops them in the same order. SequentialSaving is
            // subtracted because the five stores form one sequential burst.
            uint t0 = ctx.R13;
            uint t1 = t0 - 20;
            Memory.Write32(t1, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 12, ctx.R7);
            Memory.Write32(t1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            ctx.R13 = t0 - 20;
            // R4 holds the fixed address of the base pointer for the rest of the routine; each
            // later use reloads the pointer through it.
            ctx.R4 = 0x203b210;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            uint t2 = ctx.R0;
            uint t3 = 116u;
            uint t4 = t2 + t3;
            ctx.C = (t4 < t2);
            ctx.V = (int)(((t2 ^ t4) & (t3 ^ t4))) < 0;
            ctx.R0 = t4;
            // Arguments for MemoryFill16 are R0 = base+116, R1 = 0 and R2 = 0x10; the flag
            // halfwords tested later start at base+116.
            ctx.R1 = 0;
            uint t5 = 0x10;
            ctx.N = (int)(t5) < 0;
            ctx.Z = (t5 == 0);
            ctx.R2 = t5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address with bit 0 set, which marks a Thumb return.
            ctx.R14 = 0x8019509;
            MemoryFill16(ctx);
            // If the callee leaves the runtime unwinding, the routine continues only when
            // TryResumeAt accepts 0x8019508, the link address with bit 0 cleared; otherwise it
            // returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8019508u)) {
                return;
            }
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(9, 10, 8, 14, 3);
            // R3 is the freshly loaded base pointer. The writes below build five (word, id)
            // entries at base+52, +60, +68, +76 and +84 with ids 2, 3, 4, 7 and 1, then words 0
            // and 1 at +92 and +96. The third entry stores the constant 0x80db8a0 itself; the
            // others load their first word from a fixed address.
            ctx.R3 = Loads.Word(ctx.R4, 0x481d481d);
            ctx.R2 = 0;
            ctx.R0 = 0x80d4978;
            ctx.R0 = Loads.Word(ctx.R0, 0x20022002);
            Memory.Write32(ctx.R3 + 52, ctx.R0);
            ctx.R0 = 2;
            Memory.Write32(ctx.R3 + 56, ctx.R0);
            ctx.R1 = 1;
            ctx.R0 = 0x80d4984;
            ctx.R0 = Loads.Word(ctx.R0, 0x20032003);
            Memory.Write32(ctx.R3 + 60, ctx.R0);
            ctx.R0 = 3;
            Memory.Write32(ctx.R3 + 64, ctx.R0);
            ctx.R0 = 0x80db8a0;
            Memory.Write32(ctx.R3 + 68, ctx.R0);
            ctx.R0 = 4;
            Memory.Write32(ctx.R3 + 72, ctx.R0);
            ctx.R0 = 0x80d4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x20072007);
            Memory.Write32(ctx.R3 + 76, ctx.R0);
            ctx.R0 = 7;
            Memory.Write32(ctx.R3 + 80, ctx.R0);
            ctx.R0 = 0x80d4934;
            ctx.R0 = Loads.Word(ctx.R0, 0x65996599);
            Memory.Write32(ctx.R3 + 84, ctx.R0);
            Memory.Write32(ctx.R3 + 88, ctx.R1);
            // R6 is the number of entries to scan, and R5 is the index i, starting at 0.
            ctx.R6 = 5;
            Memory.Write32(ctx.R3 + 92, ctx.R2);
            Memory.Write32(ctx.R3 + 96, ctx.R1);
            ctx.R5 = 0;
            // R12 keeps the base. R3 walks the id words (base+56+8i) and R2 walks the flag
            // halfwords (base+116+2i), so each step advances them by 8 and 2.
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R3 + 56;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 116;
            // First scan: a hit is an entry whose flag is zero and whose id equals the selection
            // word at base+40; it leaves the selection as is and jumps to the epilogue. For
            // example, selection 3 with a zero halfword at base+118 matches at i = 1.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // A nonzero flag skips the entry without comparing its id.
                ctx.R0 = Loads.Halfword(ctx.R2, 0xd1059104);
                uint l0 = ctx.R0;
                ctx.Z = (l0 == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R3, 0x6ab86ab8);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Loads.Word(ctx.R7 + 40, 0xd02ed02e);
                    uint l1 = ctx.R1;
                    uint l2 = ctx.R0;
                    uint l3 = l1 - l2;
                    ctx.N = (int)(l3) < 0;
                    ctx.Z = (l3 == 0);
                    ctx.C = (l1 >= l2);
                    ctx.V = ((int)(((l1 ^ l2) & (l1 ^ l3))) < 0);
                    // Only equality decides the jump; the other flags are written as CMP defines
                    // them but are not read here.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l13;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // After advancing, the loop exits on signed R5 >= R6 (N equal to V), so with a
                // count of 5 the last index checked is 4. Only N and V are updated because the
                // test reads no other flag.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 8;
                ctx.R2 = ctx.R2 + 2;
                ctx.R5 = ctx.R5 + 1;
                uint l4 = ctx.R5;
                uint l5 = ctx.R6;
                uint l6 = l4 - l5;
                ctx.N = (int)(l6) < 0;
                ctx.V = ((int)(((l4 ^ l5) & (l4 ^ l6))) < 0);
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Second scan, reached when no zero-flag entry held the current selection. With R5 = 0
            // and R6 = 5, the signed test 0 >= 5 fails, so the else branch always runs here.
            ctx.R5 = 0;
            uint l7 = ctx.R5;
            uint l8 = ctx.R6;
            uint l9 = l7 - l8;
            ctx.N = (int)(l9) < 0;
            ctx.Z = (l9 == 0);
            ctx.C = (l7 >= l8);
            ctx.V = ((int)(((l7 ^ l8) & (l7 ^ l9))) < 0);
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // Index 0 is handled outside the loop: the base pointer is reloaded, and if the
                // flag at base+116 is zero, the id word at base+56 is copied to the selection at
                // base+40 before the routine leaves.
                ctx.R1 = Loads.Word(ctx.R4, 0x30743074);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 116;
                ctx.R0 = Loads.Halfword(ctx.R0, 0xd10fd10f);
                uint l10 = ctx.R0;
                uint l11 = 0u;
                uint l12 = l10 - l11;
                ctx.N = (int)(l12) < 0;
                ctx.Z = (l12 == 0);
                ctx.C = (l10 >= l11);
                ctx.V = ((int)(((l10 ^ l11) & (l10 ^ l12))) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R1 + 56, 0xe01de01d);
                    Memory.Write32(ctx.R1 + 40, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l13;
                }
                // Remaining indices, from 1 to R6-1 in order. The first entry whose flag halfword
                // is zero has its id copied into base+40 and the loop stops; if every flag is
                // nonzero, the selection is left unchanged.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The increment comes first, so index 0 is not visited again and the exit test
                    // runs before any load.
                    ctx.R5 = ctx.R5 + 1;
                    uint l14 = ctx.R5;
                    uint l15 = ctx.R6;
                    uint l16 = l14 - l15;
                    ctx.N = (int)(l16) < 0;
                    ctx.Z = (l16 == 0);
                    ctx.C = (l14 >= l15);
                    ctx.V = ((int)(((l14 ^ l15) & (l14 ^ l16))) < 0);
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Loads.Word(ctx.R4, 0x1c111c11);
                    // The offset 2i reaches the flag halfword; for example, i = 3 reads base+122.
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 116;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R1, 0xd1f4d1f4);
                    uint l17 = ctx.R0;
                    ctx.Z = (l17 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                        // The offset 8i reaches the id word; for i = 3 that is base+56+24 =
                        // base+80, which holds id 7 in this menu.
                        ctx.R0 = ctx.R5 << 3;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 56;
                        uint l18 = ctx.R1;
                        uint l19 = ctx.R0;
                        uint l20 = l18 + l19;
                        ctx.N = (int)(l20) < 0;
                        ctx.Z = (l20 == 0);
                        ctx.C = (l20 < l18);
                        ctx.V = (int)(((l18 ^ l20) & (l19 ^ l20))) < 0;
                        ctx.R1 = l20;
                        ctx.R0 = Loads.Word(ctx.R1, 0xbcf0bcf0);
                        Memory.Write32(ctx.R2 + 40, ctx.R0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        // Shared exit for every path: a match in the first scan, a selection written in the
        // second, or no change at all.
        l13:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R7 from the first four pushed words, then pops the saved link value into R0,
            // leaving R13 20 bytes above its lowered value, back where it was at entry.
            uint l21 = ctx.R13;
            uint l22 = l21;
            ctx.R4 = Memory.Read32(l22, 0x47004700);
            ctx.R5 = Memory.Read32(l22 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(l22 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(l22 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(l22, 4);
            ctx.R13 = l21 + 16;
            uint l23 = ctx.R13;
            uint l24 = l23;
            ctx.R0 = Memory.Read32(l24, 0xb5f0b5f0);
            ctx.R13 = l23 + 4;

            // Control returns through the popped value; if it equals the entry link (bit 0
            // ignored), the routine simply returns to its C# caller.
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                // A different target inside this routine's own address range raises JumpError; any
                // other target is dispatched through IndirectJump.
                if ((target & ~1u) is >= 0x80194fa and <= 0x80195bf) {
                    throw Recomp.JumpError(nameof(BuildKecleonBrosMainMenu), 0x80195be, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Buy-item variant: the same steps as the main-menu routine, but with two entries (ids 2
        /// and 7) and the selection word at base+48 instead of base+40.
        /// </summary>
        public static void BuildKecleonBrosBuyItemMenu(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint t0 = ctx.R13;
            uint t1 = t0 - 20;
            Memory.Write32(t1, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 12, ctx.R7);
            Memory.Write32(t1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            ctx.R13 = t0 - 20;
            ctx.R4 = 0x203b210;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            uint t2 = ctx.R0;
            uint t3 = 116u;
            uint t4 = t2 + t3;
            ctx.C = (t4 < t2);
            ctx.V = (int)(((t2 ^ t4) & (t3 ^ t4))) < 0;
            ctx.R0 = t4;
            ctx.R1 = 0;
            uint t5 = 0x10;
            ctx.N = (int)(t5) < 0;
            ctx.Z = (t5 == 0);
            ctx.R2 = t5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same MemoryFill16 call; the resume address differs because the link value encodes
            // this routine's own call site.
            ctx.R14 = 0x80195d1;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80195d0u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 5, 6, 5, 3);
            // Entries here are (word from 0x80d4978, id 2) at +52 and (word from 0x80d4970, id 7)
            // at +60, followed by words 0 and 1 at +68 and +72.
            ctx.R3 = Loads.Word(ctx.R4, 0x48164816);
            ctx.R2 = 0;
            ctx.R0 = 0x80d4978;
            ctx.R0 = Loads.Word(ctx.R0, 0x20022002);
            Memory.Write32(ctx.R3 + 52, ctx.R0);
            ctx.R0 = 2;
            Memory.Write32(ctx.R3 + 56, ctx.R0);
            ctx.R1 = 1;
            ctx.R0 = 0x80d4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x20072007);
            Memory.Write32(ctx.R3 + 60, ctx.R0);
            ctx.R0 = 7;
            Memory.Write32(ctx.R3 + 64, ctx.R0);
            // With a count of 2, the first scan checks indices 0 and 1, and the second loop checks
            // only index 1.
            ctx.R6 = 2;
            Memory.Write32(ctx.R3 + 68, ctx.R2);
            Memory.Write32(ctx.R3 + 72, ctx.R1);
            ctx.R5 = 0;
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R3 + 56;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 116;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Halfword(ctx.R2, 0xd1059104);
                uint l0 = ctx.R0;
                ctx.Z = (l0 == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R3, 0x6b386b38);
                    ctx.R7 = ctx.R12;
                    // The id at base+56+8i is compared with the selection word at base+48 for this
                    // menu.
                    ctx.R0 = Loads.Word(ctx.R7 + 48, 0xd027d027);
                    uint l1 = ctx.R1;
                    uint l2 = ctx.R0;
                    uint l3 = l1 - l2;
                    ctx.N = (int)(l3) < 0;
                    ctx.Z = (l3 == 0);
                    ctx.C = (l1 >= l2);
                    ctx.V = ((int)(((l1 ^ l2) & (l1 ^ l3))) < 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l13;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 8;
                ctx.R2 = ctx.R2 + 2;
                ctx.R5 = ctx.R5 + 1;
                uint l4 = ctx.R5;
                uint l5 = ctx.R6;
                uint l6 = l4 - l5;
                ctx.N = (int)(l6) < 0;
                ctx.V = ((int)(((l4 ^ l5) & (l4 ^ l6))) < 0);
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // As in the main menu, 0 >= 2 is false, so the else branch always runs.
            ctx.R5 = 0;
            uint l7 = ctx.R5;
            uint l8 = ctx.R6;
            uint l9 = l7 - l8;
            ctx.N = (int)(l9) < 0;
            ctx.Z = (l9 == 0);
            ctx.C = (l7 >= l8);
            ctx.V = ((int)(((l7 ^ l8) & (l7 ^ l9))) < 0);
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R1 = Loads.Word(ctx.R4, 0x30743074);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 116;
                ctx.R0 = Loads.Halfword(ctx.R0, 0xd108d108);
                uint l10 = ctx.R0;
                uint l11 = 0u;
                uint l12 = l10 - l11;
                ctx.N = (int)(l12) < 0;
                ctx.Z = (l12 == 0);
                ctx.C = (l10 >= l11);
                ctx.V = ((int)(((l10 ^ l11) & (l10 ^ l12))) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R1 + 56, 0xe016e016);
                    // When the flag for index 0 is zero, id 2 (from base+56) becomes the selection
                    // at base+48.
                    Memory.Write32(ctx.R1 + 48, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l13;
                }
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R5 + 1;
                    uint l14 = ctx.R5;
                    uint l15 = ctx.R6;
                    uint l16 = l14 - l15;
                    ctx.N = (int)(l16) < 0;
                    ctx.Z = (l16 == 0);
                    ctx.C = (l14 >= l15);
                    ctx.V = ((int)(((l14 ^ l15) & (l14 ^ l16))) < 0);
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Loads.Word(ctx.R4, 0x1c111c11);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 116;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Halfword(ctx.R1, 0xd1f4d1f4);
                    uint l17 = ctx.R0;
                    ctx.Z = (l17 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                        ctx.R0 = ctx.R5 << 3;
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 56;
                        uint l18 = ctx.R1;
                        uint l19 = ctx.R0;
                        uint l20 = l18 + l19;
                        ctx.N = (int)(l20) < 0;
                        ctx.Z = (l20 == 0);
                        ctx.C = (l20 < l18);
                        ctx.V = (int)(((l18 ^ l20) & (l19 ^ l20))) < 0;
                        ctx.R1 = l20;
                        ctx.R0 = Loads.Word(ctx.R1, 0xbcf0bcf0);
                        // With a count of 2, this can only be i = 1, which copies base+64 (id 7)
                        // into base+48.
                        Memory.Write32(ctx.R2 + 48, ctx.R0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        l13:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint l21 = ctx.R13;
            uint l22 = l21;
            ctx.R4 = Memory.Read32(l22, 0x47004700);
            ctx.R5 = Memory.Read32(l22 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(l22 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(l22 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(l22, 4);
            ctx.R13 = l21 + 16;
            uint l23 = ctx.R13;
            uint l24 = l23;
            // The saved link value becomes the return target and is compared with the entry link
            // below.
            ctx.R0 = Memory.Read32(l24, 0xb5f0b5f0);
            ctx.R13 = l23 + 4;

            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != ret) {
                // Targets inside this routine's range raise JumpError; all others go to
                // IndirectJump.
                if ((target & ~1u) is >= 0x80195c2 and <= 0x801965f) {
                    throw Recomp.JumpError(nameof(BuildKecleonBrosBuyItemMenu), 0x801965e, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
