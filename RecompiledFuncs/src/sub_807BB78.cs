/*
 * Clears fields of a structure found through the pointer at R0+112 and copies the word at R0+4
 * into it, then returns through R14 while adding cycle costs.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // entry:0x807BB78
            public static void sub_807BB78(RecompContext ctx)
            {
                // Bit 0 marks Thumb state, so it is masked off to compare the return target as a
                // plain address.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 5, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx); // Handle events if cycle limit is reached
                // R3 keeps the structure base for every store below: a byte at base+120, words at
                // base+136 and base+128, and a halfword at base+124.
                ctx.R3 = Loads.Word(ctx.R0 + 112, 0x31783178);
                ctx.R1 = ctx.R3;
                ctx.R1 += 120;
                ctx.R2 = 0;
                Memory.Write8((ctx.R1), (byte)ctx.R2);
                ctx.R1 += 16;
                ctx.R0 = Loads.Word(ctx.R0 + 4, 0x1C181C18);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = ctx.R3;
                ctx.R0 += 128;
                Memory.Write32(ctx.R0, ctx.R2);
                // Flags come from base+128 minus 4, which leaves R0 at base+124 for the halfword
                // store.
                ctx.C = ctx.R0 >= 0x4;
                ctx.V = ((((ctx.R0 ^ 0x4)) & ((ctx.R0 ^ (ctx.R0 - 0x4)) & 0x80000000u)) >> 31) != 0;
                ctx.R0 -= 0x4;
                ctx.N = ((ctx.R0 >> 31) & 0x1) != 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write16((ctx.R0), (ushort)ctx.R2);
                var targ = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)targ, ((targ & 0x1) != 0));
                if ((targ & 0xFFFFFFFEu) != returnAddress)
                {
                    // Unsigned subtraction wraps lower addresses to large values, so one compare
                    // finds targets inside this routine and raises an error instead of jumping.
                    if ((targ & 0xFFFFFFFEu) - 0x807BB7Au < 26u)
                    {
                        throw Recomp.JumpError("sub_807BB78", 0x807BB92, (uint)targ);
                    }
                    Recomp.IndirectJump(ctx, targ);
                }
            }
        }
    }
}
