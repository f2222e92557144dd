/*
 * Writes a cursor sprite's position into two halfwords of a structure reached through a fixed
 * pointer, keeping their other bits. The structure's first word selects the path. With 4 or 5, x
 * and y come from one of two tables of halfword pairs, indexed by the byte at offset 0x1c. With
 * any other value, x is derived from halfword arrays at offsets 0x1e and 0x8a, and y is fixed.
 * Both paths add eight times the two signed halfwords at the address in R5. The x result goes into
 * the low 9 bits of offset 8, and the y result into bits 4 to 15 of offset 12.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static unsafe partial class Original
    {
        public static void SetLetterCursorSpritePosition(RecompContext ctx)
        {
            uint addr_0x80F4F64 = (ctx.R14 & ~1u);
            Cycles += 4 + ROMFetch(3, 3, 2, 3, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words below R13; the epilogue restores R4 and R5
            // before taking the return address.
            uint var_1234 = ctx.R13;
            Write32(var_1234 - 0xc, ctx.R4);
            Write32(var_1234 - 8, ctx.R5);
            Write32(var_1234 - 4, ctx.R14);
            Cycles -= SequentialSaving(var_1234 - 0xc, 3);
            ctx.R13 = var_1234 - 0xc;
            ctx.R5 = 33715128;
            ctx.R0 = 33796604;
            // R12 keeps the structure pointer for the rest of the method; R0 becomes the
            // structure's first word, which selects the path.
            ctx.R0 = Word(ctx.R0, 0x68006800);
            ctx.R12 = ctx.R0;
            ctx.R0 = Word(ctx.R0, 0xd107d107);
            uint op_4149 = ctx.R0 - 4;
            ctx.Z = op_4149 == 0;
            // A value other than 4 goes on to the test for 5; a value of 4 loads the first table
            // and jumps into the table path.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = 0x80dafc0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto LABEL_n80f5070;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint op_5164 = ctx.R0 - 5;
            ctx.Z = op_5164 == 0;
            // Neither 4 nor 5 goes to the path that derives x from the structure's own arrays.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto LABEL_n80f5096;
            }
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R3 = 0x80db098;
            // Table path: each entry is 4 bytes, with x at +0 and y at +2, picked by the byte at
            // offset 0x1c.
            LABEL_n80f5070:;
            Cycles += 10 + ROMFetch(18, 4, 12, 0, 10);
            ctx.R1 = ctx.R12;
            ctx.R0 = Read8(ctx.R1 + 0x1c, 0x18c018c0);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R2 = 0;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x5ea85ea8);
            ctx.R2 = 0;
            // x = entry.x + 8 * (signed halfword at R5), kept to 9 bits. For example, entry.x 10
            // and 3 give 34; a sum of -3 would wrap to 509.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 0x18091809);
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 511;
            ctx.R1 = ctx.R1 & ctx.R0;
            ctx.R4 = ctx.R12;
            ctx.R4 = ctx.R4 + 6;
            ctx.R2 = Halfword(ctx.R4 + 2, 0x02000200);
            ctx.R0 = 254;
            ctx.R0 = ctx.R0 << 8;
            // The mask 254 << 8 = 0xFE00 keeps bits 9 to 15 of the halfword at offset 8 and
            // replaces bits 0 to 8 with x. Example: old 0xC1FF with x 34 becomes 0xC022.
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            Write16(ctx.R4 + 2, (ushort) ctx.R0);
            ctx.R1 = ctx.R12;
            ctx.R0 = Read8(ctx.R1 + 0x1c, 0x18c018c0);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R2 = 2;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x5ee85ee8);
            ctx.R3 = 2;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 0x18091809);
            ctx.R0 = ctx.R0 << 3;
            // y = entry.y + 8 * (signed halfword at R5 + 2) + 5. It is kept to 12 bits and moved
            // into bits 4 to 15, and the low 4 bits at offset 12 are kept.
            ctx.R1 = ctx.R1 + ctx.R0;
            op_4149 = ctx.R1;
            uint op_5150 = 5;
            uint op_5152 = op_4149 + op_5150;
            ctx.V = (int) ((op_4149 ^ op_5152) & (op_5150 ^ op_5152)) < 0;
            ctx.R1 = op_5152;
            ctx.R0 = 4095;
            ctx.R1 = ctx.R1 & ctx.R0;
            uint op_633 = ctx.R1 << 4;
            ctx.C = (ctx.R1 & 0x10000000) != 0;
            ctx.R1 = op_633;
            ctx.R2 = Halfword(ctx.R4 + 6, 0x40104010);
            ctx.R0 = 15;
            ctx.R0 = ctx.R0 & ctx.R2;
            uint op_637 = ctx.R0 | ctx.R1;
            ctx.N = (int) op_637 < 0;
            ctx.Z = op_637 == 0;
            ctx.R0 = op_637;
            Write16(ctx.R4 + 6, (ushort) ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto LABEL_n80f5704;
            // Array path, with i the byte at offset 0x1c: x = half the signed halfword at offset
            // 0x8a + 2i, plus the halfword at offset 0x1e + 2i, plus 8 * (signed halfword at R5) +
            // 0x1e.
            LABEL_n80f5096:;
            Cycles += 8 + ROMFetch(24, 3, 9, 0, 8);
            ctx.R0 = ctx.R12;
            ctx.R1 = Read8(ctx.R0 + 0x1c, 0x46624662);
            ctx.R1 = ctx.R1 << 1;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 0x1e;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R0 = ctx.R0 + 0x8a;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 0;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x18091809);
            // Adding the sign bit before the arithmetic shift halves toward zero. For example, -7
            // becomes -6 and then -3, where a bare shift would give -4.
            ctx.R0 = ctx.R1 >> 31;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = (uint) ((int) ctx.R1 >> 1);
            ctx.R2 = Halfword(ctx.R2, 0x22002200);
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R2 = 0;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 0x301e301e);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 0x1e;
            ctx.R1 = ctx.R1 + ctx.R0;
            // Shifting left and then right by 23 keeps the low 9 bits, the same as the 511 mask in
            // the table path.
            ctx.R1 = ctx.R1 << 0x17;
            ctx.R1 = ctx.R1 >> 0x17;
            ctx.R3 = ctx.R12;
            ctx.R3 = ctx.R3 + 6;
            ctx.R2 = Halfword(ctx.R3 + 2, 0x02000200);
            ctx.R0 = 254;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.R0 = ctx.R0 | ctx.R1;
            Write16(ctx.R3 + 2, (ushort) ctx.R0);
            ctx.R0 = 2;
            // Here y ignores the index: 8 * (signed halfword at R5 + 2) + 0x22, with the same
            // 12-bit mask and 4-bit merge into offset 12.
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 0x31223122);
            ctx.R1 = ctx.R1 << 3;
            op_4149 = ctx.R1;
            op_5150 = 0x22;
            op_5152 = op_4149 + op_5150;
            ctx.V = (int) ((op_4149 ^ op_5152) & (op_5150 ^ op_5152)) < 0;
            ctx.R1 = op_5152;
            ctx.R0 = 4095;
            ctx.R1 = ctx.R1 & ctx.R0;
            op_633 = ctx.R1 << 4;
            ctx.C = (ctx.R1 & 0x10000000) != 0;
            ctx.R1 = op_633;
            ctx.R2 = Halfword(ctx.R3 + 6, 0x40104010);
            ctx.R0 = 15;
            ctx.R0 = ctx.R0 & ctx.R2;
            op_637 = ctx.R0 | ctx.R1;
            ctx.N = (int) op_637 < 0;
            ctx.Z = op_637 == 0;
            ctx.R0 = op_637;
            Write16(ctx.R3 + 6, (ushort) ctx.R0);
            LABEL_n80f5704:;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 together, then pops the return address into R0, so on exit R0 holds
            // that address rather than a computed result.
            uint var_1258 = ctx.R13;
            ctx.R4 = Read32(var_1258, 0x47004700);
            ctx.R5 = Read32(var_1258 + 4, 0x47004700);
            Cycles -= SequentialSaving(var_1258, 2);
            ctx.R13 = var_1258 + 8;
            uint var_1260 = ctx.R13;
            ctx.R0 = Read32(var_1260, 0);
            ctx.R13 = var_1260 + 4;
            uint var_1260_end = ctx.R0;
            Cycles += JumpCycles(var_1260_end, (var_1260_end & 1) != 0);
            // The caller's address returns normally. An address inside this method's range throws
            // JumpError, and any other address goes through IndirectJump.
            if ((var_1260_end & ~1u) != addr_0x80F4F64)
            {
                if ((var_1260_end & ~1u) >= 0x80157da && (var_1260_end & ~1u) < 0x80158bc) throw Recomp.JumpError("SetLetterCursorSpritePosition", 0x80158b4, var_1260_end);
                Recomp.IndirectJump(ctx, var_1260_end);
                return;
            }
        }
    }
}
