/*
 * Runs the same prologue, call to sub_80144A4 and epilogue as sub_80350F4, with a narrower
 * dispatch on the stack word that call fills. Only when the call returns zero does the stored word
 * matter. A value of 8 selects menu state 1, and 6 loads a word from memory whose value picks
 * state 105 (11 or 12), 102 (13) or 75 (14). A nonzero result, any other stored value, or a loaded
 * value outside 11 to 14 leaves the state unchanged. Each change goes through
 * SetFriendRescueMenuState with the state number in R0.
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
        /// Expects R13 to point at emulated memory with two writable words below it; R14 must hold
        /// the address the epilogue treats as a normal return.
        /// </summary>
        public static void sub_803517C(RecompContext ctx)
        {
            uint r14_old = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint returnAddress = ctx.R13;
            // Saves R14 and reserves one local word, and R0 is set to that word's address so that
            // sub_80144A4 can write into it.
            Memory.Write32(returnAddress - 4, ctx.R14);
            ctx.R13 = returnAddress - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The odd R14 value is the resume label plus one. When the callee unwinds and
            // TryResumeAt refuses, this method returns without running its epilogue.
            ctx.R14 = 134435207; {
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435206)) goto ret134435206; return; }
            }
        ret134435206:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero result goes on to read the local word; any other result exits with no state
            // change.
            uint value134435208 = ctx.R0;
            uint minuend134435208 = 0;
            uint result134435208 = value134435208 - minuend134435208;
            ctx.N = (int)result134435208 < 0;
            ctx.Z = result134435208 == 0;
            ctx.C = value134435208 >= minuend134435208;
            ctx.V = (int)((value134435208 ^ minuend134435208) & (value134435208 ^ result134435208)) < 0;
            if (ctx.Z) goto block_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        // Reached only for a stored value of 6. It reads a word at a fixed address, adds 1316, and
        // loads the word at that sum for the ladder below.
        block_0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 33796924U;
            ctx.R0 = Loads.Word(ctx.R0, 406853696U);
            ctx.R1 = 1316;
            ctx.R0 += ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 3490697231U);
            uint value134435254 = ctx.R0;
            uint minuend134435254 = 13;
            uint result134435254 = value134435254 - minuend134435254;
            ctx.Z = result134435254 == 0;
            ctx.C = value134435254 >= minuend134435254;
            ctx.V = (int)((value134435254 ^ minuend134435254) & (value134435254 ^ result134435254)) < 0;
            // 13 selects state 102. Because equality was taken here, the next test branches only
            // for values below 13.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_10; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435258 = ctx.R0;
            uint minuend134435258 = 13;
            uint result134435258 = value134435258 - minuend134435258;
            ctx.Z = result134435258 == 0;
            ctx.C = value134435258 >= minuend134435258;
            if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_8; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435270 = ctx.R0;
            uint minuend134435270 = 14;
            uint result134435270 = value134435270 - minuend134435270;
            ctx.N = (int)result134435270 < 0;
            ctx.Z = result134435270 == 0;
            ctx.C = value134435270 >= minuend134435270;
            ctx.V = (int)((value134435270 ^ minuend134435270) & (value134435270 ^ result134435270)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_11; }
        // Shared exit after a state call or an unmatched value; it adds one branch cost and goes
        // to the epilogue.
        block_6: // fallthrough
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_3;
        block_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads back the word that sub_80144A4 stored in the local slot.
            ctx.R0 = Loads.Word(ctx.R13, 3489845250U);
            uint value134435218 = ctx.R0;
            uint minuend134435218 = 6;
            uint result134435218 = value134435218 - minuend134435218;
            ctx.Z = result134435218 == 0;
            // Only Z is updated because only equality with 6 is tested; the flags are fully
            // recomputed by the compare with 8.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435222 = ctx.R0;
            uint minuend134435222 = 8;
            uint result134435222 = value134435222 - minuend134435222;
            ctx.N = (int)result134435222 < 0;
            ctx.Z = result134435222 == 0;
            ctx.C = value134435222 >= minuend134435222;
            ctx.V = (int)((value134435222 ^ minuend134435222) & (value134435222 ^ result134435222)) < 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_1; }
            goto block_6;
        // Only values below 13 get here. Values below 11 leave through block_3 directly, skipping
        // block_6's cycle charge, while 11 and 12 select state 105.
        block_8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value134435262 = ctx.R0;
            uint minuend134435262 = 11;
            uint result134435262 = value134435262 - minuend134435262;
            ctx.N = (int)result134435262 < 0;
            ctx.Z = result134435262 == 0;
            ctx.C = value134435262 >= minuend134435262;
            ctx.V = (int)((value134435262 ^ minuend134435262) & (value134435262 ^ result134435262)) < 0;
            if (!ctx.C) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_3; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 105;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435267; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435266)) goto ret134435266; return; }
            }
        ret134435266:
            goto block_6;
        block_10:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 102;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435275; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435274)) goto ret134435274; return; }
            }
        ret134435274:
            goto block_6;
        block_11:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 75;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435283; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435282)) goto ret134435282; return; }
            }
        ret134435282:
            goto block_6;
        // Value 8 sets state 1 and then falls directly into the epilogue.
        block_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134435291; {
                Funcs.SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding) { if (Recomp.TryResumeAt(134435290)) goto ret134435290; return; }
            }
        ret134435290:
        block_3: // fallthrough
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local word, pops the saved return address into R0, and restores R13 to
            // its value on entry.
            ctx.R13 += 4;
            uint pop134435294SP = ctx.R13;
            uint address134435294 = pop134435294SP;
            ctx.R0 = Memory.Read32(address134435294, 0xB500B500);
            ctx.R13 = pop134435294SP + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1U) != r14_old) {
                // Targets from 0x0803517E up to, but not including, 0x080351E0 throw a JumpError.
                // Lower addresses wrap in the unsigned subtraction and are tail-called along with
                // all higher ones.
                if (((jumpTarget & ~1U) - 0x0803517E < 98)) { throw Recomp.JumpError("sub_803517C", 0x080351DE, jumpTarget); } // Tail call the target function.
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
