/*
 * Runs one guest routine against an emulated CPU state. DecideMovement builds the stack frame,
 * hands the decision work to ChooseAction, then tears the frame down and returns or jumps through
 * the saved link value. The two methods share state only through ctx registers, guest memory and
 * Scheduler.Cycles: most steps charge ROM fetch costs, and the cycle count is checked against
 * Scheduler.NextEvent. ChooseAction reads R9 (the caller's R0), R5 (the word loaded from R9+112)
 * and R7 (the low byte of the caller's R1), and works out a direction value in R8. It ends by
 * calling SetActionPassTurnOrWalk or SetMonsterActionFields and writing bytes around R5. A callee
 * that leaves Recomp unwinding without a resume point makes both methods stop at once, skipping
 * the register restore.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R4–R7, R14 and R8–R10 on the guest stack and reserves a 60-byte local frame.
            /// It then runs ChooseAction and restores everything in reverse order. The push and pop
            /// layouts must mirror each other: the epilogue reads back exactly the 32 bytes the
            /// prologue wrote, which are the three high registers, then the four low registers,
            /// then the link word.
            /// </summary>
            public static void DecideMovement(RecompContext ctx) {
                // Bit 0 of the link register is cleared so the final comparison ignores it; on ARM
                // that bit selects the instruction set, and the popped target is masked the same
                // way before comparing.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // Charges the entry cost and lets any pending scheduler events run before guest
                // memory is touched.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 2, 5, 2, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                uint stack = ctx.R13;
                // Five words go from R13-20 upward in the order R4, R5, R6, R7, R14, so R14 ends
                // up just below the caller's stack pointer. For R13 = 1000 the block covers bytes
                // 980 to 999.
                uint savedLow = stack - 20;
                Memory.Write32(savedLow, ctx.R4);
                Memory.Write32(savedLow + 4, ctx.R5);
                Memory.Write32(savedLow + 8, ctx.R6);
                Memory.Write32(savedLow + 12, ctx.R7);
                Memory.Write32(savedLow + 16, ctx.R14);
                // The five writes are consecutive, so the amount SequentialSaving returns for a
                // five-word burst is deducted from the cycles already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedLow, 5);
                ctx.R13 = stack - 20;
                // R8–R10 have to be staged through R5–R7 before they can be pushed as a second
                // 12-byte block below the first; the epilogue pops this block first.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                stack = ctx.R13;
                uint savedHigh = stack - 12;
                Memory.Write32(savedHigh, ctx.R5);
                Memory.Write32(savedHigh + 4, ctx.R6);
                Memory.Write32(savedHigh + 8, ctx.R7);
                // The same burst deduction is applied, this time for three words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedHigh, 3);
                ctx.R13 = stack - 12;
                // Reserves 60 bytes of locals. ChooseAction uses per-candidate records between
                // R13+8 and R13+40, plus single slots at R13+48, R13+52 and R13+56. The epilogue
                // must add the same 60 back before it pops anything.
                ctx.R13 = ctx.R13 - 60;
                // The first argument stays in R9 for all of ChooseAction. Its halfwords at +4 and
                // +6 are read there, and it is passed to several callees as R0.
                ctx.R9 = ctx.R0;
                // Shifting left and then right by 24 keeps only the low byte, zero-extended
                // because uint shifts are logical. For example, R1 = 0x1FF leaves R7 = 0xFF, which
                // is later passed to ShouldMonsterRunAwayAndShowEffect.
                ctx.R1 = ctx.R1 << 24;
                ctx.R7 = ctx.R1 >> 24;
                // R5 holds the word at R9+112. Every field offset that ChooseAction uses without
                // R9 or R13 is relative to this value.
                ctx.R5 = Loads.Word(ctx.R0 + 112, 4194368u);

                // A false result means a callee left Recomp unwinding with no resume point in
                // ChooseAction. Returning at once skips the teardown, so R13 and the saved
                // registers are left as they are.
                if (!ChooseAction(ctx)) {
                    return;
                }

                // The return sequence is charged as one block here; each pop burst then deducts
                // its own SequentialSaving amount.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 60-byte frame first, so that R13 points exactly at the block that
                // holds the caller's R8–R10.
                ctx.R13 = ctx.R13 + 60;
                uint popBase = ctx.R13;
                ctx.R3 = Memory.Read32(popBase, 1184974497u);
                ctx.R4 = Memory.Read32(popBase + 4, 1184974497u);
                ctx.R5 = Memory.Read32(popBase + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12;
                // These three words were pushed from R5–R7 while those held the caller's R8–R10,
                // so they go back into R8–R10 in the same order.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                popBase = ctx.R13;
                // Restores the caller's R4–R7 from the first saved block, which now sits at R13.
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 8, 1191200512u);
                ctx.R7 = Memory.Read32(popBase + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16;
                popBase = ctx.R13;
                // The word saved from R14 comes back in R0 and becomes the jump target, so
                // whatever ChooseAction left in R0 is overwritten.
                ctx.R0 = Memory.Read32(popBase, 0u);
                ctx.R13 = popBase + 4;
                uint target = ctx.R0;
                // JumpCycles is charged with the target and with whether its bit 0 is set, before
                // the target is compared.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // When the popped target matches the link value seen on entry (ignoring bit 0),
                // the method simply returns to its C# caller. Any other target is checked and then
                // dispatched.
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    // The uint subtraction wraps, so only targets inside the 772-byte window
                    // starting at 134722266 raise JumpError. For example, 134722265 gives
                    // 0xFFFFFFFF and passes on to IndirectJump.
                    if ((target & 0xFFFFFFFE) - 134722266u < 772u) {
                        throw Recomp.JumpError("DecideMovement", 134723036u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            // Returns false when execution is unwinding and the caller must stop.
            private static bool ChooseAction(RecompContext ctx) {
                // Holds raw compare differences so that N, Z and V can be derived from them the
                // way an ARM compare sets them.
                uint result;
                // 182 << 1 is 364, so the word at R5+136 is copied to R5+364 before anything else
                // is examined.
                ctx.R0 = 182;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R5 + ctx.R0;
                ctx.R4 = ctx.R5;
                // R4 = R5+136 is the second pointer argument for the position helpers below. Once
                // the hold decision is made, R4 is repointed to the frame slot at R13+48.
                ctx.R4 = ctx.R4 + 136;
                ctx.R0 = Loads.Word(ctx.R4, 1179272778u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = ctx.R9;
                ctx.R1 = Loads.Word(ctx.R2 + 4, 1115767425u);
                ctx.R0 = Loads.Word(ctx.R4, 3491876897u);
                // Compares the word at R9+4 with the word at R5+136. Equal words go straight to
                // the hold path without calling any helper.
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                bool holdPosition = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    holdPosition = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // R6 = R9+4 is kept as the first pointer argument for the position helpers,
                    // paired with R4.
                    ctx.R6 = ctx.R9;
                    ctx.R6 = ctx.R6 + 4;
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Before each call, R14 is set to one more than the address passed to the
                    // TryResumeAt that follows it. After the call, an unwinding state that cannot
                    // resume at that address makes ChooseAction return false.
                    ctx.R14 = 134722321;
                    Funcs.GetDirectionTowardsPosition(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722320)) {
                        return false;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // R8 takes the helper's R0 result. Later steps rotate it, mask it with 7 and
                    // use it to index tables.
                    ctx.R8 = ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = AddWithFlags(ctx, ctx.R0, 122);
                    // The byte at R5+122 is passed in R1, and R9 in R0, to ShouldAvoidFirstHit.
                    ctx.R1 = Memory.Read8(ctx.R0, 4160157686u);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134722335;
                    Funcs.ShouldAvoidFirstHit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722334)) {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 tests only the low byte of the helper result, so a
                    // result of 0x100 counts as zero.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // With a zero helper result, a nonzero byte at R5+123 advances R8 by four
                        // and wraps it into 0–7, for example 6 becomes (6+4)&7 = 2. A zero byte
                        // leaves R8 alone.
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 123;
                        ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R2 = 4;
                            ctx.R8 = ctx.R8 + ctx.R2;
                            ctx.R0 = 7;
                            ctx.R3 = ctx.R8;
                            ctx.R3 = ctx.R3 & ctx.R0;
                            ctx.R8 = ctx.R3;
                        }
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 120;
                        // The distance checks run only when the byte at R5+120 equals exactly 1;
                        // any other value leaves R8 unchanged.
                        ctx.R0 = Memory.Read8(ctx.R0, 3508982054u);
                        ctx.Z = ctx.R0 - 1 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R6;
                            ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134722359;
                            // IsPositionWithinTwoTiles, and then GetDistance, each get R6 and R4
                            // as their two pointer arguments; a zero low byte from the first skips
                            // the second.
                            Funcs.IsPositionWithinTwoTiles(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722358)) {
                                return false;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6;
                                ctx.R1 = AddWithFlags(ctx, ctx.R4, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134722373;
                                Funcs.GetDistance(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722372)) {
                                    return false;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // A GetDistance result of exactly 2 selects the hold path.
                                ctx.Z = ctx.R0 - 2 == 0;
                                if (ctx.Z) {
                                    holdPosition = true;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // The compare against 1 uses ARM-style flags, and !Z && N == V
                                    // means signed greater-than. Results of 3 or more keep R8,
                                    // while 1, 0 or negative results rotate it by four. For
                                    // example, R0 = 1 gives a result of 0 with Z set, so R8 = 5
                                    // becomes 9&7 = 1.
                                    result = ctx.R0 - 1;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ result)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                        ctx.R3 = 4;
                                        ctx.R8 = ctx.R8 + ctx.R3;
                                        ctx.R0 = 7;
                                        ctx.R1 = ctx.R8;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R8 = ctx.R1;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                }

                // Hold path: calls SetMonsterActionFields with R0 = R5+68 and R1 = 1, then reports
                // success without touching R8 or the frame.
                if (holdPosition) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = AddWithFlags(ctx, ctx.R0, 68);
                    ctx.R1 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134722387;
                    Funcs.SetMonsterActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722386)) {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 now points at the frame slot R13+48, which CanAIMonsterMoveInDirection gets
                // as its third argument. The byte at that slot is read back afterwards.
                ctx.R4 = ctx.R13 + 48;
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R8;
                ctx.R2 = AddWithFlags(ctx, ctx.R4, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134722441;
                // Called with R0 = R9, R1 = R8 (not masked at this point) and R2 = R13+48.
                Funcs.CanAIMonsterMoveInDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722440)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                // A nonzero low byte accepts R8 directly. SetActionPassTurnOrWalk gets R5+68 and
                // the signed halfword at R5+2, and then R8 & 7 is stored as the byte at R5+70.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = AddWithFlags(ctx, ctx.R0, 68);
                    ctx.R2 = 2;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4236508291u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134722459;
                    Funcs.SetActionPassTurnOrWalk(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722458)) {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R0 = 7;
                    ctx.R3 = ctx.R8;
                    ctx.R3 = ctx.R3 & ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = AddWithFlags(ctx, ctx.R0, 70);
                    Memory.Write8(ctx.R0, (byte)ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // When the direct move is refused, the byte the callee left at R13+48 decides
                // whether the extra checks run; a zero byte goes straight to the candidate search.
                ctx.R0 = Memory.Read8(ctx.R4, 3494563914u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at R5+6 skips the R5+325 test and goes to the table
                    // comparison. A zero byte tests R5+325 first, and only a zero there takes the
                    // early exit below.
                    ctx.R0 = Memory.Read8(ctx.R5 + 6, 3508130073u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 325;
                        ctx.R0 = ctx.R5 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507802388u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Writes 1 to R5+121 and to R5+324 (162 << 1), then calls
                            // SetMonsterActionFields with R5+68 and 1.
                            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 + 121;
                            ctx.R4 = 1;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R2 = 162;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R0 = ctx.R5 + ctx.R2;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = AddWithFlags(ctx, ctx.R0, 68);
                            ctx.R1 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134722521;
                            Funcs.SetMonsterActionFields(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722520)) {
                                return false;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                            ctx.R3 = 327;
                            ctx.R0 = AddWithFlags(ctx, ctx.R5, ctx.R3);
                            // Writes R4, which was set to 1 before the call, into R5+327 and
                            // reports success.
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                    }
                    // Reached when the byte at R5+6 or the byte at R5+325 is nonzero. The other
                    // paths through this block either exit early or end at the write to R5+121.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 1, 3, 1, 3);
                    ctx.R0 = ctx.R9;
                    ctx.R2 = 4;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1178814019u);
                    // Selects the 4-byte entry at 135218248 + 4*R8 and adds its first signed
                    // halfword to the halfword at R9+4. For example, R8 = 3 selects the entry at
                    // 135218260. The sum is then compared with the halfword at R5+136.
                    ctx.R2 = 135218248;
                    ctx.R3 = ctx.R8;
                    ctx.R0 = ctx.R3 << 2;
                    ctx.R2 = ctx.R0 + ctx.R2;
                    ctx.R3 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 472390696u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 136;
                    ctx.R3 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3508130073u);
                    ctx.Z = ctx.R1 - ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 3, 0, 3);
                        ctx.R1 = ctx.R9;
                        ctx.R3 = 6;
                        // The entry's second halfword (at R2+2) plus the halfword at R9+6 is
                        // compared with R5+138. Only when both sums match does the
                        // SetMonsterActionFields exit below run.
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 1590779601u);
                        ctx.R3 = 2;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 472456233u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 138;
                        ctx.R2 = 0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3507343629u);
                        ctx.Z = ctx.R0 - ctx.R1 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = AddWithFlags(ctx, ctx.R0, 68);
                            ctx.R1 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134722603;
                            Funcs.SetMonsterActionFields(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722602)) {
                                return false;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                            // R5+327 is set to 1 here, just as on the earlier exit that also calls
                            // SetMonsterActionFields.
                            ctx.R3 = 327;
                            ctx.R1 = AddWithFlags(ctx, ctx.R5, ctx.R3);
                            ctx.R0 = 1;
                            ctx.N = false;
                            ctx.Z = false;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                    }
                    // Either mismatch sets R5+121 to 1 and falls through to the candidate search.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 121;
                    ctx.R0 = 1;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }

                // The five flag bytes at R13+8, +16, +24, +32 and +40 all start at 1. The offset
                // checks below may clear the bytes at +8 or +16, and the second scan treats a zero
                // flag as a refused candidate.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 4, 0);
                ctx.R3 = ctx.R13;
                ctx.R2 = ctx.R13;
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R13 + 40;
                ctx.R4 = 1;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R0 = ctx.R13 + 32;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                Memory.Write8(ctx.R1 + 24, (byte)ctx.R4);
                Memory.Write8(ctx.R2 + 16, (byte)ctx.R4);
                Memory.Write8(ctx.R3 + 8, (byte)ctx.R4);
                // R6 is the byte at R5+6. The offset checks run only when it is zero, which also
                // means any later write of R6 stores zero.
                ctx.R6 = Memory.Read8(ctx.R5 + 6, 3509834035u);
                ctx.Z = ctx.R6 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only an odd R8 runs the offset checks; for example, R8 = 4 skips them.
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                        ctx.R1 = ctx.R9;
                        ctx.R2 = 4;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 831009160u);
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 136;
                        ctx.R3 = 0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 704653824u);
                        // Computes R2 = |halfword at R9+4 − halfword at R5+136|. V is forced
                        // false, so N != V simply means negative, and the value is then negated.
                        // For example, 3 − 5 = −2 becomes 2.
                        ctx.R2 = ctx.R0 - ctx.R1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0u - ctx.R2;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                        ctx.R0 = ctx.R9;
                        ctx.R3 = 6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 814362762u);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 138;
                        ctx.R3 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 687876352u);
                        // Computes R1 the same way, as the absolute difference between the
                        // halfwords at R9+6 and R5+138.
                        ctx.R1 = ctx.R1 - ctx.R0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0u - ctx.R1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R2 - 2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((ctx.R2 ^ 2u) & (ctx.R2 ^ result)) < 0;
                        // Goes on only when R2 <= 2, then R1 <= 2, and then R2 != R1. For example,
                        // R2 = 1 and R1 = 2 pass all three tests.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            result = ctx.R1 - 2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((ctx.R1 ^ 2u) & (ctx.R1 ^ result)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R2 - ctx.R1 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // Bit 1 of R8 decides which comparison clears which flag. When
                                    // R3 = R8 & 2 is zero, the byte written from R3 is 0.
                                    ctx.R3 = 2;
                                    ctx.R0 = ctx.R8;
                                    ctx.R3 = ctx.R3 & ctx.R0;
                                    ctx.Z = ctx.R3 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        result = ctx.R2 - ctx.R1;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ result)) < 0;
                                        // Equality was ruled out above, so N == V here means R2 >
                                        // R1, which clears R13+16. Otherwise R13+8 is cleared. For
                                        // example, R8 = 1, R2 = 2 and R1 = 1 clear R13+16.
                                        if (ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R0 = ctx.R13;
                                            Memory.Write8(ctx.R0 + 16, (byte)ctx.R3);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                            ctx.R0 = ctx.R13;
                                            Memory.Write8(ctx.R0 + 8, (byte)ctx.R3);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        result = ctx.R2 - ctx.R1;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ result)) < 0;
                                        // With bit 1 set the choice flips, writing R6 (zero on
                                        // this path). R2 > R1 clears R13+8, and R2 < R1 clears
                                        // R13+16. For example, R8 = 3, R2 = 1 and R1 = 2 clear
                                        // R13+16.
                                        if (ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                            ctx.R0 = ctx.R13;
                                            Memory.Write8(ctx.R0 + 8, (byte)ctx.R6);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                            ctx.R0 = ctx.R13;
                                            Memory.Write8(ctx.R0 + 16, (byte)ctx.R6);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R10 is the exclusive upper bound of the candidate index. It starts at 3 and
                // becomes 5 when ShouldMonsterRunAwayAndShowEffect returns a nonzero low byte, or
                // failing that, when the byte at R5+123 is nonzero.
                ctx.R1 = 3;
                ctx.R10 = ctx.R1;
                ctx.R0 = ctx.R9;
                // The call gets R0 = R9 and R1 = R7, the low byte of the caller's second argument.
                ctx.R1 = AddWithFlags(ctx, ctx.R7, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134722773;
                Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722772)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                bool widenSearch = true;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 123;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        widenSearch = false;
                    }
                }
                if (widenSearch) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 5;
                    ctx.R10 = ctx.R2;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R6 = 1;
                ctx.R3 = ctx.R5;
                ctx.R3 = ctx.R3 + 68;
                // The pointer R5+68 is stored at R13+52 so that it is still available after the
                // callee calls in the scan loops. The accepted-candidate exit and the final
                // SetMonsterActionFields both reload it from there.
                Memory.Write32(ctx.R13 + 52, ctx.R3);
                // Skips the loop when 1 >= R10. With R10 at 3 or 5 the loop runs for indices 1 to
                // R10−1, which is two or four passes.
                result = ctx.R6 - ctx.R10;
                ctx.N = (int)result < 0;
                ctx.V = (int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R3 stays equal to R13. For candidate index i in R6, R4 walks the bytes at
                    // R13+8i+2 and R7+1 walks the bytes at R13+8i+1.
                    ctx.R3 = ctx.R13;
                    ctx.R4 = ctx.R13;
                    ctx.R4 = ctx.R4 + 10;
                    ctx.R7 = ctx.R13 + 8;
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 5, 0, 2);
                        // Events are checked on every pass of the loop, not only at entry.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            HandleEvents(ctx);
                        }
                        // Candidate i's direction is (word at 135220484 + 4i, plus R8) & 7, stored
                        // at R13+8i+4. For example, i = 2, R8 = 6 and a table word of 3 give
                        // (3+6)&7 = 1.
                        ctx.R0 = ctx.R6 << 3;
                        ctx.R2 = ctx.R13 + 4;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R1 = 135220484;
                        ctx.R0 = ctx.R6 << 2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = Loads.Word(ctx.R0, 537337863u);
                        ctx.R1 = ctx.R1 + ctx.R8;
                        ctx.R0 = 7;
                        ctx.R1 = ctx.R1 & ctx.R0;
                        Memory.Write32(ctx.R2, ctx.R1);
                        ctx.R0 = ctx.R9;
                        ctx.R2 = AddWithFlags(ctx, ctx.R4, 0);
                        // R3 is spilled to R13+56 before the call and reloaded after it, so R3 is
                        // R13 again when the flag writes below use it.
                        Memory.Write32(ctx.R13 + 56, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134722845;
                        Funcs.CanAIMonsterMoveInDirection(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722844)) {
                            return false;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // The raw result byte is stored at R13+8i+1 before it is tested; the
                        // second scan reads it back from there.
                        Memory.Write8(ctx.R7 + 1, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R3 = Loads.Word(ctx.R13 + 56, 3506819333u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // When the move is refused and the callee's byte at R13+8i+2 is also
                            // zero, the flags at R13+8 and R13+16 are set back to 1 whatever i is,
                            // undoing any clearing by the offset checks.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R4, 3506622722u);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                                ctx.R0 = 1;
                                Memory.Write8(ctx.R3 + 16, (byte)ctx.R0);
                                Memory.Write8(ctx.R3 + 8, (byte)ctx.R0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Advances both record pointers by 8 and repeats while R6 < R10, compared
                        // as signed values.
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R7 = ctx.R7 + 8;
                        ctx.R6 = ctx.R6 + 1;
                        result = ctx.R6 - ctx.R10;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = 1;
                result = ctx.R6 - ctx.R10;
                ctx.N = (int)result < 0;
                ctx.C = ctx.R6 >= ctx.R10;
                ctx.V = (int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Second pass over the same records. R1 walks R13+8i, R4 holds 8i for reaching
                    // the direction word at R13+4+R4, R3 points at R5+121, and R7 holds the 1
                    // written there.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = ctx.R5;
                    ctx.R3 = ctx.R3 + 121;
                    ctx.R1 = ctx.R13 + 8;
                    ctx.R4 = 8;
                    ctx.R7 = 1;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            HandleEvents(ctx);
                        }
                        ctx.R2 = ctx.R4;
                        // A candidate is accepted only when both its move-result byte (R1+1) and
                        // its flag byte (R1) are nonzero. The lowest such index wins and ends the
                        // method.
                        ctx.R0 = Memory.Read8(ctx.R1 + 1, 3489845250u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R1, 3508719906u);
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                                ctx.R3 = 2;
                                ctx.N = false;
                                ctx.Z = false;
                                // Same walk call as on the direct path: R0 is the R5+68 pointer
                                // reloaded from R13+52, and R1 is the signed halfword at R5+2.
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 4157208521u);
                                ctx.R0 = Loads.Word(ctx.R13 + 52, 4219206523u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134722987;
                                Funcs.SetActionPassTurnOrWalk(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722986)) {
                                    return false;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                                // Reads candidate i's direction word at R13+4+8i through R4 and
                                // stores it, masked to 0–7, as the byte at R5+70.
                                ctx.R0 = ctx.R13 + 4;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
                                ctx.R1 = 7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R1 = ctx.R5;
                                ctx.R1 = AddWithFlags(ctx, ctx.R1, 70);
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return true;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A candidate that is not accepted but has a nonzero callee byte at
                        // R13+8i+2 sets the byte at R5+121 to 1.
                        ctx.R0 = Memory.Read8(ctx.R1 + 2, 3489714176u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R3, (byte)ctx.R7);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 8;
                        // R2 saved R4 at the top of the pass, so R4 becomes that value plus 8
                        // whatever the branches did.
                        ctx.R4 = ctx.R2;
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R6 = ctx.R6 + 1;
                        result = ctx.R6 - ctx.R10;
                        ctx.N = (int)result < 0;
                        ctx.C = ctx.R6 >= ctx.R10;
                        ctx.V = (int)((ctx.R6 ^ ctx.R10) & (ctx.R6 ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // No candidate was accepted. SetMonsterActionFields gets the R5+68 pointer from
                // R13+52 and 1, and then R5+327 is set to 1.
                ctx.R0 = Loads.Word(ctx.R13 + 52, 4157208521u);
                ctx.R1 = 1;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134722935;
                Funcs.SetMonsterActionFields(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134722934)) {
                    return false;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                ctx.R1 = 327;
                ctx.R0 = ctx.R5 + ctx.R1;
                ctx.R1 = 0;
                ctx.R2 = 1;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // The byte at R5+7 picks the ending. If it is zero, a nonzero R5+121 causes 1 to
                // be written at R5+324. If it is nonzero, both R5+121 and R5+324 are cleared
                // through R1 = 0.
                ctx.R0 = Memory.Read8(ctx.R5 + 7, 3491418138u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 121;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                        ctx.R1 = 162;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, ctx.R1);
                        Memory.Write8(ctx.R0, (byte)ctx.R2);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 121;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R2 = 162;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, ctx.R2);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Every path that reaches this point has finished its writes; true tells
                // DecideMovement to run its epilogue.
                return true;
            }
        }
    }
}
