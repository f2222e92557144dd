/*
 * Runs a dungeon session that may start from a quick save, as a guest-CPU routine that works on
 * the ctx register file and emulated memory while charging Cycles for each step. The structure
 * pointer passed in R0 is kept in R4. Two buffers are allocated, with sizes taken from two stack
 * locals, and stored at structure offsets 116 and 120. The byte at offset 8 chooses between
 * polling a quick-save read and a fresh setup path; both paths then meet to run the dungeon,
 * unless a read quick save was judged not valid. Afterwards the signed halfword at offset 124
 * chooses between writing a quick save, polled frame by frame, and freeing the buffers.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes its argument in ctx.R0. R4–R7 and R13 are restored before returning; R0–R3 and
            /// the flags are left as the last steps set them.
            /// </summary>
            public static void LoadAndRunQuickSaveDungeon_Async(RecompContext ctx) {
                // Return address with the Thumb bit cleared, taken before the first call
                // overwrites R14. The same R14 is also pushed at sp+16, and the epilogue compares
                // the popped copy against this value to choose between a plain return and an
                // indirect jump.
                uint ra = ctx.R14 & ~1u;
                // Each block adds its cost to Cycles before doing its work. A taken conditional
                // branch adds one more ROMFetch on the taken side.
                Cycles += 1 + ROMFetch(5, 2, 2, 1, 1);
                // Services scheduler events once Cycles reaches NextEvent. The same check is
                // repeated at the head of each polling loop below, so events keep running while
                // those loops spin.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words, lowest register at the lowest address,
                // matching the pop order in the epilogue. SequentialSaving is subtracted from
                // Cycles for the five sequential stores.
                uint frameBase = ctx.R13;
                uint sp = frameBase - 20;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R7);
                Write32(sp + 16, ctx.R14);
                Cycles -= SequentialSaving(sp, 5);
                ctx.R13 = frameBase - 20;
                // Reserves two words of locals at [sp] and [sp+4]. Their addresses go to
                // sub_8043D50, and their values are later used as allocation sizes and as the R1
                // argument of the quick-save prepare calls.
                ctx.R13 -= 8;
                // R4 = R0 + 0, so C and V both come out false. From here on R4 is the structure
                // base that every later offset is added to.
                uint t0 = ctx.R0;
                uint t1 = 0;
                uint t2 = t0 + t1;
                ctx.C = t2 < t0;
                ctx.V = (int)((t0 ^ t2) & (t1 ^ t2)) < 0;
                ctx.R4 = t2;
                // R5 starts at 1. The fresh path does not change it here, so that path reaches
                // LoadAndRunDungeon_Async at the shared block.
                ctx.R5 = 1;
                ctx.R0 = 33796156;
                Write32(ctx.R0, ctx.R5);
                uint t3 = 3;
                ctx.N = (int)t3 < 0;
                ctx.Z = t3 == 0;
                ctx.R0 = t3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Every call follows one pattern: R14 gets the return address with the low bit
                // set, the callee runs, and if an unwind is under way, TryResumeAt receives that
                // same address minus one. When it refuses, the method returns at once with its
                // stack frame still pushed.
                ctx.R14 = 134221551;
                Funcs.SetFileSystemUnk(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221550)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221555;
                Funcs.ResetDialogueBox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221554)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Passes the addresses of both locals to sub_8043D50: sp in R0 and sp+4 in R1.
                ctx.R1 = ctx.R13 + 4;
                ctx.R0 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221563;
                Funcs.sub_8043D50(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221562)) {
                    return;
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // First allocation: the size is the word at [sp], and R1 = 7 is the second
                // argument. The pointer returned in R0 is stored at structure offset 116.
                ctx.R0 = Word(ctx.R13, 4026724354);
                uint t4 = 7;
                ctx.N = (int)t4 < 0;
                ctx.Z = t4 == 0;
                ctx.R1 = t4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221571;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221570)) {
                    return;
                }
                Cycles += 1 + ROMFetch(2, 1, 1, 1, 0);
                Write32(ctx.R4 + 116, ctx.R0);
                // Second allocation: the word at [sp+4] is the size, again with R1 = 7, and the
                // result goes to offset 120. The cleanup blocks free these two in reverse order.
                ctx.R0 = Word(ctx.R13 + 4, 4026724354);
                uint t5 = 7;
                ctx.N = (int)t5 < 0;
                ctx.Z = t5 == 0;
                ctx.R1 = t5;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221581;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221580)) {
                    return;
                }
                Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
                Write32(ctx.R4 + 120, ctx.R0);
                // A zero byte at offset 8 skips the quick-save read and goes to the fresh setup at
                // l_8095438. Any other value reads a quick save into the first buffer.
                ctx.R0 = Read8(ctx.R4 + 8, 3492401193);
                uint t6 = ctx.R0;
                uint t7 = 0;
                uint t8 = t6 - t7;
                ctx.N = (int)t8 < 0;
                ctx.Z = t8 == 0;
                ctx.C = t6 >= t7;
                ctx.V = (int)((t6 ^ t7) & (t6 ^ t8)) < 0;
                // All four flags are set as a full compare with zero, but only Z decides the
                // branch.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095438;
                }
                Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                // PrepareQuickSaveRead gets the buffer from offset 116 in R0 and the first local
                // word [sp] in R1.
                ctx.R0 = Word(ctx.R4 + 116, 4027707409);
                ctx.R1 = Word(ctx.R13, 4231068720);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221597;
                Funcs.PrepareQuickSaveRead(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221596)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R7 = R4 + 124 points at the signed halfword that later selects the save branch
                // or the cleanup branch. The fresh path sets the same value before the two paths
                // join.
                ctx.R7 = ctx.R4;
                uint t9 = ctx.R7;
                uint t10 = 124;
                uint t11 = t9 + t10;
                ctx.N = (int)t11 < 0;
                ctx.Z = t11 == 0;
                ctx.C = t11 < t9;
                ctx.V = (int)((t9 ^ t11) & (t10 ^ t11)) < 0;
                ctx.R7 = t11;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Jumps straight to the first ReadQuickSave, so the frame-running body below runs
                // only after a nonzero result.
                goto l_80954B8;
            // Body of the read-polling loop: runs one frame of main-loop actions with R0 = 0
            // between polls.
            l_80954A0:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint t12 = 0;
                ctx.N = (int)t12 < 0;
                ctx.Z = t12 == 0;
                ctx.R0 = t12;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221615;
                Funcs.MainLoops_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221614)) {
                    return;
                }
            l_80954B8:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221619;
                Funcs.ReadQuickSave(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221618)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of ReadQuickSave's result counts, because shifting left by 24
                // drops everything above it. For example, 0x100 becomes 0 and ends the loop, while
                // 0x01 becomes 0x01000000 and repeats it.
                ctx.R0 = ctx.R0 << 24;
                uint t13 = ctx.R0;
                uint t14 = 0;
                uint t15 = t13 - t14;
                ctx.N = (int)t15 < 0;
                ctx.Z = t15 == 0;
                ctx.C = t13 >= t14;
                ctx.V = (int)((t13 ^ t14) & (t13 ^ t15)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_80954A0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221629;
                Funcs.IsQuickSaveValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221628)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Zero-extends the low byte of IsQuickSaveValid's result with LSL 24 then LSR 24;
                // C gets bit 23 of the shifted value, the last bit moved out. With a result of
                // 0x101, R0 becomes 0x01000000, R5 becomes 1 and C is 0.
                ctx.R0 = ctx.R0 << 24;
                uint t16 = ctx.R0 >> 24;
                ctx.N = (int)t16 < 0;
                ctx.Z = t16 == 0;
                ctx.C = (ctx.R0 & 8388608) != 0;
                // R5 now holds the validity byte in place of the initial 1, and is read again
                // after FinishQuickSaveRead and the sound calls.
                ctx.R5 = t16;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221637;
                Funcs.FinishQuickSaveRead(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221636)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221641;
                Funcs.StopBGMResetSoundEffectCounters(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221640)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // A zero R5 passes 987657 to sub_80121E0, and any nonzero value passes 987656.
                // Both branches rejoin at StartBGMusic.
                uint t17 = ctx.R5;
                uint t18 = 0;
                uint t19 = t17 - t18;
                ctx.N = (int)t19 < 0;
                ctx.Z = t19 == 0;
                ctx.C = t17 >= t18;
                ctx.V = (int)((t17 ^ t18) & (t17 ^ t19)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095578;
                }
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 987656;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221651;
                Funcs.sub_80121E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221650)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_809557C;
            l_8095578:
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 987657;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221663;
                Funcs.sub_80121E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221662)) {
                    return;
                }
            l_809557C:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221667;
                Funcs.StartBGMusic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221666)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_80955B0;
            // Fresh path, reached when the offset-8 byte is zero. After three setup calls, R7 is
            // set to R4 + 124 exactly as on the read path, then control falls into the shared
            // block.
            l_8095438:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221677;
                Funcs.GeneratePelipperJobs(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221676)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221681;
                Funcs.sub_80961B4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221680)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221685;
                Funcs.sub_808ED00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221684)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = ctx.R4;
                ctx.R7 = ctx.R7 + 124;
            // Shared block. If R5 is zero, meaning a quick save was read and judged not valid, the
            // dungeon is not run and the halfword at R7 is set to 5. Otherwise
            // LoadAndRunDungeon_Async runs with R0 = the structure pointer, followed by three more
            // calls.
            l_80955B0:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint t20 = ctx.R5;
                ctx.Z = t20 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_809563C;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint t21 = ctx.R4;
                uint t22 = 0;
                uint t23 = t21 + t22;
                ctx.N = (int)t23 < 0;
                ctx.Z = t23 == 0;
                ctx.C = t23 < t21;
                ctx.V = (int)((t21 ^ t23) & (t22 ^ t23)) < 0;
                ctx.R0 = t23;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221699;
                Funcs.LoadAndRunDungeon_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221698)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221703;
                Funcs.sub_8099648(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221702)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221707;
                Funcs.SetWindowBGColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221706)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint t24 = 0;
                ctx.N = (int)t24 < 0;
                ctx.Z = t24 == 0;
                ctx.R0 = t24;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221713;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221712)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_809564C;
            // Stored value 5 matches neither -2 nor 3 in the tests below, so this case always ends
            // in the branch at l_8095714 that frees both buffers.
            l_809563C:
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 5;
                Write16(ctx.R7, (ushort)ctx.R0);
            // R5 and R7 now both point at offset 124. R6 = 0 - 2 = 0xFFFFFFFE holds -2 for this
            // and later comparisons. If the halfword read with SignedHalfword equals it,
            // sub_809542C is called with R4 + 132 first.
            l_809564C:
                Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                ctx.R5 = ctx.R7;
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1115046518);
                ctx.R6 = 2;
                ctx.R6 = 0 - ctx.R6;
                uint t25 = ctx.R0 - ctx.R6;
                ctx.Z = t25 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_80956B8;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                uint t26 = ctx.R0;
                uint t27 = 132;
                uint t28 = t26 + t27;
                ctx.N = (int)t28 < 0;
                ctx.Z = t28 == 0;
                ctx.C = t28 < t26;
                ctx.V = (int)((t26 ^ t28) & (t27 ^ t28)) < 0;
                ctx.R0 = t28;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221741;
                Funcs.sub_809542C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221740)) {
                    return;
                }
            // The halfword is read again rather than reused, so its value after sub_809542C
            // decides. A value of 3 or -2 goes to the save branch at l_80956E4; every other value
            // goes to l_8095714.
            l_80956B8:
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3489779713);
                // Only Z is set by this test against 3; the full compare against R6 follows when
                // it fails.
                uint t29 = ctx.R0 - 3;
                ctx.Z = t29 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_80956E4;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint t30 = ctx.R0;
                uint t31 = ctx.R6;
                uint t32 = t30 - t31;
                ctx.N = (int)t32 < 0;
                ctx.Z = t32 == 0;
                ctx.C = t30 >= t31;
                ctx.V = (int)((t30 ^ t31) & (t30 ^ t32)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095714;
                }
            // Save branch: calls SetDungeonLocationInfo with R4 + 128, then StopBGMusic, then
            // reads the halfword a third time.
            l_80956E4:
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                uint t33 = ctx.R0;
                uint t34 = 128;
                uint t35 = t33 + t34;
                ctx.N = (int)t35 < 0;
                ctx.Z = t35 == 0;
                ctx.C = t35 < t33;
                ctx.V = (int)((t33 ^ t35) & (t34 ^ t35)) < 0;
                ctx.R0 = t35;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221761;
                Funcs.SetDungeonLocationInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221760)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221765;
                Funcs.StopBGMusic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221764)) {
                    return;
                }
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // R7 is used here and equals R5 at this point. A value of -2 passes R2 = 1 to
                // PrepareQuickSaveWrite, and any other value passes R2 = 0. In both cases R0 is
                // the first buffer and R1 is [sp].
                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 3506819333);
                uint t36 = ctx.R0;
                uint t37 = ctx.R6;
                uint t38 = t36 - t37;
                ctx.Z = t38 == 0;
                ctx.C = t36 >= t37;
                ctx.V = (int)((t36 ^ t37) & (t36 ^ t38)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095730;
                }
                Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                ctx.R0 = Word(ctx.R4 + 116, 570499585);
                ctx.R1 = Word(ctx.R13, 4027707409);
                uint t39 = 1;
                ctx.N = (int)t39 < 0;
                ctx.Z = t39 == 0;
                ctx.R2 = t39;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221783;
                Funcs.PrepareQuickSaveWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221782)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_8095764;
            l_8095730:
                Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                ctx.R0 = Word(ctx.R4 + 116, 570434048);
                ctx.R1 = Word(ctx.R13, 4027707409);
                uint t40 = 0;
                ctx.N = (int)t40 < 0;
                ctx.Z = t40 == 0;
                ctx.R2 = t40;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221795;
                Funcs.PrepareQuickSaveWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221794)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_8095764;
            // Retry path of the write loop, reached when WriteQuickSave returns neither 2 nor 3. A
            // result of exactly 1 first calls MemoryFree on the pointer at offset 120 and then on
            // the one at 116. Every other result goes straight to running a frame.
            l_8095754:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint t41 = ctx.R0;
                uint t42 = 1;
                uint t43 = t41 - t42;
                ctx.N = (int)t43 < 0;
                ctx.Z = t43 == 0;
                ctx.C = t41 >= t42;
                ctx.V = (int)((t41 ^ t42) & (t41 ^ t43)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_80957F4;
                }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4 + 120, 4194302463);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221807;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221806)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4 + 116, 4194105852);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221813;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221812)) {
                    return;
                }
            // Runs one frame with R0 = 0, then falls into WriteQuickSave again.
            l_80957F4:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint t44 = 0;
                ctx.N = (int)t44 < 0;
                ctx.Z = t44 == 0;
                ctx.R0 = t44;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221819;
                Funcs.MainLoops_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221818)) {
                    return;
                }
            // Head of the write loop; it is first entered from one of the PrepareQuickSaveWrite
            // calls. Results 2 and 3 end the loop at FinishQuickSaveWrite. For example, a result
            // of 0 fails both tests and goes to l_8095754 to run another frame.
            l_8095764:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221823;
                Funcs.WriteQuickSave(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221822)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint t45 = ctx.R0;
                uint t46 = 2;
                uint t47 = t45 - t46;
                ctx.N = (int)t47 < 0;
                ctx.Z = t47 == 0;
                ctx.C = t45 >= t46;
                ctx.V = (int)((t45 ^ t46) & (t45 ^ t47)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095818;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint t48 = ctx.R0;
                uint t49 = 3;
                uint t50 = t48 - t49;
                ctx.N = (int)t50 < 0;
                ctx.Z = t50 == 0;
                ctx.C = t48 >= t49;
                ctx.V = (int)((t48 ^ t49) & (t48 ^ t50)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_8095754;
                }
            l_8095818:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221835;
                Funcs.FinishQuickSaveWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221834)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_8095884;
            // Branch taken when the halfword is neither 3 nor -2, including the 5 stored for a
            // quick save that was not valid. It calls sub_808ED00, then frees both buffers, offset
            // 120 before 116, before the epilogue.
            l_8095714:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221841;
                Funcs.sub_808ED00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221840)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4 + 120, 4192991723);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221847;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221846)) {
                    return;
                }
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4 + 116, 4192795112);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134221853;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134221852)) {
                    return;
                }
            // Drops the 8 bytes of locals, restores R4–R7 from the pushed words, then pops the
            // saved R14 into R0 and frees its slot. R13 ends where the caller had it: 20 + 8 bytes
            // were taken and 8 + 16 + 4 are given back.
            l_8095884:
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 8;
                uint t51 = ctx.R13;
                uint t52 = t51;
                ctx.R4 = Read32(t52, 1191200512u);
                ctx.R5 = Read32(t52 + 4, 1191200512u);
                ctx.R6 = Read32(t52 + 8, 1191200512u);
                ctx.R7 = Read32(t52 + 12, 1191200512u);
                Cycles -= SequentialSaving(t52, 4);
                ctx.R13 = t51 + 16;
                uint t53 = ctx.R13;
                uint t54 = t53;
                ctx.R0 = Read32(t54, 3037771024u);
                ctx.R13 = t53 + 4;
                uint t55 = ctx.R0;
                // Jump cost depends on the target address and its Thumb bit.
                Cycles += JumpCycles(t55, (t55 & 1u) != 0);
                // A popped address equal to ra is a normal return to the C# caller. Otherwise, a
                // target inside the 326-byte window starting at 134221534 throws a JumpError,
                // while anything outside it goes through IndirectJump. For example, 134221859 is
                // inside, and 134221533 wraps the unsigned subtraction to 0xFFFFFFFF and so counts
                // as outside.
                if ((t55 & ~1u) != ra) {
                    if ((t55 & ~1u) - 134221534u < 326u) {
                        throw Recomp.JumpError("LoadAndRunQuickSaveDungeon_Async", 134221858, t55);
                    }
                    Recomp.IndirectJump(ctx, t55);
                }
            }
        }
    }
}
