/*
 * Two routines that emulate guest CPU code on a RecompContext. Each one charges cycles to
 * Scheduler and handles pending events once the count reaches NextEvent. It then saves the link
 * register on the emulated stack in Memory, works on registers and condition flags, pops a return
 * address and leaves through it. sub_807EF48 reads words behind a base pointer and returns 0 or 1
 * in R0. sub_807EF84 calls sub_807EFFC and sub_807F19C with argument 1, then uses that result and
 * a tile flag to choose between showing a message and calling sub_807F33C.
 */
using System;
using System.Buffers.Binary;
using System.Runtime;

using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
	public static partial class Funcs
	{
		public static partial class Original
		{
		/// <summary>
		/// Returns R0 = 1 when the word at base+1684 minus the word at base+1676 is above zero as a
		/// signed value, or when the word at base+1680 is nonzero; otherwise it returns 0. Example:
		/// words 10 and 7 give 3, so it returns 1 without reading base+1680; words 7 and 7 with 0
		/// at base+1680 return 0.
		/// </summary>
		public static void sub_807EF48(RecompContext ctx)
		{
			// Entry link value with bit 0 cleared; the closing jump is skipped when the popped
			// address equals it.
			uint addr = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 3, 4, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			Memory.Write32(ctx.R13 - 4, ctx.R14);
			ctx.R13 = (uint)((ctx.R13 - 4));
			ctx.R0 = (uint)(33797144);
			// R2 keeps this base pointer for both reads below and for the base+1680 read in the
			// else branch.
			ctx.R2 = (uint)(Loads.Word((ctx.R0 + 0), 407902288));
			ctx.R1 = (uint)(1684);
			ctx.R0 = (uint)(ctx.R2 + ctx.R1);
			ctx.R3 = (uint)(1676);
			ctx.R1 = (uint)(ctx.R2 + ctx.R3);
			ctx.R0 = (uint)(Loads.Word((ctx.R0 + 0), 440408640));
			ctx.R1 = (uint)(Loads.Word((ctx.R1 + 0), 671098880));
			ctx.R0 = (uint)(ctx.R0 - ctx.R1);
			{uint lhs = ctx.R0; uint rhs = 0; uint diff = lhs - rhs;
			// Comparing with zero always leaves C set and V clear, so the test below only needs a
			// nonzero result with the sign bit clear.
			ctx.N = (int)(diff) < 0;
			ctx.Z = diff == 0x0;
			ctx.C = lhs >= rhs;
			ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;}
			bool returnsZero = false;
			// Signed greater-than goes straight to the shared tail, which returns 1.
			if (!ctx.Z && (ctx.N == ctx.V)){
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);}
			else{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
				ctx.R1 = (uint)(210);
				// 210 shifted left by 3 is 1680, the word between the two offsets read above.
				ctx.R1 = (uint)((ctx.R1) << ((int)(3)));
				ctx.R0 = (uint)(ctx.R2 + ctx.R1);
				ctx.R0 = (uint)(Loads.Word((ctx.R0 + 0), 3506950407));
				{uint lhs = ctx.R0; uint rhs = 0; uint diff = lhs - rhs;
				ctx.Z = diff == 0x0;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;}
				if (!ctx.Z){
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);}
				else{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.R0 = (uint)(0);
					ctx.N = (int)(ctx.R0) < 0;
					ctx.Z = ctx.R0 == 0x0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// Tells the shared tail not to overwrite R0 with 1.
					returnsZero = true;
				}
			}
			if (!returnsZero){
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				ctx.R0 = (uint)(1);
				ctx.N = (int)(ctx.R0) < 0;
				ctx.Z = ctx.R0 == 0x0;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			ctx.R1 = (uint)Memory.Read32(ctx.R13, 0);
			ctx.R13 = (uint)((ctx.R13 + 4));
			uint dest = (uint)ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
			// A destination within 56 bytes from 0x807ef4a lies inside this routine and raises
			// JumpError; any other differing address goes through IndirectJump.
			if ((dest & 0xFFFFFFFE) != addr) {if ((dest & 0xFFFFFFFE) - 0x807ef4aU < 56) throw Recomp.JumpError("sub_807EF48", 0x807ef80, dest); Recomp.IndirectJump(ctx, dest);}
		}

		/// <summary>
		/// Reserves a 4-byte local word and calls sub_807EFFC and then sub_807F19C with R0 = 1,
		/// keeping the second result in R4. A zero result shows the message whose pointer is at
		/// 135259632. Otherwise the tile halfword under the leader is tested: with bit 0x20 clear
		/// it calls sub_807F33C; with it set it shows the message at 135259708, unless R4 is 2.
		/// </summary>
		public static void sub_807EF84(RecompContext ctx)
		{
			uint addr = (uint)(ctx.R14 & 0xFFFFFFFE);
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 1, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
				Recomp.HandleEvents(ctx);
			// Pushes R4 and R14 as two consecutive words, and the SequentialSaving amount is taken
			// back from the charged cycles.
			uint saveAddr = (uint)(ctx.R13 - 8);
			Memory.Write32(saveAddr + 0, ctx.R4);
			Memory.Write32(saveAddr + 4, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddr, 2);
			ctx.R13 = (uint)(ctx.R13 - 8);
			ctx.R13 = (uint)((ctx.R13 - 4));
			ctx.R1 = (uint)(0xFFFF0000);
			// Reads the freshly reserved local slot, so its top byte keeps whatever the slot
			// already held.
			ctx.R0 = (uint)(Loads.Word((ctx.R13 + 0), 566108606));
			ctx.R0 = (uint)(ctx.R0 & ctx.R1);
			ctx.R1 = (uint)(190);
			{uint shifted = ctx.R1 << 1; ctx.C = (ctx.R1 & 0x80000000) != 0; ctx.R1 = shifted;}
			// 190 shifted left once is 380, which the OR places into the cleared low half.
			ctx.R0 = (uint)(ctx.R0 | ctx.R1);
			ctx.R1 = (uint)(0xFF00FFFF);
			// Example: an old word 0xAABBCCDD becomes 0xAABB017C and then 0xAA00017C.
			ctx.R0 = (uint)(ctx.R0 & ctx.R1);
			Memory.Write32(ctx.R13 + 0, ctx.R0);
			ctx.R0 = (uint)(1);
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0x0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// After the call, an unwinding stack makes this method return at once unless
			// TryResumeAt accepts this address with bit 0 cleared; every later call follows the
			// same pattern.
			ctx.R14 = (uint)(134737825);
			Funcs.sub_807EFFC(ctx);
			if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737824)){ return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = (uint)(1);
			ctx.N = (int)(ctx.R0) < 0;
			ctx.Z = ctx.R0 == 0x0;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = (uint)(134737831);
			Funcs.sub_807F19C(ctx);
			if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737830)){ return; }
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// R4 carries the result across the later calls so it can still be compared with 2.
			ctx.R4 = (uint)(ctx.R0);
			{uint lhs = ctx.R4; uint rhs = 0; uint diff = lhs - rhs;
			ctx.N = (int)(diff) < 0;
			ctx.Z = diff == 0x0;
			ctx.C = lhs >= rhs;
			ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;}
			if (ctx.Z){
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
				ctx.R0 = (uint)(135259632);
				ctx.R1 = (uint)Loads.Word(ctx.R0, 570499585);
				// R0 points at the local word built above, passed along with the message pointer
				// in R1 and R2 = 1.
				ctx.R0 = (uint)(ctx.R13);
				ctx.R2 = (uint)(1);
				ctx.N = (int)(ctx.R2) < 0;
				ctx.Z = ctx.R2 == 0x0;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (uint)(134737903);
				Funcs.DisplayDungeonMessage_Async(ctx);
				if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737902)){ return; }
			}
			else{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (uint)(134737841);
				Funcs.GetLeader(ctx);
				if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737840)){ return; }
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = (uint)(134737845);
				// R0 returned by GetLeader is passed on unchanged as the argument.
				Funcs.GetTileAtEntitySafe(ctx);
				if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737844)){ return; }
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				ctx.R1 = (uint)Loads.Halfword(ctx.R0, 1074282504);
				ctx.R0 = (uint)(32);
				ctx.R0 = (uint)(ctx.R0 & ctx.R1);
				{uint lhs = ctx.R0; uint rhs = 0; uint diff = lhs - rhs;
				ctx.N = (int)(diff) < 0;
				ctx.Z = diff == 0x0;
				ctx.C = lhs >= rhs;
				ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;}
				if (ctx.Z){
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = (uint)(134737889);
					Funcs.sub_807F33C(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737888)){ return; }
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{uint lhs = ctx.R4; uint rhs = 2; uint diff = lhs - rhs;
					ctx.N = (int)(diff) < 0;
					ctx.Z = diff == 0x0;
					ctx.C = lhs >= rhs;
					ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;}
					// R4 equal to 2 falls through without showing a message.
					if (ctx.Z){
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
						ctx.R0 = (uint)(135259708);
						ctx.R1 = (uint)Loads.Word(ctx.R0, 570499585);
						ctx.R0 = (uint)(ctx.R13);
						ctx.R2 = (uint)(1);
						ctx.N = (int)(ctx.R2) < 0;
						ctx.Z = ctx.R2 == 0x0;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = (uint)(134737871);
						Funcs.DisplayDungeonMessage_Async(ctx);
						if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134737870)){ return; }
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// Releases the local word, restores R4, then pops the saved link value into R0 and
			// jumps through it.
			ctx.R13 = (uint)((ctx.R13 + 4));
			ctx.R4 = (uint)Memory.Read32(ctx.R13, 1191200512);
			ctx.R13 = (uint)((ctx.R13 + 4));
			ctx.R0 = (uint)Memory.Read32(ctx.R13, 0);
			ctx.R13 = (uint)((ctx.R13 + 4));
			uint dest = (uint)ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
			// Same check as in sub_807EF48, covering 118 bytes from 0x807ef86.
			if ((dest & 0xFFFFFFFE) != addr) {if ((dest & 0xFFFFFFFE) - 0x807ef86U < 118) throw Recomp.JumpError("sub_807EF84", 0x807eff4, dest); Recomp.IndirectJump(ctx, dest);}
		}
		}
	}
}
