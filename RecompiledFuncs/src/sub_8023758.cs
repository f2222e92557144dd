/*
 * Sorts, in place, the list of 16-bit entries that sub_80236A4 builds at offset 12 of the
 * structure whose address is stored at 0x03001b5c, using the entry count stored at offset 8.
 * Entries are ordered smallest first by the low 16 bits of GetAlphabetParentNo(entry, 1), compared
 * as signed values. Each outer pass of this bubble sort walks a pointer from the last entry down
 * to the pass's start index and swaps neighbours whose keys are out of order, so after pass i the
 * smallest remaining key sits at position i. Lists of zero or one entry are left untouched. R4–R9
 * and the link register are saved and restored around the sort, and one stack word keeps the outer
 * index across calls.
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
        public static void sub_8023758(RecompContext ctx) {
            ulong ret = ctx.R14 & ~(uint)1u;
            // 0x08023758: push {r4, r5, r6, r7, lr}
            Scheduler.Cycles += 3 + ROMFetch(9, 3, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Five words go below the current stack pointer, with R4 at the lowest address and the
            // link register at the highest, before R13 drops by 20.
            Memory.Write32(ctx.R13 - 20u, ctx.R4);
            Memory.Write32(ctx.R13 - 16u, ctx.R5);
            Memory.Write32(ctx.R13 - 12u, ctx.R6);
            Memory.Write32(ctx.R13 - 8u, ctx.R7);
            Memory.Write32(ctx.R13 - 4u, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 20u, 5);
            ctx.R13 -= 20u;
            // 0x0802375A: mov r7, r9
            ctx.R7 = ctx.R9;
            // 0x0802375C: mov r6, r8
            ctx.R6 = ctx.R8;
            // 0x0802375E: push {r6, r7}
            Memory.Write32(ctx.R13 - 8u, ctx.R6);
            Memory.Write32(ctx.R13 - 4u, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(ctx.R13 - 8u, 2);
            ctx.R13 -= 8u;
            // 0x08023760: sub sp, #4
            ctx.R13 -= 4u;
            // 0x08023762: ldr r3, =0x03001b5c
            ctx.R3 = 0x03001b5cu;
            // 0x08023764: ldr r2, [r3]
            ctx.R2 = Loads.Word(ctx.R3, 4718664u);
            // 0x08023766: ldr r1, [r2, #8]
            ctx.R1 = Loads.Word(ctx.R2 + 8u, 805974026u);
            // 0x08023768: lsls r0, r1, #1
            ctx.R0 = lsl32(ctx.R1, 1);
            // 0x0802376A: adds r0, #0xa
            ctx.R0 = ctx.R0 + 10u;
            // 0x0802376C: adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // 0x0802376E: mov r9, r2
            ctx.R9 = ctx.R2;
            // 0x08023770: movs r2, #0
            ctx.R2 = 0u;
            // 0x08023772: subs r1, #1
            {
                // At this point R9 = base + 12 + 2*(count-1), the address of the last entry (a
                // count of 3 gives base + 16), and R2 = 0 is the outer index i; R1 now drops to
                // count - 1, the outer bound.
                uint a = ctx.R1;
                uint b = 1u;
                uint result = a - b;
                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                ctx.Z = result == 0u;
                ctx.C = a >= b;
                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                ctx.R1 = result;
            }
            // 0x08023774: cmp r2, r1
            {
                uint a = ctx.R2;
                uint b = ctx.R1;
                uint result = a - b;
                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                ctx.Z = result == 0u;
                ctx.C = a >= b;
                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
            }
            // 0x08023776: bge 0x080237cc
            if (ctx.N == ctx.V) {
                // A signed count - 1 <= 0 skips the sort entirely: a count of 0 gives a bound of
                // -1 and a count of 1 gives a bound of 0.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    // 0x08023778: mov r5, r9
                    Scheduler.Cycles += 2 + ROMFetch(5, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Each outer pass starts the walking pointer R5 at the last entry and reloads
                    // the count from memory, setting R7 = count - 1 as the walking index and R8 =
                    // i + 1 as the next outer index, because R1 is reused inside the inner loop.
                    ctx.R5 = ctx.R9;
                    // 0x0802377A: ldr r0, [r3]
                    ctx.R0 = Loads.Word(ctx.R3, 507977287u);
                    // 0x0802377C: ldr r0, [r0, #8]
                    ctx.R0 = Loads.Word(ctx.R0 + 8u, 475012176u);
                    // 0x0802377E: subs r7, r0, #1
                    ctx.R7 = ctx.R0 - 1u;
                    // 0x08023780: adds r0, r2, #1
                    ctx.R0 = ctx.R2 + 1u;
                    // 0x08023782: mov r8, r0
                    ctx.R8 = ctx.R0;
                    // 0x08023784: cmp r7, r2
                    {
                        uint a = ctx.R7;
                        uint b = ctx.R2;
                        uint result = a - b;
                        ctx.N = ((result & 0x80000000u) >> 31) != 0;
                        ctx.Z = result == 0u;
                        ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                    }
                    // 0x08023786: ble 0x080237be
                    if (ctx.Z || ctx.N != ctx.V) {
                        // No inner work is done when R7 <= i, since there are no neighbours left
                        // to compare in this pass.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Scheduler.Cycles += 1 + ROMFetch(2, 1, 3, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                HandleEvents(ctx);
                            }
                            // 0x08023788: subs r6, r5, #2
                            {
                                // R6 points at the entry just before R5, so R6 and R5 address the
                                // pair being compared.
                                uint a = ctx.R5;
                                uint b = 2u;
                                uint result = a - b;
                                ctx.C = a >= b;
                                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                                ctx.R6 = result;
                            }
                            // 0x0802378A: movs r1, #0
                            ctx.R1 = 0u;
                            // 0x0802378C: ldrsh r0, [r6, r1]
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 2449510912u);
                            // 0x0802378E: movs r1, #1
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R1 = 1u;
                            // 0x08023790: str r2, [sp]
                            Memory.Write32(ctx.R13, ctx.R2);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // 0x08023792: bl GetAlphabetParentNo
                            ctx.R14 = 0x08023797u;
                            GetAlphabetParentNo(ctx);
                            // When unwinding and resumption at this address fails, the method
                            // returns with its pushes still on the stack.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023796u)) return;
                            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                            // 0x08023796: adds r4, r0, #0
                            {
                                // The key of the earlier entry (at R6) is kept in R4 while the
                                // later entry's key is computed into R0.
                                uint a = ctx.R0;
                                uint b = 0u;
                                uint result = a + b;
                                ctx.C = result < a;
                                ctx.V = ((((a ^ result) & (b ^ result)) & 0x80000000u) >> 31) != 0;
                                ctx.R4 = result;
                            }
                            // 0x08023798: movs r1, #0
                            ctx.R1 = 0u;
                            // 0x0802379A: ldrsh r0, [r5, r1]
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4033540202u);
                            // 0x0802379C: movs r1, #1
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R1 = 1u;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // 0x0802379E: bl GetAlphabetParentNo
                            ctx.R14 = 0x080237A3u;
                            GetAlphabetParentNo(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080237A2u)) return;
                            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            // 0x080237A2: lsls r4, r4, #0x10
                            ctx.R4 = lsl32(ctx.R4, 16);
                            // 0x080237A4: lsls r0, r0, #0x10
                            ctx.R0 = lsl32(ctx.R0, 16);
                            // 0x080237A6: ldr r2, [sp]
                            ctx.R2 = Loads.Word(ctx.R13, 3708083460u);
                            // 0x080237A8: cmp r4, r0
                            {
                                // Both keys were shifted left by 16, so this signed compare orders
                                // their low halfwords as signed 16-bit values; for example, keys
                                // 0x0005 and 0x0003 become 0x00050000 and 0x00030000, and the
                                // first is greater.
                                uint a = ctx.R4;
                                uint b = ctx.R0;
                                uint result = a - b;
                                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                                ctx.Z = result == 0u;
                                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                            }
                            // 0x080237AA: ble 0x080237b6
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // The earlier key is greater, so the two halfwords at R6 and R5
                                // are swapped, moving the smaller key one slot toward the front.
                                Scheduler.Cycles += 2 + ROMFetch(1, 0, 0, 3, 1);
                                // 0x080237AC: movs r0, #0
                                ctx.R0 = 0u;
                                // 0x080237AE: ldrsh r1, [r5, r0]
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 2150137896u);
                                // 0x080237B0: ldrh r0, [r6]
                                ctx.R0 = Loads.Halfword(ctx.R6, 2150727729u);
                                // 0x080237B2: strh r0, [r5]
                                Memory.Write16(ctx.R5, (ushort)(ctx.R0));
                                // 0x080237B4: strh r1, [r6]
                                Memory.Write16(ctx.R6, (ushort)(ctx.R1));
                            }
                            // The pointer steps down one entry and R7 steps down with it; the
                            // inner loop continues while R7 > i, so its last compare is between
                            // positions i and i+1.
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // 0x080237B6: adds r5, r6, #0
                            ctx.R5 = ctx.R6;
                            // 0x080237B8: subs r7, r7, #1
                            {
                                uint a = ctx.R7;
                                uint b = 1u;
                                uint result = a - b;
                                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                                ctx.Z = result == 0u;
                                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                                ctx.R7 = result;
                            }
                            // 0x080237BA: cmp r7, r2
                            {
                                uint a = ctx.R7;
                                uint b = ctx.R2;
                                uint result = a - b;
                                ctx.N = ((result & 0x80000000u) >> 31) != 0;
                                ctx.Z = result == 0u;
                                ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                            }
                            // 0x080237BC: bgt 0x08023788
                            if (ctx.Z || ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Example with entries whose keys are 5, 3, 4: pass 0 compares positions 1/2
                    // (no swap), then 0/1 (swap, giving 3, 5, 4); pass 1 compares 1/2 (swap,
                    // giving 3, 4, 5); then i = 2 is not below count - 1 = 2, and the sort ends.
                    Scheduler.Cycles += 3 + ROMFetch(4, 1, 1, 2, 1);
                    // 0x080237BE: mov r2, r8
                    ctx.R2 = ctx.R8;
                    // 0x080237C0: ldr r3, =0x03001b5c
                    ctx.R3 = 0x03001b5cu;
                    // 0x080237C2: ldr r0, [r3]
                    ctx.R0 = Loads.Word(ctx.R3, 939603969u);
                    // 0x080237C4: ldr r0, [r0, #8]
                    ctx.R0 = Loads.Word(ctx.R0 + 8u, 1115832962u);
                    // 0x080237C6: subs r0, #1
                    {
                        // R3 was reset to 0x03001b5c just above because the calls may have changed
                        // it, and the count is read again so that R0 here is count - 1.
                        uint a = ctx.R0;
                        uint b = 1u;
                        uint result = a - b;
                        ctx.N = ((result & 0x80000000u) >> 31) != 0;
                        ctx.Z = result == 0u;
                        ctx.C = a >= b;
                        ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                        ctx.R0 = result;
                    }
                    // 0x080237C8: cmp r2, r0
                    {
                        uint a = ctx.R2;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.N = ((result & 0x80000000u) >> 31) != 0;
                        ctx.Z = result == 0u;
                        ctx.C = a >= b;
                        ctx.V = ((((a ^ b) & (a ^ result)) & 0x80000000u) >> 31) != 0;
                    }
                    // 0x080237CA: blt 0x08023778
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // After the scratch word is dropped, the first pop restores R8 and R9 through R3 and
            // R4; R4–R7 are then restored from the first push.
            Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // 0x080237CC: add sp, #4
            ctx.R13 += 4u;
            // 0x080237CE: pop {r3, r4}
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4u, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8u;
            // 0x080237D0: mov r8, r3
            ctx.R8 = ctx.R3;
            // 0x080237D2: mov r9, r4
            ctx.R9 = ctx.R4;
            // 0x080237D4: pop {r4, r5, r6, r7}
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12u, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16u;
            // 0x080237D6: pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            // 0x080237D8: bx r0
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Normal return when the popped address equals ret; a target within
            // 0x0802375A..0x080237DF raises JumpError, and any other target goes to IndirectJump.
            if ((ctx.R0 & ~(uint)1u) != ret) {
                // mixed static and dynamic dispatch
                if ((ctx.R0 & ~(uint)1u) - 0x0802375au < 0x86u) throw JumpError("sub_8023758", 0x080237d8u, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
