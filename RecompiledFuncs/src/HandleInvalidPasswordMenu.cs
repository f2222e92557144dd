/*
 * Runs a guest routine on the register set in ctx. It reserves one stack word and passes that
 * word's address in R0 to sub_80144A4. Only when that call returns 0 does it read the word back to
 * pick a menu state. A word of 0 passes 5 to SetWonderMailMainMenuState and a word of 6 passes 17;
 * any other word, or a nonzero call result, sets no state. Each step adds its fetch cost to
 * Scheduler.Cycles, and the routine ends by popping its saved return address and jumping to it.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandleInvalidPasswordMenu(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared. The final jump is compared against
            // it to decide whether a plain C# return is enough.
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events run before the body once the running cycle count reaches
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // The link register is pushed first and the stack then drops by another 4 bytes. This
            // leaves the saved return address just above the one-word slot whose address goes to
            // sub_80144A4 in R0.
            var btmp189916 = ctx.R13;
            Memory.Write32(btmp189916 - 4, ctx.R14);
            ctx.R13 = btmp189916 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and the resume check after the
            // call uses the same address with bit 0 cleared. If unwinding is in progress and
            // resuming there fails, this routine returns at once.
            ctx.R14 = 0x8039DF3;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039DF2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp189917 = ctx.R0;
            var tmp189918 = 0u;
            // A compare with 0 always sets C and clears V, because the unsigned test x >= 0 is
            // always true and x ^ 0 has the same sign as x - 0. Only Z steers the branch.
            var result189916 = tmp189917 - tmp189918;
            ctx.N = (int)result189916 < 0;
            ctx.Z = result189916 == 0;
            ctx.C = tmp189917 >= tmp189918;
            ctx.V = (int)((tmp189917 ^ tmp189918) & (tmp189917 ^ result189916)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads back the stack slot whose address sub_80144A4 was given; the slot is read
                // only on this path.
                ctx.R0 = Loads.Word(ctx.R13, 0xD005D005);
                var tmp189919 = ctx.R0;
                var tmp189920 = 0u;
                var result189917 = tmp189919 - tmp189920;
                ctx.Z = result189917 == 0;
                ctx.C = tmp189919 >= tmp189920;
                ctx.V = (int)((tmp189919 ^ tmp189920) & (tmp189919 ^ result189917)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var tmp189924 = 5u;
                    ctx.N = (int)tmp189924 < 0;
                    ctx.Z = tmp189924 == 0;
                    ctx.R0 = tmp189924;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039E0F;
                    SetWonderMailMainMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039E0E)) return;
                }
                else
                {
                    // Reached when the slot holds a nonzero word, which is then compared with 6.
                    // For example, a word of 6 gives 6 - 6 = 0, sets Z and leads to state 17,
                    // while 7 leaves Z clear and skips the call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var tmp189921 = ctx.R0;
                    var tmp189922 = 6u;
                    var result189918 = tmp189921 - tmp189922;
                    ctx.N = (int)result189918 < 0;
                    ctx.Z = result189918 == 0;
                    ctx.C = tmp189921 >= tmp189922;
                    ctx.V = (int)((tmp189921 ^ tmp189922) & (tmp189921 ^ result189918)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var tmp189923 = 17u;
                        ctx.N = (int)tmp189923 < 0;
                        ctx.Z = tmp189923 == 0;
                        ctx.R0 = tmp189923;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8039E07;
                        SetWonderMailMainMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039E06)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Shared exit for every path. Adding 4 drops the slot, and the pop of the saved link
            // register into R0 brings R13 back to its value on entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var btmp189925 = ctx.R13;
            var sptmp189925 = btmp189925;
            ctx.R0 = Memory.Read32(sptmp189925, 0x47704770);
            ctx.R13 = btmp189925 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // If the popped address equals the caller's return address, the method simply returns.
            // Otherwise a target inside this routine's own address range raises JumpError, and any
            // other target goes through IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039DEA or 0x8039DEC or 0x8039DEE or 0x8039DF0 or 0x8039DF2 or 0x8039DF4 or 0x8039DF6 or 0x8039DF8 or 0x8039DFA or 0x8039DFC or 0x8039DFE or 0x8039E00 or 0x8039E02 or 0x8039E04 or 0x8039E06 or 0x8039E08 or 0x8039E0A or 0x8039E0C or 0x8039E0E or 0x8039E10 or 0x8039E12: throw Recomp.JumpError("HandleInvalidPasswordMenu", 0x8039E12, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
