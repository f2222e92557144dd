/*
 * Runs a save sequence as a frame-by-frame state machine over a register context, where each step
 * mirrors the Thumb instruction in its trailing comment and charges its cost to
 * AGBModern.Scheduler.Cycles. After saving r4–r6 and the link value and reserving three stack
 * words, it sets up windows and a first dialogue box. It then loops: every pass calls
 * MainLoops_RunFrameActions and dispatches on the state held in R4, until R4 turns negative. The
 * argument arriving in R0 is kept in R5 and chooses the save path and the message. The local
 * helpers set flags the way the matching instructions do, Call sets R14 and stops the method when
 * unwinding cannot resume, and the epilogue restores registers and returns through the saved link
 * value.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void QuickSave_Async(RecompContext ctx) {
            // Sets N from bit 31 and Z from zero, and leaves C and V as they were, so a later test
            // can still see carry or overflow from an earlier Add or Compare.
            static uint MoveWithFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // Adds with wraparound and sets only C and V; N and Z are untouched, so callers that
            // need them wrap the result in MoveWithFlags. Example: 0xFFFFFFFF + 1 gives 0 with C
            // set; 0x7FFFFFFF + 1 gives 0x80000000 with V set, because both operands share a sign
            // the sum lacks.
            static uint Add(RecompContext ctx, uint left, uint right) {
                uint sum = left + right;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            // Subtracts right from left and sets Z, C and V but not N; callers derive N from the
            // returned difference when a signed test needs it. C means no borrow, so Compare(0, 1)
            // yields 0xFFFFFFFF with Z, C and V all clear.
            static uint Compare(RecompContext ctx, uint left, uint right) {
                uint difference = left - right;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                return difference;
            }

            // Charges the call cost, puts the odd return address in R14 and runs the callee. It
            // returns true unless Recomp.IsUnwinding is set and TryResumeAt, given the return
            // address minus one, reports false; every caller returns at once on false, so no later
            // step runs.
            static bool Call(RecompContext ctx, Action<RecompContext> function, uint returnAddress) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                function(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            // Moves to state 2; pending scheduler events are serviced before R4 changes.
            static void SetStateTwo(RecompContext ctx) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 2u; // movs r4, #2
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Ends the loop: 0 minus 1 leaves R4 at 0xFFFFFFFF, which the signed test at the top
            // of the next pass reads as negative. N is not set here, because that test recomputes
            // it.
            static void SetStateDone(RecompContext ctx) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 1u; // movs r4, #1
                ctx.R4 = Compare(ctx, 0u, ctx.R4); // negs r4, r4
            }

            // Bit 0 is cleared so this address can be matched against the popped target at the
            // end, whatever its mode bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r6, lr}
            uint frame = ctx.R13 - 16u;
            // Stores r4, r5, r6 and the link value in ascending order in the 16 bytes below the
            // old stack pointer; the epilogue reads them back from the same offsets.
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R14);
            // Takes back CPUTiming.SequentialSaving for the four consecutive words; the three-word
            // restore makes the same adjustment.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;
            // Reserves three local words: [sp] and [sp+4] form the block passed to
            // SetDungeonLocationInfo, [sp+4] is also passed to WriteSavetoPak, and [sp+8] is
            // passed to sub_80144A4.
            ctx.R13 = ctx.R13 - 12u; // sub sp, #12
            // The incoming R0 stays in R5 for the whole loop, where it is compared against 1, 2
            // and 3.
            ctx.R5 = Add(ctx, ctx.R0, 0u); // adds r5, r0, #0
            // R4 holds the loop state and starts at 0, so the first pass runs the save branch; R6
            // is the countdown used only in state 1.
            ctx.R4 = 0u; // movs r4, #0
            ctx.R6 = 0u; // movs r6, #0
            ctx.R0 = MoveWithFlags(ctx, 0u); // movs r0, #0
            if (!Call(ctx, Funcs.UpdateFadeInTile, 0x8000745u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.ResetDialogueBox, 0x8000749u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.InitFontPalette, 0x800074Du)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, 2u); // movs r0, #2
            if (!Call(ctx, Funcs.sub_800CDA8, 0x8000753u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u; // movs r0, #0
            ctx.R1 = MoveWithFlags(ctx, 20u); // movs r1, #0x14
            if (!Call(ctx, Funcs.sub_80095CC, 0x800075Bu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0u; // movs r0, #0
            ctx.R1 = 1u; // movs r1, #1
            ctx.R2 = MoveWithFlags(ctx, 1u); // movs r2, #1
            if (!Call(ctx, Funcs.ShowWindows, 0x8000765u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u; // movs r0, #0
            ctx.R1 = MoveWithFlags(ctx, 20u); // movs r1, #0x14
            if (!Call(ctx, Funcs.sub_8009408, 0x800076Du)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
            ctx.R0 = 0x2026E4Eu;
            ctx.R2 = 128u; // movs r2, #0x80
            // 128 shifted left by 5 is 4096 (0x1000), which is stored as a halfword at 0x2026E4E
            // before sub_8099648 runs.
            ctx.R2 = ctx.R2 << 5; // lsls r2, r2, #5
            ctx.R1 = MoveWithFlags(ctx, Add(ctx, ctx.R2, 0u)); // adds r1, r2, #0
            Write16(ctx.R0, (ushort)ctx.R1); // strh r1, [r0]
            if (!Call(ctx, Funcs.sub_8099648, 0x800077Bu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.SetWindowBGColor, 0x800077Fu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, 0u); // movs r0, #0
            if (!Call(ctx, Funcs.sub_8099690, 0x8000785u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.sub_8099744, 0x8000789u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.sub_8099750, 0x800078Du)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, 3u); // movs r0, #3
            if (!Call(ctx, Funcs.SetCharacterMask, 0x8000793u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u; // movs r0, #0
            ctx.R1 = MoveWithFlags(ctx, 0u); // movs r1, #0
            if (!Call(ctx, Funcs.CopyWindowBgBuffer, 0x800079Bu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.ToggleWindowBgBuffer, 0x800079Fu)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = 0x80B6A34u;
            ctx.R1 = 0u; // movs r1, #0
            ctx.R2 = 0u; // movs r2, #0
            ctx.R3 = MoveWithFlags(ctx, 32u); // movs r3, #0x20
            // The first dialogue box gets R0 = 0x80B6A34, R1 = R2 = 0 and R3 = 0x20.
            if (!Call(ctx, Funcs.CreateDialogueBoxAndPortrait, 0x80007ABu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each pass advances one frame and then dispatches on R4; every branch ends in
            // continue except the break, so the only way out is a negative R4.
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, 0u); // movs r0, #0
                if (!Call(ctx, Funcs.MainLoops_RunFrameActions, 0x8000899u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compare does not set N, so it is taken from the difference; comparing with 0
                // always leaves V clear, so N != V holds exactly when R4 is negative, such as the
                // -1 from SetStateDone.
                ctx.N = (int)Compare(ctx, ctx.R4, 0u) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Tests for state 1; this sets only Z, and the Compare on R6 replaces that Z
                // before it is read again.
                ctx.Z = ctx.R4 - 1u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // state 1: wait for the retry option
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R6 counts the frames left: zero or below, signed, moves to state 2 at once.
                    // With R6 set to 60 on entry, the state lasts at most 60 passes, fewer if the
                    // halfword test below finds a bit.
                    ctx.N = (int)Compare(ctx, ctx.R6, 0u) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        SetStateTwo(ctx);
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    ctx.R0 = 0x20255F0u;
                    // Reads the halfword at 0x20255F2, passing the second argument to
                    // Loads.Halfword as given. R6 drops before the test; if neither of the low two
                    // bits is set the state stays 1 for another frame, otherwise it becomes 2.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 2u, 0x20032003u); // ldrh r1, [r0, #2]
                    ctx.R6 = ctx.R6 - 1u; // subs r6, #1
                    ctx.R0 = 3u; // movs r0, #3
                    ctx.R1 = ctx.R1 & ctx.R0; // ands r1, r0
                    Compare(ctx, ctx.R1, 0u);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    SetStateTwo(ctx);
                    continue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Reached only when R4 is not 1, so a signed result of 1 or less means R4 is 0 or
                // negative, and any nonzero value here ends the loop through SetStateDone.
                ctx.N = (int)Compare(ctx, ctx.R4, 1u) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R4, 0u);
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        SetStateDone(ctx);
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // state 0: write the save
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                    // Builds the two-word local block, 0x3F at [sp] and the current state 0 at
                    // [sp+4], and passes its address to SetDungeonLocationInfo.
                    Write32(ctx.R13 + 4u, ctx.R4);
                    ctx.R0 = MoveWithFlags(ctx, 0x3Fu); // movs r0, #0x3F
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R13;
                    if (!Call(ctx, Funcs.SetDungeonLocationInfo, 0x80007D9u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!Call(ctx, Funcs.sub_80140DC, 0x80007DDu)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Unsigned R5 above 3 skips WriteSavetoPak and sets R4 to 2, which later takes
                    // the 0x80B6B78 branch; values 0 to 3 call it with R0 = sp+4 and R1 = 1, and
                    // its R0 result becomes R4.
                    Compare(ctx, ctx.R5, 3u);
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 2u; // movs r4, #2
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R1 = MoveWithFlags(ctx, 1u); // movs r1, #1
                        if (!Call(ctx, Funcs.WriteSavetoPak, 0x80007E9u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A zero R4 calls sub_80121E0 with 0xF1206 and takes its return value as the
                    // new R4; a nonzero R4 is kept. The N computed here is not read.
                    ctx.N = (int)Compare(ctx, ctx.R4, 0u) < 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R0 = 0xF1206u;
                        if (!Call(ctx, Funcs.sub_80121E0, 0x80007F9u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = MoveWithFlags(ctx, Add(ctx, ctx.R0, 0u)); // adds r4, r0, #0
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!Call(ctx, Funcs.sub_8014114, 0x80007FFu)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 now selects the report: 0 shows one of two messages and enters state 1, 1
                    // shows 0x80B6B14 and enters state 3, and any other value shows 0x80B6B78 and
                    // enters state 2.
                    ctx.Z = ctx.R4 == 0u;
                    if (ctx.Z) {
                        // R5 of 1 or 3 keeps 0x80B6A7C; 0, 2 or any other value picks 0x80B6AA0.
                        // Example: R5 = 3 fails the equal-to-1 test, passes the unsigned
                        // not-below-1 test, fails equal-to-2 and matches 3, so the flag stays
                        // true.
                        bool useFirstMessage = true;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx, ctx.R5, 1u);
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Compare(ctx, ctx.R5, 1u);
                            if (!ctx.C) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                useFirstMessage = false;
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Compare(ctx, ctx.R5, 2u);
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    useFirstMessage = false;
                                } else {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Compare(ctx, ctx.R5, 3u);
                                    if (!ctx.Z) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        useFirstMessage = false;
                                    }
                                }
                            }
                        }
                        if (useFirstMessage) {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x80B6A7Cu;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 0x80B6AA0u;
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R1 = 0u; // movs r1, #0
                        ctx.R2 = MoveWithFlags(ctx, 0u); // movs r2, #0
                        ctx.R3 = 0x321u; // ldr r3, =0x321
                        if (!Call(ctx, Funcs.CreateDialogueBoxAndPortrait, 0x800082Du)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Starts state 1 with 60 frames on the countdown.
                        ctx.R6 = 0x3Cu; // movs r6, #0x3C
                        ctx.R4 = 1u; // movs r4, #1
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R4, 1u);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        ctx.R0 = 0x80B6B14u;
                        ctx.R1 = 0u; // movs r1, #0
                        ctx.R2 = 0u; // movs r2, #0
                        ctx.R3 = MoveWithFlags(ctx, 0u); // movs r3, #0
                        if (!Call(ctx, Funcs.CreateDialogueBoxAndPortrait, 0x800084Du)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Nothing in this method moves R4 out of state 3, so later passes only run
                        // a frame and return to the dispatch.
                        ctx.R4 = 3u; // movs r4, #3
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 0, 2);
                    ctx.R0 = 0x80B6B78u;
                    ctx.R1 = 0u; // movs r1, #0
                    ctx.R2 = MoveWithFlags(ctx, 0u); // movs r2, #0
                    ctx.R3 = 0x301u; // ldr r3, =0x301
                    if (!Call(ctx, Funcs.CreateDialogueBoxAndPortrait, 0x8000861u)) return;
                    SetStateTwo(ctx);
                    continue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Here R4 is above 1 signed; only Z is read, so the N computed here goes unused.
                ctx.N = (int)Compare(ctx, ctx.R4, 2u) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // state 2: wait for the prompt result
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Passes the address of the third local word to sub_80144A4; a nonzero return
                    // keeps state 2 for another frame, and zero ends the loop.
                    ctx.R0 = ctx.R13 + 8u;
                    if (!Call(ctx, Funcs.sub_80144A4, 0x800088Bu)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R0, 0u);
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    SetStateDone(ctx);
                    continue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // State 3 only loops; any other value above 1 ends the loop.
                Compare(ctx, ctx.R4, 3u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                SetStateDone(ctx);
            }

            // After the loop, sub_8014490 runs and ShowWindows is called again with 0, 1, 1
            // between two more frame updates.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(ctx, Funcs.sub_8014490, 0x80008A1u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, 0u); // movs r0, #0
            if (!Call(ctx, Funcs.MainLoops_RunFrameActions, 0x80008A7u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0u; // movs r0, #0
            ctx.R1 = 1u; // movs r1, #1
            ctx.R2 = MoveWithFlags(ctx, 1u); // movs r2, #1
            if (!Call(ctx, Funcs.ShowWindows, 0x80008B1u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, 0u); // movs r0, #0
            if (!Call(ctx, Funcs.MainLoops_RunFrameActions, 0x80008B7u)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the three local words so R13 points at the saved r4.
            ctx.R13 = ctx.R13 + 12u; // add sp, #12
            // pop {r4-r6}
            uint savedRegisters = ctx.R13;
            // Reads r4–r6 from the offsets the prologue wrote; the second argument of Read32 is
            // passed as given.
            ctx.R4 = Read32(savedRegisters, 0x47004700u);
            ctx.R5 = Read32(savedRegisters + 4u, 0x47004700u);
            ctx.R6 = Read32(savedRegisters + 8u, 0x47004700u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 3);
            ctx.R13 = savedRegisters + 12u;
            // pop {r0}
            uint returnSlot = ctx.R13;
            // The saved link value is popped into R0, so whatever R0 held after the last frame
            // update is replaced by the return address.
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            // bx r0
            uint target = ctx.R0;
            // Charges the branch cost, passing whether bit 0 of the target is set.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry's return address is an ordinary return and needs nothing
            // more. Any other target from 0x8000736 up to but not including 0x80008BE, a range
            // covering every call-site address in this method, raises Recomp.JumpError; a target
            // elsewhere goes through Recomp.IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 0x8000736u < 0x188u) {
                    throw Recomp.JumpError("QuickSave_Async", 0x80008BCu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
