namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Arithmetic;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Rebuilds the list at base+12, where base is the pointer stored at 0x03001B5C. Each index
        /// from 0 to 0x1A7 inclusive is appended as a halfword when two conditions hold. Its
        /// GetMonSeenFlag low byte must be nonzero, and its GetBaseSpeciesNoUnown result must equal
        /// the index itself. The list is then ordered through sub_8023730, and the count at base+8
        /// is returned in R0.
        /// </summary>
        public static void sub_80236A4(RecompContext ctx) {
            ulong ret = ctx.R14 & ~(uint)1u;
            // 0x080236A4: push {r4, r5, lr}
            Scheduler.Cycles += 2 + ROMFetch(1, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            Memory.Write32(ctx.R13 - 12u, ctx.R4);
            Memory.Write32(ctx.R13 - 8u, ctx.R5);
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 12u, 3);
            ctx.R13 -= 12u;
            // 0x080236A6: ldr r0, =0x03001b5c
            ctx.R0 = 0x03001b5cu;
            // 0x080236A8: ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, 1619550344u);
            // 0x080236AA: movs r0, #0
            ctx.R0 = 0u;
            // 0x080236AC: str r0, [r1, #8]
            Memory.Write32(ctx.R1 + 8u, ctx.R0);
            // 0x080236AE: movs r5, #0
            ctx.R5 = 0u;
            // The count was zeroed before this scan because each append uses it as the write
            // index. Without that, new entries would land after stale ones.
            while (true) {
                // 0x080236B0: lsls r0, r5, #0x10
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = lsl32(ctx.R5, 16);
                // 0x080236B2: asrs r4, r0, #0x10
                ctx.R4 = asr32(ctx.R0, 16);
                // 0x080236B4: adds r0, r4, #0
                {
                    // R4 holds the index sign-extended from 16 bits and is passed to both calls.
                    // R5 stays the plain counter and is the value stored.
                    uint a = ctx.R4;
                    uint b = 0u;
                    uint result = a + b;
                    ctx.N = ((result & 0x80000000u) >> 31) != 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < a;
                    ctx.V = ((((a ^ result) & (b ^ result)) & 0x80000000u) >> 31) != 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 0x080236B6: bl GetMonSeenFlag
                ctx.R14 = 0x080236BBu;
                GetMonSeenFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080236BAu)) return;
                // 0x080236BA: lsls r0, r0, #0x18
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the seen flag counts. Zero skips the index without calling
                // GetBaseSpeciesNoUnown.
                ctx.R0 = lsl32(ctx.R0, 24);
                // 0x080236BC: cmp r0, #0
                {
                    uint a = ctx.R0;
                    uint b = 0u;
                    uint result = a - b;
                    ctx.Z = result == 0u;
                }
                // 0x080236BE: beq 0x080236e2
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080236C0: adds r0, r4, #0
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = ((result & 0x80000000u) >> 31) != 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = ((((a ^ result) & (b ^ result)) & 0x80000000u) >> 31) != 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x080236C2: bl GetBaseSpeciesNoUnown
                    ctx.R14 = 0x080236C7u;
                    GetBaseSpeciesNoUnown(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080236C6u)) return;
                    // 0x080236C6: lsls r0, r0, #0x10
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // The result is sign-extended from 16 bits before the compare, so an index is
                    // kept only when the low halfword of the result equals it.
                    ctx.R0 = lsl32(ctx.R0, 16);
                    // 0x080236C8: asrs r0, r0, #0x10
                    ctx.R0 = asr32(ctx.R0, 16);
                    // 0x080236CA: cmp r4, r0
                    {
                        uint a = ctx.R4;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.Z = result == 0u;
                    }
                    // 0x080236CC: bne 0x080236e2
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Appends an entry, with the count read again from base+8. With count 5,
                        // the index goes to base+12+10 = base+22 and the count becomes 6. At most
                        // 424 entries can be appended.
                        Scheduler.Cycles += 3 + ROMFetch(4, 3, 2, 2, 1);
                        // 0x080236CE: ldr r0, =0x03001b5c
                        ctx.R0 = 0x03001b5cu;
                        // 0x080236D0: ldr r3, [r0]
                        ctx.R3 = Loads.Word(ctx.R0, 4849738u);
                        // 0x080236D2: ldr r1, [r3, #8]
                        ctx.R1 = Loads.Word(ctx.R3 + 8u, 471342104u);
                        // 0x080236D4: lsls r2, r1, #1
                        ctx.R2 = lsl32(ctx.R1, 1);
                        // 0x080236D6: adds r0, r3, #0
                        ctx.R0 = ctx.R3;
                        // 0x080236D8: adds r0, #0xc
                        ctx.R0 = ctx.R0 + 12u;
                        // 0x080236DA: adds r0, r0, r2
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // 0x080236DC: strh r5, [r0]
                        Memory.Write16(ctx.R0, (ushort)(ctx.R5));
                        // 0x080236DE: adds r1, #1
                        ctx.R1 = ctx.R1 + 1u;
                        // 0x080236E0: str r1, [r3, #8]
                        Memory.Write32(ctx.R3 + 8u, ctx.R1);
                    }
                }
                // 0x080236E2: adds r5, #1
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                ctx.R5 = ctx.R5 + 1u;
                // 0x080236E4: ldr r0, =0x000001a7
                ctx.R0 = 0x000001a7u;
                // 0x080236E6: cmp r5, r0
                {
                    uint a = ctx.R5;
                    uint b = ctx.R0;
                    uint result = a - b;
                    ctx.N = ((result & 0x80000000u) >> 31) != 0;
                    ctx.Z = result == 0u;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                }
                // 0x080236E8: ble 0x080236B0
                if (!ctx.Z && ctx.N == ctx.V) {
                    // Exits after index 0x1A7, so 424 indices are visited.
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // 0x080236EA: bl sub_8023730
            ctx.R14 = 0x080236EFu;
            Funcs.sub_8023730(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080236EEu)) return;
            // The count is loaded again after sorting, because sub_8023730 returns with R0
            // overwritten.
            Scheduler.Cycles += 5 + ROMFetch(1, 1, 1, 4, 1);
            // 0x080236EE: ldr r0, =0x03001b5c
            ctx.R0 = 0x03001b5cu;
            // 0x080236F0: ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 3157310512u);
            // 0x080236F2: ldr r0, [r0, #8]
            ctx.R0 = Loads.Word(ctx.R0 + 8u, 3154295810u);
            // 0x080236F4: pop {r4, r5}
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8u;
            // 0x080236F6: pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            // 0x080236F8: bx r1
            Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & ~(uint)1u) != ret) {
                // mixed static and dynamic dispatch
                if ((ctx.R1 & ~(uint)1u) - 0x080236a6u < 0x5eu) throw JumpError("sub_80236A4", 0x080236f8u, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
