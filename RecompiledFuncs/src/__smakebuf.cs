/*
 * Gives the stream structure whose address arrives in R0 a buffer, working on ctx registers and
 * emulated memory while charging cycles to the Scheduler. Unless the 2 bit of the halfword at
 * stream offset 12 is already set, it calls _fstat_r with a 60-byte stack area, picks flag bits
 * from the result, and asks _malloc_r for 1024 bytes. On success it records the buffer at offsets
 * 0, 16 and 20 and may call isatty; otherwise it points the stream at a one-byte area at offset
 * 67. R4 holds the stream throughout, R6 the size and R7 a marker that enables the isatty call.
 * Each call is followed by an unwinding check, and the exit path restores the saved registers and
 * returns through the saved R14.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void __smakebuf(RecompContext ctx)
        {
            // Entry R14 with its low bit cleared; at exit it is compared with the popped return
            // value to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // Pending scheduler events run before any register or memory change once the cycle
            // count reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint entryStack = ctx.R13;
            // Pushes R4–R7 and R14 as five words from SP-20 to SP-4 in register order, so the
            // restore at exit reads them back from the same offsets.
            uint saveBase = entryStack - 20u;
            Memory.Write32(saveBase, ctx.R4);
            Memory.Write32(saveBase + 4u, ctx.R5);
            Memory.Write32(saveBase + 8u, ctx.R6);
            Memory.Write32(saveBase + 12u, ctx.R7);
            Memory.Write32(saveBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 5);
            ctx.R13 = entryStack - 20u;
            // A further 60 bytes of locals, for an 80-byte frame in total; the area starting at
            // the new R13 is handed to _fstat_r as its buffer.
            ctx.R13 = ctx.R13 - 60u;
            // R4 keeps the stream address for the whole routine, and every later field access is
            // relative to it.
            ctx.R4 = ctx.R0;
            ctx.R0 = 2u;
            ctx.R1 = Loads.Halfword(ctx.R4 + 12u, 671098880u);
            ctx.R0 = ctx.R0 & ctx.R1;
            // Nonzero when the 2 bit of the flags halfword at offset 12 is set; allocation is then
            // skipped and the one-byte area is used.
            uint unbufferedBit = ctx.R0;
            ctx.Z = unbufferedBit == 0u;
            bool allocated = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 14u;
                // The signed halfword at offset 14 is the value later passed to _fstat_r and
                // isatty; the flags below test whether it is negative.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3674725127u);
                uint fileNumber = ctx.R0;
                uint fileZero = 0u;
                uint fileDiff = fileNumber - fileZero;
                ctx.N = (int)fileDiff < 0;
                ctx.C = fileNumber >= fileZero;
                ctx.V = (int)((fileNumber ^ fileZero) & (fileNumber ^ fileDiff)) < 0;
                bool statOk = false;
                // N != V after subtracting zero means the value is below zero as a signed number,
                // e.g. 0xFFFFFFFF gives N=1 and V=0; _fstat_r is then skipped and statOk stays
                // false.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // The word at offset 84 goes in R0 as the first argument, R1 gets the number
                    // from offset 14, and R2 the stack buffer.
                    ctx.R0 = Loads.Word(ctx.R4 + 84u, 1587633825u);
                    uint fileOffset = 14u;
                    ctx.N = (int)fileOffset < 0;
                    ctx.Z = fileOffset == 0u;
                    ctx.R2 = fileOffset;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4026658817u);
                    ctx.R2 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address with its low bit set. If the callee unwinds, TryResumeAt with
                    // the even address decides whether execution continues here; otherwise the
                    // routine returns at once without restoring its frame.
                    ctx.R14 = 0x080B51A1u;
                    Funcs._fstat_r(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B51A0u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint statResult = ctx.R0;
                    uint statZero = 0u;
                    uint statDiff = statResult - statZero;
                    ctx.N = (int)statDiff < 0;
                    ctx.V = (int)((statResult ^ statZero) & (statResult ^ statDiff)) < 0;
                    // A nonnegative result counts as success; a negative one leaves statOk false.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        statOk = true;
                    }
                }
                bool flagsPending = true;
                // Failure path: size R6 = 128<<3 = 1024, R7 = 0, and R0 = 128<<4 = 2048 ORed into
                // the current flags, which are written back further down.
                if (!statOk)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    ctx.R7 = 0u;
                    ctx.R6 = 128u;
                    ctx.R6 = ctx.R6 << 3;
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 4;
                    ctx.R0 = ctx.R1;
                    ctx.R2 = Loads.Halfword(ctx.R4 + 12u, 3760316449u);
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    ctx.R7 = 0u;
                    // Word at offset 4 of the stack buffer, masked with 240<<8 = 0xF000; if the
                    // result is exactly 128<<6 = 0x2000, R7 becomes 1.
                    ctx.R1 = Loads.Word(ctx.R13 + 4u, 33554944u);
                    ctx.R0 = 240u;
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 6;
                    uint charDeviceDiff = ctx.R1 - ctx.R0;
                    ctx.Z = charDeviceDiff == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R6 = 128u;
                    ctx.R6 = ctx.R6 << 3;
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 8;
                    // The same masked value compared with 128<<8 = 0x8000; only on a match is the
                    // word at offset 40 checked.
                    uint regularFileDiff = ctx.R1 - ctx.R0;
                    ctx.Z = regularFileDiff == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R4 + 40u, 1115767425u);
                        // When the word at offset 40 equals this constant, the flags get 1024 ORed
                        // in, offset 76 gets 1024, and flagsPending is cleared so the 2048 bit is
                        // not added.
                        ctx.R0 = 0x080B6265u;
                        uint seekDiff = ctx.R1 - ctx.R0;
                        ctx.Z = seekDiff == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R1 = Loads.Halfword(ctx.R4 + 12u, 2174779808u);
                            ctx.R0 = ctx.R0 | ctx.R1;
                            Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
                            Memory.Write32(ctx.R4 + 76u, ctx.R6);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            flagsPending = false;
                        }
                    }
                    // Every other successful-stat outcome ORs 2048 into the flags, as the failure
                    // path does.
                    if (flagsPending)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = 128u;
                        ctx.R2 = ctx.R2 << 4;
                        ctx.R0 = ctx.R2;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 12u, 2174779808u);
                        ctx.R0 = ctx.R0 | ctx.R1;
                    }
                }
                // flagsPending is true unless the offset-40 match has already written the flags
                // itself.
                if (flagsPending)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R0 again comes from offset 84 as the first argument.
                ctx.R0 = Loads.Word(ctx.R4 + 84u, 4026593280u);
                // Adding zero copies R6 (1024 on every path here) into R1 as the size argument
                // while setting the flags as an ADD would.
                uint bufferSize = ctx.R6;
                uint sizeAddend = 0u;
                uint sizeSum = bufferSize + sizeAddend;
                ctx.N = (int)sizeSum < 0;
                ctx.Z = sizeSum == 0u;
                ctx.C = sizeSum < bufferSize;
                ctx.V = (int)((bufferSize ^ sizeSum) & (sizeAddend ^ sizeSum)) < 0;
                ctx.R1 = sizeSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080B5205u;
                Funcs._malloc_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B5204u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                uint buffer = ctx.R2;
                // A zero result from _malloc_r ORs the 2 bit into the flags, and allocated stays
                // false so the one-byte fallback below runs.
                ctx.Z = buffer == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    allocated = true;
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 2u;
                    ctx.R2 = Loads.Halfword(ctx.R4 + 12u, 2174779808u);
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
                }
            }
            // Reached both when the 2 bit was set on entry and when allocation failed: offsets 0
            // and 16 point to stream+67 and offset 20 holds 1. For example, a stream at 0x03000000
            // gets pointer 0x03000043.
            if (!allocated)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                ctx.R0 = ctx.R4;
                uint streamBase = ctx.R0;
                uint smallBufferOffset = 67u;
                uint smallBuffer = streamBase + smallBufferOffset;
                ctx.C = smallBuffer < streamBase;
                ctx.V = (int)((streamBase ^ smallBuffer) & (smallBufferOffset ^ smallBuffer)) < 0;
                ctx.R0 = smallBuffer;
                Memory.Write32(ctx.R4, ctx.R0);
                Memory.Write32(ctx.R4 + 16u, ctx.R0);
                uint smallSize = 1u;
                ctx.N = (int)smallSize < 0;
                ctx.Z = smallSize == 0u;
                ctx.R0 = smallSize;
                Memory.Write32(ctx.R4 + 20u, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 5, 2);
                // Stores the constant 0x080B4BA5 at offset 60 of the structure addressed by offset
                // 84, then ORs 128 into the stream flags.
                ctx.R1 = Loads.Word(ctx.R4 + 84u, 1674077128u);
                ctx.R0 = 0x080B4BA5u;
                Memory.Write32(ctx.R1 + 60u, ctx.R0);
                ctx.R0 = 128u;
                ctx.R5 = 0u;
                ctx.R1 = Loads.Halfword(ctx.R4 + 12u, 2174779808u);
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
                // The _malloc_r pointer still in R2 goes to offsets 0 and 16, and the size in R6
                // to offset 20.
                Memory.Write32(ctx.R4, ctx.R2);
                Memory.Write32(ctx.R4 + 16u, ctx.R2);
                Memory.Write32(ctx.R4 + 20u, ctx.R6);
                uint isCharDevice = ctx.R7;
                uint charZero = 0u;
                uint charDiff = isCharDevice - charZero;
                ctx.N = (int)charDiff < 0;
                ctx.Z = charDiff == 0u;
                ctx.C = isCharDevice >= charZero;
                ctx.V = (int)((isCharDevice ^ charZero) & (isCharDevice ^ charDiff)) < 0;
                // isatty is called only when R7 was set by the 0x2000 test; a nonzero result ORs 1
                // into the flags.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    uint fileOffset = 14u;
                    ctx.N = (int)fileOffset < 0;
                    ctx.Z = fileOffset == 0u;
                    ctx.R2 = fileOffset;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4210162417u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080B5243u;
                    Funcs.isatty(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B5242u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint ttyResult = ctx.R0;
                    uint ttyZero = 0u;
                    uint ttyDiff = ttyResult - ttyZero;
                    ctx.N = (int)ttyDiff < 0;
                    ctx.Z = ttyDiff == 0u;
                    ctx.C = ttyResult >= ttyZero;
                    ctx.V = (int)((ttyResult ^ ttyZero) & (ttyResult ^ ttyDiff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 1u;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 12u, 2174779808u);
                        uint lineBufferedFlags = ctx.R0 | ctx.R1;
                        ctx.N = (int)lineBufferedFlags < 0;
                        ctx.Z = lineBufferedFlags == 0u;
                        ctx.R0 = lineBufferedFlags;
                        Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Drops the 60-byte locals, then reads back R4–R7 and the saved return value from the
            // five-word save area.
            ctx.R13 = ctx.R13 + 60u;
            uint frameStack = ctx.R13;
            uint restoreBase = frameStack;
            ctx.R4 = Memory.Read32(restoreBase, 1269124005u);
            ctx.R5 = Memory.Read32(restoreBase + 4u, 1269124005u);
            ctx.R6 = Memory.Read32(restoreBase + 8u, 1269124005u);
            ctx.R7 = Memory.Read32(restoreBase + 12u, 1269124005u);
            uint savedReturn = Memory.Read32(restoreBase + 16u, 1269124005u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 5);
            ctx.R13 = frameStack + 20u;
            Scheduler.Cycles += CPUTiming.JumpCycles(savedReturn, true);
            // A saved return that matches the entry R14 needs nothing further; any other value is
            // followed through IndirectJump.
            if ((savedReturn & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned subtraction folds the range test into one compare. Targets in
                // [0x080B517E, 0x080B5258) raise JumpError, e.g. 0x080B5200 gives 0x82 < 0xDA,
                // while lower addresses wrap to large values and pass.
                if ((savedReturn & 0xFFFFFFFEu) - 0x080B517Eu < 0xDAu)
                {
                    throw Recomp.JumpError("__smakebuf", 0x080B5250u, savedReturn);
                }
                Recomp.IndirectJump(ctx, savedReturn);
            }
        }
    }
}
