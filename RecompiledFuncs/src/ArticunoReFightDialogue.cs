// Recompiled function implementations.
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Runs a fixed cutscene sequence on the register context and returns through the saved
            /// return address. It saves R4, R5 and R14 on the emulated stack and keeps the results
            /// of CutsceneGetLeader and GetEntityFromMonsterBehavior in R5 and R4. It then writes
            /// one byte and makes a chain of calls: waits, three dialogue displays, two screen
            /// flashes, two sub_806CDD4 calls, SetupBossFightHP and ShiftCameraToPosition. Before
            /// each call it charges fetch cycles and sets R14 to a resume address. After each call,
            /// if unwinding is under way and resuming at that address fails, it returns at once,
            /// leaving the saved registers on the stack.
            /// </summary>
            public static void ArticunoReFightDialogue(RecompContext ctx) {
                // Bit 0 is cleared so the final comparison matches the popped address whatever its
                // low bit is; ARM uses that bit only to mark Thumb state.
                uint ra = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are handled as soon as the cycle count reaches the next
                // event, before any register or memory work.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 in ascending order at SP-12. The pops at the end read them
                // back in the same order: R4 and R5 at SP, the return address at SP+8.
                uint _t0 = ctx.R13;
                uint _t1 = _t0 - 12;
                Memory.Write32(_t1, ctx.R4);
                Memory.Write32(_t1 + 4, ctx.R5);
                Memory.Write32(_t1 + 8, ctx.R14);
                // The three stores are consecutive words, so a sequential-access saving is taken
                // back from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t1, 3);
                // SP is lowered only after the three stores, so they were addressed from the old
                // SP.
                ctx.R13 = _t0 - 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address with bit 0 set. The check below passes the
                // even address, 0x808830a, to TryResumeAt.
                ctx.R14 = 0x808830b;
                Funcs.CutsceneGetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808830a)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Copies the first call's result into R5, which keeps it until the camera step.
                // Adding zero always clears C and V: the sum equals _t2, so it is not below it,
                // and _t2 ^ _t4 is 0.
                uint _t2 = ctx.R0;
                uint _t3 = 0;
                uint _t4 = _t2 + _t3;
                ctx.C = _t4 < _t2;
                ctx.V = (int)((_t2 ^ _t4) & (_t3 ^ _t4)) < 0;
                ctx.R5 = _t4;
                // Moving 13 into R0 leaves N and Z clear and sets the argument for
                // GetEntityFromMonsterBehavior.
                uint _t5 = 13;
                ctx.N = (int)_t5 < 0;
                ctx.Z = _t5 == 0;
                ctx.R0 = _t5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088313;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088312)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                // The second result goes into R4, which becomes the first argument of the
                // sub_806CDD4 and SetupBossFightHP calls.
                ctx.R4 = ctx.R0;
                ctx.R0 = 0x203b418;
                // Reads the word stored at 0x203b418 and uses it as a base pointer.
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R1 = 0xe265;
                uint _t6 = ctx.R0;
                uint _t7 = ctx.R1;
                uint _t8 = _t6 + _t7;
                ctx.C = _t8 < _t6;
                ctx.V = (int)((_t6 ^ _t8) & (_t7 ^ _t8)) < 0;
                ctx.R0 = _t8;
                ctx.R1 = 7;
                // Stores the byte 7 at base + 0xe265; for a base P the byte lands at P + 0xe265.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // Arguments for sub_807EAA0 are R0 = 0 and R1 = 1.
                ctx.R0 = 0;
                uint _t9 = 1;
                ctx.N = (int)_t9 < 0;
                ctx.Z = _t9 == 0;
                ctx.R1 = _t9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088329;
                Funcs.sub_807EAA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088328)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async is called with R0 = 10 and R1 = 70; the later wait uses
                // R0 = 40 with the same R1.
                ctx.R0 = 10;
                uint _t10 = 70;
                ctx.N = (int)_t10 < 0;
                ctx.Z = _t10 == 0;
                ctx.R1 = _t10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088331;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088330)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Each of the three dialogue calls passes a different constant address in R0:
                // 0x81028d4, 0x8102918 and 0x8102948.
                ctx.R0 = 0x81028d4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088337;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088336)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                uint _t11 = ctx.R4;
                uint _t12 = 0;
                uint _t13 = _t11 + _t12;
                ctx.C = _t13 < _t11;
                ctx.V = (int)((_t11 ^ _t13) & (_t12 ^ _t13)) < 0;
                ctx.R0 = _t13;
                // sub_806CDD4 gets R0 = R4, R1 = 16 and R2 = 0; the second call differs only in R1
                // = 15.
                ctx.R1 = 16;
                uint _t14 = 0;
                ctx.N = (int)_t14 < 0;
                ctx.Z = _t14 == 0;
                ctx.R2 = _t14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088341;
                Funcs.sub_806CDD4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088340)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // No argument registers are set before ArticunoScreenFlash, so it receives
                // whatever the dialogue call left in them.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088345;
                Funcs.ArticunoScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088344)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8102918;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808834b;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808834a)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808834f;
                Funcs.ArticunoScreenFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808834e)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8102948;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088355;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088354)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                uint _t15 = ctx.R4;
                uint _t16 = 0;
                uint _t17 = _t15 + _t16;
                ctx.C = _t17 < _t15;
                ctx.V = (int)((_t15 ^ _t17) & (_t16 ^ _t17)) < 0;
                ctx.R0 = _t17;
                ctx.R1 = 15;
                uint _t18 = 0;
                ctx.N = (int)_t18 < 0;
                ctx.Z = _t18 == 0;
                ctx.R2 = _t18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808835f;
                Funcs.sub_806CDD4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808835e)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 40;
                uint _t19 = 70;
                ctx.N = (int)_t19 < 0;
                ctx.Z = _t19 == 0;
                ctx.R1 = _t19;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088367;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088366)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 225;
                // R1 becomes 225 << 1 = 450, the second argument to SetupBossFightHP, with R0 = R4
                // and R2 = 11.
                ctx.R1 = ctx.R1 << (byte)1;
                uint _t20 = ctx.R4;
                uint _t21 = 0;
                uint _t22 = _t20 + _t21;
                ctx.C = _t22 < _t20;
                ctx.V = (int)((_t20 ^ _t22) & (_t21 ^ _t22)) < 0;
                ctx.R0 = _t22;
                uint _t23 = 11;
                ctx.N = (int)_t23 < 0;
                ctx.Z = _t23 == 0;
                ctx.R2 = _t23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088373;
                Funcs.SetupBossFightHP(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088372)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R5 is advanced by 12 past the first call's result, and that address goes to
                // ShiftCameraToPosition in R0 with R1 = 16. Overwriting R5 here is harmless
                // because its saved value is popped next.
                ctx.R5 = ctx.R5 + 12;
                uint _t24 = ctx.R5;
                uint _t25 = 0;
                uint _t26 = _t24 + _t25;
                ctx.C = _t26 < _t24;
                ctx.V = (int)((_t24 ^ _t26) & (_t25 ^ _t26)) < 0;
                ctx.R0 = _t26;
                uint _t27 = 16;
                ctx.N = (int)_t27 < 0;
                ctx.Z = _t27 == 0;
                ctx.R1 = _t27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808837d;
                Funcs.ShiftCameraToPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808837c)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _t28 = ctx.R13;
                uint _t29 = _t28;
                // Restores R4 and R5 from the two lowest saved words, then raises SP by 8.
                ctx.R4 = Memory.Read32(_t29, 0x47004700);
                ctx.R5 = Memory.Read32(_t29 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t29, 2);
                ctx.R13 = _t28 + 8;
                uint _t30 = ctx.R13;
                uint _t31 = _t30;
                // The saved link value is popped into R0 rather than straight into PC, and SP is
                // raised by 4. SP is then back where it was on entry, 12 higher than after the
                // push.
                ctx.R0 = Memory.Read32(_t31, 0);
                ctx.R13 = _t30 + 4;
                uint _t32 = ctx.R0;
                // Branch cost depends on the target address and on whether bit 0 selects Thumb
                // state.
                Scheduler.Cycles += CPUTiming.JumpCycles(_t32, (_t32 & 1) != 0);
                // A target equal to the caller's return address ends the method normally. Any
                // other target is checked, then dispatched.
                if ((_t32 & ~1U) != ra) {
                    // The unsigned subtraction makes addresses below 0x8088306 wrap to huge
                    // values, so one compare tests the range 0x8088306 up to, but not including,
                    // 0x8088398. That range holds every resume address used here, and a jump into
                    // it throws.
                    if ((_t32 & ~1U) - 0x8088306 < 0x92) {
                        throw Recomp.JumpError("ArticunoReFightDialogue", 0x8088380, _t32);
                    }
                    Recomp.IndirectJump(ctx, _t32);
                }
            }
        }
    }
}
