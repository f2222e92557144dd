/*
 * Five routines share one RecompContext register file and AGBModern memory. Each one charges its
 * costs to AGBModern.Scheduler.Cycles and calls Recomp.HandleEvents once Cycles reaches NextEvent.
 * ModulatePaletteRow scales sixteen 4-byte source colours by three strength-weighted channel
 * factors taken from a 20-byte table record, and passes each packed 15-bit colour to
 * SetBGPaletteBufferColor. OtherRandom16 advances a 16-bit linear congruential state kept in
 * memory; OtherRandInt scales that value into 0..n-1, and OtherRandRange shifts the result up by a
 * lower bound. ReverseString swaps bytes in place, and ConvertToDecimal writes a fixed count of
 * decimal digits, lowest first, and returns a sign. Arguments arrive in R0–R2, results leave in
 * R0, and every routine ends by comparing its jump target with the caller's R14.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ModulatePaletteRow(RecompContext ctx)
        {
            // The caller's R14 with bit 0 cleared. The final jump compares its popped target
            // against this value to choose between a plain return and Recomp.IndirectJump.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry cost is charged before the event check, so an event that falls due within
            // that cost is handled before the body touches memory.
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14,4,5,2,3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes R4–R7 and R14 as five words below R13, with the lowest register at the lowest
            // address. The SequentialSaving amount for the burst is then subtracted from Cycles.
            uint _sp = ctx.R13;
            uint _addr = (uint)(_sp - 20);
            AGBModern.Memory.Write32(_addr, ctx.R4);
            AGBModern.Memory.Write32(_addr + 4, ctx.R5);
            AGBModern.Memory.Write32(_addr + 8, ctx.R6);
            AGBModern.Memory.Write32(_addr + 12, ctx.R7);
            AGBModern.Memory.Write32(_addr + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
            ctx.R13 = _sp - 20;
            // R8–R10 are moved into R5–R7 and pushed as a second 12-byte block. The epilogue pops
            // them back through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp2 = ctx.R13;
            uint _addr2 = (uint)(_sp2 - 12);
            AGBModern.Memory.Write32(_addr2, ctx.R5);
            AGBModern.Memory.Write32(_addr2 + 4, ctx.R6);
            AGBModern.Memory.Write32(_addr2 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr2, 3);
            ctx.R13 = _sp2 - 12;
            // Reserves 16 bytes of locals: [SP] holds the record's word, SP+4 the colour halfword
            // handed to SetBGPaletteBufferColor, and SP+8 and SP+12 two channel factors.
            ctx.R13 = ctx.R13 - 16;
            // The shift pair zero-extends R0 to its low 16 bits, which form the record index.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            // Computes R1 = R0*20 as (R0*4+R0)*4. For example, index 3 gives offset 60 into the
            // 20-byte records at the constant base.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R2 = 50334720;
            ctx.R1 = ctx.R1 + ctx.R2;
            // R2 gets the halfword at record+2, which acts as the strength. R1 gets the word at
            // record+4, which is stored to [SP] so its bytes can be read one at a time.
            ctx.R2 = Loads.Halfword(ctx.R1 + 2, 2432733440);
            ctx.R1 = Loads.Word(ctx.R1 + 4, 83887360);
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            // (R0<<20)>>16 keeps R0's low 12 bits multiplied by 16. Index 3 gives 48, which R9
            // keeps as the first palette slot.
            ctx.R0 = ctx.R0 << 20;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R9 = ctx.R0;
            // R5 = second base + slot*4, pointing at the first of sixteen 4-byte source entries.
            // Slot 48 gives offset 192.
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 50332672;
            ctx.R5 = ctx.R1 + ctx.R0;
            // Unsigned compare with 255. A strength up to 255 is kept, and anything larger is
            // replaced by 256 (128<<1), so R2 never exceeds 256.
            var _sv_17 = ctx.R2;
            var _sv_18 = 255;
            ctx.C = _sv_17 >= _sv_18;
            ctx.Z = (uint)(_sv_17 - _sv_18) == 0;
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                ctx.R2 = 128;
                ctx.R2 = ctx.R2 << 1;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9,2,5,3,3);
            // Byte 0 of the stored word is multiplied by the strength, and (x<<8)>>16 keeps bits
            // 8–23. Since byte*256 fits in 24 bits, this equals product>>8. For example, strength
            // 128 and byte 200 give 25600>>8 = 100.
            ctx.R0 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 33554944);
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _mul_23 = (uint)(ctx.R2 * ctx.R0);
            ctx.R0 = _mul_23;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            // The factor from byte 0 is kept at SP+8; the loop later uses it for the low colour
            // field.
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = ctx.R13;
            // Byte 1 goes through the same scaling, and its factor is kept at SP+12 for the middle
            // colour field.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 1, 33554944);
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _mul_24 = (uint)(ctx.R2 * ctx.R0);
            ctx.R0 = _mul_24;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R0);
            ctx.R0 = ctx.R13;
            // Byte 2 goes through the same scaling; its factor stays in R10 rather than memory and
            // is used for the high field.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 2, 33554944);
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _mul_25 = (uint)(ctx.R2 * ctx.R0);
            ctx.R0 = _mul_25;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R10 = ctx.R0;
            // Loop setup: R6 counts entries from 0, R8 holds mask 248 (the top five bits of a
            // byte), and R7 points at the local colour halfword.
            ctx.R6 = 0;
            ctx.R0 = 248;
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R13 + 4;
            while (true)
            {
                // The event check runs on every pass, so scheduled events are serviced while the
                // sixteen entries are processed.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,2,0,2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Byte 2 of the source entry is multiplied by the R10 factor. The add of zero only
                // moves the product into R0 and leaves C and V false.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 2, 1128350529);
                ctx.R1 = ctx.R10;
                AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                uint _mul_44 = (uint)(ctx.R0 * ctx.R1);
                ctx.R1 = _mul_44;
                var _sv_45 = ctx.R1;
                var _sv_46 = 0;
                uint _sum_45 = (uint)(_sv_45 + _sv_46);
                ctx.C = _sum_45 < _sv_45;
                ctx.V = ((_sv_45 ^ _sum_45) & (_sv_46 ^ _sum_45)) >> 31 != 0;
                ctx.R0 = _sum_45;
                // R1 = 255 is the divisor, so __divsi3 returns R0 = (byte*factor)/255 in R0. N and
                // Z end up describing 255.
                uint _sv_48 = 255;
                ctx.N = ((uint)(_sv_48) >> 31) != 0;
                ctx.Z = _sv_48 == 0;
                ctx.R1 = _sv_48;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // R14 is set to the odd return point for the call. Afterwards, if an unwind is in
                // progress and TryResumeAt with bit 0 cleared fails, the routine returns at once
                // without popping its frame.
                ctx.R14 = 134235299;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235298))
                { return; }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,0,1,2,1);
                uint _resultC_50 = ctx.R0;
                var _sv_51 = 0;
                uint _sum_50 = (uint)(_resultC_50 + _sv_51);
                ctx.V = ((_resultC_50 ^ _sum_50) & (_sv_51 ^ _sum_50)) >> 31 != 0;
                ctx.R4 = _sum_50;
                ctx.R0 = ctx.R8;
                // (quotient & 248)<<7 puts the quotient's top five bits into bits 10–14. For
                // example, quotient 100 gives 96, and 96<<7 = 12288. C copies bit 25, the bit
                // shifted out.
                ctx.R4 = ctx.R4 & ctx.R0;
                uint _shl_53 = (uint)(ctx.R4 << 7);
                ctx.C = (ctx.R4 & 33554432) != 0;
                ctx.R4 = _shl_53;
                // Byte 1 of the entry is scaled by the SP+12 factor and divided by 255. After
                // masking, the quotient is shifted left 2 into bits 5–9 and ORed into R4.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 1, 1128809288);
                ctx.R1 = Loads.Word(ctx.R13 + 12, 570368511);
                AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint _mul_56 = (uint)(ctx.R1 * ctx.R0);
                ctx.R0 = _mul_56;
                uint _sv_57 = 255;
                ctx.N = ((uint)(_sv_57) >> 31) != 0;
                ctx.Z = _sv_57 == 0;
                ctx.R1 = _sv_57;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134235319;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235318))
                { return; }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,0,1,2,1);
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _shl_60 = (uint)(ctx.R0 << 2);
                ctx.C = (ctx.R0 & 1073741824) != 0;
                ctx.R0 = _shl_60;
                ctx.R4 = ctx.R4 | ctx.R0;
                // Byte 0 of the entry is scaled by the SP+8 factor and divided by 255. After
                // masking, the quotient is shifted right 3 into bits 0–4; for example, 100 becomes
                // 96>>3 = 12.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 1128809288);
                ctx.R1 = Loads.Word(ctx.R13 + 8, 570368511);
                AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint _mul_63 = (uint)(ctx.R1 * ctx.R0);
                ctx.R0 = _mul_63;
                uint _sv_64 = 255;
                ctx.N = ((uint)(_sv_64) >> 31) != 0;
                ctx.Z = _sv_64 == 0;
                ctx.R1 = _sv_64;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134235339;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235338))
                { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _shr_67 = ctx.R0 >> 3;
                ctx.R0 = _shr_67;
                ctx.R4 = ctx.R4 | ctx.R0;
                // The packed 15-bit colour is written to SP+4. SetBGPaletteBufferColor then
                // receives slot R9+R6 in R0 and that halfword's address in R1.
                AGBModern.Memory.Write16(ctx.R7, (ushort)(ctx.R4));
                ctx.R1 = ctx.R9;
                ctx.R0 = ctx.R1 + ctx.R6;
                // The add of zero copies R7 into R1 while setting flags. N, Z, C and V then
                // describe the pointer value.
                var _sv_72 = ctx.R7;
                var _sv_73 = 0;
                uint _sum_72 = (uint)(_sv_72 + _sv_73);
                ctx.N = (((uint)(_sum_72) >> 31) != 0);
                ctx.Z = _sum_72 == 0;
                ctx.C = _sum_72 < _sv_72;
                ctx.V = ((_sv_72 ^ _sum_72) & (_sv_73 ^ _sum_72)) >> 31 != 0;
                ctx.R1 = _sum_72;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134235359;
                Funcs.SetBGPaletteBufferColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235358))
                { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                // Steps to the next 4-byte source entry and the next slot. The loop breaks once R6
                // > 15 (signed), so the body runs for R6 = 0..15, which is sixteen entries.
                ctx.R5 = ctx.R5 + 4;
                ctx.R6 = ctx.R6 + 1;
                var _sv_75 = ctx.R6;
                var _sv_76 = 15;
                ctx.N = (((uint)(_sv_75 - _sv_76)) >> 31) != 0;
                ctx.Z = (_sv_75 - _sv_76) == 0;
                ctx.C = _sv_75 >= _sv_76;
                ctx.V = ((_sv_75 ^ _sv_76) & (_sv_75 ^ ((uint)(_sv_75 - _sv_76)))) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            // Drops the locals, pops three words into R3–R5 and moves them back to R8–R10, then
            // pops R4–R7. This reverses the two pushes in the opposite order.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,2,1,2);
            ctx.R13 = ctx.R13 + 16;
            uint _sp78 = ctx.R13;
            uint _addr78 = (uint)(_sp78 + 0);
            ctx.R3 = AGBModern.Memory.Read32(_addr78, 1184974497);
            ctx.R4 = AGBModern.Memory.Read32(_addr78 + 4, 1184974497);
            ctx.R5 = AGBModern.Memory.Read32(_addr78 + 8, 1184974497);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr78, 3);
            ctx.R13 = _sp78 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp80 = ctx.R13;
            uint _addr80 = (uint)(_sp80 + 0);
            ctx.R4 = AGBModern.Memory.Read32(_addr80, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(_addr80 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(_addr80 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(_addr80 + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr80, 4);
            ctx.R13 = _sp80 + 16;
            uint _addr81 = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = AGBModern.Memory.Read32(_addr81, 0);
            ctx.R13 += 4;
            var __target83 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target83, (__target83 & 1) != 0);
            // A target equal to returnAddress simply returns. A different target inside the range
            // given by the two constants throws Recomp.JumpError; any other target goes to
            // Recomp.IndirectJump.
            if ((__target83 & ~(uint)1) != returnAddress) { if ((__target83 & ~(uint)1) - 134235190 < 202) throw Recomp.JumpError("ModulatePaletteRow", 134235380, __target83); Recomp.IndirectJump(ctx, __target83); return; }
        }

        public static void OtherRandom16(RecompContext ctx)
        {
            // This routine makes no call and builds no stack frame; it returns through R14
            // directly.
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,3,3,3,2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R1 holds the state address. The new state is old*109+1021, and Write16 keeps only
            // its low 16 bits, so the state wraps modulo 65536. For example, state 1 becomes 1130,
            // and state 600 gives 66421, stored as 885.
            ctx.R1 = 33796208;
            ctx.R2 = Loads.Halfword(ctx.R1, 1129333584);
            ctx.R0 = 109;
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _mul_85 = (uint)(ctx.R2 * ctx.R0);
            ctx.R0 = _mul_85;
            ctx.R2 = 1021;
            var _sv_87 = ctx.R0;
            var _sv_88 = ctx.R2;
            uint _sum_87 = (uint)(_sv_87 + _sv_88);
            ctx.N = (((uint)(_sum_87) >> 31) != 0);
            ctx.Z = _sum_87 == 0;
            ctx.C = _sum_87 < _sv_87;
            ctx.V = ((_sv_87 ^ _sum_87) & (_sv_88 ^ _sum_87)) >> 31 != 0;
            ctx.R0 = _sum_87;
            AGBModern.Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // Reading the halfword back gives R0 the stored 16-bit value, 0..65535, as the result.
            ctx.R0 = Loads.Halfword(ctx.R1, 0);
            var __target89 = ctx.R14;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target89, (__target89 & 1) != 0);
            // Same return check as the other routines, using this routine's own range constants.
            if ((__target89 & ~(uint)1) != returnAddress) { if ((__target89 & ~(uint)1) - 134235394 < 26) throw Recomp.JumpError("OtherRandom16", 134235408, __target89); Recomp.IndirectJump(ctx, __target89); return; }
        }

        public static void OtherRandInt(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4 and R14 are pushed because R4 must survive the call to OtherRandom16.
            uint _sp = ctx.R13;
            uint _addr = (uint)(_sp - 8);
            AGBModern.Memory.Write32(_addr, ctx.R4);
            AGBModern.Memory.Write32(_addr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
            ctx.R13 = _sp - 8;
            // R4 keeps the bound n across the call; the add of zero copies R0 and sets the flags.
            var _sv_93 = ctx.R0;
            var _sv_94 = 0;
            uint _sum_93 = (uint)(_sv_93 + _sv_94);
            ctx.N = (((uint)(_sum_93) >> 31) != 0);
            ctx.Z = _sum_93 == 0;
            ctx.C = _sum_93 < _sv_93;
            ctx.V = ((_sv_93 ^ _sum_93) & (_sv_94 ^ _sum_93)) >> 31 != 0;
            ctx.R4 = _sum_93;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134235429;
            Funcs.OtherRandom16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235428))
            { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,2,1,2);
            // Computes R0 = n*r, then an arithmetic shift right by 16, giving floor(n*r/65536).
            // For example, n = 10 and r = 32768 give 327680>>16 = 5. For n from 1 to 32768 the
            // product stays below 2^31, so the result lies in 0..n-1.
            AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _mul_96 = (uint)(ctx.R4 * ctx.R0);
            ctx.R0 = _mul_96;
            var _sv_97 = (int)ctx.R0;
            var _sv_98 = 16;
            int _shr_97 = _sv_97 >> (_sv_98 & 0x1F);
            ctx.N = (((uint)(_shr_97) >> 31) != 0);
            ctx.Z = _shr_97 == 0;
            // C copies bit 15, the last bit shifted out.
            ctx.C = (ctx.R0 & 32768) != 0;
            ctx.R0 = (uint)(_shr_97);
            uint _sp99 = ctx.R13;
            uint _addr99 = (uint)(_sp99 + 0);
            // Pops R4, then pops the saved R14 into R1 as the jump target, so R1 is overwritten on
            // return.
            ctx.R4 = AGBModern.Memory.Read32(_addr99, 1191724808);
            ctx.R13 = _sp99 + 4;
            uint _sp101 = ctx.R13;
            uint _addr101 = (uint)(_sp101 + 0);
            ctx.R1 = AGBModern.Memory.Read32(_addr101, 0);
            ctx.R13 = _sp101 + 4;
            var __target103 = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target103, (__target103 & 1) != 0);
            if ((__target103 & ~(uint)1) != returnAddress) { if ((__target103 & ~(uint)1) - 134235422 < 16) throw Recomp.JumpError("OtherRandInt", 134235436, __target103); Recomp.IndirectJump(ctx, __target103); return; }
        }

        public static void OtherRandRange(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            uint _addr = (uint)(_sp - 8);
            AGBModern.Memory.Write32(_addr, ctx.R4);
            AGBModern.Memory.Write32(_addr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
            ctx.R13 = _sp - 8;
            // R4 keeps the lower bound, and R0 = R1 - R4 becomes the span passed to OtherRandInt.
            // The subtraction also sets N, Z, C and V.
            ctx.R4 = ctx.R0;
            var _sv_106 = ctx.R1;
            var _sv_107 = ctx.R4;
            uint _sum_106 = (uint)(_sv_106 - _sv_107);
            ctx.N = (((uint)(_sum_106) >> 31) != 0);
            ctx.Z = _sum_106 == 0;
            ctx.C = _sv_106 >= _sv_107;
            ctx.V = ((_sv_106 ^ _sv_107) & (_sv_106 ^ _sum_106)) >> 31 != 0;
            ctx.R0 = _sum_106;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134235451;
            Funcs.OtherRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235450))
            { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
            // Adds the lower bound back. For example, low 5 and high 15 give span 10, a draw in
            // 0..9, and a result in 5..14.
            var _sv_110 = ctx.R0;
            var _sv_111 = ctx.R4;
            uint _sum_110 = (uint)(_sv_110 + _sv_111);
            ctx.N = (((uint)(_sum_110) >> 31) != 0);
            ctx.Z = _sum_110 == 0;
            ctx.C = _sum_110 < _sv_110;
            ctx.V = ((_sv_110 ^ _sum_110) & (_sv_111 ^ _sum_110)) >> 31 != 0;
            ctx.R0 = _sum_110;
            uint _sp112 = ctx.R13;
            uint _addr112 = (uint)(_sp112 + 0);
            // Restores R4, then pops the return target into R1.
            ctx.R4 = AGBModern.Memory.Read32(_addr112, 1191724808);
            ctx.R13 = _sp112 + 4;
            uint _sp114 = ctx.R13;
            uint _addr114 = (uint)(_sp114 + 0);
            ctx.R1 = AGBModern.Memory.Read32(_addr114, 0);
            ctx.R13 = _sp114 + 4;
            var __target116 = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target116, (__target116 & 1) != 0);
            if ((__target116 & ~(uint)1) != returnAddress) { if ((__target116 & ~(uint)1) - 134235442 < 16) throw Recomp.JumpError("OtherRandRange", 134235456, __target116); Recomp.IndirectJump(ctx, __target116); return; }
        }

        public static void ReverseString(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5,1,1,0,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            uint _addr = (uint)(_sp - 12);
            AGBModern.Memory.Write32(_addr, ctx.R4);
            AGBModern.Memory.Write32(_addr + 4, ctx.R5);
            AGBModern.Memory.Write32(_addr + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            ctx.R13 = _sp - 12;
            // R3 is the front pointer at R0 and R2 the back pointer at R0+len-1. R4 = len-1 is the
            // back index and R5 = 0 the front index.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1 - 1;
            ctx.R2 = ctx.R3 + ctx.R4;
            ctx.R5 = 0;
            // Signed compare: when R5 >= R4 the loop is skipped, so lengths 0 and 1 (R4 = -1 or 0)
            // leave the bytes unchanged.
            var _sv_120 = ctx.R5;
            var _sv_121 = ctx.R4;
            uint _sum_120 = (uint)(_sv_120 - _sv_121);
            ctx.N = (((uint)(_sum_120) >> 31) != 0);
            ctx.Z = _sum_120 == 0;
            ctx.C = _sv_120 >= _sv_121;
            ctx.V = ((_sv_120 ^ _sv_121) & (_sv_120 ^ _sum_120)) >> 31 != 0;
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else
            {
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,1,2,2,1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Both bytes are read before either is written, so the swap needs no extra
                    // temporary in memory.
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 1880649752);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 855716609);
                    AGBModern.Memory.Write8(ctx.R3, (byte)(ctx.R0));
                    ctx.R3 = ctx.R3 + 1;
                    AGBModern.Memory.Write8(ctx.R2, (byte)(ctx.R1));
                    ctx.R2 = ctx.R2 - 1;
                    // The indices move toward each other, and the loop stops once the front index
                    // is no longer below the back index. For length 5 it swaps (0,4) and (1,3) and
                    // leaves byte 2; for length 4 it swaps (0,3) and (1,2).
                    ctx.R5 = ctx.R5 + 1;
                    ctx.R4 = ctx.R4 - 1;
                    var _sv_125 = ctx.R5;
                    var _sv_126 = ctx.R4;
                    uint _sum_125 = (uint)(_sv_125 - _sv_126);
                    ctx.N = (((uint)(_sum_125) >> 31) != 0);
                    ctx.Z = _sum_125 == 0;
                    ctx.C = _sv_125 >= _sv_126;
                    ctx.V = ((_sv_125 ^ _sv_126) & (_sv_125 ^ _sum_125)) >> 31 != 0;
                    if (ctx.N == ctx.V)
                        break;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            // Pops R4 and R5, then pops the saved R14 into R0 as the jump target.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            uint _sp128 = ctx.R13;
            uint _addr128 = (uint)(_sp128 + 0);
            ctx.R4 = AGBModern.Memory.Read32(_addr128, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(_addr128 + 4, 1191200512);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr128, 2);
            ctx.R13 = _sp128 + 8;
            uint _addr129 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_addr129, 3052451312);
            ctx.R13 += 4;
            var __target131 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target131, (__target131 & 1) != 0);
            if ((__target131 & ~(uint)1) != returnAddress) { if ((__target131 & ~(uint)1) - 134235462 < 38) throw Recomp.JumpError("ReverseString", 134235498, __target131); Recomp.IndirectJump(ctx, __target131); return; }
        }

        public static void ConvertToDecimal(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            uint _addr = (uint)(_sp - 20);
            AGBModern.Memory.Write32(_addr, ctx.R4);
            AGBModern.Memory.Write32(_addr + 4, ctx.R5);
            AGBModern.Memory.Write32(_addr + 8, ctx.R6);
            AGBModern.Memory.Write32(_addr + 12, ctx.R7);
            AGBModern.Memory.Write32(_addr + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
            ctx.R13 = _sp - 20;
            // R4 takes the value from R1, and the subtraction of zero sets flags for a signed test
            // against zero.
            ctx.R4 = ctx.R1;
            var _sv_134 = ctx.R4;
            var _sv_135 = 0;
            uint _sum_134 = (uint)(_sv_134 - _sv_135);
            ctx.N = (((uint)(_sum_134) >> 31) != 0);
            ctx.Z = _sum_134 == 0;
            ctx.V = ((_sv_134 ^ _sv_135) & (_sv_134 ^ _sum_134)) >> 31 != 0;
            // Z or N≠V means R4 <= 0 (signed). On that branch R4 is negated and R7 set to -1;
            // positive values keep R4 and set R7 = 1. R7 is returned at the end.
            if (ctx.Z || ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var _sv_136 = ctx.R4;
                uint _neg_136 = (uint)(0 - _sv_136);
                ctx.R4 = _neg_136;
                ctx.R7 = 1;
                var _sv_137 = ctx.R7;
                uint _neg_137 = (uint)(0 - _sv_137);
                ctx.R7 = _neg_137;
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                ctx.R7 = 1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            // R2 is the digit count. When it is zero or negative, no digits are written.
            var _sv_138 = ctx.R2;
            var _sv_139 = 0;
            uint _sum_138 = (uint)(_sv_138 - _sv_139);
            ctx.N = (((uint)(_sum_138) >> 31) != 0);
            ctx.Z = _sum_138 == 0;
            ctx.V = ((_sv_138 ^ _sv_139) & (_sv_138 ^ _sum_138)) >> 31 != 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // R6 is the output pointer taken from R0, holding one 32-bit word per digit. R5
                // counts the remaining digits.
                ctx.R6 = ctx.R0;
                ctx.R5 = ctx.R2;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // __modsi3(R4, 10) yields the lowest digit, which is stored at R6; R6 then
                    // advances by 4.
                    var _sv_140 = ctx.R4;
                    var _sv_141 = 0;
                    uint _sum_140 = (uint)(_sv_140 + _sv_141);
                    ctx.C = _sum_140 < _sv_140;
                    ctx.V = ((_sv_140 ^ _sum_140) & (_sv_141 ^ _sum_140)) >> 31 != 0;
                    ctx.R0 = _sum_140;
                    uint _sv_143 = 10;
                    ctx.N = ((uint)(_sv_143) >> 31) != 0;
                    ctx.Z = _sv_143 == 0;
                    ctx.R1 = _sv_143;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134235535;
                    Funcs.__modsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235534))
                    { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
                    uint _addr145 = ctx.R6;
                    AGBModern.Memory.Write32(_addr145, ctx.R0);
                    ctx.R6 = _addr145 + 4;
                    // __divsi3(R4, 10) removes that digit, and the quotient replaces R4.
                    var _sv_147 = ctx.R4;
                    var _sv_148 = 0;
                    uint _sum_147 = (uint)(_sv_147 + _sv_148);
                    ctx.C = _sum_147 < _sv_147;
                    ctx.V = ((_sv_147 ^ _sum_147) & (_sv_148 ^ _sum_147)) >> 31 != 0;
                    ctx.R0 = _sum_147;
                    uint _sv_150 = 10;
                    ctx.N = ((uint)(_sv_150) >> 31) != 0;
                    ctx.Z = _sv_150 == 0;
                    ctx.R1 = _sv_150;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134235545;
                    Funcs.__divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134235544))
                    { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    ctx.R4 = ctx.R0;
                    // The loop ends when R5 reaches zero, so exactly R2 words are written, lowest
                    // digit first, and once R4 hits zero the rest are 0. For example, 305 with
                    // count 4 writes 5, 0, 3, 0.
                    ctx.R5 = ctx.R5 - 1;
                    ctx.Z = ctx.R5 == 0;
                    if (ctx.Z)
                        break;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
            // The add of zero copies the sign from R7 into R0 as the result.
            var _sv_151 = ctx.R7;
            var _sv_152 = 0;
            uint _sum_151 = (uint)(_sv_151 + _sv_152);
            ctx.N = (((uint)(_sum_151) >> 31) != 0);
            ctx.Z = _sum_151 == 0;
            ctx.C = _sum_151 < _sv_151;
            ctx.V = ((_sv_151 ^ _sum_151) & (_sv_152 ^ _sum_151)) >> 31 != 0;
            ctx.R0 = _sum_151;
            uint _sp154 = ctx.R13;
            uint _addr154 = (uint)(_sp154 + 0);
            // Restores R4–R7, then pops the return target into R1.
            ctx.R4 = AGBModern.Memory.Read32(_addr154, 1191724808);
            ctx.R5 = AGBModern.Memory.Read32(_addr154 + 4, 1191724808);
            ctx.R6 = AGBModern.Memory.Read32(_addr154 + 8, 1191724808);
            ctx.R7 = AGBModern.Memory.Read32(_addr154 + 12, 1191724808);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr154, 4);
            ctx.R13 = _sp154 + 16;
            uint _addr155 = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(_addr155, 3039868208);
            ctx.R13 += 4;
            var __target157 = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__target157, (__target157 & 1) != 0);
            if ((__target157 & ~(uint)1) != returnAddress) { if ((__target157 & ~(uint)1) - 134235502 < 58) throw Recomp.JumpError("ConvertToDecimal", 134235558, __target157); Recomp.IndirectJump(ctx, __target157); return; }
        }
    }
}
