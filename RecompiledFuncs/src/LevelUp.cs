/*
 * Runs a level-up routine on the CPU state in ctx, with registers, NZCV flags and a stack in guest
 * memory. The routine first checks the low byte returned by EntityIsValid, then checks a byte of
 * the record found at R10+112 against 71 and 74. If both checks pass, it raises the byte at
 * record+9 one step at a time. It keeps going while the next value is at most 100 and the first
 * word GetLvlUpEntry leaves on the stack does not exceed the record's word at offset 24. Each step
 * adds entry fields to two halfwords and four byte stats, caps them at 999 and 255, may post a
 * message, and calls LoadIQSkills, sub_8079764 and sub_8072778. Every block charges
 * Scheduler.Cycles, and every call is followed by an unwinding check; R0 returns 1 if any step was
 * taken, else 0.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {

        public static partial class Original {
            public static void LevelUp(RecompContext ctx) {
                // This is read before any call overwrites R14. Bit 0, the Thumb state bit, is
                // cleared so the exit can compare the popped return address with it while ignoring
                // that bit.
                uint returnAddr = ctx.R14 & ~1u;
                // Each block charges Scheduler.Cycles up front through CPUTiming.ROMFetch. Once
                // the count reaches NextEvent, pending events are handled before the block's own
                // effects run.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 6, 6, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and the link register as five words below the stack pointer, lowest
                // register at the lowest address. The exit's last two pops read this 20-byte block
                // back in the same order.
                uint outerStack = ctx.R13;
                uint outerBase = outerStack - 20;
                Memory.Write32(outerBase, ctx.R4);
                Memory.Write32(outerBase + 4, ctx.R5);
                Memory.Write32(outerBase + 8, ctx.R6);
                Memory.Write32(outerBase + 12, ctx.R7);
                Memory.Write32(outerBase + 16, ctx.R14);
                // A burst of five stores costs less than five separate ones, so the saving
                // CPUTiming.SequentialSaving computes from the base address and word count is
                // taken off.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(outerBase, 5);
                ctx.R13 = outerStack - 20;
                // R8–R10 are saved by copying them into R5–R7 and pushing those, so the three
                // words at the new stack top hold R8, R9 and R10 in that order. The exit pops them
                // into R3–R5 and copies them back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint innerStack = ctx.R13;
                uint innerBase = innerStack - 12;
                Memory.Write32(innerBase, ctx.R5);
                Memory.Write32(innerBase + 4, ctx.R6);
                Memory.Write32(innerBase + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(innerBase, 3);
                ctx.R13 = innerStack - 12;
                // Reserves a 36-byte frame. Offsets 0–11 hold the buffer given to GetLvlUpEntry;
                // 12 holds incoming R0; 16 and 20 hold the low bytes of incoming R2 and R3; 24 is
                // the step-taken flag; 28 holds a halfword and 32 a word copied from the record.
                ctx.R13 = ctx.R13 - 36;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
                // R10 keeps the incoming R1 for the whole call. It is EntityIsValid's argument,
                // the R0 for several later calls, and the base the record pointer is read from.
                ctx.R10 = ctx.R1;
                // Shifting left and then logically right by 24 keeps only the low byte, so 0x1234
                // becomes 0x34. That byte is what the zero test on offset 16 later sees.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                Memory.Write32(ctx.R13 + 16, ctx.R2);
                ctx.R3 = ctx.R3 << 24;
                uint shiftedR3 = ctx.R3 >> 24;
                ctx.C = (ctx.R3 & 0x800000u) != 0;
                ctx.R3 = shiftedR3;
                Memory.Write32(ctx.R13 + 20, ctx.R3);
                // Clears the flag at offset 24. It becomes 1 after the first completed step and is
                // returned in R0 at the end.
                ctx.R0 = 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R13 + 24, ctx.R0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address with bit 0 set to mark Thumb state. Every
                // call below uses the same pattern, so R14 must stay exactly one above the value
                // passed to TryResumeAt.
                ctx.R14 = 134685687;
                Funcs.EntityIsValid(ctx);
                // If the callee began unwinding and this method cannot resume at the point after
                // the call, it returns at once and leaves registers and stack as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685686)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result counts. The shift left by 24 drops
                // the higher bits, so a result of 0x100 is treated as zero.
                ctx.R0 = ctx.R0 << 24;
                uint validDiff = ctx.R0 - 0;
                ctx.Z = validDiff == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ validDiff)) < 0;
                bool levelUpAllowed = false;
                // A zero byte skips all the work and ends with R0 = 0.
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 0, 3, 3, 3);
                    ctx.R1 = ctx.R10;
                    // R5 becomes the record pointer stored at R10+112 and stays fixed through the
                    // loop. Every later offset (2, 6, 9, 14, 16, 20–23, 24, 64) is relative to it.
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R1 + 112, 1579900459);
                    ctx.R0 = 2;
                    // The sign-extended halfword at record+2 is kept at offset 28 and passed as R1
                    // to each GetLvlUpEntry call.
                    ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 1772710313);
                    Memory.Write32(ctx.R13 + 28, ctx.R3);
                    // The word at record+24 is kept at offset 32 and serves as the bound each
                    // entry's first word is compared against.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 24, 472390696);
                    Memory.Write32(ctx.R13 + 32, ctx.R1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 64;
                    // If the byte at record+64 equals 74 or 71, the record is excluded; any other
                    // value lets the loop run.
                    ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                    uint speciesDiff = ctx.R0 - 74;
                    ctx.Z = speciesDiff == 0;
                    bool excluded;
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        excluded = true;
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint otherSpeciesDiff = ctx.R0 - 71;
                        ctx.Z = otherSpeciesDiff == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            excluded = false;
                        } else {
                            excluded = true;
                        }
                    }
                    // The two-way result is turned into R0 = 1 or 0 and then tested against zero,
                    // so levelUpAllowed ends up as the negation of excluded.
                    if (excluded) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint excludedDiff = ctx.R0 - 0;
                    ctx.Z = excludedDiff == 0;
                    ctx.C = ctx.R0 >= 0;
                    ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ excludedDiff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        levelUpAllowed = true;
                    }
                }
                if (!levelUpAllowed) {
                    // R0 = 0 is the result when EntityIsValid's low byte was zero or the record
                    // was excluded.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // R8 is the candidate new value of the byte at record+9, starting one above
                    // the stored byte: a stored 12 makes the first try 13.
                    ctx.R0 = Memory.Read8(ctx.R5 + 9, 1182811776);
                    ctx.R0 = ctx.R0 + 1;
                    ctx.R8 = ctx.R0;
                    // R9 equals the stack pointer, which is also the buffer address given to
                    // GetLvlUpEntry in R0. So R9+4 and R9+6..9 read fields from that buffer.
                    ctx.R9 = ctx.R13;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each pass raises the candidate by one, so several steps can happen in one
                    // call. The loop stops when R8 exceeds 100 or the entry's first word exceeds
                    // the bound at offset 32.
                    while (true) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R8;
                        uint levelDiff = ctx.R1 - 100;
                        ctx.N = (int)(levelDiff) < 0;
                        ctx.Z = levelDiff == 0;
                        ctx.C = ctx.R1 >= 100;
                        ctx.V = (int)((ctx.R1 ^ 100) & (ctx.R1 ^ levelDiff)) < 0;
                        // This is a signed greater-than test that exits once R8 > 100. With a
                        // stored 98 the loop tries 99 and 100 and stops at 101.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R13;
                        // The arguments are R0 = buffer at the stack pointer, R1 = halfword from
                        // record+2, and R2 = candidate R8.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 4028362779);
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134686059;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134686058)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The buffer's first word is compared, signed, with the bound at offset
                        // 32, and the loop exits only when it is greater. With a bound of 500, an
                        // entry of 500 passes and 501 stops.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 1117274776);
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 32, 3691043840);
                        uint expDiff = ctx.R0 - ctx.R3;
                        ctx.N = (int)(expDiff) < 0;
                        ctx.Z = expDiff == 0;
                        ctx.C = ctx.R0 >= ctx.R3;
                        ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ expDiff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // Events are checked once per passing step, so a long run of steps still
                        // lets the scheduler act.
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 3, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R3 = ctx.R8;
                        // Commits the candidate; only its low byte is stored at record+9.
                        Memory.Write8(ctx.R5 + 9, (byte)ctx.R3);
                        // Rewrites record+24 from the copy taken before the loop.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 32, 2567215364);
                        Memory.Write32(ctx.R5 + 24, ctx.R0);
                        // A zero low byte of incoming R2 skips all message output for this step,
                        // but the stat updates below still run.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 16, 3492991026);
                        ctx.Z = ctx.R1 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The byte at record+6 picks one of two paths. Zero calls
                            // TryPointCameraToMonster and DisplayDungeonLoggableMessage; nonzero
                            // skips the camera call and uses
                            // DisplayDungeonLoggableMessageTrue_Async.
                            ctx.R0 = Memory.Read8(ctx.R5 + 6, 3508392221);
                            uint flagDiff = ctx.R0 - 0;
                            ctx.Z = flagDiff == 0;
                            ctx.C = ctx.R0 >= 0;
                            ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ flagDiff)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R10;
                                ctx.R1 = 0;
                                ctx.N = (int)(ctx.R1) < 0;
                                ctx.Z = ctx.R1 == 0;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134685773;
                                Funcs.TryPointCameraToMonster(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685772)) {
                                    return;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // sub_8083D58 runs only while the flag at offset 24 is still zero,
                                // which means only on the first step of this call, because the
                                // flag is set to 1 later in the same pass.
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24, 3506557185);
                                uint shownDiff = ctx.R3 - 0;
                                ctx.N = (int)(shownDiff) < 0;
                                ctx.Z = shownDiff == 0;
                                ctx.C = ctx.R3 >= 0;
                                ctx.V = (int)((ctx.R3 ^ 0) & (ctx.R3 ^ shownDiff)) < 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134685783;
                                    Funcs.sub_8083D58(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685782)) {
                                        return;
                                    }
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 2, 1, 1);
                                // Stores R8 at a fixed address, then calls SetMessageArgument_2
                                // with R0 = 33742744, R1 = R5 and R2 = 0. After that, the message
                                // call gets R10 and the word at 135241344.
                                ctx.R0 = 33742384;
                                ctx.R1 = ctx.R8;
                                Memory.Write32(ctx.R0, ctx.R1);
                                ctx.R0 = 33742744;
                                // Adding zero only sets C and V the way the guest instruction
                                // would; R1 simply equals R5.
                                uint entityAddr = ctx.R5;
                                uint entitySum = entityAddr + 0;
                                ctx.C = entitySum < entityAddr;
                                ctx.V = (int)((entityAddr ^ entitySum) & (0 ^ entitySum)) < 0;
                                ctx.R1 = entitySum;
                                ctx.R2 = 0;
                                ctx.N = (int)(ctx.R2) < 0;
                                ctx.Z = ctx.R2 == 0;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134685799;
                                Funcs.SetMessageArgument_2(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685798)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 135241344;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4158715872);
                                ctx.R0 = ctx.R10;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134685809;
                                Funcs.DisplayDungeonLoggableMessage(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685808)) {
                                    return;
                                }
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Same sequence as the zero branch, without the camera call,
                                // ending in the async message call.
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24, 3506557185);
                                uint asyncShownDiff = ctx.R3 - 0;
                                ctx.N = (int)(asyncShownDiff) < 0;
                                ctx.Z = asyncShownDiff == 0;
                                ctx.C = ctx.R3 >= 0;
                                ctx.V = (int)((ctx.R3 ^ 0) & (ctx.R3 ^ asyncShownDiff)) < 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134685835;
                                    Funcs.sub_8083D58(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685834)) {
                                        return;
                                    }
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 2, 1, 1);
                                ctx.R0 = 33742384;
                                ctx.R1 = ctx.R8;
                                Memory.Write32(ctx.R0, ctx.R1);
                                ctx.R0 = 33742744;
                                uint asyncEntityAddr = ctx.R5;
                                uint asyncEntitySum = asyncEntityAddr + 0;
                                ctx.C = asyncEntitySum < asyncEntityAddr;
                                ctx.V = (int)((asyncEntityAddr ^ asyncEntitySum) & (0 ^ asyncEntitySum)) < 0;
                                ctx.R1 = asyncEntitySum;
                                ctx.R2 = 0;
                                ctx.N = (int)(ctx.R2) < 0;
                                ctx.Z = ctx.R2 == 0;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134685851;
                                Funcs.SetMessageArgument_2(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685850)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 135241344;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4158650335);
                                ctx.R0 = ctx.R10;
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134685861;
                                Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685860)) {
                                    return;
                                }
                            }
                        }

                        Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 4, 5, 3, 2);
                        ctx.R3 = 1;
                        // Sets the flag at offset 24 to 1, which marks that a step completed and
                        // blocks later sub_8083D58 calls.
                        Memory.Write32(ctx.R13 + 24, ctx.R3);
                        ctx.R1 = ctx.R9;
                        // Adds the buffer halfword at +4 to both record+16 and record+14. Each sum
                        // is cut to 16 bits when stored.
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 4, 415242432);
                        ctx.R3 = LibRecomp.Loads.Halfword(ctx.R5 + 16, 570434048);
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R2 = 0;
                        Memory.Write16(ctx.R5 + 16, (ushort)ctx.R0);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R1 + 4, 415832265);
                        ctx.R3 = LibRecomp.Loads.Halfword(ctx.R5 + 14, 2179564009);
                        ctx.R1 = ctx.R1 + ctx.R3;
                        Memory.Write16(ctx.R5 + 14, (ushort)ctx.R1);
                        // Shifting left by 16 drops any bits above the stored halfword. The
                        // constant equals 998 << 16, so a sum above 998 is written back as 999:
                        // 990 + 15 = 1005 becomes 999.
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R1 = 65404928;
                        uint maxHpDiff = ctx.R0 - ctx.R1;
                        ctx.N = (int)(maxHpDiff) < 0;
                        ctx.Z = maxHpDiff == 0;
                        ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ maxHpDiff)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                            ctx.R0 = 999;
                            Memory.Write16(ctx.R5 + 16, (ushort)ctx.R0);
                        }
                        Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                        // If the signed halfword at record+14 is not below the one at record+16,
                        // record+14 is set to record+16. So 14 never ends above 16: 1003 at 14
                        // with 999 at 16 becomes 999.
                        ctx.R0 = 14;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 588260112);
                        ctx.R2 = LibRecomp.Loads.Halfword(ctx.R5 + 16, 1592286952);
                        ctx.R3 = 16;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R3, 3674266368);
                        uint hpDiff = ctx.R1 - ctx.R0;
                        ctx.N = (int)(hpDiff) < 0;
                        ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ hpDiff)) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write16(ctx.R5 + 14, (ushort)ctx.R2);
                        }
                        Scheduler.Cycles += 10 + LibRecomp.CPUTiming.ROMFetch(5, 6, 6, 11, 2);
                        // The bytes at record+20..23 are widened into four consecutive words
                        // starting at 33747740, with R7 at the first pair and R6 = R7 + 8 at the
                        // second. The buffer bytes at +6..+9 are then added in matching order.
                        ctx.R7 = 33747740;
                        ctx.R4 = Memory.Read8(ctx.R5 + 20, 2104065385);
                        Memory.Write32(ctx.R7, ctx.R4);
                        ctx.R1 = Memory.Read8(ctx.R5 + 21, 1311723055);
                        Memory.Write32(ctx.R7 + 4, ctx.R1);
                        ctx.R6 = 33747748;
                        ctx.R2 = Memory.Read8(ctx.R5 + 22, 2112388584);
                        Memory.Write32(ctx.R6, ctx.R2);
                        ctx.R0 = Memory.Read8(ctx.R5 + 23, 1179338315);
                        // R12 holds the fourth byte until its sum is formed, because R0 is reused
                        // for the loads.
                        ctx.R12 = ctx.R0;
                        ctx.R3 = ctx.R9;
                        ctx.R0 = Memory.Read8(ctx.R3 + 6, 1614569532);
                        ctx.R4 = ctx.R4 + ctx.R0;
                        Memory.Write32(ctx.R7, ctx.R4);
                        ctx.R0 = Memory.Read8(ctx.R3 + 7, 1618567289);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        Memory.Write32(ctx.R7 + 4, ctx.R1);
                        ctx.R0 = Memory.Read8(ctx.R3 + 8, 1613914162);
                        ctx.R2 = ctx.R2 + ctx.R0;
                        Memory.Write32(ctx.R6, ctx.R2);
                        ctx.R0 = Memory.Read8(ctx.R3 + 9, 403380235);
                        ctx.R1 = ctx.R12;
                        ctx.R3 = ctx.R1 + ctx.R0;
                        Memory.Write32(ctx.R6 + 4, ctx.R3);
                        // Each word is capped so that a sum above 254 becomes 255. Only low bytes
                        // are written back to the record, so without the cap 250 + 10 = 260 would
                        // store 4.
                        uint atkDiff = ctx.R4 - 254;
                        ctx.N = (int)(atkDiff) < 0;
                        ctx.Z = atkDiff == 0;
                        ctx.V = (int)((ctx.R4 ^ 254) & (ctx.R4 ^ atkDiff)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R3 = 255;
                            Memory.Write32(ctx.R7, ctx.R3);
                        }
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The remaining three words are reloaded from memory before the same cap,
                        // while the first was tested straight from R4.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 4, 3707886849);
                        uint spAtkDiff = ctx.R0 - 254;
                        ctx.N = (int)(spAtkDiff) < 0;
                        ctx.Z = spAtkDiff == 0;
                        ctx.V = (int)((ctx.R0 ^ 254) & (ctx.R0 ^ spAtkDiff)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 255;
                            Memory.Write32(ctx.R7 + 4, ctx.R0);
                        }
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 3707886849);
                        uint defDiff = ctx.R0 - 254;
                        ctx.N = (int)(defDiff) < 0;
                        ctx.Z = defDiff == 0;
                        ctx.V = (int)((ctx.R0 ^ 254) & (ctx.R0 ^ defDiff)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R1 = 255;
                            Memory.Write32(ctx.R6, ctx.R1);
                        }
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 4, 3707886849);
                        uint spDefDiff = ctx.R0 - 254;
                        ctx.N = (int)(spDefDiff) < 0;
                        ctx.Z = spDefDiff == 0;
                        ctx.C = ctx.R0 >= 254;
                        ctx.V = (int)((ctx.R0 ^ 254) & (ctx.R0 ^ spDefDiff)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R3 = 255;
                            ctx.N = (int)(ctx.R3) < 0;
                            ctx.Z = ctx.R3 == 0;
                            Memory.Write32(ctx.R6 + 4, ctx.R3);
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // LoadIQSkills and then sub_8079764 each receive R10 in R0, and both run
                        // before the capped words are copied back to the record.
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134686005;
                        Funcs.LoadIQSkills(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134686004)) {
                            return;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134686011;
                        Funcs.sub_8079764(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134686010)) {
                            return;
                        }
                        Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(0, 0, 3, 9, 2);
                        // Copies the four words back to record+20..23, keeping only their low
                        // bytes. Because they are reloaded here, the bytes stored are whatever the
                        // words hold after the two calls above.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 1752721528);
                        Memory.Write8(ctx.R5 + 20, (byte)ctx.R0);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 4, 1748002864);
                        Memory.Write8(ctx.R5 + 21, (byte)ctx.R0);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 1752197232);
                        Memory.Write8(ctx.R5 + 22, (byte)ctx.R0);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 4, 2550372355);
                        Memory.Write8(ctx.R5 + 23, (byte)ctx.R0);
                        // sub_8072778 gets the values saved at entry: incoming R0, R10, and the
                        // low bytes of incoming R2 and R3.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 12, 2583992836);
                        ctx.R1 = ctx.R10;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 16, 4026593280);
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 4178704657);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134686039;
                        Funcs.sub_8072778(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134686038)) {
                            return;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Advances the candidate before the loop retests both exit conditions.
                        ctx.R0 = 1;
                        ctx.R8 = ctx.R8 + ctx.R0;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    // The flag becomes the result: 1 if at least one pass completed its updates, 0
                    // if the first test already failed.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 24, 3157834808);
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Releases the 36-byte frame. The pops must mirror the pushes, with the
                // high-register block first.
                ctx.R13 = ctx.R13 + 36;
                uint highPopBase = ctx.R13;
                ctx.R3 = Memory.Read32(highPopBase, 1184974497);
                ctx.R4 = Memory.Read32(highPopBase + 4, 1184974497);
                ctx.R5 = Memory.Read32(highPopBase + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = highPopBase + 12;
                // Copies the popped words back into R8–R10, undoing the entry's move through
                // R5–R7.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint lowPopBase = ctx.R13;
                ctx.R4 = Memory.Read32(lowPopBase, 1191724808);
                ctx.R5 = Memory.Read32(lowPopBase + 4, 1191724808);
                ctx.R6 = Memory.Read32(lowPopBase + 8, 1191724808);
                ctx.R7 = Memory.Read32(lowPopBase + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopBase, 4);
                ctx.R13 = lowPopBase + 16;
                uint returnPopBase = ctx.R13;
                // The saved link value is popped into R1 rather than the program counter, so R1 is
                // overwritten on return while R0 keeps the result.
                ctx.R1 = Memory.Read32(returnPopBase, 0u);
                ctx.R13 = returnPopBase + 4;
                uint jumpTarget = ctx.R1;
                // If the popped address with bit 0 cleared equals the one captured at entry, the
                // method returns to its C# caller. An address inside the 466-byte window starting
                // at 134685650 throws Recomp.JumpError, and any other address goes to
                // Recomp.IndirectJump.
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) != returnAddr) {
                    if ((jumpTarget & ~1u) - 134685650u < 466u) throw Recomp.JumpError("LevelUp", 134686084u, jumpTarget);
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
