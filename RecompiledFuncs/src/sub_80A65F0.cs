/*
 * Each method works on a RecompContext whose R0–R14 and N/Z/C/V fields carry arguments, results
 * and flags. It reads and writes shared Memory, adds costs to Scheduler.Cycles, and calls
 * Recomp.HandleEvents at entry once Cycles reaches Scheduler.NextEvent. A method saves registers
 * below R13, does its work, restores them, and pops a return word that it compares with the R14
 * seen on entry: equal values end the C# call normally, while others go to Recomp.IndirectJump or,
 * inside a fixed window, throw Recomp.JumpError. R0 carries a record base. The small predicates
 * test signed halfwords at offsets 72, 82 and 88 and return 0 or 1 in R0, while sub_80A6688 feeds
 * sub_80A65E0's result into sub_80A65F0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a record base in R0 and flags in the low 16 bits of R1. It stores the flags at
        /// +80, writes an offset halfword at +106 derived from bits 0–2, and copies a 12-byte block
        /// chosen by bit 3 to +60. When bit 5 is set it forces bits 10–11 of the halfwords at +60
        /// and +66 to 01. R0 ends holding the popped return word, not a computed value.
        /// </summary>
        public static void sub_80A65F0(RecompContext ctx)
        {
            // Bit 0 is cleared so the comparison at the return matches whatever that bit is in
            // either value.
            uint _savedR14 = ctx.R14 & ~1u;
            // The entry cost is charged first, so any scheduler events that are due run before the
            // body touches memory.
            Scheduler.Cycles += CPUTiming.ROMFetch(14, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp15 = ctx.R13;
            uint _sp16 = _sp15 - 16U;
            // Pushes R4, R5, R6 and R14 in ascending order at sp-16; the restore at the end reads
            // R4–R6 from the same slots and the return word from the fourth, so the order must
            // match.
            Memory.Write32(_sp16, ctx.R4);
            Memory.Write32(_sp16 + 4, ctx.R5);
            Memory.Write32(_sp16 + 8, ctx.R6);
            Memory.Write32(_sp16 + 12, ctx.R14);
            // SequentialSaving is subtracted as a refund for the four back-to-back stores, and R13
            // moves only after all of them.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp16, 4); ctx.R13 = _sp15 - 16U;
            // R3 keeps the base for the rest of the method because R0 is reused as scratch.
            ctx.R3 = ctx.R0;
            // Shifting left and then right by 16 zero-extends the flags, e.g. 0x12345 becomes
            // 0x2345.
            ctx.R1 = (uint)ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R0 = (uint)ctx.R0 + 80U;
            Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
            // Turns bit 2 into 0 or 64 without a branch: with bit 2 set, 4 negated is 0xFFFFFFFC,
            // an arithmetic shift by 31 gives 0xFFFFFFFF, and ANDing with 64 leaves 64; with bit 2
            // clear every step yields 0.
            ctx.R0 = 4U;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R0 = 0U - ctx.R0;
            ctx.R2 = (uint)((int)ctx.R0 >> 31);
            ctx.R0 = 64U;
            ctx.R2 = ctx.R2 & ctx.R0;
            ctx.R0 = 2U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _timingNZ0 = ctx.R0;
            ctx.Z = _timingNZ0 == 0U;
            // With bit 1 clear R2 is kept; with bit 1 set 64 is subtracted, so R2 is 0, 64 or
            // 0xFFFFFFC0 (-64), and bits 1 and 2 both set cancel to 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 - 64U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _timingNZ1 = ctx.R0;
            ctx.Z = _timingNZ1 == 0U;
            // Bit 0 makes the added offset 72 instead of 64. Example: flags 0x5 give 64 + 72 =
            // 136; flags 0x2 give -64 + 64 = 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = ctx.R2;
                ctx.R1 = (uint)ctx.R1 + 64U;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R2;
                ctx.R1 = (uint)ctx.R1 + 72U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 = (uint)ctx.R0 + 106U;
            // Only the low 16 bits are stored at base+106, so -64 + 72 = 8 is written as 8.
            Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
            ctx.R2 = ctx.R3;
            ctx.R2 = (uint)ctx.R2 + 80U;
            // Rereads the flags just stored at base+80 because R1 now holds the offset; R2 keeps
            // base+80 for a second reread after the copy.
            ctx.R1 = Loads.Halfword(ctx.R2, 1074282504U);
            ctx.R0 = 8U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _timingNZ2 = ctx.R0;
            ctx.Z = _timingNZ2 == 0U;
            // Bit 3 picks between two source addresses that are 16 apart; both paths set the
            // destination to base+60.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                ctx.R1 = ctx.R3;
                ctx.R1 = (uint)ctx.R1 + 60U;
                ctx.R0 = 33791408U;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = ctx.R3;
                ctx.R1 = (uint)ctx.R1 + 60U;
                ctx.R0 = 33791424U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
            // Copies three words from the chosen source to base+60..+71 using R4–R6 as
            // temporaries, which is why those registers were saved at entry.
            uint _mv30 = ctx.R0;
            uint _mv31 = _mv30;
            ctx.R4 = Memory.Read32(_mv31, 2282850321U);
            ctx.R5 = Memory.Read32(_mv31 + 4, 2282850321U);
            ctx.R6 = Memory.Read32(_mv31 + 8, 2282850321U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_mv31, 3);
            // R0 and R1 are each advanced by 12 past their blocks, and R1 is then overwritten by
            // the flags reread.
            ctx.R0 = (uint)_mv30 + 12U;
            uint _mv32 = ctx.R1;
            uint _mv33 = _mv32;
            Memory.Write32(_mv33, ctx.R4);
            Memory.Write32(_mv33 + 4, ctx.R5);
            Memory.Write32(_mv33 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_mv33, 3);
            ctx.R1 = (uint)_mv32 + 12U;
            ctx.R1 = Loads.Halfword(ctx.R2, 1074282504U);
            // Bit 5 of the flags decides whether the halfwords at base+60 and base+66 are
            // adjusted; the flag fields come from a compare with zero.
            ctx.R0 = 32U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _t_0_3 = ctx.R0;
            uint _timingI4 = 0U;
            uint _timingR4 = _t_0_3 - _timingI4;
            ctx.N = (int)_timingR4 < 0;
            ctx.Z = _timingR4 == 0U;
            ctx.C = _t_0_3 >= _timingI4;
            ctx.V = (int)((_t_0_3 ^ _timingI4) & (_t_0_3 ^ _timingR4)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 3, 1, 2);
                // 62463 is 0xF3FF, so the AND clears bits 10 and 11 of the halfword at base+60,
                // which was just copied from the source block.
                ctx.R2 = Loads.Halfword(ctx.R3 + 60U, 470293512U);
                ctx.R1 = 62463U;
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R2;
                Memory.Write16(ctx.R3 + 60U, (ushort)(ctx.R0 & 0xFFFF));
                ctx.R2 = ctx.R3;
                ctx.R2 = (uint)ctx.R2 + 66U;
                // The same 0xF3FF mask in R1 is applied to the halfword at base+66, and then 128
                // << 3 = 1024 sets bit 10, so bits 10–11 end as 01; e.g. 0x0C05 becomes 0x0405.
                ctx.R0 = Loads.Halfword(ctx.R2, 595600256U);
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R3 = 128U;
                ctx.R3 = ctx.R3 << 3;
                uint _adc_a = ctx.R3;
                uint _adc_i = 0U;
                // Adding 0 cannot carry or overflow, so C and V end false and R0 is simply 1024.
                uint _adc_r = _adc_a + _adc_i;
                ctx.C = _adc_r < _adc_a;
                ctx.V = (int)((_adc_a ^ _adc_r) & (_adc_i ^ _adc_r)) < 0;
                ctx.R0 = _adc_r;
                uint _orr_r = ctx.R1 | ctx.R0;
                ctx.N = (int)_orr_r < 0;
                ctx.Z = _orr_r == 0U;
                ctx.R1 = _orr_r;
                Memory.Write16(ctx.R2, (ushort)(ctx.R1 & 0xFFFF));
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _mv34 = ctx.R13;
            uint _mv35 = _mv34;
            // Restores R4–R6 from the slots written at entry and moves R13 past them.
            ctx.R4 = Memory.Read32(_mv35, 1191200512U);
            ctx.R5 = Memory.Read32(_mv35 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(_mv35 + 8, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_mv35, 3);
            ctx.R13 = (uint)_mv34 + 12U;
            uint _sp17 = ctx.R13;
            uint _sp18 = _sp17;
            // The fourth saved slot, the entry R14, is popped into R0, so R0 holds that word when
            // the method returns.
            ctx.R0 = Memory.Read32(_sp18, 0U);
            ctx.R13 = _sp17 + 4U;
            uint _mv36 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv36, (_mv36 & 1) != 0);
            // When the popped value matches the entry return address, the method just returns to
            // its C# caller; otherwise control moves by address.
            bool _fin = (_mv36 & ~1u) != _savedR14;
            if (_fin)
            {
                // A target among the 150 values starting at 134899186 is rejected with JumpError
                // instead of being dispatched.
                if ((_mv36 & ~1u) - 134899186U < 150U) throw Recomp.JumpError(nameof(sub_80A65F0), 134899324U, _mv36);
                Recomp.IndirectJump(ctx, _mv36);
            }
        }

        /// <summary>
        /// Keeps the base from R0 in R4 and passes R1 to sub_80A65E0 in R0. It then zero-extends
        /// that call's 16-bit result into R1, moves the base back into R0, and hands both to
        /// sub_80A65F0. Only R4 and the return word are saved.
        /// </summary>
        public static void sub_80A6688(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp19 = ctx.R13;
            uint _sp20 = _sp19 - 8U;
            Memory.Write32(_sp20, ctx.R4);
            Memory.Write32(_sp20 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp20, 2); ctx.R13 = _sp19 - 8U;
            ctx.R4 = ctx.R0;
            // Adding 0 is a flag-setting move of R1 into R0; C and V always end false here.
            uint _t_0_1 = ctx.R1;
            uint _timingI0 = 0U;
            uint _timingR0 = _t_0_1 + _timingI0;
            ctx.N = (int)_timingR0 < 0;
            ctx.Z = _timingR0 == 0U;
            ctx.C = _timingR0 < _t_0_1;
            ctx.V = (int)((_t_0_1 ^ _timingR0) & (_timingI0 ^ _timingR0)) < 0;
            ctx.R0 = _timingR0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set before each call so the callee's own return check sees a matching value.
            ctx.R14 = 134899347U;
            Funcs.sub_80A65E0(ctx);
            // After a callee starts an unwind, this method continues only if Recomp.TryResumeAt
            // accepts the given resume point; otherwise it returns at once without restoring R4 or
            // R13.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134899346U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The result is cut to 16 bits, e.g. 0x00018003 becomes 0x8003, the width sub_80A65F0
            // uses for its flags.
            ctx.R1 = ctx.R0;
            ctx.R1 = (uint)ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            // R4, saved at entry, supplies the base again as R0 for sub_80A65F0 through another
            // flag-setting move.
            uint _t_4_6 = ctx.R4;
            uint _timingI2 = 0U;
            uint _timingR2 = _t_4_6 + _timingI2;
            ctx.N = (int)_timingR2 < 0;
            ctx.Z = _timingR2 == 0U;
            ctx.C = _timingR2 < _t_4_6;
            ctx.V = (int)((_t_4_6 ^ _timingR2) & (_timingI2 ^ _timingR2)) < 0;
            ctx.R0 = _timingR2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899359U;
            Funcs.sub_80A65F0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134899358U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _mv37 = ctx.R13;
            uint _mv38 = _mv37;
            // Pops R4 and then the saved return word into R0, so R0 on exit is that word.
            ctx.R4 = Memory.Read32(_mv38, 1191200512U);
            ctx.R13 = _mv37 + 4U;
            uint _sp21 = ctx.R13;
            uint _sp22 = _sp21;
            ctx.R0 = Memory.Read32(_sp22, 3036722432U);
            ctx.R13 = _sp21 + 4U;
            uint _mv39 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv39, (_mv39 & 1) != 0);
            bool _fin2 = (_mv39 & ~1u) != _savedR14;
            if (_fin2)
            {
                if ((_mv39 & ~1u) - 134899338U < 26U) throw Recomp.JumpError(nameof(sub_80A6688), 134899362U, _mv39);
                Recomp.IndirectJump(ctx, _mv39);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the signed halfword at base+72 is greater than zero and 0
        /// otherwise; e.g. 5 gives 1, while 0 and 0x8000 (read as -32768) give 0.
        /// </summary>
        public static void SpriteHasPokemonSize_80A66A4(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp23 = ctx.R13;
            Memory.Write32(_sp23 - 4, ctx.R14);
            ctx.R13 = _sp23 - 4U;
            ctx.R1 = 0U;
            ctx.R0 = (uint)ctx.R0 + 72U;
            ctx.R2 = 0U;
            // The sign-extending load makes values of 0x8000 and above negative, which the signed
            // compare below depends on.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3707821312U);
            uint _t_0_4 = ctx.R0;
            uint _timingI4 = 0U;
            uint _timingR4 = _t_0_4 - _timingI4;
            ctx.N = (int)_timingR4 < 0;
            ctx.Z = _timingR4 == 0U;
            ctx.V = (int)((_t_0_4 ^ _timingI4) & (_t_0_4 ^ _timingR4)) < 0;
            // Z set, or N differing from V, is a signed less-or-equal against 0, so R1 stays 0 in
            // that case.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1U;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Moves the 0/1 answer into R0 with the flags set from it.
            uint _t_2_8 = ctx.R1;
            uint _timingI6 = 0U;
            uint _timingR6 = _t_2_8 + _timingI6;
            ctx.N = (int)_timingR6 < 0;
            ctx.Z = _timingR6 == 0U;
            ctx.C = _timingR6 < _t_2_8;
            ctx.V = (int)((_t_2_8 ^ _timingR6) & (_timingI6 ^ _timingR6)) < 0;
            ctx.R0 = _timingR6;
            uint _mv40 = ctx.R13;
            uint _mv41 = _mv40;
            // The return word is popped into R1 so R0 keeps the answer.
            ctx.R1 = Memory.Read32(_mv41, 0U);
            ctx.R13 = _mv40 + 4U;
            uint _mv42 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv42, (_mv42 & 1) != 0);
            bool _fin3 = (_mv42 & ~1u) != _savedR14;
            if (_fin3)
            {
                if ((_mv42 & ~1u) - 134899366U < 20U) throw Recomp.JumpError(nameof(SpriteHasPokemonSize_80A66A4), 134899384U, _mv42);
                Recomp.IndirectJump(ctx, _mv42);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the signed halfword at base+82 is zero or positive and 0 when it is
        /// negative; e.g. 0 gives 1 and 0xFFFF (read as -1) gives 0.
        /// </summary>
        public static void sub_80A66BC(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp25 = ctx.R13;
            Memory.Write32(_sp25 - 4, ctx.R14);
            ctx.R13 = _sp25 - 4U;
            ctx.R0 = (uint)ctx.R0 + 82U;
            ctx.R1 = 0U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3657554433U);
            uint _t_0_1 = ctx.R0;
            uint _timingI0 = 0U;
            uint _timingR0 = _t_0_1 - _timingI0;
            ctx.N = (int)_timingR0 < 0;
            ctx.C = _t_0_1 >= _timingI0;
            ctx.V = (int)((_t_0_1 ^ _timingI0) & (_t_0_1 ^ _timingR0)) < 0;
            // N equal to V is a signed greater-or-equal against 0; Z is not assigned by this
            // compare because only N and V are tested.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _mv43 = ctx.R13;
            uint _mv44 = _mv43;
            // Popping into R1 leaves the 0/1 result in R0.
            ctx.R1 = Memory.Read32(_mv44, 0U);
            ctx.R13 = _mv43 + 4U;
            uint _mv45 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv45, (_mv45 & 1) != 0);
            bool _fin4 = (_mv45 & ~1u) != _savedR14;
            if (_fin4)
            {
                if ((_mv45 & ~1u) - 134899390U < 20U) throw Recomp.JumpError(nameof(sub_80A66BC), 134899408U, _mv45);
                Recomp.IndirectJump(ctx, _mv45);
            }
        }

        /// <summary>
        /// Returns 1 only when the signed halfword at base+82 is negative and the one at base+72 is
        /// greater than zero; any other combination returns 0. R1 holds a copy of the base so the
        /// second read can happen after R0 is reused.
        /// </summary>
        public static void sub_80A66D4(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp26 = ctx.R13;
            Memory.Write32(_sp26 - 4, ctx.R14);
            ctx.R13 = _sp26 - 4U;
            ctx.R1 = ctx.R0;
            ctx.R0 = (uint)ctx.R0 + 82U;
            ctx.R2 = 0U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657947655U);
            uint _t_0_3 = ctx.R0;
            uint _timingI4 = 0U;
            uint _timingR4 = _t_0_3 - _timingI4;
            ctx.N = (int)_timingR4 < 0;
            ctx.C = _t_0_3 >= _timingI4;
            ctx.V = (int)((_t_0_3 ^ _timingI4) & (_t_0_3 ^ _timingR4)) < 0;
            bool _resultSet = false;
            // A non-negative value at +82 skips the second test and falls through to the shared
            // zero result.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = (uint)ctx.R1 + 72U;
                ctx.R1 = 0U;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3707886849U);
                uint _t_2_12 = ctx.R0;
                uint _timingI8 = 0U;
                uint _timingR8 = _t_2_12 - _timingI8;
                ctx.N = (int)_timingR8 < 0;
                ctx.Z = _timingR8 == 0U;
                ctx.C = _t_2_12 >= _timingI8;
                ctx.V = (int)((_t_2_12 ^ _timingI8) & (_t_2_12 ^ _timingR8)) < 0;
                // A signed less-or-equal against 0 also leaves _resultSet false, so e.g. -3 at +82
                // with 0 at +72 returns 0.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1U;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _resultSet = true;
                }
            }
            // This is the shared exit for every path that did not produce 1.
            if (!_resultSet)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _mv46 = ctx.R13;
            uint _mv47 = _mv46;
            // Popping into R1 leaves the result in R0.
            ctx.R1 = Memory.Read32(_mv47, 3036722432U);
            ctx.R13 = _mv46 + 4U;
            uint _mv48 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv48, (_mv48 & 1) != 0);
            bool _fin5 = (_mv48 & ~1u) != _savedR14;
            if (_fin5)
            {
                if ((_mv48 & ~1u) - 134899414U < 34U) throw Recomp.JumpError(nameof(sub_80A66D4), 134899446U, _mv48);
                Recomp.IndirectJump(ctx, _mv48);
            }
        }

        /// <summary>
        /// Returns 0 when the signed halfword at base+82 is negative. Otherwise it reads the
        /// unsigned halfword at the base itself and returns 0 if bit 13 is set, else bit 15 of that
        /// halfword; e.g. 0xA000 has bit 13 set and returns 0.
        /// </summary>
        public static void sub_80A66F8(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp27 = ctx.R13;
            Memory.Write32(_sp27 - 4, ctx.R14);
            ctx.R13 = _sp27 - 4U;
            ctx.R1 = ctx.R0;
            ctx.R0 = (uint)ctx.R0 + 82U;
            ctx.R2 = 0U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3674725127U);
            uint _t_0_3 = ctx.R0;
            uint _timingI4 = 0U;
            uint _timingR4 = _t_0_3 - _timingI4;
            ctx.N = (int)_timingR4 < 0;
            ctx.C = _t_0_3 >= _timingI4;
            ctx.V = (int)((_t_0_3 ^ _timingI4) & (_t_0_3 ^ _timingR4)) < 0;
            bool _resultSet = false;
            // A signed less-than against 0 skips straight to the shared zero result.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R1, 25166208U);
                ctx.R0 = 128U;
                // 128 << 6 is 8192, the mask for bit 13.
                ctx.R0 = ctx.R0 << 6;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _t_2_11 = ctx.R0;
                uint _timingI1 = 0U;
                uint _timingR1 = _t_2_11 - _timingI1;
                ctx.Z = _timingR1 == 0U;
                ctx.C = _t_2_11 >= _timingI1;
                ctx.V = (int)((_t_2_11 ^ _timingI1) & (_t_2_11 ^ _timingR1)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Shifting right by 15 leaves bit 15 as the 0/1 result, and C takes bit 14,
                    // the last bit shifted out. Example: 0x8000 gives 1, and 0x4000 gives 0 with C
                    // set.
                    ctx.R0 = ctx.R1 >> 15;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0U;
                    ctx.C = (ctx.R1 & (1U << 14)) != 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _resultSet = true;
                }
            }
            // Reached when +82 is negative or bit 13 is set.
            if (!_resultSet)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _mv49 = ctx.R13;
            uint _mv50 = _mv49;
            // Popping into R1 leaves the result in R0.
            ctx.R1 = Memory.Read32(_mv50, 3044062576U);
            ctx.R13 = _mv49 + 4U;
            uint _mv51 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv51, (_mv51 & 1) != 0);
            bool _fin6 = (_mv51 & ~1u) != _savedR14;
            if (_fin6)
            {
                if ((_mv51 & ~1u) - 134899450U < 34U) throw Recomp.JumpError(nameof(sub_80A66F8), 134899482U, _mv51);
                Recomp.IndirectJump(ctx, _mv51);
            }
        }

        /// <summary>
        /// Returns 0 in R0 when the signed halfword at base+88 is zero, and 1 at once when it is
        /// 448. Any other nonzero value leads to the word at base+92: if that word is 0xFFFFFFFF
        /// the method returns 1. Otherwise the word is passed in R0 to sub_800E9E4. A nonzero low
        /// byte in its result returns 1, while a zero low byte resets base+92 to 0xFFFFFFFF and
        /// base+88 to 0 and returns 0.
        /// </summary>
        public static void sub_80A671C(RecompContext ctx)
        {
            uint _savedR14 = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp28 = ctx.R13;
            uint _sp29 = _sp28 - 16U;
            Memory.Write32(_sp29, ctx.R4);
            Memory.Write32(_sp29 + 4, ctx.R5);
            Memory.Write32(_sp29 + 8, ctx.R6);
            Memory.Write32(_sp29 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp29, 4); ctx.R13 = _sp28 - 16U;
            ctx.R4 = ctx.R0;
            // R4 keeps the base and R6 the address base+88 for the final write-back.
            ctx.R6 = ctx.R4;
            ctx.R6 = (uint)ctx.R6 + 88U;
            ctx.R0 = 0U;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 3490893842U);
            uint _t_4_10 = ctx.R1;
            uint _timingI2 = 0U;
            uint _timingR2 = _t_4_10 - _timingI2;
            ctx.Z = _timingR2 == 0U;
            ctx.C = _t_4_10 >= _timingI2;
            ctx.V = (int)((_t_4_10 ^ _timingI2) & (_t_4_10 ^ _timingR2)) < 0;
            bool _returnsOne = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 224 << 1 is 448; an exact match takes the return-1 path because _clearState
                // stays false.
                ctx.R0 = 224U;
                ctx.R0 = ctx.R0 << 1;
                uint _t_6_14 = ctx.R1;
                uint _timingI4 = ctx.R0;
                uint _timingR4 = _t_6_14 - _timingI4;
                ctx.Z = _timingR4 == 0U;
                ctx.C = _t_6_14 >= _timingI4;
                ctx.V = (int)((_t_6_14 ^ _timingI4) & (_t_6_14 ^ _timingR4)) < 0;
                bool _clearState = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 92U, 1114456685U);
                    // R5 becomes 0 - 1 = 0xFFFFFFFF, used both as the compare operand and as the
                    // value written back to base+92 on the clearing path.
                    ctx.R5 = 1U;
                    ctx.R5 = 0U - ctx.R5;
                    uint _t_9_10 = ctx.R0;
                    uint _timingI7 = ctx.R5;
                    uint _timingR7 = _t_9_10 - _timingI7;
                    ctx.N = (int)_timingR7 < 0;
                    ctx.Z = _timingR7 == 0U;
                    ctx.C = _t_9_10 >= _timingI7;
                    ctx.V = (int)((_t_9_10 ^ _timingI7) & (_t_9_10 ^ _timingR7)) < 0;
                    // A word at base+92 equal to 0xFFFFFFFF also returns 1, without the call.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R0 still holds the word loaded from base+92, so that word is the
                        // argument to sub_800E9E4.
                        ctx.R14 = 134899523U;
                        Funcs.sub_800E9E4(ctx);
                        // The same unwinding rule as in sub_80A6688 applies: return at once unless
                        // resuming at the given point is accepted.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134899522U)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Only the low byte of the callee's result is tested, so e.g. 0x100 counts
                        // as zero and takes the clearing path.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _t_11_14 = ctx.R0;
                        uint _timingIB = 0U;
                        uint _timingRB = _t_11_14 - _timingIB;
                        ctx.Z = _timingRB == 0U;
                        ctx.C = _t_11_14 >= _timingIB;
                        ctx.V = (int)((_t_11_14 ^ _timingIB) & (_t_11_14 ^ _timingRB)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _clearState = true;
                        }
                    }
                }
                if (_clearState)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                    // R0 is zero here because its low byte tested zero, so the halfword store
                    // clears base+88; R4, R5 and R6 are used as they stand after the call.
                    Memory.Write32(ctx.R4 + 92U, ctx.R5);
                    Memory.Write16(ctx.R6, (ushort)(ctx.R0 & 0xFFFF));
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1U;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _returnsOne = true;
                }
            }
            // This is the shared zero result for an empty +88 and for the clearing path.
            if (!_returnsOne)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _mv52 = ctx.R13;
            uint _mv53 = _mv52;
            // Restores R4–R6 and then pops the return word into R1, so R0 keeps the answer.
            ctx.R4 = Memory.Read32(_mv53, 1191724808U);
            ctx.R5 = Memory.Read32(_mv53 + 4, 1191724808U);
            ctx.R6 = Memory.Read32(_mv53 + 8, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_mv53, 3);
            ctx.R13 = (uint)_mv52 + 12U;
            uint _mv54 = ctx.R13;
            uint _mv55 = _mv54;
            ctx.R1 = Memory.Read32(_mv55, 0U);
            ctx.R13 = _mv54 + 4U;
            uint _mv56 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_mv56, (_mv56 & 1) != 0);
            bool _fin7 = (_mv56 & ~1u) != _savedR14;
            if (_fin7)
            {
                // Targets among the 60 values starting at 134899486 throw JumpError; all others go
                // to Recomp.IndirectJump.
                if ((_mv56 & ~1u) - 134899486U < 60U) throw Recomp.JumpError(nameof(sub_80A671C), 134899544U, _mv56);
                Recomp.IndirectJump(ctx, _mv56);
            }
        }

    }
}
