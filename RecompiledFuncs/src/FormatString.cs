/*
 * Scans a zero-terminated byte string from R0 and copies it to an output area. The write cursor
 * starts at R1, R2 is the end address and the low 16 bits of R3 are option flags. All of this runs
 * on an emulated register context where R13 is the stack pointer and R14 holds the return address.
 * Plain bytes are copied one at a time, and lead bytes 129–132 and 135 are copied together with
 * the byte after them. A byte-35 pair is copied unchanged, while a byte-36 escape uses the next
 * byte to pick a handler, which selects or builds a text block that AppendString appends. Scanning
 * stops at a zero byte, at a line break when option bit 128 is set, or when AppendString returns
 * nonzero; the output is then zero-terminated and R0 returns the stop position. Every block adds
 * its cost to the shared Cycles counter, and pending events run whenever Cycles reaches NextEvent.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the source position where scanning stopped, stepped past a following byte
        /// 13 and then a byte 10 if present. R4–R10 are popped back from the frame on exit, while
        /// R1, R2 and R3 come back overwritten.
        /// </summary>
        public static void FormatString(LibRecomp.RecompContext ctx)
        {
            // Bit 0 of a return address is a mode flag (JumpCycles receives it separately at
            // exit), so it is cleared to give the address that the popped target is compared with.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
            // The entry block's cost is charged and due events are serviced before any guest
            // memory is touched.
            Cycles += LibRecomp.CPUTiming.ROMFetch(11, 3, 3, 0, 0);
            if (Cycles >= NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address, then lowers R13 by 20.
            uint R13_0 = ctx.R13;
            Write32(R13_0 - 20U, ctx.R4);
            Write32(R13_0 - 16U, ctx.R5);
            Write32(R13_0 - 12U, ctx.R6);
            Write32(R13_0 - 8U, ctx.R7);
            Write32(R13_0 - 4U, ctx.R14);
            // SequentialSaving returns a cycle amount for a burst of consecutive stores, and that
            // amount is subtracted from the counter.
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(R13_0-20, 5);
            ctx.R13 = R13_0 - 20;
            // R8–R10 are copied into R5–R7 and pushed as a second group of three words, so the
            // exit must pop this group first and move it back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint R13_1 = ctx.R13;
            Write32(R13_1 - 12U, ctx.R5);
            Write32(R13_1 - 8U, ctx.R6);
            Write32(R13_1 - 4U, ctx.R7);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(R13_1-12, 3);
            ctx.R13 = R13_1 - 12;
            // Reserves 64 bytes of locals: the word at SP+60 holds the output cursor, and the area
            // starting at SP is where sprintfStatic formats text.
            ctx.R13 = ctx.R13 - 64U;
            // R5 is the source pointer for the whole scan.
            ctx.R5 = (uint)ctx.R0;
            // The cursor is kept in memory, not in a register, because AppendString receives its
            // address (SP+60) and advances it there.
            Write32(ctx.R13 + 60U, ctx.R1);
            ctx.R7 = (uint)ctx.R2;
            // Shifting left then right by 16 keeps only the low halfword, e.g. 0x12340088 becomes
            // 0x0088; R8 keeps this value, and bits 128 and 8 of it are tested later.
            ctx.R3 = ctx.R3 << 16;
            ctx.R3 = ctx.R3 >> 16;
            ctx.R8 = (uint)ctx.R3;
            // R10 and R9 both start at 1. R10 gates a one-time prefix that is appended before the
            // first byte that is not a line break.
            ctx.R0 = 1U;
            ctx.R10 = ctx.R0;
            ctx.R9 = ctx.R0;
            // R7 becomes the end address minus one, and every write checks the cursor against it,
            // leaving room for the terminating zero. Example: R1=1000 and R2=1010 give R7=1009, so
            // text fills 1000–1008 and the zero lands at 1009.
            ctx.R7 = ctx.R7 - 1U;
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each pass handles one source unit. A pass ends by continue after advancing R5, or by
            // break to the shared exit with R5 on the byte where scanning stopped.
            while (true)
            {
                Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero byte ends the text with R5 left on it, so the returned pointer is the
                // terminator's own address.
                ctx.R6 = Read8(ctx.R5, 3490369546U);
                ctx.Z = ctx.R6 == 0U;
                if (ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Bytes 13 and 10 both count as line breaks; the nested compares only choose which
                // cycle cost is charged.
                ctx.Z = ctx.R6 == 13U;
                bool lineBreak = ctx.Z;
                if (ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R6 == 10U;
                    lineBreak = ctx.Z;
                    if (ctx.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                // At a line break, option bit 128 stops scanning with R5 on the break byte.
                // Otherwise R9 is set to 1 again, and the byte itself falls through to be copied
                // like any other byte.
                if (lineBreak)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 128U;
                    ctx.R1 = ctx.R8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0U;
                    if (!ctx.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R1 = 1U;
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R9 = ctx.R1;
                }
                else
                {
                    // Any other byte first settles the start-of-text state. While R10 is still
                    // nonzero, both flags are cleared and, if option bit 8 is set, two fixed
                    // strings are appended before this byte is handled.
                    Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R10;
                    ctx.Z = ctx.R0 == 0U;
                    if (!ctx.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                        ctx.R1 = 0U;
                        ctx.R10 = ctx.R1;
                        ctx.R9 = ctx.R1;
                        ctx.R0 = 8U;
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                            // Both calls share one argument layout: R0 is the string, R1 the
                            // cursor slot address, R2 the limit from R7 and R3 the options. R4
                            // holds the slot address so the second call can reuse it.
                            ctx.R0 = 33744344U;
                            ctx.R4 = ctx.R13 + 60U;
                            ctx.R1 = ctx.R4;
                            // AddWithFlags with operand 0 acts as a flag-setting copy: R2 gets R7,
                            // N and Z follow its value, and C and V end up clear.
                            ctx.R2 = AddWithFlags(ctx, ctx.R7, 0U);
                            ctx.R3 = ctx.R8;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the odd address of the next step as the callee's return
                            // address. If the callee unwinds, TryResumeAt receives that address
                            // with bit 0 cleared (134302735 becomes 134302734), and a failed
                            // resume returns from FormatString at once.
                            ctx.R14 = 134302735U;
                            Funcs.AppendString(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134302734U)) return;
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                            ctx.R0 = 135088372U;
                            ctx.R1 = ctx.R4;
                            ctx.R2 = AddWithFlags(ctx, ctx.R7, 0U);
                            ctx.R3 = ctx.R8;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134302747U;
                            Funcs.AppendString(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134302746U)) return;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // When R10 is already clear, a set R9 is cleared; this method reads R9
                        // only in this test.
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0U;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R9 = ctx.R1;
                        }
                    }
                }

                // Byte 35 starts a pair that is copied unchanged. A second byte of 80 or 112 also
                // sets R10 and R9 to 1, so the option-bit-8 prefix is appended again before the
                // next byte that is not a line break.
                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R6 == 35U;
                if (ctx.Z)
                {
                    Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Read8(ctx.R5 + 1U, 3489779713U);
                    ctx.Z = ctx.R3 == 80U;
                    bool resetLineState = ctx.Z;
                    if (ctx.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R3 == 112U;
                        resetLineState = ctx.Z;
                        if (!ctx.Z)
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (resetLineState)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1U;
                        ctx.R10 = ctx.R0;
                        ctx.R9 = ctx.R0;
                    }
                    // The pair is written only if both bytes fit, which needs c+1 < R7 for cursor
                    // c. Example: with R7=1009, c=1007 writes at 1007 and 1008 and moves the
                    // cursor to 1009, while c=1008 writes nothing; R5 skips both source bytes
                    // either way.
                    Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 60U, 1119503034U);
                    ctx.R2 = ctx.R1 + 1U;
                    ctx.C = ctx.R2 >= ctx.R7;
                    if (ctx.C)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 2, 0);
                        ctx.R0 = 35U;
                        Write8(ctx.R1, (byte)ctx.R0);
                        Write32(ctx.R13 + 60U, ctx.R2);
                        Write8(ctx.R1 + 1U, (byte)ctx.R3);
                        ctx.R0 = ctx.R2 + 1U;
                        Write32(ctx.R13 + 60U, ctx.R0);
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 2U;
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Any byte other than 36 is copied directly; byte 36 is the escape handled after
                // this block.
                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R6 == 36U;
                if (!ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Adding 127 and keeping the low 8 bits gives the byte minus 129 modulo 256,
                    // so bytes 129–132 give 0–3 and count as two-byte leads. Every other byte
                    // gives a larger value (128 gives 255, 135 gives 6), and of those only 135 is
                    // also taken as a lead.
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 127U;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint leadOffset = ctx.R0;
                    ctx.Z = leadOffset == 3U;
                    ctx.C = leadOffset >= 3U;
                    bool twoByteCharacter = true;
                    if (!ctx.C || ctx.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R6 == 135U;
                        if (!ctx.Z)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            twoByteCharacter = false;
                        }
                    }

                    bool advanceOutput;
                    if (twoByteCharacter)
                    {
                        // A lead byte is copied if the cursor is below R7, and then the next
                        // source byte is copied the same way. Each byte is checked against R7
                        // separately.
                        Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 60U, 3523400194U);
                        ctx.C = ctx.R0 >= ctx.R7;
                        if (ctx.C)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(0, 2, 1, 0, 0);
                            Write8(ctx.R0, (byte)ctx.R6);
                            ctx.R0 = ctx.R0 + 1U;
                            Write32(ctx.R13 + 60U, ctx.R0);
                        }
                        Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R5 = ctx.R5 + 1U;
                        // A zero after a lead byte ends scanning with R5 on that zero.
                        ctx.R1 = Read8(ctx.R5, 3491352601U);
                        ctx.Z = ctx.R1 == 0U;
                        if (ctx.Z)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 60U, 3523727879U);
                        ctx.C = ctx.R0 >= ctx.R7;
                        if (ctx.C)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceOutput = false;
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                            Write8(ctx.R0, (byte)ctx.R1);
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceOutput = true;
                        }
                    }
                    else
                    {
                        Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 60U, 3523400194U);
                        ctx.C = ctx.R0 >= ctx.R7;
                        if (ctx.C)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceOutput = false;
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Write8(ctx.R0, (byte)ctx.R6);
                            advanceOutput = true;
                        }
                    }
                    // advanceOutput is true only when a byte was just written, so when the output
                    // is full the cursor stays where it is.
                    if (advanceOutput)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 1U;
                        Write32(ctx.R13 + 60U, ctx.R0);
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Moves R5 past the single byte, or past the second byte of a two-byte unit.
                    ctx.R5 = ctx.R5 + 1U;
                    continue;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Byte-36 escape: R4 will name the text to append and starts at 0, meaning nothing
                // is appended. R5 moves onto the code byte.
                Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R4 = 0U;
                ctx.R5 = ctx.R5 + 1U;
                ctx.R0 = Read8(ctx.R5, 676472914U);
                // The code byte minus 36 indexes a table of 4-byte handler addresses. The compare
                // is unsigned, so only bytes 36 to 118 (0 to 82) are in range and lower bytes wrap
                // to large values. Example: byte 40 gives 4 and reads the word at the table base
                // plus 16.
                ctx.R0 = ctx.R0 - 36U;
                uint code = ctx.R0;
                ctx.Z = code == 82U;
                ctx.C = code >= 82U;
                bool advanceSource = false;
                if (!ctx.C || ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134302844U;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1283214460U);
                    uint handler = ctx.R0;
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the loaded address is cleared before matching; an address that is
                    // not listed raises SwitchError.
                    switch (handler & 0xFFFFFFFEU)
                    {
                        // This case and the two like it read one parameter byte after the code and
                        // pick an 80-byte record from their own table. advanceSource then steps R5
                        // past the parameter.
                        case 134303176U:
                            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R0 = Read8(ctx.R5, 403249161U);
                            SelectRecord(ctx, 33738584U);
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceSource = true;
                            break;
                        case 134303196U:
                        {
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R0 = Read8(ctx.R5, 3507212555U);
                            uint selector = ctx.R0;
                            uint difference = selector - 109U;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0U;
                            ctx.C = selector >= 109U;
                            ctx.V = (int)((selector ^ 109U) & (selector ^ difference)) < 0;
                            // Parameter 109 calls GetLeaderMon2 and passes its R0 result as R1 to
                            // PrintColoredPokeNameToBuffer, with a fixed buffer in R0 and R4 and 0
                            // in R2. The N and Z writes mirror a flag-setting move of 0.
                            if (ctx.Z)
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134303209U;
                                Funcs.GetLeaderMon2(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303208U)) return;
                                Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                                ctx.R1 = ctx.R0;
                                ctx.R4 = 33745792U;
                                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0U);
                                ctx.N = false;
                                ctx.Z = true;
                                ctx.R2 = 0U;
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134303221U;
                                Funcs.PrintColoredPokeNameToBuffer(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303220U)) return;
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                            // Any other parameter reads the same byte again, since R5 was not
                            // moved after the first read, and picks from a second record table.
                            ctx.R0 = Read8(ctx.R5, 403249161U);
                            SelectRecord(ctx, 33738904U);
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceSource = true;
                            break;
                        }
                        case 134303248U:
                            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R0 = Read8(ctx.R5, 403249161U);
                            SelectRecord(ctx, 33739704U);
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            advanceSource = true;
                            break;
                        // Skips the code byte and then fills a fixed buffer. If the low byte of
                        // CheckQuest's result, called with R0=0, is nonzero, StrncpyTeamName fills
                        // the buffer; otherwise strcpy copies a fixed string into it. Either way
                        // R4 then names that buffer.
                        case 134303268U:
                            Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R5 = AddWithFlags(ctx, ctx.R5, 1U);
                            ctx.N = false;
                            ctx.Z = true;
                            ctx.R0 = 0U;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134303277U;
                            Funcs.CheckQuest(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303276U)) return;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte for the zero test, e.g.
                            // a result of 0x100 counts as zero.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0U;
                            ctx.C = true;
                            ctx.V = false;
                            if (!ctx.Z)
                            {
                                Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                                ctx.R0 = 33744616U;
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134303289U;
                                Funcs.StrncpyTeamName(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303288U)) return;
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                                ctx.R0 = 33744616U;
                                ctx.R1 = 135088376U;
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134303305U;
                                Funcs.strcpy(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303304U)) return;
                            }
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R4 = 33744616U;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Skips the code byte and appends a fixed buffer as it is.
                        case 134303316U:
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R4 = 33744424U;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Reads one digit byte, subtracts 48 and multiplies by 4 to index a word
                        // table, so byte 50 reads the third word. That word is formatted at SP
                        // with a fixed format in R1, R5 ends past the digit, and R4 then points at
                        // the result.
                        case 134303328U:
                            Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 2, 2);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R1 = 135088384U;
                            ctx.R2 = 33742384U;
                            ctx.R0 = Read8(ctx.R5, 8388736U);
                            ctx.R0 = ctx.R0 - 48U;
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R5 = AddWithFlags(ctx, ctx.R5, 1U);
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 4160288760U);
                            ctx.R0 = ctx.R13;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134303353U;
                            Funcs.sprintfStatic(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303352U)) return;
                            UseFormattedBuffer(ctx);
                            break;
                        // Both codes read two digit parameters: the first picks a table word that
                        // is passed in R3, and the second minus 48 is passed in R2. The codes
                        // differ only in format string, return addresses and the value given to
                        // ReplaceSpaces. After formatting, every byte 32 in the result becomes 96.
                        case 134303364U:
                        case 134303428U:
                        {
                            bool secondLayout = (handler & 0xFFFFFFFEU) == 134303428U;
                            Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(9, 2, 3, 2, 3);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R1 = 33742384U;
                            ctx.R0 = Read8(ctx.R5, 8388736U);
                            ctx.R0 = ctx.R0 - 48U;
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 1225410826U);
                            ctx.R5 = ctx.R5 + 1U;
                            ctx.R1 = secondLayout ? 135088392U : 135088388U;
                            ctx.R2 = Read8(ctx.R5, 889271553U);
                            ctx.R2 = ctx.R2 - 48U;
                            ctx.R5 = AddWithFlags(ctx, ctx.R5, 1U);
                            ctx.R0 = ctx.R13;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = secondLayout ? 134303459U : 134303395U;
                            Funcs.sprintfStatic(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(secondLayout ? 134303458U : 134303394U)) return;
                            ReplaceSpaces(ctx, secondLayout ? 3502690502U : 3504787686U);
                            UseFormattedBuffer(ctx);
                            break;
                        }
                        // Appends a fixed string without consuming anything beyond the code byte.
                        case 134303492U:
                            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R4 = 135088400U;
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Only skips the code byte; R4 stays 0, so nothing is appended.
                        case 134303500U:
                            advanceSource = true;
                            break;
                        // Leaves R5 on the code byte, so the next pass treats it as an ordinary
                        // byte, just as out-of-range codes are treated.
                        case 134303502U:
                            break;
                        default:
                            throw LibRecomp.Recomp.SwitchError("FormatString", 134302838U, handler);
                    }
                }
                else
                {
                    // Out-of-range codes keep R4 at 0, and the code byte is read again on the next
                    // pass.
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Steps past the parameter byte for the cases that set advanceSource.
                if (advanceSource)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1U;
                }

                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With R4 still 0 nothing is appended, and scanning resumes.
                ctx.Z = ctx.R4 == 0U;
                if (ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                // Appends the chosen text with the same argument layout as the prefix calls. A
                // nonzero low byte in the result stops scanning, with R5 already past the escape.
                Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R13 + 60U;
                ctx.R0 = ctx.R4;
                ctx.R2 = AddWithFlags(ctx, ctx.R7, 0U);
                ctx.R3 = ctx.R8;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134303519U;
                Funcs.AppendString(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134303518U)) return;
                Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0U;
                if (!ctx.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Terminates the output with a zero at the cursor. Writes stop at R7, so a cursor that
            // started at or below R7 puts this zero below the end address.
            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 60U, 1879142401U);
            ctx.R1 = 0U;
            Write8(ctx.R0, (byte)ctx.R1);
            // Steps R5 over one byte 13 and then one byte 10. A stop at a line break therefore
            // returns the position after the whole break, while a stop at a zero byte returns the
            // zero's address.
            ctx.R0 = Read8(ctx.R5, 3506491648U);
            ctx.Z = ctx.R0 == 13U;
            if (!ctx.Z)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1U;
            }
            Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Read8(ctx.R5, 3506491648U);
            ctx.Z = ctx.R0 == 10U;
            if (!ctx.Z)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1U;
            }
            Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // The return value is the source position, with flags set from it.
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0U);
            // Unwinds in reverse order: drop the 64 bytes of locals, pop the saved R8–R10 values
            // through R3–R5, restore R4–R7, then pop the saved R14 into R1 as the jump target.
            ctx.R13 = ctx.R13 + 64U;
            uint R13_2 = ctx.R13;
            ctx.R3 = Read32(R13_2, 1184974497U);
            ctx.R4 = Read32(R13_2 + 4U, 1184974497U);
            ctx.R5 = Read32(R13_2 + 8U, 1184974497U);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(R13_2, 3);
            ctx.R13 = R13_2 + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint R13_3 = ctx.R13;
            ctx.R4 = Read32(R13_3, 1191724808U);
            ctx.R5 = Read32(R13_3 + 4U, 1191724808U);
            ctx.R6 = Read32(R13_3 + 8U, 1191724808U);
            ctx.R7 = Read32(R13_3 + 12U, 1191724808U);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(R13_3, 4);
            ctx.R13 = R13_3 + 16U;
            uint R13_4 = ctx.R13;
            ctx.R1 = Read32(R13_4, 0U);
            ctx.R13 = R13_4 + 4U;
            uint target = ctx.R1;
            Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            // A normal return pops exactly the incoming R14, and nothing more happens.
            if ((target & 0xFFFFFFFEU) != returnAddress)
            {
                // Unsigned subtraction makes this a range test: targets from 134302662 up to 991
                // bytes past it raise JumpError, and lower targets wrap to large values and go to
                // IndirectJump.
                if ((target & 0xFFFFFFFEU) - 134302662U < 992U)
                    throw LibRecomp.Recomp.JumpError("FormatString", 134303652U, target);
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }

            // Adds and sets N, Z, C and V as a flag-setting add does. C is the unsigned carry (the
            // result wrapped below value), and V is signed overflow (both inputs share a sign that
            // the result lacks). Example: 0xFFFFFFFF + 1 gives 0 with Z and C set and V clear.
            static uint AddWithFlags(LibRecomp.RecompContext context, uint value, uint operand)
            {
                uint result = value + operand;
                context.N = (int)result < 0;
                context.Z = result == 0U;
                context.C = result < value;
                context.V = (int)((value ^ result) & (operand ^ result)) < 0;
                return result;
            }

            // Computes R4 = tableBase + R0 * 80 with shifts: R0*4, plus R0 gives R0*5, and
            // shifting left by 4 gives R0*80. Example: R0 = 3 gives tableBase + 240. R1 is left
            // holding the offset and R0 the base.
            static void SelectRecord(LibRecomp.RecompContext context, uint tableBase)
            {
                context.R1 = context.R0 << 2;
                context.R1 = context.R1 + context.R0;
                context.R1 = context.R1 << 4;
                context.R0 = tableBase;
                context.R4 = context.R1 + context.R0;
            }

            // Charges cycles, services due events, and points R4 at the text formatted at the
            // stack pointer so the loop appends it.
            static void UseFormattedBuffer(LibRecomp.RecompContext context)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                    LibRecomp.Recomp.HandleEvents(context);
                context.R4 = context.R13;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Rewrites the zero-terminated text at SP in place, turning each byte 32 into 96; an
            // empty string returns right after the first read.
            static void ReplaceSpaces(LibRecomp.RecompContext context, uint firstReadKey)
            {
                Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                context.R0 = context.R13;
                context.R1 = Read8(context.R0, firstReadKey);
                context.Z = context.R1 == 0U;
                if (context.Z)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R2 holds the replacement byte for every pass.
                context.R2 = 96U;
                while (true)
                {
                    // Events are serviced once per scanned byte, so long strings still let due
                    // events run.
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        LibRecomp.Recomp.HandleEvents(context);
                    context.Z = context.R1 == 32U;
                    if (!context.Z)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Write8(context.R0, (byte)context.R2);
                    }
                    Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The loop advances before reading, so the byte just tested is never read
                    // twice, and the loop ends at the first zero.
                    context.R0 = context.R0 + 1U;
                    context.R1 = Read8(context.R0, 3522744824U);
                    context.Z = context.R1 == 0U;
                    if (context.Z)
                        break;
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
