/*
 * Chooses cells on a 56-by-32 grid and marks them by setting bits in each tile's flag halfwords.
 * It runs on an emulated ARM register context (R13 is the stack pointer, R14 the link register)
 * and charges its cycle cost to the scheduler throughout. Each of six passes scans every cell
 * through GetTile and appends the (x, y) of cells that pass that pass's flag test to a list in its
 * stack frame. DungeonRandInt, DungeonRandRange and ShuffleSpawnPositions then decide how many of
 * the listed cells, and which ones, are changed through GetTileMut. The first and last passes each
 * store one chosen cell's coordinates into a halfword pair addressed from a base word, and each is
 * skipped when neither halfword of its pair is -1. Bytes 15, 20 and 16 of the structure passed in
 * R0 set the counts for three passes, and a nonzero low byte of R1 disables another.
 */
#nullable enable

using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs
{

	public static partial class Original
	{public static void SpawnNonEnemies(RecompContext ctx) 
	{
	// Clears bit 0 of the incoming link register so it can be compared with the address popped at
	// the end. If they differ, the epilogue raises a jump error or takes an indirect jump instead
	// of returning.
	uint __jump_target = ctx.R14 & ~1u;
	// Charges the entry cost, then lets pending scheduler events run before any state changes. The
	// same check repeats at the top of every loop below, so the long grid scans cannot hold events
	// back.
	Scheduler.Cycles += 5 + CPUTiming.ROMFetch(15, 6, 5, 3, 2);
	if (Scheduler.Cycles >= Scheduler.NextEvent)
	{
		Recomp.HandleEvents(ctx);
	}
	{
		// Pushes R4-R7 and the incoming R14 as 20 bytes, lowest register at the lowest address.
		// The epilogue pops the same five words in the same order, with the saved link value
		// landing in R0.
		ulong __pushaddr = ctx.R13 - 20u;
		Memory.Write32((uint)__pushaddr, ctx.R4);
		Memory.Write32((uint)__pushaddr+4, ctx.R5);
		Memory.Write32((uint)__pushaddr+8, ctx.R6);
		Memory.Write32((uint)__pushaddr+12, ctx.R7);
		Memory.Write32((uint)__pushaddr+16, ctx.R14);
		// Takes a cycle credit for the five stores, which go to consecutive addresses.
		Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__pushaddr, 5);
		ctx.R13 -= 20u;
	}
	// The high registers R8-R10 are copied into R5-R7 and pushed as a second 12-byte block. The
	// epilogue pops this block through R3-R5 and copies it back, so all three registers are
	// restored on return.
	ctx.R7 = ctx.R10;
	ctx.R6 = ctx.R9;
	ctx.R5 = ctx.R8;
	{
		ulong __pushaddr = ctx.R13 - 12u;
		Memory.Write32((uint)__pushaddr, ctx.R5);
		Memory.Write32((uint)__pushaddr+4, ctx.R6);
		Memory.Write32((uint)__pushaddr+8, ctx.R7);
		Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__pushaddr, 3);
		ctx.R13 -= 12u;
	}
	// 4294960124 is -7172 as a 32-bit value, so this reserves 7172 bytes. That is 7168 bytes for
	// the coordinate list (56 × 32 cells × 4 bytes) plus one 4-byte slot at sp+7168. The epilogue
	// adds the same 7172 back.
	ctx.R4 = 4294960124u;
	ctx.R13 = (uint)(ctx.R13 + (long)ctx.R4);
	// R10 keeps the incoming R0 pointer, whose bytes at offsets 15, 20 and 16 later supply mark
	// counts. The last scan reuses R10 as scratch only after its final read.
	ctx.R10 = ctx.R0;
	// A left shift by 24 then a right shift by 24 on an unsigned value keeps only the low byte of
	// R1, e.g. 0x00000301 becomes 0x00000001.
	ctx.R1 <<= 24;
	ctx.R1 >>= 24;
	// 224 << 5 = 7168, the slot just past the coordinate list. The word stored here is reread
	// before the fourth pass, where any nonzero value prevents that pass from collecting cells.
	ctx.R0 = 224u;
	ctx.R0 <<= 5;
	ctx.R0 = (uint)(ctx.R0 + (long)ctx.R13);
	Memory.Write32(ctx.R0, ctx.R1);
	// R9 receives a base pointer read from a fixed address. The halfword pairs at +57884/+57886
	// and +57880/+57882, and the byte at +14860, are all addressed from it, and R9 is not
	// reassigned until the epilogue restores it.
	ctx.R0 = 33797144u;
	ctx.R0 = Loads.Word(ctx.R0, 1220823236u);
	ctx.R9 = ctx.R0;
	ctx.R0 = 57884u;
	ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
	ctx.R1 = 0u;
	ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1112097353u);
	// R1 becomes 0xFFFFFFFF, which equals a signed halfword of -1 after sign extension. The
	// comparisons that follow therefore test whether each stored coordinate is -1.
	ctx.R1 = 1u;
	ctx.R1 = 0u - ctx.R1;
	{
		uint __sub_rhs = ctx.R0 - ctx.R1;
		ctx.Z = __sub_rhs == 0u;
	}
	// The first pass runs when the halfword at +57884 is -1, or when it is not but the one at
	// +57886 is. Only when both differ from -1 does control jump to L0 and skip the pass.
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
		ctx.R0 = 57886u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		ctx.R2 = 0u;
		// R1 still holds -1 from above, so the same compare is reused for the second halfword of
		// the pair.
		ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3514356088u);
		{
			uint __sub_rhs = ctx.R0 - ctx.R1;
			ctx.Z = __sub_rhs == 0u;
		}
		if (!ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L0;
		}
	}
	// First pass: R8 counts collected cells and R6 is the x loop variable, starting at 0.
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0u;
	ctx.R8 = ctx.R0;
	ctx.R6 = 0u;
	while (true)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
		{
			Recomp.HandleEvents(ctx);
		}
		// R4 = sp + count × 4, the next free 4-byte list entry. It is recomputed from R8 at each
		// column so appends always continue at the end of the list.
		ctx.R5 = 0u;
		ctx.R1 = ctx.R8;
		ctx.R0 = ctx.R1 << 2;
		ctx.R2 = ctx.R13;
		ctx.R4 = ctx.R0 + ctx.R2;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			// GetTile takes x in R0 and y in R1. The add of R5 + 0 only copies y into R1, setting
			// flags that are not read before the call.
			ctx.R0 = ctx.R6;
			{
				uint __add_lhs = ctx.R5;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// Each call sets R14 to the odd return address. Afterward, if the callee is unwinding
			// and TryResumeAt refuses the matching even address, the method returns at once,
			// leaving the stack frame and saved registers as they are.
			ctx.R14 = 134545247u;
			Funcs.GetTile(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545246u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			// R1 keeps the tile pointer returned in R0, and R2 holds the tile's first halfword. A
			// cell can qualify only when R2's low two bits equal exactly 1, e.g. 0x0005 passes and
			// 0x0003 does not.
			ctx.R1 = ctx.R0;
			ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
			ctx.R0 = 3u;
			ctx.R0 = ctx.R0 & ctx.R2;
			ctx.Z = ctx.R0 - 1u == 0u;
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				// Byte 9 of the tile must not be 255. After that, bit 32 of the first halfword and
				// bits 8 and 16 of the halfword at +4 must all be clear.
				ctx.R0 = Memory.Read8(ctx.R1 + 9u, 3491549212u);
				ctx.Z = ctx.R0 - 255u == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 32u;
					ctx.R0 = ctx.R0 & ctx.R2;
					ctx.Z = ctx.R0 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
						ctx.R1 = Loads.Halfword(ctx.R1 + 4u, 471342104u);
						ctx.R3 = 8u;
						ctx.R0 = ctx.R3;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.Z = ctx.R0 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
							ctx.R0 = 16u;
							ctx.R0 = ctx.R0 & ctx.R1;
							ctx.Z = ctx.R0 == 0u;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
								// The last two tests require bits 8 and 256 of the first halfword
								// to be clear. R3 still holds 8, and 256 is built as 128 << 1.
								ctx.R0 = ctx.R3;
								ctx.R0 = ctx.R0 & ctx.R2;
								ctx.Z = ctx.R0 == 0u;
								if (!ctx.Z)
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
									ctx.R1 = 128u;
									ctx.R1 = ctx.R1 << 1;
									ctx.R0 = ctx.R1;
									ctx.R0 = ctx.R0 & ctx.R2;
									ctx.Z = ctx.R0 == 0u;
									if (!ctx.Z)
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									}
									else
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
										// Appends x then y as the first two bytes of the next
										// 4-byte entry; the other two bytes are not written here.
										// R8 is the entry count that the later random picks use.
										Memory.Write8(ctx.R4, (byte)ctx.R6);
										Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
										ctx.R4 = ctx.R4 + 4u;
										ctx.R2 = 1u;
										ctx.R8 = ctx.R8 + ctx.R2;
									}
								}
							}
						}
					}
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// Exits when y exceeds 31 in a signed compare (!Z && N == V means greater than), so y
			// covers 0..31, 32 values per column.
			ctx.R5 = ctx.R5 + 1u;
			{
				uint __cmp_lhs = ctx.R5;
				uint __cmp_rhs = 31u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		// Stops once x exceeds 55, giving 56 columns. At most 56 × 32 = 1792 entries of 4 bytes
		// are written, which is exactly the 7168 reserved bytes, so no scan can run past the list.
		ctx.R6 = ctx.R6 + 1u;
		{
			uint __cmp_lhs = ctx.R6;
			uint __cmp_rhs = 55u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z && ctx.N == ctx.V)
		{
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R8;
	{
		uint __cmp_lhs = ctx.R0;
		uint __cmp_rhs = 0u;
		uint __cmp_result = __cmp_lhs - __cmp_rhs;
		ctx.N = (int)__cmp_result < 0;
		ctx.Z = __cmp_result == 0u;
		ctx.C = __cmp_lhs >= __cmp_rhs;
		ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
	}
	// With no qualifying cell the pass ends here, and both stored coordinates and all tiles are
	// left unchanged.
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545345u;
		// DungeonRandInt takes the count in R0, and its result is used as a list index. For
		// example, count 12 and result 5 select the entry at sp+20.
		Funcs.DungeonRandInt(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545344u))
		{
			return;
		}
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
		ctx.R0 = ctx.R0 << 2;
		ctx.R1 = ctx.R13;
		{
			uint __add_lhs = ctx.R1;
			uint __add_rhs = ctx.R0;
			uint __add_result = __add_lhs + __add_rhs;
			ctx.N = (int)__add_result < 0;
			ctx.Z = __add_result == 0u;
			ctx.C = __add_result < __add_lhs;
			ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
			ctx.R4 = __add_result;
		}
		// The chosen entry's x and y bytes go to GetTileMut in R0 and R1, and R5 then holds the
		// returned tile pointer.
		ctx.R0 = Memory.Read8(ctx.R4, 4160354297u);
		ctx.R1 = Memory.Read8(ctx.R4 + 1u, 4209113825u);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545359u;
		Funcs.GetTileMut(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545358u))
		{
			return;
		}
		Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 7, 6, 7, 2);
		{
			uint __add_lhs = ctx.R0;
			uint __add_rhs = 0u;
			uint __add_result = __add_lhs + __add_rhs;
			ctx.C = __add_result < __add_lhs;
			ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
			ctx.R5 = __add_result;
		}
		// On the halfword at tile+4, the OR sets bit value 1 and 65533 (0xFFFD) clears bit value
		// 2. For example, 0x0006 becomes 0x0005.
		ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 1124614920u);
		ctx.R0 = 1u;
		ctx.R0 = ctx.R0 | ctx.R1;
		ctx.R1 = 65533u;
		{
			uint __and_tmp = ctx.R0 & ctx.R1;
			ctx.N = (int)__and_tmp < 0;
			ctx.Z = __and_tmp == 0u;
			ctx.R0 = __and_tmp;
		}
		Memory.Write16(ctx.R5 + 4u, (ushort)ctx.R0);
		// Copies byte 9 of the chosen tile to a fixed address. Then the chosen x and y are stored
		// as halfwords at R9+57884 and R9+57886, so a later call sees neither as -1 and skips this
		// pass.
		ctx.R1 = 33747380u;
		ctx.R0 = Memory.Read8(ctx.R5 + 9u, 2015459361u);
		Memory.Write8(ctx.R1, (byte)ctx.R0);
		ctx.R1 = Memory.Read8(ctx.R4, 1145586760u);
		ctx.R0 = 57884u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		Memory.Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R1 = Memory.Read8(ctx.R4 + 1u, 1145586760u);
		ctx.R0 = 57886u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		Memory.Write16(ctx.R0, (ushort)ctx.R1);
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545399u;
		// The following full-grid pass runs only when the low byte of GetFloorType's result is 2.
		Funcs.GetFloorType(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545398u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		// Shifting left then right by 24 keeps only the low byte of the result, so only that byte
		// is compared with 2.
		ctx.R0 = ctx.R0 << 24;
		ctx.R0 = ctx.R0 >> 24;
		ctx.Z = ctx.R0 - 2u == 0u;
		if (!ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
			// R4 gets byte 9 read through R5, the tile chosen above. Every cell whose low two bits
			// are 1 and whose byte 9 equals R4 is then marked, including the chosen tile itself.
			ctx.R4 = Memory.Read8(ctx.R5 + 9u, 620766464u);
			ctx.R6 = 0u;
			while (true)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				ctx.R5 = 0u;
				while (true)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					if (Scheduler.Cycles >= Scheduler.NextEvent)
					{
						Recomp.HandleEvents(ctx);
					}
					ctx.R0 = ctx.R6;
					{
						uint __add_lhs = ctx.R5;
						uint __add_rhs = 0u;
						uint __add_result = __add_lhs + __add_rhs;
						ctx.N = (int)__add_result < 0;
						ctx.Z = __add_result == 0u;
						ctx.C = __add_result < __add_lhs;
						ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
						ctx.R1 = __add_result;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134545421u;
					Funcs.GetTileMut(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545420u))
					{
						return;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					ctx.R1 = ctx.R0;
					ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
					ctx.R0 = 3u;
					ctx.R0 = ctx.R0 & ctx.R2;
					ctx.Z = ctx.R0 - 1u == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						ctx.R0 = Memory.Read8(ctx.R1 + 9u, 3506884870u);
						// Compares the cell's byte 9 with R4; cells with any other value are
						// skipped.
						ctx.Z = ctx.R0 - ctx.R4 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 1, 2, 0);
							// Sets bit 64 in the matching tile's first halfword and writes its
							// byte 9 to R9+14860. Every match stores the same value there, since
							// it equals R4.
							ctx.R0 = 64u;
							ctx.R0 = ctx.R0 | ctx.R2;
							Memory.Write16(ctx.R1, (ushort)ctx.R0);
							ctx.R1 = Memory.Read8(ctx.R1 + 9u, 1145586760u);
							ctx.R0 = 14860u;
							ctx.R0 = ctx.R0 + ctx.R9;
							Memory.Write8(ctx.R0, (byte)ctx.R1);
						}
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R5 = ctx.R5 + 1u;
					{
						uint __cmp_lhs = ctx.R5;
						uint __cmp_rhs = 31u;
						uint __cmp_result = __cmp_lhs - __cmp_rhs;
						ctx.N = (int)__cmp_result < 0;
						ctx.Z = __cmp_result == 0u;
						ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
					}
					if (!ctx.Z && ctx.N == ctx.V)
					{
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R6 = ctx.R6 + 1u;
				{
					uint __cmp_lhs = ctx.R6;
					uint __cmp_rhs = 55u;
					uint __cmp_result = __cmp_lhs - __cmp_rhs;
					ctx.N = (int)__cmp_result < 0;
					ctx.Z = __cmp_result == 0u;
					ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
				}
				if (!ctx.Z && ctx.N == ctx.V)
				{
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		}
	}
// Second pass. Cells qualify under the same tests as the first pass, except that bit 64 of the
// first halfword must be clear instead of bits 8 and 16 of the halfword at +4. Cells marked with
// bit 64 just above are therefore excluded.
L0:
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R2 = 0u;
	ctx.R8 = ctx.R2;
	ctx.R6 = 0u;
	while (true)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
		{
			Recomp.HandleEvents(ctx);
		}
		ctx.R5 = 0u;
		// R7 holds x + 1 across the inner loop and becomes the next x afterward.
		ctx.R7 = ctx.R6 + 1u;
		ctx.R1 = ctx.R8;
		ctx.R0 = ctx.R1 << 2;
		ctx.R2 = ctx.R13;
		ctx.R4 = ctx.R0 + ctx.R2;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			ctx.R0 = ctx.R6;
			{
				uint __add_lhs = ctx.R5;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545491u;
			Funcs.GetTile(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545490u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			ctx.R1 = ctx.R0;
			ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
			ctx.R0 = 3u;
			ctx.R0 = ctx.R0 & ctx.R2;
			ctx.Z = ctx.R0 - 1u == 0u;
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Memory.Read8(ctx.R1 + 9u, 3491155990u);
				ctx.Z = ctx.R0 - 255u == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 32u;
					ctx.R0 = ctx.R0 & ctx.R2;
					ctx.Z = ctx.R0 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 64u;
						ctx.R0 = ctx.R0 & ctx.R2;
						ctx.Z = ctx.R0 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
							ctx.R0 = 8u;
							ctx.R0 = ctx.R0 & ctx.R2;
							ctx.Z = ctx.R0 == 0u;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
								ctx.R1 = 128u;
								ctx.R1 = ctx.R1 << 1;
								ctx.R0 = ctx.R1;
								ctx.R0 = ctx.R0 & ctx.R2;
								ctx.Z = ctx.R0 == 0u;
								if (!ctx.Z)
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
									Memory.Write8(ctx.R4, (byte)ctx.R6);
									Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
									ctx.R4 = ctx.R4 + 4u;
									ctx.R2 = 1u;
									ctx.R8 = ctx.R8 + ctx.R2;
								}
							}
						}
					}
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R5 + 1u;
			{
				uint __cmp_lhs = ctx.R5;
				uint __cmp_rhs = 31u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R7;
		{
			uint __cmp_lhs = ctx.R6;
			uint __cmp_rhs = 55u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z && ctx.N == ctx.V)
		{
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R8;
	// Only the zero test on the count matters here: an empty list skips the rest of this pass.
	ctx.Z = ctx.R0 == 0u;
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
		ctx.R1 = ctx.R10;
		// The mark count comes from byte 15 of the structure held in R10. Zero skips the pass.
		ctx.R4 = Memory.Read8(ctx.R1 + 15u, 3492204582u);
		ctx.Z = ctx.R4 == 0u;
		if (ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			// DungeonRandRange receives byte - 2 in R0 and byte + 2 in R1, so byte 5 gives 3 and
			// 7. For byte 1, the low argument wraps to 0xFFFFFFFF, which is -1 as a signed value.
			ctx.R0 = ctx.R4 - 2u;
			{
				uint __add_lhs = ctx.R4;
				uint __add_rhs = 2u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545589u;
			Funcs.DungeonRandRange(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545588u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R4 = ctx.R0;
			{
				uint __cmp_lhs = ctx.R4;
				uint __cmp_rhs = 0u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.C = __cmp_lhs >= __cmp_rhs;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			// A result that is zero or negative as a signed value is replaced by 1, so this pass
			// always marks at least one cell.
			if (!ctx.Z && ctx.N == ctx.V)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint __mov_value = 1u;
				ctx.N = (int)__mov_value < 0;
				ctx.Z = __mov_value == 0u;
				ctx.R4 = __mov_value;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R13;
			ctx.R1 = ctx.R8;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545605u;
			// ShuffleSpawnPositions receives the list address and count. DungeonRandInt(count)
			// then picks the starting index, which is held in R5.
			Funcs.ShuffleSpawnPositions(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545604u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R8;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545611u;
			Funcs.DungeonRandInt(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545610u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R0;
			{
				uint __cmp_lhs = ctx.R4;
				uint __cmp_rhs = 0u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			// R4 is at least 1 here, so this test always enters the marking loop.
			if (ctx.Z || ctx.N != ctx.V)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// R6 counts down the marks left, and R4 walks the list from the start index,
				// wrapping to sp when R5 reaches the count. For example, count 3, start 2 and 4
				// marks visit entries 2, 0, 1, 2, so a cell can be marked twice when marks exceed
				// the count.
				ctx.R6 = ctx.R4;
				ctx.R0 = ctx.R5 << 2;
				ctx.R2 = ctx.R13;
				{
					uint __add_lhs = ctx.R0;
					uint __add_rhs = ctx.R2;
					uint __add_result = __add_lhs + __add_rhs;
					ctx.N = (int)__add_result < 0;
					ctx.Z = __add_result == 0u;
					ctx.C = __add_result < __add_lhs;
					ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
					ctx.R4 = __add_result;
				}
				while (true)
				{
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent)
					{
						Recomp.HandleEvents(ctx);
					}
					ctx.R0 = Memory.Read8(ctx.R4, 4160354297u);
					ctx.R1 = Memory.Read8(ctx.R4 + 1u, 4200135256u);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134545633u;
					Funcs.GetTileMut(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545632u))
					{
						return;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
					// Sets bit 2 in the halfword at tile+4. The fifth and sixth passes reject any
					// cell with this bit set.
					ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 1125204753u);
					ctx.R1 = 2u;
					ctx.R1 = ctx.R1 | ctx.R2;
					Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R1);
					ctx.R4 = ctx.R4 + 4u;
					ctx.R5 = ctx.R5 + 1u;
					// R5 reaching R8 means the walk has passed the last entry, so the pointer and
					// index restart at the list head.
					ctx.Z = ctx.R5 - ctx.R8 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.R4 = ctx.R13;
						ctx.R5 = 0u;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// The countdown ends the loop at zero. Since it starts at 1 or more, the loop
					// runs exactly that many times.
					ctx.R6 = ctx.R6 - 1u;
					{
						uint __sub_lhs = ctx.R6;
						uint __sub_rhs = 0u;
						uint __sub_result = __sub_lhs - __sub_rhs;
						ctx.N = (int)__sub_result < 0;
						ctx.Z = __sub_result == 0u;
						ctx.C = __sub_lhs >= __sub_rhs;
						ctx.V = (int)(((__sub_lhs ^ __sub_rhs) & (__sub_lhs ^ __sub_result)) & 0x80000000u) != 0;
					}
					if (ctx.Z)
					{
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
		}
	}
	// Third pass: collects every cell whose first halfword has low two bits equal to 0, with no
	// other test.
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0u;
	ctx.R8 = ctx.R0;
	ctx.R6 = 0u;
	while (true)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
		{
			Recomp.HandleEvents(ctx);
		}
		ctx.R5 = 0u;
		ctx.R7 = ctx.R6 + 1u;
		ctx.R1 = ctx.R8;
		ctx.R0 = ctx.R1 << 2;
		ctx.R2 = ctx.R13;
		ctx.R4 = ctx.R0 + ctx.R2;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			ctx.R0 = ctx.R6;
			{
				uint __add_lhs = ctx.R5;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545685u;
			Funcs.GetTile(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545684u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
			ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
			ctx.R0 = 3u;
			ctx.R0 = ctx.R0 & ctx.R1;
			ctx.Z = ctx.R0 == 0u;
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
				Memory.Write8(ctx.R4, (byte)ctx.R6);
				Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
				ctx.R4 = ctx.R4 + 4u;
				ctx.R0 = 1u;
				ctx.R8 = ctx.R8 + ctx.R0;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R5 + 1u;
			{
				uint __cmp_lhs = ctx.R5;
				uint __cmp_rhs = 31u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R7;
		{
			uint __cmp_lhs = ctx.R6;
			uint __cmp_rhs = 55u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z && ctx.N == ctx.V)
		{
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R1 = ctx.R8;
	ctx.Z = ctx.R1 == 0u;
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
		ctx.R2 = ctx.R10;
		// The count comes from byte 20 of the R10 structure with the same ±2 range. Here a result
		// of zero or below skips the marking instead of becoming 1.
		ctx.R4 = Memory.Read8(ctx.R2 + 20u, 3492139045u);
		ctx.Z = ctx.R4 == 0u;
		if (ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R4 - 2u;
			{
				uint __add_lhs = ctx.R4;
				uint __add_rhs = 2u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134545739u;
			Funcs.DungeonRandRange(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545738u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R4 = ctx.R0;
			{
				uint __cmp_lhs = ctx.R4;
				uint __cmp_rhs = 0u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.C = __cmp_lhs >= __cmp_rhs;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (ctx.Z || ctx.N != ctx.V)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = ctx.R13;
				ctx.R1 = ctx.R8;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134545753u;
				// Same shuffle and random start index as in the second pass, with R8 as the list
				// length.
				Funcs.ShuffleSpawnPositions(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545752u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R0 = ctx.R8;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134545759u;
				Funcs.DungeonRandInt(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545758u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R5 = ctx.R0;
				{
					uint __cmp_lhs = ctx.R4;
					uint __cmp_rhs = 0u;
					uint __cmp_result = __cmp_lhs - __cmp_rhs;
					ctx.N = (int)__cmp_result < 0;
					ctx.Z = __cmp_result == 0u;
					ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
				}
				if (ctx.Z || ctx.N != ctx.V)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R6 = ctx.R4;
					ctx.R0 = ctx.R5 << 2;
					ctx.R1 = ctx.R13;
					{
						uint __add_lhs = ctx.R0;
						uint __add_rhs = ctx.R1;
						uint __add_result = __add_lhs + __add_rhs;
						ctx.N = (int)__add_result < 0;
						ctx.Z = __add_result == 0u;
						ctx.C = __add_result < __add_lhs;
						ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
						ctx.R4 = __add_result;
					}
					while (true)
					{
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
						if (Scheduler.Cycles >= Scheduler.NextEvent)
						{
							Recomp.HandleEvents(ctx);
						}
						ctx.R0 = Memory.Read8(ctx.R4, 4160354297u);
						ctx.R1 = Memory.Read8(ctx.R4 + 1u, 4195285518u);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						ctx.R14 = 134545781u;
						Funcs.GetTileMut(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545780u))
						{
							return;
						}
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
						// Same bit-2 mark at tile+4 on each visited cell, using the same
						// wrap-around walk.
						ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 1125204753u);
						ctx.R1 = 2u;
						ctx.R1 = ctx.R1 | ctx.R2;
						Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R1);
						ctx.R4 = ctx.R4 + 4u;
						ctx.R5 = ctx.R5 + 1u;
						ctx.Z = ctx.R5 - ctx.R8 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							ctx.R4 = ctx.R13;
							ctx.R5 = 0u;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						ctx.R6 = ctx.R6 - 1u;
						{
							uint __sub_lhs = ctx.R6;
							uint __sub_rhs = 0u;
							uint __sub_result = __sub_lhs - __sub_rhs;
							ctx.N = (int)__sub_result < 0;
							ctx.Z = __sub_result == 0u;
							ctx.C = __sub_lhs >= __sub_rhs;
							ctx.V = (int)(((__sub_lhs ^ __sub_rhs) & (__sub_lhs ^ __sub_result)) & 0x80000000u) != 0;
						}
						if (ctx.Z)
						{
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
		}
	}
	// Fourth pass. The word at sp+7168 holds R1's low byte from entry, and any nonzero value
	// leaves the count at 0, so nothing is marked.
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
	ctx.R2 = 0u;
	ctx.R8 = ctx.R2;
	ctx.R0 = 224u;
	ctx.R0 <<= 5;
	ctx.R0 = (uint)(ctx.R0 + (long)ctx.R13);
	// A Loads.Word at sp+7168 rereads the whole slot, including the three zero bytes written at
	// entry.
	ctx.R0 = Loads.Word(ctx.R0, 3508719906u);
	ctx.Z = ctx.R0 == 0u;
	if (!ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
		ctx.R6 = 0u;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			ctx.R5 = 0u;
			ctx.R7 = ctx.R6 + 1u;
			ctx.R1 = ctx.R8;
			ctx.R0 = ctx.R1 << 2;
			ctx.R2 = ctx.R13;
			ctx.R4 = ctx.R0 + ctx.R2;
			while (true)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				ctx.R0 = ctx.R6;
				{
					uint __add_lhs = ctx.R5;
					uint __add_rhs = 0u;
					uint __add_result = __add_lhs + __add_rhs;
					ctx.N = (int)__add_result < 0;
					ctx.Z = __add_result == 0u;
					ctx.C = __add_result < __add_lhs;
					ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
					ctx.R1 = __add_result;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134545845u;
				Funcs.GetTile(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545844u))
				{
					return;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
				// Cells qualify when their first halfword has bit 32 clear, bit 64 set and bit 8
				// clear. The low two bits are not tested in this pass.
				ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
				ctx.R0 = 32u;
				ctx.R0 = ctx.R0 & ctx.R1;
				ctx.Z = ctx.R0 == 0u;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 64u;
					ctx.R0 = ctx.R0 & ctx.R1;
					ctx.Z = ctx.R0 == 0u;
					if (ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						ctx.R0 = 8u;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.Z = ctx.R0 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
							Memory.Write8(ctx.R4, (byte)ctx.R6);
							Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
							ctx.R4 = ctx.R4 + 4u;
							ctx.R0 = 1u;
							ctx.R8 = ctx.R8 + ctx.R0;
						}
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R5 = ctx.R5 + 1u;
				{
					uint __cmp_lhs = ctx.R5;
					uint __cmp_rhs = 31u;
					uint __cmp_result = __cmp_lhs - __cmp_rhs;
					ctx.N = (int)__cmp_result < 0;
					ctx.Z = __cmp_result == 0u;
					ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
				}
				if (!ctx.Z && ctx.N == ctx.V)
				{
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R6 = ctx.R7;
			{
				uint __cmp_lhs = ctx.R6;
				uint __cmp_rhs = 55u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R1 = ctx.R8;
	{
		uint __cmp_lhs = ctx.R1;
		uint __cmp_rhs = 0u;
		uint __cmp_result = __cmp_lhs - __cmp_rhs;
		ctx.Z = __cmp_result == 0u;
		ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
	}
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
		// R4 = count / 2 rounded toward zero: the sign bit is added before the arithmetic shift.
		// R0 = count × 8 is then divided by 10 through __divsi3. For count 40, the range passed to
		// DungeonRandRange is 20 to 32.
		ctx.R4 = ctx.R1 >> 31;
		ctx.R4 = ctx.R4 + ctx.R8;
		ctx.R4 = (uint)((int)ctx.R4 >> 1);
		{
			uint __lsl_result = ctx.R1 << 3;
			ctx.C = (ctx.R1 & 536870912u) != 0u;
			ctx.R0 = __lsl_result;
		}
		{
			uint __mov_value = 10u;
			ctx.N = (int)__mov_value < 0;
			ctx.Z = __mov_value == 0u;
			ctx.R1 = __mov_value;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545913u;
		Funcs.__divsi3(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545912u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R1 = ctx.R0;
		{
			uint __add_lhs = ctx.R4;
			uint __add_rhs = 0u;
			uint __add_result = __add_lhs + __add_rhs;
			ctx.N = (int)__add_result < 0;
			ctx.Z = __add_result == 0u;
			ctx.C = __add_result < __add_lhs;
			ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
			ctx.R0 = __add_result;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545921u;
		Funcs.DungeonRandRange(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545920u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R4 = ctx.R0;
		{
			uint __cmp_lhs = ctx.R4;
			uint __cmp_rhs = 5u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		// Results of 5 or less become 6. Any value at or above the signed halfword read from a
		// fixed address is then replaced by that halfword, so 25 with a limit of 20 becomes 20.
		if (!ctx.Z && ctx.N == ctx.V)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			ctx.R4 = 6u;
		}
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
		ctx.R0 = 135220640u;
		ctx.R2 = 0u;
		ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3674266368u);
		{
			uint __cmp_lhs = ctx.R4;
			uint __cmp_rhs = ctx.R0;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.C = __cmp_lhs >= __cmp_rhs;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		// N != V after the compare means R4 is signed-less-than the limit and is kept.
		if (ctx.N != ctx.V)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			{
				uint __add_lhs = ctx.R0;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R4 = __add_result;
			}
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
		ctx.R0 = ctx.R13;
		ctx.R1 = ctx.R8;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545949u;
		// The list is shuffled and a random start index picked, as in the earlier passes. R7 walks
		// the entries here because R4 holds each tile pointer.
		Funcs.ShuffleSpawnPositions(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545948u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R8;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134545955u;
		Funcs.DungeonRandInt(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134545954u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R5 = ctx.R0;
		{
			uint __cmp_lhs = ctx.R4;
			uint __cmp_rhs = 0u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (ctx.Z || ctx.N != ctx.V)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R6 = ctx.R4;
			ctx.R0 = ctx.R5 << 2;
			ctx.R1 = ctx.R13;
			{
				uint __add_lhs = ctx.R0;
				uint __add_rhs = ctx.R1;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R7 = __add_result;
			}
			while (true)
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				// Loads x and y from the current entry for GetTileMut. The cycle charges between
				// the two reads only advance the count.
				ctx.R0 = Memory.Read8(ctx.R7, 3825001468u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
				ctx.R1 = Memory.Read8(ctx.R7 + 1u, 4187748763u);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134546011u;
				Funcs.GetTileMut(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546010u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				{
					uint __add_lhs = ctx.R0;
					uint __add_rhs = 0u;
					uint __add_result = __add_lhs + __add_rhs;
					ctx.C = __add_result < __add_lhs;
					ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
					ctx.R4 = __add_result;
				}
				{
					uint __mov_value = 2u;
					ctx.N = (int)__mov_value < 0;
					ctx.Z = __mov_value == 0u;
					ctx.R0 = __mov_value;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134546019u;
				// DungeonRandInt(2) decides per tile. A nonzero result sets bit 2 at tile+4
				// through L1. A zero result sets bit 4 instead, but only when the byte at offset
				// 1628 from a base word is nonzero; otherwise the tile is left unmarked.
				Funcs.DungeonRandInt(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546018u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				ctx.Z = ctx.R0 == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
					// R0 carries the halfword and R1 the bit into L1, where both branches share
					// the OR-and-store.
					ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 3758678024u);
					ctx.R1 = 2u;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L1;
				}
				Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
				ctx.R0 = 33797144u;
				ctx.R0 = Loads.Word(ctx.R0, 411048064u);
				ctx.R2 = 1628u;
				ctx.R0 = ctx.R0 + ctx.R2;
				// This byte, at offset 1628 from the word at the same fixed address R9 came from,
				// is reloaded for each tile.
				ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
				ctx.Z = ctx.R0 == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L2;
				}
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
				ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 1124614920u);
				ctx.R1 = 4u;
			L1:
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R0 = ctx.R0 | ctx.R1;
				Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R0);
			L2:
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R7 = ctx.R7 + 4u;
				ctx.R5 = ctx.R5 + 1u;
				// The same wrap-around as before: reaching the count resets R7 to sp and R5 to 0.
				ctx.Z = ctx.R5 - ctx.R8 == 0u;
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					ctx.R7 = ctx.R13;
					ctx.R5 = 0u;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				ctx.R6 = ctx.R6 - 1u;
				{
					uint __sub_lhs = ctx.R6;
					uint __sub_rhs = 0u;
					uint __sub_result = __sub_lhs - __sub_rhs;
					ctx.N = (int)__sub_result < 0;
					ctx.Z = __sub_result == 0u;
					ctx.C = __sub_lhs >= __sub_rhs;
					ctx.V = (int)(((__sub_lhs ^ __sub_rhs) & (__sub_lhs ^ __sub_result)) & 0x80000000u) != 0;
				}
				if (ctx.Z)
				{
					break;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
		}
	}
	// Fifth pass. It repeats the second pass's tests, but instead of requiring bit 64 of the first
	// halfword clear, it requires bit 2 of the halfword at +4 clear. Cells given bit 2 by earlier
	// passes are therefore excluded.
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0u;
	ctx.R8 = ctx.R0;
	ctx.R6 = 0u;
	while (true)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
		{
			Recomp.HandleEvents(ctx);
		}
		ctx.R5 = 0u;
		ctx.R7 = ctx.R6 + 1u;
		ctx.R1 = ctx.R8;
		ctx.R0 = ctx.R1 << 2;
		ctx.R2 = ctx.R13;
		ctx.R4 = ctx.R0 + ctx.R2;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			ctx.R0 = ctx.R6;
			{
				uint __add_lhs = ctx.R5;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134546095u;
			Funcs.GetTile(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546094u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			ctx.R1 = ctx.R0;
			ctx.R2 = Loads.Halfword(ctx.R1, 1074806800u);
			ctx.R0 = 3u;
			ctx.R0 = ctx.R0 & ctx.R2;
			ctx.Z = ctx.R0 - 1u == 0u;
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Memory.Read8(ctx.R1 + 9u, 3491221527u);
				ctx.Z = ctx.R0 - 255u == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 32u;
					ctx.R0 = ctx.R0 & ctx.R2;
					ctx.Z = ctx.R0 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
						// R1 is reloaded with the halfword at +4 here, while R2 keeps the first
						// halfword for the bit 8 and bit 256 tests that follow.
						ctx.R1 = Loads.Halfword(ctx.R1 + 4u, 1074282504u);
						ctx.R0 = 2u;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.Z = ctx.R0 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
							ctx.R0 = 8u;
							ctx.R0 = ctx.R0 & ctx.R2;
							ctx.Z = ctx.R0 == 0u;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
								ctx.R1 = 128u;
								ctx.R1 = ctx.R1 << 1;
								ctx.R0 = ctx.R1;
								ctx.R0 = ctx.R0 & ctx.R2;
								ctx.Z = ctx.R0 == 0u;
								if (!ctx.Z)
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
									Memory.Write8(ctx.R4, (byte)ctx.R6);
									Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
									ctx.R4 = ctx.R4 + 4u;
									ctx.R2 = 1u;
									ctx.R8 = ctx.R8 + ctx.R2;
								}
							}
						}
					}
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R5 + 1u;
			{
				uint __cmp_lhs = ctx.R5;
				uint __cmp_rhs = 31u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R7;
		{
			uint __cmp_lhs = ctx.R6;
			uint __cmp_rhs = 55u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z && ctx.N == ctx.V)
		{
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R8;
	{
		uint __cmp_lhs = ctx.R0;
		uint __cmp_rhs = 0u;
		uint __cmp_result = __cmp_lhs - __cmp_rhs;
		ctx.Z = __cmp_result == 0u;
		ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
	}
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
		ctx.R2 = ctx.R10;
		// R1 is byte 16 of the R10 structure and R0 is half of it, rounded down. DungeonRandRange
		// therefore gets byte/2 and byte, e.g. 9 gives 4 and 9.
		ctx.R1 = Memory.Read8(ctx.R2 + 16u, 4029935667u);
		{
			uint __lsr_result = ctx.R1 >> 1;
			ctx.N = (int)__lsr_result < 0;
			ctx.Z = __lsr_result == 0u;
			ctx.C = (ctx.R1 & 1u) != 0u;
			ctx.R0 = __lsr_result;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134546189u;
		Funcs.DungeonRandRange(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546188u))
		{
			return;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R4 = ctx.R0;
		{
			uint __cmp_lhs = ctx.R4;
			uint __cmp_rhs = 0u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		// A result of zero or below skips marking. A result above 55 is replaced by 56, so this
		// pass makes at most 56 marks.
		if (ctx.Z || ctx.N != ctx.V)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		else
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				uint __cmp_lhs = ctx.R4;
				uint __cmp_rhs = 55u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.C = __cmp_lhs >= __cmp_rhs;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (ctx.Z || ctx.N != ctx.V)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				uint __mov_value = 56u;
				ctx.N = (int)__mov_value < 0;
				ctx.Z = __mov_value == 0u;
				ctx.R4 = __mov_value;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			ctx.R0 = ctx.R13;
			ctx.R1 = ctx.R8;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134546209u;
			Funcs.ShuffleSpawnPositions(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546208u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R0 = ctx.R8;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134546215u;
			Funcs.DungeonRandInt(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546214u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R0;
			{
				uint __cmp_lhs = ctx.R4;
				uint __cmp_rhs = 0u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (ctx.Z || ctx.N != ctx.V)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R6 = ctx.R4;
				ctx.R0 = ctx.R5 << 2;
				ctx.R1 = ctx.R13;
				{
					uint __add_lhs = ctx.R0;
					uint __add_rhs = ctx.R1;
					uint __add_result = __add_lhs + __add_rhs;
					ctx.N = (int)__add_result < 0;
					ctx.Z = __add_result == 0u;
					ctx.C = __add_result < __add_lhs;
					ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
					ctx.R4 = __add_result;
				}
				while (true)
				{
					Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent)
					{
						Recomp.HandleEvents(ctx);
					}
					ctx.R0 = Memory.Read8(ctx.R4, 4160354297u);
					ctx.R1 = Memory.Read8(ctx.R4 + 1u, 4180343082u);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134546237u;
					Funcs.GetTileMut(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546236u))
					{
						return;
					}
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
					ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 1125204753u);
					ctx.R1 = 4u;
					ctx.R1 = ctx.R1 | ctx.R2;
					// Marks each visited cell with bit 4 at tile+4, walking the shuffled list with
					// wrap-around as before.
					Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R1);
					ctx.R4 = ctx.R4 + 4u;
					ctx.R5 = ctx.R5 + 1u;
					ctx.Z = ctx.R5 - ctx.R8 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						ctx.R4 = ctx.R13;
						ctx.R5 = 0u;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					ctx.R6 = ctx.R6 - 1u;
					{
						uint __sub_lhs = ctx.R6;
						uint __sub_rhs = 0u;
						uint __sub_result = __sub_lhs - __sub_rhs;
						ctx.N = (int)__sub_result < 0;
						ctx.Z = __sub_result == 0u;
						ctx.C = __sub_lhs >= __sub_rhs;
						ctx.V = (int)(((__sub_lhs ^ __sub_rhs) & (__sub_lhs ^ __sub_result)) & 0x80000000u) != 0;
					}
					if (ctx.Z)
					{
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
			}
		}
	}
	// Sixth pass, guarded like the first but on the pair at R9+57880/57882. It runs when either
	// halfword is -1 and otherwise jumps straight to L3.
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
	ctx.R0 = 57880u;
	ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
	ctx.R2 = 0u;
	ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1112097353u);
	ctx.R1 = 1u;
	ctx.R1 = 0u - ctx.R1;
	{
		uint __sub_rhs = ctx.R0 - ctx.R1;
		ctx.Z = __sub_rhs == 0u;
	}
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
		ctx.R0 = 57882u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		ctx.R2 = 0u;
		ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3511603534u);
		{
			uint __cmp_lhs = ctx.R0;
			uint __cmp_rhs = ctx.R1;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.Z = __cmp_result == 0u;
			ctx.N = (int)__cmp_result < 0;
			ctx.C = __cmp_lhs >= __cmp_rhs;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto L3;
		}
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = 0u;
	ctx.R8 = ctx.R0;
	ctx.R6 = 0u;
	while (true)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
		if (Scheduler.Cycles >= Scheduler.NextEvent)
		{
			Recomp.HandleEvents(ctx);
		}
		ctx.R5 = 0u;
		ctx.R7 = ctx.R6 + 1u;
		ctx.R1 = ctx.R8;
		ctx.R0 = ctx.R1 << 2;
		ctx.R2 = ctx.R13;
		ctx.R4 = ctx.R0 + ctx.R2;
		while (true)
		{
			Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			ctx.R0 = ctx.R6;
			{
				uint __add_lhs = ctx.R5;
				uint __add_rhs = 0u;
				uint __add_result = __add_lhs + __add_rhs;
				ctx.N = (int)__add_result < 0;
				ctx.Z = __add_result == 0u;
				ctx.C = __add_result < __add_lhs;
				ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
				ctx.R1 = __add_result;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134546317u;
			Funcs.GetTile(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546316u))
			{
				return;
			}
			// The tile pointer is kept in R2 and the first halfword in R1. Tests require low two
			// bits equal to 1, byte 9 not 255, and bits 32, 8 and 256 clear, then bits 2, 8 and 4
			// of the halfword at +4 clear.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
			ctx.R2 = ctx.R0;
			ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
			ctx.R0 = 3u;
			ctx.R0 = ctx.R0 & ctx.R1;
			ctx.Z = ctx.R0 - 1u == 0u;
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
				ctx.R0 = Memory.Read8(ctx.R2 + 9u, 3491876897u);
				ctx.Z = ctx.R0 - 255u == 0u;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
					ctx.R0 = 32u;
					ctx.R0 = ctx.R0 & ctx.R1;
					ctx.Z = ctx.R0 == 0u;
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
						ctx.R3 = 8u;
						ctx.R0 = ctx.R3;
						ctx.R0 = ctx.R0 & ctx.R1;
						ctx.Z = ctx.R0 == 0u;
						if (!ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
							ctx.R0 = 128u;
							ctx.R0 = ctx.R0 << 1;
							// R10 is used as scratch for 256 here. The R0 argument it held is not
							// read again, and its value from the caller is restored from the stack
							// in the epilogue.
							ctx.R10 = ctx.R0;
							ctx.R0 = ctx.R10;
							ctx.R0 = ctx.R0 & ctx.R1;
							ctx.Z = ctx.R0 == 0u;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
								ctx.R1 = Loads.Halfword(ctx.R2 + 4u, 1074282504u);
								ctx.R0 = 2u;
								ctx.R0 = ctx.R0 & ctx.R1;
								ctx.Z = ctx.R0 == 0u;
								if (!ctx.Z)
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
									ctx.R0 = ctx.R3;
									ctx.R0 = ctx.R0 & ctx.R1;
									ctx.Z = ctx.R0 == 0u;
									if (!ctx.Z)
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
									}
									else
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
										ctx.R0 = 4u;
										ctx.R0 = ctx.R0 & ctx.R1;
										ctx.Z = ctx.R0 == 0u;
										if (!ctx.Z)
										{
											Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										}
										else
										{
											Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
											Memory.Write8(ctx.R4, (byte)ctx.R6);
											Memory.Write8(ctx.R4 + 1u, (byte)ctx.R5);
											ctx.R4 = ctx.R4 + 4u;
											ctx.R1 = 1u;
											ctx.R8 = ctx.R8 + ctx.R1;
										}
									}
								}
							}
						}
					}
				}
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			ctx.R5 = ctx.R5 + 1u;
			{
				uint __cmp_lhs = ctx.R5;
				uint __cmp_rhs = 31u;
				uint __cmp_result = __cmp_lhs - __cmp_rhs;
				ctx.N = (int)__cmp_result < 0;
				ctx.Z = __cmp_result == 0u;
				ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
			}
			if (!ctx.Z && ctx.N == ctx.V)
			{
				break;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R6 = ctx.R7;
		{
			uint __cmp_lhs = ctx.R6;
			uint __cmp_rhs = 55u;
			uint __cmp_result = __cmp_lhs - __cmp_rhs;
			ctx.N = (int)__cmp_result < 0;
			ctx.Z = __cmp_result == 0u;
			ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
		}
		if (!ctx.Z && ctx.N == ctx.V)
		{
			break;
		}
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R2 = ctx.R8;
	{
		uint __cmp_lhs = ctx.R2;
		uint __cmp_rhs = 0u;
		uint __cmp_result = __cmp_lhs - __cmp_rhs;
		ctx.N = (int)__cmp_result < 0;
		ctx.Z = __cmp_result == 0u;
		ctx.C = __cmp_lhs >= __cmp_rhs;
		ctx.V = (int)(((__cmp_lhs ^ __cmp_rhs) & (__cmp_lhs ^ __cmp_result)) & 0x80000000u) != 0;
	}
	if (ctx.Z)
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	else
	{
		Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
		ctx.R0 = ctx.R8;
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		ctx.R14 = 134546427u;
		Funcs.DungeonRandInt(ctx);
		if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134546426u))
		{
			return;
		}
		// One random entry is chosen, and its x and y bytes are stored as halfwords at R9+57880
		// and R9+57882. Unlike the first pass, no tile is changed.
		Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 2, 3, 1);
		ctx.R0 = ctx.R0 << 2;
		ctx.R1 = ctx.R13;
		{
			uint __add_lhs = ctx.R1;
			uint __add_rhs = ctx.R0;
			uint __add_result = __add_lhs + __add_rhs;
			ctx.N = (int)__add_result < 0;
			ctx.Z = __add_result == 0u;
			ctx.C = __add_result < __add_lhs;
			ctx.V = (int)(((__add_lhs ^ __add_result) & (__add_rhs ^ __add_result)) & 0x80000000u) != 0;
			ctx.R2 = __add_result;
		}
		ctx.R1 = Memory.Read8(ctx.R2, 1145586760u);
		ctx.R0 = 57880u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		Memory.Write16(ctx.R0, (ushort)ctx.R1);
		ctx.R1 = Memory.Read8(ctx.R2 + 1u, 1145586760u);
		ctx.R0 = 57882u;
		ctx.R0 = (uint)(ctx.R0 + (long)ctx.R9);
		Memory.Write16(ctx.R0, (ushort)ctx.R1);
	}
// Releases the 7172-byte frame, then pops the saved R8-R10 through R3-R5 and copies them back.
L3:
	Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
	ctx.R3 = 2048u + 5124u;
	ctx.R13 = (uint)(ctx.R13 + (long)ctx.R3);
	{
		ulong __popaddr = ctx.R13;
		ctx.R3 = Memory.Read32((uint)__popaddr, 1184974497u);
		ctx.R4 = Memory.Read32((uint)__popaddr + 4, 1184974497u);
		ctx.R5 = Memory.Read32((uint)__popaddr + 8, 1184974497u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__popaddr, 3);
		ctx.R13 = (uint)__popaddr + 12u;
	}
	ctx.R8 = ctx.R3;
	ctx.R9 = ctx.R4;
	ctx.R10 = ctx.R5;
	{
		// Pops R4-R7 and then the saved link value into R0, leaving the stack pointer where it was
		// at entry.
		ulong __popaddr = ctx.R13;
		ctx.R4 = Memory.Read32((uint)__popaddr, 1191200512u);
		ctx.R5 = Memory.Read32((uint)__popaddr + 4, 1191200512u);
		ctx.R6 = Memory.Read32((uint)__popaddr + 8, 1191200512u);
		ctx.R7 = Memory.Read32((uint)__popaddr + 12, 1191200512u);
		Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__popaddr, 4);
		ctx.R13 = (uint)__popaddr + 16u;
	}
	{
		ulong __popaddr = ctx.R13;
		ctx.R0 = Memory.Read32((uint)__popaddr, 0u);
		ctx.R13 = (uint)__popaddr + 4u;
	}
	// If the popped address matches the entry link target, the method simply returns. Otherwise,
	// an address within 1326 bytes above 134545162 raises JumpError, and any other address is
	// dispatched through IndirectJump.
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
	if ((ctx.R0 & ~1u) != __jump_target) { if ((ctx.R0 & ~1u) - 134545162u < 1326u) throw Recomp.JumpError("SpawnNonEnemies", 134546464u, ctx.R0); Recomp.IndirectJump(ctx, ctx.R0); }
}
	}
}
