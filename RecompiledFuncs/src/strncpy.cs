/*
 * Copies at most the count in R2 bytes of the string at R1 to the address in R0. When the
 * terminator is reached first, it fills the rest of the count with zero bytes, and it returns the
 * destination address in R0. With both addresses aligned and more than 3 bytes left, it copies
 * whole words that hold no zero byte, decreasing the count by 4 each time. A byte loop then copies
 * until the count runs out or a zero byte has been copied. A padding loop writes one zero for each
 * byte still counted. R4 to R7 and the return word are saved on the stack and restored on exit.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// funcs START 0x080002D4, END 0x0800039C
public static partial class Funcs {
    public static partial class Original {
        public static void strncpy(RecompContext ctx) {
            var __reentryFn = (uint)(ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            uint sr0 = ctx.R13;
            uint sa0 = sr0 - 20;
            Memory.Write32(sa0, ctx.R4);
            Memory.Write32(sa0 + 4, ctx.R5);
            Memory.Write32(sa0 + 8, ctx.R6);
            Memory.Write32(sa0 + 12, ctx.R7);
            Memory.Write32(sa0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sa0, 5);
            ctx.R13 = sr0 - 20;
            // R7 keeps the original destination for the return value. R4 is the destination
            // cursor, R3 is the source cursor, and R2 is the remaining count.
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R7;
            ctx.R3 = ctx.R1;
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 | ctx.R7;
            ctx.R1 = 3;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint or3r0 = ctx.R0;
            ctx.Z = or3r0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint s10r2 = ctx.R2;
                uint s10r3 = 3;
                uint s10r2_ = s10r2 - s10r3;
                ctx.Z = s10r2_ == 0;
                ctx.C = s10r2 >= s10r3;
                // A clear C or a set Z means the count, as unsigned, is 3 or less. For example,
                // counts of 0 to 3 take the byte path and 4 takes the word path, so the word path
                // never writes past the count.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_00000050;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                ctx.R1 = Loads.Word(ctx.R3, 428349832);
                ctx.R6 = 4278124287;
                // R6 (0xFEFEFEFF) and R5 (0x80808080) give the zero-byte test for each source
                // word. The first word is tested at L_00000048 before any copy takes place.
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R0 = ctx.R0 & ~ctx.R1;
                ctx.R5 = 2155905152;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00000048;
L_00000044:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ;
                // A word is copied only after its test found no zero byte, and 4 is taken from the
                // count first. The count is then checked again before the next word is loaded.
                ctx.R2 = ctx.R2 - 4;
                uint s18r3 = ctx.R3;
                uint s18ra3_ = s18r3;
                ctx.R0 = Memory.Read32(s18ra3_, 704850435);
                ctx.R3 = s18r3 + 4;
                uint s18r4 = ctx.R4;
                Memory.Write32(s18r4, ctx.R0);
                ctx.R4 = s18r4 + 4;
                uint s18r2 = ctx.R2;
                uint s18r3_ = 3;
                uint s18r2_ = s18r2 - s18r3_;
                ctx.Z = s18r2_ == 0;
                ctx.C = s18r2 >= s18r3_;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_00000050;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R3, 1133003656);
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R0 = ctx.R0 & ~ctx.R1;
L_00000048:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 & ctx.R5;
                uint s26r0 = ctx.R0;
                ctx.Z = s26r0 == 0;
                // A nonzero test means the word holds the terminator, so the block is left and the
                // byte loop copies that word byte by byte.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_00000044;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
L_00000050:
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ;
                uint s28r2 = ctx.R2;
                // The loop ends when the count is zero or right after a zero byte has been copied.
                // In the second case the count has already been reduced for that byte.
                ctx.Z = s28r2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R2 = ctx.R2 - 1;
                ctx.R0 = Memory.Read8(ctx.R3, 100664832);
                Memory.Write8(ctx.R4, (byte)(ctx.R0));
                // Shifting the byte into the top 8 bits makes Z true only when the copied byte was
                // zero.
                ctx.R0 = ctx.R0 << 24;
                ctx.R3 = ctx.R3 + 1;
                ctx.R4 = ctx.R4 + 1;
                uint s35r0 = ctx.R0;
                ctx.Z = s35r0 == 0;
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The padding writes exactly the remaining count r. R0 takes r while R2 drops to r -
            // 1, and r = 0 skips the loop. For example, with r = 2, one zero is written, R0
            // becomes 1 and the loop runs again, then a second zero is written, R0 becomes 0 and
            // the loop stops.
            ctx.R0 = ctx.R2;
            ctx.R2 = ctx.R2 - 1;
            uint s39r0 = ctx.R0;
            ctx.Z = s39r0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ;
                    Memory.Write8(ctx.R4, (byte)(ctx.R1));
                    ctx.R4 = ctx.R4 + 1;
                    ctx.R0 = ctx.R2;
                    ctx.R2 = ctx.R2 - 1;
                    uint s50r0 = ctx.R0;
                    ctx.Z = s50r0 == 0;
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // For example, with "ab", a count of 5 and aligned addresses, the first word holds the
            // terminator. The bytes 'a', 'b' and the zero are copied, leaving 2, and two zero
            // bytes are padded, for 5 bytes in all. R7 is then returned with the flags set from
            // it.
            uint s56r0 = ctx.R7;
            uint s56r1 = 0;
            uint s56r7 = s56r0 + s56r1;
            ctx.N = (int)s56r7 < 0;
            ctx.Z = s56r7 == 0;
            ctx.C = s56r7 < s56r0;
            ctx.V = (int)((s56r0 ^ s56r7) & (s56r1 ^ s56r7)) < 0;
            ctx.R0 = s56r7;
            uint ldm58r13 = ctx.R13;
            uint ldm58ra = ldm58r13;
            ctx.R4 = Memory.Read32(ldm58ra, 470555660);
            ctx.R5 = Memory.Read32(ldm58ra + 4, 470555660);
            ctx.R6 = Memory.Read32(ldm58ra + 8, 470555660);
            ctx.R7 = Memory.Read32(ldm58ra + 12, 470555660);
            uint ldm58t = Memory.Read32(ldm58ra + 16, 470555660);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldm58ra, 5);
            ctx.R13 = ldm58r13 + 20;
            Scheduler.Cycles += CPUTiming.JumpCycles(ldm58t, true);
            if ((ldm58t & ~1u) != __reentryFn) {
                // A target inside the 110-byte window starting at 134949158 throws JumpError. Any
                // other target that differs from the entry link goes to IndirectJump.
                if ((ldm58t & ~1u) - 134949158u < 110u) throw Recomp.JumpError("strncpy", 134949266u, ldm58t);
                Recomp.IndirectJump(ctx, ldm58t);
            }
            return;
        }
    }
}
