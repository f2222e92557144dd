/*
 * Recompiled Thumb routines that keep ARM register and flag state in a RecompContext, charge
 * estimated cycles to Scheduler, and call Recomp.HandleEvents whenever Cycles reaches NextEvent.
 * sub_800D33C copies the word at 0x0202DB68 into 0x0202DB6C, stores the fresh result of
 * sub_800D820 at 0x0202DB68, and turns that word into a code from 0 to 5 returned in r0. On one
 * path it calls sub_800D1E0, then sub_800D224 with the new word, then sub_800D1C0, and, if that
 * call leaves a zero low byte, sub_800D2EC. sub_800D224 copies halfwords from 0x0202DB30 into two
 * per-index buffers and advances position words. sub_800D2EC fills eight halfwords at 0x0202DB20
 * from a table, and both copy routines are bounded by half the word at 0x0202DB74. Each routine
 * ends by popping its return address; if that differs from the entry link value, it throws when
 * the address lies inside the routine and otherwise jumps indirectly.
 */
using System;
using LibRecomp;
using AGBModern;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Copies data for index 0 and index 1 when the matching bit of the incoming r0 is set
            /// and that index's state word equals 1. The caller's r0, r4-r10 and sp are preserved,
            /// but r0 on exit holds the popped return address.
            /// </summary>
            public static void sub_800D224(RecompContext ctx) {
                // Bit 0 is cleared so the comparison with the popped target at the end ignores the
                // Thumb state bit.
                uint returnAddress = ctx.R14 & ~1u;
                { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 5, 5, 0, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                // 0x0800D224: push {r4, r5, r6, r7, lr}
                uint entrySp = ctx.R13;
                // The push is modelled as five word writes at entry sp minus 20 (r4, r5, r6, r7,
                // lr at offsets 0 to 16), and sp is lowered only after all five writes.
                uint lowFrame = entrySp - 20u;
                Memory.Write32(lowFrame, ctx.R4);
                Memory.Write32(lowFrame + 4u, ctx.R5);
                Memory.Write32(lowFrame + 8u, ctx.R6);
                Memory.Write32(lowFrame + 12u, ctx.R7);
                Memory.Write32(lowFrame + 16u, ctx.R14);
                // The cycle count is lowered by CPUTiming.SequentialSaving for the consecutive
                // words transferred from lowFrame; every multi-word push and pop in this file
                // makes the same adjustment.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lowFrame, 5);
                ctx.R13 = entrySp - 20u;
                // 0x0800D226: mov r7, r10
                ctx.R7 = ctx.R10;
                // 0x0800D228: mov r6, r9
                ctx.R6 = ctx.R9;
                // 0x0800D22A: mov r5, r8
                ctx.R5 = ctx.R8;
                uint highSp = ctx.R13;
                uint highFrame = highSp - 12u;
                Memory.Write32(highFrame, ctx.R5);
                Memory.Write32(highFrame + 4u, ctx.R6);
                Memory.Write32(highFrame + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 3);
                ctx.R13 = highSp - 12u;
                // push {r0}
                ctx.R13 = ctx.R13 - 4u;
                // The caller's r0 stays at the top of the stack so each loop pass can read the
                // index mask back with a load from sp.
                Memory.Write32(ctx.R13, ctx.R0);
                // r6 is the index and starts at 0. r12 holds the base of the per-index position
                // words, r10 holds the address of the limit word, and r9 holds 2, the value
                // written into a state word when a position reaches the limit.
                ctx.R6 = 0u;
                ctx.R0 = 0x0202DB58u;
                ctx.R12 = ctx.R0;
                ctx.R1 = 0x0202DB74u;
                ctx.R10 = ctx.R1;
                ctx.R2 = 2u;
                ctx.R9 = ctx.R2;
                while(true) {
                    { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                    // Reloads the mask from the stack, because r0 and r1 are overwritten during
                    // each pass.
                    ctx.R1 = Loads.Word(ctx.R13, 536944641u);
                    // An arithmetic shift by the index followed by the AND with 1 isolates bit r6.
                    // For example, a mask of 0b10 gives 0 for index 0 and 1 for index 1.
                    ctx.R1 = Shifter.ASR(ctx.R1, ctx.R6 & 0xFFu);
                    ctx.R0 = 1u;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    // r8 keeps index+1 for the loop step, because r3 is reused inside the body.
                    ctx.R3 = ctx.R6 + 1u;
                    ctx.R8 = ctx.R3;
                    uint channelBit = ctx.R1;
                    ctx.Z = (channelBit == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R0 = ctx.R6 << 2;
                        ctx.R1 = 0x0202DB60u;
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R1 = Loads.Word(ctx.R2, 687941889u);
                        ctx.R5 = ctx.R0;
                        // Only a state value of exactly 1 leads to the copy; any other value skips
                        // straight to the next index.
                        uint stateMinusOne = ctx.R1 - 1u;
                        ctx.Z = (stateMinusOne == 0u);
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 3, 0, 3);
                            // r7 = ((i<<5)+i)<<3 = 264*i plus 0x0202D910. Index 0 gives 0x0202D910
                            // and index 1 gives 0x0202DA18, so each buffer spans 264 bytes.
                            ctx.R0 = ctx.R6 << 5;
                            ctx.R0 = ctx.R0 + ctx.R6;
                            ctx.R0 = ctx.R0 << 3;
                            ctx.R1 = 0x0202D910u;
                            ctx.R7 = ctx.R0 + ctx.R1;
                            ctx.R4 = 0u;
                            ctx.R3 = ctx.R12;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            ctx.R1 = Loads.Word(ctx.R0, 1746429976u);
                            ctx.R3 = ctx.R10;
                            // The limit is half the word at 0x0202DB74. For example, a stored 40
                            // gives a limit of 20, compared unsigned against the position.
                            ctx.R0 = Loads.Word(ctx.R3, 1115767425u);
                            ctx.R0 = ctx.R0 >> 1;
                            uint position = ctx.R1;
                            uint limit = ctx.R0;
                            ctx.C = position >= limit;
                            // If the position is below the limit, halfwords are copied. Otherwise
                            // the else branch writes 2 into the state word without copying.
                            if (!ctx.C) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                while (true) {
                                    { Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                                    ctx.R1 = ctx.R12;
                                    ctx.R0 = ctx.R5 + ctx.R1;
                                    // The position is reread from memory on each pass rather than
                                    // kept in a register, so the destination follows the stored
                                    // value.
                                    ctx.R3 = Loads.Word(ctx.R0, 5374034u);
                                    ctx.R2 = ctx.R3 + ctx.R4;
                                    ctx.R2 = ctx.R2 << 1;
                                    // The destination is buffer + (position + r4)*2 and the source
                                    // is 0x0202DB30 + index*16 + r4*2. For example, index 1,
                                    // position 10 and r4 = 3 copy from 0x0202DB46 to 0x0202DA32.
                                    ctx.R2 = ctx.R2 + ctx.R7;
                                    ctx.R0 = ctx.R4 << 1;
                                    ctx.R1 = ctx.R6 << 4;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R1 = 0x0202DB30u;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R0 = Loads.Halfword(ctx.R0, 872494081u);
                                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                    ctx.R4 = ctx.R4 + 1u;
                                    uint count = ctx.R4;
                                    uint maxCount = 7u;
                                    uint countDiff = count - maxCount;
                                    ctx.Z = (countDiff == 0u);
                                    ctx.C = count >= maxCount;
                                    // The loop stops once the unsigned count exceeds 7, so at most
                                    // eight halfwords (r4 = 0 to 7) are copied per call for an
                                    // index.
                                    if (ctx.C && !ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                    // Before the next copy, position + count is checked against a
                                    // freshly read limit. For example, position 18 with limit 20
                                    // copies two halfwords, then 18+2 >= 20 writes 2 into the
                                    // state word and leaves the loop.
                                    ctx.R1 = ctx.R3 + ctx.R4;
                                    ctx.R2 = ctx.R10;
                                    ctx.R0 = Loads.Word(ctx.R2, 1115767425u);
                                    ctx.R0 = ctx.R0 >> 1;
                                    uint nextPosition = ctx.R1;
                                    uint nextLimit = ctx.R0;
                                    ctx.C = nextPosition >= nextLimit;
                                    if (ctx.C) {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                                        ctx.R3 = 0x0202DB60u;
                                        ctx.R0 = ctx.R5 + ctx.R3;
                                        ctx.R1 = ctx.R9;
                                        // The state address is rebuilt from r5, because r2 now
                                        // holds the last destination rather than the state word's
                                        // address.
                                        Memory.Write32(ctx.R0, ctx.R1);
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = ctx.R9;
                                Memory.Write32(ctx.R2, ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // The stored position is advanced by 8 on every path that reaches
                            // here, whether eight halfwords, fewer, or none were copied.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R2 = ctx.R12;
                            ctx.R1 = ctx.R5 + ctx.R2;
                            ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
                            ctx.R0 = ctx.R0 + 8u;
                            Memory.Write32(ctx.R1, ctx.R0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop continues while the new index, compared signed, is not greater than
                    // 1 (!Z && N==V). It therefore processes exactly indices 0 and 1.
                    ctx.R6 = ctx.R8;
                    uint channel = ctx.R6;
                    uint lastChannel = 1u;
                    uint channelDiff = channel - lastChannel;
                    ctx.N = ((int)channelDiff < 0);
                    ctx.Z = (channelDiff == 0u);
                    ctx.C = (channel >= lastChannel);
                    ctx.V = (int)((channel ^ lastChannel) & (channel ^ channelDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the pushed mask word without reading it.
                ctx.R13 = ctx.R13 + 4u;
                uint highPopSp = ctx.R13;
                // The saved r8-r10 are popped into r3-r5 and moved up first. The later pop of
                // r4-r7 then overwrites r4 and r5 with their own saved values, so the order
                // matters.
                ctx.R3 = Memory.Read32(highPopSp, 1184974497u);
                ctx.R4 = Memory.Read32(highPopSp + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(highPopSp + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopSp, 3);
                ctx.R13 = highPopSp + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint lowPopSp = ctx.R13;
                ctx.R4 = Memory.Read32(lowPopSp, 1191200512u);
                ctx.R5 = Memory.Read32(lowPopSp + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(lowPopSp + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(lowPopSp + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopSp, 4);
                ctx.R13 = lowPopSp + 16u;
                uint returnSp = ctx.R13;
                // The return address is popped into r0, so the routine leaves no computed result
                // in r0.
                ctx.R0 = Memory.Read32(returnSp, 3677412144u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // The unsigned subtraction makes one compare cover 0x800D226 <= target <
                    // 0x800D2EC, because targets below the start wrap to large values. A return
                    // into this routine's own body raises JumpError; any other target is
                    // dispatched through Recomp.IndirectJump.
                    if ((target & ~1u) - 0x800D226u < 0xC6u) throw Recomp.JumpError("sub_800D224", 0x800D2E2u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Writes exactly eight halfwords to 0x0202DB20-0x0202DB2F. Each halfword comes from a
            /// table at 0x0202D808 indexed by the word at 0x0202DB50, or is 0xFCFC once that index
            /// reaches half the word at 0x0202DB74. The incoming r0 is not read.
            /// </summary>
            public static void sub_800D2EC(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                { Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 6, 3, 2, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                // 0x0800D2EC: push {r4, r5, r6, r7, lr}
                uint entrySp = ctx.R13;
                uint frame = entrySp - 20u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R7);
                Memory.Write32(frame + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = entrySp - 20u;
                // r12 is the source table, r7 and r3 both address the index word, r6 is the
                // padding value, r2 is the destination cursor, r5 = 0x0202DB2E is the last
                // destination, and r4 addresses the limit word.
                ctx.R0 = 0x0202D808u;
                ctx.R12 = ctx.R0;
                ctx.R3 = 0x0202DB50u;
                ctx.R7 = ctx.R3;
                ctx.R6 = 0xFCFCu;
                ctx.R2 = 0x0202DB20u;
                ctx.R5 = ctx.R2;
                ctx.R5 = ctx.R5 + 14u;
                ctx.R4 = 0x0202DB74u;
                while(true) {
                    { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                    // The limit and the index are reread on every pass, and the index only grows
                    // on the copy path, so the comparison tracks the stored index.
                    ctx.R0 = Loads.Word(ctx.R4, 1748592697u);
                    ctx.R0 = ctx.R0 >> 1;
                    ctx.R1 = Loads.Word(ctx.R7, 3524317712u);
                    uint index = ctx.R1;
                    uint limit = ctx.R0;
                    ctx.C = index >= limit;
                    // Once index >= limit, the slot gets 0xFCFC and the index is left unchanged,
                    // so the remaining slots are padded the same way.
                    if (ctx.C) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write16(ctx.R2, (ushort)ctx.R6);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                        // The source is table + index*2; for example, index 5 reads 0x0202D812.
                        // index+1 is then written back through r3, which holds the same address as
                        // r7.
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R12;
                        ctx.R0 = Loads.Halfword(ctx.R0, 474487880u);
                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        ctx.R0 = ctx.R1 + 1u;
                        Memory.Write32(ctx.R3, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The cursor steps by 2 and the loop ends only when it is unsigned-above
                    // 0x0202DB2E. Writes at offsets 0 to 14 therefore fill eight slots before the
                    // cursor reaches 0x0202DB30.
                    ctx.R2 = ctx.R2 + 2u;
                    uint destination = ctx.R2;
                    uint end = ctx.R5;
                    uint remaining = destination - end;
                    ctx.N = ((int)remaining < 0);
                    ctx.Z = (remaining == 0u);
                    ctx.C = (destination >= end);
                    ctx.V = (int)((destination ^ end) & (destination ^ remaining)) < 0;
                    if (ctx.C && !ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popSp = ctx.R13;
                ctx.R4 = Memory.Read32(popSp, 1191200512u);
                ctx.R5 = Memory.Read32(popSp + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popSp + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popSp + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 4);
                ctx.R13 = popSp + 16u;
                uint returnSp = ctx.R13;
                // As in sub_800D224, the return target is popped into r0, replacing whatever r0
                // held.
                ctx.R0 = Memory.Read32(returnSp, 0u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Same self-range test as in sub_800D224, here for 0x800D2EE <= target <
                    // 0x800D33A.
                    if ((target & ~1u) - 0x800D2EEu < 0x4Cu) throw Recomp.JumpError("sub_800D2EC", 0x800D338u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Returns a code in r0, and the return target is popped into r1 so that r0 keeps the
            /// code. Code 0 comes from the flag-byte path or from the fall-through path, codes 3, 4
            /// and 5 from bit tests, code 2 when sub_800D1C0 returns a nonzero low byte, and code 1
            /// after sub_800D2EC runs.
            /// </summary>
            public static void sub_800D33C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                { Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 5, 3, 5, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); };
                // 0x0800D33C: push {r4, r5, lr}
                uint entrySp = ctx.R13;
                uint frame = entrySp - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = entrySp - 12u;
                // 0x0800D33E: movs r5, #0x0
                uint initialR5 = 0u;
                ctx.N = ((int)initialR5 < 0);
                ctx.Z = (initialR5 == 0u);
                ctx.R5 = initialR5;
                ctx.R1 = 0x0202DB6Cu;
                ctx.R4 = 0x0202DB68u;
                ctx.R0 = Loads.Word(ctx.R4, 1208698891u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 0x0202DB20u;
                ctx.R1 = 0x0202DB30u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // r0 = 0x0202DB20 and r1 = 0x0202DB30 are passed to sub_800D820; these are the
                // same regions that sub_800D2EC fills and sub_800D224 reads. The link value gets
                // bit 0 set to mark a Thumb return.
                ctx.R14 = 0x800D350u + 1u;
                Funcs.sub_800D820(ctx);
                // If an unwind is in progress and execution cannot resume at 0x800D350, this
                // routine returns at once and skips all later work.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800D350u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                ctx.R2 = ctx.R0;
                Memory.Write32(ctx.R4, ctx.R2);
                ctx.R1 = 0x0202DB70u;
                // While the byte at 0x0202DB70 is zero, every call returns 0 and only checks
                // whether it should set that byte.
                ctx.R0 = Memory.Read8(ctx.R1, 3507736851u);
                uint flagByte = ctx.R0;
                ctx.Z = (flagByte == 0u);
                bool resultReady = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 0x80 << 1 = 0x100 tests bit 8. When bit 8 is set, the byte at 0x0202DB70
                    // becomes 1, and later calls go on to the checks below.
                    ctx.R0 = 0x80u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    uint bit8 = ctx.R0;
                    uint zero8 = 0u;
                    uint diff8 = bit8 - zero8;
                    ctx.Z = (diff8 == 0u);
                    ctx.C = (bit8 >= zero8);
                    ctx.V = (int)((bit8 ^ zero8) & (bit8 ^ diff8)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // resultReady stands in for a branch to the shared epilogue: once a code is
                    // set, every later block is skipped.
                    uint resultCode = 0u;
                    ctx.N = ((int)resultCode < 0);
                    ctx.Z = (resultCode == 0u);
                    ctx.R0 = resultCode;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resultReady = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!resultReady) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 0x80 << 5 = 0x1000 tests bit 12; when it is set, the result is 3.
                    ctx.R0 = 0x80u;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    uint bit12 = ctx.R0;
                    uint zero12 = 0u;
                    uint diff12 = bit12 - zero12;
                    ctx.Z = (diff12 == 0u);
                    ctx.C = (bit12 >= zero12);
                    ctx.V = (int)((bit12 ^ zero12) & (bit12 ^ diff12)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint resultCode = 3u;
                        ctx.N = ((int)resultCode < 0);
                        ctx.Z = (resultCode == 0u);
                        ctx.R0 = resultCode;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resultReady = true;
                    }
                }
                if (!resultReady) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 0x80 << 6 = 0x2000 tests bit 13. It is checked only if bit 12 was clear, and
                    // when set the result is 4.
                    ctx.R0 = 0x80u;
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    uint bit13 = ctx.R0;
                    uint zero13 = 0u;
                    uint diff13 = bit13 - zero13;
                    ctx.Z = (diff13 == 0u);
                    ctx.C = (bit13 >= zero13);
                    ctx.V = (int)((bit13 ^ zero13) & (bit13 ^ diff13)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint resultCode = 4u;
                        ctx.N = ((int)resultCode < 0);
                        ctx.Z = (resultCode == 0u);
                        ctx.R0 = resultCode;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resultReady = true;
                    }
                }
                if (!resultReady) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 0x80 << 8 = 0x8000 tests bit 15; only when it is set are the two nibbles
                    // compared.
                    ctx.R0 = 0x80u;
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    uint bit15 = ctx.R0;
                    ctx.Z = (bit15 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The shift pairs extract bits 0-3 and bits 8-11. For example, 0x8213
                        // gives 3 and 2, which differ, so the result is 5, while 0x8303 gives 3
                        // and 3 and falls through.
                        ctx.R1 = ctx.R2 << 28;
                        ctx.R1 = ctx.R1 >> 28;
                        ctx.R0 = ctx.R2 << 20;
                        ctx.R0 = ctx.R0 >> 28;
                        uint lowNibble = ctx.R1;
                        uint highNibble = ctx.R0;
                        uint nibbleDiff = lowNibble - highNibble;
                        ctx.Z = (nibbleDiff == 0u);
                        ctx.C = (lowNibble >= highNibble);
                        ctx.V = (int)((lowNibble ^ highNibble) & (lowNibble ^ nibbleDiff)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint resultCode = 5u;
                            ctx.N = ((int)resultCode < 0);
                            ctx.Z = (resultCode == 0u);
                            ctx.R0 = resultCode;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            resultReady = true;
                        }
                    }
                }
                if (!resultReady) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 1, 3, 1);
                    ctx.R4 = 0x0202DB68u;
                    ctx.R0 = 0x0202DB6Cu;
                    // The current and previous words are ORed and masked with 14 (bits 1-3). If
                    // none of those bits is set in either word, the routine returns r5 = 0.
                    ctx.R2 = Loads.Word(ctx.R4, 1125139216u);
                    ctx.R0 = Loads.Word(ctx.R0, 554574094u);
                    ctx.R0 = ctx.R0 | ctx.R2;
                    ctx.R1 = 14u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint changedBits = ctx.R0;
                    ctx.Z = (changedBits == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                        ctx.R0 = 0x04000128u;
                        // Bits 4-5 of the word at 0x04000128 are taken by shifting left 26 and
                        // then right 30, giving 0 to 3. The C flag mirrors bit 29 of the shifted
                        // value, the last bit shifted out.
                        ctx.R1 = Loads.Word(ctx.R0, 260640649u);
                        ctx.R1 = ctx.R1 << 26;
                        uint playerId = ctx.R1 >> 30;
                        ctx.C = (ctx.R1 & 0x20000000u) != 0u;
                        ctx.R1 = playerId;
                        ctx.R0 = 1u;
                        // 1 << id gives 1, 2, 4 or 8. The calls below run only if that bit is set
                        // in the current word still held in r2.
                        ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 0xFFu);
                        ctx.R2 = ctx.R2 & ctx.R0;
                        uint playerBit = ctx.R2;
                        uint zeroPlayer = 0u;
                        uint playerDiff = playerBit - zeroPlayer;
                        ctx.N = ((int)playerDiff < 0);
                        ctx.Z = (playerDiff == 0u);
                        ctx.C = (playerBit >= zeroPlayer);
                        ctx.V = (int)((playerBit ^ zeroPlayer) & (playerBit ^ playerDiff)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // r4 still holds 0x0202DB68 after each call, because every callee
                            // shown here restores r4 on exit. The current word is therefore
                            // reloaded as r0 before each call.
                            ctx.R14 = 0x800D3E2u + 1u;
                            Funcs.sub_800D1E0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800D3E2u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R4, 4280221470u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800D3E8u + 1u;
                            // sub_800D224 reads bits 0 and 1 of this word to choose which of its
                            // two indices to process.
                            Funcs.sub_800D224(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800D3E8u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R4, 4276748009u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x800D3EEu + 1u;
                            Funcs.sub_800D1C0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800D3EEu)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of sub_800D1C0's result.
                            // A nonzero byte gives code 2 and skips sub_800D2EC.
                            ctx.R0 = ctx.R0 << 24;
                            uint callResult = ctx.R0;
                            uint zeroResult = 0u;
                            uint resultDiff = callResult - zeroResult;
                            ctx.N = ((int)resultDiff < 0);
                            ctx.Z = (resultDiff == 0u);
                            ctx.C = (callResult >= zeroResult);
                            ctx.V = (int)((callResult ^ zeroResult) & (callResult ^ resultDiff)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint resultCode = 2u;
                                ctx.N = ((int)resultCode < 0);
                                ctx.Z = (resultCode == 0u);
                                ctx.R0 = resultCode;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                resultReady = true;
                            }
                            if (!resultReady) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R4, 4285661041u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x800D40Au + 1u;
                                Funcs.sub_800D2EC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800D40Au)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R5 = 1u;
                            }
                        }
                    }
                }
                if (!resultReady) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint source = ctx.R5;
                    uint addend = 0u;
                    // Adding zero copies r5 into r0 and sets N and Z from it, with C and V
                    // cleared, as the adds-with-immediate form would.
                    uint sum = source + addend;
                    ctx.N = ((int)sum < 0);
                    ctx.Z = (sum == 0u);
                    ctx.C = (sum < source);
                    ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popSp = ctx.R13;
                ctx.R4 = Memory.Read32(popSp, 1191724808u);
                ctx.R5 = Memory.Read32(popSp + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 2);
                ctx.R13 = popSp + 8u;
                uint returnSp = ctx.R13;
                // The return target goes into r1 so the code already in r0 reaches the caller.
                ctx.R1 = Memory.Read32(returnSp, 3037771024u);
                ctx.R13 = returnSp + 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Same self-range test, covering 0x800D33E <= target < 0x800D414.
                    if ((target & ~1u) - 0x800D33Eu < 0xD6u) throw Recomp.JumpError("sub_800D33C", 0x800D412u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
