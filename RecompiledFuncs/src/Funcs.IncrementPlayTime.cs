/*
 * Advances a play-time record at R0 by one tick. The byte at offset 4 is incremented, and whenever
 * a byte passes 59 it is reset to 0 and the next field up is incremented: offset 4 carries into 3,
 * 3 into 2, and 2 into the halfword at offset 0. The halfword stops at 9999; past that, the bytes
 * at offsets 3 and 2 are set to 59. Only R14 is pushed, since the work stays in R0 to R3. R2 holds
 * the record pointer throughout and R1 holds the zero written into rolled-over bytes.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void IncrementPlayTime(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r14}
            { uint __sp = ctx.R13; uint __addr = __sp - 4;
              AGBModern.Memory.Write32(__addr, ctx.R14);
              ctx.R13 = __sp - 4; }
            // mov r2, r0
            ctx.R2 = ctx.R0;
            // ldrb r0, [r2, #4]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 4, 553656576u);
            // add r0, #1
            ctx.R0 += 1;
            // mov r1, #0
            ctx.R1 = 0;
            // strb r0, [r2, #4]
            AGBModern.Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r0, r0, #24
            ctx.R0 = ctx.R0 >> 24;
            // cmp r0, #0x3b
            { uint __a = ctx.R0, __b = 0x3B, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // Unsigned lower-or-same test (carry clear or zero) against 59. Values 0 to 59 end the
            // update, while 59+1 = 60 takes the else branch and carries. The byte is masked to 8
            // bits before the test, so 255+1 is stored as 0 and does not carry.
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Carry path: clear offset 4 using R1, which is still 0, and repeat the
                // increment-and-test on offset 3.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            // strb r1, [r2, #4]
            AGBModern.Memory.Write8(ctx.R2 + 4, (byte)ctx.R1);
            // ldrb r0, [r2, #3]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 3, 1892708560u);
            // add r0, #1
            ctx.R0 += 1;
            // strb r0, [r2, #3]
            AGBModern.Memory.Write8(ctx.R2 + 3, (byte)ctx.R0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r0, r0, #24
            ctx.R0 = ctx.R0 >> 24;
            // cmp r0, #0x3b
            { uint __a = ctx.R0, __b = 0x3B, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Second carry: clear offset 3 and advance offset 2 the same way.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            // strb r1, [r2, #3]
            AGBModern.Memory.Write8(ctx.R2 + 3, (byte)ctx.R1);
            // ldrb r0, [r2, #2]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 2, 1888514192u);
            // add r0, #1
            ctx.R0 += 1;
            // strb r0, [r2, #2]
            AGBModern.Memory.Write8(ctx.R2 + 2, (byte)ctx.R0);
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r0, r0, #24
            ctx.R0 = ctx.R0 >> 24;
            // cmp r0, #0x3b
            { uint __a = ctx.R0, __b = 0x3B, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Third carry: offset 2 is cleared, then the halfword at offset 0 is read twice.
                // The zero-extended copy in R3 feeds the increment, and the sign-extended copy in
                // R1 feeds the signed compare with 9998.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            // strb r1, [r2, #2]
            AGBModern.Memory.Write8(ctx.R2 + 2, (byte)ctx.R1);
            // ldrh r3, [r2, #0]
            ctx.R3 = Loads.Halfword(ctx.R2 + 0, 1578196497u);
            // mov r0, #0
            ctx.R0 = 0;
            // ldrsh r1, [r2, r0]
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1115767425u);
            // ldr r0, =0x270e
            ctx.R0 = 0x270Eu;
            // cmp r1, r0
            { uint __a = ctx.R1, __b = ctx.R0, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // Signed greater-than 9998, meaning the halfword is already 9999 or more. Instead of
            // incrementing, offsets 3 and 2 are set to 59 and 9999 is written back, so the counter
            // saturates. On this path offset 4 has already been cleared to 0.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 0, 2, 0);
            // mov r0, #0x3b
            { uint __r = 0x3Bu; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R0 = __r; }
            // strb r0, [r2, #3]
            AGBModern.Memory.Write8(ctx.R2 + 3, (byte)ctx.R0);
            // strb r0, [r2, #2]
            AGBModern.Memory.Write8(ctx.R2 + 2, (byte)ctx.R0);
            // ldr r0, =0x270f
            ctx.R0 = 0x270Fu;
            }
            else
            {
                // Normal case: the new halfword is the zero-extended old value plus one, so 41
                // becomes 42.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // add r0, r3, #1
            { uint __op2 = 1u; uint __a = ctx.R3; uint __b = __op2; uint __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0; ctx.R0 = __r; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both halfword branches meet here to store the low 16 bits of R0 at offset 0.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // strh r0, [r2, #0]
            AGBModern.Memory.Write16(ctx.R2 + 0, (ushort)ctx.R0);
            }
            }
            }
            // Every exit joins here to pop the saved return address into R0 and jump back, whether
            // the carry stopped at offset 4, 3 or 2 or reached the halfword.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            { uint __sp = ctx.R13; uint __addr = __sp;
              ctx.R0 = AGBModern.Memory.Read32(__addr, 0u);
              ctx.R13 = __sp + 4; }
            // bx r0
            { uint __t = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08094FB6u < 0x5Eu) throw Recomp.JumpError("IncrementPlayTime", 0x809500Cu, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
