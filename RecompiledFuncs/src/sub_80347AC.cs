/*
 * Six handlers share one pattern. Each saves the incoming R14 on the emulated stack and reserves
 * one more word below it. It calls sub_80144A4 with R0 pointing at that word, and only when R0
 * comes back zero does it run follow-up calls: SetFriendRescueMenuState with a fixed value,
 * save-pak calls, or byte writes through a pointer at 0x203B33C. Every step charges CPUTiming
 * costs to Scheduler.Cycles. Each call site gives up when an unwind cannot resume there. Each exit
 * pops the saved word and compares it with the return address captured at entry, handing a
 * mismatch to Recomp.IndirectJump or JumpError.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// On a zero result this passes 13 to SetFriendRescueMenuState; otherwise only the
            /// not-taken branch cost is charged. The later handlers follow the same layout, so the
            /// comments here apply to their matching lines.
            /// </summary>
            public static void sub_80347AC(RecompContext ctx) {
                // Captured before anything else because R14 is overwritten with a new link value
                // before every call below. This is the only record of where the caller expects
                // control back. The low bit is cleared so the exit comparison ignores it.
                uint dest = ctx.R14 & ~1u;

                // Entry cost is charged first. Pending scheduler events then run only once the
                // running count has reached NextEvent, so they can alter ctx before the body
                // executes.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R14 one word below the incoming R13 and then drops R13 a further word. R0
                // = R13 hands that lower, reserved word's address to the callee. For example, with
                // R13 = 0x03007F00 on entry, R14 is stored at 0x03007EFC and R0 becomes
                // 0x03007EF8.
                uint sp44349b4 = ctx.R13;
                Memory.Write32(sp44349b4 - 4u, ctx.R14);
                ctx.R13 = sp44349b4 - 4u;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has its low bit set; the matching TryResumeAt address below is
                // the same value with that bit cleared. The pair must stay in step if either
                // changes.
                ctx.R14 = 0x80347B7u;
                Funcs.sub_80144A4(ctx);
                // While an unwind is in progress, a false TryResumeAt means this call site is not
                // the resume point. The method returns at once, skipping the rest of the body and
                // the stack pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347B6u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compares the returned R0 with zero and sets all four flags as a subtraction
                // would. Because the subtrahend is zero, C always ends true and V always false;
                // only N and Z depend on R0.
                uint sp443474 = ctx.R0;
                uint r1_2 = 0u;
                uint sp443476 = (sp443474 - r1_2);
                ctx.N = ((int)sp443476 < 0);
                ctx.Z = (sp443476 == 0u);
                ctx.C = (sp443474 >= r1_2);
                ctx.V = (int)((sp443474 ^ r1_2) & (sp443474 ^ sp443476)) < 0;
                // Z set means sub_80144A4 returned exactly zero. Only then is the follow-up call
                // made.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // N and Z are set from the constant before the call, so the flag state
                    // SetFriendRescueMenuState sees matches a flag-setting load of 13.
                    uint r0_5 = 13u;
                    ctx.N = ((int)r0_5 < 0);
                    ctx.Z = (r0_5 == 0u);
                    ctx.R0 = r0_5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80347C1u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347C0u)) {
                        return;
                    }
                }
                // Epilogue: adding 4 discards the reserved word, so R13 again points at the saved
                // R14 slot.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint sp443505 = ctx.R13;
                uint r4_6 = sp443505;
                // The saved return word is loaded into R0, not R14, and R13 returns to its entry
                // value. R0 therefore no longer holds the sub_80144A4 result when the method ends.
                ctx.R0 = Memory.Read32(r4_6, 0x0u);
                ctx.R13 = sp443505 + 4u;
                uint r0_1 = ctx.R0;
                // The jump cost depends on the target and on whether its low bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                // A popped value equal to the entry R14 (ignoring bit 0) is a normal return and
                // the method simply ends. Anything else means the stack slot was changed during
                // the calls.
                if ((r0_1 & ~1u) != dest) {
                    // The unsigned subtraction wraps for targets below 0x80347AE, so only targets
                    // in 0x80347AE..0x80347C5 pass. For example, 0x80347B6 gives 8 < 24 and
                    // throws, while 0x8034000 wraps to a huge value and falls through to
                    // IndirectJump. Such a jump back into this same body cannot be followed as a
                    // call, hence the error.
                    if (((r0_1 & ~1u) - 0x80347AEu) < 24u) {
                        throw Recomp.JumpError("sub_80347AC", 0x80347C4u, r0_1);
                    }
                    // Any other mismatched target is dispatched as an indirect jump with the
                    // current ctx.
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }

            /// <summary>
            /// Same sequence as sub_80347AC. The only differences are the value passed to
            /// SetFriendRescueMenuState on a zero result and the guarded range at exit.
            /// </summary>
            public static void sub_80347C8(RecompContext ctx) {
                uint dest = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp44349e0 = ctx.R13;
                Memory.Write32(sp44349e0 - 4u, ctx.R14);
                ctx.R13 = sp44349e0 - 4u;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80347D3u;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347D2u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint sp443496 = ctx.R0;
                uint r1_2 = 0u;
                uint sp443498 = (sp443496 - r1_2);
                ctx.N = ((int)sp443498 < 0);
                ctx.Z = (sp443498 == 0u);
                ctx.C = (sp443496 >= r1_2);
                ctx.V = (int)((sp443496 ^ r1_2) & (sp443496 ^ sp443498)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // On a zero result 64 is passed in R0 to SetFriendRescueMenuState.
                    uint r0_6 = 64u;
                    ctx.N = ((int)r0_6 < 0);
                    ctx.Z = (r0_6 == 0u);
                    ctx.R0 = r0_6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80347DDu;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347DCu)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint sp443527 = ctx.R13;
                uint r4_6 = sp443527;
                ctx.R0 = Memory.Read32(r4_6, 0x0u);
                ctx.R13 = sp443527 + 4u;
                uint r0_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                if ((r0_1 & ~1u) != dest) {
                    // Guards targets 0x80347CA..0x80347E1 against jumping back into this body. For
                    // example, 0x80347D2 yields 8 and throws.
                    if (((r0_1 & ~1u) - 0x80347CAu) < 24u) {
                        throw Recomp.JumpError("sub_80347C8", 0x80347E0u, r0_1);
                    }
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }

            /// <summary>
            /// On a zero result this calls SetFriendRescueMenuState with 65 and then
            /// PrepareSavePakWrite with R0 = 0, each call resumable on its own. Its exit range is
            /// 30 bytes because the body is longer.
            /// </summary>
            public static void sub_80347E4(RecompContext ctx) {
                uint dest = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp44349f4 = ctx.R13;
                Memory.Write32(sp44349f4 - 4u, ctx.R14);
                ctx.R13 = sp44349f4 - 4u;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80347EFu;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347EEu)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint sp4434b0 = ctx.R0;
                uint r1_2 = 0u;
                uint sp4434b2 = (sp4434b0 - r1_2);
                ctx.N = ((int)sp4434b2 < 0);
                ctx.Z = (sp4434b2 == 0u);
                ctx.C = (sp4434b0 >= r1_2);
                ctx.V = (int)((sp4434b0 ^ r1_2) & (sp4434b0 ^ sp4434b2)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_7 = 65u;
                    ctx.N = ((int)r0_7 < 0);
                    ctx.Z = (r0_7 == 0u);
                    ctx.R0 = r0_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80347F9u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347F8u)) {
                        return;
                    }
                    // R0 is reset to zero because SetFriendRescueMenuState may leave anything in
                    // it. PrepareSavePakWrite receives an explicit 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_8 = 0u;
                    ctx.N = ((int)r0_8 < 0);
                    ctx.Z = (r0_8 == 0u);
                    ctx.R0 = r0_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80347FFu;
                    Funcs.PrepareSavePakWrite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347FEu)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint sp44350b = ctx.R13;
                uint r4_6 = sp44350b;
                // Unlike the first two handlers, this read passes 0xB500B500u as its second
                // argument; the loaded word is still the saved return value.
                ctx.R0 = Memory.Read32(r4_6, 0xB500B500u);
                ctx.R13 = sp44350b + 4u;
                uint r0_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                if ((r0_1 & ~1u) != dest) {
                    // Targets 0x80347E6..0x8034803 count as jumps back into this body and throw.
                    if (((r0_1 & ~1u) - 0x80347E6u) < 30u) {
                        throw Recomp.JumpError("sub_80347E4", 0x8034802u, r0_1);
                    }
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }

            /// <summary>
            /// On a zero result this runs WriteSavePak. Only if that reports zero in its low byte
            /// does it go on to FinishWriteSavePak and SetFriendRescueMenuState with 66. A non-zero
            /// low byte skips both.
            /// </summary>
            public static void sub_8034804(RecompContext ctx) {
                uint dest = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp4434a0 = ctx.R13;
                Memory.Write32(sp4434a0 - 4u, ctx.R14);
                ctx.R13 = sp4434a0 - 4u;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803480Fu;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803480Eu)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint sp4434c2 = ctx.R0;
                uint r1_2 = 0u;
                uint sp4434c4 = (sp4434c2 - r1_2);
                ctx.N = ((int)sp4434c4 < 0);
                ctx.Z = (sp4434c4 == 0u);
                ctx.C = (sp4434c2 >= r1_2);
                ctx.V = (int)((sp4434c2 ^ r1_2) & (sp4434c2 ^ sp4434c4)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R0 is not reloaded here, so WriteSavePak receives the zero just tested.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034817u;
                    Funcs.WriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034816u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting the low byte to the top tests only bits 0..7 of WriteSavePak's
                    // result, and N reflects bit 7. For example, R0 = 0x100 becomes 0 and takes
                    // the zero path, while R0 = 0x81 becomes 0x81000000, non-zero with N set.
                    uint sp4434d6 = ((ctx.R0 & 0xFF) << 24);
                    ctx.R0 = sp4434d6;
                    uint r1_8 = 0u;
                    uint sp4434da = (sp4434d6 - r1_8);
                    ctx.N = ((int)sp4434da < 0);
                    ctx.Z = (sp4434da == 0u);
                    ctx.C = (sp4434d6 >= r1_8);
                    ctx.V = (int)((sp4434d6 ^ r1_8) & (sp4434d6 ^ sp4434da)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034821u;
                        // FinishWriteSavePak is entered with R0 holding the shifted value, which
                        // is zero on this path.
                        Funcs.FinishWriteSavePak(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034820u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // 66 is loaded only after FinishWriteSavePak returns and is not unwinding
                        // elsewhere.
                        uint r0_9 = 66u;
                        ctx.N = ((int)r0_9 < 0);
                        ctx.Z = (r0_9 == 0u);
                        ctx.R0 = r0_9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034827u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034826u)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint sp4434f7 = ctx.R13;
                uint r4_6 = sp4434f7;
                ctx.R0 = Memory.Read32(r4_6, 0xB500B500u);
                ctx.R13 = sp4434f7 + 4u;
                uint r0_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                if ((r0_1 & ~1u) != dest) {
                    // The guarded span is 38 bytes, 0x8034806..0x803482B, covering the nested
                    // branches.
                    if (((r0_1 & ~1u) - 0x8034806u) < 38u) {
                        throw Recomp.JumpError("sub_8034804", 0x803482Au, r0_1);
                    }
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }

            /// <summary>
            /// Same shape as sub_80347AC. On a zero result R0 = 1 is passed to
            /// SetFriendRescueMenuState.
            /// </summary>
            public static void sub_803482C(RecompContext ctx) {
                uint dest = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp4434b4 = ctx.R13;
                Memory.Write32(sp4434b4 - 4u, ctx.R14);
                ctx.R13 = sp4434b4 - 4u;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034837u;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034836u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint sp4434d4 = ctx.R0;
                uint r1_2 = 0u;
                uint sp4434d6 = (sp4434d4 - r1_2);
                ctx.N = ((int)sp4434d6 < 0);
                ctx.Z = (sp4434d6 == 0u);
                ctx.C = (sp4434d4 >= r1_2);
                ctx.V = (int)((sp4434d4 ^ r1_2) & (sp4434d4 ^ sp4434d6)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_8 = 1u;
                    ctx.N = ((int)r0_8 < 0);
                    ctx.Z = (r0_8 == 0u);
                    ctx.R0 = r0_8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034841u;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034840u)) {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4u;
                uint sp443523 = ctx.R13;
                uint r4_6 = sp443523;
                ctx.R0 = Memory.Read32(r4_6, 0x0u);
                ctx.R13 = sp443523 + 4u;
                uint r0_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                if ((r0_1 & ~1u) != dest) {
                    // Targets 0x803482E..0x8034845 throw a JumpError instead of jumping.
                    if (((r0_1 & ~1u) - 0x803482Eu) < 24u) {
                        throw Recomp.JumpError("sub_803482C", 0x8034844u, r0_1);
                    }
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }

            /// <summary>
            /// Saves R4, R5, R6 and R14, then calls sub_80144A4. On a zero result it clears and
            /// sets bytes at offsets 1052..1054 from a pointer stored at 0x203B33C. It then picks a
            /// SetFriendRescueMenuState value from words at offsets 68 and 64 of a further pointer:
            /// 107 after PrintFriendRescueError, 80, 109, or none. R4..R6 are restored before the
            /// return check.
            /// </summary>
            public static void sub_8034848(RecompContext ctx) {
                uint dest = ctx.R14 & ~1u;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp4434b0 = ctx.R13;
                // The four registers go into consecutive words starting 16 below R13, with R4
                // lowest and R14 highest. SequentialSaving for 4 words is then taken off the
                // charged cycles.
                uint sp443540 = sp4434b0 - 16;
                Memory.Write32(sp443540, ctx.R4);
                Memory.Write32(sp443540 + 4u, ctx.R5);
                Memory.Write32(sp443540 + 8u, ctx.R6);
                Memory.Write32(sp443540 + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp443540, 4);
                ctx.R13 = sp4434b0 - 16;
                // A fifth word is reserved below the saved block and its address passed in R0, as
                // in the other handlers.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034853u;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034852u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The result is kept in R6 as well as being tested. On the zero path R6 is
                // therefore 0, and it supplies the bytes written at offsets 1054 and 1052.
                ctx.R6 = ctx.R0;
                uint r6_9 = ctx.R6;
                uint r1_3 = 0u;
                uint sp443552 = (r6_9 - r1_3);
                ctx.N = ((int)sp443552 < 0);
                ctx.Z = (sp443552 == 0u);
                ctx.C = (r6_9 >= r1_3);
                ctx.V = (int)((r6_9 ^ r1_3) & (r6_9 ^ sp443552)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 1, 2, 1);
                    // R4 holds the address 0x203B33C itself. Each Loads.Word(ctx.R4, ...) below
                    // reads the pointer stored there again, so every write uses its current value.
                    ctx.R4 = 0x203B33Cu;
                    ctx.R0 = Loads.Word(ctx.R4, 0x19401940u);
                    ctx.R5 = 1052u;
                    uint r0_14 = ctx.R0;
                    uint r1_10 = ctx.R5;
                    // R5 = 1052 is kept for the later write at the same offset. For example, a
                    // stored pointer of 0x02000000 gives R0 = 0x0200041C.
                    uint r4_15 = (r0_14 + r1_10);
                    ctx.C = (r4_15 < r0_14);
                    ctx.V = (int)((r0_14 ^ r4_15) & (r1_10 ^ r4_15)) < 0;
                    ctx.R0 = r4_15;
                    ctx.R1 = 0u;
                    uint r2_44 = 4u;
                    ctx.N = ((int)r2_44 < 0);
                    ctx.Z = (r2_44 == 0u);
                    ctx.R2 = r2_44;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034869u;
                    // MemoryFill8 is called with R0 = pointer + 1052, R1 = 0 and R2 = 4; N and Z
                    // are set from the 4.
                    Funcs.MemoryFill8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034868u)) {
                        return;
                    }
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 4, 4, 5, 1);
                    // Writes R6, zero on this path, as one byte at pointer + 1054. R1 is then
                    // decremented to 1053 for the next write.
                    ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
                    ctx.R1 = 1054u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
                    ctx.R1 = ctx.R1 - 1u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // Writes the byte 1 at pointer + 1053, with the pointer read again just
                    // before.
                    ctx.R1 = 1u;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // Writes R6 as one byte at pointer + 1052, reusing the 1052 kept in R5.
                    ctx.R0 = Loads.Word(ctx.R4, 0x70067006u);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    Memory.Write8(ctx.R0, (byte)ctx.R6);
                    // R4 changes from the address 0x203B33C to the pointer stored there; the word
                    // at offset 68 of that pointer decides the branch.
                    ctx.R4 = Loads.Word(ctx.R4, 0x28002800u);
                    ctx.R0 = Loads.Word(ctx.R4 + 68u, 0xD113D113u);
                    uint r0_51 = ctx.R0;
                    uint r1_28 = 0u;
                    uint sp443608 = (r0_51 - r1_28);
                    ctx.N = ((int)sp443608 < 0);
                    ctx.Z = (sp443608 == 0u);
                    ctx.C = (r0_51 >= r1_28);
                    ctx.V = (int)((r0_51 ^ r1_28) & (r0_51 ^ sp443608)) < 0;
                    // A non-zero word at offset 68 means PrintFriendRescueError runs and 107 is
                    // passed to SetFriendRescueMenuState. The offset-64 checks are skipped.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80348B5u;
                        Funcs.PrintFriendRescueError(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80348B4u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint r0_64 = 107u;
                        ctx.N = ((int)r0_64 < 0);
                        ctx.Z = (r0_64 == 0u);
                        ctx.R0 = r0_64;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80348BBu;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80348BAu)) {
                            return;
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // When offset 68 is zero, the word at offset 64 is compared first with 6
                        // and then with 7. Any other value sets no state.
                        ctx.R4 = Loads.Word(ctx.R4 + 64u, 0xD00CD00Cu);
                        uint r1_32 = ctx.R4;
                        uint r2_61 = 6u;
                        uint sp44360a = (r1_32 - r2_61);
                        ctx.Z = (sp44360a == 0u);
                        ctx.C = (r1_32 >= r2_61);
                        ctx.V = (int)((r1_32 ^ r2_61) & (r1_32 ^ sp44360a)) < 0;
                        // A value of 6 passes 80 to SetFriendRescueMenuState. The value 7 is then
                        // never tested.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint r0_62 = 80u;
                            ctx.N = ((int)r0_62 < 0);
                            ctx.Z = (r0_62 == 0u);
                            ctx.R0 = r0_62;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80348AFu;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80348AEu)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint r1_40 = ctx.R4;
                            uint r2_73 = 7u;
                            uint sp44361c = (r1_40 - r2_73);
                            ctx.N = ((int)sp44361c < 0);
                            ctx.Z = (sp44361c == 0u);
                            ctx.C = (r1_40 >= r2_73);
                            ctx.V = (int)((r1_40 ^ r2_73) & (r1_40 ^ sp44361c)) < 0;
                            // A value of 7 passes 109 to SetFriendRescueMenuState; any other value
                            // just charges the branch cost.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint r0_60 = 109u;
                                ctx.N = ((int)r0_60 < 0);
                                ctx.Z = (r0_60 == 0u);
                                ctx.R0 = r0_60;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8034899u;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034898u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the reserved word and pops R4, R5 and R6 from the three words above it,
                // restoring the caller's values. SequentialSaving for 3 words is subtracted as on
                // entry.
                ctx.R13 = ctx.R13 + 4u;
                uint sp443588 = ctx.R13;
                uint r0_37 = sp443588;
                ctx.R4 = Memory.Read32(r0_37, 0x47004700u);
                ctx.R5 = Memory.Read32(r0_37 + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(r0_37 + 8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r0_37, 3);
                // R13 now points at the saved R14 slot. That word is loaded into R0 and R13 ends
                // 20 bytes above its low point, back at its entry value.
                uint sp443598 = sp443588 + 12;
                ctx.R13 = sp443598;
                uint r14_44 = sp443598;
                ctx.R0 = Memory.Read32(r14_44, 0x0u);
                ctx.R13 = sp443598 + 4u;
                uint r0_1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r0_1, (r0_1 & 0x1) != 0);
                if ((r0_1 & ~1u) != dest) {
                    // The 120-byte span 0x803484A..0x80348C1 covers every branch in this body. A
                    // popped target inside it throws rather than being dispatched.
                    if (((r0_1 & ~1u) - 0x803484Au) < 120u) {
                        throw Recomp.JumpError("sub_8034848", 0x80348C0u, r0_1);
                    }
                    Recomp.IndirectJump(ctx, r0_1);
                }
            }
        }
    }
}
