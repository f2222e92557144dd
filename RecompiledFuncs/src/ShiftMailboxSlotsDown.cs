/*
 * Three routines work on a table of four 20-byte slots, reached through the pointer stored at the
 * constant address 33797264, using the guest registers in ctx and AGBModern.Memory.
 * ShiftMailboxSlotsDown compacts the table: each slot whose first byte is nonzero moves down over
 * empty ones, and the first byte of each leftover tail slot is set to zero. SortMailboxSlots
 * orders the slots by their bytes at offsets 4 and 5, swapping pairs through a stack buffer.
 * sub_80961B4 calls sub_8096E2C and, when the low byte of R0 is nonzero afterwards, writes 1 at
 * offset 808 of the block the same pointer leads to. Each routine charges CPUTiming cycles to the
 * shared scheduler, calls HandleEvents once Cycles reaches NextEvent, saves registers on the stack
 * at R13 and restores them in reverse order before returning through the popped address.
 */
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Compacts the four slots in place while keeping their order. R2 scans for occupied slots
		/// and R3 marks where the next one goes. Example: with slots [A, empty, B, empty], A stays
		/// put, B is copied into slot 1, and the first bytes of slots 2 and 3 are zeroed, giving
		/// [A, B, empty, empty].
		/// </summary>
		public static void ShiftMailboxSlotsDown(RecompContext ctx)
		{
			// The entry link register with bit 0 cleared. The epilogue compares the popped return
			// address against it to decide whether to simply fall out of this C# method.
			var __savedLR = ctx.R14 & ~1U;
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			// Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest address.
			// The epilogue pops them in this same layout.
			ctx.R13 = ctx.R13 - 20U;
			{
				var ___addr = ctx.R13;
				AGBModern.Memory.Write32(___addr + 0, ctx.R4);
				AGBModern.Memory.Write32(___addr + 4, ctx.R5);
				AGBModern.Memory.Write32(___addr + 8, ctx.R6);
				AGBModern.Memory.Write32(___addr + 12, ctx.R7);
				AGBModern.Memory.Write32(___addr + 16, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 5);
			}
			// R8 and R9 are saved through R6 and R7 in a second block below the first. The
			// epilogue restores them before it restores R4–R7.
			ctx.R7 = ctx.R9;
			ctx.R6 = ctx.R8;
			ctx.R13 = ctx.R13 - 8U;
			{
				var ___addr = ctx.R13;
				AGBModern.Memory.Write32(___addr + 0, ctx.R6);
				AGBModern.Memory.Write32(___addr + 4, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			// R2 is the source slot index and R3 the destination index. R12 holds the constant
			// address of the table pointer. R4 and R9 both track R2*20, and R8 tracks R3*20.
			ctx.R2 = 0U;
			ctx.R3 = 0U;
			ctx.R0 = 33797264U;
			ctx.R12 = ctx.R0;
			ctx.R8 = ctx.R3;
			ctx.R4 = 0U;
			ctx.R9 = ctx.R4;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Enters at the loop test, so slot 0 is examined before any copy is made.
			goto loc_8097198;
		loc_8097186:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			{
				var a = ctx.R2;
				var b = ctx.R3;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			// Z set or N != V means signed less-or-equal. A source that is not above the
			// destination is already in place, so no copy is needed; on the first pass R2 = R3 =
			// 0.
			if (ctx.Z || ctx.N != ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_80971FE;
			}
			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 3, 2);
			ctx.R1 = ctx.R12;
			// The table pointer is reloaded here. R1 becomes the destination address (pointer +
			// R8) and R0 the source address (pointer + R4).
			ctx.R0 = Loads.Word(ctx.R1, 423696705U);
			ctx.R5 = ctx.R8;
			ctx.R1 = ctx.R0 + ctx.R5;
			ctx.R0 = ctx.R0 + ctx.R4;
			{
				var ___addr = ctx.R0;
				ctx.R5 = AGBModern.Memory.Read32(___addr + 0, 3368077504U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 4, 3368077504U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 8, 3368077504U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R0 = ctx.R0 + 12U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R5);
				AGBModern.Memory.Write32(___addr + 4, ctx.R6);
				AGBModern.Memory.Write32(___addr + 8, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R1 = ctx.R1 + 12U;
			{
				var ___addr = ctx.R0;
				ctx.R6 = AGBModern.Memory.Read32(___addr + 0, 873739284U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 4, 873739284U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R0 = ctx.R0 + 8U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R6);
				AGBModern.Memory.Write32(___addr + 4, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R1 = ctx.R1 + 8U;
		// Advances both indices by one and both offsets by 20. R0 is only a scratch holder for the
		// 20.
		loc_80971FE:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			ctx.R4 = ctx.R4 + 20U;
			ctx.R0 = 20U;
			ctx.R9 = ctx.R9 + ctx.R0;
			ctx.R2 = ctx.R2 + 1U;
			ctx.R8 = ctx.R8 + ctx.R0;
			ctx.R3 = ctx.R3 + 1U;
		// Signed greater-than against 3. Since R2 only ever grows by 1, it leaves this test at
		// exactly 4, which the check at loc_8097282 relies on.
		loc_8097198:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				var a = ctx.R2;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097282;
			}
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
			ctx.R1 = ctx.R12;
			// Reads the first byte of slot R2. Nonzero means the slot is occupied, so control goes
			// straight to the copy step.
			ctx.R0 = Loads.Word(ctx.R1, 2013296640U);
			ctx.R0 = ctx.R0 + ctx.R4;
			ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507343629U);
			if (ctx.R0 != 0U)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097282;
			}
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
			// Scans past empty slots. R1 starts at the old offset and, like R4 and R9, grows by 20
			// before each read, so every read hits slot R2. Example: R2=1 empty, so R2 becomes 2
			// and the byte at offset 40 is tested.
			ctx.R6 = 33797264U;
			ctx.R1 = ctx.R9;
		loc_80971DA:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			ctx.R1 = ctx.R1 + 20U;
			ctx.R4 = ctx.R4 + 20U;
			ctx.R5 = 20U;
			ctx.R9 = ctx.R9 + ctx.R5;
			ctx.R2 = ctx.R2 + 1U;
			{
				var a = ctx.R2;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			// Running past slot 3 leaves with R2 = 4, with no occupied slot left to move.
			if (!ctx.Z && ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097282;
			}
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
			ctx.R0 = Loads.Word(ctx.R6, 2013296640U);
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3505639667U);
			if (ctx.R0 == 0U)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_80971DA;
			}
		loc_8097282:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			// R2 = 4 ends the copy phase. Any other value means slot R2 is occupied and must be
			// placed at R3.
			if (ctx.R2 != 4U)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097186;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				// R3 is the count of slots kept. If it is above 3, every slot is occupied and
				// nothing is cleared.
				var a = ctx.R3;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = a >= b;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_809727C;
			}
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
			// R1 = R3*20, formed as ((R3<<2)+R3)<<2. For example, R3=2 gives 8+2=10, and then 40.
			ctx.R4 = 33797264U;
			ctx.R2 = 0U;
			ctx.R0 = ctx.R3 << 2;
			ctx.R0 = ctx.R0 + ctx.R3;
			ctx.R1 = ctx.R0 << 2;
		loc_8097248:;
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			// Writes 0 only to the first byte of each slot from R3 through 3. The other 19 bytes
			// keep whatever they held, including data already copied down.
			ctx.R0 = Loads.Word(ctx.R4, 1879207938U);
			ctx.R0 = ctx.R0 + ctx.R1;
			AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
			ctx.R1 = ctx.R1 + 20U;
			ctx.R3 = ctx.R3 + 1U;
			{
				var a = ctx.R3;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = a >= b;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				goto loc_809727C;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto loc_8097248;
		// Pops the R8/R9 block through R3/R4 first, then R4–R7, and finally the saved R14 into R0,
		// undoing both pushes in reverse.
		loc_809727C:;
			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
			{
				var ___addr = ctx.R13;
				ctx.R3 = AGBModern.Memory.Read32(___addr + 0, 1184974497U);
				ctx.R4 = AGBModern.Memory.Read32(___addr + 4, 1184974497U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R13 = ctx.R13 + 8U;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			{
				var ___addr = ctx.R13;
				ctx.R4 = AGBModern.Memory.Read32(___addr + 0, 1191200512U);
				ctx.R5 = AGBModern.Memory.Read32(___addr + 4, 1191200512U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 8, 1191200512U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 12, 1191200512U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 4);
			}
			ctx.R13 = ctx.R13 + 16U;
			{
				var ___addr = ctx.R13;
				ctx.R0 = AGBModern.Memory.Read32(___addr + 0, 0U);
			}
			ctx.R13 = ctx.R13 + 4U;
			// A target equal to the saved link register simply returns. A target inside the range
			// 0x809607A–0x8096113 throws JumpError. Any other target is handed to IndirectJump.
			var ___target = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(___target, (___target & 1U) != 0U);
			if ((___target & ~1U) != __savedLR)
			{
				if ((___target & ~1U) >= 0x809607AU && (___target & ~1U) <= 0x8096113U)
				{
					throw JumpError("ShiftMailboxSlotsDown", 0x809610CU, ___target);
				}
				IndirectJump(ctx, ___target);
			}
		}

		/// <summary>
		/// Orders the slots with nested passes over index pairs (i, j), i from 0 to 2 and j from
		/// i+1 to 3, six pairs in all. Slot j is only compared when its first byte is nonzero.
		/// Example: if byte 4 of slots 0 and 1 is 5 and 2, the pair (0,1) is swapped.
		/// </summary>
		public static void SortMailboxSlots(RecompContext ctx)
		{
			var __savedLR = ctx.R14 & ~1U;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			ctx.R13 = ctx.R13 - 20U;
			{
				var ___addr = ctx.R13;
				AGBModern.Memory.Write32(___addr + 0, ctx.R4);
				AGBModern.Memory.Write32(___addr + 4, ctx.R5);
				AGBModern.Memory.Write32(___addr + 8, ctx.R6);
				AGBModern.Memory.Write32(___addr + 12, ctx.R7);
				AGBModern.Memory.Write32(___addr + 16, ctx.R14);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 5);
			}
			// R8–R10 are saved through R5–R7 in a 12-byte block below the R4–R7/R14 block.
			ctx.R7 = ctx.R10;
			ctx.R6 = ctx.R9;
			ctx.R5 = ctx.R8;
			ctx.R13 = ctx.R13 - 12U;
			{
				var ___addr = ctx.R13;
				AGBModern.Memory.Write32(___addr + 0, ctx.R5);
				AGBModern.Memory.Write32(___addr + 4, ctx.R6);
				AGBModern.Memory.Write32(___addr + 8, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			// Reserves 20 bytes of stack scratch that holds one slot during a swap.
			ctx.R13 = ctx.R13 - 20U;
			ctx.R1 = 0U;
		loc_809725A:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			// j = i+1 goes into both R10 and R8. R8 is stepped by the inner loop, while R10 keeps
			// i+1 so it can become the next i.
			ctx.R0 = ctx.R1 + 1U;
			ctx.R10 = ctx.R0;
			ctx.R8 = ctx.R10;
			{
				var a = ctx.R0;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_80973B2;
			}
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 0, 1);
			// R9 holds the table pointer address, R12 = i*20 and R4 = j*20, each formed with the
			// same shift-add-shift trick. Example: i=1 gives R12=20 and R4=40.
			ctx.R2 = 33797264U;
			ctx.R9 = ctx.R2;
			ctx.R0 = ctx.R1 << 2;
			ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 << 2;
			ctx.R12 = ctx.R0;
			ctx.R3 = ctx.R10;
			ctx.R0 = ctx.R3 << 2;
			ctx.R0 = ctx.R0 + ctx.R10;
			ctx.R4 = ctx.R0 << 2;
		loc_8097290:;
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			ctx.R5 = ctx.R9;
			// R3 is the address of slot j. A zero first byte in slot j skips the pair. The first
			// byte of slot i is never tested.
			ctx.R1 = Loads.Word(ctx.R5, 2014869528U);
			ctx.R3 = ctx.R1 + ctx.R4;
			ctx.R0 = AGBModern.Memory.Read8(ctx.R3, 3491745823U);
			if (ctx.R0 == 0U)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097354;
			}
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
			ctx.R6 = ctx.R12;
			ctx.R2 = ctx.R1 + ctx.R6;
			// Unsigned compare of byte 4. If slot i's byte is higher, the pair is swapped at once.
			ctx.R1 = AGBModern.Memory.Read8(ctx.R2 + 4, 1115767425U);
			ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 4, 3624261637U);
			{
				var a = ctx.R1;
				var b = ctx.R0;
				var res = a - b;
				ctx.Z = res == 0;
				ctx.C = a >= b;
			}
			if (ctx.C && !ctx.Z)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_809730A;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				var a = ctx.R1;
				var b = ctx.R0;
				var res = a - b;
				ctx.Z = res == 0;
			}
			// If slot i's byte 4 is lower, the pair is already in order and is left alone.
			if (!ctx.Z)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097354;
			}
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
			// On equal byte 4 values, byte 5 decides. The swap happens only when slot i's byte 5
			// is strictly higher, so slots with equal keys keep their order.
			ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 5, 1119371960U);
			ctx.R7 = AGBModern.Memory.Read8(ctx.R3 + 5, 3641956627U);
			{
				var a = ctx.R0;
				var b = ctx.R7;
				var res = a - b;
				ctx.Z = res == 0;
				ctx.C = a >= b;
			}
			if (!ctx.C || ctx.Z)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_8097354;
			}
		// Swaps in three copies: slot i goes to the stack scratch, slot j goes to slot i, and the
		// scratch goes to slot j. R2 and R3 are reused as data during the second copy, so slot j's
		// address is rebuilt below from the table pointer plus R4.
		loc_809730A:;
			AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 0, 3, 9, 4);
			ctx.R1 = ctx.R13;
			ctx.R0 = ctx.R2;
			{
				var ___addr = ctx.R0;
				ctx.R5 = AGBModern.Memory.Read32(___addr + 0, 3361785952U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 4, 3361785952U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 8, 3361785952U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R0 = ctx.R0 + 12U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R5);
				AGBModern.Memory.Write32(___addr + 4, ctx.R6);
				AGBModern.Memory.Write32(___addr + 8, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R1 = ctx.R1 + 12U;
			{
				var ___addr = ctx.R0;
				ctx.R5 = AGBModern.Memory.Read32(___addr + 0, 470883345U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 4, 470883345U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R0 = ctx.R0 + 8U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R5);
				AGBModern.Memory.Write32(___addr + 4, ctx.R6);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R1 = ctx.R1 + 8U;
			ctx.R1 = ctx.R2;
			ctx.R0 = ctx.R3;
			{
				var ___addr = ctx.R0;
				ctx.R2 = AGBModern.Memory.Read32(___addr + 0, 3361785952U);
				ctx.R3 = AGBModern.Memory.Read32(___addr + 4, 3361785952U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 8, 3361785952U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R0 = ctx.R0 + 12U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R2);
				AGBModern.Memory.Write32(___addr + 4, ctx.R3);
				AGBModern.Memory.Write32(___addr + 8, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R1 = ctx.R1 + 12U;
			{
				var ___addr = ctx.R0;
				ctx.R5 = AGBModern.Memory.Read32(___addr + 0, 1179600463U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 4, 1179600463U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R0 = ctx.R0 + 8U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R5);
				AGBModern.Memory.Write32(___addr + 4, ctx.R6);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R1 = ctx.R1 + 8U;
			ctx.R7 = ctx.R9;
			ctx.R1 = Loads.Word(ctx.R7, 1181238888U);
			ctx.R1 = ctx.R1 + ctx.R4;
			ctx.R0 = ctx.R13;
			{
				var ___addr = ctx.R0;
				ctx.R2 = AGBModern.Memory.Read32(___addr + 0, 3368077504U);
				ctx.R3 = AGBModern.Memory.Read32(___addr + 4, 3368077504U);
				ctx.R5 = AGBModern.Memory.Read32(___addr + 8, 3368077504U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R0 = ctx.R0 + 12U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R2);
				AGBModern.Memory.Write32(___addr + 4, ctx.R3);
				AGBModern.Memory.Write32(___addr + 8, ctx.R5);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R1 = ctx.R1 + 12U;
			{
				var ___addr = ctx.R0;
				ctx.R6 = AGBModern.Memory.Read32(___addr + 0, 873739284U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 4, 873739284U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R0 = ctx.R0 + 8U;
			{
				var ___addr = ctx.R1;
				AGBModern.Memory.Write32(___addr + 0, ctx.R6);
				AGBModern.Memory.Write32(___addr + 4, ctx.R7);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 2);
			}
			ctx.R1 = ctx.R1 + 8U;
		loc_8097354:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			// Steps to the next j. The inner loop ends once R8 would pass 3.
			ctx.R4 = ctx.R4 + 20U;
			ctx.R0 = 1U;
			ctx.R8 = ctx.R8 + ctx.R0;
			ctx.R1 = ctx.R8;
			{
				var a = ctx.R1;
				var b = 3U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				goto loc_80973B2;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto loc_8097290;
		loc_80973B2:;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// R10 (i+1) becomes the next i at loc_809725A. When it exceeds 2, the last pass, with
			// i=2 and j=3, is done.
			ctx.R1 = ctx.R10;
			{
				var a = ctx.R1;
				var b = 2U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = a >= b;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				goto loc_80973CE;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto loc_809725A;
		loc_80973CE:;
			AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
			// Frees the 20-byte scratch before popping the R8–R10 block. This order keeps R13
			// pointing at the saved values.
			ctx.R13 = ctx.R13 + 20U;
			{
				var ___addr = ctx.R13;
				ctx.R3 = AGBModern.Memory.Read32(___addr + 0, 1184974497U);
				ctx.R4 = AGBModern.Memory.Read32(___addr + 4, 1184974497U);
				ctx.R5 = AGBModern.Memory.Read32(___addr + 8, 1184974497U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 3);
			}
			ctx.R13 = ctx.R13 + 12U;
			ctx.R8 = ctx.R3;
			ctx.R9 = ctx.R4;
			ctx.R10 = ctx.R5;
			{
				var ___addr = ctx.R13;
				ctx.R4 = AGBModern.Memory.Read32(___addr + 0, 1191200512U);
				ctx.R5 = AGBModern.Memory.Read32(___addr + 4, 1191200512U);
				ctx.R6 = AGBModern.Memory.Read32(___addr + 8, 1191200512U);
				ctx.R7 = AGBModern.Memory.Read32(___addr + 12, 1191200512U);
				AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(___addr, 4);
			}
			ctx.R13 = ctx.R13 + 16U;
			{
				var ___addr = ctx.R13;
				ctx.R0 = AGBModern.Memory.Read32(___addr + 0, 0U);
			}
			ctx.R13 = ctx.R13 + 4U;
			// Same return handling as the other routines: a target equal to the saved link
			// register returns, a target inside 0x8096116–0x80961B3 throws JumpError, and any
			// other target goes through IndirectJump.
			var ___target = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(___target, (___target & 1U) != 0U);
			if ((___target & ~1U) != __savedLR)
			{
				if ((___target & ~1U) >= 0x8096116U && (___target & ~1U) <= 0x80961B3U)
				{
					throw JumpError("SortMailboxSlots", 0x80961ACU, ___target);
				}
				IndirectJump(ctx, ___target);
			}
		}

		/// <summary>
		/// Calls sub_8096E2C and, when the low byte of the R0 it leaves is nonzero, stores 1 at
		/// offset 808 of the block whose pointer sits at the constant address.
		/// </summary>
		public static void sub_80961B4(RecompContext ctx)
		{
			var __savedLR = ctx.R14 & ~1U;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
			{
				HandleEvents(ctx);
			}
			// Pushes R14 so the popped value can be checked against the entry link register at the
			// end.
			AGBModern.Memory.Write32(ctx.R13 - 4U, ctx.R14);
			ctx.R13 = ctx.R13 - 4U;
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Sets R14 to the address just after the call before invoking sub_8096E2C.
			ctx.R14 = 0x80961bbU;
			Funcs.sub_8096E2C(ctx);
			// When IsUnwinding is set after the call and TryResumeAt(0x80961BA) returns false, the
			// method returns at once, skipping the rest and leaving the pushed word on the stack.
			if (IsUnwinding && !TryResumeAt(0x80961baU))
			{
				return;
			}
			AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Keeps only bits 0–7 of R0 and moves them to the top byte, so Z reflects just those
			// bits. Example: R0=0x100 becomes 0, and no store happens.
			ctx.R0 = (ctx.R0 & 0xffU) << 24;
			{
				var a = ctx.R0;
				var b = 0U;
				var res = a - b;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.C = a >= b;
				ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
			}
			if (ctx.Z)
			{
				AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto loc_80961E6;
			}
			AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
			ctx.R0 = 33797264U;
			ctx.R0 = Loads.Word(ctx.R0, 8978569U);
			// 202<<2 gives the offset 808, which is added to the table pointer just loaded.
			ctx.R1 = 202U;
			ctx.R1 = (ctx.R1 & 0xffU) << 2;
			{
				var a = ctx.R0;
				var b = ctx.R1;
				var res = a + b;
				ctx.C = res < a;
				ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
				ctx.R0 = res;
			}
			{
				// Loads 1 into R1 and sets N and Z from it, which are both false. Only the low
				// byte is then stored.
				var res = 1U;
				ctx.N = (int)res < 0;
				ctx.Z = res == 0;
				ctx.R1 = res;
			}
			AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
		// Pops the saved R14 into R0 and returns through it under the same target rules.
		loc_80961E6:;
			AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			{
				var ___addr = ctx.R13;
				ctx.R0 = AGBModern.Memory.Read32(___addr + 0, 0U);
			}
			ctx.R13 = ctx.R13 + 4U;
			var ___target = ctx.R0;
			AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(___target, (___target & 1U) != 0U);
			if ((___target & ~1U) != __savedLR)
			{
				if ((___target & ~1U) >= 0x80961B6U && (___target & ~1U) <= 0x80961D7U)
				{
					throw JumpError("sub_80961B4", 0x80961D0U, ___target);
				}
				IndirectJump(ctx, ___target);
			}
		}
	}
}
