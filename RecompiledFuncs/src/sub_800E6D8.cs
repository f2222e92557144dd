/*
 * Returns in R0 the word at offset 32 of the 0xD0-byte record selected by the index that
 * sub_800E2C0 returns, or -1 when that index is -1. Only the return address is kept on the stack;
 * it is popped into R1, so R1 does not hold the index on return.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_800E6D8(RecompContext ctx)
        {
            uint tgt = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E6DFu;
            Funcs.sub_800E2C0(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E6DEu)) return;
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 0x1;
            // R0 becomes 0xFFFFFFFF (-1) so the index can be compared against it.
            ctx.R0 = 0u - ctx.R0;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                // Only Z is updated by this comparison; N, C and V keep whatever values they had
                // before.
                ctx.Z = (lhs - rhs) == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 1, 3);
                ctx.R2 = 0x203B0CCu;
                ctx.R0 = 0xD0;
                Scheduler.Cycles += Multiply(ctx.R1);
                {
                    // For index 1 the offset is 0xD0 (208), so the result is read from the base
                    // word at 0x203B0CC plus 240.
                    uint result = ctx.R0 * ctx.R1;
                    ctx.R1 = result;
                }
                ctx.R0 = Word(ctx.R2, 0x6A006A00u);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint res = op1 + op2;
                    ctx.N = unchecked((int)res < 0);
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Word(ctx.R0 + 32, 0x47084708u);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // With index -1 the -1 itself becomes the result in R0; the add of zero sets N
                    // and Z from it and clears C and V.
                    uint op1 = ctx.R1;
                    uint op2 = 0x0;
                    uint res = op1 + op2;
                    ctx.N = unchecked((int)res < 0);
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0xB0CCB0CCu);
                ctx.R13 = sp + 4;
            }
            {
                uint dest = ctx.R1;
                Scheduler.Cycles += JumpCycles(dest, (dest & 1u) != 0);
                // A destination other than the caller's return address goes through IndirectJump,
                // except one inside 0x800E6DA to 0x800E6FF, which raises JumpError.
                if ((dest & ~1u) != tgt)
                {
                    if ((dest & ~1u) - 0x800E6DAu < 0x26u) throw JumpError("sub_800E6D8", 0x800E6FAu, dest);
                    IndirectJump(ctx, dest);
                }
            }
        }
    }
}
