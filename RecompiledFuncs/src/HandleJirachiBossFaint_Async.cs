/*
 * Two routines run on a shared emulated ARM register context. Each one adds the cost of its steps
 * to Scheduler.Cycles, handles pending events once at entry, and saves registers on the emulated
 * stack. Arguments and results pass through R0 to R2, and each routine ends by popping its return
 * value into R0 and jumping there. HandleJirachiBossFaint_Async filters on byte-sized arguments;
 * in one case it sets a cutscene flag, then either writes a flag byte, or saves a byte, calls one
 * of two handlers based on an item check, restores the byte and updates the minimap.
 * JirachiPreFightDialogue runs a fixed sequence of cutscene calls using a leader value kept in R4
 * and an entity kept in R5, and after every call an unwind that cannot resume makes the method
 * return at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
	public static partial class Funcs
	{
		public static partial class Original
		{
			/// <summary>
			/// Only the low bytes of R0, R1 and R2 are used. R4 and the incoming R14 are pushed on
			/// entry and restored at exit, and every flag update follows the emulated compare, move
			/// or add it stands for.
			/// </summary>
			public static void HandleJirachiBossFaint_Async(RecompContext ctx)
			{
				// The low bit is cleared so the final jump target can be compared with this return
				// address whatever that bit holds.
				uint ra = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 0, 0);
				// Pending scheduler events are handled only here at entry, not between the later
				// steps.
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				// Pushes R4 and then R14 into an 8-byte frame; SequentialSaving takes back cycles
				// for the two back-to-back stores.
				uint sp = ctx.R13;
				uint sp_m8 = sp - 8;
				Memory.Write32(sp_m8, ctx.R4);
				Memory.Write32(sp_m8 + 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_m8, 2);
				ctx.R13 = sp - 8;
				// Shifting left and then right by 24 keeps only the low byte and fills the rest
				// with zeros. R0 becomes its own low byte and R4 becomes the low byte of R2.
				ctx.R0 = ctx.R0 << 24;
				ctx.R0 = ctx.R0 >> 24;
				ctx.R1 = ctx.R1 << 24;
				ctx.R2 = ctx.R2 << 24;
				ctx.R4 = ctx.R2 >> 24;
				// This adds 0xCF to the low byte of R1, modulo 256. For a low byte of 49, 49 + 207
				// = 256 overflows the top byte to 0; a low byte of 50 gives 1.
				ctx.R2 = 0xCF;
				ctx.R2 = ctx.R2 << 24;
				ctx.R1 = ctx.R1 + ctx.R2;
				ctx.R1 = ctx.R1 >> 24;
				uint r1_16 = ctx.R1;
				uint cmpOne = 1u;
				uint r1Diff = r1_16 - cmpOne;
				ctx.N = (int)r1Diff < 0;
				ctx.Z = r1Diff == 0u;
				ctx.C = r1_16 >= cmpOne;
				ctx.V = (int)((r1_16 ^ cmpOne) & (r1_16 ^ r1Diff)) < 0;
				// C set with Z clear means the adjusted byte is above 1, unsigned. So only
				// original low bytes 49 and 50 continue, and every other value goes straight to
				// the epilogue.
				if (ctx.C && !ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				else
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					uint r0_16 = ctx.R0;
					uint bossId = 26u;
					uint r0Diff = r0_16 - bossId;
					ctx.N = (int)r0Diff < 0;
					ctx.Z = r0Diff == 0u;
					ctx.C = r0_16 >= bossId;
					ctx.V = (int)((r0_16 ^ bossId) & (r0_16 ^ r0Diff)) < 0;
					// Only a low byte of 26 in R0 reaches the flag-setting body; any other value
					// exits.
					if (!ctx.Z)
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
					else
					{
						Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
						// R0 = 30 is the argument passed to SetTempCutsceneFlag.
						uint cutsceneFlag = 30u;
						ctx.N = (int)cutsceneFlag < 0;
						ctx.Z = cutsceneFlag == 0u;
						ctx.R0 = cutsceneFlag;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// R14 holds the link value for the callee, and TryResumeAt gets that value
						// minus one. If an unwind is under way and resuming fails, the method
						// returns at once, skipping the epilogue.
						ctx.R14 = 134788103u;
						Funcs.SetTempCutsceneFlag(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788102u))
						{
							return;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						uint r4_8 = ctx.R4;
						uint cmpZero = 0u;
						uint r4Diff = r4_8 - cmpZero;
						ctx.Z = r4Diff == 0u;
						ctx.C = r4_8 >= cmpZero;
						ctx.V = (int)((r4_8 ^ cmpZero) & (r4_8 ^ r4Diff)) < 0;
						// The byte taken from R2 picks the branch. Nonzero writes 1 to the byte
						// two past the pointer loaded from 33797144; zero does the item-dependent
						// work below.
						if (!ctx.Z)
						{
							Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
							ctx.R0 = 33797144u;
							ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
							uint storedValue = 1u;
							ctx.N = (int)storedValue < 0;
							ctx.Z = storedValue == 0u;
							ctx.R0 = storedValue;
							Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						}
						else
						{
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
							// Loads the pointer stored at 33797144 and adds 79212. The byte found
							// there is kept in R4 so it can be written back after the handler
							// call.
							ctx.R0 = 33797144u;
							ctx.R0 = Loads.Word(ctx.R0, 406853696u);
							ctx.R1 = 79212u;
							uint dataBase = ctx.R0;
							uint dataOffset = ctx.R1;
							uint dataAddress = dataBase + dataOffset;
							ctx.C = dataAddress < dataBase;
							ctx.V = (int)((dataBase ^ dataAddress) & (dataOffset ^ dataAddress)) < 0;
							ctx.R0 = dataAddress;
							ctx.R4 = Memory.Read8(ctx.R0, 4160419834u);
							// R0 = 54 is the argument to ItemInInventoryOrHeld; only the low byte
							// of its R0 result is tested next.
							uint itemId = 54u;
							ctx.N = (int)itemId < 0;
							ctx.Z = itemId == 0u;
							ctx.R0 = itemId;
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134788137u;
							Funcs.ItemInInventoryOrHeld(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788136u))
							{
								return;
							}
							Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
							// Shifting left by 24 drops all but the low byte of the result. Any
							// nonzero low byte calls JirachiWish_Async, and zero calls
							// sub_808B50C_Async.
							ctx.R0 = ctx.R0 << 24;
							uint hasItem = ctx.R0;
							uint itemZero = 0u;
							uint itemDiff = hasItem - itemZero;
							ctx.N = (int)itemDiff < 0;
							ctx.Z = itemDiff == 0u;
							ctx.C = hasItem >= itemZero;
							ctx.V = (int)((hasItem ^ itemZero) & (hasItem ^ itemDiff)) < 0;
							if (!ctx.Z)
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 134788147u;
								Funcs.JirachiWish_Async(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788146u))
								{
									return;
								}
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							}
							else
							{
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
								Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
								ctx.R14 = 134788161u;
								Funcs.sub_808B50C_Async(ctx);
								if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788160u))
								{
									return;
								}
							}
							// Both handler branches rejoin here. The pointer at 33797144 is loaded
							// again rather than reused, so the saved byte goes back to that
							// pointer plus 79212 as it stands after the handler ran.
							Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
							ctx.R0 = 33797144u;
							ctx.R0 = Loads.Word(ctx.R0, 411048064u);
							ctx.R2 = 79212u;
							uint storeBase = ctx.R0;
							uint storeOffset = ctx.R2;
							uint storeAddress = storeBase + storeOffset;
							ctx.N = (int)storeAddress < 0;
							ctx.Z = storeAddress == 0u;
							ctx.C = storeAddress < storeBase;
							ctx.V = (int)((storeBase ^ storeAddress) & (storeOffset ^ storeAddress)) < 0;
							ctx.R0 = storeAddress;
							Memory.Write8(ctx.R0, (byte)ctx.R4);
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							ctx.R14 = 134788175u;
							// UpdateMinimap runs only on the path that saved and restored the
							// byte.
							Funcs.UpdateMinimap(ctx);
							if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788174u))
							{
								return;
							}
						}
					}
				}
				// Every path ends in this epilogue: it pops R4, then pops the saved R14 into R0 as
				// the jump target.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				uint sp_get0 = ctx.R13;
				uint sp_get1 = sp_get0;
				ctx.R4 = Memory.Read32(sp_get1, 1191200512u);
				ctx.R13 = sp_get0 + 4;
				uint sp_get2 = ctx.R13;
				uint sp_get3 = sp_get2;
				ctx.R0 = Memory.Read32(sp_get3, 3021517848u);
				ctx.R13 = sp_get2 + 4;
				uint r0_18 = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(r0_18, (r0_18 & 1) != 0);
				// If the target differs from the entry return address, a target inside the
				// 118-byte window starting at 134788070 raises a jump error, and any other target
				// goes through IndirectJump. The unsigned subtraction makes addresses below the
				// start wrap to large values, so a single compare checks both ends.
				if ((r0_18 & ~1u) != ra)
				{
					if ((r0_18 & ~1u) - 134788070u < 118u)
					{
						throw Recomp.JumpError("HandleJirachiBossFaint_Async", 134788178u, r0_18);
					}
					Recomp.IndirectJump(ctx, r0_18);
				}
			}

			/// <summary>
			/// Saves R4, R5 and R14 in a 12-byte frame, then makes a fixed series of calls with no
			/// branches other than the unwinding returns.
			/// </summary>
			public static void JirachiPreFightDialogue(RecompContext ctx)
			{
				uint ra = ctx.R14 & ~1u;
				Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent)
				{
					Recomp.HandleEvents(ctx);
				}
				uint sp = ctx.R13;
				uint sp_m12 = sp - 12;
				Memory.Write32(sp_m12, ctx.R4);
				Memory.Write32(sp_m12 + 4, ctx.R5);
				Memory.Write32(sp_m12 + 8, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_m12, 3);
				ctx.R13 = sp - 12;

				// CutsceneGetLeader returns a value in R0 that is kept in R4. It is passed to the
				// look-around effect and, plus 12, to the camera shift at the end.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788195u;
				Funcs.CutsceneGetLeader(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788194u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				uint leader = ctx.R0;
				uint leaderZero = 0u;
				// Adding zero copies the value the way a flag-setting move would. C and V always
				// come out clear, because adding zero can neither carry nor overflow.
				uint leaderMoved = leader + leaderZero;
				ctx.C = leaderMoved < leader;
				ctx.V = (int)((leader ^ leaderMoved) & (leaderZero ^ leaderMoved)) < 0;
				ctx.R4 = leaderMoved;
				// GetEntityFromMonsterBehavior is called with 26. Its result is copied to R5 and
				// also stays in R0 as the argument to sub_8086448.
				uint behaviorId = 26u;
				ctx.N = (int)behaviorId < 0;
				ctx.Z = behaviorId == 0u;
				ctx.R0 = behaviorId;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788203u;
				Funcs.GetEntityFromMonsterBehavior(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788202u))
				{
					return;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint boss = ctx.R0;
				uint bossZero = 0u;
				uint bossMoved = boss + bossZero;
				ctx.N = (int)bossMoved < 0;
				ctx.Z = bossMoved == 0u;
				ctx.C = bossMoved < boss;
				ctx.V = (int)((boss ^ bossMoved) & (bossZero ^ bossMoved)) < 0;
				ctx.R5 = bossMoved;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788209u;
				Funcs.sub_8086448(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788208u))
				{
					return;
				}

				// Every DungeonWaitFrames_Async call in this method passes 70 in R1. Only R0
				// changes, taking 64, 10, 10, 60, 90, 10 and 10 in turn.
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 64u;
				uint waitArg1 = 70u;
				ctx.N = (int)waitArg1 < 0;
				ctx.Z = waitArg1 == 0u;
				ctx.R1 = waitArg1;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788217u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788216u))
				{
					return;
				}

				// DisplayDungeonDialogue_Async takes a constant in R0, and each of the four
				// dialogue calls passes a different one.
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 135287864u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788223u;
				Funcs.DisplayDungeonDialogue_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788222u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 10u;
				uint waitArg2 = 70u;
				ctx.N = (int)waitArg2 < 0;
				ctx.Z = waitArg2 == 0u;
				ctx.R1 = waitArg2;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788231u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788230u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint lookLeader = ctx.R4;
				uint lookZero = 0u;
				uint lookArg = lookLeader + lookZero;
				ctx.N = (int)lookArg < 0;
				ctx.Z = lookArg == 0u;
				ctx.C = lookArg < lookLeader;
				ctx.V = (int)((lookLeader ^ lookArg) & (lookZero ^ lookArg)) < 0;
				ctx.R0 = lookArg;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788237u;
				Funcs.CutsceneLookAroundEffect_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788236u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 10u;
				uint waitArg3 = 70u;
				ctx.N = (int)waitArg3 < 0;
				ctx.Z = waitArg3 == 0u;
				ctx.R1 = waitArg3;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788245u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788244u))
				{
					return;
				}

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 135287968u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788251u;
				Funcs.DisplayDungeonDialogue_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788250u))
				{
					return;
				}

				// sub_80861F8 gets 55 in R0, the R5 entity in R1 and 1 in R2.
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				ctx.R0 = 55u;
				uint soundBoss = ctx.R5;
				uint soundZero = 0u;
				uint soundEntity = soundBoss + soundZero;
				ctx.C = soundEntity < soundBoss;
				ctx.V = (int)((soundBoss ^ soundEntity) & (soundZero ^ soundEntity)) < 0;
				ctx.R1 = soundEntity;
				uint soundFlag = 1u;
				ctx.N = (int)soundFlag < 0;
				ctx.Z = soundFlag == 0u;
				ctx.R2 = soundFlag;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788261u;
				Funcs.sub_80861F8(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788260u))
				{
					return;
				}

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				// sub_80855E4 takes only a constant in R0.
				ctx.R0 = 134767293u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788267u;
				Funcs.sub_80855E4(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788266u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 60u;
				uint waitArg4 = 70u;
				ctx.N = (int)waitArg4 < 0;
				ctx.Z = waitArg4 == 0u;
				ctx.R1 = waitArg4;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788275u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788274u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
				uint dropBoss = ctx.R5;
				uint dropZero = 0u;
				uint dropArg = dropBoss + dropZero;
				ctx.N = (int)dropArg < 0;
				ctx.Z = dropArg == 0u;
				ctx.C = dropArg < dropBoss;
				ctx.V = (int)((dropBoss ^ dropArg) & (dropZero ^ dropArg)) < 0;
				ctx.R0 = dropArg;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788281u;
				// JirachiDropInEffect gets the R5 entity as its only argument.
				Funcs.JirachiDropInEffect(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788280u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 90u;
				uint waitArg5 = 70u;
				ctx.N = (int)waitArg5 < 0;
				ctx.Z = waitArg5 == 0u;
				ctx.R1 = waitArg5;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788289u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788288u))
				{
					return;
				}

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 135288036u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788295u;
				Funcs.DisplayDungeonDialogue_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788294u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 10u;
				uint waitArg6 = 70u;
				ctx.N = (int)waitArg6 < 0;
				ctx.Z = waitArg6 == 0u;
				ctx.R1 = waitArg6;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788303u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788302u))
				{
					return;
				}

				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
				ctx.R0 = 135288076u;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788309u;
				Funcs.DisplayDungeonDialogue_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788308u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				ctx.R0 = 10u;
				uint waitArg7 = 70u;
				ctx.N = (int)waitArg7 < 0;
				ctx.Z = waitArg7 == 0u;
				ctx.R1 = waitArg7;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788317u;
				Funcs.DungeonWaitFrames_Async(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788316u))
				{
					return;
				}

				// R1 becomes 175 shifted left by 1, which is 350. SetupBossFightHP therefore gets
				// the R5 entity, 350 and 32.
				Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
				ctx.R1 = 175u;
				ctx.R1 = ctx.R1 << 1;
				uint hpBoss = ctx.R5;
				uint hpZero = 0u;
				uint hpEntity = hpBoss + hpZero;
				ctx.C = hpEntity < hpBoss;
				ctx.V = (int)((hpBoss ^ hpEntity) & (hpZero ^ hpEntity)) < 0;
				ctx.R0 = hpEntity;
				uint hpArg = 32u;
				ctx.N = (int)hpArg < 0;
				ctx.Z = hpArg == 0u;
				ctx.R2 = hpArg;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788329u;
				Funcs.SetupBossFightHP(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788328u))
				{
					return;
				}

				Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
				// R4 is moved 12 past the leader value, and that sum, with 16 in R1, goes to
				// ShiftCameraToPosition.
				ctx.R4 = ctx.R4 + 12u;
				uint cameraBase = ctx.R4;
				uint cameraZero = 0u;
				uint cameraPosition = cameraBase + cameraZero;
				ctx.C = cameraPosition < cameraBase;
				ctx.V = (int)((cameraBase ^ cameraPosition) & (cameraZero ^ cameraPosition)) < 0;
				ctx.R0 = cameraPosition;
				uint cameraSpeed = 16u;
				ctx.N = (int)cameraSpeed < 0;
				ctx.Z = cameraSpeed == 0u;
				ctx.R1 = cameraSpeed;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134788339u;
				Funcs.ShiftCameraToPosition(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134788338u))
				{
					return;
				}

				// Pops R4 and R5 as a pair, taking back cycles for the sequential loads, then pops
				// the saved return value into R0.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
				uint sp_get0 = ctx.R13;
				uint sp_get1 = sp_get0;
				ctx.R4 = Memory.Read32(sp_get1, 1191200512u);
				ctx.R5 = Memory.Read32(sp_get1 + 4, 1191200512u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_get1, 2);
				ctx.R13 = sp_get0 + 8;
				uint sp_get2 = ctx.R13;
				uint sp_get3 = sp_get2;
				ctx.R0 = Memory.Read32(sp_get3, 1412977720u);
				ctx.R13 = sp_get2 + 4;
				uint r0_16 = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(r0_16, (r0_16 & 1) != 0);
				// Same jump check as in HandleJirachiBossFaint_Async, here with a 174-byte window
				// starting at 134788190.
				if ((r0_16 & ~1u) != ra)
				{
					if ((r0_16 & ~1u) - 134788190u < 174u)
					{
						throw Recomp.JumpError("JirachiPreFightDialogue", 134788342u, r0_16);
					}
					Recomp.IndirectJump(ctx, r0_16);
				}
			}
		}
	}
}
