/*
 * Chooses a result code from two byte flags in a structure whose pointer arrives in R0, clearing
 * the flag it reports. It falls back to GetMenuInput when the pointer is null or both flags are
 * zero. R4 holds the pointer across calls, so R4 and R14 are pushed together at entry and both
 * restored at exit. With a non-null pointer and R1 other than -1, GetTouchScreenMenuInput runs
 * first, receiving the pointer in R0 and the incoming R1. Only after that are the flags at offsets
 * 1 and 2 read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
        // 0x8012A64
        public static partial class Original {
            public static void sub_8012A64(RecompContext ctx) {
            var temp_lr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 8, ctx.R4);
            Memory.Write32(temp_r13 - 8 + 4, ctx.R14);
            // The cycle count is reduced by CPUTiming.SequentialSaving for the two-word store
            // starting at the new stack pointer.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13 - 8, 2);
            ctx.R13 = temp_r13 - 8;
            // The pointer moves to R4 so that it survives the calls below, which may change R0.
            ctx.R4 = ctx.R0;
            var temp_r4 = ctx.R4;
            uint temp_r0 = 0;
            var tmp_1 = temp_r4 - temp_r0;
            ctx.N = (int)tmp_1 < 0;
            ctx.Z = tmp_1 == 0;
            ctx.C = temp_r4 >= temp_r0;
            ctx.V = ( int )( ( temp_r4 ^ temp_r0 ) & ( temp_r4 ^ tmp_1 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            // R0 becomes 0 - 1, or 0xFFFFFFFF. The compare with R1 updates only Z, so R1 equal to
            // -1 skips the touch-screen call.
            ctx.R0 = 0 - ctx.R0;
            var temp_r1 = ctx.R1;
            var tmp_2 = temp_r1 - ctx.R0;
            ctx.Z = tmp_2 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_2 = ctx.R4;
            uint temp_r0_2 = 0;
            // Adding zero copies R4 into R0 and sets all four flags from the pointer value.
            uint temp_r0_3 = temp_r4_2 + temp_r0_2;
            ctx.N = (int)temp_r0_3 < 0;
            ctx.Z = temp_r0_3 == 0;
            ctx.C = temp_r0_3 < temp_r4_2;
            ctx.V = ( int )( ( temp_r4_2 ^ temp_r0_3 ) & ( temp_r0_2 ^ temp_r0_3 ) ) < 0;
            ctx.R0 = temp_r0_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294139U /*0x8012A7B*/;
            GetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294138U))
            {
                return;
            }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 is reused for the byte at offset 1. When that byte is zero, R1 stays 0 and is
            // later stored to offset 2.
            ctx.R1 = Memory.Read8(ctx.R4 + 1, 3489910787U);
            var temp_r1_2 = ctx.R1;
            uint temp_r0_4 = 0;
            var tmp_3 = temp_r1_2 - temp_r0_4;
            ctx.Z = tmp_3 == 0;
            ctx.C = temp_r1_2 >= temp_r0_4;
            ctx.V = ( int )( ( temp_r1_2 ^ temp_r0_4 ) & ( temp_r1_2 ^ tmp_3 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ctx.R0 = 0;
            // The byte at offset 1 is nonzero: it is cleared to 0, R0 becomes 1, and control jumps
            // to the epilogue.
            Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
            uint temp_r0_5 = 1U /*0x1*/;
            ctx.N = (int)temp_r0_5 < 0;
            ctx.Z = temp_r0_5 == 0;
            ctx.R0 = temp_r0_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AAA;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3489845250U);
            var temp_r0_6 = ctx.R0;
            uint temp_r1_3 = 0;
            var tmp_4 = temp_r0_6 - temp_r1_3;
            ctx.N = (int)tmp_4 < 0;
            ctx.Z = tmp_4 == 0;
            ctx.C = temp_r0_6 >= temp_r1_3;
            ctx.V = ( int )( ( temp_r0_6 ^ temp_r1_3 ) & ( temp_r0_6 ^ tmp_4 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            // R1 is 0 on this path, so this store clears offset 2 before 2 is returned.
            Memory.Write8(ctx.R4 + 2, (byte)ctx.R1);
            uint temp_r0_7 = 2U /*0x2*/;
            ctx.N = (int)temp_r0_7 < 0;
            ctx.Z = temp_r0_7 == 0;
            ctx.R0 = temp_r0_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AAA;
            }
            }
            // GetMenuInput is entered with R0 equal to 0 on both paths that reach here: the null
            // pointer, or the zero byte just read from offset 2. Its R0 becomes the result.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294169U /*0x8012A99*/;
            GetMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294168U))
            {
                return;
            }
L_8012AAA:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp_r13_2 = ctx.R13;
            // R4 and then the saved return address are popped in that order, undoing the two-word
            // push. The address goes into R1, so R0 keeps the result.
            ctx.R4 = Memory.Read32(temp_r13_2, 1191724808U);
            ctx.R13 = temp_r13_2 + 4;
            var temp_r13_3 = ctx.R13;
            ctx.R1 = Memory.Read32(temp_r13_3, 0);
            ctx.R13 = temp_r13_3 + 4;
            var lr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)lr, (lr & 1) != 0);
            // A mismatching target from 0x8012A66 up to, but not including, 0x8012A9E (0x8012A66 +
            // 56) throws JumpError. Any other mismatch goes through Recomp.IndirectJump.
            if ((lr & 4294967294U) != temp_lr) {
                if ((lr & 4294967294U) - 134294118U /*0x8012A66*/ < 56) {
                    throw Recomp.JumpError("sub_8012A64", 134294172U /*0x8012A9C*/, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }
    }
}
