/*
 * Recompiled guest routine that makes a batch of wild-monster spawn attempts and then logs a
 * result message through LogMessageByIdWithPopupCheckUser_Async. DungeonRandInt is called with 3
 * and then 8: the first result plus two sets the attempt count, and the second picks a starting
 * entry in an eight-entry offset table at 0x80F4448. A nonzero low byte from IsFloorwideFixedRoom
 * skips all attempts. Otherwise, each attempt takes a monster id from GetRandomFloorMonsterId and
 * checks it with sub_806AA0C. It then fills a 20-byte local record whose halfwords at offsets 12
 * and 14 are the halfwords at R1 plus the table entry, and counts nonzero results from
 * SpawnWildMon. sub_80421EC runs after the attempts, and the message word chosen depends on
 * whether any spawn counted.
 */
namespace RecompiledFuncs;

using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using LibRecomp;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 is saved at SP+20 and reused as the first argument of the final log call; R1 points
        /// to the two halfwords that each table entry is added to.
        /// </summary>
        public static void HandleSummonTrap(RecompContext ctx) {
            // Same return protocol as the other routine: the caller's link address without its
            // Thumb bit, plus the [BRANCH_ADDRESS, BRANCH_ADDRESS + 222) range used to reject
            // returns into this routine's own body.
            uint returnAddress = ctx.R14 & ~1u;
            const uint BRANCH_ADDRESS = 134743586u;
            const uint BRANCH_ADDRESS_RANGE = 222u;
            Cycles += ROMFetch(5,3,3,0,0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and LR; the epilogue pops them from the same addresses in the same
            // order.
            uint r13v = ctx.R13;
            uint tmp = r13v-20;
            Write32(tmp+0,ctx.R4);
            Write32(tmp+4,ctx.R5);
            Write32(tmp+8,ctx.R6);
            Write32(tmp+12,ctx.R7);
            Write32(tmp+16,ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(tmp,5);
            ctx.R13 = r13v-20;
            // High registers R8-R10 are saved by copying them into R5-R7 and pushing those three
            // words, because Thumb PUSH takes only low registers; the epilogue reverses this
            // through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            r13v = ctx.R13;
            tmp = r13v-12;
            Write32(tmp+0,ctx.R5);
            Write32(tmp+4,ctx.R6);
            Write32(tmp+8,ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(tmp,3);
            ctx.R13 = r13v-12;
            // 24 bytes of locals: SP+0..19 form the record handed to SpawnWildMon, and SP+20 keeps
            // R0.
            ctx.R13 -= 24;
            Write32(ctx.R13+20,ctx.R0);
            // ADDS R7, R1, #0 copies R1 into R7; an add of zero can neither carry nor overflow, so
            // C and V end up clear.
            uint r1 = ctx.R1;
            uint tmp_0 = 0u;
            uint r7 = r1+tmp_0;
            ctx.C = r7 < r1;
            ctx.V = ((int)(((r1^r7) & (tmp_0^r7)))) < 0;
            ctx.R7 = r7;
            // The first draw uses 3 in R0, and its result is kept in R6.
            uint r0 = 3u;
            ctx.N = ((int)(r0)) < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134743607;
            DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(134743606)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
            // R4 = R6 + 2 is the number of spawn attempts; for instance a result of 1 gives three
            // attempts.
            ctx.R6 = ctx.R0;
            uint r6 = ctx.R6;
            uint tmp_1 = 2u;
            uint sum = r6+tmp_1;
            ctx.C = sum < r6;
            ctx.V = ((int)(((r6^sum) & (tmp_1^sum)))) < 0;
            ctx.R4 = sum;
            // The second draw uses 8 in R0; its result goes to R5 and is masked to 0..7 before
            // each table lookup.
            uint r0_0 = 8u;
            ctx.N = ((int)(r0_0)) < 0;
            ctx.Z = r0_0 == 0;
            ctx.R0 = r0_0;
            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134743617;
            DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(134743616)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            uint r0_1 = ctx.R0;
            uint tmp_2 = 0u;
            uint sum_0 = r0_1+tmp_2;
            ctx.N = ((int)(sum_0)) < 0;
            ctx.Z = sum_0 == 0;
            ctx.C = sum_0 < r0_1;
            ctx.V = ((int)(((r0_1^sum_0) & (tmp_2^sum_0)))) < 0;
            ctx.R5 = sum_0;
            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134743623;
            IsFloorwideFixedRoom(ctx);
            if (IsUnwinding && !TryResumeAt(134743622)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // Only the low byte of IsFloorwideFixedRoom's result counts: the shift by 24 discards
            // the upper bits, and a nonzero byte skips the attempts and sub_80421EC, leaving
            // summoned false.
            ctx.R0 = ctx.R0 << 24;
            uint r0_2 = ctx.R0;
            uint tmp_3 = 0u;
            uint diff = r0_2-tmp_3;
            ctx.N = ((int)(diff)) < 0;
            ctx.Z = diff == 0;
            ctx.C = r0_2 >= tmp_3;
            ctx.V = ((int)(((r0_2^tmp_3) & (r0_2^diff)))) < 0;
            unchecked {
                // Selects which of the two result messages is logged; it is set only when at least
                // one SpawnWildMon call returned nonzero.
                bool summoned = false;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    // R8 counts successful spawns. The signed comparison of 0 with R4 skips the
                    // loop when R4 is zero or negative as a signed value.
                    ctx.R0 = 0u;
                    ctx.R8 = ctx.R0;
                    uint r8 = ctx.R8;
                    uint r4v = ctx.R4;
                    uint diff_0 = r8-r4v;
                    ctx.N = ((int)(diff_0)) < 0;
                    ctx.V = ((int)(((r8^r4v) & (r8^diff_0)))) < 0;
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                        // R4 now points at the local record, R9 and R10 hold the zeros written
                        // into it, and R6 is reset to the attempt count and used as a
                        // down-counter.
                        ctx.R4 = ctx.R13;
                        ctx.R1 = 0u;
                        ctx.R10 = ctx.R1;
                        ctx.R2 = 0u;
                        ctx.R9 = ctx.R2;
                        uint r6_0 = ctx.R6;
                        uint tmp_4 = 2u;
                        uint sum_1 = r6_0+tmp_4;
                        ctx.C = sum_1 < r6_0;
                        ctx.V = ((int)(((r6_0^sum_1) & (tmp_4^sum_1)))) < 0;
                        ctx.R6 = sum_1;
                        while (true) {
                            // The event check at the top of each pass lets scheduled events run
                            // while the attempts are in progress.
                            Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                            if (Cycles >= NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            uint r0_3 = 0u;
                            ctx.N = ((int)(r0_3)) < 0;
                            ctx.Z = r0_3 == 0;
                            ctx.R0 = r0_3;
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134743655;
                            GetRandomFloorMonsterId(ctx);
                            if (IsUnwinding && !TryResumeAt(134743654)) {
                                return;
                            }
                            Cycles += 1 + ROMFetch(4,1,2,0,1);
                            // Masking R5 and incrementing it after each pass cycles through the
                            // table: a start of 6 visits entries 6, 7, 0, 1. The id is stored as a
                            // halfword at SP+0 and read back sign-extended, so values from 0x8000
                            // up reach sub_806AA0C as negative numbers.
                            ctx.R1 = 7u;
                            ctx.R5 = ctx.R5 & ctx.R1;
                            Write16(ctx.R4+0,(ushort)(ctx.R0));
                            ctx.R1 = 0u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4+ctx.R1,4159371242u);
                            // sub_806AA0C gets the id and R1 = 0; a zero low byte in its result
                            // skips this attempt, but R5 and R6 still advance.
                            uint r1_0 = 0u;
                            ctx.N = ((int)(r1_0)) < 0;
                            ctx.Z = r1_0 == 0;
                            ctx.R1 = r1_0;
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            ctx.R14 = 134743671;
                            sub_806AA0C(ctx);
                            if (IsUnwinding && !TryResumeAt(134743670)) {
                                return;
                            }
                            Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                            ctx.R0 = ctx.R0 << 24;
                            uint r0_4 = ctx.R0;
                            ctx.Z = r0_4 == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Cycles += 5 + ROMFetch(6,7,7,4,1);
                                // Clears the halfword at SP+8 and the byte at SP+2 using the zeros
                                // in R9 and R10.
                                ctx.R2 = ctx.R9;
                                Write16(ctx.R4+8,(ushort)(ctx.R2));
                                ctx.R0 = ctx.R10;
                                Write8(ctx.R4+2,(byte)(ctx.R0));
                                // Entry address = 0x80F4448 + R5*4; the entry's first halfword
                                // plus the halfword at R7 is stored at SP+12, e.g. entry 3 is read
                                // from 0x80F4454.
                                ctx.R0 = 0x80F4448u;
                                ctx.R1 = ctx.R5 << 2;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1,411048064u);
                                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R7,2174779808u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                Write16(ctx.R4+12,(ushort)(ctx.R0));
                                // The entry's second halfword plus the halfword at R7+2 goes to
                                // SP+14; Write16 keeps only the low 16 bits of each sum.
                                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1+2,406853696u);
                                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R7+2,2178974176u);
                                uint r0_5 = ctx.R0;
                                uint r1_1 = ctx.R1;
                                uint sum_2 = r0_5+r1_1;
                                ctx.C = sum_2 < r0_5;
                                ctx.V = ((int)(((r0_5^sum_2) & (r1_1^sum_2)))) < 0;
                                ctx.R0 = sum_2;
                                Write16(ctx.R4+14,(ushort)(ctx.R0));
                                // Zeroes the word at SP+4 and the byte at SP+16 before the call.
                                ctx.R2 = ctx.R9;
                                Write32(ctx.R13+4,ctx.R2);
                                ctx.R0 = ctx.R10;
                                Write8(ctx.R4+16,(byte)(ctx.R0));
                                // SpawnWildMon receives the record address in R0 and 1 in R1.
                                ctx.R0 = ctx.R13;
                                uint r1_2 = 1u;
                                ctx.N = ((int)(r1_2)) < 0;
                                ctx.Z = r1_2 == 0;
                                ctx.R1 = r1_2;
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 134743723;
                                SpawnWildMon(ctx);
                                if (IsUnwinding && !TryResumeAt(134743722)) {
                                    return;
                                }
                                Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                // A nonzero R0 from SpawnWildMon counts as one successful spawn.
                                uint r0_6 = ctx.R0;
                                ctx.Z = r0_6 == 0;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                    ctx.R1 = 1u;
                                    ctx.R8 = ctx.R8 + ctx.R1;
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                            // R5 moves to the next table entry and R6 counts down; the loop ends
                            // when R6 reaches zero, so it runs once for each attempt counted in
                            // R6.
                            ctx.R5 = ctx.R5 + 1;
                            ctx.R6 = ctx.R6 - 1;
                            uint r6_1 = ctx.R6;
                            uint tmp_5 = 0u;
                            uint diff_1 = r6_1-tmp_5;
                            ctx.Z = diff_1 == 0;
                            ctx.C = r6_1 >= tmp_5;
                            ctx.V = ((int)(((r6_1^tmp_5) & (r6_1^diff_1)))) < 0;
                            if (ctx.Z) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                    // sub_80421EC is called with R0 = the R1 pointer kept in R7 and R1 = 404 (202
                    // shifted left once), even when the attempt loop was skipped.
                    ctx.R1 = 202u;
                    ctx.R1 = ctx.R1 << 1;
                    uint r7_0 = ctx.R7;
                    uint tmp_12 = 0u;
                    uint sum_3 = r7_0+tmp_12;
                    ctx.N = ((int)(sum_3)) < 0;
                    ctx.Z = sum_3 == 0;
                    ctx.C = sum_3 < r7_0;
                    ctx.V = ((int)(((r7_0^sum_3) & (tmp_12^sum_3)))) < 0;
                    ctx.R0 = sum_3;
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134743749;
                    sub_80421EC(ctx);
                    if (IsUnwinding && !TryResumeAt(134743748)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    // Any nonzero spawn count in R8 sets summoned.
                    ctx.R2 = ctx.R8;
                    uint r2 = ctx.R2;
                    uint tmp_7 = 0u;
                    uint diff_2 = r2-tmp_7;
                    ctx.N = ((int)(diff_2)) < 0;
                    ctx.Z = diff_2 == 0;
                    ctx.C = r2 >= tmp_7;
                    ctx.V = ((int)(((r2^tmp_7) & (r2^diff_2)))) < 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        summoned = true;
                    }
                }

                // Nothing spawned: the message id is the word at 0x80FED04, and R0 gets back the
                // original first argument from SP+20.
                if (!summoned) {
                    Cycles += 3 + ROMFetch(1,1,2,2,1);
                    ctx.R0 = 0x80FED04u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0,4157732817u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13+20,4260036074u);
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134743765;
                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134743764)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    // At least one spawn: same call, but the message id comes from the word at
                    // 0x80FED00.
                    Cycles += 3 + ROMFetch(1,1,2,2,1);
                    ctx.R0 = 0x80FED00u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0,4157732817u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13+20,4259315167u);
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134743787;
                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134743786)) {
                        return;
                    }
                }

                // The epilogue drops the 24 bytes of locals, pops the saved R8-R10 through R3-R5
                // and copies them back.
                Cycles += 3 + ROMFetch(3,0,2,1,2);
                ctx.R13 = ctx.R13 + 24;
                uint r13 = ctx.R13;
                uint sp = r13;
                ctx.R3 = Read32(sp,1184974497u);
                ctx.R4 = Read32(sp+4,1184974497u);
                ctx.R5 = Read32(sp+8,1184974497u);
                Cycles -= CPUTiming.SequentialSaving(sp,3);
                ctx.R13 = r13+12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                r13 = ctx.R13;
                sp = r13;
                // Restores R4-R7 from the first push.
                ctx.R4 = Read32(sp,1191200512u);
                ctx.R5 = Read32(sp+4,1191200512u);
                ctx.R6 = Read32(sp+8,1191200512u);
                ctx.R7 = Read32(sp+12,1191200512u);
                Cycles -= CPUTiming.SequentialSaving(sp,4);
                ctx.R13 = r13+16;
                r13 = ctx.R13;
                sp = r13;
                // The popped LR goes to R0 and is compared with the caller's return address; an
                // address inside this routine's range raises JumpError, and any other mismatch
                // continues via IndirectJump.
                ctx.R0 = Read32(sp,0);
                ctx.R13 = r13+4;
                uint r0_7 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(r0_7,(r0_7 & 1u) != 0);
                if ((r0_7 & ~1u) != returnAddress) {
                    if ((r0_7 & ~1u) - BRANCH_ADDRESS < BRANCH_ADDRESS_RANGE) {
                        throw LibRecomp.Recomp.JumpError("HandleSummonTrap", 134743800, r0_7);
                    } else {
                        Recomp.IndirectJump(ctx, r0_7);
                        return;
                    }
                }
                return;
            }
        }
    }
}
