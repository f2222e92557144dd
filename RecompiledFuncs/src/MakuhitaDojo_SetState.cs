/*
 * Two routines that act on a structure whose pointer is kept at 0x203B318. Each one pushes R14
 * onto the emulated stack at R13, adds cycle costs to Scheduler.Cycles, and calls
 * Recomp.HandleEvents once the count reaches NextEvent. MakuhitaDojo_SetState stores R0 at offset
 * 8 of that structure, then calls sub_802FF1C and MakuhitaDojo_UpdateDialogue in that order.
 * sub_802FF1C restores windows, copies a fixed 24-byte block into the structure for states 0, 4
 * and 13, resets input, and shows windows. On exit each routine pops the saved address and
 * compares it with the caller's R14 to decide where control goes.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void MakuhitaDojo_SetState(RecompContext ctx)
		{
			// Caller's return address with the Thumb bit cleared; the popped address is compared
			// with it at exit.
			uint r4 = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint r13 = ctx.R13;
			Memory.Write32(r13 - 4, ctx.R14);
			ctx.R13 = r13 - 4;
			ctx.R1 = 0x203B318;
			// R1 becomes the structure pointer read from 0x203B318.
			ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
			// Offset 8 holds the state value that sub_802FF1C tests.
			Memory.Write32(ctx.R1 + 8, ctx.R0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
			// The link value has bit 0 set, while TryResumeAt takes the even address 0x802FF10.
			ctx.R14 = 0x802FF11;
			Funcs.sub_802FF1C(ctx);
			// If unwinding is in progress and cannot resume at this address, stop here and skip
			// the rest of the body.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FF10))
				return;
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
			ctx.R14 = 0x802FF15;
			Funcs.MakuhitaDojo_UpdateDialogue(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FF14))
				return;
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
				uint stack_addr = ctx.R13;
				uint pc_address = stack_addr;
				ctx.R0 = Memory.Read32(pc_address, 3004740376u);
				ctx.R13 = stack_addr + 4;
				Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
				// A popped address equal to the caller's return lets the C# call simply return.
				if ((ctx.R0 & ~1u) != r4)
				{
					// Unsigned subtraction makes this true only for 0x802FF06 through 0x802FF1B,
					// which is inside this routine. Lower addresses wrap to large values and take
					// the indirect-jump path.
					if ((ctx.R0 & ~1u) - 0x802FF06 < 22)
					{
						throw Recomp.JumpError("MakuhitaDojo_SetState", 0x802FF16, ctx.R0);
					}
					else
					{
						Recomp.IndirectJump(ctx, ctx.R0);
					}
				}
			}
		}

		public static void sub_802FF1C(RecompContext ctx)
		{
			uint r4 = ctx.R14 & 0xFFFFFFFE;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint r13 = ctx.R13;
			// Pushes R4–R7 and R14, 20 bytes in total, with R14 at the highest address.
			uint sp_addr = r13 - 20;
			Memory.Write32(sp_addr, ctx.R4);
			Memory.Write32(sp_addr + 4, ctx.R5);
			Memory.Write32(sp_addr + 8, ctx.R6);
			Memory.Write32(sp_addr + 12, ctx.R7);
			Memory.Write32(sp_addr + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr, 5);
			ctx.R13 = r13 - 20;
			ctx.R4 = 0x203B318;
			// The structure pointer plus 108 (0x6C) is passed in R0 to RestoreSavedWindows; the
			// flags from this add are set but later overwritten.
			ctx.R0 = Loads.Word(ctx.R4, 4158060502u);
			{
				uint lhs = ctx.R0;
				uint sum = lhs + 108;
				ctx.N = (int)sum < 0;
				ctx.Z = sum == 0;
				ctx.C = sum < lhs;
				ctx.V = (int)((lhs ^ sum) & (108u ^ sum)) < 0;
				ctx.R0 = sum;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
			ctx.R14 = 0x802FF29;
			Funcs.RestoreSavedWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FF28))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			ctx.R0 = Loads.Word(ctx.R4, 671361028u);
			// Reloads the pointer after the call and reads the state at offset 8.
			ctx.R0 = Loads.Word(ctx.R0 + 8, 3490304009u);
			bool copyWindows;
			ctx.Z = ctx.R0 - 4 == 0;
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
				copyWindows = true;
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
				uint state = ctx.R0;
				uint diff = state - 4;
				ctx.N = (int)diff < 0;
				ctx.Z = diff == 0;
				ctx.V = (int)((state ^ 4u) & (state ^ diff)) < 0;
				// Not zero with N equal to V means the state is greater than 4 as a signed value.
				// That branch copies only for 13; the smaller branch copies only for 0.
				if (!ctx.Z && ctx.N == ctx.V)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
					state = ctx.R0;
					diff = state - 13;
					ctx.N = (int)diff < 0;
					ctx.Z = diff == 0;
					ctx.C = state >= 13;
					ctx.V = (int)((state ^ 13u) & (state ^ diff)) < 0;
					if (ctx.Z != true)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
						copyWindows = false;
					}
					else
					{
						copyWindows = true;
					}
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
					state = ctx.R0;
					ctx.N = (int)state < 0;
					ctx.Z = state == 0;
					ctx.C = true;
					ctx.V = false;
					if (ctx.Z == true)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
						copyWindows = true;
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
						copyWindows = false;
					}
				}
			}
			if (copyWindows)
			{
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
				ctx.R0 = 0x203B318;
				ctx.R12 = ctx.R0;
				ctx.R4 = 0x80E0760;
				ctx.R3 = 0x0;
				ctx.R2 = 3;
				// R2 runs 3, 2, 1, 0, then -1, which ends the loop, so there are four passes. They
				// write 96 bytes from offset 0x6C up to 0xCC.
				while (true)
				{
					Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
					if (Scheduler.Cycles >= Scheduler.NextEvent)
					{
						Recomp.HandleEvents(ctx);
					}
					ctx.R5 = ctx.R12;
					// The base pointer is reread on every pass, so the destination follows
					// whatever 0x203B318 holds at that moment.
					ctx.R1 = Loads.Word(ctx.R5, 829174124u);
					ctx.R1 = ctx.R1 + ctx.R3;
					ctx.R1 = ctx.R1 + 0x6C;
					// The source restarts at 0x80E0760 on each pass. Each pass therefore writes
					// the same 24 source bytes, as two 12-byte blocks, into the next 24-byte slot.
					ctx.R0 = ctx.R4;
					uint r0 = ctx.R0;
					{
						uint sp_addr_0 = r0;
						uint mem_addr = sp_addr_0;
						ctx.R5 = Memory.Read32(mem_addr, 3370174688u);
						ctx.R6 = Memory.Read32(mem_addr + 4, 3370174688u);
						ctx.R7 = Memory.Read32(mem_addr + 8, 3370174688u);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr_0, 3);
					}
					ctx.R0 = r0 + 12;
					uint r1 = ctx.R1;
					{
						uint sp_addr_0 = r1;
						uint mem_addr = sp_addr_0;
						Memory.Write32(mem_addr, ctx.R5);
						Memory.Write32(mem_addr + 4, ctx.R6);
						Memory.Write32(mem_addr + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr_0, 3);
					}
					ctx.R1 = r1 + 12;
					r0 = ctx.R0;
					{
						uint sp_addr_0 = r0;
						uint mem_addr = sp_addr_0;
						ctx.R5 = Memory.Read32(mem_addr, 857223960u);
						ctx.R6 = Memory.Read32(mem_addr + 4, 857223960u);
						ctx.R7 = Memory.Read32(mem_addr + 8, 857223960u);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr_0, 3);
					}
					ctx.R0 = r0 + 12;
					r1 = ctx.R1;
					{
						uint sp_addr_0 = r1;
						uint mem_addr = sp_addr_0;
						Memory.Write32(mem_addr, ctx.R5);
						Memory.Write32(mem_addr + 4, ctx.R6);
						Memory.Write32(mem_addr + 8, ctx.R7);
						Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr_0, 3);
					}
					ctx.R1 = r1 + 12;
					// R3 advances the destination by one 24-byte slot per pass.
					ctx.R3 = ctx.R3 + 0x18;
					ctx.R2 = ctx.R2 - 0x1;
					{
						uint counter = ctx.R2;
						ctx.N = (int)counter < 0;
						ctx.Z = counter == 0;
						ctx.C = true;
						ctx.V = false;
					}
					// N differs from V only once R2 has gone below zero.
					if (ctx.N != ctx.V)
						break;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
			ctx.R14 = 0x802FF6D;
			Funcs.ResetUnusedInputStruct(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FF6C))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
			ctx.R0 = 0x203B318;
			// The pointer plus 0x6C goes in R0, with R1 and R2 set to 1, as the arguments to
			// ShowWindows.
			ctx.R0 = Loads.Word(ctx.R0, 553722113u);
			{
				uint lhs = ctx.R0;
				uint sum = lhs + 108;
				ctx.C = sum < lhs;
				ctx.V = (int)((lhs ^ sum) & (108u ^ sum)) < 0;
				ctx.R0 = sum;
			}
			ctx.R1 = 1;
			ctx.N = false;
			ctx.Z = false;
			ctx.R2 = 1;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
			ctx.R14 = 0x802FF7B;
			Funcs.ShowWindows(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FF7A))
				return;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			{
				uint stack_addr_1 = ctx.R13;
				uint sp_addr_0 = stack_addr_1;
				ctx.R4 = Memory.Read32(sp_addr_0, 1191200512u);
				ctx.R5 = Memory.Read32(sp_addr_0 + 4, 1191200512u);
				ctx.R6 = Memory.Read32(sp_addr_0 + 8, 1191200512u);
				ctx.R7 = Memory.Read32(sp_addr_0 + 12, 1191200512u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr_0, 4);
				ctx.R13 = stack_addr_1 + 16;
			}
			{
				uint stack_addr_2 = ctx.R13;
				uint pc_address_1 = stack_addr_2;
				ctx.R0 = Memory.Read32(pc_address_1, 3004740376u);
				ctx.R13 = stack_addr_2 + 4;
				Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
				if ((ctx.R0 & ~1u) != r4)
				{
					// The range 0x802FF1E up to 0x802FF87 lies inside this routine. A return
					// address there is thrown as a jump error, and any other mismatch goes through
					// Recomp.IndirectJump.
					if ((ctx.R0 & ~1u) - 0x802FF1E < 106)
					{
						throw Recomp.JumpError("sub_802FF1C", 0x802FF7E, ctx.R0);
					}
					else
					{
						Recomp.IndirectJump(ctx, ctx.R0);
					}
				}
			}
		}
	}
}
