/*
 * Checks whether the signed halfword at the start of the record in R1 equals 1. Only in that case
 * does it pass the record's next signed halfword to sub_80A8BBC, then hand the sign-extended
 * result, with the sign-extended low half of the incoming R0, to sub_809AB4C. R4 and the return
 * address are saved around this work.
 */
using System.Runtime;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A2500(RecompContext ctx)
        {
            ulong startPc = ctx.R14 & ~1UL;
            Scheduler.Cycles += (1 + ROMFetch(2, 1, 2, 0, 1));
            if(Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            uint frame = stackTop - 8;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stackTop - 8;
            ctx.R4 = ctx.R0;
            ctx.R2 = 0;
            // Any value other than 1, including negative halfwords, skips straight to the epilogue
            // after charging one fetch.
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3507212555u);
            uint left = ctx.R0;
            uint right = 1;
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += (1 + ROMFetch(3, 0, 2, 0, 1));
                // Keeps only the low 16 bits of the incoming R0, sign-extended, so 131071 becomes
                // -1 while 100 stays 100. R4 carries this value across the first call.
                ctx.R4 <<= 16;
                uint extended = (uint)((int)ctx.R4 >> 16);
                ctx.C = (ctx.R4 & 0x8000) != 0;
                ctx.R4 = extended;
                result = 2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                // The halfword at R1+2 is the argument passed to sub_80A8BBC.
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 4216519506u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134882585;
                Funcs.sub_80A8BBC(ctx);
                if (IsUnwinding)
                {
                    // If the callee is unwinding and TryResumeAt rejects the resume value, this
                    // method returns at once and skips the pops below.
                    if (!TryResumeAt(134882584)) return;
                }
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // The callee's result is narrowed to a signed 16-bit value in R1, and the saved
                // first argument goes into R0 for sub_809AB4C.
                ctx.R1 <<= 16;
                ctx.R1 = (uint)((int)ctx.R1 >> 16);
                left = ctx.R4;
                right = 0;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134882597;
                Funcs.sub_809AB4C(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(134882596)) return;
                }
            }
            Scheduler.Cycles += (2 + ROMFetch(0, 0, 1, 1, 1));
            uint savedSlot = ctx.R13;
            // Pops R4 and then the return address. The return address lands in R0, so on return R0
            // holds that address rather than a callee result.
            ctx.R4 = Read32(savedSlot, 1191200512u);
            ctx.R13 = savedSlot + 4;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            uint aligned = target & ~1u;
            // Returning to startPc is a plain C# return. A target inside this method's 40-byte
            // range from 134882562 throws JumpError, and any other target goes to IndirectJump.
            if (aligned != startPc)
            {
                if (aligned >= 134882562 && aligned < 134882562 + 40)
                {
                    throw Recomp.JumpError("sub_80A2500", 134882600u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        } /* end sub_80A2500(...) */
    } /* end class Original */
} /* end class Funcs */
