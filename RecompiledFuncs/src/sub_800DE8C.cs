/*
 * Runs one step of a countdown kept in guest memory, working on the emulated ARM register file in
 * ctx, where R0 holds a base pointer, R13 is the stack pointer and R14 the return address. The
 * word at base+172 is the countdown. While it is nonzero, the routine only decrements it and
 * returns 1. When it is zero, sub_8009A7C is called with a 4-byte local buffer, and its low result
 * byte picks one of two paths. A nonzero byte updates words at offsets 6660–6676 from the pointer
 * stored at 33796300, clamps an accumulator and may set sixteen palette colours, then bumps the
 * word at base+168 and returns 1. A zero byte runs a fixed sequence of calls, writes a halfword to
 * 33713742, stores -1 and 0 through the pointer that sub_800F18C returns, and returns 0. The
 * prologue's pushes and the epilogue's pops must stay mirrored, and every call must be followed by
 * its unwind check.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads its argument from ctx.R0 and returns its result in ctx.R0 (1 or 0). It saves R4–R8
        /// on the guest stack and restores them on a normal exit, so the callee-saved registers
        /// look unchanged to whoever called it.
        /// </summary>
        public static void sub_800DE8C(LibRecomp.RecompContext ctx) {
            // The entry return address with its low bit cleared, compared at the end with the
            // popped address to tell a plain return from a redirected one.
            uint unique_0 = (uint)(ctx.R14) & unchecked((uint)(~1));
            // Charges cycles for the entry instructions; ROMFetch's arguments are kept exactly as
            // given.
            AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 1));
            // Handles due scheduler events before the body runs, so timed events are not delayed
            // past this point.
            if ((AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint unique_1 = (uint)(ctx.R13);
            // Makes room for the five words R4, R5, R6, R7 and R14, stored at ascending addresses
            // so the epilogue can pop them in the same order.
            uint unique_2 = (uint)((uint)(unique_1) - unchecked((uint)(20)));
            AGBModern.Memory.Write32(unique_2,ctx.R4);
            AGBModern.Memory.Write32(((uint)(unique_2) + unchecked((uint)(4))),ctx.R5);
            AGBModern.Memory.Write32(((uint)(unique_2) + unchecked((uint)(8))),ctx.R6);
            AGBModern.Memory.Write32(((uint)(unique_2) + unchecked((uint)(12))),ctx.R7);
            AGBModern.Memory.Write32(((uint)(unique_2) + unchecked((uint)(16))),ctx.R14);
            // The five stores are consecutive, so SequentialSaving takes back the cycles that a
            // burst of accesses saves.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(unique_2,5);
            ctx.R13 = ((uint)((uint)(unique_1) - unchecked((uint)(20))));
            // R8 cannot be stored directly in this sequence, so it goes through R7 and takes its
            // own 4-byte slot below the other five.
            ctx.R7 = (uint)(ctx.R8);
            uint unique_3 = (uint)(ctx.R13);
            AGBModern.Memory.Write32(((uint)(unique_3) - unchecked((uint)(4))),ctx.R7);
            ctx.R13 = ((uint)((uint)(unique_3) - unchecked((uint)(4))));
            // Reserves 20 bytes of locals: SP+0..8 hold three stack arguments for sub_8009A7C, and
            // SP+12..15 is a buffer it fills. The saved R8 then sits at SP+20.
            ctx.R13 = ((uint)((uint)(ctx.R13) - unchecked((uint)(20))));
            // R6 keeps the incoming base pointer for the whole routine; R8 becomes base+148, so
            // R8+20, R8+24 and R8+32 address base+168, base+172 and base+180.
            ctx.R6 = (uint)(ctx.R0);
            ctx.R0 = ((uint)(148));
            ctx.R0 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R6)));
            ctx.R8 = (uint)(ctx.R0);
            // Loads the countdown word at base+172 (R8+24); zero selects the full update path, and
            // any other value goes straight to the decrement.
            ctx.R4 = LibRecomp.Loads.Word((ctx.R0 + unchecked((uint)(24))), 3489714176);
            uint unique_4 = (uint)(ctx.R4);
            ctx.Z = ((uint)(unique_4) == 0);
            // Set only by the zero-result path, which returns 0 and must skip the shared
            // decrement-and-return-1 tail.
            bool finishedEarly = false;
            if ((ctx.Z)) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(5, 3, 4, 0, 1));
                // R1 receives the word at base+168, the counter that is incremented near the end
                // of the nonzero-result path.
                ctx.R1 = LibRecomp.Loads.Word((ctx.R0 + unchecked((uint)(20))), 2533398272);
                ctx.R7 = ((uint)(1));
                // Stack arguments for sub_8009A7C: SP+0 = 1, SP+4 = base+172 (the countdown's
                // address) and SP+8 = SP+12 (the buffer for two halfwords). R7 stays 1 and is
                // reused at the byte store below.
                AGBModern.Memory.Write32(ctx.R13,ctx.R7);
                ctx.R0 = (uint)(ctx.R6);
                uint unique_5 = (uint)(ctx.R0);
                uint unique_6 = ((uint)(172));
                uint unique_7 = ((uint)(uint)(unique_5) + (uint)(unique_6));
                ctx.C = ((uint)(unique_7) < (uint)(unique_5));
                ctx.V = ((int)((unique_5 ^ unique_7) & (unique_6 ^ unique_7)) < 0);
                ctx.R0 = (uint)(unique_7);
                AGBModern.Memory.Write32((ctx.R13 + unchecked((uint)(4))),ctx.R0);
                ctx.R2 = ((uint)((uint)(ctx.R13) + unchecked((uint)(12))));
                AGBModern.Memory.Write32((ctx.R13 + unchecked((uint)(8))),ctx.R2);
                // Register arguments: R0 = base+148, R1 = the word at base+168, and R2 and R3 both
                // zero.
                ctx.R0 = (uint)(ctx.R8);
                ctx.R2 = ((uint)(0));
                uint unique_8 = ((uint)(0));
                ctx.N = (((int)(unique_8)) < 0);
                ctx.Z = ((uint)(unique_8) == 0);
                ctx.R3 = (uint)(unique_8);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is given an odd return address; the address passed to TryResumeAt after the
                // call is that value minus one. Every later call follows the same pattern.
                ctx.R14 = ((uint)(134274751));
                RecompiledFuncs.Funcs.sub_8009A7C(ctx);
                // If the callee left an unwind in progress that cannot resume here, the routine
                // returns at once, before the epilogue, so the guest stack and saved registers are
                // left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134274750)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left 24 and then logically right 24 keeps only the low byte of the
                // result. For example, 511 becomes 255, while 256 becomes 0 and takes the
                // zero-result path.
                ctx.R0 = (uint)((uint)(ctx.R0) << (int)(((byte)(24))));
                ctx.R5 = (uint)((uint)((uint)(ctx.R0)) >> (int)(((byte)(24))));
                uint unique_9 = (uint)(ctx.R5);
                uint unique_10 = ((uint)(0));
                uint unique_11 = ((uint)((uint)(unique_9) - (uint)(unique_10)));
                ctx.N = (((int)(unique_11)) < 0);
                ctx.Z = ((uint)(unique_11) == 0);
                ctx.C = ((uint)(unique_9) >= (uint)(unique_10));
                ctx.V = ((int)((unique_9 ^ unique_10) & (unique_9 ^ unique_11)) < 0);
                // A nonzero low byte takes the update path; zero jumps to the sequence that ends
                // with the routine returning 0.
                if (!(ctx.Z)) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                    ctx.R0 = ((uint)((uint)(ctx.R13) + unchecked((uint)(12))));
                    ctx.R1 = ((uint)(0));
                    // Reads the first halfword, signed, that sub_8009A7C wrote at SP+12.
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(((uint)(ctx.R0) + (uint)(ctx.R1)), 3490369546);
                    uint unique_12 = (uint)(ctx.R0);
                    ctx.Z = ((uint)(unique_12) == 0);
                    if ((ctx.Z)) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += ((uint)(4) + LibRecomp.CPUTiming.ROMFetch(5, 6, 2, 4, 0));
                        ctx.R0 = (uint)(ctx.R6);
                        ctx.R0 = ((uint)((uint)(ctx.R0) + unchecked((uint)(180))));
                        // Stores 1 (R7) into the byte at base+180, the same byte read later
                        // through R8+32. A nonzero first halfword therefore makes the palette
                        // branch below run.
                        AGBModern.Memory.Write8(ctx.R0,(byte)(ctx.R7));
                        ctx.R0 = ((uint)(33796300));
                        // The word at the fixed address 33796300 is a pointer, and its offsets
                        // 6660, 6664, 6668, 6672 and 6676 are used throughout.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411113601);
                        ctx.R2 = ((uint)(6664));
                        ctx.R1 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R2)));
                        // R4 is still zero on this path, because the countdown was zero, so both
                        // the word at +6664 and the word at +6668 are cleared.
                        AGBModern.Memory.Write32(ctx.R1,ctx.R4);
                        ctx.R1 = ((uint)(6668));
                        ctx.R0 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R1)));
                        AGBModern.Memory.Write32(ctx.R0,(uint)(ctx.R4));
                    }
                    AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                    ctx.R0 = ((uint)((uint)(ctx.R13) + unchecked((uint)(12))));
                    // Reads the second halfword from SP+14; the shift pair below sign-extends it,
                    // so 65526 becomes -10.
                    ctx.R0 = LibRecomp.Loads.Halfword(((uint)(ctx.R0) + unchecked((uint)(2))), 335549440);
                    ctx.R0 = ((uint)((uint)(ctx.R0) << (int)(((byte)(16)))));
                    ctx.R0 = ((uint)((int)(ctx.R0) >> (int)(((byte)(16)))));
                    uint unique_13 = (uint)(ctx.R0);
                    ctx.Z = ((uint)(unique_13) == 0);
                    if ((ctx.Z)) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A second halfword equal to 99 resets: +6664 becomes 3100 and +6668
                        // becomes R4, which is zero.
                        uint unique_14 = (uint)((uint)(ctx.R0) - unchecked((uint)(99)));
                        ctx.Z = ((uint)(unique_14) == 0);
                        if (!(ctx.Z)) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint unique_15 = (uint)(ctx.R0);
                            uint unique_16 = ((uint)(0));
                            uint unique_17 = ((uint)((uint)(unique_15) - (uint)(unique_16)));
                            ctx.N = (((int)(unique_17)) < 0);
                            ctx.Z = ((uint)(unique_17) == 0);
                            ctx.V = ((int)((unique_15 ^ unique_16) & (unique_15 ^ unique_17)) < 0);
                            if ((ctx.Z || (ctx.N != ctx.V))) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += ((uint)(6) + LibRecomp.CPUTiming.ROMFetch(6, 4, 4, 4, 3));
                                ctx.R0 = ((uint)(33796300));
                                // Negative case: +6664 is set to 3100 and +6668 gets 3100 divided
                                // by the halfword. For -10 that is -310.
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 404822049);
                                ctx.R0 = ((uint)(6664));
                                ctx.R1 = ((uint)((uint)(ctx.R4) + (uint)(ctx.R0)));
                                ctx.R0 = ((uint)(3100));
                                AGBModern.Memory.Write32(ctx.R1,ctx.R0);
                                ctx.R1 = ((uint)(6668));
                                uint unique_53 = (uint)(ctx.R4);
                                uint unique_54 = (uint)(ctx.R1);
                                uint unique_55 = ((uint)((uint)(unique_53) + (uint)(unique_54)));
                                ctx.C = ((uint)(unique_55) < (uint)(unique_53));
                                ctx.V = ((int)((unique_53 ^ unique_55) & (unique_54 ^ unique_55)) < 0);
                                ctx.R4 = (uint)(unique_55);
                                ctx.R1 = ((uint)((uint)(ctx.R13) + unchecked((uint)(12))));
                                uint unique_56 = ((uint)(2));
                                ctx.N = (((int)(unique_56)) < 0);
                                ctx.Z = ((uint)(unique_56) == 0);
                                ctx.R2 = (uint)(unique_56);
                                ctx.R1 = LibRecomp.Loads.SignedHalfword(((uint)(ctx.R1) + (uint)(ctx.R2)), 4272684715);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(134274923));
                                RecompiledFuncs.Funcs.__divsi3(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134274922)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                // R4 was advanced to base+6668 before the call; the code relies on
                                // the callee leaving R4 as it was.
                                AGBModern.Memory.Write32(ctx.R4,(uint)(ctx.R0));
                            } else {
                                // Positive case: 3100 divided by the halfword goes into both +6664
                                // and +6668. For 10, both become 310.
                                AGBModern.Scheduler.Cycles += ((uint)(6) + LibRecomp.CPUTiming.ROMFetch(6, 4, 4, 3, 3));
                                ctx.R0 = ((uint)(33796300));
                                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 405084197);
                                ctx.R0 = ((uint)(6664));
                                // R5 holds the address of +6664 across the call, so its earlier
                                // value (the low result byte) is lost on this branch. It is not
                                // needed again on this path.
                                ctx.R5 = ((uint)((uint)(ctx.R4) + (uint)(ctx.R0)));
                                ctx.R1 = ((uint)(6668));
                                uint unique_18 = (uint)(ctx.R4);
                                uint unique_19 = (uint)(ctx.R1);
                                uint unique_20 = ((uint)((uint)(unique_18) + (uint)(unique_19)));
                                ctx.C = ((uint)(unique_20) < (uint)(unique_18));
                                ctx.V = ((int)((unique_18 ^ unique_20) & (unique_19 ^ unique_20)) < 0);
                                ctx.R4 = (uint)(unique_20);
                                ctx.R0 = ((uint)((uint)(ctx.R13) + unchecked((uint)(12))));
                                uint unique_21 = ((uint)(2));
                                ctx.N = (((int)(unique_21)) < 0);
                                ctx.Z = ((uint)(unique_21) == 0);
                                ctx.R2 = (uint)(unique_21);
                                ctx.R1 = LibRecomp.Loads.SignedHalfword(((uint)(ctx.R0) + (uint)(ctx.R2)), 4037210274);
                                ctx.R0 = ((uint)(3100));
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(134274873));
                                RecompiledFuncs.Funcs.__divsi3(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134274872)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                                AGBModern.Memory.Write32(ctx.R4,(uint)(ctx.R0));
                                AGBModern.Memory.Write32(ctx.R5,(uint)(ctx.R0));
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += ((uint)(5) + LibRecomp.CPUTiming.ROMFetch(4, 5, 3, 4, 2));
                            ctx.R0 = ((uint)(33796300));
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406984770);
                            ctx.R1 = ((uint)(6664));
                            ctx.R2 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R1)));
                            ctx.R1 = ((uint)(3100));
                            AGBModern.Memory.Write32(ctx.R2,ctx.R1);
                            ctx.R2 = ((uint)(6668));
                            ctx.R0 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R2)));
                            AGBModern.Memory.Write32(ctx.R0,(uint)(ctx.R4));
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                    ctx.R0 = (uint)(ctx.R8);
                    ctx.R0 = ((uint)((uint)(ctx.R0) + unchecked((uint)(32))));
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506491648);
                    uint unique_22 = (uint)(ctx.R0);
                    ctx.Z = ((uint)(unique_22) == 0);
                    if (!(ctx.Z)) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += ((uint)(4) + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2));
                        ctx.R0 = ((uint)(33796300));
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 411572360);
                        ctx.R2 = ((uint)(6660));
                        ctx.R0 = ((uint)((uint)(ctx.R1) + (uint)(ctx.R2)));
                        // The word at +6660 selects the mode: 0 sets colours one by one, 1 does a
                        // block call to sub_809971C, and any other value does neither.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3491287064);
                        uint unique_23 = (uint)(ctx.R0);
                        ctx.Z = ((uint)(unique_23) == 0);
                        if ((ctx.Z)) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ((uint)(2) + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2));
                            ctx.R2 = ((uint)(6664));
                            uint unique_29 = (uint)(ctx.R1);
                            uint unique_30 = (uint)(ctx.R2);
                            uint unique_31 = ((uint)((uint)(unique_29) + (uint)(unique_30)));
                            ctx.C = ((uint)(unique_31) < (uint)(unique_29));
                            ctx.V = ((int)((unique_29 ^ unique_31) & (unique_30 ^ unique_31)) < 0);
                            ctx.R0 = (uint)(unique_31);
                            // Dividend is the word at +6664, divisor 100; for 3100 the quotient is
                            // 31. R7 keeps the quotient for every loop iteration.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4037210274);
                            uint unique_32 = ((uint)(100));
                            ctx.N = (((int)(unique_32)) < 0);
                            ctx.Z = ((uint)(unique_32) == 0);
                            ctx.R1 = (uint)(unique_32);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = ((uint)(134275013));
                            RecompiledFuncs.Funcs.__divsi3(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275012)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R7 = (uint)(ctx.R0);
                            ctx.R4 = ((uint)(0));
                            // From here R6 points at base+184 instead of the base. This is
                            // harmless, because R6 is not read again as the base before the
                            // epilogue restores it.
                            ctx.R6 = ((uint)((uint)(ctx.R6) + unchecked((uint)(184))));
                            ctx.R5 = ((uint)(224));
                            // 224 shifted left by 2 gives 896, the starting byte offset into the
                            // colour table; it is the same as 224 entries of 4 bytes.
                            ctx.R5 = ((uint)((uint)(ctx.R5) << (int)(((byte)(2)))));
                            // R4 counts 0 to 15, so sixteen calls are made, and each handles
                            // pending events first because the loop has no other exit.
                            while (true) {
                                AGBModern.Scheduler.Cycles += ((uint)(3) + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 2, 1));
                                if ((AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)) {
                                    LibRecomp.Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = (uint)(ctx.R4);
                                ctx.R0 = ((uint)((uint)(ctx.R0) + unchecked((uint)(224))));
                                // The pointer chain word[word[word[base+184]+4]+16] is read again
                                // on every pass rather than cached, so changes made by the callee
                                // are picked up.
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 1762224393);
                                ctx.R1 = LibRecomp.Loads.Word((ctx.R1 + unchecked((uint)(4))), 424221001);
                                ctx.R1 = LibRecomp.Loads.Word((ctx.R1 + unchecked((uint)(16))), 473570362);
                                ctx.R1 = ((uint)((uint)(ctx.R1) + (uint)(ctx.R5)));
                                uint unique_33 = (uint)(ctx.R7);
                                uint unique_34 = ((uint)(0));
                                uint unique_35 = ((uint)((uint)(unique_33) + (uint)(unique_34)));
                                ctx.C = ((uint)(unique_35) < (uint)(unique_33));
                                ctx.V = ((int)((unique_33 ^ unique_35) & (unique_34 ^ unique_35)) < 0);
                                // Arguments per call: R0 = 224+i, R1 = table+896+4i, R2 = the
                                // quotient, R3 = 0. For i = 2 that is R0 = 226 and R1 = table+904.
                                ctx.R2 = (uint)(unique_35);
                                uint unique_36 = ((uint)(0));
                                ctx.N = (((int)(unique_36)) < 0);
                                ctx.Z = ((uint)(unique_36) == 0);
                                ctx.R3 = (uint)(unique_36);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(134275043));
                                RecompiledFuncs.Funcs.SetBGPaletteBufferColorRGB(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275042)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R5 = (uint)((uint)(ctx.R5) + unchecked((uint)(4)));
                                ctx.R4 = (uint)((uint)(ctx.R4) + unchecked((uint)(1)));
                                uint unique_37 = (uint)(ctx.R4);
                                uint unique_38 = ((uint)(15));
                                uint unique_39 = ((uint)((uint)(unique_37) - (uint)(unique_38)));
                                ctx.N = (((int)(unique_39)) < 0);
                                ctx.Z = ((uint)(unique_39) == 0);
                                ctx.V = ((int)((unique_37 ^ unique_38) & (unique_37 ^ unique_39)) < 0);
                                // Exits once R4 exceeds 15 as a signed value, after the call for
                                // R4 = 15.
                                if ((!ctx.Z && (ctx.N == ctx.V))) break;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only the value 1 takes the block call; every other nonzero value
                            // falls through with only the cycle charge.
                            uint unique_24 = (uint)((uint)(ctx.R0) - unchecked((uint)(1)));
                            ctx.Z = ((uint)(unique_24) == 0);
                            if (!(ctx.Z)) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += ((uint)(3) + LibRecomp.CPUTiming.ROMFetch(8, 0, 1, 2, 1));
                                ctx.R0 = (uint)(ctx.R6);
                                ctx.R0 = ((uint)((uint)(ctx.R0) + unchecked((uint)(184))));
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1761700097);
                                ctx.R0 = LibRecomp.Loads.Word((ctx.R0 + unchecked((uint)(4))), 551559392);
                                ctx.R1 = LibRecomp.Loads.Word((ctx.R0 + unchecked((uint)(16))), 8388736);
                                ctx.R0 = ((uint)(224));
                                // Same table base and 896 offset as the loop; here R0 = 224 and R2
                                // = 16 are passed together, covering the same sixteen entries in
                                // one call.
                                ctx.R0 = ((uint)((uint)(ctx.R0) << (int)(((byte)(2)))));
                                uint unique_25 = (uint)(ctx.R1);
                                uint unique_26 = (uint)(ctx.R0);
                                uint unique_27 = ((uint)((uint)(unique_25) + (uint)(unique_26)));
                                ctx.C = ((uint)(unique_27) < (uint)(unique_25));
                                ctx.V = ((int)((unique_25 ^ unique_27) & (unique_26 ^ unique_27)) < 0);
                                ctx.R1 = (uint)(unique_27);
                                ctx.R0 = ((uint)(224));
                                uint unique_28 = ((uint)(16));
                                ctx.N = (((int)(unique_28)) < 0);
                                ctx.Z = ((uint)(unique_28) == 0);
                                ctx.R2 = (uint)(unique_28);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = ((uint)(134274979));
                                RecompiledFuncs.Funcs.sub_809971C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134274978)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // Always writes the halfword 2570 to 33713742 on this path. The other path
                        // writes a value loaded from +6676 to the same address.
                        AGBModern.Scheduler.Cycles += ((uint)(7) + LibRecomp.CPUTiming.ROMFetch(7, 6, 4, 5, 2));
                        ctx.R1 = ((uint)(33713742));
                        ctx.R2 = ((uint)(2570));
                        ctx.R0 = (uint)(ctx.R2);
                        AGBModern.Memory.Write16(ctx.R1,(ushort)(ctx.R0));
                        ctx.R0 = ((uint)(33796300));
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406984770);
                        ctx.R1 = ((uint)(6664));
                        ctx.R2 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R1)));
                        ctx.R1 = ((uint)((uint)(ctx.R1) + unchecked((uint)(4))));
                        // R2 addresses +6664 and R0 addresses +6668 (6664+4), so the next lines
                        // add the +6668 word into the +6664 word.
                        ctx.R0 = ((uint)((uint)(ctx.R0) + (uint)(ctx.R1)));
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 403249161);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1611751441);
                        ctx.R1 = ((uint)((uint)(ctx.R1) + (uint)(ctx.R0)));
                        // The sum is stored first and clamped afterwards, so +6664 ends in the
                        // range 0..3100. For example, 3000+310 gives 3310, clamped to 3100, and
                        // 50-310 gives -260, clamped to 0.
                        AGBModern.Memory.Write32(ctx.R2,(uint)(ctx.R1));
                        uint unique_40 = (uint)(ctx.R1);
                        uint unique_41 = ((uint)(0));
                        uint unique_42 = ((uint)((uint)(unique_40) - (uint)(unique_41)));
                        ctx.N = (((int)(unique_42)) < 0);
                        ctx.V = ((int)((unique_40 ^ unique_41) & (unique_40 ^ unique_42)) < 0);
                        // N==V after subtracting zero means the sum is not negative; a negative
                        // sum goes to the else branch and is replaced by 0.
                        if ((ctx.N == ctx.V)) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1));
                            ctx.R0 = ((uint)(3100));
                            uint unique_43 = (uint)(ctx.R1);
                            uint unique_44 = (uint)(ctx.R0);
                            uint unique_45 = ((uint)((uint)(unique_43) - (uint)(unique_44)));
                            ctx.N = (((int)(unique_45)) < 0);
                            ctx.Z = ((uint)(unique_45) == 0);
                            ctx.V = ((int)((unique_43 ^ unique_44) & (unique_43 ^ unique_45)) < 0);
                            // A sum of at most 3100 is left as stored; only larger sums are
                            // overwritten with 3100.
                            if ((ctx.Z || (ctx.N != ctx.V))) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                AGBModern.Memory.Write32(ctx.R2,(uint)(ctx.R0));
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            ctx.R0 = ((uint)(0));
                            AGBModern.Memory.Write32(ctx.R2,(uint)(ctx.R0));
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1));
                    ctx.R1 = (uint)(ctx.R8);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1 + unchecked((uint)(20))), 1632133448);
                    // Increments the word at base+168, the same value passed to sub_8009A7C in R1,
                    // so the next call sees the new count.
                    ctx.R0 = ((uint)((uint)(ctx.R0) + unchecked((uint)(1))));
                    AGBModern.Memory.Write32((ctx.R1 + unchecked((uint)(20))),ctx.R0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((uint)(134275125));
                    RecompiledFuncs.Funcs.sub_8009BE4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275124)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Passes the base pointer in R0 to sub_800DCA8; adding zero only updates the
                    // flags, which nothing later reads.
                    uint unique_57 = (uint)(ctx.R6);
                    uint unique_58 = ((uint)(0));
                    uint unique_59 = ((uint)((uint)(unique_57) + (uint)(unique_58)));
                    ctx.N = (((int)(unique_59)) < 0);
                    ctx.Z = ((uint)(unique_59) == 0);
                    ctx.C = ((uint)(unique_59) < (uint)(unique_57));
                    ctx.V = ((int)((unique_57 ^ unique_59) & (unique_58 ^ unique_59)) < 0);
                    ctx.R0 = (uint)(unique_59);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((uint)(134275131));
                    RecompiledFuncs.Funcs.sub_800DCA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275130)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((uint)(134275135));
                    RecompiledFuncs.Funcs.GetMainLoopsUnk(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275134)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint unique_60 = (uint)(ctx.R0);
                    uint unique_61 = ((uint)(1));
                    uint unique_62 = ((uint)((uint)(unique_60) - (uint)(unique_61)));
                    ctx.N = (((int)(unique_62)) < 0);
                    ctx.Z = ((uint)(unique_62) == 0);
                    ctx.C = ((uint)(unique_60) >= (uint)(unique_61));
                    ctx.V = ((int)((unique_60 ^ unique_61) & (unique_60 ^ unique_62)) < 0);
                    // Only a return of exactly 1 from GetMainLoopsUnk runs the three calls below.
                    if (!(ctx.Z)) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = ((uint)(134275143));
                        RecompiledFuncs.Funcs.LoadDungeonMapPalette(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275142)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ((uint)(0));
                        uint unique_63 = ((uint)(0));
                        ctx.N = (((int)(unique_63)) < 0);
                        ctx.Z = ((uint)(unique_63) == 0);
                        ctx.R1 = (uint)(unique_63);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = ((uint)(134275151));
                        RecompiledFuncs.Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275150)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // 128 shifted left by 8 gives 32768, passed with R1 = 0 to sub_800CD64. C
                        // takes bit 24 of 128, which is clear, so C is false.
                        ctx.R0 = ((uint)(128));
                        uint unique_64 = (uint)((uint)(ctx.R0) << (int)(((byte)(8))));
                        ctx.C = (((uint)(ctx.R0) & unchecked((uint)(16777216))) != 0);
                        ctx.R0 = (uint)(unique_64);
                        uint unique_65 = ((uint)(0));
                        ctx.N = (((int)(unique_65)) < 0);
                        ctx.Z = ((uint)(unique_65) == 0);
                        ctx.R1 = (uint)(unique_65);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = ((uint)(134275161));
                        RecompiledFuncs.Funcs.sub_800CD64(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275160)) return;
                    }
                    AGBModern.Scheduler.Cycles += ((uint)(4) + LibRecomp.CPUTiming.ROMFetch(2, 2, 3, 2, 2));
                    ctx.R4 = ((uint)(33796300));
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 411048064);
                    ctx.R2 = ((uint)(6672));
                    uint unique_66 = (uint)(ctx.R0);
                    uint unique_67 = (uint)(ctx.R2);
                    uint unique_68 = ((uint)((uint)(unique_66) + (uint)(unique_67)));
                    ctx.N = (((int)(unique_68)) < 0);
                    ctx.Z = ((uint)(unique_68) == 0);
                    ctx.C = ((uint)(unique_68) < (uint)(unique_66));
                    ctx.V = ((int)((unique_66 ^ unique_68) & (unique_67 ^ unique_68)) < 0);
                    ctx.R0 = (uint)(unique_68);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4272029345);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((uint)(134275175));
                    RecompiledFuncs.Funcs.sub_800CDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275174)) return;
                    AGBModern.Scheduler.Cycles += ((uint)(4) + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 3, 2));
                    ctx.R1 = ((uint)(33713742));
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 411048064);
                    ctx.R2 = ((uint)(6676));
                    uint unique_69 = (uint)(ctx.R0);
                    uint unique_70 = (uint)(ctx.R2);
                    uint unique_71 = ((uint)((uint)(unique_69) + (uint)(unique_70)));
                    ctx.C = ((uint)(unique_71) < (uint)(unique_69));
                    ctx.V = ((int)((unique_69 ^ unique_71) & (unique_70 ^ unique_71)) < 0);
                    ctx.R0 = (uint)(unique_71);
                    // Copies the halfword at +6676 to 33713742, the address that the other path
                    // sets to 2570.
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 536944641);
                    AGBModern.Memory.Write16(ctx.R1,(ushort)(ctx.R0));
                    uint unique_72 = ((uint)(1));
                    ctx.N = (((int)(unique_72)) < 0);
                    ctx.Z = ((uint)(unique_72) == 0);
                    ctx.R0 = (uint)(unique_72);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((uint)(134275193));
                    RecompiledFuncs.Funcs.sub_800F18C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134275192)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                    // The R0 returned by sub_800F18C is used as a pointer: +4 gets R5, which is 0
                    // on this path, and +0 gets 0-1, that is 0xFFFFFFFF.
                    AGBModern.Memory.Write32((ctx.R0 + unchecked((uint)(4))),ctx.R5);
                    ctx.R1 = ((uint)(1));
                    uint unique_73 = (uint)(ctx.R1);
                    uint unique_74 = ((uint)(0));
                    uint unique_75 = ((uint)((uint)(unique_74) - (uint)(unique_73)));
                    ctx.C = ((uint)(unique_74) >= (uint)(unique_73));
                    ctx.V = ((int)((unique_74 ^ unique_73) & (unique_74 ^ unique_75)) < 0);
                    ctx.R1 = (uint)(unique_75);
                    AGBModern.Memory.Write32(ctx.R0,ctx.R1);
                    uint unique_76 = ((uint)(0));
                    ctx.N = (((int)(unique_76)) < 0);
                    ctx.Z = ((uint)(unique_76) == 0);
                    // This path returns 0 and sets finishedEarly so that the countdown is not
                    // decremented.
                    ctx.R0 = (uint)(unique_76);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    finishedEarly = true;
                }
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached when the countdown was nonzero, or after the nonzero-result path. It
            // decrements the word at base+172 (for example 3 becomes 2) and returns 1.
            if (!finishedEarly) {
                AGBModern.Scheduler.Cycles += ((uint)(1) + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                ctx.R2 = (uint)(ctx.R8);
                ctx.R0 = LibRecomp.Loads.Word((ctx.R2 + unchecked((uint)(24))), 1636852112);
                uint unique_77 = (uint)(ctx.R0);
                uint unique_78 = ((uint)(1));
                uint unique_79 = ((uint)((uint)(unique_77) - (uint)(unique_78)));
                ctx.C = ((uint)(unique_77) >= (uint)(unique_78));
                ctx.V = ((int)((unique_77 ^ unique_78) & (unique_77 ^ unique_79)) < 0);
                ctx.R0 = (uint)(unique_79);
                AGBModern.Memory.Write32((ctx.R2 + unchecked((uint)(24))),ctx.R0);
                uint unique_80 = ((uint)(1));
                ctx.N = (((int)(unique_80)) < 0);
                ctx.Z = ((uint)(unique_80) == 0);
                ctx.R0 = (uint)(unique_80);
            }
            AGBModern.Scheduler.Cycles += ((uint)(3) + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2));
            // Drops the 20 bytes of locals; the pops below must match the push order in the
            // prologue.
            ctx.R13 = ((uint)((uint)(ctx.R13) + unchecked((uint)(20))));
            uint unique_46 = (uint)(ctx.R13);
            uint unique_47 = (uint)(unique_46);
            ctx.R3 = AGBModern.Memory.Read32(unique_47, 3169893616);
            ctx.R13 = ((uint)((uint)(unique_46) + unchecked((uint)(4))));
            // The first popped word is the saved R8, popped into R3 and then moved, mirroring how
            // R8 was pushed through R7.
            ctx.R8 = (uint)(ctx.R3);
            uint unique_48 = (uint)(ctx.R13);
            uint unique_49 = (uint)(unique_48);
            ctx.R4 = AGBModern.Memory.Read32(unique_49, 1191724808);
            ctx.R5 = AGBModern.Memory.Read32((unique_49 + unchecked((uint)(4))), 1191724808);
            ctx.R6 = AGBModern.Memory.Read32((unique_49 + unchecked((uint)(8))), 1191724808);
            ctx.R7 = AGBModern.Memory.Read32((unique_49 + unchecked((uint)(12))), 1191724808);
            // The four pops are consecutive reads, so SequentialSaving takes back cycles as it
            // does in the prologue.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(unique_49,4);
            ctx.R13 = ((uint)((uint)(unique_48) + unchecked((uint)(16))));
            uint unique_50 = (uint)(ctx.R13);
            uint unique_51 = (uint)(unique_50);
            // The last word is the return address saved from R14. It is popped into R1, which
            // overwrites R1 without affecting the result in R0.
            ctx.R1 = AGBModern.Memory.Read32(unique_51, 0);
            ctx.R13 = ((uint)((uint)(unique_50) + unchecked((uint)(4))));
            uint unique_52 = (uint)(ctx.R1);
            // Charges the branch cost; the address's low bit is passed as the flag.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(unique_52, ((uint)(unique_52) & 1) != 0);
            // An unchanged return address means a normal return to the C# caller. A different one
            // means the saved slot was rewritten and the target must be dispatched.
            if ((ulong)(unique_52 & ~1u) != unique_0) {
                // A changed target that falls inside 134274702..134275249 lands within this
                // routine's own range. That cannot be continued from here, so a JumpError naming
                // this routine is thrown.
                if ((ulong)(unique_52 & ~1u) - 134274702u < 548u) {
                    throw LibRecomp.Recomp.JumpError("sub_800DE8C", 134275248, unique_52);
                }
                // Any other changed target is handed to IndirectJump with the full address, low
                // bit included.
                Recomp.IndirectJump(ctx, unique_52);
            }
        }
    }
}
