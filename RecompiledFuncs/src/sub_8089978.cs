/*
 * Runs three scripted sequences around a boss encounter by emulating ARM Thumb code over a shared
 * RecompContext register set. Each routine saves registers to the emulated stack, calls other
 * routines in a fixed order with arguments placed in R0–R2, and restores the registers before
 * returning. Every routine adds to Scheduler.Cycles for each group of instructions, and services
 * pending events at entry once the count has reached Scheduler.NextEvent. Before each call R14 is
 * set to an odd value, and the resume address checked after the call is that value minus one. On
 * exit the saved return address is popped and compared with the caller's: a mismatch inside the
 * routine's own address range throws a jump error, and any other mismatch is dispatched through
 * Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

#nullable enable
#pragma warning disable CS8601, CS8602

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Fetches the leader and the entity for behaviour value 17, stops the music and runs setup
        /// calls, then branches on the low byte of HasRecruitedMon(150). If that byte is zero, it
        /// stores a byte flag and passes the entity to SetFacingDirection and to the routine
        /// reached through R6. Otherwise it starts music 35 and calls HandleFaint_Async. Both paths
        /// then pass the leader's halfwords to sub_8085860 and call CopyMonsterNameToBuffer.
        /// </summary>
        public static void sub_8089978(RecompContext ctx) {
            // The low bit is cleared so that the exit comparison matches the popped value whether
            // or not it carries the Thumb state bit.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // In this method the event check happens only here at entry, so cycles added further
            // down are seen by the next check made elsewhere.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {r4, r5, r6, r14}
            uint curSp = ctx.R13;
            // Four words are stored upward as R4, R5, R6, R14, matching the epilogue, which reads
            // R4–R6 back from the first three slots and then pops the saved R14 from the fourth.
            uint newSp = curSp - 16;
            Memory.Write32(newSp, ctx.R4);
            Memory.Write32(newSp + 4, ctx.R5);
            Memory.Write32(newSp + 8, ctx.R6);
            Memory.Write32(newSp + 12, ctx.R14);
            // The four stores form one sequential burst, so the amount returned by
            // SequentialSaving is taken off the running cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 4);
            ctx.R13 = curSp - 16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets 134781311, one above the 134781310 handed to TryResumeAt below; every call
            // in these routines uses this same pairing.
            ctx.R14 = 134781311;
            Funcs.CutsceneGetLeader(ctx);
            // If an unwind is in progress and TryResumeAt rejects this resume point, the routine
            // returns at once, without popping its frame or restoring R4–R6.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781310u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint rD = ctx.R0;
            uint rA = 0u;
            // ADDS r5, r0, #0
            uint rD_2 = rD + rA;
            // ADDS with #0 copies R0 into R5, so carry and overflow always come out false. N and Z
            // are not computed here because the MOVS that follows sets them before anything reads
            // them.
            ctx.C = rD_2 < rD;
            ctx.V = (int)((rD ^ rD_2) & (rA ^ rD_2)) < 0;
            ctx.R5 = rD_2;
            uint rD_3 = 17u;
            ctx.N = (int)rD_3 < 0;
            ctx.Z = rD_3 == 0;
            // MOVS r0, #17
            ctx.R0 = rD_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781319;
            // R5 now holds the CutsceneGetLeader result, which the halfword loads near the end
            // depend on; this call receives 17 in R0.
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781318u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_4 = ctx.R0;
            uint rA_2 = 0u;
            // ADDS r4, r0, #0
            uint rD_5 = rD_4 + rA_2;
            ctx.N = (int)rD_5 < 0;
            ctx.Z = rD_5 == 0;
            ctx.C = rD_5 < rD_4;
            ctx.V = (int)((rD_4 ^ rD_5) & (rA_2 ^ rD_5)) < 0;
            // R4 holds the entity returned here for the rest of the routine, and both branches
            // pass it in R0.
            ctx.R4 = rD_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781325;
            Funcs.DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781324u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781329;
            // No argument is set up for sub_80854D4; R0 still holds whatever DungeonStopBGM left
            // there.
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781328u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_6 = 4u;
            ctx.N = (int)rD_6 < 0;
            ctx.Z = rD_6 == 0;
            // MOVS r0, #4
            ctx.R0 = rD_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781335;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781334u)) {
                return;
            }
            // R6 is loaded once here. It is passed to sub_80855E4 through R0 and is used again by
            // the _call_via_r6 call on the zero path, so that path relies on R6 still holding
            // 134769213.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 1) + 1;
            // LDR r6, =134769213
            ctx.R6 = 134769213u;
            uint rD_7 = ctx.R6;
            uint rA_3 = 0u;
            // ADDS r0, r6, #0
            uint rD_8 = rD_7 + rA_3;
            ctx.N = (int)rD_8 < 0;
            ctx.Z = rD_8 == 0;
            ctx.C = rD_8 < rD_7;
            ctx.V = (int)((rD_7 ^ rD_8) & (rA_3 ^ rD_8)) < 0;
            ctx.R0 = rD_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781343;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781342u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_9 = 150u;
            ctx.N = (int)rD_9 < 0;
            ctx.Z = rD_9 == 0;
            // MOVS r0, #150
            ctx.R0 = rD_9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781349;
            // HasRecruitedMon is called with 150 in R0, and only the low byte of its result
            // decides the branch.
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781348u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // LSLS r0, r0, #24
            ctx.R0 <<= 24;
            uint rD_10 = ctx.R0;
            uint rA_4 = 0u;
            // CMP r0, #0
            uint rD_11 = rD_10 - rA_4;
            ctx.Z = rD_11 == 0;
            // Comparing against zero always sets carry and always clears overflow, so only Z
            // matters to the branch below.
            ctx.C = rD_10 >= rA_4;
            ctx.V = (int)((rD_10 ^ rA_4) & (rD_10 ^ rD_11)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Zero path: the word at 33797144 is read as a pointer, and the byte 1 is stored
                // seven bytes past it.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 1, 1) + 2;
                // LDR r0, =33797144
                ctx.R0 = 33797144u;
                // LDR r1, [r0]
                ctx.R1 = Loads.Word(ctx.R0, 1908961736u);
                // MOVS r0, #1
                ctx.R0 = 1u;
                // STRB r0, [r1, #7]
                Memory.Write8(ctx.R1 + 7u, (byte)ctx.R0);
                // SetFacingDirection receives the entity in R0 and 0 in R1.
                uint rD_16 = ctx.R4;
                uint rA_6 = 0u;
                // ADDS r0, r4, #0
                uint rD_17 = rD_16 + rA_6;
                ctx.C = rD_17 < rD_16;
                ctx.V = (int)((rD_16 ^ rD_17) & (rA_6 ^ rD_17)) < 0;
                ctx.R0 = rD_17;
                uint rD_18 = 0u;
                ctx.N = (int)rD_18 < 0;
                ctx.Z = rD_18 == 0;
                // MOVS r1, #0
                ctx.R1 = rD_18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134781397;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781396u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rD_19 = ctx.R4;
                uint rA_7 = 0u;
                // ADDS r0, r4, #0
                uint rD_20 = rD_19 + rA_7;
                ctx.N = (int)rD_20 < 0;
                ctx.Z = rD_20 == 0;
                ctx.C = rD_20 < rD_19;
                ctx.V = (int)((rD_19 ^ rD_20) & (rA_7 ^ rD_20)) < 0;
                ctx.R0 = rD_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134781403;
                // The entity is in R0 again because SetFacingDirection may have replaced it; the
                // call target comes from R6, which was set before sub_80855E4.
                Funcs._call_via_r6(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781402u)) {
                    return;
                }
            } else {
                // Non-zero path: starts music 35, then calls HandleFaint_Async with the entity,
                // 540 and 0 in R0–R2.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rD_12 = 35u;
                ctx.N = (int)rD_12 < 0;
                ctx.Z = rD_12 == 0;
                // MOVS r0, #35
                ctx.R0 = rD_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134781361;
                Funcs.DungeonStartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781360u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // MOVS r1, #135
                ctx.R1 = 135u;
                // LSLS r1, r1, #2
                ctx.R1 <<= 2;
                // MOVS r1,#135 followed by LSLS #2 gives 135 × 4 = 540, which builds a value
                // larger than the 0–255 range of a MOVS immediate.
                uint rD_13 = ctx.R4;
                uint rA_5 = 0u;
                // ADDS r0, r4, #0
                uint rD_14 = rD_13 + rA_5;
                ctx.C = rD_14 < rD_13;
                ctx.V = (int)((rD_13 ^ rD_14) & (rA_5 ^ rD_14)) < 0;
                ctx.R0 = rD_14;
                uint rD_15 = 0u;
                ctx.N = (int)rD_15 < 0;
                ctx.Z = rD_15 == 0;
                // MOVS r2, #0
                ctx.R2 = rD_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134781373;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781372u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both paths rejoin here, with R5 still holding the leader result from the start.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 2, 0, 2) + 2;
            // MOVS r1, #4
            ctx.R1 = 4u;
            // LDRSH r0, [r5, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            // MOVS r2, #6
            ctx.R2 = 6u;
            // LDRSH r1, [r5, r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160485371u);
            // R0 and R1 are the sign-extended halfwords at offsets 4 and 6 of the structure R5
            // points to, and R1 is reduced by 3 before sub_8085860. For example, a stored 65535
            // reads as -1, so R1 becomes -4, which is 4294967292 as a uint.
            uint rD_21 = ctx.R1;
            uint rA_8 = 3u;
            // SUBS r1, r1, #3
            uint rD_22 = rD_21 - rA_8;
            ctx.N = (int)rD_22 < 0;
            ctx.Z = rD_22 == 0;
            // Carry is the unsigned no-borrow flag: it is false when R1 is 0, 1 or 2, and true
            // otherwise, including for any sign-extended negative value.
            ctx.C = rD_21 >= rA_8;
            ctx.V = (int)((rD_21 ^ rA_8) & (rD_21 ^ rD_22)) < 0;
            ctx.R1 = rD_22;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781417;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781416u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 1) + 1;
            // LDR r0, =33742904
            ctx.R0 = 33742904u;
            // CopyMonsterNameToBuffer receives 33742904 in R0 and 150 in R1, the same 150 that was
            // passed to HasRecruitedMon.
            uint rD_23 = 150u;
            ctx.N = (int)rD_23 < 0;
            ctx.Z = rD_23 == 0;
            // MOVS r1, #150
            ctx.R1 = rD_23;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781425;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781424u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1) + 2;
            // Epilogue: R4–R6 come back from the three lowest slots, then the saved R14 is popped
            // into R0 rather than directly into the program counter.
            uint curSp_2 = ctx.R13;
            uint addr_2 = curSp_2;
            ctx.R4 = Memory.Read32(addr_2, 1191200512u);
            ctx.R5 = Memory.Read32(addr_2 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(addr_2 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
            ctx.R13 = curSp_2 + 12;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint returnResult = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnResult, (returnResult & 1u) != 0u);
            // When the popped target equals the caller's return address, the method simply falls
            // out and returns to its C# caller.
            if ((returnResult & ~1u) != returnAddress) {
                // The unsigned subtraction tests both bounds at once. A target below 134781306
                // wraps around to a huge value and fails the test, so only targets from 134781306
                // to 134781439 throw.
                if ((returnResult & ~1u) - 134781306u < 134u) {
                    throw Recomp.JumpError("sub_8089978", 134781428u, returnResult);
                }
                // Any other mismatched target is handed to IndirectJump, and the method returns
                // without doing anything more.
                Recomp.IndirectJump(ctx, returnResult);
                return;
            }
        }
        /// <summary>
        /// Takes a byte in R0 and a byte in R1. Only when R1's low byte is 29, 30 or 31 and R0's
        /// low byte is 17 does it call SetTempCutsceneFlag(19) and store 1 two bytes past the
        /// pointer read from 33797144. Only R14 is saved, because no callee-saved register is used.
        /// </summary>
        public static void HandleMewtwoBossFaint(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            Memory.Write32((ctx.R13 -= 4), ctx.R14);
            // Shifting left then right by 24 keeps only the low byte of R0; for example, 273
            // becomes 17.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            // R1 keeps its low byte at the top, 227 << 24 is added, and the sum shifted back down
            // gives (R1 + 227) mod 256. For example, 29 gives 0, 31 gives 2 and 28 gives 255.
            ctx.R1 <<= 24;
            ctx.R2 = 227u;
            // LSLS r2, r2, #24
            ctx.R2 <<= 24;
            ctx.R1 += ctx.R2;
            ctx.R1 >>= 24;
            uint rD = ctx.R1;
            uint rA = 2u;
            // CMP r1, #2
            uint rD_2 = rD - rA;
            ctx.N = (int)rD_2 < 0;
            ctx.Z = rD_2 == 0;
            ctx.C = rD >= rA;
            ctx.V = (int)((rD ^ rA) & (rD ^ rD_2)) < 0;
            // The unsigned "higher" test (C set and Z clear) skips the body whenever the result
            // exceeds 2, so only original low bytes 29 through 31 reach the R0 check.
            if ((ctx.C && !ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rD_3 = ctx.R0;
                uint rA_2 = 17u;
                // CMP r0, #17
                uint rD_4 = rD_3 - rA_2;
                ctx.N = (int)rD_4 < 0;
                ctx.Z = rD_4 == 0;
                ctx.C = rD_3 >= rA_2;
                ctx.V = (int)((rD_3 ^ rA_2) & (rD_3 ^ rD_4)) < 0;
                // Only an R0 byte of exactly 17 continues; any other value goes straight to the
                // epilogue.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint rD_5 = 19u;
                    ctx.N = (int)rD_5 < 0;
                    ctx.Z = rD_5 == 0;
                    // MOVS r0, #19
                    ctx.R0 = rD_5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134781471;
                    Funcs.SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781470u)) {
                        return;
                    }
                    // This is the same pointer word at 33797144 that sub_8089978 writes through,
                    // at offset 2 here instead of offset 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 1, 1) + 2;
                    // LDR r0, =33797144
                    ctx.R0 = 33797144u;
                    // LDR r1, [r0]
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                    uint rD_6 = 1u;
                    ctx.N = (int)rD_6 < 0;
                    ctx.Z = rD_6 == 0;
                    // MOVS r0, #1
                    ctx.R0 = rD_6;
                    // STRB r0, [r1, #2]
                    Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
                }
            }
            // The single saved word is popped into R0 and used as the return target.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 1;
            uint addr = ctx.R13;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 += 4;
            uint returnResult = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnResult, (returnResult & 1u) != 0u);
            if ((returnResult & ~1u) != returnAddress) {
                // Targets from 134781442 to 134781487 lie inside this routine and throw; anything
                // else that mismatches goes to IndirectJump.
                if ((returnResult & ~1u) - 134781442u < 46u) {
                    throw Recomp.JumpError("HandleMewtwoBossFaint", 134781480u, returnResult);
                }
                Recomp.IndirectJump(ctx, returnResult);
                return;
            }
        }
        /// <summary>
        /// Plays a fixed pre-fight sequence. It fetches the leader into R4 and the behaviour-17
        /// entity into R5, then interleaves dialogue calls, waits, music 35, MewtwoDropInEffect and
        /// two MewtwoScreenFlash calls. It ends with SetupBossFightHP and ShiftCameraToPosition. R4
        /// and R5 are saved because they carry these two values across every call.
        /// </summary>
        public static void MewtwoPreFightDialogue(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {r4, r5, r14}
            uint curSp = ctx.R13;
            // Three words (R4, R5, R14) take 12 bytes, and the epilogue pops them in the same
            // order.
            uint newSp = curSp - 12;
            Memory.Write32(newSp, ctx.R4);
            Memory.Write32(newSp + 4, ctx.R5);
            Memory.Write32(newSp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 3);
            ctx.R13 = curSp - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781495;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781494u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint rD = ctx.R0;
            uint rA = 0u;
            // ADDS r4, r0, #0
            uint rD_2 = rD + rA;
            ctx.C = rD_2 < rD;
            ctx.V = (int)((rD ^ rD_2) & (rA ^ rD_2)) < 0;
            // As in sub_8089978, carry and overflow are false after adding zero, and N and Z come
            // from the MOVS that follows.
            ctx.R4 = rD_2;
            uint rD_3 = 17u;
            ctx.N = (int)rD_3 < 0;
            ctx.Z = rD_3 == 0;
            // MOVS r0, #17
            ctx.R0 = rD_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781503;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781502u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_4 = ctx.R0;
            uint rA_2 = 0u;
            // ADDS r5, r0, #0
            uint rD_5 = rD_4 + rA_2;
            ctx.N = (int)rD_5 < 0;
            ctx.Z = rD_5 == 0;
            ctx.C = rD_5 < rD_4;
            ctx.V = (int)((rD_4 ^ rD_5) & (rA_2 ^ rD_5)) < 0;
            // R5 keeps the entity for MewtwoDropInEffect and SetupBossFightHP; R4 keeps the leader
            // for the final camera call.
            ctx.R5 = rD_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781509;
            // sub_8086448 is called with R0 still holding the entity just returned.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781508u)) {
                return;
            }
            // Each dialogue call takes only a constant in R0: 135282340 here, then 135282444,
            // 135282508, 135282636 and 135282696 further on.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1) + 1;
            // LDR r0, =135282340
            ctx.R0 = 135282340u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781515;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781514u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOVS r0, #10
            ctx.R0 = 10u;
            uint rD_6 = 70u;
            ctx.N = (int)rD_6 < 0;
            ctx.Z = rD_6 == 0;
            // MOVS r1, #70
            ctx.R1 = rD_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781523;
            // Each DungeonWaitFrames_Async call here passes R1 = 70, with R0 set to 10, 30, 60, 10
            // and 10 in turn.
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781522u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_7 = 35u;
            ctx.N = (int)rD_7 < 0;
            ctx.Z = rD_7 == 0;
            // MOVS r0, #35
            ctx.R0 = rD_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781529;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781528u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781533;
            // sub_8086794 receives no set-up argument; R0 holds what DungeonStartNewBGM returned.
            Funcs.sub_8086794(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781532u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOVS r0, #30
            ctx.R0 = 30u;
            uint rD_8 = 70u;
            ctx.N = (int)rD_8 < 0;
            ctx.Z = rD_8 == 0;
            // MOVS r1, #70
            ctx.R1 = rD_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781541;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781540u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint rD_9 = ctx.R5;
            uint rA_3 = 0u;
            // ADDS r0, r5, #0
            uint rD_10 = rD_9 + rA_3;
            ctx.N = (int)rD_10 < 0;
            ctx.Z = rD_10 == 0;
            ctx.C = rD_10 < rD_9;
            ctx.V = (int)((rD_9 ^ rD_10) & (rA_3 ^ rD_10)) < 0;
            ctx.R0 = rD_10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781547;
            // MewtwoDropInEffect receives the entity kept in R5.
            Funcs.MewtwoDropInEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781546u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOVS r0, #60
            ctx.R0 = 60u;
            uint rD_11 = 70u;
            ctx.N = (int)rD_11 < 0;
            ctx.Z = rD_11 == 0;
            // MOVS r1, #70
            ctx.R1 = rD_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781555;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781554u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1) + 1;
            // LDR r0, =135282444
            ctx.R0 = 135282444u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781561;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781560u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1) + 1;
            // LDR r0, =135282508
            ctx.R0 = 135282508u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781567;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781566u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOVS r0, #10
            ctx.R0 = 10u;
            uint rD_12 = 70u;
            ctx.N = (int)rD_12 < 0;
            ctx.Z = rD_12 == 0;
            // MOVS r1, #70
            ctx.R1 = rD_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781575;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781574u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781579;
            // Each of the two MewtwoScreenFlash calls is followed directly by a dialogue call,
            // with no wait between them.
            Funcs.MewtwoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781578u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1) + 1;
            // LDR r0, =135282636
            ctx.R0 = 135282636u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781585;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781584u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781589;
            Funcs.MewtwoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781588u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1) + 1;
            // LDR r0, =135282696
            ctx.R0 = 135282696u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781595;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781594u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOVS r0, #10
            ctx.R0 = 10u;
            uint rD_13 = 70u;
            ctx.N = (int)rD_13 < 0;
            ctx.Z = rD_13 == 0;
            // MOVS r1, #70
            ctx.R1 = rD_13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781603;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781602u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // MOVS r1, #225
            ctx.R1 = 225u;
            // LSLS r1, r1, #2
            ctx.R1 <<= 2;
            // R1 is 225 × 4 = 900 from the shift, R0 is the entity and R2 is 32 for
            // SetupBossFightHP.
            uint rD_14 = ctx.R5;
            uint rA_4 = 0u;
            // ADDS r0, r5, #0
            uint rD_15 = rD_14 + rA_4;
            ctx.C = rD_15 < rD_14;
            ctx.V = (int)((rD_14 ^ rD_15) & (rA_4 ^ rD_15)) < 0;
            ctx.R0 = rD_15;
            uint rD_16 = 32u;
            ctx.N = (int)rD_16 < 0;
            ctx.Z = rD_16 == 0;
            // MOVS r2, #32
            ctx.R2 = rD_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781615;
            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781614u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ADDS r4, r4, #12
            ctx.R4 = ctx.R4 +                       12u;
            uint rD_17 = ctx.R4;
            uint rA_5 = 0u;
            // ADDS r0, r4, #0
            uint rD_18 = rD_17 + rA_5;
            ctx.C = rD_18 < rD_17;
            ctx.V = (int)((rD_17 ^ rD_18) & (rA_5 ^ rD_18)) < 0;
            ctx.R0 = rD_18;
            uint rD_19 = 16u;
            ctx.N = (int)rD_19 < 0;
            ctx.Z = rD_19 == 0;
            // MOVS r1, #16
            ctx.R1 = rD_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134781625;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134781624u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1) + 2;
            // R4 and R5 are restored from the two lowest slots, then the saved R14 is popped into
            // R0 as the return target.
            uint curSp_2 = ctx.R13;
            uint addr_2 = curSp_2;
            ctx.R4 = Memory.Read32(addr_2, 1191200512u);
            ctx.R5 = Memory.Read32(addr_2 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 2);
            ctx.R13 = curSp_2 + 8;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint returnResult = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnResult, (returnResult & 1u) != 0u);
            if ((returnResult & ~1u) != returnAddress) {
                // Targets from 134781490 to 134781651 lie inside this routine and throw; any other
                // mismatch is dispatched through IndirectJump.
                if ((returnResult & ~1u) - 134781490u < 162u) {
                    throw Recomp.JumpError("MewtwoPreFightDialogue", 134781628u, returnResult);
                }
                Recomp.IndirectJump(ctx, returnResult);
                return;
            }
        }
    }
}
