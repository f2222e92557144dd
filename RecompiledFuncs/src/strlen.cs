/*
 * Returns in R0 the number of bytes that come before the first zero byte of the string whose
 * address is in R0. If that address is a multiple of 4, it first skips whole words that contain no
 * zero byte. A byte scan then starts at the first word that does contain one, and the length is
 * the final byte address minus the start. R4, R5 and the return word are pushed and popped around
 * the work.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// funcs START 0x08000298, END 0x080002D0
public static partial class Funcs {
    public static partial class Original {
        public static void strlen(RecompContext ctx) {
            var __reentryFn = (uint)(ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            uint sr0 = ctx.R13;
            uint sa0 = sr0 - 12;
            Memory.Write32(sa0, ctx.R4);
            Memory.Write32(sa0 + 4, ctx.R5);
            Memory.Write32(sa0 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sa0, 3);
            ctx.R13 = sr0 - 12;
            ctx.R1 = ctx.R0;
            // R5 keeps the starting address for the final subtraction, and R1 is the scanning
            // cursor.
            ctx.R5 = ctx.R1;
            ctx.R0 = 3;
            // Only the alignment of the string is checked. Any low bit set, as in an address
            // ending in 0x1, skips the word scan and starts the byte scan at the first byte.
            ctx.R0 = ctx.R0 & ctx.R1;
            uint and6r0 = ctx.R0;
            ctx.Z = and6r0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000068;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
            ctx.R2 = ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2, 419961096);
            // R4 is 0xFEFEFEFF (minus 0x01010101) and R3 is 0x80808080. Their combination with the
            // word is nonzero only when the word holds a zero byte.
            ctx.R4 = 4278124287;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R0 = ctx.R0 & ~ctx.R1;
            ctx.R3 = 2155905152;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0000002C;
L_00000028:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            // The word cursor advances by 4 before the next load, so when the loop ends, R2 points
            // at the first word that contains a zero byte.
            ctx.R2 = ctx.R2 + 4;
            ctx.R1 = Loads.Word(ctx.R2, 1133003656);
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R0 = ctx.R0 & ~ctx.R1;
L_0000002C:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 & ctx.R3;
            uint and20r0 = ctx.R0;
            ctx.Z = and20r0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000028;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The byte scan restarts at the beginning of that word, because the test shows only
            // that some byte in it is zero, not which byte.
            ctx.R1 = ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00000068;
L_00000064:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            ctx.R1 = ctx.R1 + 1;
L_00000068:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 stops on the zero byte itself, so it never passes the terminator.
            ctx.R0 = Memory.Read8(ctx.R1, 3522941435);
            uint s33r0 = ctx.R0;
            ctx.Z = s33r0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000064;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint s37r0 = ctx.R1;
            uint s37r1 = ctx.R5;
            // The length is the end address minus the start address. For example, "abc" at an
            // aligned address A stops the word scan at A, and the byte scan stops at A+3, giving
            // 3.
            uint s37r0_ = s37r0 - s37r1;
            ctx.N = (int)s37r0_ < 0;
            ctx.Z = s37r0_ == 0;
            ctx.C = s37r0 >= s37r1;
            ctx.V = (int)((s37r0 ^ s37r1) & (s37r0 ^ s37r0_)) < 0;
            ctx.R0 = s37r0_;
            uint ldm40r13 = ctx.R13;
            uint ldm40ra = ldm40r13;
            ctx.R4 = Memory.Read32(ldm40ra, 3052451312);
            ctx.R5 = Memory.Read32(ldm40ra + 4, 3052451312);
            uint ldm40t = Memory.Read32(ldm40ra + 8, 3052451312);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldm40ra, 3);
            ctx.R13 = ldm40r13 + 12;
            Scheduler.Cycles += CPUTiming.JumpCycles(ldm40t, true);
            if ((ldm40t & ~1u) != __reentryFn) {
                // A target inside the 64-byte window starting at 134949090 throws JumpError. Other
                // targets that are not the entry link go to IndirectJump.
                if ((ldm40t & ~1u) - 134949090u < 64u) throw Recomp.JumpError("strlen", 134949152u, ldm40t);
                Recomp.IndirectJump(ctx, ldm40t);
            }
            return;
        }
    }
}
