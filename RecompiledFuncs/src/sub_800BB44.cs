/*
 * sub_800BB44 wraps a software interrupt (SWI 3) in I/O register setup and restore. It saves
 * R4–R7, R14 and R8–R10, waits until the halfword at 0x04000130 reads 0x3FF, calls
 * DisableInterrupts and keeps the low byte of R0, then waits until the halfword at 0x04000006
 * exceeds 0x9F. Next it saves and overwrites several I/O halfwords, calls SoundBiasReset, issues
 * SWI 3, calls SoundBiasSet, and writes back the saved or zero values. EnableInterrupts is called
 * only when the kept byte is nonzero, and a final wait for 0x3FF comes before the registers are
 * restored and the method returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800BB44(LibRecomp.RecompContext ctx) {
            uint var_R14_800BB44 = ctx.R14 & 0xFFFFFFFEU;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 4, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackBase = ctx.R13;
            Memory.Write32(stackBase - 0x14, ctx.R4);
            Memory.Write32(stackBase - 0x10, ctx.R5);
            Memory.Write32(stackBase - 0x0C, ctx.R6);
            Memory.Write32(stackBase - 0x08, ctx.R7);
            Memory.Write32(stackBase - 0x04, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase - 0x14, 5);
            ctx.R13 -= 20;
            // R10, R9 and R8 are copied into R7, R6 and R5, whose old values are already saved,
            // and stored as a second group of three words below the first; the epilogue reverses
            // these moves.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackBase = ctx.R13;
            Memory.Write32(stackBase - 0x0C, ctx.R5);
            Memory.Write32(stackBase - 0x08, ctx.R6);
            Memory.Write32(stackBase - 0x04, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase - 0x0C, 3);
            ctx.R13 -= 12;
            // One extra word is reserved at [sp] for the byte kept after DisableInterrupts.
            ctx.R13 -= 0x04;
            ctx.R2 = 0x04000130;
            // First wait: it proceeds at once if the halfword at 0x04000130 already equals 0x3FF.
            // Otherwise it rereads the halfword, running due events on each pass, until it does;
            // there is no timeout.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0x42884288);
            ctx.R1 = 0x3FF;
            uint lhs = ctx.R0;
            uint rhs = ctx.R1;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                do {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0xD1FCD1FC);
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800BB65;
            Funcs.DisableInterrupts(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BB64)) {
                return;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 0, 1, 0);
            // Shifting left and then right by 24 keeps only the low 8 bits of R0 as left by
            // DisableInterrupts, so 0x00000101 becomes 0x01; this byte at [sp] later decides
            // whether EnableInterrupts is called.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R1 = 0x04000006;
            // Second wait: it loops until the halfword at 0x04000006 is above 0x9F, i.e. C set and
            // Z clear, an unsigned value of at least 0xA0; a reading of exactly 0x9F keeps
            // waiting.
            do {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 0xD9FCD9FC);
                lhs = ctx.R0;
                rhs = 0x9F;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(14, 10, 9, 4, 3);
            // 0x80 << 19 = 0x04000000; the halfword there is kept in R8 for the restore, and 0x80
            // is written in its place.
            ctx.R0 = 0x00000080;
            ctx.R0 <<= 19;
            ctx.R9 = ctx.R0;
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 0x20802080);
            ctx.R8 = ctx.R1;
            ctx.R0 = 0x80;
            ctx.R2 = ctx.R9;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            // 0xA0 << 19 = 0x05000000 receives 0x7FFF now and 0 after the SWI; its previous value
            // is not kept.
            ctx.R7 = 0x000000A0;
            ctx.R7 <<= 19;
            ctx.R1 = 0x7FFF;
            ctx.R0 = ctx.R1;
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
            // The halfword at 0x04000200 is kept in R4 and replaced with 0xC0 << 6 = 0x3000.
            ctx.R5 = 0x04000200;
            ctx.R4 = LibRecomp.Loads.Halfword(ctx.R5, 0x01920192);
            ctx.R2 = 0x000000C0;
            ctx.R2 <<= 6;
            ctx.R0 = ctx.R2;
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // 0x04000132, kept in R10, gets 0xC304, where the add of zero only copies the value
            // and clears C and V; 0x04000208, kept in R6, then gets 1.
            ctx.R0 = 0x04000132;
            ctx.R10 = ctx.R0;
            ctx.R1 = 0x0000C304;
            lhs = ctx.R1;
            rhs = 0;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R2 = ctx.R10;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R6 = 0x04000208;
            result = 0x00000001;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800BBAF;
            // SoundBiasReset, SWI 3 and SoundBiasSet run in that order. Each call is followed by
            // the unwind check, which returns early if resumption fails. The SWI is charged 2
            // extra cycles and handed to LibRecomp.Recomp.SWI.
            Funcs.SoundBiasReset(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BBAE)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += 2;
            LibRecomp.Recomp.SWI(ctx, 0x03);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800BBB5;
            Funcs.SoundBiasSet(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BBB4)) {
                return;
            }
            // Restore order: 0 to 0x04000208, the kept value to 0x04000200, 0 to 0x04000132, the
            // kept R8 to 0x04000000, and 0 to 0x05000000, since R0 is still 0.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 3, 0);
            ctx.R0 = 0;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            Memory.Write16(ctx.R5, (ushort)ctx.R4);
            ctx.R1 = ctx.R10;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R2 = ctx.R9;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
            // A kept byte of zero skips EnableInterrupts; any nonzero byte calls it.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13, 0xD001D001);
            lhs = ctx.R2;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800BBD1;
                Funcs.EnableInterrupts(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BBD0)) {
                    return;
                }
            }
            // Last wait, the same as the first: it blocks until 0x04000130 reads 0x3FF again.
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 2, 1);
            ctx.R2 = 0x04000130;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0x42884288);
            ctx.R1 = 0x3FF;
            lhs = ctx.R0;
            rhs = ctx.R1;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                do {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0xD1FCD1FC);
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Epilogue: drops the [sp] word and reads back the three words into R3–R5, then moves
            // them to R8–R10. After that it pops R4–R7 and loads the return address into R0.
            ctx.R13 += 0x04;
            stackBase = ctx.R13;
            ctx.R3 = Memory.Read32(stackBase, 0x46A146A1);
            ctx.R4 = Memory.Read32(stackBase + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(stackBase + 8, 0x46A146A1);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase, 3);
            ctx.R13 += 0x0C;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stackBase = ctx.R13;
            ctx.R4 = Memory.Read32(stackBase, 0x47004700);
            ctx.R5 = Memory.Read32(stackBase + 4, 0x47004700);
            ctx.R6 = Memory.Read32(stackBase + 8, 0x47004700);
            ctx.R7 = Memory.Read32(stackBase + 12, 0x47004700);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase, 4);
            ctx.R13 += 0x10;
            ctx.R0 = Memory.Read32(ctx.R13, 0x01300130);
            ctx.R13 += 0x04;
            // Exit rule: a match with the saved R14 returns, a target within
            // 0x0800BB46..0x0800BC0F throws JumpError, and any other target uses IndirectJump.
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            if ((ctx.R0 & ~1u) != var_R14_800BB44) {
                if (((ctx.R0 & ~1u) >= 0x0800BB46) && ((ctx.R0 & ~1u) <= 0x0800BC0F)) {
                    throw LibRecomp.Recomp.JumpError("sub_800BB44", 0x0800BBEE, ctx.R0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
