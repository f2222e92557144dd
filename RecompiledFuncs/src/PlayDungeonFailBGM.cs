/*
 * Calls DungeonStartNewBGM with R0 = 51. It then reloads the pointer stored at 33797144 before
 * each of four writes through it. Zero bytes go to offsets 1647, 1650 and 1689, and the halfword
 * 999 goes to offset 1642. Finally the saved return address is popped into R0 and used to return.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PlayDungeonFailBGM(RecompContext ctx)
        {
            // Kept with bit 0 cleared for comparison with the popped return address.
            uint lr = ctx.R14 & 4294967294u;
            Scheduler.Cycles += /* BL */ CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr_3000012 = ctx.R13;
                Memory.Write32(addr_3000012 - 4u, ctx.R14);
                ctx.R13 = addr_3000012 - 4u;
            }
            ctx.R0 = 51u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134757793u;
            Funcs.DungeonStartNewBGM(ctx);
            // An unwind that cannot resume at 134757792 ends the method before any of the stores
            // run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134757792u))
            {
                return;
            }
            // The remaining instructions up to the return are charged as one lump here.
            Scheduler.Cycles += /* BL */ 10 + CPUTiming.ROMFetch(7, 8, 5, 9, 2);
            ctx.R2 = 33797144u;
            // The word at R2 is read again before each store rather than kept in a register. R1 =
            // 0 is the byte value used by all three byte stores.
            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
            ctx.R1 = 1647u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 415242432u);
            ctx.R3 = 1650u;
            ctx.R0 = ctx.R0 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 415242432u);
            // 1650 + 39 = 1689, so the third byte store goes to offset 1689 from the reloaded
            // pointer.
            ctx.R3 = ctx.R3 + 39u;
            ctx.R0 = ctx.R0 + ctx.R3;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
            ctx.R1 = 1642u;
            {
                uint tmp28 = ctx.R0;
                uint tmp29 = ctx.R1;
                uint tmp30 = tmp28 + tmp29;
                ctx.N = (int)tmp30 < 0;
                ctx.Z = tmp30 == 0u;
                ctx.C = tmp30 < tmp28;
                ctx.V = (int)((tmp28 ^ tmp30) & (tmp29 ^ tmp30)) < 0;
                ctx.R0 = tmp30;
            }
            ctx.R1 = 999u;
            // Only the low 16 bits of R1 are stored, and 999 fits.
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            uint addr_3000048 = ctx.R13;
            ctx.R0 = Memory.Read32(addr_3000048, 0u);
            ctx.R13 = addr_3000048 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & 4294967294u) != lr)
            {
                // Targets in [134757786, 134757856) throw. Any other target that differs from the
                // caller's goes through IndirectJump.
                if ((ctx.R0 & 4294967294u) - 134757786u < 70u)
                {
                    throw Recomp.JumpError("PlayDungeonFailBGM", 134757832u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
