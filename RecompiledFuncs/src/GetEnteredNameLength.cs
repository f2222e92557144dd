/*
 * Five routines that run guest code over a shared RecompContext. Registers R0–R14 and the N/Z/C/V
 * flags live in ctx, and guest memory is reached through the Read/Write helpers and Loads. Cycle
 * costs are added to Scheduler.Cycles, and Recomp.HandleEvents runs once the count reaches
 * Scheduler.NextEvent. GetEnteredNameLength and UpdateLetterWidths both follow the pointer stored
 * at 0x203B1FC, reading a limit byte at offset 0x1b and a string pointer at offset 0xf8, while
 * GetStrWidth sums the same per-letter data from GetCharId then GetCharacter for a string the
 * caller passes. Except for GetMaxPokeNameWidth, each method builds a frame on the guest stack at
 * R13 and ends by popping a return address; it returns normally only when that address matches the
 * R14 it was entered with.
 */
using System;
using System.Runtime.CompilerServices;

using LibRecomp;

using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Counts the non-zero bytes at the start of the string whose pointer sits at offset 0xf8
        /// of the record pointed to by the word at 0x203B1FC. Counting stops at the first zero byte
        /// or at the limit byte at offset 0x1b, and the count is returned in R0. Example: limit 5
        /// and bytes 41 42 00 give 2; limit 3 with no zero among the first three bytes gives 3.
        /// </summary>
        public static void GetEnteredNameLength(RecompContext ctx)
        {
            // Bit 0 of the link register is cleared so the final jump target can be compared with
            // it whatever instruction-set bit the caller set.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            // Pending scheduler events run before the body whenever the cycle count has already
            // reached the next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            // Two-word frame: R4 at the lower address and the return address R14 above it; the
            // epilogue pops them in that order.
            uint frame = stackTop - 0x8;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R14);
            // The SequentialSaving amount is taken back off the count for the two consecutive
            // stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stackTop - 0x8;
            // R2 is the running length, and it is also the value returned when either early check
            // fails.
            ctx.R2 = 0x0;
            ctx.R0 = 0x203B1FC;
            ctx.R0 = Loads.Word(ctx.R0, 1117930146u);
            // R4 holds the limit byte; a limit of 0 makes the first signed test pass and the
            // method returns 0.
            ctx.R4 = Read8(ctx.R0 + 0x1b, 3658799636u);
            uint count = ctx.R2;
            uint limit = ctx.R4;
            uint difference = count - limit;
            ctx.N = (int)difference < 0;
            ctx.V = (int)((count ^ limit) & (count ^ difference)) < 0;
            // N equals V after the subtraction exactly when count >= limit as signed 32-bit
            // values; e.g. 0 - 5 gives 0xFFFFFFFB with N set and V clear, so control goes to the
            // counting path.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // R3 keeps the address of the string-pointer field so the loop can reread the
                // pointer on every pass.
                ctx.R3 = ctx.R0;
                ctx.R3 = ctx.R3 + 0xf8;
                ctx.R0 = Loads.Word(ctx.R3, 671098880u);
                ctx.R0 = Read8(ctx.R0, 3490631694u);
                ctx.Z = ctx.R0 == 0;
                // An empty string, whose first byte is zero, leaves R2 at 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The first byte is already known to be non-zero, so the count starts at 1 and
                    // index R1 starts on the second byte.
                    ctx.R2 = 0x1;
                    ctx.R1 = 0x1;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        uint index = ctx.R1;
                        uint bound = ctx.R4;
                        uint remaining = index - bound;
                        ctx.N = (int)remaining < 0;
                        ctx.V = (int)((index ^ bound) & (index ^ remaining)) < 0;
                        // Stops once index R1 reaches the limit (signed >=), so R2 never exceeds
                        // the limit.
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // The string pointer is fetched again from R3 on each pass rather than
                        // kept in a register.
                        ctx.R0 = Loads.Word(ctx.R3, 2013296640u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Read8(ctx.R0, 3490041861u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R2 becomes index + 1, the number of non-zero bytes seen so far, and R1
                        // advances with it; e.g. R1 = 1 with a non-zero byte gives R2 = R1 = 2.
                        ctx.R2 = ctx.R1 + 1;
                        ctx.R1 = ctx.R2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Adding zero copies the length into R0 and sets N, Z, C and V from it, as a
            // flag-setting move does.
            uint length = ctx.R2;
            uint addend = 0;
            uint sum = length + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < length;
            ctx.V = (int)((length ^ sum) & (addend ^ sum)) < 0;
            ctx.R0 = sum;
            uint restoreBase = ctx.R13;
            // Pops R4, then the saved return address into R1, undoing the two-word frame.
            ctx.R4 = Read32(restoreBase, 1191724808u);
            ctx.R13 = restoreBase + 4;
            uint returnSlot = ctx.R13;
            ctx.R1 = Read32(returnSlot, 3052451312u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address equal to the entry link register is a plain return; any other
            // target leaves this method.
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // The unsigned subtraction wraps addresses below 0x8015F46, so only targets inside
                // 0x8015F46 up to 0x8015F83 throw JumpError; all other targets go to
                // Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x8015F46 < 62) throw Recomp.JumpError("GetEnteredNameLength", 0x8015F82, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Walks the letters of the same string as GetEnteredNameLength and fills two halfword
        /// arrays in that record. At +0x1e + 2*i it stores the running sum for letters before i,
        /// and at +0x8a + 2*i the halfword at offset 6 of the entry GetCharacter returns for letter
        /// i. A zero byte gets 8 at +0x8a and ends the walk. Example: limit 3 and letters A B 0
        /// with values 6 and 7 give offsets 0, 6, 13 and widths 6, 7, 8.
        /// </summary>
        public static void UpdateLetterWidths(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            // Five-word frame: R4–R7 and then R14, because R4–R7 carry the loop state across the
            // two calls in the loop.
            uint frame = stackTop - 0x14;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 0x14;
            // R6 is the running sum and R5 is the letter index.
            ctx.R6 = 0x0;
            ctx.R5 = 0x0;
            ctx.R3 = 0x203B1FC;
            ctx.R0 = Loads.Word(ctx.R3, 1116029573u);
            ctx.R0 = Read8(ctx.R0 + 0x1b, 3660044839u);
            uint letterIndex = ctx.R5;
            uint letterCount = ctx.R0;
            uint difference = letterIndex - letterCount;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            // A count byte of 0 passes the signed >= test, so the loop is skipped and nothing is
            // written.
            ctx.C = letterIndex >= letterCount;
            ctx.V = (int)((letterIndex ^ letterCount) & (letterIndex ^ difference)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R7 keeps the address 0x203B1FC, not the record itself, so each pass reloads the
                // record pointer through it.
                ctx.R7 = ctx.R3;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 4, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = Loads.Word(ctx.R7, 470293512u);
                    // R4 = index * 2 is the byte offset into both halfword arrays, and it is
                    // reused after the calls.
                    ctx.R4 = ctx.R5 << 1;
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 0x1e;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // The offset for letter i is written before its own width is known, so entry i
                    // holds only the sum of earlier letters.
                    Write16(ctx.R0, (ushort)ctx.R6);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 0xf8;
                    ctx.R0 = Loads.Word(ctx.R0, 2014345232u);
                    ctx.R2 = ctx.R0 + ctx.R5;
                    ctx.R0 = Read8(ctx.R2, 3506950407u);
                    uint letter = ctx.R0;
                    uint zero = 0;
                    uint letterDiff = letter - zero;
                    ctx.N = (int)letterDiff < 0;
                    ctx.Z = letterDiff == 0;
                    ctx.C = letter >= zero;
                    ctx.V = (int)((letter ^ zero) & (letter ^ letterDiff)) < 0;
                    // Non-zero letters take the measuring path below; a zero byte falls into the
                    // else branch.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R1;
                        // Terminator case: 8 is stored at +0x8a + 2*i for the zero byte, and the
                        // loop ends with later entries left as they were.
                        ctx.R0 = ctx.R0 + 0x8a;
                        uint widthBase = ctx.R0;
                        uint widthOffset = ctx.R4;
                        uint widthAddress = widthBase + widthOffset;
                        ctx.C = widthAddress < widthBase;
                        ctx.V = (int)((widthBase ^ widthAddress) & (widthOffset ^ widthAddress)) < 0;
                        ctx.R0 = widthAddress;
                        uint defaultWidth = 0x8;
                        ctx.N = (int)defaultWidth < 0;
                        ctx.Z = defaultWidth == 0;
                        ctx.R1 = defaultWidth;
                        Write16(ctx.R0, (ushort)ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The letter byte is passed in R0 to GetCharId, and GetCharId's R0 result goes
                    // unchanged into GetCharacter.
                    ctx.R0 = Read8(ctx.R2, 4183947617u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the return address with bit 0 set. If an unwind is in progress and
                    // TryResumeAt does not accept the address after the call, this method returns
                    // at once so the unwind reaches its own caller.
                    ctx.R14 = 0x8015FC7;
                    Funcs.GetCharId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015FC6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8015FCB;
                    Funcs.GetCharacter(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8015FCA)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 0, 4, 1, 4);
                    // The record pointer is reloaded from R7 after the calls rather than relied on
                    // in R3 across them.
                    ctx.R3 = Loads.Word(ctx.R7, 831140234u);
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 + 0x8a;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    // The halfword at offset 6 of the entry is stored unsigned into the width
                    // array and added signed to R6; both uses take the same 16 bits.
                    ctx.R2 = Loads.Halfword(ctx.R0 + 6, 554049798u);
                    Write16(ctx.R1, (ushort)ctx.R2);
                    ctx.R1 = 0x6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 889271553u);
                    ctx.R6 = ctx.R6 + ctx.R0;
                    ctx.R5 = ctx.R5 + 1;
                    // The count byte is reread on each pass, and the loop ends once the next index
                    // reaches it (signed >=).
                    ctx.R3 = Read8(ctx.R3 + 0x1b, 3688422360u);
                    uint nextIndex = ctx.R5;
                    uint total = ctx.R3;
                    uint left = nextIndex - total;
                    ctx.N = (int)left < 0;
                    ctx.Z = left == 0;
                    ctx.C = nextIndex >= total;
                    ctx.V = (int)((nextIndex ^ total) & (nextIndex ^ left)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Restores R4–R7 and then pops the return address into R0, so R0 ends up holding that
            // address rather than a result.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint restoreBase = ctx.R13;
            ctx.R4 = Read32(restoreBase, 1191200512u);
            ctx.R5 = Read32(restoreBase + 4, 1191200512u);
            ctx.R6 = Read32(restoreBase + 8, 1191200512u);
            ctx.R7 = Read32(restoreBase + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 0x10;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // Targets from 0x8015F86 up to 0x8015FE9 count as inside this routine and throw;
                // any other target jumps indirectly.
                if ((target & 0xFFFFFFFE) - 0x8015F86 < 100) throw Recomp.JumpError("UpdateLetterWidths", 0x8015FE8, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Sums the signed halfword at offset 6 of each letter's GetCharacter entry for the string
        /// at R0. It reads at most R1 letters, stops early at a zero byte, and returns the sum in
        /// R0. Example: letters H i 0 with values 5 and 3 give 8 when R1 = 10, and 5 when R1 = 1.
        /// </summary>
        public static void GetStrWidth(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint frame = stackTop - 0x14;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 0x14;
            // The arguments move to R2 (string) and R5 (letter limit); R7 is the sum and R6 the
            // letter count.
            ctx.R2 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = 0x0;
            ctx.R6 = 0x0;
            // R7 is still 0 here, so this tests 0 >= limit as signed. A limit of 0, or one with
            // bit 31 set, returns 0 without reading the string.
            uint width = ctx.R7;
            uint maxLength = ctx.R5;
            uint difference = width - maxLength;
            ctx.N = (int)difference < 0;
            ctx.V = (int)((width ^ maxLength) & (width ^ difference)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R2, 3490697231u);
                ctx.Z = ctx.R0 == 0;
                // An empty string returns 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint source = ctx.R2;
                    uint zeroOffset = 0;
                    // Adding 0 copies the string address into cursor R4 and sets the flags from
                    // it.
                    uint cursor = source + zeroOffset;
                    ctx.N = (int)cursor < 0;
                    ctx.Z = cursor == 0;
                    ctx.C = cursor < source;
                    ctx.V = (int)((source ^ cursor) & (zeroOffset ^ cursor)) < 0;
                    ctx.R4 = cursor;
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // The cursor byte is read on each pass, including the first byte that was
                        // already checked to be non-zero.
                        ctx.R0 = Read8(ctx.R4, 4181784896u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8016009;
                        Funcs.GetCharId(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016008)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801600D;
                        Funcs.GetCharacter(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801600C)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R1 = 0x6;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 872494081u);
                        // The value is a signed halfword, so a negative entry lowers the total.
                        ctx.R7 = ctx.R7 + ctx.R0;
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R6 = ctx.R6 + 1;
                        uint counted = ctx.R6;
                        uint bound = ctx.R5;
                        uint remaining = counted - bound;
                        ctx.N = (int)remaining < 0;
                        ctx.V = (int)((counted ^ bound) & (counted ^ remaining)) < 0;
                        // The limit check runs before the next byte is read, so a longer string is
                        // measured only up to R5 letters.
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 3522220528u);
                        uint letter = ctx.R0;
                        uint zero = 0;
                        uint letterDiff = letter - zero;
                        ctx.N = (int)letterDiff < 0;
                        ctx.Z = letterDiff == 0;
                        ctx.C = letter >= zero;
                        ctx.V = (int)((letter ^ zero) & (letter ^ letterDiff)) < 0;
                        // A zero byte ends the loop without calling GetCharId for it.
                        if (ctx.Z) { break; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint totalWidth = ctx.R7;
            uint addend = 0;
            uint sum = totalWidth + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < totalWidth;
            ctx.V = (int)((totalWidth ^ sum) & (addend ^ sum)) < 0;
            // A flag-setting copy puts the sum into R0 as the result.
            ctx.R0 = sum;
            uint restoreBase = ctx.R13;
            // Pops R4–R7 and then the return address into R1, so R0 keeps the result.
            ctx.R4 = Read32(restoreBase, 1191724808u);
            ctx.R5 = Read32(restoreBase + 4, 1191724808u);
            ctx.R6 = Read32(restoreBase + 8, 1191724808u);
            ctx.R7 = Read32(restoreBase + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 0x10;
            uint returnSlot = ctx.R13;
            ctx.R1 = Read32(returnSlot, 540811324u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // Targets from 0x8015FEE up to 0x8016027 count as inside this routine.
                if ((target & 0xFFFFFFFE) - 0x8015FEE < 58) throw Recomp.JumpError("GetStrWidth", 0x8016026, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Leaf routine with no stack frame: it puts 0x3c (60) in R0, sets N and Z from it and
        /// returns through R14.
        /// </summary>
        public static void GetMaxPokeNameWidth(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint maxWidth = 0x3c;
            ctx.N = (int)maxWidth < 0;
            ctx.Z = maxWidth == 0;
            ctx.R0 = maxWidth;
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                if ((target & 0xFFFFFFFE) - 0x801602A < 2) throw Recomp.JumpError("GetMaxPokeNameWidth", 0x801602A, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Takes a mode in R0 and a second value in R1, then calls ResetUnusedInputStruct and
        /// ShowWindows(0, 1, 1). It allocates a record, stores its pointer at 0x203B200 and writes
        /// the mode at +0 and R1 at +8, filling +4 according to the mode. It then calls
        /// SetConfirmNameMenuState(0) and returns 1 in R0.
        /// </summary>
        public static void CreateConfirmNameMenu(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint frame = stackTop - 0x10;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackTop - 0x10;
            // R6 and R5 hold the two arguments through the calls below; R5 is copied by a
            // flag-setting add of 0.
            ctx.R6 = ctx.R0;
            uint argument = ctx.R1;
            uint zeroAddend = 0;
            uint copied = argument + zeroAddend;
            ctx.N = (int)copied < 0;
            ctx.Z = copied == 0;
            ctx.C = copied < argument;
            ctx.V = (int)((argument ^ copied) & (zeroAddend ^ copied)) < 0;
            ctx.R5 = copied;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same call pattern as elsewhere: R14 gets the return address with bit 0 set, and an
            // unwind that TryResumeAt does not accept ends this method at once.
            ctx.R14 = 0x8016037;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016036)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0x1;
            uint showFlag = 0x1;
            ctx.N = (int)showFlag < 0;
            ctx.Z = showFlag == 0;
            ctx.R2 = showFlag;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8016041;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016040)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R4 keeps the address where the new record's pointer is stored after MemoryAlloc
            // returns it in R0.
            ctx.R4 = 0x203B200;
            // MemoryAlloc is called with R0 = 0x50 and R1 = 8.
            ctx.R0 = 0x50;
            uint allocSize = 0x8;
            ctx.N = (int)allocSize < 0;
            ctx.Z = allocSize == 0;
            ctx.R1 = allocSize;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801604B;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801604A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 0);
            ctx.R1 = ctx.R0;
            // Stores the record pointer at 0x203B200, then the mode at +0 and the second argument
            // at +8 of the record.
            Write32(ctx.R4, ctx.R1);
            Write32(ctx.R1, ctx.R6);
            Write32(ctx.R1 + 8, ctx.R5);
            uint mode = ctx.R6;
            uint one = 0x1;
            uint modeDiff = mode - one;
            ctx.Z = modeDiff == 0;
            ctx.C = mode >= one;
            ctx.V = (int)((mode ^ one) & (mode ^ modeDiff)) < 0;
            // The compare chain picks what goes into +4: mode 1, 2 or 3 is stored as is, mode 0
            // stores 0, and any larger mode writes nothing there. Example: mode 2 fails the == 1
            // test, passes >= 1, matches == 2 and stores 2.
            bool storeMode;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                storeMode = true;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lowMode = ctx.R6;
                uint lowBound = 0x1;
                uint lowDiff = lowMode - lowBound;
                ctx.C = lowMode >= lowBound;
                ctx.V = (int)((lowMode ^ lowBound) & (lowMode ^ lowDiff)) < 0;
                // C clear after mode - 1 means mode < 1 unsigned, so only mode 0 reaches this
                // branch.
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0x0;
                    Write32(ctx.R1 + 4, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeMode = false;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint secondMode = ctx.R6;
                    uint two = 0x2;
                    uint secondDiff = secondMode - two;
                    ctx.Z = secondDiff == 0;
                    ctx.C = secondMode >= two;
                    ctx.V = (int)((secondMode ^ two) & (secondMode ^ secondDiff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeMode = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint thirdMode = ctx.R6;
                        uint three = 0x3;
                        uint thirdDiff = thirdMode - three;
                        ctx.Z = thirdDiff == 0;
                        ctx.C = thirdMode >= three;
                        ctx.V = (int)((thirdMode ^ three) & (thirdMode ^ thirdDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeMode = true;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            storeMode = false;
                        }
                    }
                }
            }
            if (storeMode)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write32(ctx.R1 + 4, ctx.R6);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // SetConfirmNameMenuState is called with 0 in R0.
            uint menuState = 0x0;
            ctx.N = (int)menuState < 0;
            ctx.Z = menuState == 0;
            ctx.R0 = menuState;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8016077;
            Funcs.SetConfirmNameMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8016076)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Returns 1 in R0 whatever the mode.
            uint result = 0x1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
            // Pops R4–R6 and then the return address into R1, keeping R0 = 1.
            uint restoreBase = ctx.R13;
            ctx.R4 = Read32(restoreBase, 1191724808u);
            ctx.R5 = Read32(restoreBase + 4, 1191724808u);
            ctx.R6 = Read32(restoreBase + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 3);
            ctx.R13 = restoreBase + 0xc;
            uint returnSlot = ctx.R13;
            ctx.R1 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                // Targets from 0x801602E up to 0x801607D count as inside this routine.
                if ((target & 0xFFFFFFFE) - 0x801602E < 80) throw Recomp.JumpError("CreateConfirmNameMenu", 0x801607C, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
