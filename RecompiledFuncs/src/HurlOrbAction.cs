/*
 * Runs the hurl orb effect. It pushes the return address on the emulated stack, calls
 * HandleHurlOrb with the registers it received, sets R0 to 1 with N and Z updated, then pops the
 * saved address and returns.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void HurlOrbAction(LibRecomp.RecompContext ctx){
            // __pf0 is the caller's return address with the Thumb bit cleared, so the final pop
            // can tell a plain return from a jump elsewhere.
            var __pf0 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __sp0 = ctx.R13;
            Memory.Write32(__sp0 - 4u, ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the address after the call with bit 0 set; the resume check below uses that
            // address minus one.
            ctx.R14 = 0x805C463u;
            Funcs.HandleHurlOrb(ctx);
// If an unwind is under way and cannot resume here, the routine returns at once without popping
// its stack word.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C462u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var result = 1u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.R0 = result;
            var __sp1 = ctx.R13;
                ctx.R1 = Memory.Read32(__sp1, 3036722432u);
            ctx.R13 = __sp1 + 4u;
                    var target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // A target inside this routine's own 10 bytes (0x805C45E to 0x805C467) throws;
                    // any other address goes through IndirectJump.
                    if ((target & ~1u) != __pf0)
                    {
                        if ((target & ~1u) - 0x805C45Eu < 10u) throw Recomp.JumpError("HurlOrbAction", 0x805C466u, target);
                        Recomp.IndirectJump(ctx, target);
                    }
        }

    }
}
