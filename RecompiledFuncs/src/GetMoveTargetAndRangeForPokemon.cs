/*
 * Emulates a Thumb routine that takes three arguments in R0, R1 and R2 and returns a value in R0.
 * It first saves R4, R5 and LR on the emulated stack. If the halfword at R1+2 is 237, R2 is zero
 * and MonsterIsType(R0, 14) returns a zero low byte, the result is 115. In every other case it
 * calls GetMoveTargetAndRange(R1, R2) and sign-extends that call's 16-bit result. Cycles are
 * charged for each fetch, and each call checks for unwinding before execution continues here.
 */
using System;
using System.Numerics;
using System.Runtime;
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

public static partial class Funcs {
    public static partial class Original {
        public static void GetMoveTargetAndRangeForPokemon(LibRecomp.RecompContext ctx) {
            // Keeps the caller's return address with the Thumb bit cleared, so the epilogue can
            // tell a normal return from a changed one.
            uint before_rpc = ctx.R14 & ~(uint)1;
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Push {R4, R5, LR}: the lowest register goes to the lowest address, at SP-12.
            // SequentialSaving refunds cycles for the three back-to-back stores.
            uint var_R13 = ctx.R13;
            uint var_R13_after = var_R13 - 12;
            Write32(var_R13_after, ctx.R4);
            Write32(var_R13_after + 4, ctx.R5);
            Write32(var_R13_after + 8, ctx.R14);
            Cycles -= SequentialSaving(var_R13_after, 3);
            ctx.R13 = var_R13 - 12;
            // R4 and R5 are callee-saved, so they keep the second and third arguments across the
            // calls below.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = Halfword(ctx.R4 + 2, 0xD10AD10A);
            // Any value other than 237 goes straight to the general path.
            uint shift_temp_r0 = ctx.R0 - (uint)237;
            ctx.Z = shift_temp_r0 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto lab_LABEL_8009e6a;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint var_r5 = ctx.R5;
            ctx.Z = var_r5 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto lab_LABEL_8009e6a;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Adding zero is a flag-setting move of the first argument into R0. R1 = 14 is the
            // second argument.
            uint var_r3 = ctx.R3;
            uint var_zr0 = 0;
            uint result_r0 = var_r3 + var_zr0;
            ctx.C = result_r0 < var_r3;
            ctx.V = (int)((var_r3 ^ result_r0) & (var_zr0 ^ result_r0)) < 0;
            ctx.R0 = result_r0;
            uint var_r1_4 = 14;
            ctx.N = (int)var_r1_4 < 0;
            ctx.Z = var_r1_4 == 0;
            ctx.R1 = var_r1_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // LR holds the resume address with the Thumb bit set. If the callee is unwinding,
            // TryResumeAt decides whether execution continues here.
            ctx.R14 = 0x807CD7F;
            MonsterIsType(ctx);
            if (IsUnwinding && !TryResumeAt(0x807CD7E)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte, so a return of 0x100 counts as zero and
            // takes the 115 path.
            ctx.R0 = ctx.R0 << 24;
            uint var_r0 = ctx.R0;
            uint var_zr0_2 = 0;
            uint result_r0_2 = var_r0 - var_zr0_2;
            ctx.Z = result_r0_2 == 0;
            ctx.C = var_r0 >= var_zr0_2;
            ctx.V = (int)((var_r0 ^ var_zr0_2) & (var_r0 ^ result_r0_2)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto lab_LABEL_8009e6a;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint var_r0_3 = 115;
            ctx.N = (int)var_r0_3 < 0;
            ctx.Z = var_r0_3 == 0;
            ctx.R0 = var_r0_3;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
goto lab_0x8009e64;

            lab_LABEL_8009e6a:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Passes the original R1 and R2 as the two arguments.
            ctx.R0 = ctx.R4;
            uint var_r5_2 = ctx.R5;
            uint var_zr1 = 0;
            uint result_r1 = var_r5_2 + var_zr1;
            ctx.N = (int)result_r1 < 0;
            ctx.Z = result_r1 == 0;
            ctx.C = result_r1 < var_r5_2;
            ctx.V = (int)((var_r5_2 ^ result_r1) & (var_zr1 ^ result_r1)) < 0;
            ctx.R1 = result_r1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CD91;
            GetMoveTargetAndRange(ctx);
            if (IsUnwinding && !TryResumeAt(0x807CD90)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Sign-extends the low halfword, so 0xFFFF becomes 0xFFFFFFFF (-1). C takes bit 15,
            // which is the last bit shifted out by the arithmetic shift.
            ctx.R0 = ctx.R0 << 16;
            uint rsb_r0 = (uint)((int)ctx.R0 >> 16);
            ctx.N = (int)rsb_r0 < 0;
            ctx.Z = rsb_r0 == 0;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = rsb_r0;
lab_0x8009e64:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint var_restore_sp = ctx.R13;
            uint var_restore_sp_after = var_restore_sp;
            // Pops R4 and R5, then pops the saved return address into R1.
            ctx.R4 = Read32(var_restore_sp_after, 0x47084708);
            ctx.R5 = Read32(var_restore_sp_after + 4, 0x47084708);
            Cycles -= SequentialSaving(var_restore_sp_after, 2);
            ctx.R13 = var_restore_sp + 8;
            uint var_restore_sp_2 = ctx.R13;
            uint var_restore_sp_2_after = var_restore_sp_2;
            ctx.R1 = Read32(var_restore_sp_2_after, 0);
            ctx.R13 = var_restore_sp_2 + 4;
            uint jump_target = ctx.R1;
            Cycles += JumpCycles(jump_target, (jump_target & 1) != 0);
            // Because the subtraction is unsigned, only targets from 0x807CD66 up to 52 bytes
            // beyond it throw. Any other changed target goes through IndirectJump.
            if ((jump_target & ~(uint)1) != before_rpc) {
                if ((jump_target & ~(uint)1) - 0x807CD66 < 52) {
                    throw JumpError("GetMoveTargetAndRangeForPokemon", 0x807CD98, jump_target); 
                }
                IndirectJump(ctx, jump_target);
            }
            return;
        }
    }
}
