/*
 * Computes a one-byte result in R0 for an emulated Thumb routine. The result is 1 unless a byte
 * flag in a record reached through R2 is nonzero and the low four bits of the sign-extended R1
 * halfword are zero. In that case IqSkillIsEnabled is asked about IDs 9, 10 and 11 in turn, and
 * the first enabled ID picks how the result is derived. R4–R9 and LR are saved to and restored
 * from the emulated stack, and every step charges cycles to Scheduler. The routine returns through
 * the popped LR, either to its C# caller or by IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 is passed unchanged as the first argument to every call. R1 is treated as a signed
        /// halfword. R2 points to an object whose word at +112 is the record that gets read. The
        /// low byte of R3 is forwarded to WeightWeakTypePicker.
        /// </summary>
        public static void WeightMove(RecompContext ctx) {
            // Bit 0 (the Thumb bit) is cleared so this value compares equal to the LR popped in
            // the epilogue whatever that bit holds.
            var returnAddress = ctx.R14 & ~1u;

            // Events are handled once the cycle count reaches NextEvent, so they fire before this
            // routine touches memory.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

            // Emulates push {r4-r7, lr}: R4 sits at the lowest address and LR at +16, the layout
            // the epilogue pops in.
            uint entrySp = ctx.R13;
            ctx.R13 = entrySp - 20u;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R13 = entrySp - 20u;
            // Thumb push cannot name R8 or R9, so they are copied into R6/R7 and pushed as a
            // second 8-byte frame, which the epilogue pops first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;

            uint savedSp = ctx.R13;
            ctx.R13 = savedSp - 8u;
            Memory.Write32(ctx.R13, ctx.R6);
            Memory.Write32(ctx.R13 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = savedSp - 8u;
            // R5 and R8 keep the incoming R0 and R2 across calls that overwrite R0–R2.
            ctx.R5 = ctx.R0;
            ctx.R8 = ctx.R2;
            // The shift pair sign-extends the low halfword, e.g. 0x0001FFF0 becomes 0xFFFFFFF0.
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            // This pair zero-extends the low byte, e.g. 0x1234 becomes 0x34, which R9 keeps for
            // WeightWeakTypePicker.
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R9 = ctx.R3;
            // R6 holds the default result of 1, which survives when all three IDs are disabled.
            ctx.R6 = 1u;
            // R7 keeps the record pointer because R4 is reused, and the skill-10 path reads the
            // record's byte at +14.
            ctx.R4 = Loads.Word((ctx.R2 + 112u), 2040560032u);
            ctx.R7 = ctx.R4;
            // A zero byte at record+6 sends control to the fixed result of 1 with no skill query.
            ctx.R0 = Memory.Read8(ctx.R4 + 6, 3489910787u);
            {
                var __op1 = ctx.R0;
                var __op2 = 0u;
                var result = __op1 - __op2;
                ctx.Z = result == 0u;
                ctx.C = __op1 >= __op2;
                ctx.V = (int)((__op1 ^ __op2) & (__op1 ^ result)) < 0;
            }
            var checkSkills = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Only zero low four bits enable the skill checks: R1=0x20 checks them, while
                // R1=0x21 returns 1.
                ctx.R0 = 15u;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    var __op1 = ctx.R0;
                    var __op2 = 0u;
                    var result = __op1 - __op2;
                    ctx.Z = result == 0u;
                    ctx.C = __op1 >= __op2;
                    ctx.V = (int)((__op1 ^ __op2) & (__op1 ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    checkSkills = true;
                }
            }

            // Fast path: R0=1, with N and Z set as a Thumb MOV would set them.
            if (!checkSkills) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // Adding zero copies R5 into R0 as the first argument, and R1 carries the
                    // queried ID.
                    var __op1 = ctx.R5;
                    var __op2 = 0u;
                    var result = __op1 + __op2;
                    ctx.C = result < __op1;
                    ctx.V = (int)((__op1 ^ result) & (__op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R1 = 9u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is 0x807C7E3, the resume address with the Thumb bit set. If unwinding cannot
                // resume there, the method returns at once and skips the epilogue.
                ctx.R14 = 134727651;
                IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807C7E2u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the callee's R0 counts: 0x100 shifts to zero and is treated
                // as disabled.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 3, 2, 3);
                    // ID 9 path: a word is read from a fixed address, 13884 is added, and the
                    // signed halfword at record+2 is added too. The byte found there becomes the
                    // result, so a negative halfword indexes below base+13884.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 1587633825u);
                    ctx.R2 = 2u;
                    ctx.R1 = Loads.SignedHalfword((ctx.R4 + ctx.R2), 411048064u);
                    ctx.R2 = 13884u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R6 = Memory.Read8(ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        var __op1 = ctx.R5;
                        var __op2 = 0u;
                        var result = __op1 + __op2;
                        ctx.C = result < __op1;
                        ctx.V = (int)((__op1 ^ result) & (__op2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    // ID 10 is queried only when ID 9 is disabled.
                    ctx.R1 = 10u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134727693;
                    IqSkillIsEnabled(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807C80Cu)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                        // ID 10 path: R6 = (244 − byte at record+14) mod 256. For example, byte 4
                        // gives 240, while byte 244 gives 0, which is replaced by 1, so this
                        // branch never yields 0.
                        ctx.R1 = Memory.Read8(ctx.R7 + 14, 1112687186u);
                        ctx.R2 = 12u;
                        ctx.R2 = 0u - ctx.R2;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 - ctx.R1;
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R6 = ctx.R0 >> 24;
                        ctx.Z = ctx.R6 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var __op1 = ctx.R5;
                            var __op2 = 0u;
                            var result = __op1 + __op2;
                            ctx.C = result < __op1;
                            ctx.V = (int)((__op1 ^ result) & (__op2 ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        // ID 11 is queried only when IDs 9 and 10 are both disabled.
                        ctx.R1 = 11u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134727729;
                        IqSkillIsEnabled(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807C830u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        // With ID 11 disabled, R6 keeps its default of 1.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            {
                                var __op1 = ctx.R5;
                                var __op2 = 0u;
                                var result = __op1 + __op2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < __op1;
                                ctx.V = (int)((__op1 ^ result) & (__op2 ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            // The picker gets the original R0, the original R2 and the low byte of
                            // the original R3.
                            ctx.R1 = ctx.R8;
                            ctx.R2 = ctx.R9;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134727745;
                            WeightWeakTypePicker(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807C840u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The picker's result plus one, truncated to a byte: 2 gives 3, and
                            // 255 wraps to 0.
                            ctx.R0 = ctx.R0 + 1u;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R6 = ctx.R0 >> 24;
                        }
                    }
                }

                // All skill branches join here, and R6 is copied into R0 as the return value.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    var __op1 = ctx.R6;
                    var __op2 = 0u;
                    var result = __op1 + __op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < __op1;
                    ctx.V = (int)((__op1 ^ result) & (__op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
            }

            // The epilogue pops the second frame first, and R3/R4 carry the saved R8/R9 values
            // back into place.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // This restores R4–R7 and then pops the saved LR into R1. SP ends 28 bytes higher, at
            // its entry value.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16u;
            ctx.R1 = Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 += 4u;
            // When the popped address matches the caller's LR, control simply returns to the C#
            // caller. A target inside this routine's own range, 0x807C7AE up to 0x807C854, raises
            // JumpError. Any other target is dispatched through IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) == 1);
            if ((ctx.R1 & ~1u) != returnAddress) {
                if ((ctx.R1 & ~1u) - 0x807C7AEu < 166u) {
                    throw Recomp.JumpError("WeightMove", 0x807C852u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
