/*
 * Three routines that work on the emulated ARM registers in ctx. Each one adds its CPU cycles to
 * Scheduler, services due events, saves registers on the emulated stack at R13 and restores them
 * before it returns. BuildIQSkillList reads a state object through a pointer word at a fixed
 * address. It prints a header and a number, then prints one line per entry with a marker string
 * that depends on IsIQSkillSet. HasNoAvailIQSkills returns 1 in R0 when GetNumAvailableIQSkills
 * reports zero and 0 otherwise. CreateIQSkillInfoMenu allocates a 148-byte block, stores the
 * pointer at a fixed address, runs setup calls and returns 1.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments go in R0–R3 and extra ones in the stack words at R13 and R13+4, as the ARM
        /// calling convention does. After each call, if Recomp.IsUnwinding is set and TryResumeAt
        /// refuses this call site, the method returns at once and leaves the emulated stack
        /// unrestored.
        /// </summary>
        public static void BuildIQSkillList(RecompContext ctx)
        {
            // Bit 0 is cleared so this value can be compared at exit with the popped return word,
            // whose bit 0 may carry the Thumb flag.
            var savedReturnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 3, 4, 2, 1);
            // Events are serviced only once the cycle count has reached Scheduler.NextEvent, so
            // timed work never runs early.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var stackPointer = ctx.R13;
            // R4–R7 and R14 are stored in ascending order from R13-20, with the lowest register at
            // the lowest address, as a push would store them. The burst discount from
            // SequentialSaving is then subtracted.
            var pushBase = stackPointer - 20U;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4U, ctx.R5);
            Memory.Write32(pushBase + 8U, ctx.R6);
            Memory.Write32(pushBase + 12U, ctx.R7);
            Memory.Write32(pushBase + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = stackPointer - 20U;
            // R8 cannot be pushed directly, so it is copied through R7, which was already saved,
            // and stored in its own word. This frees R8 to hold a value across the loop's calls.
            ctx.R7 = ctx.R8;
            var pushHighBase = ctx.R13;
            Memory.Write32(pushHighBase - 4U, ctx.R7);
            ctx.R13 = pushHighBase - 4U;
            // Eight more bytes are reserved for the two stack argument words that
            // PrintStringOnWindow, PrintNumOnWindow and PrintFormattedStringOnWindow read at R13
            // and R13+4.
            ctx.R13 = ctx.R13 - 8U;
            // R6 keeps this fixed address. The pointer word stored there is read again before
            // every use, so any change a callee makes to it is seen.
            ctx.R6 = 33796668U;
            ctx.R0 = Loads.Word(ctx.R6, 4159502316U);
            // The word at offset 88 of the state object is passed in R0 to the next two calls and
            // again as R3 to the print calls.
            ctx.R0 = Loads.Word(ctx.R0 + 88U, 4223531965U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the call-site address with bit 0 set. The resume check right after the call
            // uses the same address with the bit cleared.
            ctx.R14 = 134333659U;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333658U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R6, 4159371242U);
            ctx.R0 = Loads.Word(ctx.R0 + 88U, 4285267819U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333667U;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333666U))
            {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 4, 1, 3);
            ctx.R0 = Loads.Word(ctx.R6, 826421570U);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R2 = 0U;
            // The signed halfword at state+66 is scaled by 8 into R4, and R5 = R4 + 10. Example: a
            // halfword of 2 gives R4 = 16 and R5 = 26.
            ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 472194085U);
            ctx.R4 = ctx.R4 << 3;
            ctx.R5 = ctx.R4;
            ctx.R5 = ctx.R5 + 10U;
            ctx.R2 = 135118344U;
            // Call setup: R0 = R5, R1 = 0, R2 = the fixed string address, R3 = the word at
            // state+88, and the stack word = 0.
            ctx.R3 = Loads.Word(ctx.R0 + 88U, 2415955968U);
            ctx.R0 = 0U;
            Memory.Write32(ctx.R13, ctx.R0);
            // Adding zero only rebuilds the flags. C and V always come out false here, and N/Z
            // come from the zero in R1. The same pattern recurs before each call below.
            var titleX = ctx.R5;
            var titleAddend = 0U;
            var titleSum = titleX + titleAddend;
            ctx.C = titleSum < titleX;
            ctx.V = (int)((titleX ^ titleSum) & (titleAddend ^ titleSum)) < 0;
            ctx.R0 = titleSum;
            var titleY = 0U;
            ctx.N = (int)titleY < 0;
            ctx.Z = titleY == 0U;
            ctx.R1 = titleY;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333699U;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333698U))
            {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 1, 4, 2, 3);
            // R5 = (R4 + 4) + 8 × the byte at state+194. Example: R4 = 16 and a byte of 3 give 20
            // + 24 = 44.
            ctx.R4 = ctx.R4 + 4U;
            ctx.R1 = Loads.Word(ctx.R6, 818032834U);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 194U;
            ctx.R0 = Memory.Read8(ctx.R0, 405084197U);
            ctx.R0 = ctx.R0 << 3;
            ctx.R5 = ctx.R4 + ctx.R0;
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 66U;
            ctx.R3 = 0U;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 537337863U);
            // The number passed in R2 is one more than the halfword at state+66. A halfword of 2
            // is therefore passed as 3.
            ctx.R2 = ctx.R2 + 1U;
            // Stack arguments: 7 at R13 and the word at state+88 at R13+4. R0 = R5, R1 = 0 and R3
            // = 1.
            ctx.R0 = 7U;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 88U, 472390696U);
            Memory.Write32(ctx.R13 + 4U, ctx.R0);
            var numberX = ctx.R5;
            var numberAddend = 0U;
            var numberSum = numberX + numberAddend;
            ctx.C = numberSum < numberX;
            ctx.V = (int)((numberX ^ numberSum) & (numberAddend ^ numberSum)) < 0;
            ctx.R0 = numberSum;
            ctx.R1 = 0U;
            var numberDigits = 1U;
            ctx.N = (int)numberDigits < 0;
            ctx.Z = numberDigits == 0U;
            ctx.R3 = numberDigits;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333741U;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333740U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // R5 is the loop index and starts at 0. The limit is the signed halfword at state+62.
            ctx.R5 = 0U;
            ctx.R0 = Loads.Word(ctx.R6, 1581276736U);
            ctx.R1 = 62U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3662273097U);
            var startIndex = ctx.R5;
            var entryCount = ctx.R0;
            var startDiff = startIndex - entryCount;
            ctx.N = (int)startDiff < 0;
            ctx.Z = startDiff == 0U;
            ctx.C = startIndex >= entryCount;
            ctx.V = (int)((startIndex ^ entryCount) & (startIndex ^ startDiff)) < 0;
            // N == V means signed 0 >= count, so a zero or negative count skips the loop entirely.
            // Example: a count of 0 goes straight to the closing call, while a count of 3 enters
            // the loop.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // R8 holds this buffer address through every iteration. Its caller's value was
                // saved at entry and is restored at exit.
                ctx.R2 = 33742504U;
                ctx.R8 = ctx.R2;
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 0, 4, 1, 4);
                    // The loop checks for due events on every pass, so a long list cannot hold
                    // back scheduled work.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // R4 = the byte at state + 8 + (halfword@64 × halfword@66 + R5). Example:
                    // halfword@64 = 10, halfword@66 = 1 and R5 = 2 read the byte at state+20.
                    ctx.R2 = Loads.Word(ctx.R6, 809644098U);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 66U;
                    ctx.R3 = 0U;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 587211520U);
                    ctx.R0 = ctx.R0 - 2U;
                    ctx.R3 = 0U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 424221001U);
                    // The multiply cost depends on the operand value, so it is charged from R1
                    // before the product replaces it.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    var product = ctx.R0 * ctx.R1;
                    ctx.R1 = product;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 8U;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Memory.Read8(ctx.R0, 807677988U);
                    // GetMenuEntryYCoord receives state+36 and the index in R1. Its result is kept
                    // in R7 and later passed as R1 to PrintFormattedStringOnWindow.
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 36U;
                    var entryIndex = ctx.R5;
                    var entryAddend = 0U;
                    var entrySum = entryIndex + entryAddend;
                    ctx.N = (int)entrySum < 0;
                    ctx.Z = entrySum == 0U;
                    ctx.C = entrySum < entryIndex;
                    ctx.V = (int)((entryIndex ^ entrySum) & (entryAddend ^ entrySum)) < 0;
                    ctx.R1 = entrySum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134333795U;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333794U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R7 = ctx.R0;
                    // The entry byte from R4 goes to GetIQSkillName, and the pointer it returns in
                    // R0 becomes the strncpy source.
                    var skillId = ctx.R4;
                    var skillAddend = 0U;
                    var skillSum = skillId + skillAddend;
                    ctx.N = (int)skillSum < 0;
                    ctx.Z = skillSum == 0U;
                    ctx.C = skillSum < skillId;
                    ctx.V = (int)((skillId ^ skillSum) & (skillAddend ^ skillSum)) < 0;
                    ctx.R0 = skillSum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134333803U;
                    Funcs.GetIQSkillName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333802U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    var namePointer = ctx.R0;
                    var nameAddend = 0U;
                    var nameSum = namePointer + nameAddend;
                    ctx.C = nameSum < namePointer;
                    ctx.V = (int)((namePointer ^ nameSum) & (nameAddend ^ nameSum)) < 0;
                    ctx.R1 = nameSum;
                    // strncpy(R8, name, 80) copies at most 80 bytes into the buffer at R8.
                    ctx.R0 = ctx.R8;
                    var copyLength = 80U;
                    ctx.N = (int)copyLength < 0;
                    ctx.Z = copyLength == 0U;
                    ctx.R2 = copyLength;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134333813U;
                    Funcs.strncpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333812U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 3, 1, 2);
                    // R0 = (word at state+4) + 32. R1 = 1 shifted left by the low byte of R4.
                    // Example: entry byte 5 gives the mask 32.
                    ctx.R0 = Loads.Word(ctx.R6, 807415840U);
                    ctx.R0 = Loads.Word(ctx.R0 + 4U, 553722113U);
                    var flagsBase = ctx.R0;
                    var flagsOffset = 32U;
                    var flagsSum = flagsBase + flagsOffset;
                    ctx.C = flagsSum < flagsBase;
                    ctx.V = (int)((flagsBase ^ flagsSum) & (flagsOffset ^ flagsSum)) < 0;
                    ctx.R0 = flagsSum;
                    ctx.R1 = 1U;
                    var skillMask = Shifter.LSL(ctx.R1, ctx.R4 & 0xFF);
                    ctx.N = (int)skillMask < 0;
                    ctx.Z = skillMask == 0U;
                    ctx.C = Shifter.LSLCarry(ctx.R1, ctx.R4 & 0xFF, ctx.C);
                    ctx.R1 = skillMask;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134333827U;
                    Funcs.IsIQSkillSet(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333826U))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of IsIQSkillSet's result is tested, because it is shifted
                    // into the top 8 bits before the zero check.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        // The destination is R8 - 80, the 80 bytes just before the name buffer.
                        // The two branches differ only in the fixed source string they pass to
                        // strcpy.
                        ctx.R0 = ctx.R8;
                        var destBase = ctx.R0;
                        var destOffset = 80U;
                        var destDiff = destBase - destOffset;
                        ctx.N = (int)destDiff < 0;
                        ctx.Z = destDiff == 0U;
                        ctx.C = destBase >= destOffset;
                        ctx.V = (int)((destBase ^ destOffset) & (destBase ^ destDiff)) < 0;
                        ctx.R0 = destDiff;
                        ctx.R1 = 135118360U;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134333871U;
                        Funcs.strcpy(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333870U))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R0 = ctx.R8;
                        var destBase = ctx.R0;
                        var destOffset = 80U;
                        var destDiff = destBase - destOffset;
                        ctx.N = (int)destDiff < 0;
                        ctx.Z = destDiff == 0U;
                        ctx.C = destBase >= destOffset;
                        ctx.V = (int)((destBase ^ destOffset) & (destBase ^ destDiff)) < 0;
                        ctx.R0 = destDiff;
                        ctx.R1 = 135118356U;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134333843U;
                        Funcs.strcpy(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333842U))
                        {
                            return;
                        }
                        // These two fetch charges cover the extra branch taken after the set-skill
                        // path to rejoin the common code.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 4, 1, 2);
                    // Call setup: R0 = 12, R1 = the Y value kept in R7, R2 = the fixed format
                    // address, R3 = the word at state+88, and the stack word = 0.
                    ctx.R0 = Loads.Word(ctx.R6, 536879104U);
                    ctx.R3 = Loads.Word(ctx.R0 + 88U, 2415955968U);
                    ctx.R0 = 0U;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 12U;
                    var entryY = ctx.R7;
                    var entryYAddend = 0U;
                    var entryYSum = entryY + entryYAddend;
                    ctx.N = (int)entryYSum < 0;
                    ctx.Z = entryYSum == 0U;
                    ctx.C = entryYSum < entryY;
                    ctx.V = (int)((entryY ^ entryYSum) & (entryYAddend ^ entryYSum)) < 0;
                    ctx.R1 = entryYSum;
                    ctx.R2 = 135118364U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134333889U;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333888U))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // The count at state+62 is read again after every entry, so a callee's change
                    // to it takes effect on the next test.
                    ctx.R5 = ctx.R5 + 1U;
                    ctx.R0 = Loads.Word(ctx.R6, 1581276736U);
                    ctx.R1 = 62U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3686259639U);
                    var nextIndex = ctx.R5;
                    var countLimit = ctx.R0;
                    var nextDiff = nextIndex - countLimit;
                    ctx.N = (int)nextDiff < 0;
                    ctx.Z = nextDiff == 0U;
                    ctx.C = nextIndex >= countLimit;
                    ctx.V = (int)((nextIndex ^ countLimit) & (nextIndex ^ nextDiff)) < 0;
                    // The loop stops once R5 >= count, compared as signed values. A count of 3
                    // prints indices 0, 1 and 2.
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // Loading the fixed address again gives the same pointer word that R6 refers to.
            ctx.R0 = 33796668U;
            ctx.R0 = Loads.Word(ctx.R0, 4159371242U);
            ctx.R0 = Loads.Word(ctx.R0 + 88U, 4278583045U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333911U;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333910U))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The 8 argument bytes are released first, then the saved R8 is restored through R3.
            ctx.R13 = ctx.R13 + 8U;
            var popHighSp = ctx.R13;
            var popHighBase = popHighSp;
            ctx.R3 = Memory.Read32(popHighBase, 3169893616U);
            ctx.R13 = popHighSp + 4U;
            ctx.R8 = ctx.R3;
            var popRegsSp = ctx.R13;
            var popRegsBase = popRegsSp;
            // R4–R7 are restored from the words pushed at entry, and the burst discount is
            // subtracted again.
            ctx.R4 = Memory.Read32(popRegsBase, 1191200512U);
            ctx.R5 = Memory.Read32(popRegsBase + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(popRegsBase + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(popRegsBase + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popRegsBase, 4);
            ctx.R13 = popRegsSp + 16U;
            var popReturnSp = ctx.R13;
            var popReturnBase = popReturnSp;
            // The pushed R14 is popped into R0, so this routine leaves no result in R0.
            ctx.R0 = Memory.Read32(popReturnBase, 0U);
            ctx.R13 = popReturnSp + 4U;
            var returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1U) != 0U);
            // A match with the entry R14 is the normal return to the caller.
            if ((returnAddress & 0xFFFFFFFE) == savedReturnAddress)
            {
                return;
            }
            // A target inside this routine's own address span throws JumpError instead of jumping
            // there.
            if ((returnAddress & 0xFFFFFFFE) >= 134333642U && (returnAddress & 0xFFFFFFFE) < 134333936U)
            {
                throw Recomp.JumpError("BuildIQSkillList", 134333920U, returnAddress);
            }

            // Any other target is handed to Recomp.IndirectJump.
            Recomp.IndirectJump(ctx, returnAddress);
        }
        /// <summary>
        /// Works on the signed halfword index in R0 and returns 0 or 1 in R0.
        /// </summary>
        public static void HasNoAvailIQSkills(RecompContext ctx)
        {
            var savedReturnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Only R14 is pushed. A further 24 bytes are reserved as a buffer that is passed to
            // GetNumAvailableIQSkills.
            var pushSp = ctx.R13;
            Memory.Write32(pushSp - 4U, ctx.R14);
            ctx.R13 = pushSp - 4U;
            ctx.R13 = ctx.R13 - 24U;
            // The shift pair sign-extends the low halfword. Example: 0xFFFF becomes -1 and 0x0002
            // stays 2.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 33797212U;
            ctx.R1 = 88U;
            // The multiply cost is charged from the constant 88, the step between table entries.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            var product = ctx.R0 * ctx.R1;
            ctx.R1 = product;
            // The entry address is (word at the fixed address) + index × 88, and R1 gets the
            // signed halfword at entry+20. Example: index 2 reads at offset 176 + 20.
            ctx.R0 = Loads.Word(ctx.R2, 571744788U);
            var tableBase = ctx.R0;
            var entryOffset = ctx.R1;
            var entryAddress = tableBase + entryOffset;
            ctx.C = entryAddress < tableBase;
            ctx.V = (int)((tableBase ^ entryAddress) & (entryOffset ^ entryAddress)) < 0;
            ctx.R0 = entryAddress;
            var fieldOffset = 20U;
            ctx.N = (int)fieldOffset < 0;
            ctx.Z = fieldOffset == 0U;
            ctx.R2 = fieldOffset;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4034064498U);
            // R0 points at the 24-byte buffer on the stack.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333965U;
            Funcs.GetNumAvailableIQSkills(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333964U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var availableCount = ctx.R0;
            var compareValue = 0U;
            var compareDiff = availableCount - compareValue;
            ctx.Z = compareDiff == 0U;
            ctx.C = availableCount >= compareValue;
            ctx.V = (int)((availableCount ^ compareValue) & (availableCount ^ compareDiff)) < 0;
            // A zero result gives 1, and any nonzero result (including negative values) gives 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The buffer is released and the return word is popped into R1, so the 0 or 1 in R0
            // survives.
            ctx.R13 = ctx.R13 + 24U;
            var popSp = ctx.R13;
            var popBase = popSp;
            ctx.R1 = Memory.Read32(popBase, 3044062576U);
            ctx.R13 = popSp + 4U;
            var returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1U) != 0U);
            if ((returnAddress & 0xFFFFFFFE) == savedReturnAddress)
            {
                return;
            }
            // A target inside this routine's span throws JumpError; any other mismatched target
            // goes to IndirectJump.
            if ((returnAddress & 0xFFFFFFFE) >= 134333938U && (returnAddress & 0xFFFFFFFE) < 134333984U)
            {
                throw Recomp.JumpError("HasNoAvailIQSkills", 134333982U, returnAddress);
            }

            Recomp.IndirectJump(ctx, returnAddress);
        }
        /// <summary>
        /// Allocates and fills the menu block, runs the setup calls in a fixed order, and returns 1
        /// in R0.
        /// </summary>
        public static void CreateIQSkillInfoMenu(RecompContext ctx)
        {
            var savedReturnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R4–R6 and R14 are pushed, with the lowest register at the lowest address.
            var pushSp = ctx.R13;
            var pushBase = pushSp - 16U;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4U, ctx.R5);
            Memory.Write32(pushBase + 8U, ctx.R6);
            Memory.Write32(pushBase + 12U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = pushSp - 16U;
            // R4 keeps only the low byte of the incoming R0. Example: 0x1234 leaves 0x34.
            var menuIndex = ctx.R0;
            var menuAddend = 0U;
            var menuSum = menuIndex + menuAddend;
            ctx.V = (int)((menuIndex ^ menuSum) & (menuAddend ^ menuSum)) < 0;
            ctx.R4 = menuSum;
            ctx.R4 = ctx.R4 << 24;
            var menuByte = ctx.R4 >> 24;
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R4 = menuByte;
            // ResetSprites is called with R0 = 1.
            ctx.R0 = 1U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134333999U;
            Funcs.ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134333998U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R5 keeps the fixed address where the new block's pointer is stored. Every later step
            // reads the pointer back through it.
            ctx.R5 = 33796672U;
            // MemoryAlloc gets a size of 148 in R0 and 8 in R1.
            ctx.R0 = 148U;
            var allocFlags = 8U;
            ctx.N = (int)allocFlags < 0;
            ctx.Z = allocFlags == 0U;
            ctx.R1 = allocFlags;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334009U;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334008U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            // The returned pointer is stored before any other use. The saved byte is written at
            // offset 4, and R6 is set to 0 to clear a field below.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R6 = 0U;
            Memory.Write8(ctx.R0 + 4U, (byte)ctx.R4);
            // ResetTouchScreenMenuInput receives block+136.
            ctx.R0 = Loads.Word(ctx.R5, 4160157686U);
            var touchBase = ctx.R0;
            var touchOffset = 136U;
            var touchAddress = touchBase + touchOffset;
            ctx.N = (int)touchAddress < 0;
            ctx.Z = touchAddress == 0U;
            ctx.C = touchAddress < touchBase;
            ctx.V = (int)((touchBase ^ touchAddress) & (touchOffset ^ touchAddress)) < 0;
            ctx.R0 = touchAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334023U;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334022U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The word at block+36 is cleared, then sub_80140B4 receives block+40.
            ctx.R0 = Loads.Word(ctx.R5, 807940136U);
            Memory.Write32(ctx.R0 + 36U, ctx.R6);
            var windowBase = ctx.R0;
            var windowOffset = 40U;
            var windowAddress = windowBase + windowOffset;
            ctx.N = (int)windowAddress < 0;
            ctx.Z = windowAddress == 0U;
            ctx.C = windowAddress < windowBase;
            ctx.V = (int)((windowBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
            ctx.R0 = windowAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334033U;
            Funcs.sub_80140B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334032U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334037U;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334036U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets block+40 in R0 and 1 in both R1 and R2.
            ctx.R0 = Loads.Word(ctx.R5, 553722113U);
            var showBase = ctx.R0;
            var showOffset = 40U;
            var showAddress = showBase + showOffset;
            ctx.C = showAddress < showBase;
            ctx.V = (int)((showBase ^ showAddress) & (showOffset ^ showAddress)) < 0;
            ctx.R0 = showAddress;
            ctx.R1 = 1U;
            var showFlag = 1U;
            ctx.N = (int)showFlag < 0;
            ctx.Z = showFlag == 0U;
            ctx.R2 = showFlag;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334049U;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334048U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // SetIQSkillInfoMenuState is called with R0 = 0.
            ctx.R0 = 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134334055U;
            Funcs.SetIQSkillInfoMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134334054U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // R0 is set to 1 before the pops, and the return word goes into R1 so this result
            // survives.
            ctx.R0 = 1U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            var popRegsSp = ctx.R13;
            var popRegsBase = popRegsSp;
            ctx.R4 = Memory.Read32(popRegsBase, 1191724808U);
            ctx.R5 = Memory.Read32(popRegsBase + 4U, 1191724808U);
            ctx.R6 = Memory.Read32(popRegsBase + 8U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popRegsBase, 3);
            ctx.R13 = popRegsSp + 12U;
            var popReturnSp = ctx.R13;
            var popReturnBase = popReturnSp;
            ctx.R1 = Memory.Read32(popReturnBase, 0U);
            ctx.R13 = popReturnSp + 4U;
            var returnAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1U) != 0U);
            if ((returnAddress & 0xFFFFFFFE) == savedReturnAddress)
            {
                return;
            }
            // A target inside this routine's span throws JumpError; any other mismatched target
            // goes to IndirectJump.
            if ((returnAddress & 0xFFFFFFFE) >= 134333986U && (returnAddress & 0xFFFFFFFE) < 134334068U)
            {
                throw Recomp.JumpError("CreateIQSkillInfoMenu", 134334060U, returnAddress);
            }

            Recomp.IndirectJump(ctx, returnAddress);
        }
    }
}
