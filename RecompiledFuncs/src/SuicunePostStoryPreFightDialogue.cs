/*
 * Three Thumb routines run as C# over a shared RecompContext register file, the global Cycles
 * counter and emulated memory. SuicunePostStoryPreFightDialogue fetches the cutscene leader and an
 * entity, then asks HasRecruitedMon. On a zero answer it plays three dialogue lines with a
 * SuicuneScreenFlash after each of the first two, waits, and sets up boss HP and the camera;
 * otherwise it passes one dialogue address to sub_80866C4. SuicuneScreenFlash and sub_808A528 run
 * per-frame loops that step a value down and call DungeonRunFrameActions each frame. Every call
 * sets R14 to an odd return address first and then returns early while Recomp.IsUnwinding, unless
 * TryResumeAt accepts that address with bit 0 cleared.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Called with R14 holding the caller's return address. R4 and R5 are restored on exit,
            /// and R0 ends up holding the popped return address rather than a result.
            /// </summary>
            public static void SuicunePostStoryPreFightDialogue(RecompContext ctx) {
                // Bit 0 is dropped so ra can be compared with the popped address, which is also
                // masked; for example an R14 of 0x08001235 gives 0x08001234.
                uint ra = ctx.R14 & ~1U;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Once the fetch charge brings Cycles up to NextEvent, pending events run before
                // any register is saved.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4, R5 and LR as 12 bytes, with R4 at the lowest address; the epilogue
                // reads them back in this same layout.
                sp -= 12;
                Write32(sp + 0, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R14);
                // The three stores form one sequential burst, so the amount SequentialSaving
                // returns for them is taken back from Cycles.
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                // SP is committed only after all three writes, so during every callee R13 points
                // at the saved R4.
                ctx.R13 = sp;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The callee sees an odd return address, and the check after the call passes the
                // same address with bit 0 cleared to TryResumeAt.
                ctx.R14 = 0x0808a4b7;
                Funcs.CutsceneGetLeader(ctx);
                // While an unwind is in progress the method returns at once, unless TryResumeAt
                // accepts this call site, in which case it falls through into the post-call code.
                // The same guard follows every call in this file.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4b6)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Adding 0 is a plain move: CutsceneGetLeader's R0 goes to R5, which is kept for
                // the camera shift. C and V come out clear, because adding zero can neither carry
                // nor overflow.
                uint r0 = ctx.R0;
                uint r1 = 0;
                uint rd = r0 + r1;
                ctx.C = rd < r0;
                ctx.V = (int)((r0 ^ rd) & (r1 ^ rd)) < 0;
                ctx.R5 = rd;
                // R0 = 20 is the argument to GetEntityFromMonsterBehavior; with 20, N and Z are
                // both false.
                uint r2 = 20;
                ctx.N = (int)r2 < 0;
                ctx.Z = (uint)r2 == 0;
                ctx.R0 = r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a4bf;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4be)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The returned R0 is parked in R4 and later becomes SetupBossFightHP's first
                // argument.
                uint r01 = ctx.R0;
                r1 = 0;
                uint r01_1 = r01 + r1;
                ctx.V = (int)((r01 ^ r01_1) & (r1 ^ r01_1)) < 0;
                ctx.R4 = r01_1;
                // 0x87 shifted left once gives 0x10E (270), the HasRecruitedMon argument. C takes
                // bit 31 of 0x87, which is 0.
                ctx.R0 = 0x87;
                uint s0 = ctx.R0 << 1;
                ctx.N = (int)s0 < 0;
                ctx.Z = (uint)s0 == 0;
                ctx.C = (ctx.R0 & 0x80000000UL) != 0;
                ctx.R0 = s0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a4c9;
                Funcs.HasRecruitedMon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4c8)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result. A return of 0x100
                // therefore counts as zero while 0x01 does not, and the compare with 0 sets Z only
                // when that byte is zero.
                ctx.R0 = ctx.R0 << 24;
                uint s4 = ctx.R0;
                r2 = 0;
                uint s4_1 = s4 - r2;
                ctx.N = (int)s4_1 < 0;
                ctx.Z = (uint)s4_1 == 0;
                ctx.C = s4 >= r2;
                ctx.V = (int)((s4 ^ r2) & (s4 ^ s4_1)) < 0;
                // A zero byte takes this long path; a nonzero byte runs only the else branch,
                // which shows one message and skips HP and camera setup.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // Each DisplayDungeonDialogue_Async call receives a ROM address in R0; the
                    // three addresses here differ from the one the else branch uses.
                    ctx.R0 = 0x81049d4;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4e3;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4e2)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4e7;
                    // No argument registers are set before SuicuneScreenFlash, so R0 still holds
                    // whatever the dialogue call left there.
                    Funcs.SuicuneScreenFlash(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4e6)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x8104a80;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4ed;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4ec)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4f1;
                    Funcs.SuicuneScreenFlash(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4f0)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x8104a9c;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4f7;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4f6)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // DungeonWaitFrames_Async gets R0 = 10 and R1 = 0x46 (70), the same pair
                    // SuicuneScreenFlash uses between its loops.
                    ctx.R0 = 0xa;
                    uint s1 = 0x46;
                    ctx.N = (int)s1 < 0;
                    ctx.Z = (uint)s1 == 0;
                    ctx.R1 = s1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4ff;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4fe)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // SetupBossFightHP gets R0 = the value saved in R4 after
                    // GetEntityFromMonsterBehavior, R1 = 0x28a (650) and R2 = 11.
                    ctx.R1 = 0x28a;
                    uint r00 = ctx.R4;
                    s0 = 0;
                    uint r00_1 = r00 + s0;
                    ctx.C = r00_1 < r00;
                    ctx.V = (int)((r00 ^ r00_1) & (s0 ^ r00_1)) < 0;
                    ctx.R0 = r00_1;
                    uint r21 = 0xb;
                    ctx.N = (int)r21 < 0;
                    ctx.Z = (uint)r21 == 0;
                    ctx.R2 = r21;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a509;
                    Funcs.SetupBossFightHP(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a508)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R0 = the leader value from R5 plus 12, with R1 = 0x10, for
                    // ShiftCameraToPosition; this add updates only C and V.
                    ctx.R0 = ctx.R5;
                    uint r02 = ctx.R0;
                    r2 = (uint)12;
                    uint r02_1 = r02 + r2;
                    ctx.C = r02_1 < r02;
                    ctx.V = (int)((r02 ^ r02_1) & (r2 ^ r02_1)) < 0;
                    ctx.R0 = r02_1;
                    uint s1_1 = 0x10;
                    ctx.N = (int)s1_1 < 0;
                    ctx.Z = (uint)s1_1 == 0;
                    ctx.R1 = s1_1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a513;
                    Funcs.ShiftCameraToPosition(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a512)) {
                        return;
                    }
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // This branch passes its own ROM address to sub_80866C4 and makes no other
                    // call.
                    ctx.R0 = 0x8104ac8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a4d5;
                    Funcs.sub_80866C4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a4d4)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here for the shared epilogue.
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp0 = ctx.R13;
                uint SP0 = sp0;
                // R4 and R5 are read back from the two words saved at entry, and SP then moves up
                // by 8 to the saved LR.
                ctx.R4 = Read32(SP0, 0x47004700u);
                ctx.R5 = Read32(SP0 + 4, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(SP0, 2);
                ctx.R13 = sp0 + 8;
                uint sp1 = ctx.R13;
                uint SP1 = sp1;
                // The saved R14 is popped into R0 rather than into PC, and the jump is taken
                // through R0, so R0 carries no result out.
                ctx.R0 = Read32(SP1, 0x49d449d4u);
                ctx.R13 = sp1 + 4;
                uint pc = ctx.R0;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
                // A popped address equal to ra means a plain C# return. Any other address is
                // either an error or a jump through IndirectJump.
                if ((pc & ~1U) != ra) {
                    // The unsigned subtraction makes this one range test: addresses below
                    // 0x0808a4b2 wrap to large values, so only 0x0808a4b2 through 0x0808a527
                    // throw.
                    if ((pc & ~1U) - 0x0808a4b2 < 0x76) {
                        throw Recomp.JumpError("SuicunePostStoryPreFightDialogue", 0x0808a516, pc);
                    }
                    Recomp.IndirectJump(ctx, pc);
                }
            }
            /// <summary>
            /// Keeps the R0 argument in R6 and counts a 32-bit value at offset 372 from the base
            /// address stored at R6+0x70 down toward zero, one step per frame, then stores 0 there.
            /// R4–R6 are restored on exit.
            /// </summary>
            public static void sub_808A528(RecompContext ctx) {
                uint ra = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Pushes R4, R5, R6 and LR (16 bytes), because all three registers hold loop state
                // across calls.
                sp -= 16;
                Write32(sp + 0, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp;
                // The argument is moved into R6 because R0 is overwritten by every call and by
                // each base read.
                ctx.R6 = ctx.R0;
                // Word reads the base address at R6+0x70; 175 shifted left once gives 350, the
                // byte offset cleared just below.
                ctx.R0 = Word((ctx.R6 + 0x70), 0x520052u);
                ctx.R2 = 175;
                ctx.R2 = ctx.R2 << 1;
                uint r00 = ctx.R0;
                uint r2_1 = ctx.R2;
                uint r00_1 = r00 + r2_1;
                ctx.V = (int)((r00 ^ r00_1) & (r2_1 ^ r00_1)) < 0;
                ctx.R1 = r00_1;
                ctx.R0 = 0;
                // A single byte at base+350 is zeroed before counting starts.
                Write8(ctx.R1, (byte)ctx.R0);
                // R5 starts at 200<<8 = 51200, and R4 = 192<<4 = 3072 is the first step.
                uint r5 = 200;
                r5 = r5 << 8;
                ctx.R5 = r5;
                uint r4 = 192;
                r4 = r4 << 4;
                ctx.R4 = r4;
                // 252 shifted left once gives 504, the PlaySoundEffect argument.
                ctx.R0 = 252;
                uint r01 = ctx.R0 << 1;
                ctx.N = (int)r01 < 0;
                ctx.Z = (uint)r01 == 0;
                ctx.C = (ctx.R0 & 0x80000000UL) != 0;
                ctx.R0 = r01;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a549;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a548)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each pass subtracts the current step and then shrinks the step by 96 (6*0x10).
                // Trace: 51200−3072 = 48128 with the step now 2976, then 45152 with 2880. After 32
                // passes the step hits 0 and is raised to 20 with R5 at 512, so 26 further passes
                // bring R5 to −8.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - ctx.R4;
                    ctx.R4 = ctx.R4 - 6 * 0x10;
                    uint r00_4 = ctx.R4;
                    uint r01_3 = 0x13;
                    uint r00_5 = r00_4 - r01_3;
                    ctx.N = (int)r00_5 < 0;
                    ctx.Z = (uint)r00_5 == 0;
                    ctx.V = (int)((r00_4 ^ r01_3) & (r00_4 ^ r00_5)) < 0;
                    // !Z && N == V is a signed greater-than, so a step above 19 is kept and a step
                    // of 19 or less, including a negative one, becomes 20.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0x14;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r51 = ctx.R5;
                    r01_3 = 0;
                    uint r51_1 = r51 - r01_3;
                    ctx.N = (int)r51_1 < 0;
                    ctx.V = (int)((r51 ^ r01_3) & (r51 ^ r51_1)) < 0;
                    // Comparing with 0 leaves V clear, so the loop exits once R5 is negative,
                    // before that negative value is ever stored.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    // Events are checked once per pass, because the loop spans many frames.
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The base is read again on each pass; 186 shifted left once gives 372, the
                    // offset of the word that receives R5.
                    ctx.R0 = Word((ctx.R6 + 0x70), 0x490049u);
                    ctx.R1 = 186;
                    ctx.R1 = ctx.R1 << 1;
                    uint r00_2 = ctx.R0;
                    uint r1 = ctx.R1;
                    uint r00_3 = r00_2 + r1;
                    ctx.C = r00_3 < r00_2;
                    ctx.V = (int)((r00_2 ^ r00_3) & (r1 ^ r00_3)) < 0;
                    ctx.R0 = r00_3;
                    Write32(ctx.R0, ctx.R5);
                    // R0 = 0x46 is passed to DungeonRunFrameActions, which runs before the next
                    // step is taken.
                    uint r01_2 = 0x46;
                    ctx.N = (int)r01_2 < 0;
                    ctx.Z = (uint)r01_2 == 0;
                    ctx.R0 = r01_2;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a55b;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a55a)) {
                        return;
                    }
                }
                Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                // After the loop, the same word at base+372 is set to 0 rather than left at its
                // last positive value.
                ctx.R0 = Word((ctx.R6 + 0x70), 0x520052u);
                ctx.R2 = 186;
                ctx.R2 = ctx.R2 << 1;
                uint r00_6 = ctx.R0;
                uint r2_2 = ctx.R2;
                uint r00_7 = r00_6 + r2_2;
                ctx.C = r00_7 < r00_6;
                ctx.V = (int)((r00_6 ^ r00_7) & (r2_2 ^ r00_7)) < 0;
                ctx.R0 = r00_7;
                uint r11 = 0;
                ctx.N = (int)r11 < 0;
                ctx.Z = (uint)r11 == 0;
                ctx.R1 = r11;
                Write32(ctx.R0, ctx.R1);
                uint sp0 = ctx.R13;
                uint SP0 = sp0;
                // R4–R6 are restored from the three words saved at entry, and SP then moves up by
                // 12.
                ctx.R4 = Read32(SP0, 0x47004700u);
                ctx.R5 = Read32(SP0 + 4, 0x47004700u);
                ctx.R6 = Read32(SP0 + 8, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(SP0, 3);
                ctx.R13 = sp0 + 12;
                uint sp1 = ctx.R13;
                uint SP1 = sp1;
                // The saved R14 is popped into R0, so R0 is clobbered on return.
                ctx.R0 = Read32(SP1, 0u);
                ctx.R13 = sp1 + 4;
                uint pc = ctx.R0;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
                if ((pc & ~1U) != ra) {
                    // Unsigned range test: only popped addresses from 0x0808a52a through
                    // 0x0808a579 throw; other mismatches become indirect jumps.
                    if ((pc & ~1U) - 0x0808a52a < 0x50) {
                        throw Recomp.JumpError("sub_808A528", 0x0808a578, pc);
                    }
                    Recomp.IndirectJump(ctx, pc);
                }
            }
            /// <summary>
            /// Plays a sound and then runs three frame loops. Each frame passes one level in R0, R1
            /// and R2, with R3 = 1, to SetDungeonBGColorRGB and lowers the level by 10. The loops
            /// are separated by waits, and the method ends with sub_8085EB0.
            /// </summary>
            public static void SuicuneScreenFlash(RecompContext ctx) {
                uint ra = ctx.R14 & ~1U;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                sp -= 12;
                Write32(sp + 0, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
                // After pushing R4, R5 and LR, one extra word is reserved. Each loop fills it with
                // R5 = 1 before SetDungeonBGColorRGB, so that call finds the word at the stack top
                // next to R0–R3.
                ctx.R13 = ctx.R13 - 1 * 4;
                // 247 shifted left once gives 494, the PlaySoundEffect argument.
                ctx.R0 = (uint)(247);
                uint r01 = ctx.R0 << 1;
                ctx.N = (int)r01 < 0;
                ctx.Z = (uint)r01 == 0;
                ctx.C = (ctx.R0 & 0x80000000UL) != 0;
                ctx.R0 = r01;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a589;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a588)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Every loop restarts the level at 250; R5 = 1 is the value written into the stack
                // slot.
                ctx.R4 = 250;
                ctx.R5 = 1;
                // The first loop exits when the level drops to 149 or below, so it uses 250, 240,
                // … 150, which is 11 frames.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    // Events are checked on every frame of each loop.
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    // Adding 0 copies the level into R2, so R0, R1 and R2 all carry the same
                    // value.
                    uint r00 = ctx.R4;
                    uint r01_1 = 0;
                    uint r00_1 = r00 + r01_1;
                    ctx.C = r00_1 < r00;
                    ctx.V = (int)((r00 ^ r00_1) & (r01_1 ^ r00_1)) < 0;
                    ctx.R2 = r00_1;
                    uint r31 = 1;
                    ctx.N = (int)r31 < 0;
                    ctx.Z = (uint)r31 == 0;
                    ctx.R3 = r31;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a59b;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a59a)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    r00 = 0x46;
                    ctx.N = (int)r00 < 0;
                    ctx.Z = (uint)r00 == 0;
                    ctx.R0 = r00;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a5a1;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5a0)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Z || N != V after comparing with 0x95 (149) is a signed less-or-equal, so
                    // the level 140 that follows 150 ends the loop.
                    ctx.R4 = ctx.R4 - 0xa;
                    uint r41 = ctx.R4;
                    uint r01_2 = 0x95;
                    uint r41_1 = r41 - r01_2;
                    ctx.N = (int)r41_1 < 0;
                    ctx.Z = (uint)r41_1 == 0;
                    ctx.C = r41 >= r01_2;
                    ctx.V = (int)((r41 ^ r01_2) & (r41 ^ r41_1)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 = 10 and R1 = 70 are passed to DungeonWaitFrames_Async between loops.
                ctx.R0 = 0xa;
                uint r11 = 0x46;
                ctx.N = (int)r11 < 0;
                ctx.Z = (uint)r11 == 0;
                ctx.R1 = r11;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a5af;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5ae)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 250;
                ctx.R5 = 1;
                // The second loop uses the same body with a higher floor: it exits at 199 or
                // below, covering 250 down to 200, which is 6 frames.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    uint r41_2 = ctx.R4;
                    uint r31_1 = 0;
                    uint r41_3 = r41_2 + r31_1;
                    ctx.C = r41_3 < r41_2;
                    ctx.V = (int)((r41_2 ^ r41_3) & (r31_1 ^ r41_3)) < 0;
                    ctx.R2 = r41_3;
                    uint r42 = 1;
                    ctx.N = (int)r42 < 0;
                    ctx.Z = (uint)r42 == 0;
                    ctx.R3 = r42;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a5c1;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5c0)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r01_3 = 0x46;
                    ctx.N = (int)r01_3 < 0;
                    ctx.Z = (uint)r01_3 == 0;
                    ctx.R0 = r01_3;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a5c7;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5c6)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xa;
                    uint r41_4 = ctx.R4;
                    // 0xc7 is 199, and 190 after 200 is the first level that fails the test.
                    uint r01_5 = 0xc7;
                    uint r41_5 = r41_4 - r01_5;
                    ctx.N = (int)r41_5 < 0;
                    ctx.Z = (uint)r41_5 == 0;
                    ctx.C = r41_4 >= r01_5;
                    ctx.V = (int)((r41_4 ^ r01_5) & (r41_4 ^ r41_5)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xa;
                uint r21 = 0x46;
                ctx.N = (int)r21 < 0;
                ctx.Z = (uint)r21 == 0;
                ctx.R1 = r21;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a5d5;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5d4)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 250;
                ctx.R5 = 1;
                // The third loop compares with 0 and ignores Z, so level 0 is still used: 250 down
                // to 0 is 26 frames, and the loop ends when the level reaches −10.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    uint r40 = ctx.R4;
                    uint r20 = 0;
                    uint r40_1 = r40 + r20;
                    ctx.C = r40_1 < r40;
                    ctx.V = (int)((r40 ^ r40_1) & (r20 ^ r40_1)) < 0;
                    ctx.R2 = r40_1;
                    uint r30 = 1;
                    ctx.N = (int)r30 < 0;
                    ctx.Z = (uint)r30 == 0;
                    ctx.R3 = r30;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a5e7;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5e6)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r21_1 = 0x46;
                    ctx.N = (int)r21_1 < 0;
                    ctx.Z = (uint)r21_1 == 0;
                    ctx.R0 = r21_1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0808a5ed;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5ec)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 0xa;
                    uint r40_2 = ctx.R4;
                    uint r41_6 = 0;
                    uint r40_3 = r40_2 - r41_6;
                    ctx.N = (int)r40_3 < 0;
                    ctx.C = r40_2 >= r41_6;
                    ctx.V = (int)((r40_2 ^ r41_6) & (r40_2 ^ r40_3)) < 0;
                    // The loop exits only on a negative level, since V stays clear when comparing
                    // with zero.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xa;
                uint r22 = 0x46;
                ctx.N = (int)r22 < 0;
                ctx.Z = (uint)r22 == 0;
                ctx.R1 = r22;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a5fb;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5fa)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808a5ff;
                // No argument registers are set before sub_8085EB0.
                Funcs.sub_8085EB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808a5fe)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The extra slot is released first, so the following reads land on the saved R4
                // and R5.
                ctx.R13 = ctx.R13 + 1 * 4;
                uint sp0 = ctx.R13;
                uint SP0 = sp0;
                ctx.R4 = Read32(SP0, 0x47004700u);
                ctx.R5 = Read32(SP0 + 4, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(SP0, 2);
                ctx.R13 = sp0 + 8;
                uint sp1 = ctx.R13;
                uint SP1 = sp1;
                // The saved R14 is popped into R0 and checked against ra below.
                ctx.R0 = Read32(SP1, 0u);
                ctx.R13 = sp1 + 4;
                uint pc = ctx.R0;
                Cycles += CPUTiming.JumpCycles(pc, (pc & 1U) != 0);
                if ((pc & ~1U) != ra) {
                    // Unsigned range test: only popped addresses from 0x0808a57e through
                    // 0x0808a605 throw; other mismatches go to IndirectJump.
                    if ((pc & ~1U) - 0x0808a57e < 0x88) {
                        throw Recomp.JumpError("SuicuneScreenFlash", 0x0808a604, pc);
                    }
                    Recomp.IndirectJump(ctx, pc);
                }
            }
        }
    }
}
