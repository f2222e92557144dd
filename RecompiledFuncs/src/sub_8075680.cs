/*
 * Two guest routines run against the shared RecompContext register file, the AGBModern memory and
 * the scheduler's cycle counter. Each charges fetch cycles per block and calls HandleEvents
 * whenever Cycles reaches NextEvent. sub_8075680 saves R4–R7 and LR on the guest stack, then walks
 * 20 word slots of a table reached through a pointer. For each slot it runs a chain of checks on
 * the entry before calling GetDirectionTowardsPosition, sub_806CEBC and sub_806CDD4, and it stops
 * after any nested call whose unwinding state cannot resume at the return address. nullsub_97 only
 * charges a fetch, services events and returns through R14.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Callee-saved registers are restored before the jump back, but R0 ends holding the
            /// popped return address and R1–R3 and the flags hold whatever the last iteration or
            /// nested call left.
            /// </summary>
            public static void sub_8075680(LibRecomp.RecompContext ctx) {
                // Entry link address with the Thumb bit cleared; the final jump compares against
                // it to tell a normal return from a redirected one.
                uint temp_lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint temp_r13 = ctx.R13;
                // Push R4–R7 and LR as 20 bytes below SP in ascending register order, matching the
                // pop order at the end; SP is lowered only after the five writes.
                uint temp_r13_2 = temp_r13 - 20;
                AGBModern.Memory.Write32(temp_r13_2, ctx.R4);
                AGBModern.Memory.Write32(temp_r13_2 + 4, ctx.R5);
                AGBModern.Memory.Write32(temp_r13_2 + 8, ctx.R6);
                AGBModern.Memory.Write32(temp_r13_2 + 12, ctx.R7);
                AGBModern.Memory.Write32(temp_r13_2 + 16, ctx.R14);
                // The cycle adjustment for the five consecutive stores is subtracted from the
                // counter that the block fetch already charged.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r13_2, 5);
                ctx.R13 = temp_r13 - 20;
                // R7 counts slots from 0 and must survive the nested calls, the same way this
                // routine keeps R4–R7 intact for its own caller by saving them.
                ctx.R7 = 0;
                while (true) {
                    // Each pass charges the block's fetch cost up front and services pending
                    // events before touching memory.
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Slot address = (word at the fixed address) + 79308 + 4·R7; for R7 = 3 that
                    // is base + 79320.
                    ctx.R0 = 33797144;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x4A1D4A1D);
                    ctx.R1 = ctx.R7 << 2;
                    ctx.R2 = 79308;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // R5 holds the slot's entry pointer for the rest of the iteration; R0–R3 are
                    // rebuilt from it before each call.
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 0xF7CFF7CF);
                    uint temp_r5 = ctx.R5;
                    // Copying R5 to R0 as an add of zero still sets flags: N and Z from the value,
                    // while C and V always come out clear, since x + 0 never wraps.
                    uint temp_r0 = temp_r5 + 0;
                    ctx.N = (int)temp_r0 < 0;
                    ctx.Z = temp_r0 == 0;
                    ctx.C = temp_r0 < temp_r5;
                    ctx.V = (int)((temp_r5 ^ temp_r0) & (0 ^ temp_r0)) < 0;
                    ctx.R0 = temp_r0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 receives the address after the call site with the Thumb bit set; if the
                    // callee leaves the machine unwinding, TryResumeAt is asked to continue at
                    // that address without the bit, and when it cannot, the routine returns at
                    // once without restoring registers.
                    ctx.R14 = 0x8075699;
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8075699 - 1)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so any nonzero
                    // low byte counts as true and higher bits are ignored.
                    ctx.R0 = ctx.R0 << 24;
                    uint temp_r0_2 = ctx.R0;
                    ctx.Z = temp_r0_2 == 0;
                    // A zero result skips the slot; every failed check below falls through to the
                    // shared increment, each charging its own branch cost.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // R6 is the word at R5+112; the slot is skipped when the byte at R6+7 is
                        // nonzero.
                        ctx.R6 = LibRecomp.Loads.Word(ctx.R5 + 112, 0x28002800);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 7, 0xD123D123);
                        uint temp_r0_3 = ctx.R0;
                        ctx.Z = temp_r0_3 == 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // 182 << 1 gives 364, so R4 = R6 + 364; a zero word there skips the
                            // slot, as does a word equal to the one at R5+4.
                            ctx.R0 = 182;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R4 = ctx.R6 + ctx.R0;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0xD01DD01D);
                            uint temp_r1_2 = ctx.R1;
                            ctx.Z = temp_r1_2 == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4, 0xD01AD01A);
                                // Only equality is tested; the difference is not written back to
                                // R0.
                                uint temp_r0_4 = temp_r1_2 - ctx.R0;
                                ctx.Z = temp_r0_4 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Arguments are R0 = entry and R1 = 1; the slot is skipped if
                                    // the low byte of the result is nonzero.
                                    uint temp_r5_2 = ctx.R5;
                                    uint temp_r0_5 = temp_r5_2 + 0;
                                    ctx.C = temp_r0_5 < temp_r5_2;
                                    ctx.V = (int)((temp_r5_2 ^ temp_r0_5) & (0 ^ temp_r0_5)) < 0;
                                    ctx.R0 = temp_r0_5;
                                    uint temp_r1_3 = 1;
                                    ctx.N = (int)temp_r1_3 < 0;
                                    ctx.Z = temp_r1_3 == 0;
                                    ctx.R1 = temp_r1_3;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80756C1;
                                    Funcs.CheckVariousStatuses2(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80756C1 - 1)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    uint temp_r0_6 = ctx.R0;
                                    ctx.Z = temp_r0_6 == 0;
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        // R0 = R5+4 and R1 = R4 (R6+364) are passed as addresses,
                                        // not as the words loaded from them earlier.
                                        ctx.R0 = ctx.R5 + 4;
                                        uint temp_r4 = ctx.R4;
                                        uint temp_r1_4 = temp_r4 + 0;
                                        ctx.N = (int)temp_r1_4 < 0;
                                        ctx.Z = temp_r1_4 == 0;
                                        ctx.C = temp_r1_4 < temp_r4;
                                        ctx.V = (int)((temp_r4 ^ temp_r1_4) & (0 ^ temp_r1_4)) < 0;
                                        ctx.R1 = temp_r1_4;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80756CF;
                                        Funcs.GetDirectionTowardsPosition(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80756CF - 1)) {
                                            return;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                                        // The full result is kept in R4 for the last call, while
                                        // only its low three bits are stored as a byte at R6+70; a
                                        // result of 10 stores 2.
                                        ctx.R4 = ctx.R0;
                                        ctx.R1 = 7;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.R1 = ctx.R6;
                                        ctx.R1 = ctx.R1 + 70;
                                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                                        uint temp_r5_3 = ctx.R5;
                                        uint temp_r0_7 = temp_r5_3 + 0;
                                        ctx.N = (int)temp_r0_7 < 0;
                                        ctx.Z = temp_r0_7 == 0;
                                        ctx.C = temp_r0_7 < temp_r5_3;
                                        ctx.V = (int)((temp_r5_3 ^ temp_r0_7) & (0 ^ temp_r0_7)) < 0;
                                        ctx.R0 = temp_r0_7;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80756E1;
                                        Funcs.sub_806CEBC(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80756E1 - 1)) {
                                            return;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                        // The result of sub_806CEBC is cut to its low byte for R1
                                        // (0x1FF becomes 0xFF), passed with R0 = entry and R2 =
                                        // the saved GetDirectionTowardsPosition result.
                                        ctx.R1 = ctx.R0;
                                        ctx.R1 = ctx.R1 << 24;
                                        ctx.R1 = ctx.R1 >> 24;
                                        ctx.R0 = ctx.R5;
                                        uint temp_r4_2 = ctx.R4;
                                        uint temp_r2_2 = temp_r4_2 + 0;
                                        ctx.N = (int)temp_r2_2 < 0;
                                        ctx.Z = temp_r2_2 == 0;
                                        ctx.C = temp_r2_2 < temp_r4_2;
                                        ctx.V = (int)((temp_r4_2 ^ temp_r2_2) & (0 ^ temp_r2_2)) < 0;
                                        ctx.R2 = temp_r2_2;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80756EF;
                                        Funcs.sub_806CDD4(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80756EF - 1)) {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits when R7 is greater than 19 as a signed number, so slots 0
                    // through 19 are visited, twenty in all: R7 = 19 sets Z and loops once more,
                    // R7 = 20 gives a positive difference and leaves.
                    ctx.R7 = ctx.R7 + 1;
                    uint temp_r7 = ctx.R7;
                    uint temp_r0_8 = temp_r7 - 19;
                    ctx.N = (int)temp_r0_8 < 0;
                    ctx.Z = temp_r0_8 == 0;
                    ctx.C = temp_r7 >= 19;
                    ctx.V = (int)((temp_r7 ^ 19) & (temp_r7 ^ temp_r0_8)) < 0;
                    if ((!ctx.Z && ctx.N == ctx.V)) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint temp_r13_6 = ctx.R13;
                uint temp_r13_7 = temp_r13_6;
                // Restore R4–R7 from the stack in push order, then pop the saved LR into R0 as the
                // return target.
                ctx.R4 = AGBModern.Memory.Read32(temp_r13_7, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(temp_r13_7 + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(temp_r13_7 + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(temp_r13_7 + 12, 0x47004700);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r13_7, 4);
                ctx.R13 = temp_r13_6 + 16;
                uint temp_r13_3 = ctx.R13;
                uint temp_r13_4 = temp_r13_3;
                ctx.R0 = AGBModern.Memory.Read32(temp_r13_4, 0);
                ctx.R13 = temp_r13_3 + 4;
                uint tmp_0 = ctx.R0;
                // The target's low bit selects Thumb or ARM jump timing.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tmp_0, (tmp_0 & 1) != 0);
                {
                    uint dest = tmp_0 & ~1u;
                    // A target equal to the entry link address is a normal return and simply ends
                    // the C# call; any other target inside this routine's own address range cannot
                    // be entered mid-way and raises JumpError, and anything else is dispatched
                    // through IndirectJump.
                    if (dest != temp_lr) {
                        if (dest >= 0x8075682 && dest <= 0x8075703) {
                            throw LibRecomp.Recomp.JumpError("sub_8075680", 0x80756F8, tmp_0);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, tmp_0);
                    }
                }
            }

            /// <summary>
            /// Empty routine: one fetch, the usual event check, then a return through R14.
            /// </summary>
            public static void nullsub_97(LibRecomp.RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint tmp_0 = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tmp_0, (tmp_0 & 1) != 0);
                {
                    uint dest = tmp_0 & ~1u;
                    // IndirectJump is used only if R14 no longer matches the value read on entry.
                    if (dest != temp_lr) {
                        LibRecomp.Recomp.IndirectJump(ctx, tmp_0);
                    }
                }
            }
        }
    }
}
