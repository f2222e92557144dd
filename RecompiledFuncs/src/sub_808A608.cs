/*
 * Recompiled Thumb routines that run on the emulated CPU state in RecompContext. Each one charges
 * cycles to Scheduler, pushes its saved registers onto the emulated stack at R13, and calls other
 * Funcs routines with R14 holding an odd return address. After each call it checks Recomp
 * unwinding, then pops the return address and either returns to the caller or jumps indirectly.
 * sub_808A608 and sub_808A668 run the same cutscene setup and keep the leader pointer in R5 and
 * the entity in R4 across calls. sub_808A668 adds a branch on HasRecruitedMon. HandleHoOhBossFaint
 * tests its two byte arguments before setting a flag, and sub_808A718 only forwards to
 * sub_8086854.
 */
#pragma warning disable CS8981
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// 0x808a608: Caches the cutscene leader in r5 and the entity of
        /// monster behavior 21 in r4, starts BGM 28, runs the cutscene setup
        /// steps, sets the entity's facing direction, calls sub_8085860 with
        /// the leader's halfwords at offsets 4 and 6 (the latter minus 6) and
        /// copies monster name 275 into the text buffer.
        /// Saves/restores r4-r5/r14.
        /// </summary>
        public static void sub_808A608(RecompContext ctx) {
            // These locals are scratch temporaries used to compute values and flags, separate from
            // ctx.R4 and ctx.R5, which hold the emulated registers that must survive the calls.
            uint r2, r3, r4, r5;
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped address against it to tell a plain return from a jump elsewhere.
            uint back_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events run before any of the body executes once the cycle count
            // reaches the next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            r3 = ctx.R13;
            // Emulates push {r4, r5, lr}: three words stored at R13-12, R13-8 and R13-4, with R4
            // at the lowest address, matching the pop order at the end.
            r4 = r3 - 12; Memory.Write32(r4 + 0, ctx.R4); Memory.Write32(r4 + 4, ctx.R5); Memory.Write32(r4 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r4, 3);
            ctx.R13 = r3 - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the next instruction with bit 0 set to mark Thumb state; the
            // resume check after the call uses the even form 0x808a60e.
            ctx.R14 = 0x808a60f;
            Funcs.CutsceneGetLeader(ctx);
            // While a callee is unwinding, execution continues here only if TryResumeAt accepts
            // this address; otherwise the method returns so the unwind can propagate further up.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a60e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Emulates a flag-setting move of the leader pointer into R5; adding zero makes C and
            // V always false.
            r3 = ctx.R0;
            r4 = r3 + 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            // R5 keeps the leader pointer until the halfword loads near the end. This relies on
            // the callees preserving R5.
            ctx.R5 = r4;
            r4 = 21;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a617;
            // R0 = 21 is the behavior id argument; the returned entity pointer goes into R4 and is
            // reused for the facing and sub_8086A3C calls.
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a616)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r3 = ctx.R0;
            r4 = r3 + 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            ctx.R4 = r4;
            r4 = 28;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a61f;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a61e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a623;
            // No arguments are set here, so R0 through R3 keep whatever DungeonStartNewBGM left in
            // them.
            Funcs.sub_80867F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a622)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // sub_8086838 receives zero in all three argument registers R0, R1 and R2.
            ctx.R0 = 0;
            ctx.R1 = 0;
            r4 = 0;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R2 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a62d;
            Funcs.sub_8086838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a62c)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a631;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a630)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r4 = 4;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a637;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a636)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Arguments are the entity from R4 and a direction of 0 in R1.
            r3 = ctx.R4;
            r4 = r3 + 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            ctx.R0 = r4;
            r4 = 0;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R1 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a63f;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a63e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r3 = ctx.R4;
            r4 = r3 + 0;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a645;
            Funcs.sub_8086A3C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a644)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            // Signed halfwords are read from the leader at offsets 4 and 6 into R0 and R1. Both
            // are sign-extended to 32 bits before the subtraction below.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160485371u);
            r3 = ctx.R1;
            r2 = 6;
            // R1 becomes the offset-6 halfword minus 6. For example, 10 gives 4 with C set, 2
            // gives 0xFFFFFFFC (-4) with C clear, and -1 (0xFFFFFFFF) gives -7 with C set, because
            // the comparison is unsigned.
            r4 = r3 - r2;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.C = (r3 >= r2);
            ctx.V = (int)((r3 ^ r2) & (r3 ^ r4)) < 0;
            ctx.R1 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a653;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a652)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            // Arguments are the destination buffer address in R0 and monster id 275 in R1.
            ctx.R0 = 0x0202E038;
            ctx.R1 = 275;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a65b;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a65a)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            r3 = ctx.R13;
            // Emulates pop {r4, r5}: the caller's R4 and R5 are restored from the two lowest saved
            // words, and R13 advances by 8.
            r5 = r3 + 0; ctx.R4 = Memory.Read32(r5 + 0, 1191200512u); ctx.R5 = Memory.Read32(r5 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r5, 2);
            ctx.R13 = r3 + 8;
            r3 = ctx.R13;
            // The saved R14 is popped into R0 rather than PC, so the return goes through the
            // register-based jump check below.
            r5 = r3 + 0; ctx.R0 = Memory.Read32(r5 + 0, 3761823800u);
            ctx.R13 = r3 + 4;
            r4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r4, (r4 & 1) != 0);
            // A popped address equal to the caller's return lets the C# method simply return. Any
            // other address counts as a real jump.
            if ((r4 & ~1U) != back_r14) {
                // A target from 0x808a60a through 0x808a667, inside this routine past its entry,
                // throws JumpError. Any other target is dispatched through IndirectJump.
                if ((r4 & ~1U) - 0x808a60aU < 94) throw Recomp.JumpError("sub_808A608", 0x808a65e, r4);
                Recomp.IndirectJump(ctx, r4);
            }
        }

        /// <summary>
        /// 0x808a668: Like sub_808A608, but after the setup steps it checks
        /// HasRecruitedMon(275); if recruited it calls HandleFaint_Async on the
        /// entity instead of setting its facing direction and calling
        /// sub_8086A3C. Saves/restores r4-r5/r14.
        /// </summary>
        public static void sub_808A668(RecompContext ctx) {
            // Up to the HasRecruitedMon call, the steps match sub_808A608 exactly: the same push,
            // leader in R5, entity of behavior 21 in R4, BGM 28, and the setup calls.
            uint r2, r3, r4, r5;
            uint back_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            r3 = ctx.R13;
            r4 = r3 - 12; Memory.Write32(r4 + 0, ctx.R4); Memory.Write32(r4 + 4, ctx.R5); Memory.Write32(r4 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r4, 3);
            ctx.R13 = r3 - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return addresses in this routine are its own instruction addresses plus one, and
            // each resume check uses the matching even address.
            ctx.R14 = 0x808a66f;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a66e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r3 = ctx.R0;
            r4 = r3 + 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            ctx.R5 = r4;
            r4 = 21;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a677;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a676)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r3 = ctx.R0;
            r4 = r3 + 0;
            ctx.C = (r4 < r3);
            ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
            ctx.R4 = r4;
            r4 = 28;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a67f;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a67e)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a683;
            Funcs.sub_80867F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a682)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 0;
            r4 = 0;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R2 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a68d;
            Funcs.sub_8086838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a68c)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a691;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a690)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r4 = 4;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.R0 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a697;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a696)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // R0 = 275 is the monster id whose recruitment is tested.
            ctx.R0 = 275;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a69d;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a69c)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z reflects a
            // byte-sized boolean. For example, a return of 0x100 counts as zero (not recruited).
            ctx.R0 = ctx.R0 << 24;
            r3 = ctx.R0;
            ctx.Z = r3 == 0;
            // Not recruited: the entity is faced with direction 0 and passed to sub_8086A3C, as in
            // sub_808A608.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r3 = ctx.R4;
                r4 = r3 + 0;
                ctx.C = (r4 < r3);
                ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
                ctx.R0 = r4;
                r4 = 0;
                ctx.N = (int)r4 < 0;
                ctx.Z = r4 == 0;
                ctx.R1 = r4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808a6bd;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a6bc)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r3 = ctx.R4;
                r4 = r3 + 0;
                ctx.N = (int)r4 < 0;
                ctx.Z = r4 == 0;
                ctx.C = (r4 < r3);
                ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
                ctx.R0 = r4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808a6c3;
                Funcs.sub_8086A3C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a6c2)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Recruited: R1 = 135 << 2 = 540, R0 = the entity and R2 = 0 are the three
                // arguments to HandleFaint_Async.
                ctx.R1 = 135;
                ctx.R1 = ctx.R1 << 2;
                r3 = ctx.R4;
                r4 = r3 + 0;
                ctx.C = (r4 < r3);
                ctx.V = (int)((r3 ^ r4) & (0 ^ r4)) < 0;
                ctx.R0 = r4;
                r4 = 0;
                ctx.N = (int)r4 < 0;
                ctx.Z = r4 == 0;
                ctx.R2 = r4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808a6af;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a6ae)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // These cycles stand for the unconditional branch that skips the other arm before
                // the paths rejoin.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both arms rejoin here, and the leader halfword and name copy steps match
            // sub_808A608. The offset-6 value again has 6 subtracted.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160485371u);
            r3 = ctx.R1;
            r2 = 6;
            r4 = r3 - r2;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.C = (r3 >= r2);
            ctx.V = (int)((r3 ^ r2) & (r3 ^ r4)) < 0;
            ctx.R1 = r4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a6d1;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a6d0)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = 0x0202E038;
            ctx.R1 = 275;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a6d9;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a6d8)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            r3 = ctx.R13;
            // Restores the caller's R4 and R5. The entity and leader values held there are no
            // longer needed after the name copy.
            r5 = r3 + 0; ctx.R4 = Memory.Read32(r5 + 0, 1191200512u); ctx.R5 = Memory.Read32(r5 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r5, 2);
            ctx.R13 = r3 + 8;
            r3 = ctx.R13;
            r5 = r3 + 0; ctx.R0 = Memory.Read32(r5 + 0, 0u);
            ctx.R13 = r3 + 4;
            r4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r4, (r4 & 1) != 0);
            if ((r4 & ~1U) != back_r14) {
                // A jump target from 0x808a66a through 0x808a6e7 throws JumpError. Any other
                // target that differs from the caller's return is dispatched indirectly.
                if ((r4 & ~1U) - 0x808a66aU < 126) throw Recomp.JumpError("sub_808A668", 0x808a6dc, r4);
                Recomp.IndirectJump(ctx, r4);
            }
        }

        /// <summary>
        /// 0x808a6e8: Takes a byte id in r0 and a byte in r1; when (r1 + 0xD7)
        /// as a byte is at most 1 and the id is 21, sets temp cutscene flag 26
        /// and writes 1 to byte 2 of the structure pointed to by 0x0203b418.
        /// Saves/restores r14.
        /// </summary>
        public static void HandleHoOhBossFaint(RecompContext ctx) {
            // r3 and r4 are scratch only; this routine never writes ctx.R4, so it saves just R14.
            uint r3, r4;
            uint back_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            r3 = ctx.R13;
            // Emulates push {lr}, a single word at R13-4.
            Memory.Write32(r3 - 4, ctx.R14);
            ctx.R13 = r3 - 4;
            // The left then right shift by 24 zero-extends the id in R0 to its low byte.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // Computes (R1 + 215) & 0xFF through the top byte, so the carry out is discarded. For
            // example, R1 = 41 gives 0, R1 = 42 gives 1, and R1 = 43 gives 2.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 215;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;
            r3 = ctx.R1;
            r4 = r3 - 1;
            ctx.N = (int)r4 < 0;
            ctx.Z = r4 == 0;
            ctx.C = (r3 >= 1);
            ctx.V = (int)((r3 ^ 1) & (r3 ^ r4)) < 0;
            // C set with Z clear is the unsigned higher-than test: a result above 1 skips
            // everything. Only low bytes of 41 or 42 in R1 continue to the id check.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r3 = ctx.R0;
                r4 = r3 - 21;
                ctx.N = (int)r4 < 0;
                ctx.Z = r4 == 0;
                ctx.C = (r3 >= 21);
                ctx.V = (int)((r3 ^ 21) & (r3 ^ r4)) < 0;
                // Any id other than 21 skips the flag and the write.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Temp cutscene flag 26 is set before the byte write.
                    r4 = 26;
                    ctx.N = (int)r4 < 0;
                    ctx.Z = r4 == 0;
                    ctx.R0 = r4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808a707;
                    Funcs.SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a706)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 0x0203B418;
                    // The word at 0x0203B418 is read as a pointer, and 1 is written to the byte at
                    // that pointer plus 2. The write only happens if the flag-setting call does
                    // not unwind away.
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                    r4 = 1;
                    ctx.N = (int)r4 < 0;
                    ctx.Z = r4 == 0;
                    ctx.R0 = r4;
                    Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                }
            }
            // All three paths meet here: both skips and the completed write.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            r3 = ctx.R13;
            // Pops the saved R14 into R0, and R13 moves back up by 4.
            ctx.R0 = Memory.Read32(r3 + 0, 0u);
            ctx.R13 = r3 + 4;
            r4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r4, (r4 & 1) != 0);
            if ((r4 & ~1U) != back_r14) {
                // A target from 0x808a6ea through 0x808a717 throws JumpError. Other targets that
                // differ from the caller's return go through IndirectJump.
                if ((r4 & ~1U) - 0x808a6eaU < 46) throw Recomp.JumpError("HandleHoOhBossFaint", 0x808a710, r4);
                Recomp.IndirectJump(ctx, r4);
            }
        }

        /// <summary>
        /// 0x808a718: Calls sub_8086854 and returns.
        /// Saves/restores r14.
        /// </summary>
        public static void sub_808A718(RecompContext ctx) {
            uint r3, r4, r5;
            uint back_r14 = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            r3 = ctx.R13;
            // Only R14 is pushed, since the routine makes one call and keeps no values across it.
            r4 = r3 - 4; Memory.Write32(r4 + 0, ctx.R14);
            ctx.R13 = r3 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808a71f;
            // The registers are passed through unchanged, so sub_8086854 sees this routine's
            // incoming R0 through R3.
            Funcs.sub_8086854(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808a71e)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            r3 = ctx.R13;
            // The popped return address lands in R0 and replaces whatever sub_8086854 returned
            // there.
            r5 = r3 + 0; ctx.R0 = Memory.Read32(r5 + 0, 0u);
            ctx.R13 = r3 + 4;
            r4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r4, (r4 & 1) != 0);
            if ((r4 & ~1U) != back_r14) {
                // A target from 0x808a71a through 0x808a721 throws JumpError. Any other address
                // that differs from the caller's return is dispatched indirectly.
                if ((r4 & ~1U) - 0x808a71aU < 8) throw Recomp.JumpError("sub_808A718", 0x808a720, r4);
                Recomp.IndirectJump(ctx, r4);
            }
        }
    }
}
