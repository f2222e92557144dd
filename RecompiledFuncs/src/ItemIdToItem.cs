/*
 * Builds and converts item records in guest memory: a 3-byte item (bytes 0, 1 and 2 as written
 * below) and a 2-byte bulk item (id, then count). Each method takes pointers and ids in R0-R2,
 * saves its callee-saved registers on the guest stack at R13, and keeps the values it needs across
 * calls in those registers. Every call passes its return site in R14 with bit 0 set and checks
 * IsUnwinding afterwards. A thrown item gets its count from RandRange, given the two
 * GetThrownItemQuantityLimit results. Cycles are charged to Scheduler.Cycles throughout, and each
 * method ends by popping the return address into R0 and jumping to it.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Fills the 3-byte item at R0 from the id in R1 and an extra byte in R2. A zero id zeroes
        /// all three bytes. Otherwise byte 0 is 1 (or 9 when the R2 byte is nonzero), byte 2 is the
        /// id, and byte 1 is a count chosen by item kind.
        /// </summary>
        public static void ItemIdToItem(RecompContext ctx)
        {
            // Return address with the Thumb bit cleared. The exit compares the popped target
            // against it to decide between a plain C# return and IndirectJump.
            var addr = ctx.R14 & ~1U;
            // Entry cycles are charged first, so the event check below sees them before any guest
            // memory is touched.
            Scheduler.Cycles += ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five words ending just below the old R13, with R4 at the
            // lowest address, then lowers R13 by 20. The epilogue pops them in the same order.
            var temp__0 = ctx.R13;
            Memory.Write32(temp__0 - (uint)20U, ctx.R4);
            Memory.Write32(temp__0 - (uint)20U + 4, ctx.R5);
            Memory.Write32(temp__0 - (uint)20U + 8, ctx.R6);
            Memory.Write32(temp__0 - (uint)20U + 12, ctx.R7);
            Memory.Write32(temp__0 - (uint)20U + 16, ctx.R14);
            // The five stores are consecutive words, so the amount SequentialSaving returns for
            // that burst is taken back off the cycle count.
            Scheduler.Cycles -= SequentialSaving((temp__0 - (uint)20U), 5);
            ctx.R13 = (uint)(temp__0 - (uint)20U);
            // R8 is saved by copying it to R7 and storing that word one slot lower, since the
            // group store above covers only R4-R7 and R14. The epilogue restores it first, through
            // R3.
            ctx.R7 = (uint)(ctx.R8);
            var temp__1 = ctx.R13;
            Memory.Write32(temp__1 - (uint)4U, ctx.R7);
            ctx.R13 = (uint)(temp__1 - (uint)4U);
            // R0 is overwritten by every call, so the item pointer is kept in R6 for all later
            // writes.
            ctx.R6 = ctx.R0;
            // Shifting left then right by 24 keeps only the low byte of the id; for example 0x1FF
            // becomes 0xFF. R1 itself is left holding the shifted value.
            ctx.R1 <<= 24;
            ctx.R5 = (uint)(ctx.R1 >> 24);
            // The R2 byte is masked the same way and parked in R8, because R0-R3 do not survive
            // the calls below.
            ctx.R2 <<= 24;
            ctx.R2 >>= 24;
            ctx.R8 = (uint)(ctx.R2);
            {
                // Compare of the id with 0. All four flags are set to mirror the guest state, but
                // only Z decides the branch.
                var temp0 = ctx.R5;
                var temp1 = 0U;
                var temp2 = temp0 - temp1;
                ctx.N = (int)(temp2) < 0;
                ctx.Z = temp2 == 0;
                ctx.C = temp0 >= temp1;
                ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
                // A zero id skips every call and falls to the clearing stores before label1.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(3, 1, 1, 1, 0);
                    // R7 keeps the value 1 after this store. The category-6 branch later writes it
                    // as the count.
                    ctx.R7 = 1U;
                    Memory.Write8(ctx.R6, (byte)(ctx.R7));
                    // Byte 2 always holds the id once a nonzero id is accepted.
                    Memory.Write8(ctx.R6 + 2, (byte)(ctx.R5));
                    // Adding 0 is a flag-setting move. It places the id in R0 as the argument to
                    // IsThrownItem.
                    var temp3 = ctx.R5;
                    var temp4 = 0U;
                    var temp5 = temp3 + temp4;
                    ctx.N = (int)(temp5) < 0;
                    ctx.Z = temp5 == 0;
                    ctx.C = temp5 < temp3;
                    ctx.V = (int)((temp3 ^ temp5) & (temp4 ^ temp5)) < 0;
                    ctx.R0 = (uint)(temp5);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // Return site passed in R14 with bit 0 set. The same address without that bit
                    // is what TryResumeAt is given if the callee unwinds.
                    ctx.R14 = (uint)(134810287 | 1);
                    IsThrownItem(ctx);
                    // When IsUnwinding is set, execution continues here only if TryResumeAt
                    // accepts this return site. Otherwise the method returns at once without
                    // restoring R13 or the saved registers.
                    if (IsUnwinding && !TryResumeAt(134810286U))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    // The IsThrownItem result, reduced to a byte, stays in R4. It is the
                    // thrown-item test here, and on the non-thrown path it is the zero later
                    // written as the count.
                    ctx.R4 = (uint)(ctx.R0 >> 24);
                    {
                        var temp33 = ctx.R4;
                        ctx.Z = temp33 == 0;
                        // A zero result falls through to the category check after this block.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // First limit query: R0 is the id and R1 is 0. The N and Z values come
                            // from the constant 0 loaded into R1.
                            var temp6 = ctx.R5;
                            var temp7 = 0U;
                            var temp8 = temp6 + temp7;
                            ctx.C = temp8 < temp6;
                            ctx.V = (int)((temp6 ^ temp8) & (temp7 ^ temp8)) < 0;
                            ctx.R0 = (uint)(temp8);
                            var temp9 = 0U;
                            ctx.N = (int)(temp9) < 0;
                            ctx.Z = temp9 == 0;
                            ctx.R1 = 0;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810303 | 1);
                            GetThrownItemQuantityLimit(ctx);
                            if (IsUnwinding && !TryResumeAt(134810302U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                            // The first limit is held in R4, because the second call overwrites
                            // R0.
                            ctx.R4 = (uint)(ctx.R0);
                            var temp10 = ctx.R5;
                            var temp11 = 0U;
                            var temp12 = temp10 + temp11;
                            ctx.C = temp12 < temp10;
                            ctx.V = (int)((temp10 ^ temp12) & (temp11 ^ temp12)) < 0;
                            ctx.R0 = (uint)(temp12);
                            // Second limit query for the same id, with R1 set to 1.
                            var temp13 = 1U;
                            ctx.N = (int)(temp13) < 0;
                            ctx.Z = temp13 == 0;
                            ctx.R1 = temp13;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810313 | 1);
                            GetThrownItemQuantityLimit(ctx);
                            if (IsUnwinding && !TryResumeAt(134810312U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Arguments for RandRange: R0 gets the first limit from R4 and R1 gets
                            // the second. For example, limits 3 and 7 reach RandRange as R0=3 and
                            // R1=7.
                            ctx.R1 = (uint)(ctx.R0);
                            var temp14 = ctx.R4;
                            var temp15 = 0U;
                            var temp16 = temp14 + temp15;
                            ctx.N = (int)(temp16) < 0;
                            ctx.Z = temp16 == 0;
                            ctx.C = temp16 < temp14;
                            ctx.V = (int)((temp14 ^ temp16) & (temp15 ^ temp16)) < 0;
                            ctx.R0 = (uint)(temp16);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810321 | 1);
                            RandRange(ctx);
                            if (IsUnwinding && !TryResumeAt(134810320U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                            // Only the low byte of the RandRange result is stored as the count.
                            Memory.Write8(ctx.R6 + 1, (byte)ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                    }
                    // Non-thrown path: asks GetItemCategory for the id in R0.
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var temp17 = ctx.R5;
                    var temp18 = 0U;
                    var temp19 = temp17 + temp18;
                    ctx.N = (int)(temp19) < 0;
                    ctx.Z = temp19 == 0;
                    ctx.C = temp19 < temp17;
                    ctx.V = (int)((temp17 ^ temp19) & (temp18 ^ temp19)) < 0;
                    ctx.R0 = (uint)(temp19);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134810331 | 1);
                    GetItemCategory(ctx);
                    if (IsUnwinding && !TryResumeAt(134810330U))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // The category is reduced to a byte before being compared with 6.
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    {
                        var temp20 = ctx.R0 - 6U;
                        ctx.Z = temp20 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                            // Category 6 gets a count of 1, taken from R7.
                            Memory.Write8(ctx.R6 + 1, (byte)ctx.R7);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // Any other category gets a count of R4, which is 0 here because IsThrownItem
                    // returned zero on this path.
                    Memory.Write8(ctx.R6 + 1, (byte)ctx.R4);
                // Every nonzero-id path meets here to apply the R2 byte saved in R8.
                label0:
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        var temp21 = ctx.R8;
                        ctx.R0 = (uint)(temp21);
                        {
                            var temp22 = ctx.R0;
                            var temp23 = 0U;
                            var temp24 = temp22 - temp23;
                            ctx.N = (int)(temp24) < 0;
                            ctx.Z = temp24 == 0;
                            ctx.C = temp22 >= temp23;
                            ctx.V = (int)((temp22 ^ temp23) & (temp22 ^ temp24)) < 0;
                            // A zero R2 byte leaves byte 0 as 1.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto label1;
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                                // Byte 0 is read back and bit 3 is set in it, so 1 becomes 9.
                                ctx.R1 = Memory.Read8(ctx.R6, 1124614920U);
                                ctx.R0 = 8U;
                                var temp25 = ctx.R0 | ctx.R1;
                                ctx.N = (int)(temp25) < 0;
                                ctx.Z = temp25 == 0;
                                ctx.R0 = (uint)(temp25);
                                Memory.Write8(ctx.R6, (byte)ctx.R0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto label1;
                            }
                        }
                    }
                }
                // Zero-id path: R5 is 0, so the item's three bytes are all cleared and no callee
                // runs.
                Scheduler.Cycles += ROMFetch(0, 1, 0, 2, 0);
                Memory.Write8(ctx.R6, (byte)ctx.R5);
                Memory.Write8(ctx.R6 + 2, (byte)ctx.R5);
                Memory.Write8(ctx.R6 + 1, (byte)ctx.R5);
            // Epilogue. It pops the saved R8 through R3, then R4-R7, then the return address into
            // R0. R0 therefore carries no result out of this method.
            label1:
                Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                var temp26 = ctx.R13;
                var temp27 = (uint)(temp26 + 0);
                ctx.R3 = Memory.Read32(temp27, 3169893616U);
                ctx.R13 = (uint)(temp26 + 4);
                ctx.R8 = (uint)(ctx.R3);
                var temp28 = ctx.R13;
                var temp29 = (uint)(temp28 + 0);
                ctx.R4 = Memory.Read32(temp29, 1191200512U);
                ctx.R5 = Memory.Read32(temp29 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(temp29 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(temp29 + 12, 1191200512U);
                Scheduler.Cycles -= SequentialSaving((temp28 + 0), 4);
                ctx.R13 = (uint)(temp28 + 16);
                var temp30 = ctx.R13;
                var temp31 = (uint)(temp30 + 0);
                ctx.R0 = Memory.Read32(temp31, 3044062576U);
                ctx.R13 = (uint)(temp30 + 4);
                var temp32 = ctx.R0;
                // Cycles for the return jump depend on the target and on whether its Thumb bit is
                // set.
                Scheduler.Cycles += JumpCycles(temp32, (temp32 & 1) != 0);
                // A target equal to the caller's R14 needs no action, because returning from this
                // C# method resumes the caller.
                if ((temp32 & ~1U) != addr)
                {
                    // The unsigned subtraction wraps any lower address to a large value, so only
                    // targets in [134810254, 134810376) throw. That window holds every resume
                    // address used in this method.
                    if ((temp32 & ~1U) - 134810254U < 122U)
                    {
                        throw JumpError("ItemIdToItem", 134810373U + 1, temp32);
                    }
                    // Any other target is handed to IndirectJump.
                    IndirectJump(ctx, temp32);
                }
            }
        }
        /// <summary>
        /// Fills the 2-byte bulk item at R0 from the id in R1. A zero id zeroes both bytes.
        /// Otherwise byte 0 is the id and byte 1 is a count, chosen the same way ItemIdToItem
        /// chooses it but with no extra flag byte.
        /// </summary>
        public static void InitBulkItem(RecompContext ctx)
        {
            // Caller's return address without the Thumb bit, compared with the popped target at
            // exit.
            var addr = ctx.R14 & ~1U;
            Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Only R4-R6 and R14 are pushed (16 bytes), because this method neither uses R7 nor
            // saves R8.
            var temp__0 = ctx.R13;
            Memory.Write32(temp__0 - (uint)16U, ctx.R4);
            Memory.Write32(temp__0 - (uint)16U + 4, ctx.R5);
            Memory.Write32(temp__0 - (uint)16U + 8, ctx.R6);
            Memory.Write32(temp__0 - (uint)16U + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((temp__0 - (uint)16U), 4);
            ctx.R13 = (uint)(temp__0 - (uint)16U);
            // R6 keeps the bulk-item pointer across the calls.
            ctx.R6 = (uint)(ctx.R0);
            ctx.R1 <<= 24;
            // The id is reduced to its low byte in R5.
            ctx.R5 = (uint)(ctx.R1 >> 24);
            {
                var temp0 = ctx.R5;
                var temp1 = 0U;
                var temp2 = temp0 - temp1;
                ctx.N = (int)(temp2) < 0;
                ctx.Z = temp2 == 0;
                ctx.C = temp0 >= temp1;
                ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
                // A zero id skips to the two clearing stores.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                    // Byte 0 of a bulk item is the id itself, not the constant 1 an item gets.
                    Memory.Write8(ctx.R6, (byte)(ctx.R5));
                    var temp3 = ctx.R5;
                    var temp4 = 0U;
                    var temp5 = temp3 + temp4;
                    ctx.N = (int)(temp5) < 0;
                    ctx.Z = temp5 == 0;
                    ctx.C = temp5 < temp3;
                    ctx.V = (int)((temp3 ^ temp5) & (temp4 ^ temp5)) < 0;
                    ctx.R0 = (uint)(temp5);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134810397 | 1);
                    // R0 holds the id from the flag-setting move above.
                    IsThrownItem(ctx);
                    // Continues only if no unwind is in progress or TryResumeAt accepts this site.
                    // Otherwise it returns with the stack still lowered.
                    if (IsUnwinding && !TryResumeAt(134810396U))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    // The IsThrownItem result byte goes to R4 and serves as the zero count on the
                    // non-thrown path.
                    ctx.R4 = (uint)(ctx.R0 >> 24);
                    {
                        var temp29 = ctx.R4;
                        ctx.Z = temp29 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Limit query with R0 = id and R1 = 0.
                            var temp6 = ctx.R5;
                            var temp7 = 0U;
                            var temp8 = temp6 + temp7;
                            ctx.C = temp8 < temp6;
                            ctx.V = (int)((temp6 ^ temp8) & (temp7 ^ temp8)) < 0;
                            ctx.R0 = (uint)(temp8);
                            var temp9 = 0U;
                            ctx.N = (int)(temp9) < 0;
                            ctx.Z = temp9 == 0;
                            ctx.R1 = 0;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810413 | 1);
                            GetThrownItemQuantityLimit(ctx);
                            if (IsUnwinding && !TryResumeAt(134810412U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                            // The first limit moves to R4 before the second query overwrites R0.
                            ctx.R4 = (uint)(ctx.R0);
                            var temp10 = ctx.R5;
                            var temp11 = 0U;
                            var temp12 = temp10 + temp11;
                            ctx.C = temp12 < temp10;
                            ctx.V = (int)((temp10 ^ temp12) & (temp11 ^ temp12)) < 0;
                            ctx.R0 = (uint)(temp12);
                            var temp13 = 1U;
                            ctx.N = (int)(temp13) < 0;
                            ctx.Z = temp13 == 0;
                            // Second limit query, with R1 = 1.
                            ctx.R1 = temp13;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810423 | 1);
                            GetThrownItemQuantityLimit(ctx);
                            if (IsUnwinding && !TryResumeAt(134810422U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // RandRange receives the first limit in R0 and the second in R1.
                            ctx.R1 = (uint)(ctx.R0);
                            var temp14 = ctx.R4;
                            var temp15 = 0U;
                            var temp16 = temp14 + temp15;
                            ctx.N = (int)(temp16) < 0;
                            ctx.Z = temp16 == 0;
                            ctx.C = temp16 < temp14;
                            ctx.V = (int)((temp14 ^ temp16) & (temp15 ^ temp16)) < 0;
                            ctx.R0 = (uint)(temp16);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810431 | 1);
                            RandRange(ctx);
                            if (IsUnwinding && !TryResumeAt(134810430U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                            // The low byte of the RandRange result becomes the count.
                            Memory.Write8(ctx.R6 + 1, (byte)ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var temp17 = ctx.R5;
                    var temp18 = 0U;
                    var temp19 = temp17 + temp18;
                    ctx.N = (int)(temp19) < 0;
                    ctx.Z = temp19 == 0;
                    ctx.C = temp19 < temp17;
                    ctx.V = (int)((temp17 ^ temp19) & (temp18 ^ temp19)) < 0;
                    ctx.R0 = (uint)(temp19);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134810441 | 1);
                    // Non-thrown items are classified by GetItemCategory.
                    GetItemCategory(ctx);
                    if (IsUnwinding && !TryResumeAt(134810440U))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.R0 >>= 24;
                    {
                        var temp20 = ctx.R0;
                        var temp21 = 6U;
                        var temp22 = temp20 - temp21;
                        ctx.N = (int)(temp22) < 0;
                        ctx.Z = temp22 == 0;
                        ctx.C = temp20 >= temp21;
                        ctx.V = (int)((temp20 ^ temp21) & (temp20 ^ temp22)) < 0;
                        // Category 6 gets a count of 1, loaded into R0 here because no register
                        // was kept holding 1.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                            var temp23 = 1U;
                            ctx.N = (int)(temp23) < 0;
                            ctx.Z = temp23 == 0;
                            ctx.R0 = (uint)(temp23);
                            Memory.Write8(ctx.R6 + 1, (byte)ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                            // Other categories get R4, which is 0 on this path.
                            Memory.Write8(ctx.R6 + 1, (byte)ctx.R4);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label0;
                        }
                    }
                }
                // Zero-id path: R5 is 0, so both bytes are cleared.
                Scheduler.Cycles += ROMFetch(0, 1, 0, 1, 0);
                Memory.Write8(ctx.R6, (byte)ctx.R5);
                Memory.Write8(ctx.R6 + 1, (byte)ctx.R5);
            // Epilogue: pops R4-R6, then the return address into R0, then returns or jumps.
            label0:
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                var temp24 = ctx.R13;
                var temp25 = (uint)(temp24 + 0);
                ctx.R4 = Memory.Read32(temp25, 1191200512U);
                ctx.R5 = Memory.Read32(temp25 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(temp25 + 8, 1191200512U);
                Scheduler.Cycles -= SequentialSaving((temp24 + 0), 3);
                ctx.R13 = (uint)(temp24 + 12);
                var temp26 = ctx.R13;
                var temp27 = (uint)(temp26 + 0);
                ctx.R0 = Memory.Read32(temp27, 3044062576U);
                ctx.R13 = (uint)(temp26 + 4);
                var temp28 = ctx.R0;
                Scheduler.Cycles += JumpCycles(temp28, (temp28 & 1) != 0);
                if ((temp28 & ~1U) != addr)
                {
                    // Targets in [134810378, 134810468) throw. That window holds this method's
                    // resume addresses, and wraparound excludes lower addresses.
                    if ((temp28 & ~1U) - 134810378U < 90U)
                    {
                        throw JumpError("InitBulkItem", 134810465U + 1, temp28);
                    }
                    IndirectJump(ctx, temp28);
                }
            }
        }
        /// <summary>
        /// Builds the 3-byte item at R0 from the bulk item at R1, whose byte 0 is the id and byte 1
        /// the count. A zero id clears the item. Otherwise byte 0 gets 1, byte 2 gets the id, and
        /// byte 1 gets the stored count for thrown items, category 6 and id 124, else 0.
        /// </summary>
        public static void BulkItemToItem(RecompContext ctx)
        {
            // Return address without the Thumb bit, used at exit to detect a plain return.
            var addr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            var temp__0 = ctx.R13;
            Memory.Write32(temp__0 - (uint)16U, ctx.R4);
            Memory.Write32(temp__0 - (uint)16U + 4, ctx.R5);
            Memory.Write32(temp__0 - (uint)16U + 8, ctx.R6);
            Memory.Write32(temp__0 - (uint)16U + 12, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((temp__0 - (uint)16U), 4);
            ctx.R13 = (uint)(temp__0 - (uint)16U);
            // R4 keeps the destination item pointer and R5 the source bulk-item pointer, since the
            // calls overwrite R0 and R1.
            ctx.R4 = (uint)(ctx.R0);
            ctx.R5 = (uint)(ctx.R1);
            // The id is byte 0 of the bulk item. R1 keeps it for the store into item byte 2.
            ctx.R1 = Memory.Read8(ctx.R5, 671098880U);
            ctx.R0 = (uint)(ctx.R1);
            {
                var temp0 = ctx.R0;
                var temp1 = 0U;
                var temp2 = temp0 - temp1;
                ctx.N = (int)(temp2) < 0;
                ctx.Z = temp2 == 0;
                ctx.C = temp0 >= temp1;
                ctx.V = (int)((temp0 ^ temp1) & (temp0 ^ temp2)) < 0;
                // A zero id goes to the stores before label2, where R0 (still 0) clears the item.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 2, 0);
                    var temp17 = 1U;
                    ctx.N = (int)(temp17) < 0;
                    ctx.Z = temp17 == 0;
                    ctx.R0 = (uint)(temp17);
                    Memory.Write8(ctx.R4, (byte)(ctx.R0));
                    Memory.Write8(ctx.R4 + 2, (byte)(ctx.R1));
                    // The id is read back from item byte 2 to serve as the argument. It equals the
                    // byte just stored.
                    ctx.R0 = Memory.Read8(ctx.R4 + 2, 4285661041U);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(134810495 | 1);
                    IsThrownItem(ctx);
                    if (IsUnwinding && !TryResumeAt(134810494U))
                    {
                        return;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    // The IsThrownItem result byte stays in R6 for the zero-count store at label1.
                    ctx.R6 = (uint)(ctx.R0 >> 24);
                    {
                        var temp3 = ctx.R6;
                        var temp4 = 0U;
                        var temp5 = temp3 - temp4;
                        ctx.N = (int)(temp5) < 0;
                        ctx.Z = temp5 == 0;
                        ctx.C = temp3 >= temp4;
                        ctx.V = (int)((temp3 ^ temp4) & (temp3 ^ temp5)) < 0;
                        // Zero means not thrown, so the category and the id decide whether the
                        // count is copied.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                            // The id is re-read from the item because the call overwrote R0.
                            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4163041314U);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)(134810509 | 1);
                            GetItemCategory(ctx);
                            if (IsUnwinding && !TryResumeAt(134810508U))
                            {
                                return;
                            }
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            ctx.R0 >>= 24;
                            {
                                var temp6 = ctx.R0;
                                var temp7 = 6U;
                                var temp8 = temp6 - temp7;
                                ctx.N = (int)(temp8) < 0;
                                ctx.Z = temp8 == 0;
                                ctx.C = temp6 >= temp7;
                                ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
                                // Category 6 copies the stored count.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    goto label0;
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    // Any other category still copies the count when the id is
                                    // 124. Every other id falls to label1.
                                    ctx.R0 = Memory.Read8(ctx.R4 + 2, 3506622722U);
                                    var temp9 = ctx.R0;
                                    var temp10 = 124U;
                                    var temp11 = temp9 - temp10;
                                    ctx.N = (int)(temp11) < 0;
                                    ctx.Z = temp11 == 0;
                                    ctx.C = temp9 >= temp10;
                                    ctx.V = (int)((temp9 ^ temp10) & (temp9 ^ temp11)) < 0;
                                    if (ctx.Z)
                                    {
                                        goto label0;
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        goto label1;
                                    }
                                }
                            }
                        // Copies bulk byte 1, the count, into item byte 1 unchanged.
                        label0:
                            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                            ctx.R0 = Memory.Read8(ctx.R5 + 1, 3758415876U);
                            Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label2;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // Thrown items keep the stored count.
                            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                            ctx.R0 = Memory.Read8(ctx.R5 + 1, 3758415876U);
                            Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label2;
                        }
                    label1:
                        Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                        // R6 is the IsThrownItem result byte. It is 0 when arriving from the id
                        // check.
                        Memory.Write8(ctx.R4 + 1, (byte)ctx.R6);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label2;
                    }
                }
                // R0 is 0 here, so bytes 2, 1 and 0 of the item are cleared.
                Scheduler.Cycles += ROMFetch(0, 1, 0, 2, 0);
                Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);
                Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
                Memory.Write8(ctx.R4, (byte)ctx.R0);
            // Epilogue: restores R4-R6, pops the return address into R0, and returns or jumps.
            label2:
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                var temp12 = ctx.R13;
                var temp13 = (uint)(temp12 + 0);
                ctx.R4 = Memory.Read32(temp13, 1191200512U);
                ctx.R5 = Memory.Read32(temp13 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(temp13 + 8, 1191200512U);
                Scheduler.Cycles -= SequentialSaving((temp12 + 0), 3);
                ctx.R13 = (uint)(temp12 + 12);
                var temp14 = ctx.R13;
                var temp15 = (uint)(temp14 + 0);
                ctx.R0 = Memory.Read32(temp15, 3036722432U);
                ctx.R13 = (uint)(temp14 + 4);
                var temp16 = ctx.R0;
                Scheduler.Cycles += JumpCycles(temp16, (temp16 & 1) != 0);
                if ((temp16 & ~1U) != addr)
                {
                    // Targets in [134810470, 134810544), which contains this method's resume
                    // addresses, throw JumpError. Other mismatched targets go to IndirectJump.
                    if ((temp16 & ~1U) - 134810470U < 74U)
                    {
                        throw JumpError("BulkItemToItem", 134810541U + 1, temp16);
                    }
                    IndirectJump(ctx, temp16);
                }
            }
        }
    }
}
