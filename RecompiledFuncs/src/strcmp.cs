/*
 * Compares two zero-terminated byte strings given in R0 and R1. It leaves zero in R0 when they
 * match, or else the first differing byte of the first string minus that of the second. When both
 * addresses are multiples of 4, it compares a word at a time. After each equal pair of words it
 * checks whether the word holds a zero byte, which means the strings are equal. A mismatched word
 * or an unaligned address falls through to a byte loop that finds the exact position. R4, R5 and
 * the return word are pushed on entry and popped on exit.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// funcs START 0x08000190, END 0x080001D0
public static partial class Funcs {
    public static partial class Original {
        public static void strcmp(RecompContext ctx) {
            var __reentryFn = (uint)(ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            uint sr0 = ctx.R13;
            uint sa0 = sr0 - 12;
            Memory.Write32(sa0, ctx.R4);
            Memory.Write32(sa0 + 4, ctx.R5);
            Memory.Write32(sa0 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sa0, 3);
            ctx.R13 = sr0 - 12;
            // R2 and R3 become the cursors for the first and second string, which frees R0 and R1
            // as scratch.
            ctx.R2 = ctx.R0;
            ctx.R3 = ctx.R1;
            // OR-ing the addresses and masking with 3 is nonzero if either address is unaligned.
            // For example, addresses ending in 0x0 and 0x2 give 2, which sends the comparison
            // straight to the byte loop.
            ctx.R0 = ctx.R0 | ctx.R3;
            ctx.R1 = 3;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint or3r0 = ctx.R0;
            ctx.Z = or3r0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000028;
            }
            // The cursors are not advanced here, so if the first words differ, the byte loop
            // starts at the beginning of those words and finds the first differing byte.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R2, 1115767425);
            ctx.R0 = Loads.Word(ctx.R3, 3507933462);
            uint s4r1 = ctx.R1;
            uint s4r0 = ctx.R0;
            uint s4r2 = s4r1 - s4r0;
            ctx.Z = s4r2 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000028;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
            // R5 is 0xFEFEFEFF, which is minus 0x01010101, and R4 is 0x80808080. The expression (w
            // - 0x01010101) & ~w & 0x80808080 is nonzero exactly when the word w holds a zero
            // byte.
            ctx.R5 = 4278124287;
            ctx.R4 = 2155905152;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The first-string word is loaded again and tested. It is already known to equal
                // the second string's word, so a zero byte in it means both strings ended equal.
                // For example, w = 0x41414141 gives 0, while w = 0x00000041 gives 0x80808000.
                ctx.R1 = Loads.Word(ctx.R2, 1133003656);
                ctx.R0 = ctx.R1 + ctx.R5;
                ctx.R0 = ctx.R0 & ~ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R4;
                uint or9r0 = ctx.R0;
                uint or9r2 = 0;
                uint or9r4 = or9r0 - or9r2;
                ctx.Z = or9r4 == 0;
                ctx.C = or9r0 >= or9r2;
                ctx.V = (int)((or9r0 ^ or9r2) & (or9r0 ^ or9r4)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint dt36r0 = 0;
                    ctx.N = (int)dt36r0 < 0;
                    ctx.Z = dt36r0 == 0;
                    ctx.R0 = dt36r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_00000062;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R2 = ctx.R2 + 4;
                ctx.R3 = ctx.R3 + 4;
                // After both cursors move ahead 4 bytes, a differing word exits the loop to the
                // byte loop, which starts at the start of that word. An equal word repeats the
                // zero-byte test.
                ctx.R1 = Loads.Word(ctx.R2, 1115767425);
                ctx.R0 = Loads.Word(ctx.R3, 3505246445);
                uint s13r1 = ctx.R1;
                uint s13r0 = ctx.R0;
                uint s13r2 = s13r1 - s13r0;
                ctx.Z = s13r2 == 0;
                if (!ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00000028;
L_00000024:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            ctx.R2 = ctx.R2 + 1;
            ctx.R3 = ctx.R3 + 1;
L_00000028:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte loop stops at a terminator in the first string or at the first byte that
            // differs. Equal nonzero bytes go to L_00000024, which advances both cursors.
            ctx.R0 = Memory.Read8(ctx.R2, 3489845250);
            uint s20r0 = ctx.R0;
            ctx.Z = s20r0 == 0;
            uint s20r1;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R3, 3505901815);
                s20r1 = s20r0 - ctx.R1;
                ctx.Z = s20r1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_00000024;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // The two bytes are read again and subtracted as unsigned values, so the result lies
            // between -255 and 255 when read as signed. For example, 0x61 - 0x62 gives 0xFFFFFFFF,
            // which is -1.
            ctx.R2 = Memory.Read8(ctx.R2, 449845968);
            ctx.R3 = Memory.Read8(ctx.R3, 3174087984);
            uint s23r2 = ctx.R2;
            uint s23r3 = ctx.R3;
            uint s23r0 = s23r2 - s23r3;
            ctx.N = (int)s23r0 < 0;
            ctx.Z = s23r0 == 0;
            ctx.C = s23r2 >= s23r3;
            ctx.V = (int)((s23r2 ^ s23r3) & (s23r2 ^ s23r0)) < 0;
            ctx.R0 = s23r0;
L_00000062:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint ldm26r13 = ctx.R13;
            uint ldm26ra = ldm26r13;
            ctx.R4 = Memory.Read32(ldm26ra, 3044062576);
            ctx.R5 = Memory.Read32(ldm26ra + 4, 3044062576);
            uint ldm26t = Memory.Read32(ldm26ra + 8, 3044062576);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldm26ra, 3);
            ctx.R13 = ldm26r13 + 12;
            Scheduler.Cycles += CPUTiming.JumpCycles(ldm26t, true);
            // A target inside the 88-byte window starting at 134948922 throws JumpError. Any other
            // target that is not the entry link goes to IndirectJump.
            if ((ldm26t & ~1u) != __reentryFn) {
                if ((ldm26t & ~1u) - 134948922u < 88u) throw Recomp.JumpError("strcmp", 134949008u, ldm26t);
                Recomp.IndirectJump(ctx, ldm26t);
            }
            return;
        }
    }
}
