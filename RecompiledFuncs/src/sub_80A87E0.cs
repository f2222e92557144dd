/*
 * Returns 1 or 0 in R0 after a conditional two-step action on one 496-byte table entry, found as
 * in the sibling functions. An entry whose signed halfword at offset 2 is -1 returns 0 at once.
 * Otherwise ScriptSpecialTextHandler2 runs with R0 = 7, R1 = 0 and R2 = the caller's R1. If the
 * low byte of its R0 result is zero, the method returns 0. If not, it calls sub_809CD8C with
 * entry+288 and 5 and returns 1.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A87E0(RecompContext ctx)
        {
            uint sourceReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spPush = ctx.R13;
            uint pushBase = spPush - 8u;
            // R4 is pushed because it holds the entry address across both calls.
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
            ctx.R13 = spPush - 8u;
            // The caller's R1 is saved in R3 until it becomes the R2 argument.
            ctx.R3 = ctx.R1;
            ctx.R0 = (uint)ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R0 = 2u;
            // The halfword at entry+2 is compared with 0xFFFFFFFF. Equality sends control straight
            // to the shared R0 = 0 tail.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // handled becomes true only on the path that returns 1. The -1 exit and the zero-byte
            // exit both reach the block that sets R0 = 0.
            bool handled = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 7u;
                // R0 = 7 and R1 = 0, then the add of 0 copies the caller's R1 into R2 with N and Z
                // set from it.
                ctx.R1 = 0u;
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R2 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134907915u;
                Funcs.ScriptSpecialTextHandler2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907914)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result. A return of 0x100
                // counts as zero, while 0x01 counts as nonzero.
                ctx.R0 = (uint)ctx.R0 << 24;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint res = lhs - rhs;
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
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = 144u;
                    // 144<<1 = 288. R0 becomes entry+288; only C and V are updated by this add.
                    ctx.R1 = ctx.R1 << 1;
                    {
                        uint lhs = ctx.R4;
                        uint rhs = ctx.R1;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                    }
                    {
                        // R1 = 5 sets N and Z as a flag-setting move; C and V keep the values from
                        // the preceding add.
                        uint res = 5u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.R1 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134907933u;
                    Funcs.sub_809CD8C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907932)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // R0 = 1 is the result for this path, and handled then skips the zero
                        // tail.
                        uint res = 1u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    handled = true;
                }
            }
            if (!handled)
            {
                // R0 = 0 with N and Z set from it is the result for both early exits.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint res = 0u;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.R0 = res;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp0 = ctx.R13;
            // R4 is popped first and the link value goes into R1, which leaves the 0 or 1 result
            // in R0 for the caller.
            ctx.R4 = Memory.Read32(sp0, 1191724808u);
            ctx.R13 = sp0 + 4u;
            uint sp1 = ctx.R13;
            ctx.R1 = Memory.Read32(sp1, 3036722432u);
            ctx.R13 = sp1 + 4u;
            {
                uint targetAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1u) != 0u);
                // A mismatched target inside the 74-byte window starting at 134907874 throws
                // JumpError. Any other mismatched target goes through IndirectJump.
                if ((targetAddress & ~1u) != sourceReturnAddress)
                {
                    if ((targetAddress & ~1u) - 134907874u < 74u) throw Recomp.JumpError("sub_80A87E0", 134907946u, targetAddress);
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
