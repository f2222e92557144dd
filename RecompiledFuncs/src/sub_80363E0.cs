/*
 * Returns a 0 or 1 flag in R0 based on the pointer stored at 0x0203B34C. The result is 0 when that
 * pointer is null or when the word it points to equals 12, and 1 otherwise. Only LR is pushed, and
 * it is popped into R1 for the return jump so that R0 keeps the result.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80363E0(RecompContext ctx) {
            uint savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint frameAddr = ctx.R13 - 4;
                Memory.Write32(frameAddr, ctx.R14);
                ctx.R13 = frameAddr;
            }
            ctx.R0 = 0x0203B34Cu;
            // A null pointer sets Z, which skips straight to returning 0.
            ctx.R0 = Loads.Word(ctx.R0, 0xD006D006u);
            {
                uint a = ctx.R0;
                uint b2 = 0u;
                uint c = a - b2;
                ctx.Z = (c == 0u);
                ctx.C = (a >= b2);
                ctx.V = ((int)((a ^ b2) & (a ^ c)) < 0);
            }
            // setOne marks the only path that yields 1; every other path falls into the block
            // below that sets R0 = 0.
            bool setOne = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the first word of the pointed-to block and compares it with 12; equality
                // also leads to the zero result.
                ctx.R0 = Loads.Word(ctx.R0, 0xD003D003u);
                {
                    uint a = ctx.R0;
                    uint b2 = 0x0000000Cu;
                    uint c = a - b2;
                    ctx.Z = (c == 0u);
                    ctx.C = (a >= b2);
                    ctx.V = ((int)((a ^ b2) & (a ^ c)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001u;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = (ctx.R0 == 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    setOne = true;
                }
            }
            if (!setOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x00000000u;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0u);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint frameAddr = ctx.R13;
                // Pops the saved LR into R1, leaving R0 intact as the result.
                ctx.R1 = Memory.Read32(frameAddr, 0u);
                ctx.R13 = frameAddr + 4;
            }
            // Targets in the range from 0x080363E2 through the next 27 bytes raise JumpError. Any
            // other target that differs from the entry LR goes to IndirectJump.
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedLr) {
                if ((target & ~1u) - (0x080363EAu - 8u) < 28) throw Recomp.JumpError("sub_80363E0", 0x080363FCu, target);
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
    }
}
