/*
 * Picks a small result code from four byte flags in a structure whose pointer arrives in R0. It
 * falls back to GetMenuInput when the pointer is null or every flag is zero. The routine works on
 * a shared RecompContext: the return address in R14 is pushed to the memory stack at entry and
 * popped at exit, Scheduler is charged cycles as each block runs, and the N, Z, C and V flags are
 * rebuilt after each compare. The flags are tested at offsets 41, 42, 44 and 43, in that order,
 * and the first nonzero one returns 1, 2, 9 or 10 in R0.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
        // 0x8012AA0
        public static partial class Original {
            public static void GetKeyPress(RecompContext ctx) {
            // Bit 0 is cleared so that the exit check compares only the address part of the entry
            // return address with the popped one.
            var temp_lr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced here at entry only, not between the later
            // blocks.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            // R1 keeps the structure pointer because each byte load below overwrites R0, which is
            // then rebuilt from R1 before the next offset is added.
            ctx.R1 = ctx.R0;
            var temp_r1 = ctx.R1;
            uint temp_r0 = 0;
            var tmp_1 = temp_r1 - temp_r0;
            ctx.N = (int)tmp_1 < 0;
            ctx.Z = tmp_1 == 0;
            ctx.C = temp_r1 >= temp_r0;
            ctx.V = ( int )( ( temp_r1 ^ temp_r0 ) & ( temp_r1 ^ tmp_1 ) ) < 0;
            // A null pointer skips every flag test and goes straight to the GetMenuInput call.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            var temp_r0_2 = ctx.R0;
            ctx.R0 = temp_r0_2 + 41;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713U);
            var temp_r0_3 = ctx.R0;
            uint temp_r0_4 = 0;
            var tmp_2 = temp_r0_3 - temp_r0_4;
            ctx.Z = tmp_2 == 0;
            ctx.C = temp_r0_3 >= temp_r0_4;
            ctx.V = ( int )( ( temp_r0_3 ^ temp_r0_4 ) & ( temp_r0_3 ^ tmp_2 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The byte at offset 41 is nonzero, so R0 becomes 1 and control jumps to the epilogue,
            // skipping the remaining tests and GetMenuInput.
            uint temp_r0_5 = 1U /*0x1*/;
            ctx.N = (int)temp_r0_5 < 0;
            ctx.Z = temp_r0_5 == 0;
            ctx.R0 = temp_r0_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AF2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 42;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713U);
            var temp_r0_6 = ctx.R0;
            uint temp_r0_7 = 0;
            var tmp_3 = temp_r0_6 - temp_r0_7;
            ctx.Z = tmp_3 == 0;
            ctx.C = temp_r0_6 >= temp_r0_7;
            ctx.V = ( int )( ( temp_r0_6 ^ temp_r0_7 ) & ( temp_r0_6 ^ tmp_3 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_8 = 2U /*0x2*/;
            ctx.N = (int)temp_r0_8 < 0;
            ctx.Z = temp_r0_8 == 0;
            ctx.R0 = temp_r0_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AF2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 44;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713U);
            var temp_r0_9 = ctx.R0;
            uint temp_r0_10 = 0;
            var tmp_4 = temp_r0_9 - temp_r0_10;
            ctx.Z = tmp_4 == 0;
            ctx.C = temp_r0_9 >= temp_r0_10;
            ctx.V = ( int )( ( temp_r0_9 ^ temp_r0_10 ) & ( temp_r0_9 ^ tmp_4 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_11 = 9U /*0x9*/;
            ctx.N = (int)temp_r0_11 < 0;
            ctx.Z = temp_r0_11 == 0;
            ctx.R0 = temp_r0_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AF2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 43;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713U);
            var temp_r0_12 = ctx.R0;
            uint temp_r0_13 = 0;
            var tmp_5 = temp_r0_12 - temp_r0_13;
            ctx.N = (int)tmp_5 < 0;
            ctx.Z = tmp_5 == 0;
            ctx.C = temp_r0_12 >= temp_r0_13;
            ctx.V = ( int )( ( temp_r0_12 ^ temp_r0_13 ) & ( temp_r0_12 ^ tmp_5 ) ) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_14 = 10U /*0xA*/;
            ctx.N = (int)temp_r0_14 < 0;
            ctx.Z = temp_r0_14 == 0;
            ctx.R0 = temp_r0_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012AF2;
            }
            }
            // This point is reached when the pointer is null or all four bytes are zero, so R0 is
            // 0 on both paths when GetMenuInput is entered. Whatever R0 holds after that call is
            // returned unchanged.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and the resume check passes that
            // address minus one: 0x8012AE3 becomes 0x8012AE2.
            ctx.R14 = 134294243U /*0x8012AE3*/;
            GetMenuInput(ctx);
            // If a callee started an unwind and this frame is not the resume point, the routine
            // returns at once and skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294242U))
            {
                return;
            }
L_8012AF2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_r13_2 = ctx.R13;
            // The saved return address is popped into R1, so the result in R0 is left untouched.
            ctx.R1 = Memory.Read32(temp_r13_2, 0);
            ctx.R13 = temp_r13_2 + 4;
            var lr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)lr, (lr & 1) != 0);
            // When the popped address differs from the entry one, the routine does not simply
            // return. A target from 0x8012AA2 up to, but not including, 0x8012AE6 (0x8012AA2 + 68)
            // throws JumpError, and any other target goes through Recomp.IndirectJump.
            if ((lr & 4294967294U) != temp_lr) {
                if ((lr & 4294967294U) - 134294178U /*0x8012AA2*/ < 68) {
                    throw Recomp.JumpError("GetKeyPress", 134294244U /*0x8012AE4*/, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }
    }
}
