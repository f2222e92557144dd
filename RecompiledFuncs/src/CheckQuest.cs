/*
 * Answers a yes/no question picked by an index on an emulated CPU context. R0 holds the index on
 * entry and 1 or 0 in R0 on exit. CheckQuest saves R4 and the link register on the emulated stack
 * and answers 0 for indices above 29. For indices 0 to 29, RunQuestCheck reads a word from a
 * 30-entry table and switches on it to a script-variable or rescue-team check. Each check calls
 * other Funcs through Invoke, and a false result from Invoke makes every level return at once.
 * Every step adds its cost to the shared Cycles counter, and the small helpers at the end set the
 * condition flags R0..R4 results carry.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CheckQuest(RecompContext ctx) {
            // Bit 0 is cleared here so this value can be compared with the popped target, which is
            // masked the same way before the comparison.
            uint returnAddress = ctx.R14 & ~1u;

            Cycles += ROMFetch(1, 1, 1, 0, 0);
            // Scheduled events run as soon as the accumulated cycle count reaches NextEvent,
            // before any register or memory work of this function.
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // push {r4, lr}
            uint stackPointer = ctx.R13;
            // The frame is two words below the stack pointer: R4 goes at the lower word and R14
            // above it, which is the order the pop sequence reads them back.
            uint frame = stackPointer - 8u;
            Write32(frame + 0u, ctx.R4);
            Write32(frame + 4u, ctx.R14);
            // Adjusts the count by what SequentialSaving reports for this two-word store at frame.
            Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stackPointer - 8u;

            // After this compare, C means R0 >= 29 unsigned and Z means R0 == 29, so the test
            // below accepts exactly 0 to 29. For example, R0 = 30 gives C set and Z clear and
            // takes the else branch, and R0 = 29 gives Z set and takes the table path.
            Compare(ctx, ctx.R0, 29u);
            if (!ctx.C || ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // On false the function returns without popping the frame, since the call chain is
                // being unwound and this frame is not resumed.
                if (!RunQuestCheck(ctx)) return;
            } else {
                // Out of range: the quest is never complete
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Sets Z and clears N; C and V keep the values from the compare.
                ctx.R0 = MoveWithFlags(ctx, 0u);
            }

            // pop {r4}; pop {r1}; bx r1
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint restorePointer = ctx.R13;
            // R4 comes from the lower word, where the push stored the caller's R4.
            ctx.R4 = Read32(restorePointer, 1191724808u);
            ctx.R13 = restorePointer + 4u;
            restorePointer = ctx.R13;
            // R1 receives the R14 value that was saved at frame + 4.
            ctx.R1 = Read32(restorePointer, 0u);
            ctx.R13 = restorePointer + 4u;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address means a normal return to the C#
            // caller, so only any other target is dispatched through IndirectJump.
            if ((target & ~1u) != returnAddress) {
                // Unsigned subtraction turns targets below the base into huge values, so this one
                // comparison throws for any target inside the 624-byte range starting at the base
                // and lets all others through to IndirectJump.
                if ((target & ~1u) - 134226918u < 624u)
                    throw JumpError("CheckQuest", 134227540u, target);
                IndirectJump(ctx, target);
            }

            // Returns false when the call stack is being unwound and execution must stop.
            static bool RunQuestCheck(RecompContext ctx) {
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // The index is scaled by 4 because each table entry is one word. For example, R0 =
                // 3 becomes 12 and reads the fourth entry.
                ctx.R0 <<= 2;
                ctx.R1 = 134226940u;
                ctx.R0 = AddWithFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint entry = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);

                // Bit 0 of the entry is ignored, so an entry matches its case whether or not bit 0
                // is set.
                switch (entry & ~1u) {
                    case 134227060:
                        // Passes R0 = 3, R1 = 2 and R2 = -1 (from CallWithAnyState), then returns
                        // the low byte of the call's result.
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 2u, 134227072u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227074:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 3u, 3u, 134227084u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227086:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 4u, 3u, 134227096u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227098:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 5u, 0u, 134227108u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227110:
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        // R4 starts at 0 and is the answer whenever the first call's low byte is
                        // zero.
                        ctx.R4 = 0u;
                        ctx.R0 = 3u;
                        ctx.R1 = 11u;
                        ctx.R2 = MoveWithFlags(ctx, 0u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.ScriptVarScenarioAfter, 134227122u)) return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte, so the compare tests
                        // whether that byte is zero.
                        ctx.R0 <<= 24;
                        Compare(ctx, ctx.R0, 0u);
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ReturnRegister(ctx, ctx.R4);
                            return true;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 3u;
                        ctx.R1 = 13u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Returns 1 only when both ScriptVarScenarioAfter(3, 11, 0) and
                        // ScriptVarScenarioBefore(3, 13, 0) give a nonzero low byte.
                        return CheckBeforeAndSetFlag(ctx);
                    case 134227134:
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                        ctx.R0 = 3u;
                        ctx.R1 = 11u;
                        ctx.R2 = MoveWithFlags(ctx, 3u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.ScriptVarScenarioAfter, 134227146u)) return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        Compare(ctx, ctx.R0, 0u);
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ReturnRegister(ctx, ctx.R4);
                            return true;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 3u;
                        ctx.R1 = 15u;
                        // Returns 1 only when ScriptVarScenarioAfter(3, 11, 3) and
                        // ScriptVarScenarioBefore(3, 15, 0) both give a nonzero low byte.
                        return CheckBeforeAndSetFlag(ctx);
                    case 134227174:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 17u, 134227186u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227188:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 18u, 2u, 134227198u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227200:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 18u, 3u, 134227210u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227212:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 18u, 134227224u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227226:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 5u, 4u, 134227236u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227238:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 5u, 4u, 134227248u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227250:
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                        ctx.R0 = 3u;
                        ctx.R1 = 11u;
                        ctx.R2 = MoveWithFlags(ctx, 2u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.ScriptVarScenarioEqual, 134227262u)) return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        Compare(ctx, ctx.R0, 0u);
                        // A nonzero low byte from the first equality call leaves R4 at 0. The
                        // result is 1 only when neither the comparison against 2 nor the one
                        // against 3 gives a nonzero low byte.
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            if (!CallWithState(ctx, Funcs.ScriptVarScenarioEqual, 3u, 11u, 3u, 134227278u)) return false;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            // Only Z is written here, so C and V keep their values from earlier
                            // instructions.
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R4 = 1u;
                            }
                        }
                        ReturnRegister(ctx, ctx.R4);
                        return true;
                    case 134227290:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioEqual, 3u, 16u, 2u, 134227300u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227302:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioBefore, 3u, 5u, 7u, 134227312u)) return false;
                        // The answer is inverted: a nonzero low byte from ScriptVarScenarioBefore
                        // yields 0, and a zero byte yields 1.
                        return ReturnWhenNotBefore(ctx);
                    case 134227322:
                        if (!CallWithState(ctx, Funcs.ScriptVarScenarioBefore, 3u, 15u, 0u, 134227332u)) return false;
                        return ReturnWhenNotBefore(ctx);
                    case 134227342:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 7u, 134227354u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227356:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 12u, 134227368u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227370:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 13u, 134227382u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227384:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 15u, 134227396u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227398:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 3u, 16u, 134227410u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227412:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 5u, 33u, 134227424u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227426:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 5u, 34u, 134227438u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227440:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 6u, 36u, 134227452u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227454:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 7u, 42u, 134227466u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227468:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 8u, 44u, 134227480u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227482:
                        if (!CallWithAnyState(ctx, Funcs.ScriptVarScenarioAfter, 10u, 49u, 134227494u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227496:
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // The value 41 is the only argument passed, in R0.
                        ctx.R0 = MoveWithFlags(ctx, 41u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.RescueScenarioConquered, 134227502u)) return false;
                        BranchToByteResult(ctx);
                        return true;
                    case 134227504:
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.GetRescueTeamRank, 134227508u)) return false;
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                        // The two shifts keep only the low byte of the rank, so a rank of 0x106
                        // still counts as 6.
                        ctx.R0 <<= 24;
                        ctx.R0 >>= 24;
                        // The result is 1 only for rank 6, and 0 for any other value.
                        ctx.Z = ctx.R0 == 6u;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ReturnRegister(ctx, ctx.R1);
                            return true;
                        }
                        ReturnTrue(ctx);
                        return true;
                    case 134227524:
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Invoke(ctx, Funcs.HasCompletedAllMazes, 134227528u)) return false;
                        ReturnByteResult(ctx);
                        return true;
                    default:
                        // A table entry that matches none of the cases above stops execution with
                        // an error carrying the entry value.
                        throw SwitchError("CheckQuest", 134226932u, entry);
                }
            }

            // R14 gets the resume address with bit 0 set, as a return link. While the call chain
            // is unwinding, the result is whatever TryResumeAt reports for this address, and false
            // makes every caller up the chain return immediately.
            static bool Invoke(RecompContext ctx, Action<RecompContext> target, uint resumeAddress) {
                ctx.R14 = resumeAddress + 1u;
                target(ctx);
                return !IsUnwinding || TryResumeAt(resumeAddress);
            }

            // Loads the three arguments into R0, R1 and R2. N and Z come from the third argument,
            // because the last move sets them.
            static bool CallWithState(RecompContext ctx, Action<RecompContext> target, uint variableId, uint mainValue, uint subValue, uint resumeAddress) {
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = variableId;
                ctx.R1 = mainValue;
                ctx.R2 = MoveWithFlags(ctx, subValue);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return Invoke(ctx, target, resumeAddress);
            }

            static bool CallWithAnyState(RecompContext ctx, Action<RecompContext> target, uint variableId, uint mainValue, uint resumeAddress) {
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = 1u;
                // Negating 1 gives 0xFFFFFFFF, so the callee receives -1 as its third argument.
                ctx.R2 = Negate(ctx, ctx.R2);
                ctx.R0 = variableId;
                ctx.R1 = MoveWithFlags(ctx, mainValue);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return Invoke(ctx, target, resumeAddress);
            }

            static bool CheckBeforeAndSetFlag(RecompContext ctx) {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = MoveWithFlags(ctx, 0u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Invoke(ctx, Funcs.ScriptVarScenarioBefore, 134227162u)) return false;
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                // For a byte value x, (-x | x) has bit 31 set exactly when x is nonzero. For
                // example, x = 5 gives 0xFFFFFFFB | 5 with bit 31 = 1, so R4 = 1, while x = 0
                // gives 0, so R4 = 0.
                ctx.R1 = 0u - ctx.R0;
                ctx.R1 |= ctx.R0;
                ctx.R4 = ctx.R1 >> 31;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ReturnRegister(ctx, ctx.R4);
                return true;
            }

            // Expects R0 to hold the result of a ScriptVarScenarioBefore call.
            static bool ReturnWhenNotBefore(RecompContext ctx) {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 0u;
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ReturnRegister(ctx, ctx.R1);
                    return true;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ReturnTrue(ctx);
                return true;
            }

            static void ReturnTrue(RecompContext ctx) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
                ReturnRegister(ctx, ctx.R1);
            }

            static void ReturnRegister(RecompContext ctx, uint value) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Adding zero copies the value while setting N and Z from it and clearing C and V,
                // as the flag rules in AddWithFlags work out for a zero operand.
                ctx.R0 = AddWithFlags(ctx, value, 0u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            static void BranchToByteResult(RecompContext ctx) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ReturnByteResult(ctx);
            }

            static void ReturnByteResult(RecompContext ctx) {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The left shift followed by the right shift zero-extends the low byte, so the
                // result is always below 256 and N always ends up cleared.
                ctx.R0 <<= 24;
                uint result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                // Bit 23 of the shifted value is the last bit the right shift pushes out. Because
                // the left shift has already cleared bits 0 to 23, C is always cleared here.
                ctx.C = (ctx.R0 & 8388608u) != 0u;
                ctx.R0 = result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            static void Compare(RecompContext ctx, uint left, uint right) {
                uint difference = left - right;
                ctx.Z = difference == 0u;
                // C is set when no borrow occurs, so it means left >= right as unsigned numbers.
                ctx.C = left >= right;
                // Overflow happens when the operands have different signs and the difference's
                // sign differs from left. For example, 0x80000000 minus 1 gives 0x7FFFFFFF with V
                // set.
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            static uint AddWithFlags(RecompContext ctx, uint left, uint right) {
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                // The sum wraps exactly when it comes out smaller than an operand. For example,
                // 0xFFFFFFFF + 1 gives 0 and sets C.
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            static uint Negate(RecompContext ctx, uint value) {
                uint result = 0u - value;
                // C is set only for zero, since 0 - 0 is the only case without a borrow. V is set
                // only for 0x80000000, the one value whose negation overflows.
                ctx.C = value == 0u;
                ctx.V = (int)(value & result) < 0;
                return result;
            }

            // Only N and Z change here, so C and V keep whatever an earlier instruction left in
            // them.
            static uint MoveWithFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }
        }
    }
}
