/*
 * Forwards its three arguments to sub_80A14E8, moved up one register, with R0 set to 0 and the
 * first argument cut to its low byte, and passes the callee's R0 back unchanged.
 */
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A1440(RecompContext ctx)
        {
            // Kept so the epilogue can tell a normal return from a changed return address.
            uint savedLR = ctx.R14 & ~1u;
            Cycles += ROMFetch(9, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            // push {r4, r5, lr}
            {
                uint _rb = (ctx.R13);
                uint _ra = _rb - 12;
                Write32(_ra, ctx.R4);
                _ra += 4;
                Write32(_ra, ctx.R5);
                _ra += 4;
                Write32(_ra, ctx.R14);
                Cycles -= SequentialSaving(_rb - 12, 3);
                ctx.R13 = _rb - 12;
            }
            // R4 and R5 are used only as scratch here; the push above lets the epilogue restore
            // the caller's values.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R2;
            // A logical shift left and then right by 24 zero-extends the low byte, so 0x1234
            // becomes 0x34.
            ctx.R4 <<= 24;
            ctx.R4 >>= 24;
            // Callee arguments are R0 = 0, R1 = the byte, R2 = the entry R1 and R3 = the entry R2.
            ctx.R0 = 0;
            ctx.R1 = ctx.R4;
            ctx.R2 = (uint)unchecked((int)ctx.R5 + (int)0);
            ctx.N = unchecked((int)ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = ctx.R2 < ctx.R5;
            ctx.V = (int)(((ctx.R5 ^ ctx.R2) & (uint)(0 ^ ctx.R2))) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878295;
            Funcs.sub_80A14E8(ctx);
            // When unwinding cannot resume at the return point, it returns without popping the
            // saved registers.
            if (IsUnwinding && !TryResumeAt(134878294))
                return;
            // pop {r4, r5}, then return through r1
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint _rb = (ctx.R13);
                uint _ra = _rb + 0;
                ctx.R4 = Read32(_ra, 1191724808u);
                _ra += 4;
                ctx.R5 = Read32(_ra, 1191724808u);
                _ra += 4;
                // The return address is popped into R1, so R1 is not preserved, while R0 still
                // holds sub_80A14E8's result.
                ctx.R1 = Read32(_ra, 3039868208u);
                uint _v = ctx.R1;
                ctx.R13 = _rb + 12;
                Cycles -= SequentialSaving(_rb, 2);
                Cycles += JumpCycles(_v, (_v & 1u) != 0);
                if ((_v & ~1u) != savedLR)
                {
                    // The unsigned range test matches only 134878274 through 134878299, which
                    // holds this function's return point 134878294; such targets throw JumpError,
                    // and other mismatches go through IndirectJump.
                    if ((_v & ~1u) - 134878274u < 26)
                    {
                        throw JumpError("sub_80A1440", 134878298, _v);
                    }
                    IndirectJump(ctx, _v);
                }
            }
        }
    }
}
