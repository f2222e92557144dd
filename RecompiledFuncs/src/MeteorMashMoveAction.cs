/*
 * Five battle move handlers run as register-level routines over a shared RecompContext: arguments
 * arrive in R0 to R3, results go back in R0, and R13 is a stack in emulated memory. Each one
 * charges fetch cycles to Scheduler.Cycles before doing work, lets pending events run, saves what
 * it needs on that stack, and calls the named helpers with a return address already placed in R14.
 * After every call it checks Recomp.IsUnwinding and returns at once if resuming fails. It ends by
 * popping the saved return address and either falling back to the caller or handing the address to
 * Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 when the damaging step reported a nonzero result, else 0. In that case
        /// it may also call sub_805727C and BoostOffensiveStat, and may set a byte flag at offset
        /// 251 of the structure whose address is the word at R0+112.
        /// </summary>
        public static void MeteorMashMoveAction(RecompContext ctx) {
            // The low bit of the link value is cleared so it can be compared against the popped
            // address at exit whether or not that address carries the Thumb bit.
            uint return_address = ctx.R14 & ~1u;
            // The cycle cost is added before the event check, so an event that falls due during
            // this fetch is serviced before any register is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and the link register in ascending order below the stack
                // pointer, matching the reload order at exit. SequentialSaving refunds cycles
                // because the four stores are consecutive.
                uint is1 = ctx.R13 - 16;
                Memory.Write32(is1, ctx.R4);
                Memory.Write32(is1 + 4, ctx.R5);
                Memory.Write32(is1 + 8, ctx.R6);
                Memory.Write32(is1 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is1, 4);
            }
            ctx.R13 = ctx.R13 - 16;
            // Reserves one more word, which receives the caller's R3 as the fifth, stack-passed
            // argument to HandleDamagingMove.
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = 0;
            // 128 shifted left once gives 256, which becomes R3 for HandleDamagingMove.
            ctx.R4 = 128;
            ctx.R4 <<= 1;
            Memory.Write32(ctx.R13, ctx.R3);
            {
                // Copies R4 into R3 and sets N, Z, C and V as an add of zero would. Later blocks
                // of this shape do the same for other registers.
                uint ign = ctx.R4;
                uint ign2 = 0;
                uint sum = ign + ign2;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < ign;
                ctx.V = (int)((ign ^ sum) & (ign2 ^ sum)) < 0;
                ctx.R3 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the odd return value of the call site. TryResumeAt is given the same
            // address with bit 0 cleared, here 134581145 - 1 = 134581144.
            ctx.R14 = 134581145u;
            HandleDamagingMove(ctx);
            // When an unwind is in progress and cannot resume here, the method returns at once.
            // The stack is not popped and R0 keeps whatever the callee left.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581144u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero result skips every later step, so R6 stays 0 and the method returns 0.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R6 now holds the return value 1 and is also the byte written at offset 251
                // further down.
                ctx.R6 = 1;
                ctx.R0 = 135220688;
                ctx.R1 = 0;
                // Reads a sign-extended 16-bit value from a fixed address into R2 as the third
                // argument to sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472456233u);
                ctx.R0 = ctx.R5;
                {
                    // R0 and R1 both receive the first argument, so sub_805727C gets the same
                    // value in both slots.
                    uint ign3 = ctx.R5;
                    uint ign4 = 0;
                    uint sum2 = ign3 + ign4;
                    ctx.N = (int)sum2 < 0;
                    ctx.Z = sum2 == 0;
                    ctx.C = sum2 < ign3;
                    ctx.V = (int)((ign3 ^ sum2) & (ign4 ^ sum2)) < 0;
                    ctx.R1 = sum2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581165u;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581164u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result. A result such as
                // 0x100 therefore counts as zero and skips the boost.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                    // R4 is loaded before the call because R4 is preserved across it and is reused
                    // afterwards as the flag byte address.
                    ctx.R4 = Loads.Word(ctx.R5 + 112, 1744988162u);
                    ctx.R0 = 135293516;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R5;
                    {
                        uint ign5 = ctx.R5;
                        uint ign6 = 0;
                        uint sum3 = ign5 + ign6;
                        ctx.C = sum3 < ign5;
                        ctx.V = (int)((ign5 ^ sum3) & (ign6 ^ sum3)) < 0;
                        ctx.R1 = sum3;
                    }
                    {
                        // BoostOffensiveStat receives R0 and R1 equal to the first argument, R2
                        // the word read from a fixed address, and R3 = 1.
                        uint ign7 = 1;
                        ctx.N = (int)ign7 < 0;
                        ctx.Z = ign7 == 0;
                        ctx.R3 = ign7;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134581187u;
                    BoostOffensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581186u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Offsets the structure address in R4 by 251 to reach a single byte.
                    ctx.R4 = ctx.R4 + 251;
                    ctx.R0 = Memory.Read8(ctx.R4, 3506491648u);
                    ctx.Z = ctx.R0 == 0;
                    // The byte is written only when it reads zero, so an existing nonzero value is
                    // left as it is.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        // Stores the low byte of R6, which is 1 on this path.
                        Memory.Write8(ctx.R4, (byte)ctx.R6);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                // R6 becomes the return value: 0 when the damaging step returned zero, otherwise
                // 1.
                uint ign8 = ctx.R6;
                uint ign9 = 0;
                uint sum4 = ign8 + ign9;
                ctx.N = (int)sum4 < 0;
                ctx.Z = sum4 == 0;
                ctx.C = sum4 < ign8;
                ctx.V = (int)((ign8 ^ sum4) & (ign9 ^ sum4)) < 0;
                ctx.R0 = sum4;
            }
            // Drops the argument slot first so that R13 points at the saved R4 before the three
            // registers are reloaded.
            ctx.R13 = ctx.R13 + 4;
            {
                uint is2 = ctx.R13;
                ctx.R4 = Memory.Read32(is2, 1191724808u);
                ctx.R5 = Memory.Read32(is2 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(is2 + 8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is2, 3);
            }
            ctx.R13 = ctx.R13 + 12;
            {
                uint is3 = ctx.R13;
                // The saved link value is loaded into R1 rather than R14 and used as the exit jump
                // target.
                ctx.R1 = Memory.Read32(is3, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            uint jump_address = ctx.R1;
            // JumpCycles is told whether bit 0 of the target is set, which selects the
            // instruction-set state of the jump.
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1u) != 0u);
            if ((jump_address & ~1u) != return_address) {
                // The unsigned subtraction wraps for addresses below 134581126, so only targets
                // from 134581126 up to 134581215 raise a JumpError. Any other address that differs
                // from the caller's goes to IndirectJump.
                if ((jump_address & ~1u) - 134581126u < 90u) {
                    throw Recomp.JumpError("MeteorMashMoveAction", 134581204u, jump_address);
                }
                Recomp.IndirectJump(ctx, jump_address);
            }
        }
        /// <summary>
        /// Calls EndureStatusTarget with R1 set to the same value as R0, then always returns 1
        /// unless an unwind cut it short. Only the link register is saved.
        /// </summary>
        public static void EndureMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint is4 = ctx.R13;
                Memory.Write32(is4 - 4, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
            }
            {
                // Copies the first argument into R1 so that the callee sees it in both argument
                // registers.
                uint ign10 = ctx.R0;
                uint ign11 = 0;
                uint sum5 = ign10 + ign11;
                ctx.N = (int)sum5 < 0;
                ctx.Z = sum5 == 0;
                ctx.C = sum5 < ign10;
                ctx.V = (int)((ign10 ^ sum5) & (ign11 ^ sum5)) < 0;
                ctx.R1 = sum5;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581225u;
            EndureStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581224u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // The constant 1 is the result regardless of what EndureStatusTarget returned.
                uint ign12 = 1;
                ctx.N = (int)ign12 < 0;
                ctx.Z = ign12 == 0;
                ctx.R0 = ign12;
            }
            {
                uint is5 = ctx.R13;
                ctx.R1 = Memory.Read32(is5, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            uint jump_address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1u) != 0u);
            if ((jump_address & ~1u) != return_address) {
                // The range check covers the twelve bytes starting at 134581218. Targets there
                // throw, and other mismatched targets are dispatched indirectly.
                if ((jump_address & ~1u) - 134581218u < 12u) {
                    throw Recomp.JumpError("EndureMoveAction", 134581228u, jump_address);
                }
                Recomp.IndirectJump(ctx, jump_address);
            }
        }
        /// <summary>
        /// Passes R0 and R1 through unchanged to LowerSpeed with R2 = 1 and R3 = 1, then returns 1.
        /// Only the link register is kept on the stack.
        /// </summary>
        public static void ScaryFaceMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint is6 = ctx.R13;
                Memory.Write32(is6 - 4, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
            }
            // Both extra arguments are 1. R3 is set with flags and R2 without.
            ctx.R2 = 1;
            {
                uint ign13 = 1;
                ctx.N = (int)ign13 < 0;
                ctx.Z = ign13 == 0;
                ctx.R3 = ign13;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581243u;
            LowerSpeed(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581242u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                uint ign14 = 1;
                ctx.N = (int)ign14 < 0;
                ctx.Z = ign14 == 0;
                ctx.R0 = ign14;
            }
            {
                uint is7 = ctx.R13;
                ctx.R1 = Memory.Read32(is7, 3052451312u);
                ctx.R13 = ctx.R13 + 4;
            }
            uint jump_address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1u) != 0u);
            if ((jump_address & ~1u) != return_address) {
                // Only targets from 134581234 to 134581247 raise a JumpError.
                if ((jump_address & ~1u) - 134581234u < 14u) {
                    throw Recomp.JumpError("ScaryFaceMoveAction", 134581246u, jump_address);
                }
                Recomp.IndirectJump(ctx, jump_address);
            }
        }
        /// <summary>
        /// Follows the same shape as MeteorMashMoveAction but keeps R0 in R5 and R1 in R6, saves R7
        /// as well, and ends with ConfuseStatusTarget instead of a stat boost. Returns 1 in R7's
        /// copy when the damaging step returned nonzero, else 0.
        /// </summary>
        public static void sub_8058C00(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint is8 = ctx.R13 - 20;
                Memory.Write32(is8, ctx.R4);
                Memory.Write32(is8 + 4, ctx.R5);
                Memory.Write32(is8 + 8, ctx.R6);
                Memory.Write32(is8 + 12, ctx.R7);
                Memory.Write32(is8 + 16, ctx.R14);
                // Five registers were stored consecutively, so five sequential accesses are
                // refunded.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is8, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            // Unlike MeteorMashMoveAction, the second argument is preserved in R6 and passed on as
            // R1 to both later helpers.
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            ctx.R4 <<= 1;
            // The caller's R3 becomes the stack-passed fifth argument, while R3 itself is replaced
            // by 256.
            Memory.Write32(ctx.R13, ctx.R3);
            {
                uint ign15 = ctx.R4;
                uint ign16 = 0;
                uint sum6 = ign15 + ign16;
                ctx.N = (int)sum6 < 0;
                ctx.Z = sum6 == 0;
                ctx.C = sum6 < ign15;
                ctx.V = (int)((ign15 ^ sum6) & (ign16 ^ sum6)) < 0;
                ctx.R3 = sum6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581271u;
            HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581270u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 135220728;
                ctx.R1 = 0;
                // The same pattern as above, but reading a signed halfword from a different fixed
                // address.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
                ctx.R0 = ctx.R5;
                {
                    uint ign17 = ctx.R6;
                    uint ign18 = 0;
                    uint sum7 = ign17 + ign18;
                    ctx.N = (int)sum7 < 0;
                    ctx.Z = sum7 == 0;
                    ctx.C = sum7 < ign17;
                    ctx.V = (int)((ign17 ^ sum7) & (ign18 ^ sum7)) < 0;
                    ctx.R1 = sum7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581291u;
                sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581290u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Again only the low byte of sub_805727C's result decides whether the confusion
                // step runs.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    {
                        uint ign19 = ctx.R6;
                        uint ign20 = 0;
                        uint sum8 = ign19 + ign20;
                        ctx.C = sum8 < ign19;
                        ctx.V = (int)((ign19 ^ sum8) & (ign20 ^ sum8)) < 0;
                        ctx.R1 = sum8;
                    }
                    {
                        // ConfuseStatusTarget receives the saved first and second arguments and 0
                        // in R2.
                        uint ign21 = 0;
                        ctx.N = (int)ign21 < 0;
                        ctx.Z = ign21 == 0;
                        ctx.R2 = ign21;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134581307u;
                    ConfuseStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581306u)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                // R7 is 0 or 1 and becomes the return value in R0.
                uint ign22 = ctx.R7;
                uint ign23 = 0;
                uint sum9 = ign22 + ign23;
                ctx.N = (int)sum9 < 0;
                ctx.Z = sum9 == 0;
                ctx.C = sum9 < ign22;
                ctx.V = (int)((ign22 ^ sum9) & (ign23 ^ sum9)) < 0;
                ctx.R0 = sum9;
            }
            // Skips the argument slot, reloads four registers, then steps over them to reach the
            // saved link value.
            ctx.R13 = ctx.R13 + 4;
            {
                uint is9 = ctx.R13;
                ctx.R4 = Memory.Read32(is9, 1191724808u);
                ctx.R5 = Memory.Read32(is9 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(is9 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(is9 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is9, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            {
                uint is10 = ctx.R13;
                ctx.R1 = Memory.Read32(is10, 1308118520u);
                ctx.R13 = ctx.R13 + 4;
            }
            uint jump_address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1u) != 0u);
            if ((jump_address & ~1u) != return_address) {
                // Targets from 134581250 to 134581319 throw. The rest take the indirect path.
                if ((jump_address & ~1u) - 134581250u < 70u) {
                    throw Recomp.JumpError("sub_8058C00", 134581314u, jump_address);
                }
                Recomp.IndirectJump(ctx, jump_address);
            }
        }
        /// <summary>
        /// Computes a clamped amount from a random value and a byte of the attacker's data, passes
        /// it as R3 to sub_8055864_Async, and returns 1 if that call's R0 was nonzero, else 0.
        /// </summary>
        public static void PsywaveMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint is11 = ctx.R13 - 20;
                Memory.Write32(is11, ctx.R4);
                Memory.Write32(is11 + 4, ctx.R5);
                Memory.Write32(is11 + 8, ctx.R6);
                Memory.Write32(is11 + 12, ctx.R7);
                Memory.Write32(is11 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is11, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            ctx.R13 = ctx.R13 - 4;
            // The four incoming arguments are kept in R4, R6, R7 and R5, because R0 to R3 are
            // overwritten for DungeonRandRange.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            {
                uint ign24 = ctx.R3;
                uint ign25 = 0;
                uint sum10 = ign24 + ign25;
                ctx.V = (int)((ign24 ^ sum10) & (ign25 ^ sum10)) < 0;
                ctx.R5 = sum10;
            }
            // 192 shifted left once gives 384, with C taking the bit shifted out, which is 0 here.
            // DungeonRandRange is then called with R0 = 128 and R1 = 384.
            ctx.R1 = 192;
            {
                uint old_val = ctx.R1;
                ctx.R1 <<= 1;
                ctx.C = (old_val & 0x80000000) != 0;
            }
            {
                uint ign26 = 128;
                ctx.N = (int)ign26 < 0;
                ctx.Z = ign26 == 0;
                ctx.R0 = ign26;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134581343u;
            DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581342u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            ctx.R3 = ctx.R0;
            // Reads the word at R4+112, then the byte at offset 9 of that address, and multiplies
            // it by the random value.
            ctx.R0 = Loads.Word(ctx.R4 + 112, 1129857880u);
            ctx.R0 = Memory.Read8(ctx.R0 + 9, 671098880u);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R3 * ctx.R0;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                int result = (int)lhs - (int)rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // A negative product gets 255 added so that the arithmetic shift by 8 divides by 256
            // rounding toward zero. For example, 200 × 50 = 10000 gives 10000 >> 8 = 39.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = (uint)((int)ctx.R0 >> 8);
            {
                uint lhs = ctx.R3;
                uint rhs = 0;
                int result = (int)lhs - (int)rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Only a negative quotient is replaced with 1. A zero quotient stays 0.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint lhs = ctx.R3;
                uint rhs = 199;
                int result = (int)lhs - (int)rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Values up to 199 pass unchanged and larger ones are capped at 199. 199 itself takes
            // the first branch because Z is set.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 199;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            {
                // The caller's fourth argument goes into the stack slot, and the first three
                // arguments are restored to R0 to R2 for the call.
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R6;
                {
                    uint ign27 = ctx.R7;
                    uint ign28 = 0;
                    uint sum11 = ign27 + ign28;
                    ctx.N = (int)sum11 < 0;
                    ctx.Z = sum11 == 0;
                    ctx.C = sum11 < ign27;
                    ctx.V = (int)((ign27 ^ sum11) & (ign28 ^ sum11)) < 0;
                    ctx.R2 = sum11;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134581383u;
                sub_8055864_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134581382u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R1 = ctx.R0;
                {
                    // Computes 0 - x OR x and keeps bit 31. The result is 1 for any nonzero x,
                    // including 0x80000000 whose negation is itself, and 0 only when x is 0.
                    uint r = ctx.R1;
                    uint rhs = 0;
                    int result = (int)rhs - (int)r;
                    ctx.V = (int)((rhs ^ r) & (rhs ^ result)) < 0;
                    ctx.R0 = (uint)result;
                }
                ctx.R0 = ctx.R0 | ctx.R1;
                {
                    // A logical shift right by 31 leaves C as bit 30 of the value before the
                    // shift.
                    uint result = ctx.R0 >> 31;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (ctx.R0 & 0x40000000) != 0;
                    ctx.R0 = result;
                }
            }
            {
                // Frees the argument slot, then restores R4 to R7 in the order they were pushed.
                ctx.R13 = ctx.R13 + 4;
                uint is12 = ctx.R13;
                ctx.R4 = Memory.Read32(is12, 1191724808u);
                ctx.R5 = Memory.Read32(is12 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(is12 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(is12 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(is12, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            {
                uint is13 = ctx.R13;
                ctx.R1 = Memory.Read32(is13, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            uint jump_address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1u) != 0u);
            if ((jump_address & ~1u) != return_address) {
                // Only targets from 134581322 to 134581397 raise a JumpError. Other mismatched
                // targets are passed to IndirectJump.
                if ((jump_address & ~1u) - 134581322u < 76u) {
                    throw Recomp.JumpError("PsywaveMoveAction", 134581396u, jump_address);
                }
                Recomp.IndirectJump(ctx, jump_address);
            }
        }
    }
}
