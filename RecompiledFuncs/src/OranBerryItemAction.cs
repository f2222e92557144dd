/*
 * Loads two sign-extended halfwords from adjacent fixed ROM addresses into R2 and R3, stores 1 in
 * the stack argument slot, and calls HealTargetHP with R0 and R1 passed through. R4 and the link
 * are pushed first, because R4 serves as the zero offset, and both are restored before the routine
 * returns through the popped link.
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
        public static void OranBerryItemAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 4 + CPUTiming.ROMFetch(2, 4, 6, 1, 3);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp_minus_8 = sp - 8;
            Write32(sp_minus_8, ctx.R4);
            Write32(sp_minus_8 + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp_minus_8, 2);
            ctx.R13 = sp - 8;
            ctx.R13 -= 4;
            ctx.R2 = 0x080F4FB6u;
            ctx.R3 = 0;
            // R3 is zero, so this reads exactly the halfword at the fixed address; a stored 0x8000
            // gives 0xFFFF8000.
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x24002400u);
            ctx.R3 = 0x080F4FB8u;
            ctx.R4 = 0;
            // The second halfword sits 2 bytes past the first; R4 is reused as the offset, which
            // is why it was pushed.
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 0x94009400u);
            // Sets N and Z from the value 1 (both false), then the 1 goes to the stack slot at the
            // stack pointer, below the saved R4.
            uint local_r4 = 1u;
            ctx.N = (int)local_r4 < 0;
            ctx.Z = local_r4 == 0;
            ctx.R4 = local_r4;
            Write32(ctx.R13, ctx.R4);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804838D;
            Funcs.HealTargetHP(ctx);
            if (IsUnwinding && !TryResumeAt(0x0804838C))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Skips the argument word before popping the saved R4 and the link, matching the
            // prologue's layout.
            ctx.R13 = ctx.R13 + 4;
            uint sp_offset_0 = ctx.R13;
            uint pop_0 = sp_offset_0;
            ctx.R4 = Read32(pop_0, 0x47004700u);
            ctx.R13 = sp_offset_0 + 4;
            uint sp_offset_4 = ctx.R13;
            ctx.R0 = Read32(sp_offset_4, 0x4FB64FB6u);
            ctx.R13 = sp_offset_4 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // 38-byte window from 0x8048376; the call's resume point 0x804838C gives 22 and
                // throws.
                if ((target & ~1u) - 0x8048376 < 38u) throw JumpError("OranBerryItemAction", 0x8048392, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
