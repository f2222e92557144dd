/*
 * InitMusic works on a shared register context and the Memory and Scheduler statics. It saves R4
 * and the return address below R13, then clears control bits in four halfword registers at
 * 0x040000BA, 0x040000C6, 0x040000D2 and 0x040000DE. It calls m4aSoundInit, fills a block of
 * halfwords at 0x0202D688 and eight 8-byte records at 0x03000FD8, calls nullsub_19, and returns
 * through the popped address. Each step adds its cost to Scheduler.Cycles, and due events run
 * whenever the count reaches Scheduler.NextEvent. After each call, an unwind in progress can end
 * the method early.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void InitMusic(LibRecomp.RecompContext ctx) {
            // The return address with bit 0 cleared is kept so the address popped at the end can
            // be compared with it; a match means an ordinary return to the caller.
            uint var_R14_8008F38 = ctx.R14 & 0xFFFFFFFEU;
            // The entry cost is charged first; once Cycles reaches NextEvent, HandleEvents runs
            // before any register or memory work, and the same check recurs inside the loop below.
            Scheduler.Cycles += 16 + LibRecomp.CPUTiming.ROMFetch(10, 13, 12, 14, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackBase = ctx.R13;
            // R4 and R14 are stored as two words below R13, with R4 at the lower address, matching
            // the two pops at the end; the SequentialSaving amount for the two consecutive words
            // is then subtracted from Cycles.
            Memory.Write32(stackBase - 0x08, ctx.R4);
            Memory.Write32(stackBase - 0x04, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackBase - 0x08, 2);
            ctx.R13 -= 8;
            // First register block; its control halfword sits at offset 0x0A, and each following
            // block starts 0x0C further on.
            ctx.R1 = 0x040000B0;
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x1C201C20);
            // 0xC5FF keeps every bit of the 16-bit value except bits 9, 11, 12 and 13; R4 also
            // holds this mask for the fourth block later.
            ctx.R4 = 0x0000C5FF;
            ctx.R0 = ctx.R4;
            // Read-modify-write: for example, a value of 0xB600 becomes 0xB600 & 0xC5FF = 0x8400
            // before it is written back.
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x1C181C18);
            // The second pass on the same halfword clears only bit 15 (mask 0x7FFF, also kept in
            // R3), so the bits cleared by 0xC5FF are cleared first and bit 15 afterwards.
            ctx.R3 = 0x00007FFF;
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x894A894A);
            // Advances to the next block, whose control halfword is at 0x040000C6; the next
            // advance reaches 0x040000D2.
            ctx.R1 = ctx.R1 + 0x0C;
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x40104010);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x40104010);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x894A894A);
            ctx.R1 = ctx.R1 + 0x0C;
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x40104010);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x40104010);
            // Adding zero copies R3 (0x7FFF) into R0 and, as a side effect, sets C and V, both
            // false.
            uint lhs = ctx.R3;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write16(ctx.R1 + 0x0A, (ushort)ctx.R0);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 0x0A, 0x89418941);
            // The fourth block at 0x040000D4 (control at 0x040000DE) uses the masks in R4 and R3,
            // so afterwards R4 and R3 hold masked register values rather than the masks.
            ctx.R0 = 0x040000D4;
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 0x0A, 0x81448144);
            ctx.R4 = ctx.R4 & ctx.R1;
            Memory.Write16(ctx.R0 + 0x0A, (ushort)ctx.R4);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 0x0A, 0x81438143);
            result = ctx.R3 & ctx.R1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R3 = result;
            Memory.Write16(ctx.R0 + 0x0A, (ushort)ctx.R3);
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0 + 0x0A, 0xF8E3F8E3);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set; the callee's return is
            // compared against this value.
            ctx.R14 = 0x0800BD5F;
            Funcs.m4aSoundInit(ctx);
            // If an unwind is in progress and TryResumeAt cannot resume at 0x0800BD5E, the method
            // returns at once and leaves the rest of its work undone.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BD5E)) {
                return;
            }
            Scheduler.Cycles += 9 + LibRecomp.CPUTiming.ROMFetch(12, 12, 4, 12, 1);
            // Seven fields from 0x0202D688 are set in turn: halfwords 0, 999 (0x3E7), 999, 997, 0
            // and 0, then a single byte 0 at 0x0202D694.
            ctx.R0 = 0x0202D688;
            ctx.R2 = 0x00000000;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R0 = 0x0202D68A;
            ctx.R3 = 0x3E7;
            ctx.R1 = ctx.R3;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 = 0x0202D68C;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R1 = 0x0202D68E;
            // 999 - 2 = 997; R3 keeps 997 for the record loop below.
            ctx.R3 = ctx.R3 - 0x02;
            ctx.R0 = ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = 0x0202D690;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R0 = 0x0202D692;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R0 = 0x0202D694;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // Each of the eight 8-byte records from 0x03000FD8 gets the halfwords 0, 997 and 0 at
            // offsets 0, 2 and 4, and the byte 0 at offset 6; offset 7 is not written.
            ctx.R0 = 0x03000FD8;
            ctx.R4 = 0;
            ctx.R2 = 0;
            ctx.R1 = 0x00000007;
            do {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                Memory.Write16(ctx.R0 + 0x02, (ushort)ctx.R3);
                Memory.Write16(ctx.R0 + 0x04, (ushort)ctx.R2);
                Memory.Write8(ctx.R0 + 0x06, (byte)ctx.R4);
                ctx.R1 = ctx.R1 - 0x01;
                ctx.R0 = ctx.R0 + 0x08;
                lhs = ctx.R1;
                rhs = 0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // R1 counts down after each record, and the loop ends once the signed count goes
                // negative (N != V). Starting at 7, the count takes the values 6 down to -1, so 8
                // records are written, ending at 0x03001017.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800BDA1;
            Funcs.nullsub_19(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800BDA0)) {
                return;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and then the return address into R0, undoing the push made on entry.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 0x04;
            ctx.R0 = Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 += 0x04;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
            // A popped address equal to the saved R14 ends the method with a plain return. Any
            // other target inside 0x0800BD0A..0x0800BDDB throws JumpError, and targets outside
            // that range go through IndirectJump.
            if ((ctx.R0 & ~1u) != var_R14_8008F38) {
                if (((ctx.R0 & ~1u) >= 0x0800BD0A) && ((ctx.R0 & ~1u) <= 0x0800BDDB)) {
                    throw LibRecomp.Recomp.JumpError("InitMusic", 0x0800BDA4, ctx.R0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
