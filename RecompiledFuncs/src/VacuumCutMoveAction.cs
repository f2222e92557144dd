/*
 * Calls sub_8055864_Async with the caller's R0–R2, a signed halfword read from a fixed address as
 * R3, and the caller's R3 moved onto the stack as a fifth argument. It then turns the call's
 * result into 0 or 1. R4, R5 and R14 are saved around the call, and four extra stack bytes hold
 * the moved argument until the call returns.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void VacuumCutMoveAction(RecompContext ctx)
            {
                uint r269 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r270 = ctx.R13;
                uint r271 = r270 - 12;
                Memory.Write32(r271, ctx.R4);
                Memory.Write32(r271 + 4, ctx.R5);
                Memory.Write32(r271 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r271, 3);
                ctx.R13 = r270 - 12;
                ctx.R13 = ((ctx.R13 - 4));
                ctx.R4 = 0x80F4F80;
                ctx.R5 = 0;
                // This is a sign-extending load: a stored 0xFFFF yields 0xFFFFFFFF in R4.
                ctx.R4 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 0x1C231C23);
                // The caller's R3 must be stored before R3 is overwritten with the halfword.
                Memory.Write32(ctx.R13, ctx.R3);
                uint r276 = ctx.R4;
                uint r278 = 0;
                uint r277 = r276 + r278;
                ctx.N = (int)(r277) < 0;
                ctx.Z = r277 == 0;
                ctx.C = r277 < r276;
                ctx.V = (int)((r276 ^ r277) & (r278 ^ r277)) < 0;
                ctx.R3 = r277;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C1CE | 1;
                Funcs.sub_8055864_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C1CE))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R1 = ctx.R0;
                uint r284 = ctx.R1;
                uint r286 = 0;
                uint r285 = r286 - r284;
                ctx.V = (int)((r286 ^ r284) & (r286 ^ r285)) < 0;
                ctx.R0 = r285;
                ctx.R0 = ctx.R0 | ctx.R1;
                // (0 − x) | x has bit 31 set for every nonzero x, so the shift yields 1 for
                // nonzero and 0 for zero. For example, x = 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF,
                // which shifts to 1, while x = 0 stays 0.
                uint r290 = ctx.R0 >> 31;
                ctx.N = (int)(r290) < 0;
                ctx.Z = r290 == 0;
                ctx.C = (ctx.R0 & 0x40000000) != 0;
                ctx.R0 = r290;
                // Releases the four-byte argument slot before popping R4 and R5.
                ctx.R13 = ctx.R13 + 4;
                uint r294 = ctx.R13;
                uint r295 = r294;
                ctx.R4 = Memory.Read32(r295, 0x47084708);
                ctx.R5 = Memory.Read32(r295 + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r295, 2);
                ctx.R13 = r294 + 8;
                uint r299 = ctx.R13;
                uint r300 = r299;
                // The return address lands in R1, leaving the 0/1 result in R0.
                ctx.R1 = ((Memory.Read32(r300)));
                ctx.R13 = r299 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r269) { /*tail*/return; }
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C1BE && (ctx.R1 & 0xFFFFFFFE) <= 0x805C1E3) throw Recomp.JumpError("VacuumCutMoveAction", 0x805C1DC, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
