/*
 * Saves R4 and R14 and passes MemoryFill16 the 16 halfwords at offset 0x5C of the structure whose
 * pointer is read through R4. It then writes three 8-byte entries from offset 0x1C: (word, 5),
 * (word, 6) and (0, 1), where each word is copied from a constant address. There is no selection
 * search and no write at 0x14 or 0x18. It returns by popping the saved R14 into R0.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Arithmetic;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static void CreateWigglytuffConfirmFriendAreaMenu(RecompContext ctx)
        {
            var lr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            var sp = ctx.R13;

            // Prolog:
            Write32(sp - 8 + 0, ctx.R4);
            Write32(sp - 8 + 4, ctx.R14);
            Cycles -= SequentialSaving(sp - 8, 2);
            ctx.R13 = sp - 8;

            ctx.R4 = 0x203B290;
            ctx.R0 = Word(ctx.R4 + 0x0, 0x21002100);
            ctx.R0 = Add(ctx.R0, 0x5C, out ctx.C, out ctx.V);
            ctx.R1 = 0x0;
            ctx.N = (int)(ctx.R2 = 0x10) < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // If the scheduler is unwinding and cannot resume at this return point, the routine
            // returns at once with R13 still lowered by 8.
            ctx.R14 = 0x8022431;
            Funcs.MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x8022430))
                return;

            Cycles += 7 + ROMFetch(2, 4, 5, 8, 3);
            ctx.R1 = Word(ctx.R4 + 0x0, 0x48084808);
            ctx.R3 = 0x0;
            ctx.R0 = 0x80D4920;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20052005);
            Write32(ctx.R1 + 0x1C, ctx.R0);
            ctx.R0 = 0x5;
            Write32(ctx.R1 + 0x20, ctx.R0);
            ctx.R2 = 0x1;
            ctx.R0 = 0x80D4928;
            ctx.R0 = Word(ctx.R0 + 0x0, 0x20062006);
            Write32(ctx.R1 + 0x24, ctx.R0);
            ctx.N = (int)(ctx.R0 = 0x6) < 0;
            ctx.Z = ctx.R0 == 0;
            Write32(ctx.R1 + 0x28, ctx.R0);
            Write32(ctx.R1 + 0x2C, ctx.R3);
            Write32(ctx.R1 + 0x30, ctx.R2);
            // Only R4 is restored. The saved R14 is popped into R0 and compared with the entry
            // R14: a match returns directly, a target in the checked range raises JumpError, and
            // anything else goes through IndirectJump.
            var spBefore_pop = ctx.R13;
            ctx.R4 = Read32(spBefore_pop + 0, 0x47004700);
            ctx.R13 = spBefore_pop + 4;
            var jumpTarget_ = ctx.R13; ctx.R13 += 4;
            var jumpPointer = ctx.R0 = Read32(jumpTarget_ + 0, 0xB290B290);
            Cycles += JumpCycles(jumpPointer, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != lr)
            {
                if ((jumpPointer & 0xFFFFFFFE) is >= 0x8022422 and < 0x8022460)
                {
                    throw JumpError("CreateWigglytuffConfirmFriendAreaMenu", 0x8022452, jumpPointer);
                }
                IndirectJump(ctx, jumpPointer);
            }
        }
    }
}
