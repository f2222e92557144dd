/*
 * Draws a log screen into a text window, working on the ARM register file in ctx, the shared
 * Cycles counter and memory. It pushes R4–R7 and R14, then prepares a textbox through the word at
 * offset 52 of the structure whose pointer sits at 0x0203B338. It prints a header string and a
 * number, then loops once per entry up to the signed halfword at offset 26. Each entry id comes
 * from the halfwords at offsets 30 and 28 plus the loop index. A zero from GetAdventureAchievement
 * prints a fixed string; otherwise ids 7 to 12 first store a counter at 0x0202DE30, and a
 * formatted line is then printed. Every call is followed by an unwinding check, and the epilogue
 * returns directly only to the entry link address.
 */
using LibRecomp;
using System;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void DisplayAdventureLog(RecompContext ctx)
        {
            // Return address expected by the caller, with bit 0 (the Thumb state bit) cleared so
            // it can be compared with the popped address at the end.
            uint _targetAddr__ = ctx.R14 & ~1u;
            uint _tmp1, _tmp2;
            uint _index_; // Switch index
            uint _addResult_;
            bool _signExtend_;
            // Charges the first instruction's cycles and services any due scheduler events before
            // the stack is touched.
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            // Pushes R4–R7 and R14 as five words below the old stack pointer, lowest register at
            // the lowest address, which is the order the epilogue reads them back in.
            Write32(sp - 0x14, ctx.R4);
            Write32(sp - 0x10, ctx.R5);
            Write32(sp - 0xC, ctx.R6);
            Write32(sp - 0x8, ctx.R7);
            Write32(sp - 0x4, ctx.R14);
            // Subtracts CPUTiming.SequentialSaving for the five consecutive stores from the cycle
            // count.
            Cycles -= CPUTiming.SequentialSaving(sp - 0x14, 5);
            ctx.R13 = sp - 0x14;
            // Reserves two words for stack arguments: later calls read the word at R13 and, for
            // PrintNumOnWindow, also the word at R13 + 4.
            ctx.R13 -= 8;
            ctx.R5 = 0x0203B338;
            // R0 becomes the word at offset 52 of the structure pointed to by 0x0203B338; this
            // same offset-52 word is reloaded before each later call that needs it, because the
            // callees may change R0 to R3.
            ctx.R0 = Word(ctx.R5, 4158060502u);
            ctx.R0 = Word(ctx.R0 + 52, 4255645095u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to its resume address with bit 0 set; after the call, if the
            // runtime is unwinding and cannot resume there, this method returns at once without
            // restoring registers or the stack.
            ctx.R14 = 0x08032107;
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032106U)) return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R5, 4157994965u);
            ctx.R0 = Word(ctx.R0 + 52, 4183161173u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803210F;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803210EU)) return;
            Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
            ctx.R0 = Word(ctx.R5, 1581538884u);
            ctx.R1 = 30;
            // R4 is the signed halfword at offset 30 times 8, and R6 is R4 + 10. For a halfword of
            // 2 this gives R4 = 16 and R6 = 26. R6 goes to PrintStringOnWindow in R0, with R1 = 0,
            // the string at 0x080E2020 in R2 and a zero stack argument.
            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R1, 472259622u);
            ctx.R4 <<= 3;
            ctx.R6 = ctx.R4;
            ctx.R6 += 10;
            ctx.R2 = 0x080E2020;
            ctx.R3 = Word(ctx.R0 + 52, 2415955968u);
            ctx.R0 = 0;
            Write32(ctx.R13, ctx.R0);
            {
                // Copies R6 into R0 and sets C and V as an add of zero does, so both end up false;
                // N and Z are then set directly, and R1 is cleared as the second argument.
                _tmp1 = ctx.R6;
                _tmp2 = 0;
                _addResult_ = _tmp1 + _tmp2;
                ctx.C = _addResult_ < _tmp1;
                ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                ctx.R0 = _addResult_;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803212B;
            PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803212AU)) return;
            Cycles += 4 + CPUTiming.ROMFetch(9, 1, 4, 2, 3);
            // Continuing the example, R4 becomes 20. With the byte at offset 158 equal to 3, R6 =
            // 20 + 24 = 44, which goes to PrintNumOnWindow in R0.
            ctx.R4 += 4;
            ctx.R1 = Word(ctx.R5, 815673502u);
            ctx.R0 = ctx.R1;
            ctx.R0 += 158;
            ctx.R0 = Read8(ctx.R0, 405149734u);
            ctx.R0 <<= 3;
            ctx.R6 = ctx.R4 + ctx.R0;
            ctx.R0 = 30;
            // The value passed in R2 is the offset-30 halfword plus one, so a stored 2 is passed
            // as 3.
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R0, 537337863u);
            ctx.R2 += 1;
            // Stack arguments for PrintNumOnWindow are 7 at R13 and the offset-52 word at R13 + 4;
            // R3 is set to 1 in the block below.
            ctx.R0 = 7;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = Word(ctx.R1 + 52, 472914992u);
            Write32(ctx.R13 + 4, ctx.R0);
            {
                _tmp1 = ctx.R6;
                _tmp2 = 0;
                _addResult_ = _tmp1 + _tmp2;
                ctx.C = _addResult_ < _tmp1;
                ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                ctx.R0 = _addResult_;
                ctx.R1 = 0;
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08032151;
            PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032150U)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R7 = 0;
            // R0 must hold the structure pointer when the loop test runs; the body clobbers R0, so
            // it is reloaded at the bottom of every iteration.
            ctx.R0 = Word(ctx.R5, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            while (true)
            {
                // Loop condition: entry index against entry count
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 26;
                // Signed comparison of index R7 against the halfword at offset 26: N == V means R7
                // >= count, which ends the loop. With a count of 4 the body runs for R7 = 0 to 3.
                // With a count of 0 it never runs, and with a count of -1 the result 1 leaves N
                // and V both false, so the loop also ends at once.
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3683572622u);
                _tmp1 = ctx.R7;
                _tmp2 = ctx.R0;
                _addResult_ = _tmp1 - _tmp2;
                ctx.N = (int)_addResult_ < 0;
                ctx.Z = _addResult_ == 0;
                ctx.C = _tmp1 >= _tmp2;
                ctx.V = (((_tmp1 ^ _tmp2) & (_tmp1 ^ _addResult_)) >> 31) != 0;
                if (ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Cycles += 4 + CPUTiming.ROMFetch(6, 1, 3, 2, 3);
                // Events are serviced once per iteration, so the scheduler keeps running however
                // long the list is.
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // R5 is reset to the pointer address every iteration because the unlocked branch
                // overwrites it with the result of GetMenuEntryYCoord.
                ctx.R5 = 0x0203B338;
                ctx.R0 = Word(ctx.R5, 1585536641u);
                ctx.R2 = 30;
                // The entry id is (halfword at 30 × halfword at 28 + R7), truncated to 8 bits by
                // the shift pair. For 2, 6 and R7 = 3 this is 15; a sum of 300 would wrap to 44.
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1585471104u);
                ctx.R2 = 28;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 432019904u);
                // Multiply timing is charged from the R0 operand before the product overwrites it.
                Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R1 * ctx.R0;
                ctx.R0 += ctx.R7;
                ctx.R0 <<= 24;
                ctx.R6 = ctx.R0 >> 24;
                {
                    // The id in R6 is copied to R0 as the argument of GetAdventureAchievement and
                    // stays in R6 for the rest of the iteration.
                    _tmp1 = ctx.R6;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.N = (int)_addResult_ < 0;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R0 = _addResult_;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803217B;
                GetAdventureAchievement(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803217AU)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Only the low byte of GetAdventureAchievement's result counts, and zero selects
                // the fixed-string branch.
                ctx.R0 <<= 24;
                ctx.R4 = ctx.R0 >> 24;
                _tmp1 = ctx.R4;
                ctx.Z = _tmp1 == 0;

                if (ctx.Z)
                {
                    // Entry not unlocked
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Fetches the row for index R7 with the structure pointer in R0;
                    // PrintStringOnWindow then gets R0 = 8, that row in R1, the string at
                    // 0x080E2030 in R2 and the offset-52 word in R3.
                    ctx.R0 = Word(ctx.R5, 4158781409u);
                    _tmp1 = ctx.R7;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.N = (int)_addResult_ < 0;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R1 = _addResult_;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08032225;
                    GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032224U)) return;
                    Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 3, 1);
                    _tmp1 = ctx.R0;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R1 = _addResult_;
                    ctx.R2 = 0x080E2030;
                    ctx.R0 = Word(ctx.R5, 2483065856u);
                    ctx.R3 = Word(ctx.R0 + 52, 537403400u);
                    // R4 is zero on this branch, so the stack argument is zero, as in the other
                    // string prints.
                    Write32(ctx.R13, ctx.R4);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08032235;
                    PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032234U)) return;
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Unsigned range check on R0 = id - 7: C && !Z means R0 > 5. Ids below 7 wrap
                    // to large values and skip the table, as do ids above 12. For id 12, R0 = 5
                    // sets Z and the table is used; for id 13, R0 = 6 and the table is skipped.
                    ctx.R0 = ctx.R6 - 7;
                    _tmp1 = ctx.R0;
                    _tmp2 = 5;
                    _addResult_ = _tmp1 - _tmp2;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _tmp1 >= _tmp2;
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        ////// Indirect Jump
                        Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // Indexes a table of six words at 0x0803219C by id - 7; for example, id 9
                        // reads the word at 0x080321A4.
                        ctx.R0 <<= 2;
                        ctx.R1 = 0x0803219C;
                        _tmp1 = ctx.R0;
                        _tmp2 = ctx.R1;
                        _addResult_ = _tmp1 + _tmp2;
                        ctx.N = (int)_addResult_ < 0;
                        ctx.Z = _addResult_ == 0;
                        ctx.C = _addResult_ < _tmp1;
                        ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                        ctx.R0 = _addResult_;
                        ctx.R0 = Word(ctx.R0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _index_ = ctx.R0 & ~1u;
                        _signExtend_ = true;
                        // Dispatches on the loaded table word with bit 0 cleared; any value that
                        // matches no case throws through Recomp.SwitchError.
                        switch (_index_)
                        {
                            case 0x080321B4:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321B9;
                                GetAdventureFloorsExplored(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321B8U)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 0x080321BA:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321BF;
                                GetAdventureMovesLearned(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321BEU)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 0x080321C0:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321C5;
                                GetThievingSuccesses(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321C4U)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 0x080321C6:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321CB;
                                GetFriendRescueSuccesses(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321CAU)) return;
                                // This case and the next set R1 themselves and clear _signExtend_,
                                // so their results are stored as full 32-bit words.
                                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R1 = 0x0202DE30;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                _signExtend_ = false;
                                break;
                            case 0x080321D4:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321D9;
                                GetAdventureNumEvolved(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321D8U)) return;
                                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R1 = 0x0202DE30;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                _signExtend_ = false;
                                break;
                            case 0x080321E0:
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080321E5;
                                // This case reaches the shared tail with _signExtend_ still true,
                                // like the first three cases.
                                GetAdventureNumJoined(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321E4U)) return;
                                break;
                            default:
                                throw Recomp.SwitchError("DisplayAdventureLog", 0x08032190, ctx.R0);
                        }

                        // Cases that leave _signExtend_ set store their result sign-extended from
                        // 16 bits: 0x0001FFFF becomes 0xFFFFFFFF, while 0x12 stays 18.
                        if (_signExtend_)
                        {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R1 = 0x0202DE30;
                            ctx.R0 <<= 16;
                            ctx.R0 = unchecked((uint)(((int)ctx.R0) >> 16));
                        }
                        Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        // Every case ends by writing R0 to 0x0202DE30.
                        Write32(ctx.R1, ctx.R0);
                    }

                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R4 = 0x0203B338;
                    // With or without a counter store, the row for index R7 is fetched through
                    // GetMenuEntryYCoord and kept in R5. GetAdventureLogLine is then called with
                    // the id from R6, and its result becomes R2.
                    ctx.R0 = Word(ctx.R4, 4158781409u);
                    _tmp1 = ctx.R7;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.N = (int)_addResult_ < 0;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R1 = _addResult_;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080321F7;
                    GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321F6U)) return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R0;
                    _tmp1 = ctx.R6;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.N = (int)_addResult_ < 0;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R0 = _addResult_;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080321FF;
                    GetAdventureLogLine(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080321FEU)) return;
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                    ctx.R2 = ctx.R0;
                    // PrintFormattedStringOnWindow gets R0 = 8, the saved row in R1, the offset-52
                    // word in R3 and a zero stack argument.
                    ctx.R0 = Word(ctx.R4, 536879104u);
                    ctx.R3 = Word(ctx.R0 + 52, 2415955968u);
                    ctx.R0 = 0;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 8;
                    _tmp1 = ctx.R5;
                    _tmp2 = 0;
                    _addResult_ = _tmp1 + _tmp2;
                    ctx.N = (int)_addResult_ < 0;
                    ctx.Z = _addResult_ == 0;
                    ctx.C = _addResult_ < _tmp1;
                    ctx.V = (((_tmp1 ^ _addResult_) & (_tmp2 ^ _addResult_)) >> 31) != 0;
                    ctx.R1 = _addResult_;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08032211;
                    PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08032210U)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 0, 1, 1);
                // Advances the index; the pointer reload feeds the count read at the top of the
                // loop.
                ctx.R7 += 1;
                ctx.R0 = 0x0203B338;
                ctx.R0 = Word(ctx.R0, 1581276736u);
            }

            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = 0x0203B338;
            ctx.R0 = Word(ctx.R0, 4157994965u);
            // After the loop, sub_80073E0 is called with the offset-52 word in R0.
            ctx.R0 = Word(ctx.R0 + 52, 4174051530u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803224D;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803224CU)) return;
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the two argument words, then pops R4–R7 in push order; the saved R14 is
            // read into R0 as the return target.
            ctx.R13 += 8;
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191200512u);
            ctx.R5 = Read32(sp + 4, 1191200512u);
            ctx.R6 = Read32(sp + 8, 1191200512u);
            ctx.R7 = Read32(sp + 12, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            ctx.R0 = Read32(sp, 540024880u);
            ctx.R13 = sp + 4;
            _tmp1 = ctx.R0;
            // Charges the jump cycles using bit 0 of the popped value.
            Cycles += CPUTiming.JumpCycles((_tmp1), (((_tmp1) & 1) != 0));
            // A return to the entry link address just falls out of the method. Any other address
            // inside [0x080320FA, 0x0803225C) throws Recomp.JumpError, and anything else goes to
            // Recomp.IndirectJump. Unsigned subtraction makes addresses below the start wrap to
            // large values, so one comparison checks both bounds.
            if ((_tmp1 & ~1u) != _targetAddr__)
            {
                if ((_tmp1 & ~1u) - 0x080320FA < 354)
                    throw Recomp.JumpError("DisplayAdventureLog", 0x08032252, _tmp1);
                Recomp.IndirectJump(ctx, _tmp1);
            }
        }
    }
}
