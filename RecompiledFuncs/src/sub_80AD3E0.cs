/*
 * These routines run guest CPU code on a RecompContext. R0 holds an object's address, R1 and R2
 * hold pointers to two-word inputs or outputs, and R0 carries results back. Each object stores
 * half-extents at +20/+24 and min/max bounds at +40..+52, set by CallbackEffectSetPositionBounds.
 * A box (left, top, right, bottom) lives at +292..+304: CallbackEffectSetHitboxPos builds it,
 * sub_80AD3E0 rebuilds it only if it fits the bounds, sub_80AD430 shifts and pins it, and
 * CallbackEffectGetHitboxCenter reads it back. Every routine charges cycles to Cycles and runs due
 * scheduler events before its body.
 */
using LibRecomp;
using System;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs
{
	public static partial class Funcs
	{
		public static partial class Original
		{
			/// <summary>
			/// Builds a candidate box from the point at R1 and the half-extents at obj+20/+24. It
			/// stores the box at obj+292..+304 and returns 0 only when the box lies inside the
			/// bounds at obj+40..+52. Otherwise it returns 1 and leaves the stored box as it was.
			/// </summary>
			public static void sub_80AD3E0(RecompContext ctx)
			{
				// Holds the return address with its Thumb bit cleared, so the epilogue can tell a
				// plain return from a jump elsewhere.
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 5 + ROMFetch(4, 1, 4, 2, 3);
				// Pending scheduler events are handled before any guest memory is touched, so
				// their effects are visible to the body.
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				// Pushes R4-R7 and LR as five consecutive words, so the emulated stack grows down
				// by 20 bytes; the epilogue pops them in the same order.
				uint __SP = ctx.R13;
				uint __newSP = __SP - 20U;
				Write32(__newSP, ctx.R4);
				Write32(__newSP + 4U, ctx.R5);
				Write32(__newSP + 8U, ctx.R6);
				Write32(__newSP + 12U, ctx.R7);
				Write32(__newSP + 16U, ctx.R14);
				Cycles -= SequentialSaving(__newSP, 5);
				ctx.R13 = __SP - 20U;
				// R12 keeps the object pointer, because R0 and R1 are reused as scratch below.
				ctx.R12 = ctx.R0;
				ctx.R3 = Word(ctx.R1, 446569118U);
				ctx.R2 = Word(ctx.R0 + 20U, 1749641289U);
				// R6/R4 become left/right as x minus/plus the half-width at +20, and R7/R5 become
				// top/bottom from y and +24. For example, x=100 and half-width 8 give left 92 and
				// right 108.
				ctx.R6 = ctx.R3 - ctx.R2;
				ctx.R1 = Word(ctx.R1 + 4U, 437197327U);
				ctx.R0 = Word(ctx.R0 + 24U, 412883100U);
				ctx.R7 = ctx.R1 - ctx.R0;
				ctx.R4 = ctx.R3 + ctx.R2;
				ctx.R5 = ctx.R1 + ctx.R0;
				ctx.R1 = ctx.R12;
				// Four signed bound checks follow. N != V after a subtraction means op1 < op2 as
				// signed integers; for example, R6=-5 against 0 gives N=1, V=0, so it counts as
				// less.
				ctx.R0 = Word(ctx.R1 + 40U, 3674790664U);
				{ uint __op1 = ctx.R6; uint __op2 = ctx.R0; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.C = __op1 >= __op2; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				// A left edge below the minimum x at +40 fails at once.
				if (ctx.N != ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_3;
				}
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R1 + 48U, 3657816581U);
				{ uint __op1 = ctx.R4; uint __op2 = ctx.R0; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.C = __op1 >= __op2; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				// A right edge that reaches or passes the maximum x at +48 fails, so the right
				// edge must be strictly less than the maximum.
				if (ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_3;
				}
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R1 + 44U, 3674397442U);
				{ uint __op1 = ctx.R7; uint __op2 = ctx.R0; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.C = __op1 >= __op2; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				// A top edge below the minimum y at +44 fails.
				if (ctx.N != ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_3;
				}
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R1 + 52U, 3674331905U);
				{ uint __op1 = ctx.R5; uint __op2 = ctx.R0; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.C = __op1 >= __op2; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				// Only a bottom edge strictly below the maximum y at +52 reaches the store path;
				// any other result falls into the failure block.
				if (ctx.N != ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_2;
				}
				// Failure path: returns 1 without writing the box.
				L_3:;
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				{ uint __v = 1U; ctx.N = unchecked((int)__v) < 0; ctx.Z = __v == 0U; ctx.R0 = __v; }
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_1;
				// Success path: 146<<1 = 292, so left and top go to +292/+296, then 150<<1 = 300
				// puts right and bottom at +300/+304, and the result is 0.
				L_2:;
				Cycles += ROMFetch(5, 2, 2, 2, 0);
				ctx.R0 = 146U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R0 = ctx.R0 + ctx.R12;
				Write32(ctx.R0, ctx.R6);
				Write32(ctx.R0 + 4U, ctx.R7);
				ctx.R0 = 150U;
				{ uint __r = ctx.R0 << 1; ctx.C = (ctx.R0 & 0x80000000U) != 0U; ctx.R0 = __r; }
				ctx.R0 = ctx.R0 + ctx.R12;
				Write32(ctx.R0, ctx.R4);
				Write32(ctx.R0 + 4U, ctx.R5);
				{ uint __v = 0U; ctx.N = unchecked((int)__v) < 0; ctx.Z = __v == 0U; ctx.R0 = __v; }
				// Shared epilogue: restores R4-R7, then pops the saved LR into R1 as the return
				// target.
				L_1:;
				Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
				uint __SP1 = ctx.R13;
				uint __restoreSP = __SP1;
				ctx.R4 = Read32(__restoreSP, 1191724808U);
				ctx.R5 = Read32(__restoreSP + 4U, 1191724808U);
				ctx.R6 = Read32(__restoreSP + 8U, 1191724808U);
				ctx.R7 = Read32(__restoreSP + 12U, 1191724808U);
				Cycles -= SequentialSaving(__restoreSP, 4);
				ctx.R13 = __SP1 + 16U;
				uint __SP2 = ctx.R13;
				uint __restoreSP1 = __SP2;
				ctx.R1 = Read32(__restoreSP1, 0U);
				ctx.R13 = __SP2 + 4U;
				uint __target = ctx.R1;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				// A target equal to the entry LR is a normal return to the caller. A target inside
				// this routine's own address range raises JumpError. Any other target is
				// dispatched through IndirectJump.
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927330u < 76u) { throw JumpError(nameof(sub_80AD3E0), 134927404u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			
			/// <summary>
			/// Moves the stored box by the delta pair at R1 and then clamps it on each axis. If an
			/// edge crosses a bound, the box is pinned to that bound and its span is rebuilt from
			/// the size at +12 (x) or +16 (y). It always returns 0.
			/// </summary>
			public static void sub_80AD430(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 7 + ROMFetch(14, 1, 6, 2, 5);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				uint __SP = ctx.R13;
				uint __newSP = __SP - 16U;
				Write32(__newSP, ctx.R4);
				Write32(__newSP + 4U, ctx.R5);
				Write32(__newSP + 8U, ctx.R6);
				Write32(__newSP + 12U, ctx.R14);
				Cycles -= SequentialSaving(__newSP, 4);
				ctx.R13 = __SP - 16U;
				ctx.R12 = ctx.R0;
				// Shifted edges: R5=left+dx, R6=top+dy, R3=right+dx, R4=bottom+dy, read from +292,
				// +296, +300 and +304.
				ctx.R0 = 146U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R0 = ctx.R0 + ctx.R12;
				ctx.R0 = Word(ctx.R0, 411375749U);
				ctx.R2 = Word(ctx.R1, 546578580U);
				ctx.R5 = ctx.R0 + ctx.R2;
				ctx.R0 = 148U;
				ctx.R0 = ctx.R0 << 1;
				
				ctx.R0 = ctx.R0 + ctx.R12;
				ctx.R0 = Word(ctx.R0, 407246918U);
				ctx.R1 = Word(ctx.R1 + 4U, 546709654U);
				ctx.R6 = ctx.R0 + ctx.R1;
				ctx.R0 = 150U;
				ctx.R0 = ctx.R0 << 1;
				
				ctx.R0 = ctx.R0 + ctx.R12;
				ctx.R0 = Word(ctx.R0, 546840728U);
				ctx.R3 = ctx.R0 + ctx.R2;
				ctx.R0 = 152U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R0 = ctx.R0 + ctx.R12;
				ctx.R0 = Word(ctx.R0, 1180714592U);
				ctx.R4 = ctx.R0 + ctx.R1;
				ctx.R0 = ctx.R12;
				// If the shifted left edge is below the minimum x at +40, the box is pinned there.
				// Example: left 10, dx -15, min 0, width 20 gives left 0 and right 20.
				ctx.R1 = Word(ctx.R0 + 40U, 3657685507U);
				{ uint __op1 = ctx.R5; uint __op2 = ctx.R1; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				if (ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_4;
				}
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				ctx.R5 = ctx.R1;
				ctx.R0 = Word(ctx.R0 + 12U, 3758546950U);
				ctx.R3 = ctx.R1 + ctx.R0;
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_3;
				// Otherwise a right edge at or past the maximum x at +48 sets right to that
				// maximum and left to the maximum minus the width at +12.
				L_4:;
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				ctx.R2 = ctx.R12;
				ctx.R1 = Word(ctx.R2 + 48U, 3674397442U);
				{ uint __op1 = ctx.R3; uint __op2 = ctx.R1; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				if (ctx.N != ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_3;
				}
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R2 + 12U, 470490123U);
				ctx.R5 = ctx.R1 - ctx.R0;
				ctx.R3 = ctx.R1;
				// The y axis repeats the x checks, using +44/+52 as bounds and +16 as the height.
				L_3:;
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				ctx.R0 = ctx.R12;
				ctx.R1 = Word(ctx.R0 + 44U, 3657685507U);
				{ uint __op1 = ctx.R6; uint __op2 = ctx.R1; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				if (ctx.N == ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_6;
				}
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				ctx.R6 = ctx.R1;
				ctx.R0 = Word(ctx.R0 + 16U, 3758546950U);
				{ uint __a = ctx.R1; uint __t = ctx.R0; uint __r = __a + __t; ctx.V = unchecked((int)((__a ^ __r) & (__t ^ __r))) < 0; ctx.R4 = __r; }
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_5;
				L_6:;
				Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
				ctx.R2 = ctx.R12;
				ctx.R1 = Word(ctx.R2 + 52U, 3674397442U);
				{ uint __op1 = ctx.R4; uint __op2 = ctx.R1; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				if (ctx.N != ctx.V)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_5;
				}
				// Max-y clamp: top becomes the bound minus the height, and bottom becomes the
				// bound itself, since the addition adds 0.
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Word(ctx.R2 + 16U, 470555660U);
				ctx.R6 = ctx.R1 - ctx.R0;
				{ uint __a = ctx.R1; uint __t = 0U; uint __r = __a + __t; ctx.V = unchecked((int)((__a ^ __r) & (__t ^ __r))) < 0; ctx.R4 = __r; }
				// The clamped edges are written back in the same layout that sub_80AD3E0 and
				// CallbackEffectSetHitboxPos use.
				L_5:;
				Cycles += 2 + ROMFetch(5, 2, 3, 3, 1);
				ctx.R0 = 146U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R0 = ctx.R0 + ctx.R12;
				Write32(ctx.R0, ctx.R5);
				Write32(ctx.R0 + 4U, ctx.R6);
				ctx.R0 = 150U;
				{ uint __r = ctx.R0 << 1; ctx.C = (ctx.R0 & 0x80000000U) != 0U; ctx.R0 = __r; }
				ctx.R0 = ctx.R0 + ctx.R12;
				Write32(ctx.R0, ctx.R3);
				Write32(ctx.R0 + 4U, ctx.R4);
				{ uint __v = 0U; ctx.N = unchecked((int)__v) < 0; ctx.Z = __v == 0U; ctx.R0 = __v; }
				uint __SP1 = ctx.R13;
				uint __restoreSP = __SP1;
				ctx.R4 = Read32(__restoreSP, 1191724808U);
				ctx.R5 = Read32(__restoreSP + 4U, 1191724808U);
				ctx.R6 = Read32(__restoreSP + 8U, 1191724808U);
				Cycles -= SequentialSaving(__restoreSP, 3);
				ctx.R13 = __SP1 + 12U;
				uint __SP2 = ctx.R13;
				uint __restoreSP1 = __SP2;
				ctx.R1 = Read32(__restoreSP1, 553918724U);
				ctx.R13 = __SP2 + 4U;
				uint __target = ctx.R1;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927410u < 134u) { throw JumpError(nameof(sub_80AD430), 134927542u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			/// <summary>
			/// Returns the signed 16-bit value at obj+4, sign-extended into R0.
			/// </summary>
			public static void CallbackEffectGetIndex(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				{ uint __v = 4U; ctx.N = unchecked((int)__v) < 0; ctx.Z = __v == 0U; ctx.R1 = __v; }
				ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0U);
				uint __target = ctx.R14;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927546u < 4u) { throw JumpError(nameof(CallbackEffectGetIndex), 134927548u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			
			/// <summary>
			/// Copies the two words at obj+12 and obj+16 into the pair at R1. sub_80AD430 uses
			/// these same words as the box width and height.
			/// </summary>
			public static void CallbackEffectGetSize(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 2 + ROMFetch(0, 0, 1, 3, 1);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				ctx.R2 = Word(ctx.R0 + 12U, 1611292682U);
				ctx.R3 = Word(ctx.R0 + 16U, 1615552587U);
				Write32(ctx.R1, ctx.R2);
				Write32(ctx.R1 + 4U, ctx.R3);
				uint __target = ctx.R14;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927554u < 8u) { throw JumpError(nameof(CallbackEffectGetSize), 134927560u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			
			/// <summary>
			/// Builds the box at +292..+304 around a position, using the half-extents at +20/+24.
			/// </summary>
			public static void CallbackEffectSetHitboxPos(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += ROMFetch(3, 1, 1, 0, 0);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				uint __SP = ctx.R13;
				uint __newSP = __SP - 8U;
				Write32(__newSP, ctx.R4);
				Write32(__newSP + 4U, ctx.R14);
				Cycles -= SequentialSaving(__newSP, 2);
				ctx.R13 = __SP - 8U;
				ctx.R3 = ctx.R0;
				ctx.R4 = ctx.R1;
				{ uint __v = ctx.R4; ctx.Z = __v == 0U; }
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_8;
				}
				// Position-pointer path: left=x-hw, right=x+hw, top=y-hh, bottom=y+hh. With x=50
				// and hw=6, that gives 44 and 56.
				Cycles += 6 + ROMFetch(9, 4, 8, 2, 4);
				ctx.R0 = 146U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R1 = Word(ctx.R4, 436738568U);
				ctx.R0 = Word(ctx.R3 + 20U, 1611685904U);
				ctx.R0 = ctx.R1 - ctx.R0;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 150U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 20U, 1611751441U);
				ctx.R1 = ctx.R1 + ctx.R0;
				Write32(ctx.R2, ctx.R1);
				ctx.R0 = 148U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R1 = Word(ctx.R4 + 4U, 436738568U);
				ctx.R0 = Word(ctx.R3 + 24U, 1611685904U);
				ctx.R0 = ctx.R1 - ctx.R0;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 152U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 24U, 1611751441U);
				{ uint __op1 = ctx.R1; uint __op2 = ctx.R0; uint __r = __op1 + __op2; ctx.N = unchecked((int)__r) < 0; ctx.Z = __r == 0U; ctx.C = __r < __op1; ctx.V = unchecked((int)((__op1 ^ __r) & (__op2 ^ __r))) < 0; ctx.R1 = __r; }
				Write32(ctx.R2, ctx.R1);
				Cycles += ROMFetch(1, 1, 0, 0, 0);
				goto L_2;
				L_8:;
				// Fallback path: builds the same four edges from the position at obj+32/+36.
				Cycles += 10 + ROMFetch(17, 5, 11, 5, 6);
				ctx.R0 = 146U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 32U, 440408640U);
				ctx.R1 = Word(ctx.R3 + 20U, 1611685904U);
				ctx.R0 = ctx.R0 - ctx.R1;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 150U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 32U, 406853696U);
				
				ctx.R1 = Word(ctx.R3 + 20U, 1611685904U);
				ctx.R0 = ctx.R0 + ctx.R1;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 148U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 36U, 440408640U);
				ctx.R1 = Word(ctx.R3 + 24U, 1611685904U);
				ctx.R0 = ctx.R0 - ctx.R1;
				Write32(ctx.R2, ctx.R0);
				ctx.R0 = 152U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R0 = Word(ctx.R3 + 36U, 406853696U);
				
				ctx.R1 = Word(ctx.R3 + 24U, 1611685904U);
				ctx.R0 = ctx.R0 + ctx.R1;
				Write32(ctx.R2, ctx.R0);
				// Both +308 (154<<1) and +312 are set to R4, which is zero on this path.
				ctx.R2 = 154U;
				ctx.R2 = ctx.R2 << 1;
				ctx.R1 = ctx.R3 + ctx.R2;
				ctx.R2 = ctx.R2 + 4U;
				ctx.R0 = ctx.R3 + ctx.R2;
				Write32(ctx.R0, ctx.R4);
				Write32(ctx.R1, ctx.R4);
				// Compares the signed byte at obj+28 with its copy at obj+288 (144<<1).
				ctx.R0 = 144U;
				ctx.R0 = ctx.R0 << 1;
				ctx.R2 = ctx.R3 + ctx.R0;
				ctx.R1 = (uint)(SByte)Read8(ctx.R2 + 0U, 1444435480U);
				ctx.R0 = (uint)(SByte)Read8(ctx.R3 + 28U, 3489976324U);
				{ uint __op1 = ctx.R1; uint __op2 = ctx.R0; uint __r = __op1 - __op2; ctx.N = unchecked((int)__r) < 0; ctx.Z = __r == 0U; ctx.C = __op1 >= __op2; ctx.V = unchecked((int)((__op1 ^ __op2) & (__op1 ^ __r))) < 0; }
				// If the two bytes differ, the byte at obj+316 (158<<1) is set to 1 before the
				// copy is refreshed.
				if (ctx.Z)
				{
					Cycles += ROMFetch(1, 1, 0, 0, 0);
					goto L_7;
				}
				Cycles += ROMFetch(4, 1, 0, 0, 0);
				ctx.R0 = 158U;
				ctx.R0 = ctx.R0 << 1;
				{ uint __a = ctx.R3; uint __t = ctx.R0; uint __r = __a + __t; ctx.C = __r < __a; ctx.V = unchecked((int)((__a ^ __r) & (__t ^ __r))) < 0; ctx.R1 = __r; }
				{ uint __v = 1U; ctx.N = unchecked((int)__v) < 0; ctx.Z = __v == 0U; ctx.R0 = __v; }
				Write8(ctx.R1, (byte)ctx.R0);
				// The copy at +288 is always updated from +28 on this path, so a later call sees
				// no change unless +28 changes again.
				L_7:;
				Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
				ctx.R0 = Read8(ctx.R3 + 28U, 3155213328U);
				Write8(ctx.R2, (byte)ctx.R0);
				L_2:;
				Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
				uint __SP1 = ctx.R13;
				uint __restoreSP = __SP1;
				ctx.R4 = Read32(__restoreSP, 1191200512U);
				ctx.R13 = __SP1 + 4U;
				uint __SP2 = ctx.R13;
				uint __restoreSP1 = __SP2;
				// LR is popped into R0 here and used as the return target, so R0 holds no result
				// on exit.
				ctx.R0 = Read32(__restoreSP1, 3037771024U);
				ctx.R13 = __SP2 + 4U;
				uint __target = ctx.R0;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927566u < 170u) { throw JumpError(nameof(CallbackEffectSetHitboxPos), 134927734u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			
			/// <summary>
			/// Stores the minimum pair from R1 at obj+40/+44 and the maximum pair from R2 at
			/// obj+48/+52. These are the bounds that sub_80AD3E0 and sub_80AD430 test against.
			/// </summary>
			public static void CallbackEffectSetPositionBounds(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 6 + ROMFetch(0, 1, 1, 10, 0);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				uint __SP = ctx.R13;
				uint __newSP = __SP - 8U;
				Write32(__newSP, ctx.R4);
				Write32(__newSP + 4U, ctx.R14);
				Cycles -= SequentialSaving(__newSP, 2);
				ctx.R13 = __SP - 8U;
				ctx.R3 = Word(ctx.R1, 1652777603U);
				ctx.R4 = Word(ctx.R1 + 4U, 1657037508U);
				Write32(ctx.R0 + 40U, ctx.R3);
				Write32(ctx.R0 + 44U, ctx.R4);
				ctx.R1 = Word(ctx.R2, 1661035265U);
				ctx.R2 = Word(ctx.R2 + 4U, 1665295170U);
				Write32(ctx.R0 + 48U, ctx.R1);
				Write32(ctx.R0 + 52U, ctx.R2);
				uint __SP1 = ctx.R13;
				uint __restoreSP = __SP1;
				ctx.R4 = Read32(__restoreSP, 1191200512U);
				ctx.R13 = __SP1 + 4U;
				uint __SP2 = ctx.R13;
				uint __restoreSP1 = __SP2;
				ctx.R0 = Read32(__restoreSP1, 469965827U);
				ctx.R13 = __SP2 + 4U;
				uint __target = ctx.R0;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927738u < 22u) { throw JumpError(nameof(CallbackEffectSetPositionBounds), 134927758u, __target); }
					IndirectJump(ctx, __target);
				}
			}
			
			/// <summary>
			/// Writes the box centre to the pair at R1: left plus the half-width at +20, then top
			/// plus the half-height at +24. This undoes the subtraction done when the box was
			/// built.
			/// </summary>
			public static void CallbackEffectGetHitboxCenter(RecompContext ctx)
			{
				uint __savedLR = ctx.R14 & ~1u;
				Cycles += 4 + ROMFetch(6, 2, 4, 2, 2);
				if (Cycles >= NextEvent)
				{
					HandleEvents(ctx);
				}
				ctx.R3 = ctx.R0;
				ctx.R2 = 146U;
				ctx.R2 = ctx.R2 << 1;
				ctx.R0 = ctx.R3 + ctx.R2;
				ctx.R0 = Word(ctx.R0, 411048064U);
				ctx.R2 = Word(ctx.R3 + 20U, 1611161608U);
				ctx.R0 = ctx.R0 + ctx.R2;
				Write32(ctx.R1, ctx.R0);
				ctx.R2 = 148U;
				ctx.R2 = ctx.R2 << 1;
				ctx.R0 = ctx.R3 + ctx.R2;
				ctx.R0 = Word(ctx.R0, 411048064U);
				ctx.R2 = Word(ctx.R3 + 24U, 1615355976U);
				{ uint __op1 = ctx.R0; uint __op2 = ctx.R2; uint __r = __op1 + __op2; ctx.N = unchecked((int)__r) < 0; ctx.Z = __r == 0U; ctx.C = __r < __op1; ctx.V = unchecked((int)((__op1 ^ __r) & (__op2 ^ __r))) < 0; ctx.R0 = __r; }
				Write32(ctx.R1 + 4U, ctx.R0);
				uint __target = ctx.R14;
				Cycles += JumpCycles(__target, (__target & 1U) != 0U);
				if ((__target & ~1U) != __savedLR)
				{
					if ((__target & ~1U) - 134927762u < 30u) { throw JumpError(nameof(CallbackEffectGetHitboxCenter), 134927790u, __target); }
					IndirectJump(ctx, __target);
				}
			}
		}
	}
}
