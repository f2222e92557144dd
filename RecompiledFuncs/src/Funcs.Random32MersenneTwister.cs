using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns the next 32-bit output in r0. The state is an index word at 0x203B470, a
        /// 624-word table at 0x3001198, and a two-word table at 0x203B474 chosen by a low bit. When
        /// the index passes 623, the whole table is rebuilt first and the index restarts at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void Random32MersenneTwister(RecompContext ctx)
        {
            // This is the return address with the Thumb bit cleared. The final bx compares against
            // it to tell a plain return from any other jump.
            uint ra = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 2, 3, 0);
            // Pending scheduler events are serviced once on entry, before any memory is touched.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r7, r14}
            { uint __sp = ctx.R13; uint __addr = __sp - 20;
              AGBModern.Memory.Write32(__addr + 0, ctx.R4);
              AGBModern.Memory.Write32(__addr + 4, ctx.R5);
              AGBModern.Memory.Write32(__addr + 8, ctx.R6);
              AGBModern.Memory.Write32(__addr + 12, ctx.R7);
              AGBModern.Memory.Write32(__addr + 16, ctx.R14);
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 5); ctx.R13 = __sp - 20; }
            // mov r7, r9
            ctx.R7 = ctx.R9;
            // mov r6, r8
            ctx.R6 = ctx.R8;
            // push {r6, r7}
            { uint __sp = ctx.R13; uint __addr = __sp - 8;
              // r8 and r9 are saved by copying them through r6 and r7, because a Thumb push only
              // takes low registers and lr. The pops at the end undo this in reverse order.
              AGBModern.Memory.Write32(__addr + 0, ctx.R6);
              AGBModern.Memory.Write32(__addr + 4, ctx.R7);
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2); ctx.R13 = __sp - 8; }
            // ldr r0, =0x0203b470
            ctx.R0 = 0x203B470u;
            // ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 1182811776u);
            // ldr r1, =0x26f
            ctx.R1 = 0x26Fu;
            // mov r8, r0
            ctx.R8 = ctx.R0;
            // cmp r2, r1
            { uint __a = ctx.R2, __b = ctx.R1, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // An index of at most 0x26F (623), compared as signed, skips the rebuild. Index 624
            // rebuilds the table, and 625 also seeds it first.
            if (ctx.Z || ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // ldr r0, =0x271
            ctx.R0 = 0x271u;
            // cmp r2, r0
            { uint __a = ctx.R2, __b = ctx.R0, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // Only index 0x271 (625) reseeds. Index 624 goes straight to the rebuild.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, =0x1571
            ctx.R0 = 0x1571u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094E6Du;
            // The seed 0x1571 (5489) is passed in r0. The return address 0x8094E6D has the Thumb
            // bit set.
            Funcs.MersenneTwister_InitializeState(ctx);
            // If an unwind is in progress and cannot resume at 0x8094E6C, this routine exits at
            // once without touching the table.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094E6Cu)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 0, 2);
            // mov r3, #0
            ctx.R3 = 0;
            // ldr r0, =0x0203b474
            ctx.R0 = 0x203B474u;
            // mov r9, r0
            ctx.R9 = ctx.R0;
            // ldr r7, =0x03001198
            ctx.R7 = 0x3001198u;
            // mov r12, r9
            ctx.R12 = ctx.R9;
            // mov r5, r7
            ctx.R5 = ctx.R7;
            // First pass, for k = 0..226 (227 words): mt[k] = mt[k+397] ^ (y >> 1) ^ table[y & 1].
            // Here y is the top bit of mt[k] joined with the low 31 bits of mt[k+1]. 0x18D is 397,
            // so (k + 397) * 4 is the byte offset of the partner word.
            while (true)
            {
                AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(14, 3, 6, 1, 5);
                // Events are checked on every word, so a rebuild can be interrupted partway
                // through.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // ldr r4, [r5, #0]
                ctx.R4 = Loads.Word(ctx.R5, 104203830u);
                // mov r6, #128
                ctx.R6 = 128;
                // lsl r6, r6, #24
                ctx.R6 = ctx.R6 << 24;
                // and r4, r6
                ctx.R4 &= ctx.R6;
                // ldr r0, [r5, #4]
                ctx.R0 = Loads.Word(ctx.R5 + 4, 1074282504u);
                // ldr r1, =0x7fffffff
                ctx.R1 = 0x7FFFFFFFu;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                // orr r4, r0
                ctx.R4 |= ctx.R0;
                // ldr r1, =0x18d
                ctx.R1 = 0x18Du;
                // add r0, r3, r1
                ctx.R0 = ctx.R3 + ctx.R1;
                // lsl r0, r0, #2
                ctx.R0 = ctx.R0 << 2;
                // add r0, r7
                ctx.R0 = ctx.R0 + ctx.R7;
                // lsr r2, r4, #1
                ctx.R2 = ctx.R4 >> 1;
                // ldr r1, [r0, #0]
                ctx.R1 = Loads.Word(ctx.R0, 536944641u);
                // eor r1, r2
                ctx.R1 ^= ctx.R2;
                // mov r0, #1
                ctx.R0 = 1;
                // and r4, r0
                ctx.R4 &= ctx.R0;
                // lsl r0, r4, #2
                ctx.R0 = ctx.R4 << 2;
                // add r0, r12
                ctx.R0 = ctx.R0 + ctx.R12;
                // ldr r0, [r0, #0]
                ctx.R0 = Loads.Word(ctx.R0, 3305293058u);
                // eor r1, r0
                ctx.R1 ^= ctx.R0;
                // stmia r5!, {r1}
                { uint __addr = ctx.R5;
                  AGBModern.Memory.Write32(__addr, ctx.R1);
                  ctx.R5 = __addr + 4; }
                // add r3, #1
                ctx.R3 += 1;
                // cmp r3, #0xe2
                { uint __a = ctx.R3, __b = 0xE2, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
                // The loop exits once k reaches 227 (0xE2 + 1). r3 then carries 227 into the
                // second pass.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // ldr r5, =0x26e
            ctx.R5 = 0x26Eu;
            // cmp r3, r5
            { uint __a = ctx.R3, __b = ctx.R5, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            if (!ctx.Z && ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 1, 2);
            // ldr r1, =0x03001198
            ctx.R1 = 0x3001198u;
            // ldr r4, =0x0203b474
            ctx.R4 = 0x203B474u;
            // mov r12, r4
            ctx.R12 = ctx.R4;
            // lsl r0, r3, #2
            ctx.R0 = ctx.R3 << 2;
            // add r2, r0, r1
            ctx.R2 = ctx.R0 + ctx.R1;
            // ldr r4, =0xfffffc74
            ctx.R4 = 0xFFFFFC74u;
            // add r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // add r7, r0, r1
            ctx.R7 = ctx.R0 + ctx.R1;
            // Second pass, for k = 227..622: the same step, but the partner mt[k+397] wraps to
            // mt[k-227]. 0xFFFFFC74 is -908, which is -227 * 4. r6 must still hold 0x80000000 from
            // the first pass, and r5 holds the bound 0x26E.
            while (true)
            {
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 2, 5, 1, 4);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r4, [r2, #0]
            ctx.R4 = Loads.Word(ctx.R2, 1750100048u);
            // and r4, r6
            ctx.R4 &= ctx.R6;
            // ldr r0, [r2, #4]
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1074282504u);
            // ldr r1, =0x7fffffff
            ctx.R1 = 0x7FFFFFFFu;
            // and r0, r1
            ctx.R0 &= ctx.R1;
            // orr r4, r0
            ctx.R4 |= ctx.R0;
            // lsr r0, r4, #1
            ctx.R0 = ctx.R4 >> 1;
            // ldmia r7!, {r1}
            { uint __addr = ctx.R7;
              ctx.R1 = AGBModern.Memory.Read32(__addr, 536944641u);
              ctx.R7 = __addr + 4; }
            // eor r1, r0
            ctx.R1 ^= ctx.R0;
            // mov r0, #1
            ctx.R0 = 1;
            // and r4, r0
            ctx.R4 &= ctx.R0;
            // lsl r0, r4, #2
            ctx.R0 = ctx.R4 << 2;
            // add r0, r12
            ctx.R0 = ctx.R0 + ctx.R12;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 3254960642u);
            // eor r1, r0
            ctx.R1 ^= ctx.R0;
            // stmia r2!, {r1}
            { uint __addr = ctx.R2;
              AGBModern.Memory.Write32(__addr, ctx.R1);
              ctx.R2 = __addr + 4; }
            // add r3, #1
            ctx.R3 += 1;
            // cmp r3, r5
            { uint __a = ctx.R3, __b = ctx.R5, __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            // The loop stops after k = 622, leaving mt[623] to the wrap-around step below.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                break;
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            }
            // The last word, mt[623] (offset 0x9BC = 623 * 4), is joined with mt[0] and mixed with
            // mt[396] (0xC6 << 3 = 0x630 = 396 * 4). The index is then stored as 0, so this call
            // returns mt[0].
            AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(15, 5, 6, 2, 5);
            // ldr r2, =0x03001198
            ctx.R2 = 0x3001198u;
            // ldr r0, =0x9bc
            ctx.R0 = 0x9BCu;
            // add r3, r2, r0
            ctx.R3 = ctx.R2 + ctx.R0;
            // ldr r4, [r3, #0]
            ctx.R4 = Loads.Word(ctx.R3, 100664832u);
            // mov r0, #0x80
            ctx.R0 = 0x80;
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // and r4, r0
            ctx.R4 &= ctx.R0;
            // ldr r0, [r2, #0]
            ctx.R0 = Loads.Word(ctx.R2, 1074282504u);
            // ldr r1, =0x7fffffff
            ctx.R1 = 0x7FFFFFFFu;
            // and r0, r1
            ctx.R0 &= ctx.R1;
            // orr r4, r0
            ctx.R4 |= ctx.R0;
            // mov r1, #0xc6
            ctx.R1 = 0xC6;
            // lsl r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // add r2, r2, r1
            ctx.R2 = ctx.R2 + ctx.R1;
            // lsr r0, r4, #1
            ctx.R0 = ctx.R4 >> 1;
            // ldr r1, [r2, #0]
            ctx.R1 = Loads.Word(ctx.R2, 536944641u);
            // eor r1, r0
            ctx.R1 ^= ctx.R0;
            // mov r0, #1
            ctx.R0 = 1;
            // and r4, r0
            ctx.R4 &= ctx.R0;
            // lsl r0, r4, #2
            ctx.R0 = ctx.R4 << 2;
            // add r0, r9
            ctx.R0 = ctx.R0 + ctx.R9;
            // ldr r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 1612275737u);
            // eor r1, r0
            ctx.R1 ^= ctx.R0;
            // str r1, [r3, #0]
            AGBModern.Memory.Write32(ctx.R3, ctx.R1);
            // mov r0, #0
            ctx.R0 = 0;
            // mov r4, r8
            ctx.R4 = ctx.R8;
            // str r0, [r4, #0]
            AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
            // Reads mt[index] and stores index + 1 before tempering: y ^= y >> 11; y ^= (y << 7) &
            // 0x9D2C5680; y ^= (y << 15) & 0xEFC60000; y ^= y >> 18. Reading index 623 leaves 624
            // behind, so the next call rebuilds the table.
            AGBModern.Scheduler.Cycles += 8 + CPUTiming.ROMFetch(14, 4, 8, 1, 7);
            // ldr r2, =0x03001198
            ctx.R2 = 0x3001198u;
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // ldr r1, [r0, #0]
            ctx.R1 = Loads.Word(ctx.R0, 411048064u);
            // lsl r0, r1, #2
            ctx.R0 = ctx.R1 << 2;
            // add r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // ldr r4, [r0, #0]
            ctx.R4 = Loads.Word(ctx.R0, 1178617408u);
            // add r1, #1
            ctx.R1 += 1;
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // str r1, [r0, #0]
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            // lsr r0, r4, #11
            ctx.R0 = ctx.R4 >> 11;
            // eor r4, r0
            ctx.R4 ^= ctx.R0;
            // lsl r0, r4, #7
            ctx.R0 = ctx.R4 << 7;
            // ldr r1, =0x9d2c5680
            ctx.R1 = 0x9D2C5680u;
            // and r0, r1
            ctx.R0 &= ctx.R1;
            // eor r4, r0
            ctx.R4 ^= ctx.R0;
            // lsl r0, r4, #15
            ctx.R0 = ctx.R4 << 15;
            // ldr r1, =0xefc60000
            ctx.R1 = 0xEFC60000u;
            // and r0, r1
            ctx.R0 &= ctx.R1;
            // eor r4, r0
            ctx.R4 ^= ctx.R0;
            // lsr r0, r4, #18
            ctx.R0 = ctx.R4 >> 18;
            // eor r4, r0
            ctx.R4 ^= ctx.R0;
            // add r0, r4, #0
            { uint __op2 = 0u; uint __a = ctx.R4; uint __b = __op2; uint __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = (((__a ^ __r) & (__b ^ __r)) >> 31) != 0; ctx.R0 = __r; }
            // pop {r3, r4}
            { uint __sp = ctx.R13; uint __addr = __sp;
              ctx.R3 = AGBModern.Memory.Read32(__addr + 0, 1184974497u);
              ctx.R4 = AGBModern.Memory.Read32(__addr + 4, 1184974497u);
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2); ctx.R13 = __sp + 8; }
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // pop {r4-r7}
            { uint __sp = ctx.R13; uint __addr = __sp;
              // These pops restore r4 to r7 and then the saved lr, matching the two pushes on
              // entry in reverse order.
              ctx.R4 = AGBModern.Memory.Read32(__addr + 0, 1191724808u);
              ctx.R5 = AGBModern.Memory.Read32(__addr + 4, 1191724808u);
              ctx.R6 = AGBModern.Memory.Read32(__addr + 8, 1191724808u);
              ctx.R7 = AGBModern.Memory.Read32(__addr + 12, 1191724808u);
              AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4); ctx.R13 = __sp + 16; }
            // pop {r1}
            { uint __sp = ctx.R13; uint __addr = __sp;
              ctx.R1 = AGBModern.Memory.Read32(__addr, 3027285104u);
              ctx.R13 = __sp + 4; }
            // bx r1
            { uint __t = ctx.R1; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0); if ((__t & ~1u) != ra) { if ((__t & ~1u) - 0x08094E4Eu < 0x13Au) throw Recomp.JumpError("Random32MersenneTwister", 0x8094F52u, __t); Recomp.IndirectJump(ctx, __t); } }
        }
    }
}
