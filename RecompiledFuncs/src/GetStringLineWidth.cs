/*
 * Measures how wide one line of a string is, and passes window text-printing requests on to
 * DrawStringInternal. Each method works on the register state in RecompContext and adds cycles to
 * Scheduler as it runs. GetStringLineWidth walks the string through GetNextCharFromStr and adds up
 * widths in R5 until a code ends the line, then returns the total in R0. GetNextCharFromStr
 * returns the advanced pointer and writes the decoded code into a stack scratch slot. The three
 * print methods move their register arguments up by one, put the fixed value 0x02027370 first and
 * fill a 16-byte outgoing stack block before calling DrawStringInternal. The four methods that
 * push R14 compare the popped address with the entry R14 on exit: a match returns normally, and
 * anything else is thrown or dispatched.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes a string pointer in R0 and returns in R0 the summed width of its codes. It
            /// stops at the first 0, 13 or 10 code, or earlier at code 27 or at a 35 code followed
            /// by byte 110, 91 or 80. R4 holds the read pointer and R5 the running width for the
            /// whole loop, and the caller's R4 and R5 are restored before returning.
            /// </summary>
            public static void GetStringLineWidth(RecompContext ctx)
            {
                // Entry return address with the low bit masked off. The exit path compares the
                // popped address against it to choose between a plain C# return and an indirect
                // jump.
                uint __jumptarget = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Pending scheduler events run once the cycle count reaches the next deadline.
                // This method checks here and again at the top of each code's classification, not
                // after every step.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                // Pushes R4, R5 and R14 as three words starting 12 bytes below the stack pointer,
                // lowest address first. The exit path reads them back in the same order.
                uint var_R13_1 = ctx.R13 - 12;
                Memory.Write32(var_R13_1 + 0, ctx.R4);
                Memory.Write32(var_R13_1 + 4, ctx.R5);
                Memory.Write32(var_R13_1 + 8, ctx.R14);
                // Subtracts the sequential-access saving for the three consecutive words just
                // written.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_1, 3);
                ctx.R13 = ctx.R13 - 12;
                // Reserves a 4-byte scratch slot at the new stack top. Its address goes to
                // GetNextCharFromStr in R1, and the decoded code is read back from it after each
                // call.
                ctx.R13 = ctx.R13 - 4;
                ctx.R4 = ctx.R0;
                // R5 is the width accumulator. It starts at 0, so an empty line returns 0.
                ctx.R5 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Enters the loop at the fetch step, so the first code is read before any
                // classification.
                goto l32_3;
            l32_1:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Codes 0x82A0 and 0x82A2 (the second found by adding 2 to R0) fall through to the
                // fetch step without adding any width.
                ctx.R0 = 0x000082A0;
                uint temp_32 = ctx.R1 - ctx.R0;
                ctx.Z = temp_32 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 2;
                    temp_32 = ctx.R1 - ctx.R0;
                    ctx.Z = temp_32 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Code 27 ends the measurement at once and returns the width summed so
                        // far.
                        temp_32 = ctx.R1 - 27;
                        ctx.Z = temp_32 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l32_8;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A code of 35 leads to a check of the byte at the read pointer R2. That
                        // byte decides whether to stop and how many bytes to skip; the 35 itself
                        // adds no width. Any other code goes on to the check for 96.
                        temp_32 = ctx.R1 - 35;
                        ctx.Z = temp_32 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Reads the byte after the 35 code without advancing. R4 still equals
                            // R2 here because the fetch step copied one into the other.
                            ctx.R0 = Memory.Read8(ctx.R2, 0xD044D044);
                            // Following bytes 110, 91 and 80 end the measurement just as a line
                            // end would.
                            temp_32 = ctx.R0 - 110;
                            ctx.Z = temp_32 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_8;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            temp_32 = ctx.R0 - 91;
                            ctx.Z = temp_32 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_8;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            temp_32 = ctx.R0 - 80;
                            ctx.Z = temp_32 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_8;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Byte 87 reaches l32_10 and skips one byte. Other values are split
                            // into two search ranges by a signed comparison against 87.
                            temp_32 = ctx.R0 - 87;
                            ctx.Z = temp_32 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                uint temp_36;
                                uint temp_37;
                                uint temp_40;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                temp_36 = ctx.R0;
                                temp_37 = 87;
                                temp_40 = temp_36 - temp_37;
                                ctx.N = (int)temp_40 < 0;
                                ctx.Z = temp_40 == 0;
                                ctx.V = (int)((temp_36 ^ temp_37) & (temp_36 ^ temp_40)) < 0;
                                // !Z && N == V is a signed greater-than. For byte 100, 100 - 87 =
                                // 13 leaves N and V clear, so the upper range is taken. For byte
                                // 50 the difference is negative, N is set and V clear, so the
                                // lower range is searched.
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Below 87, byte 67 skips two bytes. Above 67 only 82 is
                                    // recognised, and it skips one byte.
                                    temp_32 = ctx.R0 - 67;
                                    ctx.Z = temp_32 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l32_6;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    temp_36 = ctx.R0;
                                    temp_37 = 67;
                                    uint temp_41 = temp_36 - temp_37;
                                    ctx.N = (int)temp_41 < 0;
                                    ctx.Z = temp_41 == 0;
                                    ctx.V = (int)((temp_36 ^ temp_37) & (temp_36 ^ temp_41)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // Below 67, byte 43 skips one byte through l32_10 and byte
                                        // 61 skips two through l32_15.
                                        temp_32 = ctx.R0 - 43;
                                        ctx.Z = temp_32 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto l32_10;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        temp_32 = ctx.R0 - 61;
                                        ctx.Z = temp_32 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto l32_15;
                                        }
                                        // An unrecognised byte leaves the read pointer on it, so
                                        // the fetch step reads it as the next code.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l32_3;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Byte 82 skips one byte through l32_5. Any other value
                                    // between 67 and 87 continues without skipping.
                                    temp_32 = ctx.R0 - 82;
                                    ctx.Z = temp_32 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l32_5;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto l32_3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Above 87, byte 114 skips one byte. Above 114 only 126 is
                                // recognised (skip two). Between 87 and 114 only 99 is recognised
                                // (skip two).
                                temp_32 = ctx.R0 - 114;
                                ctx.Z = temp_32 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto l32_5;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                temp_36 = ctx.R0;
                                temp_37 = 114;
                                uint temp_42 = temp_36 - temp_37;
                                ctx.N = (int)temp_42 < 0;
                                ctx.Z = temp_42 == 0;
                                ctx.V = (int)((temp_36 ^ temp_37) & (temp_36 ^ temp_42)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Byte 99 skips two bytes through l32_6. Other values between
                                    // 87 and 114 continue unskipped.
                                    temp_32 = ctx.R0 - 99;
                                    ctx.Z = temp_32 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto l32_6;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto l32_3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                temp_32 = ctx.R0 - 126;
                                ctx.Z = temp_32 == 0;
                                // Any value above 114 other than 126 continues without skipping.
                                // Byte 126 falls through into l32_15.
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto l32_3;
                                }
                            // l32_15 and l32_10 rebuild R4 from R2, while l32_6 and l32_5 add to
                            // R4. Because R4 equals R2 on this path, both forms move the read
                            // pointer past 2 or 1 bytes.
                            l32_15:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R4 = ctx.R2 + 2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_3;
                            l32_6:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 + 2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_3;
                            l32_5:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 + 1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l32_3;
                            }
                        l32_10:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R4 = ctx.R2 + 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l32_3;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Code 96 adds a fixed 6 to the width without looking up any character
                        // data.
                        temp_32 = ctx.R1 - 96;
                        ctx.Z = temp_32 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R5 = ctx.R5 + 6;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l32_3;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Copies the code into R0 with flags by adding zero. This always leaves C
                        // and V clear and sets N and Z from the code, so GetCharacter receives the
                        // code in R0.
                        uint temp_44 = ctx.R1;
                        uint temp_45 = 0;
                        uint temp_46 = temp_44 + temp_45;
                        ctx.N = (int)temp_46 < 0;
                        ctx.Z = temp_46 == 0;
                        ctx.C = temp_46 < temp_44;
                        ctx.V = (int)((temp_44 ^ temp_46) & (temp_45 ^ temp_46)) < 0;
                        ctx.R0 = temp_46;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The return address set here has its low bit set. TryResumeAt is given
                        // the even form of the same address after the call.
                        ctx.R14 = 0x08008F53;
                        Funcs.GetCharacter(ctx);
                        // If Recomp is unwinding and can't resume at this call site, the method
                        // returns at once. R4, R5 and the stack frame are then left as they are.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008F52)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        temp_32 = ctx.R0;
                        ctx.Z = temp_32 == 0;
                        // A zero result from GetCharacter adds nothing, and the loop moves on to
                        // the next code.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R1 = 6;
                            // The width added is the signed halfword at offset 6 of the returned
                            // record plus the signed halfword at 0x02027498. For example, values
                            // of 5 and 1 add 6 to R5. R1 and R2 are overwritten here, but the
                            // fetch step reloads both.
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x22002200);
                            ctx.R1 = 0x02027498;
                            ctx.R2 = 0;
                            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x182D182D);
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R5 = ctx.R5 + ctx.R0;
                        }
                    }
                }
            // Fetch step: passes the read pointer in R0 (a flag-setting copy that clears C and V)
            // and the scratch slot address in R1.
            l32_3:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint temp_50 = ctx.R4;
                uint temp_51 = 0;
                uint temp_52 = temp_50 + temp_51;
                ctx.N = (int)temp_52 < 0;
                ctx.Z = temp_52 == 0;
                ctx.C = temp_52 < temp_50;
                ctx.V = (int)((temp_50 ^ temp_52) & (temp_51 ^ temp_52)) < 0;
                ctx.R0 = temp_52;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08008F6D;
                Funcs.GetNextCharFromStr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008F6C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The returned pointer becomes both R2, which the 35-code check reads, and R4, the
                // pointer for the next fetch.
                ctx.R2 = ctx.R0;
                ctx.R4 = ctx.R2;
                // Loads the decoded code from the scratch slot. Codes 0, 13 and 10 leave the loop
                // through l32_8; any other value goes to classification at l32_1.
                ctx.R1 = Loads.Word(ctx.R13, 0xD003D003);
                temp_32 = ctx.R1;
                ctx.Z = temp_32 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    temp_32 = ctx.R1 - 13;
                    ctx.Z = temp_32 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        temp_32 = ctx.R1 - 10;
                        ctx.Z = temp_32 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l32_1;
                        }
                    }
                }
            // Exit: returns the width in R0, then unwinds the frame in reverse order. It drops the
            // scratch slot, restores R4 and R5, and pops the saved return address into R1.
            l32_8:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                uint temp_53 = ctx.R5;
                uint temp_54 = 0;
                uint temp_55 = temp_53 + temp_54;
                ctx.N = (int)temp_55 < 0;
                ctx.Z = temp_55 == 0;
                ctx.C = temp_55 < temp_53;
                ctx.V = (int)((temp_53 ^ temp_55) & (temp_54 ^ temp_55)) < 0;
                ctx.R0 = temp_55;
                ctx.R13 = ctx.R13 + 4;
                uint var_R13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(var_R13_2 + 0, 0x47084708);
                ctx.R5 = Memory.Read32(var_R13_2 + 4, 0x47084708);
                // Subtracts the sequential-access saving for the two consecutive restored words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_2, 2);
                ctx.R13 = ctx.R13 + 8;
                uint var_R13_3 = ctx.R13;
                ctx.R1 = Memory.Read32(var_R13_3, 0x74987498);
                ctx.R13 = ctx.R13 + 4;
                uint __target = ctx.R1;
                // Charges the jump cost, using the target's low bit as the mode flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // A popped address equal to the entry R14, ignoring the low bit, means an ordinary
                // return to the C# caller. For example, an entry R14 of 0x08001235 and a popped
                // 0x08001235 both mask to 0x08001234.
                if ((__target & ~1u) != __jumptarget)
                {
                    // A different address inside this method's own range raises the exception from
                    // Recomp.JumpError. Any other address is dispatched through
                    // Recomp.IndirectJump.
                    if ((__target & ~1u) >= 0x08008ED2 && (__target & ~1u) <= 0x08008F8B) throw Recomp.JumpError("GetStringLineWidth", 0x08008F86, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }

            /// <summary>
            /// Calls DrawStringInternal with 0x02027370 as the first argument and the caller's
            /// R0–R2 moved into R1–R3. The four-word stack block holds the caller's R3, the
            /// caller's first stack argument, 0 and the caller's second stack argument.
            /// </summary>
            public static void PrintStringOnWindow2(RecompContext ctx)
            {
                uint var_R14_244 = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 3, 5, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                uint var_R13_1 = ctx.R13 - 16;
                Memory.Write32(var_R13_1 + 0, ctx.R4);
                Memory.Write32(var_R13_1 + 4, ctx.R5);
                Memory.Write32(var_R13_1 + 8, ctx.R6);
                Memory.Write32(var_R13_1 + 12, ctx.R14);
                // Subtracts the sequential-access saving for the four pushed words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_1, 4);
                ctx.R13 = ctx.R13 - 16;
                // Reserves the 16-byte outgoing area. With 16 bytes already pushed, the caller's
                // stack arguments now sit at SP+32 and SP+36.
                ctx.R13 = ctx.R13 - 16;
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R1 = Loads.Word(ctx.R13 + 32, 0x48074807);
                ctx.R2 = Loads.Word(ctx.R13 + 36, 0x93009300);
                ctx.R0 = 0x02027370;
                // Outgoing stack words at SP+0 through SP+12, in the order described above; R1 is
                // reused as the holder for each value written.
                Memory.Write32(ctx.R13 + 0, ctx.R3);
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R1 = 0;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                Memory.Write32(ctx.R13 + 12, ctx.R2);
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R5;
                uint temp_24 = ctx.R6;
                uint temp_25 = 0;
                // Copies the saved caller R2 into R3 by adding zero, which leaves C and V clear.
                uint temp_26 = temp_24 + temp_25;
                ctx.N = (int)temp_26 < 0;
                ctx.Z = temp_26 == 0;
                ctx.C = temp_26 < temp_24;
                ctx.V = (int)((temp_24 ^ temp_26) & (temp_25 ^ temp_26)) < 0;
                ctx.R3 = temp_26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08008FB1;
                Funcs.DrawStringInternal(ctx);
                // If unwinding can't resume after the call, the method returns with the outgoing
                // area and saved registers still on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008FB0)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the outgoing area first, then pops R4–R6 and the return address, mirroring
                // the entry pushes.
                ctx.R13 = ctx.R13 + 16;
                uint var_R13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(var_R13_2 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(var_R13_2 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(var_R13_2 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_2, 3);
                ctx.R13 = ctx.R13 + 12;
                uint var_R13_3 = ctx.R13;
                // The return address is popped into R0, so on exit R0 holds that address rather
                // than the value DrawStringInternal left there.
                ctx.R0 = Memory.Read32(var_R13_3, 0x73707370);
                ctx.R13 = ctx.R13 + 4;
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != var_R14_244)
                {
                    // A mismatching address inside this method's own range is thrown as a
                    // JumpError; any other is dispatched indirectly.
                    if ((__target & ~1u) >= 0x08008F8E && (__target & ~1u) <= 0x08008FBB) throw Recomp.JumpError("PrintStringOnWindow2", 0x08008FB6, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }

            /// <summary>
            /// Same call shape as PrintStringOnWindow2, except only one caller stack argument
            /// (SP+32) is forwarded and the last outgoing word is the constant 13.
            /// </summary>
            public static void PrintStringOnWindow(RecompContext ctx)
            {
                uint var_R14_245 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 4, 4, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                uint var_R13_1 = ctx.R13 - 16;
                Memory.Write32(var_R13_1 + 0, ctx.R4);
                Memory.Write32(var_R13_1 + 4, ctx.R5);
                Memory.Write32(var_R13_1 + 8, ctx.R6);
                Memory.Write32(var_R13_1 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_1, 4);
                ctx.R13 = ctx.R13 - 16;
                ctx.R13 = ctx.R13 - 16;
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R1 = Loads.Word(ctx.R13 + 32, 0x93009300);
                ctx.R0 = 0x02027370;
                Memory.Write32(ctx.R13 + 0, ctx.R3);
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R1 = 0;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                // The fourth outgoing stack word is fixed at 13 instead of coming from the
                // caller's stack.
                ctx.R1 = 13;
                Memory.Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R5;
                uint temp_24 = ctx.R6;
                uint temp_25 = 0;
                uint temp_26 = temp_24 + temp_25;
                ctx.N = (int)temp_26 < 0;
                ctx.Z = temp_26 == 0;
                ctx.C = temp_26 < temp_24;
                ctx.V = (int)((temp_24 ^ temp_26) & (temp_25 ^ temp_26)) < 0;
                ctx.R3 = temp_26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08008FE1;
                Funcs.DrawStringInternal(ctx);
                // If unwinding can't resume after the call, the method returns without restoring
                // R4–R6 or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008FE0)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 16;
                uint var_R13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(var_R13_2 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(var_R13_2 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(var_R13_2 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_2, 3);
                ctx.R13 = ctx.R13 + 12;
                uint var_R13_3 = ctx.R13;
                // The return address is popped into R0, which replaces whatever DrawStringInternal
                // returned in R0.
                ctx.R0 = Memory.Read32(var_R13_3, 0x73707370);
                ctx.R13 = ctx.R13 + 4;
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != var_R14_245)
                {
                    if ((__target & ~1u) >= 0x08008FBE && (__target & ~1u) <= 0x08008FEB) throw Recomp.JumpError("PrintStringOnWindow", 0x08008FE6, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }

            /// <summary>
            /// Does nothing beyond charging one fetch, letting any due events run and returning
            /// through R14. No other registers or memory are touched.
            /// </summary>
            public static void nullsub_170(RecompContext ctx)
            {
                uint __jumptarget = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint __target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __jumptarget)
                {
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }

            /// <summary>
            /// Builds the same DrawStringInternal call as PrintStringOnWindow, including the
            /// constant 13 in the last stack word. Only its resume and range addresses differ.
            /// </summary>
            public static void UnusedPrintStringOnWindow(RecompContext ctx)
            {
                uint var_R14_246 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 4, 4, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                uint var_R13_1 = ctx.R13 - 16;
                Memory.Write32(var_R13_1 + 0, ctx.R4);
                Memory.Write32(var_R13_1 + 4, ctx.R5);
                Memory.Write32(var_R13_1 + 8, ctx.R6);
                Memory.Write32(var_R13_1 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_1, 4);
                ctx.R13 = ctx.R13 - 16;
                ctx.R13 = ctx.R13 - 16;
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R1 = Loads.Word(ctx.R13 + 32, 0x93009300);
                ctx.R0 = 0x02027370;
                Memory.Write32(ctx.R13 + 0, ctx.R3);
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R1 = 0;
                Memory.Write32(ctx.R13 + 8, ctx.R1);
                ctx.R1 = 13;
                Memory.Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R5;
                uint temp_24 = ctx.R6;
                uint temp_25 = 0;
                uint temp_26 = temp_24 + temp_25;
                ctx.N = (int)temp_26 < 0;
                ctx.Z = temp_26 == 0;
                ctx.C = temp_26 < temp_24;
                ctx.V = (int)((temp_24 ^ temp_26) & (temp_25 ^ temp_26)) < 0;
                ctx.R3 = temp_26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08009015;
                Funcs.DrawStringInternal(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08009014)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 16;
                uint var_R13_2 = ctx.R13;
                ctx.R4 = Memory.Read32(var_R13_2 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(var_R13_2 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(var_R13_2 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_2, 3);
                ctx.R13 = ctx.R13 + 12;
                uint var_R13_3 = ctx.R13;
                ctx.R0 = Memory.Read32(var_R13_3, 0x73707370);
                ctx.R13 = ctx.R13 + 4;
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != var_R14_246)
                {
                    // A mismatching address inside this method's own range is thrown as a
                    // JumpError; any other is dispatched indirectly.
                    if ((__target & ~1u) >= 0x08008FF2 && (__target & ~1u) <= 0x0800901F) throw Recomp.JumpError("UnusedPrintStringOnWindow", 0x0800901A, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }

            /// <summary>
            /// Behaves like nullsub_170: it charges one fetch, runs due events and returns through
            /// R14.
            /// </summary>
            public static void nullsub_171(RecompContext ctx)
            {
                uint __jumptarget = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint __target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __jumptarget)
                {
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }
        }
    }
}
