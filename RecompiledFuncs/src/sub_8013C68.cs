/*
 * Takes a pointer in R0 to a block of fields and draws a row of characters from it.
 * ConvertToDecimal fills a ten-word buffer at sp+4 from the words at offsets 0 and 0x10. The zero
 * entries at the high-index end of that buffer are then overwritten with 255. Each of the first
 * byte[+37] entries is drawn with DrawCharOnWindowWidth12, and AddUnderScoreHighlight is called
 * once per entry counted by the word at 0x10. Both loops place index i at the x word (offset 0x1c)
 * minus 12*(i+1), so index 0 sits rightmost. Each call site returns early if the callee left the
 * context unwinding.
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
        /// Expects R0 to point at the field block and R13 at a word-aligned emulated stack. R4-R6
        /// and the stack pointer are restored before it returns, and its only effects are memory
        /// writes and the drawing calls.
        /// </summary>
        public static void sub_8013C68(RecompContext ctx)
        {
            // Address: 0x08013c68
            // Callee-saved prologue.
            var ra = ctx.R14 & ~(uint)1;
            // Cycles is the shared emulated clock. Once it reaches NextEvent, pending scheduler
            // events are handled before going on; the same check is repeated at each loop head
            // below.
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5, R6 and the link register as four consecutive words, lowest
                // register at the lowest address, matching the pop order in the epilogue.
                // SequentialSaving then credits back cycles for the burst of sequential stores.
                uint sp_ = ctx.R13, sp = sp_ - 16;
                Write32(sp + 0, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp_ - 16;
            }
            // Reserves 44 bytes: sp+0 becomes the fifth-argument slot for the drawing calls, and
            // sp+4..sp+43 is the ten-word buffer filled by ConvertToDecimal.
            ctx.R13 -= 44;
            // R5 keeps the block pointer across every call, because callees preserve R4-R7.
            ctx.R5 = (ctx.R0) + 0u;
            ctx.N = (int) ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = ctx.R5 < ctx.R0;
            ctx.V = ((ctx.R0 ^ ctx.R5) & (0u ^ ctx.R5)) >> 31 != 0;
            // Arguments: R0 = buffer at sp+4, R1 = word at offset 0, R2 = word at offset 0x10.
            // That word is also how many buffer entries the blanking step treats as filled.
            ctx.R1 = (Loads.Word(ctx.R5 + 0x0, 0xa801a801));
            ctx.R2 = (Loads.Word(ctx.R5 + 0x10, 0xf7f0f7f0));
            ctx.R0 = ctx.R13 + 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link register gets the return address with the low Thumb bit set. After the
            // call, if IsUnwinding is set and TryResumeAt fails, this frame cannot resume, so it
            // returns without running its epilogue.
            ctx.R14 = 0x8013c78 | 1;
            Funcs.ConvertToDecimal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013c78))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 0x10, 0x2c002c00);
            ctx.R4 = (ctx.R0) - 1u;
            ctx.N = (int) ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.V = false;
            // Signed test R4 <= 0: with a count of 0 or 1 there is nothing to blank, and a count
            // that reads as negative also skips.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R1 = sp + 4 + 4*(count-1), the address of the last filled entry.
                ctx.R0 = (ctx.R4) << 2;
                ctx.R1 = (ctx.R13);
                ctx.R1 = (ctx.R1) + (ctx.R0);
                ctx.R1 = (ctx.R1) + 4u;
                ctx.R0 = Loads.Word(ctx.R1 + 0x0, 0xd108d108);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = (255u);
                    // Walks downward replacing zero entries with 255 until it meets a nonzero
                    // entry or reaches index 0, which is never replaced. With count 3, {5,0,0}
                    // becomes {5,255,255} and {0,0,0} becomes {0,255,255}.
                    while (true)
                    {
                        Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Cycles >= NextEvent)
                            Recomp.HandleEvents(ctx);
                        Write32(address: ctx.R1 + 0x0, value: ctx.R2);
                        ctx.R1 = (ctx.R1) - (4u);
                        ctx.R4 = (ctx.R4) - (1u);
                        ctx.N = (int) ctx.R4 < 0;
                        ctx.Z = ctx.R4 == 0;
                        ctx.V = false;
                        // Stops as soon as index 0 is reached, without testing it.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R1 + 0x0, 0xd0f7d0f7);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                            break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Runs i from 0 while i < the byte at offset 37 (signed compare), re-reading that byte
            // on each pass; this bound is independent of the count at 0x10.
            ctx.R4 = (0u);
            ctx.R0 = (ctx.R5);
            ctx.R0 = (ctx.R0) + 37u;
            ctx.R6 = (ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R6 + 0x0, 0xdbe4dbe4);
                ctx.N = (int) (ctx.R4 - ctx.R0) < 0;
                ctx.V = ((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) >> 31 != 0;
                if (ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = (ctx.R4) << 2;
                ctx.R0 = (ctx.R0) + ctx.R13;
                ctx.R0 = (ctx.R0) + 4u;
                ctx.R0 = Loads.Word(ctx.R0 + 0x0, 0xd101d101);
                ctx.Z = (ctx.R0) - 255u == 0;
                // A non-255 entry is drawn as (value + 48) truncated to 8 bits, so 0..9 give the
                // ASCII codes of '0'..'9'. A 255 entry left by the blanking step draws code 42
                // instead.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0) + 48u;
                    ctx.R0 = (ctx.R0) << 24;
                    ctx.R3 = (ctx.R0) >> 24;
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = (42u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 2, 2);
                // R4 is incremented before the x calculation: ((i+1)<<1 + (i+1))<<2 = 12*(i+1).
                // With an x word of 100, index 0 is drawn at 88 and index 1 at 76.
                ctx.R4 = (ctx.R4) + 1u;
                ctx.R1 = (ctx.R4) << 1;
                ctx.R1 = (ctx.R1) + ctx.R4;
                ctx.R1 = (ctx.R1) << 2;
                ctx.R0 = Loads.Word(ctx.R5 + 0x1c, 0x6a296a29);
                ctx.R0 = (ctx.R0) - (ctx.R1);
                ctx.R1 = Loads.Word(ctx.R5 + 0x20, 0x92009200);
                ctx.R2 = Loads.Word(ctx.R5 + 0x14, 0x1c1a1c1a);
                // The word at 0x14 goes into the stack argument slot; registers carry x (R0), y
                // from 0x20 (R1), the character (R2) and 7 (R3).
                Write32(address: ctx.R13, value: ctx.R2);
                ctx.R2 = (ctx.R3) + (0u);
                ctx.C = ctx.R2 < ctx.R3;
                ctx.V = ((ctx.R3 ^ ctx.R2) & (0u ^ ctx.R2)) >> 31 != 0;
                ctx.R3 = (7u);
                ctx.N = (int) ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013cda | 1;
                Funcs.DrawCharOnWindowWidth12(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013cda))
                    return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = (0u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Makes one AddUnderScoreHighlight call per entry counted by the word at 0x10, with i
            // from 0 while i < that count (signed).
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 0x10, 0xdbeddbed);
                ctx.N = (int) (ctx.R4 - ctx.R0) < 0;
                ctx.Z = ctx.R4 - ctx.R0 == 0;
                ctx.C = ctx.R4 >= ctx.R0;
                ctx.V = ((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) >> 31 != 0;
                if (ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 3 + CPUTiming.ROMFetch(7, 1, 4, 0, 3);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R5 + 0x14, 0x00620062);
                ctx.R4 = (ctx.R4) + 1u;
                ctx.R2 = (ctx.R4) << 1;
                ctx.R2 = (ctx.R2) + ctx.R4;
                ctx.R2 = (ctx.R2) << 2;
                // x here is the x word - 12*(i+1) - 1, one left of the matching character: an x
                // word of 100 and index 0 give 87. y is the 0x20 word plus 10.
                ctx.R1 = Loads.Word(ctx.R5 + 0x1c, 0x39013901);
                ctx.R1 = (ctx.R1) - (ctx.R2);
                ctx.R1 = (ctx.R1) - 1u;
                ctx.R2 = Loads.Word(ctx.R5 + 0x20, 0x23052305);
                ctx.R2 = (ctx.R2) + (10u);
                ctx.C = ctx.R2 < 10u;
                ctx.V = (((ctx.R2 - 10u) ^ ctx.R2) & (10u ^ ctx.R2)) >> 31 != 0;
                ctx.R3 = (5u);
                // Stack argument 5 and R3 = 11 are fixed; R0 carries the word at 0x14.
                Write32(address: ctx.R13, value: ctx.R3);
                ctx.R3 = (11u);
                ctx.N = (int) ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013d02 | 1;
                Funcs.AddUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013d02))
                    return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 44-byte frame, restores R4-R6 from the first three saved words, then pops
            // the saved link register into R0 as the return target.
            ctx.R13 = (ctx.R13) + (44u);
            {
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp + 0, 0x47004700);
                ctx.R5 = Read32(sp + 0x4, 0x47004700);
                ctx.R6 = Read32(sp + 0x8, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp + 0, 0xb5f0b5f0);
                ctx.R13 = sp + 4u;
            }
            // If the target differs from the entry return address, anything from 0x08013c6a to
            // 0x08013d0f (unsigned difference below 0xa6) lies inside this routine and throws
            // JumpError. Any other target continues through IndirectJump.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != ra)
            {
                if (((ctx.R0 & ~1u) - 0x08013c6a) < 0xa6)
                    throw Recomp.JumpError("sub_8013C68", 0x8013d0e, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

    }
}
