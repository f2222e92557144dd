/*
 * Computes a yes-or-no answer in R0 (1 or 0) from three inputs in ctx.R0 to ctx.R2, keeping
 * registers, flags and the stack in ctx and adding cycle counts to Scheduler.Cycles as it goes.
 * The entry saves R4 to R8 and R14 on the ctx.R13 stack. It then loads two block pointers: R5 from
 * the first input plus 112 and R4 from the second input plus 112. The local Evaluate picks one
 * check from a word table indexed by the halfword at the third input plus 2, minus 3. Each check
 * reads fields of the R4 and R5 blocks or calls another Funcs routine, and small local helpers
 * turn the flags into a result while adding branch cycles. If a callee leaves Recomp unwinding and
 * this point cannot resume, the method returns at once without restoring the stack; otherwise the
 * epilogue pops the saved values and returns or jumps to the popped target.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects its three inputs in ctx.R0, ctx.R1 and ctx.R2 and leaves the answer in ctx.R0.
        /// On a normal return ctx.R13 is back at its entry value, because six words are pushed and
        /// six popped, and R4 to R8 again hold their entry values.
        /// </summary>
        public static void CanUseOnTargetWithStatusChecker(RecompContext ctx) {
            // Bit 0 is cleared so that the target popped at the end can be matched against this
            // value whatever that bit is; every other bit is kept.
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 4, 1, 2);
            // Runs Recomp.HandleEvents only when Scheduler.Cycles has reached Scheduler.NextEvent,
            // so pending events are handled before the body touches memory.
            PollEvents();

            // Pushes R4, R5, R6, R7 and R14 as five ascending words starting 20 bytes below the
            // stack pointer. The epilogue pops R4 to R7 from the same offsets and then takes the
            // saved R14 as the return target.
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Takes back the cycles that CPUTiming.SequentialSaving reports for the five
            // consecutive stores starting at frame, after the fetch cost was charged at entry.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            // R8 is staged in R7 and stored one word below the five, so it sits lowest on the
            // stack and is the first value popped at the end.
            ctx.R7 = ctx.R8;
            stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R7);
            ctx.R13 = stack - 4u;

            // The three inputs are parked in R8, R6 and R7. The cases read the first from R8, the
            // second from R6 and the third from R7, while R0 to R3 serve as scratch and call
            // arguments.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            // R5 is the word at the first input plus 112 and R4 the word at the second input plus
            // 112. Most cases read fields of the R4 block, and the paired comparisons test R5
            // fields against R4 fields at the same offsets.
            ctx.R5 = Loads.Word(ctx.R0 + 112u, 471866400u);
            ctx.R4 = Loads.Word(ctx.R6 + 112u, 816853168u);
            ctx.R0 = Memory.Read8(ctx.R4 + 176u, 3506884870u);
            // Z is true only when the byte at R4+176 equals 1. Evaluate tests this flag first, so
            // nothing that writes ctx.Z may come between here and that test.
            ctx.Z = ctx.R0 - 1u == 0u;

            // A null outcome means a callee left Recomp unwinding and this point could not resume.
            // The method then returns at once, skipping the epilogue, so the stack stays as the
            // prologue left it.
            bool? outcome = Evaluate();
            if (outcome == null) {
                return;
            }
            // True stores 1 and false stores 0 in R0, and Move also sets N and Z from that value.
            // The false arm charges extra fetches and polls events.
            if (outcome.Value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = Move(1u);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                PollEvents();
                ctx.R0 = Move(0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Both outcomes share this epilogue, which undoes the two pushes in reverse order.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            stack = ctx.R13;
            // The lowest word is the saved R8. It passes through R3, so R3 is overwritten on every
            // normal exit.
            ctx.R3 = Memory.Read32(stack, 3169893616u);
            ctx.R13 = stack + 4u;
            ctx.R8 = ctx.R3;
            stack = ctx.R13;
            // These four words are R4 to R7 as pushed. Restoring them undoes changes the cases
            // made, such as the 280 one case adds to R4.
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            // The last word is the saved R14, popped into R1. After this the stack pointer is 24
            // bytes above where the pushes left it, which is its entry value.
            ctx.R1 = Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R1;
            // Charges the jump cost from CPUTiming.JumpCycles, passing whether bit 0 of the target
            // is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped target, with bit 0 cleared, equals returnAddress, control simply
            // returns to the caller; any other target is handed on below.
            if ((target & 4294967294u) != returnAddress) {
                // The unsigned subtraction makes this a window test. Targets from 134598330 up to
                // 2387 bytes past it throw Recomp.JumpError. Lower targets wrap to huge values
                // and, like higher ones, go to Recomp.IndirectJump.
                if ((target & 4294967294u) - 134598330u < 2388u) {
                    throw Recomp.JumpError("CanUseOnTargetWithStatusChecker", 134600716u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            return;

            // Returns true or false for the caller to store in R0, or null when unwinding cannot
            // resume here. Every path that calls another Funcs routine checks Resumed right after
            // the call.
            bool? Evaluate() {
                // This runs only when the byte at R4+176 was 1. Funcs.MoveCannotHitFrozen gets the
                // third input in R0, and a nonzero low byte from it ends with false; otherwise
                // control joins the table lookup below.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx.R7, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the continuation address with bit 0 set, and Resumed receives the
                    // same address with that bit clear. Every call in this method uses the same
                    // pairing.
                    ctx.R14 = 134598361u;
                    Funcs.MoveCannotHitFrozen(ctx);
                    if (!Resumed(134598360u)) {
                        return null;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the callee's result. A result
                    // of 256 becomes 0 and counts as zero, while 1 becomes 16777216 and counts as
                    // nonzero.
                    ctx.R0 = ctx.R0 << 24;
                    CompareForEquality(ctx.R0, 0u);
                    if (!ctx.Z) {
                        return Jump(false);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The table index is the halfword at the third input plus 2, minus 3. A halfword
                // of 3 gives index 0, and 382 gives 379, the last index allowed.
                ctx.R0 = Loads.Halfword(ctx.R7 + 2u, 1208240132u);
                ctx.R2 = ctx.R0 - 3u;
                ctx.R0 = 379u;
                CompareForEquality(ctx.R2, ctx.R0);
                // C set with Z clear means R2 is unsigned greater than 379, which returns true
                // without a table read. A halfword below 3 wraps R2, for example 2 gives
                // 4294967295, so it also takes this path.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134598383u;
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is one word at 134598400 plus four times the index; for index 5
                // that is 134598420. C and V are set here as an addition would set them.
                ctx.R0 = ctx.R2 << 2;
                ctx.R1 = 134598400u;
                uint entry = ctx.R0 + ctx.R1;
                ctx.C = entry < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ entry) & (ctx.R1 ^ entry)) < 0;
                ctx.R0 = Loads.Word(entry, 24838523u);
                uint handler = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Bit 0 of the table word is ignored when choosing a case. A word that matches no
                // case throws Recomp.SwitchError with the value that was read.
                switch (handler & 4294967294u) {
                    // Calls Funcs.IsMonsterSleeping with the second input in R0 and returns true
                    // only when the low byte it returns is 0.
                    case 134599920:
                        return TargetSleeping(134599926u);

                    case 134599930:
                        // A byte of 4 at R4+168 returns false directly. Any other value falls
                        // through to the same sleep check, which resumes at its own address.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 168u, 3491614749u);
                        CompareForEquality(ctx.R0, 4u);
                        if (ctx.Z) {
                            return Taken(false);
                        }
                        return TargetSleeping(134599946u);

                    case 134599950:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 168u, 556146982u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(3u);

                    case 134599958:
                        // Cases like this one read a signed field of the R4 block and return true
                        // only when it is greater than the bound given; here the halfword at R4+38
                        // must exceed 0.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = 38u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1793092320u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134599964:
                        // True when the signed word at R4+44 is above 62. TrueIfAbove gives the
                        // same answer as TrueIfGreater but charges its cycles differently.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 44u, 471866400u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfAbove(62u);

                    case 134599968:
                        // A byte of 6 at R4+188 returns false. Otherwise the answer is whether
                        // Funcs.HasLastUsedMove reports a nonzero low byte for the address R4+280.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 188u, 3490369546u);
                        CompareForEquality(ctx.R0, 6u);
                        if (ctx.Z) {
                            return Taken(false);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return LastUsedMoveAtOffset();

                    case 134599980:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R3 = 14u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 655238926u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(1u);

                    case 134599986:
                        // Compares the signed halfwords at offset 14 of the R4 and R5 blocks. Only
                        // a greater R4 value gives true, so equal values give false.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R7 = 14u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 1588092584u);
                        ctx.R2 = 14u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3707821312u);
                        Compare(ctx.R1, ctx.R0);
                        return SignedLessOrEqual() ? Taken(false) : Jump(true);

                    case 134600004:
                        // R4 itself is advanced by 280 (140 shifted left once) and stays advanced
                        // for the rest of this case; the epilogue restores it from the stack.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R3 = 140u << 1;
                        ctx.R4 = ctx.R4 + ctx.R3;
                        ctx.R0 = AddWithFlags(ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134600017u;
                        Funcs.HasDisabledMove(ctx);
                        if (!Resumed(134600016u)) {
                            return null;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        CompareForEquality(ctx.R0, 0u);
                        // A nonzero low byte from Funcs.HasDisabledMove returns false. Otherwise
                        // Funcs.HasLastUsedMove is asked about the same advanced R4 address.
                        if (!ctx.Z) {
                            return Taken(false);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = AddWithFlags(ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return CheckLastUsedMove();

                    case 134600026:
                        // Rereads the word at the second input plus 112, the address R4 came from.
                        // It adds 260 (130 shifted left once) and returns true when the signed
                        // word found there is positive.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R6 + 112u, 8323199u);
                        ctx.R7 = 130u << 1;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = Loads.Word(ctx.R0, 1801481056u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600038:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 52u, 555884834u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfAbove(62u);

                    case 134600042:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = 34u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 579609228u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600048:
                        // R4 is left unchanged here; only R0 gets R4+280 for
                        // Funcs.LastUsedMoveOutOfPP, whose low byte must be 0 for a true result.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R2 = 140u << 1;
                        ctx.R0 = AddWithFlags(ctx.R4, ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134600059u;
                        Funcs.LastUsedMoveOutOfPP(ctx);
                        if (!Resumed(134600058u)) {
                            return null;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfEqual(0u);

                    case 134600062:
                        // The LoadedByteDiffers cases put an address in R0 and return true unless
                        // the byte there equals the expected value; here that is 2 at R4+220.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 220u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return LoadedByteDiffers(3506491648u, 2u);

                    case 134600068:
                        // True when either the signed word at R4+44 or the one at R4+48 exceeds
                        // 62. The second word is read only when the first does not exceed 62.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 44u, 3707821312u);
                        Compare(ctx.R0, 62u);
                        if (!SignedLessOrEqual()) {
                            return Jump(true);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 48u, 3707821312u);
                        return TrueIfAbove(62u);

                    case 134600086:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 172u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return LoadedByteDiffers(3509702961u, 1u);

                    case 134600092: {
                        // If the byte at R4+92 is 14, or failing that the byte at R4+93 is 14, a
                        // zero byte at R4+245 returns true at once. In all other cases the answer
                        // is whether the signed halfword at R4+38 exceeds 10.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 92u, 3489976324u);
                        ctx.Z = ctx.R0 - 14u == 0u;
                        bool checkFlag = true;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4 + 93u, 3506819333u);
                            ctx.Z = ctx.R0 - 14u == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkFlag = false;
                            }
                        }
                        if (checkFlag) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4 + 245u, 3506491648u);
                            CompareForEquality(ctx.R0, 0u);
                            if (ctx.Z) {
                                return Jump(true);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R3 = 38u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3707821312u);
                        Compare(ctx.R0, 10u);
                        // SkipOverTrue turns "at most 10" into false and "above 10" into true.
                        return SkipOverTrue(SignedLessOrEqual());
                    }

                    case 134600136:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 172u, 655238926u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(4u);

                    case 134600144:
                        // Subtracts R5's signed halfword at offset 14 from R4's. For 5 and 7 the
                        // difference is -2 and the result is false, so only a strictly larger R4
                        // value gives true.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R7 = 14u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 1588158121u);
                        ctx.R2 = 14u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3769884851u);
                        ctx.R0 = ctx.R0 - ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600156:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R3 = 32u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 656549666u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600162:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R7 = 34u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 555491612u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600168:
                        // True when either the signed halfword at R4+28 or the one at R4+32 is
                        // positive; the second is checked only if the first is not.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 28u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3707821312u);
                        Compare(ctx.R0, 0u);
                        if (!SignedLessOrEqual()) {
                            return Jump(true);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = 32u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 471866400u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600184:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 176u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return LoadedByteDiffers(3506491648u, 2u);

                    case 134600190: {
                        // Returns false only when the six signed halfwords at R4+28 through R4+38
                        // all exceed 9 and the four signed words at R4+44, +48, +52 and +56 all
                        // exceed 255. The first failing test sends R6, then 0 or 1, to CountCheck,
                        // which yields true.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R6 = 0u;
                        ctx.R2 = ctx.R4 + 28u;
                        ctx.R3 = 28u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3715620215u);
                        CompareSigned(ctx.R0, 9u);
                        if (SignedLessOrEqual()) {
                            return BranchToCountCheck();
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R1 = ctx.R4 + 32u;
                        ctx.R7 = 32u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 3715226993u);
                        CompareSigned(ctx.R0, 9u);
                        if (SignedLessOrEqual()) {
                            return BranchToCountCheck();
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R2 and R3 walk the halfwords at +28 and +32 two bytes at a time, and R5
                        // is the byte step for +36. R6 counts passes and indexes the words at +44
                        // and +52 in steps of four.
                        ctx.R3 = ctx.R1;
                        ctx.R5 = 0u;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            PollEvents();
                            ctx.R0 = ctx.R4 + 36u + ctx.R5;
                            ctx.R1 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3714637160u);
                            CompareSigned(ctx.R0, 9u);
                            if (SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            // R1 is R6 times four, so the first pass reads the words at +44 and
                            // +52 and the second pass those at +48 and +56.
                            ctx.R1 = ctx.R6 << 2;
                            ctx.R0 = ctx.R4 + 44u + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 3714178401u);
                            CompareSigned(ctx.R0, 255u);
                            if (SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4 + 52u + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 3713785179u);
                            CompareSigned(ctx.R0, 255u);
                            if (SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R3 = ctx.R3 + 2u;
                            ctx.R2 = ctx.R2 + 2u;
                            ctx.R5 = ctx.R5 + 2u;
                            // R6 reaching 2 after the second pass means every test passed;
                            // CountCheck then sees 2 and returns false.
                            ctx.R6 = ctx.R6 + 1u;
                            CompareSigned(ctx.R6, 1u);
                            if (!SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            // Between passes, the halfwords at +30 and +34 are tested through the
                            // advanced R2 and R3. A failure there reaches CountCheck with R6 equal
                            // to 1, so the answer is true.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R7 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 3713129809u);
                            CompareSigned(ctx.R0, 9u);
                            if (SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 3705527517u);
                            CompareSigned(ctx.R0, 9u);
                            if (SignedLessOrEqual()) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return CountCheck();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    case 134600290:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 168u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return LoadedByteDiffers(3506491648u, 2u);

                    case 134600296: {
                        // Compares the R5 and R4 blocks field by field with signed less-than. Any
                        // R5 field below the matching R4 field returns true. False comes only when
                        // every pair passes, covering the halfwords at +28 to +38 and the words at
                        // +44 to +56.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                        ctx.R6 = 0u;
                        ctx.R3 = ctx.R5 + 28u;
                        ctx.R2 = ctx.R4 + 28u;
                        ctx.R7 = 28u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 1608540128u);
                        ctx.R7 = 28u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R7, 3678329662u);
                        CompareLess(ctx.R1, ctx.R0);
                        // CompareLess sets only N and V. N differing from V means the first
                        // operand is signed-less than the second.
                        if (ctx.N != ctx.V) {
                            return BranchToCountCheck();
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R12 and R8 become the walking pointers for the halfwords at R4+28 and
                        // R5+28. Overwriting R8, which held the first input, is undone by the
                        // epilogue, and nothing later in this case reads it.
                        ctx.R12 = ctx.R2;
                        ctx.R8 = ctx.R3;
                        ctx.R3 = 0u;
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 2, 0, 2);
                            PollEvents();
                            ctx.R1 = ctx.R5 + 32u + ctx.R3;
                            ctx.R0 = ctx.R4 + 32u + ctx.R3;
                            ctx.R2 = 0u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1606442944u);
                            ctx.R7 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 3677346607u);
                            CompareLess(ctx.R1, ctx.R0);
                            if (ctx.N != ctx.V) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 2, 0, 2);
                            ctx.R1 = ctx.R5 + 36u + ctx.R3;
                            ctx.R0 = ctx.R4 + 36u + ctx.R3;
                            ctx.R2 = 0u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1606442944u);
                            ctx.R7 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 3676560163u);
                            CompareLess(ctx.R1, ctx.R0);
                            if (ctx.N != ctx.V) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 1, 1, 1);
                            ctx.R2 = ctx.R6 << 2;
                            ctx.R1 = ctx.R5 + 44u + ctx.R2;
                            ctx.R0 = ctx.R4 + 44u + ctx.R2;
                            ctx.R1 = Loads.Word(ctx.R1, 1115767425u);
                            ctx.R0 = Loads.Word(ctx.R0, 3675839256u);
                            CompareLess(ctx.R1, ctx.R0);
                            if (ctx.N != ctx.V) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                            ctx.R1 = ctx.R5 + 52u + ctx.R2;
                            ctx.R0 = ctx.R4 + 52u + ctx.R2;
                            ctx.R1 = Loads.Word(ctx.R1, 1115767425u);
                            ctx.R0 = Loads.Word(ctx.R0, 3675183886u);
                            CompareLess(ctx.R1, ctx.R0);
                            if (ctx.N != ctx.V) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // After the second pass R6 is 2 and CountCheck returns false. After
                            // the first pass, the halfwords at +30 are compared through R8 and R12
                            // before looping.
                            ctx.R0 = 2u;
                            ctx.R12 = ctx.R12 + ctx.R0;
                            ctx.R8 = ctx.R8 + ctx.R0;
                            ctx.R3 = ctx.R3 + 2u;
                            ctx.R6 = ctx.R6 + 1u;
                            CompareSigned(ctx.R6, 1u);
                            if (!SignedLessOrEqual()) {
                                return BranchToCountCheck();
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            ctx.R2 = ctx.R8;
                            ctx.R7 = 0u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 654321408u);
                            ctx.R2 = ctx.R12;
                            ctx.R7 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R7, 3670268611u);
                            CompareLess(ctx.R1, ctx.R0);
                            if (ctx.N != ctx.V) {
                                return CountCheck();
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    case 134600452:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = 36u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 471866400u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueIfGreater(0u);

                    case 134600458:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 188u, 3514225014u);
                        CompareForEquality(ctx.R0, 5u);
                        return BranchToTrue(!ctx.Z);

                    case 134600470:
                        // False when bit 0 of the byte at R5+96 is clear; otherwise true only when
                        // bit 0 of the byte at R4+96 is set.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5 + 96u;
                        ctx.R1 = Memory.Read8(ctx.R0, 470817808u);
                        ctx.R2 = 1u;
                        ctx.R0 = ctx.R2 & ctx.R1;
                        CompareForEquality(ctx.R0, 0u);
                        if (ctx.Z) {
                            return Jump(false);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4 + 96u;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R2 & ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(0u);

                    case 134600500:
                        // Runs the same R4 bit test as the second half of the previous case,
                        // without the R5 check.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4 + 96u;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = 1u & ctx.R1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(0u);

                    case 134600512:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                        ctx.R2 = 28u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3697073244u);
                        return TrueIfGreater(0u);

                    case 134600522:
                        // True when the unsigned halfwords at offset 94 of the R5 and R4 blocks
                        // differ.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                        ctx.R0 = ctx.R5 + 94u;
                        ctx.R1 = ctx.R4 + 94u;
                        ctx.R0 = Loads.Halfword(ctx.R0, 1116226184u);
                        ctx.R1 = Loads.Halfword(ctx.R1, 3511931219u);
                        CompareForEquality(ctx.R0, ctx.R1);
                        return BranchToTrue(!ctx.Z);

                    case 134600540:
                        // Calls Funcs.MonsterIsType with the first input in R0 and 14 in R1; Move
                        // also sets N and Z from 14.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = Move(14u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134600549u;
                        Funcs.MonsterIsType(ctx);
                        if (!Resumed(134600548u)) {
                            return null;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        // A nonzero low byte from that call makes the answer whether the byte at
                        // R4+200 differs from 1.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4 + 200u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return LoadedByteDiffers(3509702961u, 1u);
                        }
                        // On a zero result, true comes when either signed halfword at R5+28 or
                        // R5+32 is at most 19; false comes only when both exceed 19.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R3 = 28u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 3712277828u);
                        Compare(ctx.R0, 19u);
                        if (SignedLessOrEqual()) {
                            return Taken(true);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R7 = 32u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 3712015680u);
                        Compare(ctx.R0, 19u);
                        if (SignedLessOrEqual()) {
                            return Taken(true);
                        }
                        return Jump(false);

                    case 134600578:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 188u, 554574094u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(3u);

                    case 134600586:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                        ctx.R1 = 14u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3694648375u);
                        return TrueIfGreater(1u);

                    case 134600596:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 208u;
                        return LoadedByteDiffers(3509702961u, 1u);

                    case 134600608:
                        // True only when the byte at R4+253 is 0.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 253u, 3492532267u);
                        return TrueIfEqual(0u);

                    case 134600620:
                        return LastUsedMoveAtOffset();

                    case 134600638:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 188u, 3508326684u);
                        CompareForEquality(ctx.R0, 7u);
                        return BranchToTrue(!ctx.Z);

                    case 134600650:
                        // A byte of 3 at R4+176 gives false, a byte of 4 also gives false through
                        // TrueUnlessEqual, and any other value gives true.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 176u, 3506491648u);
                        CompareForEquality(ctx.R0, 3u);
                        if (ctx.Z) {
                            return Jump(false);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(4u);

                    case 134600668:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 172u, 471866400u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(3u);

                    case 134600676:
                        // A byte of 2 or 3 at R4+172 gives false; any other value gives true.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R4 + 172u, 3506491648u);
                        CompareForEquality(ctx.R0, 2u);
                        if (ctx.Z) {
                            return Jump(false);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return TrueUnlessEqual(3u);

                    case 134600694:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 + 188u;
                        return LoadedByteDiffers(3506491648u, 2u);

                    case 134600706:
                        // This table target succeeds with no check.
                        return true;

                    default:
                        throw Recomp.SwitchError("CanUseOnTargetWithStatusChecker", 134598390u, handler);
                }
            }

            // Shared by two cases that differ only in where execution resumes. R14 and the Resumed
            // argument are derived from resumeAddress, odd and even respectively, and the call
            // gets the second input in R0.
            bool? TargetSleeping(uint resumeAddress) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx.R6, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress + 1u;
                Funcs.IsMonsterSleeping(ctx);
                if (!Resumed(resumeAddress)) {
                    return null;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return TrueIfEqual(0u);
            }

            // Points R0 at R4+280 without changing R4, then shares CheckLastUsedMove with the case
            // that has already advanced R4 by that amount.
            bool? LastUsedMoveAtOffset() {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 140u << 1;
                ctx.R0 = AddWithFlags(ctx.R4, ctx.R2);
                return CheckLastUsedMove();
            }

            // Both callers use one resume address, since they share this call site. The result is
            // true when Funcs.HasLastUsedMove returns a nonzero low byte.
            bool? CheckLastUsedMove() {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134600631u;
                Funcs.HasLastUsedMove(ctx);
                if (!Resumed(134600630u)) {
                    return null;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                return TrueUnlessEqual(0u);
            }

            // R0 must already hold the address. accessTag is passed straight to Memory.Read8, and
            // the result is true unless the byte equals expected.
            bool LoadedByteDiffers(uint accessTag, uint expected) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R0, accessTag);
                CompareForEquality(ctx.R0, expected);
                return BranchToTrue(!ctx.Z);
            }

            bool TrueIfEqual(uint value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareForEquality(ctx.R0, value);
                return BranchToTrue(ctx.Z);
            }

            bool TrueUnlessEqual(uint value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareForEquality(ctx.R0, value);
                return BranchToTrue(!ctx.Z);
            }

            // Signed greater-than. True goes through Taken with one closing fetch, false through
            // Jump with two.
            bool TrueIfGreater(uint value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R0, value);
                return BranchToTrue(!SignedLessOrEqual());
            }

            // Gives the same answer as TrueIfGreater but goes through SkipOverTrue, so true costs
            // two closing fetches and false three.
            bool TrueIfAbove(uint value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R0, value);
                return SkipOverTrue(SignedLessOrEqual());
            }

            bool BranchToCountCheck() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return CountCheck();
            }

            // False only when R6 equals 2, meaning both loop passes completed; R6 of 0 or 1 gives
            // true.
            bool CountCheck() {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareForEquality(ctx.R6, 2u);
                return SkipOverTrue(ctx.Z);
            }

            // True costs one closing fetch through Taken, false two through Jump.
            bool BranchToTrue(bool condition) {
                return condition ? Taken(true) : Jump(false);
            }

            // Returns the opposite of skip. A true skip charges one extra fetch before the two
            // that Jump charges.
            bool SkipOverTrue(bool skip) {
                if (!skip) {
                    return Jump(true);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return Jump(false);
            }

            bool Taken(bool result) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return result;
            }

            bool Jump(bool result) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return result;
            }

            // Outside unwinding the callee returned normally and execution continues. While
            // Recomp.IsUnwinding holds, continuing depends on Recomp.TryResumeAt accepting this
            // address.
            bool Resumed(uint address) {
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(address);
            }

            // Called at entry, on the false arm of the result and at the top of each loop pass, so
            // Recomp.HandleEvents runs once the cycle count reaches Scheduler.NextEvent.
            void PollEvents() {
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }

            // Signed at-most test after Compare or CompareSigned. Compare(10, 62) leaves the
            // difference 4294967244 with N set and V clear, so the result is true.
            bool SignedLessOrEqual() {
                return ctx.Z || ctx.N != ctx.V;
            }

            // Sets N and Z from the value and leaves C and V as they were.
            uint Move(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // Full flag-setting add. Adding 1 to 2147483647 gives 2147483648 with N and V set and
            // C and Z clear.
            uint AddWithFlags(uint lhs, uint rhs) {
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                return sum;
            }

            // C means no borrow, that is, lhs is unsigned at least rhs. V is set when the operands
            // differ in sign and the sign of the difference differs from that of lhs.
            void Compare(uint lhs, uint rhs) {
                uint difference = lhs - rhs;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ difference)) < 0;
            }

            // Leaves N as it was, so only Z, C or V are meaningful afterwards; SignedLessOrEqual
            // must not follow it.
            void CompareForEquality(uint lhs, uint rhs) {
                uint difference = lhs - rhs;
                ctx.Z = difference == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ difference)) < 0;
            }

            // Works like Compare but leaves C untouched. The loops test it only through
            // SignedLessOrEqual, which ignores C.
            void CompareSigned(uint lhs, uint rhs) {
                uint difference = lhs - rhs;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ difference)) < 0;
            }

            // Sets only N and V, and Z keeps its previous value, so callers test N != V, the
            // signed less-than condition.
            void CompareLess(uint lhs, uint rhs) {
                uint difference = lhs - rhs;
                ctx.N = (int)difference < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ difference)) < 0;
            }
        }
    }
}
