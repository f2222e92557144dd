/*
 * Two routines run against an emulated register context (RecompContext). Each one saves
 * callee-saved registers on the emulated stack, calls other Funcs members with arguments placed in
 * R0–R2, then restores the registers and returns through the address it pops. MobileStatusTarget
 * checks a byte reached through the word at R4+112. It may call SendTransformEndMessage, and then
 * either calls TryDisplayDungeonLoggableMessage3_Async or writes 3 to that byte and stores a turn
 * count. ExposeStatusTarget caps a signed halfword at 10, calls sub_8041DD8 at most once on any
 * path, and chooses among several words to pass in R2. Both charge every step to Scheduler.Cycles,
 * and after each call they return at once if Recomp.IsUnwinding is set and Recomp.TryResumeAt
 * rejects the resume point.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On entry R0 and R1 hold the two arguments. The routine continues only if EntityIsValid
        /// returns a non-zero low byte for R1. On every path that gets past that check, it ends by
        /// calling UpdateStatusIconFlags, unless an unwind returns early. On exit R0 holds the
        /// popped return address, so no result is handed back in R0.
        /// </summary>
        public static void MobileStatusTarget(RecompContext ctx) {
            // Bit 0 of the incoming return address is cleared here, so the comparison in the
            // epilogue ignores the state bit that JumpCycles reads separately.
            uint label = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events run before any register is saved, once the accumulated
            // cycles reach Scheduler.NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // This pushes R4–R7 and R14 at descending-stack addresses R13-20 through R13-4, lowest
            // register first. The epilogue pops them back in the same order: four words first,
            // then the return address.
            uint addr = ctx.R13;
            addr -= 20u;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            // Five consecutive words are stored, so SequentialSaving takes back part of the cycle
            // cost that was charged up front.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            // R13 is lowered only after all five stores, so every store above uses the address
            // computed from the old stack pointer.
            ctx.R13 -= 20u;
            // The arguments are moved into the just-saved registers R6 and R4 because the calls
            // below overwrite R0 and R1.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Adding zero copies R4 into R0 and sets flags. N and Z follow the value, while C and
            // V always come out false, because the sum equals the operand and the XOR term is
            // zero.
            uint reg_role_r4_4 = ctx.R4;
            uint reg_role_r0_4 = 0u;
            uint reg_role_r0_5 = reg_role_r4_4 + reg_role_r0_4;
            ctx.N = (int)( reg_role_r0_5 ) < 0; ctx.Z = reg_role_r0_5 == 0;
            ctx.C = reg_role_r0_5 < reg_role_r4_4; ctx.V = ((long)(int)(((uint)(reg_role_r4_4) ^ (uint)(reg_role_r0_5)) & ((uint)(reg_role_r0_4) ^ (uint)(reg_role_r0_5))) < 0);
            ctx.R0 = reg_role_r0_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is given an odd return value. The resume check after the call uses the even
            // address one below it.
            ctx.R14 = 134713181U;
            Funcs.EntityIsValid(ctx);
            // When an unwind is in progress and cannot resume at this point, the method returns at
            // once and leaves the stack frame as it is.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713180u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint label_eq_reg_role_r0_6 = ctx.R0;
            // Shifting left by 24 keeps only the low byte of the result. For example, a return of
            // 0x100 becomes 0 and counts as false.
            ctx.R0 = label_eq_reg_role_r0_6 << 24;
            uint reg_role_r0_7 = ctx.R0;
            uint reg_role_r1_5 = 0u;
            uint reg_role_r0_8 = reg_role_r0_7 - reg_role_r1_5;
            ctx.N = (int)( reg_role_r0_8 ) < 0; ctx.Z = reg_role_r0_8 == 0;
            // Comparing with zero always leaves C true and V false, so only Z decides the branch
            // below.
            ctx.C = reg_role_r0_7 >= reg_role_r1_5; ctx.V = (int)( (reg_role_r0_7 ^ reg_role_r1_5) & (reg_role_r0_7 ^ reg_role_r0_8) ) < 0;
            // A zero low byte skips everything and goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // The word at R1+112 is kept in R7. R5 then points 228 bytes past it, and that
                // byte is read again later after the calls.
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 473766973U);
                ctx.R7 = ctx.R0;
                ctx.R5 = ctx.R7;
                ctx.R5 += 228u;
                ctx.R0 = Memory.Read8(ctx.R5, 3506688259u);
                uint reg_role_r1_6 = 2u;
                // Only Z is computed from this subtraction. A byte equal to 2 leads to the
                // SendTransformEndMessage call, and any other value skips it.
                uint reg_role_r0_9 = ctx.R0 - reg_role_r1_6;
                ctx.Z = reg_role_r0_9 == 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // SendTransformEndMessage receives the two entry arguments in their original
                    // order: the first argument in R0 and the second in R1.
                    ctx.R0 = ctx.R6;
                    uint reg_role_r1_7 = ctx.R4;
                    uint reg_role_r0_10 = 0u;
                    uint reg_role_r0_11 = reg_role_r1_7 + reg_role_r0_10;
                    ctx.N = (int)( reg_role_r0_11 ) < 0; ctx.Z = reg_role_r0_11 == 0;
                    ctx.C = reg_role_r0_11 < reg_role_r1_7; ctx.V = ((long)(int)(((uint)(reg_role_r1_7) ^ (uint)(reg_role_r0_11)) & ((uint)(reg_role_r0_10) ^ (uint)(reg_role_r0_11))) < 0);
                    ctx.R1 = reg_role_r0_11;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713209U;
                    Funcs.SendTransformEndMessage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713208u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // SubstitutePlaceholderStringTags gets a fixed value in R0, the second entry
                // argument in R1 and zero in R2. N and Z are set from that zero.
                ctx.R0 = 33742744u;
                uint reg_role_r1_8 = ctx.R4;
                uint reg_role_r0_12 = 0u;
                uint reg_role_r1_9 = reg_role_r1_8 + reg_role_r0_12;
                ctx.C = reg_role_r1_9 < reg_role_r1_8; ctx.V = ((long)(int)(((uint)(reg_role_r1_8) ^ (uint)(reg_role_r1_9)) & ((uint)(reg_role_r0_12) ^ (uint)(reg_role_r1_9))) < 0);
                ctx.R1 = reg_role_r1_9;
                uint reg_role_r0_13 = 0u;
                ctx.N = (int)( reg_role_r0_13 ) < 0; ctx.Z = reg_role_r0_13 == 0;
                ctx.R2 = reg_role_r0_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134713219u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713218u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at R5 is read again because the calls above may have changed it since
                // the first read.
                ctx.R0 = Memory.Read8(ctx.R5, 3491483675u);
                uint reg_role_r1_1_6 = 3u;
                uint reg_role_r0_1_14 = ctx.R0 - reg_role_r1_1_6;
                ctx.Z = reg_role_r0_1_14 == 0;
                // If the byte is already 3, a single TryDisplayDungeonLoggableMessage3_Async call
                // is made. The word it receives in R2 is loaded from a fixed address.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135249744u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    uint reg_role_r1_1_25 = ctx.R4;
                    uint reg_role_r0_1_40 = 0u;
                    uint reg_role_r1_1_26 = reg_role_r1_1_25 + reg_role_r0_1_40;
                    ctx.N = (int)( reg_role_r1_1_26 ) < 0; ctx.Z = reg_role_r1_1_26 == 0;
                    ctx.C = reg_role_r1_1_26 < reg_role_r1_1_25; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_25) ^ (uint)(reg_role_r1_1_26)) & ((uint)(reg_role_r0_1_40) ^ (uint)(reg_role_r1_1_26))) < 0);
                    ctx.R1 = reg_role_r1_1_26;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713293U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713292u)) {
                        return;
                    }
                } else {
                    // In any other case the byte is set to 3 before CalculateStatusTurns runs, so
                    // a later pass through this code takes the branch above.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 3u;
                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                    // CalculateStatusTurns receives the second entry argument in R0, a fixed value
                    // in R1 and zero in R2.
                    ctx.R1 = 135220996u;
                    uint reg_role_r1_1_9 = ctx.R4;
                    uint reg_role_r0_1_16 = 0u;
                    uint reg_role_r0_1_17 = reg_role_r1_1_9 + reg_role_r0_1_16;
                    ctx.C = reg_role_r0_1_17 < reg_role_r1_1_9; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_9) ^ (uint)(reg_role_r0_1_17)) & ((uint)(reg_role_r0_1_16) ^ (uint)(reg_role_r0_1_17))) < 0);
                    ctx.R0 = reg_role_r0_1_17;
                    uint reg_role_r0_1_18 = 0u;
                    ctx.N = (int)( reg_role_r0_1_18 ) < 0; ctx.Z = reg_role_r0_1_18 == 0;
                    ctx.R2 = reg_role_r0_1_18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713239U;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713238u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    uint reg_role_r0_1_21 = ctx.R0;
                    // The returned count plus one is stored as a single byte at R7+229. For
                    // example, 4 is stored as 5, and 255 wraps to 0 in the byte cast.
                    uint reg_role_r0_1_22 = reg_role_r0_1_21 + 1u;
                    ctx.R0 = reg_role_r0_1_22;
                    ctx.R1 = ctx.R7;
                    ctx.R1 += 229u;
                    uint reg_role_r1_1_13 = ctx.R1;
                    Memory.Write8(reg_role_r1_1_13, (byte)ctx.R0);
                    uint reg_role_r1_1_16 = ctx.R4;
                    uint reg_role_r0_1_26 = 0u;
                    uint reg_role_r1_1_17 = reg_role_r1_1_16 + reg_role_r0_1_26;
                    ctx.N = (int)( reg_role_r1_1_17 ) < 0; ctx.Z = reg_role_r1_1_17 == 0;
                    ctx.C = reg_role_r1_1_17 < reg_role_r1_1_16; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_16) ^ (uint)(reg_role_r1_1_17)) & ((uint)(reg_role_r0_1_26) ^ (uint)(reg_role_r1_1_17))) < 0);
                    ctx.R0 = reg_role_r1_1_17;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713253u;
                    // nullsub_88 is called with only the second entry argument in R0.
                    Funcs.nullsub_88(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713252u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // This loads a different fixed word into R2 than the one in the byte-equals-3
                    // branch. The R0 and R1 arguments are the same.
                    ctx.R0 = 135249704u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    uint reg_role_r1_1_20 = ctx.R4;
                    uint reg_role_r0_1_34 = 0u;
                    uint reg_role_r1_1_21 = reg_role_r1_1_20 + reg_role_r0_1_34;
                    ctx.N = (int)( reg_role_r1_1_21 ) < 0; ctx.Z = reg_role_r1_1_21 == 0;
                    ctx.C = reg_role_r1_1_21 < reg_role_r1_1_20; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_20) ^ (uint)(reg_role_r1_1_21)) & ((uint)(reg_role_r0_1_34) ^ (uint)(reg_role_r1_1_21))) < 0);
                    ctx.R1 = reg_role_r1_1_21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713265U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713264u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both inner branches meet here. UpdateStatusIconFlags receives the second entry
                // argument in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_role_r1_1_30 = ctx.R4;
                uint reg_role_r0_1_44 = 0u;
                uint reg_role_r0_1_45 = reg_role_r1_1_30 + reg_role_r0_1_44;
                ctx.N = (int)( reg_role_r0_1_45 ) < 0; ctx.Z = reg_role_r0_1_45 == 0;
                ctx.C = reg_role_r0_1_45 < reg_role_r1_1_30; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_30) ^ (uint)(reg_role_r0_1_45)) & ((uint)(reg_role_r0_1_44) ^ (uint)(reg_role_r0_1_45))) < 0);
                ctx.R0 = reg_role_r0_1_45;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134713299U;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713298u)) {
                    return;
                }
            }
            // The epilogue is shared by the skip path and the full path. It restores R4–R7 from
            // the four lowest saved words.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint label_eq_reg_role_r13_9 = ctx.R13;
            uint label_eq_reg_role_r13_10 = label_eq_reg_role_r13_9;
            ctx.R4 = Memory.Read32(label_eq_reg_role_r13_10, 1191200512u);
            ctx.R5 = Memory.Read32(label_eq_reg_role_r13_10 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(label_eq_reg_role_r13_10 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(label_eq_reg_role_r13_10 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(label_eq_reg_role_r13_10, 4);
            // R13 moves past the four restored words only. The saved return address is popped
            // separately just below.
            ctx.R13 = label_eq_reg_role_r13_9 + 16u;
            uint label_eq_reg_role_r13_11 = ctx.R13;
            uint label_32_r13 = label_eq_reg_role_r13_11;
            // The saved R14 is loaded into R0 rather than into a program counter, so R0 holds this
            // address when the method returns.
            ctx.R0 = Memory.Read32(label_32_r13, 3209740112u);
            ctx.R13 = label_eq_reg_role_r13_11 + 4u;
            uint label_32_r0 = ctx.R0;
            // Bit 0 of the popped address is passed to JumpCycles separately from the address
            // itself.
            Scheduler.Cycles += CPUTiming.JumpCycles(label_32_r0, (label_32_r0 & 1u) != 0);
            // When the popped address, with bit 0 cleared, equals the entry return address, the
            // method simply returns to its C# caller.
            if ((label_32_r0 & ~1u) != label) {
                // Unsigned subtraction lets one comparison check both bounds, because addresses
                // below the start wrap to large values. Any target inside the 138-wide window is
                // reported through Recomp.JumpError and is not dispatched.
                if ((label_32_r0 & ~1u) - 134713170u < 138u) {
                    throw Recomp.JumpError("MobileStatusTarget", 134713302u, label_32_r0);
                }
                // Any other mismatched target is handed to Recomp.IndirectJump together with the
                // context.
                Recomp.IndirectJump(ctx, label_32_r0);
            }
        }
        /// <summary>
        /// On entry R0 and R1 are arguments, and the low 16 bits of R2 are taken as a signed value.
        /// R8, R9 and R10 are saved and restored around the body because they serve as working
        /// state. R3 and R0 are overwritten in the epilogue.
        /// </summary>
        public static void ExposeStatusTarget(RecompContext ctx) {
            uint label = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // The first push saves R4–R7 and R14 in the same layout MobileStatusTarget uses. The
            // epilogue pops this frame last.
            uint addr = ctx.R13;
            addr -= 20u;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 -= 20u;
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte frame. That frame sits
            // below the first one and is popped first.
            uint label_eq_reg_role_r1_1_37 = ctx.R10;
            ctx.R7 = label_eq_reg_role_r1_1_37;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint label_eq_reg_role_r13_9 = ctx.R13;
            uint addr_1 = label_eq_reg_role_r13_9;
            addr_1 -= 12u;
            Memory.Write32(addr_1, ctx.R5);
            Memory.Write32(addr_1 + 4, ctx.R6);
            Memory.Write32(addr_1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
            // After both pushes R13 is 32 below its entry value.
            ctx.R13 -= 12u;
            // The first two arguments go to R6 and R4 so they survive the calls below.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            // This sign-extends the low half of R2. For example, R2 = 0x0001FFFF becomes
            // 0xFFFF0000 in R2 and 0xFFFFFFFF (-1) in R7. R2 itself is left modified.
            ctx.R2 = ctx.R2 << 16;
            ctx.R7 = (uint)( (int)ctx.R2 >> 16 );
            uint label_eq_reg_role_r1_1_39 = ctx.R7;
            // R10 keeps a second copy of the signed value. The later sub_8041DD8 call reads R10,
            // while the earlier one reads R7.
            ctx.R10 = label_eq_reg_role_r1_1_39;
            ctx.R0 = 0u;
            uint label_eq_reg_role_r0_3_23 = ctx.R0;
            // R8 and R9 both start at zero. R8 records that the halfword was capped, and R9
            // records that sub_8041DD8 has already run.
            ctx.R8 = label_eq_reg_role_r0_3_23;
            ctx.R9 = label_eq_reg_role_r0_3_23;
            uint reg_role_r0_3_24 = ctx.R4;
            uint reg_role_r1_1_49 = 0u;
            uint reg_role_r0_3_25 = reg_role_r0_3_24 + reg_role_r1_1_49;
            ctx.N = (int)( reg_role_r0_3_25 ) < 0; ctx.Z = reg_role_r0_3_25 == 0;
            ctx.C = reg_role_r0_3_25 < reg_role_r0_3_24; ctx.V = ((long)(int)(((uint)(reg_role_r0_3_24) ^ (uint)(reg_role_r0_3_25)) & ((uint)(reg_role_r1_1_49) ^ (uint)(reg_role_r0_3_25))) < 0);
            ctx.R0 = reg_role_r0_3_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134713341U;
            // EntityIsValid receives the second argument. Its low byte is tested the same way as
            // in MobileStatusTarget.
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713340u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint label_eq_reg_role_r0_3_31 = ctx.R0;
            ctx.R0 = label_eq_reg_role_r0_3_31 << 24;
            uint reg_role_r0_3_32 = ctx.R0;
            uint reg_role_r1_1_69 = 0u;
            uint reg_role_r0_3_33 = reg_role_r0_3_32 - reg_role_r1_1_69;
            ctx.N = (int)( reg_role_r0_3_33 ) < 0; ctx.Z = reg_role_r0_3_33 == 0;
            ctx.C = reg_role_r0_3_32 >= reg_role_r1_1_69; ctx.V = (int)( (reg_role_r0_3_32 ^ reg_role_r1_1_69) & (reg_role_r0_3_32 ^ reg_role_r0_3_33) ) < 0;
            // A zero low byte sends control straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                uint reg_role_r1_1_74 = ctx.R4;
                uint reg_role_r0_3_39 = 0u;
                uint reg_role_r0_3_40 = reg_role_r1_1_74 + reg_role_r0_3_39;
                ctx.C = reg_role_r0_3_40 < reg_role_r1_1_74; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_74) ^ (uint)(reg_role_r0_3_40)) & ((uint)(reg_role_r0_3_39) ^ (uint)(reg_role_r0_3_40))) < 0);
                ctx.R1 = reg_role_r0_3_40;
                uint reg_role_r0_1_62 = 1u;
                ctx.N = (int)( reg_role_r0_1_62 ) < 0; ctx.Z = reg_role_r0_1_62 == 0;
                // SafeguardIsActive receives the first argument, the second argument and the
                // constant 1 in R0, R1 and R2.
                ctx.R2 = reg_role_r0_1_62;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134713357U;
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713356u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint label_eq_reg_role_r0_1_65 = ctx.R0;
                ctx.R0 = label_eq_reg_role_r0_1_65 << 24;
                uint reg_role_r0_1_66 = ctx.R0;
                uint reg_role_r1_1_88 = 0u;
                uint reg_role_r0_1_67 = reg_role_r0_1_66 - reg_role_r1_1_88;
                ctx.N = (int)( reg_role_r0_1_67 ) < 0; ctx.Z = reg_role_r0_1_67 == 0;
                ctx.C = reg_role_r0_1_66 >= reg_role_r1_1_88; ctx.V = (int)( (reg_role_r0_1_66 ^ reg_role_r1_1_88) & (reg_role_r0_1_66 ^ reg_role_r0_1_67) ) < 0;
                // The test here is the reverse of the one above: a non-zero low byte from
                // SafeguardIsActive ends the body, and only zero carries on.
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 takes the word at R1+112. It is used as a base pointer first at offset 38
                    // and later, after being moved, at offset 245.
                    ctx.R0 = Loads.Word(ctx.R4 + 112u, 471931937u);
                    uint label_eq_reg_role_r0_3_49 = ctx.R0;
                    ctx.R5 = label_eq_reg_role_r0_3_49;
                    ctx.R0 = 33742744u;
                    uint reg_role_r0_3_51 = ctx.R4;
                    uint reg_role_r1_1_94 = 0u;
                    uint reg_role_r0_3_52 = reg_role_r0_3_51 + reg_role_r1_1_94;
                    ctx.C = reg_role_r0_3_52 < reg_role_r0_3_51; ctx.V = ((long)(int)(((uint)(reg_role_r0_3_51) ^ (uint)(reg_role_r0_3_52)) & ((uint)(reg_role_r1_1_94) ^ (uint)(reg_role_r0_3_52))) < 0);
                    ctx.R1 = reg_role_r0_3_52;
                    uint reg_role_r0_3_53 = 0u;
                    ctx.N = (int)( reg_role_r0_3_53 ) < 0; ctx.Z = reg_role_r0_3_53 == 0;
                    ctx.R2 = reg_role_r0_3_53;
                    // SubstitutePlaceholderStringTags receives the same fixed R0 value and zero R2
                    // as in MobileStatusTarget.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134713375U;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713374u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 38u;
                    // The halfword at R5+38 is loaded with sign extension, so values above 0x7FFF
                    // come in as negative numbers.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3708017923u);
                    uint label_eq_reg_role_r0_3_62 = ctx.R0;
                    uint reg_role_r1_1_106 = 10u;
                    uint reg_role_r0_3_63 = label_eq_reg_role_r0_3_62 - reg_role_r1_1_106;
                    ctx.N = (int)( reg_role_r0_3_63 ) < 0; ctx.Z = reg_role_r0_3_63 == 0;
                    ctx.V = (int)( ((uint)label_eq_reg_role_r0_3_62 ^ (uint)reg_role_r1_1_106) & ((uint)label_eq_reg_role_r0_3_62 ^ (uint)reg_role_r0_3_63) ) < 0;
                    // Z, or N differing from V, means signed less-than-or-equal to 10. For
                    // example, 10 or -3 are left unchanged, while 15 takes the else branch.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        ctx.R0 = 10u;
                        // The halfword is overwritten with 10, capping it, and R8 is set to 1 to
                        // record that the cap applied.
                        Memory.Write16(ctx.R5 + 38u, (ushort)ctx.R0);
                        ctx.R0 = 1u;
                        uint label_eq_reg_role_r0_3_69 = ctx.R0;
                        ctx.R8 = label_eq_reg_role_r0_3_69;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint label_eq_reg_role_r1_1_111 = ctx.R8;
                    ctx.R1 = label_eq_reg_role_r1_1_111;
                    uint reg_role_r1_1_112 = label_eq_reg_role_r1_1_111;
                    ctx.Z = reg_role_r1_1_112 == 0;
                    // The sub_8041DD8 call and its follow-up
                    // TryDisplayDungeonLoggableMessage3_Async call run only when the cap was
                    // applied.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        uint label_eq_reg_role_r1_1_114 = ctx.R7;
                        uint reg_role_r1_1_115 = label_eq_reg_role_r1_1_114;
                        uint reg_role_r0_3_76 = 0u;
                        uint reg_role_r1_1_116 = reg_role_r1_1_115 + reg_role_r0_3_76;
                        ctx.N = (int)( reg_role_r1_1_116 ) < 0; ctx.Z = reg_role_r1_1_116 == 0;
                        ctx.C = reg_role_r1_1_116 < reg_role_r1_1_115; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_115) ^ (uint)(reg_role_r1_1_116)) & ((uint)(reg_role_r0_3_76) ^ (uint)(reg_role_r1_1_116))) < 0);
                        ctx.R1 = reg_role_r1_1_116;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134713405U;
                        // sub_8041DD8 receives the second argument in R0 and the sign-extended
                        // 16-bit value in R1.
                        Funcs.sub_8041DD8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713404u)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135249920u;
                        // This TryDisplayDungeonLoggableMessage3_Async call uses its own fixed
                        // word in R2, with the first and second arguments in R0 and R1.
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint label_eq_reg_role_r1_1_120 = ctx.R4;
                        uint reg_role_r1_1_121 = label_eq_reg_role_r1_1_120;
                        uint reg_role_r0_3_86 = 0u;
                        uint reg_role_r1_1_122 = reg_role_r1_1_121 + reg_role_r0_3_86;
                        ctx.N = (int)( reg_role_r1_1_122 ) < 0; ctx.Z = reg_role_r1_1_122 == 0;
                        ctx.C = reg_role_r1_1_122 < reg_role_r1_1_121; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_121) ^ (uint)(reg_role_r1_1_122)) & ((uint)(reg_role_r0_3_86) ^ (uint)(reg_role_r1_1_122))) < 0);
                        ctx.R1 = reg_role_r1_1_122;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134713417U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713416u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        uint label_eq_reg_role_r0_3_95 = ctx.R0;
                        // Setting R9 stops the byte-zero path below from calling sub_8041DD8 a
                        // second time.
                        ctx.R9 = label_eq_reg_role_r0_3_95;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    uint label_eq_reg_role_r1_2_19 = ctx.R5;
                    // R5 is moved to the byte at offset 245 of the same block. From here on R5 no
                    // longer points to the block base.
                    ctx.R5 = label_eq_reg_role_r1_2_19 + 245u;
                    ctx.R0 = Memory.Read8(ctx.R5, 3490566157u);
                    uint label_eq_reg_role_r0_3_98 = ctx.R0;
                    uint reg_role_r0_3_99 = label_eq_reg_role_r0_3_98;
                    ctx.Z = reg_role_r0_3_99 == 0;
                    // A zero byte leads to the MonsterIsType check and UpdateStatusIconFlags. A
                    // non-zero byte takes the shorter else branch, which makes one
                    // TryDisplayDungeonLoggableMessage3_Async call.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint label_eq_reg_role_r1_3_72 = ctx.R9;
                        ctx.R1 = label_eq_reg_role_r1_3_72;
                        uint reg_role_r1_3_73 = label_eq_reg_role_r1_3_72;
                        ctx.Z = reg_role_r1_3_73 == 0;
                        // If sub_8041DD8 has not run yet, it runs here. On this path it is
                        // therefore called exactly once, either earlier or here.
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            uint label_eq_reg_role_r1_3_75 = ctx.R4;
                            uint reg_role_r1_3_76 = label_eq_reg_role_r1_3_75;
                            uint reg_role_r0_3_112 = 0u;
                            uint reg_role_r1_3_77 = reg_role_r1_3_76 + reg_role_r0_3_112;
                            ctx.N = (int)( reg_role_r1_3_77 ) < 0; ctx.Z = reg_role_r1_3_77 == 0;
                            ctx.C = reg_role_r1_3_77 < reg_role_r1_3_76; ctx.V = ((long)(int)(((uint)(reg_role_r1_3_76) ^ (uint)(reg_role_r1_3_77)) & ((uint)(reg_role_r0_3_112) ^ (uint)(reg_role_r1_3_77))) < 0);
                            ctx.R0 = reg_role_r1_3_77;
                            // The signed value is taken from R10, the copy made at entry, instead
                            // of from R7.
                            ctx.R1 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134713471U;
                            Funcs.sub_8041DD8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713470u)) {
                                return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint label_eq_reg_role_r1_3_84 = ctx.R4;
                        uint reg_role_r1_3_85 = label_eq_reg_role_r1_3_84;
                        uint reg_role_r0_3_125 = 0u;
                        uint reg_role_r1_3_86 = reg_role_r1_3_85 + reg_role_r0_3_125;
                        ctx.C = reg_role_r1_3_86 < reg_role_r1_3_85; ctx.V = ((long)(int)(((uint)(reg_role_r1_3_85) ^ (uint)(reg_role_r1_3_86)) & ((uint)(reg_role_r0_3_125) ^ (uint)(reg_role_r1_3_86))) < 0);
                        ctx.R0 = reg_role_r1_3_86;
                        // MonsterIsType receives the second argument and the constant 14.
                        ctx.R1 = 14u;
                        uint label_eq_reg_role_r1_3_88 = ctx.R1;
                        uint reg_role_r1_3_89 = label_eq_reg_role_r1_3_88;
                        ctx.N = (int)( reg_role_r1_3_89 ) < 0; ctx.Z = reg_role_r1_3_89 == 0;
                        ctx.R1 = reg_role_r1_3_89;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134713479U;
                        Funcs.MonsterIsType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713478u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint label_eq_reg_role_r0_3_122 = ctx.R0;
                        ctx.R0 = label_eq_reg_role_r0_3_122 << 24;
                        uint label_eq_reg_role_r0_3_124 = ctx.R0;
                        uint reg_role_r0_3_125_1 = label_eq_reg_role_r0_3_124;
                        ctx.Z = reg_role_r0_3_125_1 == 0;
                        // A non-zero low byte from MonsterIsType writes 1 to the offset-245 byte
                        // before the call. That is the only place this routine sets that byte.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R5, (byte)ctx.R0);
                            ctx.R0 = 135249820u;
                            // The word passed in R2 differs between the two MonsterIsType
                            // outcomes. R0 and R1 carry the same two arguments in both.
                            ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                            ctx.R0 = ctx.R6;
                            uint reg_role_r1_3_134 = ctx.R4;
                            uint reg_role_r0_3_164 = 0u;
                            uint reg_role_r1_3_135 = reg_role_r1_3_134 + reg_role_r0_3_164;
                            ctx.N = (int)( reg_role_r1_3_135 ) < 0; ctx.Z = reg_role_r1_3_135 == 0;
                            ctx.C = reg_role_r1_3_135 < reg_role_r1_3_134; ctx.V = ((long)(int)(((uint)(reg_role_r1_3_134) ^ (uint)(reg_role_r1_3_135)) & ((uint)(reg_role_r0_3_164) ^ (uint)(reg_role_r1_3_135))) < 0);
                            ctx.R1 = reg_role_r1_3_135;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134713521U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713520u)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 135249880u;
                            ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                            ctx.R0 = ctx.R6;
                            uint reg_role_r1_3_97 = ctx.R4;
                            uint reg_role_r0_3_128 = 0u;
                            uint reg_role_r1_3_98 = reg_role_r1_3_97 + reg_role_r0_3_128;
                            ctx.N = (int)( reg_role_r1_3_98 ) < 0; ctx.Z = reg_role_r1_3_98 == 0;
                            ctx.C = reg_role_r1_3_98 < reg_role_r1_3_97; ctx.V = ((long)(int)(((uint)(reg_role_r1_3_97) ^ (uint)(reg_role_r1_3_98)) & ((uint)(reg_role_r0_3_128) ^ (uint)(reg_role_r1_3_98))) < 0);
                            ctx.R1 = reg_role_r1_3_98;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134713497U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713496u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Both MonsterIsType outcomes then call UpdateStatusIconFlags with the
                        // second argument. The non-zero-byte branch below skips this call.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint reg_role_r1_3_139 = ctx.R4;
                        uint reg_role_r0_3_168 = 0u;
                        uint reg_role_r0_3_169 = reg_role_r1_3_139 + reg_role_r0_3_168;
                        ctx.N = (int)( reg_role_r0_3_169 ) < 0; ctx.Z = reg_role_r0_3_169 == 0;
                        ctx.C = reg_role_r0_3_169 < reg_role_r1_3_139; ctx.V = ((long)(int)(((uint)(reg_role_r1_3_139) ^ (uint)(reg_role_r0_3_169)) & ((uint)(reg_role_r0_3_168) ^ (uint)(reg_role_r0_3_169))) < 0);
                        ctx.R0 = reg_role_r0_3_169;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134713527U;
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713526u)) {
                            return;
                        }
                    } else {
                        // When the offset-245 byte is already non-zero, only one
                        // TryDisplayDungeonLoggableMessage3_Async call is made, with yet another
                        // fixed word in R2.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135249848u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint reg_role_r1_1_137 = ctx.R4;
                        uint reg_role_r0_3_102 = 0u;
                        uint reg_role_r1_1_138 = reg_role_r1_1_137 + reg_role_r0_3_102;
                        ctx.N = (int)( reg_role_r1_1_138 ) < 0; ctx.Z = reg_role_r1_1_138 == 0;
                        ctx.C = reg_role_r1_1_138 < reg_role_r1_1_137; ctx.V = ((long)(int)(((uint)(reg_role_r1_1_137) ^ (uint)(reg_role_r1_1_138)) & ((uint)(reg_role_r0_3_102) ^ (uint)(reg_role_r1_1_138))) < 0);
                        ctx.R1 = reg_role_r1_1_138;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134713441U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134713440u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The second frame is popped into R3–R5 and copied back to R8–R10, reversing the save
            // done at entry. As a result R3 leaves with the old R8 value.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint label_eq_reg_role_r13_9_1 = ctx.R13;
            uint label_eq_reg_role_r13_10_1 = label_eq_reg_role_r13_9_1;
            ctx.R3 = Memory.Read32(label_eq_reg_role_r13_10_1, 1184974497u);
            ctx.R4 = Memory.Read32(label_eq_reg_role_r13_10_1 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(label_eq_reg_role_r13_10_1 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(label_eq_reg_role_r13_10_1, 3);
            ctx.R13 = label_eq_reg_role_r13_9_1 + 12u;
            uint label_eq_reg_role_r3_1_10 = ctx.R3;
            ctx.R8 = label_eq_reg_role_r3_1_10;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint label_eq_reg_role_r13_11_1 = ctx.R13;
            uint label_eq_reg_role_r13_12 = label_eq_reg_role_r13_11_1;
            // Next the first frame restores R4–R7, after which the saved return address is popped
            // into R0.
            ctx.R4 = Memory.Read32(label_eq_reg_role_r13_12, 1191200512u);
            ctx.R5 = Memory.Read32(label_eq_reg_role_r13_12 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(label_eq_reg_role_r13_12 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(label_eq_reg_role_r13_12 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(label_eq_reg_role_r13_12, 4);
            ctx.R13 = label_eq_reg_role_r13_11_1 + 16u;
            uint label_eq_reg_role_r13_13 = ctx.R13;
            uint label_32_r13_1 = label_eq_reg_role_r13_13;
            // R0 ends up holding the popped return address, so this routine also hands back no
            // result in R0.
            ctx.R0 = Memory.Read32(label_32_r13_1, 3214720924u);
            ctx.R13 = label_eq_reg_role_r13_13 + 4u;
            uint label_32_r0_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(label_32_r0_1, (label_32_r0_1 & 1u) != 0);
            if ((label_32_r0_1 & ~1u) != label) {
                // This is the same unsigned window check as in MobileStatusTarget. Here the window
                // is 234 wide and starts at its own base value, and a target inside it raises
                // Recomp.JumpError.
                if ((label_32_r0_1 & ~1u) - 134713310u < 234u) {
                    throw Recomp.JumpError("ExposeStatusTarget", 134713538u, label_32_r0_1);
                }
                // A mismatched target outside the window is dispatched through
                // Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, label_32_r0_1);
            }
        }
    }
}
