/*
 * Two routines run on an emulated ARM-style register context. Each adds cycle costs to
 * Scheduler.Cycles, services pending events on entry, and saves registers on the stack held in
 * R13. Each passes arguments in R0–R2 and puts the return address in R14 before every call, then
 * pops the saved R14 to decide how to return. sub_8029044 dispatches on the value sub_8030768
 * returns for an input of 1, running a different call sequence for the results 2, 3 and 4.
 * sub_80290D4 passes a stack slot to sub_80144A4 and calls SetFriendRescueCounterState with 31
 * when that call returns 0.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8029044(RecompContext ctx)
            {
                // Captures the caller's return address before R14 is overwritten by the calls
                // below. Bit 0 is cleared so the final comparison ignores the mode bit.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Pending events are only checked here on entry, not between the later calls.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4, R5 and R14 in ascending address order, with R4 lowest. For example,
                // R13 = 256 writes to 244, 248 and 252 and leaves R13 at 244, the layout the
                // epilogue reads back.
                uint r13 = ctx.R13;
                uint addr = r13 - 12;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R14);
                // Subtracts whatever SequentialSaving reports for the three consecutive word
                // writes starting at addr.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = r13 - 12;
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address written to R14 has bit 0 set, and the resume check after the
                // call uses the same value minus one.
                ctx.R14 = 134385741; // Returning function.
                sub_8030768(ctx);
                // When unwinding cannot resume here, the method returns at once, leaving R13
                // lowered by 12 and R4/R5 not restored.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385740)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint value2 = ctx.R0;
                uint value3 = 3;
                // Sets all four flags the way a compare does: C means no unsigned borrow and V
                // means signed overflow. Only Z is used next.
                uint value4 = value2 - value3;
                ctx.N = (int)value4 < 0;
                ctx.Z = value4 == 0;
                ctx.C = value2 >= value3;
                ctx.V = (int)((value2 ^ value3) & (value2 ^ value4)) < 0;
                bool isTwo = false;
                bool isThree = false;
                bool isFour = false;
                // Result 3 is taken directly. Other values are split into above-3 (tested against
                // 4) and below-3 (tested against 2).
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    isThree = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint value5 = ctx.R0;
                    uint value6 = 3;
                    uint value7 = value5 - value6;
                    ctx.Z = value7 == 0;
                    ctx.C = value5 >= value6;
                    // C set with Z clear means R0 is above 3 as an unsigned value, so 0xFFFFFFFF
                    // lands here, fails the test for 4, and ends with no branch taken.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint value26 = ctx.R0;
                        uint value27 = 4;
                        uint value28 = value26 - value27;
                        ctx.N = (int)value28 < 0;
                        ctx.Z = value28 == 0;
                        ctx.C = value26 >= value27;
                        ctx.V = (int)((value26 ^ value27) & (value26 ^ value28)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            isFour = true;
                        }
                        else
                        {
                            // No match: only cycles are charged, and all three flags stay false.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint value8 = ctx.R0;
                        uint value9 = 2;
                        uint value10 = value8 - value9;
                        ctx.N = (int)value10 < 0;
                        ctx.Z = value10 == 0;
                        ctx.C = value8 >= value9;
                        ctx.V = (int)((value8 ^ value9) & (value8 ^ value10)) < 0;
                        // Reached only for R0 below 3, so 0 and 1 fall through with no action.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            isTwo = true;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // At most one of the three flags is set, so at most one sequence runs before the
                // shared epilogue.
                if (isTwo)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385765; // Returning function.
                    sub_803084C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385764)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Passes 1 in R0 to SetFriendRescueCounterState after sub_803084C returns.
                    uint value11 = 1;
                    ctx.N = (int)value11 < 0;
                    ctx.Z = value11 == 0;
                    ctx.R0 = value11;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385771; // Returning function.
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385770)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (isThree)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385777; // Returning function.
                    sub_80307EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385776)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    // Builds the address as the word from Loads.Word plus 134 << 2 = 536. The low
                    // byte of R0, which is sub_80307EC's result, is stored there.
                    ctx.R1 = 33796800;
                    ctx.R1 = Loads.Word(ctx.R1, 9568402);
                    ctx.R2 = 134;
                    ctx.R2 = ctx.R2 << 2;
                    uint value12 = ctx.R1;
                    uint value13 = ctx.R2;
                    uint value14 = value12 + value13;
                    ctx.C = value14 < value12;
                    ctx.V = (int)((value12 ^ value14) & (value13 ^ value14)) < 0;
                    ctx.R1 = value14;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // After the byte store, SetFriendRescueCounterState is called with 32.
                    uint value15 = 32;
                    ctx.N = (int)value15 < 0;
                    ctx.Z = value15 == 0;
                    ctx.R0 = value15;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385795; // Returning function.
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385794)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (isFour)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                    // R4 holds the base across the following calls. It was pushed on entry and is
                    // popped on exit, so the caller's value survives.
                    ctx.R4 = 33796800;
                    ctx.R1 = Loads.Word(ctx.R4, 1611161608);
                    uint value16 = 31;
                    ctx.N = (int)value16 < 0;
                    ctx.Z = value16 == 0;
                    ctx.R0 = value16;
                    // Writes 31 as a full word to the address just loaded, before sub_80307EC is
                    // called.
                    Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385813; // Returning function.
                    sub_80307EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385812)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 11337901);
                    // R5 keeps the 536 offset so the later byte read can reuse it after the
                    // intervening calls.
                    ctx.R5 = 134;
                    ctx.R5 = ctx.R5 << 2;
                    // Unlike the other additions, this one updates no flags.
                    ctx.R1 = ctx.R1 + ctx.R5;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // R0 becomes the loaded word plus 239 << 2 = 956, the argument for
                    // RestoreSavedWindows.
                    ctx.R0 = Loads.Word(ctx.R4, 8978569);
                    ctx.R1 = 239;
                    ctx.R1 = ctx.R1 << 2;
                    uint value17 = ctx.R0;
                    uint value18 = ctx.R1;
                    uint value19 = value17 + value18;
                    ctx.N = (int)value19 < 0;
                    ctx.Z = value19 == 0;
                    ctx.C = value19 < value17;
                    ctx.V = (int)((value17 ^ value19) & (value18 ^ value19)) < 0;
                    ctx.R0 = value19;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385835; // Returning function.
                    RestoreSavedWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385834)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385839; // Returning function.
                    ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385838)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // ShowWindows receives R0 = 0, R1 = 1 and R2 = 1.
                    ctx.R0 = 0;
                    ctx.R1 = 1;
                    uint value20 = 1;
                    ctx.N = (int)value20 < 0;
                    ctx.Z = value20 == 0;
                    ctx.R2 = value20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385849; // Returning function.
                    ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385848)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // Reads back one byte at the loaded word plus the 536 held in R5. It is passed
                    // in R0, with R1 = 0, to sub_8030D40.
                    ctx.R0 = Loads.Word(ctx.R4, 2013296640);
                    uint value21 = ctx.R0;
                    uint value22 = ctx.R5;
                    uint value23 = value21 + value22;
                    ctx.C = value23 < value21;
                    ctx.V = (int)((value21 ^ value23) & (value22 ^ value23)) < 0;
                    ctx.R0 = value23;
                    ctx.R0 = Memory.Read8(ctx.R0, 4027052039);
                    uint value24 = 0;
                    ctx.N = (int)value24 < 0;
                    ctx.Z = value24 == 0;
                    ctx.R1 = value24;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385861; // Returning function.
                    sub_8030D40(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385860)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Ends this sequence by calling SetFriendRescueCounterState with 33.
                    uint value25 = 33;
                    ctx.N = (int)value25 < 0;
                    ctx.Z = value25 == 0;
                    ctx.R0 = value25;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385867; // Returning function.
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385866)) return;
                }
                // Epilogue shared by every path. R4 and R5 are reloaded from R13 and R13+4, and
                // the saved R14 is read from R13+8 into R0. R13 is restored to its entry value, so
                // R0 leaves holding the return address rather than a call result.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r13_1 = ctx.R13;
                uint addr2 = r13_1;
                ctx.R4 = Memory.Read32(addr2, 1191200512);
                ctx.R5 = Memory.Read32(addr2 + 4, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 2);
                ctx.R13 = r13_1 + 8;
                uint addr3 = ctx.R13;
                ctx.R0 = Memory.Read32(addr3, 2998973120);
                ctx.R13 = addr3 + 4;
                uint ret = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
                // When the popped address equals the one captured on entry, the method simply
                // returns to its caller.
                if ((ret & ~1u) != ra)
                {
                    // The unsigned subtraction makes one test of a window. Addresses from
                    // 134385734 up to 141 above it throw JumpError, and lower ones wrap to a huge
                    // value and go to IndirectJump.
                    if ((ret & ~1u) - 134385734u < 0x8Eu)
                        throw Recomp.JumpError("sub_8029044", 134385870, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }
            /// <summary>
            /// Calls sub_80144A4 with a pointer to a four-byte stack slot. If that call returns 0,
            /// it calls SetFriendRescueCounterState with 31, then frees the slot and returns
            /// through the saved R14.
            /// </summary>
            public static void sub_80290D4(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint r13 = ctx.R13;
                // Pushes R14 and then reserves a second four-byte slot below it. The slot's
                // address is passed to the callee in R0.
                Memory.Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134385887; // Returning function.
                sub_80144A4(ctx);
                // Returning early while unwinding leaves both stack slots in place.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385886)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint value = ctx.R0;
                uint value2 = 0;
                uint value3 = value - value2;
                ctx.N = (int)value3 < 0;
                ctx.Z = value3 == 0;
                ctx.C = value >= value2;
                ctx.V = (int)((value ^ value2) & (value ^ value3)) < 0;
                // A nonzero result only charges cycles. Zero leads to the call with 31.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint value4 = 31;
                    ctx.N = (int)value4 < 0;
                    ctx.Z = value4 == 0;
                    ctx.R0 = value4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134385897; // Returning function.
                    SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134385896)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the reserved slot first, so the following read gets the R14 word pushed
                // on entry. R13 ends at its entry value.
                ctx.R13 = ctx.R13 + 4;
                uint r13_1 = ctx.R13;
                uint addr = r13_1;
                ctx.R0 = Memory.Read32(addr, 0);
                ctx.R13 = r13_1 + 4;
                uint ret = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
                if ((ret & ~1u) != ra)
                {
                    // Here the window is 134385878 up to 23 above it inclusive. A return address
                    // inside it throws, and any other mismatch goes to IndirectJump.
                    if ((ret & ~1u) - 134385878u <= 0x17u)
                        throw Recomp.JumpError("sub_80290D4", 134385900, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }
        }
    }
}
