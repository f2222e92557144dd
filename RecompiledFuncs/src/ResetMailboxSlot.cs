/*
 * Puts mailbox slot R0 into a fixed state by writing four bytes: 0 at offset 0, 99 at offset 4, 0
 * at offset 5 and 5 at offset 17. The slot address is the base pointer read from a fixed word
 * address plus 20 times the low byte of the index. The base word is loaded again before each write
 * rather than kept in a register. All other bytes of the 20-byte slot are left as they were, and
 * R4, used for the zero value, is restored from the stack before return.
 */
using AGBModern;
using System;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void ResetMailboxSlot(RecompContext ctx)
            {
                uint _return = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 6, 6, 6, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint addr = ctx.R13 - 8;
                    Memory.Write32((addr + 0), ctx.R4);
                    Memory.Write32((addr + 4), ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = ctx.R13 - 8;
                }
                // The index is masked to a byte and turned into a byte offset of index times 20,
                // kept in R2 for all four writes. For slot 2 the steps give 8, then 10, then 40.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 >>= 24;
                ctx.R3 = 33797264u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 403838994u);
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = unchecked(ctx.R2 + ctx.R0);
                ctx.R2 = ctx.R2 << 2;
                ctx.R1 = unchecked(ctx.R1 + ctx.R2);
                ctx.R4 = 0u;
                // Offset 0 becomes 0. This is the byte the other functions here test, so the slot
                // then reads as empty to them.
                AGBModern.Memory.Write8((ctx.R1 + 0), (byte)ctx.R4);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 560144739u);
                ctx.R0 = unchecked(ctx.R0 + ctx.R2);
                ctx.R1 = 99u;
                AGBModern.Memory.Write8((ctx.R0 + 4), (byte)ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 1900310852u);
                ctx.R0 = unchecked(ctx.R0 + ctx.R2);
                AGBModern.Memory.Write8((ctx.R0 + 5), (byte)ctx.R4);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 553984261u);
                {
                    // This add sets only C and V. N and Z are set just after from the constant 5,
                    // as a MOVS would set them.
                    uint RD = ctx.R0;
                    uint RN = RD;
                    uint RM = ctx.R2;
                    ctx.R0 = RD = unchecked(RN + RM);
                    ctx.C = RD < RN;
                    ctx.V = (((RN ^ RD) & (RM ^ RD)) >> 31) != 0;
                }
                ctx.R1 = 5u;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                AGBModern.Memory.Write8((ctx.R0 + 17), (byte)ctx.R1);
                {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr + 0, 1191200512u);
                    ctx.R13 = ctx.R13 + 4;
                }
                {
                    uint addr = ctx.R13;
                    // The saved link value is popped into R0, so R0 holds no result after the
                    // return.
                    ctx.R0 = Memory.Read32((addr + 0), 0u);
                    ctx.R13 = ctx.R13 + 4;
                }
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != _return)
                {
                    if ((target & ~1u) - 0x08096042 < 0x36)
                    {
                        throw Recomp.JumpError("ResetMailboxSlot", 0x08096070, target);
                    }

                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
