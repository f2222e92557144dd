/*
 * UpdateBGControlRegisters copies stored settings into the I/O halfwords from 0x04000008 to
 * 0x0400001E and into 0x04000050. It pushes R4 and the return address, then reserves 16 bytes for
 * four words whose values, each 0 to 3, depend on the byte at 0x0202D7FE. Eight halfwords from
 * four 8-byte records at 0x0202D698 go to 0x04000010..0x0400001E. Each of the four words is ORed
 * with a fixed pattern and written to 0x04000008, 0x0400000A, 0x0400000C and 0x0400000E, and the
 * halfword at 0x0202D7FC is copied to 0x04000050. Cycle charging, event checks and the exit path
 * work as in InitMusic.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void UpdateBGControlRegisters(LibRecomp.RecompContext ctx) {
            uint var_R14_8008BA0 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackBase = ctx.R13;
            Memory.Write32(stackBase - 0x08, ctx.R4);
            Memory.Write32(stackBase - 0x04, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase - 0x08, 2);
            ctx.R13 -= 8;
            // These 16 bytes below the saved registers hold four words at [sp], [sp+4], [sp+8] and
            // [sp+C], and are freed before the pops.
            ctx.R13 -= 0x10;
            ctx.R0 = 0x0202D7FE;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD107D107);
            // Only Z is computed, from the byte minus 1; the other flags keep their earlier
            // values.
            ctx.Z = (ctx.R0 - 1) == 0;
            // A byte equal to 1 gives the words {1, 2, 0, 3}; any other value gives {0, 1, 2, 3}.
            // The value for [sp+8] is left in R0 and stored only after the two branches join.
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 2;
                Memory.Write32(ctx.R13 + 0x04, ctx.R0);
                ctx.R0 = 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13 + 0x04, ctx.R0);
                ctx.R0 = 2;
            }
            Scheduler.Cycles += 17 + LibRecomp.CPUTiming.ROMFetch(15, 10, 12, 17, 8);
            Memory.Write32(ctx.R13 + 0x08, ctx.R0);
            ctx.R0 = 3;
            Memory.Write32(ctx.R13 + 0x0C, ctx.R0);
            // Eight halfwords are written in order to 0x04000010..0x0400001E: for each record at
            // 0x0202D698, 0x0202D6A0, 0x0202D6A8 and 0x0202D6B0, first the halfword at +4, then
            // the one at +6.
            ctx.R1 = 0x04000010;
            ctx.R2 = 0x0202D698;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0004, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0006, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R2 = 0x0202D6A0;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0004, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0006, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            // R3 keeps 0x0202D6A8 because its offset 2 is tested further down.
            ctx.R3 = 0x0202D6A8;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 0x0004, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 0x0006, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R2 = 0x0202D6B0;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0004, 0x31023102);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 += 2;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0006, 0x4A104A10);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R2 = 0x04000008;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0x01A401A4);
            ctx.R4 = 0x000000B0;
            // 0xB0 << 6 = 0x2C00, so [sp] = 1 yields 0x2C01 at 0x04000008; only the low 16 bits
            // are written.
            ctx.R4 <<= 6;
            ctx.R1 = ctx.R4;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R2 += 2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x04, 0x01A401A4);
            ctx.R4 = 0x000000B4;
            // 0xB4 << 6 = 0x2D00, which is ORed with [sp+4] for 0x0400000A.
            ctx.R4 <<= 6;
            ctx.R1 = ctx.R4;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            // The halfword at 0x0202D6AA chooses the pattern for 0x0400000C: exactly 0x8000 (0x80
            // << 8) selects 0x2E08, and any other value selects 0x2E00 (0xB8 << 6).
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3 + 0x0002, 0x02000200);
            ctx.R0 = 0x00000080;
            ctx.R0 <<= 8;
            ctx.Z = (ctx.R1 - ctx.R0) == 0;
            if (ctx.Z) {
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0400000C;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x08, 0x1C1A1C1A);
                ctx.R3 = 0x2E08;
                ctx.R2 = ctx.R3;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x0400000C;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x08, 0x01A401A4);
                ctx.R4 = 0x000000B8;
                ctx.R4 <<= 6;
                ctx.R2 = ctx.R4;
            }
            Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(6, 6, 3, 8, 1);
            // For example, with [sp+8] = 2, 0x0400000C gets 2 | 0x2E00 = 0x2E02, or 0x2E0A when
            // the 0x8000 case applied.
            ctx.R1 = ctx.R1 | ctx.R2;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R2 = 0x0400000E;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x0C, 0x1C191C19);
            // [sp+C] is 3 in both branches, so 0x0400000E always receives 3 | 0x2F08 = 0x2F0B; the
            // add of zero only copies 0x2F08 and clears C and V.
            ctx.R3 = 0x2F08;
            uint lhs = ctx.R3;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            result = ctx.R0 | ctx.R1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            // The halfword at 0x0202D7FC is copied unchanged to 0x04000050.
            ctx.R1 = 0x04000050;
            ctx.R0 = 0x0202D7FC;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 0xB004B004);
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Frees the 16-byte area first, so the two pops that follow read R4 and then the
            // return address.
            ctx.R13 += 0x10;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 0x04;
            ctx.R0 = Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 += 0x04;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            // Same exit rule as InitMusic: a match with the saved R14 returns, a target in
            // 0x0800BC16..0x0800BD07 throws JumpError, and any other target uses IndirectJump.
            if ((ctx.R0 & ~1u) != var_R14_8008BA0) {
                if (((ctx.R0 & ~1u) >= 0x0800BC16) && ((ctx.R0 & ~1u) <= 0x0800BD07)) {
                    throw LibRecomp.Recomp.JumpError("UpdateBGControlRegisters", 0x0800BCF0, ctx.R0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
