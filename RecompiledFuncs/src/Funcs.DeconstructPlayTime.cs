/*
 * Copies a play-time record into three caller-supplied words. The record is at R0 and the output
 * addresses are in R1, R2 and R3. The signed halfword at offset 0 is written through R1, the byte
 * at offset 2 through R2 and the byte at offset 3 through R3. A halfword above 9999 is replaced by
 * 9999, and both byte outputs become 59. R4, R5 and the return address are saved on the emulated
 * stack and restored before the return jump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void DeconstructPlayTime(RecompContext ctx)
        {
            // Return address with bit 0 (the Thumb state bit) cleared. The final bx compares its
            // target with this to choose between a plain native return and an indirect jump.
            uint ra = ctx.R14 & ~1u;
            // Charges the first block's cycles to the scheduler, then runs pending events once the
            // count reaches the next event.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r5, r14}
            { uint __sp = ctx.R13; uint __addr = __sp - 12;
              AGBModern.Memory.Write32(__addr + 0, ctx.R4);
              AGBModern.Memory.Write32(__addr + 4, ctx.R5);
              AGBModern.Memory.Write32(__addr + 8, ctx.R14);
              // The three word writes are consecutive, so SequentialSaving refunds cycles for
              // sequential access. R13 is lowered only after all writes, so every address in the
              // block is based on the old SP.
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3); ctx.R13 = __sp - 12; }
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // mov r5, r1
            ctx.R5 = ctx.R1;
            // mov r1, #0
            ctx.R1 = 0;
            // ldrsh r0, [r4, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116226184u);
            // ldr r1, =0x270f
            ctx.R1 = 0x270Fu;
            // cmp r0, r1
            { uint __a = ctx.R0, __b = ctx.R1, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // Signed greater-than from the cmp flags, taken when the halfword exceeds 9999. For
            // example, 10000 - 9999 = 1 gives Z false and N equal to V.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 1, 0, 0);
            // str r1, [r5, #0]
            AGBModern.Memory.Write32(ctx.R5, ctx.R1);
            // mov r0, #0x3b
            { uint __r = 0x3Bu; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R0 = __r; }
            // str r0, [r2, #0]
            AGBModern.Memory.Write32(ctx.R2, ctx.R0);
            }
            else
            {
                // In-range path: the outputs are the raw halfword and the bytes at offsets 2 and
                // 3. R0 keeps the offset-3 byte for the shared store below.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 3, 0);
            // str r0, [r5, #0]
            AGBModern.Memory.Write32(ctx.R5, ctx.R0);
            // ldrb r0, [r4, #2]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2, 2027976928u);
            // str r0, [r2, #0]
            AGBModern.Memory.Write32(ctx.R2, ctx.R0);
            // ldrb r0, [r4, #3]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 3, 0u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both paths arrive with R0 holding the R3 output: 59 when capped, otherwise the
            // offset-3 byte.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            // str r0, [r3, #0]
            AGBModern.Memory.Write32(ctx.R3, ctx.R0);
            // pop {r4-r5}
            { uint __sp = ctx.R13; uint __addr = __sp;
              ctx.R4 = AGBModern.Memory.Read32(__addr + 0, 1191200512u);
              ctx.R5 = AGBModern.Memory.Read32(__addr + 4, 1191200512u);
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2); ctx.R13 = __sp + 8; }
            // pop {r0}
            { uint __sp = ctx.R13; uint __addr = __sp;
              // The saved R14 is reloaded into R0 and used by bx as the return target. A target
              // inside this function's own code span throws JumpError.
              ctx.R0 = AGBModern.Memory.Read32(__addr, 0u);
              ctx.R13 = __sp + 4; }
            // bx r0
            { uint __t = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08095016u < 0x2Cu) throw Recomp.JumpError("DeconstructPlayTime", 0x8095040u, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
