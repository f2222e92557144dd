/*
 * Chooses a target and a direction for one move of one entity, written as an ARM-style routine
 * over a shared RecompContext. Arguments arrive in R0 (a record to fill), R1 (the entity) and R2
 * (the move), and the result comes back in R0. The masked range value of the move picks one scan:
 * adjacent tiles, tiles up to two steps out, the 20-slot entity list, or the entity itself. Each
 * scan appends candidates, directly or through TryAddTargetToAITargetList, into byte and word
 * arrays at fixed addresses from 33747840 upward. When there is at least one candidate, weights
 * below the largest are zeroed and DungeonRandInt picks among the rest; the winner's direction
 * byte goes into the record. Every step adds its cost to the shared Cycles counter and runs
 * HandleEvents once NextEvent is reached, and after each call IsUnwinding with TryResumeAt decides
 * whether to go on or return at once.
 */
using System;
using System.Numerics;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Input registers: R0 points to a record this routine fills (byte 0 becomes 1 when a
            /// candidate is chosen, byte 1 that candidate's direction byte, and the word at offset
            /// 4 the constant 8); R1 is the entity and R2 the move. It returns 1 in R0 on the early
            /// exits and when no candidate is found, and otherwise the largest candidate weight,
            /// which is at least 0. R4 to R10 and R13 are given back with their entry values; R1 to
            /// R3 are not.
            /// </summary>
            public static void AIConsiderMove(RecompContext ctx) {
                // Entry R14 with bit 0 cleared. The return address popped at exit is compared with
                // this value, and only a mismatch leads to the jump checks at the end.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                uint lhs, rhs, result;
                // Charges the cost of the entry sequence and services due events before the
                // prologue changes any register or stack word.
                Cycles += 2 + CPUTiming.ROMFetch(7, 5, 5, 1, 1);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);

                // Pushes R4 to R7 and R14 as five consecutive words below the stack pointer, with
                // the lowest register at the lowest address. R13 is lowered only after the stores,
                // which gives a full-descending push.
                uint sp = ctx.R13;
                uint frame = sp - 20;
                Write32(frame + 0, ctx.R4);
                Write32(frame + 4, ctx.R5);
                Write32(frame + 8, ctx.R6);
                Write32(frame + 12, ctx.R7);
                Write32(frame + 16, ctx.R14);
                // The five stores hit consecutive words, so the saving that SequentialSaving
                // reports for five accesses from frame is taken off the cost already added. The
                // same adjustment follows every multi-word push and pop here.
                Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = sp - 20;
                // R8 to R10 are staged through R5 to R7 and pushed as three more words, which
                // frees them for use as locals. The pop at exit reverses this through R3 to R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                sp = ctx.R13;
                frame = sp - 12;
                Write32(frame + 0, ctx.R5);
                Write32(frame + 4, ctx.R6);
                Write32(frame + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = sp - 12;
                // Reserves a 28-byte local area. sp+0 and sp+4 carry stack arguments for calls
                // that take more than four. sp+8 keeps the record pointer, sp+12 the range value,
                // sp+16 the value to return, sp+20 the IQ skill flag, and sp+24 the distance used
                // by the line-range checks.
                ctx.R13 = ctx.R13 - 28;
                // The record pointer is parked on the stack because R0 is overwritten by every
                // call. It is reloaded at each point where the record is written.
                Write32(ctx.R13 + 8, ctx.R0);
                // R6 and R10 hold the entity and the move for the rest of the routine and feed the
                // argument registers of most calls below.
                ctx.R6 = ctx.R1;
                ctx.R10 = ctx.R2;
                // Stores 1 as the return value. Only the candidate-selection path replaces it, so
                // the path that finds no candidate returns 1 through this slot.
                ctx.R0 = 1;
                Write32(ctx.R13 + 16, ctx.R0);
                // R4 becomes the word at offset 112 of the entity. Bytes at offsets 188, 232 and
                // 70 of the block it points to steer the checks below, and R4 is overwritten as
                // scratch once a scan begins.
                ctx.R4 = Word(ctx.R6 + 112, 1183336072u);
                // R8 counts the entries in the candidate arrays. Direct appends increment it;
                // after each call to TryAddTargetToAITargetList, the returned R0 replaces it.
                ctx.R1 = 0;
                ctx.R8 = ctx.R1;
                // Clears the eight direction flag bytes at 33747840 to 33747847 by writing
                // downward from base+7.
                ctx.R1 = 33747840;
                ctx.R2 = 0;
                ctx.R0 = ctx.R1 + 7;
                // Each loop in this routine charges its per-iteration cost at the top and gives
                // pending events a chance to run.
                for (;;) {
                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Cycles >= NextEvent)
                        HandleEvents(ctx);

                    Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R0 = ctx.R0 - 1;
                    lhs = ctx.R0;
                    rhs = ctx.R1;
                    result = lhs - rhs;
                    // N and V are computed as for a subtraction. N != V means lhs < rhs as signed
                    // values, so the loop stops after the write at base+0, when R0 becomes base-1:
                    // eight writes in all.
                    ctx.N = ((int)(result) < 0);
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                    if (ctx.N != ctx.V)
                        break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // R0 gets the entity through an add of 0, which also refreshes C and V. R1 gets
                // the move and R2 the constant 1, which also sets N and Z from that constant.
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                ctx.R0 = result;
                ctx.R1 = ctx.R10;
                result = 1;
                ctx.N = ((int)(result) < 0);
                ctx.Z = result == 0;
                ctx.R2 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807C081U;
                // Calls GetMoveTargetAndRangeForPokemon(entity, move, 1). R14 holds the resume
                // address with bit 0 set. If IsUnwinding is set afterwards, TryResumeAt gets the
                // same address with bit 0 clear; if that fails, this routine returns at once
                // without popping its frame. Every call below follows this pattern.
                Funcs.GetMoveTargetAndRangeForPokemon(ctx);
                if (IsUnwinding && !TryResumeAt(0x807C080U))
                    return;

                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Sign-extends the low 16 bits of the result. 0x00010050 becomes 0x50, and
                // 0x0000FFF0 becomes 0xFFFFFFF0. Later code tests only bits 4 to 7 through the
                // mask 240 and passes the whole value on to callees.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                Write32(ctx.R13 + 12, ctx.R0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                // IqSkillIsEnabled is called with the entity and the constant 8 in R1.
                ctx.R0 = result;
                result = 8;
                ctx.N = ((int)(result) < 0);
                ctx.Z = result == 0;
                ctx.R1 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807C08FU;
                Funcs.IqSkillIsEnabled(ctx);
                // The flag kept at sp+20 from this call gates the self-status check. It is also
                // passed as the sixth argument of TryAddTargetToAITargetList and as the fifth
                // argument of IsAITargetEligible.
                if (IsUnwinding && !TryResumeAt(0x807C08EU))
                    return;

                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                // Keeps only the low byte, so a result of 0x101 is stored as 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                Write32(ctx.R13 + 20, ctx.R0);
                ctx.R0 = 0;
                // Clears byte 0 of the caller's record before any exit. The early returns
                // therefore report 0 there without writing it again.
                ctx.R2 = Word(ctx.R13 + 8, 471866400u);
                Write8(ctx.R2, (byte)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 188;
                // Reads the byte at offset 188 of the block from entity offset 112. Only the value
                // 5 leads to the MoveIgnoresTaunted check; any other value goes straight to the IQ
                // flag test.
                ctx.R0 = Read8(ctx.R0, 3506819333u);
                lhs = ctx.R0;
                rhs = 5;
                result = lhs - rhs;
                ctx.N = ((int)(result) < 0);
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                bool returnEarly = false;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807C0ABU;
                    // MoveIgnoresTaunted is called with the move alone.
                    Funcs.MoveIgnoresTaunted(ctx);
                    if (IsUnwinding && !TryResumeAt(0x807C0AAU))
                        return;

                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result for the zero test.
                    // A zero byte chooses the early exit.
                    ctx.R0 = ctx.R0 << 24;
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnEarly = true;
                    }
                }
                // Reached when no early exit has been chosen yet. A zero IQ flag skips the
                // self-status check entirely.
                if (!returnEarly) {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Word(ctx.R13 + 20, 3490369546u);
                    result = ctx.R3;
                    ctx.Z = result == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        lhs = ctx.R6;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                        ctx.R0 = result;
                        ctx.R1 = ctx.R10;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807C0BFU;
                        // CanUseOnSelfWithStatusChecker(entity, move). A zero low byte also
                        // chooses the early exit; a nonzero one goes on to the range-based scans.
                        Funcs.CanUseOnSelfWithStatusChecker(ctx);
                        if (IsUnwinding && !TryResumeAt(0x807C0BEU))
                            return;

                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                        if (!ctx.Z)
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                            returnEarly = true;
                    }
                }
                // Early exit. R0 is set to 1 directly rather than read from sp+16, and byte 0 of
                // the record keeps the 0 written before.
                if (returnEarly) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    result = 1;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Masks the stored range value to bits 4 to 7, giving one of 0, 16, ..., 240.
                    // 0, 16 and 32 take the adjacent-tile scan; 48, 64, 80, 96, 112 and 128 are
                    // handled in the outer else branch; 144 and above add no candidates.
                    ctx.R0 = 240;
                    ctx.R1 = Word(ctx.R13 + 12, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    result = ctx.R0;
                    ctx.Z = result == 0;
                    // Stays true for 0, 16 and 32. Any other masked value clears it and is handled
                    // by the else branch further down.
                    bool adjacentRange = true;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R0 - 16;
                        ctx.Z = result == 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            result = ctx.R0 - 32;
                            ctx.Z = result == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                adjacentRange = false;
                            }
                        }
                    }
                    if (adjacentRange) {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 232;
                        // Reads the byte at offset 232 of the block from entity offset 112. The
                        // value 1 switches to a single direct entry built from the byte at offset
                        // 70; any other value runs the tile scan.
                        ctx.R1 = Read8(ctx.R0, 3508523295u);
                        result = ctx.R1 - 1;
                        ctx.Z = result == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // R7 is the index from 0 to 7, used both for the offset table and for
                            // CanAttackInDirection. R5 keeps the masked range shifted left by 16
                            // and is read back below with an arithmetic right shift.
                            ctx.R7 = 0;
                            ctx.R0 = 240;
                            ctx.R1 = Word(ctx.R13 + 12, 67437573u);
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.R5 = ctx.R0 << 16;
                            for (;;) {
                                Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                ctx.R2 = 4;
                                // Neighbour coordinates are the entity's signed halfwords at
                                // offsets 4 and 6 plus the pair of signed halfwords at 135218248 +
                                // 4*R7. For R7 = 3 the pair comes from 135218260 and 135218262.
                                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 12189882u);
                                ctx.R1 = 135218248;
                                ctx.R2 = ctx.R7 << 2;
                                ctx.R2 = ctx.R2 + ctx.R1;
                                ctx.R3 = 0;
                                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 604382214u);
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R4 = 6;
                                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R4, 1590845138u);
                                ctx.R3 = 2;
                                ctx.R2 = SignedHalfword(ctx.R2 + ctx.R3, 4157470669u);
                                lhs = ctx.R1;
                                rhs = ctx.R2;
                                result = lhs + rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.Z = result == 0;
                                ctx.C = result < lhs;
                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                ctx.R1 = result;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807C151U;
                                // GetTile receives the two coordinates in R0 and R1. The word at
                                // offset 16 of what it returns is taken as the entity on that
                                // tile, and zero moves on to the next index.
                                Funcs.GetTile(ctx);
                                if (IsUnwinding && !TryResumeAt(0x807C150U))
                                    return;

                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R4 = Word(ctx.R0 + 16, 3491483675u);
                                result = ctx.R4;
                                ctx.Z = result == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    lhs = ctx.R4;
                                    rhs = 0;
                                    result = lhs + rhs;
                                    ctx.N = ((int)(result) < 0);
                                    ctx.Z = result == 0;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                    ctx.R0 = result;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807C15DU;
                                    // Only entities for which GetEntityType returns 1 are
                                    // considered; any other type skips to the next index.
                                    Funcs.GetEntityType(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x807C15CU))
                                        return;

                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    result = ctx.R0 - 1;
                                    ctx.Z = result == 0;
                                    if (!ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Recovers the masked range, which is 0, 16 or 32. 16 and
                                        // 32 accept the neighbour with no further check, and only
                                        // 0 asks CanAttackInDirection(entity, index).
                                        ctx.R0 = (uint)((int)ctx.R5 >> 16);
                                        result = ctx.R0 - 16;
                                        ctx.Z = result == 0;
                                        bool canAttack = true;
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            result = ctx.R0 - 32;
                                            ctx.Z = result == 0;
                                            if (ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R6;
                                                lhs = ctx.R7;
                                                rhs = 0;
                                                result = lhs + rhs;
                                                ctx.N = ((int)(result) < 0);
                                                ctx.Z = result == 0;
                                                ctx.C = result < lhs;
                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                ctx.R1 = result;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807C173U;
                                                Funcs.CanAttackInDirection(ctx);
                                                if (IsUnwinding && !TryResumeAt(0x807C172U))
                                                    return;

                                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 << 24;
                                                result = ctx.R0;
                                                ctx.Z = result == 0;
                                                // A zero low byte from CanAttackInDirection rejects
                                                // this neighbour.
                                                if (ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    canAttack = false;
                                                }
                                            }
                                        }
                                        if (canAttack) {
                                            // Sets up the call. R0 is the current count, R1 the
                                            // full range value, R2 the entity and R3 the
                                            // neighbour; the move goes to sp+0 and the IQ flag to
                                            // sp+4.
                                            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
                                            ctx.R0 = ctx.R10;
                                            Write32(ctx.R13, ctx.R0);
                                            ctx.R1 = Word(ctx.R13 + 20, 1178617408u);
                                            Write32(ctx.R13 + 4, ctx.R1);
                                            ctx.R0 = ctx.R8;
                                            ctx.R1 = Word(ctx.R13 + 12, 472063011u);
                                            ctx.R2 = ctx.R6;
                                            lhs = ctx.R4;
                                            rhs = 0;
                                            result = lhs + rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                            ctx.R3 = result;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807C18DU;
                                            Funcs.TryAddTargetToAITargetList(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x807C18CU))
                                                return;

                                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            // The returned R0 becomes the count, whether or not an
                                            // entry was appended.
                                            ctx.R8 = ctx.R0;
                                        }
                                    }
                                }
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The loop ends after R7 = 7. The increment gives 8, which is
                                // greater than 7 in the signed compare, so eight indices are
                                // tried.
                                ctx.R7 = ctx.R7 + 1;
                                lhs = ctx.R7;
                                rhs = 7;
                                result = lhs - rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.Z = result == 0;
                                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // R0 still holds the block pointer plus 232, so subtracting 162
                            // addresses offset 70 of the same block. The byte there is used as the
                            // index into the direction flags.
                            Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = ctx.R0 - 162;
                            ctx.R7 = Read8(ctx.R0, 406329400u);
                            ctx.R0 = 33747840;
                            ctx.R0 = ctx.R7 + ctx.R0;
                            // A nonzero flag for that index means the direction is already taken,
                            // and nothing is added.
                            ctx.R3 = Read8(ctx.R0, 3489714176u);
                            result = ctx.R3;
                            ctx.Z = result == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 3 + CPUTiming.ROMFetch(8, 7, 4, 3, 0);
                                // R1 still holds the byte from offset 232, which is 1 on this
                                // path, so the flag is set to 1. The entry records the index in
                                // the byte array at 33747848, the weight 99 in the word array at
                                // 33747856, and R3, which is 0 here, as its target in the word
                                // array at 33747888.
                                Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R0 = 33747848;
                                ctx.R0 = ctx.R0 + ctx.R8;
                                Write8(ctx.R0, (byte)ctx.R7);
                                ctx.R0 = 33747856;
                                ctx.R4 = ctx.R8;
                                ctx.R2 = ctx.R4 << 2;
                                ctx.R0 = ctx.R2 + ctx.R0;
                                ctx.R1 = 99;
                                Write32(ctx.R0, ctx.R1);
                                ctx.R0 = 33747888;
                                ctx.R2 = ctx.R2 + ctx.R0;
                                Write32(ctx.R2, ctx.R3);
                                ctx.R0 = 1;
                                // Counts the entry appended just above.
                                ctx.R8 = ctx.R8 + ctx.R0;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    else {
                        // Values 48 and 64 are tested first. 48 goes to the visible-entity scan
                        // near the end, 64 to the two-step tile scan.
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R0 - 48;
                        ctx.Z = result == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            result = ctx.R0 - 64;
                            ctx.Z = result == 0;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                result = ctx.R0 - 80;
                                ctx.Z = result == 0;
                                // Stays true for 80 and 128, which share the line-range scan.
                                // Other values fall through to the 96 and 112 cases.
                                bool lineRange = true;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    result = ctx.R0 - 128;
                                    ctx.Z = result == 0;
                                    if (!ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        lineRange = false;
                                    }
                                }
                                if (lineRange) {
                                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                    // Distance for the line-range checks, stored at sp+24: 1 for
                                    // the masked value 128 and 10 for 80.
                                    ctx.R3 = 1;
                                    Write32(ctx.R13 + 24, ctx.R3);
                                    result = ctx.R0 - 80;
                                    ctx.Z = result == 0;
                                    if (!ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R4 = 10;
                                        Write32(ctx.R13 + 24, ctx.R4);
                                    }
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 0;
                                    // R9 walks the 20 slots of the entity list. The loop ends
                                    // after slot 19, because the incremented 20 is greater than
                                    // 19.
                                    ctx.R9 = ctx.R0;
                                    for (;;) {
                                        Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                                        if (Cycles >= NextEvent)
                                            HandleEvents(ctx);

                                        // Each slot is a word at (word at 33797144) + 79308 +
                                        // 4*index. The base word is reloaded on every iteration,
                                        // so a change made to it during a call takes effect from
                                        // the next slot.
                                        ctx.R0 = 33797144;
                                        ctx.R0 = Word(ctx.R0, 9502865u);
                                        ctx.R2 = ctx.R9;
                                        ctx.R1 = ctx.R2 << 2;
                                        ctx.R3 = 79308;
                                        ctx.R0 = ctx.R0 + ctx.R3;
                                        ctx.R0 = ctx.R0 + ctx.R1;
                                        ctx.R4 = Word(ctx.R0, 4157142984u);
                                        lhs = ctx.R4;
                                        rhs = 0;
                                        result = lhs + rhs;
                                        ctx.N = ((int)(result) < 0);
                                        ctx.Z = result == 0;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                        ctx.R0 = result;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807C2D7U;
                                        Funcs.EntityIsValid(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x807C2D6U))
                                            return;

                                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        result = ctx.R0;
                                        ctx.Z = result == 0;
                                        // A zero low byte from EntityIsValid skips the slot.
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            // The entity itself, where R4 equals R6, is never a
                                            // candidate in this scan.
                                            result = ctx.R6 - ctx.R4;
                                            ctx.Z = result == 0;
                                            if (ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R1 = ctx.R4 + 4;
                                                lhs = ctx.R6;
                                                rhs = 4;
                                                result = lhs + rhs;
                                                ctx.N = ((int)(result) < 0);
                                                ctx.Z = result == 0;
                                                ctx.C = result < lhs;
                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                ctx.R0 = result;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807C2E9U;
                                                // Passes offset 4 of the entity and of the
                                                // candidate, the same offsets whose halfwords serve
                                                // as coordinates in the tile scans. The result stays
                                                // in R5 as the direction index.
                                                Funcs.GetDirectionTowardsPosition(ctx);
                                                if (IsUnwinding && !TryResumeAt(0x807C2E8U))
                                                    return;

                                                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                                                ctx.R5 = ctx.R0;
                                                ctx.R0 = 33747840;
                                                // R7 addresses the flag byte for that direction; a
                                                // set flag means an earlier slot already claimed it.
                                                // If slot 3 and slot 7 both give direction 2 and
                                                // slot 3 passes every check, slot 7 is skipped.
                                                ctx.R7 = ctx.R5 + ctx.R0;
                                                ctx.R0 = Read8(ctx.R7, 3510489405u);
                                                result = ctx.R0;
                                                ctx.Z = result == 0;
                                                if (!ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else {
                                                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R6;
                                                    lhs = ctx.R4;
                                                    rhs = 0;
                                                    result = lhs + rhs;
                                                    ctx.N = ((int)(result) < 0);
                                                    ctx.Z = result == 0;
                                                    ctx.C = result < lhs;
                                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                    ctx.R1 = result;
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x807C2FDU;
                                                    // CanSeeTarget(entity, candidate) must return a
                                                    // nonzero low byte before the range checks run.
                                                    Funcs.CanSeeTarget(ctx);
                                                    if (IsUnwinding && !TryResumeAt(0x807C2FCU))
                                                        return;

                                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R0 << 24;
                                                    result = ctx.R0;
                                                    ctx.Z = result == 0;
                                                    if (ctx.Z) {
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else {
                                                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                                                        ctx.R0 = ctx.R6;
                                                        lhs = ctx.R4;
                                                        rhs = 0;
                                                        result = lhs + rhs;
                                                        ctx.N = ((int)(result) < 0);
                                                        ctx.Z = result == 0;
                                                        ctx.C = result < lhs;
                                                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                        ctx.R1 = result;
                                                        ctx.R2 = Word(ctx.R13 + 24, 4174051530u);
                                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 0x807C30DU;
                                                        // IsTargetInLineRange(entity, candidate, distance
                                                        // from sp+24).
                                                        Funcs.IsTargetInLineRange(ctx);
                                                        if (IsUnwinding && !TryResumeAt(0x807C30CU))
                                                            return;

                                                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        ctx.R0 = ctx.R0 << 24;
                                                        result = ctx.R0;
                                                        ctx.Z = result == 0;
                                                        if (ctx.Z) {
                                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else {
                                                            Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 2, 1);
                                                            ctx.R0 = Word(ctx.R13 + 20, 2550372355u);
                                                            Write32(ctx.R13, ctx.R0);
                                                            ctx.R0 = Word(ctx.R13 + 12, 471997474u);
                                                            ctx.R1 = ctx.R6;
                                                            lhs = ctx.R4;
                                                            rhs = 0;
                                                            result = lhs + rhs;
                                                            ctx.N = ((int)(result) < 0);
                                                            ctx.Z = result == 0;
                                                            ctx.C = result < lhs;
                                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                            ctx.R2 = result;
                                                            ctx.R3 = ctx.R10;
                                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 0x807C323U;
                                                            // IsAITargetEligible takes the range value in R0,
                                                            // the entity in R1, the candidate in R2, the move in
                                                            // R3, and the IQ flag as the fifth argument at sp+0.
                                                            Funcs.IsAITargetEligible(ctx);
                                                            if (IsUnwinding && !TryResumeAt(0x807C322U))
                                                                return;

                                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                            ctx.R0 = ctx.R0 << 24;
                                                            result = ctx.R0;
                                                            ctx.Z = result == 0;
                                                            if (ctx.Z) {
                                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            }
                                                            else {
                                                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                                                                ctx.R0 = ctx.R6;
                                                                ctx.R1 = ctx.R4;
                                                                lhs = ctx.R5;
                                                                rhs = 0;
                                                                result = lhs + rhs;
                                                                ctx.N = ((int)(result) < 0);
                                                                ctx.Z = result == 0;
                                                                ctx.C = result < lhs;
                                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                                ctx.R2 = result;
                                                                ctx.R3 = Word(ctx.R13 + 24, 4217568098u);
                                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                ctx.R14 = 0x807C335U;
                                                                // IsTargetInRange(entity, candidate, direction,
                                                                // distance). The candidate is recorded only when all
                                                                // four checks pass.
                                                                Funcs.IsTargetInRange(ctx);
                                                                if (IsUnwinding && !TryResumeAt(0x807C334U))
                                                                    return;

                                                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                                ctx.R0 = ctx.R0 << 24;
                                                                result = ctx.R0;
                                                                ctx.Z = result == 0;
                                                                if (ctx.Z) {
                                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                                else {
                                                                    Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 1, 0);
                                                                    ctx.R0 = 1;
                                                                    // Claims the direction before the weight is
                                                                    // computed, then writes the direction into the byte
                                                                    // array at 33747848 + count.
                                                                    Write8(ctx.R7, (byte)ctx.R0);
                                                                    ctx.R0 = 33747848;
                                                                    ctx.R0 = ctx.R0 + ctx.R8;
                                                                    Write8(ctx.R0, (byte)ctx.R5);
                                                                    lhs = ctx.R6;
                                                                    rhs = 0;
                                                                    result = lhs + rhs;
                                                                    ctx.N = ((int)(result) < 0);
                                                                    ctx.Z = result == 0;
                                                                    ctx.C = result < lhs;
                                                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                                    ctx.R0 = result;
                                                                    ctx.R1 = ctx.R10;
                                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x807C34DU;
                                                                    // GetMoveTypeForMonster(entity, move). Its low byte,
                                                                    // zero-extended, becomes the fourth argument of
                                                                    // WeightMove.
                                                                    Funcs.GetMoveTypeForMonster(ctx);
                                                                    if (IsUnwinding && !TryResumeAt(0x807C34CU))
                                                                        return;

                                                                    Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                                                    ctx.R3 = ctx.R0;
                                                                    ctx.R3 = ctx.R3 << 24;
                                                                    ctx.R3 = ctx.R3 >> 24;
                                                                    ctx.R0 = ctx.R6;
                                                                    ctx.R1 = Word(ctx.R13 + 12, 4026593280u);
                                                                    lhs = ctx.R4;
                                                                    rhs = 0;
                                                                    result = lhs + rhs;
                                                                    ctx.N = ((int)(result) < 0);
                                                                    ctx.Z = result == 0;
                                                                    ctx.C = result < lhs;
                                                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                                    ctx.R2 = result;
                                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                    ctx.R14 = 0x807C35DU;
                                                                    // WeightMove(entity, range value, candidate, move
                                                                    // type) supplies the weight for this entry.
                                                                    Funcs.WeightMove(ctx);
                                                                    if (IsUnwinding && !TryResumeAt(0x807C35CU))
                                                                        return;

                                                                    Cycles += 2 + CPUTiming.ROMFetch(5, 4, 3, 1, 1);
                                                                    ctx.R1 = 33747856;
                                                                    ctx.R3 = ctx.R8;
                                                                    ctx.R2 = ctx.R3 << 2;
                                                                    ctx.R1 = ctx.R2 + ctx.R1;
                                                                    // Appends the weight and the candidate at index R8
                                                                    // in the two word arrays, at 16 and 48 bytes past
                                                                    // the flag base, then increments R8. R4 is reused to
                                                                    // hold the constant 1 for the increment.
                                                                    Write32(ctx.R1, ctx.R0);
                                                                    ctx.R0 = 33747888;
                                                                    ctx.R2 = ctx.R2 + ctx.R0;
                                                                    Write32(ctx.R2, ctx.R4);
                                                                    ctx.R4 = 1;
                                                                    ctx.R8 = ctx.R8 + ctx.R4;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                        ctx.R0 = 1;
                                        // The loop bound is the same as above: slots 0 to 19,
                                        // ending once the index passes 19.
                                        ctx.R9 = ctx.R9 + ctx.R0;
                                        ctx.R1 = ctx.R9;
                                        lhs = ctx.R1;
                                        rhs = 19;
                                        result = lhs - rhs;
                                        ctx.N = ((int)(result) < 0);
                                        ctx.Z = result == 0;
                                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                        if (!ctx.Z && ctx.N == ctx.V)
                                            break;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    // Of the remaining values, 96 offers every valid list entry
                                    // with no sight check, and 112 offers the entity itself.
                                    // Anything else adds nothing and leaves R8 at 0.
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    result = ctx.R0 - 96;
                                    ctx.Z = result == 0;
                                    if (!ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        result = ctx.R0 - 112;
                                        ctx.Z = result == 0;
                                        if (!ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            // Offers the entity itself as the target: R3 is R6,
                                            // and the other arguments are as in the other scans.
                                            // The returned count replaces R8.
                                            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
                                            ctx.R1 = ctx.R10;
                                            Write32(ctx.R13, ctx.R1);
                                            ctx.R2 = Word(ctx.R13 + 20, 1178617408u);
                                            Write32(ctx.R13 + 4, ctx.R2);
                                            ctx.R0 = ctx.R8;
                                            ctx.R1 = Word(ctx.R13 + 12, 473111603u);
                                            ctx.R2 = ctx.R6;
                                            lhs = ctx.R6;
                                            rhs = 0;
                                            result = lhs + rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                            ctx.R3 = result;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807C3F5U;
                                            Funcs.TryAddTargetToAITargetList(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x807C3F4U))
                                                return;

                                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R8 = ctx.R0;
                                        }
                                    }
                                    else {
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        // R5 walks the same 20-slot entity list. Each entry that
                                        // passes EntityIsValid goes to TryAddTargetToAITargetList,
                                        // with no sight or self check in this loop.
                                        ctx.R5 = 0;
                                        for (;;) {
                                            Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                            if (Cycles >= NextEvent)
                                                HandleEvents(ctx);

                                            ctx.R0 = 33797144;
                                            ctx.R0 = Word(ctx.R0, 1242384909u);
                                            ctx.R1 = ctx.R5 << 2;
                                            ctx.R2 = 79308;
                                            ctx.R0 = ctx.R0 + ctx.R2;
                                            ctx.R0 = ctx.R0 + ctx.R1;
                                            ctx.R4 = Word(ctx.R0, 4157142984u);
                                            lhs = ctx.R4;
                                            rhs = 0;
                                            result = lhs + rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                            ctx.R0 = result;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807C3AFU;
                                            Funcs.EntityIsValid(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x807C3AEU))
                                                return;

                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            result = ctx.R0;
                                            ctx.Z = result == 0;
                                            if (ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
                                                ctx.R3 = ctx.R10;
                                                Write32(ctx.R13, ctx.R3);
                                                ctx.R0 = Word(ctx.R13 + 20, 1178617408u);
                                                Write32(ctx.R13 + 4, ctx.R0);
                                                ctx.R0 = ctx.R8;
                                                ctx.R1 = Word(ctx.R13 + 12, 472063011u);
                                                ctx.R2 = ctx.R6;
                                                lhs = ctx.R4;
                                                rhs = 0;
                                                result = lhs + rhs;
                                                ctx.N = ((int)(result) < 0);
                                                ctx.Z = result == 0;
                                                ctx.C = result < lhs;
                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                ctx.R3 = result;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807C3C9U;
                                                Funcs.TryAddTargetToAITargetList(ctx);
                                                if (IsUnwinding && !TryResumeAt(0x807C3C8U))
                                                    return;

                                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R8 = ctx.R0;
                                            }
                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R5 = ctx.R5 + 1;
                                            lhs = ctx.R5;
                                            rhs = 19;
                                            result = lhs - rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                            if (!ctx.Z && ctx.N == ctx.V)
                                                break;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            else {
                                // Two-step scan for the masked value 64. R7 is the index from 0 to
                                // 7, and R9 points at that index's pair of offsets in the table at
                                // 135218248, moving on by 4 each iteration.
                                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                                ctx.R7 = 0;
                                ctx.R1 = 135218248;
                                ctx.R9 = ctx.R1;
                                for (;;) {
                                    Cycles += 4 + CPUTiming.ROMFetch(5, 0, 4, 0, 4);
                                    if (Cycles >= NextEvent)
                                        HandleEvents(ctx);

                                    ctx.R2 = 4;
                                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 603988992u);
                                    ctx.R3 = ctx.R9;
                                    ctx.R4 = 0;
                                    ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 570827270u);
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R2 = 6;
                                    ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 1595563802u);
                                    ctx.R4 = 2;
                                    ctx.R2 = SignedHalfword(ctx.R3 + ctx.R4, 4157470669u);
                                    lhs = ctx.R1;
                                    rhs = ctx.R2;
                                    result = lhs + rhs;
                                    ctx.N = ((int)(result) < 0);
                                    ctx.Z = result == 0;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                    ctx.R1 = result;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807C215U;
                                    Funcs.GetTile(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x807C214U))
                                        return;

                                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // R4 keeps the adjacent tile while
                                    // CanAttackInDirection(entity, index) is asked. A zero result
                                    // skips both this tile and the one beyond it.
                                    ctx.R4 = ctx.R0;
                                    ctx.R0 = ctx.R6;
                                    lhs = ctx.R7;
                                    rhs = 0;
                                    result = lhs + rhs;
                                    ctx.N = ((int)(result) < 0);
                                    ctx.Z = result == 0;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                    ctx.R1 = result;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807C21FU;
                                    Funcs.CanAttackInDirection(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x807C21EU))
                                        return;

                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    result = ctx.R0;
                                    ctx.Z = result == 0;
                                    if (ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // checkFarTile stays true when the adjacent tile has no
                                        // entity, holds an entity of another type, or yields no
                                        // new entry. Only a successful add stops the look two
                                        // steps out.
                                        ctx.R5 = Word(ctx.R4 + 16, 3490893842u);
                                        result = ctx.R5;
                                        ctx.Z = result == 0;
                                        bool checkFarTile = true;
                                        if (ctx.Z) {
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            lhs = ctx.R5;
                                            rhs = 0;
                                            result = lhs + rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                            ctx.R0 = result;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807C231U;
                                            Funcs.GetEntityType(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x807C230U))
                                                return;

                                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            result = ctx.R0 - 1;
                                            ctx.Z = result == 0;
                                            if (!ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 2, 1);
                                                // Saves the count before the add, so the comparison
                                                // after the call can tell whether an entry was
                                                // appended.
                                                ctx.R4 = ctx.R8;
                                                ctx.R0 = ctx.R10;
                                                Write32(ctx.R13, ctx.R0);
                                                ctx.R1 = Word(ctx.R13 + 20, 471866400u);
                                                Write32(ctx.R13 + 4, ctx.R1);
                                                ctx.R0 = ctx.R4;
                                                ctx.R1 = Word(ctx.R13 + 12, 472587307u);
                                                ctx.R2 = ctx.R6;
                                                lhs = ctx.R5;
                                                rhs = 0;
                                                result = lhs + rhs;
                                                ctx.N = ((int)(result) < 0);
                                                ctx.Z = result == 0;
                                                ctx.C = result < lhs;
                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                ctx.R3 = result;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807C24BU;
                                                Funcs.TryAddTargetToAITargetList(ctx);
                                                if (IsUnwinding && !TryResumeAt(0x807C24AU))
                                                    return;

                                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R8 = ctx.R0;
                                                result = ctx.R4 - ctx.R8;
                                                ctx.Z = result == 0;
                                                if (!ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    checkFarTile = false;
                                                }
                                            }
                                        }
                                        if (checkFarTile) {
                                            // Coordinates two steps out come from doubling the
                                            // table offsets, so a pair (1, -1) becomes (2, -2)
                                            // from the entity's position. The far tile gets no
                                            // CanAttackInDirection check of its own.
                                            Cycles += 4 + CPUTiming.ROMFetch(7, 0, 4, 0, 4);
                                            ctx.R2 = 4;
                                            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 603988992u);
                                            ctx.R3 = ctx.R9;
                                            ctx.R4 = 0;
                                            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 406853696u);
                                            ctx.R1 = ctx.R1 << 1;
                                            ctx.R0 = ctx.R0 + ctx.R1;
                                            ctx.R2 = 6;
                                            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 1595563802u);
                                            ctx.R4 = 2;
                                            ctx.R2 = SignedHalfword(ctx.R3 + ctx.R4, 411637897u);
                                            ctx.R2 = ctx.R2 << 1;
                                            lhs = ctx.R1;
                                            rhs = ctx.R2;
                                            result = lhs + rhs;
                                            ctx.N = ((int)(result) < 0);
                                            ctx.Z = result == 0;
                                            ctx.C = result < lhs;
                                            ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                            ctx.R1 = result;
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807C26FU;
                                            Funcs.GetTile(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x807C26EU))
                                                return;

                                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                            ctx.R4 = ctx.R0;
                                            ctx.R5 = Word(ctx.R4 + 16, 3490697231u);
                                            result = ctx.R5;
                                            ctx.Z = result == 0;
                                            if (ctx.Z) {
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                lhs = ctx.R5;
                                                rhs = 0;
                                                result = lhs + rhs;
                                                ctx.N = ((int)(result) < 0);
                                                ctx.Z = result == 0;
                                                ctx.C = result < lhs;
                                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                ctx.R0 = result;
                                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807C27DU;
                                                Funcs.GetEntityType(ctx);
                                                if (IsUnwinding && !TryResumeAt(0x807C27CU))
                                                    return;

                                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                result = ctx.R0 - 1;
                                                ctx.Z = result == 0;
                                                if (!ctx.Z) {
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else {
                                                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
                                                    ctx.R0 = ctx.R10;
                                                    Write32(ctx.R13, ctx.R0);
                                                    ctx.R1 = Word(ctx.R13 + 20, 1178617408u);
                                                    Write32(ctx.R13 + 4, ctx.R1);
                                                    ctx.R0 = ctx.R8;
                                                    ctx.R1 = Word(ctx.R13 + 12, 472587307u);
                                                    ctx.R2 = ctx.R6;
                                                    lhs = ctx.R5;
                                                    rhs = 0;
                                                    result = lhs + rhs;
                                                    ctx.N = ((int)(result) < 0);
                                                    ctx.Z = result == 0;
                                                    ctx.C = result < lhs;
                                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                                    ctx.R3 = result;
                                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x807C295U;
                                                    Funcs.TryAddTargetToAITargetList(ctx);
                                                    if (IsUnwinding && !TryResumeAt(0x807C294U))
                                                        return;

                                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    ctx.R8 = ctx.R0;
                                                }
                                            }
                                        }
                                    }
                                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R2 = 4;
                                    // Moves the table pointer and the index on together; the loop
                                    // ends after index 7.
                                    ctx.R9 = ctx.R9 + ctx.R2;
                                    ctx.R7 = ctx.R7 + 1;
                                    lhs = ctx.R7;
                                    rhs = 7;
                                    result = lhs - rhs;
                                    ctx.N = ((int)(result) < 0);
                                    ctx.Z = result == 0;
                                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                    if (!ctx.Z && ctx.N == ctx.V)
                                        break;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else {
                            // Masked value 48 walks the 20-slot entity list again, but each valid
                            // entry must also pass CanSeeTarget(entity, candidate) before it is
                            // offered. This loop has no explicit check against the entity itself.
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0;
                            for (;;) {
                                Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                ctx.R0 = 33797144;
                                ctx.R0 = Word(ctx.R0, 1242581520u);
                                ctx.R1 = ctx.R5 << 2;
                                ctx.R2 = 79308;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R4 = Word(ctx.R0, 4157142984u);
                                lhs = ctx.R4;
                                rhs = 0;
                                result = lhs + rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.Z = result == 0;
                                ctx.C = result < lhs;
                                ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                ctx.R0 = result;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807C1B7U;
                                Funcs.EntityIsValid(ctx);
                                if (IsUnwinding && !TryResumeAt(0x807C1B6U))
                                    return;

                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                result = ctx.R0;
                                ctx.Z = result == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R6;
                                    lhs = ctx.R4;
                                    rhs = 0;
                                    result = lhs + rhs;
                                    ctx.N = ((int)(result) < 0);
                                    ctx.Z = result == 0;
                                    ctx.C = result < lhs;
                                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                    ctx.R1 = result;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807C1C5U;
                                    Funcs.CanSeeTarget(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x807C1C4U))
                                        return;

                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    result = ctx.R0;
                                    ctx.Z = result == 0;
                                    if (ctx.Z) {
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 1);
                                        ctx.R3 = ctx.R10;
                                        Write32(ctx.R13, ctx.R3);
                                        ctx.R0 = Word(ctx.R13 + 20, 1178617408u);
                                        Write32(ctx.R13 + 4, ctx.R0);
                                        ctx.R0 = ctx.R8;
                                        ctx.R1 = Word(ctx.R13 + 12, 472063011u);
                                        ctx.R2 = ctx.R6;
                                        lhs = ctx.R4;
                                        rhs = 0;
                                        result = lhs + rhs;
                                        ctx.N = ((int)(result) < 0);
                                        ctx.Z = result == 0;
                                        ctx.C = result < lhs;
                                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                                        ctx.R3 = result;
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807C1DFU;
                                        Funcs.TryAddTargetToAITargetList(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x807C1DEU))
                                            return;

                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R8 = ctx.R0;
                                    }
                                }
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R5 = ctx.R5 + 1;
                                lhs = ctx.R5;
                                rhs = 19;
                                result = lhs - rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.Z = result == 0;
                                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    // With a nonzero count a candidate is chosen by weight; otherwise the record
                    // gets a zero byte and the default return value stays.
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R8;
                    lhs = ctx.R3;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R3 becomes the running maximum weight, seeded with 0, and R4 the sum
                        // used for the random draw.
                        ctx.R4 = 0;
                        ctx.R3 = 0;
                        ctx.R0 = ctx.R8;
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                        // The signed test skips the pass when the count is zero or negative.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R2 = 33747856;
                            ctx.R1 = ctx.R8;
                            for (;;) {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                // Signed compare: R3 is replaced only when R3 < weight. Weights 5,
                                // -2, 5 give a maximum of 5, and all-negative weights leave it at
                                // 0.
                                ctx.R0 = Word(ctx.R2, 3657488896u);
                                lhs = ctx.R3;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                if (ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = ctx.R0;
                                }
                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 4;
                                ctx.R1 = ctx.R1 - 1;
                                result = ctx.R1;
                                ctx.Z = result == 0;
                                if (ctx.Z)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R8;
                        lhs = ctx.R1;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                            ctx.R5 = 0;
                            ctx.R2 = 33747856;
                            for (;;) {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                // The second pass zeroes every weight not equal to the maximum, so
                                // only top-weight entries can be drawn. Weights 5, 3, 5 become 5,
                                // 0, 5.
                                ctx.R0 = Word(ctx.R2, 3489714176u);
                                result = ctx.R3 - ctx.R0;
                                ctx.Z = result == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Write32(ctx.R2, ctx.R5);
                                }
                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 4;
                                ctx.R1 = ctx.R1 - 1;
                                result = ctx.R1;
                                ctx.Z = result == 0;
                                if (ctx.Z)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // The maximum becomes the value returned in R0.
                        Write32(ctx.R13 + 16, ctx.R3);
                        ctx.R2 = ctx.R8;
                        lhs = ctx.R2;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R2 = 33747856;
                            ctx.R1 = ctx.R8;
                            for (;;) {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                // Sums the surviving weights. With 5, 0, 5 the total is 10: the
                                // maximum times the number of entries that reached it.
                                uint address = ctx.R2;
                                ctx.R0 = Read32(address, 956381441u);
                                ctx.R2 = address + 4;
                                ctx.R4 = ctx.R4 + ctx.R0;
                                ctx.R1 = ctx.R1 - 1;
                                result = ctx.R1;
                                ctx.Z = result == 0;
                                if (ctx.Z)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        lhs = ctx.R4;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                        ctx.R0 = result;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807C457U;
                        // DungeonRandInt receives the total in R0. The value it returns, kept in
                        // R2, is walked down by the next loop.
                        Funcs.DungeonRandInt(ctx);
                        if (IsUnwinding && !TryResumeAt(0x807C456U))
                            return;

                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R0;
                        ctx.R1 = 0;
                        lhs = ctx.R1;
                        rhs = ctx.R8;
                        result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                        // Skips the walk when the count is not above 0 as a signed value, which
                        // leaves R1 at 0.
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R3 = 33747856;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            for (;;) {
                                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // Subtracts each weight in turn and stops at the first index where
                                // the remainder goes negative. With weights 5, 0, 5 and a draw of
                                // 7, 7-5 = 2, 2-0 = 2 and 2-5 = -3, so index 2 is chosen; a zeroed
                                // entry cannot stop the walk.
                                ctx.R0 = Word(ctx.R3, 704653824u);
                                ctx.R2 = ctx.R2 - ctx.R0;
                                lhs = ctx.R2;
                                rhs = 0;
                                result = lhs - rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                if (ctx.N != ctx.V)
                                    break;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Cycles >= NextEvent)
                                    HandleEvents(ctx);

                                ctx.R3 = ctx.R3 + 4;
                                ctx.R1 = ctx.R1 + 1;
                                lhs = ctx.R1;
                                rhs = ctx.R8;
                                result = lhs - rhs;
                                ctx.N = ((int)(result) < 0);
                                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0;
                                // The walk otherwise stops once R1 reaches the count.
                                if (ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                            }
                        }
                        Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 3, 2);
                        // Fills the record. Byte 0 becomes 1, byte 1 gets the byte stored for the
                        // chosen index at 33747848 + R1, and the word at offset 4 becomes 8.
                        ctx.R0 = 1;
                        ctx.R3 = Word(ctx.R13 + 8, 1208436743u);
                        Write8(ctx.R3, (byte)ctx.R0);
                        ctx.R0 = 33747848;
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) >> 31) != 0;
                        ctx.R0 = result;
                        ctx.R0 = Read8(ctx.R0, 537403400u);
                        Write8(ctx.R3 + 1, (byte)ctx.R0);
                        result = 8;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                        Write32(ctx.R3 + 4, ctx.R0);
                    }
                    else {
                        // No candidate: byte 0 of the record gets R3, which was copied from R8 and
                        // is therefore 0.
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        ctx.R4 = Word(ctx.R13 + 8, 3762544707u);
                        Write8(ctx.R4, (byte)ctx.R3);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    // Loads the return value: 1 when no candidate was recorded, otherwise the
                    // maximum weight.
                    ctx.R0 = Word(ctx.R13 + 16, 3157834808u);
                }

                Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 28-byte local area and pops the three saved words into R3 to R5, then
                // moves them back into R8 to R10. R4 to R7 are popped next, mirroring the two
                // pushes at entry in reverse.
                ctx.R13 = ctx.R13 + 28;
                sp = ctx.R13;
                ctx.R3 = Read32(sp, 1184974497u);
                ctx.R4 = Read32(sp + 4, 1184974497u);
                ctx.R5 = Read32(sp + 8, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                sp = ctx.R13;
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R5 = Read32(sp + 4, 1191724808u);
                ctx.R6 = Read32(sp + 8, 1191724808u);
                ctx.R7 = Read32(sp + 12, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
                sp = ctx.R13;
                // The saved R14 is popped into R1 and used as the jump target, so R1 is not
                // preserved for the caller.
                ctx.R1 = Read32(sp, 4085838728u);
                ctx.R13 = sp + 4;
                uint target = ctx.R1;
                // JumpCycles charges the branch, with bit 0 of the target passed as its flag.
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry return address is a normal return, which happens by
                // simply leaving the method.
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // Unsigned subtraction folds the two-sided range test into one compare, since
                    // targets below 0x807C04E wrap to large values. A target from 0x807C04E to
                    // 0x807C49F, the window that holds every resume address used above, raises
                    // JumpError naming this routine.
                    if ((target & 0xFFFFFFFEu) - 0x807C04EU < 0x452)
                        throw JumpError("AIConsiderMove", 0x807C49AU, target);
                    // Any other mismatched target is dispatched through IndirectJump with the
                    // current context.
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
