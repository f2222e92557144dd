using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Clears mask bits on one 496-byte table entry, using the same lookup and -1 skip test as
        /// sub_80A86C8. R0 is the 16-bit index and R1, kept in R5, is the mask. When the halfword
        /// at entry+316 is zero and mask bits 12 or 13 are set, sub_80AB5A4 runs first. On every
        /// path past the -1 check, the mask bits are then cleared from the word at entry+284 and
        /// sub_80A6688 is called with entry+368.
        /// </summary>
        public static void sub_80A8750(RecompContext ctx)
        {
            uint sourceReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spPush = ctx.R13;
            // R4 and R5 are pushed because they hold the entry address and the mask across both
            // calls.
            uint pushBase = spPush - 12u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = spPush - 12u;
            ctx.R5 = ctx.R1;
            // The sign extension means index 0xFFFF becomes -1. Its offset 31*-1*16 = -496 wraps,
            // so that entry lies just below the base.
            ctx.R0 = (uint)ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R0 = 2u;
            // The halfword at entry+2 is compared with R0 = 0xFFFFFFFF, and Z is set only for -1,
            // which sends control straight to the epilogue.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R1 = 158u;
                // 158<<1 = 316; only whether this halfword is zero matters here.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R2 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3506884870u);
                {
                    uint lhs = ctx.R0;
                    uint res = lhs;
                    ctx.Z = res == 0u;
                }
                // A nonzero halfword skips the sub_80AB5A4 test entirely. No record-reset path
                // exists in this method.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 192u;
                    // 192<<6 = 12288, bits 12 and 13 of the mask. sub_80AB5A4 is entered with
                    // those masked bits in R0.
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134907789u;
                        Funcs.sub_80AB5A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907788)) return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                ctx.R1 = 142u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R0, 1610702849u);
                // Only the mask's bits are cleared. A zero mask still rewrites the word unchanged
                // and still leads to the sub_80A6688 call.
                ctx.R1 = ctx.R1 & ~ctx.R5;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = 184u;
                // 184<<1 = 368, the address passed to sub_80A6688.
                ctx.R2 = ctx.R2 << 1;
                {
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R2;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134907811u;
                Funcs.sub_80A6688(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907810)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp0 = ctx.R13;
            ctx.R4 = Memory.Read32(sp0, 1191200512u);
            ctx.R5 = Memory.Read32(sp0 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 2);
            ctx.R13 = sp0 + 8u;
            uint sp1 = ctx.R13;
            // After R4 and R5 are restored, the saved link value is popped into R0, overwriting
            // any value left there by sub_80A6688.
            ctx.R0 = Memory.Read32(sp1, 461642628u);
            ctx.R13 = sp1 + 4u;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1u) != 0u);
                // A mismatched target inside the 90-byte window starting at 134907730 throws
                // JumpError. Any other mismatched target goes through IndirectJump.
                if ((targetAddress & ~1u) != sourceReturnAddress)
                {
                    if ((targetAddress & ~1u) - 134907730u < 90u) throw Recomp.JumpError("sub_80A8750", 134907814u, targetAddress);
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
