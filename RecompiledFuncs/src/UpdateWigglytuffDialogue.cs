/*
 * Advances one step of a state machine kept in a structure reached through the pointer stored at
 * fixed address 33796752, working on a CPU context: registers R0 to R14, N/Z/C/V flags, memory
 * through Memory and Loads, and a cycle counter in Scheduler. It saves R4 and the return address,
 * reserves 32 stack bytes, reads the state index at structure offset 4, bounds-checks it against
 * 28 and picks a handler through a word table, matching each loaded target against known labels.
 * Most handlers write a next-state value to offset 8 and open a dialogue or menu box whose text
 * word comes from a table row chosen by the word at offset 0. Others call helper routines.
 * Completed paths end at cond_230, which frees the frame, pops R4 and the return address, and then
 * returns or hands off to an indirect jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void UpdateWigglytuffDialogue(RecompContext ctx)
		{
			// Entry return address with bit 0 cleared. It is compared with the popped return
			// address at exit to decide whether this is a plain return to the C# caller.
			uint v1145 = ctx.R14 & ~1u;
			// Charges the entry fetches, then services any scheduler event that has come due
			// before the body touches memory.
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);bool IsEvent232 = Scheduler.Cycles >= Scheduler.NextEvent;
				if (IsEvent232) Recomp.HandleEvents(ctx);
			// Pushes R4 and R14 as one 8-byte block. R4 sits at the new stack top and R14 four
			// bytes above it, which is the order cond_230 pops them in.
			uint v1147 = ctx.R13;
			uint v1148 = v1147 - 8u;
			Memory.Write32(v1148, ctx.R4);
			Memory.Write32(v1148 + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(v1148, 2);
			ctx.R13 = v1147 - 8u;
			// Reserves 32 bytes of locals. Offsets 0 to 16 carry the stacked arguments that some
			// callees take, and the L26 path uses the area from offset 20 as a result buffer.
			// cond_230 adds the same 32 back before popping.
			ctx.R13 = ctx.R13 - 32u;
			// R1 is the fixed address 33796752. The word there is the structure pointer, and the
			// word at pointer+4 is the state index used for dispatch.
			ctx.R1 = 33796752u;
			ctx.R0 = Loads.Word(ctx.R1, 470555660u);
			ctx.R0 = Loads.Word(ctx.R0 + 4, 672933916u);
			// R4 keeps the fixed address, not the structure pointer, so handlers load the pointer
			// with Loads.Word(R4) when they need it. R4 is saved at entry and reloaded at
			// cond_230, so handlers may overwrite it.
			ctx.R4 = ctx.R1;
			uint v1152 = ctx.R0;
			uint v1153 = 28u;
			// Unsigned compare of the index with 28. C set with Z clear means the index is above
			// 28, and that path goes straight to cond_230. A negative value reads as a large
			// unsigned number and takes the same path. Example: index 28 gives C=1 and Z=1 and is
			// dispatched; index 29 gives C=1 and Z=0 and exits.
			uint v1154 = v1152 - v1153;
			ctx.N = (int)v1154 < 0;
			ctx.Z = v1154 == 0;
			ctx.C = v1152 >= v1153;
			// Subtract overflow: set when the operands differ in sign and the result's sign
			// differs from the first operand.
			ctx.V = (int)((v1152 ^ v1153) & (v1152 ^ v1154)) < 0;
			if (!ctx.C || ctx.Z) {
				// The not-taken path charges one fetch. The path to cond_230 charges two.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto cond_230;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
			// Table address is the index times 4 plus 134356528. Example: index 5 gives 20 +
			// 134356528 = 134356548, and the word there is the handler target.
			ctx.R0 = ctx.R0 << 2;
			ctx.R1 = 134356528u;
			uint v1157 = ctx.R0;
			uint v1158 = ctx.R1;
			uint v1159 = v1157 + v1158;
			ctx.N = (int)v1159 < 0;
			ctx.Z = v1159 == 0;
			ctx.C = v1159 < v1157;
			// Add overflow: set when both operands share a sign that the result does not have.
			ctx.V = (int)((v1157 ^ v1159) & (v1158 ^ v1159)) < 0;
			ctx.R0 = v1159;
			ctx.R0 = Loads.Word(ctx.R0, 2995827344u);
			uint v1162 = ctx.R0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Bit 0 of the entry is cleared before matching, so entries that differ only in that
			// bit select the same label. The ranged if/else chain only splits the switch into
			// groups and does not change which label is chosen.
			uint v1163 = v1162 & ~1u;
			if (v1163 <= 134357028) {
				switch (v1163) {
				case 134356644:
					goto L0;
				case 134356672:
					goto L1;
				case 134356744:
					goto L3;
				case 134356768:
					goto L4;
				case 134356792:
					goto L5;
				case 134356816:
					goto L6;
				case 134356856:
					goto L7;
				case 134356880:
					goto L8;
				case 134356904:
					goto L9;
				case 134356928:
					goto L10;
				case 134356952:
					goto L11;
				case 134356962:
					goto L12;
				case 134356976:
					goto L14;
				case 134357028:
					goto L15;
				}
			} else if (v1163 <= 134357328) {
				switch (v1163) {
				case 134357120:
					goto L16;
				case 134357134:
					goto L17;
				case 134357176:
					goto L18;
				case 134357208:
					goto L19;
				case 134357226:
					goto L20;
				case 134357304:
					goto L22;
				case 134357328:
					goto L23;
				}
			} else if (v1163 <= 134357560) {
				switch (v1163) {
				case 134357352:
					goto L24;
				case 134357366:
					goto L25;
				case 134357374:
					goto L26;
				case 134357560:
					goto L31;
				}
			} else if (v1163 <= 134357608) {
				switch (v1163) {
				case 134357584:
					goto L32;
				case 134357608:
					goto L33;
				}
			} else {
				switch (v1163) {
				case 134357652:
					goto L37;
				// This entry goes straight to the exit, so its index does nothing beyond setting
				// up and tearing down the frame.
				case 134357686:
					goto cond_230;
				}
			}
			// A table word that matches none of the labels raises SwitchError. The unmasked word
			// is passed to it, and execution does not continue.
			throw Recomp.SwitchError("UpdateWigglytuffDialogue", 134356518, v1162);
		L0:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Each call sets R14 to the resume point with bit 0 set: 134356649 is 134356648 plus
			// 1, and 134356648 is what TryResumeAt receives. If the runtime is unwinding and
			// TryResumeAt rejects this point, the method returns at once and skips cond_230. Every
			// call below follows this pattern.
			ctx.R14 = 134356649u;
			Funcs.BuildWigglytuffMainMenu(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356648)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 1, 3, 1);
			// Row selection shared by many handlers. R1 is the word at structure offset 0, and R0
			// becomes R1*80 through (R1*4 + R1)*16. Example: R1 = 3 gives 12, then 15, then 240.
			// R2 is the table base 135100836 plus a per-handler column.
			ctx.R2 = 135100836u;
			ctx.R0 = 33796752u;
			// R4 now holds the structure pointer, so L2 can read the structure's fields through
			// it.
			ctx.R4 = Loads.Word(ctx.R0, 8913032u);
			ctx.R1 = Loads.Word(ctx.R4, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L2;
		L1:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356677u;
			Funcs.BuildWigglytuffMainMenu(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356676)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 1, 3, 1);
			ctx.R2 = 135100836u;
			ctx.R0 = 33796752u;
			ctx.R4 = Loads.Word(ctx.R0, 8913032u);
			ctx.R1 = Loads.Word(ctx.R4, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			// L1 differs from L0 only in this +4. Columns used across handlers run from 0 to 76 in
			// steps of 4, so each row spans 80 bytes, or 20 words.
			ctx.R2 = ctx.R2 + 4;
		L2:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 6, 2, 2);
			// Arguments for CreateMenuDialogueBoxAndPortrait. R0 is the table word, R2 the word at
			// offset 20, R3 the address of offset 28, and R1 is 0. Five stacked words at SP+0 to
			// SP+16 hold the address of offset 92, 4, 0, the word at offset 204, and 12.
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 472063011u);
			ctx.R2 = Loads.Word(ctx.R4 + 20, 857486108u);
			ctx.R3 = ctx.R4;
			ctx.R3 = ctx.R3 + 28;
			ctx.R1 = ctx.R4;
			ctx.R1 = ctx.R1 + 92;
			Memory.Write32(ctx.R13, ctx.R1);
			ctx.R1 = 4u;
			Memory.Write32(ctx.R13 + 4, ctx.R1);
			ctx.R1 = 0u;
			Memory.Write32(ctx.R13 + 8, ctx.R1);
			ctx.R1 = ctx.R4;
			uint v1166 = ctx.R1;
			uint v1167 = 204u;
			uint v1168 = v1166 + v1167;
			ctx.C = v1168 < v1166;
			ctx.V = (int)((v1166 ^ v1168) & (v1167 ^ v1168)) < 0;
			ctx.R1 = v1168;
			ctx.R1 = Loads.Word(ctx.R1, 554443020u);
			Memory.Write32(ctx.R13 + 12, ctx.R1);
			ctx.R1 = 12u;
			Memory.Write32(ctx.R13 + 16, ctx.R1);
			uint v1170 = 0u;
			ctx.N = (int)v1170 < 0;
			ctx.Z = v1170 == 0;
			ctx.R1 = v1170;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356735u;
			Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356734)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L3:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 9u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 12;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L4:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 10u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 16;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L5:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 1u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 76;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L6:
			Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 3, 4, 3, 3);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 4u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 8;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
			uint v1172 = ctx.R3;
			uint v1173 = 204u;
			uint v1174 = v1172 + v1173;
			ctx.C = v1174 < v1172;
			ctx.V = (int)((v1172 ^ v1174) & (v1173 ^ v1174)) < 0;
			ctx.R3 = v1174;
			ctx.R2 = Loads.Word(ctx.R3, 3783975306u);
			ctx.R3 = 781u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L36;
		L7:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 3u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 32;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L8:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 10u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 36;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L9:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 3u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 40;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L10:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 10u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 44;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L11:
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = 2u;
			uint v1176 = 3u;
			ctx.N = (int)v1176 < 0;
			ctx.Z = v1176 == 0;
			ctx.R1 = v1176;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356961u;
			Funcs.sub_80211AC(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356960)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L13;
		L12:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1177 = 1u;
			ctx.N = (int)v1177 < 0;
			ctx.Z = v1177 == 0;
			ctx.R0 = v1177;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356969u;
			Funcs.sub_8021354(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356968)) return;
		L13:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1178 = 1u;
			ctx.N = (int)v1178 < 0;
			ctx.Z = v1178 == 0;
			ctx.R0 = v1178;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356975u;
			Funcs.DrawTeamMoneyBox(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356974)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L14:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356981u;
			Funcs.sub_8021494(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356980)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1179 = 1u;
			ctx.N = (int)v1179 < 0;
			ctx.Z = v1179 == 0;
			ctx.R0 = v1179;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356987u;
			Funcs.DrawTeamMoneyBox(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356986)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134356991u;
			Funcs.sub_8022380(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134356990)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 3, 2, 2);
			// sub_8012D60 receives R0 = pointer+108, R1 = pointer+28, R2 = 0 and R3 = pointer+92,
			// plus two stacked words: the word at pointer+24 and 2. R2 holds the pointer until
			// offset 24 has been read, and only then becomes 0.
			ctx.R0 = 33796752u;
			ctx.R2 = Loads.Word(ctx.R0, 812396652u);
			ctx.R0 = ctx.R2;
			ctx.R0 = ctx.R0 + 108;
			ctx.R1 = ctx.R2;
			ctx.R1 = ctx.R1 + 28;
			ctx.R3 = ctx.R2;
			uint v1182 = ctx.R3;
			uint v1183 = 92u;
			uint v1184 = v1182 + v1183;
			ctx.C = v1184 < v1182;
			ctx.V = (int)((v1182 ^ v1184) & (v1183 ^ v1184)) < 0;
			ctx.R3 = v1184;
			ctx.R2 = Loads.Word(ctx.R2 + 24, 570565122u);
			Memory.Write32(ctx.R13, ctx.R2);
			ctx.R2 = 2u;
			Memory.Write32(ctx.R13 + 4, ctx.R2);
			uint v1186 = 0u;
			ctx.N = (int)v1186 < 0;
			ctx.Z = v1186 == 0;
			ctx.R2 = v1186;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357021u;
			Funcs.sub_8012D60(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357020)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L15:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357033u;
			Funcs.CreateWigglytuffConfirmFriendAreaMenu(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357032)) return;
			Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 1, 3, 1);
			ctx.R0 = 33744424u;
			ctx.R4 = 33796752u;
			ctx.R1 = Loads.Word(ctx.R4, 570434048u);
			ctx.R1 = Memory.Read8(ctx.R1 + 16, 4033933424u);
			uint v1189 = 0u;
			ctx.N = (int)v1189 < 0;
			ctx.Z = v1189 == 0;
			ctx.R2 = v1189;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357047u;
			Funcs.WriteFriendAreaName(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357046)) return;
			Scheduler.Cycles += 7 + CPUTiming.ROMFetch(11, 5, 6, 7, 3);
			ctx.R1 = 33742384u;
			// R4 becomes the structure pointer, and the word at offset 12 is copied to fixed
			// address 33742384. The dialogue arguments follow L2 with three changes: the first
			// stacked word is 0, R2 is 5 rather than the word at offset 20, and the text column is
			// 20.
			ctx.R4 = Loads.Word(ctx.R4, 1611161608u);
			ctx.R0 = Loads.Word(ctx.R4 + 12, 1242515983u);
			Memory.Write32(ctx.R1, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R4, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 20;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 857486108u);
			ctx.R3 = ctx.R4;
			ctx.R3 = ctx.R3 + 28;
			ctx.R2 = 0u;
			Memory.Write32(ctx.R13, ctx.R2);
			ctx.R1 = 4u;
			Memory.Write32(ctx.R13 + 4, ctx.R1);
			Memory.Write32(ctx.R13 + 8, ctx.R2);
			uint v1192 = ctx.R4;
			uint v1193 = 204u;
			uint v1194 = v1192 + v1193;
			ctx.C = v1194 < v1192;
			ctx.V = (int)((v1192 ^ v1194) & (v1193 ^ v1194)) < 0;
			// R4 holds pointer+204 for the rest of this path. The saved copy is reloaded at
			// cond_230.
			ctx.R4 = v1194;
			ctx.R1 = Loads.Word(ctx.R4, 554443020u);
			Memory.Write32(ctx.R13 + 12, ctx.R1);
			ctx.R1 = 12u;
			Memory.Write32(ctx.R13 + 16, ctx.R1);
			ctx.R1 = 0u;
			uint v1197 = 5u;
			ctx.N = (int)v1197 < 0;
			ctx.Z = v1197 == 0;
			ctx.R2 = v1197;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357103u;
			Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357102)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L16:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
			ctx.R0 = Loads.Word(ctx.R4, 553656576u);
			ctx.R0 = Memory.Read8(ctx.R0 + 16, 570565122u);
			ctx.R1 = 0u;
			uint v1199 = 2u;
			ctx.N = (int)v1199 < 0;
			ctx.Z = v1199 == 0;
			ctx.R2 = v1199;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357133u;
			Funcs.CreateWigglytuffShopFriendAreaMenu(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357132)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L17:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
			ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
			ctx.R0 = 13u;
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			ctx.R0 = 33744424u;
			ctx.R1 = Memory.Read8(ctx.R1 + 16, 4033933424u);
			uint v1200 = 0u;
			ctx.N = (int)v1200 < 0;
			ctx.Z = v1200 == 0;
			ctx.R2 = v1200;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357151u;
			Funcs.WriteFriendAreaName(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357150)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
			ctx.R2 = 135100836u;
			ctx.R3 = Loads.Word(ctx.R4, 8913032u);
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 24;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L18:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
			ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
			uint v1202 = 14u;
			ctx.N = (int)v1202 < 0;
			ctx.Z = v1202 == 0;
			ctx.R0 = v1202;
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			ctx.R0 = 603u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357189u;
			Funcs.PlaySound(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357188)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
			ctx.R0 = Loads.Word(ctx.R4, 4784201u);
			ctx.R1 = 152u;
			ctx.R1 = ctx.R1 << 1;
			uint v1205 = ctx.R0;
			uint v1206 = ctx.R1;
			uint v1207 = v1205 + v1206;
			ctx.C = v1207 < v1205;
			ctx.V = (int)((v1205 ^ v1207) & (v1206 ^ v1207)) < 0;
			ctx.R0 = v1207;
			uint v1208 = 1u;
			ctx.N = (int)v1208 < 0;
			ctx.Z = v1208 == 0;
			ctx.R1 = v1208;
			Memory.Write32(ctx.R0, ctx.R1);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L19:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
			ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
			ctx.R1 = 15u;
			Memory.Write32(ctx.R0 + 8, ctx.R1);
			ctx.R1 = 154u;
			ctx.R1 = ctx.R1 << 1;
			uint v1210 = ctx.R0;
			uint v1211 = ctx.R1;
			uint v1212 = v1210 + v1211;
			ctx.C = v1212 < v1210;
			ctx.V = (int)((v1210 ^ v1212) & (v1211 ^ v1212)) < 0;
			ctx.R0 = v1212;
			uint v1213 = 30u;
			ctx.N = (int)v1213 < 0;
			ctx.Z = v1213 == 0;
			ctx.R1 = v1213;
			Memory.Write32(ctx.R0, ctx.R1);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L20:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1214 = 2u;
			ctx.N = (int)v1214 < 0;
			ctx.Z = v1214 == 0;
			ctx.R0 = v1214;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357233u;
			Funcs.sub_8021700(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357232)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			uint v1216 = ctx.R0;
			uint v1217 = 0u;
			uint v1218 = v1216 - v1217;
			ctx.N = (int)v1218 < 0;
			ctx.Z = v1218 == 0;
			ctx.C = v1216 >= v1217;
			ctx.V = (int)((v1216 ^ v1217) & (v1216 ^ v1218)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134357243u;
				Funcs.sub_80213A0(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357242)) return;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
				ctx.R0 = 33796752u;
				ctx.R1 = Loads.Word(ctx.R0, 3758481413u);
				ctx.R0 = 18u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L21;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
			ctx.R0 = 33796752u;
			ctx.R1 = Loads.Word(ctx.R0, 1619550344u);
			ctx.R0 = 8u;
		L21:
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			uint v1220 = 206u;
			ctx.N = (int)v1220 < 0;
			ctx.Z = v1220 == 0;
			ctx.R0 = v1220;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357271u;
			Funcs.PlaySound(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357270)) return;
			Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 3, 3, 3);
			ctx.R3 = 135100836u;
			ctx.R0 = 33796752u;
			ctx.R2 = Loads.Word(ctx.R0, 8913032u);
			ctx.R1 = Loads.Word(ctx.R2, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R3 = ctx.R3 + 28;
			ctx.R0 = ctx.R0 + ctx.R3;
			ctx.R0 = Loads.Word(ctx.R0, 1746036754u);
			uint v1223 = ctx.R2;
			uint v1224 = 204u;
			uint v1225 = v1223 + v1224;
			ctx.C = v1225 < v1223;
			ctx.V = (int)((v1223 ^ v1225) & (v1224 ^ v1225)) < 0;
			ctx.R2 = v1225;
			ctx.R2 = Loads.Word(ctx.R2, 2995827344u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L35;
		L22:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 22u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 48;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L23:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 23u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 52;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L24:
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			ctx.R0 = 0u;
			ctx.R1 = 3u;
			ctx.R2 = 0u;
			uint v1227 = 10u;
			ctx.N = (int)v1227 < 0;
			ctx.Z = v1227 == 0;
			ctx.R3 = v1227;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357365u;
			Funcs.sub_8023144(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357364)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L25:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1228 = 1u;
			ctx.N = (int)v1228 < 0;
			ctx.Z = v1228 == 0;
			ctx.R0 = v1228;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357373u;
			Funcs.sub_8023354(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357372)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L26:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
			ctx.R4 = 33796752u;
			ctx.R0 = Loads.Word(ctx.R4, 2835720453u);
			ctx.R0 = Memory.Read8(ctx.R0 + 16, 570434048u);
			ctx.R1 = ctx.R13 + 20u;
			ctx.R2 = 0u;
			uint v1230 = 0u;
			ctx.N = (int)v1230 < 0;
			ctx.Z = v1230 == 0;
			ctx.R3 = v1230;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357391u;
			Funcs.GetFriendAreaCapacity2(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357390)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			ctx.R0 = ctx.R13 + 20u;
			ctx.R0 = Memory.Read8(ctx.R0 + 4, 3490107398u);
			uint v1232 = ctx.R0;
			uint v1233 = 0u;
			uint v1234 = v1232 - v1233;
			ctx.N = (int)v1234 < 0;
			ctx.Z = v1234 == 0;
			ctx.C = v1232 >= v1233;
			ctx.V = (int)((v1232 ^ v1233) & (v1232 ^ v1234)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
				ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
				ctx.R0 = 25u;
				Memory.Write32(ctx.R1 + 8, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L30;
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
			ctx.R0 = Loads.Word(ctx.R4, 4033933424u);
			ctx.R0 = Memory.Read8(ctx.R0 + 16, 4190435780u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357421u;
			Funcs.GetFriendAreaUnlockCondition(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357420)) return;
			// The <<24 then >>24 pair is a logical shift, so only the low byte, 0 to 255, is
			// compared. A value of 2 gives state 27 and 3 gives state 28 via L28. A value of 1
			// runs CheckQuest via L27. Any other value, for example 0 or 5, gives state 21 via
			// L29.
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R0 << 24;
			ctx.R0 = ctx.R0 >> 24;
			uint v1236 = ctx.R0;
			uint v1237 = 2u;
			uint v1238 = v1236 - v1237;
			ctx.Z = v1238 == 0;
			ctx.C = v1236 >= v1237;
			ctx.V = (int)((v1236 ^ v1237) & (v1236 ^ v1238)) < 0;
			if (ctx.Z) {
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			} else {
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint v1239 = ctx.R0;
				uint v1240 = 2u;
				uint v1241 = v1239 - v1240;
				ctx.N = (int)v1241 < 0;
				ctx.Z = v1241 == 0;
				ctx.V = (int)((v1239 ^ v1240) & (v1239 ^ v1241)) < 0;
				// !Z with N == V is a signed greater-than test. Values above 2 go on to the
				// compare with 3, and values below 2 are compared with 1.
				if (!ctx.Z && ctx.N == ctx.V) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint v1242 = ctx.R0;
					uint v1243 = 1u;
					uint v1244 = v1242 - v1243;
					ctx.Z = v1244 == 0;
					ctx.C = v1242 >= v1243;
					ctx.V = (int)((v1242 ^ v1243) & (v1242 ^ v1244)) < 0;
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L27;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L29;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				uint v1245 = ctx.R0;
				uint v1246 = 3u;
				uint v1247 = v1245 - v1246;
				ctx.Z = v1247 == 0;
				ctx.C = v1245 >= v1246;
				ctx.V = (int)((v1245 ^ v1246) & (v1245 ^ v1247)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L28;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L29;
			L27:
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				// CheckQuest is called with R0 = 6, and only its low byte is tested. Non-zero
				// stores state 21; zero stores state 26.
				uint v1248 = 6u;
				ctx.N = (int)v1248 < 0;
				ctx.Z = v1248 == 0;
				ctx.R0 = v1248;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134357451u;
				Funcs.CheckQuest(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357450)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R0 << 24;
				uint v1250 = ctx.R0;
				uint v1251 = 0u;
				uint v1252 = v1250 - v1251;
				ctx.Z = v1252 == 0;
				ctx.C = v1250 >= v1251;
				ctx.V = (int)((v1250 ^ v1251) & (v1250 ^ v1252)) < 0;
				if (ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
					ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
					ctx.R0 = 21u;
					Memory.Write32(ctx.R1 + 8, ctx.R0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L30;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
				ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
				ctx.R0 = 26u;
				Memory.Write32(ctx.R1 + 8, ctx.R0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L30;
			}
			// Reached when the unlock condition equals 2.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
			ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
			ctx.R0 = 27u;
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L30;
		L28:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
			ctx.R1 = Loads.Word(ctx.R4, 1619550344u);
			ctx.R0 = 28u;
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L30;
		L29:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
			// Stores state 21 and sets R4 to the fixed address through an add of 0. Every path
			// into L30 then arrives with R4 holding that address.
			ctx.R2 = 33796752u;
			ctx.R1 = Loads.Word(ctx.R2, 1619550344u);
			ctx.R0 = 21u;
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			uint v1255 = ctx.R2;
			uint v1256 = 0u;
			uint v1257 = v1255 + v1256;
			ctx.C = v1257 < v1255;
			ctx.V = (int)((v1255 ^ v1257) & (v1256 ^ v1257)) < 0;
			ctx.R4 = v1257;
		L30:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
			// Common tail for the L26 outcomes. It reads the signed halfword at pointer+18, R1 =
			// 18 being the offset, and passes it to GetMonSpecies. The result goes as R1 to
			// strcpy, with R0 = 33742744.
			ctx.R0 = Loads.Word(ctx.R4, 1581276736u);
			uint v1259 = 18u;
			ctx.N = (int)v1259 < 0;
			ctx.Z = v1259 == 0;
			ctx.R1 = v1259;
			ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4224252872u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357509u;
			Funcs.GetMonSpecies(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357508)) return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
			uint v1260 = ctx.R0;
			uint v1261 = 0u;
			uint v1262 = v1260 + v1261;
			ctx.N = (int)v1262 < 0;
			ctx.Z = v1262 == 0;
			ctx.C = v1262 < v1260;
			ctx.V = (int)((v1260 ^ v1262) & (v1261 ^ v1262)) < 0;
			ctx.R1 = v1262;
			ctx.R0 = 33742744u;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357517u;
			Funcs.strcpy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357516)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
			// Writes the friend area name for the byte at offset 16 into 33744424, then uses
			// column 56 and finishes through L34.
			ctx.R0 = 33744424u;
			ctx.R1 = Loads.Word(ctx.R4, 570434048u);
			ctx.R1 = Memory.Read8(ctx.R1 + 16, 4033933424u);
			uint v1263 = 0u;
			ctx.N = (int)v1263 < 0;
			ctx.Z = v1263 == 0;
			ctx.R2 = v1263;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357529u;
			Funcs.WriteFriendAreaName(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357528)) return;
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
			ctx.R2 = 135100836u;
			ctx.R3 = Loads.Word(ctx.R4, 8913032u);
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 56;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L31:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 21u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 60;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L32:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 21u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 64;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L34;
		L33:
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 21u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 68;
		L34:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 2);
			// Shared finish. R0 is the table word at row + column, and R3 becomes pointer+204 only
			// to load R2 from there. L35 then sets R3 = 269, and L36 sets R1 = 0 before
			// CreateDialogueBoxAndPortrait.
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
			uint v1265 = ctx.R3;
			uint v1266 = 204u;
			uint v1267 = v1265 + v1266;
			ctx.C = v1267 < v1265;
			ctx.V = (int)((v1265 ^ v1267) & (v1266 ^ v1267)) < 0;
			ctx.R3 = v1267;
			ctx.R2 = Loads.Word(ctx.R3, 553656576u);
		L35:
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
			ctx.R3 = 269u;
		L36:
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			uint v1269 = 0u;
			ctx.N = (int)v1269 < 0;
			ctx.Z = v1269 == 0;
			ctx.R1 = v1269;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357643u;
			Funcs.CreateDialogueBoxAndPortrait(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357642)) return;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto cond_230;
		L37:
			Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 4, 3, 3);
			// Repeats the L34 to L36 sequence inline for state 21 and column 72. After the call it
			// falls through into cond_230 instead of jumping there.
			ctx.R3 = Loads.Word(ctx.R4, 1620598936u);
			ctx.R0 = 21u;
			Memory.Write32(ctx.R3 + 8, ctx.R0);
			ctx.R2 = 135100836u;
			ctx.R1 = Loads.Word(ctx.R3, 406853696u);
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 4;
			ctx.R2 = ctx.R2 + 72;
			ctx.R0 = ctx.R0 + ctx.R2;
			ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
			uint v1271 = ctx.R3;
			uint v1272 = 204u;
			uint v1273 = v1271 + v1272;
			ctx.C = v1273 < v1271;
			ctx.V = (int)((v1271 ^ v1273) & (v1272 ^ v1273)) < 0;
			ctx.R3 = v1273;
			ctx.R2 = Loads.Word(ctx.R3, 553656576u);
			ctx.R3 = 269u;
			uint v1275 = 0u;
			ctx.N = (int)v1275 < 0;
			ctx.Z = v1275 == 0;
			ctx.R1 = v1275;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134357687u;
			Funcs.CreateDialogueBoxAndPortrait(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134357686)) return;
		cond_230:
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Releases the 32-byte local area and pops the saved R4. It then pops the saved return
			// address into R0 rather than R14, so R0 ends up holding that address.
			ctx.R13 = ctx.R13 + 32u;
			uint v1277 = ctx.R13;
			uint v1278 = v1277;
			ctx.R4 = Memory.Read32(v1278, 1191200512u);
			ctx.R13 = v1277 + 4;
			uint v1279 = ctx.R13;
			uint v1280 = v1279;
			ctx.R0 = Memory.Read32(v1280, 0u);
			ctx.R13 = v1279 + 4;
			uint v1281 = ctx.R0;
			// Jump timing takes the target together with a flag for its bit 0.
			Scheduler.Cycles += CPUTiming.JumpCycles(v1281, (v1281 & 1) != 0);
			// If the popped address, with bit 0 cleared, equals the entry R14, the method simply
			// returns. Otherwise a target within 1210 bytes from 134356494 throws JumpError, and
			// any other target goes to IndirectJump. The unsigned subtraction wraps for lower
			// addresses: 134356000 - 134356494 becomes a value near 2^32 and fails the test, while
			// 134357703 gives 1209 and is caught.
			if ((v1281 & ~1u) != v1145) {
				if ((v1281 & ~1u) - 134356494u < 1210u) throw Recomp.JumpError("UpdateWigglytuffDialogue", 134357692, v1281);
				LibRecomp.Recomp.IndirectJump(ctx,v1281);
			}
		}
	}
}
