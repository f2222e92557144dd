/*
 * Runs a set of guest routines against an emulated ARM register file: R13 is the stack pointer,
 * R14 the link register, N/Z/C/V the condition flags, and every step charges Cycles. Each method
 * starts with the same pattern. It saves registers, reserves one stack word, and calls sub_80144A4
 * with a pointer to that word. It goes on only when that call returns zero in R0. On that path it
 * picks a number and passes it in R0 to SetFriendRescueCounterState. Two methods choose the number
 * from a word stored at an offset from the pointer held at 0x203B2C0. Every method ends by popping
 * the return address into R0 and either returning to its C# caller or jumping indirectly.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

#pragma warning disable IDE0060, CS0219, CS8981
public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Continues only when sub_80144A4 returns zero and sub_8031050 then returns 2 or 3. In
        /// that case it compares the CountAllMail result with the word at offset 1344 from the
        /// pointer loaded from 0x203B2C0, and sets state 25 if they are equal or 23 if not.
        /// </summary>
        public static void sub_8028CFC(RecompContext ctx) {
            // The entry link value with its Thumb bit cleared; the epilogue compares the popped
            // return address against it to decide between a plain C# return and an indirect jump.
            uint ret = ctx.R14 & ~1u;
            uint lhs, rhs, result;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled at entry once the cycle count reaches
            // NextEvent, before any stack or register changes.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4 and R14, R4 at the lower address, which the epilogue pops back in the same
            // order.
            ctx.R13 -= 8;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 2);
            // Reserves one local word and hands its address to sub_80144A4 in R0.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set to mark a Thumb return; the matching resume address
            // below is the same value with bit 0 clear.
            ctx.R14 = 0x8028D07u;
            Funcs.sub_80144A4(ctx);
            // While unwinding, execution goes on here only if TryResumeAt accepts this call site;
            // otherwise the method returns at once and skips its own epilogue.
            if (IsUnwinding && !TryResumeAt(0x8028D06u)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Compares R0 with zero; any nonzero result skips straight to the epilogue.
            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028D0Fu;
                Funcs.sub_8031050(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028D0Eu)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // An unsigned compare with 3 whose branch skips when C is set and Z is clear,
                // meaning R0 is above 3; for example, 4 skips and 3 falls through.
                lhs = ctx.R0; rhs = 3u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // After the first test R0 is at most 3; C clear here means R0 is below 2, so
                    // only 2 and 3 reach CountAllMail.
                    lhs = ctx.R0; rhs = 2u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.C) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028D1Bu;
                        Funcs.CountAllMail(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028D1Au)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Adding zero copies the count into R4 and sets N and Z, while C and V
                        // always come out clear; R4 is used because it was saved in the prologue
                        // and must survive the next call.
                        lhs = ctx.R0; rhs = 0u; result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R4 = result;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028D21u;
                        Funcs.sub_80310B4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028D20u)) return;
                        Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
                        // Loads a pointer from 0x203B2C0 and then reads the word at offset 168 <<
                        // 3 = 1344 (0x540) from it.
                        ctx.R0 = 0x203B2C0u;
                        ctx.R0 = Loads.Word(ctx.R0, 0xC900C9u);
                        ctx.R1 = 168u;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 0xD005D005u);
                        // Only Z is used by the branch that follows, so the equality of the count
                        // and the stored word decides between states 25 and 23.
                        lhs = ctx.R4; rhs = ctx.R0; result = lhs - rhs;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 25u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028D43u;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028D42u)) return;
                        } else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 23u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028D37u;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028D36u)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Frees the local word, restores R4 and pops the saved R14 into R0, leaving R13 back
            // at its entry value.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            ctx.R4 = Read32(ctx.R13, 0x47004700u);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0x0u);
            ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // When the popped address equals the entry link value, the method simply returns; any
            // other target is treated as a jump.
            if ((ctx.R0 & ~1u) != ret) {
                // The unsigned subtraction tests whether the target lies within this method's own
                // body. For example, 0x8028D00 gives 2, which is below 76 and throws; an address
                // below 0x8028CFE wraps to a large value and goes to IndirectJump.
                if ((ctx.R0 & ~1u) - 0x8028CFEu < 76u) {
                    throw JumpError("sub_8028CFC", 0x8028D48u, ctx.R0);
                }
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// After sub_80144A4 returns zero, reads back the local word it was given and stores it at
        /// offset 1336 from the pointer at 0x203B2C0. It then branches on that value. Values 5, 6
        /// and 7 each call HasNoWonderMailType and pick one of two states; value 10 sets state 1;
        /// any other value sets nothing.
        /// </summary>
        public static void sub_8028D4C(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            uint lhs, rhs, result;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Only R14 is saved here, because R4 is never modified in this method.
            ctx.R13 -= 4;
            Write32(ctx.R13, ctx.R14);
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8028D57u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x8028D56u)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 3 + ROMFetch(4, 1, 2, 2, 2);
                ctx.R0 = 0x203B2C0u;
                // The offset is 167 << 3 = 1336 (0x538), one word below the 1344 that sub_8028CFC
                // compares against.
                ctx.R0 = Loads.Word(ctx.R0, 0xC900C9u);
                ctx.R1 = 167u;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R1 is the word at the local slot whose address was passed to sub_80144A4; it is
                // kept in R1 for every later comparison.
                ctx.R1 = Loads.Word(ctx.R13, 0x29062906u);
                Write32(ctx.R0, ctx.R1);
                // An equality test with 6 runs first; failing that, the signed comparison below
                // splits the remaining values into those above 6 and those below it.
                lhs = ctx.R1; rhs = 6u; result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // State 6
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8028DA9u;
                    Funcs.HasNoWonderMailType(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8028DA8u)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte, so the zero test looks at the
                    // returned byte alone: zero selects state 15 and nonzero selects 14.
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 15u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028DBDu;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028DBCu)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 14u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028DB5u;
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028DB4u)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1; rhs = 6u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Z clear with N equal to V is the signed greater-than test, so R1 values
                    // above 6 go on to be checked against 7 and 10, and the rest are checked
                    // against 5.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R1; rhs = 7u; result = lhs - rhs;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // State 7
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028DC5u;
                            Funcs.HasNoWonderMailType(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028DC4u)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // The low byte is tested again; zero selects state 17 and nonzero
                            // selects 16.
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 17u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8028DD9u;
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8028DD8u)) return;
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 16u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8028DD1u;
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8028DD0u)) return;
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // Values above 6 other than 7 reach this point, and only 10 sets a
                            // state; for example, 8 or 9 falls through with no call.
                            lhs = ctx.R1; rhs = 10u; result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                // State 10
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8028DE1u;
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8028DE0u)) return;
                            } else {
                                // No state is set for this value; only the fetch cycles are
                                // charged before the epilogue.
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R1; rhs = 5u; result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // State 5
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 2u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8028D8Du;
                            Funcs.HasNoWonderMailType(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8028D8Cu)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // With argument 2, a zero low byte selects state 13 and a nonzero one
                            // selects 12.
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 13u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8028DA1u;
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8028DA0u)) return;
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 12u;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8028D99u;
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (IsUnwinding && !TryResumeAt(0x8028D98u)) return;
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            // Values below 6 other than 5, including negative ones under the
                            // signed test, set no state.
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Frees the local word and pops the saved R14 into R0; there is no R4 to restore in
            // this frame.
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0x0u);
            ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != ret) {
                // The in-body window here is 152 bytes starting at 0x8028D4E, which matches this
                // method's larger body.
                if ((ctx.R0 & ~1u) - 0x8028D4Eu < 152u) {
                    throw JumpError("sub_8028D4C", 0x8028DE4u, ctx.R0);
                }
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Takes a state number in R0 and passes it to SetFriendRescueCounterState only when
        /// sub_80144A4 returns zero; otherwise nothing is set.
        /// </summary>
        public static void sub_8028DE8(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            uint lhs, rhs, result;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R13 -= 8;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 -= 4u;
            // The incoming R0 argument is copied into R4 before R0 is overwritten with the
            // local-slot pointer, so it survives the call to sub_80144A4.
            lhs = ctx.R0; rhs = 0u; result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R4 = result;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8028DF5u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x8028DF4u)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Restores the saved argument into R0 as the state number; for example, a caller
                // passing 18 gets the same result as sub_8028E08.
                lhs = ctx.R4; rhs = 0u; result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028DFFu;
                Funcs.SetFriendRescueCounterState(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028DFEu)) return;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            // R4 gets back the value it held at entry, so the caller's R4 is unchanged even though
            // this method used it for the argument.
            ctx.R4 = Read32(ctx.R13, 0x47004700u);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0x0u);
            ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != ret) {
                // Targets from 0x8028DEA up to 28 bytes beyond it count as inside this method and
                // throw.
                if ((ctx.R0 & ~1u) - 0x8028DEAu < 28u) {
                    throw JumpError("sub_8028DE8", 0x8028E04u, ctx.R0);
                }
                IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Sets state 18 when sub_80144A4 returns zero, and otherwise leaves the state alone.
        /// </summary>
        public static void sub_8028E08(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            uint lhs, rhs, result;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R13 -= 4;
            Write32(ctx.R13, ctx.R14);
            ctx.R13 -= 4u;
            // R0 points at the freshly reserved word, which is discarded on return without being
            // read.
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8028E13u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x8028E12u)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 18u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028E1Du;
                Funcs.SetFriendRescueCounterState(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028E1Cu)) return;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0x0u);
            ctx.R13 += 4;
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != ret) {
                // Targets from 0x8028E0A up to 24 bytes beyond it are treated as inside this
                // method and throw; any other mismatch is handed to IndirectJump.
                if ((ctx.R0 & ~1u) - 0x8028E0Au < 24u) {
                    throw JumpError("sub_8028E08", 0x8028E20u, ctx.R0);
                }
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
