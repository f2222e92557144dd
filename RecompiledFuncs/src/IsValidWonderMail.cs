/*
 * Checks the record whose address arrives in R0 and returns a byte result in R0. If the record's
 * first byte is not 5, the result is 0. Otherwise ValidateWonderMail is called with the same
 * address and the low byte of its R0 is returned. The return address is pushed on the emulated
 * stack at entry and popped into R1 to leave.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void IsValidWonderMail(RecompContext ctx)
        {
            uint origR14 = ctx.R14 & ~1u; // Everything but the thumb bit
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            {
                var __addr = ctx.R13;
                Write32(__addr - 0x4u, ctx.R14);
                ctx.R13 = ctx.R13 - 0x4u;
            }
            // The record address is kept in R1 because R0 is reused for the byte read from it.
            ctx.R1 = ctx.R0;
            ctx.R0 = Read8(ctx.R1, 0xD105D105u);
            ctx.R0 = ctx.R0;
            {
                var __tmp = ((ctx.R0) - ((uint)(0x5)));
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R0) >= ((uint)(0x5));
                ctx.V = (int)(((ctx.R0) ^ (((uint)(0x5)))) & ((ctx.R0) ^ (__tmp))) < 0;
            }
            // Any first byte other than 5 skips the call and takes the path that returns 0.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_0_32;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // Adding 0 copies the address back into R0 as the argument, and sets flags as the
                // add step does.
                var __tmp = ((ctx.R1) + (0x0u));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = __tmp < ctx.R1;
                ctx.V = (int)(((ctx.R1) ^ (__tmp)) & ((0x0u) ^ (__tmp))) < 0;
                ctx.R0 = __tmp;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80959D1u;
            Funcs.ValidateWonderMail(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80959D0u)) return;
          label_48_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Keeps only the low 8 bits of ValidateWonderMail's result; for example 0x101 becomes
            // 0x01.
            ctx.R0 = ctx.R0 << 24;
            {
                var __tmp = ctx.R0 >> 24;
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R0 & 8388608u) != 0;
                ctx.R0 = __tmp;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_0_54;
          label_0_32:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The rejected case: R0 = 0, with N and Z set as a move step sets them.
            ctx.R0 = 0x0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
          label_0_54:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var __addr = ctx.R13;
                // Both paths meet here. The pushed return address is popped into R1, and SP is
                // raised by 4.
                ctx.R1 = Read32(__addr + 0x0u, 0xB570B570u);
                ctx.R13 = __addr + 0x4u;
            }
            var __target = (ctx.R1 & ~1u);
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) > 0);
            // Returning to the entry R14 ends the method. Targets from 0x80959C2 to 0x80959DB
            // raise JumpError, and others go through IndirectJump.
            if (__target != origR14)
            {
                if (__target is >= 0x80959C2 and <= 0x80959DB)
                {
                    throw LibRecomp.Recomp.JumpError("IsValidWonderMail", 0x80959DAu, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
