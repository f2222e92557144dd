/*
 * Returns 0 or 1 in R0 from several conditions. These are the result of HasCheckpoint, a byte
 * flag, the argument's low byte and a signed halfword compared with 551. It pushes R4–R6 and R14
 * and keeps the pointer address 33797144 in R4. R5 holds the pointer value plus 118424 and R6 the
 * argument byte, because these three registers must outlive the call. The result is 0 only when
 * the halfword at R5 + 20 equals 551, and either HasCheckpoint returned a nonzero low byte or both
 * the byte at offset 1628 and the argument byte are zero. Every other path returns 1.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8083C88(RecompContext ctx)
        {
            uint lr = ctx.R14 & 4294967294u;
            Scheduler.Cycles += /* PUSH */ 5 + CPUTiming.ROMFetch(4, 4, 5, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // R4, R5, R6 and the return address go to four consecutive words below the old
                // stack pointer, lowest register at the lowest address. The epilogue reads them
                // back in the same order.
                uint addr_3000012 = ctx.R13;
                uint addr_3000014 = addr_3000012 - 16u;
                Memory.Write32(addr_3000014, ctx.R4);
                Memory.Write32(addr_3000014 + 4u, ctx.R5);
                Memory.Write32(addr_3000014 + 8u, ctx.R6);
                Memory.Write32(addr_3000014 + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3000014, 4);
                ctx.R13 = addr_3000012 - 16u;
            }
            // The shift left and then right by 24 leaves R6 holding only the argument's low byte,
            // so 0x1FF becomes 0xFF.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R4 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R4, 407181381u);
            ctx.R1 = 118424u;
            // R5 is taken before R0 is reused. It is needed after the call for the halfword at R5
            // + 20.
            ctx.R5 = ctx.R0 + ctx.R1;
            ctx.R1 = 1604u;
            {
                uint tmp2 = ctx.R0;
                uint tmp3 = ctx.R1;
                uint tmp1 = tmp2 + tmp3;
                ctx.N = (int)tmp1 < 0;
                ctx.Z = tmp1 == 0u;
                ctx.C = tmp1 < tmp2;
                ctx.V = (int)((tmp2 ^ tmp1) & (tmp3 ^ tmp1)) < 0;
                ctx.R0 = tmp1;
            }
            // The byte at pointer + 1604 becomes the argument passed to HasCheckpoint in R0.
            ctx.R0 = Memory.Read8(ctx.R0, 4197120554u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134757537u;
            Funcs.HasCheckpoint(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134757536u))
            {
                return;
            }
            Scheduler.Cycles += /* BL */ CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of HasCheckpoint's result decides the branch. A nonzero byte goes
            // straight to the halfword check.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if ((!ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += /* BEQ T */ 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // R4 still holds 33797144 after the call, so the same pointer is read again.
                ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                ctx.R1 = 1628u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3506884870u);
                uint tmp5 = ctx.R0;
                uint tmp6 = 0u;
                uint tmp4 = tmp5 - tmp6;
                ctx.Z = tmp4 == 0u;
                ctx.C = tmp5 >= tmp6;
                ctx.V = (int)((tmp5 ^ tmp6) & (tmp5 ^ tmp4)) < 0;
                // A nonzero byte at pointer + 1628 returns 1 without looking at the halfword.
                if ((!ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto addr_8083CAA;
                }
                Scheduler.Cycles += /* BEQ */ CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp7 = ctx.R6;
                uint tmp8 = 0u;
                uint tmp9 = tmp7 - tmp8;
                ctx.Z = tmp9 == 0u;
                ctx.C = tmp7 >= tmp8;
                ctx.V = (int)((tmp7 ^ tmp8) & (tmp7 ^ tmp9)) < 0;
                // With that byte zero, a nonzero argument byte in R6 also returns 1.
                if ((!ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto addr_8083CAA;
                }
            }
            Scheduler.Cycles += /* BNE T */ 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 20u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1115767425u);
            ctx.R0 = 551u;
            {
                uint tmp10 = ctx.R1;
                uint tmp11 = ctx.R0;
                uint tmp12 = tmp10 - tmp11;
                ctx.Z = tmp12 == 0u;
                ctx.C = tmp10 >= tmp11;
                ctx.V = (int)((tmp10 ^ tmp11) & (tmp10 ^ tmp12)) < 0;
                // The signed halfword equal to 551 is the only case that reaches result_zero. For
                // example, HasCheckpoint 0, byte 0, argument 0 and halfword 551 gives 0. The same
                // inputs with halfword 550 give 1.
                if ((ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto result_zero;
                }
            }
            // Reached by the two early exits and by a halfword that differs from 551.
            addr_8083CAA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += /* BNE */ CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;
            result_zero:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            epilogue:
            Scheduler.Cycles += /* Epilogue */ 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4–R6 are restored from the three words pushed first. The return address is then
            // read into R1, so the result in R0 survives the return.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12u;
            ctx.R1 = Memory.Read32(ctx.R13, 3036722432u);
            ctx.R13 += 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if ((ctx.R1 & 4294967294u) != lr)
            {
                // Targets in [134757514, 134757600) throw JumpError. Any other target that differs
                // from the caller's goes through IndirectJump.
                if ((ctx.R1 & 4294967294u) - 134757514u < 86u)
                {
                    throw Recomp.JumpError("sub_8083C88", 134757598u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
