/*
 * Three routines that work on a structure whose address is stored in the word at 0x203B26C, using
 * emulated ARM registers held in a RecompContext and a shared Cycles counter. sub_801EBC4 and
 * sub_801EC7C each zero a block at offset 0x68 through MemoryFill16 and then write a table of
 * 8-byte entries starting at offset 0x28; each entry is a word followed by a number. sub_801EBC4
 * also flags entry 0 and copies into offset 36 the number of the first entry whose flag is zero.
 * sub_801ECBC calls sub_801EF38, and for a result of 2, 3 or 4 it runs helpers, updates offsets 32
 * and 30, and passes a state number to SetGulpinShopState. Each routine saves registers on the
 * emulated stack on entry, checks after every call whether unwinding stops there, and ends by
 * popping the saved return address, then either returning normally or going through
 * Recomp.IndirectJump.
 */
using System;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Builds three entries, (0x80DC230, 2), (word read from 0x80D4970, 3) and (0, 1), at
        /// offsets 0x28, 0x30 and 0x38, then chooses which entry's number goes to offset 36.
        /// </summary>
        public static void sub_801EBC4(RecompContext ctx)
        {
            // Bit 0 is cleared so this can be compared with the popped target at the end; a match
            // there means a plain C# return.
            uint LR = ctx.R14 & ~1U; // return address
            Cycles += 2 + ROMFetch(5, 2, 2, 1, 1);
            if (Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint sp = ctx.R13;
            // R4, R5 and R14 go into the 12 bytes below SP in ascending order; the epilogue reads
            // them back as R4, R5 and then the return target.
            uint pushBase = sp - 12U;
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4U, ctx.R5);
            Write32(pushBase + 8U, ctx.R14);
            Cycles -= SequentialSaving(pushBase, 3);
            ctx.R13 = sp - 12U;
            // R5 counts the entries written by index below and is incremented once per entry,
            // reaching 2.
            ctx.R5 = 0x0U;
            ctx.R4 = 0x203B26CU;
            // R0 becomes the structure pointer plus 0x68; the braces set carry and overflow the
            // way an ARM ADD does.
            ctx.R0 = Word(ctx.R4, 0x21002100U);
            {
            var temp0 = ctx.R0;
            var temp1 = 0x68U;
            var temp2 = temp0 + temp1;
            ctx.C = temp2 < temp0;
            ctx.V = (int)((temp0 ^ temp2) & (temp1 ^ temp2)) < 0;
            ctx.R0 = temp2;
            }
            // MemoryFill16 receives the destination in R0, with R1 = 0 and R2 = 0x10 as its other
            // arguments, which clears the halfword flags read later from offset 0x68.
            ctx.R1 = 0x0U;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 0x10U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address carries bit 0 set, the Thumb-state bit, while TryResumeAt below
            // takes the same address with that bit cleared; the later calls follow the same
            // pattern.
            ctx.R14 = 0x801EBD7;
            Funcs.MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x801EBD6)) { return; } // unwinding, but the current call doesn't match
            Cycles += 4 + ROMFetch(1, 2, 3, 4, 1);
            // Entry 0 gets the word 0x80DC230 at offset 40 and the number 2 at offset 44.
            ctx.R1 = Word(ctx.R4, 0x62886288U);
            ctx.R0 = 0x80DC230U;
            Write32(ctx.R1 + 40U, ctx.R0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 0x2U;
            Write32(ctx.R1 + 44U, ctx.R0);
            // IsAnyMoveLinked receives the halfword at offset 30 in R0 and the word at offset 16
            // in R1; sub_801ECBC writes offset 30 from records reached through offset 16.
            ctx.R0 = Halfword(ctx.R1 + 30U, 0xF074F074U);
            ctx.R1 = Word(ctx.R1 + 16U, 0xFBDCFBDCU);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EBE9;
            Funcs.IsAnyMoveLinked(ctx);
            if (IsUnwinding && !TryResumeAt(0x801EBE8)) { return; } // unwinding, but the current call doesn't match
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result matters: the shift by 24 drops the upper bits, so a
            // result of 0x100 counts as zero.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0U;
            bool storeEnabled;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                storeEnabled = true;
            }
            else
            {
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // The word at offset 32 decides. Z or N != V is a signed less-than-or-equal test,
                // so values up to 3, negatives included, leave the flag clear, while 4 or more set
                // it.
                ctx.R0 = Word(ctx.R4, 0x28032803U);
                ctx.R0 = Word(ctx.R0 + 32U, 0xDD03DD03U);
                var temp0 = ctx.R0;
                var temp1 = 0x3U;
                var temp2 = temp0 - temp1;
                ctx.N = (int)temp2 < 0;
                ctx.Z = temp2 == 0;
                ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    storeEnabled = false;
                }
                else
                {
                    storeEnabled = true;
                }
            }
            // Writes halfword 1 at offset 0x68, which is entry 0's flag and the first flag checked
            // below.
            if (storeEnabled)
            {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 0x21012101U);
                ctx.R0 += 0x68U;
                ctx.R1 = 0x1U;
                Write16(ctx.R0, (ushort)ctx.R1);
            }
            Cycles += 4 + ROMFetch(16, 5, 5, 3, 2);
            // With R5 = 1, R1 = 8, so the word loaded from 0x80D4970 lands at 0x28 + 8 = 0x30 and
            // the number 3 at 0x2C + 8 = 0x34; R12 keeps the structure pointer.
            ctx.R5 = ctx.R5 + 1U;
            ctx.R4 = 0x203B26CU;
            ctx.R0 = Word(ctx.R4, 0xE900E9U);
            ctx.R12 = ctx.R0;
            ctx.R1 = ctx.R5 << 3;
            ctx.R3 = ctx.R12;
            ctx.R3 += 0x28U;
            ctx.R2 = ctx.R3 + ctx.R1;
            ctx.R0 = 0x80D4970U;
            ctx.R0 = Word(ctx.R0, 0x46624662U);
            Write32(ctx.R2, ctx.R0);
            ctx.R2 = ctx.R12;
            ctx.R2 += 0x2CU;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R0 = 0x3U;
            Write32(ctx.R1, ctx.R0);
            // With R5 = 2, R1 = 16; R3 and R2 still hold the 0x28 and 0x2C bases, so entry 2 gets
            // 0 at 0x38 and 1 at 0x3C.
            ctx.R5 = ctx.R5 + 1U;
            ctx.R1 = ctx.R5 << 3;
            ctx.R3 += ctx.R1;
            ctx.R0 = 0x0U;
            Write32(ctx.R3, ctx.R0);
            ctx.R2 += ctx.R1;
            ctx.R0 = 0x1U;
            Write32(ctx.R2, ctx.R0);
            // R3 is the search index starting at 0. The test is the signed condition 0 >= R5, and
            // with R5 = 2 it is false, so the else branch runs.
            ctx.R3 = 0x0U;
            var temp3 = ctx.R3;
            var temp4 = ctx.R5;
            var temp5 = temp3 - temp4;
            ctx.N = (int)temp5 < 0;
            ctx.Z = temp5 == 0;
            ctx.C = temp3 >= temp4;
            ctx.V = (int)((temp3 ^ temp4) & (temp3 ^ temp5)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R12;
                ctx.R0 += 0x68U;
                // If entry 0's flag at offset 0x68 is zero, entry 0's number from offset 44 goes
                // straight to offset 36.
                ctx.R0 = Halfword(ctx.R0, 0xD10AD10AU);
                var temp6 = ctx.R0;
                var temp7 = 0x0U;
                var temp8 = temp6 - temp7;
                ctx.N = (int)temp8 < 0;
                ctx.Z = temp8 == 0;
                ctx.C = temp6 >= temp7;
                ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
                if (ctx.Z)
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = ctx.R12;
                    ctx.R0 = Word(ctx.R1 + 44U, 0xE017E017U);
                    Write32(ctx.R1 + 36U, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Scans the flags of entries 1 up to R5 - 1 for the first zero. With R5 = 2
                    // only index 1 is checked; R3 = 2 then satisfies the signed R3 >= R5 test and
                    // the loop ends without a match.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    bool found = false;
                    while (true)
                    {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // The scheduler is also polled on every pass of the loop.
                        if (Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                        ctx.R3 = ctx.R3 + 1U;
                        var temp9 = ctx.R3;
                        var temp10 = ctx.R5;
                        var temp11 = temp9 - temp10;
                        ctx.N = (int)temp11 < 0;
                        ctx.Z = temp11 == 0;
                        ctx.C = temp9 >= temp10;
                        ctx.V = (int)((temp9 ^ temp10) & (temp9 ^ temp11)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                        // The pointer is reloaded into R2 on each pass, and that value is used
                        // after the loop for the store to offset 36.
                        ctx.R2 = Word(ctx.R4, 0x1C111C11U);
                        // The flag address is pointer + 0x68 + 2 * R3, so R3 = 1 reads offset
                        // 0x6A.
                        ctx.R0 = ctx.R3 << 1;
                        ctx.R1 = ctx.R2;
                        ctx.R1 += 0x68U;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Halfword(ctx.R1, 0xD1F4D1F4U);
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            found = true;
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // When no zero flag is found, offset 36 keeps whatever it held before.
                    if (found)
                    {
                        Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                        // For index 1 the number is read from 0x2C + 8 = 0x34, which holds the 3
                        // written above, and is stored to offset 36.
                        ctx.R0 = ctx.R3 << 3;
                        ctx.R1 = ctx.R2;
                        ctx.R1 += 0x2CU;
                        var temp12 = ctx.R1;
                        var temp13 = ctx.R0;
                        var temp14 = temp12 + temp13;
                        ctx.N = (int)temp14 < 0;
                        ctx.Z = temp14 == 0;
                        ctx.C = temp14 < temp12;
                        ctx.V = (int)((temp12 ^ temp14) & (temp13 ^ temp14)) < 0;
                        ctx.R1 = temp14;
                        ctx.R0 = Word(ctx.R1, 0xBC30BC30U);
                        Write32(ctx.R2 + 36U, ctx.R0);
                    }
                }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // R4 and R5 are restored first, then the saved R14 is popped into R0 as the target,
            // which leaves SP where it was on entry.
            uint popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 0x47004700U);
            ctx.R5 = Read32(popBase + 4U, 0x47004700U);
            Cycles -= SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8U;
            uint returnBase = ctx.R13;
            ctx.R0 = Read32(returnBase, 0xB510B510U);
            ctx.R13 = returnBase + 4U;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1U) != 0U);
            // A target equal to the entry LR is a normal return. A different target inside
            // 0x801EBC6 up to but excluding 0x801EC7C, found by the unsigned subtract, throws
            // JumpError; any other target goes to IndirectJump.
            if ((target & ~1U) != LR) {
                if ((target & ~1U) - 0x801EBC6U < 0xB6U) {
                    throw Recomp.JumpError("sub_801EBC4", 0x801EC7A, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Clears the same 0x68 block and writes (word at 0x80D4920, 4), (word at 0x80D4928, 5) and
        /// (0, 1) at offsets 0x28, 0x30 and 0x38, without touching the flags or offset 36.
        /// </summary>
        public static void sub_801EC7C(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1U; // return address
            Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Only R4 and R14 are pushed, 8 bytes, and they are popped back as R4 and then the
            // return target.
            uint pushBase = sp - 8U;
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4U, ctx.R14);
            Cycles -= SequentialSaving(pushBase, 2);
            ctx.R13 = sp - 8U;
            ctx.R4 = 0x203B26CU;
            ctx.R0 = Word(ctx.R4, 0x21002100U);
            {
            var temp0 = ctx.R0;
            var temp1 = 0x68U;
            var temp2 = temp0 + temp1;
            ctx.C = temp2 < temp0;
            ctx.V = (int)((temp0 ^ temp2) & (temp1 ^ temp2)) < 0;
            ctx.R0 = temp2;
            }
            ctx.R1 = 0x0U;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 0x10U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801EC8D;
            Funcs.MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x801EC8C)) { return; } // unwinding, but the current call doesn't match
            Cycles += 7 + ROMFetch(2, 4, 5, 8, 3);
            // R1 is the structure pointer, and here the entries go to fixed offsets rather than
            // being placed through an index.
            ctx.R1 = Word(ctx.R4, 0x48084808U);
            ctx.R3 = 0x0U;
            ctx.R0 = 0x80D4920U;
            ctx.R0 = Word(ctx.R0, 0x20042004U);
            Write32(ctx.R1 + 40U, ctx.R0);
            ctx.R0 = 0x4U;
            Write32(ctx.R1 + 44U, ctx.R0);
            ctx.R2 = 0x1U;
            ctx.R0 = 0x80D4928U;
            ctx.R0 = Word(ctx.R0, 0x20052005U);
            Write32(ctx.R1 + 48U, ctx.R0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 0x5U;
            Write32(ctx.R1 + 52U, ctx.R0);
            // R3 = 0 and R2 = 1, both set above, make up entry 2 at offsets 56 and 60.
            Write32(ctx.R1 + 56U, ctx.R3);
            Write32(ctx.R1 + 60U, ctx.R2);
            // This epilogue has no scheduler poll or SequentialSaving adjustment, because the
            // cycles for the rest of the routine were charged in one step after MemoryFill16.
            uint popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 0x47004700U);
            ctx.R13 = popBase + 4U;
            uint returnBase = ctx.R13;
            ctx.R0 = Read32(returnBase, 0xB26CB26CU);
            ctx.R13 = returnBase + 4U;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1U) != 0U);
            if ((target & ~1U) != LR) {
                // The range guard covers 0x801EC7E up to but excluding 0x801ECBC.
                if ((target & ~1U) - 0x801EC7EU < 0x3EU) {
                    throw Recomp.JumpError("sub_801EC7C", 0x801ECAE, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Pushes only R14, calls sub_801EF38 with R0 = 1, and branches on its result.
        /// </summary>
        public static void sub_801ECBC(RecompContext ctx)
        {
            uint LR = ctx.R14 & ~1U; // return address
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint sp = ctx.R13;
            Write32(sp - 4U, ctx.R14);
            ctx.R13 = sp - 4U;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 0x1U;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801ECC5;
            Funcs.sub_801EF38(ctx);
            if (IsUnwinding && !TryResumeAt(0x801ECC4)) { return; } // unwinding, but the current call doesn't match
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // selection equals the result when it is 2, 3 or 4 and is 0 otherwise. For example, 7
            // passes the unsigned higher-than-3 test, fails the equal-to-4 test and gives 0, and 1
            // takes the lower branch and also gives 0. These are among the numbers the two
            // routines above store in their entries.
            uint selection;
            {
            var temp0 = ctx.R0;
            var temp1 = 0x3U;
            var temp2 = temp0 - temp1;
            ctx.N = (int)temp2 < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp0 >= temp1;
            ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                selection = 3U;
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var temp3 = ctx.R0;
                var temp4 = 0x3U;
                var temp5 = temp3 - temp4;
                ctx.Z = temp5 == 0;
                ctx.C = temp3 >= temp4;
                // C set with Z clear is the unsigned higher condition, so results that are
                // negative as signed values also land here and give 0.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp9 = ctx.R0;
                    var temp10 = 0x4U;
                    var temp11 = temp9 - temp10;
                    ctx.N = (int)temp11 < 0;
                    ctx.Z = temp11 == 0;
                    ctx.C = temp9 >= temp10;
                    ctx.V = (int)((temp9 ^ temp10) & (temp9 ^ temp11)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        selection = 4U;
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        selection = 0U;
                    }
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp6 = ctx.R0;
                    var temp7 = 0x2U;
                    var temp8 = temp6 - temp7;
                    ctx.N = (int)temp8 < 0;
                    ctx.Z = temp8 == 0;
                    ctx.C = temp6 >= temp7;
                    ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        selection = 2U;
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        selection = 0U;
                    }
                }
            }
            }
            // Selections 3 and 4 run identical steps and differ only in the state number, 2 or 3,
            // passed to SetGulpinShopState.
            if (selection == 3U)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ECDD;
                Funcs.sub_801F194(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ECDC)) { return; } // unwinding, but the current call doesn't match
                Cycles += 4 + ROMFetch(4, 1, 2, 4, 2);
                // sub_801F194's result is stored at offset 32, which sub_801EBC4 compares against
                // 3. It is also used as an index into 8-byte records at the word in offset 16: for
                // a result of 5, the halfword at that word + 40 + 2 is copied to offset 30.
                ctx.R1 = 0x203B26CU;
                ctx.R2 = Word(ctx.R1, 0x69116911U);
                Write32(ctx.R2 + 32U, ctx.R0);
                ctx.R1 = Word(ctx.R2 + 16U, 0x18091809U);
                ctx.R0 = ctx.R0 << 3;
                {
                var temp12 = ctx.R1;
                var temp13 = ctx.R0;
                var temp14 = temp12 + temp13;
                ctx.C = temp14 < temp12;
                ctx.V = (int)((temp12 ^ temp14) & (temp13 ^ temp14)) < 0;
                ctx.R1 = temp14;
                }
                ctx.R0 = Halfword(ctx.R1 + 2U, 0x20022002U);
                Write16(ctx.R2 + 30U, (ushort)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0x2U;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ECF3;
                Funcs.SetGulpinShopState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ECF2)) { return; } // unwinding, but the current call doesn't match
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else if (selection == 4U)
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ECFD;
                Funcs.sub_801F194(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ECFC)) { return; } // unwinding, but the current call doesn't match
                Cycles += 4 + ROMFetch(4, 1, 2, 4, 2);
                ctx.R1 = 0x203B26CU;
                ctx.R2 = Word(ctx.R1, 0x69116911U);
                Write32(ctx.R2 + 32U, ctx.R0);
                ctx.R1 = Word(ctx.R2 + 16U, 0x18091809U);
                ctx.R0 = ctx.R0 << 3;
                {
                var temp15 = ctx.R1;
                var temp16 = ctx.R0;
                var temp17 = temp15 + temp16;
                ctx.C = temp17 < temp15;
                ctx.V = (int)((temp15 ^ temp17) & (temp16 ^ temp17)) < 0;
                ctx.R1 = temp17;
                }
                ctx.R0 = Halfword(ctx.R1 + 2U, 0x20032003U);
                Write16(ctx.R2 + 30U, (ushort)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0x3U;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ED13;
                Funcs.SetGulpinShopState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ED12)) { return; } // unwinding, but the current call doesn't match
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else if (selection == 2U)
            {
                // Selection 2 calls sub_801F214 and then SetGulpinShopState with 6, leaving
                // offsets 30 and 32 alone.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ED1D;
                Funcs.sub_801F214(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ED1C)) { return; } // unwinding, but the current call doesn't match
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 0x6U;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801ED23;
                Funcs.SetGulpinShopState(ctx);
                if (IsUnwinding && !TryResumeAt(0x801ED22)) { return; } // unwinding, but the current call doesn't match
            }
            // Selection 0 reaches this point with no calls made; only the saved return address is
            // popped, into R0.
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint returnBase = ctx.R13;
            ctx.R0 = Read32(returnBase, 0U);
            ctx.R13 = returnBase + 4U;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1U) != 0U);
            if ((target & ~1U) != LR) {
                // The range guard covers 0x801ECBE up to but excluding 0x801ED26.
                if ((target & ~1U) - 0x801ECBEU < 0x68U) {
                    throw Recomp.JumpError("sub_801ECBC", 0x801ED24, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
