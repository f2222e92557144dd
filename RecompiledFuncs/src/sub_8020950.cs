/*
 * These four routines work on a shared RecompContext register set and charge Scheduler.Cycles
 * along each path they take. Each one returns by popping a saved address and comparing it with the
 * R14 it was entered with. sub_8020950 fills a block through MemoryFill16, starting at 188 past a
 * word read through R4, and then stores a fixed run of words at offsets 124 to 152 from a second
 * loaded base. The other three each reserve a four-byte stack slot and pass its address to
 * sub_80144A4. Only when that call leaves zero in R0 do they read a code from the slot and map
 * chosen values to an R0 argument for sub_801FDA8. After every nested call, a method stops at once
 * if Recomp is unwinding and cannot resume at that call's return point.
 */
using LibRecomp;
using System;
using AGBModern;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves R4 and R14, fills a region, writes a block of words relative to a loaded base,
        /// then restores R4 and returns through the saved R14.
        /// </summary>
        public static void sub_8020950(RecompContext ctx) {
            // The entry return address is kept with bit 0 cleared, so the popped address at the
            // end can be checked against it whatever its bit 0 holds.
            uint r14_27 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);

            // Pending events are serviced once at entry, when the running cycle count has reached
            // NextEvent; no later charge in this body is checked again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // This pushes two registers: R4 goes to SP-8 and R14 to SP-4, with the lower register
            // at the lower address. SP is lowered by 8 only afterwards, at the assignment to R13.
            uint value_37 = ctx.R13;
            uint address_39 = value_37 - 8;
            Memory.Write32(address_39, ctx.R4);
            Memory.Write32(address_39 + 4, ctx.R14);
            // The two stores are counted as a sequential pair, so their saving is taken back off
            // the cycle total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_39, 2);

            ctx.R13 = value_37 - 8;
            ctx.R4 = 33796732u;
            // R0 becomes the word read through R4, which holds 33796732 at this point.
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);

            uint value_41 = ctx.R0;
            uint value_43 = 188u;
            // The carry is the unsigned wrap of the add. For example, a loaded value of 4294967200
            // plus 188 gives 92, so C is true, while V stays false because -96 + 188 does not
            // overflow as a signed sum.
            uint result_47 = value_41 + value_43;
            ctx.C = result_47 < value_41;
            ctx.V = (int)((value_41 ^ result_47) & (value_43 ^ result_47)) < 0;
            ctx.R0 = result_47;
            ctx.R1 = 0u;

            // Sixteen is moved into R2 with flags set from it. Because it is positive and nonzero,
            // N and Z always end up false.
            uint mem_55 = 16u;
            int result_57 = (int)mem_55;
            ctx.N = result_57 < 0;
            ctx.Z = mem_55 == 0u;

            ctx.R2 = mem_55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return value placed in R14 is one above the resume address tested after the
            // call, so its bit 0 is set.
            ctx.R14 = 134351201u;
            Funcs.MemoryFill16(ctx);

            // If unwinding is in progress and execution cannot resume at this call site, the
            // method returns without running the rest of its body or its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351200u)) {
                return;
            }

            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 8, 9, 5, 4);
            // R4 is reloaded through its value after MemoryFill16 returns, and the loaded word
            // becomes the base for every store below.
            ctx.R4 = Loads.Word(ctx.R4, 1208895502u);
            ctx.R3 = 0u;
            ctx.R0 = 135119912u;
            // The stores fill base+124 to base+152 in order: 135119912, 13, 135119928, 14,
            // 135119944, 15, 0 and 1. The three large values step by 16, and each is followed by a
            // small number.
            Memory.Write32(ctx.R4 + 124, ctx.R0);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 128;
            ctx.R0 = 13u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = 1u;
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 135119928u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 14u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 135119944u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 15u;
            Memory.Write32(ctx.R1, ctx.R0);
            // R0 becomes base+148, which receives R3 (0). The next add moves it to base+152, which
            // receives R2 (1).
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 148;
            Memory.Write32(ctx.R0, ctx.R3);

            uint value_77 = ctx.R0;
            uint value_79 = 4u;
            // This add sets all four flags, unlike the plain register additions above it that
            // leave the flags untouched.
            uint result_83 = value_77 + value_79;
            ctx.N = (int)result_83 < 0;
            ctx.Z = result_83 == 0u;
            ctx.C = result_83 < value_77;
            ctx.V = (int)((value_77 ^ result_83) & (value_79 ^ result_83)) < 0;
            ctx.R0 = result_83;
            Memory.Write32(ctx.R0, ctx.R2);

            // The restore reads R4 from SP and the saved R14 from SP+4 into R0, bringing SP back
            // to its value on entry.
            uint value_87 = ctx.R13;
            uint address_89 = value_87;
            ctx.R4 = Memory.Read32(address_89, 1191200512u);
            ctx.R13 = value_87 + 4;

            uint value_91 = ctx.R13;
            uint address_93 = value_91;
            ctx.R0 = Memory.Read32(address_93, 0u);
            ctx.R13 = value_91 + 4;

            uint address_95 = ctx.R0;
            // Bit 0 of the target is passed to JumpCycles as a separate flag, so the jump cost
            // depends on it as well as on the address.
            Scheduler.Cycles += CPUTiming.JumpCycles(address_95, (address_95 & 1) != 0);

            // If the popped address matches the entry R14 (ignoring bit 0), nothing more happens
            // and the method simply returns to its caller.
            if ((address_95 & ~1u) != r14_27) {
                // The unsigned subtraction wraps for anything below 134351186, so this one compare
                // catches even targets from 134351186 up to 134351275. Those raise JumpError
                // instead of being dispatched.
                if ((address_95 & ~1u) - 134351186u < 90u) {
                    throw Recomp.JumpError("sub_8020950", 134351256u, address_95);
                }
                // Any other target is handed to IndirectJump with the current context.
                Recomp.IndirectJump(ctx, address_95);
            }
        }

        /// <summary>
        /// Calls sub_80144A4 with a local slot. Only on a zero result does it store one slot value
        /// through a pointer and pass 14, 8 or 12 to sub_801FDA8 for slot codes 2, 11 and 1.
        /// </summary>
        public static void sub_80209AC(RecompContext ctx) {
            uint r14_29 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // R14 is pushed at SP-4, and SP then drops a further 4 to reserve one word. SP ends 8
            // below its entry value.
            uint value_99 = ctx.R13;
            Memory.Write32(value_99 - 4, ctx.R14);
            ctx.R13 = value_99 - 4;
            ctx.R13 = ctx.R13 - 4;
            // R0 carries the address of the reserved word, so sub_80144A4 receives it as its
            // pointer argument.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134351287u;
            Funcs.sub_80144A4(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351286u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // This compares R0 with zero. Because the subtrahend is zero, C is always true and V
            // is always false.
            uint value_103 = ctx.R0;
            uint value_105 = 0u;
            uint result_109 = value_103 - value_105;
            ctx.N = (int)result_109 < 0;
            ctx.Z = result_109 == 0u;
            ctx.C = value_103 >= value_105;
            ctx.V = (int)((value_103 ^ value_105) & (value_103 ^ result_109)) < 0;

            // Any nonzero result skips all the slot handling and goes straight to the epilogue.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 4, 1);
                // R1 becomes the word read at 33796732, and a word read from the stack slot is
                // stored at R1+108. R0 then takes a second word read through the slot address.
                ctx.R0 = 33796732u;
                ctx.R1 = Loads.Word(ctx.R0, 1724409544u);
                ctx.R0 = Loads.Word(ctx.R13, 2550175744u);
                Memory.Write32(ctx.R1 + 108, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13, 3490369546u);

                uint value_111 = ctx.R0;
                uint value_113 = 2u;
                // This compare leaves N unchanged. Only Z is read by the test that follows.
                uint result_117 = value_111 - value_113;
                ctx.Z = result_117 == 0u;
                ctx.C = value_111 >= value_113;
                ctx.V = (int)((value_111 ^ value_113) & (value_111 ^ result_117)) < 0;

                // A slot code equal to 2 selects argument 14 for sub_801FDA8.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 14u;
                    int value_145 = (int)ctx.R0;
                    ctx.N = value_145 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134351333u;
                    Funcs.sub_801FDA8(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351332u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    uint value_119 = ctx.R0;
                    uint value_121 = 2u;
                    // The subtraction is repeated to get fresh N and V for the signed ordering
                    // test below.
                    uint result_125 = value_119 - value_121;
                    ctx.N = (int)result_125 < 0;
                    ctx.Z = result_125 == 0u;
                    ctx.V = (int)((value_119 ^ value_121) & (value_119 ^ result_125)) < 0;

                    // This is a signed greater-than test. For a code of 5, 5-2=3 gives N false and
                    // V false, so the branch is taken. For a code of 0, the result 4294967294
                    // gives N true and V false, so the code falls to the check for 1.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_135 = ctx.R0;
                        // Among codes above 2, only 11 leads to a call, and it passes 8.
                        uint value_137 = 11u;
                        uint result_141 = value_135 - value_137;
                        ctx.N = (int)result_141 < 0;
                        ctx.Z = result_141 == 0u;
                        ctx.C = value_135 >= value_137;
                        ctx.V = (int)((value_135 ^ value_137) & (value_135 ^ result_141)) < 0;

                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 8u;
                            int value_147 = (int)ctx.R0;
                            ctx.N = value_147 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134351341u;
                            Funcs.sub_801FDA8(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351340u)) {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_127 = ctx.R0;
                        uint value_129 = 1u;
                        // Among codes below 2, only 1 leads to a call, and it passes 12. Every
                        // other code reaches the epilogue without calling anything.
                        uint result_133 = value_127 - value_129;
                        ctx.N = (int)result_133 < 0;
                        ctx.Z = result_133 == 0u;
                        ctx.C = value_127 >= value_129;
                        ctx.V = (int)((value_127 ^ value_129) & (value_127 ^ result_133)) < 0;

                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 12u;
                            int value_149 = (int)ctx.R0;
                            ctx.N = value_149 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134351349u;
                            Funcs.sub_801FDA8(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351348u)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            // Adding 4 to SP discards the local word, and the next pop loads the saved R14 into
            // R0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;

            uint value_151 = ctx.R13;
            uint address_153 = value_151;
            ctx.R0 = Memory.Read32(address_153, 0u);
            ctx.R13 = value_151 + 4;

            uint address_155 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address_155, (address_155 & 1) != 0);

            // As in the first method, a match with the entry return address ends in a plain
            // return.
            if ((address_155 & ~1u) != r14_29) {
                // This rejects even targets in the window from 134351278 up to 134351353 and
                // dispatches everything else indirectly.
                if ((address_155 & ~1u) - 134351278u < 76u) {
                    throw Recomp.JumpError("sub_80209AC", 134351352u, address_155);
                }
                Recomp.IndirectJump(ctx, address_155);
            }
        }

        /// <summary>
        /// This method follows the same slot-and-check pattern as sub_80209AC but with different
        /// codes. A slot code of 16 passes 14, and a code of 17 or 1 passes 12.
        /// </summary>
        public static void sub_80209FC(RecompContext ctx) {
            uint r14_35 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint value_157 = ctx.R13;
            Memory.Write32(value_157 - 4, ctx.R14);
            ctx.R13 = value_157 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134351367u;
            Funcs.sub_80144A4(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351366u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            uint value_161 = ctx.R0;
            uint value_163 = 0u;
            uint result_167 = value_161 - value_163;
            ctx.N = (int)result_167 < 0;
            ctx.Z = result_167 == 0u;
            ctx.C = value_161 >= value_163;
            ctx.V = (int)((value_161 ^ value_163) & (value_161 ^ result_167)) < 0;

            // Only a zero result from sub_80144A4 leads on to reading the code from the slot.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R0 takes the code read through the stack slot address.
                ctx.R0 = Loads.Word(ctx.R13, 3490172935u);

                uint value_169 = ctx.R0;
                uint value_171 = 16u;
                uint result_175 = value_169 - value_171;
                ctx.Z = result_175 == 0u;
                ctx.C = value_169 >= value_171;
                ctx.V = (int)((value_169 ^ value_171) & (value_169 ^ result_175)) < 0;

                // A code equal to 16 calls sub_801FDA8 with 14.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 14u;
                    int value_201 = (int)ctx.R0;
                    ctx.N = value_201 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134351399u;
                    Funcs.sub_801FDA8(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351398u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    uint value_177 = ctx.R0;
                    uint value_179 = 16u;
                    uint result_183 = value_177 - value_179;
                    ctx.N = (int)result_183 < 0;
                    ctx.Z = result_183 == 0u;
                    ctx.V = (int)((value_177 ^ value_179) & (value_177 ^ result_183)) < 0;

                    // selectTwelve joins the two paths that end in the same call with 12, so that
                    // call is written only once.
                    bool selectTwelve = false;

                    // This is signed greater-than 16, by the same N == V rule as before. A code of
                    // 17 sets the flag, and any other larger code does nothing.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_193 = ctx.R0;
                        uint value_195 = 17u;
                        uint result_199 = value_193 - value_195;
                        ctx.N = (int)result_199 < 0;
                        ctx.Z = result_199 == 0u;
                        ctx.C = value_193 >= value_195;
                        ctx.V = (int)((value_193 ^ value_195) & (value_193 ^ result_199)) < 0;

                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            selectTwelve = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_185 = ctx.R0;
                        uint value_187 = 1u;
                        uint result_191 = value_185 - value_187;
                        ctx.N = (int)result_191 < 0;
                        ctx.Z = result_191 == 0u;
                        ctx.C = value_185 >= value_187;
                        ctx.V = (int)((value_185 ^ value_187) & (value_185 ^ result_191)) < 0;

                        // Among codes below 16, only 1 sets the flag. For example, a code of 0
                        // leaves it false, and no call is made.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            selectTwelve = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    if (selectTwelve) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 12u;
                        int value_203 = (int)ctx.R0;
                        ctx.N = value_203 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134351407u;
                        Funcs.sub_801FDA8(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351406u)) {
                            return;
                        }
                    }
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local word is discarded before the saved return address is popped into R0.
            ctx.R13 = ctx.R13 + 4;

            uint value_205 = ctx.R13;
            uint address_207 = value_205;
            ctx.R0 = Memory.Read32(address_207, 3036722432u);
            ctx.R13 = value_205 + 4;

            uint address_209 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address_209, (address_209 & 1) != 0);

            if ((address_209 & ~1u) != r14_35) {
                // The rejected window is even targets from 134351358 up to 134351411, and any
                // other mismatched target goes to IndirectJump.
                if ((address_209 & ~1u) - 134351358u < 54u) {
                    throw Recomp.JumpError("sub_80209FC", 134351410u, address_209);
                }
                Recomp.IndirectJump(ctx, address_209);
            }
        }

        /// <summary>
        /// This method uses the same slot pattern again with a four-way mapping: codes 13, 14, 15
        /// and 1 pass 9, 10, 11 and 1 to sub_801FDA8.
        /// </summary>
        public static void sub_8020A34(RecompContext ctx) {
            uint r14_43 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            uint value_211 = ctx.R13;
            Memory.Write32(value_211 - 4, ctx.R14);
            ctx.R13 = value_211 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134351423u;
            Funcs.sub_80144A4(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351422u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            uint value_215 = ctx.R0;
            uint value_217 = 0u;
            uint result_221 = value_215 - value_217;
            ctx.N = (int)result_221 < 0;
            ctx.Z = result_221 == 0u;
            ctx.C = value_215 >= value_217;
            ctx.V = (int)((value_215 ^ value_217) & (value_215 ^ result_221)) < 0;

            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R0 takes the code read through the stack slot address, and only codes that match
                // below lead to a call.
                ctx.R0 = Loads.Word(ctx.R13, 3490304009u);

                uint value_223 = ctx.R0;
                uint value_225 = 13u;
                uint result_229 = value_223 - value_225;
                ctx.Z = result_229 == 0u;
                ctx.C = value_223 >= value_225;
                ctx.V = (int)((value_223 ^ value_225) & (value_223 ^ result_229)) < 0;

                // A code of 13 passes 9.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 9u;
                    int value_263 = (int)ctx.R0;
                    ctx.N = value_263 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134351459u;
                    Funcs.sub_801FDA8(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351458u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    uint value_231 = ctx.R0;
                    uint value_233 = 13u;
                    uint result_237 = value_231 - value_233;
                    ctx.N = (int)result_237 < 0;
                    ctx.Z = result_237 == 0u;
                    ctx.V = (int)((value_231 ^ value_233) & (value_231 ^ result_237)) < 0;

                    // For codes that are signed-greater than 13, the code is compared in turn with
                    // 14 and then 15. A code of 20 matches neither, so no call is made.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_247 = ctx.R0;
                        uint value_249 = 14u;
                        uint result_253 = value_247 - value_249;
                        ctx.Z = result_253 == 0u;
                        ctx.C = value_247 >= value_249;
                        ctx.V = (int)((value_247 ^ value_249) & (value_247 ^ result_253)) < 0;

                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 10u;
                            int value_265 = (int)ctx.R0;
                            ctx.N = value_265 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134351467u;
                            Funcs.sub_801FDA8(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351466u)) {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                            uint value_255 = ctx.R0;
                            uint value_257 = 15u;
                            uint result_261 = value_255 - value_257;
                            ctx.N = (int)result_261 < 0;
                            ctx.Z = result_261 == 0u;
                            ctx.C = value_255 >= value_257;
                            ctx.V = (int)((value_255 ^ value_257) & (value_255 ^ result_261)) < 0;

                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // A code of 15 passes 11.
                                ctx.R0 = 11u;
                                int value_267 = (int)ctx.R0;
                                ctx.N = value_267 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134351475u;
                                Funcs.sub_801FDA8(ctx);

                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351474u)) {
                                    return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint value_239 = ctx.R0;
                        uint value_241 = 1u;
                        uint result_245 = value_239 - value_241;
                        ctx.N = (int)result_245 < 0;
                        ctx.Z = result_245 == 0u;
                        ctx.C = value_239 >= value_241;
                        ctx.V = (int)((value_239 ^ value_241) & (value_239 ^ result_245)) < 0;

                        // Below 13, only a code of 1 calls sub_801FDA8, and it passes 1 unchanged.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            int value_269 = (int)ctx.R0;
                            ctx.N = value_269 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134351483u;
                            Funcs.sub_801FDA8(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134351482u)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // SP rises by 4 to drop the local word, then by 4 more as the return address is popped
            // into R0. This leaves SP at its entry value.
            ctx.R13 = ctx.R13 + 4;

            uint value_271 = ctx.R13;
            uint address_273 = value_271;
            ctx.R0 = Memory.Read32(address_273, 3037771024u);
            ctx.R13 = value_271 + 4;

            uint address_275 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(address_275, (address_275 & 1) != 0);

            if ((address_275 & ~1u) != r14_43) {
                // Even targets from 134351414 up to 134351487 raise JumpError, and other
                // mismatched targets are dispatched through IndirectJump.
                if ((address_275 & ~1u) - 134351414u < 74u) {
                    throw Recomp.JumpError("sub_8020A34", 134351486u, address_275);
                }
                Recomp.IndirectJump(ctx, address_275);
            }
        }
    }
}
