/*
 * Three routines share one RecompContext, whose R0–R14 and N, Z, C, V mirror an ARM CPU in Thumb
 * state, with memory reached through AGBModern.Memory. sub_8026EB8 takes a pointer in R0 and
 * returns 0 when it equals GetLeaderMon2's or GetPartnerMon2's result, when its offset-2 byte is
 * nonzero, or when its offset-4 byte is 65 and CheckQuest(8) gives a zero low byte. Otherwise it
 * returns 1 unless sub_8026F04 reports 3. sub_8026F04 grades the same pointer 0 to 3 using its
 * offset-40 byte, GetNumberOfFilledInventorySlots and CanTakePokemonHeldItem, which tests that
 * byte as an item id against per-item halfword limits. Each method charges cycles to
 * AGBModern.Scheduler, saves registers and R14 on the emulated stack, and returns by comparing the
 * popped address with its entry R14.
 */
using LibRecomp;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a pointer in R0 and leaves 0 or 1 in R0. R4 keeps the pointer through every call,
        /// because each callee's result comes back in R0.
        /// </summary>
        public static void sub_8026EB8(RecompContext ctx) {
            // This is the entry return address with the Thumb bit cleared. The final bx compares
            // the popped target with it to decide whether a plain C# return is enough.
            uint __oldLR = ctx.R14 & ~1u;
            // The entry fetch cost is charged first, so any scheduler event that is now due gets
            // serviced before the body runs.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // /* push {r4, r14} */
            uint entrySP = ctx.R13;
            // push {r4, r14} stores R4 at the lower word and R14 four bytes above it, then lowers
            // SP by 8.
            uint savedSP = entrySP - 8u;
            AGBModern.Memory.Write32(savedSP, ctx.R4);
            AGBModern.Memory.Write32(savedSP + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSP, 2);
            ctx.R13 = entrySP - 8u;

            // /* add r4, r0, 0x0 */
            uint monSource = ctx.R0;
            uint monAddend = 0u;
            // Adding zero copies R0 into R4 and sets flags as a Thumb add would. N and Z follow
            // the value, while C and V always come out false because nothing is added.
            uint monResult = monSource + monAddend;
            ctx.N = (int)monResult < 0;
            ctx.Z = monResult == 0u;
            ctx.C = monResult < monSource;
            ctx.V = (int)((monSource ^ monResult) & (monAddend ^ monResult)) < 0;
            ctx.R4 = monResult;

            // /* bl GetLeaderMon2 */
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the bl with bit 0 set. Callees that end like the methods
            // here compare their popped return address with this value.
            ctx.R14 = 0x08026EC1;
            Funcs.GetLeaderMon2(ctx);
            // If an unwind is in progress, TryResumeAt either accepts 0x08026EC0 and execution
            // continues here, or this method returns at once without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026EC0)) {
                return;
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // /* cmp r0, r4 */
            uint leaderMon = ctx.R0;
            uint leaderSelf = ctx.R4;
            // cmp r0, r4 sets Z when GetLeaderMon2 returned exactly the saved pointer. C is set
            // when no borrow occurs, that is, unsigned R0 >= R4.
            uint leaderDiff = leaderMon - leaderSelf;
            ctx.N = (int)leaderDiff < 0;
            ctx.Z = leaderDiff == 0u;
            ctx.C = leaderMon >= leaderSelf;
            ctx.V = (int)((leaderMon ^ leaderSelf) & (leaderMon ^ leaderDiff)) < 0;

            // returnsOne is true only when every check passes and sub_8026F04 does not give 3.
            // Every other path falls through to the shared mov r0, 0 near the end.
            bool returnsOne = false;
            // A match with the leader result skips all further checks and returns 0.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // /* bl GetPartnerMon2 */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08026EC9;
                // The second identity check compares against GetPartnerMon2's result, with R4
                // still holding the pointer.
                Funcs.GetPartnerMon2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026EC8)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // /* cmp r0, r4 */
                uint partnerMon = ctx.R0;
                uint partnerSelf = ctx.R4;
                uint partnerDiff = partnerMon - partnerSelf;
                ctx.Z = partnerDiff == 0u;
                ctx.C = partnerMon >= partnerSelf;
                ctx.V = (int)((partnerMon ^ partnerSelf) & (partnerMon ^ partnerDiff)) < 0;

                // A match with the partner result also returns 0.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // /* ldrb r0, [r4, 0x2] */
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 2u, 3507736851u);
                    // /* cmp r0, 0x0 */
                    uint stateByte = ctx.R0;
                    uint stateZero = 0u;
                    uint stateDiff = stateByte - stateZero;
                    ctx.Z = stateDiff == 0u;
                    ctx.C = stateByte >= stateZero;
                    ctx.V = (int)((stateByte ^ stateZero) & (stateByte ^ stateDiff)) < 0;

                    // A nonzero byte at offset 2 of the pointed structure ends the checks with 0.
                    // Only a zero byte goes on.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // R1 becomes a flag that is 1 only when the byte at offset 4 equals 65
                        // (0x41). For example, a byte of 64 leaves R1 at 0.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // /* mov r1, 0x0 */
                        ctx.R1 = 0u;
                        // /* ldrb r0, [r4, 0x4] */
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 4u, 3506491648u);
                        // /* cmp r0, 0x41 */
                        uint kindDiff = ctx.R0 - 65u;
                        // Only Z is set here, because the branch below reads nothing else from
                        // this compare.
                        ctx.Z = kindDiff == 0u;

                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // /* mov r1, 0x1 */
                            ctx.R1 = 1u;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // /* cmp r1, 0x0 */
                        uint kindMatch = ctx.R1;
                        uint kindZero = 0u;
                        uint kindMatchDiff = kindMatch - kindZero;
                        ctx.Z = kindMatchDiff == 0u;
                        ctx.C = kindMatch >= kindZero;
                        ctx.V = (int)((kindMatch ^ kindZero) & (kindMatch ^ kindMatchDiff)) < 0;

                        bool questBlocks = false;
                        // R1 = 0 (the offset-4 byte is not 65) skips the quest check and goes
                        // straight to sub_8026F04. R1 = 1 must first pass CheckQuest(8).
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // /* mov r0, 0x8 */
                            uint questId = 8u;
                            // mov r0, 8 updates only N and Z, both false for the constant 8. C and
                            // V keep their earlier values.
                            ctx.N = (int)questId < 0;
                            ctx.Z = questId == 0u;
                            ctx.R0 = questId;

                            // /* bl CheckQuest */
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08026EE7;
                            Funcs.CheckQuest(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026EE6)) {
                                return;
                            }

                            // The shift left by 24 keeps only the low byte of CheckQuest's result.
                            // A return of 0x100 therefore tests as zero, and 0x01 tests as
                            // nonzero.
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // /* lsl r0, r0, 24 */
                            ctx.R0 = ctx.R0 << 24;
                            // /* cmp r0, 0x0 */
                            uint questResult = ctx.R0;
                            uint questZero = 0u;
                            uint questDiff = questResult - questZero;
                            ctx.Z = questDiff == 0u;
                            ctx.C = questResult >= questZero;
                            ctx.V = (int)((questResult ^ questZero) & (questResult ^ questDiff)) < 0;

                            // A zero low byte sets questBlocks, which skips sub_8026F04 and
                            // returns 0.
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                questBlocks = true;
                            }
                        }

                        // This block is reached when the offset-4 byte is not 65, or when it is 65
                        // and CheckQuest passed. R4 is copied back to R0 as sub_8026F04's
                        // argument.
                        if (!questBlocks) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // /* add r0, r4, 0x0 */
                            uint argSource = ctx.R4;
                            uint argAddend = 0u;
                            uint argResult = argSource + argAddend;
                            ctx.N = (int)argResult < 0;
                            ctx.Z = argResult == 0u;
                            ctx.C = argResult < argSource;
                            ctx.V = (int)((argSource ^ argResult) & (argAddend ^ argResult)) < 0;
                            ctx.R0 = argResult;

                            // /* bl sub_8026F04 */
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08026EF3;
                            Funcs.sub_8026F04(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026EF2)) {
                                return;
                            }

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // /* cmp r0, 0x3 */
                            uint status = ctx.R0;
                            uint statusLimit = 3u;
                            uint statusDiff = status - statusLimit;
                            ctx.Z = statusDiff == 0u;
                            ctx.C = status >= statusLimit;
                            ctx.V = (int)((status ^ statusLimit) & (status ^ statusDiff)) < 0;

                            // Status 3 returns 0. Only Z is tested, so 0, 1, 2 and any value above
                            // 3 all return 1.
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // /* mov r0, 0x1 */
                                uint one = 1u;
                                ctx.N = (int)one < 0;
                                ctx.Z = one == 0u;
                                ctx.R0 = one;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // returnsOne makes the code skip the mov r0, 0 below, so R0 leaves
                                // holding 1.
                                returnsOne = true;
                            }
                        }
                    }
                }
            }

            // This is the shared exit for every failing check. R0 becomes 0, with Z set and N
            // clear.
            if (!returnsOne) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // /* mov r0, 0x0 */
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R0 = zero;
            }

            // The epilogue pops R4 from the lowest stacked word and the return address from the
            // next one into R1. This leaves SP back at its entry value.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // /* pop {r4} */
            uint popSP = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popSP, 1191724808u);
            ctx.R13 = popSP + 4u;
            // /* pop {r1} */
            uint returnSP = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnSP, 0u);
            ctx.R13 = returnSP + 4u;
            // /* bx r1 */
            uint recompTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(recompTarget, (recompTarget & 1u) != 0u);
            // If the popped target, with bit 0 cleared, equals the entry R14, the C# return is
            // enough. Otherwise a target inside this method's own range throws, and any other
            // address goes to IndirectJump.
            if ((recompTarget & ~1u) != __oldLR) {
                // Unsigned subtraction folds the range test into one compare, because targets
                // below 0x08026EBA wrap to huge values. For example, 0x08026EC0 gives 6, which is
                // under 72, so it throws. 0x08026F02 gives 72 and goes to IndirectJump.
                if ((recompTarget & ~1u) - 0x08026EBAu < 72u) {
                    throw Recomp.JumpError("sub_8026EB8", 0x08026F00u, recompTarget);
                }
                Recomp.IndirectJump(ctx, recompTarget);
            }
        }

        /// <summary>
        /// Grades the pointer in R0 and returns a value from 0 to 3. It returns 0 when the byte at
        /// offset 40 is zero, and 1 when GetNumberOfFilledInventorySlots gives 19 or fewer
        /// (signed). Otherwise it returns 2 or 3, depending on whether CanTakePokemonHeldItem's low
        /// byte is nonzero or zero.
        /// </summary>
        public static void sub_8026F04(RecompContext ctx) {
            uint __oldLR = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // /* push {r4, r14} */
            uint entrySP = ctx.R13;
            uint savedSP = entrySP - 8u;
            AGBModern.Memory.Write32(savedSP, ctx.R4);
            AGBModern.Memory.Write32(savedSP + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSP, 2);
            ctx.R13 = entrySP - 8u;

            // /* add r4, r0, 0x0 */
            ctx.R4 = ctx.R0;
            // /* add r0, 0x28 */
            ctx.R0 = ctx.R0 + 40u;
            // /* ldrb r0, [r0, 0x0] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506557185u);
            // /* cmp r0, 0x0 */
            uint itemByte = ctx.R0;
            // Comparing a value with zero always sets C and always clears V, so only Z matters for
            // the branch.
            uint itemZero = 0u;
            uint itemDiff = itemByte - itemZero;
            ctx.N = (int)itemDiff < 0;
            ctx.Z = itemDiff == 0u;
            ctx.C = itemByte >= itemZero;
            ctx.V = (int)((itemByte ^ itemZero) & (itemByte ^ itemDiff)) < 0;

            // resultReady marks that R0 already holds the answer, so the later stages are skipped.
            // It is set on the 0 path and on the 1 path.
            bool resultReady = false;
            // A nonzero offset-40 byte goes on to the slot count, while a zero byte returns 0 at
            // once.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // /* mov r0, 0x0 */
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R0 = zero;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                resultReady = true;
            }

            if (!resultReady) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // /* bl GetNumberOfFilledInventorySlots */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08026F19;
                // R4 still holds the pointer, and only R0 is read back from this call.
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026F18)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // /* cmp r0, 0x13 */
                uint filledSlots = ctx.R0;
                uint slotLimit = 19u;
                // The slot count is compared with 19, and the branch below treats the result as
                // signed.
                uint slotDiff = filledSlots - slotLimit;
                ctx.N = (int)slotDiff < 0;
                ctx.Z = slotDiff == 0u;
                ctx.C = filledSlots >= slotLimit;
                ctx.V = (int)((filledSlots ^ slotLimit) & (filledSlots ^ slotDiff)) < 0;

                // /* bgt */
                if (!ctx.Z && ctx.N == ctx.V) {
                    // bgt is taken when Z is clear and N equals V, meaning a signed count above
                    // 19. A count of 20 gives a difference of 1, so the branch is taken and
                    // execution goes on to CanTakePokemonHeldItem. A count of 12 gives -7, with N
                    // true and V false, so the method returns 1.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // /* mov r0, 0x1 */
                    uint one = 1u;
                    ctx.N = (int)one < 0;
                    ctx.Z = one == 0u;
                    ctx.R0 = one;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resultReady = true;
                }
            }

            // This stage is reached only with a nonzero offset-40 byte and more than 19 filled
            // slots. R4 becomes the argument again.
            if (!resultReady) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // /* add r0, r4, 0x0 */
                uint argSource = ctx.R4;
                uint argAddend = 0u;
                uint argResult = argSource + argAddend;
                ctx.N = (int)argResult < 0;
                ctx.Z = argResult == 0u;
                ctx.C = argResult < argSource;
                ctx.V = (int)((argSource ^ argResult) & (argAddend ^ argResult)) < 0;
                ctx.R0 = argResult;

                // /* bl CanTakePokemonHeldItem */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08026F27;
                Funcs.CanTakePokemonHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026F26)) {
                    return;
                }

                // The shift left by 24 keeps only the low byte of the answer, the same way the
                // quest test in sub_8026EB8 does.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // /* lsl r0, r0, 24 */
                ctx.R0 = ctx.R0 << 24;
                // /* cmp r0, 0x0 */
                uint canTake = ctx.R0;
                uint canTakeZero = 0u;
                uint canTakeDiff = canTake - canTakeZero;
                ctx.Z = canTakeDiff == 0u;
                ctx.C = canTake >= canTakeZero;
                ctx.V = (int)((canTake ^ canTakeZero) & (canTake ^ canTakeDiff)) < 0;

                // A nonzero low byte returns 2. A zero low byte returns 3, which is the one value
                // that makes sub_8026EB8 return 0.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // /* mov r0, 0x2 */
                    uint two = 2u;
                    ctx.N = (int)two < 0;
                    ctx.Z = two == 0u;
                    ctx.R0 = two;
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // /* mov r0, 0x3 */
                    uint three = 3u;
                    ctx.N = (int)three < 0;
                    ctx.Z = three == 0u;
                    ctx.R0 = three;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // This epilogue matches sub_8026EB8's. Only the guarded address range differs.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // /* pop {r4} */
            uint popSP = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popSP, 1191724808u);
            ctx.R13 = popSP + 4u;
            // /* pop {r1} */
            uint returnSP = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnSP, 3039868208u);
            ctx.R13 = returnSP + 4u;
            // /* bx r1 */
            uint recompTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(recompTarget, (recompTarget & 1u) != 0u);
            if ((recompTarget & ~1u) != __oldLR) {
                // The guarded range is 0x08026F06 up to 0x08026F37. For example, 0x08026F18 gives
                // 0x12, which is under 50, so it throws.
                if ((recompTarget & ~1u) - 0x08026F06u < 50u) {
                    throw Recomp.JumpError("sub_8026F04", 0x08026F36u, recompTarget);
                }
                Recomp.IndirectJump(ctx, recompTarget);
            }
        }

        /// <summary>
        /// Returns 1 or 0 for the pointer in R0, treating its byte at offset 40 as an item id. R5
        /// keeps the base pointer and R4 keeps base + 40, and both are preserved by the push of R4,
        /// R5 and R14.
        /// </summary>
        public static void CanTakePokemonHeldItem(RecompContext ctx) {
            uint __oldLR = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // /* push {r4-r5, r14} */
            uint entrySP = ctx.R13;
            // Three words are pushed: R4 at SP-12, R5 at SP-8 and R14 at SP-4.
            uint savedSP = entrySP - 12u;
            AGBModern.Memory.Write32(savedSP, ctx.R4);
            AGBModern.Memory.Write32(savedSP + 4u, ctx.R5);
            AGBModern.Memory.Write32(savedSP + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSP, 3);
            ctx.R13 = entrySP - 12u;

            // /* add r5, r0, 0x0 */
            ctx.R5 = ctx.R0;
            // /* add r4, r5, 0x0 */
            ctx.R4 = ctx.R5;
            // /* add r4, 0x28 */
            uint itemBase = ctx.R4;
            uint itemOffset = 40u;
            // add r4, 0x28 sets all four flags from the sum. C would be set only if base + 40
            // wrapped past 0xFFFFFFFF.
            uint itemAddress = itemBase + itemOffset;
            ctx.N = (int)itemAddress < 0;
            ctx.Z = itemAddress == 0u;
            ctx.C = itemAddress < itemBase;
            ctx.V = (int)((itemBase ^ itemAddress) & (itemOffset ^ itemAddress)) < 0;
            ctx.R4 = itemAddress;
            // /* ldrb r0, [r4, 0x0] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 4210031343u);

            // /* bl IsNotMoneyOrUsedTMItem */
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The item byte goes to IsNotMoneyOrUsedTMItem. A zero low byte from that call returns
            // 0 without any further checks.
            ctx.R14 = 0x08026F47;
            Funcs.IsNotMoneyOrUsedTMItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026F46)) {
                return;
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            // /* cmp r0, 0x0 */
            uint usable = ctx.R0;
            uint usableZero = 0u;
            uint usableDiff = usable - usableZero;
            ctx.N = (int)usableDiff < 0;
            ctx.Z = usableDiff == 0u;
            ctx.C = usable >= usableZero;
            ctx.V = (int)((usable ^ usableZero) & (usable ^ usableDiff)) < 0;

            // checkThrownCount becomes true when IsThrownItem's low byte is zero, and it leads to
            // the limit of 998. returnsTrue records that one of the two limit checks passed.
            bool checkThrownCount = false;
            bool returnsTrue = false;
            // A zero result goes to the shared return-0 path. A nonzero result reloads the item
            // byte through R4, because R0 was overwritten, and asks IsThrownItem about it.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // /* ldrb r0, [r4, 0x0] */
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 4253547911u);

                // /* bl IsThrownItem */
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08026F53;
                Funcs.IsThrownItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08026F52)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // /* lsl r0, r0, 24 */
                ctx.R0 = ctx.R0 << 24;
                // /* cmp r0, 0x0 */
                uint thrown = ctx.R0;
                ctx.Z = thrown == 0u;

                // A zero result from IsThrownItem goes to the 998 check further down. A nonzero
                // result uses the 999 check in this block.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    checkThrownCount = true;
                } else {
                    // This block looks up a halfword for the item. The word at 0x0203B460 is read
                    // as a pointer, and the entry sits at pointer + 0x50 + 2 * item id, so item id
                    // 7 reads pointer + 0x5E. The byte at offset 41 of the base is then added to
                    // it.
                    AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 4, 2, 4);
                    // /* ldr r0, =0x0203B460 */
                    ctx.R0 = 0x0203B460u;
                    // /* ldr r1, [r0, 0x0] */
                    ctx.R1 = Loads.Word(ctx.R0, 4194368u);
                    // /* ldrb r0, [r4, 0x0] */
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 827339088u);
                    // /* lsl r0, r0, 1 */
                    ctx.R0 = ctx.R0 << 1;
                    // /* add r1, 0x50 */
                    ctx.R1 = ctx.R1 + 80u;
                    // /* add r1, r1, r0 */
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // /* ldrh r1, [r1, 0x0] */
                    ctx.R1 = Loads.Halfword(ctx.R1, 808005673u);
                    // /* add r0, r5, 0x0 */
                    ctx.R0 = ctx.R5;
                    // /* add r0, 0x29 */
                    ctx.R0 = ctx.R0 + 41u;
                    // /* ldrb r0, [r0, 0x0] */
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1208174595u);
                    // /* add r1, r1, r0 */
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // /* ldr r0, =999 */
                    ctx.R0 = 999u;
                    // /* cmp r1, r0 */
                    uint stackTotal = ctx.R1;
                    // The total is compared with 999, and the branch below treats the result as
                    // signed.
                    uint stackLimit = ctx.R0;
                    uint stackDiff = stackTotal - stackLimit;
                    ctx.N = (int)stackDiff < 0;
                    ctx.Z = stackDiff == 0u;
                    ctx.C = stackTotal >= stackLimit;
                    ctx.V = (int)((stackTotal ^ stackLimit) & (stackTotal ^ stackDiff)) < 0;

                    // /* ble */
                    if (ctx.Z || ctx.N != ctx.V) {
                        // ble is taken when Z is set or N differs from V, meaning the total is at
                        // most 999. For example, 990 plus 9 is 999 and returns 1, while 995 plus 9
                        // is 1004 and returns 0.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsTrue = true;
                    }
                }
            }

            if (checkThrownCount) {
                // This is the same table lookup as the other path, but it does not add the
                // offset-41 byte.
                AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 3, 2);
                // /* ldr r0, =0x0203B460 */
                ctx.R0 = 0x0203B460u;
                // /* ldr r1, [r0, 0x0] */
                ctx.R1 = Loads.Word(ctx.R0, 4194368u);
                // /* ldrb r0, [r4, 0x0] */
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 827339088u);
                // /* lsl r0, r0, 1 */
                ctx.R0 = ctx.R0 << 1;
                // /* add r1, 0x50 */
                ctx.R1 = ctx.R1 + 80u;
                // /* add r1, r1, r0 */
                ctx.R1 = ctx.R1 + ctx.R0;
                // /* ldrh r1, [r1, 0x0] */
                ctx.R1 = Loads.Halfword(ctx.R1, 1115767425u);
                // /* ldr r0, =998 */
                ctx.R0 = 998u;
                // /* cmp r1, r0 */
                uint ownedCount = ctx.R1;
                // The halfword is compared with 998, and the branch below treats the result as
                // unsigned.
                uint ownedLimit = ctx.R0;
                uint ownedDiff = ownedCount - ownedLimit;
                ctx.Z = ownedDiff == 0u;
                ctx.C = ownedCount >= ownedLimit;
                ctx.V = (int)((ownedCount ^ ownedLimit) & (ownedCount ^ ownedDiff)) < 0;

                // /* bhi */
                if (ctx.C && !ctx.Z) {
                    // bhi is taken when C is set and Z is clear, meaning an unsigned value above
                    // 998. A value of 999 is taken and returns 0. A value of 998 or less sets
                    // returnsTrue.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    returnsTrue = true;
                }
            }

            // Every failing path lands here, including a zero from IsNotMoneyOrUsedTMItem.
            // Scheduler events are serviced again before R0 is set to 0.
            if (!returnsTrue) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // /* mov r0, 0x0 */
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R0 = zero;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // /* mov r0, 0x1 */
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
            }

            // pop {r4-r5} restores both saved registers. The return address is then popped from
            // the third word, which leaves SP at its entry value.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // /* pop {r4-r5} */
            uint popSP = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popSP, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(popSP + 4u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popSP, 2);
            ctx.R13 = popSP + 8u;
            // /* pop {r1} */
            uint returnSP = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnSP, 3026236512u);
            ctx.R13 = returnSP + 4u;
            // /* bx r1 */
            uint recompTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(recompTarget, (recompTarget & 1u) != 0u);
            if ((recompTarget & ~1u) != __oldLR) {
                // The guarded range is 0x08026F3A through 0x08026FA3. For example, 0x08026F46
                // gives 12, which is under 106, so it throws instead of jumping.
                if ((recompTarget & ~1u) - 0x08026F3Au < 106u) {
                    throw Recomp.JumpError("CanTakePokemonHeldItem", 0x08026F9Au, recompTarget);
                }
                Recomp.IndirectJump(ctx, recompTarget);
            }
        }
    }
}
