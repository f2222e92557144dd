/*
 * Keeps a menu record's paging halfwords consistent in emulated memory. Each routine takes the
 * record's address in R0 and works through the RecompContext registers, the Memory and Loads
 * accessors and the Scheduler cycle counter. MenuUpdatePagesData divides the halfword at +34 by
 * the one at +28 (setting +28 to 1 when it reads zero) and rounds up into +32. It then clamps +30
 * below that, derives +26 and clamps +24 below it, and fills +4, +6, +12 and +14 from a 72-byte
 * entry chosen by the word at +0. MenuScrollRight and MenuScrollLeft step +30 by one with
 * wrap-around, then hand the same record to Funcs.MenuUpdatePagesData.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        
        // Original: MenuUpdatePagesData
        public static void MenuUpdatePagesData(RecompContext ctx) {
            // Captured before the nested calls overwrite R14, with the Thumb bit cleared. At exit,
            // the popped return address is compared with it to choose between simply falling out
            // of the method and going through Recomp.IndirectJump.
            uint jumpTarget_3 = ctx.R14 & ~1u; // Return to indirect caller
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 5, 0, 4);
            // This is the only point in this routine where pending scheduler events are serviced,
            // once the cycles charged so far reach Scheduler.NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as four consecutive words below R13, lowest address first,
            // and lowers R13 by 16. The epilogue reads the same layout back, with the saved R14
            // word returning as R0.
            uint tmp_0 = ctx.R13;
            uint tmp_1 = tmp_0 - 16;
            Memory.Write32(tmp_1, ctx.R4);
            Memory.Write32(tmp_1 + 4, ctx.R5);
            Memory.Write32(tmp_1 + 8, ctx.R6);
            Memory.Write32(tmp_1 + 12, ctx.R14);
            // Subtracts whatever CPUTiming.SequentialSaving reports for the four-word burst just
            // written.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_1, 4);
            ctx.R13 = tmp_0 - 16;
            // From here R4 holds the record address; every halfword offset below is relative to
            // it.
            ctx.R4 = ctx.R0;
            // R6 becomes a fixed base plus 72 times the word at +0. R1<<3 plus R1 gives 9*R1, and
            // the second shift by 3 gives 72*R1, so index 2 lands 144 bytes past the base.
            ctx.R1 = Loads.Word(ctx.R4 + 0u, 406853696u);
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = 33715056u;
            ctx.R6 = ctx.R0 + ctx.R1;
            // R1 keeps the unsigned value at +28 while R0 holds its sign-extended copy for the
            // zero test. On zero, 0+1 is stored back, so the division below sees 1 instead of 0.
            ctx.R1 = Loads.Halfword(ctx.R4 + 28u, 1587568288u);
            ctx.R2 = 28u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3506557185u);
            uint compare_tmp_6 = ctx.R0;
            uint op2_7 = 0u;
            uint tmp_8 = compare_tmp_6 - op2_7;
            ctx.Z = tmp_8 == 0u;
            ctx.C = compare_tmp_6 >= op2_7;
            ctx.V = ((int)((compare_tmp_6 ^ op2_7) & (compare_tmp_6 ^ tmp_8)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint lhs_9 = ctx.R1;
                uint rhs_10 = 1u;
                uint sum_11 = lhs_9 + rhs_10;
                ctx.C = sum_11 < lhs_9;
                ctx.V = ((int)((lhs_9 ^ sum_11) & (rhs_10 ^ sum_11)) < 0);
                ctx.R0 = sum_11;
                Memory.Write16(ctx.R4 + 28u, (ushort)(ctx.R0));
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            // Computes signed +34 divided by signed +28 through __divsi3, with the dividend in R0
            // and the divisor in R1. The quotient comes back in R0, is stored at +32 and is kept
            // in R5 for the rounding step.
            ctx.R1 = 34u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            // A flag-setting move of the constant 28 into R2, so N and Z describe the constant
            // rather than the menu data.
            uint r0_14 = 28u;
            ctx.N = ((int)r0_14 < 0);
            ctx.Z = r0_14 == 0u;
            ctx.R2 = r0_14;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4186569097u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the emulated return address. If the callee is unwinding and
            // Recomp.TryResumeAt refuses this address with its low bit cleared, the routine
            // returns at once, leaving R4-R6 and R13 as they were on the emulated stack.
            ctx.R14 = 0x080139AFu;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298030u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            uint lhs_15 = ctx.R0;
            uint rhs_16 = 0u;
            uint sum_17 = lhs_15 + rhs_16;
            ctx.C = sum_17 < lhs_15;
            ctx.V = ((int)((lhs_15 ^ sum_17) & (rhs_16 ^ sum_17)) < 0);
            ctx.R5 = sum_17;
            Memory.Write16(ctx.R4 + 32u, (ushort)(ctx.R5));
            // Reruns the same operands through __modsi3. A non-zero remainder bumps +32 to
            // quotient plus 1, giving a rounded-up division: 10 over 4 gives 2 remainder 2, so +32
            // becomes 3.
            ctx.R1 = 34u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            uint r0_18 = 28u;
            ctx.N = ((int)r0_18 < 0);
            ctx.Z = r0_18 == 0u;
            ctx.R2 = r0_18;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4192729575u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080139BFu;
            Funcs.__modsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298046u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint compare_tmp_19 = ctx.R0;
            ctx.Z = compare_tmp_19 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint lhs_20 = ctx.R5;
                uint rhs_21 = 1u;
                ctx.R0 = lhs_20 + rhs_21;
                Memory.Write16(ctx.R4 + 32u, (ushort)(ctx.R0));
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 0, 3);
            // Clamps +30 to at most +32 minus 1 with a signed compare, where Z set or N != V means
            // +30 <= +32-1. R5 is first reloaded from +32 so the clamp writes R5-1 and later steps
            // see the rounded value. For example, +30 = 5 with +32 = 3 becomes 2.
            ctx.R0 = 30u;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1587568288u);
            ctx.R2 = 32u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 2351270949u);
            uint rhs_23 = 1u;
            ctx.R0 = ctx.R0 - rhs_23;
            ctx.R5 = Loads.Halfword(ctx.R4 + 32u, 3707886849u);
            uint lhs_24 = ctx.R1;
            uint rhs_25 = ctx.R0;
            uint tmp_26 = lhs_24 - rhs_25;
            ctx.N = ((int)tmp_26 < 0);
            ctx.Z = tmp_26 == 0u;
            ctx.V = ((int)((lhs_24 ^ rhs_25) & (lhs_24 ^ tmp_26)) < 0);
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint lhs_27 = ctx.R5;
                uint rhs_28 = 1u;
                ctx.R0 = lhs_27 - rhs_28;
                Memory.Write16(ctx.R4 + 30u, (ushort)(ctx.R0));
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // On the final index (+30 equal to +32 minus 1), the remainder of +34 by +28 is
            // recomputed. A non-zero remainder jumps to after_10 with that remainder in R0. Every
            // other case, including a zero remainder, falls to the load of +28 just below.
            ctx.R0 = 30u;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1587568288u);
            ctx.R2 = 32u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115767425u);
            uint rhs_29 = 1u;
            ctx.R0 = ctx.R0 - rhs_29;
            uint lhs_30 = ctx.R1;
            uint rhs_31 = ctx.R0;
            uint tmp_32 = lhs_30 - rhs_31;
            ctx.Z = tmp_32 == 0u;
            ctx.C = lhs_30 >= rhs_31;
            ctx.V = ((int)((lhs_30 ^ rhs_31) & (lhs_30 ^ tmp_32)) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 34u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                uint r0_33 = 28u;
                ctx.N = ((int)r0_33 < 0);
                ctx.Z = r0_33 == 0u;
                ctx.R2 = r0_33;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4190960076u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080139F5u;
                Funcs.__modsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298100u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint compare_tmp_34 = ctx.R0;
                ctx.Z = compare_tmp_34 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_10;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 28u, 538451992u);
        after_10:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            // Stores the chosen value in +26. Every index but the last gets +28, and the last gets
            // the remainder when there is one: 10 over 4 leaves 2 on index 2.
            Memory.Write16(ctx.R4 + 26u, (ushort)(ctx.R0));
            // Clamps +24 the same way: when signed +24 exceeds signed +26 minus 1, the unsigned
            // +26 minus 1 is written to +24.
            ctx.R0 = 24u;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1587568288u);
            ctx.R2 = 26u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115767425u);
            uint rhs_35 = 1u;
            ctx.R0 = ctx.R0 - rhs_35;
            uint lhs_36 = ctx.R1;
            uint rhs_37 = ctx.R0;
            uint tmp_38 = lhs_36 - rhs_37;
            ctx.N = ((int)tmp_38 < 0);
            ctx.Z = tmp_38 == 0u;
            ctx.V = ((int)((lhs_36 ^ rhs_37) & (lhs_36 ^ tmp_38)) < 0);
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 26u, 2199946016u);
                uint rhs_39 = 1u;
                ctx.R0 = ctx.R0 - rhs_39;
                Memory.Write16(ctx.R4 + 24u, (ushort)(ctx.R0));
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            // R1 stays 0, so the same register clears +4 and, on the fall-through path, +6.
            ctx.R1 = 0u;
            Memory.Write16(ctx.R4 + 4u, (ushort)(ctx.R1));
            // +6 becomes 16 only when the word at offset 12 of the R6 entry equals 6; otherwise it
            // becomes 0.
            ctx.R0 = Loads.Word(ctx.R6 + 12u, 3506753796u);
            uint rhs_40 = 6u;
            uint tmp_41 = ctx.R0 - rhs_40;
            ctx.Z = tmp_41 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 16u;
                Memory.Write16(ctx.R4 + 6u, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto after_16;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R4 + 6u, (ushort)(ctx.R1));
        after_16:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Sign-extends the low 16 bits of R5, the value reloaded from +32. After the left
            // shift bit 15 is already zero, so the XOR and subtraction leave the value unchanged,
            // and the arithmetic right shift by 16 restores it with its sign.
            ctx.R0 = ctx.R5 << 16;
            ctx.R0 = (uint)(((int)((ctx.R0 ^ (1u << 15)) - (1u << 15))) >> 16);
            uint lhs_42 = ctx.R0;
            uint rhs_43 = 1u;
            uint tmp_44 = lhs_42 - rhs_43;
            ctx.N = ((int)tmp_44 < 0);
            ctx.Z = tmp_44 == 0u;
            ctx.V = ((int)((lhs_42 ^ rhs_43) & (lhs_42 ^ tmp_44)) < 0);
            // When that value is greater than 1 (signed), +12 gets (entry halfword 0 + entry
            // halfword 4 - 2) << 3, so 5 and 3 give 48. A value of 1 or less stores 0.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto after_17;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
            ctx.R2 = 4u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 939669506u);
            uint lhs_45 = ctx.R0;
            uint rhs_46 = ctx.R1;
            ctx.R0 = lhs_45 + rhs_46;
            uint rhs_47 = 2u;
            ctx.R0 = ctx.R0 - rhs_47;
            ctx.R0 = ctx.R0 << 3;
        after_17:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 2, 1);
            Memory.Write16(ctx.R4 + 12u, (ushort)(ctx.R0));
            // +14 gets (signed entry halfword 2 + 1) * 8 - 2, so 3 gives 30. The flags from that
            // subtraction stay in ctx.
            ctx.R1 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 12583104u);
            uint lhs_48 = ctx.R0;
            uint rhs_49 = 1u;
            ctx.R0 = lhs_48 + rhs_49;
            ctx.R0 = ctx.R0 << 3;
            uint lhs_50 = ctx.R0;
            uint rhs_51 = 2u;
            uint tmp_52 = lhs_50 - rhs_51;
            ctx.N = ((int)tmp_52 < 0);
            ctx.Z = tmp_52 == 0u;
            ctx.C = lhs_50 >= rhs_51;
            ctx.V = ((int)((lhs_50 ^ rhs_51) & (lhs_50 ^ tmp_52)) < 0);
            ctx.R0 = tmp_52;
            Memory.Write16(ctx.R4 + 14u, (ushort)(ctx.R0));
            // Pops R4-R6 from the three words at R13 and raises R13 by 12. It then pops the saved
            // R14 word into R0 as the return target.
            uint tmp_53 = ctx.R13;
            uint tmp_54 = tmp_53;
            ctx.R4 = Memory.Read32(tmp_54, 1191200512u);
            ctx.R5 = Memory.Read32(tmp_54 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(tmp_54 + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_54, 3);
            ctx.R13 = tmp_53 + 12;
            uint tmp_55 = ctx.R13;
            uint tmp_56 = tmp_55;
            ctx.R0 = Memory.Read32(tmp_56, 3036722432u);
            ctx.R13 = tmp_55 + 4;
            uint target_in_57 = ctx.R0;
            // Charges the branch cost for the target. A target equal to the entry-time return
            // address simply ends the method. Any other target inside the 206-byte range starting
            // at the constant throws Recomp.JumpError naming this routine, and everything else is
            // dispatched by Recomp.IndirectJump.
            uint cycle_inc_58 = (uint)CPUTiming.JumpCycles(target_in_57, (target_in_57 & 1u) != 0u);
            Scheduler.Cycles += cycle_inc_58;
            if ((target_in_57 & ~1u) != jumpTarget_3) {
                if ((target_in_57 & ~1u) - 134297990u < 206) {
                    throw Recomp.JumpError("MenuUpdatePagesData", 134298194u, target_in_57);
                }
                Recomp.IndirectJump(ctx, target_in_57);
            }
        }
        
        // Original: MenuScrollRight
        public static void MenuScrollRight(RecompContext ctx) {
            // Advances +30 by one with wrap-around, then has Funcs.MenuUpdatePagesData process the
            // record. The captured return address is checked against the popped one at exit.
            uint jumpTarget_59 = ctx.R14 & ~1u; // Return to indirect caller
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Only R14 is pushed, because this routine uses just R0-R3 besides the stack.
            uint tmp_60 = ctx.R13;
            Memory.Write32(tmp_60 - 4, ctx.R14);
            ctx.R13 = tmp_60 - 4;
            // R2 holds the record address. Signed +30 is compared with signed +32 minus 1.
            ctx.R2 = ctx.R0;
            ctx.R0 = 30u;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1590714064u);
            ctx.R3 = 32u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1115767425u);
            uint rhs_61 = 1u;
            ctx.R0 = ctx.R0 - rhs_61;
            uint lhs_62 = ctx.R1;
            uint rhs_63 = ctx.R0;
            uint tmp_64 = lhs_62 - rhs_63;
            ctx.N = ((int)tmp_64 < 0);
            ctx.V = ((int)((lhs_62 ^ rhs_63) & (lhs_62 ^ tmp_64)) < 0);
            // N == V means +30 >= +32-1, so the index wraps to 0; otherwise unsigned +30 plus 1 is
            // stored. With +32 at 3, index 1 becomes 2 and index 2 becomes 0.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R2 + 30u, 3758153728u);
                uint rhs_65 = 1u;
                ctx.R0 = ctx.R0 + rhs_65;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto after_18;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
        after_18:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            Memory.Write16(ctx.R2 + 30u, (ushort)(ctx.R0));
            // Adding 0 copies the record address from R2 into R0 as the callee's argument and sets
            // all four flags from it.
            uint lhs_66 = ctx.R2;
            uint rhs_67 = 0u;
            uint sum_68 = lhs_66 + rhs_67;
            ctx.N = ((int)sum_68 < 0);
            ctx.Z = sum_68 == 0u;
            ctx.C = sum_68 < lhs_66;
            ctx.V = ((int)((lhs_66 ^ sum_68) & (rhs_67 ^ sum_68)) < 0);
            ctx.R0 = sum_68;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // If the callee is unwinding and cannot resume at this return address with its low bit
            // cleared, the routine returns before popping its saved word.
            ctx.R14 = 0x08013A77u;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298230u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved R14 word into R0 and restores R13. The exit logic matches
            // MenuUpdatePagesData, except that the JumpError range is 36 bytes.
            uint tmp_69 = ctx.R13;
            uint tmp_70 = tmp_69;
            ctx.R0 = Memory.Read32(tmp_70, 0u);
            ctx.R13 = tmp_69 + 4;
            uint target_in_71 = ctx.R0;
            uint cycle_inc_72 = (uint)CPUTiming.JumpCycles(target_in_71, (target_in_71 & 1u) != 0u);
            Scheduler.Cycles += cycle_inc_72;
            if ((target_in_71 & ~1u) != jumpTarget_59) {
                if ((target_in_71 & ~1u) - 134298198u < 36) {
                    throw Recomp.JumpError("MenuScrollRight", 134298232u, target_in_71);
                }
                Recomp.IndirectJump(ctx, target_in_71);
            }
        }
        
        // Original: MenuScrollLeft
        public static void MenuScrollLeft(RecompContext ctx) {
            // Steps +30 back by one with wrap-around before handing the record to
            // Funcs.MenuUpdatePagesData.
            uint jumpTarget_73 = ctx.R14 & ~1u; // Return to indirect caller
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint tmp_74 = ctx.R13;
            Memory.Write32(tmp_74 - 4, ctx.R14);
            ctx.R13 = tmp_74 - 4;
            // R1 holds the record address. R2 keeps unsigned +30 for the decrement, while R0 holds
            // its signed copy for the test.
            ctx.R1 = ctx.R0;
            ctx.R2 = Loads.Halfword(ctx.R1 + 30u, 1590189768u);
            ctx.R3 = 30u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3691174914u);
            uint compare_tmp_75 = ctx.R0;
            uint op2_76 = 0u;
            uint tmp_77 = compare_tmp_75 - op2_76;
            ctx.N = ((int)tmp_77 < 0);
            ctx.Z = tmp_77 == 0u;
            ctx.V = ((int)((compare_tmp_75 ^ op2_76) & (compare_tmp_75 ^ tmp_77)) < 0);
            // A positive +30 is decremented; zero or a negative value wraps to unsigned +32 minus
            // 1. With +32 at 3, index 2 becomes 1 and index 0 becomes 2.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R1 + 32u, 3758153728u);
                uint rhs_78 = 1u;
                ctx.R0 = ctx.R0 - rhs_78;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto after_19;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint rhs_79 = 1u;
            ctx.R0 = ctx.R2 - rhs_79;
        after_19:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            Memory.Write16(ctx.R1 + 30u, (ushort)(ctx.R0));
            // Adding 0 moves the record address into R0 as the argument and sets the flags from
            // it.
            uint lhs_80 = ctx.R1;
            uint rhs_81 = 0u;
            uint sum_82 = lhs_80 + rhs_81;
            ctx.N = ((int)sum_82 < 0);
            ctx.Z = sum_82 == 0u;
            ctx.C = sum_82 < lhs_80;
            ctx.V = ((int)((lhs_80 ^ sum_82) & (rhs_81 ^ sum_82)) < 0);
            ctx.R0 = sum_82;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08013A9Bu;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298266u)) {
                return;
            }
            // The epilogue is the same as in MenuScrollRight, except that the JumpError range is
            // 32 bytes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint tmp_83 = ctx.R13;
            uint tmp_84 = tmp_83;
            ctx.R0 = Memory.Read32(tmp_84, 0u);
            ctx.R13 = tmp_83 + 4;
            uint target_in_85 = ctx.R0;
            uint cycle_inc_86 = (uint)CPUTiming.JumpCycles(target_in_85, (target_in_85 & 1u) != 0u);
            Scheduler.Cycles += cycle_inc_86;
            if ((target_in_85 & ~1u) != jumpTarget_73) {
                if ((target_in_85 & ~1u) - 134298238u < 32) {
                    throw Recomp.JumpError("MenuScrollLeft", 134298268u, target_in_85);
                }
                Recomp.IndirectJump(ctx, target_in_85);
            }
        }
    }
}
