/*
 * Runs one step of a menu dispatcher. It reserves a word on the emulated stack and passes that
 * word's address in R0 to sub_80144A4. Only when that call returns zero does it read the word back
 * and choose a state to hand to SetFriendRescueMenuState. A stored value of 8 selects state 1. A
 * value of 21 picks 86 or 87 from the low byte that sub_801CF14 returns. A value of 22 loads a
 * further word from memory, and that word's value 11 or 12, 13, or 14 selects 105, 102 or 75.
 * Every path charges emulated cycles to Scheduler and leaves through one epilogue that pops the
 * saved return address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Uses R13 as the stack pointer, R14 as the return address and R0 as the argument and
        /// result register, with N, Z, C and V standing in for the processor flags. The caller's
        /// R13 must point at emulated memory with two writable words just below it.
        /// </summary>
        public static void sub_80350F4(RecompContext ctx)
        {
            // Keeps the caller's return address with its low bit cleared, so that the epilogue can
            // tell a plain return from a different target once the saved word is popped.
            uint r14_old = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending events are serviced only here, at entry. The branch and call costs added
            // later in the body are never compared with NextEvent inside this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint returnAddress = ctx.R13;
            // Pushes R14 into the word just below the caller's stack pointer, and the second
            // decrement reserves one more word. For example, with R13 = 0x03007F00 the return
            // address lands at 0x03007EFC and the local word at 0x03007EF8.
            Memory.Write32(returnAddress - 4, ctx.R14);
            ctx.R13 = returnAddress - 4;
            ctx.R13 -= 4;
            // R0 becomes the address of that local word, so sub_80144A4 gets a slot it can fill,
            // and block_2 later reads the value back from the same address.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume label's value plus one, so its low bit is set. If the callee
            // unwinds, TryResumeAt decides whether execution re-enters at the label or this method
            // returns at once, skipping the rest of the body and the epilogue.
            ctx.R14 = 134435071; {
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435070)) goto ret134435070; return; }
            }
        ret134435070:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Tests the call's result against zero. Only a zero result goes on to inspect the
            // local word; any other value goes straight to the epilogue and leaves the menu state
            // untouched.
            uint value134435072 = ctx.R0;
            uint minuend134435072 = 0;
            uint result134435072 = value134435072 - minuend134435072;
            ctx.N = (int)result134435072 < 0;
            ctx.Z = result134435072 == 0;
            ctx.C = value134435072 >= minuend134435072;
            ctx.V = (int)((value134435072 ^ minuend134435072) & (value134435072 ^ result134435072)) < 0;
            if (ctx.Z) goto block_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        // Reached only when the local word equals 22. It loads a word from a fixed address, adds
        // 1316, and loads the word at that sum; the later comparisons test that second value.
        block_0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 33796924U;
            ctx.R0 = Loads.Word(ctx.R0, 406853696U);
            ctx.R1 = 1316;
            ctx.R0 += ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 3490631694U);
            uint value134435118 = ctx.R0;
            uint minuend134435118 = 13;
            uint result134435118 = value134435118 - minuend134435118;
            ctx.Z = result134435118 == 0;
            ctx.C = value134435118 >= minuend134435118;
            ctx.V = (int)((value134435118 ^ minuend134435118) & (value134435118 ^ result134435118)) < 0;
            // Unsigned ladder on the loaded value: 13 goes to state 102, anything below 13 goes to
            // block_8, 14 goes to state 75, and any value of 15 or more reaches block_4 with no
            // state change.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_9; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435122 = ctx.R0;
            uint minuend134435122 = 13;
            uint result134435122 = value134435122 - minuend134435122;
            ctx.Z = result134435122 == 0;
            ctx.C = value134435122 >= minuend134435122;
            // Z cannot be set here because 13 was taken above, so only a value below 13 branches.
            // For example, 12 - 13 wraps to 0xFFFFFFFF, which clears C.
            if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_8; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435134 = ctx.R0;
            uint minuend134435134 = 14;
            uint result134435134 = value134435134 - minuend134435134;
            ctx.N = (int)result134435134 < 0;
            ctx.Z = result134435134 == 0;
            ctx.C = value134435134 >= minuend134435134;
            ctx.V = (int)((value134435134 ^ minuend134435134) & (value134435134 ^ result134435134)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_11; }
        // Shared exit for paths that made a state call or matched no case. It only adds a branch
        // cost before the epilogue.
        block_4: // fallthrough
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        // Reads the word that sub_80144A4 left in the local slot and dispatches on it: 21 goes to
        // block_6, signed values above 21 go to block_7, 8 goes to block_1, and anything else goes
        // to block_4.
        block_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 3490172935U);
            uint value134435096 = ctx.R0;
            uint minuend134435096 = 21;
            uint result134435096 = value134435096 - minuend134435096;
            ctx.Z = result134435096 == 0;
            ctx.C = value134435096 >= minuend134435096;
            ctx.V = (int)((value134435096 ^ minuend134435096) & (value134435096 ^ result134435096)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_6; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435106 = ctx.R0;
            uint minuend134435106 = 21;
            uint result134435106 = value134435106 - minuend134435106;
            ctx.N = (int)result134435106 < 0;
            ctx.Z = result134435106 == 0;
            ctx.V = (int)((value134435106 ^ minuend134435106) & (value134435106 ^ result134435106)) < 0;
            // Signed greater-than test (Z clear and N equal to V). For example, 22 - 21 = 1 leaves
            // N and V both false, so 22 goes on to block_7.
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_7; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435112 = ctx.R0;
            uint minuend134435112 = 8;
            uint result134435112 = value134435112 - minuend134435112;
            ctx.N = (int)result134435112 < 0;
            ctx.Z = result134435112 == 0;
            ctx.C = value134435112 >= minuend134435112;
            ctx.V = (int)((value134435112 ^ minuend134435112) & (value134435112 ^ result134435112)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_1; }
            goto block_4;
        // Only exactly 22 continues to the memory lookup in block_0; other values above 21 change
        // nothing.
        block_7:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435126 = ctx.R0;
            uint minuend134435126 = 22;
            uint result134435126 = value134435126 - minuend134435126;
            ctx.N = (int)result134435126 < 0;
            ctx.Z = result134435126 == 0;
            ctx.C = value134435126 >= minuend134435126;
            ctx.V = (int)((value134435126 ^ minuend134435126) & (value134435126 ^ result134435126)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_0; }
            goto block_4;
        // Value 21: calls sub_801CF14 with R0 = 0, and its result decides between the two states
        // that follow.
        block_6:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435103; {
                Funcs.sub_801CF14(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435102)) goto ret134435102; return; }
            }
        ret134435102:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so a zero low byte
            // selects state 87 and anything else selects 86. For example, a result of 0x100
            // becomes 0 after the shift and selects 87.
            ctx.R0 <<= 24;
            uint value134435110 = ctx.R0;
            uint minuend134435110 = 0;
            uint result134435110 = value134435110 - minuend134435110;
            ctx.Z = result134435110 == 0;
            ctx.C = value134435110 >= minuend134435110;
            ctx.V = (int)((value134435110 ^ minuend134435110) & (value134435110 ^ result134435110)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_10; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Each state call puts the state number in R0 first. The N and Z updates mirror the
            // move's flag effects and are not read before the call.
            ctx.R0 = 86;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435115; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435114)) goto ret134435114; return; }
            }
        ret134435114:
            goto block_4;
        block_10:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 87;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435123; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435122)) goto ret134435122; return; }
            }
        ret134435122:
            goto block_4;
        block_9:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 102;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435175; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435174)) goto ret134435174; return; }
            }
        ret134435174:
            goto block_4;
        // Holds only values below 13. Values below 11 branch directly to block_3 and skip
        // block_4's cycle charge, while 11 and 12 both select state 105.
        block_8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435130 = ctx.R0;
            uint minuend134435130 = 11;
            uint result134435130 = value134435130 - minuend134435130;
            ctx.N = (int)result134435130 < 0;
            ctx.Z = result134435130 == 0;
            ctx.C = value134435130 >= minuend134435130;
            ctx.V = (int)((value134435130 ^ minuend134435130) & (value134435130 ^ result134435130)) < 0;
            if (!ctx.C) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_3; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 105;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435167; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435166)) goto ret134435166; return; }
            }
        ret134435166:
            goto block_4;
        block_11:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 75;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435183; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435182)) goto ret134435182; return; }
            }
        ret134435182:
            goto block_4;
        // Value 8: sets state 1, then falls straight into the epilogue instead of passing through
        // block_4, so this path omits that block's cycle charge.
        block_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435191; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435190)) goto ret134435190; return; }
            }
        ret134435190:
        block_3: // fallthrough
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Epilogue: drops the local word, pops the saved return address into R0, and leaves
            // R13 at its value on entry.
            ctx.R13 += 4;
            uint pop134435194SP = ctx.R13;
            uint address134435194 = pop134435194SP;
            ctx.R0 = Memory.Read32(address134435194, 0xB500B500);
            ctx.R13 = pop134435194SP + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A popped address equal to the entry R14, ignoring the low bit, is a normal return
            // and ends the method here. Any other target is either rejected or tail-called through
            // IndirectJump.
            if ((jumpTarget & ~1U) != r14_old) {
                // Unsigned subtraction turns this into a window check. Addresses from 0x080350F6
                // up to, but not including, 0x0803517C give a difference below 134 and throw.
                // Lower addresses wrap to a huge value and pass; for example, 0x08000000 -
                // 0x080350F6 = 0xFFFCAF0A.
                if (((jumpTarget & ~1U) - 0x080350F6 < 134)) { throw Recomp.JumpError("sub_80350F4", 0x0803517A, jumpTarget); } // Tail call the target function.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
