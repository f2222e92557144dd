/*
 * Three routines that save registers on the emulated stack (RecompContext with R13 as stack
 * pointer), call a helper, and branch on a status value by comparing it with small constants. Most
 * paths end by loading a number into R0 and calling sub_801FDA8. Every step adds to
 * Scheduler.Cycles, and every call first sets R14 to a return address with bit 0 set, then checks
 * Recomp.IsUnwinding. Each routine returns by popping the saved link value and comparing it with
 * the R14 it was entered with. A mismatch is either thrown as a JumpError or handed to
 * Recomp.IndirectJump.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads a status word through a one-word stack local and dispatches on it. The word is 0
        /// unless a callee writes it. When it is 3, the routine refreshes a move list and scans it;
        /// 1, 11 and 17 pick a next value for sub_801FDA8, and other values pick nothing.
        /// </summary>
        public static void sub_8020CC0(RecompContext ctx) {
            uint branchTarget, jumpTarget, lhs, result, oldSp, frame;
            // At most one of these two flags is set, because they are assigned in mutually
            // exclusive branches. They route to the shared tail calls near the end of the method.
            bool nextState22 = false;
            bool nextState24 = false;
            /* 8020CC0 push {r4,r5,r6,r14} */
            branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // Pending scheduler events are serviced before any register or memory work, so
            // callbacks see the state at entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            oldSp = ctx.R13;
            // The 16-byte frame holds R4, R5, R6 and R14 at ascending addresses, the same layout
            // the epilogue reads back in order.
            frame = oldSp - 16;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = oldSp - 16;
            // Reserves one more word below the saved registers as a local; R13 now points at it,
            // and the zero written next is its starting value.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus bit 0: 134352077 = 134352076 + 1, and
            // TryResumeAt is given the even address.
            ctx.R14 = 134352077;
            Funcs.sub_801F520(ctx);
            // If an unwind is in progress and cannot resume at this point, the method returns at
            // once, skipping the epilogue, so R4–R6 and R13 are left as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352076)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps this base address across the following calls; the word stored there is the
            // pointer that offsets 204 and 116 are applied to.
            ctx.R4 = 33796732;
            ctx.R0 = Loads.Word(ctx.R4, 4159895538u);
            lhs = ctx.R0;
            // Adds 204 with full flags. C is set on unsigned wrap, V only when both operands share
            // a sign the result lacks. For example, lhs 0xFFFFFFF0 gives 0xBC with C set and V
            // clear.
            result = lhs + 204;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (204u ^ result)) < 0;
            ctx.R0 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134352087;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352086)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the helper's result, so Z means that
            // byte was zero. For example, 0x100 becomes 0 and takes the else branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            // A nonzero low byte skips both the second call and the store, leaving the local word
            // as it was.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                lhs = ctx.R0;
                result = lhs + 204;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (204u ^ result)) < 0;
                ctx.R0 = result;
                // R1 carries the address of the stack local, so sub_8013114 can write the word
                // that is read back from R13 just after it returns.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352103;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352102)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                // Z is set only when the local equals 1; then nothing is stored. Any other value,
                // including 0, is written at offset 116 of the address held at R4.
                result = ctx.R1 - 1;
                ctx.Z = result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 116, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local is reread here because either callee may have changed it, and it drives
            // every branch that follows.
            ctx.R0 = Loads.Word(ctx.R13, 3490631694u);
            lhs = ctx.R0;
            result = lhs - 3;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= 3;
            ctx.V = (int)((lhs ^ 3) & (lhs ^ result)) < 0;
            // Only a local value of exactly 3 takes this path: refresh via sub_801F63C, copy
            // moves, then scan entries.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352153;
                Funcs.sub_801F63C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352152)) return;
                // R4 is reloaded after the call because the callee is free to change R4.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R4 = 33796732;
                ctx.R1 = Loads.Word(ctx.R4, 807677988u);
                // R0 becomes the loaded pointer plus 36 and R1 the word at pointer+16 plus 44;
                // both go to unk_CopyMoves4To8.
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 36;
                ctx.R1 = Loads.Word(ctx.R1 + 16, 4034130035u);
                lhs = ctx.R1;
                result = lhs + 44;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (44u ^ result)) < 0;
                ctx.R1 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352169;
                Funcs.unk_CopyMoves4To8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352168)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Loop state: R5 is the entry index from 0, R6 keeps the base address, and R4 is
                // the byte offset, starting at 36 and stepping by 8.
                ctx.R5 = 0;
                ctx.R6 = ctx.R4;
                ctx.R4 = 36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Scans up to eight 8-byte entries at offsets 36, 44, … 92 from the pointer at R6,
                // stopping at the first whose first byte has bit 0 clear.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R5;
                    result = lhs - 7;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ 7) & (lhs ^ result)) < 0;
                    // Signed greater-than: the loop ends when R5 reaches 8, with R4 at 36 + 8×8 =
                    // 100, if no entry matched.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R3 = Loads.Word(ctx.R6, 2014410769u);
                    ctx.R2 = ctx.R3 + ctx.R4;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    // Bit 0 set means the entry is skipped; events are serviced on this back edge,
                    // so a long scan still lets the scheduler run.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R5 = ctx.R5 + 1;
                        continue;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R1 gets the halfword at R3+30 and R0 the entry address (the add of 0 only
                    // sets flags). Both are arguments to InitZeroedPPPokemonMove.
                    ctx.R1 = Loads.Halfword(ctx.R3 + 30, 4033998961u);
                    lhs = ctx.R2;
                    result = lhs + 0;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (0u ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352211;
                    Funcs.InitZeroedPPPokemonMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352210)) return;
                    // After initialising the first free entry, the loop exits with R5 still
                    // holding that entry's index.
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R5;
                result = lhs - 3;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= 3;
                ctx.V = (int)((lhs ^ 3) & (lhs ^ result)) < 0;
                // Signed less-or-equal against 3: indices 0–3 pass 25 to sub_801FDA8. Indices 4–7,
                // or 8 when no entry matched, pass 29; for example, R5 = 5 gives 29.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 25;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352229;
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352228)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 29;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352221;
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352220)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // Reached when the local is not 3; it is compared with 3 again to split larger and
                // smaller values.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                result = lhs - 3;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ 3) & (lhs ^ result)) < 0;
                // Signed greater than 3: 11 selects 24, 17 selects 22, and every other value calls
                // nothing.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    result = lhs - 11;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= 11;
                    ctx.V = (int)((lhs ^ 11) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        nextState24 = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        result = lhs - 17;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= 17;
                        ctx.V = (int)((lhs ^ 17) & (lhs ^ result)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            nextState22 = true;
                        }
                    }
                } else {
                    // Signed less than 3: only 1 selects 22; 0, 2 and negative values call
                    // nothing.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    result = lhs - 1;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= 1;
                    ctx.V = (int)((lhs ^ 1) & (lhs ^ result)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        nextState22 = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Shared tail: the selected number is passed in R0 to sub_801FDA8.
                if (nextState22) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 22;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352147;
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352146)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (nextState24) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 24;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352237;
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352236)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the one-word local, so R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 4;
            frame = ctx.R13;
            ctx.R4 = Memory.Read32(frame, 1191200512u);
            ctx.R5 = Memory.Read32(frame + 4, 1191200512u);
            ctx.R6 = Memory.Read32(frame + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12;
            frame = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(frame, 3036722432u);
            ctx.R13 = frame + 4;
            jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A target equal to the entry R14 (bit 0 ignored) is a plain return. Otherwise, a
            // target in [134352066, 134352244) throws JumpError, and any other target goes to
            // IndirectJump.
            if ((jumpTarget & ~1u) != branchTarget) {
                if ((jumpTarget & ~1u) - 134352066u < 178u) {
                    throw Recomp.JumpError("sub_8020CC0", 134352242, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Calls sub_801F890 and, only for a result of 2 or 3, calls sub_801F8D0 and then passes 22
        /// to sub_801FDA8.
        /// </summary>
        public static void sub_8020D74(RecompContext ctx) {
            uint branchTarget, jumpTarget, lhs, result, oldSp;
            /* 8020D74 push {r14} */
            branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            oldSp = ctx.R13;
            Memory.Write32(oldSp - 4, ctx.R14);
            ctx.R13 = oldSp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134352251;
            Funcs.sub_801F890(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352250)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0;
            result = lhs - 1;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= 1;
            ctx.V = (int)((lhs ^ 1) & (lhs ^ result)) < 0;
            // Unsigned lower-or-same than 1: results 0 and 1 skip both calls.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                result = lhs - 3;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= 3;
                ctx.V = (int)((lhs ^ 3) & (lhs ^ result)) < 0;
                // Unsigned higher than 3 also skips, so a result of -1 (0xFFFFFFFF) counts as
                // large and does nothing; only 2 and 3 fall through.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352263;
                    Funcs.sub_801F8D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352262)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 22;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134352269;
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352268)) return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            oldSp = ctx.R13;
            ctx.R0 = Memory.Read32(oldSp, 3036722432u);
            ctx.R13 = oldSp + 4;
            jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != branchTarget) {
                // A mismatched return target inside [134352246, 134352272) throws; one outside
                // that range goes to IndirectJump.
                if ((jumpTarget & ~1u) - 134352246u < 26u) {
                    throw Recomp.JumpError("sub_8020D74", 134352270, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
        /// <summary>
        /// Calls sub_801E8C0 and dispatches on R0. A result of 2 destroys the shop and passes 16; 3
        /// records GulpinIsNextMoveLinked, destroys the shop and passes 26; any other value does
        /// nothing.
        /// </summary>
        public static void sub_8020D90(RecompContext ctx) {
            uint branchTarget, jumpTarget, lhs, result, oldSp;
            /* 8020D90 push {r14} */
            branchTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            oldSp = ctx.R13;
            Memory.Write32(oldSp - 4, ctx.R14);
            ctx.R13 = oldSp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134352279;
            Funcs.sub_801E8C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352278)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0;
            result = lhs - 2;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= 2;
            ctx.V = (int)((lhs ^ 2) & (lhs ^ result)) < 0;
            // Exactly 2 takes this path; the compare is repeated in the else branch because this
            // branch's call changes R0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352321;
                Funcs.DestroyGulpinShop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352320)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 16;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352327;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352326)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0;
                result = lhs - 2;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= 2;
                ctx.V = (int)((lhs ^ 2) & (lhs ^ result)) < 0;
                // Unsigned below 2 (results 0 and 1) skips everything.
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    result = lhs - 3;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= 3;
                    ctx.V = (int)((lhs ^ 3) & (lhs ^ result)) < 0;
                    // Only 3 continues; 4 and above fall through to the return without calls.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134352295;
                        Funcs.GulpinIsNextMoveLinked(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352294)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                        // Stores the low byte of GulpinIsNextMoveLinked's result at offset 20 of
                        // the address held at 33796732. This happens before DestroyGulpinShop
                        // runs.
                        ctx.R1 = 33796732;
                        ctx.R1 = Loads.Word(ctx.R1, 4160616445u);
                        Memory.Write8(ctx.R1 + 20, (byte)(ctx.R0));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134352305;
                        Funcs.DestroyGulpinShop(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352304)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 26;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134352311;
                        Funcs.sub_801FDA8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352310)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            oldSp = ctx.R13;
            // Pops the saved R14 into R0 as the return target.
            ctx.R0 = Memory.Read32(oldSp, 0u);
            ctx.R13 = oldSp + 4;
            jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != branchTarget) {
                // A mismatched target inside [134352274, 134352330) throws JumpError; any other
                // goes to IndirectJump.
                if ((jumpTarget & ~1u) - 134352274u < 56u) {
                    throw Recomp.JumpError("sub_8020D90", 134352328, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
