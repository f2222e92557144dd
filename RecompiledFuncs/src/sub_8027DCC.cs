/*
 * Three routines run on a shared register context and leave their result in R0. sub_8027DCC
 * returns 0 or 1 for the pointer passed in R0, using two lookup calls, two bytes of the pointed-to
 * data and an optional CheckQuest(8). It then maps the 0-to-3 grade from sub_8027E18 onto that
 * result. sub_8027E18 in turn relies on sub_8027E4C, which compares a halfword total against 998
 * or 999. Each routine pushes R4 (R4 and R5 in sub_8027E4C) and R14 below R13 on entry, pops them
 * on exit, adds its costs to the shared Cycles counter, and passes control to IndirectJump when
 * the popped return target differs from the caller's link address.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The argument pointer stays in R4 across every call. Each rejection falls through to the
        /// shared R0 = 0 step, and the only way to return 1 is for sub_8027E18 to return something
        /// other than 3.
        /// </summary>
        public static void sub_8027DCC(RecompContext ctx)
        {
            // This is the caller's link address with bit 0 cleared. The epilogue compares the
            // popped return target against it to tell a plain return from a jump elsewhere.
            uint encptr = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events run before the body once the cycle count has reached
            // NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4 and then R14 into an 8-byte frame below R13, with R4 at the lower address.
            // The epilogue pops them back in the same order.
            uint sp = ctx.R13;
            uint frame = sp - 8;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R14);
            Cycles -= SequentialSaving(frame, 2);
            ctx.R13 = sp - 8;
            uint value = ctx.R0;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R4 = value;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the address after the call with bit 0 set, serving as the link value
            // for GetLeaderMon2.
            ctx.R14 = 134381013 /* 0x8027DD5 */;
            GetLeaderMon2(ctx);
            // If an unwind is in progress when the call returns, TryResumeAt receives the same
            // address with bit 0 clear. A false result abandons the rest of this function,
            // including the stack pops.
            if (IsUnwinding && !TryResumeAt(134381012 /* 0x8027DD4 */))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0;
            uint rhs = ctx.R4;
            // The subtraction only sets flags, acting as a compare: if GetLeaderMon2 returned the
            // argument pointer itself, the result is 0.
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            bool returnsOne = false;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381021 /* 0x8027DDD */;
                // This call is reached only when GetLeaderMon2 returned something other than the
                // argument, and it gets the same equality test.
                GetPartnerMon2(ctx);
                if (IsUnwinding && !TryResumeAt(134381020 /* 0x8027DDC */))
                    return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                rhs = ctx.R4;
                diff = lhs - rhs;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at argument+2 also leads to the return-0 step.
                    ctx.R0 = Read8(ctx.R4 + 2, 3507736851);
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 0;
                        ctx.R0 = Read8(ctx.R4 + 4, 3506491648);
                        // R1 becomes 1 only when the byte at argument+4 equals 65. Only Z is
                        // updated by this compare.
                        ctx.Z = ctx.R0 - 65 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        // A byte other than 65 skips CheckQuest and leaves checkPassed true, so
                        // the argument goes straight to sub_8027E18.
                        bool checkPassed = true;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 8;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134381051 /* 0x8027DFB */;
                            CheckQuest(ctx);
                            if (IsUnwinding && !TryResumeAt(134381050 /* 0x8027DFA */))
                                return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of the returned value,
                            // so 0x100 counts as zero and 0x01 as nonzero.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                checkPassed = false;
                            }
                        }
                        if (checkPassed)
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint argument = ctx.R4;
                            ctx.N = (int)argument < 0;
                            ctx.Z = argument == 0;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R0 = argument;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134381063 /* 0x8027E07 */;
                            Funcs.sub_8027E18(ctx);
                            if (IsUnwinding && !TryResumeAt(134381062 /* 0x8027E06 */))
                                return;
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            // Compares the grade from sub_8027E18 with 3. A grade of 3 gives 0,
                            // while 0, 1 or 2 give 1.
                            diff = lhs - 3;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= 3;
                            ctx.V = (int)((lhs ^ 3u) & (lhs ^ diff)) < 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R0 = 1;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                returnsOne = true;
                            }
                        }
                    }
                }
            }
            if (!returnsOne)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
            }
            // Pops R4 first, then the saved R14 into R1 as the return target, which restores R13
            // to its value on entry.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            ctx.R1 = Read32(sp, 0);
            ctx.R13 = sp + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's link address is a normal return; any other target is
            // run through IndirectJump.
            if ((target & 0xFFFFFFFE) != encptr)
            {
                // The unsigned subtraction wraps targets below 0x8027DCE to huge values, so one
                // compare covers 0x8027DCE through 0x8027E15. For example, 0x8027E00 gives 0x32
                // and throws, while 0x8027DCC gives 0xFFFFFFFE and does not.
                if ((target & 0xFFFFFFFE) - 134381006u < 0x48) throw JumpError("sub_8027DCC", 134381076 /* 0x8027E14 */, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns 0 when the byte at argument+40 is zero and 1 when
        /// GetNumberOfFilledInventorySlots returns at most 19. Otherwise it returns 2 if
        /// sub_8027E4C gives a nonzero low byte, or 3 if not.
        /// </summary>
        public static void sub_8027E18(RecompContext ctx)
        {
            uint encptr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R14);
            Cycles -= SequentialSaving(frame, 2);
            ctx.R13 = sp - 8;
            // R4 keeps the argument pointer for the later call to sub_8027E4C, which reads the
            // same +40 byte.
            ctx.R4 = ctx.R0;
            ctx.R0 = ctx.R0 + 40;
            ctx.R0 = Read8(ctx.R0, 3506557185);
            uint value = ctx.R0;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381101 /* 0x8027E2D */;
                GetNumberOfFilledInventorySlots(ctx);
                if (IsUnwinding && !TryResumeAt(134381100 /* 0x8027E2C */))
                    return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint count = ctx.R0;
                // The test !Z && N == V is a signed greater-than. A count of 20 gives diff 1 with
                // N and V clear, so sub_8027E4C runs. A count of 19 sets Z and returns 1, and
                // 0xFFFFFFFF, read as negative, also returns 1.
                uint diff = count - 19;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = count >= 19;
                ctx.V = (int)((count ^ 19u) & (count ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint argument = ctx.R4;
                    ctx.N = (int)argument < 0;
                    ctx.Z = argument == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = argument;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134381115 /* 0x8027E3B */;
                    Funcs.sub_8027E4C(ctx);
                    if (IsUnwinding && !TryResumeAt(134381114 /* 0x8027E3A */))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result is tested: nonzero gives 2 and zero gives 3.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 2;
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 3;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Uses the same pop order and 8-byte frame as sub_8027DCC.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            ctx.R1 = Read32(sp, 3039868208);
            ctx.R13 = sp + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != encptr)
            {
                // A target from 0x8027E1A through 0x8027E4B throws rather than jumping.
                if ((target & 0xFFFFFFFE) - 134381082u < 0x32) throw JumpError("sub_8027E18", 134381130 /* 0x8027E4A */, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns 1 or 0 for the pointer in R0. R5 keeps the pointer and R4 the address of its +40
        /// byte, and both are pushed with R14 in a 12-byte frame.
        /// </summary>
        public static void sub_8027E4C(RecompContext ctx)
        {
            uint encptr = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + ROMFetch(2, 1, 3, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R14);
            Cycles -= SequentialSaving(frame, 3);
            ctx.R13 = sp - 12;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R5;
            uint baseAddress = ctx.R4;
            // The flags mirror an add: C is the unsigned carry out and V the signed overflow of
            // adding 40.
            uint sum = baseAddress + 40;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < baseAddress;
            ctx.V = (int)((baseAddress ^ sum) & (40u ^ sum)) < 0;
            ctx.R4 = sum;
            ctx.R0 = Read8(ctx.R4, 4217764709);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134381147 /* 0x8027E5B */;
            IsNotMoneyOrUsedTMItem(ctx);
            if (IsUnwinding && !TryResumeAt(134381146 /* 0x8027E5A */))
                return;
            // A zero low byte from IsNotMoneyOrUsedTMItem returns 0 without calling IsThrownItem.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            bool returnsOne;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                returnsOne = false;
            }
            else
            {
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // The byte is read again from R4 because the call replaced R0. This relies on R4
                // still holding the +40 address after the call.
                ctx.R0 = Read8(ctx.R4, 4261281277);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381159 /* 0x8027E67 */;
                IsThrownItem(ctx);
                if (IsUnwinding && !TryResumeAt(134381158 /* 0x8027E66 */))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                // A zero result from IsThrownItem leads to the 998 check. A nonzero result adds
                // the byte at pointer+41 and leads to the 999 check instead.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 5 + ROMFetch(5, 2, 2, 3, 2);
                    // The word stored at 0x203B460 serves as a base pointer. The halfword at base
                    // + 80 + 2 × (byte at pointer+40) is read, so a byte of 3 selects base + 86.
                    ctx.R0 = 33797216 /* 0x203B460 */;
                    ctx.R1 = Loads.Word(ctx.R0, 4194368);
                    ctx.R0 = Read8(ctx.R4, 827339088);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + 80;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R1, 1115767425);
                    ctx.R0 = 998;
                    uint amount = ctx.R1;
                    uint diff = amount - 998;
                    ctx.Z = diff == 0;
                    ctx.C = amount >= 998;
                    ctx.V = (int)((amount ^ 998u) & (amount ^ diff)) < 0;
                    // C set and Z clear is an unsigned higher-than. A halfword of 999 returns 0,
                    // while 998 sets Z and returns 1.
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        returnsOne = false;
                    }
                    else
                    {
                        returnsOne = true;
                    }
                }
                else
                {
                    Cycles += 6 + ROMFetch(6, 2, 4, 2, 4);
                    ctx.R0 = 33797216 /* 0x203B460 */;
                    ctx.R1 = Loads.Word(ctx.R0, 4194368);
                    ctx.R0 = Read8(ctx.R4, 827339088);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + 80;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R1, 808005673);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 41;
                    ctx.R0 = Read8(ctx.R0, 1208174595);
                    // The halfword from the same table slot plus the byte at pointer+41 is
                    // compared with 999.
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = 999;
                    uint amount = ctx.R1;
                    uint diff = amount - 999;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = amount >= 999;
                    ctx.V = (int)((amount ^ 999u) & (amount ^ diff)) < 0;
                    // Z || N != V is a signed less-or-equal. For example, 990 plus 9 is 999 and
                    // returns 1, while 990 plus 10 gives diff 1 with N and V clear and returns 0.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        returnsOne = true;
                    }
                    else
                    {
                        returnsOne = false;
                    }
                }
            }
            if (returnsOne)
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Only the return-0 path checks again for pending events before the epilogue.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops R4 and R5 as a pair, then the return target into R1, releasing the 12 bytes
            // pushed on entry.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808);
            ctx.R5 = Read32(sp + 4, 1191724808);
            Cycles -= SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;
            sp = ctx.R13;
            ctx.R1 = Read32(sp, 3026236512);
            ctx.R13 = sp + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != encptr)
            {
                // A target from 0x8027E4E through 0x8027EB7 throws rather than jumping.
                if ((target & 0xFFFFFFFE) - 134381134u < 0x6A) throw JumpError("sub_8027E4C", 134381230 /* 0x8027EAE */, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
