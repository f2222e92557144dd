/*
 * Five menu step handlers, each of which calls a routine, tests the value it leaves in R0 and, for
 * some values, calls SetPartyListMenuState with a fixed state number. All five share the
 * RecompContext registers and N, Z, C, V flags, add each step's cost to
 * AGBModern.Scheduler.Cycles, and keep a full-descending stack in AGBModern.Memory through R13.
 * Each method pushes the incoming R14 on entry and pops it into R0 at exit. Every nested call
 * first sets R14 to a return address inside the method, and if the runtime is unwinding
 * afterwards, the method continues only when TryResumeAt accepts that address. At exit, a popped
 * address equal to the caller's R14 ends the method normally, one inside the method's own address
 * range throws JumpError, and any other goes to IndirectJump.
 */
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8026A78(LibRecomp.RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept for the exit test. Bit 0 only
            // marks the instruction-set state, so an odd and an even form of the same address
            // compare equal, for example 0x08026A7F and 0x08026A7E.
            uint callerReturn = ctx.R14 & 0xFFFFFFFEu;
            // The entry cost is charged first. Pending scheduler events then run once, before any
            // other work, if the cycle count has reached NextEvent. This is the method's only
            // direct event check.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Push R14: store it at R13 - 4, then lower R13. The pop at exit reads this same word
            // back.
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address for the call, with bit 0 set. TryResumeAt below is given the same
            // address with bit 0 clear.
            ctx.R14 = 0x08026A7Fu;
            Funcs.RecruitedMonSummaryMenu_Input(ctx);
            // If the callee left the runtime unwinding, continue only when TryResumeAt accepts
            // this resume point. Otherwise return at once, which skips the rest of the method,
            // including the pop at exit.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026A7Eu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint menuResult = ctx.R0;
            // These flags match a compare of R0 with 1. C is set when R0 >= 1 as unsigned numbers,
            // and V is set when the signed subtraction overflows, worked out from the sign bits of
            // the operand and the difference.
            uint difference = menuResult - 1u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = menuResult >= 1u;
            ctx.V = (int)((menuResult ^ 1u) & (menuResult ^ difference)) < 0;
            // An unsigned R0 <= 1 (C clear or Z set) skips to the exit. Example: R0 = 0 gives a
            // difference of 0xFFFFFFFF with C false, and R0 = 1 sets Z, so both skip.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result = ctx.R0;
                uint resultDifference = result - 3u;
                ctx.N = (int)resultDifference < 0;
                ctx.Z = resultDifference == 0u;
                ctx.C = result >= 3u;
                ctx.V = (int)((result ^ 3u) & (result ^ resultDifference)) < 0;
                // An unsigned R0 > 3 skips as well, so only R0 = 2 or 3 reach the else branch.
                // Example: R0 = 2 gives 2 - 3 = 0xFFFFFFFF with C false and falls through. R0 = 3
                // sets Z and falls through. R0 = 4 gives C true with Z clear and skips.
                if (ctx.C && !ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The follow-up call runs first, and SetPartyListMenuState is called only
                    // after it returns without an unwind being cut short.
                    ctx.R14 = 0x08026A8Bu;
                    Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026A8Au)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // N and Z follow the loaded value 2, which is non-zero and non-negative. C and
                    // V keep the values the compare gave them.
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 2u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026A91u;
                    // R0 = 2 is the argument passed in. The flags cleared just above are the state
                    // the callee sees.
                    Funcs.SetPartyListMenuState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026A90u)) {
                        return;
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popAddress = ctx.R13;
            // The saved return address is popped into R0, so when the method ends R0 holds that
            // address, not any value left by the callees.
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 0xB500B500u);
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Matching the caller's return address is a plain return: the C# method ends and its
            // caller carries on.
            if ((target & 0xFFFFFFFEu) != callerReturn) {
                // The unsigned subtraction checks both bounds at once, because a target below
                // 0x08026A7A wraps to a huge value. Targets from 0x08026A7A to 0x08026A93 (26
                // bytes) lie inside this method and raise JumpError.
                if ((target & 0xFFFFFFFEu) - 0x08026A7Au < 26u) {
                    throw LibRecomp.Recomp.JumpError("sub_8026A78", 0x08026A92u, target);
                }
                // Any other address is passed to IndirectJump with the current context.
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same shape as sub_8026A78, but the first call is sub_801BF48 and the follow-up is
        /// CleanIQSkillMenu. When sub_801BF48 leaves R0 at 2 or 3, CleanIQSkillMenu runs and then
        /// SetPartyListMenuState gets state 2. Any other value goes straight to the exit.
        /// </summary>
        public static void sub_8026A94(LibRecomp.RecompContext ctx) {
            uint callerReturn = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08026A9Bu;
            Funcs.sub_801BF48(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026A9Au)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint menuResult = ctx.R0;
            uint difference = menuResult - 1u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = menuResult >= 1u;
            ctx.V = (int)((menuResult ^ 1u) & (menuResult ^ difference)) < 0;
            // Example: R0 = 0xFFFFFFFF has C set and Z clear, so it passes this test. It then
            // skips at the next test, because it is above 3 as an unsigned number.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result = ctx.R0;
                uint resultDifference = result - 3u;
                ctx.N = (int)resultDifference < 0;
                ctx.Z = resultDifference == 0u;
                ctx.C = result >= 3u;
                ctx.V = (int)((result ^ 3u) & (result ^ resultDifference)) < 0;
                if (ctx.C && !ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026AA7u;
                    Funcs.CleanIQSkillMenu(ctx);
                    // The resume address 0x08026AA6 is R14 with bit 0 cleared, matching the
                    // pattern every call in this file uses.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026AA6u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 2u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026AADu;
                    Funcs.SetPartyListMenuState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026AACu)) {
                        return;
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popAddress = ctx.R13;
            // This pop restores R13 to its value on entry, since exactly one word was pushed.
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 0xB500B500u);
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != callerReturn) {
                // 0x08026A96 plus 26 ends at 0x08026AB0, where sub_8026AB0 begins. The error range
                // therefore runs from two bytes past this method's start up to the next method.
                if ((target & 0xFFFFFFFEu) - 0x08026A96u < 26u) {
                    throw LibRecomp.Recomp.JumpError("sub_8026A94", 0x08026AAEu, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls sub_80144A4 with a pointer to a 4-byte stack slot. When the call returns 0, a
        /// choice is read from that slot. Choice 2 leads to SetPartyListMenuState with 8 or 13,
        /// depending on a byte reached through pointers from 0x0203B2B8. Choices 1 and 3 lead to
        /// state 2. A non-zero return, or any other choice, makes no further call.
        /// </summary>
        public static void sub_8026AB0(LibRecomp.RecompContext ctx) {
            uint callerReturn = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // The second decrement reserves a local word below the saved R14. R0 = R13 passes that
            // word's address as the argument, and the word read back from R13 later comes from
            // this slot.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08026ABBu;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026ABAu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only a zero return goes on to read the slot. Any non-zero value skips to the exit
            // without reading it.
            uint status = ctx.R0;
            ctx.N = (int)status < 0;
            ctx.Z = status == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word at R13, which is the slot whose address was passed to
                // sub_80144A4.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xD00AD00Au);
                uint choice = ctx.R0;
                // Only Z is updated for this test against 2. N, C and V keep the values from the
                // zero test above.
                ctx.Z = choice - 2u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 3, 1);
                    // Follows a pointer chain: the word at 0x0203B2B8, then the word 24 bytes past
                    // that, then the byte 4 bytes past the second pointer.
                    ctx.R0 = 0x0203B2B8u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x79007900u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 24u, 0x38443844u);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4u, 0x06000600u);
                    // Subtract 68 and keep the low 8 bits. The shifts are logical on a uint, so
                    // the result is 0 to 255. Examples: byte 68 gives 0, 69 gives 1, 70 gives 2,
                    // and 67 wraps to 255.
                    ctx.R0 = ctx.R0 - 68u;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint offset = ctx.R0;
                    ctx.Z = offset - 1u == 0u;
                    ctx.C = offset >= 1u;
                    // An unsigned offset > 1 sets R0 to 0, otherwise R0 is 1. So R0 is 1 only when
                    // the byte was 68 or 69.
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint inRange = ctx.R0;
                    ctx.Z = inRange == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    // R0 = 0 (any byte other than 68 or 69) selects state 8, and R0 = 1 selects
                    // state 13.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 8u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08026B09u;
                        Funcs.SetPartyListMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B08u)) {
                            return;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 13u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08026B01u;
                        Funcs.SetPartyListMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B00u)) {
                            return;
                        }
                        // These cycle charges apply only on the state-13 path, before control
                        // joins the shared exit.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // For choices other than 2, !Z && N == V is a signed greater-than test against
                    // 2. Larger choices are then checked for 3, and smaller ones for 1.
                    uint differenceTwo = choice - 2u;
                    ctx.N = (int)differenceTwo < 0;
                    ctx.Z = differenceTwo == 0u;
                    ctx.V = (int)((choice ^ 2u) & (choice ^ differenceTwo)) < 0;
                    bool setPartyState;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint differenceThree = choice - 3u;
                        ctx.N = (int)differenceThree < 0;
                        ctx.Z = differenceThree == 0u;
                        ctx.C = choice >= 3u;
                        ctx.V = (int)((choice ^ 3u) & (choice ^ differenceThree)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = false;
                        } else {
                            setPartyState = true;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint differenceOne = choice - 1u;
                        ctx.N = (int)differenceOne < 0;
                        ctx.Z = differenceOne == 0u;
                        ctx.C = choice >= 1u;
                        ctx.V = (int)((choice ^ 1u) & (choice ^ differenceOne)) < 0;
                        // Choice 1 sets Z here and takes the state-2 path. Choice 0 gives
                        // 0xFFFFFFFF with Z clear and makes no call. 0x80000000 reads as negative
                        // when signed, so it also lands here and makes no call.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = true;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = false;
                        }
                    }
                    // Only choices 1 and 3 reach this block. Both call SetPartyListMenuState with
                    // 2.
                    if (setPartyState) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 2u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08026AD9u;
                        Funcs.SetPartyListMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026AD8u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // This releases the local slot before the pop. Without it, the pop would read the
            // local word as the return address.
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != callerReturn) {
                // The error range runs from 0x08026AB2 to 0x08026B0D (92 bytes), which covers this
                // method's body.
                if ((target & 0xFFFFFFFEu) - 0x08026AB2u < 92u) {
                    throw LibRecomp.Recomp.JumpError("sub_8026AB0", 0x08026B0Cu, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same flow as sub_8026AB0, except that choice 2 goes straight to SetPartyListMenuState
        /// with 8, with no pointer lookup and no state 13. Choices 1 and 3 still give state 2, and
        /// a non-zero return from sub_80144A4 still skips everything.
        /// </summary>
        public static void sub_8026B10(LibRecomp.RecompContext ctx) {
            uint callerReturn = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // Reserves the out-slot for sub_80144A4. R0 points at it when the call is made.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08026B1Bu;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B1Au)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint status = ctx.R0;
            ctx.N = (int)status < 0;
            ctx.Z = status == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The choice is only valid to read here, after sub_80144A4 has returned 0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xD00AD00Au);
                uint choice = ctx.R0;
                uint differenceTwo = choice - 2u;
                ctx.Z = differenceTwo == 0u;
                // Unlike sub_8026AB0, C and V are set here too, but the branch below only looks at
                // Z.
                ctx.C = choice >= 2u;
                ctx.V = (int)((choice ^ 2u) & (choice ^ differenceTwo)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 8u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026B41u;
                    Funcs.SetPartyListMenuState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B40u)) {
                        return;
                    }
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The same difference is computed again to set N, which the signed test needs.
                    // Z and V come out as they did above.
                    uint signedDifference = choice - 2u;
                    ctx.N = (int)signedDifference < 0;
                    ctx.Z = signedDifference == 0u;
                    ctx.V = (int)((choice ^ 2u) & (choice ^ signedDifference)) < 0;
                    bool setPartyState;
                    // Example: choice 3 gives a difference of 1 with N, V and Z all clear, so it
                    // takes this branch and then matches 3. Choice 5 takes it too, but fails the
                    // test for 3 and makes no call.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint differenceThree = choice - 3u;
                        ctx.N = (int)differenceThree < 0;
                        ctx.Z = differenceThree == 0u;
                        ctx.C = choice >= 3u;
                        ctx.V = (int)((choice ^ 3u) & (choice ^ differenceThree)) < 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = false;
                        } else {
                            setPartyState = true;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint differenceOne = choice - 1u;
                        ctx.N = (int)differenceOne < 0;
                        ctx.Z = differenceOne == 0u;
                        ctx.C = choice >= 1u;
                        ctx.V = (int)((choice ^ 1u) & (choice ^ differenceOne)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = true;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            setPartyState = false;
                        }
                    }
                    if (setPartyState) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 2u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08026B39u;
                        Funcs.SetPartyListMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B38u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the slot, so R13 points at the saved R14 again before the pop.
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 0u);
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != callerReturn) {
                // 0x08026B12 plus 52 stops at 0x08026B46, so targets from 0x08026B12 to 0x08026B45
                // raise JumpError.
                if ((target & 0xFFFFFFFEu) - 0x08026B12u < 52u) {
                    throw LibRecomp.Recomp.JumpError("sub_8026B10", 0x08026B44u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same shape as sub_8026A78, with sub_8022860 as the first call. When it leaves R0 at 2 or
        /// 3, sub_8022908 runs before SetPartyListMenuState with 2. Any other value goes straight
        /// to the exit.
        /// </summary>
        public static void sub_8026B48(LibRecomp.RecompContext ctx) {
            uint callerReturn = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08026B4Fu;
            Funcs.sub_8022860(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B4Eu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint menuResult = ctx.R0;
            uint difference = menuResult - 1u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = menuResult >= 1u;
            ctx.V = (int)((menuResult ^ 1u) & (menuResult ^ difference)) < 0;
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result = ctx.R0;
                uint resultDifference = result - 3u;
                ctx.N = (int)resultDifference < 0;
                ctx.Z = resultDifference == 0u;
                ctx.C = result >= 3u;
                ctx.V = (int)((result ^ 3u) & (result ^ resultDifference)) < 0;
                // Example: R0 = 3 sets Z here, so the else branch runs and sub_8022908 is called.
                // R0 = 5 skips.
                if (ctx.C && !ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026B5Bu;
                    Funcs.sub_8022908(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B5Au)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 2u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08026B61u;
                    Funcs.SetPartyListMenuState(ctx);
                    // An unwind that TryResumeAt rejects returns here before the pop, leaving R13
                    // one word lower than on entry.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08026B60u)) {
                        return;
                    }
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popAddress = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(popAddress, 0xB510B510u);
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != callerReturn) {
                // 0x08026B4A plus 26 ends at 0x08026B64, so this method's body from two bytes past
                // its start is the error range.
                if ((target & 0xFFFFFFFEu) - 0x08026B4Au < 26u) {
                    throw LibRecomp.Recomp.JumpError("sub_8026B48", 0x08026B62u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
