using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	public static partial class Original
	{
		public static void sub_805E738(RecompContext ctx)
		{
			// Saved with bit 0 cleared so the final bx can tell an ordinary return from a
			// redirected one.
			var ____restorelr = ctx.R14 & 0xFFFFFFFE;
			// push {r4, r5, r6, r7, lr}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 4, 0, 2);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			var ____sp4 = ctx.R13;
			var ____sp3 = ____sp4 - 20;
			Memory.Write32(____sp3 + 0, ctx.R4);
			Memory.Write32(____sp3 + 4, ctx.R5);
			Memory.Write32(____sp3 + 8, ctx.R6);
			Memory.Write32(____sp3 + 12, ctx.R7);
			Memory.Write32(____sp3 + 16, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp3, 5);
			ctx.R13 = ____sp4 - 20;
			// mov r7, r10
			ctx.R7 = ctx.R10;
			// mov r6, r9
			ctx.R6 = ctx.R9;
			// mov r5, r8
			ctx.R5 = ctx.R8;
			// push {r5, r6, r7}
			var ____sp7 = ctx.R13;
			// r8–r10 are first copied into r5–r7 and then pushed, because a Thumb push can only
			// name r0–r7 and lr. They are restored the same way at exit.
			var ____sp6 = ____sp7 - 12;
			Memory.Write32(____sp6 + 0, ctx.R5);
			Memory.Write32(____sp6 + 4, ctx.R6);
			Memory.Write32(____sp6 + 8, ctx.R7);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp6, 3);
			ctx.R13 = ____sp7 - 12;
			// mov r6, r0
			ctx.R6 = ctx.R0;
			// ldr r1, [r6, #112]
			ctx.R1 = Loads.Word(ctx.R6 + 112u, 820523240);
			// mov r0, r1
			ctx.R0 = ctx.R1;
			// add r0, #0xe8
			ctx.R0 = ctx.R0 + 232u;
			// ldrb r0, [r0, #0x0]
			ctx.R0 = Memory.Read8(ctx.R0, 100664832);
			// sub r0, #0x1
			ctx.R0 = ctx.R0 - 1u;
			// lsl r0, r0, #0x18
			ctx.R0 = ctx.R0 << 0x18;
			// lsr r0, r0, #0x18
			ctx.R0 = ctx.R0 >> 0x18;
			// cmp r0, #0x1
			var ____lhs0 = ctx.R0;
			// The byte at info +0xE8 minus 1, cut to 8 bits, is compared with 1. Values 1 and 2
			// (giving 0 and 1) skip the search. 0 wraps to 0xFF and goes on to the search, as do 3
			// and above.
			var ____rhs0 = 1u;
			var ____res0 = ____lhs0 - ____rhs0;
			ctx.N = (int)____res0 < 0;
			ctx.Z = ____res0 == 0;
			ctx.C = ____lhs0 >= ____rhs0;
			ctx.V = (int)((____lhs0 ^ ____rhs0) & (____lhs0 ^ ____res0)) < 0;
			// bls
			if (!ctx.C || ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// mov r0, #0x0
				ctx.R0 = 0u;
				// mov r8, r0
				ctx.R8 = ctx.R0;
				// add r1, #0x46
				ctx.R1 = ctx.R1 + 70u;
				// mov r10, r1
				ctx.R10 = ctx.R1;
				// State lives in r4–r10 because those survive the calls below under the ARM
				// calling convention. r0–r3 are reloaded after every call.
				while (true)
				{
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
					if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
					// mov r1, #0x0
					ctx.R1 = 0u;
					// mov r9, r1
					ctx.R9 = ctx.R1;
					// mov r3, r10
					ctx.R3 = ctx.R10;
					// ldrb r5, [r3, #0x0]
					ctx.R5 = Memory.Read8(ctx.R3, 654386945);
					// add r5, #0x1
					ctx.R5 = ctx.R5 + 1u;
					// mov r7, #0x1
					ctx.R7 = 1u;
					var ____found = false;
					while (true)
					{
						// Pending scheduler events are serviced at every loop head, so a long
						// search still lets them run.
						Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 1, 4, 1, 4);
						if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
						// mov r0, #0x7
						ctx.R0 = 7u;
						// and r5, r0
						ctx.R5 = ctx.R5 & ctx.R0;
						// mov r1, #0x4
						ctx.R1 = 4u;
						// ldrsh r0, [r6, r1]
						ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 11141290);
						// r5 is already reduced to 0..7 here, and each table entry is 4 bytes: a
						// signed X offset at +0 and a signed Y offset at +2. These are added to
						// the halfwords at creature +4 and +6. Direction 3 reads entry bytes
						// 12..15.
						ctx.R1 = 135218248u;
						// lsl r2, r5, #0x2
						ctx.R2 = ctx.R5 << 0x2;
						// add r2, r2, r1
						ctx.R2 = ctx.R2 + ctx.R1;
						// mov r3, #0x0
						ctx.R3 = 0u;
						// ldrsh r1, [r2, r3]
						ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742);
						// add r0, r0, r1
						ctx.R0 = ctx.R0 + ctx.R1;
						// mov r3, #0x6
						ctx.R3 = 6u;
						// ldrsh r1, [r6, r3]
						ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1590845138);
						// mov r3, #0x2
						ctx.R3 = 2u;
						// ldrsh r2, [r2, r3]
						ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4159371242);
						// add r1, r1, r2
						var ____lhs1 = ctx.R1;
						var ____rhs1 = ctx.R2;
						var ____res1 = ____lhs1 + ____rhs1;
						ctx.N = (int)____res1 < 0;
						ctx.Z = ____res1 == 0;
						ctx.C = ____res1 < ____lhs1;
						ctx.V = (int)((____lhs1 ^ ____res1) & (____rhs1 ^ ____res1)) < 0;
						ctx.R1 = ____res1;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// R14 gets the Thumb return address with bit 0 set. If the callee unwinds
						// and TryResumeAt rejects the same address with bit 0 clear, this routine
						// returns at once.
						ctx.R14 = 134604685;
						Funcs.GetTile(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604684)) return;
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
						// mov r4, r0
						ctx.R4 = ctx.R0;
						// ldr r0, [r4, #0x10]
						ctx.R0 = Loads.Word(ctx.R4 + 16u, 3490828305);
						// cmp r0, #0x0
						var ____lhs2 = ctx.R0;
						var ____rhs2 = 0u;
						var ____res2 = ____lhs2 - ____rhs2;
						ctx.N = (int)____res2 < 0;
						ctx.Z = ____res2 == 0;
						ctx.C = ____lhs2 >= ____rhs2;
						ctx.V = (int)((____lhs2 ^ ____rhs2) & (____lhs2 ^ ____res2)) < 0;
						// If the word at tile +0x10 is zero, the tile is empty and the loop moves
						// to the next direction without calling GetEntityType.
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134604697;
							Funcs.GetEntityType(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604696)) return;
							Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
							// Only an entity type of exactly 1 goes on to the visibility check.
							var ____res3 = ctx.R0 - 1u;
							ctx.Z = ____res3 == 0;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
								// ldr r1, [r4, #0x10]
								ctx.R1 = Loads.Word(ctx.R4 + 16u, 472914992);
								// ldr r4, [r1, #0x70]
								ctx.R4 = Loads.Word(ctx.R1 + 112u, 4159174631);
								// add r0, r6, #0
								var ____lhs4 = ctx.R6;
								var ____rhs4 = 0u;
								var ____res4 = ____lhs4 + ____rhs4;
								ctx.N = (int)____res4 < 0;
								ctx.Z = ____res4 == 0;
								ctx.C = ____res4 < ____lhs4;
								ctx.V = (int)((____lhs4 ^ ____res4) & (____rhs4 ^ ____res4)) < 0;
								ctx.R0 = ____res4;
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 134604711;
								Funcs.CanSeeTarget(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604710)) return;
								Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
								// lsl r0, r0, #0x18
								ctx.R0 = ctx.R0 << 0x18;
								// The shift keeps only the low byte of CanSeeTarget's result, so a
								// result of 0x100 counts as not visible.
								ctx.Z = ctx.R0 == 0;
								if (ctx.Z)
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								}
								else
								{
									Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
									// mov r0, r8
									ctx.R0 = ctx.R8;
									// When r8 is nonzero, any visible type-1 entity is accepted.
									// When r8 is zero, the entity's info block (read from its
									// +0x70) must also have a nonzero byte at +6.
									ctx.Z = ctx.R0 == 0;
									if (!ctx.Z)
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										____found = true;
										break;
									}
									Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
									// ldrb r0, [r4, #0x6]
									ctx.R0 = Memory.Read8(ctx.R4 + 6u, 3506884870);
									ctx.Z = ctx.R0 == 0;
									if (!ctx.Z)
									{
										Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
										____found = true;
										break;
									}
								}
							}
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						// add r7, #0x1
						ctx.R7 = ctx.R7 + 1u;
						// add r5, #0x1
						ctx.R5 = ctx.R5 + 1u;
						// cmp r7, #0x7
						var ____lhs5 = ctx.R7;
						var ____rhs5 = 7u;
						var ____res5 = ____lhs5 - ____rhs5;
						ctx.N = (int)____res5 < 0;
						ctx.Z = ____res5 == 0;
						ctx.V = (int)((____lhs5 ^ ____rhs5) & (____lhs5 ^ ____res5)) < 0;
						// ble
						if (!ctx.Z && ctx.N == ctx.V) break;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					if (!____found)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// mov r1, r9
						ctx.R1 = ctx.R9;
						ctx.Z = ctx.R1 == 0;
						// r9 is cleared at the top of every outer pass and nothing in the pass
						// sets it, so a pass with no match takes this branch.
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
							// mov r3, #0x1
							ctx.R3 = 1u;
							// add r8, r3
							ctx.R8 = ctx.R8 + ctx.R3;
							// mov r0, r8
							ctx.R0 = ctx.R8;
							// cmp r0, #0x1
							var ____lhs6 = ctx.R0;
							var ____rhs6 = 1u;
							var ____res6 = ____lhs6 - ____rhs6;
							ctx.N = (int)____res6 < 0;
							ctx.Z = ____res6 == 0;
							ctx.C = ____lhs6 >= ____rhs6;
							ctx.V = (int)((____lhs6 ^ ____rhs6) & (____lhs6 ^ ____res6)) < 0;
							// bgt
							if (!ctx.Z && ctx.N == ctx.V) break;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							continue;
						}
					}
					// Only reached on a match. r5 was masked at the top of the matching pass and
					// not yet incremented, so it is already 0..7, and the stored byte and the r2
					// argument below agree.
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
					// ldr r1, [r6, #112]
					ctx.R1 = Loads.Word(ctx.R6 + 112u, 472390696);
					// mov r2, #0x7
					ctx.R2 = 7u;
					// mov r0, r5
					ctx.R0 = ctx.R5;
					// and r0, r2
					ctx.R0 = ctx.R0 & ctx.R2;
					// add r1, #0x46
					ctx.R1 = ctx.R1 + 70u;
					// strb r0, [r1, #0x0]
					Memory.Write8(ctx.R1, (byte)ctx.R0);
					// add r0, r6, #0
					var ____lhs7 = ctx.R6;
					var ____rhs7 = 0u;
					var ____res7 = ____lhs7 + ____rhs7;
					ctx.N = (int)____res7 < 0;
					ctx.Z = ____res7 == 0;
					ctx.C = ____res7 < ____lhs7;
					ctx.V = (int)((____lhs7 ^ ____res7) & (____rhs7 ^ ____res7)) < 0;
					ctx.R0 = ____res7;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134604761;
					Funcs.sub_806CEBC(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604760)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
					// mov r1, r0
					ctx.R1 = ctx.R0;
					// lsl r1, r1, #0x18
					ctx.R1 = ctx.R1 << 0x18;
					// lsr r1, r1, #0x18
					ctx.R1 = ctx.R1 >> 0x18;
					// mov r0, r6
					ctx.R0 = ctx.R6;
					// add r2, r5, #0
					var ____lhs8 = ctx.R5;
					var ____rhs8 = 0u;
					var ____res8 = ____lhs8 + ____rhs8;
					ctx.N = (int)____res8 < 0;
					ctx.Z = ____res8 == 0;
					ctx.C = ____res8 < ____lhs8;
					ctx.V = (int)((____lhs8 ^ ____res8) & (____rhs8 ^ ____res8)) < 0;
					ctx.R2 = ____res8;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					ctx.R14 = 134604775;
					// Arguments are r0 the creature, r1 the low byte returned by sub_806CEBC, and
					// r2 the new direction 0..7.
					Funcs.sub_806CDD4(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604774)) return;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					break;
				}
			}
			// pop {r3, r4, r5}
			Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
			var ____sp9 = ctx.R13;
			var ____sp8 = ____sp9;
			ctx.R3 = Memory.Read32(____sp8 + 0, 1184974497);
			ctx.R4 = Memory.Read32(____sp8 + 4, 1184974497);
			ctx.R5 = Memory.Read32(____sp8 + 8, 1184974497);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp8, 3);
			ctx.R13 = ____sp9 + 12;
			// mov r8, r3
			ctx.R8 = ctx.R3;
			// mov r9, r4
			ctx.R9 = ctx.R4;
			// mov r10, r5
			ctx.R10 = ctx.R5;
			// pop {r4, r5, r6, r7}
			var ____sp12 = ctx.R13;
			var ____sp11 = ____sp12;
			ctx.R4 = Memory.Read32(____sp11 + 0, 1191200512);
			ctx.R5 = Memory.Read32(____sp11 + 4, 1191200512);
			ctx.R6 = Memory.Read32(____sp11 + 8, 1191200512);
			ctx.R7 = Memory.Read32(____sp11 + 12, 1191200512);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp11, 4);
			ctx.R13 = ____sp12 + 16;
			// pop {r0}
			var ____sp15 = ctx.R13;
			var ____sp14 = ____sp15;
			ctx.R0 = Memory.Read32(____sp14 + 0, 3039868208);
			ctx.R13 = ____sp15 + 4;
			// bx r0
			var ____target0 = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(____target0, (____target0 & 1) != 0);
			if ((____target0 & 0xFFFFFFFE) != ____restorelr)
			{
				// A target that differs from the caller's return address but falls in
				// 0x805E73A..0x805E803 throws. The unsigned subtraction makes lower addresses wrap
				// to large values, so they go to IndirectJump instead.
				if ((____target0 & 0xFFFFFFFE) - 0x805E73A < 0xCA) throw Recomp.JumpError("sub_805E738", 0x805E802, ____target0);
				Recomp.IndirectJump(ctx, ____target0);
				return;
			}
			return;
		}

		public static void sub_805E804(RecompContext ctx)
		{
			var ____restorelr = ctx.R14 & 0xFFFFFFFE;
			// push {r4, r5, lr}
			Scheduler.Cycles += 9 + CPUTiming.ROMFetch(5, 6, 6, 6, 3);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			var ____sp17 = ctx.R13;
			var ____sp16 = ____sp17 - 12;
			Memory.Write32(____sp16 + 0, ctx.R4);
			Memory.Write32(____sp16 + 4, ctx.R5);
			Memory.Write32(____sp16 + 8, ctx.R14);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp16, 3);
			ctx.R13 = ____sp17 - 12;
			// This is the address of a pointer, and the pointer is read from it again before every
			// use.
			ctx.R2 = 33797144u;
			// ldr r1, [r2, #0]
			ctx.R1 = Loads.Word(ctx.R2, 424352075);
			ctx.R5 = 1645u;
			// add r3, r1, r5
			ctx.R3 = ctx.R1 + ctx.R5;
			// The byte at +1645 takes +1644 ORed in before +1644 is cleared. In the other order
			// the pending value would be lost. Example: +1645 = 0 and +1644 = 1 give +1645 = 1 and
			// +1644 = 0.
			ctx.R4 = 1644u;
			// add r1, r1, r4
			ctx.R1 = ctx.R1 + ctx.R4;
			// ldrb r0, [r3, #0]
			ctx.R0 = Memory.Read8(ctx.R3, 1124614920);
			// ldrb r1, [r1, #0]
			ctx.R1 = Memory.Read8(ctx.R1, 553656576);
			// orr r0, r1
			ctx.R0 = ctx.R0 | ctx.R1;
			// mov r1, #0x0
			ctx.R1 = 0u;
			// strb r0, [r3, #0]
			Memory.Write8(ctx.R3, (byte)ctx.R0);
			// ldr r0, [r2, #0]
			ctx.R0 = Loads.Word(ctx.R2, 1879142401);
			// add r0, r0, r4
			ctx.R0 = ctx.R0 + ctx.R4;
			// strb r1, [r0, #0]
			Memory.Write8(ctx.R0, (byte)ctx.R1);
			// ldr r0, [r2, #0]
			ctx.R0 = Loads.Word(ctx.R2, 2013296640);
			// add r0, r0, r5
			ctx.R0 = ctx.R0 + ctx.R5;
			// ldrb r0, [r0, #0]
			ctx.R0 = Memory.Read8(ctx.R0, 3491221527);
			// cmp r0, #0x0
			var ____lhs0 = ctx.R0;
			var ____rhs0 = 0u;
			var ____res0 = ____lhs0 - ____rhs0;
			ctx.N = (int)____res0 < 0;
			ctx.Z = ____res0 == 0;
			ctx.C = ____lhs0 >= ____rhs0;
			ctx.V = (int)((____lhs0 ^ ____rhs0) & (____lhs0 ^ ____res0)) < 0;
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
				// Only bit 8 of this halfword is tested (128 << 1 = 0x100). If that bit is clear,
				// or the merged byte is zero, no frame runs.
				ctx.R0 = 33707504u;
				// ldrh r1, [r0, #0]
				ctx.R1 = Loads.Halfword(ctx.R0, 5374034);
				// mov r2, #0x80
				ctx.R2 = 128u;
				// lsl r2, r2, #0x1
				ctx.R2 = ctx.R2 << 0x1;
				// mov r0, r2
				ctx.R0 = ctx.R2;
				// and r0, r1
				ctx.R0 = ctx.R0 & ctx.R1;
				// cmp r0, #0x0
				var ____lhs1 = ctx.R0;
				var ____rhs1 = 0u;
				var ____res1 = ____lhs1 - ____rhs1;
				ctx.N = (int)____res1 < 0;
				ctx.Z = ____res1 == 0;
				ctx.C = ____lhs1 >= ____rhs1;
				ctx.V = (int)((____lhs1 ^ ____rhs1) & (____lhs1 ^ ____res1)) < 0;
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// add r4, r2, #0
					var ____lhs2 = ctx.R2;
					var ____rhs2 = 0u;
					var ____res2 = ____lhs2 + ____rhs2;
					ctx.C = ____res2 < ____lhs2;
					ctx.V = (int)((____lhs2 ^ ____res2) & (____rhs2 ^ ____res2)) < 0;
					// r4 holds the 0x100 mask because it survives the call to
					// DungeonRunFrameActions, unlike r2.
					ctx.R4 = ____res2;
					while (true)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
						// mov r0, #0x54
						var ____imm3 = 84u;
						ctx.N = (int)____imm3 < 0;
						ctx.Z = ____imm3 == 0;
						ctx.R0 = ____imm3;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// Each pass runs one frame with argument 0x54 and then checks both
						// conditions. So once the loop is entered, at least one frame runs. The
						// loop stops as soon as the byte at +1645 reads zero or bit 8 reads clear.
						ctx.R14 = 134604869;
						Funcs.DungeonRunFrameActions(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604868)) return;
						Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
						ctx.R0 = 33797144u;
						// ldr r0, [r0, #0]
						ctx.R0 = Loads.Word(ctx.R0, 406853696);
						ctx.R1 = 1645u;
						// add r0, r0, r1
						ctx.R0 = ctx.R0 + ctx.R1;
						// ldrb r0, [r0, #0]
						ctx.R0 = Memory.Read8(ctx.R0, 3489976324);
						// cmp r0, #0x0
						var ____lhs4 = ctx.R0;
						var ____rhs4 = 0u;
						var ____res4 = ____lhs4 - ____rhs4;
						ctx.N = (int)____res4 < 0;
						ctx.Z = ____res4 == 0;
						ctx.C = ____lhs4 >= ____rhs4;
						ctx.V = (int)((____lhs4 ^ ____rhs4) & (____lhs4 ^ ____res4)) < 0;
						if (ctx.Z)
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							break;
						}
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
						ctx.R0 = 33707504u;
						// ldrh r0, [r0, #0]
						ctx.R0 = Loads.Halfword(ctx.R0, 671098880);
						// and r0, r4
						ctx.R0 = ctx.R0 & ctx.R4;
						// cmp r0, #0x0
						var ____lhs5 = ctx.R0;
						var ____rhs5 = 0u;
						var ____res5 = ____lhs5 - ____rhs5;
						ctx.N = (int)____res5 < 0;
						ctx.Z = ____res5 == 0;
						ctx.C = ____lhs5 >= ____rhs5;
						ctx.V = (int)((____lhs5 ^ ____rhs5) & (____lhs5 ^ ____res5)) < 0;
						if (ctx.Z) break;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
			}
			// pop {r4, r5}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			var ____sp19 = ctx.R13;
			var ____sp18 = ____sp19;
			ctx.R4 = Memory.Read32(____sp18 + 0, 1191200512);
			ctx.R5 = Memory.Read32(____sp18 + 4, 1191200512);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(____sp18, 2);
			ctx.R13 = ____sp19 + 8;
			// pop {r0}
			var ____sp21 = ctx.R13;
			var ____sp20 = ____sp21;
			ctx.R0 = Memory.Read32(____sp20 + 0, 0);
			ctx.R13 = ____sp21 + 4;
			// bx r0
			var ____target0 = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(____target0, (____target0 & 1) != 0);
			if ((____target0 & 0xFFFFFFFE) != ____restorelr)
			{
				// A target that differs from the caller's return address but lies within 0x6E
				// bytes from 0x805E806 throws. Other targets go to IndirectJump.
				if ((____target0 & 0xFFFFFFFE) - 0x805E806 < 0x6E) throw Recomp.JumpError("sub_805E804", 0x805E860, ____target0);
				Recomp.IndirectJump(ctx, ____target0);
				return;
			}
			return;
		}
	}
}
