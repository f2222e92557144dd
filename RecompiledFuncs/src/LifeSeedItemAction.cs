/*
 * Calls HealTargetHP with R0 and R1 passed through, R2 set to zero, and R3 set to a sign-extended
 * halfword read from a fixed ROM address. A word holding 1 is placed at the stack pointer. R4 is
 * pushed with the link because the routine uses it as a zero offset, and both are popped before
 * returning through the saved link.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void LifeSeedItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(3, 3, 4, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp_minus_8 = sp - 8;
            Write32(sp_minus_8, ctx.R4);
            Write32(sp_minus_8 + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_minus_8, 2);
            ctx.R13 = sp - 8;
            // Reserves one extra word at the stack pointer, the slot where the first argument
            // beyond R0–R3 goes under the ARM calling convention.
            ctx.R13 -= 4;
            ctx.R2 = 0x080F4FBEu;
            ctx.R4 = 0;
            // The load is sign-extended, so a stored 0xFFFF reads as 0xFFFFFFFF.
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x92009200u);
            ctx.R2 = 1;
            // The 1 must be stored before R2 is cleared below, because both values pass through
            // R2.
            Write32(ctx.R13, ctx.R2);
            uint local_r2 = 0u;
            ctx.N = (int)local_r2 < 0;
            ctx.Z = local_r2 == 0;
            ctx.R2 = local_r2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080483E9;
            Funcs.HealTargetHP(ctx);
            if (IsUnwinding && !TryResumeAt(0x080483E8))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the argument word so the next two pops reach the saved R4 and then the
            // saved link.
            ctx.R13 = ctx.R13 + 4;
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            ctx.R4 = Read32(pop_0, 0x47004700u);
            ctx.R13 = sp_offset_0 + 4;
            uint sp_offset_4 = ctx.R13;
            ctx.R0 = Read32(sp_offset_4, 0x4FBE4FBEu);
            ctx.R13 = sp_offset_4 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // This window is wider, 30 bytes from 0x80483D6, and includes the resume point
                // 0x080483E8.
                if ((target & ~1u) - 0x80483D6 < 30u) throw JumpError("LifeSeedItemAction", 0x80483EE, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
