/*
 * Runs three ARM Thumb routines against a shared RecompContext. Each one saves registers on the
 * emulated stack at R13, adds its cost to Scheduler.Cycles and runs pending events whenever the
 * count reaches Scheduler.NextEvent. Each calls other Funcs routines by setting R14 and returns
 * its result in R0. MoveMatchesBideClassStatus and IsChargingAnyTwoTurnMove first ask
 * EntityIsValid about the entity in R0, then scan a table with 4-byte entries against the byte at
 * offset 192 of the block that the entity's word at +112 points to, and return 1 or 0. sub_8057144
 * walks 20 list entries and gathers up to 80 slot pointers into a stack array, keeping only slots
 * for which MoveRequiresCharging returns zero. It then returns the halfword at +2 of the slot
 * DungeonRandInt picks, or 355 if none were gathered.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void MoveMatchesBideClassStatus(RecompContext ctx)
        {
            // The caller's link address with bit 0, the Thumb state bit, cleared. The epilogue
            // compares the popped return address against it to choose between a plain C# return
            // and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;

            // Charges the fetch cost of the entry instructions first, then services any scheduler
            // event that has come due, so timed events stay in step with the instruction stream.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4, R5 and R14 as one 12-byte block, lowest register at the lowest address.
            // The epilogue pops them in the same layout.
            uint spill = ctx.R13;
            ctx.R13 = spill - 12;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);

            // The three words are stored sequentially, so the cheaper sequential access is
            // refunded after the per-access cost charged above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);

            {
                // R4 keeps the entity pointer and R5 the move pointer across the call, because
                // EntityIsValid may overwrite R0 to R3. Adding zero only sets flags: C and V
                // always come out clear, while N and Z follow R1.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1 + 0;
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0;
                ctx.C = ctx.R5 < ctx.R1;
                ctx.V = ((ctx.R1 ^ ctx.R5) & (0 ^ ctx.R5) & 0x80000000) != 0;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // R14 holds the continuation address with bit 0 set, and TryResumeAt gets the same
            // address with bit 0 clear. If an unwind is in progress and cannot resume here, this
            // routine returns at once and leaves the unwind to propagate upward.
            ctx.R14 = 134574263;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134574262))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                // Only the low byte of EntityIsValid's result counts. Shifting left by 24 discards
                // the rest, so for example 0x100 tests as zero and 0x101 as nonzero.
                ctx.R0 <<= 24;
                uint cmpResult = ctx.R0 - 0;
                ctx.Z = cmpResult == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
            }
            bool matched = false;
            // An entity that fails the check skips the table scan entirely, so matched stays false
            // and the routine returns 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);

                // R0 takes the word at entity+112 as the base of a block, and R4 points at that
                // block's byte at offset 192, the value matched against each table entry. R3
                // counts entries and R2 walks the table starting at 135293428.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 0x4A0A4A0A);
                ctx.R3 = 0;
                ctx.R2 = 135293428;
                ctx.R4 = ctx.R0;
                ctx.R4 = ctx.R4 + 192;

                // Each table entry is 4 bytes, with a halfword key at +0 and a byte at +2. The
                // loop stops on a zero key, on a full match, or after 100 entries.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    // Checking events on every pass lets a long scan still deliver due events on
                    // time.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // A zero halfword marks the end of the table and ends the scan without a
                    // match.
                    ctx.R1 = Loads.Halfword(ctx.R2, 0xD00AD00A);
                    {
                        uint cmpResult = ctx.R1 - 0;
                        ctx.Z = cmpResult == 0;
                        ctx.C = ctx.R1 >= 0;
                        ctx.V = ((ctx.R1 ^ 0) & (ctx.R1 ^ cmpResult) & 0x80000000) != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    // Compares the halfword at move+2 with the entry key. Only when they are equal
                    // is the entry's byte at +2 checked against the byte at offset 192.
                    ctx.R0 = Loads.Halfword(ctx.R5 + 2, 0xD103D103);
                    {
                        uint cmpResult = ctx.R0 - ctx.R1;
                        ctx.Z = cmpResult == 0;
                    }
                    if (!(ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

                        ctx.R0 = Memory.Read8(ctx.R4, 0x42884288);
                        ctx.R1 = Memory.Read8(ctx.R2 + 2, 0xD0EED0EE);
                        {
                            uint cmpResult = ctx.R0 - ctx.R1;
                            ctx.Z = cmpResult == 0;
                            ctx.C = ctx.R0 >= ctx.R1;
                            ctx.V = ((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
                        }
                        // Both the key and the byte agreed, so the scan ends with a match.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            matched = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                    // Advances to the next 4-byte entry. The signed greater-than test ends the
                    // loop once R3 exceeds 99: starting from 0, the check after entry 99 sees R3 =
                    // 100 and stops, so at most 100 entries are read.
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R3 = ctx.R3 + 1;
                    {
                        int cmpResult = (int)(ctx.R3 - 99);
                        ctx.N = cmpResult < 0;
                        ctx.Z = cmpResult == 0;
                        ctx.C = ctx.R3 >= 99;
                        ctx.V = ((ctx.R3 ^ 99) & (ctx.R3 ^ (uint)cmpResult) & 0x80000000) != 0;
                    }
                    if (!(ctx.Z) && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Both outcomes set R0 to 1 or 0 and update N and Z as a move-immediate would; C and V
            // keep whatever the last compare left.
            if (matched)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                {
                    ctx.N = (int)(1) < 0;
                    ctx.Z = (1) == 0;
                    ctx.R0 = 1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                {
                    ctx.N = (int)(0) < 0;
                    ctx.Z = (0) == 0;
                    ctx.R0 = 0;
                }
            }

            // Pops R4 and R5, then pops the saved link word into R1 rather than straight into the
            // program counter, so it can be checked below.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            ctx.R1 = Memory.Read32(ctx.R13, 0x69F469F4);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Usually R1 equals the entry link and the C# method simply returns. Any other target
            // goes through IndirectJump, except one inside the 70-byte window starting at
            // 134574254. The unsigned subtraction wraps lower addresses to large values, so only
            // targets from 134574254 up to 134574323 raise JumpError.
            if ((ctx.R1 & ~1u) != returnAddress)
            {
                if ((ctx.R1 & ~1u) - 134574254 < 70)
                {
                    throw Recomp.JumpError("MoveMatchesBideClassStatus", 134574318, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        public static void IsChargingAnyTwoTurnMove(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4 to R7 and R14 as a 20-byte block, because R4, R6 and R7 hold values that
            // must survive the EntityIsValid call.
            uint spill = ctx.R13;
            ctx.R13 = spill - 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            {
                // R4 keeps the entity pointer. R1 is reduced to its low byte in R7 by shifting
                // left and then right by 24. C takes bit 23 of the shifted value, the last bit a
                // logical right shift by 24 pushes out.
                ctx.R4 = ctx.R0 + 0;
                ctx.V = ((ctx.R0 ^ ctx.R4) & (0 ^ ctx.R4) & 0x80000000) != 0;
                ctx.R1 = ctx.R1 << 24;
                uint r1_7 = ctx.R1 >> 24;
                ctx.N = (int)r1_7 < 0;
                ctx.Z = r1_7 == 0;
                ctx.C = (ctx.R1 & 0x00800000) != 0;
                ctx.R7 = r1_7;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Same continuation and unwind handling as in the routine above.
            ctx.R14 = 134574337;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134574336))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                // Low-byte test of the validity result, as above. An invalid entity goes straight
                // to returning 0.
                ctx.R0 <<= 24;
                uint cmpResult = ctx.R0 - 0;
                ctx.Z = cmpResult == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
            }
            bool charging = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);

                // R3 is the word at entity+112, and R6 points at that block's byte at offset 192.
                // R4 is no longer needed as the entity pointer and becomes the entry counter. R2
                // walks a table from 135293468 in 4-byte steps, reading only the first byte of
                // each entry.
                ctx.R3 = Loads.Word(ctx.R4 + 112, 0x1C1E1C1E);
                ctx.R4 = 0;
                ctx.R6 = ctx.R3;
                ctx.R6 = ctx.R6 + 192;
                ctx.R2 = 135293468;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // A zero byte ends the scan and leads to 0 without the R7 check further down.
                    ctx.R1 = Memory.Read8(ctx.R2, 0xD012D012);
                    {
                        uint cmpResult = ctx.R1 - 0;
                        ctx.Z = cmpResult == 0;
                        ctx.C = ctx.R1 >= 0;
                        ctx.V = ((ctx.R1 ^ 0) & (ctx.R1 ^ cmpResult) & 0x80000000) != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                    // R5 is recomputed to the same address as R6 on each pass, and the post-loop
                    // check reads it. An entry whose byte equals the byte at offset 192 makes the
                    // result 1.
                    ctx.R0 = Memory.Read8(ctx.R6, 0x35C035C0);
                    ctx.R5 = ctx.R3;
                    ctx.R5 = ctx.R5 + 192;
                    {
                        uint cmpResult = ctx.R0 - ctx.R1;
                        ctx.Z = cmpResult == 0;
                        ctx.C = ctx.R0 >= ctx.R1;
                        ctx.V = ((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        charging = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                    // Same count limit as the first routine: the loop exits once R4 exceeds 99,
                    // after at most 100 entries.
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R4 = ctx.R4 + 1;
                    {
                        int cmpResult = (int)(ctx.R4 - 99);
                        ctx.N = cmpResult < 0;
                        ctx.Z = cmpResult == 0;
                        ctx.V = ((ctx.R4 ^ 99) & (ctx.R4 ^ (uint)cmpResult) & 0x80000000) != 0;
                    }
                    if (!(ctx.Z) && ctx.N == ctx.V)
                    {
                        // Only this exit, reached after 100 nonzero entries with no equal byte,
                        // consults R7. If R7 is zero the result is 0; otherwise the byte at offset
                        // 192 is compared with 11, and equality gives 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        {
                            uint cmpResult = ctx.R7 - 0;
                            ctx.Z = cmpResult == 0;
                            ctx.C = ctx.R7 >= 0;
                            ctx.V = ((ctx.R7 ^ 0) & (ctx.R7 ^ cmpResult) & 0x80000000) != 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                            ctx.R0 = Memory.Read8(ctx.R5, 0xD104D104);
                            {
                                uint cmpResult = ctx.R0 - 11;
                                ctx.Z = cmpResult == 0;
                                ctx.C = ctx.R0 >= 11;
                                ctx.V = ((ctx.R0 ^ 11) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
                            }
                            if (!(ctx.Z))
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                charging = true;
                            }
                        }
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // R0, N and Z are set the same way as in the first routine's result step.
            if (charging)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    ctx.N = (int)(1) < 0;
                    ctx.Z = (1) == 0;
                    ctx.R0 = 1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                {
                    ctx.N = (int)(0) < 0;
                    ctx.Z = (0) == 0;
                    ctx.R0 = 0;
                }
            }

            // Restores R4 to R7 from the 20-byte block and pops the link word into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R1 = Memory.Read32(ctx.R13, 0xB5F0B5F0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Same return check as above, with a 78-byte window starting at 134574326.
            if ((ctx.R1 & ~1u) != returnAddress)
            {
                if ((ctx.R1 & ~1u) - 134574326 < 78)
                {
                    throw Recomp.JumpError("IsChargingAnyTwoTurnMove", 134574402, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        public static void sub_8057144(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4 to R7 and R14, then copies R8 and R9 through R6 and R7 and pushes them
            // too, because a Thumb push reaches only the low registers. R9 will hold the argument
            // and R8 the outer index across calls.
            uint spill = ctx.R13;
            ctx.R13 = spill - 20;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint spill2 = ctx.R13;
            ctx.R13 = spill2 - 8;
            Memory.Write32(ctx.R13, ctx.R6);
            Memory.Write32(ctx.R13 + 4, ctx.R7);

            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);

            // Reserves 324 bytes: an array of up to 80 word slots from SP+0 to SP+319, plus a word
            // at SP+320 that keeps R2 across the MoveRequiresCharging call. R9 keeps the argument,
            // R7 counts collected pointers and R5 is the outer index.
            ctx.R13 = ctx.R13 - 324;
            ctx.R9 = ctx.R0;
            ctx.R7 = 0;
            ctx.R5 = 0;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Reads the pointer stored at 33797144 and indexes a word array 79308 bytes past
                // it by R5*4. R4 becomes the entry for this pass and is also passed to
                // EntityIsValid in R0.
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A1F4A1F);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79308;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7EDF7ED);
                {
                    uint cmpResult = ctx.R4 + 0;
                    ctx.N = (int)(cmpResult) < 0;
                    ctx.Z = cmpResult == 0;
                    ctx.C = cmpResult < ctx.R4;
                    ctx.V = ((ctx.R4 ^ cmpResult) & (0 ^ cmpResult) & 0x80000000) != 0;
                    ctx.R0 = cmpResult;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 134574441;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134574440))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                // The low byte of the validity result decides the branch. R5 is incremented before
                // the branch and copied to R8, because the inner loop reuses R5 as a slot pointer.
                ctx.R0 <<= 24;
                ctx.R5 = ctx.R5 + 1;
                ctx.R8 = ctx.R5;
                {
                    uint cmpResult = ctx.R0 - 0;
                    ctx.Z = cmpResult == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);

                    // R5 and R4 both point 280 bytes (140 shifted left once) into the block at
                    // entity+112. R2 is the next free array slot, at SP + R7*4. R6 starts at 3 and
                    // counts down over 8-byte slots.
                    ctx.R0 = Loads.Word(ctx.R4 + 112, 0x00490049);
                    ctx.R1 = 140;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R5 = ctx.R0 + ctx.R1;
                    ctx.R4 = ctx.R5;
                    ctx.R0 = ctx.R7 << 2;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R6 = 3;
                    // R6 takes the values 3, 2, 1 and 0, and each is processed. After the last
                    // pass R6 becomes -1, the signed less-than test succeeds and the loop ends, so
                    // four slots are visited for each valid entry.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        // Slots whose first byte has bit 0 clear are skipped.
                        ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint cmpResult = ctx.R0 - 0;
                            ctx.N = (int)(cmpResult) < 0;
                            ctx.Z = cmpResult == 0;
                            ctx.C = ctx.R0 >= 0;
                            ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ cmpResult) & 0x80000000) != 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);

                            // Calls MoveRequiresCharging with the saved argument in R0 and the
                            // slot's halfword at +2 in R1. R2 is stored at SP+320 first because
                            // the call may overwrite it, and it is reloaded afterwards.
                            ctx.R1 = Loads.Halfword(ctx.R4 + 2, 0x92509250);
                            ctx.R0 = ctx.R9;
                            Memory.Write32(ctx.R13 + 320, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            ctx.R14 = 134574489;
                            Funcs.MoveRequiresCharging(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134574488))
                            {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);

                            ctx.R0 <<= 24;
                            ctx.R2 = Loads.Word(ctx.R13 + 320, 0xD106D106);
                            {
                                uint cmpResult = ctx.R0 - 0;
                                ctx.Z = cmpResult == 0;
                            }
                            // A slot is collected only if the call's low byte is zero, its
                            // halfword at +2 is not 138, and R7 has not passed the limit below.
                            if (!(ctx.Z))
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                                ctx.R0 = Loads.Halfword(ctx.R4 + 2, 0xD003D003);
                                {
                                    uint cmpResult = ctx.R0 - 138;
                                    ctx.Z = cmpResult == 0;
                                }
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                    {
                                        // The signed greater-than test skips the store once R7
                                        // exceeds 79. Stores happen for R7 = 0 to 79, so at most
                                        // 80 slots (320 bytes) are filled, which stays below the
                                        // R2 spill word at SP+320.
                                        int cmpResult = (int)(ctx.R7 - 79);
                                        ctx.N = cmpResult < 0;
                                        ctx.Z = cmpResult == 0;
                                        ctx.V = ((ctx.R7 ^ 79) & (ctx.R7 ^ (uint)cmpResult) & 0x80000000) != 0;
                                    }
                                    if (!(ctx.Z) && ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);

                                        // Stores the slot's address, not its halfword; the
                                        // halfword is read from it only after a slot has been
                                        // picked.
                                        Memory.Write32(ctx.R2, ctx.R5);
                                        ctx.R2 = ctx.R2 + 4;
                                        ctx.R7 = ctx.R7 + 1;
                                    }
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                        // R4 and R5 move together to the next 8-byte slot.
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R5 = ctx.R5 + 8;
                        ctx.R6 = ctx.R6 - 1;
                        {
                            int cmpResult = (int)(ctx.R6 - 0);
                            ctx.N = cmpResult < 0;
                            ctx.V = ((ctx.R6 ^ 0) & (ctx.R6 ^ (uint)cmpResult) & 0x80000000) != 0;
                        }
                        if (ctx.N != ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // Restores the outer index from R8. The loop ends once the index exceeds 19, so
                // entries 0 to 19, twenty in all, are examined.
                ctx.R5 = ctx.R8;
                {
                    int cmpResult = (int)(ctx.R5 - 19);
                    ctx.N = cmpResult < 0;
                    ctx.Z = cmpResult == 0;
                    ctx.V = ((ctx.R5 ^ 19) & (ctx.R5 ^ (uint)cmpResult) & 0x80000000) != 0;
                }
                if (!(ctx.Z) && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            {
                uint cmpResult = ctx.R7 - 0;
                ctx.N = (int)(cmpResult) < 0;
                ctx.Z = cmpResult == 0;
                ctx.C = ctx.R7 >= 0;
                ctx.V = ((ctx.R7 ^ 0) & (ctx.R7 ^ cmpResult) & 0x80000000) != 0;
            }
            // With nothing collected the result is 355, and DungeonRandInt is not called.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);

                ctx.R0 = 355;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                {
                    // R0 = R7, the number of collected pointers, becomes DungeonRandInt's
                    // argument. Adding zero leaves C and V clear.
                    uint spill3 = ctx.R7;
                    uint cmpResult = spill3 + 0;
                    ctx.N = (int)(cmpResult) < 0;
                    ctx.Z = cmpResult == 0;
                    ctx.C = cmpResult < spill3;
                    ctx.V = ((spill3 ^ cmpResult) & (0 ^ cmpResult) & 0x80000000) != 0;
                    ctx.R0 = cmpResult;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 134574537;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134574536))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);

                {
                    // DungeonRandInt's result is multiplied by 4 and added to SP to index the
                    // pointer array, and C takes bit 30, the last bit shifted out. The chosen
                    // slot's halfword at +2 becomes the return value; for example, a result of 2
                    // reads the pointer at SP+8.
                    uint spill7 = ctx.R0;
                    ctx.R0 = spill7 << 2;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = (spill7 & 0x40000000) != 0;
                }
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R0 = Loads.Word(ctx.R0, 0xE005E005);
                ctx.R0 = Loads.Halfword(ctx.R0 + 2, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // Drops the 324-byte frame, pops the saved R8 and R9 through R3 and R4, then restores
            // R4 to R7 and pops the link word into R1. This order mirrors the pushes and must stay
            // in step with them.
            ctx.R13 = ctx.R13 + 324;
            ctx.R3 = Memory.Read32(ctx.R13, 0x46A146A1);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R1 = Memory.Read32(ctx.R13, 0x01630163);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Same return check as above, with a 170-byte window starting at 134574406.
            if ((ctx.R1 & ~1u) != returnAddress)
            {
                if ((ctx.R1 & ~1u) - 134574406 < 170)
                {
                    throw Recomp.JumpError("sub_8057144", 134574570, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
