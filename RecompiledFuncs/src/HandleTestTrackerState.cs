/*
 * Two routines run on an emulated register context and emulated memory. Each one saves registers
 * on the emulated stack, charges cycles to Scheduler, and ends by popping the saved return address
 * and jumping through it. HandleTestTrackerState reads a structure pointer from a fixed address,
 * bumps a counter at the start of that structure, and uses the state word at offset 52 to pick a
 * handler from a table in emulated memory. One table entry instead runs an inline sequence that
 * mixes random values with thirteen words of the structure. DeleteTestTracker passes the structure
 * plus 4 to WriteTeamBasicInfo, frees it with MemoryFree and zeroes the stored pointer. After
 * every nested call, Recomp.IsUnwinding is checked, so an unwind that cannot resume here stops the
 * routine at once.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 3 in R0 after the inline random sequence runs. It returns 0 otherwise, which
        /// covers both a state above 15 and the end of any other handler. A table target missing
        /// from the dispatch list throws Recomp.SwitchError.
        /// </summary>
        public static void HandleTestTrackerState(RecompContext ctx)
        {
            // The caller's return address with its low bit cleared. The epilogue compares the
            // popped link value against it to decide whether a plain C# return is enough.
            uint returnAddress = unchecked(ctx.R14 & ~1u);
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 2, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as a 12-byte frame, lowest address first. The cycle charge is
            // reduced by what SequentialSaving reports for the three consecutive writes.
            uint frame = unchecked(ctx.R13 - 12U);
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            ctx.R0 = 33797120U;
            // R1 becomes the structure pointer stored at the fixed address. Its first word is a
            // counter that is incremented on every call, and the inline random sequence later
            // multiplies by this counter.
            ctx.R1 = Loads.Word(ctx.R0, 805384193U);
            ctx.R0 = Loads.Word(ctx.R1, 1611161608U);
            ctx.R0 = unchecked(ctx.R0 + 1U);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 52, 3640711424U);

            uint state = ctx.R0;
            // Flags are set as for an unsigned compare against 15: C means state >= 15 and Z means
            // equality. The test below therefore accepts 0 through 15, and any larger value skips
            // straight to returning 0.
            uint stateDifference = unchecked(state - 15U);
            ctx.Z = stateDifference == 0U;
            ctx.C = state >= 15U;
            ctx.V = (((state ^ 15U) & (state ^ stateDifference)) & 0x80000000U) != 0U;

            bool reseeded = false;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Table entries are four bytes each from base 134465368, so state 2 reads the word
                // at 134465376. The low bit of the loaded handler is masked off before matching.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134465368U;
                ctx.R0 = AddWithFlags(ctx, ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 0U);
                uint stateHandler = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint handlerAddress = unchecked(stateHandler & ~1u);

                // This one table target is handled inline rather than through a call. It builds a
                // fresh value from several random draws and finishes with R0 = 3.
                if (handlerAddress == 134465522U)
                {
                    if (!CallStep(Funcs.Rand32Bit, 134465527U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                    ctx.R4 = 33797120U;
                    // Reloads the structure pointer and reads its counter. R5 becomes the counter
                    // times the first Rand32Bit result, with C and V cleared and N and Z taken
                    // from the product.
                    ctx.R1 = Loads.Word(ctx.R4, 470096901U);
                    ctx.R1 = Loads.Word(ctx.R1, 1129136973U);
                    ctx.R5 = ctx.R0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                    ctx.R5 = unchecked(ctx.R1 * ctx.R5);
                    ctx.N = (ctx.R5 & 0x80000000U) != 0U;
                    ctx.Z = ctx.R5 == 0U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The second Rand32Bit result stays in R0 and is what
                    // MersenneTwister_InitializeState receives.
                    ctx.R14 = 134465541U;
                    Funcs.Rand32Bit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465540U))
                    {
                        return;
                    }
                    if (!CallStep(Funcs.MersenneTwister_InitializeState, 134465545U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0U;
                    // Walks thirteen words from structure offset 68 up to offset 116. Each one
                    // multiplies R5 by word + index + 3, so for index 0 the factor is the first
                    // word plus 3.
                    ctx.R0 = Loads.Word(ctx.R4, 843330116U);
                    ctx.R2 = ctx.R0;
                    ctx.R2 = unchecked(ctx.R2 + 68U);
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        uint wordAddress = ctx.R2;
                        ctx.R0 = Memory.Read32(wordAddress, 805515267U);
                        ctx.R2 = unchecked(wordAddress + 4U);
                        ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                        ctx.R0 = unchecked(ctx.R0 + 3U);
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                        ctx.R5 = unchecked(ctx.R0 * ctx.R5);
                        ctx.R1 = unchecked(ctx.R1 + 1U);
                        // This is a signed greater-than test. R1 reaches 13 before the loop stops,
                        // so indices 0 through 12 are all used.
                        CompareWithFlags(ctx, ctx.R1, 12U);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (!CallStep(Funcs.Random32MersenneTwister, 134465571U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Adds one Random32MersenneTwister output to the product. R0 = 0 - 1 gives
                    // 0xFFFFFFFF, and a sum equal to it triggers further draws.
                    ctx.R5 = unchecked(ctx.R5 + ctx.R0);
                    ctx.R0 = 1U;
                    ctx.R0 = unchecked(0U - ctx.R0);
                    ctx.Z = unchecked(ctx.R5 - ctx.R0) == 0U;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R4 holds the 0xFFFFFFFF sentinel. Each pass adds another twister output
                        // to R5 and exits once R5 no longer equals the sentinel, so zero outputs
                        // keep the loop going.
                        ctx.R4 = AddWithFlags(ctx, ctx.R5, 0U);
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134465587U;
                            Funcs.Random32MersenneTwister(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465586U))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = unchecked(ctx.R5 + ctx.R0);
                            CompareWithFlags(ctx, ctx.R5, ctx.R4);
                            if (!ctx.Z)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The final sum goes to sub_8011C40 in R0, with flags set as for an add of
                    // zero.
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134465599U;
                    Funcs.sub_8011C40(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465598U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Returns 3 with N and Z cleared, and reseeded makes the code skip the
                    // zero-return block.
                    ctx.R0 = 3U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    reseeded = true;
                }
                else
                {
                    // The fifteen other accepted targets sit six bytes apart, from 134465432 to
                    // 134465516, and each maps to a C# method.
                    Action<RecompContext>? step = handlerAddress switch
                    {
                        134465432U => Funcs.GenerateNewQuestionOrGender,
                        134465438U => Funcs.CallPromptNewQuestion,
                        134465444U => Funcs.UpdateNatureTotals,
                        134465450U => Funcs.SetPlayerGender,
                        134465456U => Funcs.RevealPersonality,
                        134465462U => Funcs.RevealStarter,
                        134465468U => Funcs.AdvanceToPickPartnerPrompt,
                        134465474U => Funcs.PromptPickPartner,
                        134465480U => Funcs.AdvanceToPartnerSelection,
                        134465486U => Funcs.CallCreatePartnerSelectionMenu,
                        134465492U => Funcs.PromptForPartnerNickname,
                        134465498U => Funcs.AdvanceToPartnerNicknameScreen,
                        134465504U => Funcs.NicknamePartner,
                        134465510U => Funcs.PrintEndIntroText,
                        134465516U => Funcs.AdvanceToTestEnd,
                        _ => null,
                    };
                    if (step == null)
                    {
                        // Any other target throws, carrying the raw table word with its low bit
                        // included.
                        throw Recomp.SwitchError("HandleTestTrackerState", 134465356U, stateHandler);
                    }
                    // The link value is the handler address plus 5, so 134465432 gives 134465437.
                    // During an unwind, CallStep tries to resume at that value minus 1.
                    uint linkAddress = handlerAddress + 5U;
                    if (!CallStep(step, linkAddress))
                    {
                        return;
                    }
                }
            }

            // Reached after a handler step or for a state above 15. It sets R0 = 0 with Z set.
            if (!reseeded)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0U;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then pops the saved R14 into R1, which restores R13 to its value on
            // entry.
            uint savedFrame = ctx.R13;
            ctx.R4 = Memory.Read32(savedFrame, 1191724808U);
            ctx.R5 = Memory.Read32(savedFrame + 4, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedFrame, 2);
            ctx.R13 = savedFrame + 8;
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 3037771024U);
            ctx.R13 = linkSlot + 4;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            // When the popped value matches the entry return address, returning from C# completes
            // the jump. Otherwise a target inside this routine's own 286-byte range throws
            // Recomp.JumpError, and anything else goes to Recomp.IndirectJump. The unsigned
            // subtraction makes addresses below 134465330 wrap around and fail the range test.
            if ((jumpTarget & ~1U) != returnAddress)
            {
                if ((jumpTarget & ~1U) - 134465330U < 286U)
                {
                    throw Recomp.JumpError("HandleTestTrackerState", 134465614U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }

            // Sets R14 to the link value and runs the step. It returns false only when an unwind
            // is in progress and Recomp.TryResumeAt(link - 1) fails, and callers then return at
            // once without running the epilogue.
            bool CallStep(Action<RecompContext> step, uint linkAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = linkAddress;
                step(ctx);
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(linkAddress - 1U));
            }

            // Sets N, Z, C and V as for a flag-setting add. C is the unsigned carry, meaning the
            // sum wrapped below left. V is signed overflow, where both operands share a sign that
            // the sum lacks.
            static uint AddWithFlags(RecompContext context, uint left, uint right)
            {
                uint sum = unchecked(left + right);
                context.N = (sum & 0x80000000U) != 0U;
                context.Z = sum == 0U;
                context.C = sum < left;
                context.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0U;
                return sum;
            }

            // Sets flags as for a subtract. C means no borrow (left >= right unsigned). V means
            // the operands differ in sign and the difference takes right's sign.
            static void CompareWithFlags(RecompContext context, uint left, uint right)
            {
                uint difference = unchecked(left - right);
                context.N = (difference & 0x80000000U) != 0U;
                context.Z = difference == 0U;
                context.C = left >= right;
                context.V = (((left ^ right) & (left ^ difference)) & 0x80000000U) != 0U;
            }
        }

        /// <summary>
        /// Returns 0 in R0 after freeing the structure and zeroing its stored pointer.
        /// </summary>
        public static void DeleteTestTracker(RecompContext ctx)
        {
            uint returnAddress = unchecked(ctx.R14 & ~1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 and R14 as an 8-byte frame.
            uint frame = unchecked(ctx.R13 - 8U);
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame;
            ctx.R4 = 33797120U;
            // Loads the structure pointer. R0 = pointer + 4, set with add flags, is the argument
            // to WriteTeamBasicInfo, so a pointer of 0 passes 4.
            ctx.R0 = Loads.Word(ctx.R4, 4156880836U);
            uint tracker = ctx.R0;
            uint trackerData = unchecked(tracker + 4U);
            ctx.N = (trackerData & 0x80000000U) != 0U;
            ctx.Z = trackerData == 0U;
            ctx.C = trackerData < tracker;
            ctx.V = (((tracker ^ trackerData) & (4U ^ trackerData)) & 0x80000000U) != 0U;
            ctx.R0 = trackerData;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134465629U;
            Funcs.WriteTeamBasicInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465628U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // R0 is not reused after the call. Instead the pointer is read again through the fixed
            // address kept in R4 and handed to MemoryFree.
            ctx.R0 = Loads.Word(ctx.R4, 4257611205U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134465635U;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465634U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0U;
            // Stores zero at the fixed address so the freed pointer is not left there. R0 = 0 with
            // Z set is also the return value.
            Memory.Write32(ctx.R4, ctx.R0);
            uint savedFrame = ctx.R13;
            // Pops R4, then pops the saved R14 into R0 as the jump target, restoring R13 to its
            // entry value.
            ctx.R4 = Memory.Read32(savedFrame, 1191200512U);
            ctx.R13 = savedFrame + 4;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, 3019944960U);
            ctx.R13 = linkSlot + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            // Uses the same return check as HandleTestTrackerState, with this routine's range
            // being the 30 bytes from 134465618.
            if ((jumpTarget & ~1U) != returnAddress)
            {
                if ((jumpTarget & ~1U) - 134465618U < 30U)
                {
                    throw Recomp.JumpError("DeleteTestTracker", 134465642U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
