/*
 * Three cutscene routines drive a guest CPU state held in RecompContext: registers R0 to R14, the
 * N, Z, C and V flags, a stack addressed through R13, memory reached through Memory and Loads, and
 * time charged to the shared Scheduler Cycles counter, which is compared with NextEvent.
 * SkarmoryReFightDialogue fetches the leader and an entity, stores a camera target on its stack
 * and hands the entity to SkarmoryEntry. It then alternates dialogue, waits and camera shifts, and
 * finishes by starting new music. sub_8086E40 plays a look-around effect for the leader, shows one
 * dialogue entry and sets a flag byte. Each call loads R14 with a return value before the call and
 * checks for unwinding after it, and each method ends by popping its saved R14 and either
 * returning or jumping indirectly.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Holds the leader in R5 and the entity from GetEntityFromMonsterBehavior(3) in R4 for the
        /// whole body, which runs camera shifts, three dialogue entries with waits, SkarmoryEntry
        /// on the entity, and finally music number 11.
        /// </summary>
        public static void SkarmoryReFightDialogue(RecompContext ctx) {
            // The caller's return value with bit 0 cleared; the popped target is compared with it
            // at the end to choose between a plain return and IndirectJump.
            var lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled only here at entry, once the prologue's fetch
            // cost has pushed Cycles up to NextEvent.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 just below the stack pointer so they can be restored at the
            // end; the saved R14 later becomes the jump target.
            Memory.Write32(ctx.R13 - 12, ctx.R4);
            Memory.Write32(ctx.R13 - 8, ctx.R5);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            // SequentialSaving takes back part of the cost for three consecutive word stores
            // starting at R13 - 12.
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
            ctx.R13 = ctx.R13 - 12;
            // Reserves two more words; the slots at R13+0 and R13+4 form the two-word block whose
            // address is handed to ShiftCameraToPosition below.
            ctx.R13 = ctx.R13 - 8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value put in R14 is the resume point plus one: 134770101 here, while 134770100
            // is checked after the call.
            ctx.R14 = 134770101;
            Funcs.CutsceneGetLeader(ctx);
            // When the callee is unwinding, execution continues only if TryResumeAt accepts this
            // point; otherwise the method returns at once and every later step is skipped. The
            // same check follows each call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770100)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var hold1 = ctx.R0;
            // Copies the leader returned in R0 into R5; adding zero leaves R5 equal to the old
            // value, so C and V always come out false.
            ctx.R5 = ctx.R0 + 0;
            ctx.C = (uint)ctx.R5 < (uint)hold1;
            ctx.V = (int)((hold1 ^ ctx.R5) & (0 ^ ctx.R5)) < 0;
            // Argument 3 for GetEntityFromMonsterBehavior, which returns the entity in R0.
            ctx.R0 = 3;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770109;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770108)) return;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 2, 1);
            ctx.R4 = ctx.R0;
            // The entity's words at offsets 12 and 16 make up the camera target; the second
            // argument to Loads.Word is passed through as given.
            ctx.R0 = Loads.Word(ctx.R4 + 12, 1763731744);
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 16, 25756041);
            ctx.R1 = 128;
            // 128 << 6 = 8192, the amount added to the word at offset 16.
            ctx.R1 = ctx.R1 << 6;
            var hold3 = ctx.R0;
            var hold4 = ctx.R1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // C is set when the unsigned sum wraps, for example 0xFFFFF000 + 8192 gives 0x1000,
            // which is below the old value.
            ctx.C = (uint)ctx.R0 < (uint)hold3;
            ctx.V = (int)((hold3 ^ ctx.R0) & (hold4 ^ ctx.R0)) < 0;
            // Slot 4 now holds word16 + 8192, and slot 0 holds word12.
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770129;
            // R0 still holds the sum and R1 holds 8192 when sub_8086448 is called; nothing else is
            // set up for it.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770128)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Every wait in this method passes 10 in R0 and 70 in R1.
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770137;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770136)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var hold5 = ctx.R4;
            // Passes the entity in R0 to SkarmoryEntry, which saves and restores R4, so the entity
            // survives that call.
            ctx.R0 = ctx.R4 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = (uint)ctx.R0 < (uint)hold5;
            ctx.V = (int)((hold5 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770143;
            Funcs.SkarmoryEntry(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770142)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 points at the two stack slots filled above, with 16 in R1.
            ctx.R0 = ctx.R13;
            ctx.R1 = 16;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770151;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770150)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Each dialogue entry is passed by value in R0; three different values are shown in
            // turn.
            ctx.R0 = 135269520;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770157;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770156)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770165;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770164)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269564;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770171;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770170)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770179;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770178)) return;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            var hold6 = ctx.R4;
            ctx.R0 = ctx.R4 + 0;
            ctx.C = (uint)ctx.R0 < (uint)hold6;
            ctx.V = (int)((hold6 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            ctx.R1 = 13;
            // sub_806CDD4 receives the entity, 13 and 0; SkarmoryEntry calls it with 15 in place
            // of 13.
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770189;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770188)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269596;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770195;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770194)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770203;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770202)) return;
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R5 was set from the leader at the start and is not written elsewhere in this method;
            // the camera now shifts to leader + 12, with 16 in R1.
            ctx.R5 = ctx.R5 + 12;
            var hold7 = ctx.R5;
            ctx.R0 = ctx.R5 + 0;
            ctx.C = (uint)ctx.R0 < (uint)hold7;
            ctx.V = (int)((hold7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            ctx.R1 = 16;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770213;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770212)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Music number 11 is started as the last step before the epilogue.
            ctx.R0 = 11;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770219;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770218)) return;
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the two scratch slots before R4 and R5 are popped.
            ctx.R13 = ctx.R13 + 8;
            var hold8 = ctx.R13;
            var hold9 = ctx.R13;
            ctx.R4 = Memory.Read32(hold9, 1191200512);
            ctx.R5 = Memory.Read32(hold9 + 4, 1191200512);
            Cycles -= CPUTiming.SequentialSaving(hold9, 2);
            ctx.R13 = hold8 + 8;
            var hold10 = ctx.R13;
            var hold11 = ctx.R13;
            // The saved R14 is loaded into R0 rather than being used directly, so it becomes the
            // target checked below.
            ctx.R0 = Memory.Read32(hold11, 0);
            ctx.R13 = hold10 + 4;
            var target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the target equals the entry return value, the method simply returns to its C#
            // caller; otherwise control moves on through IndirectJump.
            if ((target & ~1u) != lr) {
                // The subtraction is unsigned, so a target inside the 146 values starting at
                // 134770094 throws JumpError, while targets below 134770094 wrap to large numbers
                // and go on to IndirectJump.
                if ((target & ~1u) - 134770094 < 146) throw Recomp.JumpError(nameof(SkarmoryReFightDialogue), 134770224, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Saves only R14, because no other register needs keeping. The leader from
        /// CutsceneGetLeader stays in R0 and goes straight to CutsceneLookAroundEffect_Async,
        /// followed by a wait, one dialogue entry, another wait and a flag byte write.
        /// </summary>
        public static void sub_8086E40(RecompContext ctx) {
            var lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770247;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770246)) return;
            // No register changes between the two calls; only the fetch cost is charged.
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770251;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770250)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770259;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770258)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269692;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770265;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770264)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770273;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770272)) return;
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            // Loads a pointer word from the fixed address, then writes the byte 1 at offset 2 of
            // the structure it points to.
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 1887989896);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
            var hold12 = ctx.R13;
            var hold13 = ctx.R13;
            // Pops the saved R14 into R0 and releases its word of stack.
            ctx.R0 = Memory.Read32(hold13, 222039356);
            ctx.R13 = hold12 + 4;
            var target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != lr) {
                // The same unsigned range check as above, here spanning 50 values from 134770242.
                if ((target & ~1u) - 134770242 < 50) throw Recomp.JumpError(nameof(sub_8086E40), 134770282, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Takes the entity in R0 and keeps it in R4, then calls sub_806CDD4(entity, 15, 0) and
        /// sub_8086A54(entity), plays a sound and waits before returning.
        /// </summary>
        public static void SkarmoryEntry(RecompContext ctx) {
            var lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4 and R14 so the entity can be held in R4 across the calls.
            Memory.Write32(ctx.R13 - 8, ctx.R4);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
            ctx.R13 = ctx.R13 - 8;
            var hold0 = ctx.R0;
            ctx.R4 = ctx.R0 + 0;
            ctx.C = (uint)ctx.R4 < (uint)hold0;
            ctx.V = (int)((hold0 ^ ctx.R4) & (0 ^ ctx.R4)) < 0;
            ctx.R1 = 15;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770305;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770304)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var hold1 = ctx.R4;
            ctx.R0 = ctx.R4 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = (uint)ctx.R0 < (uint)hold1;
            ctx.V = (int)((hold1 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770311;
            Funcs.sub_8086A54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770310)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 252;
            var hold2 = ctx.R0;
            // 252 << 1 = 504 becomes the sound effect argument; C takes bit 31 of 252, which is 0.
            ctx.R0 = ctx.R0 << 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ((uint)hold2 & 0x80000000) != 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770319;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770318)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // This wait passes 68 rather than the 10 used elsewhere in this document, with 70
            // again in R1.
            ctx.R0 = 68;
            ctx.R1 = 70;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770327;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770326)) return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var hold3 = ctx.R13;
            var hold4 = ctx.R13;
            // Restores the caller's R4 first, then pops the saved R14 into R0 as the target.
            ctx.R4 = Memory.Read32(hold4, 1191200512);
            ctx.R13 = hold3 + 4;
            var hold5 = ctx.R13;
            var hold6 = ctx.R13;
            ctx.R0 = Memory.Read32(hold6, 3039868208);
            ctx.R13 = hold5 + 4;
            var target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != lr) {
                // Throws JumpError only for targets within the 38 values starting at 134770294.
                if ((target & ~1u) - 134770294 < 38) throw Recomp.JumpError(nameof(SkarmoryEntry), 134770330, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
