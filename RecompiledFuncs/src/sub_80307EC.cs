/*
 * Reads one byte from the menu block whose pointer is stored at 33796896 and returns it in R0. The
 * byte's offset is the signed halfword at +66 times the signed halfword at +64, plus the signed
 * halfword at +60. For example, 2, 3 and 1 give offset 2*3 + 1 = 7, so the byte at block + 7 is
 * read. As a leaf routine it saves nothing and returns through R14 directly.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80307EC(RecompContext ctx)
        {
            uint _224 = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 1, 5, 2, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33796896u;
            ctx.R2 = Loads.Word(ctx.R0, 809644098u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 66;
            ctx.R3 = 0u;
            // R3 = 0 is the register offset of each signed load, so the two reads come from
            // exactly +66 and +64.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520u);
            ctx.R0 = ctx.R0 - 2;
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 591143740u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _225 = ctx.R1 * ctx.R0;
            ctx.R0 = _225;
            ctx.R3 = 60;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 403838994u);
            ctx.R0 = ctx.R0 + ctx.R1;
            uint _226 = ctx.R2;
            uint _227 = ctx.R0;
            uint _228 = _226 + _227;
            ctx.N = (int)_228 < 0;
            ctx.Z = _228 == 0;
            ctx.C = _228 < _226;
            ctx.V = (((_226 ^ _228) & (_227 ^ _228)) >> 31 != 0);
            ctx.R2 = _228;
            ctx.R0 = Memory.Read8(ctx.R2, 3005264672u);
            // Returns through R14 as received, with the same match-or-jump check used by the other
            // routines.
            var addr0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr0, (addr0 & 1) != 0);
            if ((addr0 & ~1u) != _224) {
                if ((addr0 & ~1u) - 134416366u < 34u) {
                    throw Recomp.JumpError("sub_80307EC", 134416394u, addr0);
                }
                Recomp.IndirectJump(ctx, addr0);
            }
        }
    }
}
