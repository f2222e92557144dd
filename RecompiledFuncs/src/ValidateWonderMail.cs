/*
 * Checks a record whose address arrives in R0 against a fixed series of field tests and returns 1
 * in R0 if every test passes, or 0 at the first one that fails. The work runs on an emulated Thumb
 * CPU: registers and flags live in the RecompContext, the stack lives in emulated memory, and each
 * step adds its cost to Scheduler.Cycles. The record pointer stays in R5 for the whole method,
 * while R0 carries each helper's argument and result. Each helper is called with a return address
 * in R14 and then checked for an unwind in progress. Every path ends in one shared epilogue that
 * restores R4–R6 and branches to the saved return address.
 */
using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Bit 0 of R14 is the Thumb-state marker, so it is cleared here. The result is compared at
        /// the end with the address popped from the stack to decide whether a plain C# return is
        /// enough.
        /// </summary>
        public static void ValidateWonderMail(RecompContext ctx) { // Address 80959DE
            uint return_addr = ctx.R14 & 0xFFFFFFFE;
            // Charges the cost of the push below. If the total has reached the scheduler's next
            // event, pending events are handled before any register or memory state changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 as four words, lowest address first, starting 16 bytes
            // below the current stack pointer. The epilogue pops them back in the same order. SP
            // itself drops only after all four writes, so the layout matches a single push of four
            // registers.
            uint sp = (uint)(ctx.R13 - 16);
            Memory.Write32(sp + 0, (uint)ctx.R4);
            Memory.Write32(sp + 4, (uint)ctx.R5);
            Memory.Write32(sp + 8, (uint)ctx.R6);
            Memory.Write32(sp + 12, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 -= 16;
            // R5 keeps the record pointer for the rest of the method, because R0 is overwritten by
            // every load and by every helper's result.
            ctx.R5 = ctx.R0;
            // The byte at offset 1 of the record decides two later branches: a value of 4 triggers
            // the GetMaxItemsAllowed check, and a value of 3 triggers the lookup near the end.
            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 1), 3640711424);
            {
                // Sets the flags the way a compare does, by subtracting: Z when the values are
                // equal, C when there is no borrow (c >= v unsigned), and V for signed overflow. N
                // is not computed in this block because the branch that follows reads only C and
                // Z.
                uint c = (uint)ctx.R0;
                uint v = (uint)(4);
                uint r = (uint)(c - v);
                ctx.Z = r == 0;
                ctx.C = c >= v;
                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
            }
            // !C || Z is the unsigned "lower or same" test, so offset-1 values 0 to 4 continue.
            // For example, 5 gives C set and Z clear, which leads to ReturnFalse.
            if (!ctx.C || ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // From here until ReturnFalse, a branch that fails a test either jumps to
                // ReturnFalse or drops through the nested blocks to it. Both ways cost cycles
                // first.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares the same byte with 4 again, this time for equality alone.
                uint c = (uint)ctx.R0;
                uint v = (uint)(4);
                uint r = (uint)(c - v);
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = c >= v;
                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
            }
            // Any offset-1 value other than 4 skips the item-count check below.
            if (ctx.Z != true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The byte at offset 4 is the argument passed in R0 to GetMaxItemsAllowed.
                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 4), 4220648337);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The odd return address puts the Thumb bit in R14. TryResumeAt receives the same
                // address with that bit cleared.
                ctx.R14 = 134830579;
                Funcs.GetMaxItemsAllowed(ctx);
                // If an unwind is in progress and cannot resume at this point, the method returns
                // at once. It skips the epilogue, so SP and R4–R6 are left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830578))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Tests all 32 bits of R0, not only the low byte. A zero result from
                    // GetMaxItemsAllowed means failure.
                    uint c = (uint)ctx.R0;
                    uint v = (uint)(0);
                    uint r = (uint)(c - v);
                    ctx.Z = r == 0;
                    ctx.C = c >= v;
                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                }
                if (ctx.Z != true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnFalse;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte at offset 2 must be 9 or less, compared unsigned. For example, 9 passes (C
            // and Z both set) and 10 fails (C set, Z clear).
            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 2), 3640711424);
            {
                uint c = (uint)ctx.R0;
                uint v = (uint)(9);
                uint r = (uint)(c - v);
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = c >= v;
                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
            }
            if (!ctx.C || ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // Passes the byte at offset 4 to IsNotValidDungeon. A nonzero low byte in the result
            // means failure.
            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 4), 4289462187);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134830599;
            Funcs.IsNotValidDungeon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830598))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result in the flag test. For
            // example, 0x00000100 becomes 0 and counts as false, while 0x00000001 becomes
            // 0x01000000 and counts as true.
            ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
            {
                uint c = (uint)ctx.R0;
                uint v = (uint)(0);
                uint r = (uint)(c - v);
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = c >= v;
                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
            }
            if (ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0) + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // R4 keeps the byte at offset 5 across the call, and the byte at offset 4 is the
            // argument. The test below then requires offset 5 to be signed-less-than the value
            // GetDungeonFloorCount returns.
            ctx.R4 = Memory.Read8((uint)(ctx.R5 + 5), 4160419834);
            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 4), 4232182849);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134830615;
            Funcs.GetDungeonFloorCount(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830614))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Subtracts the returned count from the offset-5 byte. Only N, C and V are set,
                // because the signed "greater or equal" decision needs just N and V.
                uint a = (uint)ctx.R4;
                uint b = (uint)ctx.R0;
                uint c = (uint)(a - b);
                ctx.N = ((int)c) < 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
            }
            // N == V means R4 >= R0 signed, which leads to failure. For example, offset 5 = 3 with
            // a count of 3 fails, and offset 5 = 2 with a count of 3 continues.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Keeps the address of offset 4 in R4 and copies it into R0 by adding zero. The
                // add also sets the flags, which the next step does not read.
                ctx.R4 = (uint)(ctx.R5) + 4;
                {
                    uint a = (uint)ctx.R4;
                    uint b = (uint)(0);
                    uint c = (uint)(a + b);
                    ctx.N = ((int)c) < 0;
                    ctx.Z = c == 0;
                    ctx.C = c < a;
                    ctx.V = (((a ^ c) & (b ^ c)) >> 31) == 1;
                    ctx.R0 = (uint)(c);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830627;
                // Receives the address of offset 4 rather than its byte value. A zero low byte in
                // the result is the only outcome that continues.
                Funcs.sub_809017C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830626))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                // R6 holds the offset-4 address until the sub_803C1D0 call near the end. That call
                // reads it back, so R6 is expected to keep this value across every helper call in
                // between.
                ctx.R6 = (uint)(ctx.R4);
                {
                    uint c = (uint)ctx.R0;
                    uint v = (uint)(0);
                    uint r = (uint)(c - v);
                    ctx.Z = r == 0;
                    ctx.C = c >= v;
                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                }
                if (ctx.Z != true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = (uint)(12);
                    // Reads the halfword at offset 12 as a signed value, sign-extended to 32 bits,
                    // so 0xFFFF becomes 0xFFFFFFFF (-1).
                    ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R1), 3497119857);
                    {
                        uint c = (uint)ctx.R0;
                        uint v = (uint)(0);
                        uint r = (uint)(c - v);
                        ctx.Z = r == 0;
                        ctx.C = c >= v;
                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                    }
                    // A zero halfword at offset 12 fails.
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        // R4 now holds 423. The offset-14 test further down compares against R4
                        // again, so it depends on R4 still holding 423 after the calls in between.
                        ctx.R4 = (uint)(0x000001A7 /* 423 */);
                        {
                            uint c = (uint)ctx.R0;
                            uint v = (uint)(ctx.R4);
                            uint r = (uint)(c - v);
                            ctx.N = (int)r < 0;
                            ctx.Z = r == 0;
                            ctx.C = c >= v;
                            ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                        }
                        // !Z && N == V is signed "greater than", so values above 423 fail. Because
                        // the compare is signed, a sign-extended negative value such as -1 gives N
                        // set and V clear and passes this test.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            ctx.R2 = (uint)(12);
                            ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                            ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 4271439512);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134830657;
                            // Calls GetBaseSpecies with the signed halfword at offset 12 in R0.
                            Funcs.GetBaseSpecies(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830656))
                            {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R2 = (uint)(12);
                            // The halfword is read again into R1 because R0 now holds the call's
                            // result. The result is then sign-extended from its low 16 bits so
                            // both sides have the same form. For example, 0x0000FFFF becomes
                            // 0xFFFFFFFF.
                            ctx.R1 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 335549440);
                            ctx.R0 = (uint)(((int)((ctx.R0 & 0xFFFFFFFF) << 16) >> 16));
                            {
                                uint c = (uint)ctx.R1;
                                uint v = (uint)(ctx.R0);
                                uint r = (uint)(c - v);
                                ctx.Z = r == 0;
                                ctx.C = c >= v;
                                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                            }
                            // The offset-12 value must equal what GetBaseSpecies returns for it.
                            // Any difference fails.
                            if (ctx.Z != true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                ctx.R1 = (uint)(12);
                                ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
                                ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R1), 4215601988);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134830677;
                                // Passes the same offset-12 value to sub_803C0DC. A zero low byte
                                // in the result fails, and a nonzero one continues.
                                Funcs.sub_803C0DC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830676))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                {
                                    uint c = (uint)ctx.R0;
                                    uint v = (uint)(0);
                                    uint r = (uint)(c - v);
                                    ctx.Z = r == 0;
                                    ctx.C = c >= v;
                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                }
                                if (ctx.Z == true)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R2 = (uint)(14);
                                    // Repeats the offset-12 sequence for the signed halfword at
                                    // offset 14: it must be nonzero, no greater than the 423 still
                                    // in R4, equal to its GetBaseSpecies result, and give a
                                    // nonzero low byte from sub_803C0DC.
                                    ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 3696876633);
                                    {
                                        uint c = (uint)ctx.R0;
                                        uint v = (uint)(ctx.R4);
                                        uint r = (uint)(c - v);
                                        ctx.N = (int)r < 0;
                                        ctx.Z = r == 0;
                                        ctx.C = c >= v;
                                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                    }
                                    if (!ctx.Z && ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                        ctx.R1 = (uint)(14);
                                        ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
                                        ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R1), 4270063235);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134830699;
                                        // The same GetBaseSpecies call as for offset 12, now with
                                        // the offset-14 halfword.
                                        Funcs.GetBaseSpecies(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830698))
                                        {
                                            return;
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                        ctx.R2 = (uint)(14);
                                        ctx.R1 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 335549440);
                                        ctx.R0 = (uint)(((int)((ctx.R0 & 0xFFFFFFFF) << 16) >> 16));
                                        {
                                            uint c = (uint)ctx.R1;
                                            uint v = (uint)(ctx.R0);
                                            uint r = (uint)(c - v);
                                            ctx.Z = r == 0;
                                            ctx.C = c >= v;
                                            ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                        }
                                        if (ctx.Z != true)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                            ctx.R1 = (uint)(14);
                                            ctx.N = ((int)ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
                                            ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R1), 4214225711);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134830719;
                                            // Same test as the earlier sub_803C0DC call, applied
                                            // to offset 14.
                                            Funcs.sub_803C0DC(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830718))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                            {
                                                uint c = (uint)ctx.R0;
                                                uint v = (uint)(0);
                                                uint r = (uint)(c - v);
                                                ctx.Z = r == 0;
                                                ctx.C = c >= v;
                                                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                            }
                                            if (ctx.Z == true)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                                // Subtracts 1 from the offset-1 byte and keeps only
                                                // the low 8 bits, so the single unsigned compare
                                                // below separates cases. For example, 0 becomes 255,
                                                // 1 becomes 0, 2 becomes 1, 3 becomes 2 and 4
                                                // becomes 3.
                                                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 1), 100664832);
                                                ctx.R0 = (uint)(ctx.R0) - 1;
                                                ctx.R0 = (uint)(((ctx.R0 & 0xFFFFFFFF) << 24) >> 24);
                                                {
                                                    uint c = (uint)ctx.R0;
                                                    uint v = (uint)(1);
                                                    uint r = (uint)(c - v);
                                                    ctx.N = (int)r < 0;
                                                    ctx.Z = r == 0;
                                                    ctx.C = c >= v;
                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                }
                                                // Results 0 and 1, meaning offset-1 values 1 and 2,
                                                // skip the next test. Offset-1 values 0, 3 and 4
                                                // require the halfwords at offsets 14 and 12 to be
                                                // equal.
                                                if (!ctx.C || ctx.Z == true)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                                    ctx.R2 = (uint)(14);
                                                    ctx.R1 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 1588092584);
                                                    ctx.R2 = (uint)(12);
                                                    ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ctx.R2), 3510423868);
                                                    {
                                                        uint c = (uint)ctx.R1;
                                                        uint v = (uint)(ctx.R0);
                                                        uint r = (uint)(c - v);
                                                        ctx.N = (int)r < 0;
                                                        ctx.Z = r == 0;
                                                        ctx.C = c >= v;
                                                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                    }
                                                    // Unequal halfwords jump straight to ReturnFalse.
                                                    // Equal ones continue to the item checks, as do the
                                                    // offset-1 values that skipped the test.
                                                    if (ctx.Z != true)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        goto ReturnFalse;
                                                    }
                                                }
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                                // The byte at offset 16 goes through three helpers
                                                // in turn: IsInvalidItemReward and IsThrownItem must
                                                // each return zero, and IsNotMoneyOrUsedTMItem must
                                                // return nonzero.
                                                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 16), 4207934159);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 134830755;
                                                Funcs.IsInvalidItemReward(ctx);
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830754))
                                                {
                                                    return;
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                {
                                                    uint c = (uint)ctx.R0;
                                                    uint v = (uint)(0);
                                                    uint r = (uint)(c - v);
                                                    ctx.N = (int)r < 0;
                                                    ctx.Z = r == 0;
                                                    ctx.C = c >= v;
                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                }
                                                // For IsInvalidItemReward, a nonzero low byte in the
                                                // result fails.
                                                if (ctx.Z != true)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                                    ctx.R0 = Memory.Read8((uint)(ctx.R5 + 16), 4292476889);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134830767;
                                                    Funcs.IsThrownItem(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830766))
                                                    {
                                                        return;
                                                    }
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                    {
                                                        uint c = (uint)ctx.R0;
                                                        uint v = (uint)(0);
                                                        uint r = (uint)(c - v);
                                                        ctx.N = (int)r < 0;
                                                        ctx.Z = r == 0;
                                                        ctx.C = c >= v;
                                                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                    }
                                                    // For IsThrownItem, a nonzero low byte in the result
                                                    // fails, the same sense as the previous check.
                                                    if (ctx.Z != true)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                                        ctx.R0 = Memory.Read8((uint)(ctx.R5 + 16), 4248173877);
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 134830779;
                                                        Funcs.IsNotMoneyOrUsedTMItem(ctx);
                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830778))
                                                        {
                                                            return;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                        {
                                                            uint c = (uint)ctx.R0;
                                                            uint v = (uint)(0);
                                                            uint r = (uint)(c - v);
                                                            ctx.Z = r == 0;
                                                            ctx.C = c >= v;
                                                            ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                        }
                                                        // For IsNotMoneyOrUsedTMItem the sense is reversed:
                                                        // a zero low byte fails.
                                                        if (ctx.Z == true)
                                                        {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                            // Only when the offset-1 byte equals 3 does the
                                                            // extra lookup below run. Every other value goes
                                                            // straight to the offset-17 checks.
                                                            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 1), 3506884870);
                                                            {
                                                                uint c = (uint)ctx.R0;
                                                                uint v = (uint)(3);
                                                                uint r = (uint)(c - v);
                                                                ctx.N = (int)r < 0;
                                                                ctx.Z = r == 0;
                                                                ctx.C = c >= v;
                                                                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                            }
                                                            if (ctx.Z != true)
                                                            {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else
                                                            {
                                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                                                                // Passes two arguments: the byte at offset 4 in R0
                                                                // and the byte at offset 16 in R1.
                                                                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 4), 4160550908);
                                                                ctx.R1 = Memory.Read8((uint)(ctx.R5 + 16), 4190763465);
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                ctx.R14 = 134830799;
                                                                Funcs.xxx_bit_lut_lookup_8091E50(ctx);
                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830798))
                                                                {
                                                                    return;
                                                                }
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                                {
                                                                    uint c = (uint)ctx.R0;
                                                                    uint v = (uint)(0);
                                                                    uint r = (uint)(c - v);
                                                                    ctx.Z = r == 0;
                                                                    ctx.C = c >= v;
                                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                }
                                                                // A zero low byte from xxx_bit_lut_lookup_8091E50
                                                                // jumps to ReturnFalse. Nonzero continues to the
                                                                // offset-17 checks.
                                                                if (ctx.Z == true)
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    goto ReturnFalse;
                                                                }
                                                            }
                                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                            // The byte at offset 17 is checked in three steps:
                                                            // equal to 4 fails, equal to 10 fails, and above 10
                                                            // (unsigned) fails. That leaves 0–3 and 5–9.
                                                            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 17), 3491614749);
                                                            {
                                                                uint c = (uint)ctx.R0;
                                                                uint v = (uint)(4);
                                                                uint r = (uint)(c - v);
                                                                ctx.Z = r == 0;
                                                                ctx.C = c >= v;
                                                                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                            }
                                                            if (ctx.Z == true)
                                                            {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else
                                                            {
                                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                {
                                                                    uint c = (uint)ctx.R0;
                                                                    uint v = (uint)(10);
                                                                    uint r = (uint)(c - v);
                                                                    ctx.Z = r == 0;
                                                                    ctx.C = c >= v;
                                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                }
                                                                if (ctx.Z == true)
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                                else
                                                                {
                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                                    {
                                                                        uint c = (uint)ctx.R0;
                                                                        uint v = (uint)(10);
                                                                        uint r = (uint)(c - v);
                                                                        ctx.N = (int)r < 0;
                                                                        ctx.Z = r == 0;
                                                                        ctx.C = c >= v;
                                                                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                    }
                                                                    // C && !Z is unsigned "higher". Since 10 itself was
                                                                    // already rejected, this catches 11 to 255.
                                                                    if (ctx.C && !ctx.Z)
                                                                    {
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    }
                                                                    else
                                                                    {
                                                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                                                        // The byte at offset 18 must give a zero low byte
                                                                        // from IsInvalidItemReward, the same rule as offset
                                                                        // 16.
                                                                        ctx.R0 = Memory.Read8((uint)(ctx.R5 + 18), 4205640364);
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        ctx.R14 = 134830825;
                                                                        Funcs.IsInvalidItemReward(ctx);
                                                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830824))
                                                                        {
                                                                            return;
                                                                        }
                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                        ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                                        {
                                                                            uint c = (uint)ctx.R0;
                                                                            uint v = (uint)(0);
                                                                            uint r = (uint)(c - v);
                                                                            ctx.Z = r == 0;
                                                                            ctx.C = c >= v;
                                                                            ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                        }
                                                                        if (ctx.Z != true)
                                                                        {
                                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                        }
                                                                        else
                                                                        {
                                                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                                            // The byte at offset 19 must be 57 or less, compared
                                                                            // unsigned. For example, 57 passes and 58 fails.
                                                                            ctx.R0 = Memory.Read8((uint)(ctx.R5 + 19), 3624982544);
                                                                            {
                                                                                uint c = (uint)ctx.R0;
                                                                                uint v = (uint)(57);
                                                                                uint r = (uint)(c - v);
                                                                                ctx.Z = r == 0;
                                                                                ctx.C = c >= v;
                                                                                ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                            }
                                                                            if (ctx.C && ctx.Z != true)
                                                                            {
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                            }
                                                                            else
                                                                            {
                                                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                                                                // The offset-17 byte is read again because R0 was
                                                                                // overwritten by the calls since the first read.
                                                                                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 17), 3507671314);
                                                                                {
                                                                                    uint c = (uint)ctx.R0;
                                                                                    uint v = (uint)(9);
                                                                                    uint r = (uint)(c - v);
                                                                                    ctx.N = (int)r < 0;
                                                                                    ctx.Z = r == 0;
                                                                                    ctx.C = c >= v;
                                                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                                }
                                                                                // Any offset-17 value other than 9 has now passed
                                                                                // every test and returns 1 at once. Only 9 continues
                                                                                // to the further checks below.
                                                                                if (ctx.Z != true)
                                                                                {
                                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                    goto ReturnTrue;
                                                                                }
                                                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                                                                ctx.R0 = Memory.Read8((uint)(ctx.R5 + 19), 4246404378);
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                ctx.R14 = 134830849;
                                                                                // Calls GetFriendAreaUnlockCondition with the
                                                                                // offset-19 byte.
                                                                                Funcs.GetFriendAreaUnlockCondition(ctx);
                                                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830848))
                                                                                {
                                                                                    return;
                                                                                }
                                                                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                                                // Zero-extends the low byte of the result before
                                                                                // comparing it with 2. For example, 0x00000102
                                                                                // becomes 2 and passes. Any result other than 2
                                                                                // fails.
                                                                                ctx.R0 = (uint)(((ctx.R0 & 0xFFFFFFFF) << 24) >> 24);
                                                                                {
                                                                                    uint c = (uint)ctx.R0;
                                                                                    uint v = (uint)(2);
                                                                                    uint r = (uint)(c - v);
                                                                                    ctx.Z = r == 0;
                                                                                    ctx.C = c >= v;
                                                                                    ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                                }
                                                                                if (ctx.Z != true)
                                                                                {
                                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                }
                                                                                else
                                                                                {
                                                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                                                    // R1 gets the offset-1 byte. R0 gets the offset-4
                                                                                    // address saved in R6, copied by adding zero.
                                                                                    ctx.R1 = Memory.Read8((uint)(ctx.R5 + 1), 4154914726);
                                                                                    {
                                                                                        uint a = (uint)ctx.R6;
                                                                                        uint b = (uint)(0);
                                                                                        uint c = (uint)(a + b);
                                                                                        ctx.N = ((int)c) < 0;
                                                                                        ctx.Z = c == 0;
                                                                                        ctx.C = c < a;
                                                                                        ctx.V = (((a ^ c) & (b ^ c)) >> 31) == 1;
                                                                                        ctx.R0 = (uint)(c);
                                                                                    }
                                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                    ctx.R14 = 134830865;
                                                                                    Funcs.sub_803C1D0(ctx);
                                                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830864))
                                                                                    {
                                                                                        return;
                                                                                    }
                                                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                                    ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFF) << 24);
                                                                                    {
                                                                                        uint c = (uint)ctx.R0;
                                                                                        uint v = (uint)(0);
                                                                                        uint r = (uint)(c - v);
                                                                                        ctx.Z = r == 0;
                                                                                        ctx.C = c >= v;
                                                                                        ctx.V = (int)((c ^ v) & (c ^ r)) < 0;
                                                                                    }
                                                                                    // A nonzero low byte from sub_803C1D0 returns 1. A
                                                                                    // zero low byte drops through the nested blocks to
                                                                                    // ReturnFalse.
                                                                                    if (ctx.Z != true)
                                                                                    {
                                                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                                        goto ReturnTrue;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        // Reached by each goto ReturnFalse and by falling out of any failed nested branch. It
        // loads 0 and sets N and Z from it, as a flag-setting move would.
        ReturnFalse:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the ReturnTrue block so both results share one epilogue.
            goto Epilogue;
        // Reached only from the two goto ReturnTrue jumps: the one taken when the offset-17 byte
        // is not 9, and the one taken after a nonzero sub_803C1D0 result.
        ReturnTrue:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
        Epilogue:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, R5 and R6 back from the three lowest words of the block the prologue
            // pushed, then moves SP past them.
            ctx.R4 = (uint)(Memory.Read32((uint)(ctx.R13), 1191724808));
            ctx.R5 = (uint)(Memory.Read32((uint)(ctx.R13 + 4), 1191724808));
            ctx.R6 = (uint)(Memory.Read32((uint)(ctx.R13 + 8), 1191724808));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            // The saved R14 is popped into R1 rather than straight into the PC. It is then used as
            // the branch target, with bit 0 selecting the instruction set.
            ctx.R1 = (uint)(Memory.Read32((uint)(ctx.R13), 3052451312));
            ctx.R13 += 4;
            uint jump_addr = ctx.R1;
            // BranchExchange
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0U);
            // When the popped address matches the caller's return address (bit 0 ignored), the C#
            // return alone hands control back, so nothing else runs.
            if ((jump_addr & 0xFFFFFFFE) != return_addr)
            {
                // The range runs from the method's start address (the one in the address comment)
                // to 0x14A bytes past it. A return target inside it cannot be resumed from here,
                // so it raises JumpError.
                if ((jump_addr & 0xFFFFFFFE) >= 134830558 && (jump_addr & 0xFFFFFFFE) < (134830558 + 0x14A))
                    throw Recomp.JumpError("ValidateWonderMail", 134830886, jump_addr);
                // Any other mismatched target is passed to Recomp.IndirectJump along with the
                // current context.
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }
    }
}
