/*
 * Renders a list window by driving an emulated ARM register context (ctx), guest memory and a
 * shared cycle counter. It first prepares a textbox, then prints a header picked by a mode word: a
 * copied team name when the mode is 2, otherwise one of two fixed strings followed by a number.
 * Next it prints one formatted row per entry and finishes by calling sub_80073E0 on the same
 * window word. Each guest call goes through the local CallAndResume, and any of them can end the
 * method early. Register values that must outlive a call are kept in R4 to R9, which the prologue
 * saves and the epilogue restores.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Follows guest calling rules: arguments come in R0 to R3 plus stack words at SP and SP+4.
        /// R4 to R9 are restored before the final jump, and the return target is popped from the
        /// guest stack instead of being taken from R14.
        /// </summary>
        public static void FriendList_ShowWindow(RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
            // popped target against it to choose between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & 4294967294u;
            // Every block charges its fetch and execute cost to Scheduler.Cycles. Once the count
            // reaches NextEvent, pending events run before the block goes on.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 5, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Prologue
            uint frame = ctx.R13 - 20u;
            // Pushes R4 to R7 and R14 as five words, 20 bytes below the old SP. The epilogue pops
            // them in the same order.
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8 and R9 cannot be pushed directly here, so they are copied into R6 and R7, which
            // were already saved, and pushed as a second 8-byte group.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            frame = ctx.R13 - 8u;
            Memory.Write32(frame, ctx.R6);
            Memory.Write32(frame + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame;
            // Reserves 88 bytes of locals. SP and SP+4 carry stack arguments, SP+8 holds a 40-byte
            // text buffer ending where the name buffer at SP+48 begins, and SP+68 receives
            // sub_808D930's output.
            ctx.R13 = ctx.R13 - 88u;

            // R4 and R5 are set once and reused by the header code below. R5 is 227 shifted left
            // by 2, which is 908, the offset used throughout to read the window word.
            ctx.R4 = 50338656u;
            ctx.R0 = Loads.Word(ctx.R4, 11337901u);
            ctx.R5 = 227u;
            ctx.R5 = ctx.R5 << 2;
            ctx.R0 = AddWithFlags(ctx.R0, ctx.R5);
            ctx.R0 = Loads.Word(ctx.R0, 4283170635u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link addresses passed to CallAndResume are odd, and each one falls inside the
            // range that the epilogue's jump check rejects.
            if (!CallAndResume(Funcs.CallPrepareTextbox_8008C54, 134364607u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
            ctx.R0 = AddWithFlags(ctx.R0, ctx.R5);
            ctx.R0 = Loads.Word(ctx.R0, 4210621176u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (!CallAndResume(Funcs.sub_80073B8, 134364617u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // R0 keeps this pointer after the mode read, and the non-2 header path relies on it,
            // adding 908 at the AddWithCarry below without reloading.
            ctx.R0 = Loads.Word(ctx.R4, 688007426u);
            ctx.R1 = Loads.Word(ctx.R0, 3490172935u);
            uint mode = ctx.R1;
            // Sets N, Z, C and V the same way a compare against 2 would. Only Z picks the branch,
            // and C ends up as mode >= 2 because no borrow occurs.
            uint modeDiff = mode - 2u;
            ctx.N = (int)modeDiff < 0;
            ctx.Z = modeDiff == 0u;
            ctx.C = mode >= 2u;
            ctx.V = (int)((mode ^ 2u) & (mode ^ modeDiff)) < 0;

            if (ctx.Z) {
                // Header with the team name
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // SP+8 is the destination buffer for StrncpyTeamName and is passed again as the
                // string to print.
                ctx.R0 = ctx.R13 + 8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!CallAndResume(Funcs.StrncpyTeamName, 134364647u)) return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4, 8978569u);
                ctx.R1 = 227u;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = AddWithCarry(ctx.R0, ctx.R1);
                // R3 is the window word at pointer+908. The zero stored at SP is
                // PrintStringOnWindow's fifth argument, and R0=10, R1=0 are its other two.
                ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 10u;
                ctx.R1 = MoveWithFlags(0u);
                ctx.R2 = ctx.R13 + 8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!CallAndResume(Funcs.PrintStringOnWindow, 134364671u)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Header with a title and a number
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Tests only for equality with 4, so Z is the only flag updated. Mode 4 picks the
                // first string address and every other mode except 2 picks the second.
                ctx.Z = ctx.R1 - 4u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R2 = 135121280u;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R2 = 135121288u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = AddWithCarry(ctx.R0, ctx.R5);
                ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 10u;
                ctx.R1 = MoveWithFlags(0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!CallAndResume(Funcs.PrintStringOnWindow, 134364691u)) return;

                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 3, 6, 2, 5);
                // Arguments for PrintNumOnWindow: R0 = byte at +1014 times 8 plus 4, R2 = signed
                // halfword at +886 plus 1, stack words 7 and the word at +908, R1 = 0, R3 = 2. For
                // example, a byte of 3 gives R0 = 3<<3 + 4 = 28.
                ctx.R1 = Loads.Word(ctx.R4, 411572360u);
                ctx.R2 = 1014u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 486743299u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R3 = ctx.R0 + 4u;
                ctx.R4 = 886u;
                ctx.R0 = ctx.R1 + ctx.R4;
                // R4 no longer holds the base address on this path, which is why the code after
                // the branch reloads the constant into R1.
                ctx.R4 = 0u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 537337863u);
                ctx.R2 = ctx.R2 + 1u;
                ctx.R0 = 7u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R0 = Loads.Word(ctx.R1, 471342104u);
                Memory.Write32(ctx.R13 + 4u, ctx.R0);
                ctx.R0 = AddWithCarry(ctx.R3, 0u);
                ctx.R1 = 0u;
                ctx.R3 = MoveWithFlags(2u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!CallAndResume(Funcs.PrintNumOnWindow, 134364733u)) return;
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
            // R7 is the row index. The count is the signed halfword at base+882, and the loop runs
            // only while index < count under signed comparison, so a count of zero or less prints
            // no rows.
            ctx.R7 = 0u;
            ctx.R1 = 50338656u;
            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
            ctx.R2 = 882u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 3674266368u);

            if (CompareSignedLess(ctx.R7, ctx.R0)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R8 keeps the base address and R9 keeps the name buffer at SP+48 for the whole
                // loop. Each pass starts by reading through R1, which holds the base on entry and
                // is set from R8 before every repeat.
                ctx.R8 = ctx.R1;
                ctx.R0 = ctx.R13 + 48u;
                ctx.R9 = ctx.R0;

                // One row per friend
                while (true) {
                    // Events are checked here on every pass, so a long list still services pending
                    // events.
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(17, 2, 6, 4, 6);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Computes a table index as (halfword at +884) × (halfword at +886) + R7,
                    // doubled for 2-byte entries starting at +26. With 2, 3 and R7=1 this gives 7,
                    // then 14, so the entry is read at R3+40.
                    ctx.R3 = Loads.Word(ctx.R1, 408426584u);
                    ctx.R1 = 886u;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    ctx.R2 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 10748068u);
                    ctx.R4 = 221u;
                    ctx.R4 = ctx.R4 << 2;
                    ctx.R0 = ctx.R3 + ctx.R4;
                    ctx.R2 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 432609737u);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R1 = ctx.R0 * ctx.R1;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 26u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = 0u;
                    ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 542646360u);
                    ctx.R2 = 33797212u;
                    ctx.R0 = 88u;
                    ctx.R1 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    // The signed entry in R5 selects an 88-byte record: R4 = word at that address
                    // plus R5×88. For example, entry 5 gives offset 440.
                    ctx.R1 = ctx.R0 * ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R2, 638002695u);
                    ctx.R4 = ctx.R0 + ctx.R1;
                    // R6 is the status value passed to sprintfStatic and starts at 7. The branches
                    // below may replace it, depending on bit 1 of the record's first halfword.
                    ctx.R6 = 7u;
                    ctx.R0 = Loads.Halfword(ctx.R4, 553722113u);
                    ctx.R0 = ctx.R0 >> 1;
                    ctx.R1 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;

                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // If bit 1 is clear, a zero byte at R3+24 leaves 7. Otherwise sub_808D750
                        // is called with the entry, and its low byte decides the result: 4 if that
                        // byte is nonzero, 2 if it is zero.
                        ctx.R0 = Memory.Read8(ctx.R3 + 24u, 3490172935u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = AddWithFlags(ctx.R5, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            if (!CallAndResume(Funcs.sub_808D750, 134364897u)) return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low 8 bits of the result, so
                            // higher bits are ignored.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R6 = 2u;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 4u;
                            }
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = 0u;
                        // If bit 1 is set, the byte at record+4 is kept in R1 for both tests. A
                        // value of 65 or 64 sets 6.
                        ctx.R1 = Memory.Read8(ctx.R4 + 4u, 3506491648u);
                        ctx.Z = ctx.R1 - 65u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = 6u;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.Z = ctx.R1 - 64u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = 6u;
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // This test comes last, so a nonzero byte at record+2 gives 5 even when
                        // the earlier tests set 6.
                        ctx.R0 = Memory.Read8(ctx.R4 + 2u, 3491287064u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = 5u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R0, 671361028u);
                    // Calls MonHasFriendArea only when the word at the base pointer's target
                    // equals 4. It passes the record and the byte at +852 of that structure, which
                    // is 213 shifted left by 2.
                    ctx.R0 = Loads.Word(ctx.R1, 3506884870u);
                    ctx.Z = ctx.R0 - 4u == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R2 = 213u;
                        ctx.R2 = ctx.R2 << 2;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
                        ctx.R0 = AddWithFlags(ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!CallAndResume(Funcs.MonHasFriendArea, 134364931u)) return;
                    }

                    // Name of the friend
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4;
                    // Copies 10 bytes starting at record+76 into the name buffer in R9.
                    ctx.R1 = AddWithCarry(ctx.R1, 76u);
                    ctx.R0 = ctx.R9;
                    ctx.R2 = MoveWithFlags(10u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallAndResume(Funcs.StrncpyCustom, 134364943u)) return;

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = MoveWithFlags(8u);
                    // Passes the signed halfword at record+8 and the buffer at SP+68.
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4033474665u);
                    ctx.R0 = ctx.R13 + 68u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallAndResume(Funcs.sub_808D930, 134364953u)) return;

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R0 = ctx.R13 + 8u;
                    // Formats into SP+8 using the status code in R6 and the copied name. The text
                    // written earlier at SP+8 is overwritten here.
                    ctx.R1 = 135121304u;
                    ctx.R2 = AddWithFlags(ctx.R6, 0u);
                    ctx.R3 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallAndResume(Funcs.sprintfStatic, 134364965u)) return;

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1, 9568402u);
                    ctx.R2 = 214u;
                    ctx.R2 = ctx.R2 << 2;
                    // The row's y coordinate comes from the structure at base+856 (214 shifted
                    // left by 2) and the row index R7, and is returned in R0.
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = AddWithFlags(ctx.R7, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallAndResume(Funcs.GetMenuEntryYCoord, 134364981u)) return;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 0, 2);
                    ctx.R1 = ctx.R0;
                    ctx.R4 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R4, 9568402u);
                    ctx.R2 = 227u;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R0 = AddWithCarry(ctx.R0, ctx.R2);
                    ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    // Prints the formatted row at x 8 with the y just computed, in the same window
                    // word at +908, and a zero fifth argument.
                    ctx.R0 = MoveWithFlags(8u);
                    ctx.R2 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if (!CallAndResume(Funcs.PrintStringOnWindow, 134365007u)) return;

                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    ctx.R7 = ctx.R7 + 1u;
                    ctx.R1 = ctx.R8;
                    // The count is reloaded from base+882 after every row, so any change made to
                    // it by the calls in this pass affects whether the loop continues.
                    ctx.R0 = Loads.Word(ctx.R4, 419436800u);
                    ctx.R4 = 882u;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R2 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                    if (!CompareSignedLess(ctx.R7, ctx.R0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
            ctx.R0 = 50338656u;
            ctx.R0 = Loads.Word(ctx.R0, 10748068u);
            ctx.R4 = 227u;
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = AddWithFlags(ctx.R0, ctx.R4);
            // Passes the same window word at +908 that was given to the two setup calls at the
            // start.
            ctx.R0 = Loads.Word(ctx.R0, 4197972535u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (!CallAndResume(Funcs.sub_80073E0, 134365043u)) return;

            // Epilogue
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Frees the 88 bytes of locals and pops the pair saved second, moving them back into
            // R8 and R9 through R3 and R4.
            ctx.R13 = ctx.R13 + 88u;
            uint stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
            ctx.R13 = stack + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191200512u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;
            stack = ctx.R13;
            // The saved R14 is popped into R0 and used as the branch target.
            ctx.R0 = Memory.Read32(stack, 3382233496u);
            ctx.R13 = stack + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the target matches the caller's return address, the method simply returns. A
            // target inside the 486 bytes from 134364582 is rejected: the unsigned subtraction
            // wraps addresses below the start to large values, so one comparison checks both ends.
            // Any other target is passed to Recomp.IndirectJump.
            if ((target & 4294967294u) != returnAddress) {
                if ((target & 4294967294u) - 134364582u < 486u) {
                    throw Recomp.JumpError("FriendList_ShowWindow", 134365054u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }

            // Puts the link address in R14 and runs the callee. If the callee leaves an unwind in
            // progress, the method resumes only when TryResumeAt accepts the link address with bit
            // 0 cleared. Otherwise it returns false and the caller stops at once.
            bool CallAndResume(Action<RecompContext> callee, uint linkAddress) {
                ctx.R14 = linkAddress;
                callee(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(linkAddress - 1u);
            }

            // Sets all four flags for an addition. C is set when the unsigned sum wraps, and V
            // when both operands share a sign that the sum lacks. For example, 0x7FFFFFFF + 1 sets
            // V and N.
            uint AddWithFlags(uint lhs, uint rhs) {
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                return sum;
            }

            // Updates only C and V, so N and Z keep whatever values they had before.
            uint AddWithCarry(uint lhs, uint rhs) {
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                return sum;
            }

            uint MoveWithFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // Uses N != V instead of the sign of the difference, so the result stays correct when
            // the subtraction overflows. For example, 0x80000000 compared with 1 gives diff
            // 0x7FFFFFFF, N false and V true, so the result is less.
            bool CompareSignedLess(uint lhs, uint rhs) {
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                return ctx.N != ctx.V;
            }
        }
    }
}
