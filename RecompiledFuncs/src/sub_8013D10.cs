/*
 * Handles one input step for a selection held as a byte at offset 36 of the block in R0, bounded
 * by the count byte at offset 37. A GetMenuInput result of 9 raises the selection by one and 10
 * lowers it by one, both wrapping; any other result leaves it unchanged. A changed selection is
 * stored, PlayMenuSoundEffect is called with 3, and byte 38 is set to 8. In every case the
 * halfwords at 0x2a and 0x2e are then rebuilt from the selection, the 0x1c and 0x20 words, and a
 * 72-byte record chosen by the word at 0x14. They use the same 12-per-index step that sub_8013C68
 * uses to place characters.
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
        /// Expects R0 to point at the block. R4-R7 are restored on return, and its only effects are
        /// the memory it writes and the sound call.
        /// </summary>
        public static void sub_8013D10(RecompContext ctx)
        {
            // Address: 0x08013d10
            // Callee-saved prologue.
            var ra = ctx.R14 & ~(uint)1;
            Cycles += 3 + CPUTiming.ROMFetch(5, 2, 5, 0, 3);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4-R7 and the link register as five consecutive words, popped in the same
                // order at the end.
                uint sp_ = ctx.R13, sp = sp_ - 20;
                Write32(sp + 0, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R7);
                Write32(sp + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp, 5);
                ctx.R13 = sp_ - 20;
            }
            // R6 keeps the block pointer through the calls. R7 = 0x02027370 + 72*word[0x14],
            // because ((n<<3)+n)<<3 = 72n; for example, n = 2 gives an offset of 144.
            ctx.R6 = (ctx.R0);
            ctx.R0 = Loads.Word(ctx.R6 + 0x14, 0x18091809);
            ctx.R1 = (ctx.R0) << 3;
            ctx.R1 = (ctx.R1) + ctx.R0;
            ctx.R1 = (ctx.R1) << 3;
            ctx.R0 = 0x02027370;
            ctx.R7 = (ctx.R1) + (ctx.R0);
            ctx.R4 = (ctx.R6);
            ctx.R4 = (ctx.R4) + (36u);
            ctx.N = (int) ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = ctx.R4 < 36u;
            ctx.V = (((ctx.R4 - 36u) ^ ctx.R4) & (36u ^ ctx.R4)) >> 31 != 0;
            // R5 starts as the current selection, so an input that is neither 9 nor 10 leaves it
            // unchanged; R4 holds its address.
            ctx.R5 = Read8(ctx.R4 + 0x0, 0xfedffedf);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8013d2a | 1;
            Funcs.GetMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013d2a))
                return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Result 9 moves to the next index with wrap. With count 4, selection 1 becomes 2 and
            // selection 3 becomes 0. The compare is signed, so a selection already at or past
            // count-1 also resets to 0.
            ctx.Z = (ctx.R0) - 9u == 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = Read8(ctx.R4 + 0x0, 0x30253025);
                ctx.R0 = (ctx.R6);
                ctx.R0 = (ctx.R0) + 37u;
                ctx.R0 = Read8(ctx.R0 + 0x0, 0x42814281);
                ctx.R0 = (ctx.R0) - (1u);
                ctx.N = (int) (ctx.R1 - ctx.R0) < 0;
                ctx.V = ((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) >> 31 != 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = (0u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The increment is masked to 8 bits so it fits the byte field.
                    ctx.R0 = (ctx.R1) + (1u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0) << 24;
                    ctx.R0 = (ctx.R0) >> 24;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = (ctx.R0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Result 10 moves to the previous index with wrap. A selection of 0 is first
                // replaced by the count, then 1 is subtracted: with count 4, 0 becomes 3 and 2
                // becomes 1. With count 0 the result is 255 after the 8-bit mask.
                ctx.Z = (ctx.R0) - 10u == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R4 + 0x0, 0xd102d102);
                    ctx.Z = (ctx.R0) == (0u);
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                        ctx.R0 = (ctx.R6);
                        ctx.R0 = (ctx.R0) + 37u;
                        ctx.R0 = Read8(ctx.R0 + 0x0, 0x06000600);
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0) - (1u);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0) << 24;
                    ctx.R0 = (ctx.R0) >> 24;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = (ctx.R0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = (ctx.R6);
            ctx.R4 = (ctx.R4) + (36u);
            ctx.R0 = Read8(ctx.R4 + 0x0, 0xd007d007);
            // Only a real change is stored; equality skips the store, the sound call and the write
            // to byte 38.
            ctx.Z = ctx.R5 - ctx.R0 == 0;
            ctx.C = (ctx.R5) >= (ctx.R0);
            ctx.V = ((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) >> 31 != 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Write8(address: ctx.R4 + 0x0, value: (byte) ctx.R5);
                ctx.R0 = (3u);
                ctx.N = (int) ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013d74 | 1;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013d74))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                ctx.R1 = (ctx.R6);
                ctx.R1 = (ctx.R1) + (38u);
                ctx.R0 = (8u);
                // Byte 38 is set to 8 only after the sound call returns.
                Write8(address: ctx.R1 + 0x0, value: (byte) ctx.R0);
            }
            Cycles += 11 + CPUTiming.ROMFetch(15, 4, 11, 2, 9);
            // x = word[0x1c] - 12*(selection+1) + 8*(signed halfword at record+0) - 3, then kept
            // to 9 bits. For example, word 100, selection 1 and halfword 5 give 100-24+40-3 = 113;
            // a result of -3 wraps to 509.
            ctx.R0 = Read8(ctx.R4 + 0x0, 0x00410041);
            ctx.R0 = (ctx.R0) + (1u);
            ctx.R1 = (ctx.R0) << 1;
            ctx.R1 = (ctx.R1) + ctx.R0;
            ctx.R1 = (ctx.R1) << 2;
            ctx.R2 = Loads.Word(ctx.R6 + 0x1c, 0x21002100);
            ctx.R2 = (ctx.R2) - (ctx.R1);
            ctx.R1 = (0u);
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1 * 1, 0x18121812);
            ctx.R0 = (ctx.R0) << 3;
            ctx.R2 = (ctx.R2) + (ctx.R0);
            ctx.R2 = (ctx.R2) - (3u);
            ctx.R0 = (511u);
            ctx.R2 = (ctx.R2) & (ctx.R0);
            ctx.R1 = Loads.Halfword(ctx.R6 + 0x2a, 0x02000200);
            // 0xFE00 keeps the top seven bits of the halfword at 0x2a, and the new 9-bit value
            // fills the bottom nine.
            ctx.R0 = (254u);
            ctx.R0 = (ctx.R0) << 8;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R0 = (ctx.R0) | (ctx.R2);
            Write16(ctx.R6 + 0x2a, (ushort) ctx.R0);
            ctx.R1 = (2u);
            // y = word[0x20] + 8*(signed halfword at record+2) - 7, kept to 12 bits and shifted
            // left 4, then merged into the halfword at 0x2e, keeping its low four bits. For
            // example, a y word of 40 and halfword 1 give 41, stored as 0x290 plus the old low
            // nibble.
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1 * 1, 0x6a316a31);
            ctx.R0 = (ctx.R0) << 3;
            ctx.R1 = Loads.Word(ctx.R6 + 0x20, 0x39073907);
            ctx.R1 = (ctx.R1) + (ctx.R0);
            ctx.V = ((ctx.R1 ^ 7u) & (ctx.R1 ^ (ctx.R1 - 7u))) >> 31 != 0;
            ctx.R1 = (ctx.R1) - (7u);
            ctx.R0 = (4095u);
            ctx.R1 = (ctx.R1) & (ctx.R0);
            ctx.C = ((ctx.R1) & 0x10000000) != 0;
            ctx.R1 = (ctx.R1) << 4;
            ctx.R2 = Loads.Halfword(ctx.R6 + 0x2e, 0x40104010);
            ctx.R0 = (15u);
            ctx.R0 = (ctx.R0) & (ctx.R2);
            ctx.R0 = (ctx.R0) | (ctx.R1);
            ctx.N = (((ctx.R0) & 0x80000000) != 0);
            ctx.Z = ctx.R0 == 0;
            Write16(ctx.R6 + 0x2e, (ushort) ctx.R0);
            {
                // Restores R4-R7 from the four saved words, then pops the saved link register into
                // R0.
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp + 0x0, 0x47004700);
                ctx.R5 = Read32(sp + 0x4, 0x47004700);
                ctx.R6 = Read32(sp + 0x8, 0x47004700);
                ctx.R7 = Read32(sp + 0xc, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16u;
            }
            {
                uint sp = ctx.R13;
                ctx.R0 = Read32(sp + 0x0, 0u);
                ctx.R13 = sp + 4u;
            }
            // If the target differs from the entry return address, anything from 0x08013d12 to
            // 0x08013dcf (difference below 0xbe) lies inside this routine and throws JumpError.
            // Any other target goes through IndirectJump.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != ra)
            {
                if (((ctx.R0 & ~1u) - 0x08013d12) < 0xbe)
                    throw Recomp.JumpError("sub_8013D10", 0x8013dc4, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

    }
}
