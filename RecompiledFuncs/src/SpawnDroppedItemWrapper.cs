namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Builds a temporary entity at sp+4 inside a 0x78-byte frame and positions it from the
        /// tile coordinates that r1 points to. It then hands the entity, with the original r0 and
        /// r2 kept in r6 and r5, to SpawnDroppedItem.
        /// </summary>
        public static void SpawnDroppedItemWrapper(RecompContext ctx)
        {
            // Return address without the Thumb bit. A bx back to it ends this method normally.
            uint gotoAbort = ctx.R14 & ~1u;
            // push {r4, r5, r6, lr}
            Scheduler.Cycles += 3u + CPUTiming.ROMFetch(19, 5, 7, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint __v = ctx.R13;
                uint __a = __v - 16u;
                Memory.Write32(__a, ctx.R4);
                Memory.Write32(__a + 4u, ctx.R5);
                Memory.Write32(__a + 8u, ctx.R6);
                Memory.Write32(__a + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 4);
                ctx.R13 = __v - 16u;
            }
            // sub sp, sp, #0x78
            ctx.R13 = ctx.R13 - 0x78u;
            // adds r6, r0, #0
            ctx.R6 = ctx.R0;
            // adds r3, r1, #0
            ctx.R3 = ctx.R1;
            // adds r5, r2, #0
            ctx.R5 = ctx.R2;
            // movs r0, #3
            ctx.R0 = 3u;
            // str r0, [sp, #4]
            Memory.Write32(ctx.R13 + 0x4u, ctx.R0);
            // add r0, sp, #0x28
            ctx.R0 = ctx.R13 + 0x28u;
            // movs r4, #0
            ctx.R4 = 0u;
            // strb r4, [r0]
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // add r1, sp, #0x24
            ctx.R1 = ctx.R13 + 0x24u;
            // movs r0, #1
            ctx.R0 = 1u;
            // strb r0, [r1]
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // add r0, sp, #0
            ctx.R0 = ctx.R13;
            // adds r0, #0x26
            ctx.R0 = ctx.R0 + 0x26u;
            // strb r4, [r0]
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // str r5, [sp, #0x74]
            Memory.Write32(ctx.R13 + 0x74u, ctx.R5);
            // ldr r0, [r3]
            ctx.R0 = Loads.Word(ctx.R3, 0x21002100u);
            // str r0, [sp, #8]
            Memory.Write32(ctx.R13 + 0x8u, ctx.R0);
            // movs r1, #0
            ctx.R1 = 0u;
            // ldrsh r0, [r3, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 0x18091809u);
            // lsls r1, r0, #1
            ctx.R1 = ctx.R0 << 1;
            // adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, #4
            ctx.R1 = ctx.R1 + 4u;
            // lsls r1, r1, #8
            ctx.R1 = ctx.R1 << 8;
            // movs r2, #2
            ctx.R2 = 2u;
            // ldrsh r0, [r3, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 0x18121812u);
            // lsls r2, r0, #1
            ctx.R2 = ctx.R0 << 1;
            // adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // lsls r2, r2, #3
            ctx.R2 = ctx.R2 << 3;
            // adds r2, #4
            {
                // Each coordinate becomes (tile * 24 + 4) << 8, so tile 2 gives 52 << 8 = 13312.
                // Only V is set here because the lsls that follows overwrites N, Z and C.
                uint __x = ctx.R2;
                uint __y = 4u;
                uint __r = __x + __y;
                ctx.V = (int)((__x ^ __r) & (__y ^ __r)) < 0;
                ctx.R2 = __r;
            }
            // lsls r2, r2, #8
            {
                uint __r = (uint)(ctx.R2 << 8);
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                // Carry is the last bit shifted out, which is bit 24 of the value before the
                // shift.
                ctx.C = (ctx.R2 & 0x01000000u) != 0u;
                ctx.R2 = __r;
            }
            // add r0, sp, #4
            ctx.R0 = ctx.R13 + 4u;
            // bl SetEntityPixelPos
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 0x08046511u;
                SetEntityPixelPos(ctx);
                // If the callee unwound and this address cannot be resumed, the rest of the
                // routine is skipped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046510u))
                {
                    return;
                }
            }
            // add r0, sp, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
            // The halfword at sp+0x2A is cleared only after SetEntityPixelPos has run. The zero
            // stored at [sp] becomes the fifth argument of SpawnDroppedItem, because the first
            // four arguments travel in r0 to r3.
            ctx.R0 = ctx.R13 + 4u;
            // strh r4, [r0, #0x26]
            Memory.Write16(ctx.R0 + 0x26u, (ushort)ctx.R4);
            // str r4, [sp]
            Memory.Write32(ctx.R13, ctx.R4);
            // adds r0, r6, #0
            ctx.R0 = ctx.R6;
            // add r1, sp, #4
            ctx.R1 = ctx.R13 + 4u;
            // adds r2, r5, #0
            {
                uint __x = ctx.R5;
                uint __y = 0u;
                uint __r = __x + __y;
                // Adding zero always leaves C and V clear. N and Z are left for the following movs
                // to set.
                ctx.C = __r < __x;
                ctx.V = (int)((__x ^ __r) & (__y ^ __r)) < 0;
                ctx.R2 = __r;
            }
            // movs r3, #1
            {
                uint __r = 1u;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.R3 = __r;
            }
            // bl SpawnDroppedItem
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 0x08046523u;
                SpawnDroppedItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046522u))
                {
                    return;
                }
            }
            // add sp, sp, #0x78
            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The 0x78-byte frame has to be released first, so that the pops read the registers
            // pushed at entry.
            ctx.R13 = ctx.R13 + 0x78u;
            // pop {r4, r5, r6}
            {
                uint __v = ctx.R13;
                uint __a = __v;
                ctx.R4 = Memory.Read32(__a, 0x47004700u);
                ctx.R5 = Memory.Read32(__a + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(__a + 8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 3);
                ctx.R13 = __v + 12u;
            }
            // pop {r0}
            {
                uint __v = ctx.R13;
                uint __a = __v;
                ctx.R0 = Memory.Read32(__a, 0u);
                ctx.R13 = __v + 4u;
            }
            // bx r0
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != gotoAbort)
                {
                    // Targets from 0x080464CA to 0x08046529 fall inside this routine and raise a
                    // jump error instead of an indirect jump.
                    if ((target & ~1u) - 0x080464CAu < 96u)
                    {
                        throw Recomp.JumpError(nameof(SpawnDroppedItemWrapper), 0x08046528u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
