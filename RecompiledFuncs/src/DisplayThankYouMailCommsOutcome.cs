/*
 * Three routines that each model an ARM Thumb routine on a shared RecompContext. Registers R0–R14
 * and the N, Z, C and V flags live in ctx, memory goes through AGBModern.Memory, and each step
 * adds its fetch cost to AGBModern.Scheduler.Cycles. Each routine saves LR on the stack, calls
 * helpers through Funcs with R14 set to a link value, and branches on what they return to pick a
 * numeric state that is passed in R0 to SetThankYouMailMenuState. DisplayThankYouMailCommsOutcome
 * and sub_802A090 both call sub_80144A4 with the address of a 4-byte stack slot and act only when
 * it returns zero, while sub_802A050 acts on the value from sub_8031DCC. Every call is followed by
 * an unwinding check, and the normal exit pops the saved return address and either returns or
 * passes it to IndirectJump.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Acts only when sub_80144A4 returns zero. It clears 4 bytes at offset 1052 of a
            /// buffer, stores three bytes near that range, and then picks a menu state from a
            /// structure. A nonzero word at +68 leads to the link-error call and state 31. A word
            /// of 6 at +64 chooses by the word at +1332, and a word of 7 at +64 sets state 33.
            /// R4–R6 are saved because the body keeps the base address, the offset 1052 and the
            /// call result in them across calls.
            /// </summary>
            public static void DisplayThankYouMailCommsOutcome(LibRecomp.RecompContext ctx) {
                // The caller's link value is kept with bit 0 cleared because R14 is overwritten
                // before every call. The epilogue compares the popped target with it to choose
                // between a plain return and an indirect jump.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Entry fetch cycles are charged first. When the count has reached NextEvent,
                // pending scheduler events are serviced before any register or memory work.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // PUSH {R4, R5, R6, LR}
                uint stackTop = ctx.R13;
                // The frame holds R4 at the lowest address, then R5, R6 and LR at +4, +8 and +12.
                // The epilogue reads them back from the same offsets, so the order of these writes
                // must match it.
                uint frame = stackTop - 16u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;
                // A further 4 bytes below the saved registers are reserved. Their address is
                // passed to sub_80144A4 in R0, and the epilogue's first step releases them again.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set, and TryResumeAt receives the same value with that
                // bit cleared: 134389667 becomes 134389666.
                ctx.R14 = 134389667u;
                Funcs.sub_80144A4(ctx);
                // While unwinding, if TryResumeAt does not resume here, the method returns at
                // once. It skips the epilogue, so R4–R6 are not restored and SP is not moved back
                // by this method.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389666u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The result is kept in R6 so it survives the later calls. The body below runs
                // only when it is zero, so every byte store of R6 there writes 0.
                ctx.R6 = ctx.R0;
                ThumbFlags.SetCompareFlags(ctx, ctx.R6, 0u);
                // A nonzero result goes straight to the epilogue without touching memory.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 2, 1, 2, 1);
                    // R4 holds the base address for all later word loads in this branch. The
                    // second argument of Loads.Word is passed as given.
                    ctx.R4 = 33796804u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 423631168u);
                    // R5 keeps the offset 1052 across MemoryFill8, so the same offset can be added
                    // again for the store after it.
                    ctx.R5 = 1052u;
                    uint buffer = ctx.R0;
                    uint offset = ctx.R5;
                    uint fillStart = buffer + offset;
                    // These are the flags of an ADD. C is set when the sum wraps below the base
                    // address, and V is set when both operands share a sign that the sum does not
                    // have. N and Z are then assigned fixed values.
                    ctx.C = fillStart < buffer;
                    ctx.V = (int)((buffer ^ fillStart) & (offset ^ fillStart)) < 0;
                    ctx.R0 = fillStart;
                    ctx.R1 = 0u;
                    ctx.N = false;
                    ctx.Z = false;
                    // MemoryFill8 receives the start address in R0, the value 0 in R1 and the
                    // count 4 in R2.
                    ctx.R2 = 4u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134389689u;
                    Funcs.MemoryFill8(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389688u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 4, 4, 5, 1);
                    // The base word is read again before each store because R0 is overwritten by
                    // every address calculation.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 406853696u);
                    ctx.R1 = 1054u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 406853696u);
                    ctx.R1 = ctx.R1 - 1u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = 1u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879470086u);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 687876352u);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 68u, 3509702961u);
                    ctx.Z = ctx.R1 == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The flags follow the value moved into R0: N and Z come from that value,
                        // and C and V are cleared. The value is then passed to
                        // PrintThankYouMailLinkError.
                        uint linkError = ctx.R1;
                        ctx.N = (int)linkError < 0;
                        ctx.Z = linkError == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = linkError;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134389827u;
                        Funcs.PrintThankYouMailLinkError(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389826u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        // After the link error is reported, state 31 is set and the method goes to
                        // the epilogue.
                        ctx.R0 = 31u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134389833u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389832u)) {
                            return;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Only Z is computed from R1 - 6 here, and the other flags keep their
                        // earlier values.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 64u, 3490238472u);
                        ctx.Z = ctx.R1 - 6u == 0u;
                        // These booleans let the branches share tails. showDialogue always also
                        // leads to state 13, and setState33 is never set together with the other
                        // two, so each state call runs at most once.
                        bool showDialogue = false;
                        bool setState13 = false;
                        bool setState33 = false;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            ctx.R1 = 1332u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            // The outcome word is read at +1332 of the structure. Values 3, 5 and
                            // 6 show the dialogue and then set state 13. Every other value,
                            // including 4, sets state 13 directly.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3490893842u);
                            uint outcome = ctx.R0;
                            uint difference = outcome - 4u;
                            ctx.Z = difference == 0u;
                            // The C flag computed here is not read by any later test in this
                            // method.
                            ctx.C = outcome >= 4u;
                            ctx.V = (int)((outcome ^ 4u) & (outcome ^ difference)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                setState13 = true;
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                outcome = ctx.R0;
                                difference = outcome - 4u;
                                ctx.N = (int)difference < 0;
                                ctx.Z = difference == 0u;
                                ctx.V = (int)((outcome ^ 4u) & (outcome ^ difference)) < 0;
                                // !Z && N == V is the signed greater-than test, so only outcomes
                                // above 4 as signed values take this branch. For example, 5 gives
                                // a difference of 1 with N false and V false.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Against 6, an outcome of 7 or more goes straight to state
                                    // 13, while 5 and 6 show the dialogue first.
                                    ThumbFlags.SetCompareFlags(ctx, ctx.R0, 6u);
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        setState13 = true;
                                    } else {
                                        showDialogue = true;
                                    }
                                } else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    outcome = ctx.R0;
                                    // Signed values below 4 reach this branch, and only 3 shows
                                    // the dialogue. For example, 0, or a word with its top bit
                                    // set, sets state 13 without it.
                                    difference = outcome - 3u;
                                    ctx.Z = difference == 0u;
                                    ctx.C = outcome >= 3u;
                                    ctx.V = (int)((outcome ^ 3u) & (outcome ^ difference)) < 0;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        showDialogue = true;
                                    } else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        setState13 = true;
                                    }
                                }
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // When the word at +64 is not 6, only the value 7 sets state 33. Any
                            // other value reaches the epilogue with no state change.
                            ThumbFlags.SetCompareFlags(ctx, ctx.R1, 7u);
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                setState33 = true;
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (showDialogue) {
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(7, 3, 2, 2, 2);
                            // R0 is passed as given. R1 is 0, R2 is the word at the base address
                            // plus 132 << 3 = 1056, and R3 is 269.
                            ctx.R0 = 135131540u;
                            ctx.R1 = 33796804u;
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 13172937u);
                            ctx.R1 = 132u;
                            ctx.R1 = ctx.R1 << 3;
                            uint windowBase = ctx.R2;
                            uint windowOffset = ctx.R1;
                            uint windowAddress = windowBase + windowOffset;
                            ctx.C = windowAddress < windowBase;
                            ctx.V = (int)((windowBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
                            ctx.R2 = windowAddress;
                            ctx.R3 = 269u;
                            ctx.N = false;
                            // N and Z are given fixed values rather than being derived from the
                            // add.
                            ctx.Z = true;
                            ctx.R1 = 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389793u;
                            Funcs.CreateDialogueBoxAndPortrait(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389792u)) {
                                return;
                            }
                            // After the dialogue, state 13 is also set, so outcomes 3, 5 and 6 end
                            // in the same state as outcome 4.
                            setState13 = true;
                        }
                        if (setState13) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            // SetThankYouMailMenuState takes the state in R0, and N and Z are
                            // assigned fixed values before the call.
                            ctx.R0 = 13u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389799u;
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389798u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        if (setState33) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            // The +64 value of 7 leads here, passing 33 as the state.
                            ctx.R0 = 33u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389819u;
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389818u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // ADD SP, SP, #0x4; POP {R4, R5, R6}; POP {R0}; BX R0
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The 4-byte slot is released first so that savedRegisters points at the saved R4,
                // matching the push layout.
                ctx.R13 = ctx.R13 + 4u;
                uint savedRegisters = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedRegisters, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedRegisters + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(savedRegisters + 8u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedRegisters, 3);
                ctx.R13 = savedRegisters + 12u;
                uint savedReturn = ctx.R13;
                // The saved LR is popped into R0 rather than PC, so on exit R0 holds the return
                // target rather than any result.
                ctx.R0 = AGBModern.Memory.Read32(savedReturn, 3036722432u);
                ctx.R13 = savedReturn + 4u;
                uint target = ctx.R0;
                // JumpCycles is charged with the target's bit 0 as the Thumb indicator.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry link value is a plain return to the C# caller.
                // Otherwise the unsigned subtraction tests for [134389658, 134389840): 134389700 -
                // 134389658 = 42 < 182 raises JumpError. A target below the start wraps to a huge
                // value and, like any target outside the range, goes to IndirectJump.
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    if ((target & 0xFFFFFFFEu) - 134389658u < 182u) {
                        throw LibRecomp.Recomp.JumpError("DisplayThankYouMailCommsOutcome", 134389838u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Calls sub_8031DCC and branches on R0. The value 1 calls sub_8031E00. Values 2 and 3
            /// run sub_8031E10, ResetUnusedInputStruct and ShowWindows, then set state 27. The
            /// value 0 and any value above 3 return with no further call. Only LR is saved because
            /// no other register needs preserving.
            /// </summary>
            public static void sub_802A050(LibRecomp.RecompContext ctx) {
                // This plays the same role as in DisplayThankYouMailCommsOutcome: R14 is
                // overwritten by each call, so the link value is kept for the epilogue check.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint stackTop = ctx.R13;
                // Only LR is pushed, one word below the incoming SP, and the epilogue pops it from
                // that same address.
                AGBModern.Memory.Write32(stackTop - 4u, ctx.R14);
                ctx.R13 = stackTop - 4u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389847u;
                Funcs.sub_8031DCC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389846u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // An equal compare with 1 selects the sub_8031E00 call.
                ThumbFlags.SetCompareFlags(ctx, ctx.R0, 1u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134389901u;
                    Funcs.sub_8031E00(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389900u)) {
                        return;
                    }
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The same compare is repeated. !C means R0 < 1 unsigned, so only 0 skips
                    // here.
                    ThumbFlags.SetCompareFlags(ctx, ctx.R0, 1u);
                    if (!ctx.C) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // C && !Z is the unsigned higher-than test against 3. For example, 4 gives
                        // C true and Z false and skips; 2 gives C false and runs the block; 3
                        // gives Z true and runs it.
                        ThumbFlags.SetCompareFlags(ctx, ctx.R0, 3u);
                        if (ctx.C && !ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389863u;
                            Funcs.sub_8031E10(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389862u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389867u;
                            Funcs.ResetUnusedInputStruct(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389866u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                            // The base address is loaded, and a pointer read from it is offset by
                            // 239 << 2 = 956. That address goes to ShowWindows in R0, with 1 in
                            // both R1 and R2.
                            ctx.R0 = 33796804u;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                            ctx.R1 = 239u;
                            ctx.R1 = ctx.R1 << 2;
                            uint windowBase = ctx.R0;
                            uint windowOffset = ctx.R1;
                            uint windowAddress = windowBase + windowOffset;
                            ctx.C = windowAddress < windowBase;
                            ctx.V = (int)((windowBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
                            ctx.R0 = windowAddress;
                            ctx.R1 = 1u;
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R2 = 1u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389885u;
                            Funcs.ShowWindows(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389884u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            // The values 2 and 3 end here with state 27.
                            ctx.R0 = 27u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134389891u;
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389890u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // POP {R0}; BX R0
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint savedReturn = ctx.R13;
                // The saved LR is popped into R0, so R0 on exit holds the return target.
                ctx.R0 = AGBModern.Memory.Read32(savedReturn, 3036722432u);
                ctx.R13 = savedReturn + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // A popped target inside [134389842, 134389904) raises JumpError. Any other
                    // target that does not match the entry link value goes to IndirectJump.
                    if ((target & 0xFFFFFFFEu) - 134389842u < 62u) {
                        throw LibRecomp.Recomp.JumpError("sub_802A050", 134389902u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Calls sub_80144A4 with the address of a 4-byte stack slot and, only when it returns
            /// zero, reads the word in that slot. The value 7 sets state 6, the values 0 and 8 set
            /// state 1, and any other value returns without a state change.
            /// </summary>
            public static void sub_802A090(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // PUSH {LR}
                uint stackTop = ctx.R13;
                AGBModern.Memory.Write32(stackTop - 4u, ctx.R14);
                ctx.R13 = stackTop - 4u;
                // This reserves the 4-byte slot whose address is passed in R0. The ADD SP in the
                // epilogue releases it.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389915u;
                Funcs.sub_80144A4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389914u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.SetCompareFlags(ctx, ctx.R0, 0u);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The slot is read at R13, which has not moved since its address was passed to
                    // sub_80144A4.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3490172935u);
                    uint result = ctx.R0;
                    uint difference = result - 7u;
                    ctx.Z = difference == 0u;
                    ctx.C = result >= 7u;
                    ctx.V = (int)((result ^ 7u) & (result ^ difference)) < 0;
                    bool setState1 = false;
                    // An equal compare with 7 selects state 6.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 6u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134389947u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389946u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R0;
                        difference = result - 7u;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        ctx.V = (int)((result ^ 7u) & (result ^ difference)) < 0;
                        // This is the signed greater-than test against 7, and after it only 8
                        // qualifies. For example, 9 fails the equal compare with 8 and leaves the
                        // state unchanged.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ThumbFlags.SetCompareFlags(ctx, ctx.R0, 8u);
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                setState1 = true;
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Values below 7 as signed numbers reach here, and only 0 sets state
                            // 1. The values 1 to 6 and negative values do nothing.
                            ThumbFlags.SetCompareFlags(ctx, ctx.R0, 0u);
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                setState1 = true;
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // This is the shared tail for slot values 0 and 8.
                    if (setState1) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134389955u;
                        Funcs.SetThankYouMailMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134389954u)) {
                            return;
                        }
                    }
                }
                // ADD SP, SP, #0x4; POP {R0}; BX R0
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The slot is released first so that savedReturn points at the saved LR.
                ctx.R13 = ctx.R13 + 4u;
                uint savedReturn = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(savedReturn, 3039868208u);
                ctx.R13 = savedReturn + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // A popped target inside [134389906, 134389960) raises JumpError. Any other
                    // mismatched target goes to IndirectJump.
                    if ((target & 0xFFFFFFFEu) - 134389906u < 54u) {
                        throw LibRecomp.Recomp.JumpError("sub_802A090", 134389958u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }

    // Flag helper of this file; other files define their own SetCompareFlags.
    file static class ThumbFlags {
        /// <summary>
        /// Sets the flags as a Thumb CMP would. N is the sign of left - right, Z is set on
        /// equality, C is set when there is no unsigned borrow, and V is set on signed overflow.
        /// For example, 3 against 7 gives 0xFFFFFFFC: N true, Z false, C false, and V false because
        /// the operands share a sign.
        /// </summary>
        public static void SetCompareFlags(LibRecomp.RecompContext ctx, uint left, uint right) {
            uint result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        }
    }
}
