/*
 * Copies one 4-byte entry, as two 16-bit halves, from a table at 0x80D3F14 into the buffer at R1.
 * The entry is picked by the low byte of R0. The method then returns through the address in R14.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
    public static void GetDungeonCoords(LibRecomp.RecompContext ctx) {
        uint _linkReg = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 3, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // Shifting left by 24 and then right by 22 keeps only the low byte of R0 and multiplies it
        // by 4. For example, R0 = 0x105 gives 5 * 4 = 20.
        ctx.R0 = ctx.R0 << 24;
        ctx.R2 = 0x80D3F14;
        ctx.R0 = ctx.R0 >> 22;
        {
            uint t4 = ctx.R0;
            uint t5 = ctx.R2;
            uint t6 = t4 + t5;
            ctx.N = (int)(t6) < 0;
            ctx.Z = t6 == 0;
            ctx.C = t6 < t4;
            ctx.V = (int)((t4 ^ t6) & (t5 ^ t6)) < 0;
            ctx.R0 = t6;
        }
        ctx.R2 = Loads.Halfword(ctx.R0, 0x88408840U);
        Memory.Write16(ctx.R1, (ushort)(ctx.R2));
        ctx.R0 = Loads.Halfword(ctx.R0 + 0x2u, 0x47704770U);
        Memory.Write16(ctx.R1 + 0x2u, (ushort)(ctx.R0));
        uint _target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
        // A return to the link address captured at entry just ends the method. Any other target
        // inside this method's own range throws, and anything else is handed to IndirectJump.
        if ((_target & ~1u) != _linkReg) {
            if ((_target & ~1u) - 0x8010d8eu < 0x16) {
                throw Recomp.JumpError("GetDungeonCoords", 134286748, _target);
            }
            Recomp.IndirectJump(ctx, _target);
        }
    }
}
}
