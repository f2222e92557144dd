/*
 * Scans index values 0 through 0x1a7 in order, passing each one in R0 to GetMonSeenFlag after
 * sign-extending its low 16 bits, and stops at the first index whose result has a nonzero low
 * byte. R0 comes back as 0 when such an index was found, and as 1 when every index gave a zero low
 * byte. R4 and the link register are saved on the emulated stack around the calls and restored on
 * exit. Scheduler.Cycles is charged per instruction, and HandleEvents runs at entry and at the top
 * of each iteration once the count reaches NextEvent.
 */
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
        public static void sub_8023704(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the final bx compares against it
            // to tell a plain return from a jump elsewhere.
            ulong ret = ctx.R14 & ~(uint)1u;
            // 0x08023704: push {r4, lr}
            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            Memory.Write32(ctx.R13 - 8u, ctx.R4);
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 8u, 2);
            ctx.R13 -= 8u;
            // 0x08023706: movs r4, #0
            ctx.R4 = 0u;
            // Set only on the early exit, so that the block after the loop that loads 1 into R0 is
            // skipped when a nonzero flag was found.
            bool seen = false;
            while (true) {
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // 0x08023708: lsls r0, r4, #0x10
                ctx.R0 = lsl32(ctx.R4, 16);
                // 0x0802370A: asrs r0, r0, #0x10
                {
                    uint a = ctx.R0;
                    uint result = asr32(a, 16);
                    ctx.N = ((result & 0x80000000u) >> 31) != 0;
                    ctx.Z = result == 0u;
                    // Carry takes bit 15 of the input, the last bit shifted out by the 16-bit
                    // arithmetic right shift.
                    ctx.C = (a & 0x8000u) != 0u;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 0x0802370C: bl GetMonSeenFlag
                ctx.R14 = 0x08023711u;
                GetMonSeenFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023710u)) return;
                // Only the low byte of the returned R0 matters here: shifting left by 24 leaves
                // zero exactly when that byte is zero, so for example 0x00000100 becomes 0 and
                // takes the zero path.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // 0x08023710: lsls r0, r0, #0x18
                ctx.R0 = lsl32(ctx.R0, 24);
                // 0x08023712: cmp r0, #0
                {
                    uint a = ctx.R0;
                    uint b = 0u;
                    uint result = a - b;
                    ctx.Z = result == 0u;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                }
                // 0x08023714: beq 0x0802371a
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // 0x08023716: movs r0, #0
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x08023718: b 0x08023724
                    seen = true;
                    break;
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // 0x0802371A: adds r4, #1
                ctx.R4 = ctx.R4 + 1u;
                // 0x0802371C: ldr r0, =0x000001a7
                ctx.R0 = 0x000001a7u;
                // 0x0802371E: cmp r4, r0
                {
                    uint a = ctx.R4;
                    uint b = ctx.R0;
                    uint result = a - b;
                    ctx.N = ((result & 0x80000000u) >> 31) != 0;
                    ctx.Z = result == 0u;
                    ctx.C = a >= b;
                    ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                }
                // 0x08023720: ble 0x08023708
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            if (!seen) {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // 0x08023722: movs r0, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // 0x08023724: pop {r4}
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R13 += 4u;
            // 0x08023726: pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            // 0x08023728: bx r1
            Scheduler.Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A target inside 0x08023706..0x0802372F is rejected with JumpError; any other
            // mismatched target goes through IndirectJump.
            if ((ctx.R1 & ~(uint)1u) != ret) {
                // mixed static and dynamic dispatch
                if ((ctx.R1 & ~(uint)1u) - 0x08023706u < 0x2au) throw JumpError("sub_8023704", 0x08023728u, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
