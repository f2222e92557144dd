using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		// .global unk_GetLinkedSequences8
		public static void unk_GetLinkedSequences8(RecompContext ctx) {
			uint r14 = ctx.R14 & ~1U;
			Cycles += ROMFetch(2, 1, 1, 0, 0); // bl
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint t0 = sp - 20;
			Write32(t0, ctx.R4); // stmdb
			Write32(t0 + 4, ctx.R5);
			Write32(t0 + 8, ctx.R6);
			Write32(t0 + 12, ctx.R7);
			Write32(t0 + 16, ctx.R14);
			Cycles -= SequentialSaving(t0, 5);
			// Five words are pushed here; four are restored and one popped below, so r13 ends
			// where it started.
			ctx.R13 = sp - 20;
			// r0 points at packed 8-byte source entries and is advanced as they are copied; r1 is
			// the base of the slot table.
			ctx.R6 = ctx.R0; // mov r6, r0
			ctx.R2 = 0; // mov r2, #0
			ctx.R4 = 0; // mov r4, #0
			uint cmpA, cmpB, cmpR;
			while (true) {
				Cycles += ROMFetch(5, 0, 0, 0, 0);
				if (Cycles >= NextEvent) HandleEvents(ctx);
				ctx.R0 = ctx.R2 << 6; // lsl r0, r2, #6
				ctx.R2 = ctx.R2 + 1; // add r2, #1
				ctx.R3 = 7; // mov r3, #7
				ctx.R0 = ctx.R0 + ctx.R1; // add r0, r1
				ctx.R0 = ctx.R0 + 56; // add r0, #0x38
				while (true) {
					Cycles += ROMFetch(3, 1, 1, 0, 0);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					Write8(ctx.R0, (byte)ctx.R4); // strb
					ctx.R0 = ctx.R0 - 8; // sub r0, #8
					ctx.R3 = ctx.R3 - 1; // sub r3, #1
					cmpA = ctx.R3; cmpB = 0; cmpR = (cmpA - cmpB);
					ctx.N = (cmpR & 0x80000000) != 0; ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
					// Breaks once r3 drops below zero, after writes at offsets 56, 48, down to 0,
					// so only the first byte of each 8-byte slot is set to r4, which is 0.
					if (ctx.N != ctx.V) {
						break;
					}
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0); // cmp
				cmpA = ctx.R2; cmpB = 7; cmpR = (cmpA - cmpB);
				ctx.N = (cmpR & 0x80000000) != 0; ctx.Z = cmpR == 0; ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
				// Runs for r2 = 0 to 7, so eight rows of 64 bytes are cleared.
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += ROMFetch(5, 0, 0, 0, 0);
			ctx.R3 = 0; // mov r3, #0
			ctx.R5 = 0; // mov r5, #0
			ctx.R4 = ctx.R1; // mov r4, r1
			ctx.R4 = ctx.R4 - 64; // sub r4, #0x40
			ctx.R7 = 2; // mov r7, #2
			while (true) {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				if (Cycles >= NextEvent) HandleEvents(ctx);
				bool sameGroup = false;
				// The first entry always opens a row because r5 is zero here, and that first row
				// step moves r4 from 64 below r1 up to r1 itself.
				ctx.Z = ctx.R5 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
					// If bit 1 of the next source entry's first byte is set, the entry stays in
					// the current row at the next column; if clear, it opens the next 64-byte row
					// at column 0.
					ctx.R1 = Read8(ctx.R6, 0x40084008U); // ldrb
					ctx.R0 = ctx.R7; // mov r0, r7
					ctx.R0 = ctx.R0 & ctx.R1; // and r0, r1
					ctx.Z = ctx.R0 == 0;
					if (!ctx.Z) {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						sameGroup = true;
					}
				}
				if (!sameGroup) {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.R4 = ctx.R4 + 64; // add r4, #64
					ctx.R3 = 0; // mov r3, #0
				}
				Cycles += 2 + ROMFetch(6, 1, 2, 3, 1); // lsl, ldr
				// The slot address is row base plus column times 8; for example, row 2, column 3
				// gives r1 + 128 + 24 = r1 + 152.
				ctx.R2 = ctx.R3 << 3; // lsl r2, r3, #3
				ctx.R2 = ctx.R2 + ctx.R4; // add r2, r4
				uint srcBase = ctx.R6;
				ctx.R0 = Read32(srcBase, 0x60516051U); // ldmia r6!, { r0-r1 }
				ctx.R1 = Read32(srcBase + 4, 0x60516051U);
				Cycles -= SequentialSaving(srcBase, 2);
				ctx.R6 = srcBase + 8;
				Write32(ctx.R2, ctx.R0);
				Write32(ctx.R2 + 4, ctx.R1);
				ctx.R1 = Read8(ctx.R2, 0x40084008U); // ldrb
				// Bit 1 is cleared only in the copy, so the grouping flag is not kept in the
				// table; the source entry is left as it was.
				ctx.R0 = 253; // mov r0, #0xfd
				ctx.R0 = ctx.R0 & ctx.R1; // and r0, r1
				Write8(ctx.R2, (byte)ctx.R0); // strb
				ctx.R3 = ctx.R3 + 1; // add r3, #1
				ctx.R5 = ctx.R5 + 1; // add r5, #1
				cmpA = ctx.R5; cmpB = 7; cmpR = (cmpA - cmpB);
				ctx.N = (cmpR & 0x80000000) != 0; ctx.Z = cmpR == 0; ctx.C = (cmpA >= cmpB); ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
				// Stops after eight entries (r5 reaches 8), so at most eight rows and eight
				// columns are used and every copy lands inside the 512-byte grid cleared above.
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); // ldmia
			{
				uint ldmBase = ctx.R13;
				ctx.R4 = Read32(ldmBase, 0x47004700U); // ldmia sp!, { r4-r7 }
				ctx.R5 = Read32(ldmBase + 4, 0x47004700U);
				ctx.R6 = Read32(ldmBase + 8, 0x47004700U);
				ctx.R7 = Read32(ldmBase + 12, 0x47004700U);
				Cycles -= SequentialSaving(ldmBase, 4);
				ctx.R13 = ldmBase + 16;
			}
			uint popSp = ctx.R13;
			// The saved r14 is popped into r0, so r0 holds the return address on exit and r1 to r3
			// come back overwritten.
			ctx.R0 = Read32(popSp, 0xB5F0B5F0U); // pop { r0 }
			ctx.R13 = popSp + 4;
			uint target = ctx.R0;
			Cycles += JumpCycles(target, (target & 1) != 0);
			// A target equal to the caller's return address just returns; one inside this
			// routine's own 90-byte range raises JumpError instead of jumping into its middle.
			if ((target & ~1U) != r14) {
				if ((target & ~1U) - 0x08093976U < 90) throw JumpError("unk_GetLinkedSequences8", 0x080939CEU, target);
				IndirectJump(ctx, target);
			}
		}

		// .global unk_GetLinkedSequences8_v2
		public static void unk_GetLinkedSequences8_v2(RecompContext ctx) {
			// Same steps as unk_GetLinkedSequences8; only the address range checked on return
			// differs.
			uint r14 = ctx.R14 & ~1U;
			Cycles += ROMFetch(2, 1, 1, 0, 0); // bl
			if (Cycles >= NextEvent) HandleEvents(ctx);
			uint sp = ctx.R13;
			uint t1 = sp - 20;
			Write32(t1, ctx.R4); // stmdb
			Write32(t1 + 4, ctx.R5);
			Write32(t1 + 8, ctx.R6);
			Write32(t1 + 12, ctx.R7);
			Write32(t1 + 16, ctx.R14);
			Cycles -= SequentialSaving(t1, 5);
			ctx.R13 = sp - 20;
			ctx.R6 = ctx.R0; // mov r6, r0
			ctx.R2 = 0; // mov r2, #0
			ctx.R4 = 0; // mov r4, #0
			uint cmpA, cmpB, cmpR;
			while (true) {
				Cycles += ROMFetch(5, 0, 0, 0, 0);
				if (Cycles >= NextEvent) HandleEvents(ctx);
				ctx.R0 = ctx.R2 << 6; // lsl r0, r2, #6
				ctx.R2 = ctx.R2 + 1; // add r2, #1
				ctx.R3 = 7; // mov r3, #7
				ctx.R0 = ctx.R0 + ctx.R1; // add r0, r1
				ctx.R0 = ctx.R0 + 56; // add r0, #0x38
				while (true) {
					Cycles += ROMFetch(3, 1, 1, 0, 0);
					if (Cycles >= NextEvent) HandleEvents(ctx);
					Write8(ctx.R0, (byte)ctx.R4); // strb
					ctx.R0 = ctx.R0 - 8; // sub r0, #8
					ctx.R3 = ctx.R3 - 1; // sub r3, #1
					cmpA = ctx.R3; cmpB = 0; cmpR = (cmpA - cmpB);
					ctx.N = (cmpR & 0x80000000) != 0; ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
					if (ctx.N != ctx.V) {
						break;
					}
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				}
				Cycles += ROMFetch(2, 0, 0, 0, 0); // cmp
				cmpA = ctx.R2; cmpB = 7; cmpR = (cmpA - cmpB);
				ctx.N = (cmpR & 0x80000000) != 0; ctx.Z = cmpR == 0; ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += ROMFetch(5, 0, 0, 0, 0);
			ctx.R3 = 0; // mov r3, #0
			ctx.R5 = 0; // mov r5, #0
			ctx.R4 = ctx.R1; // mov r4, r1
			ctx.R4 = ctx.R4 - 64; // sub r4, #0x40
			ctx.R7 = 2; // mov r7, #2
			while (true) {
				Cycles += ROMFetch(2, 0, 0, 0, 0);
				if (Cycles >= NextEvent) HandleEvents(ctx);
				bool sameGroup = false;
				ctx.Z = ctx.R5 == 0;
				if (ctx.Z) {
					Cycles += ROMFetch(1, 1, 0, 0, 0);
				} else {
					Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
					ctx.R1 = Read8(ctx.R6, 0x40084008U); // ldrb
					ctx.R0 = ctx.R7; // mov r0, r7
					ctx.R0 = ctx.R0 & ctx.R1; // and r0, r1
					ctx.Z = ctx.R0 == 0;
					if (!ctx.Z) {
						Cycles += ROMFetch(1, 1, 0, 0, 0);
						sameGroup = true;
					}
				}
				if (!sameGroup) {
					Cycles += ROMFetch(2, 0, 0, 0, 0);
					ctx.R4 = ctx.R4 + 64; // add r4, #64
					ctx.R3 = 0; // mov r3, #0
				}
				Cycles += 2 + ROMFetch(6, 1, 2, 3, 1); // lsl, ldr
				ctx.R2 = ctx.R3 << 3; // lsl r2, r3, #3
				ctx.R2 = ctx.R2 + ctx.R4; // add r2, r4
				uint srcBase = ctx.R6;
				ctx.R0 = Read32(srcBase, 0x60516051U); // ldmia r6!, { r0-r1 }
				ctx.R1 = Read32(srcBase + 4, 0x60516051U);
				Cycles -= SequentialSaving(srcBase, 2);
				ctx.R6 = srcBase + 8;
				Write32(ctx.R2, ctx.R0);
				Write32(ctx.R2 + 4, ctx.R1);
				ctx.R1 = Read8(ctx.R2, 0x40084008U); // ldrb
				ctx.R0 = 253; // mov r0, #0xfd
				ctx.R0 = ctx.R0 & ctx.R1; // and r0, r1
				Write8(ctx.R2, (byte)ctx.R0); // strb
				ctx.R3 = ctx.R3 + 1; // add r3, #1
				ctx.R5 = ctx.R5 + 1; // add r5, #1
				cmpA = ctx.R5; cmpB = 7; cmpR = (cmpA - cmpB);
				ctx.N = (cmpR & 0x80000000) != 0; ctx.Z = cmpR == 0; ctx.C = (cmpA >= cmpB); ctx.V = (((cmpA ^ cmpB) & (cmpA ^ cmpR)) & 0x80000000) != 0;
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				Cycles += ROMFetch(1, 1, 0, 0, 0);
			}
			Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); // ldmia
			{
				uint ldmBase = ctx.R13;
				ctx.R4 = Read32(ldmBase, 0x47004700U); // ldmia sp!, { r4-r7 }
				ctx.R5 = Read32(ldmBase + 4, 0x47004700U);
				ctx.R6 = Read32(ldmBase + 8, 0x47004700U);
				ctx.R7 = Read32(ldmBase + 12, 0x47004700U);
				Cycles -= SequentialSaving(ldmBase, 4);
				ctx.R13 = ldmBase + 16;
			}
			uint popSp = ctx.R13;
			ctx.R0 = Read32(popSp, 0xB5F0B5F0U); // pop { r0 }
			ctx.R13 = popSp + 4;
			uint target = ctx.R0;
			Cycles += JumpCycles(target, (target & 1) != 0);
			if ((target & ~1U) != r14) {
				// The 90-byte range here covers this routine's own addresses, not those of
				// unk_GetLinkedSequences8.
				if ((target & ~1U) - 0x080939D2U < 90) throw JumpError("unk_GetLinkedSequences8_v2", 0x08093A2AU, target);
				IndirectJump(ctx, target);
			}
		}
	}
}
