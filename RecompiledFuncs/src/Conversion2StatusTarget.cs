/*
 * Applies the Conversion2 effect to a target: checks that the entity passed in R1 is valid, and
 * skips to the epilogue if not. If AbilityIsActive reports ability 37 on it, it shows one message
 * and returns without any change. Otherwise it writes 12 into the byte at offset 196 of the
 * structure whose address is read from entity+112, and stores a turn count at offset 197. Each
 * call sets R14 to a Thumb return address and checks for unwinding afterward. Every cycle cost is
 * added to Scheduler.Cycles, and pending events are handled once the count reaches
 * Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>Conversion2 status target</summary>
		public static void Conversion2StatusTarget(RecompContext ctx)
		{
			// The caller's return address with bit 0 cleared; the final bx compares its target
			// against this to tell a plain return from a jump elsewhere.
			uint ra = ctx.R14 & ~1u;
			// Entry cost is charged first, so HandleEvents can run before any register or memory
			// is touched.
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);

			// push {r4-r6, r14}
			uint sp = ctx.R13;
			// Saves R4, R5, R6 and R14 in 16 bytes below SP, lowest register at the lowest
			// address; the epilogue reads them back in the same order.
			uint t = sp - 0x10;
			Memory.Write32(t, ctx.R4);
			Memory.Write32(t + 4, ctx.R5);
			Memory.Write32(t + 8, ctx.R6);
			Memory.Write32(t + 12, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 4);
			ctx.R13 = sp - 0x10;
			// R5 keeps the first argument and R4 the second (the entity) because the callees may
			// overwrite R0–R3; R0 is then loaded with R4 as EntityIsValid's argument.
			ctx.R5 = ctx.R0;
			ctx.R4 = ctx.R1;
			{ uint v43 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v43 < 0; ctx.Z = v43 == 0; ctx.C = v43 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v43) & ((uint)(int)(0) ^ v43)) < 0); ctx.R0 = v43; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The return address carries bit 0 for Thumb state; TryResumeAt gets the same address
			// with that bit cleared (134716713 and 134716712).
			ctx.R14 = ((uint)(134716712) | 1u);
			Funcs.EntityIsValid(ctx);
			// If an unwind is in progress and cannot resume at this point, the method stops here
			// without running its epilogue.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716712u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Shifting left by 24 keeps only the low byte of the result, so 0x100 counts as false
			// here and takes the Z branch.
			ctx.R0 = ((uint)ctx.R0 << 24);
			{ uint v48 = ((uint)ctx.R0 - (uint)(int)0); ctx.N = (int)v48 < 0; ctx.Z = v48 == 0; ctx.C = (uint)ctx.R0 >= (uint)(int)0; ctx.V = ((int)(((uint)ctx.R0 ^ (uint)(int)0) & ((uint)ctx.R0 ^ v48)) < 0); }
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto sound_20;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			// R6 holds the word at entity+112; offsets 196 and 197 below are taken from this
			// address.
			ctx.R6 = Loads.Word((ctx.R4 + (uint)(int)(112)), 556081445u);
			{ uint v54 = (ctx.R4 + (uint)(int)(0)); ctx.C = v54 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v54) & ((uint)(int)(0) ^ v54)) < 0); ctx.R0 = v54; }
			{ uint v56 = 37u; ctx.N = (int)v56 < 0; ctx.Z = v56 == 0; ctx.R1 = v56; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716729) | 1u);
			// Called with R0 = entity and R1 = 37; a nonzero low byte in the result skips the
			// status change.
			Funcs.AbilityIsActive(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716728u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ((uint)ctx.R0 << 24);
			{ uint v61 = (uint)ctx.R0; ctx.Z = v61 == 0; }
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto sound_23;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			// The message word is loaded into R2; the call takes R0 = first argument and R1 =
			// entity.
			ctx.R0 = 135268128u;
			ctx.R2 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R5;
			{ uint v64 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v64 < 0; ctx.Z = v64 == 0; ctx.C = v64 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v64) & ((uint)(int)(0) ^ v64)) < 0); ctx.R1 = v64; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716747) | 1u);
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716746u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// This path goes straight to the epilogue, so UpdateStatusIconFlags is not called when
			// the ability blocks the change.
			goto sound_20;
			sound_23:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			ctx.R0 = 33742744u;
			{ uint v68 = (ctx.R4 + (uint)(int)(0)); ctx.C = v68 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v68) & ((uint)(int)(0) ^ v68)) < 0); ctx.R1 = v68; }
			{ uint v72 = 0u; ctx.N = (int)v72 < 0; ctx.Z = v72 == 0; ctx.R2 = v72; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716763) | 1u);
			// Called with R0 = 33742744, R1 = entity and R2 = 0, before the byte at offset 196 is
			// checked.
			Funcs.SubstitutePlaceholderStringTags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716762u)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R1 = ctx.R6;
			ctx.R1 = (uint)(ctx.R1 + 196);
			// If the byte at offset 196 already holds 12, the code shows a different message and
			// leaves the byte and the turn count unchanged.
			ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
			{ uint v78 = ((uint)ctx.R0 - 12); ctx.Z = v78 == 0; }
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto sound_26;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
			ctx.R0 = 12u;
			// R1 still points at offset 196, so this store replaces the old value with 12.
			Memory.Write8(ctx.R1, (byte)ctx.R0);
			ctx.R1 = 135221024u;
			{ uint v83 = (ctx.R4 + (uint)(int)(0)); ctx.C = v83 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v83) & ((uint)(int)(0) ^ v83)) < 0); ctx.R0 = v83; }
			{ uint v85 = 0u; ctx.N = (int)v85 < 0; ctx.Z = v85 == 0; ctx.R2 = v85; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716787) | 1u);
			// Called with R0 = entity, R1 = 135221024 and R2 = 0; the count it returns in R0 is
			// used just below.
			Funcs.CalculateStatusTurns(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716786u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
			ctx.R0 = (uint)(ctx.R0 + 1);
			ctx.R1 = ctx.R6;
			ctx.R1 = (uint)(ctx.R1 + 197);
			// Stores the count plus one as a byte, so a result of 255 becomes 256 and is stored as
			// 0.
			Memory.Write8(ctx.R1, (byte)ctx.R0);
			{ uint v90 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v90 < 0; ctx.Z = v90 == 0; ctx.C = v90 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v90) & ((uint)(int)(0) ^ v90)) < 0); ctx.R0 = v90; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716801) | 1u);
			Funcs.nullsub_67(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716800u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135249020u;
			ctx.R2 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R5;
			{ uint v94 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v94 < 0; ctx.Z = v94 == 0; ctx.C = v94 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v94) & ((uint)(int)(0) ^ v94)) < 0); ctx.R1 = v94; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716813) | 1u);
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716812u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto sound_25;
			sound_26:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135249060u;
			ctx.R2 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R5;
			{ uint v101 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v101 < 0; ctx.Z = v101 == 0; ctx.C = v101 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v101) & ((uint)(int)(0) ^ v101)) < 0); ctx.R1 = v101; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716841) | 1u);
			// Message used when the byte at offset 196 already held 12.
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716840u)) return;
			sound_25:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			{ uint v105 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v105 < 0; ctx.Z = v105 == 0; ctx.C = v105 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v105) & ((uint)(int)(0) ^ v105)) < 0); ctx.R0 = v105; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716847) | 1u);
			// Both message paths end here, so the icon flags are refreshed whether or not the byte
			// changed.
			Funcs.UpdateStatusIconFlags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716846u)) return;
			sound_20:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint tmp_39 = ctx.R13;
			uint t_26 = tmp_39;
			// Restores R4–R6 from the first three saved words; SP then points at the saved R14.
			ctx.R4 = Memory.Read32(t_26, 1191200512u);
			ctx.R5 = Memory.Read32(t_26 + 4, 1191200512u);
			ctx.R6 = Memory.Read32(t_26 + 8, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(t_26, 3);
			ctx.R13 = tmp_39 + 12;
			uint tmp_43 = ctx.R13;
			uint t_27 = tmp_43;
			// The saved R14 is popped into R0 and used as the bx target.
			ctx.R0 = Memory.Read32(t_27, 3164912804u);
			ctx.R13 = tmp_43 + 4;
			uint tmp_47 = ctx.R0;	// bx r0
			Scheduler.Cycles += CPUTiming.JumpCycles(tmp_47, (tmp_47 & 1) != 0);
			if ((tmp_47 & ~1u) != ra) {
				// The unsigned subtraction wraps targets below 134716702 to large values, so only
				// targets in the 0x9a bytes from 134716702 to 134716855 throw. All of this
				// method's resume addresses fall in that range.
				if ((tmp_47 & ~1u) - 134716702 < 0x9a) {
					throw Recomp.JumpError("Conversion2StatusTarget", 134716850u, tmp_47);
				}
				// Any other target that is not the caller's address is handed to IndirectJump with
				// the current context.
				Recomp.IndirectJump(ctx, tmp_47);
			}
		}
	}
}
