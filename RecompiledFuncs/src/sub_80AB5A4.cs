/*
 * Stores -1 at offset 36 and 0xFF at offset 40 from a base obtained through Word, then writes 0, 0
 * and -1 into three consecutive 12-byte entries starting at a second base. Registers, flags and
 * the stack live in ctx, cycle costs accumulate in Cycles, and HandleEvents runs whenever Cycles
 * reaches NextEvent. The pushed R14 is popped at the end to choose between returning and an
 * indirect jump.
 */
using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80AB5A4(RecompContext ctx)
        {
            uint RA = (uint)((ctx.R14) & 4294967294);
            Cycles += 3 + ROMFetch( 4, 4, 3, 3, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32((uint)(sp - 0x4), (uint)(ctx.R14));
            ctx.R13 = sp - 0x4;
            ctx.R3 = 0x3001B80;
            ctx.R0 = Word(ctx.R3, 0x42524252);
            ctx.R2 = 0x1;
            // 0 - 1 wraps to 0xFFFFFFFF, the -1 stored below.
            ctx.R2 = (uint)(0 - ctx.R2);
            Write32((uint)(ctx.R0 + 36), ctx.R2);
            ctx.R0 = (uint)(ctx.R0 + 40);
            ctx.R1 = 0xFF;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = Word(ctx.R3, 0x20022002);
            ctx.R1 = 0;
            ctx.R0 = 0x2;
            while (true)
            {
                Cycles += ROMFetch( 3, 1, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32((uint)(ctx.R3 + 8), ctx.R2);
                Write32((uint)(ctx.R3), ctx.R1);
                Write32((uint)(ctx.R3 + 4), ctx.R1);
                // R0 goes 2, 1, 0, then 0xFFFFFFFF, so the body runs three times and covers 36
                // bytes.
                ctx.R0 -= 1;
                ctx.R3 = (uint)(ctx.R3 + 12);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint result = lhs - rhs;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // N differing from V means R0 is now signed-negative, which ends the loop.
                if (ctx.N != ctx.V) break;
                Cycles += ROMFetch( 1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch( 0, 0, 1, 0, 1);
            uint sp_0 = ctx.R13;
            uint addr = (uint)sp_0;
            ctx.R0 = Read32(addr + 0, 0);
            ctx.R13 = sp_0 + 0x4;
            uint tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1) != 0);
            // The return address is compared with bit 0 cleared, matching RA.
            if ((tmp & 4294967294) == RA) return;
            // Targets inside the 0x2E-byte window starting at 134919590 throw JumpError, and all
            // other targets go to IndirectJump.
            if ((tmp & 4294967294) - 134919590 < 0x2E) throw JumpError(nameof(sub_80AB5A4), 134919628, tmp);
            IndirectJump(ctx, tmp);
        }
    }
}
