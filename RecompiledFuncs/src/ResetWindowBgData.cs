/*
 * Fills a block of halfwords with 0xF0F0 while charging emulated cycles to the scheduler, then
 * returns through the link value saved on the stack. Pending events run whenever the cycle count
 * reaches the scheduler's next event.
 */
using LibRecomp;
using AGBModern;

// AGBModernProject/graphics
// This file contains the recompiled implementation of ResetWindowBgData

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ResetWindowBgData(RecompContext ctx) {
            // Bit 0 is cleared so that the final comparison ignores the Thumb flag of the return
            // address.
            uint returnTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // The pushed link value is popped into R0 at the end and used as the jump target.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R1 = 0x03000E94u;
            ctx.R2 = 0x0000F0F0u;
            ctx.R3 = 0x000000A0u;
            // 0xA0 << 1 gives 320, so the first store lands at 0x03000FD4.
            ctx.R3 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R3;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 -= 2;
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                // The signed less-than test (N != V) ends the loop only after the store at R1
                // itself, so 161 halfwords are written, from R1 to R1+320 inclusive.
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _tSrc = ctx.R13;
            ctx.R0 = Memory.Read32(_tSrc, 0x0E940E94u);
            ctx.R13 = _tSrc + 4;
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
            uint _prePc = _target & ~1u;
            // A target equal to the entry return address is a plain return. Any other target goes
            // through IndirectJump, except targets from 0x0800898E to 0x080089AB, which raise a
            // jump error.
            if (_prePc != returnTarget) {
                if (_prePc >= 0x0800898Eu && _prePc <= 0x080089ABu)
                    throw Recomp.JumpError("ResetWindowBgData", 0x080089A2u, _target);
                Recomp.IndirectJump(ctx, _target);
                return;
            }
        }
    }
}
