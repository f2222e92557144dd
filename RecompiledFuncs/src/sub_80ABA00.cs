/*
 * Three routines that reproduce Thumb code on the RecompContext register file, charging CPU cycles
 * to Scheduler.Cycles as they go. Each one services pending events through Recomp.HandleEvents
 * whenever Cycles reaches Scheduler.NextEvent, both at entry and at every loop head. The first
 * sums one word field over a ring of 64 entries, 12 bytes apart, taking the entries that lie
 * between an index argument and a stored count. The second walks 24 records of 496 bytes, updating
 * timers and sums and calling helper routines for each active record. The third passes sizes to
 * MemoryAlloc, stores the returned pointer, marks 16 records of 452 bytes, and then calls
 * DeleteGroundObjects. Each routine saves registers on the emulated stack in Memory, restores them
 * before leaving, and ends by checking the popped return address against the R14 value captured on
 * entry.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Recompiled function for method sub_80ABA00 at 0x080ABA00 to 0x080ABA7C.
        /// </summary>
        /// <param name="ctx">The recompiler context.</param>
        public static void sub_80ABA00(RecompContext ctx) {
            // Bit 0, the Thumb bit, is cleared so this value can be compared with the popped
            // return target at the end. If they match, the C# method simply returns to its caller.
            uint MethodAddress = ctx.R14 & ~1u; // Save return method address.
            // The cost of the instructions up to the first branch is charged up front, so any
            // event that falls due is handled before this routine touches registers or memory.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r5, lr}
            {
                // Three words are stored downward from SP: R4 at the lowest address, then R5, then
                // R14. The amount SequentialSaving returns for the three consecutive stores is
                // taken back off Cycles.
                uint stackTop = ctx.R13;
                uint stackStart = stackTop - 12u;
                Memory.Write32(stackStart, ctx.R4);
                Memory.Write32(stackStart + 4u, ctx.R5);
                Memory.Write32(stackStart + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackStart, 3);
                ctx.R13 = stackTop - 12u;
            }
            // The argument in R0 becomes the start index in R1. R4 is the running sum that is
            // returned. R5 keeps the slot address 0x03001B80 so the base pointer can be reloaded
            // after the first loop has advanced R2.
            ctx.R1 = ctx.R0;
            ctx.R4 = 0u;
            ctx.R0 = 0x03001B80u;
            // R2 is the base pointer read from that slot, and R3 is the count stored at base+36.
            ctx.R2 = Loads.Word(ctx.R0, 0x1C051C05u);
            ctx.R3 = Loads.Word(ctx.R2 + 36u, 0x428B428Bu);
            ctx.R5 = ctx.R0;
            // cmp r3, r1
            {
                // This is a signed compare. V is the overflow bit of the subtraction: it is set
                // when the operands differ in sign and the result's sign differs from lhs. N != V
                // therefore means lhs < rhs as signed values, even when the subtraction overflows.
                uint lhs = ctx.R3;
                uint rhs = ctx.R1;
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }
            // Taken when count <= index (signed). The else branch further down handles count >
            // index.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r3, r1
                {
                    // Only N and V are recomputed, because the next test reads no other flag.
                    // Since count <= index is already known, N == V here means the two are equal,
                    // so nothing is added and the sum stays 0.
                    uint lhs = ctx.R3;
                    uint rhs = ctx.R1;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The count is below the index, so the summed range wraps around the ring:
                    // slots index+1 through 63, then slots 0 through count-1. For example, index
                    // 60 with count 2 sums slots 61, 62, 63, 0 and 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 1u;
                    // cmp r1, #63
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 63u;
                        uint diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R0 = R1*12 + 44, computed as ((R1*2 + R1) << 2) + 44, so R2 points at
                        // slot R1's word; slots are 12 bytes apart starting at base+44. For
                        // example, R1 = 61 gives offset 776.
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + 44u;
                        ctx.R2 = ctx.R0 + ctx.R2;
                        // Each pass adds the current slot's word to R4, steps R2 by 12, increments
                        // R1, and stops once slot 63 has been added.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = Loads.Word(ctx.R2, 0x320C320Cu);
                            ctx.R4 = ctx.R4 + ctx.R0;
                            ctx.R2 = ctx.R2 + 12u;
                            ctx.R1 = ctx.R1 + 1u;
                            // cmp r1, #63
                            {
                                uint lhs = ctx.R1;
                                uint rhs = 63u;
                                uint diff = lhs - rhs;
                                ctx.N = (int)diff < 0;
                                ctx.Z = diff == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            }
                            // The loop exits when R1 > 63 (signed). Only the path that loops back
                            // pays the branch fetch.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R5, 0x28002800u);
                    ctx.R0 = Loads.Word(ctx.R1 + 36u, 0xDD08DD08u);
                    // cmp r0, #0
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }
                    // A count of zero or less (signed) adds nothing from the start of the ring.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The second loop starts at slot 0 (base+44) and uses R1 as a
                        // down-counter, running exactly count times. Z alone ends it.
                        ctx.R2 = ctx.R1;
                        ctx.R2 = ctx.R2 + 44u;
                        ctx.R1 = ctx.R0;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = Loads.Word(ctx.R2, 0x320C320Cu);
                            ctx.R4 = ctx.R4 + ctx.R0;
                            ctx.R2 = ctx.R2 + 12u;
                            ctx.R1 = ctx.R1 - 1u;
                            ctx.Z = ctx.R1 == 0u;
                            if (ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            } else {
                // Count is above the index, so the slots index+1 through count-1 are summed with
                // no wrap.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 1u;
                // cmp r1, r3
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R3;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // If index+1 >= count, no slot lies between them and the sum stays 0; index 4 with
                // count 5 is one such case.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + 44u;
                    ctx.R2 = ctx.R0 + ctx.R2;
                    ctx.R1 = ctx.R3 - ctx.R1;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Loads.Word(ctx.R2, 0x320C320Cu);
                        ctx.R4 = ctx.R4 + ctx.R0;
                        ctx.R2 = ctx.R2 + 12u;
                        ctx.R1 = ctx.R1 - 1u;
                        ctx.Z = ctx.R1 == 0u;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // These two fetch charges apply only on the path where the loop ran.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // All paths join here. The sum moves to R0 as the return value; adding 0 leaves C and
            // V clear, while N and Z reflect the sum.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // adds r0, r4, #0
            {
                uint value = ctx.R4;
                uint addend = 0u;
                uint sum = value + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < value;
                ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // pop {r4-r5}
            {
                // R4 and R5 are restored from the frame pushed at entry, in the same order, and SP
                // rises by 8.
                uint stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 0x47084708u);
                ctx.R5 = Memory.Read32(stackTop + 4u, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 2);
                ctx.R13 = stackTop + 8u;
            }
            // pop {r1}
            {
                uint stackTop = ctx.R13;
                // The R14 value saved at entry is loaded into R1, replacing the index R1 held
                // before.
                ctx.R1 = Memory.Read32(stackTop, 0u);
                ctx.R13 = stackTop + 4u;
            }
            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target different from the entry return address is checked against this routine's
            // body, 0x080ABA02 through 0x080ABA79. The unsigned subtraction makes lower addresses
            // wrap to large values and fail the test. A target inside the body throws a jump
            // error; any other target is passed to IndirectJump.
            if ((target & ~1u) != MethodAddress) {
                if ((target & ~1u) - 0x080ABA02u < 0x78u) {
                    throw Recomp.JumpError("sub_80ABA00", 0x080ABA78u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Recompiled function for method sub_80ABA7C at 0x080ABA7C to 0x080ABB54.
        /// </summary>
        /// <param name="ctx">The recompiler context.</param>
        public static void sub_80ABA7C(RecompContext ctx) {
            // As in the first routine, the caller's return address minus the Thumb bit is kept for
            // the exit check.
            uint MethodAddress = ctx.R14 & ~1u; // Save return method address.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r7, lr}
            {
                // Five words are saved: R4 through R7, then R14 at the highest address.
                uint stackTop = ctx.R13;
                uint stackStart = stackTop - 20u;
                Memory.Write32(stackStart, ctx.R4);
                Memory.Write32(stackStart + 4u, ctx.R5);
                Memory.Write32(stackStart + 8u, ctx.R6);
                Memory.Write32(stackStart + 12u, ctx.R7);
                Memory.Write32(stackStart + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackStart, 5);
                ctx.R13 = stackTop - 20u;
            }
            // R8 and R9 are saved by moving them into R6 and R7 and pushing those. At exit they
            // come back through R3 and R4, before R4 through R7 are popped.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            // push {r6-r7}
            {
                uint stackTop = ctx.R13;
                uint stackStart = stackTop - 8u;
                Memory.Write32(stackStart, ctx.R6);
                Memory.Write32(stackStart + 4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackStart, 2);
                ctx.R13 = stackTop - 8u;
            }
            // sub sp, #8
            ctx.R13 = ctx.R13 - 8u;
            // R5 walks the records, starting from the pointer stored at 0x03001B84. R8 is the
            // record index, starting at 0. R4 = R5 + 324 (0xA2 << 1) addresses a block inside the
            // record. R9 = 0 - 1, which is 0xFFFFFFFF.
            ctx.R0 = 0x03001B84u;
            ctx.R5 = Loads.Word(ctx.R0, 0x46804680u);
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            ctx.R1 = 0xA2u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R4 = ctx.R5 + ctx.R1;
            ctx.R2 = 1u;
            ctx.R2 = 0u - ctx.R2;
            ctx.R9 = ctx.R2;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 2u;
                // The signed halfword at record+2 is compared with R9. A value of -1 skips all
                // per-record work, so only the index and pointers advance. Only Z is computed,
                // because only equality is tested.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xD044D044u);
                // cmp r0, r9
                {
                    uint diff = ctx.R0 - ctx.R9;
                    ctx.Z = diff == 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(1, 2, 4, 5, 2);
                    // The first stack word becomes block+0 plus record+20, and the second becomes
                    // block+4 plus record+24. R7 becomes block+16 plus block+20 and is later
                    // passed in R3.
                    ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
                    ctx.R1 = Loads.Word(ctx.R5 + 20u, 0x90009000u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 0x18401840u);
                    ctx.R1 = Loads.Word(ctx.R5 + 24u, 0x90019001u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R1 = Loads.Word(ctx.R4 + 16u, 0x180F180Fu);
                    ctx.R0 = Loads.Word(ctx.R4 + 20u, 0x6A206A20u);
                    ctx.R7 = ctx.R1 + ctx.R0;
                    // The word at block+32 is decremented and stored back only while it is
                    // positive; zero or negative values are left untouched and skip the next test.
                    ctx.R0 = Loads.Word(ctx.R4 + 32u, 0xDD0DDD0Du);
                    // cmp r0, #0
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1u;
                        Memory.Write32(ctx.R4 + 32u, ctx.R0);
                        // cmp r0, #0
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        }
                        // If the value is still positive after the decrement, nothing more
                        // happens. Once it reaches 0, the halfword at block+28 decides whether
                        // sub_80A9750 is called.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // The halfword minus 1 is truncated to 16 bits by the shift pair, then
                            // compared unsigned with 1. Halfwords 1 and 2 (giving R0 = 0 or 1)
                            // lead to the call. A halfword of 0 wraps to 0xFFFF and is skipped.
                            ctx.R0 = Loads.Halfword(ctx.R4 + 28u, 0x04000400u);
                            ctx.R0 = ctx.R0 - 1u;
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            // cmp r0, #1
                            {
                                uint lhs = ctx.R0;
                                uint rhs = 1u;
                                uint diff = lhs - rhs;
                                ctx.Z = diff == 0u;
                                ctx.C = lhs >= rhs;
                            }
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // The call receives that halfword in R1 and the record pointer in
                                // R0, copied by adds, which also sets the flags.
                                ctx.R1 = Loads.Halfword(ctx.R4 + 28u, 0xF7FDF7FDu);
                                // adds r0, r5, #0
                                {
                                    uint value = ctx.R5;
                                    uint addend = 0u;
                                    uint sum = value + addend;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0u;
                                    ctx.C = sum < value;
                                    ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                                    ctx.R0 = sum;
                                }
                                // bl sub_80A9750
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // R14 holds the return point with the Thumb bit set. If the callee
                                // leaves Recomp.IsUnwinding true and TryResumeAt cannot continue
                                // at the even address, this routine returns at once without
                                // running its own epilogue.
                                ctx.R14 = 0x080ABADBu;
                                Funcs.sub_80A9750(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABADAu)) {
                                    return;
                                }
                            }
                        }
                    }
                    // R6 = record + 368 (0xB8 << 1). It is passed in R0 to each of the helpers
                    // that follow.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = 0xB8u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R6 = ctx.R5 + ctx.R2;
                    // adds r0, r6, #0
                    {
                        uint value = ctx.R6;
                        uint addend = 0u;
                        uint sum = value + addend;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < value;
                        ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    // bl sub_80A66D4
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080ABAE7u;
                    Funcs.sub_80A66D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABAE6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned R0 is tested: shifting left by 24 drops
                    // the upper bits, so a result of 0x100 counts as zero.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                        // When that byte is nonzero, the byte at block+24 is cleared. sub_80A6EFC
                        // then receives the signed halfword at block+36 in R1 and the signed byte
                        // at block+25 in R2.
                        ctx.R0 = 0u;
                        Memory.Write8(ctx.R4 + 24u, (byte)ctx.R0);
                        ctx.R0 = 36u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x56A256A2u);
                        ctx.R2 = 25u;
                        ctx.R2 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R2, 0xF7FBF7FBu);
                        // adds r0, r6, #0
                        {
                            uint value = ctx.R6;
                            uint addend = 0u;
                            uint sum = value + addend;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < value;
                            ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        // bl sub_80A6EFC
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ABAFFu;
                        Funcs.sub_80A6EFC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABAFEu)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 38u;
                    // A nonzero signed halfword at block+38 is passed in R1 to sub_80A74F0. The
                    // call also gets the signed byte at record+322 in R2 and the word at block+40
                    // in R3.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xD00BD00Bu);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R2 = 0xA1u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R5 + ctx.R2;
                        ctx.R2 = 0u;
                        ctx.R2 = (uint)(sbyte)Memory.Read8(ctx.R0 + ctx.R2, 0x1C301C30u);
                        ctx.R3 = Loads.Word(ctx.R4 + 40u, 0xF7FBF7FBu);
                        // adds r0, r6, #0
                        {
                            uint value = ctx.R6;
                            uint addend = 0u;
                            uint sum = value + addend;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < value;
                            ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        // bl sub_80A74F0
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ABB1Bu;
                        Funcs.sub_80A74F0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABB1Au)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Clearing block+38 after the call means a later pass makes the call again
                        // only if a new nonzero value is stored there.
                        ctx.R0 = 0u;
                        Memory.Write16(ctx.R4 + 38u, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = 8u;
                    // Every active record that has not returned early reaches this call. It passes
                    // R6 in R0, the signed halfword at record+8 in R1, SP (the two sums) in R2 and
                    // the R7 sum in R3.
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x466A466Au);
                    ctx.R0 = ctx.R6;
                    ctx.R2 = ctx.R13;
                    // adds r3, r7, #0
                    {
                        uint value = ctx.R7;
                        uint addend = 0u;
                        uint sum = value + addend;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < value;
                        ctx.V = (int)((value ^ sum) & (addend ^ sum)) < 0;
                        ctx.R3 = sum;
                    }
                    // bl sub_80A7524
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080ABB2Du;
                    Funcs.sub_80A7524(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABB2Cu)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(11, 0, 0, 0, 0);
                // The index is incremented and sign-extended from 16 bits. R4 and R5 both advance
                // by 496 (0xF8 << 1), which keeps R4 = R5 + 324. The loop stops when the new index
                // reaches 24, after records 0 through 23.
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 1u;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R8 = ctx.R0;
                ctx.R1 = 0xF8u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R4 = ctx.R4 + ctx.R1;
                ctx.R5 = ctx.R5 + ctx.R1;
                // cmp r0, #23
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0x17u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue releases the two-word scratch area, restores R8 and R9 through R3 and
            // R4, and then restores R4 through R7.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // add sp, #8
            ctx.R13 = ctx.R13 + 8u;
            // pop {r3-r4}
            {
                uint stackTop = ctx.R13;
                ctx.R3 = Memory.Read32(stackTop, 0x46A146A1u);
                ctx.R4 = Memory.Read32(stackTop + 4u, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 2);
                ctx.R13 = stackTop + 8u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // pop {r4-r7}
            {
                uint stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 0x47004700u);
                ctx.R5 = Memory.Read32(stackTop + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(stackTop + 8u, 0x47004700u);
                ctx.R7 = Memory.Read32(stackTop + 12u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
                ctx.R13 = stackTop + 16u;
            }
            // pop {r0}
            {
                uint stackTop = ctx.R13;
                // The saved return address is popped into R0, so R0 holds it when the routine
                // returns.
                ctx.R0 = Memory.Read32(stackTop, 0x1B841B84u);
                ctx.R13 = stackTop + 4u;
            }
            // bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The body range checked here is 0x080ABA7E through 0x080ABB53.
            if ((target & ~1u) != MethodAddress) {
                if ((target & ~1u) - 0x080ABA7Eu < 0xD6u) {
                    throw Recomp.JumpError("sub_80ABA7C", 0x080ABB4Eu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Recompiled function for method AllocGroundObjects at 0x080ABB54 to 0x080ABB98.
        /// </summary>
        /// <param name="ctx">The recompiler context.</param>
        public static void AllocGroundObjects(RecompContext ctx) {
            // As above, this is the entry return address used for the exit check.
            uint MethodAddress = ctx.R14 & ~1u; // Save return method address.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r5, lr}
            {
                uint stackTop = ctx.R13;
                uint stackStart = stackTop - 12u;
                Memory.Write32(stackStart, ctx.R4);
                Memory.Write32(stackStart + 4u, ctx.R5);
                Memory.Write32(stackStart + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackStart, 3);
                ctx.R13 = stackTop - 12u;
            }
            // R4 holds the slot 0x03001B88 that receives the pointer MemoryAlloc returns.
            ctx.R4 = 0x03001B88u;
            ctx.R0 = 0xE2u;
            // lsls r0, r0, #5
            {
                // 0xE2 << 5 = 7232, which is 16 records of 452 bytes as walked below. C takes bit
                // 27, the last bit a 5-bit left shift pushes out; it is 0 for this value.
                uint shifted = ctx.R0 << 5;
                ctx.C = (ctx.R0 & 0x08000000u) != 0u;
                ctx.R0 = shifted;
            }
            // movs r1, #6
            {
                // movs sets only N and Z, so the C value from the shift is kept.
                uint value = 6u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R1 = value;
            }
            // bl MemoryAlloc
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // MemoryAlloc is called with 7232 in R0 and 6 in R1.
            ctx.R14 = 0x080ABB63u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABB62u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
            // The returned pointer is stored at 0x03001B88 and also becomes R1, the record pointer
            // walked by the loop.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R1 = ctx.R0;
            // R5 = 0xFFFF is the OR mask, and R4 = 452 (0xE2 << 1) is the record stride. R2 = R3 =
            // 0x10000 (0x80 << 9), so the counter lives in the upper halfword and steps by 1 <<
            // 16.
            ctx.R0 = 0x0000FFFFu;
            ctx.R5 = ctx.R0;
            ctx.R4 = 0xE2u;
            ctx.R4 = ctx.R4 << 1;
            ctx.R2 = 0x80u;
            ctx.R2 = ctx.R2 << 9;
            ctx.R3 = ctx.R2;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // ORing with 0xFFFF sets the halfword at record+6 to 0xFFFF whatever it held
                // before.
                ctx.R0 = Loads.Halfword(ctx.R1 + 6u, 0x80C880C8u);
                ctx.R0 = ctx.R0 | ctx.R5;
                Memory.Write16(ctx.R1 + 6u, (ushort)ctx.R0);
                // R0 takes the counter before the add. The arithmetic shift by 16 gives 1 on the
                // first pass, 2 on the second, and so on. The loop ends when R0 reaches 16, after
                // 16 records at offsets 0 through 6780 (15 × 452).
                ctx.R0 = ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = ctx.R1 + ctx.R4;
                // cmp r0, #15
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0xFu;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // DeleteGroundObjects is called with the registers as the loop left them: R0 = 16, and
            // R1 one stride past the last record.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // bl DeleteGroundObjects
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ABB8Bu;
            Funcs.DeleteGroundObjects(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABB8Au)) {
                return;
            }
            // R4 and R5 are restored from the entry frame.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r5}
            {
                uint stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 0x47004700u);
                ctx.R5 = Memory.Read32(stackTop + 4u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 2);
                ctx.R13 = stackTop + 8u;
            }
            // pop {r0}
            {
                uint stackTop = ctx.R13;
                // The saved return address is popped into R0.
                ctx.R0 = Memory.Read32(stackTop, 0x1B881B88u);
                ctx.R13 = stackTop + 4u;
            }
            // bx r0
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The body range checked here is 0x080ABB56 through 0x080ABB97. A target inside it
            // throws; any other mismatching target goes to IndirectJump.
            if ((target & ~1u) != MethodAddress) {
                if ((target & ~1u) - 0x080ABB56u < 0x42u) {
                    throw Recomp.JumpError("AllocGroundObjects", 0x080ABB8Eu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
