/*
 * Runs one guest routine that passes its two incoming arguments in turn to sub_804151C, with R4
 * saved on the guest stack so it can hold the second argument across the first call. Cycles are
 * charged and events serviced as in the other recompiled routines. The routine returns through the
 * popped R14.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_804151C on the incoming R1 with R1 = 47, then on the incoming R0 with R1 = 48,
        /// both times with R2 = 1. R4 is pushed so it can hold R0 across the first call.
        /// </summary>
        public static void sub_8041D00 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _orig = ctx.R13;
            uint _sp = _orig;
            _sp = _sp + unchecked((uint)(-8));
            Memory.Write32(_sp, ctx.R4);
            Memory.Write32(_sp + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = _orig + unchecked((uint)(-8));
            // R0 would be overwritten by the first call's setup, so it is copied into R4 first. R4
            // was pushed above for this reason.
            ctx.R4 = ctx.R0;
            // R1 is moved into R0 by adding zero, which always clears C and V. N and Z are then
            // set by the R2 load.
            uint dst16 = ctx.R1; uint src16 = 0u;
            uint tmp32 = dst16 + src16;
            ctx.C = tmp32 < dst16;
            ctx.V = ((int)((dst16 ^ tmp32) & (src16 ^ tmp32))) < 0;
            ctx.R0 = tmp32;
            ctx.R1 = 47u;
            tmp32 = 1u;
            ctx.N = (int)tmp32 < 0;
            ctx.Z = tmp32 == 0;
            ctx.R2 = tmp32;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487311u;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487310u)) return;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            dst16 = ctx.R4; src16 = 0u;
            tmp32 = dst16 + src16;
            ctx.C = tmp32 < dst16;
            ctx.V = ((int)((dst16 ^ tmp32) & (src16 ^ tmp32))) < 0;
            ctx.R0 = tmp32;
            ctx.R1 = 48u;
            tmp32 = 1u;
            ctx.N = (int)tmp32 < 0;
            ctx.Z = tmp32 == 0;
            ctx.R2 = tmp32;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487321u;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487320u)) return;
            Cycles += (2+CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            // R4 is popped before the return value, matching the push order. This gives the caller
            // back its own R4.
            ctx.R4 = Memory.Read32(_sp, 1191200512u);
            ctx.R13 = _sp1 + 4;
            var _sp2 = ctx.R13;
            _sp = _sp2;
            ctx.R0 = Memory.Read32(_sp, 0u);
            ctx.R13 = _sp2 + 4;
            uint _t = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc)
            {
                // A masked target within 28 bytes starting at 134487298 throws JumpError. Any
                // other target that differs from the entry R14 goes to IndirectJump.
                if ((_t & ~1u) - 134487298u < 28u) throw Recomp.JumpError("sub_8041D00", 134487324u, _t);
                Recomp.IndirectJump(ctx, _t);
            }
        }
    }
} // partial class Funcs
