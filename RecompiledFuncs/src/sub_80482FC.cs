/*
 * Builds a local record and passes it to two routines. InitPokemonMove first fills a buffer on the
 * stack with the constant 0x195. One byte of that buffer is then overwritten with the incoming R2,
 * and HandleDamagingMove receives the incoming R0 and R1, a pointer to the buffer, the value 256,
 * and the low byte of the incoming R3 as a stack argument. R4–R6, R8 and R9 carry values across
 * both calls, so they are saved at entry and restored before returning through the saved link.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80482FC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + CPUTiming.ROMFetch(10, 3, 3, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint sp_minus_16 = sp - 16;
            Write32(sp_minus_16, ctx.R4);
            Write32(sp_minus_16 + 4, ctx.R5);
            Write32(sp_minus_16 + 8, ctx.R6);
            Write32(sp_minus_16 + 12, ctx.R14);
            // Cycles are reduced by SequentialSaving over the four pushed words.
            Cycles -= CPUTiming.SequentialSaving(sp_minus_16, 4);
            ctx.R13 = sp - 16;
            // R8 and R9 go through R5 and R6 so they can be pushed, because the Thumb push used
            // here only stores low registers.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp_8 = ctx.R13;
            uint sp_8_minus_8 = sp_8 - 8;
            Write32(sp_8_minus_8, ctx.R5);
            Write32(sp_8_minus_8 + 4, ctx.R6);
            Cycles -= CPUTiming.SequentialSaving(sp_8_minus_8, 2);
            ctx.R13 = sp_8 - 8;
            // The 12-byte local area holds the stack argument word at sp and the buffer starting
            // at sp+4.
            ctx.R13 -= 12;
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R6 = ctx.R2;
            // R4 holds the low byte of the incoming R3; 0x1FF gives 0xFF.
            ctx.R4 = ctx.R3 << 24;
            ctx.R4 = ctx.R4 >> 24;
            // R5 points to the buffer at sp+4 and keeps that pointer across the first call.
            ctx.R5 = ctx.R13 + 4;
            // 0x195 is 405; R0 is set to the buffer address through an add of zero that updates
            // all four flags.
            ctx.R1 = 0x195u;
            uint local_r5_reg = ctx.R5;
            uint local_r0 = 0u;
            uint local_tmp_addr = local_r5_reg + local_r0;
            ctx.N = (int)local_tmp_addr < 0;
            ctx.Z = local_tmp_addr == 0;
            ctx.C = local_tmp_addr < local_r5_reg;
            ctx.V = (int)((local_r5_reg ^ local_tmp_addr) & (local_r0 ^ local_tmp_addr)) < 0;
            ctx.R0 = local_tmp_addr;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804831B;
            Funcs.InitPokemonMove(ctx);
            if (IsUnwinding && !TryResumeAt(0x0804831A))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // The low byte of the incoming R2 (kept in R6) is stored at buffer offset 4, that is,
            // sp+8.
            Write8(ctx.R5 + 4, (byte)ctx.R6);
            // 128 shifted left by 1 gives 256 (0x100); C comes from bit 31 of 128, so it is clear.
            ctx.R3 = 128;
            uint shifted = ctx.R3 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R3 & 0x80000000) != 0;
            ctx.R3 = shifted;
            // The word at sp is the stack argument, the low byte of the incoming R3.
            Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R9;
            // The buffer pointer is recomputed from the stack pointer, because R0–R2 were refilled
            // from the saved R8 and R9 just above.
            ctx.R2 = ctx.R13 + 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804832D;
            Funcs.HandleDamagingMove(ctx);
            if (IsUnwinding && !TryResumeAt(0x0804832C))
            {
                return;
            }
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // After the local area is released, the next two words are the R8 and R9 values saved
            // at entry; they are read through R3 and R4 and then moved back.
            ctx.R13 += 12;
            uint sp_offset_12 = ctx.R13;
            uint sp_offset_8 = sp_offset_12;
            ctx.R3 = Read32(sp_offset_8, 0x46A146A1u);
            ctx.R4 = Read32(sp_offset_8 + 4, 0x46A146A1u);
            Cycles -= CPUTiming.SequentialSaving(sp_offset_8, 2);
            ctx.R13 = sp_offset_12 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint sp_16 = ctx.R13;
            uint sp_16_offset_0 = sp_16;
            // Pops R4–R6, then the final word is the saved link, which becomes the jump target.
            ctx.R4 = Read32(sp_16_offset_0, 0x47004700u);
            ctx.R5 = Read32(sp_16_offset_0 + 4, 0x47004700u);
            ctx.R6 = Read32(sp_16_offset_0 + 8, 0x47004700u);
            Cycles -= CPUTiming.SequentialSaving(sp_16_offset_0, 3);
            ctx.R13 = sp_16 + 12;
            uint sp_pc = ctx.R13;
            ctx.R0 = Read32(sp_pc, 0u);
            ctx.R13 = sp_pc + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // 66-byte window from 0x80482FE; the resume points 0x804831A and 0x804832C both
                // fall inside it.
                if ((target & ~1u) - 0x80482FE < 66u) throw JumpError("sub_80482FC", 0x8048338, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
