/*
 * Recompiled Thumb routines that build or refresh a fixed-layout record in emulated memory,
 * passing arguments and results through the RecompContext registers. CreateLevel1Pokemon fills the
 * record at R0 from a species in R1, a byte argument in R3, an optional name pointer in R2 and two
 * stack arguments. sub_808D0D8 re-derives the per-species fields of an existing record from the
 * species halfword already stored at its offset 8. Both store base HP at 0x16 and four stat bytes
 * at 0x18–0x1B, reset IQ skills at 0x20 and set moves from offset 44. Every step adds to the
 * shared Cycles counter, and HandleEvents runs when Cycles reaches NextEvent at entry or at a loop
 * head.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		// CreateLevel1Pokemon
		public static void CreateLevel1Pokemon(RecompContext ctx) {
			// The caller's return address with the Thumb bit cleared; the epilogue compares the
			// popped return address against it to choose between a plain return and an indirect
			// jump.
			var _saved_r14 = ctx.R14 & ~1u;
			Cycles += ROMFetch(17, 3, 3, 2);
			// --- Pushing R4, R5, R6, R7, R14 onto stack
			if (Cycles >= NextEvent) HandleEvents(ctx);
			// Emulates push {r4-r7, lr}: five words stored below SP with the lowest register at
			// the lowest address, so the epilogue pops them back in the same order.
			uint val = ((ctx.R13 - 20u) & ~0u);
			Write32(val + 0u, (uint)(ctx.R4 & ~0u));
			Write32(val + 4u, (uint)(ctx.R5 & ~0u));
			Write32(val + 8u, (uint)(ctx.R6 & ~0u));
			Write32(val + 12u, (uint)(ctx.R7 & ~0u));
			Write32(val + 16u, (uint)(ctx.R14 & ~0u));
			Cycles -= SequentialSaving(val, 5);
			ctx.R13 -= 20;
			// Thumb push takes only low registers and LR, so R8–R10 are copied into R5–R7 and
			// pushed as a second group; the epilogue reverses this through R3–R5.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			// --- Pushing R5, R6, R7 onto stack
			val = ((ctx.R13 - 12u) & ~0u);
			Write32(val + 0u, (uint)(ctx.R5 & ~0u));
			Write32(val + 4u, (uint)(ctx.R6 & ~0u));
			Write32(val + 8u, (uint)(ctx.R7 & ~0u));
			Cycles -= SequentialSaving(val, 3);
			ctx.R13 -= 12;
			// Reserves 0x14 bytes of local space, leaving SP 52 bytes below its entry value; this
			// is why the stack arguments are read later at SP+52 and SP+56.
			ctx.R13 = ((ctx.R13 - 0x14) & ~0u);
			// R7 holds the record pointer and R10 the name source pointer for the rest of the
			// method; both are callee-saved, so they survive the calls below.
			ctx.R7 = ctx.R0;
			ctx.R10 = ctx.R2;
			var _r3_old_0 = ctx.R3;
			var _r3_rhs_0 = 0u;
			var _r3_result_0 = (uint)(_r3_old_0 + _r3_rhs_0);
			ctx.V = (((int)_r3_old_0 ^ (int)_r3_result_0) & ((int)_r3_rhs_0 ^ (int)_r3_result_0)) < 0;
			ctx.R4 = _r3_result_0;
			// Sign-extends the low 16 bits of R1, so 0x0001FFFF becomes 0xFFFFFFFF; R9 keeps this
			// species value for every lookup below.
			ctx.R1 = (uint)((int)(ctx.R1 << 16) >> 16);
			ctx.R9 = ctx.R1;
			// Shifting left then right by 24 keeps only the low byte of the R3 argument,
			// zero-extended: 0x1234 becomes 0x34. InitBulkItem later receives this byte.
			ctx.R4 = ctx.R4 << 24;
			var _r4_old_1 = ctx.R4 >> 24;
			ctx.C = ((ctx.R4 & 0x800000u) != 0u);
			ctx.R4 = _r4_old_1;
			// R5 = 0, R8 = 0 and R6 = 1 are reused as constants for several fields, including
			// after calls, because these registers are callee-saved.
			ctx.R5 = 0u;
			ctx.R0 = 0u;
			ctx.R8 = ctx.R0;
			ctx.R0 = 1u;
			var _r6_rhs_3 = (uint)1u;
			ctx.N = (int)_r6_rhs_3 < 0;
			ctx.Z = _r6_rhs_3 == 0u;
			ctx.R6 = _r6_rhs_3;
			// Header: halfword 1 at offset 0, byte 0 at offset 2, byte 1 at offset 3.
			Write16(ctx.R7, (ushort)ctx.R6);
			Write8(ctx.R7 + 2u, (byte)ctx.R5);
			Write8(ctx.R7 + 3u, (byte)ctx.R0);
			ctx.R0 = ctx.R9;
			Cycles += ROMFetch(1, 1);
			// R14 gets the return address with the Thumb bit set, as BL would leave it; if the
			// runtime is unwinding after the call, TryResumeAt is asked about the even address,
			// and a false answer ends this method at once.
			ctx.R14 = 0x808D003u;
			Funcs.GetBaseHP(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D002u)) {
				return;
			}
			Cycles += ROMFetch(3, 1, 1);
			// Each getter returns in R0. HP goes to 0x16 as a halfword, and the stat getters,
			// called with 0 and then 1 as their second argument in R1, fill bytes 0x18–0x1B.
			Write16(ctx.R7 + 0x16, (ushort)ctx.R0);
			ctx.R0 = ctx.R9;
			var _r1_rhs_5 = (uint)0u;
			ctx.N = (int)_r1_rhs_5 < 0;
			ctx.Z = _r1_rhs_5 == 0u;
			ctx.R1 = _r1_rhs_5;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D00Du;
			Funcs.GetBaseOffensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D00Cu)) {
				return;
			}
			Cycles += ROMFetch(3, 1, 1);
			Write8(ctx.R7 + 0x18, (byte)ctx.R0);
			ctx.R0 = ctx.R9;
			var _r1_rhs_6 = (uint)1u;
			ctx.N = (int)_r1_rhs_6 < 0;
			ctx.Z = _r1_rhs_6 == 0u;
			ctx.R1 = _r1_rhs_6;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D017u;
			Funcs.GetBaseOffensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D016u)) {
				return;
			}
			Cycles += ROMFetch(3, 1, 1);
			Write8(ctx.R7 + 0x19, (byte)ctx.R0);
			ctx.R0 = ctx.R9;
			var _r1_rhs_7 = (uint)0u;
			ctx.N = (int)_r1_rhs_7 < 0;
			ctx.Z = _r1_rhs_7 == 0u;
			ctx.R1 = _r1_rhs_7;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D021u;
			Funcs.GetBaseDefensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D020u)) {
				return;
			}
			Cycles += ROMFetch(3, 1, 1);
			Write8(ctx.R7 + 0x1A, (byte)ctx.R0);
			ctx.R0 = ctx.R9;
			var _r1_rhs_8 = (uint)1u;
			ctx.N = (int)_r1_rhs_8 < 0;
			ctx.Z = _r1_rhs_8 == 0u;
			ctx.R1 = _r1_rhs_8;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D02Bu;
			Funcs.GetBaseDefensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D02Au)) {
				return;
			}
			Cycles += ROMFetch(4, 2, 2);
			Write8(ctx.R7 + 0x1B, (byte)ctx.R0);
			ctx.R1 = ctx.R9;
			// Species stored at offset 8; sub_808D0D8 reads it back from here.
			Write16(ctx.R7 + 8, (ushort)ctx.R1);
			ctx.R0 = ctx.R7;
			// InitBulkItem receives the record address plus 40 and the byte taken from R3.
			ctx.R0 = ctx.R0 + 40u;
			var _r4_old_13 = ctx.R4;
			var _r4_rhs_13 = 0u;
			var _r4_result_13 = (uint)(_r4_old_13 + _r4_rhs_13);
			ctx.N = (int)_r4_result_13 < 0;
			ctx.Z = _r4_result_13 == 0u;
			ctx.C = _r4_result_13 < _r4_old_13;
			ctx.V = (((int)_r4_old_13 ^ (int)_r4_result_13) & ((int)_r4_rhs_13 ^ (int)_r4_result_13)) < 0;
			ctx.R1 = _r4_result_13;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D03Bu;
			Funcs.InitBulkItem(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D03Au)) {
				return;
			}
			Cycles += 2 + ROMFetch(6, 2, 2, 6);
			// R8 still holds 0 from the prologue, so the word at 0x1C is zeroed; R5 = 0 and R6 = 1
			// fill offsets 36, 0xC, 0x10 and 0x14.
			ctx.R4 = ctx.R8;
			Write32(ctx.R7 + 0x1C, (uint)ctx.R4);
			ctx.R0 = ctx.R7;
			ctx.R0 = ctx.R0 + 36u;
			Write8(ctx.R0, (byte)ctx.R5);
			Write16(ctx.R7 + 0x14, (ushort)ctx.R6);
			// SP+52 is the first stack argument at entry; it is used as a pointer, and the word it
			// points to is copied to offset 4.
			ctx.R1 = Word(ctx.R13 + 52u, 1618501752u);
			ctx.R0 = Word(ctx.R1, 1933407037u);
			Write32(ctx.R7 + 4, (uint)ctx.R0);
			Write8(ctx.R7 + 0xC, (byte)ctx.R5);
			Write8(ctx.R7 + 0x10, (byte)ctx.R5);
			// SetDefaultIQSkills gets the address of offset 0x20 and 0 as its second argument.
			ctx.R0 = ctx.R7;
			var _r0_old_25 = ctx.R0;
			var _r0_rhs_25 = 0x20u;
			var _r0_result_25 = (uint)(_r0_old_25 + _r0_rhs_25);
			ctx.C = _r0_result_25 < _r0_old_25;
			ctx.V = (((int)_r0_old_25 ^ (int)_r0_result_25) & ((int)_r0_rhs_25 ^ (int)_r0_result_25)) < 0;
			ctx.R0 = _r0_result_25;
			var _r1_rhs_26 = (uint)0u;
			ctx.N = (int)_r1_rhs_26 < 0;
			ctx.Z = _r1_rhs_26 == 0u;
			ctx.R1 = _r1_rhs_26;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D05Bu;
			Funcs.SetDefaultIQSkills(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D05Au)) {
				return;
			}
			Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
			// SP+56 is the second stack argument, a pointer to halfword move IDs; when it is zero,
			// InitializeLevel1MovesBySpecies chooses the moves from the species instead.
			ctx.R4 = Word(ctx.R13 + 56u, 3491090453u);
			var _r4_rhs_21 = 0u;
			ctx.Z = ctx.R4 == _r4_rhs_21;
			if (ctx.Z) {
				Cycles += ROMFetch(1, 1);
				Cycles += ROMFetch(5);
				ctx.R0 = ctx.R7;
				var _r0_old_30 = ctx.R0;
				var _r0_rhs_30 = 44u;
				var _r0_result_30 = (uint)(_r0_old_30 + _r0_rhs_30);
				ctx.N = (int)_r0_result_30 < 0;
				ctx.Z = _r0_result_30 == 0u;
				ctx.C = _r0_result_30 < _r0_old_30;
				ctx.V = (((int)_r0_old_30 ^ (int)_r0_result_30) & ((int)_r0_rhs_30 ^ (int)_r0_result_30)) < 0;
				ctx.R0 = _r0_result_30;
				ctx.R1 = ctx.R9;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x808D097u;
				Funcs.InitializeLevel1MovesBySpecies(ctx);
				if (IsUnwinding && !TryResumeAt(0x808D096u)) {
					return;
				}
				Cycles += ROMFetch(2);
				// Both branches leave R8 pointing at offset 76, the name field, just past four
				// 8-byte move slots starting at 44.
				ctx.R7 = ctx.R7 + 76u;
				ctx.R8 = ctx.R7;
			} else {
				Cycles += ROMFetch(7);
				ctx.R0 = 76u;
				ctx.R0 = ctx.R0 + ctx.R7;
				ctx.R8 = ctx.R0;
				ctx.R5 = ctx.R4;
				ctx.R4 = ctx.R7;
				ctx.R4 = ctx.R4 + 44u;
				// R6 counts down from 3 and the loop exits once it turns negative, so four IDs are
				// read: 3→2→1→0→-1, breaking on -1. R5 steps 2 bytes through the source and R4
				// steps 8 bytes through the slots.
				ctx.R6 = 3u;
				while (true) {
					Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					ctx.R0 = (uint)Halfword(ctx.R5, 3489976324u);
					var _r0_rhs_23 = 0u;
					ctx.Z = ctx.R0 == _r0_rhs_23;
					// A zero ID stores byte 0 (R0 is zero) in the slot's first byte; a nonzero ID
					// goes to InitZeroedPPPokemonMove with the slot address and the ID.
					if (ctx.Z) {
						Cycles += ROMFetch(1, 1);
						Cycles += ROMFetch(0, 1);
						Write8(ctx.R4, (byte)ctx.R0);
					} else {
						Cycles += ROMFetch(4);
						ctx.R1 = ctx.R0;
						var _r4_old_24 = ctx.R4;
						var _r4_rhs_24 = 0u;
						var _r4_result_24 = (uint)(_r4_old_24 + _r4_rhs_24);
						ctx.N = (int)_r4_result_24 < 0;
						ctx.Z = _r4_result_24 == 0u;
						ctx.C = _r4_result_24 < _r4_old_24;
						ctx.V = (((int)_r4_old_24 ^ (int)_r4_result_24) & ((int)_r4_rhs_24 ^ (int)_r4_result_24)) < 0;
						ctx.R0 = _r4_result_24;
						Cycles += ROMFetch(1, 1);
						ctx.R14 = 0x808D07Du;
						Funcs.InitZeroedPPPokemonMove(ctx);
						if (IsUnwinding && !TryResumeAt(0x808D07Cu)) {
							return;
						}
						Cycles += ROMFetch(1);
						Cycles += ROMFetch(1, 1);
					}
					Cycles += ROMFetch(5);
					ctx.R5 = ctx.R5 + 2u;
					ctx.R4 = ctx.R4 + 8u;
					ctx.R6 = ctx.R6 - 1u;
					var _r6_old_28 = ctx.R6;
					var _r6_rhs_28 = 0u;
					var _r6_result_28 = (uint)(_r6_old_28 - _r6_rhs_28);
					ctx.N = (int)_r6_result_28 < 0;
					ctx.V = (((int)_r6_old_28 ^ (int)_r6_rhs_28) & ((int)_r6_old_28 ^ (int)_r6_result_28)) < 0;
					// N != V is the signed "below zero" test after comparing R6 with 0.
					if (ctx.N != ctx.V) {
						break;
					}
					Cycles += ROMFetch(1, 1);
				}
				Cycles += ROMFetch(1);
				Cycles += ROMFetch(1, 1);
			}
			Cycles += ROMFetch(3);
			ctx.R1 = ctx.R10;
			var _r1_old_32 = ctx.R1;
			var _r1_rhs_32 = 0u;
			var _r1_result_32 = (uint)(_r1_old_32 - _r1_rhs_32);
			ctx.N = (int)_r1_result_32 < 0;
			ctx.Z = _r1_result_32 == 0u;
			ctx.C = _r1_old_32 >= _r1_rhs_32;
			ctx.V = (((int)_r1_old_32 ^ (int)_r1_rhs_32) & ((int)_r1_old_32 ^ (int)_r1_result_32)) < 0;
			// A non-null name pointer in R2 is copied byte for byte; a null one falls back to the
			// species' default name.
			if (!ctx.Z) {
				Cycles += ROMFetch(1, 1);
				Cycles += ROMFetch(2);
				ctx.R2 = 0;
				ctx.R3 = ctx.R8;
				// Copies exactly 10 bytes, indices 0–9, because the break test is signed R2 > 9,
				// first true at 10. No terminator is checked, so the source must have 10 readable
				// bytes.
				while (true) {
					Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					ctx.R0 = (uint)(ctx.R3 + ctx.R2);
					ctx.R4 = ctx.R10;
					ctx.R1 = ctx.R4 + ctx.R2;
					ctx.R1 = Read8(ctx.R1, 838939137u);
					Write8(ctx.R0, (byte)ctx.R1);
					ctx.R2 = ctx.R2 + 1u;
					var _r2_old_38 = ctx.R2;
					var _r2_rhs_38 = 9u;
					var _r2_result_38 = (uint)(_r2_old_38 - _r2_rhs_38);
					ctx.N = (int)_r2_result_38 < 0;
					ctx.Z = _r2_result_38 == 0u;
					ctx.C = _r2_old_38 >= _r2_rhs_38;
					ctx.V = (((int)_r2_old_38 ^ (int)_r2_rhs_38) & ((int)_r2_old_38 ^ (int)_r2_result_38)) < 0;
					if (!ctx.Z && ctx.N == ctx.V) {
						break;
					}
					Cycles += ROMFetch(1, 1);
				}
			} else {
				// CopyMonsterNameToBuffer writes into the 0x14-byte local area at SP, and
				// BoundedCopyStringtoBuffer then copies from there into the name field with a
				// limit of 10 in R2.
				Cycles += ROMFetch(4);
				ctx.R0 = ctx.R13;
				ctx.R1 = ctx.R9;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x808D0A9u;
				Funcs.CopyMonsterNameToBuffer(ctx);
				if (IsUnwinding && !TryResumeAt(0x808D0A8u)) {
					return;
				}
				Cycles += ROMFetch(5);
				ctx.R0 = ctx.R8;
				ctx.R1 = ctx.R13;
				var _r2_rhs_35 = 10u;
				ctx.N = (int)_r2_rhs_35 < 0;
				ctx.Z = _r2_rhs_35 == 0u;
				ctx.R2 = _r2_rhs_35;
				Cycles += ROMFetch(1, 1);
				ctx.R14 = 0x808D0B3u;
				Funcs.BoundedCopyStringtoBuffer(ctx);
				if (IsUnwinding && !TryResumeAt(0x808D0B2u)) {
					return;
				}
				Cycles += ROMFetch(1);
				Cycles += ROMFetch(1, 1);
			}
			Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
			// Frees the local area, restores R8–R10 by popping through R3–R5, then pops R4–R7 in
			// the order they were pushed.
			ctx.R13 = ctx.R13 + 20u;
			var _tmp_sp_0 = ctx.R13;
			var _sp_reglist_0 = (uint)_tmp_sp_0;
			ctx.R3 = Read32(_sp_reglist_0, 1184974497u);
			ctx.R4 = Read32(_sp_reglist_0 + 4, 1184974497u);
			ctx.R5 = Read32(_sp_reglist_0 + 8, 1184974497u);
			Cycles -= SequentialSaving(_sp_reglist_0, 3);
			ctx.R13 = _tmp_sp_0 + 12;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			var _tmp_sp_1 = ctx.R13;
			var _sp_reglist_1 = (uint)_tmp_sp_1;
			ctx.R4 = Read32(_sp_reglist_1, 1191200512u);
			ctx.R5 = Read32(_sp_reglist_1 + 4, 1191200512u);
			ctx.R6 = Read32(_sp_reglist_1 + 8, 1191200512u);
			ctx.R7 = Read32(_sp_reglist_1 + 12, 1191200512u);
			Cycles -= SequentialSaving(_sp_reglist_1, 4);
			ctx.R13 = _tmp_sp_1 + 16;
			var _tmp_sp_2 = ctx.R13;
			var _sp_reglist_2 = (uint)_tmp_sp_2;
			// Pops the saved LR into R0. If it matches the address saved at entry the method
			// returns; a target inside this function's own address range raises JumpError; any
			// other target goes through IndirectJump.
			ctx.R0 = Read32(_sp_reglist_2, 3052451312u);
			ctx.R13 = _tmp_sp_2 + 4;
			Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
			uint _jump_target_0 = (ctx.R0 & ~1u);
			if (_jump_target_0 == _saved_r14) {
				return;
			}
			if (_jump_target_0 >= 0x808CFD2u && _jump_target_0 < 0x808D0D8u) {
				throw JumpError("CreateLevel1Pokemon", 0x808D0D6u, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}

		// unknown_function
		public static void sub_808D0D8(RecompContext ctx) {
			// Saves only R4–R7 and LR; no high registers or local space are used here.
			var _saved_r14 = ctx.R14 & ~1u;
			Cycles += 1 + ROMFetch(2, 2, 4, 0, 1);
			// --- Pushing R4, R5, R6, R7, R14 onto stack
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint val = ((ctx.R13 - 20u) & ~0u);
			Write32(val + 0u, (uint)(ctx.R4 & ~0u));
			Write32(val + 4u, (uint)(ctx.R5 & ~0u));
			Write32(val + 8u, (uint)(ctx.R6 & ~0u));
			Write32(val + 12u, (uint)(ctx.R7 & ~0u));
			Write32(val + 16u, (uint)(ctx.R14 & ~0u));
			Cycles -= SequentialSaving(val, 5);
			ctx.R13 -= 20;
			// R7 holds the existing record. No species argument is used: each lookup reads the
			// signed halfword at offset 8, so 0xFFFF there becomes -1 in R0.
			var _r0_old_40 = ctx.R0;
			var _r0_rhs_40 = 0u;
			var _r0_result_40 = (uint)(_r0_old_40 + _r0_rhs_40);
			ctx.C = _r0_result_40 < _r0_old_40;
			ctx.V = (((int)_r0_old_40 ^ (int)_r0_result_40) & ((int)_r0_rhs_40 ^ (int)_r0_result_40)) < 0;
			ctx.R7 = _r0_result_40;
			ctx.R6 = 0u;
			ctx.R4 = 1u;
			// Only byte 3 of the header is set to 1; offsets 0, 2, 4, 0xC, 0x10, the item at 40
			// and the name at 76 are left as they were.
			Write8(ctx.R7 + 3, (byte)ctx.R4);
			var _r2_rhs_41 = (uint)8u;
			ctx.N = (int)_r2_rhs_41 < 0;
			ctx.Z = _r2_rhs_41 == 0u;
			ctx.R1 = _r2_rhs_41;
			ctx.R0 = (uint)SignedHalfword(ctx.R7 + ctx.R1, 4251712875u);
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D0EBu;
			Funcs.GetBaseHP(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D0EAu)) {
				return;
			}
			Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
			ctx.R5 = 0u;
			// Same layout as CreateLevel1Pokemon: HP halfword at 22, stat bytes at 24–27. R5 is
			// zeroed here and, being callee-saved, is still 0 when stored at offset 36.
			Write16(ctx.R7 + 22, (ushort)ctx.R0);
			ctx.R2 = 8u;
			ctx.R0 = (uint)SignedHalfword(ctx.R7 + ctx.R2, 4026593280u);
			var _r1_rhs_43 = 0u;
			ctx.N = (int)_r1_rhs_43 < 0;
			ctx.Z = _r1_rhs_43 == 0u;
			ctx.R1 = _r1_rhs_43;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D0F9u;
			Funcs.GetBaseOffensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D0F8u)) {
				return;
			}
			Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
			Write8(ctx.R7 + 24, (byte)ctx.R0);
			ctx.R1 = 8u;
			ctx.R0 = (uint)SignedHalfword(ctx.R7 + ctx.R1, 4026593280u);
			var _r1_rhs_45 = 1u;
			ctx.N = (int)_r1_rhs_45 < 0;
			ctx.Z = _r1_rhs_45 == 0u;
			ctx.R1 = _r1_rhs_45;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D105u;
			Funcs.GetBaseOffensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D104u)) {
				return;
			}
			Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
			Write8(ctx.R7 + 25, (byte)ctx.R0);
			ctx.R2 = 8u;
			ctx.R0 = (uint)SignedHalfword(ctx.R7 + ctx.R2, 4026593280u);
			var _r1_rhs_47 = 0u;
			ctx.N = (int)_r1_rhs_47 < 0;
			ctx.Z = _r1_rhs_47 == 0u;
			ctx.R1 = _r1_rhs_47;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D111u;
			Funcs.GetBaseDefensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D110u)) {
				return;
			}
			Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
			Write8(ctx.R7 + 26, (byte)ctx.R0);
			ctx.R1 = 8u;
			ctx.R0 = (uint)SignedHalfword(ctx.R7 + ctx.R1, 4026593280u);
			var _r1_rhs_49 = 1u;
			ctx.N = (int)_r1_rhs_49 < 0;
			ctx.Z = _r1_rhs_49 == 0u;
			ctx.R1 = _r1_rhs_49;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D11Du;
			Funcs.GetBaseDefensiveStat(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D11Cu)) {
				return;
			}
			Cycles += ROMFetch(4, 2, 2, 2);
			Write8(ctx.R7 + 27, (byte)ctx.R0);
			// R6 = 0 zeroes the word at 28, R5 = 0 the byte at 36, and R4 = 1 sets the halfword at
			// 20.
			Write32(ctx.R7 + 28, (uint)ctx.R6);
			ctx.R0 = ctx.R7;
			ctx.R0 = ctx.R0 + 36u;
			Write8(ctx.R0, (byte)ctx.R5);
			Write16(ctx.R7 + 20, (ushort)ctx.R4);
			// R0 still holds record + 36, so subtracting 4 passes record + 32 to
			// SetDefaultIQSkills, the same field CreateLevel1Pokemon uses.
			var _r0_old_52 = ctx.R0;
			var _r0_rhs_52 = 0x4u;
			var _r0_result_52 = (uint)(_r0_old_52 - _r0_rhs_52);
			ctx.C = _r0_old_52 >= _r0_rhs_52;
			ctx.V = (((int)_r0_old_52 ^ (int)_r0_rhs_52) & ((int)_r0_old_52 ^ (int)_r0_result_52)) < 0;
			ctx.R0 = _r0_result_52;
			var _r1_rhs_53 = 0u;
			ctx.N = (int)_r1_rhs_53 < 0;
			ctx.Z = _r1_rhs_53 == 0u;
			ctx.R1 = _r1_rhs_53;
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D131u;
			Funcs.SetDefaultIQSkills(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D130u)) {
				return;
			}
			Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
			ctx.R0 = ctx.R7;
			var _r0_old_55 = ctx.R0;
			var _r0_rhs_55 = 44u;
			var _r0_result_55 = (uint)(_r0_old_55 + _r0_rhs_55);
			ctx.C = _r0_result_55 < _r0_old_55;
			ctx.V = (((int)_r0_old_55 ^ (int)_r0_result_55) & ((int)_r0_rhs_55 ^ (int)_r0_result_55)) < 0;
			ctx.R0 = _r0_result_55;
			var _r2_rhs_56 = 8u;
			ctx.N = (int)_r2_rhs_56 < 0;
			ctx.Z = _r2_rhs_56 == 0u;
			ctx.R2 = _r2_rhs_56;
			// Moves always come from InitializeLevel1MovesBySpecies here, written at record + 44
			// with the species re-read from offset 8.
			ctx.R1 = (uint)SignedHalfword(ctx.R7 + ctx.R2, 4188731818u);
			Cycles += ROMFetch(1, 1);
			ctx.R14 = 0x808D13Du;
			Funcs.InitializeLevel1MovesBySpecies(ctx);
			if (IsUnwinding && !TryResumeAt(0x808D13Cu)) {
				return;
			}
			Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
			// Pops R4–R7 and the return address, then applies the same return check as
			// CreateLevel1Pokemon.
			var _tmp_sp_3 = ctx.R13;
			var _sp_reglist_3 = (uint)_tmp_sp_3;
			ctx.R4 = Read32(_sp_reglist_3, 1191200512u);
			ctx.R5 = Read32(_sp_reglist_3 + 4, 1191200512u);
			ctx.R6 = Read32(_sp_reglist_3 + 8, 1191200512u);
			ctx.R7 = Read32(_sp_reglist_3 + 12, 1191200512u);
			Cycles -= SequentialSaving(_sp_reglist_3, 4);
			ctx.R13 = _tmp_sp_3 + 16;
			var _tmp_sp_4 = ctx.R13;
			var _sp_reglist_4 = (uint)_tmp_sp_4;
			ctx.R0 = Read32(_sp_reglist_4, 0u);
			ctx.R13 = _tmp_sp_4 + 4;
			Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
			uint _jump_target_1 = (ctx.R0 & ~1u);
			if (_jump_target_1 == _saved_r14) {
				return;
			}
			if (_jump_target_1 >= 0x808D0DAu && _jump_target_1 < 0x808D142u) {
				throw JumpError("sub_808D0D8", 0x808D140u, ctx.R0);
			}
			IndirectJump(ctx, ctx.R0);
		}
	}
}
