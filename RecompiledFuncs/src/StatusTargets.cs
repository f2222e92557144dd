/*
 * Three guest Thumb routines run against the shared register context ctx, guest Memory and the
 * Scheduler cycle counter, and each one applies a status to a target entity. Each routine takes
 * the target in R1 and keeps R0 in R6, passing R0 on only to the message calls. It checks the
 * target with EntityIsValid, calls SubstitutePlaceholderStringTags, then reads the status byte at
 * offset 196 of the structure whose address is the word at target+112. If that byte already holds
 * the routine's value (14, 6 or 5), one message is shown. Otherwise the routine writes the byte,
 * stores a turn count at offset 197, runs a per-routine helper and shows a different message.
 * Every valid target then goes through UpdateStatusIconFlags, and the routine returns through the
 * saved link register.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        /// <summary>
        /// Applies status value 14 to the target in R1, or reports that it is already set. On
        /// return, R4-R6 and R13 hold their entry values, and R0 holds the popped return address
        /// rather than a result.
        /// </summary>
        public static void MistStatusTarget(RecompContext ctx) {
            // Bit 0 of the link register is cleared here so that the final jump target can be
            // compared with it whatever the Thumb bit of either value.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry fetch cost is charged first. Pending scheduler events are serviced only at
            // this point, not between the nested calls below.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as four descending words, lowest register at the lowest
            // address, which is the order the pop reads them back. The SequentialSaving
            // subtraction lowers the charge for the sequential multi-word access.
            uint pushAddress = ctx.R13 - 16u;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4u, ctx.R5);
            Memory.Write32(pushAddress + 8u, ctx.R6);
            Memory.Write32(pushAddress + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 4);
            // SP is lowered only after the stores, which address from pushAddress. For example, an
            // SP of 0x3007F00 gives slots 0x3007EF0 to 0x3007EFC and a new SP of 0x3007EF0.
            ctx.R13 = ctx.R13 - 16u;
            // R6 and R4 hold the two arguments for the rest of the routine, while R0-R2 are
            // reloaded for each nested call.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = ctx.R4 + 0u;
            // These flags model an add of zero, so C and V come out false. They are all
            // overwritten at the shift below before any branch in this routine reads them.
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume point with bit 0 set for Thumb, and the TryResumeAt check
            // uses the same address with that bit cleared (134715581 against 134715580).
            ctx.R14 = 134715581;
            EntityIsValid(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once.
            // R4-R6 and SP are then not restored, and the four pushed words stay on the guest
            // stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715580u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so Z is set
            // exactly when that byte is zero. A result of 0x100 counts as invalid and a result of
            // 0x01 as valid.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            // An invalid target goes straight to the register restore, with no status change and
            // no UpdateStatusIconFlags call.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R5 takes the word at target+112, the base address for bytes 196 and 197 below.
                // It is kept in R5 so it can still be used after the nested calls.
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                // SubstitutePlaceholderStringTags receives a fixed value in R0, the target in R1
                // and zero in R2.
                ctx.R0 = 33742744u;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 0u;
                ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715599;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715598u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 196u;
                // R1 is left pointing at byte 196, and the else branch reuses it as its store
                // address without recomputing it.
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                // Only Z is updated from this comparison, and the following branch tests Z alone.
                // A byte of 14 means the status is already in place.
                ctx.Z = ctx.R0 == 14u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R2 is loaded from a fixed address and passed with R0 (the saved first
                    // argument) and R1 (the target) to the message shown when the status was
                    // already set.
                    ctx.R0 = 135246020u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715677;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715676u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    // The status byte is written before CalculateStatusTurns runs, with R1 still
                    // addressing byte 196 from the load above.
                    ctx.R0 = 14u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // CalculateStatusTurns receives the target in R0, a fixed address in R1 and
                    // zero in R2.
                    ctx.R1 = 135220876u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.C = ctx.R1 < 135220876u; ctx.V = (int)((135220876u ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715623;
                    CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715622u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // The returned count plus one is stored as a single byte at offset 197, so
                    // only its low 8 bits are kept. A return of 3 stores 4, and a return of 255
                    // stores 0.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 197u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R4 + 0u;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715637;
                    // nullsub_59 receives the target in R0, after the turn byte is written and
                    // before the second message is shown.
                    nullsub_59(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715636u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // A second fixed-address word becomes R2 for the message shown after the
                    // status is newly applied, with the same R0 and R1 setup as the other message
                    // call.
                    ctx.R0 = 135245980u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715649;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715648u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Both status branches rejoin here, so UpdateStatusIconFlags runs with the target
                // in R0 whether the status was newly set or already present.
                ctx.R0 = ctx.R4 + 0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715683;
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715682u)) {
                    return;
                }
            }
            // Restores R4-R6 from the three lowest slots. The fourth slot, which held R14 at
            // entry, is then popped into R0 rather than PC, which is why R0 ends as the return
            // address.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = ctx.R13 + 12u;
            ctx.R0 = Memory.Read32(ctx.R13, 2965680324u);
            ctx.R13 = ctx.R13 + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // If the popped address matches returnAddress, a plain C# return resumes the caller.
            // Any other target goes through IndirectJump, except targets from 134715570 to
            // 134715691, which throw.
            if ((jumpTarget & ~1u) != returnAddress) {
                // The subtraction is unsigned, so an address below 134715570 wraps to a large
                // value and fails the test. A target of 134715600 gives 30, which is below 122, so
                // it throws.
                if ((jumpTarget & ~1u) - 134715570u < 122u) {
                    throw Recomp.JumpError("MistStatusTarget", 134715686u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Follows the same steps as MistStatusTarget, but with status value 6, its own message and
        /// turn-call constants, and sub_8041B34 as the helper in place of nullsub_59.
        /// </summary>
        public static void WishStatusTarget(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint pushAddress = ctx.R13 - 16u;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4u, ctx.R5);
            Memory.Write32(pushAddress + 8u, ctx.R6);
            Memory.Write32(pushAddress + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 4);
            ctx.R13 = ctx.R13 - 16u;
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The Thumb-marked resume address here is 134715705, and the TryResumeAt check below
            // uses the even value 134715704.
            ctx.R14 = 134715705;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715704u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // As in the other routines, only the low byte of EntityIsValid's result decides
            // whether the status code runs.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // The word at target+112 again gives the base for the status byte at offset 196
                // and the turn byte at offset 197.
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 33742744u;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 0u;
                ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715723;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715722u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 196u;
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                // The status counts as already applied when byte 196 equals 6.
                ctx.Z = ctx.R0 == 6u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245372u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715801;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715800u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 6u;
                    // R1 still points at byte 196, so this stores 6 there before the turn count is
                    // computed.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = 135220916u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.C = ctx.R1 < 135220916u; ctx.V = (int)((135220916u ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715747;
                    CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715746u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // The turn byte is again the returned count plus one, truncated to 8 bits when
                    // stored at offset 197.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 197u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R4 + 0u;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715761;
                    // sub_8041B34 receives the target in R0 at the point where the other two
                    // routines call their nullsub helpers.
                    sub_8041B34(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715760u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245340u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715773;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715772u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4 + 0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715807;
                // UpdateStatusIconFlags runs for every valid target, after either message path.
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715806u)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = ctx.R13 + 12u;
            // The saved link register is popped into R0, so this routine also returns with the
            // return address in R0.
            ctx.R0 = Memory.Read32(ctx.R13, 2923212348u);
            ctx.R13 = ctx.R13 + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != returnAddress) {
                // The rejected range here is 134715694 to 134715815, and the address reported in
                // the error is 134715810.
                if ((jumpTarget & ~1u) - 134715694u < 122u) {
                    throw Recomp.JumpError("WishStatusTarget", 134715810u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Follows the same steps with status value 5, its own fixed message and turn-call
        /// addresses, and nullsub_60 as the helper.
        /// </summary>
        public static void MagicCoatStatusTarget(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint pushAddress = ctx.R13 - 16u;
            Memory.Write32(pushAddress, ctx.R4);
            Memory.Write32(pushAddress + 4u, ctx.R5);
            Memory.Write32(pushAddress + 8u, ctx.R6);
            Memory.Write32(pushAddress + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddress, 4);
            ctx.R13 = ctx.R13 - 16u;
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is again odd for Thumb, one above the resume address that TryResumeAt checks.
            ctx.R14 = 134715829;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715828u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R5 holds the status structure base for the byte accesses at offsets 196 and 197
                // after SubstitutePlaceholderStringTags returns.
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                ctx.R0 = 33742744u;
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 0u;
                ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715847;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715846u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 196u;
                ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
                // A byte value of 5 selects the already-applied message path.
                ctx.Z = ctx.R0 == 5u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245708u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715925;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715924u)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 5u;
                    // Stores 5 into byte 196 through the R1 address left by the load.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = 135220880u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.C = ctx.R1 < 135220880u; ctx.V = (int)((135220880u ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; 
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715871;
                    CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715870u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // As before, a returned count of 255 would store 0 at offset 197 after the
                    // increment and byte truncation.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 197u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R4 + 0u;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715885;
                    // nullsub_60 receives the target in R0 before the newly-applied message is
                    // shown.
                    nullsub_60(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715884u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135245660u;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 0u;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134715897;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715896u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4 + 0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & ctx.R0) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134715931;
                // Both branches rejoin here for the icon update before the registers are restored.
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134715930u)) {
                    return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = ctx.R13 + 12u;
            // The popped link register value is placed in R0 and then used as the jump target
            // below.
            ctx.R0 = Memory.Read32(ctx.R13, 2945232780u);
            ctx.R13 = ctx.R13 + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != returnAddress) {
                // Targets from 134715818 to 134715939 throw, with 134715934 reported as the
                // address. Any other target that differs from returnAddress is passed to
                // IndirectJump.
                if ((jumpTarget & ~1u) - 134715818u < 122u) {
                    throw Recomp.JumpError("MagicCoatStatusTarget", 134715934u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
