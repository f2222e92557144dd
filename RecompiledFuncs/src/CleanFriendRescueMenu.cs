/*
 * Two recompiled Thumb routines that run on a shared RecompContext and charge every step to
 * Scheduler.Cycles, handling events once the count reaches Scheduler.NextEvent.
 * CleanFriendRescueMenu saves R4 and the link register on the emulated stack and reads the word at
 * 0x0203B33C. If that word is nonzero, it calls MemoryFree with it in R0, clears the word, then
 * calls a fixed chain of free and destroy routines in order. It then pops the saved values and
 * returns through the popped address. nullsub_40 does nothing but charge one fetch and return
 * through R14.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

/// <summary>
/// Recompiled functions from the original ROM.
/// </summary>
public static partial class Funcs {
	public static partial class Original {
		///<summary>
		/// ROM 0x80327E6..0x8032824<br/>
		/// Args: R4(context)<br/>
		/// Returns: void
		///</summary>
		public static void CleanFriendRescueMenu(RecompContext ctx) {
			// The caller's return address with the Thumb bit cleared; for example, an R14 of
			// 0x08012345 becomes 0x08012344. The exit path compares against this.
			var jumpTarget = ctx.R14 & ~1u;
			Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			var rsp = ctx.R13;
			ctx.R13 = rsp - 8;
			Memory.Write32(rsp - 8, ctx.R4); // stack store
			Memory.Write32(rsp - 4, ctx.R14); // stack store
			Scheduler.Cycles -= SequentialSaving(rsp - 8, 2);
			ctx.R4 = 0x0203B33C;
			ctx.R0 = Loads.Word(ctx.R4, 0xD015D015);
			{
				// This is a compare of R0 with zero. Because rhs is 0, C always ends up true and V
				// always ends up false; only N and Z depend on R0.
				uint lhs = ctx.R0, rhs = 0;
				uint sub = lhs - rhs;
				ctx.N = (int)(sub) < 0;
				ctx.Z = sub == 0;
				ctx.C = lhs >= rhs;
				ctx.V = (int)(((lhs ^ rhs) & (lhs ^ sub)) & 0x80000000) != 0; // if sign(a) != sign(b) && sign(b) == sign(sub), signed underflow occurred
			}
			// A zero word means there is nothing to clean up, so every call below is skipped.
			if (ctx.Z) {
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				// Each call site sets R14 to the next instruction with the Thumb bit set and
				// resumes at the even address. If an unwind cannot resume here, the function
				// returns early, leaving the remaining calls and the stack restore undone.
				ctx.R14 = 0x080327F3;
				MemoryFree(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80327F2))
					return;
				Scheduler.Cycles += ROMFetch(1, 1, 2, 0, 0);
				ctx.R0 = 0;
				ctx.N = (int)(ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0;
				// Stores zero through R4, which this routine set to 0x0203B33C, so a repeated call
				// sees zero and takes the skip path.
				Memory.Write32(ctx.R4, ctx.R0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080327FB;
				sub_803084C(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80327FA))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x080327FF;
				sub_8031E10(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80327FE))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08032803;
				FriendList_Free(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8032802))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08032807;
				NamingScreen_Free(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8032806))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0803280B;
				sub_801CBB8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803280A))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0803280F;
				MR_Destroy(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803280E))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08032813;
				sub_8030DE4(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8032812))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x08032817;
				RecruitedMonSummaryMenu_Destroy(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8032816))
					return;
				Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x0803281B;
				FreeItemDescriptionWindow(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803281A))
					return;
			}
			Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
			var spFirst = ctx.R13;
			// Pops the saved R4 first, then the saved link register into R0. This leaves R13 back
			// at its value on entry.
			ctx.R4 = Memory.Read32(spFirst, 0x47004700); // stack load
			ctx.R13 = spFirst + 4;
			var spSecond = ctx.R13;
			ctx.R0 = Memory.Read32(spSecond, 0xB33CB33C); // stack load
			ctx.R13 = spSecond + 4;
			var returnAddress = ctx.R0;
			Scheduler.Cycles += JumpCycles(returnAddress, (returnAddress & 1) != 0);
			// If the popped address differs from the entry R14, the code checks where it points. A
			// target inside this routine throws; for example, 0x08032800 gives 0x1A (26), which is
			// less than 62. Because the subtraction is unsigned, addresses below the start wrap to
			// large values and are sent to IndirectJump instead.
			if ((returnAddress & ~1u) != jumpTarget) {
				if ((returnAddress & ~1u) - 0x080327E6 < 62)
					throw Recomp.JumpError("CleanFriendRescueMenu", 0x0803281E, returnAddress);
				Recomp.IndirectJump(ctx, returnAddress);
			}
		}

		///<summary>
		/// ROM 0x806DE0C..0x806DE10<br/>
		/// Args: R4(context)<br/>
		/// Returns: void
		///</summary>
		public static void nullsub_40(RecompContext ctx) {
			// The routine only pays for one fetch, lets pending events run, and jumps back through
			// R14.
			var jumpTarget = ctx.R14 & ~1u;
			Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			var returnAddress = ctx.R14;
			Scheduler.Cycles += JumpCycles(returnAddress, (returnAddress & 1) != 0);
			if ((returnAddress & ~1u) != jumpTarget)
				Recomp.IndirectJump(ctx, returnAddress);
		}
	}
}
