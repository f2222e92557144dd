/*
 * Three routines that run guest Thumb code against the register and flag state in ctx, charge the
 * cost of every step to Scheduler.Cycles, and call Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent. Each one pushes its link register and pops it back into R0 as its return
 * target. Each one passes a small code in R0 to sub_801B064. sub_801B200 and sub_801B2D8 first
 * reserve a 4-byte stack slot and pass its address to sub_80144A4, then branch on that call's
 * result. sub_801B2AC branches on the value returned by sub_801E8C0.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// If sub_80144A4 returns 0, acts on the word it left in the stack slot. A slot value of 0
		/// does nothing more. A value of 1 calls sub_801B064 with 4. Any other value picks an
		/// entry, calls PrintPokeNameToBuffer and unk_CopyMoves4To8, fills the first free 8-byte
		/// slot, and calls sub_801B064 with 2 or 1.
		/// </summary>
		public static void sub_801B200(RecompContext ctx)
		{
			unchecked
			{
				// The Thumb bit is cleared so this address can be compared with the popped return
				// target in the epilogue.
				uint _recomp_returnAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				// The four registers are stored upward from SP-16, so R4 sits at the lowest
				// address and the saved R14 sits at SP-4.
				uint _recomp_push_sp = ctx.R13;
				uint _recomp_push_addr = _recomp_push_sp - 16;
				Write32(_recomp_push_addr + 0, ctx.R4);
				Write32(_recomp_push_addr + 4, ctx.R5);
				Write32(_recomp_push_addr + 8, ctx.R6);
				Write32(_recomp_push_addr + 12, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(_recomp_push_addr, 4);
				ctx.R13 = _recomp_push_sp - 16;
				// This reserves a 4-byte local just below the saved registers. R0 carries its
				// address into sub_80144A4, and the word is read back from SP after the call.
				ctx.R13 -= 4;
				ctx.R0 = ctx.R13;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801B20Au | 1u; // Next instruction is set as the return address (thumb mode)
				Funcs.sub_80144A4(ctx);
				// If the callee left an unwind in progress that cannot resume at this return
				// address, the routine leaves at once and skips its own epilogue and stack
				// restore.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B20Au)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint _recomp_op1 = ctx.R0;
					uint _recomp_op2 = 0u;
					uint _recomp_diff = _recomp_op1 - _recomp_op2;
					ctx.N = (int)_recomp_diff < 0;
					ctx.Z = _recomp_diff == 0;
					ctx.C = _recomp_op1 >= _recomp_op2;
					ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
				}
				// Only a zero result from sub_80144A4 enters the main body; any other value goes
				// straight to L2.
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 4, 1);
					ctx.R5 = 0x203B22Cu;
					// R3 holds the word stored at 0x203B22C and serves as the base for the offsets
					// 0x60, 0x5C, 80 and 88 used below.
					ctx.R3 = Loads.Word(ctx.R5, 1712875032u);
					// The local word is copied to base+0x60 and then reloaded into R1 to choose
					// the path.
					ctx.R0 = Loads.Word(ctx.R13, 2566953216u);
					Write32(ctx.R3 + 0x60, ctx.R0);
					ctx.R1 = Loads.Word(ctx.R13, 3494105155u);
					{
						uint _recomp_op1 = ctx.R1;
						uint _recomp_op2 = 0u;
						uint _recomp_diff = _recomp_op1 - _recomp_op2;
						ctx.N = (int)_recomp_diff < 0;
						ctx.Z = _recomp_diff == 0;
						ctx.C = _recomp_op1 >= _recomp_op2;
						ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
					}
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							uint _recomp_op1 = ctx.R1;
							uint _recomp_op2 = 1u;
							uint _recomp_diff = _recomp_op1 - _recomp_op2;
							// This compare leaves N as the previous compare set it; only Z is
							// tested afterwards.
							ctx.Z = _recomp_diff == 0;
							ctx.C = _recomp_op1 >= _recomp_op2;
							ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
						}
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							ctx.N = false;
							ctx.Z = false;
							// Loading the constant also sets the flags from it, so N and Z are
							// cleared for the nonzero 4.
							ctx.R0 = 4u;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x801B226u | 1u; // Next instruction is set as the return address (thumb mode)
							Funcs.sub_801B064(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B226u)) return;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L2;
						}
						Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 4, 6, 3, 3);
						// The index becomes (R1-4)*2, a halfword offset from base+80. For example,
						// R1 = 5 gives 2, so the halfword is read from base+82 and copied to
						// base+88.
						ctx.R1 = ctx.R1 - 4u;
						ctx.R1 = ctx.R1 << 1;
						ctx.R0 = ctx.R3;
						ctx.R0 = ctx.R0 + 80u;
						ctx.R0 = ctx.R0 + ctx.R1;
						ctx.R0 = Loads.Halfword(ctx.R0, 827863384u);
						ctx.R1 = ctx.R3;
						ctx.R1 = ctx.R1 + 88u;
						Write16(ctx.R1, (ushort)ctx.R0);
						// The copied halfword is reread sign-extended, multiplied by 88 and added
						// to the word at 0x203B45C, giving an 88-byte entry. For example, an index
						// of 3 gives byte offset 264.
						ctx.R2 = 0x203B45Cu;
						ctx.R0 = 0u;
						ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1128809288u);
						ctx.R0 = 88u;
						Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
						ctx.R0 = ctx.R1 * ctx.R0;
						ctx.R1 = Loads.Word(ctx.R2, 1708746201u);
						{
							uint _recomp_rd = ctx.R1;
							uint _recomp_op2 = ctx.R0;
							uint _recomp_result = _recomp_rd + _recomp_op2;
							ctx.N = (int)_recomp_result < 0;
							ctx.Z = _recomp_result == 0;
							ctx.C = _recomp_result < _recomp_rd;
							ctx.V = (int)((_recomp_rd ^ _recomp_result) & (_recomp_op2 ^ _recomp_result)) < 0;
							ctx.R1 = _recomp_result;
						}
						Write32(ctx.R3 + 0x5C, ctx.R1);
						// R1 still holds the entry pointer that was just stored at base+0x5C when
						// PrintPokeNameToBuffer is called with R0 = 0x202E218.
						ctx.R0 = 0x202E218u;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801B254u | 1u; // Next instruction is set as the return address (thumb mode)
						Funcs.PrintPokeNameToBuffer(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B254u)) return;
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
						// R3 is not kept across the call, so the base is reloaded through R5. This
						// relies on R5 still holding 0x203B22C.
						ctx.R1 = Loads.Word(ctx.R5, 806105100u);
						ctx.R0 = ctx.R1;
						ctx.R0 = ctx.R0 + 12u;
						ctx.R1 = Loads.Word(ctx.R1 + 0x5C, 4034457720u);
						{
							uint _recomp_rd = ctx.R1;
							uint _recomp_op2 = 44u;
							uint _recomp_result = _recomp_rd + _recomp_op2;
							ctx.N = (int)_recomp_result < 0;
							ctx.Z = _recomp_result == 0;
							ctx.C = _recomp_result < _recomp_rd;
							ctx.V = (int)((_recomp_rd ^ _recomp_result) & (_recomp_op2 ^ _recomp_result)) < 0;
							ctx.R1 = _recomp_result;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801B262u | 1u; // Next instruction is set as the return address (thumb mode)
						// R0 is base+12 and R1 is the stored entry pointer plus 44.
						Funcs.unk_CopyMoves4To8(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B262u)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						// R4 counts slots from 0 to 7, R6 takes over the 0x203B22C pointer, and R5
						// becomes the slot's byte offset, which starts at 12 and steps by 8.
						ctx.R4 = 0u;
						ctx.R6 = ctx.R5;
						ctx.R5 = 12u;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L1;
						L0:;
						// This is the loop's back edge, so pending events are serviced once per
						// skipped slot.
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						if (Scheduler.Cycles >= Scheduler.NextEvent)
						{
							Recomp.HandleEvents(ctx);
						}
						ctx.R5 = ctx.R5 + 8u;
						ctx.R4 = ctx.R4 + 1u;
						L1:;
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							uint _recomp_op1 = ctx.R4;
							uint _recomp_op2 = 7u;
							uint _recomp_diff = _recomp_op1 - _recomp_op2;
							ctx.N = (int)_recomp_diff < 0;
							ctx.Z = _recomp_diff == 0;
							ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
						}
						// The loop stops when R4 is above 7 as a signed value. After eight
						// occupied slots, R4 is therefore 8.
						if (!ctx.Z && ctx.N == ctx.V)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
							ctx.R3 = Loads.Word(ctx.R6, 2014410769u);
							ctx.R2 = ctx.R3 + ctx.R5;
							// A slot whose first byte has bit 0 set counts as taken and is
							// skipped.
							ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
							ctx.R0 = 1u;
							ctx.R0 = ctx.R0 & ctx.R1;
							ctx.Z = ctx.R0 == 0;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								goto L0;
							}
							Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
							// The base is reread from R6 each pass. InitZeroedPPPokemonMove
							// receives the slot address in R0 and the halfword at base+10 in R1,
							// and the loop then ends with R4 set to that slot's index.
							ctx.R1 = Loads.Halfword(ctx.R3 + 10, 4034392183u);
							{
								uint _recomp_rd = ctx.R2;
								uint _recomp_op2 = 0u;
								uint _recomp_result = _recomp_rd + _recomp_op2;
								ctx.N = (int)_recomp_result < 0;
								ctx.Z = _recomp_result == 0;
								ctx.C = _recomp_result < _recomp_rd;
								ctx.V = (int)((_recomp_rd ^ _recomp_result) & (_recomp_op2 ^ _recomp_result)) < 0;
								ctx.R0 = _recomp_result;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x801B292u | 1u; // Next instruction is set as the return address (thumb mode)
							Funcs.InitZeroedPPPokemonMove(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B292u)) return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						{
							uint _recomp_op1 = ctx.R4;
							uint _recomp_op2 = 3u;
							uint _recomp_diff = _recomp_op1 - _recomp_op2;
							ctx.N = (int)_recomp_diff < 0;
							ctx.Z = _recomp_diff == 0;
							ctx.C = _recomp_op1 >= _recomp_op2;
							ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
						}
						// A signed R4 of 3 or less leads to code 2. A larger value, including 8
						// when no slot was free, leads to code 1. For example, a free slot at
						// index 5 gives 1.
						if (ctx.Z || ctx.N != ctx.V)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							ctx.N = false;
							ctx.Z = false;
							ctx.R0 = 1u;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 0x801B29Cu | 1u; // Next instruction is set as the return address (thumb mode)
							Funcs.sub_801B064(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B29Cu)) return;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L2;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.N = false;
						ctx.Z = false;
						ctx.R0 = 2u;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 0x801B2A4u | 1u; // Next instruction is set as the return address (thumb mode)
						Funcs.sub_801B064(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2A4u)) return;
					}
				}
				// All paths meet here. The local slot is dropped before R4 to R6 are popped, so SP
				// must be exactly where the prologue left it.
				L2:;
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				ctx.R13 += 4;
				uint _recomp_sp = ctx.R13;
				uint _recomp_sp_addr = _recomp_sp;
				ctx.R4 = Read32(_recomp_sp_addr + 0, 1191200512u);
				ctx.R5 = Read32(_recomp_sp_addr + 4, 1191200512u);
				ctx.R6 = Read32(_recomp_sp_addr + 8, 1191200512u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(_recomp_sp_addr, 3);
				ctx.R13 = _recomp_sp + 12;
				uint _recomp_ret_addr = ctx.R13;
				uint _recomp_ret_addr_addr = _recomp_ret_addr;
				// The saved R14 is popped into R0, so on return R0 holds the return address rather
				// than any value computed above.
				ctx.R0 = Read32(_recomp_ret_addr_addr + 0, 3036722432u);
				ctx.R13 = _recomp_ret_addr + 4;
				uint after_return_target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(after_return_target, (after_return_target & 1u) != 0);
				// A target that differs from the entry link address is either resumed through
				// IndirectJump or, if it falls inside this routine's own span, rejected with
				// JumpError.
				if ((after_return_target & ~1u) != _recomp_returnAddr)
				{
					if ((after_return_target & ~1u) >= 0x801B202u && (after_return_target & ~1u) <= 0x801B2ABu)
					{
						throw Recomp.JumpError("sub_801B200", 0x0801B2AAu, after_return_target);
					}
					Recomp.IndirectJump(ctx, after_return_target);
				}
			}
		}

		/// <summary>
		/// Runs sub_801E8C0 and dispatches on R0. A value of 2 calls DestroyGulpinShop and then
		/// sub_801B064 with 0. A value of 3 calls DestroyGulpinShop and then sub_801B064 with 2.
		/// Every other value returns without further calls.
		/// </summary>
		public static void sub_801B2AC(RecompContext ctx)
		{
			unchecked
			{
				uint _recomp_returnAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				uint _recomp_sp = ctx.R13;
				// Only R14 is saved, because no other callee-saved register is touched.
				Write32(_recomp_sp - 4, ctx.R14); ctx.R13 = _recomp_sp - 4;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801B2B2u | 1u; // Next instruction is set as the return address (thumb mode)
				Funcs.sub_801E8C0(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2B2u)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint _recomp_op1 = ctx.R0;
					uint _recomp_op2 = 2u;
					uint _recomp_diff = _recomp_op1 - _recomp_op2;
					ctx.N = (int)_recomp_diff < 0;
					ctx.Z = _recomp_diff == 0;
					ctx.C = _recomp_op1 >= _recomp_op2;
					ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
				}
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint _recomp_op1 = ctx.R0;
						uint _recomp_op2 = 2u;
						uint _recomp_diff = _recomp_op1 - _recomp_op2;
						ctx.N = (int)_recomp_diff < 0;
						ctx.Z = _recomp_diff == 0;
						ctx.C = _recomp_op1 >= _recomp_op2;
						ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
					}
					// An unsigned R0 below 2, meaning 0 or 1, returns immediately.
					if (!ctx.C)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L0;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					{
						uint _recomp_op1 = ctx.R0;
						uint _recomp_op2 = 3u;
						uint _recomp_diff = _recomp_op1 - _recomp_op2;
						ctx.N = (int)_recomp_diff < 0;
						ctx.Z = _recomp_diff == 0;
						ctx.C = _recomp_op1 >= _recomp_op2;
						ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
					}
					// At this point R0 is above 2, so any value other than 3 returns here.
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L0;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801B2C2u | 1u; // Next instruction is set as the return address (thumb mode)
					Funcs.DestroyGulpinShop(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2C2u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.N = false;
					ctx.Z = false;
					ctx.R0 = 2u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801B2C8u | 1u; // Next instruction is set as the return address (thumb mode)
					Funcs.sub_801B064(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2C8u)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L0;
				}
				// This path is reached only when sub_801E8C0 returned exactly 2.
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801B2CEu | 1u; // Next instruction is set as the return address (thumb mode)
				Funcs.DestroyGulpinShop(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2CEu)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.N = false;
				// Loading 0 sets Z and clears N, matching the flags a move of zero produces.
				ctx.Z = true;
				ctx.R0 = 0u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801B2D4u | 1u; // Next instruction is set as the return address (thumb mode)
				Funcs.sub_801B064(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2D4u)) return;
				L0:;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
				uint _recomp_ret_addr = ctx.R13;
				uint _recomp_ret_addr_addr = _recomp_ret_addr;
				ctx.R0 = Read32(_recomp_ret_addr_addr + 0, 3036722432u);
				ctx.R13 = _recomp_ret_addr + 4;
				uint after_return_target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(after_return_target, (after_return_target & 1u) != 0);
				// The target check is the same as in sub_801B200, using this routine's own address
				// span.
				if ((after_return_target & ~1u) != _recomp_returnAddr)
				{
					if ((after_return_target & ~1u) >= 0x801B2AEu && (after_return_target & ~1u) <= 0x801B2D7u)
					{
						throw Recomp.JumpError("sub_801B2AC", 0x0801B2D6u, after_return_target);
					}
					Recomp.IndirectJump(ctx, after_return_target);
				}
			}
		}

		/// <summary>
		/// Reserves a 4-byte stack slot, passes its address to sub_80144A4, and calls sub_801B064
		/// with 4 only when that call returns 0. Unlike sub_801B200, it never reads the slot
		/// itself.
		/// </summary>
		public static void sub_801B2D8(RecompContext ctx)
		{
			unchecked
			{
				uint _recomp_returnAddr = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				uint _recomp_sp = ctx.R13;
				Write32(_recomp_sp - 4, ctx.R14); ctx.R13 = _recomp_sp - 4;
				// The local word lies directly below the saved R14, and R0 points at it for the
				// call.
				ctx.R13 -= 4;
				ctx.R0 = ctx.R13;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 0x801B2E2u | 1u; // Next instruction is set as the return address (thumb mode)
				Funcs.sub_80144A4(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2E2u)) return;
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint _recomp_op1 = ctx.R0;
					uint _recomp_op2 = 0u;
					uint _recomp_diff = _recomp_op1 - _recomp_op2;
					ctx.N = (int)_recomp_diff < 0;
					ctx.Z = _recomp_diff == 0;
					ctx.C = _recomp_op1 >= _recomp_op2;
					ctx.V = (int)((_recomp_op1 ^ _recomp_op2) & (_recomp_op1 ^ _recomp_diff)) < 0;
				}
				// A nonzero result skips the sub_801B064 call.
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.N = false;
					ctx.Z = false;
					ctx.R0 = 4u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 0x801B2ECu | 1u; // Next instruction is set as the return address (thumb mode)
					Funcs.sub_801B064(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B2ECu)) return;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				// The local is released first so that SP points at the saved R14, which is then
				// popped into R0 as the return target.
				ctx.R13 += 4;
				uint _recomp_ret_addr = ctx.R13;
				ctx.R0 = Read32(_recomp_ret_addr, 0u);
				ctx.R13 = _recomp_ret_addr + 4;
				uint after_return_target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(after_return_target, (after_return_target & 1u) != 0);
				if ((after_return_target & ~1u) != _recomp_returnAddr)
				{
					if ((after_return_target & ~1u) >= 0x801B2DAu && (after_return_target & ~1u) <= 0x801B2F1u)
					{
						throw Recomp.JumpError("sub_801B2D8", 0x0801B2F0u, after_return_target);
					}
					Recomp.IndirectJump(ctx, after_return_target);
				}
			}
		}
	}
}
