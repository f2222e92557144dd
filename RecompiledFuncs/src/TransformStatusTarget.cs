/*
 * Emulates a Thumb routine that tries to give the entity in R1 a new apparent species, working on
 * the register context and emulated memory while charging cycles for each instruction block. It
 * saves R4–R7, LR and R8–R10 on the emulated stack, reserves a 512-byte local list, and checks the
 * entity with EntityIsValid. A valid entity either gets a plain message, or goes through up to 20
 * random picks from the list that GetAvailableMonsToTransform fills. A successful pick updates the
 * entity's state and shows a different message. Every path ends at L2, which restores the saved
 * registers and returns through the saved LR.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

#pragma warning disable CS0164 // for jump targets unused
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // 08078E1A
			public static void TransformStatusTarget(RecompContext ctx)
			{
				// The saved return address with the Thumb bit cleared; the pop at the end is
				// compared against it.
				uint origTarget = ctx.R14 & ~1U;
				// Pending scheduler events are handled once on entry, before any stack writes.
				Scheduler.Cycles += (int)(1 + CPUTiming.ROMFetch(8, 3, 2, 1, 0));
				if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
				ctx.R13 -= 20;
				Memory.Write32(ctx.R13 + 0, ctx.R4);
				Memory.Write32(ctx.R13 + 4, ctx.R5);
				Memory.Write32(ctx.R13 + 8, ctx.R6);
				Memory.Write32(ctx.R13 + 12, ctx.R7);
				Memory.Write32(ctx.R13 + 16, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
				// R8–R10 can't be pushed directly in Thumb, so they are copied into R5–R7 and
				// pushed as a second group of 12 bytes; L2 reverses this order.
				ctx.R7 = ctx.R10;
				ctx.R6 = ctx.R9;
				ctx.R5 = ctx.R8;
				ctx.R13 -= 12;
				Memory.Write32(ctx.R13 + 0, ctx.R5);
				Memory.Write32(ctx.R13 + 4, ctx.R6);
				Memory.Write32(ctx.R13 + 8, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
				ctx.R4 = 0xFFFFFE00U;
				// Adding 0xFFFFFE00 wraps to a subtraction of 0x200, reserving 512 bytes at SP for
				// the list built below.
				ctx.R13 = ctx.R13 + ctx.R4;
				// R10 keeps the first argument for the message calls and R5 keeps the target
				// entity across every call.
				ctx.R10 = ctx.R0;
				ctx.R5 = ctx.R1;
				ctx.R0 = AddWithFlags(ctx.R5, 0);
				Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
				ctx.R14 = 0x08078E31U;
				// bl Funcs.EntityIsValid
				Funcs.EntityIsValid(ctx);
				// After each call, if unwinding is in progress and execution cannot resume at the
				// address following that call, this method returns at once without restoring the
				// stack.
				if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E30)) return;
				Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
				// Only the low byte of EntityIsValid's result counts; shifting left by 24 drops
				// the other bits before the zero test.
				ctx.R0 <<= 24;
				ctx.R1 = 0x0;
				{
					var rd = ctx.R0;
					var rn = (uint)0;
					var imm = (rd - rn);
					ctx.Z = (imm == 0);
					ctx.V = (((rd ^ rn) & (rd ^ imm)) >> 31) != 0;
				}
				if(ctx.Z)
				{
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
				}
				else
				{
					Scheduler.Cycles += (int)(2 + ROMFetch(2, 0, 2, 0, 2));
					// R7 holds the word at entity+112 and is used as the base for the fields at
					// +4, +228 and +229.
					ctx.R7 = Loads.Word(ctx.R5 + 112, 820261092u);
					ctx.R0 = ctx.R7;
					ctx.R0 += 228;
					ctx.R0 = (uint)Memory.Read8(ctx.R0, 3506884870u);
					{
						var rd = ctx.R0;
						var rn = (uint)2;
						var imm = (rd - rn);
						ctx.Z = (imm == 0);
					}
					// When the byte at R7+228 already equals 2 (the value the success path
					// writes), the message at L0 is used with the word stored at 0x080FBF04
					// instead of trying to transform.
					if(!ctx.Z)
					{
						Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					}
					else
					{
						Scheduler.Cycles += (int)(1 + ROMFetch(1, 1, 1, 0, 1));
						ctx.R0 = 0x080FBF04U;
						Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
						goto L0;
					}
					Scheduler.Cycles += (int)(1 + ROMFetch(4, 1, 1, 0, 1));
					ctx.R0 = 0x0202DF98U;
					ctx.R1 = AddWithFlags(ctx.R5, 0);
					ctx.R2 = MoveWithFlags(0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078E5BU;
					// bl Funcs.SubstitutePlaceholderStringTags
					Funcs.SubstitutePlaceholderStringTags(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E5A)) return;
					Scheduler.Cycles += (int)(ROMFetch(4, 0, 0, 0, 0));
					ctx.R0 = ctx.R13;
					ctx.R1 = MoveWithFlags(0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078E63U;
					// bl Funcs.GetAvailableMonsToTransform
					Funcs.GetAvailableMonsToTransform(ctx);
					// The list is written starting at SP, and its entry count comes back in R0 and
					// is kept in R8 as the range for DungeonRandInt. A count of zero skips
					// straight to the fallback message.
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E62)) return;
					Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
					ctx.R8 = ctx.R0;
					{
						var rd = ctx.R0;
						var rn = (uint)0;
						var imm = (rd - rn);
						ctx.Z = (imm == 0);
						ctx.C = (rd >= rn);
						ctx.V = (((rd ^ rn) & (rd ^ imm)) >> 31) != 0;
					}
					if(ctx.Z)
					{
						Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					}
					else
					{
						Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
						ctx.R0 = 0;
						// R9 will hold the sprite data from a successful pick and R6 counts failed
						// attempts. Both start at zero, so reaching the check after the loop
						// without a success reads as failure.
						ctx.R9 = ctx.R0;
						ctx.R6 = MoveWithFlags(0);
						while(true)
						{
							Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
							if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
							ctx.R0 = ctx.R8;
							Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
							ctx.R14 = 0x08078E75U;
							// bl Funcs.DungeonRandInt
							Funcs.DungeonRandInt(ctx);
							if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E74)) return;
							Scheduler.Cycles += (int)(ROMFetch(4, 0, 0, 0, 0));
							// lsls r0, r0, #3
							{
								var value = ctx.R0 << 3;
								ctx.N = (int)value < 0;
								ctx.Z = (value == 0);
								// In a left shift by 3, C is the last bit shifted out, which is
								// bit 29 of the old value.
								ctx.C = (ctx.R0 & 0x20000000U) != 0;
								ctx.R0 = value;
							}
							// Entries are 8 bytes apart: index 5 gives 5<<3 = 40, so R0 = SP+40.
							ctx.R0 = ctx.R0 + ctx.R13;
							Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
							ctx.R14 = 0x08078E7DU;
							// bl Funcs.ExtractSpeciesIndex
							Funcs.ExtractSpeciesIndex(ctx);
							if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E7C)) return;
							Scheduler.Cycles += (int)(ROMFetch(6, 0, 0, 0, 0));
							ctx.R1 = ctx.R0;
							ctx.R1 <<= 16;
							// Sign-extends the low 16 bits, so 0xFFFF becomes -1 (0xFFFFFFFF)
							// before GetMonsterApparentID.
							ctx.R1 = (uint)((int)ctx.R1 >> 16);
							ctx.R0 = AddWithFlags(ctx.R5, 0);
							Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
							ctx.R14 = 0x08078E89U;
							// bl Funcs.GetMonsterApparentID
							Funcs.GetMonsterApparentID(ctx);
							if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E88)) return;
							Scheduler.Cycles += (int)(1 + ROMFetch(4, 0, 1, 0, 1));
							ctx.R0 <<= 16;
							ctx.R4 = (uint)((int)ctx.R0 >> 16);
							ctx.R1 = 4;
							ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3490500620u);
							// If the candidate equals the halfword at R7+4 (the apparent ID the
							// success path overwrites), this pick counts as a failure.
							ctx.Z = (ctx.R4 - ctx.R0) == 0;
							if(ctx.Z)
							{
								Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
							}
							else
							{
								Scheduler.Cycles += (int)(ROMFetch(4, 0, 0, 0, 0));
								ctx.R0 = AddWithFlags(ctx.R4, 0);
								ctx.R1 = MoveWithFlags(1);
								Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
								ctx.R14 = 0x08078E9DU;
								// bl Funcs.sub_806AA0C
								Funcs.sub_806AA0C(ctx);
								if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078E9C)) return;
								Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
								ctx.R0 <<= 24;
								// Only the low byte of sub_806AA0C's result decides; zero counts
								// as a failed attempt.
								ctx.Z = (ctx.R0 == 0);
								if(ctx.Z)
								{
									Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
								}
								else
								{
									Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
									ctx.R0 = AddWithFlags(ctx.R4, 0);
									Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
									ctx.R14 = 0x08078EA9U;
									// bl Funcs.GetSpriteData
									Funcs.GetSpriteData(ctx);
									if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078EA8)) return;
									Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
									ctx.R9 = ctx.R0;
									ctx.Z = (ctx.R0 == 0);
									if(!ctx.Z)
									{
										Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
										// A non-zero sprite pointer ends the loop early without
										// incrementing R6, so R6 stays below 20.
										break;
									}
								}
							}
							Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
							ctx.R6 += 1;
							{
								var rd = ctx.R6;
								var rn = (uint)19;
								var imm = (rd - rn);
								ctx.N = (int)imm < 0;
								ctx.Z = (imm == 0);
								ctx.C = (rd >= rn);
								ctx.V = (((rd ^ rn) & (rd ^ imm)) >> 31) != 0;
							}
							// Exits when R6 > 19 as a signed value. The loop makes at most 20
							// attempts, and after the 20th failure R6 = 20.
							if(!ctx.Z && ctx.N == ctx.V) break;
							Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
						}
						Scheduler.Cycles += (int)(ROMFetch(2, 0, 0, 0, 0));
						// R6 == 20 means every attempt failed, so control falls through to the
						// fallback message; otherwise a non-zero R9 jumps to L1.
						ctx.Z = (ctx.R6 - 20) == 0;
						if(ctx.Z)
						{
							Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
						}
						else
						{
							Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
							ctx.R2 = ctx.R9;
							ctx.Z = (ctx.R2 == 0);
							if(!ctx.Z)
							{
								Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
								goto L1;
							}
						}
					}
					Scheduler.Cycles += (int)(1 + ROMFetch(1, 1, 0, 0, 1));
					// Fallback message source when the list is empty or all 20 attempts fail.
					ctx.R0 = 0x080FBEE4U;
				L0:;
					Scheduler.Cycles += (int)(1 + ROMFetch(3, 0, 1, 0, 1));
					// R0 holds one of the message addresses set above. The word stored there goes
					// to the display call in R2, with R10 and the entity as the other arguments.
					ctx.R2 = Loads.Word(ctx.R0, 472456233u);
					ctx.R0 = ctx.R10;
					ctx.R1 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078ECBU;
					// bl Funcs.TryDisplayDungeonLoggableMessage3_Async
					Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078ECA)) return;
					Scheduler.Cycles += (int)(ROMFetch(1, 0, 0, 0, 0));
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					goto L2;
				L1:;
					Scheduler.Cycles += (int)(1 + ROMFetch(6, 4, 3, 1, 0));
					// Success path: the chosen ID goes into R7+4, the sprite data into entity+100,
					// and 2 into R7+228, which the check at entry reads next time.
					Memory.Write16(ctx.R7 + 4, (ushort)ctx.R4);
					ctx.R0 = ctx.R9;
					Memory.Write32(ctx.R5 + 100, ctx.R0);
					ctx.R1 = ctx.R7;
					ctx.R1 += 228;
					ctx.R0 = 2;
					Memory.Write8(ctx.R1, (byte)ctx.R0);
					ctx.R1 = 0x080F4EFCU;
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					ctx.R2 = MoveWithFlags(1);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078EEDU;
					// bl Funcs.CalculateStatusTurns
					Funcs.CalculateStatusTurns(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078EEC)) return;
					Scheduler.Cycles += (int)(ROMFetch(5, 1, 1, 0, 0));
					ctx.R0 += 1;
					ctx.R1 = ctx.R7;
					ctx.R1 += 229;
					// The byte at R7+229 gets CalculateStatusTurns' result plus one; a result of
					// 255 wraps to 0 when stored as a byte.
					Memory.Write8(ctx.R1, (byte)ctx.R0);
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078EFBU;
					// bl Funcs.DetermineMonsterShadow
					Funcs.DetermineMonsterShadow(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078EFA)) return;
					Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F01U;
					// bl Funcs.nullsub_87
					Funcs.nullsub_87(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F00)) return;
					Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F07U;
					// bl Funcs.sub_806CEBC
					Funcs.sub_806CEBC(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F06)) return;
					Scheduler.Cycles += (int)(ROMFetch(6, 0, 0, 0, 0));
					ctx.R1 = ctx.R0;
					ctx.R1 <<= 24;
					// Zero-extends the low byte of sub_806CEBC's result for use as the second
					// argument to sub_806CCB4.
					ctx.R1 >>= 24;
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F13U;
					// bl Funcs.sub_806CCB4
					Funcs.sub_806CCB4(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F12)) return;
					Scheduler.Cycles += (int)(2 + ROMFetch(1, 1, 3, 0, 2));
					ctx.R0 = 0x0202DFE8U;
					ctx.R2 = MoveWithFlags(4);
					// Reads back the ID just stored at R7+4 so the name copied is the new species.
					ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4244045046u);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F1DU;
					// bl Funcs.CopyCyanMonsterNametoBuffer
					Funcs.CopyCyanMonsterNametoBuffer(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F1C)) return;
					Scheduler.Cycles += (int)(2 + ROMFetch(4, 1, 1, 1, 1));
					ctx.R0 = 0x080FBEC0U;
					ctx.R2 = Loads.Word(ctx.R0, 472456233u);
					ctx.R0 = ctx.R10;
					ctx.R1 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F29U;
					// bl Funcs.TryDisplayDungeonLoggableMessage3_Async
					Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F28)) return;
					Scheduler.Cycles += (int)(ROMFetch(3, 0, 0, 0, 0));
					ctx.R0 = AddWithFlags(ctx.R5, 0);
					Scheduler.Cycles += (int)(ROMFetch(1, 1, 0, 0, 0));
					ctx.R14 = 0x08078F2FU;
					// bl Funcs.UpdateStatusIconFlags
					Funcs.UpdateStatusIconFlags(ctx);
					if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078F2E)) return;
				}
			L2:;
				Scheduler.Cycles += (int)(3 + ROMFetch(5, 0, 2, 1, 2));
				ctx.R3 = 128;
				// lsls r3, r3, #2
				{
					var value = ctx.R3 << 2;
					ctx.N = (int)value < 0;
					ctx.Z = (value == 0);
					ctx.C = (ctx.R3 & 0x40000000U) != 0;
					ctx.R3 = value;
				}
				// 128<<2 = 512 releases the local list, bringing SP back to the saved R8–R10
				// group.
				ctx.R13 = ctx.R13 + ctx.R3;
				// pop {r3,r4,r5}
				{
					var addr = ctx.R13;
					ctx.R3 = Memory.Read32(addr, 1184974497u);
					ctx.R4 = Memory.Read32(addr + 4, 1184974497u);
					ctx.R5 = Memory.Read32(addr + 8, 1184974497u);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
					ctx.R13 = addr + 12;
				}
				// The three values pushed from R5–R7 at entry are restored to R8–R10 in the same
				// order.
				ctx.R8 = ctx.R3;
				ctx.R9 = ctx.R4;
				ctx.R10 = ctx.R5;
				// pop {r4,r5,r6,r7}
				{
					var addr = ctx.R13;
					ctx.R4 = Memory.Read32(addr, 1191200512u);
					ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
					ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
					ctx.R7 = Memory.Read32(addr + 12, 1191200512u);
					Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
					ctx.R13 = addr + 16;
				}
				// pop {r0}
				{
					var addr = ctx.R13;
					// The last slot holds the LR pushed at entry, which becomes the return
					// address.
					ctx.R0 = Memory.Read32(addr, 0u);
					ctx.R13 = addr + 4;
				}
				// return origTarget
				var returnAddress = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
				// A mismatch means the stack slot was changed during the call.
				if ((returnAddress & ~1U) != origTarget)
				{
					// Unsigned subtraction makes addresses below the start wrap to huge values, so
					// only 0x08078E1A–0x08078F4F throws; any other target is jumped to indirectly.
					if ((returnAddress & ~1U) - 0x08078E1AU < 0x136U)
						throw Recomp.JumpError("TransformStatusTarget", 0x08078F40U, returnAddress);
					Recomp.IndirectJump(ctx, returnAddress);
				}

				// adds rd, rn, #imm
				uint AddWithFlags(uint rn, uint imm)
				{
					var result = rn + imm;
					ctx.N = (int)result < 0;
					ctx.Z = (result == 0);
					ctx.C = result < rn;
					// V is set when both operands share a sign that the result lacks; C is an
					// unsigned carry, e.g. 0xFFFFFFFF+1 gives 0 < rn, so C is set.
					ctx.V = (((rn ^ result) & (imm ^ result)) >> 31) != 0;
					return result;
				}

				// movs rd, #imm
				uint MoveWithFlags(uint value)
				{
					// Only N and Z change; C and V keep their earlier values.
					ctx.N = (int)value < 0;
					ctx.Z = (value == 0);
					return value;
				}
			}
        }
    }
}
#pragma warning restore CS0164
