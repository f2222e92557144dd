/*
 * Recompiled Thumb routines that fill 20-byte records in a table at 50334720 and, for the sub_
 * routines, 32-bit word slots in a second table at 50332672. Each routine sets the byte at
 * 50338648 to 1 after doing so. The SetPaletteFade variants take a record index in R0 and a
 * halfword in R1. They fill one record with those values, a word taken from R2, and two fixed odd
 * code addresses. The sub_ routines write words into the slot table and set byte 0 of each record
 * whose index is the slot index divided by 16. Every routine follows the same frame: it charges
 * Scheduler.Cycles and services due events, emulates the push and pop of registers on ctx.R13, and
 * returns by comparing the popped address with the caller's R14.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void SetPaletteFade_Blend(RecompContext ctx)
            {
                // Captured before anything can change R14, with bit 0 cleared so the Thumb bit
                // does not affect the comparison made on exit.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges this block's cycles up front; HandleEvents runs before any body work
                // once the count reaches Scheduler.NextEvent.
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 7, 5, 11, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Emulated push of R4 and R14: the stack grows down 8 bytes, with R4 at the lower
                // address.
                ctx.R13 = ctx.R13 - 8;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R14);
                // The two stores are consecutive, so the amount SequentialSaving reports for 2
                // words at the new stack pointer is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                // R2 is pushed as well so it can be read back from the stack below and written
                // into the record.
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, (uint)ctx.R2);
                // Shift left then right by 16 keeps only the low halfword, so R0 = 0x12345 becomes
                // 0x2345.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // Multiplies the index by 20 as (x*4 + x)*4; index 3 gives 60, the byte offset of
                // record 3.
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = 50334720;
                { uint _t1 = ctx.R2; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R2 = r; } }
                ctx.R3 = 0;
                // Loads 1 into R4 and sets N and Z from it, so both flags end up false.
                ctx.N = ((int)(ctx.R4 = 1) < 0);
                ctx.Z = (ctx.R4 == 0);
                // Record layout: byte 0 gets 1, the halfword at +2 gets R1, the word at +4 gets
                // the stacked R2, +8 gets 0, and +12 and +16 get two fixed odd (Thumb) addresses.
                Write8(ctx.R2, (byte)ctx.R4);
                Write16(ctx.R2 + 2, (ushort)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13, 0x60936093);
                Write32(ctx.R2 + 4, ctx.R0);
                Write32(ctx.R2 + 8, ctx.R3);
                Write32(ctx.R2 + 12, 0x08003C19);
                Write32(ctx.R2 + 16, 0x08003D01);
                ctx.R0 = 50338648;
                // Sets the byte at 50338648 to 1 only after the whole record has been written.
                Write8(ctx.R0, (byte)ctx.R4);
                // Drops the stacked R2 slot without reloading it, and then pops R4 and the saved
                // R14, which lands in R0.
                ctx.R13 = ctx.R13 + 4;
                uint _tmp0 = ctx.R13;
                ctx.R4 = Read32(_tmp0, 0x47004700);
                ctx.R13 = _tmp0 + 4;
                uint _tmp1 = ctx.R13;
                ctx.R0 = Read32(_tmp1, 0);
                ctx.R13 = _tmp1 + 4;
                // JumpCycles is told whether bit 0 of the target is set, meaning the target is
                // Thumb code.
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                // A target equal to the caller's return address ends the method as a plain C#
                // return; any other target is dispatched through Recomp.IndirectJump.
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    // Subtracting the start address unsigned makes targets below 134231726 wrap to
                    // large values, so this one compare catches only the 70 bytes starting there.
                    // Such targets raise Recomp.JumpError instead of being dispatched.
                    if (((uint)ctx.R0 & ~1u) - 134231726u < 70u) throw Recomp.JumpError(nameof(SetPaletteFade_Blend), (134231776u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Has the same frame, record layout and return handling as SetPaletteFade_Blend; only
            /// the two code addresses stored at +12 and +16 differ.
            /// </summary>
            public static void SetPaletteFade_FadeToBlack(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 7, 5, 11, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, (uint)ctx.R2);
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = 50334720;
                { uint _t1 = ctx.R2; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R2 = r; } }
                ctx.R3 = 0;
                ctx.N = ((int)(ctx.R4 = 1) < 0);
                ctx.Z = (ctx.R4 == 0);
                Write8(ctx.R2, (byte)ctx.R4);
                Write16(ctx.R2 + 2, (ushort)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13, 0x60936093);
                Write32(ctx.R2 + 4, ctx.R0);
                Write32(ctx.R2 + 8, ctx.R3);
                // These two odd constants are the only values that distinguish this record from
                // the one SetPaletteFade_Blend writes.
                Write32(ctx.R2 + 12, 0x08003E2D);
                Write32(ctx.R2 + 16, 0x08003EC1);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R4);
                ctx.R13 = ctx.R13 + 4;
                uint _tmp2 = ctx.R13;
                ctx.R4 = Read32(_tmp2, 0x47004700);
                ctx.R13 = _tmp2 + 4;
                uint _tmp3 = ctx.R13;
                ctx.R0 = Read32(_tmp3, 0);
                ctx.R13 = _tmp3 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    // Same wrapped-subtraction range check, here over the 70 bytes from 134231798.
                    if (((uint)ctx.R0 & ~1u) - 134231798u < 70u) throw Recomp.JumpError(nameof(SetPaletteFade_FadeToBlack), (134231848u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Pushes only R4 and R14. R2 goes straight into the record at +8, and the word at +4
            /// is written as four zero bytes rather than from the stack.
            /// </summary>
            public static void SetPaletteFade_PerEntryBlend(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 7, 4, 13, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                // The record index in R3 is scaled by 20 in the same way, and the record address
                // is kept in R3 rather than R2.
                ctx.R3 = ctx.R0 << 2;
                ctx.R3 = ctx.R3 + ctx.R0;
                ctx.R3 = ctx.R3 << 2;
                ctx.R0 = 50334720;
                { uint _t1 = ctx.R3; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R3 = r; } }
                ctx.R4 = 1;
                Write8(ctx.R3, (byte)ctx.R4);
                // R0 is set to 0 and used as the fill value for the four single-byte stores at +4
                // through +7.
                ctx.N = ((int)(ctx.R0 = 0) < 0);
                ctx.Z = (ctx.R0 == 0);
                Write16(ctx.R3 + 2, (ushort)ctx.R1);
                Write8(ctx.R3 + 4, (byte)ctx.R0);
                Write8(ctx.R3 + 5, (byte)ctx.R0);
                Write8(ctx.R3 + 6, (byte)ctx.R0);
                Write8(ctx.R3 + 7, (byte)ctx.R0);
                // Stores the caller's full 32-bit R2, unlike SetPaletteFade_Blend, which stores
                // zero at this offset.
                Write32(ctx.R3 + 8, (uint)ctx.R2);
                Write32(ctx.R3 + 12, 0x08003F61);
                Write32(ctx.R3 + 16, 0x08004035);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R4);
                // No extra stack slot was reserved, so the pops start directly at the saved R4.
                uint _tmp4 = ctx.R13;
                ctx.R4 = Read32(_tmp4, 0x47004700);
                ctx.R13 = _tmp4 + 4;
                uint _tmp5 = ctx.R13;
                ctx.R0 = Read32(_tmp5, 0x0C000C00);
                ctx.R13 = _tmp5 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    if (((uint)ctx.R0 & ~1u) - 134231870u < 66u) throw Recomp.JumpError(nameof(SetPaletteFade_PerEntryBlend), (134231918u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Identical in flow to SetPaletteFade_Blend; only the code addresses at +12 and +16
            /// and the range checked before IndirectJump differ.
            /// </summary>
            public static void SetPaletteFade_Desaturate(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 7, 5, 11, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, (uint)ctx.R2);
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = 50334720;
                { uint _t1 = ctx.R2; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R2 = r; } }
                ctx.R3 = 0;
                ctx.N = ((int)(ctx.R4 = 1) < 0);
                ctx.Z = (ctx.R4 == 0);
                Write8(ctx.R2, (byte)ctx.R4);
                Write16(ctx.R2 + 2, (ushort)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13, 0x60936093);
                Write32(ctx.R2 + 4, ctx.R0);
                Write32(ctx.R2 + 8, ctx.R3);
                // This pair of odd addresses is what sets this record apart from the other
                // SetPaletteFade variants.
                Write32(ctx.R2 + 12, 0x08004171);
                Write32(ctx.R2 + 16, 0x08004265);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R4);
                ctx.R13 = ctx.R13 + 4;
                uint _tmp6 = ctx.R13;
                ctx.R4 = Read32(_tmp6, 0x47004700);
                ctx.R13 = _tmp6 + 4;
                uint _tmp7 = ctx.R13;
                ctx.R0 = Read32(_tmp7, 0);
                ctx.R13 = _tmp7 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    if (((uint)ctx.R0 & ~1u) - 134231938u < 70u) throw Recomp.JumpError(nameof(SetPaletteFade_Desaturate), (134231988u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Follows the same steps as SetPaletteFade_Blend, again changing only the two stored
            /// code addresses and the checked jump range.
            /// </summary>
            public static void SetPaletteFade_Modulate(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 7, 5, 11, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, (uint)ctx.R2);
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = 50334720;
                { uint _t1 = ctx.R2; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R2 = r; } }
                ctx.R3 = 0;
                ctx.N = ((int)(ctx.R4 = 1) < 0);
                ctx.Z = (ctx.R4 == 0);
                Write8(ctx.R2, (byte)ctx.R4);
                Write16(ctx.R2 + 2, (ushort)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R13, 0x60936093);
                Write32(ctx.R2 + 4, ctx.R0);
                Write32(ctx.R2 + 8, ctx.R3);
                // Distinguishing pair of code addresses for this variant's record.
                Write32(ctx.R2 + 12, 0x08004389);
                Write32(ctx.R2 + 16, 0x08004435);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R4);
                ctx.R13 = ctx.R13 + 4;
                uint _tmp8 = ctx.R13;
                ctx.R4 = Read32(_tmp8, 0x47004700);
                ctx.R13 = _tmp8 + 4;
                uint _tmp9 = ctx.R13;
                ctx.R0 = Read32(_tmp9, 0);
                ctx.R13 = _tmp9 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    if (((uint)ctx.R0 & ~1u) - 134232010u < 70u) throw Recomp.JumpError(nameof(SetPaletteFade_Modulate), (134232060u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Writes the stacked R1 word into the slot table at 50332672 + 4*index, where the
            /// index is the low halfword of R0. It marks record index/16 and then the 50338648
            /// byte. It makes no call, so R14 is never pushed.
            /// </summary>
            public static void sub_8003810(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 5, 4, 4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 4;
                Write32(ctx.R13, (uint)ctx.R1);
                ctx.R0 = ctx.R0 << 16;
                // After the shift left by 16, a shift right by 20 gives the low halfword divided
                // by 16; for R0 = 35, record 2 at offset 40 is marked.
                ctx.R2 = ctx.R0 >> 20;
                ctx.R1 = ctx.R2 << 2;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 << 2;
                ctx.R2 = 50334720;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R2 = 1;
                Write8(ctx.R1, (byte)ctx.R2);
                ctx.R1 = 50332672;
                // The value was shifted left 16, so a shift right by 14 leaves the low halfword
                // times 4; index 35 gives slot offset 140.
                ctx.R0 = (uint)ctx.R0 >> 14;
                { uint _t1 = (uint)ctx.R0; uint _t2 = (uint)ctx.R1; { uint r = _t1 + _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R0 = r; } }
                // Reads back the R1 pushed on entry, since R1 was reused for the table base.
                ctx.R1 = Loads.Word(ctx.R13, 0x48034803);
                Write32(ctx.R0, ctx.R1);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R13 = ctx.R13 + 4;
                // Returns through R14 directly, because it was never overwritten.
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R14, ((uint)ctx.R14 & 1) != 0);
                if (((uint)ctx.R14 & ~1u) != returnAddress)
                {
                    // Here the checked range is 50 bytes from 134232082.
                    if (((uint)ctx.R14 & ~1u) - 134232082u < 50u) throw Recomp.JumpError(nameof(sub_8003810), (134232118u), (uint)ctx.R14);
                    Recomp.IndirectJump(ctx, (uint)ctx.R14);
                }
            }

            /// <summary>
            /// Converts the low halfword of R1 by calling GbaColorToRGB and stores the result as a
            /// word in slot R0 of the table at 50332672. It also marks record R0/16 and the
            /// 50338648 byte.
            /// </summary>
            public static void sub_8003844(RecompContext ctx)
            {
                // Saved here because R14 is overwritten with this routine's own return point
                // before the call below; the exit check must use the caller's address.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 3, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 12;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R5);
                Write32(ctx.R13 + 8, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                // Reserves one word of stack to hold the converted value after the call.
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R0 << 16;
                // R4 keeps the full low halfword as the slot index, while R0 is then reduced to
                // index/16 for the record.
                ctx.R4 = ctx.R0 >> 16;
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = ctx.R1 >> 16;
                ctx.R0 = (uint)ctx.R0 >> 20;
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = 50334720;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R5 = 1;
                Write8(ctx.R2, (byte)ctx.R5);
                { uint _t1 = (uint)ctx.R1; uint _t2 = 0; { uint r = _t1 + _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R0 = r; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address given to the callee has bit 0 set, marking Thumb code.
                ctx.R14 = 134232167;
                Funcs.GbaColorToRGB(ctx);
                // When an unwind is in progress and execution cannot resume at this call's return
                // point, the method stops here and the remaining stores are not performed.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134232166)) return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 3, 5, 2);
                // GbaColorToRGB's result in R0 goes to the reserved slot and is reloaded from
                // there before being written to the table.
                Write32(ctx.R13, (uint)ctx.R0);
                ctx.R0 = 50332672;
                // Slot address is base + 4*index, so index 35 writes at 50332672 + 140.
                ctx.R4 = ctx.R4 << 2;
                { uint _t1 = ctx.R4; uint _t2 = ctx.R0; { uint r = _t1 + _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.C = r < _t1; ctx.V = ((int)((_t1 ^ r) & (_t2 ^ r)) < 0); ctx.R4 = r; } }
                ctx.R0 = Loads.Word(ctx.R13, 0x48054805);
                Write32(ctx.R4, ctx.R0);
                ctx.R0 = 50338648;
                Write8(ctx.R0, (byte)ctx.R5);
                ctx.R13 = ctx.R13 + 4;
                // Pops R4 and R5 as a pair; the sequential discount is computed for 2 words, as on
                // entry it was for 3.
                uint _ldm3 = ctx.R13;
                ctx.R4 = Read32(_ldm3, 0x47004700);
                ctx.R5 = Read32(_ldm3 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm3, 2);
                ctx.R13 = _ldm3 + 8;
                uint _tmp10 = ctx.R13;
                ctx.R0 = Read32(_tmp10, 0);
                ctx.R13 = _tmp10 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    if (((uint)ctx.R0 & ~1u) - 134232134u < 70u) throw Recomp.JumpError(nameof(sub_8003844), (134232188u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            /// <summary>
            /// Copies R2 words from the source pointer in R1 into the slot table starting at slot
            /// index R0 (low halfword). It then sets byte 0 to 1 in every record from start/16
            /// through (start+count−1)/16 inclusive, and finally the 50338648 byte.
            /// </summary>
            public static void sub_800388C(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 20;
                Write32(ctx.R13, (uint)ctx.R4);
                Write32(ctx.R13 + 4, (uint)ctx.R5);
                Write32(ctx.R13 + 8, (uint)ctx.R6);
                Write32(ctx.R13 + 12, (uint)ctx.R7);
                Write32(ctx.R13 + 16, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R6 takes over as the source pointer, so R1 can be reused for the destination.
                ctx.R6 = ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = ctx.R0 >> 16;
                // R1 keeps the start slot index, and R4 gets the first record index, start/16.
                ctx.R4 = ctx.R0 >> 20;
                ctx.R3 = ctx.R1 + ctx.R2;
                // R0 is the last slot index, start + count − 1, which is compared with zero as a
                // signed value.
                ctx.R0 = ctx.R3 - 1;
                { uint _t1 = (uint)ctx.R0; uint _t2 = 0; { uint r = _t1 - _t2; ctx.N = ((int)r < 0); ctx.V = ((int)((_t1 ^ _t2) & (_t1 ^ r)) < 0); } }
                if (ctx.N == ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // When that value is negative, 15 is added before the shift; for example −1
                    // becomes 14, which yields record 0.
                    ctx.R0 = ctx.R0 + 15;
                }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 3, 2, 1, 2);
                // Shift left 12 then right 16 takes bits 4 to 19, which is the last slot divided
                // by 16; start 16 and count 32 give 47 and then record 2.
                ctx.R0 = ctx.R0 << 12;
                ctx.R3 = ctx.R0 >> 16;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = 50332672;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R5 = ctx.R4 << 2;
                ctx.R7 = 50334720;
                ctx.R0 = 50338648;
                ctx.R12 = ctx.R0;
                { uint _t1 = (uint)ctx.R2; uint _t2 = 0; { uint r = _t1 - _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.V = ((int)((_t1 ^ _t2) & (_t1 ^ r)) < 0); } }
            if (ctx.Z || (ctx.N != ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Copies one word per pass with both pointers advancing by 4, and stops when the
                // count in R2 reaches zero. Pending events are checked on every pass.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    uint _tmp11 = ctx.R6;
                    ctx.R0 = Read32(_tmp11, 0x3A013A01);
                    ctx.R6 = _tmp11 + 4;
                    uint _tmp12 = ctx.R1;
                    Write32(_tmp12, ctx.R0);
                    ctx.R1 = _tmp12 + 4;
                    ctx.R2 = ctx.R2 - 1;
                    ctx.Z = (ctx.R2 == 0);
                    if (ctx.Z)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Computes the address of the first record as base + 20*R4, using (4*R4 + R4)*4.
                ctx.R0 = ctx.R5 + ctx.R4;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R2 = ctx.R4;
                { uint _t1 = (uint)ctx.R2; uint _t2 = (uint)ctx.R3; { uint r = _t1 - _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.C = _t1 >= _t2; ctx.V = ((int)((_t1 ^ _t2) & (_t1 ^ r)) < 0); } }
            if (!ctx.Z && (ctx.N == ctx.V)) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                    // Sets byte 0 to 1 in each record, stepping 20 bytes at a time, until the
                    // index passes the last record. With records 1 to 2 it makes two writes.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R2 = ctx.R2 + 1;
                        ctx.R0 = ctx.R0 + 20;
                        { uint _t1 = (uint)ctx.R2; uint _t2 = (uint)ctx.R3; { uint r = _t1 - _t2; ctx.N = ((int)r < 0); ctx.Z = (r == 0); ctx.C = _t1 >= _t2; ctx.V = ((int)((_t1 ^ _t2) & (_t1 ^ r)) < 0); } }
                        if (!ctx.Z && (ctx.N == ctx.V))
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                // R0 = 1 is written through R12, which has held the 50338648 address since before
                // the loops.
                ctx.N = ((int)(ctx.R0 = 1) < 0);
                ctx.Z = (ctx.R0 == 0);
                ctx.R1 = ctx.R12;
                Write8(ctx.R1, (byte)ctx.R0);
                // Pops R4 to R7 and then the saved R14 into R0 to return, with the sequential
                // discount computed for 4 words.
                uint _ldm13 = ctx.R13;
                ctx.R4 = Read32(_ldm13, 0x47004700);
                ctx.R5 = Read32(_ldm13 + 4, 0x47004700);
                ctx.R6 = Read32(_ldm13 + 8, 0x47004700);
                ctx.R7 = Read32(_ldm13 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm13, 4);
                ctx.R13 = _ldm13 + 16;
                uint _tmp13 = ctx.R13;
                ctx.R0 = Read32(_tmp13, 0x04000400);
                ctx.R13 = _tmp13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)ctx.R0, ((uint)ctx.R0 & 1) != 0);
                if (((uint)ctx.R0 & ~1u) != returnAddress)
                {
                    // Targets in the 98 bytes from 134232206 raise Recomp.JumpError instead of
                    // being dispatched.
                    if (((uint)ctx.R0 & ~1u) - 134232206u < 98u) throw Recomp.JumpError(nameof(sub_800388C), (134232290u), (uint)ctx.R0);
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

        }
    }
}
