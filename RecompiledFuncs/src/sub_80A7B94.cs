/*
 * Classifies the record that R0 points to and may rewrite the record's first halfword, running an
 * ARM-style routine on the shared RecompContext registers and flags while charging cycles to
 * Scheduler.Cycles. The record's signed halfword indexes a table of 12-byte entries. The entry's
 * first halfword picks one of four paths: value 1, value 2, value 3, or any other value. Those
 * paths consult script variables, the GetLeaderMon1, GetLeaderMon2 and GetPartnerMon2 results,
 * CheckQuest with 9, and data from MapIdToFriendAreaId and GetFriendAreaCapacity2. Each callee
 * works on the same ctx, taking arguments in R0-R3 and returning in R0, while R4-R7 and a 16-byte
 * stack buffer carry values across calls. The result in R0 is 0, 1, 2 or 0xFFFFFFFF, and the
 * epilogue pops the return target and either returns normally or passes it to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the record pointer in R0 and leaves the result in R0. On the normal exit R4-R7 and
        /// SP are restored, but the early returns taken after an unwound call skip that restore.
        /// </summary>
        public static void sub_80A7B94(RecompContext ctx)
        {
            // Captured before the prologue pushes R14, with bit 0 cleared, so the epilogue can
            // compare it against the target it pops.
            uint savedR14 = ctx.R14 & 0xFFFFFFFEu;
            // Charges the prologue's cost up front and services any due scheduler event before the
            // routine touches memory.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Stores R4, R5, R6, R7 and R14 at ascending addresses below SP, as a
                // five-register push does; the epilogue reads R4-R7 and the return target back in
                // the same order.
                uint sp = ctx.R13;
                uint _sp = sp - 20;
                Memory.Write32(_sp, ctx.R4);
                Memory.Write32(_sp + 4u, ctx.R5);
                Memory.Write32(_sp + 8u, ctx.R6);
                Memory.Write32(_sp + 12u, ctx.R7);
                Memory.Write32(_sp + 16u, ctx.R14);
                // Takes back the SequentialSaving amount for the five consecutive words just
                // written, which were charged at full cost above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
                ctx.R13 = sp - 20u;
            }
            // Reserves a 16-byte buffer. SP is later passed in R0 to sub_808D6A4 and sub_808D654
            // and in R1 to GetFriendAreaCapacity2, and the halfword at [SP] and the word at [SP+8]
            // are read from it afterwards.
            ctx.R13 = ctx.R13 - 16u;
            // R7 keeps the record pointer for the whole function, and every Write16 below stores
            // into the record's first halfword.
            ctx.R7 = ctx.R0;
            ctx.R0 = 0u;
            // R2 keeps this signed halfword, the record's id. The value-3 stage check and the
            // fallback test against 35 still read it; the value-2 path overwrites it.
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 411048064u);
            // Computes R2 * 12 + 135390780 with shifts and an add. For R2 = 5: 5 << 1 = 10, plus 5
            // gives 15, and 15 << 2 = 60, so the entry sits 60 bytes past the base and entries are
            // 12 bytes apart.
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 135390780u;
            ctx.R0 = ctx.R0 + ctx.R1;
            // R6 is the return value and starts as 0 - 1 = 0xFFFFFFFF. Any path that reaches L21
            // without assigning R6 returns this default.
            ctx.R6 = 1u;
            ctx.R6 = 0u - ctx.R6;
            ctx.R1 = 0u;
            // R5 is the entry's first halfword, sign-extended. It selects the branch: 1, 2, 3, or
            // anything else through L19.
            ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3509571887u);
            uint modeMinusOne = ctx.R5 - 1u;
            ctx.Z = modeMinusOne == 0u;
            // Value 1 enters the else block. Any other value skips it and falls to the test
            // against 2.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // In the value-1 path, only a record id of 0 goes on to consult script variable
                // 28. Any other id skips straight to L4 and returns 0 with no store.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R2;
                uint stateLeft = ctx.R0;
                uint stateRight = 0u;
                uint stateResult = stateLeft - stateRight;
                ctx.Z = stateResult == 0u;
                ctx.C = stateLeft >= stateRight;
                ctx.V = (int)((stateLeft ^ stateRight) & (stateLeft ^ stateResult)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // GetScriptVarValue gets R0 = 0 and R1 = 28. The N and Z writes match a
                    // flag-setting move of the immediate.
                    ctx.R0 = 0u;
                    uint scriptVar28 = 28u;
                    ctx.N = (int)scriptVar28 < 0;
                    ctx.Z = scriptVar28 == 0u;
                    ctx.R1 = scriptVar28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is loaded with the link value before the call. The address offered to
                    // TryResumeAt afterwards is that value minus one.
                    ctx.R14 = 134904771u;
                    Funcs.GetScriptVarValue(ctx);
                    // If the callee leaves an unwind in progress and TryResumeAt rejects this call
                    // site, the function exits at once. The epilogue does not run, so the pushed
                    // registers stay on the emulated stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904770u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R4 keeps variable 28's value. The checks below send 1 to a store of 2, 2 to
                    // L0, 0 to L1, and every other value, negative or above 2, to L3.
                    ctx.R4 = ctx.R0;
                    uint stepMinusOne = ctx.R4 - 1u;
                    ctx.Z = stepMinusOne == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint stepLeft = ctx.R4;
                        uint stepRight = 1u;
                        uint stepResult = stepLeft - stepRight;
                        ctx.N = (int)stepResult < 0;
                        ctx.Z = stepResult == 0u;
                        ctx.V = (int)((stepLeft ^ stepRight) & (stepLeft ^ stepResult)) < 0;
                        // Signed greater-than test (Z clear and N equal to V). Values above 1 go
                        // on to the test against 2, and values below 1 go to the zero test.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R4 is signed-less-than 1 here. Zero jumps to L1, and negative values
                            // go to L3.
                            uint stepZeroCheck = ctx.R4;
                            ctx.Z = stepZeroCheck == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L1;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                        // Only 2 goes to L0. Three and above take L3.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint stepTwoLeft = ctx.R4;
                        uint stepTwoRight = 2u;
                        uint stepTwoResult = stepTwoLeft - stepTwoRight;
                        ctx.N = (int)stepTwoResult < 0;
                        ctx.Z = stepTwoResult == 0u;
                        ctx.C = stepTwoLeft >= stepTwoRight;
                        ctx.V = (int)((stepTwoLeft ^ stepTwoRight) & (stepTwoLeft ^ stepTwoResult)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    // Reached when variable 28 is 1. Stores 2 in the record's halfword and returns
                    // 0 through L4.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 2u;
                    Memory.Write16(ctx.R7, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                // Variable 28 is 2. R6 takes GetLeaderMon1's result for the comparisons below,
                // which replaces the 0xFFFFFFFF default; L4 sets R6 to 0 before returning.
                L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904809u;
                    Funcs.GetLeaderMon1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904808u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Adding zero copies the value and sets N and Z from it, while C and V always
                    // come out false.
                    uint leaderLeft = ctx.R0;
                    uint leaderZero = 0u;
                    uint leaderCopy = leaderLeft + leaderZero;
                    ctx.N = (int)leaderCopy < 0;
                    ctx.Z = leaderCopy == 0u;
                    ctx.C = leaderCopy < leaderLeft;
                    ctx.V = (int)((leaderLeft ^ leaderCopy) & (leaderZero ^ leaderCopy)) < 0;
                    ctx.R6 = leaderCopy;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904815u;
                    Funcs.GetLeaderMon2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904814u))
                    {
                        return;
                    }
                    // Compares GetLeaderMon2 with the saved GetLeaderMon1 result.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint leaderCmpLeft = ctx.R0;
                    uint leaderCmpRight = ctx.R6;
                    uint leaderCmpResult = leaderCmpLeft - leaderCmpRight;
                    ctx.N = (int)leaderCmpResult < 0;
                    ctx.Z = leaderCmpResult == 0u;
                    ctx.C = leaderCmpLeft >= leaderCmpRight;
                    ctx.V = (int)((leaderCmpLeft ^ leaderCmpRight) & (leaderCmpLeft ^ leaderCmpResult)) < 0;
                    // Unequal results go to L2. Equal results fall into L1, which stores R5.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                // R5 is 1 on every path that gets here, so the record's halfword becomes 1. L1 is
                // reached when variable 28 is 0 or when GetLeaderMon1 and GetLeaderMon2 agree.
                L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write16(ctx.R7, (ushort)ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                // Compares GetPartnerMon2 against the saved GetLeaderMon1 result. A match stores
                // R4, which is 2; any other result stores 3. Both cases return 0 via L4.
                L2:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904827u;
                    Funcs.GetPartnerMon2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904826u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint partnerDiff = ctx.R0 - ctx.R6;
                    ctx.Z = partnerDiff == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write16(ctx.R7, (ushort)ctx.R4);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 3u;
                    Memory.Write16(ctx.R7, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                // Reached for unmatched values of variable 28. R0 becomes 0xFFFFFFFF, L18 writes
                // 0xFFFF to the record, and L15 returns 0xFFFFFFFF.
                L3:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    ctx.R1 = 0u - ctx.R1;
                    ctx.R0 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L18;
                }
            // Every store in the value-1 path ends here. Setting R6 to 0 makes the function return
            // 0.
            L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L21;
            }
            // Entry value 2 takes the block below, and anything else falls through to the test
            // against 3.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint modeLeft = ctx.R5;
            uint modeRight = 2u;
            uint modeResult = modeLeft - modeRight;
            ctx.Z = modeResult == 0u;
            ctx.C = modeLeft >= modeRight;
            ctx.V = (int)((modeLeft ^ modeRight) & (modeLeft ^ modeResult)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Reads script variables 29 and 30 into R4 and R2. Once R2 is overwritten, the
                // record id no longer lives in a register on this path.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0u;
                uint scriptVar29 = 29u;
                ctx.N = (int)scriptVar29 < 0;
                ctx.Z = scriptVar29 == 0u;
                ctx.R1 = scriptVar29;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134904865u;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904864u))
                {
                    return;
                }
                // R4 keeps variable 29 across the second GetScriptVarValue call, and the add-zero
                // copy leaves C and V false.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                uint firstVarLeft = ctx.R0;
                uint firstVarZero = 0u;
                uint firstVarCopy = firstVarLeft + firstVarZero;
                ctx.C = firstVarCopy < firstVarLeft;
                ctx.V = (int)((firstVarLeft ^ firstVarCopy) & (firstVarZero ^ firstVarCopy)) < 0;
                ctx.R4 = firstVarCopy;
                ctx.R0 = 0u;
                uint scriptVar30 = 30u;
                ctx.N = (int)scriptVar30 < 0;
                ctx.Z = scriptVar30 == 0u;
                ctx.R1 = scriptVar30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134904875u;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904874u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R2 = ctx.R0;
                // R1 is the record's halfword read unsigned. The selection block runs only for 4
                // or 5, while every other value skips straight to the re-read.
                ctx.R1 = Loads.Halfword(ctx.R7, 67109888u);
                // (R1 - 4) masked to 16 bits is above 1 unless R1 is 4 or 5. For example, R1 = 3
                // gives 0xFFFF and R1 = 5 gives 1.
                ctx.R0 = ctx.R1 - 4u;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                uint phaseLeft = ctx.R0;
                uint phaseRight = 1u;
                uint phaseResult = phaseLeft - phaseRight;
                ctx.Z = phaseResult == 0u;
                ctx.C = phaseLeft >= phaseRight;
                // Unsigned higher-than test (C set and Z clear). A hit skips the selection and
                // goes straight to the re-read of the halfword.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint phaseMinusFour = ctx.R1 - 4u;
                    ctx.Z = phaseMinusFour == 0u;
                    // R1 = 5 skips to the block after this one, and R1 = 4 takes the else.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // For R1 = 4, the selector is variable 29 when it is nonzero, and
                        // otherwise variable 30 through L5.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        uint firstVarCheck = ctx.R0;
                        ctx.Z = firstVarCheck == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L6;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    // For R1 = 5, the selector is 0 when variable 29 is 0, and otherwise variable
                    // 30 through L5.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    uint firstVarZeroCheck = ctx.R4;
                    ctx.Z = firstVarZeroCheck == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                // L5 takes variable 30 from R2 as the selector.
                L5:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                // Selector mapping: 1 gives 6 and 2 gives 7. Three gives 6 when GetLeaderMon1
                // equals GetLeaderMon2, and otherwise 7 or 8 by the GetPartnerMon2 check. Zero and
                // values above 3 go to L17, which writes 0xFFFF.
                L6:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint choiceMinusTwo = ctx.R0 - 2u;
                    ctx.Z = choiceMinusTwo == 0u;
                    // Equal to 2 skips the remaining tests and stores 7 after the block.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint choiceLeft = ctx.R0;
                        uint choiceRight = 2u;
                        uint choiceResult = choiceLeft - choiceRight;
                        ctx.Z = choiceResult == 0u;
                        ctx.C = choiceLeft >= choiceRight;
                        // Unsigned above 2 goes on to the test against 3. Zero and 1 take the
                        // else, where 1 goes to L7 and 0 goes to L17.
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint choiceMinusOne = ctx.R0 - 1u;
                            ctx.Z = choiceMinusOne == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L7;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L17;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint choiceThreeLeft = ctx.R0;
                        uint choiceThreeRight = 3u;
                        uint choiceThreeResult = choiceThreeLeft - choiceThreeRight;
                        ctx.N = (int)choiceThreeResult < 0;
                        ctx.Z = choiceThreeResult == 0u;
                        ctx.C = choiceThreeLeft >= choiceThreeRight;
                        ctx.V = (int)((choiceThreeLeft ^ choiceThreeRight) & (choiceThreeLeft ^ choiceThreeResult)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L17;
                        }
                        // Selector 3. R4 now takes GetLeaderMon1's result and no longer holds
                        // variable 29.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134904933u;
                        Funcs.GetLeaderMon1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904932u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint leaderTwoLeft = ctx.R0;
                        uint leaderTwoZero = 0u;
                        uint leaderTwoCopy = leaderTwoLeft + leaderTwoZero;
                        ctx.N = (int)leaderTwoCopy < 0;
                        ctx.Z = leaderTwoCopy == 0u;
                        ctx.C = leaderTwoCopy < leaderTwoLeft;
                        ctx.V = (int)((leaderTwoLeft ^ leaderTwoCopy) & (leaderTwoZero ^ leaderTwoCopy)) < 0;
                        ctx.R4 = leaderTwoCopy;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134904939u;
                        Funcs.GetLeaderMon2(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904938u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint leaderTwoCmpLeft = ctx.R0;
                        uint leaderTwoCmpRight = ctx.R4;
                        uint leaderTwoCmpResult = leaderTwoCmpLeft - leaderTwoCmpRight;
                        ctx.N = (int)leaderTwoCmpResult < 0;
                        ctx.Z = leaderTwoCmpResult == 0u;
                        ctx.C = leaderTwoCmpLeft >= leaderTwoCmpRight;
                        ctx.V = (int)((leaderTwoCmpLeft ^ leaderTwoCmpRight) & (leaderTwoCmpLeft ^ leaderTwoCmpResult)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L8;
                        }
                    // L7 loads 6 for the store at L10.
                    L7:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 6u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L10;
                    // Checks GetPartnerMon2 against GetLeaderMon1's result. Unequal gives 8 at L9,
                    // and equal falls out of the block to store 7.
                    L8:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134904951u;
                        Funcs.GetPartnerMon2(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904950u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint partnerTwoDiff = ctx.R0 - ctx.R4;
                        ctx.Z = partnerTwoDiff == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L9;
                        }
                    }
                    // Reached for selector 2 or for a GetPartnerMon2 match; loads 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 7u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                L9:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 8u;
                // A single store writes the chosen code, 6, 7 or 8, into the record's halfword.
                L10:
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R7, (ushort)ctx.R0);
                }
                // Re-reads the halfword, sign-extended, so newly stored codes and untouched values
                // are judged alike. Seven returns 1, 8 and 6 return 2, and everything else writes
                // 0xFFFF and returns 0xFFFFFFFF.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = 0u;
                ctx.R5 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 3490893842u);
                uint resultLeft = ctx.R5;
                uint resultRight = 7u;
                uint resultDiff = resultLeft - resultRight;
                ctx.Z = resultDiff == 0u;
                ctx.C = resultLeft >= resultRight;
                ctx.V = (int)((resultLeft ^ resultRight) & (resultLeft ^ resultDiff)) < 0;
                // Equal to 7 jumps past the signed tests to the block that sets R6 to 1.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint resultSignedLeft = ctx.R5;
                    uint resultSignedRight = 7u;
                    uint resultSignedDiff = resultSignedLeft - resultSignedRight;
                    ctx.N = (int)resultSignedDiff < 0;
                    ctx.Z = resultSignedDiff == 0u;
                    ctx.V = (int)((resultSignedLeft ^ resultSignedRight) & (resultSignedLeft ^ resultSignedDiff)) < 0;
                    // Signed above 7 goes on to check for 8, and below 7 checks for 6. A stored
                    // 0xFFFF reads back as -1, which is below 7 and not 6, so it reaches L13.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint resultSixLeft = ctx.R5;
                        uint resultSixRight = 6u;
                        uint resultSixDiff = resultSixLeft - resultSixRight;
                        ctx.Z = resultSixDiff == 0u;
                        ctx.C = resultSixLeft >= resultSixRight;
                        ctx.V = (int)((resultSixLeft ^ resultSixRight) & (resultSixLeft ^ resultSixDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L11;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint resultMinusEight = ctx.R5 - 8u;
                    ctx.Z = resultMinusEight == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L12;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                // Value 6 always returns 2. When GetLeaderMon1 and GetLeaderMon2 agree, R5, still
                // 6, is stored back first.
                L11:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint leaderOnlyFlag = 2u;
                    ctx.N = (int)leaderOnlyFlag < 0;
                    ctx.Z = leaderOnlyFlag == 0u;
                    ctx.R6 = leaderOnlyFlag;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904993u;
                    Funcs.GetLeaderMon1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904992u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint leaderThreeLeft = ctx.R0;
                    uint leaderThreeZero = 0u;
                    uint leaderThreeCopy = leaderThreeLeft + leaderThreeZero;
                    ctx.N = (int)leaderThreeCopy < 0;
                    ctx.Z = leaderThreeCopy == 0u;
                    ctx.C = leaderThreeCopy < leaderThreeLeft;
                    ctx.V = (int)((leaderThreeLeft ^ leaderThreeCopy) & (leaderThreeZero ^ leaderThreeCopy)) < 0;
                    ctx.R4 = leaderThreeCopy;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904999u;
                    Funcs.GetLeaderMon2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134904998u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The subtraction order is reversed here, but only Z is tested, so equality is
                    // all that matters.
                    uint leaderThreeDiff = ctx.R4 - ctx.R0;
                    ctx.Z = leaderThreeDiff == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L21;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write16(ctx.R7, (ushort)ctx.R5);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                // Value 7 returns 1. When GetLeaderMon1 equals GetPartnerMon2, the halfword is
                // changed to 6 at L20 before returning.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint partnerFlag = 1u;
                ctx.N = (int)partnerFlag < 0;
                ctx.Z = partnerFlag == 0u;
                ctx.R6 = partnerFlag;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905015u;
                Funcs.GetLeaderMon1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905014u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint leaderFourLeft = ctx.R0;
                uint leaderFourZero = 0u;
                uint leaderFourCopy = leaderFourLeft + leaderFourZero;
                ctx.N = (int)leaderFourCopy < 0;
                ctx.Z = leaderFourCopy == 0u;
                ctx.C = leaderFourCopy < leaderFourLeft;
                ctx.V = (int)((leaderFourLeft ^ leaderFourCopy) & (leaderFourZero ^ leaderFourCopy)) < 0;
                ctx.R4 = leaderFourCopy;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905021u;
                Funcs.GetPartnerMon2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905020u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint partnerThreeDiff = ctx.R4 - ctx.R0;
                ctx.Z = partnerThreeDiff == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 6u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            // Value 8 returns 2 with no further store.
            L12:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 2u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L21;
            // Any other re-read value gets 0xFFFF written and returns 0xFFFFFFFF through L18 and
            // L15.
            L13:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 1u;
                ctx.R1 = 0u - ctx.R1;
                ctx.R0 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            }
            // Entry value 3 continues below. Other values go to L19 with R6 still 0xFFFFFFFF.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint modeMinusThree = ctx.R5 - 3u;
            ctx.Z = modeMinusThree == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R1 is the record's halfword read unsigned. (R1 - 10) masked to 16 bits is at most 3
            // only for 10 through 13. For example, R1 = 12 gives 2 and R1 = 9 gives 0xFFFF, so ids
            // outside 10-13 go to the 14-29 range test.
            ctx.R1 = Loads.Halfword(ctx.R7, 940193802u);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 - 10u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            uint stageLeft = ctx.R0;
            uint stageRight = 3u;
            uint stageResult = stageLeft - stageRight;
            ctx.Z = stageResult == 0u;
            ctx.C = stageLeft >= stageRight;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // R4 = R2 - 10 is the id's offset, 0 to 3, kept for the comparison at L14. R0
                // still holds the same offset when sub_8098F88 is called.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R2;
                uint offsetLeft = ctx.R4;
                uint offsetRight = 10u;
                uint offsetResult = offsetLeft - offsetRight;
                ctx.N = (int)offsetResult < 0;
                ctx.Z = offsetResult == 0u;
                ctx.C = offsetLeft >= offsetRight;
                ctx.V = (int)((offsetLeft ^ offsetRight) & (offsetLeft ^ offsetResult)) < 0;
                ctx.R4 = offsetResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905069u;
                Funcs.sub_8098F88(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905068u))
                {
                    return;
                }
                // Only the low byte of the result counts, via the shift by 24. A nonzero byte
                // returns 0xFFFFFFFF through L21 and leaves the record untouched.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint checkLeft = ctx.R0;
                uint checkZero = 0u;
                uint checkResult = checkLeft - checkZero;
                ctx.Z = checkResult == 0u;
                ctx.C = checkLeft >= checkZero;
                ctx.V = (int)((checkLeft ^ checkZero) & (checkLeft ^ checkResult)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                // CheckQuest gets 9 in R0. Its low byte picks which routine receives SP in R0:
                // sub_808D6A4 when nonzero, sub_808D654 when zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint questIdFirst = 9u;
                ctx.N = (int)questIdFirst < 0;
                ctx.Z = questIdFirst == 0u;
                ctx.R0 = questIdFirst;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905081u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905080u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint questLeft = ctx.R0;
                uint questZero = 0u;
                uint questResult = questLeft - questZero;
                ctx.N = (int)questResult < 0;
                ctx.Z = questResult == 0u;
                ctx.C = questLeft >= questZero;
                ctx.V = (int)((questLeft ^ questZero) & (questLeft ^ questResult)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134905093u;
                    Funcs.sub_808D6A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905092u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905101u;
                Funcs.sub_808D654(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905100u))
                {
                    return;
                }
            // Compares the offset in R4 with the value either routine left in R0. Signed R4 >= R0
            // (N equal to V) goes to L17 and writes 0xFFFF; otherwise L15 returns with no write.
            // Offset 2 against 2 takes L17, and both exits return 0xFFFFFFFF.
            L14:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint capacityLeft = ctx.R4;
                uint capacityRight = ctx.R0;
                uint capacityResult = capacityLeft - capacityRight;
                ctx.N = (int)capacityResult < 0;
                ctx.V = (int)((capacityLeft ^ capacityRight) & (capacityLeft ^ capacityResult)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L17;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
            }
            // Handles ids outside 10-13. (R1 - 14) masked to 16 bits is above 15 for ids outside
            // 14-29, which go to L17. For example, R1 = 30 gives 16.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 - 14u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            uint rangeLeft = ctx.R0;
            uint rangeRight = 15u;
            uint rangeResult = rangeLeft - rangeRight;
            ctx.Z = rangeResult == 0u;
            ctx.C = rangeLeft >= rangeRight;
            ctx.V = (int)((rangeLeft ^ rangeRight) & (rangeLeft ^ rangeResult)) < 0;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
            // Reads script variable 16 for MapIdToFriendAreaId.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            uint scriptVar16 = 16u;
            ctx.N = (int)scriptVar16 < 0;
            ctx.Z = scriptVar16 == 0u;
            ctx.R1 = scriptVar16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905127u;
            Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905126u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Sign-extends the low 16 bits. A value of 0x8001 becomes 0xFFFF8001, and C takes the
            // last bit the arithmetic shift drops.
            ctx.R0 = ctx.R0 << 16;
            uint signedMapId = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)signedMapId < 0;
            ctx.Z = signedMapId == 0u;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = signedMapId;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905135u;
            Funcs.MapIdToFriendAreaId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905134u))
            {
                return;
            }
            // Only the low byte of the result is kept in R1. A zero byte sends the record to L17.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint friendAreaId = ctx.R1;
            ctx.Z = friendAreaId == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
            // R4 becomes id - 14, the position within the 14-29 range; for id 16 that is 2.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1007565838u);
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 - 14u;
            uint areaLeft = ctx.R1;
            uint areaZero = 0u;
            uint areaCopy = areaLeft + areaZero;
            ctx.C = areaCopy < areaLeft;
            ctx.V = (int)((areaLeft ^ areaCopy) & (areaZero ^ areaCopy)) < 0;
            ctx.R0 = areaCopy;
            // GetFriendAreaCapacity2 receives the byte from MapIdToFriendAreaId in R0, the stack
            // buffer in R1, and zeros in R2 and R3.
            ctx.R1 = ctx.R13;
            ctx.R2 = 0u;
            uint argZero = 0u;
            ctx.N = (int)argZero < 0;
            ctx.Z = argZero == 0u;
            ctx.R3 = argZero;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905163u;
            Funcs.GetFriendAreaCapacity2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905162u))
            {
                return;
            }
            // The signed halfword the call leaves at [SP] bounds R4. R4 >= that value (signed)
            // goes to L17, so an index of 2 needs a value of at least 3 to continue.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3660110376u);
            uint slotLeft = ctx.R4;
            uint slotRight = ctx.R0;
            uint slotResult = slotLeft - slotRight;
            ctx.N = (int)slotResult < 0;
            ctx.V = (int)((slotLeft ^ slotRight) & (slotLeft ^ slotResult)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
            // Builds an element address: (word at [SP+8] + R4) * 88, added to the word loaded from
            // address 33797212. Words of 3 and 2 give 5 * 88 = 440 bytes past that base.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
            ctx.R2 = 33797212u;
            ctx.R0 = Loads.Word(ctx.R13 + 8u, 559423832u);
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = 88u;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            uint slotOffset = ctx.R0 * ctx.R1;
            ctx.R1 = slotOffset;
            ctx.R0 = Loads.Word(ctx.R2, 537468937u);
            uint entryBase = ctx.R0;
            uint entryOffset = ctx.R1;
            uint entryAddress = entryBase + entryOffset;
            ctx.C = entryAddress < entryBase;
            ctx.V = (int)((entryBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
            // R4 holds this element address for every byte read below, both here and at L16.
            ctx.R4 = entryAddress;
            // Checks quest 9 again. A nonzero low byte runs the checks right below, and zero goes
            // to L16.
            uint questIdSecond = 9u;
            ctx.N = (int)questIdSecond < 0;
            ctx.Z = questIdSecond == 0u;
            ctx.R0 = questIdSecond;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905193u;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905192u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint questCheck = ctx.R0;
            ctx.Z = questCheck == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            // When the quest byte is set, a clear bit 0 in the element's first byte, or a nonzero
            // byte at offset 2, goes to L17. Otherwise control falls into L15 and returns with no
            // write.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint flagBit = ctx.R0;
            ctx.Z = flagBit == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3507736851u);
            uint levelValue = ctx.R0;
            ctx.Z = levelValue == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
            }
        // Shared exit that leaves the record alone. It services due events and returns 0xFFFFFFFF,
        // skipping the R6 copy at L21.
        L15:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Computes 0 - 1 with full flag updates, so R0 = 0xFFFFFFFF and C is clear because 0
            // is below 1.
            ctx.R0 = 1u;
            uint oneValue = ctx.R0;
            uint zeroValue = 0u;
            uint negatedValue = zeroValue - oneValue;
            ctx.N = (int)negatedValue < 0;
            ctx.Z = negatedValue == 0u;
            ctx.C = zeroValue >= oneValue;
            ctx.V = (int)((zeroValue ^ oneValue) & (zeroValue ^ negatedValue)) < 0;
            ctx.R0 = negatedValue;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L22;
        // When the quest byte is zero, a clear bit 0 or a nonzero offset-2 byte falls through to
        // L17. A byte of 65 at offset 4 also goes to L17, and any other byte returns through L15
        // with no write.
        L16:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint flagBitRetry = ctx.R0;
            ctx.Z = flagBitRetry == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3506884870u);
                uint levelRetry = ctx.R0;
                ctx.Z = levelRetry == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0u;
                    ctx.R0 = Memory.Read8(ctx.R4 + 4u, 3506491648u);
                    // R1 serves as a 0 or 1 result for whether the byte at offset 4 equals 65.
                    uint kindMinus65 = ctx.R0 - 65u;
                    ctx.Z = kindMinus65 == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint matchFlag = ctx.R1;
                    ctx.Z = matchFlag == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L15;
                    }
                }
            }
        // L17 sets R0 to 0xFFFFFFFF for the store at L18.
        L17:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = 1u;
            ctx.R2 = 0u - ctx.R2;
            ctx.R0 = ctx.R2;
        // The (ushort) cast stores 0xFFFF for R0 = 0xFFFFFFFF, which a later signed halfword load
        // reads as -1. Control then always goes to L15 and returns 0xFFFFFFFF.
        L18:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L15;
        // Handles entry values other than 1, 2 and 3. Only record id 35, still in R2 from the
        // entry, goes on; every other id returns 0xFFFFFFFF through L21 with no store.
        L19:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint idLeft = ctx.R2;
            uint idRight = 35u;
            uint idResult = idLeft - idRight;
            ctx.N = (int)idResult < 0;
            ctx.Z = idResult == 0u;
            ctx.C = idLeft >= idRight;
            ctx.V = (int)((idLeft ^ idRight) & (idLeft ^ idResult)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L21;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905273u;
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905272u))
            {
                return;
            }
            // GetLeaderMon1's result is kept in R4.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint leaderFiveLeft = ctx.R0;
            uint leaderFiveZero = 0u;
            uint leaderFiveCopy = leaderFiveLeft + leaderFiveZero;
            ctx.N = (int)leaderFiveCopy < 0;
            ctx.Z = leaderFiveCopy == 0u;
            ctx.C = leaderFiveCopy < leaderFiveLeft;
            ctx.V = (int)((leaderFiveLeft ^ leaderFiveCopy) & (leaderFiveZero ^ leaderFiveCopy)) < 0;
            ctx.R4 = leaderFiveCopy;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905279u;
            Funcs.GetLeaderMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905278u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint leaderFiveCmpLeft = ctx.R0;
            uint leaderFiveCmpRight = ctx.R4;
            uint leaderFiveCmpResult = leaderFiveCmpLeft - leaderFiveCmpRight;
            ctx.N = (int)leaderFiveCmpResult < 0;
            ctx.Z = leaderFiveCmpResult == 0u;
            ctx.C = leaderFiveCmpLeft >= leaderFiveCmpRight;
            ctx.V = (int)((leaderFiveCmpLeft ^ leaderFiveCmpRight) & (leaderFiveCmpLeft ^ leaderFiveCmpResult)) < 0;
            // Equal to GetLeaderMon2 stores 33. Otherwise a match with GetPartnerMon2 stores 34,
            // and no match stores nothing. R6 is still 0xFFFFFFFF, so all three cases return that
            // value.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 33u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L20;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905291u;
            Funcs.GetPartnerMon2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134905290u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint partnerFourDiff = ctx.R0 - ctx.R4;
            ctx.Z = partnerFourDiff == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L21;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 34u;
        // L20 stores 6, 33 or 34, depending on which path loaded R0, and then falls into L21.
        L20:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
        // Returns R6, which holds 0, 1, 2 or the 0xFFFFFFFF default. N and Z are set from it, and
        // C and V come out false.
        L21:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint retLeft = ctx.R6;
            uint retZero = 0u;
            uint retCopy = retLeft + retZero;
            ctx.N = (int)retCopy < 0;
            ctx.Z = retCopy == 0u;
            ctx.C = retCopy < retLeft;
            ctx.V = (int)((retLeft ^ retCopy) & (retZero ^ retCopy)) < 0;
            ctx.R0 = retCopy;
        L22:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 16-byte buffer and reads R4-R7 back. SP ends at its entry value, since 16
            // + 16 + 4 bytes undo the 20 pushed and the 16 reserved.
            ctx.R13 = ctx.R13 + 16u;
            uint popBase = ctx.R13;
            uint popAddress = popBase;
            ctx.R4 = Memory.Read32(popAddress, 1191724808u);
            ctx.R5 = Memory.Read32(popAddress + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popAddress + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(popAddress + 12u, 1191724808u);
            // Takes back the saving for the four consecutive words read, as the prologue did for
            // its five stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = popBase + 16u;
            uint returnBase = ctx.R13;
            uint returnAddress = returnBase;
            // The pushed R14 value is popped into R1 rather than R14, and R1 is what control
            // transfers through.
            ctx.R1 = Memory.Read32(returnAddress, 3052451312u);
            ctx.R13 = returnBase + 4u;
            uint returnTarget = ctx.R1;
            // JumpCycles is charged with bit 0 of the target passed as a flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            // A target equal to the saved link value, with bit 0 ignored, simply returns to the C#
            // caller.
            if ((returnTarget & 0xFFFFFFFEu) != savedR14)
            {
                // A target in the fixed window from 134904726 up to, but not including, 134905308
                // throws Recomp.JumpError.
                if ((returnTarget & 0xFFFFFFFEu) >= 134904726u && (returnTarget & 0xFFFFFFFEu) < 134905308u)
                {
                    throw Recomp.JumpError("sub_80A7B94", 134905306u, returnTarget);
                }
                // Any other target is handed to Recomp.IndirectJump with the current ctx, and the
                // function then returns.
                Recomp.IndirectJump(ctx, returnTarget);
                return;
            }
        }
    }
}
