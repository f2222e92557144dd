/*
 * Calls sub_8049BB0 once for each pair of a column in R0 from 0 to 55 and a row in R1 from 0 to
 * 31, 1792 calls in all. R4, R5, R6 and R14 are pushed on entry, and R4 to R6 are restored on
 * exit. Cycle costs accumulate in Scheduler.Cycles, and HandleEvents runs whenever the count
 * reaches Scheduler.NextEvent.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Recomp;
using AGBModern;

public unsafe static partial class Funcs {

    public static partial class Original {

        public static void sub_8049B8C(RecompContext ctx) {
            // The entry return address is kept so the final pop can be compared against it; bit 0
            // is masked off because it only marks Thumb state.
            uint dispatchReturnTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint wramAddress = ctx.R13;
            uint stackAddress = wramAddress - 16u;
            Memory.Write32(stackAddress, ctx.R4);
            Memory.Write32(stackAddress + 4u, ctx.R5);
            Memory.Write32(stackAddress + 8u, ctx.R6);
            Memory.Write32(stackAddress + 12u, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackAddress, 4);
            ctx.R13 = wramAddress - 16u;
            ctx.R5 = 0;
            while (true) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // @recomp rom 0x08049b90
                ctx.R4 = 0;
                // R6 holds the next row number, and R5 is set from it once the column loop ends.
                ctx.R6 = ctx.R5 + 1u;
                while (true) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // @recomp rom 0x08049b94
                    ctx.R0 = ctx.R4;
                    { uint lhs=ctx.R5, rhs=0u, res=lhs+rhs; ctx.N=(int)res<0; ctx.Z=res==0; ctx.C=res<lhs; ctx.V=(int)((lhs^res)&(rhs^res))<0; ctx.R1=res; }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // @recomp rom 0x08049b98
                    ctx.R14 = 0x08049B9D;
                    Funcs.sub_8049BB0(ctx);
                    // If an unwind is in progress and cannot resume after this call, the function
                    // returns at once without popping the stack.
                    if (IsUnwinding && !TryResumeAt(0x08049B9C)) {
                        return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    { uint lhs=ctx.R4, rhs=0x37u, res=lhs-rhs; ctx.N=(int)res<0; ctx.Z=res==0; ctx.V=(int)((lhs^rhs)&(lhs^res))<0; }
                    // A signed greater-than test: after column 55, R4 becomes 56, Z is false and N
                    // equals V, so the loop ends.
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R6;
                { uint lhs=ctx.R5, rhs=0x1Fu, res=lhs-rhs; ctx.N=(int)res<0; ctx.Z=res==0; ctx.C=lhs>=rhs; ctx.V=(int)((lhs^rhs)&(lhs^res))<0; }
                // The same test for rows: R5 reaching 32 ends the outer loop.
                if (ctx.Z == false && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pr = ctx.R13;
            uint popAddress = pr;
            ctx.R4 = Memory.Read32(popAddress, 0x47004700u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 0x47004700u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = pr + 12u;
            uint pclr = ctx.R13;
            uint popAddress0 = pclr;
            // The saved R14 is popped into R0 and then used as the branch target.
            ctx.R0 = Memory.Read32(popAddress0, 0);
            ctx.R13 = pclr + 4u;
            uint tb = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tb, (tb & 1u) != 0u);
            // A target equal to the entry return address is a plain return; other targets go to
            // IndirectJump, except those in the 0x20 bytes from 0x08049B8E, which throw JumpError.
            if ((tb & 0xFFFFFFFEu) != dispatchReturnTarget) {
                if ((tb & 0xFFFFFFFEu) - 0x08049B8Eu < 0x20u) throw JumpError("sub_8049B8C", 0x08049BACu, tb);
                IndirectJump(ctx, tb);
            }
        }
    }
}
