/*
 * Chooses an action for the entity passed in R0 by a weighted random draw over its four move slots
 * plus a regular attack, on an emulated ARM register context with cycle accounting. The entity
 * stays in R10 for the whole routine. R8 holds a pointer loaded from the entity at offset 112, and
 * move slots are 8-byte entries starting 280 bytes into that data. CannotAttack,
 * ShouldMonsterRunAwayAndShowEffect, IsTacticSet, DungeonRandOutcome and a Bide-class slot match
 * can each end the routine early. Otherwise usable slots are scored into a 92-byte frame, the
 * weights are summed, DungeonRandInt draws over the total, and the pick is committed through
 * SetMonsterActionFields and TargetTileInFront.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its only argument in ctx.R0, and its effects are the bytes written relative to R8
        /// and the callees it runs. R4–R10 and the return address are saved on entry and restored
        /// at L16. Every path reaches L16 except the early returns taken while a stack unwind is in
        /// progress.
        /// </summary>
        public static void ChooseAIMove(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared is kept so the epilogue can
            // tell whether the popped address is the ordinary return or needs IndirectJump.
            uint returnTarget = ctx.R14 & ~1u;
            uint frame, operand, result;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
            // Pending scheduler events run whenever the charged cycle count reaches NextEvent. The
            // same check opens every loop body below, so long scans still give the scheduler a
            // chance to run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link register as five consecutive words below SP, with the
            // lowest register at the lowest address, then moves SP down by 20.
            frame = ctx.R13 - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // SequentialSaving's result is subtracted from the cycle count after each burst of
            // consecutive stores or loads. The pushes here and the pops in the epilogue follow the
            // same pattern.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block, because the Thumb
            // push only takes low registers. The epilogue pops them back through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // Reserves 92 bytes. SP+0..31 are four 8-byte records, one per slot: byte 0 is a
            // usable flag, byte 1's low 3 bits are later copied to R8+70, and the word at +4 is a
            // weight. SP+32..39 is a fifth record for the regular attack. SP+40..43 holds one
            // allow byte per slot. SP+44 is a buffer for InitPokemonMove, SP+52 receives
            // TargetRegularAttack's output and SP+56 the random draw. SP+60 through SP+88 are
            // scalar locals described where they are set.
            ctx.R13 = ctx.R13 - 92u;
            // R10 keeps the entity pointer for the entire routine. R8 gets the word at entity+112,
            // and all slot, flag and action fields below are addressed from it.
            ctx.R10 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0 + 112u, 1179666000u);
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R10;
            // Calls CannotAttack(entity, 0). Each call site puts an odd return address in R14 so
            // the callee returns in Thumb state, and passes the same address with bit 0 cleared to
            // TryResumeAt.
            ctx.R1 = 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724527u;
            Funcs.CannotAttack(ctx);
            // If an unwind is in progress and execution cannot resume at this point, the routine
            // returns at once without restoring registers or SP. Every call site repeats this
            // guard.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724526u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the boolean result, so Z is set
            // exactly when that byte is zero. Any nonzero byte jumps to L16 and no action is
            // chosen.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            // Second early check: ShouldMonsterRunAwayAndShowEffect(entity, 1). A nonzero low byte
            // also ends the routine.
            ctx.R1 = 1u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724543u;
            Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724542u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            // Third early check: IsTacticSet(entity, 8). A nonzero low byte exits in the same way.
            ctx.R1 = 8u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724559u;
            Funcs.IsTacticSet(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724558u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            // Only when the byte at R8+188 equals 2 is the extra random check below made. Any
            // other value skips straight to the Bide-class scan.
            ctx.R0 = ctx.R0 + 188u;
            ctx.R0 = Memory.Read8(ctx.R0, 3507015944u);
            result = ctx.R0 - 2u;
            ctx.Z = result == 0u;
            ctx.C = ctx.R0 >= 2u;
            ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                // Loads a signed halfword from a fixed ROM address and passes it to
                // DungeonRandOutcome. A nonzero low byte exits with nothing chosen; zero falls
                // through.
                ctx.R0 = 135220658u;
                ctx.R1 = 0u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4205705901u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724587u;
                Funcs.DungeonRandOutcome(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724586u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // R0 = R8+192 is saved at SP+80 so later code can re-read the same byte through it.
            // When that byte is zero, the Bide-class scan is skipped entirely.
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 192u;
            ctx.R1 = Memory.Read8(ctx.R0, 687876352u);
            Memory.Write32(ctx.R13 + 80u, ctx.R0);
            ctx.Z = ctx.R1 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Scans slot indices R5 = 0..3 with R4 stepping through the 8-byte slots. The
                // offset 280 is built as 140 shifted left by 1, and the same idiom recurs below
                // wherever the slot base is needed.
                ctx.R5 = 0u;
                ctx.R4 = 140u;
                ctx.R4 = ctx.R4 << 1;
                ctx.R4 = ctx.R4 + ctx.R8;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Bit 0 of a slot's first byte marks the slot as in use. Only in-use slots are
                    // passed to MoveMatchesBideClassStatus(entity, slotAddress).
                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        ctx.R1 = ctx.R4;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134724633u;
                        Funcs.MoveMatchesBideClassStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724632u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R8;
                            ctx.R0 = ctx.R0 + 194u;
                            // A matching slot is acted on only when its index equals the byte at
                            // R8+194. On a mismatch the scan moves on to the next slot.
                            ctx.R0 = Memory.Read8(ctx.R0, 3508916517u);
                            ctx.Z = ctx.R0 == ctx.R5;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                operand = ctx.R8;
                                ctx.R0 = operand + 68u;
                                ctx.C = ctx.R0 < operand;
                                ctx.V = (int)((operand ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
                                ctx.R1 = 21u;
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134724659u;
                                // Commits action code 21 through SetMonsterActionFields(R8+68,
                                // 21). The slot index to record is worked out next.
                                Funcs.SetMonsterActionFields(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724658u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // R3 starts as the slot index and R6 points at R8+72, where L12
                                // stores R3. For index 0, or when the slot's bit 1 is clear, the
                                // index is stored unchanged.
                                ctx.R3 = ctx.R5;
                                ctx.R6 = ctx.R8;
                                ctx.R6 = ctx.R6 + 72u;
                                ctx.N = (int)ctx.R5 < 0;
                                ctx.Z = ctx.R5 == 0u;
                                ctx.C = true;
                                ctx.V = false;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L12;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                ctx.R0 = 2u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                ctx.C = true;
                                ctx.V = false;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L12;
                                }
                                // Walks back over linked slots, where bit 1 set means a slot
                                // continues the one before it. Example: index 3, with bit 1 set on
                                // slots 3 and 2 but clear on slot 1, stops at R3 = 1. Reaching R3
                                // = 0 stops without testing slot 0.
                                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                ctx.R4 = 2u;
                                ctx.R0 = ctx.R5 << 3;
                                ctx.R2 = 140u;
                                ctx.R2 = ctx.R2 << 1;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R7 = ctx.R8;
                                ctx.R2 = ctx.R0 + ctx.R7;
                                while (true) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    ctx.R2 = ctx.R2 - 8u;
                                    ctx.R3 = ctx.R3 - 1u;
                                    ctx.N = (int)ctx.R3 < 0;
                                    ctx.Z = ctx.R3 == 0u;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L12;
                                    }
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                                    ctx.R0 = ctx.R4;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0u;
                                    ctx.C = true;
                                    ctx.V = false;
                                    if (ctx.Z) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                // Both exits of the walk-back go to L12. L12 stores the chain-head
                                // index and then targets the tile in front, so a Bide-class match
                                // skips all weighting.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L12;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 8u;
                    ctx.R5 = ctx.R5 + 1u;
                    // The loop stops once R5 passes 3, so four slots are scanned. Falling out
                    // means no Bide-class action was committed.
                    result = ctx.R5 - 3u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // Second pass over the four slots. SP+68 sums the byte at offset 4 of every in-use
            // slot, and SP+64 counts the slots with both bit 0 and bit 2 set. Example: in-use
            // slots 0 and 2 with bytes 5 and 3, and bit 2 only on slot 2, give SP+68 = 8 and SP+64
            // = 1.
            ctx.R0 = 0u;
            Memory.Write32(ctx.R13 + 68u, ctx.R0);
            ctx.R1 = 0u;
            Memory.Write32(ctx.R13 + 64u, ctx.R1);
            ctx.R2 = 140u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R2 = ctx.R2 + ctx.R8;
            ctx.R4 = 1u;
            ctx.R3 = 4u;
            // R5 counts down from 3 and the loop ends when it goes negative, giving exactly four
            // iterations.
            ctx.R5 = 3u;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R7 = Loads.Word(ctx.R13 + 64u, 2534446864u);
                        ctx.R7 = ctx.R7 + 1u;
                        Memory.Write32(ctx.R13 + 64u, ctx.R7);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 4u, 403249161u);
                    ctx.R1 = Loads.Word(ctx.R13 + 68u, 2433847569u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Memory.Write32(ctx.R13 + 68u, ctx.R1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 8u;
                ctx.R5 = ctx.R5 - 1u;
                ctx.N = (int)ctx.R5 < 0;
                ctx.V = false;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero sum means no in-use slot has a nonzero byte at offset 4. In that case a move
            // is built in the SP+44 buffer with InitPokemonMove(buffer, 352), and
            // AIConsiderMove(SP, entity, buffer) evaluates it into record 0.
            ctx.R2 = Loads.Word(ctx.R13 + 68u, 3508326684u);
            ctx.Z = ctx.R2 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R13 + 44u;
                ctx.R1 = 176u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724811u;
                Funcs.InitPokemonMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724810u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                ctx.R1 = ctx.R10;
                ctx.R2 = ctx.R4;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724821u;
                Funcs.AIConsiderMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724820u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                // If AIConsiderMove left record 0's usable byte at zero, the routine exits with no
                // action.
                ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                operand = ctx.R8;
                ctx.R0 = operand + 68u;
                ctx.C = ctx.R0 < operand;
                ctx.V = (int)((operand ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
                ctx.R1 = 23u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724841u;
                // Commits action code 23 and copies the low 3 bits of record 0's byte 1 into the
                // byte at R8+70, then finishes through L13 and TargetTileInFront.
                Funcs.SetMonsterActionFields(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724840u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = ctx.R13;
                ctx.R1 = Memory.Read8(ctx.R0 + 1u, 1074282504u);
                ctx.R0 = 7u;
                ctx.R0 = ctx.R0 & ctx.R1;
                operand = ctx.R8;
                ctx.R1 = operand + 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = ctx.R1 < operand;
                ctx.V = (int)((operand ^ ctx.R1) & (70u ^ ctx.R1)) < 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            ctx.R1 = 11u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724865u;
            // The low byte of IqSkillIsEnabled(entity, 11) is saved at SP+72. It later chooses
            // AIConsiderMove scoring, a fixed regular-attack weight of 2, and the
            // keep-only-the-maximum pass.
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724864u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.C = (ctx.R0 & 8388608u) != 0u;
            ctx.R0 = ctx.R0 >> 24;
            Memory.Write32(ctx.R13 + 72u, ctx.R0);
            ctx.R0 = ctx.R10;
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724879u;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134724878u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 3, 3, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // SP+60 becomes 1 when the low byte of IqSkillIsEnabled(entity, 6) is nonzero and 0
            // otherwise, because -x | x has its sign bit set for every nonzero x. Example: x = 3
            // gives 0xFFFFFFFF, which shifts right by 31 to 1, while x = 0 stays 0.
            ctx.R1 = 0u - ctx.R0;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R1 = ctx.R1 >> 31;
            Memory.Write32(ctx.R13 + 60u, ctx.R1);
            ctx.R7 = 0u;
            // SP+68 is reset here so it can hold the weight total from now on.
            Memory.Write32(ctx.R13 + 68u, ctx.R7);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 40u;
            // SP+76 keeps the address SP+40 of the four allow bytes. The loop then writes 1 to
            // SP+43, SP+42, SP+41 and SP+40, stopping when R0 drops below SP+40.
            Memory.Write32(ctx.R13 + 76u, ctx.R0);
            ctx.R2 = ctx.R0;
            ctx.R1 = 1u;
            ctx.R0 = ctx.R0 + 3u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = ctx.R0 - 1u;
                result = ctx.R0 - ctx.R2;
                ctx.N = (int)result < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ result)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // With IQ skill 6 enabled, chains of in-use slots are examined. A chain starts at a
            // head slot and includes each following slot that has bit 1 set. R4 holds the head
            // index, and R2 the smallest offset-4 byte seen in the chain, starting from a cap of
            // 99.
            ctx.R1 = Loads.Word(ctx.R13 + 60u, 3494105155u);
            ctx.Z = ctx.R1 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R2 = 99u;
                ctx.R4 = 0u;
                ctx.R5 = 0u;
                ctx.R3 = 140u;
                ctx.R3 = ctx.R3 << 1;
                ctx.R3 = ctx.R3 + ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Enters at L2, so slot 0's bit 0 is tested first. The walk ends at the first slot
                // without bit 0, or after slot 3.
                goto L2;
L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Slot 0 skips the link test and goes straight to the minimum update, so it always
                // acts as a chain head.
                ctx.Z = ctx.R5 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                    ctx.R0 = 2u;
                    // A slot whose bit 1 is clear starts a new chain. Before that, the chain just
                    // finished, covering indices R4..R5-1, is checked.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // A finished chain of at least two slots whose minimum is at most 1 has
                        // every allow byte cleared. Example: slots 0 and 1 linked with bytes 4 and
                        // 1, then slot 2 a new head. Here R4+1 = 1 < R5 = 2 and R2 = 1, so SP+40
                        // and SP+41 become 0.
                        ctx.R0 = ctx.R4 + 1u;
                        ctx.R6 = ctx.R5 + 1u;
                        result = ctx.R0 - ctx.R5;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            result = ctx.R2 - 1u;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((ctx.R2 ^ 1u) & (ctx.R2 ^ result)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = ctx.R4;
                                result = ctx.R1 - ctx.R5;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ result)) < 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                                    ctx.R2 = Loads.Word(ctx.R13 + 76u, 407902288u);
                                    ctx.R4 = 0u;
                                    while (true) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        ctx.R0 = ctx.R2 + ctx.R1;
                                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                                        ctx.R1 = ctx.R1 + 1u;
                                        result = ctx.R1 - ctx.R5;
                                        ctx.N = (int)result < 0;
                                        ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ result)) < 0;
                                        if (ctx.N == ctx.V) {
                                            break;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The new chain's minimum starts from this slot's offset-4 byte without
                        // the 99 cap, and R4 becomes its head index. R6 was set to R5+1 above,
                        // ready for L1.
                        ctx.R2 = Memory.Read8(ctx.R3 + 4u, 3758481413u);
                        ctx.R4 = ctx.R5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Continuing a chain: R2 becomes the smaller of R2 and this slot's offset-4 byte,
                // using a signed comparison.
                ctx.R1 = Memory.Read8(ctx.R3 + 4u, 3707821312u);
                result = ctx.R1 - ctx.R2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((ctx.R1 ^ ctx.R2) & (ctx.R1 ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = ctx.R1;
                ctx.R6 = ctx.R5 + 1u;
L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Moves to the next slot. When R5 reaches 4, control goes to L3 to close the last
                // chain; otherwise R3 is recomputed as R8 + 280 + 8·R5.
                ctx.R5 = ctx.R6;
                result = ctx.R5 - 3u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 << 3;
                ctx.R7 = 140u;
                ctx.R7 = ctx.R7 << 1;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R1 = ctx.R8;
                ctx.R3 = ctx.R1 + ctx.R0;
L2:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // L3 applies the same rule to the last open chain: two or more slots with a
                // minimum at most 1 get their allow bytes zeroed. When slot 0 is unused, R4+1
                // exceeds R5 and nothing is cleared.
                ctx.R0 = ctx.R4 + 1u;
                result = ctx.R0 - ctx.R5;
                ctx.N = (int)result < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    result = ctx.R2 - 1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((ctx.R2 ^ 1u) & (ctx.R2 ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R4;
                        result = ctx.R1 - ctx.R5;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            ctx.R2 = Loads.Word(ctx.R13 + 76u, 407902288u);
                            ctx.R3 = 0u;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = ctx.R2 + ctx.R1;
                                Memory.Write8(ctx.R0, (byte)ctx.R3);
                                ctx.R1 = ctx.R1 + 1u;
                                result = ctx.R1 - ctx.R5;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ result)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 1, 0, 0);
            // Third pass scores each slot index R5 = 0..3. R4 = SP+4+8i is the record's weight
            // word, R7 and R6 both point at the slot, R9 and SP+88 point at record i, and SP+84
            // holds 8i.
            ctx.R5 = 0u;
            ctx.R2 = 0u;
            Memory.Write32(ctx.R13 + 84u, ctx.R2);
            ctx.R4 = ctx.R13 + 4u;
            ctx.R7 = 140u;
            ctx.R7 = ctx.R7 << 1;
            ctx.R7 = ctx.R7 + ctx.R8;
            ctx.R6 = ctx.R7;
            ctx.R9 = ctx.R13;
            ctx.R0 = ctx.R13;
            Memory.Write32(ctx.R13 + 88u, ctx.R0);
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 0u;
                ctx.R1 = ctx.R9;
                // Byte 0 of the record is cleared first, so a slot failing any test below stays
                // unselectable. Its weight word is then neither written nor added to the total.
                Memory.Write8(ctx.R1, (byte)ctx.R2);
                ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R13 + 76u, 2013296640u);
                    ctx.R0 = ctx.R1 + ctx.R5;
                    // A zero allow byte left by the chain pass takes the slot out of
                    // consideration.
                    ctx.R0 = Memory.Read8(ctx.R0, 3493449785u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R10;
                        ctx.R1 = ctx.R5;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R2 = Loads.Word(ctx.R13 + 60u, 4205312679u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134725115u;
                        // CanAIUseMove(entity, index, SP+60 flag) must return a nonzero low byte,
                        // and the slot's bit 2 must be set, before the record is marked usable.
                        Funcs.CanAIUseMove(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725114u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
                            ctx.R0 = 4u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                                ctx.R0 = 1u;
                                ctx.R2 = ctx.R9;
                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                ctx.R1 = Loads.Word(ctx.R13 + 80u, 671819787u);
                                // When the byte at R8+192 equals 11, IQ skill 11 is ignored. A
                                // slot whose halfword at offset 2 equals 128 gets weight 0 and
                                // skips the sum. Otherwise the weight comes from GetMoveAIWeight
                                // if GetMoveTypeForMonster returns 5, and is 1 for any other type.
                                ctx.R0 = Memory.Read8(ctx.R1, 3507474703u);
                                ctx.Z = ctx.R0 == 11u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Halfword(ctx.R7 + 2u, 3506622722u);
                                    ctx.Z = ctx.R0 == 128u;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                        ctx.R2 = 0u;
                                        Memory.Write32(ctx.R4, ctx.R2);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L6;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R10;
                                    ctx.R1 = ctx.R6;
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0u;
                                    ctx.C = false;
                                    ctx.V = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134725165u;
                                    Funcs.GetMoveTypeForMonster(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725164u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    ctx.Z = ctx.R0 == 5u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L4;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L5;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // With IQ skill 11 on, AIConsiderMove(record, entity, slot) fills
                                // the record and its R0 result becomes the weight. With it off,
                                // the weight is the low byte of GetMoveAIWeight(slot).
                                ctx.R1 = Loads.Word(ctx.R13 + 72u, 3490041861u);
                                ctx.Z = ctx.R1 == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R13 + 88u, 473046066u);
                                    ctx.R1 = ctx.R10;
                                    ctx.R2 = ctx.R6;
                                    ctx.N = (int)ctx.R2 < 0;
                                    ctx.Z = ctx.R2 == 0u;
                                    ctx.C = false;
                                    ctx.V = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134725193u;
                                    Funcs.AIConsiderMove(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725192u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L5;
                                }
L4:
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0u;
                                ctx.C = false;
                                ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134725201u;
                                Funcs.GetMoveAIWeight(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725200u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ctx.R0 >> 24;
L5:
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 2, 3, 1, 2);
                                // L5 stores the weight in the record and adds it to SP+68. It
                                // reads the weight back through SP+4 plus the 8i offset, which is
                                // the same word R4 points at.
                                Memory.Write32(ctx.R4, ctx.R0);
                                ctx.R0 = ctx.R13 + 4u;
                                ctx.R2 = Loads.Word(ctx.R13 + 84u, 1744857088u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = Loads.Word(ctx.R0, 403249161u);
                                ctx.R1 = Loads.Word(ctx.R13 + 68u, 2433847569u);
                                ctx.R1 = ctx.R1 + ctx.R0;
                                Memory.Write32(ctx.R13 + 68u, ctx.R1);
                            }
                        }
                    }
                }
L6:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
                // Every per-slot pointer and offset moves on by 8 bytes. The loop ends after slot
                // 3.
                ctx.R2 = Loads.Word(ctx.R13 + 84u, 2450887189u);
                ctx.R2 = ctx.R2 + 8u;
                Memory.Write32(ctx.R13 + 84u, ctx.R2);
                ctx.R4 = ctx.R4 + 8u;
                ctx.R7 = ctx.R7 + 8u;
                ctx.R6 = ctx.R6 + 8u;
                ctx.R0 = 8u;
                ctx.R9 = ctx.R9 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R13 + 88u, 2434175254u);
                ctx.R1 = ctx.R1 + 8u;
                Memory.Write32(ctx.R13 + 88u, ctx.R1);
                ctx.R5 = ctx.R5 + 1u;
                result = ctx.R5 - 3u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = ctx.R5 >= 3u;
                ctx.V = (int)((ctx.R5 ^ 3u) & (ctx.R5 ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = 0u;
            // Record 4 at SP+32 is the regular attack. Its weight at SP+36 starts at 0 and is set
            // only when IqSkillIsEnabled(entity, 23) returns zero and the byte at R8+192 is not
            // 11.
            Memory.Write32(ctx.R13 + 36u, ctx.R0);
            ctx.R0 = ctx.R10;
            ctx.R1 = 23u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725261u;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725260u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 80u, 671819787u);
                ctx.R0 = Memory.Read8(ctx.R2, 3491221527u);
                ctx.Z = ctx.R0 == 11u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    ctx.R0 = ctx.R13 + 32u;
                    ctx.R1 = 1u;
                    // Marks the regular-attack record usable. The byte at R8+192 is then re-read,
                    // and if it equals 11 the weight becomes 1.
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Memory.Read8(ctx.R2, 3506557185u);
                    ctx.Z = ctx.R0 == 11u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write32(ctx.R13 + 36u, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // With IQ skill 11 on, the regular-attack weight is fixed at 2.
                    ctx.R7 = Loads.Word(ctx.R13 + 72u, 3489779713u);
                    ctx.Z = ctx.R7 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 1, 2);
                    // Otherwise the weight is a signed halfword from a ROM table, read at base +
                    // 2·SP+64. SP+64 is the count of slots with bits 0 and 2 set.
                    ctx.R0 = 135220770u;
                    ctx.R2 = Loads.Word(ctx.R13 + 64u, 403249161u);
                    ctx.R1 = ctx.R2 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R7 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 2550765577u);
L7:
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R13 + 36u, ctx.R0);
L8:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    // Adds the regular-attack weight, so SP+68 now holds the sum over all five
                    // records.
                    ctx.R0 = Loads.Word(ctx.R13 + 36u, 403249161u);
                    ctx.R1 = Loads.Word(ctx.R13 + 68u, 2433847569u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Memory.Write32(ctx.R13 + 68u, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // With IQ skill 11 on, only the top-weighted records keep their weight. The first loop
            // finds the largest weight among usable records (R5, starting at 0) and zeroes
            // unusable records' weights. The second loop clears every usable weight that differs
            // from that maximum and re-sums the rest. Example: weights 3, 7, 7 keep 7 and 7 for a
            // total of 14.
            ctx.R2 = Loads.Word(ctx.R13 + 72u, 3492597804u);
            ctx.Z = ctx.R2 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R5 = 0u;
                ctx.R7 = 0u;
                Memory.Write32(ctx.R13 + 68u, ctx.R7);
                ctx.R0 = ctx.R13 + 4u;
                ctx.R3 = ctx.R0;
                ctx.R2 = ctx.R13;
                // R4 counts 4 down to 0, so all five records are visited, including the regular
                // attack at SP+32.
                ctx.R4 = 4u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Memory.Read8(ctx.R2, 3506688259u);
                    ctx.Z = ctx.R1 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write32(ctx.R3, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R3, 3657488896u);
                    // Signed comparison: R5 takes the weight only when it is strictly greater, so
                    // ties leave the maximum unchanged.
                    result = ctx.R5 - ctx.R1;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((ctx.R5 ^ ctx.R1) & (ctx.R5 ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = ctx.R1;
                    }
L9:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 8u;
                    ctx.R2 = ctx.R2 + 8u;
                    ctx.R4 = ctx.R4 - 1u;
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = 0u;
                // Second loop: R4 runs 0..4, R1 and R3 both walk the weight words, and R2 walks
                // the usable bytes. R6 stays 0, the value written over a non-maximal weight.
                ctx.R6 = 0u;
                ctx.R1 = ctx.R0;
                ctx.R3 = ctx.R1;
                ctx.R2 = ctx.R13;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = Memory.Read8(ctx.R2, 3490172935u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R1, 3489714176u);
                        ctx.Z = ctx.R5 == ctx.R0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write32(ctx.R1, ctx.R6);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R3, 406788159u);
                        ctx.R7 = Loads.Word(ctx.R13 + 68u, 2534512401u);
                        ctx.R7 = ctx.R7 + ctx.R0;
                        Memory.Write32(ctx.R13 + 68u, ctx.R7);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 8u;
                    ctx.R3 = ctx.R3 + 8u;
                    ctx.R2 = ctx.R2 + 8u;
                    ctx.R4 = ctx.R4 + 1u;
                    result = ctx.R4 - 4u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((ctx.R4 ^ 4u) & (ctx.R4 ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero total means no record can be drawn, so the routine exits with no action.
            ctx.R0 = Loads.Word(ctx.R13 + 68u, 3506491648u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725431u;
            // DungeonRandInt is called with the total in R0, and its result is saved at SP+56 as
            // the threshold for the cumulative walk. R9 is reset to be the running sum.
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725430u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            Memory.Write32(ctx.R13 + 56u, ctx.R0);
            ctx.R1 = 0u;
            ctx.R9 = ctx.R1;
            ctx.R0 = ctx.R10;
            ctx.R1 = 23u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725445u;
            // With IQ skill 23 off, TargetRegularAttack(entity, SP+52, 1) is tried and its low
            // byte kept in R6 as the fallback flag. With it on, R6 and SP+52 are zeroed, so no
            // regular-attack fallback can happen.
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725444u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R13 + 52u;
                ctx.R0 = ctx.R10;
                ctx.R2 = 1u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134725461u;
                Funcs.TargetRegularAttack(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725460u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = ctx.R0 >> 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R6 = 0u;
            Memory.Write32(ctx.R13 + 52u, ctx.R6);
L10:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Final pass: R5 is the record index 0..4, R4 the record address, and R7 the offset
            // 8·R5 into the weight words.
            ctx.R5 = 0u;
            ctx.R4 = ctx.R13;
            ctx.R7 = 0u;
L11:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Records with a zero usable byte or zero weight are passed over. Otherwise the weight
            // is added to R9, and the first record where R9 is no longer below the draw is chosen.
            // Example: weights 2, 0, 5 with draw 4 give a sum of 2 after record 0, skip record 1,
            // and pick slot 2 with a sum of 7.
            ctx.R0 = Memory.Read8(ctx.R4, 3495088210u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L14;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13 + 4u;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = Loads.Word(ctx.R0, 3494760525u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L14;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R2 = Loads.Word(ctx.R13 + 56u, 3679050569u);
            result = ctx.R9 - ctx.R2;
            ctx.N = (int)result < 0;
            ctx.V = (int)((ctx.R9 ^ ctx.R2) & (ctx.R9 ^ result)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L14;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Choosing record 4 means the regular attack. With R6 zero the routine exits with no
            // action; otherwise it commits code 50, writes the low 3 bits of SP+52 to R8+70, and
            // finishes through L13.
            ctx.Z = ctx.R5 == 4u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R6 < 0;
                ctx.Z = ctx.R6 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                operand = ctx.R8;
                ctx.R0 = operand + 68u;
                ctx.C = ctx.R0 < operand;
                ctx.V = (int)((operand ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
                ctx.R1 = 50u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134725519u;
                Funcs.SetMonsterActionFields(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725518u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 52u, 1074282504u);
                ctx.R1 = 7u;
                ctx.R0 = ctx.R0 & ctx.R1;
                operand = ctx.R8;
                ctx.R1 = operand + 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = ctx.R1 < operand;
                ctx.V = (int)((operand ^ ctx.R1) & (70u ^ ctx.R1)) < 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
            // A move slot was chosen. R9 is reused as the constant 280 now that the running sum is
            // no longer needed, and R2 = R8 + 280 + 8·index is that slot's address.
            ctx.R0 = 140u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R9 = ctx.R0;
            ctx.R2 = ctx.R7 + ctx.R0;
            ctx.R2 = ctx.R2 + ctx.R8;
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725551u;
            // AIConsiderMove(record, entity, slot) evaluates the chosen slot again. A zero usable
            // byte afterwards sends control to L15, which can still fall back to the regular
            // attack because R6 has not yet been reused.
            Funcs.AIConsiderMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725550u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4, 3492991026u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            operand = ctx.R8;
            ctx.R0 = operand + 68u;
            ctx.C = ctx.R0 < operand;
            ctx.V = (int)((operand ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
            ctx.R1 = 21u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725567u;
            // Commits action code 21. R12 keeps the address R8+70 across the walk-back below,
            // because R1 is reused inside it.
            Funcs.SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725566u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R3 = ctx.R5;
            ctx.R6 = ctx.R8;
            ctx.R6 = ctx.R6 + 72u;
            ctx.R1 = 70u;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R12 = ctx.R1;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0u;
            ctx.C = true;
            ctx.V = false;
            // Same chain walk-back as in the Bide-class branch. For an index above 0 whose slot
            // has bit 1 set, R3 steps back to the first earlier slot with bit 1 clear, or to 0.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2 + ctx.R7;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R7 = 2u;
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R1 = 140u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = ctx.R0 + ctx.R2;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = ctx.R2 - 8u;
                        ctx.R3 = ctx.R3 - 1u;
                        ctx.N = (int)ctx.R3 < 0;
                        ctx.Z = ctx.R3 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // The low 3 bits of the chosen record's byte 1 go to R8+70. L12 then writes the
            // chain-head index R3 to R8+72.
            ctx.R1 = Memory.Read8(ctx.R4 + 1u, 1074282504u);
            ctx.R0 = 7u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.R2 = ctx.R12;
            Memory.Write8(ctx.R2, (byte)ctx.R0);
L12:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write8(ctx.R6, (byte)ctx.R3);
// L13 finishes every committed action with TargetTileInFront(entity) and then goes to the
// epilogue.
L13:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134725647u;
            Funcs.TargetTileInFront(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725646u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
L14:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Moves to the next record. After record 4 the walk falls into L15, which happens when
            // the running sum stayed below the draw through every record.
            ctx.R4 = ctx.R4 + 8u;
            ctx.R7 = ctx.R7 + 8u;
            ctx.R5 = ctx.R5 + 1u;
            result = ctx.R5 - 4u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.V = (int)((ctx.R5 ^ 4u) & (ctx.R5 ^ result)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L11;
            }
L15:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // L15 is the regular-attack fallback. When TargetRegularAttack returned nonzero,
            // action code 50 is set, SP+52's low 3 bits go to R8+70, and TargetTileInFront runs.
            // Otherwise nothing is committed.
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                operand = ctx.R8;
                ctx.R0 = operand + 68u;
                ctx.C = ctx.R0 < operand;
                ctx.V = (int)((operand ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
                ctx.R1 = 50u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134725673u;
                Funcs.SetMonsterActionFields(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725672u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 52u, 1074282504u);
                ctx.R1 = 7u;
                ctx.R0 = ctx.R0 & ctx.R1;
                operand = ctx.R8;
                ctx.R1 = operand + 70u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = ctx.R1 < operand;
                ctx.V = (int)((operand ^ ctx.R1) & (70u ^ ctx.R1)) < 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134725691u;
                Funcs.TargetTileInFront(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134725690u)) return;
            }
L16:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Epilogue: drops the 92-byte local area and pops the three saved high-register values
            // through R3–R5 back into R8–R10.
            ctx.R13 = ctx.R13 + 92u;
            frame = ctx.R13;
            ctx.R3 = Memory.Read32(frame, 1184974497u);
            ctx.R4 = Memory.Read32(frame + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(frame + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            frame = ctx.R13;
            // Restores R4–R7 from the first push block, with the matching cycle adjustment for the
            // four sequential loads.
            ctx.R4 = Memory.Read32(frame, 1191200512u);
            ctx.R5 = Memory.Read32(frame + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(frame + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(frame + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            frame = ctx.R13;
            // The saved link register is popped into R0, so no result is returned in R0. If it
            // differs from the address captured on entry, the address is checked against the 1204
            // bytes from 134724502, the range that contains every resume address used here. An
            // address inside that range throws JumpError; any other goes through IndirectJump.
            ctx.R0 = Memory.Read32(frame, 0u);
            ctx.R13 = frame + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != returnTarget) {
                if ((ctx.R0 & ~1u) - 134724502u < 1204u) throw Recomp.JumpError("ChooseAIMove", 134725704u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
