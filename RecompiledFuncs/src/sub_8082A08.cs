using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
namespace RecompiledFuncs {
	public static partial class Funcs {
		public static partial class Original {
			/// <summary>
			/// Places a creature. Arguments are two values cut to signed 16 bits (r0 is kept on the
			/// stack and r1 in r9) and a table index in r2. It finds a run of free bytes at
			/// 0x0202EE76 as long as the low byte from GetBodySize, fills the entity and its info
			/// block, and marks the run as taken.
			/// </summary>
			public static void sub_8082A08(RecompContext ctx) {
				// The return address at entry, with the Thumb bit cleared. The exit compares the
				// popped address with it to recognise a normal return.
				uint entry = ctx.R14 & 0xFFFFFFFE;
				Scheduler.Cycles += CPUTiming.ROMFetch(13, 3, 3, 0, 0);
				// Lets pending scheduler events run before this routine adds further cycles.
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				
				// push {r4, r5, r6, r7, r14}
				uint origSP = ctx.R13;
				uint newSP = origSP - 5 * 4;
				Write32(newSP + 0 * 4, ctx.R4);
				Write32(newSP + 1 * 4, ctx.R5);
				Write32(newSP + 2 * 4, ctx.R6);
				Write32(newSP + 3 * 4, ctx.R7);
				Write32(newSP + 4 * 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 5);
				ctx.R13 = origSP - 5 * 4;
				// mov r7, r10
				ctx.R7 = ctx.R10;
				// mov r6, r9
				ctx.R6 = ctx.R9;
				// mov r5, r8
				ctx.R5 = ctx.R8;
				// push {r5, r6, r7}
				uint origSP2 = ctx.R13;
				uint newSP2 = origSP2 - 3 * 4;
				Write32(newSP2 + 0 * 4, ctx.R5);
				Write32(newSP2 + 1 * 4, ctx.R6);
				Write32(newSP2 + 2 * 4, ctx.R7);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP2, 3);
				ctx.R13 = origSP2 - 3 * 4;
				// sub sp,#4
				ctx.R13 -= 4;
				// mov r5, r2
				ctx.R5 = ctx.R2;
				// lsl r0, r0, #16
				ctx.R0 = ctx.R0 << 16;
				// asr r0, r0, #16
				ctx.R0 = (uint) ((int) ctx.R0 >> 16);
				// str r0, [sp]
				Write32(ctx.R13 + 0 * 4, ctx.R0);
				// lsl r1, r1, #16
				ctx.R1 = ctx.R1 << 16;
				// asr r1, r1, #16
				ctx.R1 = (uint) ((int) ctx.R1 >> 16);
				// mov r9, r1
				ctx.R9 = ctx.R1;
				// mov r0, #1
				ctx.R0 = 1;
				// neg r0, r0
				{ uint Rs = ctx.R0; uint result = 0 - Rs; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.C = 0 >= Rs; ctx.V = (int) ((0 ^ Rs) & (0 ^ result)) < 0; ctx.R0 = result; }
				// mov r8, r0
				ctx.R8 = ctx.R0;
				// mov r0, r9
				ctx.R0 = ctx.R9;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// bl GetBodySize
				ctx.R14 = 0x08082A2E | 1;
				Funcs.GetBodySize(ctx);
				// If the runtime is unwinding and cannot resume at this call's return address,
				// leave at once without running the rest.
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082A2E)) return;
				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
				// lsl r0, r0, #24
				ctx.R0 = ctx.R0 << 24;
				// lsr r6, r0, #24
				ctx.R6 = ctx.R0 >> 24;
				// mov r3, #0
				ctx.R3 = 0x0;
				// mov r0, #16
				ctx.R0 = 0x10;
				// sub r4, r0, r6
				ctx.R4 = ctx.R0 - ctx.R6;
				// ldr r7, =0x0202EE76
				ctx.R7 = 0x0202EE76;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto L_CheckStart;
			L_NextStart:
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				// add r3, #1
				ctx.R3 = ctx.R3 + 0x1;
			// Scan head: candidate starts run from 0 to 16 minus size, inclusive, so a run never
			// passes slot 15. With size 3, starts 0 to 13 are tried and the last run covers 13, 14
			// and 15.
			L_CheckStart:
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				// cmp r3, r4
				{ uint Rs = ctx.R3; uint Rd = ctx.R4; uint result = Rs - Rd; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
				// bgt
				if (!ctx.Z && ctx.N == ctx.V) {
					// Taken once r3 exceeds 16 minus size (signed compare), leaving r8 at -1. A
					// size above 16 makes that limit negative, so no start is ever tried.
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// mov r2, #0
					ctx.R2 = 0x0;
					// cmp r2, r6
					{ uint Rs = ctx.R2; uint Rd = ctx.R6; uint result = Rs - Rd; ctx.N = ((int) result) < 0; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
					// bge
					if (ctx.N == ctx.V) {
						// With size 0 the run is empty and counts as free, so start 0 is taken
						// without reading any slot byte.
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
						// add r1, r3, r7
						ctx.R1 = ctx.R3 + ctx.R7;
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L_CheckByte;
					L_NextByte:
						Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
						if (Scheduler.Cycles >= Scheduler.NextEvent) {
							Recomp.HandleEvents(ctx);
						}
						// add r1, r1, #1
						ctx.R1 = ctx.R1 + 0x1;
						// add r2, r2, #1
						ctx.R2 = ctx.R2 + 0x1;
						// cmp r2, r6
						{ uint Rs = ctx.R2; uint Rd = ctx.R6; uint result = Rs - Rd; ctx.N = ((int) result) < 0; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
						// bge
						if (ctx.N == ctx.V) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_RunChecked;
						}
					// Any nonzero byte ends the run early. The next start is then tried one past
					// the previous start, not past the occupied byte.
					L_CheckByte:
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
						// ldrb r0, [r1]
						ctx.R0 = Read8(ctx.R1, 0xD0F8D0F8);
						// cmp r0, #0
						{ uint Rs = ctx.R0; uint Rd = 0x0; uint result = Rs - Rd; ctx.Z = result == 0; }
						// beq
						if (ctx.Z) {
							Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
							goto L_NextByte;
						}
					}
				// r2 reaches the size only when every byte in the run was zero.
				L_RunChecked:
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// cmp r2, r6
					{ uint Rs = ctx.R2; uint Rd = ctx.R6; uint result = Rs - Rd; ctx.Z = result == 0; }
					// bne
					if (!ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						goto L_NextStart;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
					// mov r8, r3
					ctx.R8 = ctx.R3;
				}
				// r8 still holding -1 means no free run was found.
				Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
				// mov r0, #1
				ctx.R0 = 0x1;
				// neg r0, r0
				ctx.R0 = 0u - ctx.R0;
				// cmp r8, r0
				{ uint Rs = ctx.R8; uint Rd = ctx.R0; uint result = Rs - Rd; ctx.Z = result == 0; ctx.C = Rs >= Rd; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
				// bne
				if (!ctx.Z) {
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					// On failure the routine returns 0 and writes nothing to the entity, its info
					// block or the slot table.
					Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
					// mov r0, #0
					{ uint result = 0x0; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R0 = result; }
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto L_Exit;
				}
				// Success path. The entity pointer is the word at index r5 in the table at base +
				// 0x1358C. Its info block lies at base + 0xEBC + r5 * 520, e.g. index 2 gives base
				// + 0xEBC + 1040.
				Scheduler.Cycles += 9 + CPUTiming.ROMFetch(13, 8, 11, 5, 6);
				// ldr r2, =0x0203B418
				ctx.R2 = 0x0203B418;
				// ldr r0, [r2]
				ctx.R0 = Loads.Word(ctx.R2, 1261325102u);
				// lsl r1, r5, #2
				ctx.R1 = ctx.R5 << 2;
				// ldr r3, =0x0001358C
				ctx.R3 = 0x0001358C;
				// add r0, r0, r3
				ctx.R0 = ctx.R0 + ctx.R3;
				// add r0, r0, r1
				ctx.R0 = ctx.R0 + ctx.R1;
				// ldr r7, [r0]
				ctx.R7 = Loads.Word(ctx.R0, 1614569532u);
				// mov r4, #1
				ctx.R4 = 0x1;
				// str r4, [r7]
				Write32(ctx.R7, ctx.R4);
				// mov r0, r7
				ctx.R0 = ctx.R7;
				// add r0, #36
				ctx.R0 = ctx.R0 + 0x24;
				// mov r1, #0
				ctx.R1 = 0x0;
				// mov r10, r1
				ctx.R10 = ctx.R1;
				// strb r5, [r0]
				Write8(ctx.R0, (byte) ctx.R5);
				// sub r0, #2
				ctx.R0 = ctx.R0 - 0x2;
				// mov r3, r10
				ctx.R3 = ctx.R10;
				// strb r3, [r0]
				Write8(ctx.R0, (byte) ctx.R3);
				// lsl r0, r5, #6
				ctx.R0 = ctx.R5 << 6;
				// add r0, r0, r5
				ctx.R0 = ctx.R0 + ctx.R5;
				// lsl r0, r0, #3
				ctx.R0 = ctx.R0 << 3;
				// ldr r1, =0xEBC
				ctx.R1 = 0xEBC;
				// add r0, r0, r1
				ctx.R0 = ctx.R0 + ctx.R1;
				// ldr r1, [r2]
				ctx.R1 = Loads.Word(ctx.R2, 1731815225u);
				// add r1, r1, r0
				{ uint Rs = ctx.R1; uint Rd = ctx.R0; uint result = Rs + Rd; ctx.C = result < Rs; ctx.V = (int) ((Rs ^ result) & (Rd ^ result)) < 0; ctx.R1 = result; }
				// str r1, [r7, #112]
				Write32(ctx.R7 + 0x70, ctx.R1);
				// mov r5, #0
				{ uint result = 0x0; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R5 = result; }
				// mov r2, sp
				ctx.R2 = ctx.R13;
				// ldrh r2, [r2]
				ctx.R2 = Loads.Halfword(ctx.R2, 1865969464u);
				// strh r2, [r1, #2]
				Write16(ctx.R1 + 0x2, (ushort) ctx.R2);
				// ldr r0, [r7, #112]
				ctx.R0 = Loads.Word(ctx.R7 + 0x70, 2156101763u);
				// mov r3, r9
				ctx.R3 = ctx.R9;
				// strh r3, [r0, #4]
				Write16(ctx.R0 + 0x4, (ushort) ctx.R3);
				// ldr r0, [r7, #112]
				ctx.R0 = Loads.Word(ctx.R7 + 0x70, 1179141704u);
				// strb r4, [r0, #6]
				Write8(ctx.R0 + 0x6, (byte) ctx.R4);
				// mov r0, r9
				ctx.R0 = ctx.R9;
				// The same halfword that was just stored at info + 4 is passed here. The refresh
				// routine reloads it from there for its own GetSpriteData call.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// bl GetSpriteData
				ctx.R14 = 0x08082ABA | 1;
				Funcs.GetSpriteData(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082ABA)) return;
				// The halfword at +0x68 is start * 16 + 160, e.g. start 2 gives 192.
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 11, 10, 3, 0);
				// str r0, [r7, #100]
				Write32(ctx.R7 + 0x64, ctx.R0);
				// mov r1, r8
				ctx.R1 = ctx.R8;
				// lsl r0, r1, #4
				ctx.R0 = ctx.R1 << 4;
				// add r0, #160
				ctx.R0 = ctx.R0 + 0xA0;
				// mov r1, r7
				ctx.R1 = ctx.R7;
				// add r1, #104
				ctx.R1 = ctx.R1 + 0x68;
				// strh r0, [r1]
				Write16(ctx.R1 + 0x0, (ushort) ctx.R0);
				// add r1, #2
				ctx.R1 = ctx.R1 + 0x2;
				// mov r0, #7
				ctx.R0 = 0x7;
				// strb r0, [r1]
				Write8(ctx.R1 + 0x0, (byte) ctx.R0);
				// mov r0, r7
				ctx.R0 = ctx.R7;
				// add r0, #108
				ctx.R0 = ctx.R0 + 0x6C;
				// strb r5, [r0]
				Write8(ctx.R0 + 0x0, (byte) ctx.R5);
				// add r1, #1
				ctx.R1 = ctx.R1 + 0x1;
				// mov r0, #255
				ctx.R0 = 0xFF;
				// strb r0, [r1]
				Write8(ctx.R1 + 0x0, (byte) ctx.R0);
				// mov r0, r7
				ctx.R0 = ctx.R7;
				// add r0, #109
				ctx.R0 = ctx.R0 + 0x6D;
				// strb r4, [r0]
				Write8(ctx.R0 + 0x0, (byte) ctx.R4);
				// add r0, #2
				ctx.R0 = ctx.R0 + 0x2;
				// strb r4, [r0]
				Write8(ctx.R0 + 0x0, (byte) ctx.R4);
				// mov r2, r10
				ctx.R2 = ctx.R10;
				// str r2, [r7, #28]
				Write32(ctx.R7 + 0x1C, ctx.R2);
				// ldr r0, [r7, #112]
				ctx.R0 = Loads.Word(ctx.R7 + 0x70, 415242432u);
				// ldr r3, =0x167
				ctx.R3 = 0x167;
				// add r0, r0, r3
				ctx.R0 = ctx.R0 + ctx.R3;
				// mov r4, r8
				ctx.R4 = ctx.R8;
				// strb r4, [r0]
				Write8(ctx.R0 + 0x0, (byte) ctx.R4);
				// ldr r0, [r7, #112]
				ctx.R0 = Loads.Word(ctx.R7 + 0x70, 4784201u);
				// mov r1, #0xB4
				ctx.R1 = 0xB4;
				// lsl r1, r1, #1
				ctx.R1 = ctx.R1 << 1;
				// add r0, r0, r1
				ctx.R0 = ctx.R0 + ctx.R1;
				// strb r6, [r0]
				Write8(ctx.R0 + 0x0, (byte) ctx.R6);
				// cmp r6, #0
				{ uint Rs = ctx.R6; uint Rd = 0x0; uint result = Rs - Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = Rs >= Rd; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
				// beq
				if (ctx.Z) {
					// A size of zero skips the marking loop. That loop decrements its counter
					// before testing it, so entering with 0 would wrap it to 0xFFFFFFFF and mark
					// about four billion bytes.
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				} else {
					Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
					// ldr r3, =0x0202EE76
					ctx.R3 = 0x0202EE76;
					// mov r2, #1
					ctx.R2 = 0x1;
					// mov r1, r6
					ctx.R1 = ctx.R6;
					// Writes 1 into each of the size bytes from the run start on. r8 is advanced
					// here and no longer holds the start afterwards, so the start must already be
					// stored in the info byte at 0x167.
					while (true) {
						Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
						if (Scheduler.Cycles >= Scheduler.NextEvent) {
							Recomp.HandleEvents(ctx);
						}
						// mov r4, r8
						ctx.R4 = ctx.R8;
						// add r0, r4, r3
						ctx.R0 = ctx.R4 + ctx.R3;
						// strb r2, [r0]
						Write8(ctx.R0, (byte) ctx.R2);
						// mov r0, #1
						ctx.R0 = 0x1;
						// add r8, r8, r0
						ctx.R8 = ctx.R8 + ctx.R0;
						// sub r1, #1
						ctx.R1 = ctx.R1 - 0x1;
						{ uint Rs = ctx.R1; uint Rd = 0x0; uint result = Rs - Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = Rs >= Rd; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
						// bne
						if (ctx.Z) {
							break;
						}
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					}
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// bl sub_8045ACC
				ctx.R14 = 0x08082B1A | 1;
				Funcs.sub_8045ACC(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B1A)) return;
				// Returns the entity pointer on success. The failure path returns 0 instead.
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
				// add r0, r7, #0
				{ uint Rs = ctx.R7; uint Rd = 0x0; uint result = Rs + Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = (uint) result < Rs; ctx.V = ((Rs ^ result) & (Rd ^ result) & 0x80000000) != 0; ctx.R0 = result; }
			L_Exit:
				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
				// add sp,#4
				ctx.R13 = ctx.R13 + 4;
				// pop {r3, r4, r5}
				uint origSP3 = ctx.R13;
				// r8 to r10 were pushed through r5 to r7, so they come back through r3 to r5, in
				// the same order.
				uint newSP3 = origSP3;
				ctx.R3 = Read32(newSP3 + 0 * 4, 1184974497u);
				ctx.R4 = Read32(newSP3 + 1 * 4, 1184974497u);
				ctx.R5 = Read32(newSP3 + 2 * 4, 1184974497u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP3, 3);
				ctx.R13 = origSP3 + 3 * 4;
				// mov r8, r3
				ctx.R8 = ctx.R3;
				// mov r9, r4
				ctx.R9 = ctx.R4;
				// mov r10, r5
				ctx.R10 = ctx.R5;
				// pop {r4, r5, r6, r7}
				uint origSP4 = ctx.R13;
				uint newSP4 = origSP4;
				ctx.R4 = Read32(newSP4 + 0 * 4, 1191724808u);
				ctx.R5 = Read32(newSP4 + 1 * 4, 1191724808u);
				ctx.R6 = Read32(newSP4 + 2 * 4, 1191724808u);
				ctx.R7 = Read32(newSP4 + 3 * 4, 1191724808u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP4, 4);
				ctx.R13 = origSP4 + 4 * 4;
				// pop {r1}
				uint origSP5 = ctx.R13;
				uint newSP5 = origSP5;
				ctx.R1 = Read32(newSP5 + 0 * 4, 3021517848u);
				ctx.R13 = origSP5 + 1 * 4;
				// bx r1
				uint target = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				// Only a return to the caller's own address ends the call with a plain return.
				if ((target & ~1u) == entry) {
					return;
				} else if ((target & ~1u) >= 0x08082A0A && (target & ~1u) < 0x08082B40) {
					// A return address inside this routine's own body has no entry point to resume
					// at, so it is reported as an error.
					throw Recomp.JumpError("sub_8082A08", 0x08082B2A, target);
				} else {
					// Any other target is dispatched through the runtime.
					Recomp.IndirectJump(ctx, target);
				}
			}
			/// <summary>
			/// Refreshes 20 entities: for each valid one, it reloads sprite data, updates via two
			/// helpers, adds the sprite, and copies byte 9 of its tile into entity + 0x25.
			/// </summary>
			public static void sub_8082B40(RecompContext ctx) {
				uint entry = ctx.R14 & 0xFFFFFFFE;
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				
				// push {r4, r5, r6, r14}
				uint origSP = ctx.R13;
				uint newSP = origSP - 4 * 4;
				Write32(newSP + 0 * 4, ctx.R4);
				Write32(newSP + 1 * 4, ctx.R5);
				Write32(newSP + 2 * 4, ctx.R6);
				Write32(newSP + 3 * 4, ctx.R14);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 4);
				ctx.R13 = origSP - 4 * 4;
				// sub sp,#4
				ctx.R13 -= 4;
				// mov r6, #0
				ctx.R6 = 0x0;
				// r6 runs over indices 0 to 19 of the word table at base + 0x135CC.
				while (true) {
					Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
					if (Scheduler.Cycles >= Scheduler.NextEvent) {
						Recomp.HandleEvents(ctx);
					}
					// ldr r0, =0x0203B418
					ctx.R0 = 0x0203B418;
					// ldr r0, [r0]
					ctx.R0 = Loads.Word(ctx.R0, 1243302427u);
					// lsl r1, r6, #2
					ctx.R1 = ctx.R6 << 2;
					// ldr r2, =0x000135CC
					ctx.R2 = 0x000135CC;
					// add r0, r0, r2
					ctx.R0 = ctx.R0 + ctx.R2;
					// add r0, r0, r1
					ctx.R0 = ctx.R0 + ctx.R1;
					// ldr r5, [r0]
					ctx.R5 = Loads.Word(ctx.R0, 4156749762u);
					// add r0, r5, #0
					{ uint Rs = ctx.R5; uint Rd = 0x0; uint result = Rs + Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = (uint) result < Rs; ctx.V = ((Rs ^ result) & (Rd ^ result) & 0x80000000) != 0; ctx.R0 = result; }
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					// bl EntityIsValid
					ctx.R14 = 0x08082B5A | 1;
					Funcs.EntityIsValid(ctx);
					if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B5A)) return;
					// Only the low byte of the EntityIsValid result is tested.
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// lsl r0, r0, #24
					ctx.R0 = ctx.R0 << 24;
					// cmp r0, #0
					{ uint Rs = ctx.R0; uint Rd = 0x0; uint result = Rs - Rd; ctx.Z = result == 0; ctx.C = Rs >= Rd; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
					// beq
					if (ctx.Z) {
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					} else {
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
						// ldr r4, [r5, #112]
						ctx.R4 = Loads.Word(ctx.R5 + 0x70, 1583373920u);
						// mov r1, #4
						{ uint result = 0x4; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R1 = result; }
						// ldrsh r0, [r4, r1]
						ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4264820275u);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl GetSpriteData
						ctx.R14 = 0x08082B6A | 1;
						Funcs.GetSpriteData(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B6A)) return;
						Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
						// str r0, [r5, #100]
						Write32(ctx.R5 + 0x64, ctx.R0);
						// add r0, r5, #0
						{ uint Rs = ctx.R5; uint Rd = 0x0; uint result = Rs + Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = (uint) result < Rs; ctx.V = ((Rs ^ result) & (Rd ^ result) & 0x80000000) != 0; ctx.R0 = result; }
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl sub_806CEBC
						ctx.R14 = 0x08082B72 | 1;
						Funcs.sub_806CEBC(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B72)) return;
						// Only the low byte of the result is passed on to sub_806CCB4.
						Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
						// mov r1, r0
						ctx.R1 = ctx.R0;
						// lsl r1, r1, #24
						ctx.R1 = ctx.R1 << 24;
						// lsr r1, r1, #24
						ctx.R1 = ctx.R1 >> 24;
						// add r0, r5, #0
						{ uint Rs = ctx.R5; uint Rd = 0x0; uint result = Rs + Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = (uint) result < Rs; ctx.V = ((Rs ^ result) & (Rd ^ result) & 0x80000000) != 0; ctx.R0 = result; }
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl sub_806CCB4
						ctx.R14 = 0x08082B7E | 1;
						Funcs.sub_806CCB4(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B7E)) return;
						// The word at entity + 4 spans the two halfwords later passed to
						// GetTileMut. It is copied to the stack and its address is passed in r2.
						Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 3, 1, 3);
						// ldr r0, [r5, #4]
						ctx.R0 = Loads.Word(ctx.R5 + 0x4, 471866400u);
						// str r0, [sp]
						Write32(ctx.R13 + 0 * 4, ctx.R0);
						// mov r0, r4
						ctx.R0 = ctx.R4;
						// add r0, #152
						{ uint Rs = ctx.R0; uint Rd = 0x98; uint result = Rs + Rd; ctx.C = (uint) result < Rs; ctx.V = ((Rs ^ result) & (Rd ^ result) & 0x80000000) != 0; ctx.R0 = result; }
						// ldr r0, [r0]
						ctx.R0 = Loads.Word(ctx.R0, 1587633825u);
						// mov r2, #4
						ctx.R2 = 0x4;
						// ldrsh r1, [r4, r2]
						ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 587408131u);
						// mov r2, sp
						ctx.R2 = ctx.R13;
						// mov r3, #3
						{ uint result = 0x3; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R3 = result; }
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl AddPokemonDungeonSprite
						ctx.R14 = 0x08082B94 | 1;
						Funcs.AddPokemonDungeonSprite(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082B94)) return;
						Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
						// mov r1, #4
						ctx.R1 = 0x4;
						// ldrsh r0, [r5, r1]
						ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
						// mov r2, #6
						{ uint result = 0x6; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R2 = result; }
						// ldrsh r1, [r5, r2]
						ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4244176120u);
						Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
						// bl GetTileMut
						ctx.R14 = 0x08082BA0 | 1;
						Funcs.GetTileMut(ctx);
						if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082BA0)) return;
						Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
						// ldrb r1, [r0, #9]
						ctx.R1 = Read8(ctx.R0 + 0x9, 807743525u);
						// mov r0, r5
						ctx.R0 = ctx.R5;
						// add r0, #37
						ctx.R0 = ctx.R0 + 0x25;
						// strb r1, [r0]
						Write8(ctx.R0 + 0x0, (byte) ctx.R1);
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
					// add r6, r6, #1
					ctx.R6 = ctx.R6 + 0x1;
					// cmp r6, #19
					{ uint Rs = ctx.R6; uint Rd = 0x13; uint result = Rs - Rd; ctx.N = ((int)result) < 0; ctx.Z = result == 0; ctx.C = Rs >= Rd; ctx.V = (int) ((Rs ^ Rd) & (Rs ^ result)) < 0; }
					// ble
					if (!ctx.Z && ctx.N == ctx.V) {
						// Leaves once r6 exceeds 19, so index 19 is the last one processed.
						break;
					}
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
				// add sp,#4
				ctx.R13 = ctx.R13 + 4;
				// pop {r4, r5, r6}
				uint origSP2 = ctx.R13;
				uint newSP2 = origSP2;
				ctx.R4 = Read32(newSP2 + 0 * 4, 1191200512u);
				ctx.R5 = Read32(newSP2 + 1 * 4, 1191200512u);
				ctx.R6 = Read32(newSP2 + 2 * 4, 1191200512u);
				Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP2, 3);
				ctx.R13 = origSP2 + 3 * 4;
				// pop {r0}
				uint origSP3 = ctx.R13;
				uint newSP3 = origSP3;
				ctx.R0 = Read32(newSP3 + 0 * 4, 0u);
				ctx.R13 = origSP3 + 1 * 4;
				// bx r0
				uint target = ctx.R0;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				if ((target & ~1u) == entry) {
					return;
				} else if ((target & ~1u) >= 0x08082B42 && (target & ~1u) < 0x08082BC0) {
					throw Recomp.JumpError("sub_8082B40", 0x08082BB4, target);
				} else {
					Recomp.IndirectJump(ctx, target);
				}
			}
			/// <summary>
			/// Reads two bytes from the stream in r0 (unchanged from the caller) and returns them
			/// as a signed 16-bit creature number.
			/// </summary>
			public static void ReadMonsterID(RecompContext ctx) {
				uint entry = ctx.R14 & 0xFFFFFFFE;
				Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
				if (Scheduler.Cycles >= Scheduler.NextEvent) {
					Recomp.HandleEvents(ctx);
				}
				
				// push {r14}
				uint origSP = ctx.R13;
				// The stack slot below the saved return address receives the two bytes read.
				Write32(origSP - 4, ctx.R14);
				ctx.R13 = origSP - 4;
				// sub sp,#4
				ctx.R13 -= 4;
				// mov r2, sp
				ctx.R2 = ctx.R13;
				// mov r1, #0
				ctx.R1 = 0x0;
				// strh r1, [r2]
				Write16(ctx.R2, (ushort) ctx.R1);
				// mov r1, sp
				ctx.R1 = ctx.R13;
				// mov r2, #2
				{ uint result = 0x2; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R2 = result; }
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				// bl ReadBytes
				ctx.R14 = 0x08082BD2 | 1;
				// The slot was zeroed first, so any byte ReadBytes does not write reads back as
				// zero.
				Funcs.ReadBytes(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082BD2)) return;
				// The value is sign-extended: bytes 0x2C 0x01 give 300, and 0xFF 0xFF give -1.
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
				// mov r0, sp
				ctx.R0 = ctx.R13;
				// mov r1, #0
				{ uint result = 0x0; ctx.N = ((int) result) < 0; ctx.Z = result == 0; ctx.R1 = result; }
				// ldrsh r0, [r0, r1]
				ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3154295810u);
				// add sp,#4
				ctx.R13 = ctx.R13 + 4;
				// pop {r1}
				uint origSP2 = ctx.R13;
				uint newSP = origSP2;
				ctx.R1 = Read32(newSP + 0 * 4, 0u);
				ctx.R13 = origSP2 + 1 * 4;
				// bx r1
				uint target = ctx.R1;
				Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
				if ((target & ~1u) == entry) {
					return;
				} else if ((target & ~1u) >= 0x08082BC2 && (target & ~1u) < 0x08082BDE) {
					throw Recomp.JumpError("ReadMonsterID", 0x08082BDC, target);
				} else {
					Recomp.IndirectJump(ctx, target);
				}
			}
		}
	}
}
