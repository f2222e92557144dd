/*
 * Handles one input step of a list window and returns a code in R0, with R4 and the return address
 * kept on the stack for the whole call. When the argument's low byte is zero, it calls sub_8013660
 * on the data at offset 856 of the structure pointed to by 0x3001B60 and returns 0. Otherwise it
 * passes that same data to GetKeyPress and dispatches on the result. Depending on the result, it
 * plays a menu sound and returns a code, cycles a stored word, or moves the cursor. Paths that
 * change the view rebuild the window header and window and return 1, and every path leaves through
 * the shared epilogue at window_state_3.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

using static Funcs;

public static partial class Funcs {
    public static partial class Original {
        public static void FriendList_HandleInput(RecompContext ctx) {
            uint ReturnPC = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); //Uncertain
            // Cycles for the entry block are charged first. Once they reach the next scheduled
            // event, pending events are serviced before any guest work runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var tmp_0 = ctx.R13;
            var tmp_1 = tmp_0 - 8;
            // R4 and the return address are pushed here, and window_state_3 pops them back in the
            // same order, so the two must change together.
            Memory.Write32(tmp_1, ctx.R4);
            Memory.Write32(tmp_1 + 4, ctx.R14);
            // The count is reduced by the timing helper's saving for a two-word sequential store.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_1, 2);
            ctx.R13 = tmp_0 - 8;
            // Shifting left by 24 keeps only the argument's low byte, so Z tests that byte alone.
            // For example, an argument of 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto block_5;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1); //Uncertain
                // Offset 856 (214 << 2) of the structure pointed to by 0x3001B60 is the data
                // passed to sub_8013660, GetKeyPress and MenuCursorUpdate in this routine.
                ctx.R0 = 0x3001B60;
                ctx.R0 = Word(ctx.R0, 0x890089);
                ctx.R1 = 214;
                ctx.R1 = ctx.R1 << 2;
                var tmp_2 = ctx.R0;
                var tmp_3 = ctx.R1;
                ctx.R0 = tmp_2 + tmp_3;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < tmp_2;
                ctx.V = (int)((tmp_2 ^ ctx.R0) & (tmp_3 ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                // R14 gets the guest return address with bit 0 set, the Thumb marker, so the
                // callee's own return check matches its ReturnPC.
                ctx.R14 = 0x8023AAA + 1;
                sub_8013660(ctx);
                // If an unwind is in progress, execution continues here only when TryResumeAt
                // accepts this return address. Otherwise the function returns at once and the
                // unwind passes on to its caller.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023AAA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                // With a zero argument byte, the routine returns 0 without reading keys.
                var tmp_4 = 0u;
                ctx.N = (int)(tmp_4) < 0;
                ctx.Z = tmp_4 == 0;
                ctx.R0 = tmp_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto window_state_3;
            }

            block_5:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1); //Uncertain
            // R4 is callee-saved under the ARM calling convention, so block_3 can reload the
            // structure pointer through it after the sound call.
            ctx.R4 = 0x3001B60;
            ctx.R0 = Word(ctx.R4, 0x890089);
            ctx.R1 = 214;
            ctx.R1 = ctx.R1 << 2;
            var tmp_5 = ctx.R0;
            var tmp_6 = ctx.R1;
            ctx.R0 = tmp_5 + tmp_6;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < tmp_5;
            ctx.V = (int)((tmp_5 ^ ctx.R0) & (tmp_6 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023AC2 + 1;
            GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023AC2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            // The GetKeyPress result selects the path. A result of 1 goes to block_8, 2 to the
            // else branch below, 3 to block_3 and 4 to block_14. Any other value, including 0 and
            // negatives, goes to block_13.
            var tmp_7 = ctx.R0;
            var tmp_8 = 2u;
            var tmp_9 = tmp_7 - tmp_8;
            ctx.Z = tmp_9 == 0;
            ctx.C = tmp_7 >= tmp_8;
            ctx.V = (int)((tmp_7 ^ tmp_8) & (tmp_7 ^ tmp_9)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                var tmp_10 = ctx.R0;
                var tmp_11 = 2u;
                var tmp_12 = tmp_10 - tmp_11;
                ctx.N = (int)(tmp_12) < 0;
                ctx.Z = tmp_12 == 0;
                ctx.V = (int)((tmp_10 ^ tmp_11) & (tmp_10 ^ tmp_12)) < 0;
                // R0 is already known to differ from 2, so this acts as a signed greater-than
                // test. For example, 5 goes on to the checks for 3 and 4, while 0 or -1 take the
                // else branch.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                    var tmp_13 = ctx.R0;
                    var tmp_14 = 1u;
                    var tmp_15 = tmp_13 - tmp_14;
                    ctx.Z = tmp_15 == 0;
                    ctx.C = tmp_13 >= tmp_14;
                    ctx.V = (int)((tmp_13 ^ tmp_14) & (tmp_13 ^ tmp_15)) < 0;
                    // Below 2, only 1 is handled specially. A result of 0 or a negative value goes
                    // to cursor movement in block_13.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //Uncertain
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                        goto block_13;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                        goto block_8;
                    }
                }
                // Values above 2 arrive here. A result of 5 or more fails both tests and ends in
                // block_13.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                var tmp_42 = ctx.R0;
                var tmp_43 = 3u;
                var tmp_44 = tmp_42 - tmp_43;
                ctx.Z = tmp_44 == 0;
                ctx.C = tmp_42 >= tmp_43;
                ctx.V = (int)((tmp_42 ^ tmp_43) & (tmp_42 ^ tmp_44)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                    goto block_3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                var tmp_45 = ctx.R0;
                var tmp_46 = 4u;
                var tmp_47 = tmp_45 - tmp_46;
                ctx.Z = tmp_47 == 0;
                ctx.C = tmp_45 >= tmp_46;
                ctx.V = (int)((tmp_45 ^ tmp_46) & (tmp_45 ^ tmp_47)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                    goto block_14;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //Uncertain
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto block_13;
            } else {
                // A result of 2 plays sound 1 and returns 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); //Uncertain
                var tmp_16 = 1u;
                ctx.N = (int)(tmp_16) < 0;
                ctx.Z = tmp_16 == 0;
                ctx.R0 = tmp_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                ctx.R14 = 0x8023AE4 + 1;
                PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023AE4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                var tmp_17 = 2u;
                ctx.N = (int)(tmp_17) < 0;
                ctx.Z = tmp_17 == 0;
                ctx.R0 = tmp_17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto window_state_3;
            }

            block_14:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); //Uncertain
            var tmp_18 = 4u;
            ctx.N = (int)(tmp_18) < 0;
            ctx.Z = tmp_18 == 0;
            ctx.R0 = tmp_18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023AEE + 1;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023AEE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            var tmp_19 = 4u;
            ctx.N = (int)(tmp_19) < 0;
            ctx.Z = tmp_19 == 0;
            ctx.R0 = tmp_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            goto window_state_3;

            block_8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); //Uncertain
            var tmp_20 = 0u;
            ctx.N = (int)(tmp_20) < 0;
            ctx.Z = tmp_20 == 0;
            ctx.R0 = tmp_20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023AF8 + 1;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023AF8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            var tmp_21 = 3u;
            ctx.N = (int)(tmp_21) < 0;
            ctx.Z = tmp_21 == 0;
            ctx.R0 = tmp_21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            goto window_state_3;

            block_3:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); //Uncertain
            var tmp_22 = 5u;
            ctx.N = (int)(tmp_22) < 0;
            ctx.Z = tmp_22 == 0;
            ctx.R0 = tmp_22;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B02 + 1;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B02)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1); //Uncertain
            // R4 still holds 0x3001B60, so this reloads the structure pointer after
            // PlayMenuSoundEffect.
            ctx.R0 = Word(ctx.R4, 0x22012201);
            ctx.R1 = Word(ctx.R0 + 4, 0x29022902);
            ctx.R2 = 1;
            var tmp_23 = ctx.R1;
            var tmp_24 = 2u;
            var tmp_25 = tmp_23 - tmp_24;
            ctx.N = (int)(tmp_25) < 0;
            ctx.Z = tmp_25 == 0;
            ctx.C = tmp_23 >= tmp_24;
            ctx.V = (int)((tmp_23 ^ tmp_24) & (tmp_23 ^ tmp_25)) < 0;
            // This compare is unsigned: values above 2 reset to 1 and the rest step up by one. So
            // the word goes 0 to 1, 1 to 2, 2 to 3 and 3 to 1, and 0xFFFFFFFF also becomes 1.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto block_12;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //Uncertain
                var tmp_26 = ctx.R1;
                var tmp_27 = 1u;
                var tmp_28 = tmp_26 + tmp_27;
                ctx.N = (int)(tmp_28) < 0;
                ctx.Z = tmp_28 == 0;
                ctx.C = tmp_28 < tmp_26;
                ctx.V = (int)((tmp_26 ^ tmp_28) & (tmp_27 ^ tmp_28)) < 0;
                ctx.R2 = tmp_28;
            }

            block_12:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); //Uncertain
            Memory.Write32(ctx.R0 + 4, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B14 + 1;
            sub_8023F8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B14)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            goto block_16;

            block_13:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1); //Uncertain
            ctx.R0 = 0x3001B60;
            ctx.R0 = Word(ctx.R0, 0x890089);
            ctx.R1 = 214;
            ctx.R1 = ctx.R1 << 2;
            var tmp_29 = ctx.R0;
            var tmp_30 = ctx.R1;
            ctx.R0 = tmp_29 + tmp_30;
            ctx.C = ctx.R0 < tmp_29;
            ctx.V = (int)((tmp_29 ^ ctx.R0) & (tmp_30 ^ ctx.R0)) < 0;
            var tmp_31 = 1u;
            ctx.N = (int)(tmp_31) < 0;
            ctx.Z = tmp_31 == 0;
            ctx.R1 = tmp_31;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B26 + 1;
            MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B26)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); //Uncertain
            // Only the low byte of MenuCursorUpdate's result counts. A nonzero byte falls into
            // block_16 to redraw and return 1, while zero returns 0 without a redraw.
            ctx.R0 = ctx.R0 << 24;
            var tmp_32 = ctx.R0;
            var tmp_33 = 0u;
            var tmp_34 = tmp_32 - tmp_33;
            ctx.N = (int)(tmp_34) < 0;
            ctx.Z = tmp_34 == 0;
            ctx.C = tmp_32 >= tmp_33;
            ctx.V = (int)((tmp_32 ^ tmp_33) & (tmp_32 ^ tmp_34)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
                var tmp_35 = 0u;
                ctx.N = (int)(tmp_35) < 0;
                ctx.Z = tmp_35 == 0;
                ctx.R0 = tmp_35;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
                goto window_state_3;
            }

            block_16:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B38 + 1;
            SetUpWindowHeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B38)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); //Uncertain
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //Uncertain, guessed
            ctx.R14 = 0x8023B3C + 1;
            FriendList_ShowWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8023B3C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //Uncertain
            var tmp_36 = 1u;
            ctx.N = (int)(tmp_36) < 0;
            ctx.Z = tmp_36 == 0;
            ctx.R0 = tmp_36;

            window_state_3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); //Uncertain
            var tmp_37 = ctx.R13;
            var tmp_38 = tmp_37;
            ctx.R4 = Memory.Read32(tmp_38, 0x47084708);
            ctx.R13 = tmp_37 + 4;
            var tmp_39 = ctx.R13;
            var tmp_40 = tmp_39;
            ctx.R1 = Memory.Read32(tmp_40, 0x480B480B);
            ctx.R13 = tmp_39 + 4;
            var tmp_41 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_41, (tmp_41 & 1) == 1); //Uncertain, guessed
            // The popped address is jumped to unless it equals the caller's return point. Targets
            // inside this routine's own range raise a jump error instead.
            if ((tmp_41 & ~1U) != ReturnPC) {
                if ((tmp_41 & ~1U) >= 0x8023A96 && (tmp_41 & ~1U) < 0x8023B44) {
                    throw Recomp.JumpError(nameof(FriendList_HandleInput), 0x8023B42, tmp_41);
                }
                Recomp.IndirectJump(ctx, tmp_41);
            }
        }
    }
}
