/*
 * Copies a zero-terminated byte string from R0 into a destination cursor held in memory at R1,
 * never writing at or past the limit in R2, and returns in R0 whether it stopped early. All state
 * lives in the registers and memory reached through ctx. R4–R6 and the return address are pushed
 * on the stack, and the cursor is loaded once from R5's word. It is advanced as bytes are copied
 * and stored back before either exit. Cycles are charged to Scheduler as the code runs, with
 * pending events handled at entry and on each loop pass.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void AppendString(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; if the popped return target matches
            // it, the method just returns to its C# caller instead of jumping.
            uint thisFuncPtr = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            // Saves R4, R5, R6 and R14 in a 16-byte block below SP, lowest register at the lowest
            // address; the pop at the end reads them back in the same order.
            uint pushBase = sp - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = sp - 16u;
            // From here R4 walks the source, R5 points at the word holding the cursor, R6 is the
            // exclusive limit, and only the low 16 bits of R3 are kept.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R3 = (ushort)ctx.R3;
            // R2 becomes the working cursor; it is written back to R5's word on both exit paths.
            ctx.R2 = Loads.Word(ctx.R5, 687876352u);
            ctx.R1 = Memory.Read8(ctx.R4, 3490959379u);

            // Flags are set as for a compare with zero; an empty source skips the loop, stores the
            // cursor unchanged and returns 0.
            var firstChar = ctx.R1;
            var zero = 0u;
            var firstDiff = firstChar - zero;
            ctx.Z = firstDiff == 0u;
            ctx.C = firstChar >= zero;
            ctx.V = (int)((firstChar ^ zero) & (firstChar ^ firstDiff)) < 0;

            bool stoppedAtNewline = false;
            if(ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // Only bit 0x80 of the flags argument survives. It alone decides whether byte 13
                // stops the copy, and R3 does not change inside the loop.
                ctx.R0 = 0x80;
                ctx.R0 &= ctx.R3;
                ctx.R3 = (ushort)ctx.R0;

                while(true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    var r3 = ctx.R3;
                    ctx.Z = r3 == 0u;
                    if(ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        // With that bit set, byte 13 ends the copy before it is written: the
                        // cursor is stored, R0 becomes 1, and the source pointer is left on that
                        // byte.
                        var r1 = ctx.R1;
                        var num = 13u;
                        var diff = r1 - num;
                        ctx.Z = diff == 0u;
                        ctx.C = r1 >= num;
                        ctx.V = (int)((r1 ^ num) & (r1 ^ diff)) < 0;
                        if(!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);

                            Memory.Write32(ctx.R5, ctx.R2);

                            var num1 = 1u;
                            ctx.N = (int)num1 < 0;
                            ctx.Z = num1 == 0u;
                            ctx.R0 = num1;

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            stoppedAtNewline = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // This is an unsigned check, so once the cursor reaches R6, bytes are still
                    // read but dropped and scanning goes on to the terminator. Example: with
                    // cursor 0x100, limit 0x102 and source abc, a and b are copied, c is skipped,
                    // and 0x102 is stored.
                    var r21 = ctx.R2;
                    var r6 = ctx.R6;
                    ctx.C = r21 >= r6;
                    if(ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                        ctx.R0 = Memory.Read8(ctx.R4, 838939137u);
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R2 = ctx.R2 + 1u;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);

                    // Advances the source and reads the next byte; a zero ends the loop without
                    // being copied, so no terminator is written to the destination.
                    ctx.R4 = ctx.R4 + 1u;
                    ctx.R1 = Memory.Read8(ctx.R4, 3522154991u);
                    var nextChar = ctx.R1;
                    var nextZero = 0u;
                    var nextDiff = nextChar - nextZero;
                    ctx.Z = nextDiff == 0u;
                    ctx.C = nextChar >= nextZero;
                    ctx.V = (int)((nextChar ^ nextZero) & (nextChar ^ nextDiff)) < 0;
                    if(ctx.Z)
                        break;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Reached on the terminator or an empty source: the final cursor is stored and R0 is
            // 0.
            if(!stoppedAtNewline)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);

                Memory.Write32(ctx.R5, ctx.R2);
                var result = 0u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // Restores R4–R6 from the block pushed at entry, then pops the saved R14 into R1,
            // leaving SP where it was before the push.
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint returnSp = ctx.R13;
            ctx.R1 = Memory.Read32(returnSp, 0u);
            ctx.R13 = returnSp + 4u;
            var destination = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(destination, (destination & 1u) != 0);

            // For a normal return back to the native Recomp code.
            if((destination & ~1u) != thisFuncPtr)
            {
                // Unsigned subtraction wraps for targets below the base, so this one compare tests
                // whether the target lies in the 68-byte window starting at 134303658. Such
                // targets raise a JumpError; any other is dispatched through Recomp.IndirectJump.
                if((destination & ~1u) - 134303658u < 68u)
                    throw Recomp.JumpError(nameof(AppendString), 134303724u, destination);
                
                Recomp.IndirectJump(ctx, destination);
            }

            return;
        }
    }
}
