/*
 * Runs a monster's turn decision on the register context `ctx` and charges the time it takes to
 * the global Cycles counter, handling scheduled events whenever Cycles reaches NextEvent. The
 * outer method pushes R4-R7 and R14, then R8 and R9, so that R4-R9 can be used as working
 * registers. It then runs the local DecideAction. DecideAction reads fields of the record whose
 * address is the word at R7+112 (kept in R5), writes some of those fields, and calls other Funcs
 * through CallFunction. After DecideAction, the outer method pops every saved register and
 * continues at the popped R14 value. The remaining local helpers set the N, Z, C and V flags the
 * way arithmetic instructions would, and several branches test those flags.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // RunMonsterAI
        public static void RunMonsterAI(RecompContext ctx)
        {
            uint _savedLr = ctx.R14 & ~1u;
            // Charge the entry cost, then run any events that are due before the body starts.
            Cycles += 2 + ROMFetch(7, 2, 3, 1, 1);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);

            // Push five words below R13 in ascending register order: R4 at the lowest address and
            // R14 at stack+16. The epilogue pops them back from the same offsets.
            uint stack = ctx.R13 - 20;
            Write32(stack, ctx.R4);
            Write32(stack + 4, ctx.R5);
            Write32(stack + 8, ctx.R6);
            Write32(stack + 12, ctx.R7);
            Write32(stack + 16, ctx.R14);
            Cycles -= SequentialSaving(stack, 5);
            ctx.R13 = stack;
            // R8 and R9 are copied through R6 and R7 so they can be pushed as a second two-word
            // block. In total the method pushes 28 bytes.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            stack = ctx.R13 - 8;
            Write32(stack, ctx.R6);
            Write32(stack + 4, ctx.R7);
            Cycles -= SequentialSaving(stack, 2);
            ctx.R13 = stack;

            // When DecideAction returns false, an unwind is in progress that could not resume
            // inside this method. The epilogue is skipped, so R13 and the pushed registers are
            // left exactly as they were pushed.
            if (!DecideAction(ctx))
                return;

            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            stack = ctx.R13;
            // Pop the two words that hold R8 and R9. They pass through R3 and R4 first and are
            // then moved into R8 and R9.
            ctx.R3 = Read32(stack, 1184974497u);
            ctx.R4 = Read32(stack + 4, 1184974497u);
            Cycles -= SequentialSaving(stack, 2);
            ctx.R13 = stack + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            stack = ctx.R13;
            // Pop R4-R7 from the first block, giving them back the values they had on entry.
            ctx.R4 = Read32(stack, 1191200512u);
            ctx.R5 = Read32(stack + 4, 1191200512u);
            ctx.R6 = Read32(stack + 8, 1191200512u);
            ctx.R7 = Read32(stack + 12, 1191200512u);
            Cycles -= SequentialSaving(stack, 4);
            ctx.R13 = stack + 16;
            stack = ctx.R13;
            // Pop the saved R14 into R0. This popped value is the address where execution
            // continues.
            ctx.R0 = Read32(stack, 0u);
            ctx.R13 = stack + 4;
            uint target = ctx.R0;
            // The jump cost depends on bit 0 of the target.
            Cycles += JumpCycles(target, (target & 1u) != 0);
            // If the popped address equals the saved caller return address, the method simply
            // returns. Otherwise control passes to IndirectJump.
            if ((target & ~1u) != _savedLr)
            {
                // The unsigned subtraction makes any target below 134699410 wrap to a huge value,
                // so only targets from 134699410 through 134699939 throw. Every return address
                // passed to CallFunction in this method falls inside that range.
                if ((target & ~1u) - 134699410u < 530u)
                    throw JumpError("RunMonsterAI", 134699932u, target);
                IndirectJump(ctx, target);
            }

            static bool DecideAction(RecompContext ctx)
            {
                // R7 holds the entity passed in R0 for the whole routine. R5 holds the record
                // loaded from R7+112, and most field offsets below are relative to R5.
                ctx.R7 = ctx.R0;
                ctx.R5 = Word(ctx.R7 + 112, 545267840u);
                ctx.R1 = Halfword(ctx.R5, 33554944u);
                // 128<<8 is 32768, so R6 is bit 15 of the halfword at R5. The shift left by 16 and
                // back keeps the result within 16 bits, so R6 is either 0 or 32768.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = ctx.R0 >> 16;
                ctx.Z = ctx.R6 == 0;
                // When bit 15 is set, only the byte at R5+176 is examined. If it differs from 6
                // the routine returns at once; if it equals 6, EndFrozenClassStatus is called with
                // R0 and R1 both set to R7.
                if (!ctx.Z)
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 176;
                    ctx.R0 = Read8(ctx.R0, 3489714176u);
                    SetCompareFlags(ctx, ctx.R0, 6);
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AddBranchCycles();
                        return true;
                    }
                    AddBranchCycles();
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    // With 0 added, SetAddFlags just copies R7 into R1 and sets N and Z from it. C
                    // and V are cleared.
                    ctx.R1 = SetAddFlags(ctx, ctx.R7, 0);
                    if (!CallFunction(ctx, Funcs.EndFrozenClassStatus, 134699456u))
                        return false;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AddBranchCycles();
                    return true;
                }
                AddBranchCycles();

                Cycles += 1 + ROMFetch(6, 1, 2, 0, 1);
                // 128<<1 gives offset 256. R6 is always 0 on this path, so a zero byte is stored
                // at R5+256.
                ctx.R1 = 128;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R5 + ctx.R1;
                Write8(ctx.R0, (byte)ctx.R6);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 164;
                ctx.R1 = Read8(ctx.R0, 687876352u);
                ctx.R9 = ctx.R0;
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                    if (!CallFunction(ctx, Funcs.ShouldRunMonsterAI, 134699484u))
                        return false;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned value, so the
                    // test below checks whether that byte is zero.
                    ctx.R0 = ctx.R0 << 24;
                    SetCompareFlags(ctx, ctx.R0, 0);
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AddBranchCycles();
                        return true;
                    }
                }
                AddBranchCycles();

                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = ctx.R9;
                ctx.R0 = Read8(ctx.R2, 3492073508u);
                // This path only continues to the R5+252 check when the byte at R5+164 is not 1.
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z)
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R5;
                    ctx.R4 = ctx.R4 + 252;
                    ctx.R0 = Read8(ctx.R4, 3491745823u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                        if (!CallFunction(ctx, Funcs.CheckVariousConditions, 134699516u))
                            return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += 1 + ROMFetch(4, 2, 1, 1, 0);
                            // R6 is still 0 here, so this clears the byte at R5+252 before the
                            // message calls.
                            Write8(ctx.R4, (byte)ctx.R6);
                            ctx.R0 = 33742744u;
                            // R1 is set to the entity and R2 to 0 before calling
                            // SubstitutePlaceholderStringTags, with the constant in R0.
                            ctx.R1 = SetAddFlags(ctx, ctx.R7, 0);
                            ctx.R2 = SetMoveFlags(ctx, 0);
                            if (!CallFunction(ctx, Funcs.SubstitutePlaceholderStringTags, 134699534u))
                                return false;
                            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 135267556u;
                            // R1 is loaded from memory, and R7 goes in R0 before the log call.
                            ctx.R1 = Word(ctx.R0, 4158453724u);
                            ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                            if (!CallFunction(ctx, Funcs.LogMessageByIdWithPopupCheckUser_Async, 134699544u))
                                return false;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AddBranchCycles();
                            return true;
                        }
                        AddBranchCycles();

                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                        if (!CallFunction(ctx, Funcs.AIDecideUseItem, 134699562u))
                            return false;
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 68;
                        ctx.R0 = Halfword(ctx.R0, 3489714176u);
                        SetCompareFlags(ctx, ctx.R0, 0);
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            AddBranchCycles();
                            return true;
                        }
                        AddBranchCycles();
                    }
                    else
                    {
                        AddBranchCycles();
                    }
                }
                else
                {
                    AddBranchCycles();
                }

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                // Every path that was not returned from above reaches this check. A nonzero low
                // byte from HasStatusThatPreventsActing ends the routine.
                if (!CallFunction(ctx, Funcs.HasStatusThatPreventsActing, 134699580u))
                    return false;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                SetCompareFlags(ctx, ctx.R0, 0);
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AddBranchCycles();
                    return true;
                }
                AddBranchCycles();

                Cycles += 4 + ROMFetch(6, 2, 2, 2, 2);
                // The byte at 14332 past the word stored at 33797144 controls whether the entity
                // scan below runs at all.
                ctx.R0 = 33797144u;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 14332;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 424810834u);
                ctx.R2 = 68;
                ctx.R2 = ctx.R2 + ctx.R5;
                ctx.R8 = ctx.R2;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    AddBranchCycles();
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // R6 now becomes the slot index for the scan, counting up from 0.
                    ctx.R6 = 0;
                    while (true)
                    {
                        // Pending events are handled on every iteration, so a long scan does not
                        // delay them.
                        Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                        if (Cycles >= NextEvent)
                            HandleEvents(ctx);
                        ctx.R0 = 33797144u;
                        ctx.R0 = Word(ctx.R0, 1242712594u);
                        // Each slot is 4 bytes wide, so slot R6 lies at (word at 33797144) + 79308
                        // + R6*4. For example, slot 3 is at +79320.
                        ctx.R1 = ctx.R6 << 2;
                        ctx.R2 = 79308;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R4 = Word(ctx.R0, 4157601743u);
                        ctx.R0 = SetAddFlags(ctx, ctx.R4, 0);
                        if (!CallFunction(ctx, Funcs.EntityIsValid, 134699630u))
                            return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            AddBranchCycles();
                        }
                        else
                        {
                            Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                            ctx.R0 = Word(ctx.R4 + 112, 2013296640u);
                            ctx.R0 = ctx.R0 + 200;
                            ctx.R0 = Read8(ctx.R0, 3508064536u);
                            // Only entities whose record byte at +200 equals 2 are passed to
                            // CanSeeTarget.
                            ctx.Z = ctx.R0 - 2 == 0;
                            if (!ctx.Z)
                            {
                                AddBranchCycles();
                            }
                            else
                            {
                                Cycles += ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R7;
                                ctx.R1 = SetAddFlags(ctx, ctx.R4, 0);
                                if (!CallFunction(ctx, Funcs.CanSeeTarget, 134699654u))
                                    return false;
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    AddBranchCycles();
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                                    ctx.R0 = Word(ctx.R4 + 112, 2013296640u);
                                    ctx.R0 = ctx.R0 + 201;
                                    ctx.R0 = Read8(ctx.R0, 671098880u);
                                    // R1 becomes 1 when the byte at +201 is zero and 2 otherwise.
                                    // That value is stored at R5+256 and the scan stops at the
                                    // first match.
                                    ctx.R1 = 1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z)
                                    {
                                        AddBranchCycles();
                                    }
                                    else
                                    {
                                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R1 = 2;
                                    }
                                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                                    ctx.R2 = 128;
                                    ctx.R2 = ctx.R2 << 1;
                                    ctx.R0 = ctx.R5 + ctx.R2;
                                    Write8(ctx.R0, (byte)ctx.R1);
                                    AddBranchCycles();
                                    break;
                                }
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 + 1;
                        // This computes the flags of a compare of R6 with 19 and leaves the loop
                        // when R6 is greater than 19 as a signed value. R6=19 gives Z set, so the
                        // loop continues; R6=20 gives remaining 1 and exits. Slots 0 through 19,
                        // twenty in all, are scanned.
                        uint remaining = ctx.R6 - 19;
                        ctx.N = (int)remaining < 0;
                        ctx.Z = remaining == 0;
                        ctx.V = (int)((ctx.R6 ^ 19u) & (ctx.R6 ^ remaining)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                            break;
                        AddBranchCycles();
                    }
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // From here on, R4 points at R5+68 and is the first argument to
                // ClearMonsterActionFields and SetActionPassTurnOrWalk.
                ctx.R4 = ctx.R8;
                ctx.R0 = SetAddFlags(ctx, ctx.R4, 0);
                if (!CallFunction(ctx, Funcs.ClearMonsterActionFields, 134699710u))
                    return false;
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R9;
                ctx.R0 = Read8(ctx.R1, 3507933462u);
                ctx.Z = ctx.R0 - 1 == 0;
                // A byte value of exactly 1 at R5+164 takes this path, which sets the action from
                // R4 and stores random and position data.
                if (ctx.Z)
                {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = 2;
                    // R1 is the sign-extended halfword at R5+2.
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4157601743u);
                    ctx.R0 = SetAddFlags(ctx, ctx.R4, 0);
                    if (!CallFunction(ctx, Funcs.SetActionPassTurnOrWalk, 134699728u))
                        return false;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRandInt receives 8 in R0. Its result is stored as a single byte at
                    // R5+70.
                    ctx.R0 = SetMoveFlags(ctx, 8);
                    if (!CallFunction(ctx, Funcs.DungeonRandInt, 134699734u))
                        return false;
                    Cycles += 2 + ROMFetch(7, 3, 3, 2, 0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 70;
                    Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = Halfword(ctx.R7 + 4, 5374034u);
                    ctx.R2 = 182;
                    // 182<<1 is 364, so the halfword at R7+4 is copied to R5+364.
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = ctx.R5 + ctx.R2;
                    Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R0 = Halfword(ctx.R7 + 6, 565649847u);
                    // The halfword at R7+6 minus 1 is stored at R5+366, because 183<<1 is 366. A
                    // stored 10 becomes 9, and a stored 0 wraps to 65535 when cast to ushort.
                    ctx.R0 = ctx.R0 - 1;
                    ctx.R1 = 183;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R2 = SetAddFlags(ctx, ctx.R5, ctx.R1);
                    Write16(ctx.R2, (ushort)ctx.R0);
                    AddBranchCycles();
                    return true;
                }
                AddBranchCycles();

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                if (!CallFunction(ctx, Funcs.AIDecideUseItem, 134699770u))
                    return false;
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R6 = Halfword(ctx.R4, 3511210312u);
                SetCompareFlags(ctx, ctx.R6, 0);
                if (!ctx.Z)
                {
                    AddBranchCycles();
                    return true;
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                ctx.R1 = SetMoveFlags(ctx, 21);
                if (!CallFunction(ctx, Funcs.IqSkillIsEnabled, 134699784u))
                    return false;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                    if (!CallFunction(ctx, Funcs.ChooseAIMove, 134699796u))
                        return false;
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Halfword(ctx.R4, 3510358331u);
                    SetCompareFlags(ctx, ctx.R0, 0);
                    if (!ctx.Z)
                    {
                        AddBranchCycles();
                        return true;
                    }
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 188;
                    ctx.R0 = Read8(ctx.R0, 3490762768u);
                    SetCompareFlagsKeepSign(ctx, ctx.R0, 2);
                    if (!ctx.Z)
                    {
                        Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                        ctx.R1 = SetMoveFlags(ctx, 2);
                        // SetMoveFlags puts 2 in R1, so R0 becomes the signed halfword at R5+2.
                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 4161730574u);
                        if (!CallFunction(ctx, Funcs.GetCanMoveFlag, 134699820u))
                            return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        SetCompareFlags(ctx, ctx.R0, 0);
                        // If GetCanMoveFlag returns a zero low byte, the routine ends without
                        // calling AIMovement.
                        if (ctx.Z)
                        {
                            AddBranchCycles();
                            return true;
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                        // AIMovement receives the entity in R0 and 1 in R1.
                        ctx.R1 = SetMoveFlags(ctx, 1);
                        if (!CallFunction(ctx, Funcs.AIMovement, 134699834u))
                            return false;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        AddBranchCycles();
                        return true;
                    }
                    AddBranchCycles();
                }
                else
                {
                    AddBranchCycles();
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 188;
                    ctx.R0 = Read8(ctx.R0, 3506819333u);
                    SetCompareFlagsKeepSign(ctx, ctx.R0, 2);
                    if (!ctx.Z)
                    {
                        AddBranchCycles();
                        Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                        ctx.R1 = SetMoveFlags(ctx, 2);
                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 4294442999u);
                        if (!CallFunction(ctx, Funcs.GetCanMoveFlag, 134699866u))
                            return false;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        // A zero GetCanMoveFlag result skips AIMovement, but the checks that
                        // follow still run.
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            AddBranchCycles();
                        }
                        else
                        {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                            ctx.R1 = SetMoveFlags(ctx, 1);
                            if (!CallFunction(ctx, Funcs.AIMovement, 134699880u))
                                return false;
                        }
                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = Halfword(ctx.R2, 3624982544u);
                        // C set and Z clear mean the unsigned halfword at R8 is greater than 1.
                        // For example, 2 returns here, while 0 or 1 goes on to ChooseAIMove.
                        SetCompareFlags(ctx, ctx.R0, 1);
                        if (ctx.C && !ctx.Z)
                        {
                            AddBranchCycles();
                            return true;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = SetAddFlags(ctx, ctx.R7, 0);
                        if (!CallFunction(ctx, Funcs.ChooseAIMove, 134699894u))
                            return false;
                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = Halfword(ctx.R1, 3641301257u);
                        SetCompareFlags(ctx, ctx.R0, 1);
                        // This is the reverse test: a halfword of 0 or 1 ends the routine, and
                        // only values above 1 reach the stores below.
                        if (!ctx.C || ctx.Z)
                        {
                            AddBranchCycles();
                            return true;
                        }
                        Cycles += 1 + ROMFetch(5, 4, 2, 1, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 121;
                        Write8(ctx.R0, (byte)ctx.R6);
                        ctx.R2 = 162;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R5 + ctx.R2;
                        Write8(ctx.R0, (byte)ctx.R6);
                        ctx.R1 = 327;
                        ctx.R0 = SetAddFlags(ctx, ctx.R5, ctx.R1);
                        Write8(ctx.R0, (byte)ctx.R6);
                        return true;
                    }
                }

                // Reached when the byte at R5+188 equals 2 on either IqSkillIsEnabled branch. The
                // action is set from R4 using the signed halfword at R5+2.
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = 2;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4157601743u);
                ctx.R0 = SetAddFlags(ctx, ctx.R4, 0);
                if (!CallFunction(ctx, Funcs.SetActionPassTurnOrWalk, 134699856u))
                    return false;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                AddBranchCycles();
                return true;
            }

            // Charges the cost used for every taken branch and every call in this method.
            static void AddBranchCycles()
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }

            // Sets R14 to the return address with bit 0 set and invokes the callee on the same
            // context. It returns false only when IsUnwinding is set and
            // TryResumeAt(returnAddress) reports false. Each call site then returns false right
            // away, so the false value propagates up through DecideAction.
            static bool CallFunction(RecompContext ctx, Action<RecompContext> function, uint returnAddress)
            {
                AddBranchCycles();
                ctx.R14 = returnAddress | 1u;
                function(ctx);
                return !(IsUnwinding && !TryResumeAt(returnAddress));
            }

            // Adds and sets all four flags. C is the unsigned carry (result < left) and V is
            // signed overflow. With right = 0, as in every call here, it copies left with C and V
            // cleared.
            static uint SetAddFlags(RecompContext ctx, uint left, uint right)
            {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Subtracts without storing the result. C means no borrow (left >= right). For
            // example, left 1 and right 6 give result 0xFFFFFFFB with N set and both Z and C
            // clear.
            static void SetCompareFlags(RecompContext ctx, uint left, uint right)
            {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Same as SetCompareFlags, but N keeps whatever value it already had. The callers here
            // test only Z afterwards.
            static void SetCompareFlagsKeepSign(RecompContext ctx, uint left, uint right)
            {
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Sets only N and Z from the value and leaves C and V unchanged.
            static uint SetMoveFlags(RecompContext ctx, uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                return value;
            }
        }
    }
}
