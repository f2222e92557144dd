/*
 * Applies the Vital Throw effect to a target with the same structure as the Conversion2 case, but
 * with no ability check. For a valid entity in R1, it writes 13 into the byte at offset 196 of the
 * structure read from entity+112, unless that byte already holds 13. It stores a turn count plus
 * one at offset 197 and shows a message. In both cases it then calls UpdateStatusIconFlags. Cycle
 * costs go to Scheduler.Cycles, and every call is followed by an unwind check.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>Vital Throw status target</summary>
		public static void VitalThrowStatusTarget(RecompContext ctx)
		{
			// Bit 0 is cleared so the return target can be compared with the bx target in the
			// epilogue.
			uint ra = ctx.R14 & ~1u;
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);

			// push {r4-r6, r14}
			uint sp = ctx.R13;
			uint t = sp - 0x10;
			Memory.Write32(t, ctx.R4);
			Memory.Write32(t + 4, ctx.R5);
			Memory.Write32(t + 8, ctx.R6);
			Memory.Write32(t + 12, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 4);
			ctx.R13 = sp - 0x10;
			// Unlike the Conversion2 version, the first argument is kept in R6, and R5 receives
			// the structure address loaded below.
			ctx.R6 = ctx.R0;
			ctx.R4 = ctx.R1;
			{ uint v143 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v143 < 0; ctx.Z = v143 == 0; ctx.C = v143 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v143) & ((uint)(int)(0) ^ v143)) < 0); ctx.R0 = v143; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716869) | 1u);
			Funcs.EntityIsValid(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716868u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ((uint)ctx.R0 << 24);
			{ uint v148 = ((uint)ctx.R0 - (uint)(int)0); ctx.N = (int)v148 < 0; ctx.Z = v148 == 0; ctx.C = (uint)ctx.R0 >= (uint)(int)0; ctx.V = ((int)(((uint)ctx.R0 ^ (uint)(int)0) & ((uint)ctx.R0 ^ v148)) < 0); }
			// Only the low byte of EntityIsValid's result counts; zero jumps straight to the
			// epilogue without a message or icon update.
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto sound_20;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			// R5 holds the word at entity+112, the base for offsets 196 and 197.
			ctx.R5 = Loads.Word((ctx.R4 + (uint)(int)(112)), 471931937u);
			ctx.R0 = 33742744u;
			{ uint v151 = (ctx.R4 + (uint)(int)(0)); ctx.C = v151 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v151) & ((uint)(int)(0) ^ v151)) < 0); ctx.R1 = v151; }
			{ uint v155 = 0u; ctx.N = (int)v155 < 0; ctx.Z = v155 == 0; ctx.R2 = v155; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716887) | 1u);
			// Called with R0 = 33742744, R1 = entity and R2 = 0 before the byte at offset 196 is
			// read.
			Funcs.SubstitutePlaceholderStringTags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716886u)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R1 = ctx.R5;
			ctx.R1 = (uint)(ctx.R1 + 196);
			// A byte already equal to 13 takes the sound_22 path, which shows another message and
			// changes no bytes.
			ctx.R0 = Memory.Read8(ctx.R1, 3491483675u);
			{ uint v161 = ((uint)ctx.R0 - 13); ctx.Z = v161 == 0; }
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto sound_22;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
			ctx.R0 = 13u;
			// Writes 13 through R1, which still points at offset 196.
			Memory.Write8(ctx.R1, (byte)ctx.R0);
			ctx.R1 = 135221028u;
			{ uint v166 = (ctx.R4 + (uint)(int)(0)); ctx.C = v166 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v166) & ((uint)(int)(0) ^ v166)) < 0); ctx.R0 = v166; }
			{ uint v168 = 0u; ctx.N = (int)v168 < 0; ctx.Z = v168 == 0; ctx.R2 = v168; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716911) | 1u);
			// Called with R0 = entity, R1 = 135221028 and R2 = 0; the result in R0 is stored
			// below.
			Funcs.CalculateStatusTurns(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716910u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
			ctx.R0 = (uint)(ctx.R0 + 1);
			ctx.R1 = ctx.R5;
			ctx.R1 = (uint)(ctx.R1 + 197);
			// The count plus one is truncated to a byte, so a result of 255 stores 0.
			Memory.Write8(ctx.R1, (byte)ctx.R0);
			{ uint v173 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v173 < 0; ctx.Z = v173 == 0; ctx.C = v173 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v173) & ((uint)(int)(0) ^ v173)) < 0); ctx.R0 = v173; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716925) | 1u);
			Funcs.nullsub_68(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716924u)) return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135249096u;
			ctx.R2 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R6;
			{ uint v176 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v176 < 0; ctx.Z = v176 == 0; ctx.C = v176 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v176) & ((uint)(int)(0) ^ v176)) < 0); ctx.R1 = v176; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716937) | 1u);
			// Called with R0 = first argument (R6), R1 = entity and R2 = the word loaded from
			// 135249096.
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716936u)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto sound_24;
			sound_22:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
			ctx.R0 = 135249136u;
			ctx.R2 = Loads.Word(ctx.R0, 471931937u);
			ctx.R0 = ctx.R6;
			{ uint v179 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v179 < 0; ctx.Z = v179 == 0; ctx.C = v179 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v179) & ((uint)(int)(0) ^ v179)) < 0); ctx.R1 = v179; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716965) | 1u);
			// Same call with the word from 135249136, reached only when the byte already held 13.
			Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716964u)) return;
			sound_24:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			{ uint v183 = (ctx.R4 + (uint)(int)(0)); ctx.N = (int)v183 < 0; ctx.Z = v183 == 0; ctx.C = v183 < ctx.R4; ctx.V = ((int)((ctx.R4 ^ v183) & ((uint)(int)(0) ^ v183)) < 0); ctx.R0 = v183; }
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = ((uint)(134716971) | 1u);
			// Both branches join here, so the icon flags are updated after either message.
			Funcs.UpdateStatusIconFlags(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716970u)) return;
			sound_20:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			uint tmp_39 = ctx.R13;
			uint t_26 = tmp_39;
			ctx.R4 = Memory.Read32(t_26, 1191200512u);
			ctx.R5 = Memory.Read32(t_26 + 4, 1191200512u);
			ctx.R6 = Memory.Read32(t_26 + 8, 1191200512u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(t_26, 3);
			ctx.R13 = tmp_39 + 12;
			uint tmp_43 = ctx.R13;
			uint t_27 = tmp_43;
			// Pops the saved R14 into R0 as the bx target, after R4–R6 are restored.
			ctx.R0 = Memory.Read32(t_27, 3169893616u);
			ctx.R13 = tmp_43 + 4;
			uint tmp_47 = ctx.R0;	// bx r0
			Scheduler.Cycles += CPUTiming.JumpCycles(tmp_47, (tmp_47 & 1) != 0);
			if ((tmp_47 & ~1u) != ra) {
				// Throws when the target lies from 134716858 to 134716979, the 0x7a bytes holding
				// this method's resume addresses. The unsigned wrap excludes lower addresses, and
				// any other non-caller target goes to IndirectJump.
				if ((tmp_47 & ~1u) - 134716858 < 0x7a) {
					throw Recomp.JumpError("VitalThrowStatusTarget", 134716974u, tmp_47);
				}
				Recomp.IndirectJump(ctx, tmp_47);
			}
		}
	}
}
