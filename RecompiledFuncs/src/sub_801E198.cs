/*
 * Two menu routines run against an emulated ARM register context in ctx: sub_801E198 sets up a
 * menu and sub_801E218 handles one round of its input. The setup gets a 172-byte block from
 * MemoryAlloc and stores its R0 argument in the block's first word. It records the block in the
 * global word at 33796704, fills index and pointer fields, copies a 24-byte record into the block,
 * draws the windows and the options menu, and returns 1. The input handler reads that same global
 * word, so the setup must run first; it edits a byte reached through the block's first word, plays
 * sounds, may redraw, and returns a code from 0 to 3 in R0. Each block of work adds CPU cycles to
 * Scheduler.Cycles, and every call is followed by a check on the unwinding state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Pushes a three-word frame (R4, R5 and the link) on entry, pops it in two steps on exit,
        /// and returns 1 in R0.
        /// </summary>
        public static void sub_801E198(RecompContext ctx) {
            // The link register with its low bit cleared; the exit code compares the popped link
            // with it to choose between a plain return and an indirect jump.
            uint returnAddress_ = ctx.R14 & ~1U;


            // Adds the entry cycles, and if the total has reached NextEvent, lets pending
            // scheduler events run before any memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4, R5 and R14 to SP-12, SP-8 and SP-4 and lowers SP by 12; SequentialSaving
            // takes back cycles because the three words move as one burst.
            uint v60 = ctx.R13;
            uint v62 = v60 - 12;
            Memory.Write32(v62, ctx.R4);
            Memory.Write32(v62 + 4, ctx.R5);
            Memory.Write32(v62 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v62, 3);
            ctx.R13 = v60 - 12;
            // Moves the argument into R5 by adding zero, which also clears C and V; R5 keeps it
            // because R0 is about to be overwritten by MemoryAlloc's arguments and result.
            uint v8 = ctx.R0;
            uint v9 = 0;
            uint v10 = v8 + v9;
            ctx.C = (v10 < v8);
            ctx.V = ((int)((v8 ^ v10) & (v9 ^ v10)) < 0);
            ctx.R5 = v10;
            // R4 holds the address of the global word that will point at the new block; every
            // later step reaches the block again through R4, so R4 must survive the calls.
            ctx.R4 = 33796704;
            // MemoryAlloc gets 172 in R0 and 8 in R1, and the new block's address comes back in
            // R0.
            ctx.R0 = 172;
            uint v13 = 8;
            ctx.N = ((int)v13 < 0);
            ctx.Z = v13 == 0U;
            ctx.R1 = v13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with its low bit set; TryResumeAt below uses
            // the same value with that bit cleared, so 134341031 becomes 134341030.
            ctx.R14 = 134341031;
            MemoryAlloc(ctx);
            // If the callee left the context unwinding and this address is not accepted, the
            // method returns at once and never pops the frame it pushed.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341030U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 1, 0);
            // Stores the block address in the global word, then writes the saved argument as the
            // block's first word; ResetTouchScreenMenuInput gets the block address plus 4, just
            // past that word.
            Memory.Write32(ctx.R4, ctx.R0);
            uint v23 = ctx.R0;
            Memory.Write32(v23, ctx.R5);
            ctx.R0 = v23 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341039;
            ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341038U)) { return; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 4, 0, 1);
            // Reloads the block B from the global word, writes 0 to offset 68, and stores the
            // address B+76 into offset 72.
            ctx.R1 = Loads.Word(ctx.R4, 1682465864U);
            ctx.R0 = 0;
            Memory.Write32(ctx.R1 + 68, ctx.R0);
            ctx.R0 = ctx.R1;
            uint v37 = ctx.R0;
            uint v38 = 76;
            uint v39 = v37 + v38;
            ctx.N = ((int)v39 < 0);
            ctx.Z = v39 == 0U;
            ctx.C = (v39 < v37);
            ctx.V = ((int)((v37 ^ v39) & (v38 ^ v39)) < 0);
            ctx.R0 = v39;
            Memory.Write32(ctx.R1 + 72, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341055;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341054U)) { return; }

            // Computes an entry address as B + 76 + 24 × (word at offset 68): doubling R2 and
            // adding R2 gives 3×R2, and the shift by 3 makes it 24×R2. An index of 0 gives B+76;
            // an index of 2 gives B+124.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 1, 2, 7, 2);
            ctx.R1 = Loads.Word(ctx.R4, 5242960U);
            ctx.R2 = Loads.Word(ctx.R1 + 68, 411048064U);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            uint v57 = ctx.R1;
            uint v58 = 76;
            uint v59 = v57 + v58;
            ctx.C = (v59 < v57);
            ctx.V = ((int)((v57 ^ v59) & (v58 ^ v59)) < 0);
            ctx.R1 = v59;
            // Copies 24 bytes from the fixed address 135118908 into that entry, in two groups of
            // three words, moving R0 and R1 on by 12 after each group.
            ctx.R0 = 135118908;
            uint v61 = ctx.R0;
            uint v63 = v61;
            ctx.R2 = Memory.Read32(v63, 3358378028U);
            ctx.R3 = Memory.Read32(v63 + 4, 3358378028U);
            ctx.R5 = Memory.Read32(v63 + 8, 3358378028U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v63, 3);
            ctx.R0 = v61 + 12;
            uint v73 = ctx.R1;
            uint v74 = v73;
            Memory.Write32(v74, ctx.R2);
            Memory.Write32(v74 + 4, ctx.R3);
            Memory.Write32(v74 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v74, 3);
            ctx.R1 = v73 + 12;
            uint v84 = ctx.R0;
            uint v85 = v84;
            ctx.R2 = Memory.Read32(v85, 1746954272U);
            ctx.R3 = Memory.Read32(v85 + 4, 1746954272U);
            ctx.R5 = Memory.Read32(v85 + 8, 1746954272U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v85, 3);
            ctx.R0 = v84 + 12;
            uint v95 = ctx.R1;
            uint v96 = v95;
            Memory.Write32(v96, ctx.R2);
            Memory.Write32(v96 + 4, ctx.R3);
            Memory.Write32(v96 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v96, 3);
            ctx.R1 = v95 + 12;
            // Passes sub_8012D08 the pointer read from offset 72, which this method set to B+76
            // before RestoreSavedWindows ran, and 1 in R1.
            ctx.R0 = Loads.Word(ctx.R4, 553722113U);
            ctx.R0 = Loads.Word(ctx.R0 + 72, 4160026612U);
            uint v105 = 1;
            ctx.N = ((int)v105 < 0);
            ctx.Z = v105 == 0U;
            ctx.R1 = v105;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341089;
            sub_8012D08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341088U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341093;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341092U)) { return; }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets B+76 in R0 and 1 in both R1 and R2.
            ctx.R0 = Loads.Word(ctx.R4, 553722113U);
            uint v121 = ctx.R0;
            uint v122 = 76;
            uint v123 = v121 + v122;
            ctx.C = (v123 < v121);
            ctx.V = ((int)((v121 ^ v123) & (v122 ^ v123)) < 0);
            ctx.R0 = v123;
            ctx.R1 = 1;
            uint v126 = 1;
            ctx.N = ((int)v126 < 0);
            ctx.Z = v126 == 0U;
            ctx.R2 = v126;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341105;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341104U)) { return; }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // CreateMenuOnWindow gets B+16 in R0, 1 in R1 and R2, and the current word at offset
            // 68 in R3.
            ctx.R1 = Loads.Word(ctx.R4, 806367248U);
            ctx.R0 = ctx.R1;
            uint v136 = ctx.R0;
            uint v137 = 16;
            uint v138 = v136 + v137;
            ctx.C = (v138 < v136);
            ctx.V = ((int)((v136 ^ v138) & (v137 ^ v138)) < 0);
            ctx.R0 = v138;
            ctx.R3 = Loads.Word(ctx.R1 + 68, 570499585U);
            ctx.R1 = 1;
            uint v143 = 1;
            ctx.N = ((int)v143 < 0);
            ctx.Z = v143 == 0U;
            ctx.R2 = v143;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341121;
            CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341120U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341125;
            nullsub_38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341124U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341129;
            CreateOptionsMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341128U)) { return; }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint v169 = 1;
            ctx.N = ((int)v169 < 0);
            ctx.Z = v169 == 0U;
            ctx.R0 = v169;
            uint v171 = ctx.R13;
            uint v172 = v171;
            // Restores R4 and R5 from the frame, then pops the saved link into R1; the two pops
            // raise SP by 8 and then 4, undoing the 12-byte push.
            ctx.R4 = Memory.Read32(v172, 1191724808U);
            ctx.R5 = Memory.Read32(v172 + 4, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v172, 2);
            ctx.R13 = v171 + 8;
            uint v177 = ctx.R13;
            uint v178 = v177;
            ctx.R1 = Memory.Read32(v178, 2992681568U);
            ctx.R13 = v177 + 4;
            uint v182 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v182, (v182 & 1U) != 0U);
            // A link equal to the entry return address simply returns. Any other target goes
            // through IndirectJump, unless it lies in the 126-byte window starting at 134341018,
            // which holds this method's resume addresses; that case raises JumpError. The unsigned
            // subtraction wraps any target below 134341018 to a large value, so such a target
            // fails the < 126 test.
            if ((v182 & ~1U) != returnAddress_) {
                if ((v182 & ~1U) - 134341018U < 126U) {
                    throw Recomp.JumpError("sub_801E198", 134341134U, v182);
                }
                Recomp.IndirectJump(ctx, v182);
                return;
            }
            return;
        }


        /// <summary>
        /// Returns 2 in R0 after input code 2 (sound 1), 3 after code 1 (sound 0), 1 when the menu
        /// was redrawn, and 0 otherwise. It saves R4 and the link in an 8-byte frame.
        /// </summary>
        public static void sub_801E218(RecompContext ctx) {
            uint returnAddress_ = ctx.R14 & ~1U;


            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint v55 = ctx.R13;
            uint v57 = v55 - 8;
            Memory.Write32(v57, ctx.R4);
            Memory.Write32(v57 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v57, 2);
            ctx.R13 = v55 - 8;
            // R4 starts at 0 and becomes 1 only after an option byte was changed and sound 3 was
            // played.
            uint v8 = 0;
            ctx.N = ((int)v8 < 0);
            ctx.Z = v8 == 0U;
            ctx.R4 = v8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341153;
            GetMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341152U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dispatches on the GetMenuInput result in R0. A value of 2 takes the sound-1 path, a
            // signed value above 2 is tested for 9 and 10, and a smaller value is tested for 1.
            // Any other value, such as 5, 0 or a negative number, goes straight to the cursor
            // update at L_5.
            uint v15 = ctx.R0;
            uint v16 = 2;
            uint v17 = v15 - v16;
            ctx.Z = (v17 == 0U);
            ctx.C = (v15 >= v16);
            ctx.V = ((int)((v15 ^ v16) & (v15 ^ v17)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v20 = ctx.R0;
                uint v22 = 2;
                uint v25 = v20 - v22;
                ctx.N = ((int)v25 < 0);
                ctx.Z = (v25 == 0U);
                ctx.V = ((int)((v20 ^ v22) & (v20 ^ v25)) < 0);
                // True when R0 is above 2 as a signed number (Z clear and N equal to V); control
                // then leaves this block and the tests for 9 and 10 run.
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint v30 = ctx.R0;
                    uint v35 = 1;
                    uint v40 = v30 - v35;
                    ctx.Z = (v40 == 0U);
                    ctx.C = (v30 >= v35);
                    ctx.V = ((int)((v30 ^ v35) & (v30 ^ v40)) < 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_5;
                }
                // Code 9 goes to the decrement path L_1 and code 10 to the increment path L_2.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v45 = ctx.R0 - 9;
                ctx.Z = (v45 == 0U);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v50 = ctx.R0 - 10;
                ctx.Z = (v50 == 0U);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_5;
            }
            // Code 2 plays sound 1 and returns 2, without a cursor update or a redraw.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint v52 = 1;
            ctx.N = ((int)v52 < 0);
            ctx.Z = v52 == 0U;
            ctx.R0 = v52;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341183;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341182U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v62 = 2;
            ctx.N = ((int)v62 < 0);
            ctx.Z = v62 == 0U;
            ctx.R0 = v62;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7;
            L_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint v75 = 0;
            ctx.N = ((int)v75 < 0);
            ctx.Z = v75 == 0U;
            ctx.R0 = v75;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341193;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341192U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v85 = 3;
            ctx.N = ((int)v85 < 0);
            ctx.Z = v85 == 0U;
            ctx.R0 = v85;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7;
            L_1:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = 33796704;
            ctx.R1 = Loads.Word(ctx.R0, 1585995400U);
            ctx.R2 = 40;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3508392221U);
            uint v94 = ctx.R0;
            ctx.Z = (v94 == 0U);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_5;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R1, 671098880U);
            ctx.R0 = Memory.Read8(ctx.R1 + 8, 3506688259U);
            uint v100 = ctx.R0;
            uint v101 = 0;
            uint v102 = v100 - v101;
            ctx.Z = (v102 == 0U);
            ctx.C = (v100 >= v101);
            ctx.V = ((int)((v100 ^ v101) & (v100 ^ v102)) < 0);
            // Decrements the byte with a wrap from 0 to 2, so 0 becomes 2, 1 becomes 0 and 2
            // becomes 1; both cases store the result at L_3.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v110 = ctx.R0;
            uint v111 = 1;
            uint v112 = v110 - v111;
            ctx.C = (v110 >= v111);
            ctx.V = ((int)((v110 ^ v111) & (v110 ^ v112)) < 0);
            ctx.R0 = v112;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_3;
            L_2:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = 33796704;
            ctx.R1 = Loads.Word(ctx.R0, 1585995400U);
            ctx.R2 = 40;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3507343629U);
            uint v119 = ctx.R0;
            ctx.Z = (v119 == 0U);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_5;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R1, 671164417U);
            ctx.R0 = Memory.Read8(ctx.R1 + 8, 3640908035U);
            uint v125 = ctx.R0;
            uint v126 = 1;
            uint v127 = v125 - v126;
            ctx.Z = (v127 == 0U);
            ctx.C = (v125 >= v126);
            ctx.V = ((int)((v125 ^ v126) & (v125 ^ v127)) < 0);
            // Increments with a wrap after 2. An unsigned value above 1 (C set and Z clear) is
            // overwritten with R4, which is still 0 here, and skips the store at L_3; 0 becomes 1
            // and 1 becomes 2.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write8(ctx.R1 + 8, (byte)ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint v134 = ctx.R0;
            uint v135 = 1;
            uint v136 = v134 + v135;
            ctx.C = (v136 < v134);
            ctx.V = ((int)((v134 ^ v136) & (v135 ^ v136)) < 0);
            ctx.R0 = v136;
            L_3:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Writes the adjusted byte for both paths; then L_4 plays sound 3.
            Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
            L_4:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint v141 = 3;
            ctx.N = ((int)v141 < 0);
            ctx.Z = v141 == 0U;
            ctx.R0 = v141;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341267;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341266U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Marks that the byte changed, so the redraw below runs even if the cursor did not
            // move.
            ctx.R4 = 1;
            L_5:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // MenuCursorUpdate gets block+16 and 1; its result is tested only on its low byte,
            // because the shift left by 24 drops the higher bits.
            ctx.R0 = 33796704;
            ctx.R0 = Loads.Word(ctx.R0, 553722113U);
            uint v151 = ctx.R0;
            uint v152 = 16;
            uint v153 = v151 + v152;
            ctx.C = (v153 < v151);
            ctx.V = ((int)((v151 ^ v153) & (v152 ^ v153)) < 0);
            ctx.R0 = v153;
            uint v156 = 1;
            ctx.N = ((int)v156 < 0);
            ctx.Z = v156 == 0U;
            ctx.R1 = v156;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341281;
            MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341280U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint v168 = ctx.R0;
            uint v169 = 0;
            uint v170 = v168 - v169;
            ctx.N = ((int)v170 < 0);
            ctx.Z = v170 == 0U;
            ctx.C = (v168 >= v169);
            ctx.V = ((int)((v168 ^ v169) & (v168 ^ v170)) < 0);
            // Redraws when the cursor result's low byte is nonzero, or when it is zero but R4 is
            // 1. Only a zero low byte with R4 still 0 reaches L_6 and returns 0; for example, a
            // result of 0x100 shifts to 0 and, with no edit, returns 0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v175 = ctx.R4;
                uint v176 = 1;
                uint v177 = v175 - v176;
                ctx.N = ((int)v177 < 0);
                ctx.Z = v177 == 0U;
                ctx.C = (v175 >= v176);
                ctx.V = ((int)((v175 ^ v176) & (v175 ^ v177)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_6;
                }
            }
            // Redraws the options menu and returns 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341295;
            nullsub_38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341294U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341299;
            CreateOptionsMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341298U)) { return; }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint v205 = 1;
            ctx.N = ((int)v205 < 0);
            ctx.Z = v205 == 0U;
            ctx.R0 = v205;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7;
            L_6:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint v213 = 0;
            ctx.N = ((int)v213 < 0);
            ctx.Z = v213 == 0U;
            ctx.R0 = v213;
            L_7:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and then the link into R1 one word at a time, undoing the 8-byte push.
            uint v219 = ctx.R13;
            uint v220 = v219;
            ctx.R4 = Memory.Read32(v220, 1191724808U);
            ctx.R13 = v219 + 4;
            uint v224 = ctx.R13;
            uint v225 = v224;
            ctx.R1 = Memory.Read32(v225, 3039868208U);
            ctx.R13 = v224 + 4;
            uint v229 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(v229, (v229 & 1U) != 0U);
            // Same exit rule as in sub_801E198, with a 170-byte window starting at 134341146 that
            // holds this method's resume addresses.
            if ((v229 & ~1U) != returnAddress_) {
                if ((v229 & ~1U) - 134341146U < 170U) {
                    throw Recomp.JumpError("sub_801E218", 134341314U, v229);
                }
                Recomp.IndirectJump(ctx, v229);
                return;
            }
            return;
        }

    }
}
