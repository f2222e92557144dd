/*
 * Copies the zero-terminated string at R1 to the address in R0, including its terminator, and
 * returns the destination address in R0. When both addresses are multiples of 4, it copies whole
 * words until it reaches a source word that holds a zero byte. A byte loop then finishes the copy
 * up to and including the terminator. Unaligned addresses go straight to the byte loop. R4 to R6
 * and the return word are saved on the stack and restored on exit.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// funcs START 0x080001D4, END 0x08000274
public static partial class Funcs {
    public static partial class Original {
        public static void strcpy(RecompContext ctx) {
            var __reentryFn = (uint)(ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            uint sr0 = ctx.R13;
            uint sa0 = sr0 - 16;
            Memory.Write32(sa0, ctx.R4);
            Memory.Write32(sa0 + 4, ctx.R5);
            Memory.Write32(sa0 + 8, ctx.R6);
            Memory.Write32(sa0 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sa0, 4);
            ctx.R13 = sr0 - 16;
            // R6 keeps the starting destination address for the return value. R3 is the moving
            // destination cursor and R2 is the source cursor.
            ctx.R6 = ctx.R0;
            ctx.R3 = ctx.R6;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R2;
            // A nonzero value of (dest | src) & 3 means at least one address is unaligned, and
            // only the byte loop is used.
            ctx.R0 = ctx.R0 | ctx.R6;
            ctx.R1 = 3;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint or3r0 = ctx.R0;
            ctx.Z = or3r0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                ctx.R1 = Loads.Word(ctx.R2, 424155464);
                // R5 (0xFEFEFEFF) and R4 (0x80808080) form the zero-byte test (w - 0x01010101) &
                // ~w & 0x80808080. Entry jumps to the masking step at L_0000003E, so the first
                // word is tested before anything is written.
                ctx.R5 = 4278124287;
                ctx.R0 = ctx.R1 + ctx.R5;
                ctx.R0 = ctx.R0 & ~ctx.R1;
                ctx.R4 = 2155905152;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0000003E;
L_0000003A:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ;
                uint s8r2 = ctx.R2;
                uint s8ra8_ = s8r2;
                // A source word is copied whole only after the test found no zero byte in it, so
                // the terminator and the bytes after it are never copied by this loop. The next
                // word is then loaded and its test is prepared.
                ctx.R0 = Memory.Read32(s8ra8_, 1745971217);
                ctx.R2 = s8r2 + 4;
                uint s8r3 = ctx.R3;
                Memory.Write32(s8r3, ctx.R0);
                ctx.R3 = s8r3 + 4;
                ctx.R1 = Loads.Word(ctx.R2, 1133003656);
                ctx.R0 = ctx.R1 + ctx.R5;
                ctx.R0 = ctx.R0 & ~ctx.R1;
L_0000003E:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 & ctx.R4;
                uint s15r0 = ctx.R0;
                ctx.Z = s15r0 == 0;
                // A nonzero test leaves this block and falls into L_00000046. The cursors then
                // still point at the word that holds the terminator.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0000003A;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
L_00000046:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            // Each byte is stored before it is checked. Shifting it into the top 8 bits makes Z
            // true exactly when the copied byte was zero, so the terminator is written before the
            // loop ends.
            ctx.R0 = Memory.Read8(ctx.R2, 100664832);
            Memory.Write8(ctx.R3, (byte)(ctx.R0));
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = ctx.R2 + 1;
            ctx.R3 = ctx.R3 + 1;
            uint s23r0 = ctx.R0;
            ctx.Z = s23r0 == 0;
            if (ctx.Z) goto L_00000058;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00000046;
L_00000058:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Adding zero to R6 returns the original destination and sets the flags from it, with
            // C and V always false.
            uint s24r0 = ctx.R6;
            uint s24r1 = 0;
            uint s24r6 = s24r0 + s24r1;
            ctx.N = (int)s24r6 < 0;
            ctx.Z = s24r6 == 0;
            ctx.C = s24r6 < s24r0;
            ctx.V = (int)((s24r0 ^ s24r6) & (s24r1 ^ s24r6)) < 0;
            ctx.R0 = s24r6;
            uint ldm26r13 = ctx.R13;
            uint ldm26ra = ldm26r13;
            ctx.R4 = Memory.Read32(ldm26ra, 3039868208);
            ctx.R5 = Memory.Read32(ldm26ra + 4, 3039868208);
            ctx.R6 = Memory.Read32(ldm26ra + 8, 3039868208);
            uint ldm26t = Memory.Read32(ldm26ra + 12, 3039868208);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldm26ra, 4);
            ctx.R13 = ldm26r13 + 16;
            Scheduler.Cycles += CPUTiming.JumpCycles(ldm26t, true);
            if ((ldm26t & ~1u) != __reentryFn) {
                // A target inside the 72-byte window starting at 134949014 throws JumpError. Any
                // other target that does not match the entry link goes to IndirectJump.
                if ((ldm26t & ~1u) - 134949014u < 72u) throw Recomp.JumpError("strcpy", 134949084u, ldm26t);
                Recomp.IndirectJump(ctx, ldm26t);
            }
            return;
        }
    }
}
