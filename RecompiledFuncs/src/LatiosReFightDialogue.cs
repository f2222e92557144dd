/*
 * Three routines from recompiled machine code. Each keeps the registers in the RecompContext and
 * builds its stack frame in emulated memory. Each also charges ROM fetch cycles to the Scheduler
 * and handles events once the count reaches NextEvent. LatiosReFightDialogue runs a fixed
 * sequence: it gets the leader and the entity for behavior 22, then makes three dialogue calls
 * with LatiosScreenFlash between them. After that it waits, sets up boss HP and shifts the camera.
 * LatiosScreenFlash plays a sound and steps the background color down in two loops. On return,
 * each routine pops the saved link and compares it with the entry link, jumping indirectly when
 * they differ.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void LatiosReFightDialogue(RecompContext ctx)
		{
			// The entry link with bit 0 cleared (4294967294 masks off only that bit) is kept here
			// because every call below overwrites R14, and the epilogue compares the popped target
			// against it.
			uint returnAddress = ctx.R14 & 4294967294u;
			Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
			// Pending events are handled before any work once the cycle count reaches NextEvent;
			// both loops in LatiosScreenFlash repeat this check on every pass.
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}

			// push {r4, r5, lr}
			uint entrySp = ctx.R13;
			// R4 and R5 carry the leader and the entity across later calls and must be restored
			// for the caller, so they are saved with the link in 12 bytes.
			uint frame = entrySp - 12u;
			Write32(frame, ctx.R4);
			Write32(frame + 4u, ctx.R5);
			Write32(frame + 8u, ctx.R14);
			// The cost of the three stores is lowered by whatever SequentialSaving returns for
			// three words written from frame upward.
			Scheduler.Cycles -= SequentialSaving(frame, 3);
			ctx.R13 = entrySp - 12u;

			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			// Each link value is the resume address plus one, here 134786015 against 134786014,
			// which matches the bit 0 mask taken at entry.
			ctx.R14 = 134786015u;
			Funcs.CutsceneGetLeader(ctx);
			// If unwinding is in progress and resuming at this step fails, the method returns at
			// once and skips every later step.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786014u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			uint leader = ctx.R0;
			uint leaderCopy = leader + 0u;
			// Adding zero reproduces a flag-setting copy, so C and V always come out false; R4
			// keeps the leader until the camera step.
			ctx.C = leaderCopy < leader;
			ctx.V = (int)((leader ^ leaderCopy) & (0u ^ leaderCopy)) < 0;
			ctx.R4 = leaderCopy;
			uint behavior = 22u;
			ctx.N = (int)behavior < 0;
			ctx.Z = behavior == 0u;
			ctx.R0 = behavior;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786023u;
			Funcs.GetEntityFromMonsterBehavior(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786022u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
			// The entity returned for behavior 22 stays in R5 until it becomes the first argument
			// of SetupBossFightHP.
			uint boss = ctx.R0;
			uint bossCopy = boss + 0u;
			ctx.N = (int)bossCopy < 0;
			ctx.Z = bossCopy == 0u;
			ctx.C = bossCopy < boss;
			ctx.V = (int)((boss ^ bossCopy) & (0u ^ bossCopy)) < 0;
			ctx.R5 = bossCopy;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786029u;
			Funcs.sub_8086448(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786028u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786033u;
			Funcs.sub_808692C(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786032u)) {
				return;
			}

			Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
			// Each of the three dialogue calls passes a different constant in R0, and their order
			// here sets the order of the calls.
			ctx.R0 = 135286628u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786039u;
			Funcs.DisplayDungeonDialogue_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786038u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786043u;
			Funcs.LatiosScreenFlash(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786042u)) {
				return;
			}

			Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
			ctx.R0 = 135286524u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786049u;
			Funcs.DisplayDungeonDialogue_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786048u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786053u;
			Funcs.LatiosScreenFlash(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786052u)) {
				return;
			}

			Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
			ctx.R0 = 135286576u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786059u;
			Funcs.DisplayDungeonDialogue_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786058u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			// After the last dialogue call, DungeonWaitFrames_Async runs with R0 = 10 and R1 = 70,
			// before the HP setup.
			ctx.R0 = 10u;
			uint waitArg = 70u;
			ctx.N = (int)waitArg < 0;
			ctx.Z = waitArg == 0u;
			ctx.R1 = waitArg;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786067u;
			Funcs.DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786066u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
			ctx.R1 = 150u;
			// 150 shifted left by 2 gives R1 = 600; together with the entity in R0 and 11 in R2,
			// these are the three arguments to SetupBossFightHP.
			ctx.R1 = ctx.R1 << 2;
			uint hpEntity = ctx.R5;
			uint hpEntityCopy = hpEntity + 0u;
			ctx.C = hpEntityCopy < hpEntity;
			ctx.V = (int)((hpEntity ^ hpEntityCopy) & (0u ^ hpEntityCopy)) < 0;
			ctx.R0 = hpEntityCopy;
			uint hpArg = 11u;
			ctx.N = (int)hpArg < 0;
			ctx.Z = hpArg == 0u;
			ctx.R2 = hpArg;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786079u;
			Funcs.SetupBossFightHP(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786078u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
			// The leader value grows by 12 and goes to ShiftCameraToPosition with 16 in R1.
			ctx.R4 = ctx.R4 + 12u;
			uint cameraTarget = ctx.R4;
			uint cameraTargetCopy = cameraTarget + 0u;
			ctx.C = cameraTargetCopy < cameraTarget;
			ctx.V = (int)((cameraTarget ^ cameraTargetCopy) & (0u ^ cameraTargetCopy)) < 0;
			ctx.R0 = cameraTargetCopy;
			uint cameraSpeed = 16u;
			ctx.N = (int)cameraSpeed < 0;
			ctx.Z = cameraSpeed == 0u;
			ctx.R1 = cameraSpeed;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786089u;
			Funcs.ShiftCameraToPosition(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786088u)) {
				return;
			}

			// pop {r4, r5}, then pop {r0} and return
			Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
			uint savedSp = ctx.R13;
			ctx.R4 = Read32(savedSp, 1191200512u);
			ctx.R5 = Read32(savedSp + 4u, 1191200512u);
			Scheduler.Cycles -= SequentialSaving(savedSp, 2);
			ctx.R13 = savedSp + 8u;
			uint linkSp = ctx.R13;
			// The saved link is popped into R0, not used as a direct return, so it passes through
			// the target check below.
			ctx.R0 = Read32(linkSp, 0u);
			ctx.R13 = linkSp + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
			if ((target & 4294967294u) != returnAddress) {
				// Unsigned subtraction makes this true only for targets within the 98 bytes
				// starting at 134786010, and such a target throws. Any other target that differs
				// from the entry link goes to IndirectJump.
				if ((target & 4294967294u) - 134786010u < 98u) {
					throw Recomp.JumpError("LatiosReFightDialogue", 134786092u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		/// <summary>
		/// Calls sub_8086448, then sub_80866C4 with a fixed R0; it saves only the link because it
		/// holds no values across the calls.
		/// </summary>
		public static void sub_808AC3C(RecompContext ctx)
		{
			uint returnAddress = ctx.R14 & 4294967294u;
			Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}

			// push {lr}
			uint entrySp = ctx.R13;
			Write32(entrySp - 4u, ctx.R14);
			ctx.R13 = entrySp - 4u;

			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786115u;
			Funcs.sub_8086448(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786114u)) {
				return;
			}

			Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
			ctx.R0 = 135286728u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786121u;
			Funcs.sub_80866C4(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786120u)) {
				return;
			}

			// pop {r0} and return
			Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
			uint linkSp = ctx.R13;
			ctx.R0 = Read32(linkSp, 1338527688u);
			ctx.R13 = linkSp + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
			if ((target & 4294967294u) != returnAddress) {
				// This is the same range check as in the other epilogues, over the 18 bytes from
				// 134786110.
				if ((target & 4294967294u) - 134786110u < 18u) {
					throw Recomp.JumpError("sub_808AC3C", 134786122u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}

		public static void LatiosScreenFlash(RecompContext ctx)
		{
			uint returnAddress = ctx.R14 & 4294967294u;
			Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) {
				Recomp.HandleEvents(ctx);
			}

			// push {r4, r5, lr} and reserve one stack word
			uint entrySp = ctx.R13;
			uint frame = entrySp - 12u;
			Write32(frame, ctx.R4);
			Write32(frame + 4u, ctx.R5);
			Write32(frame + 8u, ctx.R14);
			Scheduler.Cycles -= SequentialSaving(frame, 3);
			ctx.R13 = entrySp - 12u;
			// The extra word is the stack slot for the fifth argument of SetDungeonBGColorRGB, and
			// both loops rewrite it on every pass.
			ctx.R13 = ctx.R13 - 4u;

			ctx.R0 = 247u;
			uint soundId = ctx.R0 << 1;
			ctx.N = (int)soundId < 0;
			ctx.Z = soundId == 0u;
			// C takes bit 31 of R0 before the shift, the bit shifted out, which is false for 247;
			// the value passed to PlaySoundEffect is 494.
			ctx.C = (ctx.R0 & 2147483648u) != 0u;
			ctx.R0 = soundId;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786141u;
			Funcs.PlaySoundEffect(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786140u)) {
				return;
			}

			Scheduler.Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
			ctx.R1 = 33746376u;
			ctx.R0 = 31u;
			// 31 is written to a fixed address once, before both loops.
			Write32(ctx.R1, ctx.R0);
			ctx.R4 = 250u;
			ctx.R5 = 1u;

			// first fade: brightness 250 down to 150
			while (true) {
				Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// R5 = 1 fills the reserved stack slot, R0, R1 and R2 all receive the current
				// level, and R3 receives 1.
				Write32(ctx.R13, ctx.R5);
				ctx.R0 = ctx.R4;
				ctx.R1 = ctx.R4;
				uint level = ctx.R4;
				uint levelCopy = level + 0u;
				ctx.C = levelCopy < level;
				ctx.V = (int)((level ^ levelCopy) & (0u ^ levelCopy)) < 0;
				ctx.R2 = levelCopy;
				uint colorArg = 1u;
				ctx.N = (int)colorArg < 0;
				ctx.Z = colorArg == 0u;
				ctx.R3 = colorArg;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134786165u;
				Funcs.SetDungeonBGColorRGB(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786164u)) {
					return;
				}

				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				uint frameArg = 70u;
				ctx.N = (int)frameArg < 0;
				ctx.Z = frameArg == 0u;
				ctx.R0 = frameArg;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134786171u;
				// Each color step is followed by DungeonRunFrameActions with R0 = 70, before R4
				// drops by 10.
				Funcs.DungeonRunFrameActions(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786170u)) {
					return;
				}

				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				// The exit test is a signed less-or-equal against 149, so levels 250, 240 down to
				// 150 are applied in 11 passes, and 140 ends the loop.
				ctx.R4 = ctx.R4 - 10u;
				uint next = ctx.R4;
				uint limit = 149u;
				uint diff = next - limit;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0u;
				ctx.C = next >= limit;
				ctx.V = (int)((next ^ limit) & (next ^ diff)) < 0;
				if (ctx.Z || ctx.N != ctx.V) {
					break;
				}
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			}

			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 10u;
			uint firstWaitArg = 70u;
			ctx.N = (int)firstWaitArg < 0;
			ctx.Z = firstWaitArg == 0u;
			ctx.R1 = firstWaitArg;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786185u;
			Funcs.DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786184u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
			ctx.R4 = 250u;
			ctx.R5 = 1u;

			// second fade: brightness 250 down to 0
			while (true) {
				Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				Write32(ctx.R13, ctx.R5);
				ctx.R0 = ctx.R4;
				ctx.R1 = ctx.R4;
				uint level = ctx.R4;
				uint levelCopy = level + 0u;
				ctx.C = levelCopy < level;
				ctx.V = (int)((level ^ levelCopy) & (0u ^ levelCopy)) < 0;
				ctx.R2 = levelCopy;
				uint colorArg = 1u;
				ctx.N = (int)colorArg < 0;
				ctx.Z = colorArg == 0u;
				ctx.R3 = colorArg;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134786203u;
				Funcs.SetDungeonBGColorRGB(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786202u)) {
					return;
				}

				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				uint frameArg = 70u;
				ctx.N = (int)frameArg < 0;
				ctx.Z = frameArg == 0u;
				ctx.R0 = frameArg;
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134786209u;
				Funcs.DungeonRunFrameActions(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786208u)) {
					return;
				}

				Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
				ctx.R4 = ctx.R4 - 10u;
				uint next = ctx.R4;
				uint limit = 0u;
				uint diff = next - limit;
				ctx.N = (int)diff < 0;
				ctx.C = next >= limit;
				ctx.V = (int)((next ^ limit) & (next ^ diff)) < 0;
				// Only a signed result below zero exits, so level 0 is still applied. That makes
				// 26 passes from 250 to 0, ending when R4 becomes -10, unsigned 4294967286.
				if (ctx.N != ctx.V) {
					break;
				}
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			}

			Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 10u;
			uint secondWaitArg = 70u;
			ctx.N = (int)secondWaitArg < 0;
			ctx.Z = secondWaitArg == 0u;
			ctx.R1 = secondWaitArg;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786223u;
			Funcs.DungeonWaitFrames_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786222u)) {
				return;
			}

			Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134786227u;
			// sub_8085EB0 runs last, after the second loop and its wait.
			Funcs.sub_8085EB0(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134786226u)) {
				return;
			}

			// release the stack word, pop {r4, r5}, then pop {r0} and return
			Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
			// The reserved argument word is released first so that savedSp points at the pushed
			// R4.
			ctx.R13 = ctx.R13 + 4u;
			uint savedSp = ctx.R13;
			ctx.R4 = Read32(savedSp, 1191200512u);
			ctx.R5 = Read32(savedSp + 4u, 1191200512u);
			Scheduler.Cycles -= SequentialSaving(savedSp, 2);
			ctx.R13 = savedSp + 8u;
			uint linkSp = ctx.R13;
			ctx.R0 = Read32(linkSp, 0u);
			ctx.R13 = linkSp + 4u;
			uint target = ctx.R0;
			Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
			if ((target & 4294967294u) != returnAddress) {
				// This is the same range check as in the other epilogues, over the 110 bytes from
				// 134786130.
				if ((target & 4294967294u) - 134786130u < 110u) {
					throw Recomp.JumpError("LatiosScreenFlash", 134786232u, target);
				}
				Recomp.IndirectJump(ctx, target);
			}
		}
	}
}
