/*
 * Three routines run against an emulated ARM register context (ctx) and shared memory, and each
 * charges its time to the shared Cycles counter. Each one saves registers on the emulated stack
 * and reads the word at 0x0202EDCC. Only when bit 3 (mask 8) of that word is set does it fill an
 * 8-byte record of four halfwords and call Funcs.AddSprite. In the first two routines the record
 * is built in stack space; in the third it is patched in place at 0x0202F268. All three compute
 * part of the record from signed halfwords at 0x02027370 and 0x02027372, then restore registers
 * and return through the popped return address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShowUpArrowSprite(RecompContext ctx)
        {
            // Bit 0 is cleared so the popped return target can be compared with this address at
            // the end; JumpCycles reads bit 0 of the target separately as a mode flag.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(5, 3, 3, 1, 1);
            // Pending scheduler events are serviced before any memory work whenever the cycle
            // count has reached NextEvent.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R4, R5, R6 and R14 are pushed in ascending order below the stack pointer, and the
            // epilogue pops them with the same layout, so the two blocks must change together.
            uint stack = ctx.R13;
            uint address = stack - 16u;
            Write32(address, ctx.R4);
            Write32(address + 4u, ctx.R5);
            Write32(address + 8u, ctx.R6);
            Write32(address + 12u, ctx.R14);
            Cycles -= SequentialSaving(address, 4);
            ctx.R13 = stack - 16u;
            // R8 and R9 are pushed next, by way of R5 and R6, because the body below overwrites
            // them. The epilogue restores them through R3 and R4.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13;
            address = stack - 8u;
            Write32(address, ctx.R5);
            Write32(address + 4u, ctx.R6);
            Cycles -= SequentialSaving(address, 2);
            ctx.R13 = stack - 8u;
            // Reserves the 8-byte record that is passed to AddSprite in R0. The epilogue releases
            // it by adding 8 before popping.
            ctx.R13 = ctx.R13 - 8u;
            // This compares the masked word with zero, so Z is set exactly when bit 3 is clear,
            // and then the whole body is skipped.
            ctx.R0 = 0x0202EDCC;
            ctx.R0 = Word(ctx.R0, 1074282504u);
            ctx.R1 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint left = ctx.R0;
            uint right = 0u;
            uint difference = left - right;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 29 + ROMFetch(77, 27, 37, 9, 21);
                // R9 keeps the base of the two signed source halfwords, which are read at offsets
                // 0 and 2.
                ctx.R0 = 0x02027370;
                ctx.R9 = ctx.R0;
                // Zeroing the record first means every later read-modify-write starts from known
                // bits, so the result does not depend on old stack contents.
                ctx.R0 = 0;
                ctx.R1 = 0;
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4u, ctx.R1);
                // Each step below reads halfword 0 of the record, clears one field, and stores it
                // back into the low half of the word while keeping the upper half. The masks clear
                // bits 8, 9, 10–11, 12 and 13 in turn. On the zeroed record these steps leave
                // halfword 0 at zero.
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1073823745u);
                ctx.R1 = 65279;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R3 = 0xFFFF0000;
                ctx.R0 = Word(ctx.R13, 1124614920u);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13, ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = Halfword(ctx.R1, 1073889282u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 65023;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1185957552u);
                ctx.R6 = 62463;
                ctx.R8 = ctx.R6;
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 61439;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 57343;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                // R4 = 0x4000. After bits 14–15 are cleared with 0x3FFF, this sets bit 14, so
                // halfword 0 ends up as 0x4000.
                ctx.R4 = 128 << 7;
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 472914992u);
                ctx.R6 = 16383;
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074479115u);
                ctx.R4 = ctx.R4 | ctx.R0;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R4;
                Write32(ctx.R13, ctx.R3);
                // Halfword 2 is staged in R2 and not stored yet: (h & 0xC1FF) | 0x2000, then &
                // 0x3FFF. From zero this gives 0x2000, and the later x value is merged into it.
                ctx.R1 = 128 << 6;
                ctx.R5 = ctx.R13;
                ctx.R0 = Halfword(ctx.R5 + 2u, 1073889282u);
                ctx.R2 = 49663;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                ctx.R2 = ctx.R2 & ctx.R6;
                // Halfword 4 is always 0xF3F0 whatever it held. The & 0xFC00, & 0xF3FF and &
                // 0x0FFF steps together clear every bit, and then 0x3F0 and 0xF000 are ORed in.
                ctx.R3 = 0xFC << 2;
                ctx.R1 = Halfword(ctx.R5 + 4u, 33554944u);
                ctx.R0 = 0xFC << 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R3;
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R3 = 15;
                ctx.R1 = 0xF0 << 8;
                ctx.R4 = 4095;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write16(ctx.R5 + 4u, (ushort)ctx.R0);
                // Halfword 6 = (old & 15) | ((((s << 3) + 8) & 0xFFF) << 4), where s is the signed
                // halfword at base+2. For s=5 this gives 48 << 4 = 0x300. For s=-2 it gives -8 &
                // 0xFFF = 0xFF8, which becomes 0xFF80, so the value wraps modulo 4096.
                ctx.R6 = ctx.R9;
                ctx.R1 = 2;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 805842952u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 8;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = Halfword(ctx.R5 + 6u, 1124287235u);
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R0;
                Write16(ctx.R5 + 6u, (ushort)ctx.R3);
                // Halfword 2 = (staged & 0xFE00) | (((s << 3) + 64) & 511), where s is the signed
                // halfword at base+0. For s=3 this gives 88, and the halfword becomes 0x2058. For
                // s=-10 it gives -16 & 511 = 496.
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R3, 809513024u);
                ctx.R0 = ctx.R0 << 3;
                uint addend = ctx.R0;
                uint immediate = 64u;
                uint sum = addend + immediate;
                ctx.V = (int)((addend ^ sum) & (immediate ^ sum)) < 0;
                ctx.R0 = sum;
                ctx.R1 = 511;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 254 << 8;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write16(ctx.R5 + 2u, (ushort)ctx.R2);
                // R1 = 256 is passed as the second argument. C takes bit 31 of 128, so it is
                // always cleared here.
                ctx.R1 = 128;
                uint shifted = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = shifted;
                // AddSprite receives R0 = record address, R1 = 256, R2 = 0 and R3 = 0. The zero
                // move also sets Z and clears N.
                ctx.R0 = ctx.R13;
                ctx.R2 = 0;
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R3 = zero;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the continuation address with bit 0 set. It is one more than the
                // resume address checked after the call.
                ctx.R14 = 0x08062373;
                Funcs.AddSprite(ctx);
                // If the call unwinds and cannot resume here, the method returns at once. This
                // skips the stack release and register restore below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08062372)) return;
            }
            else
            {
                // The skipped path charges only the cycles for its branch, and then falls into the
                // same epilogue.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // Drops the record, then pops the saved R8/R9 pair into R3/R4 and moves it back.
            ctx.R13 = ctx.R13 + 8u;
            stack = ctx.R13;
            address = stack;
            ctx.R3 = Read32(address, 1184974497u);
            ctx.R4 = Read32(address + 4u, 1184974497u);
            Cycles -= SequentialSaving(address, 2);
            ctx.R13 = stack + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // Pops R4–R6 in the order they were pushed. The next word on the stack is the saved
            // R14, which is used as the jump target.
            stack = ctx.R13;
            address = stack;
            ctx.R4 = Read32(address, 1191200512u);
            ctx.R5 = Read32(address + 4u, 1191200512u);
            ctx.R6 = Read32(address + 8u, 1191200512u);
            Cycles -= SequentialSaving(address, 3);
            ctx.R13 = stack + 12u;
            stack = ctx.R13;
            address = stack;
            ctx.R0 = Read32(address, 3989630412u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            // A target equal to the caller's return address is a plain return. Any other target
            // goes through IndirectJump, except one that lands in [0x08062232, 0x08062232 + 382),
            // which throws JumpError. The unsigned subtraction makes targets below the window wrap
            // to large values, so they fall outside it.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08062232u < 382u) {
                    throw Recomp.JumpError("ShowUpArrowSprite", 0x0806237E, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Same flow as ShowUpArrowSprite, but R8 and R9 are neither saved nor changed. The base
        /// 0x02027370 is held in R6 and the mask 0xF3FF in R5. Halfword 6 uses +112 instead of +8.
        /// Halfword 2 is written as just ((s &lt;&lt; 3) + 64) &amp; 511, with no 0x2000 bit. For
        /// example, s=5 at base+2 gives (40 + 112) &lt;&lt; 4 = 0x980.
        /// </summary>
        public static void ShowDownArrowSprite(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint stack = ctx.R13;
            uint address = stack - 16u;
            Write32(address, ctx.R4);
            Write32(address + 4u, ctx.R5);
            Write32(address + 8u, ctx.R6);
            Write32(address + 12u, ctx.R14);
            Cycles -= SequentialSaving(address, 4);
            ctx.R13 = stack - 16u;
            // Only the 8-byte record is reserved, directly below the four pushed registers.
            ctx.R13 = ctx.R13 - 8u;
            ctx.R0 = 0x0202EDCC;
            ctx.R0 = Word(ctx.R0, 1074282504u);
            ctx.R1 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint left = ctx.R0;
            uint right = 0u;
            uint difference = left - right;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 27 + ROMFetch(62, 26, 36, 8, 20);
                ctx.R6 = 0x02027370;
                ctx.R0 = 0;
                ctx.R1 = 0;
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4u, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1073823745u);
                ctx.R1 = 65279;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R3 = 0xFFFF0000;
                ctx.R0 = Word(ctx.R13, 1124614920u);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13, ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = Halfword(ctx.R1, 1073889282u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 | ctx.R1;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 65023;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                // As in the clearing chain above, halfword 0 of the zeroed record stays zero until
                // bit 14 is ORed in, which gives 0x4000.
                ctx.R1 = Halfword(ctx.R0, 472390696u);
                ctx.R5 = 62463;
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 61439;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 57343;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074413578u);
                ctx.R2 = ctx.R3;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R4 = 128 << 7;
                ctx.R0 = ctx.R13;
                ctx.R1 = Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 16383;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = Halfword(ctx.R0, 1074479115u);
                ctx.R4 = ctx.R4 | ctx.R0;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 | ctx.R4;
                Write32(ctx.R13, ctx.R3);
                // R3 holds the record address for the halfword 4, 6 and 2 writes. Halfword 4 again
                // comes out as 0xF3F0.
                ctx.R3 = ctx.R13;
                ctx.R2 = 0xFC << 2;
                ctx.R1 = Halfword(ctx.R3 + 4u, 33554944u);
                ctx.R0 = 0xFC << 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                ctx.R0 = ctx.R0 & ctx.R5;
                ctx.R2 = 15;
                ctx.R1 = 0xF0 << 8;
                ctx.R4 = 4095;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write16(ctx.R3 + 4u, (ushort)ctx.R0);
                ctx.R1 = 2;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 812658800u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 112;
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = Halfword(ctx.R3 + 6u, 1124221698u);
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write16(ctx.R3 + 6u, (ushort)ctx.R2);
                // Halfword 2 is a full store, so its bits 9–15 are zero. For s=-10 it is 496.
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 809513024u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + 64;
                ctx.R1 = 511;
                ctx.R0 = ctx.R0 & ctx.R1;
                Write16(ctx.R3 + 2u, (ushort)ctx.R0);
                // R1 = 511 − 255 = 256, the same second argument as in the up-arrow call. The
                // subtraction also updates C and V.
                uint minuend = ctx.R1;
                uint subtrahend = 255u;
                uint remainder = minuend - subtrahend;
                ctx.C = minuend >= subtrahend;
                ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ remainder)) < 0;
                ctx.R1 = remainder;
                ctx.R0 = ctx.R13;
                ctx.R2 = 0;
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R3 = zero;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080624CB;
                Funcs.AddSprite(ctx);
                // An unwind that cannot resume at 0x080624CA returns without the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080624CA)) return;
            }
            else
            {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue pops only R4–R6 and the return address, because R8 and R9 were not
            // saved here.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8u;
            stack = ctx.R13;
            address = stack;
            ctx.R4 = Read32(address, 1191200512u);
            ctx.R5 = Read32(address + 4u, 1191200512u);
            ctx.R6 = Read32(address + 8u, 1191200512u);
            Cycles -= SequentialSaving(address, 3);
            ctx.R13 = stack + 12u;
            stack = ctx.R13;
            address = stack;
            ctx.R0 = Read32(address, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                // The error window here is [0x080623B2, 0x080623B2 + 334).
                if ((target & ~1u) - 0x080623B2u < 334u) {
                    throw Recomp.JumpError("ShowDownArrowSprite", 0x080624D0, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Uses no stack record. When bit 3 is set, it patches the four halfwords at 0x0202F268 in
        /// place and passes that address to AddSprite. Halfword 0 keeps its low byte, and only bits
        /// 8–15 are rewritten.
        /// </summary>
        public static void ShowStatusDescriptionMenuArrow(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(4, 2, 1, 2, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Only R4, R5 and R14 are saved, so the epilogue pops two registers plus the target.
            uint stack = ctx.R13;
            uint address = stack - 12u;
            Write32(address, ctx.R4);
            Write32(address + 4u, ctx.R5);
            Write32(address + 8u, ctx.R14);
            Cycles -= SequentialSaving(address, 3);
            ctx.R13 = stack - 12u;
            ctx.R0 = 0x0202EDCC;
            ctx.R0 = Word(ctx.R0, 1074282504u);
            ctx.R1 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint left = ctx.R0;
            uint right = 0u;
            uint difference = left - right;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            // The branch sense is inverted compared with the other two routines, but the effect is
            // the same: with bit 3 clear, only cycles are charged.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 13 + ROMFetch(29, 13, 14, 3, 10);
                ctx.R5 = 0x02027370;
                ctx.R0 = 0x0202F268;
                // Clearing bits 8, 9, 10–11, 12, 13 and 14–15 in turn and then ORing 0x4000 gives
                // (h & 0xFF) | 0x4000. For h = 0x1234 the result is 0x4034.
                ctx.R2 = Halfword(ctx.R0, 1074872337u);
                ctx.R1 = 65279;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R2 = 65023;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R4 = 62463;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R2 = 61439;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R2 = 57343;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R3 = 128 << 7;
                ctx.R2 = 16383;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R3;
                Write16(ctx.R0, (ushort)ctx.R1);
                // Halfword 4 becomes 0xF3F0 regardless of its previous value, by the same mask
                // sequence as above, using R4 = 0xF3FF.
                ctx.R3 = 0xFC << 2;
                ctx.R2 = Halfword(ctx.R0 + 4u, 34144777u);
                ctx.R1 = 0xFC << 8;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R3;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R3 = 15;
                ctx.R2 = 0xF0 << 8;
                ctx.R4 = 4095;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R1 = ctx.R1 | ctx.R2;
                Write16(ctx.R0 + 4u, (ushort)ctx.R1);
                // Halfword 6 = (old & 15) | ((((s << 3) + 96) & 0xFFF) << 4), where s is the
                // signed halfword at 0x02027372. For s=5 this gives 136 << 4 = 0x880.
                ctx.R2 = 2;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 828387680u);
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 96;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R1 = ctx.R1 << 4;
                ctx.R2 = Halfword(ctx.R0 + 6u, 1124811531u);
                ctx.R3 = ctx.R3 & ctx.R2;
                ctx.R3 = ctx.R3 | ctx.R1;
                Write16(ctx.R0 + 6u, (ushort)ctx.R3);
                // Halfword 2 is a fixed 112 here instead of being derived from the halfword at
                // 0x02027370.
                ctx.R1 = 112;
                Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                // R1 = 112 + 144 = 256, the same second argument as in the other calls. C and V
                // come out clear because the sum does not overflow.
                uint addend = ctx.R1;
                uint immediate = 144u;
                uint sum = addend + immediate;
                ctx.C = sum < addend;
                ctx.V = (int)((addend ^ sum) & (immediate ^ sum)) < 0;
                ctx.R1 = sum;
                ctx.R2 = 0;
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0;
                ctx.R3 = zero;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R0 still holds 0x0202F268, so AddSprite reads the in-memory record. R2 and R3
                // are both zero.
                ctx.R14 = 0x08062575;
                Funcs.AddSprite(ctx);
                // An unwind that cannot resume at 0x08062574 returns without popping R4, R5 or the
                // target.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08062574)) return;
            }
            // No local space was reserved, so the pops start at the current stack pointer.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            stack = ctx.R13;
            address = stack;
            ctx.R4 = Read32(address, 1191200512u);
            ctx.R5 = Read32(address + 4u, 1191200512u);
            Cycles -= SequentialSaving(address, 2);
            ctx.R13 = stack + 8u;
            stack = ctx.R13;
            address = stack;
            ctx.R0 = Read32(address, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                // The error window here is [0x08062502, 0x08062502 + 162). Other targets that do
                // not match the return address are handed to IndirectJump.
                if ((target & ~1u) - 0x08062502u < 162u) {
                    throw Recomp.JumpError("ShowStatusDescriptionMenuArrow", 0x08062578, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
