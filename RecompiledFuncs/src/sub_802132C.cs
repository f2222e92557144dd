/*
 * Reads one byte from inside the structure whose pointer is stored at 33796736 and returns it in
 * R0. The offset comes from three signed halfwords of that structure: those at +0x5E and +0x5C are
 * multiplied and the one at +0x58 is added, so values 3, 5 and 2 select the byte at base+17. It is
 * a leaf routine that pushes nothing and returns straight through R14.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_802132C(RecompContext ctx)
        {
            uint targetFunction = ctx.R14 & ~1u; // Strip the thumb bit. This gets set when the game uses a branch instruction.

            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 1, 5, 2, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33796736;
            ctx.R2 = Loads.Word(ctx.R0, 811479134);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + (uint)(0x5E);

            ctx.R3 = 0;
            // R3 is zeroed to act as the register offset of the Thumb load. The halfwords are
            // sign-extended, so a negative value lowers the offset.
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520);
            ctx.R0 = ctx.R0 - (uint)(0x2);

            ctx.R3 = 0;
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R3, 470883345);


            // The multiply timing depends on the value in R0.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _value = ctx.R1 * ctx.R0;
            uint value = _value;


            ctx.R0 = value;

            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + (uint)(0x58);

            ctx.R3 = 0;
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R1 + ctx.R3, 403707920);


            ctx.R0 = ctx.R0 + ctx.R1;
            uint _value2 = ctx.R2;
            uint _value3 = ctx.R0;
            uint value2 = _value2 + _value3;

            ctx.N = ((int)value2) < 0;
            ctx.Z = value2 == 0;
            ctx.C = value2 < _value2;
            ctx.V = (int)(((_value2 ^ value2) & (_value3 ^ value2)) & 0x80000000) != 0;

            ctx.R0 = value2;
            ctx.R0 = Memory.Read8(ctx.R0, 2994778752);
            uint returnAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            if ((returnAddress & ~1u) != targetFunction)
            {
                if ((returnAddress & ~1u) is >= 0x802132E and < 0x8021354) // Native function
                {
                    throw Recomp.JumpError("sub_802132C", 0x802134E, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }
        }
    }
}
