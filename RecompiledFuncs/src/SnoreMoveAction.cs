/*
 * Runs five move-action routines as register-level code against a shared RecompContext, guest
 * Memory and the Scheduler cycle counter, plus two private helpers that set the N, Z, C and V
 * flags. Each routine adds its fetch cycles and services pending events on entry, saves
 * callee-saved registers and the link value on the guest stack, then calls other Funcs routines
 * with arguments in R0 to R3 and extra ones at the stack pointer. After every call it bails out if
 * an unwind is in progress and cannot resume at that call site. It restores the registers, then
 * returns by comparing the popped link value with R14.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        // Flags after adding zero to a value: N and Z follow the value, C and V are clear
        private static uint AddZeroWithFlags(RecompContext ctx, uint value) {
            // Casting to int makes N mirror bit 31, so 0x80000000 sets N and clears Z. The value
            // is returned unchanged so a caller can assign a register and update the flags in one
            // expression.
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.C = false;
            ctx.V = false;
            return value;
        }

        // Flags after comparing a value with zero: C is set, V is clear
        private static void CompareZeroWithFlags(RecompContext ctx, uint value) {
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            // C is set because subtracting zero never borrows, and ARM flag rules report no borrow
            // as carry set. Callers in this file branch only on Z afterwards.
            ctx.C = true;
            ctx.V = false;
        }

        /// <summary>
        /// Takes four arguments in R0 to R3 and returns 0 or 1 in R0. It calls IsMonsterSleeping on
        /// R0 first. If the low byte of that result is zero, it shows a message and returns 0.
        /// Otherwise it runs HandleDamagingMove with R3 = 256 and the original R3 passed on the
        /// stack. A nonzero damage result makes the return value 1 and may lead on to sub_805727C
        /// and TryInflictCringeStatus.
        /// </summary>
        public static void SnoreMoveAction(RecompContext ctx) {
            // Bit 0 is masked off so the final check can match a popped link value whatever its
            // low bit is.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            // Pending scheduler events are handled only here at entry. Later cycle additions wait
            // until some routine checks again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // Pushes R4 to R7 and R14 as five words, 20 bytes, lowest address first. The epilogue
            // pops them back in the same order.
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            // R8 is saved through R7 and popped into R3 at exit. This is why R3 holds the caller's
            // R8 when the routine returns.
            ctx.R7 = ctx.R8;
            stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R7);
            ctx.R13 = stack - 4u;
            // Reserves the 4-byte slot that receives the fifth argument for HandleDamagingMove.
            ctx.R13 = ctx.R13 - 4u;
            // The arguments move into R4 to R7, which survive the calls below: R0 goes to R4, R1
            // to R5, R2 to R7 and R3 to R6. R8 becomes the result and starts at 0.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R6 = ctx.R3;
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            ctx.R0 = AddZeroWithFlags(ctx, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value written to R14 is one above the address given to TryResumeAt. Every call
            // site in this file follows that pairing.
            ctx.R14 = 134577159u;
            Funcs.IsMonsterSleeping(ctx);
            // If an unwind is running and cannot resume here, the routine returns at once. The
            // stack frame is then not popped and R8 is not restored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577158u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test. For example, 0x100
            // becomes 0 and takes the zero branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135251764u;
                // The second argument to Loads.Word is passed as it stands. The loaded word
                // becomes R2 for the message call, and R8 stays 0 on this path.
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R4;
                ctx.R1 = AddZeroWithFlags(ctx, ctx.R5);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134577237u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577236u)) {
                    return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R3 = 128u;
                // 128 shifted left once gives 256, which is passed in R3.
                ctx.R3 = ctx.R3 << 1;
                // The original fourth argument, kept in R6, fills the stack slot reserved at
                // entry.
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                ctx.R2 = AddZeroWithFlags(ctx, ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134577181u;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577180u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareZeroWithFlags(ctx, ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R1 = 1u;
                    // From this point R8 is 1, so the routine returns 1 whatever the two later
                    // calls produce.
                    ctx.R8 = ctx.R1;
                    ctx.R0 = 135220746u;
                    ctx.R1 = 0u;
                    // R1 is 0, so this reads the signed halfword at 135220746 itself. It is
                    // sign-extended into R2 for sub_805727C.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472456233u);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = AddZeroWithFlags(ctx, ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134577203u;
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577202u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // As before, only the low byte of the sub_805727C result decides whether
                    // TryInflictCringeStatus runs.
                    ctx.R0 = ctx.R0 << 24;
                    CompareZeroWithFlags(ctx, ctx.R0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R5;
                        // The third argument to TryInflictCringeStatus is 0, set through
                        // AddZeroWithFlags.
                        ctx.R2 = AddZeroWithFlags(ctx, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134577219u;
                        Funcs.TryInflictCringeStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577218u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The result is copied to R0 before R8 is overwritten with its saved value.
            ctx.R0 = ctx.R8;
            // Drops the 4-byte argument slot, then pops the saved R8 through R3.
            ctx.R13 = ctx.R13 + 4u;
            stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 3169893616u);
            ctx.R13 = stack + 4u;
            ctx.R8 = ctx.R3;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            // The word that was saved from R14 is popped into R1, so R1 is overwritten on return.
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Nothing happens when the target matches the entry R14. Any other target goes to
            // Recomp.IndirectJump, unless it lands inside this routine's own range.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction wraps targets below 134577134 to huge values. So only
                // targets from 134577134 to 134577255 throw.
                if ((target & 0xFFFFFFFEu) - 134577134u < 122u) {
                    throw Recomp.JumpError("SnoreMoveAction", 134577248u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls ApplyDefensiveStatMultiplier with the incoming R0 and R1 untouched. It uses a word
        /// loaded from 135293516 as R2, the result of MoveWithFlags with 64 as R3, and 1 as the
        /// stacked fifth argument. R0 is then set from MoveWithFlags with 1, whatever the callee
        /// returned.
        /// </summary>
        public static void ScreechMoveAction(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // Only R14 is pushed, because this routine does not use R4 to R8.
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;
            // Reserves the slot for the stacked argument that is written just below.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R2 = 135293516u;
            ctx.R2 = Loads.Word(ctx.R2, 2466288384u);
            ctx.R3 = 1u;
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = MoveWithFlags(ctx, 64u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134577275u;
            Funcs.ApplyDefensiveStatMultiplier(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577274u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = MoveWithFlags(ctx, 1u);
            ctx.R13 = ctx.R13 + 4u;
            stack = ctx.R13;
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard range here is 30 bytes starting at 134577258.
                if ((target & 0xFFFFFFFEu) - 134577258u < 30u) {
                    throw Recomp.JumpError("ScreechMoveAction", 134577280u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Keeps R0 and R1 in R5 and R6. It calls HandleDamagingMove with R2 unchanged, R3 = 256
        /// and the original R3 on the stack. It returns 1 in R0 if that call returned nonzero,
        /// otherwise 0. On the nonzero path it also calls sub_805727C, and TryInflictCringeStatus
        /// when the low byte of that result is nonzero.
        /// </summary>
        public static void RockSlideMoveAction(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R7 holds the return value, so it is set to 0 before any call can change the outcome.
            ctx.R7 = 0u;
            ctx.R4 = 128u;
            ctx.R4 = ctx.R4 << 1;
            // The original R3 is stored before R3 is overwritten with 256.
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R3 = AddZeroWithFlags(ctx, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134577311u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577310u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1u;
                // Reads the signed halfword at 135220726, the same way Snore reads its own
                // address.
                ctx.R0 = 135220726u;
                ctx.R1 = 0u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddZeroWithFlags(ctx, ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134577331u;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577330u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R6;
                    ctx.R2 = AddZeroWithFlags(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134577347u;
                    Funcs.TryInflictCringeStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577346u)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R7 is copied to R0 before the pops restore the caller's R7.
            ctx.R0 = AddZeroWithFlags(ctx, ctx.R7);
            ctx.R13 = ctx.R13 + 4u;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            ctx.R1 = Memory.Read32(stack, 1307987446u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard range here is 70 bytes starting at 134577290.
                if ((target & 0xFFFFFFFEu) - 134577290u < 70u) {
                    throw Recomp.JumpError("RockSlideMoveAction", 134577354u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Keeps R0 to R3 in R4, R6, R8 and R5. It calls GetApparentWeather with the incoming R0.
        /// The low byte of the result then indexes two tables, and the entries are passed to
        /// sub_80556BC. R0 stays 0 if that call returns zero, and is otherwise set from
        /// MoveWithFlags with 1.
        /// </summary>
        public static void WeatherBallMoveAction(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // Saves four words here, 16 bytes, and R8 is pushed separately through R6.
            uint frame = stack - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stack - 16u;
            ctx.R6 = ctx.R8;
            stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R6);
            ctx.R13 = stack - 4u;
            // Reserves 8 bytes for the two stacked arguments to sub_80556BC.
            ctx.R13 = ctx.R13 - 8u;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R8 = ctx.R2;
            ctx.R5 = AddZeroWithFlags(ctx, ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134577381u;
            Funcs.GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577380u)) {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 2, 3, 3, 3);
            // A left shift then a right shift by 24 keeps the low byte, so 0x1234 becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 135221732u;
            // This is a byte table, so the index is added directly. Index 3 reads the byte at
            // 135221735 into R2.
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R2 = Memory.Read8(ctx.R1, 8388736u);
            ctx.R1 = 135221740u;
            // This is a word table, so the index is multiplied by 4. Index 3 reads the word at
            // 135221752.
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 2499908865u);
            // The table word is the first stacked argument and the original R3 is the second. R3
            // itself gets the original R2, kept in R8.
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            ctx.R0 = ctx.R4;
            ctx.R1 = AddZeroWithFlags(ctx, ctx.R6);
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134577413u;
            Funcs.sub_80556BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577412u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            CompareZeroWithFlags(ctx, ctx.R0);
            // On the zero path R0 is already 0, so only the nonzero path sets R0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, 1u);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 8-byte argument area, then pops the saved R8 through R3.
            ctx.R13 = ctx.R13 + 8u;
            stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 3161504880u);
            ctx.R13 = stack + 4u;
            ctx.R8 = ctx.R3;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            stack = ctx.R13;
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard range here is 78 bytes starting at 134577362.
                if ((target & 0xFFFFFFFEu) - 134577362u < 78u) {
                    throw Recomp.JumpError("WeatherBallMoveAction", 134577428u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Keeps R0 in R5 and R1 in R4. It picks 256 or 512 for R3 from a byte found through R4. It
        /// then calls HandleDamagingMove with R2 unchanged and the original R3 stacked. The return
        /// value is 1 when that call returns nonzero, otherwise 0. On the nonzero path it continues
        /// to sub_805727C, then SqueezedStatusTarget when the low byte of that result is nonzero.
        /// </summary>
        public static void WhirlpoolMoveAction(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = 0u;
            // R4 must point at readable memory. The word at R4 + 112 is taken as a pointer, and
            // the byte at that pointer plus 192 is read.
            ctx.R0 = Loads.Word(ctx.R4 + 112u, 2013296640u);
            ctx.R0 = ctx.R0 + 192u;
            ctx.R0 = Memory.Read8(ctx.R0, 7733366u);
            ctx.R6 = 128u;
            ctx.R6 = ctx.R6 << 1;
            // The flag is computed as R0 - 9 == 0, so only a byte of exactly 9 takes the else
            // branch.
            ctx.Z = ctx.R0 - 9u == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 128u;
                // 128 shifted left by 2 gives 512, replacing the default 256 from the shift by 1.
                ctx.R6 = ctx.R6 << 2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            Memory.Write32(ctx.R13, ctx.R3);
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R4;
            ctx.R3 = AddZeroWithFlags(ctx, ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134577481u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577480u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1u;
                ctx.R0 = 135220744u;
                ctx.R1 = 0u;
                // Reads the signed halfword at 135220744 into R2 for sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 471931937u);
                ctx.R0 = ctx.R5;
                ctx.R1 = AddZeroWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134577501u;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577500u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R4;
                    // SqueezedStatusTarget receives 59 in R2 and 0 in R3, with R5 and R4 as the
                    // first two arguments.
                    ctx.R2 = 59u;
                    ctx.R3 = AddZeroWithFlags(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134577519u;
                    Funcs.SqueezedStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577518u)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The result in R7 moves to R0 before R7 is restored from the stack.
            ctx.R0 = AddZeroWithFlags(ctx, ctx.R7);
            ctx.R13 = ctx.R13 + 4u;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            ctx.R1 = Memory.Read32(stack, 1309167112u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The guard range here is 90 bytes starting at 134577442.
                if ((target & 0xFFFFFFFEu) - 134577442u < 90u) {
                    throw Recomp.JumpError("WhirlpoolMoveAction", 134577526u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
