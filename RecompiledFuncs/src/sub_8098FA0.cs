/*
 * Implements four Thumb routines as C# methods that share one RecompContext. Each braced block
 * mirrors the instruction named in the comment above it, updating registers and N/Z/C/V flags,
 * while Scheduler.Cycles accumulates the costs CPUTiming reports. Each method first services due
 * scheduler events, then pushes the registers it clobbers below R13, and sets R14 to a return
 * address before calling another routine. If unwinding is under way and cannot resume after a
 * call, the method returns at once and skips the rest, including its stack restore. On exit, a
 * popped return address equal to the entry R14 returns normally; any other address goes through
 * Recomp.IndirectJump.
 */
using System;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
	public static partial class Original
	{
		/// <summary>
		/// Pushes R14, calls GetScriptVarValue with R0 = 0 and R1 = 17, sign-extends the low 16
		/// bits of the result in R0, then pops the saved return address into R1 and leaves through
		/// it.
		/// </summary>
		public static void sub_8098FA0(RecompContext ctx)
		{
			// Entry return address with the Thumb bit cleared; the exit compares against it to
			// choose a plain C# return over an indirect jump.
			uint mask = ctx.R14 & ~(1u);
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
			// Events are serviced before any work, so callees see the scheduler already caught up.
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint var_R13 = ctx.R13;
			// Single-word push: the word is stored at R13 - 4 before R13 itself is lowered.
			Memory.Write32(var_R13 - 4u, (uint)(ctx.R14));
			ctx.R13 = (uint)(var_R13 - 4u);
			ctx.R0 = (uint)(0U);
			// mov r1, #0x11
			{
				uint reg2 = (uint)(17U);
				ctx.N = (int)(reg2) < 0;
				ctx.Z = reg2 == 0;
				ctx.R1 = reg2;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			// The value passed to TryResumeAt after the call is this R14 with its low bit cleared:
			// 134844331 becomes 134844330.
			ctx.R14 = 134844331u;
			GetScriptVarValue(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844330u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
			// lsl r0, r0, #0x10
			{
				// The lsl/asr pair by 16 sign-extends a halfword: 0x0000FFFF becomes 0xFFFF0000
				// and then 0xFFFFFFFF (-1), while 0x00007FFF stays 32767.
				uint reg2 = (uint)ctx.R0 << 16 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// asr r0, r0, #0x10
			{
				uint reg2 = (uint)((int)(ctx.R0) >> (int)(16 % 32));
				ctx.N = (int)(reg2) < 0;
				ctx.Z = reg2 == 0;
				// Carry takes bit 15 of the shifted-in value, which is always 0 after the lsl by
				// 16, so C ends up false here.
				ctx.C = (((uint)ctx.R0) & (1u << (16 - 1))) != 0;
				ctx.R0 = (uint)(reg2);
			}
			var_R13 = ctx.R13;
			ctx.R1 = Memory.Read32(var_R13, 0);
			ctx.R13 = (uint)(var_R13 + 4u);
			uint jump_addr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1u) != 0u);
			// A popped target equal to the entry return address needs no jump; the C# return is
			// the return.
			if ((jump_addr & ~1u) != mask)
			{
				// Unsigned subtraction turns this into one range test: targets from 134844322 up
				// to 134844337 pass, and anything below wraps to a huge value and fails. Targets
				// in that window throw instead of jumping.
				if ((jump_addr & ~1u) - 134844322 < 16)
				{
					throw Recomp.JumpError("sub_8098FA0", 134844336u, jump_addr);
				}
				Recomp.IndirectJump(ctx, jump_addr);
			}
		}
		/// <summary>
		/// Takes a sound id in R0 and returns 1 or 0 in R0. Ids for which IsFanfare is true are
		/// matched against two halfwords in memory. Otherwise, ids accepted by IsSoundEffect are
		/// matched against a music player table entry.
		/// </summary>
		public static void IsFanfareSEPlaying(RecompContext ctx)
		{
			uint mask = ctx.R14 & ~(1u);
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint var_R13 = ctx.R13;
			// Three-word push of R4, R5 and R14, lowest address first. SequentialSaving then
			// credits back cycles because the three accesses are consecutive.
			uint addr_0x08103EF6 = var_R13 - 12u;
			Memory.Write32(addr_0x08103EF6, (uint)(ctx.R4));
			Memory.Write32(addr_0x08103EF6 + 4, (uint)(ctx.R5));
			Memory.Write32(addr_0x08103EF6 + 8, (uint)(ctx.R14));
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x08103EF6, 3);
			ctx.R13 = (uint)(var_R13 - 12u);
			// lsl r0, r0, #0x10
			{
				uint reg2 = (uint)ctx.R0 << 16 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// lsr r4, r0, #0x10
			{
				// R4 keeps the id zero-extended to 16 bits; for example, 0x12345678 becomes
				// 0x5678. It lives across the calls below.
				uint reg2 = (uint)ctx.R0 >> 16 % 32;
				ctx.R4 = reg2;
			}
			{
				// R5 receives the same value as R4, which the table check near the end compares
				// against.
				uint reg2 = (uint)((int)(ctx.R4));
				ctx.R5 = reg2;
			}
			// add r0, r4, #0
			{
				uint reg1 = (uint)ctx.R4;
				uint reg2 = (uint)0u;
				uint reg3 = (uint)reg1 + reg2;
				ctx.N = (int)reg3 < 0;
				ctx.Z = reg3 == 0;
				ctx.C = reg3 < reg1;
				ctx.V = (int)((uint)(reg1 ^ reg3) & (uint)(reg2 ^ reg3)) < 0;
				ctx.R0 = (uint)(reg3);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134268383u;
			IsFanfare(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268382u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// lsl r0, r0, #0x18
			{
				// Only the low byte of the callee's result counts: shifting left by 24 discards
				// bits 8 to 31 before the zero test.
				uint reg2 = (uint)ctx.R0 << 24 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// cmp r0, #0
			{
				uint reg1 = (uint)ctx.R0;
				ctx.Z = reg1 == 0;
			}
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
				// A zero halfword at this address ends the fanfare path with result 0, without
				// comparing the id.
				ctx.R0 = 33740432u;
				ctx.R0 = Loads.Halfword(ctx.R0, 3491876897u);
				// cmp r0, #0
				{
					uint reg1 = (uint)ctx.R0;
					uint reg2 = (uint)0u;
					uint reg3 = (uint)reg1 - reg2;
					ctx.Z = reg3 == 0;
					ctx.C = reg1 >= reg2;
					ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
				}
				if (ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto label_0x08103F3E;
				}
				Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
				ctx.R0 = 33740430u;
				ctx.R0 = Loads.Halfword(ctx.R0, 3508392221u);
				// cmp r0, r4
				{
					uint reg1 = (uint)ctx.R0;
					uint reg2 = (uint)ctx.R4;
					uint reg3 = (uint)reg1 - reg2;
					ctx.Z = reg3 == 0;
					ctx.C = reg1 >= reg2;
					ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
				}
				// Returns 1 only when the halfword read here equals the id in R4; otherwise it
				// falls to the shared zero result.
				if (!ctx.Z)
				{
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
					goto label_0x08103F3E;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				{
					uint varReg3_D = 1u;
					ctx.N = (int)varReg3_D < 0;
					ctx.Z = varReg3_D == 0;
					ctx.R0 = varReg3_D;
				}
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto label_0x08103F4E;
			}
			// Reached when IsFanfare's low byte is zero. IsSoundEffect must accept the id before
			// the music player lookup runs.
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// add r0, r4, #0
			{
				uint reg1 = (uint)ctx.R4;
				uint reg2 = (uint)0u;
				uint reg3 = (uint)reg1 + reg2;
				ctx.N = (int)reg3 < 0;
				ctx.Z = reg3 == 0;
				ctx.C = reg3 < reg1;
				ctx.V = (int)((uint)(reg1 ^ reg3) & (uint)(reg2 ^ reg3)) < 0;
				ctx.R0 = (uint)(reg3);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134268423u;
			IsSoundEffect(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268422u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// lsl r0, r0, #0x18
			{
				uint reg2 = (uint)ctx.R0 << 24 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// cmp r0, #0
			{
				uint reg1 = (uint)ctx.R0;
				uint reg2 = (uint)0u;
				uint reg3 = (uint)reg1 - reg2;
				ctx.Z = reg3 == 0;
				ctx.C = reg1 >= reg2;
				ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
			}
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto label_0x08103F3E;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			// add r0, r4, #0
			{
				uint reg12 = (uint)ctx.R4;
				uint reg22 = (uint)0u;
				uint reg32 = (uint)reg12 + reg22;
				ctx.N = (int)reg32 < 0;
				ctx.Z = reg32 == 0;
				ctx.C = reg32 < reg12;
				ctx.V = (int)((uint)(reg12 ^ reg32) & (uint)(reg22 ^ reg32)) < 0;
				ctx.R0 = (uint)(reg32);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134268435u;
			GetMusicPlayerIndex(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268434u))
			{
				return;
			}
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
			// lsl r0, r0, #0x10
			{
				// The player index is cut to 16 bits before it is used to address the table.
				uint reg2 = (uint)ctx.R0 << 16 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// lsr r0, r0, #0x10
			{
				uint reg2 = (uint)ctx.R0 >> 16 % 32;
				ctx.R0 = (uint)(reg2);
			}
			// lsl r2, r0, #3
			ctx.R2 = (uint)ctx.R0 << (3 % 32);
			// R2 = index × 8 + 50335704, giving eight-byte entries. Index 2 gives 50335720, and
			// the halfword compared below is then read from 50335722.
			ctx.R1 = 50335704u;
			// add r2, r2, r1
			ctx.R2 = (uint)ctx.R2 + (uint)ctx.R1;
			// cmp r0, #1
			{
				uint reg1 = (uint)ctx.R0;
				uint reg2 = (uint)1u;
				uint reg3 = (uint)reg1 - reg2;
				ctx.Z = reg3 == 0;
				ctx.C = reg1 >= reg2;
				ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
			}
			// The unsigned test !C || Z means R0 ≤ 1, so indexes 0 and 1 give result 0 without
			// reading the table.
			if (!ctx.C || ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto label_0x08103F3E;
			}
			// The entry's halfword at offset 2 must equal the id kept in R5 for the result to be
			// 1.
			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
			// ldrh r0, [r2, #2]
			ctx.R0 = Loads.Halfword(ctx.R2 + 2U, 3506753796u);
			// cmp r0, r5
			{
				uint reg1 = (uint)ctx.R0;
				uint reg2 = (uint)ctx.R5;
				uint reg3 = (uint)reg1 - reg2;
				ctx.Z = reg3 == 0;
				ctx.C = reg1 >= reg2;
				ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
			}
			if (!ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				goto label_0x08103F3E;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				uint varReg3_E = 1u;
				ctx.N = (int)varReg3_E < 0;
				ctx.Z = varReg3_E == 0;
				ctx.R0 = varReg3_E;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			goto label_0x08103F4E;
// Shared failure exit: every rejecting branch lands here with R0 = 0 and N/Z set to match.
label_0x08103F3E:;
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			{
				uint varReg3_F = 0u;
				ctx.N = (int)varReg3_F < 0;
				ctx.Z = varReg3_F == 0;
				ctx.R0 = varReg3_F;
			}
// Common epilogue for both results. It restores R4 and R5 with one two-word pop, then pops the
// return address separately into R1.
label_0x08103F4E:;
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			var_R13 = ctx.R13;
			uint addr_0x08103F50_0 = var_R13;
			ctx.R4 = Memory.Read32(addr_0x08103F50_0, 1191724808u);
			ctx.R5 = Memory.Read32(addr_0x08103F50_0 + 4, 1191724808u);
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x08103F50_0, 2);
			ctx.R13 = (uint)(var_R13 + 8u);
			// pop {r1}
			var_R13 = ctx.R13;
			ctx.R1 = Memory.Read32(var_R13, 3037771024u);
			ctx.R13 = (uint)(var_R13 + 4u);
			uint jump_addr = ctx.R1;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1u) != 0u);
			if ((jump_addr & ~1u) != mask)
			{
				// Targets within 102 bytes from 134268370 throw JumpError instead of taking an
				// indirect jump.
				if ((jump_addr & ~1u) - 134268370 < 102)
				{
					throw Recomp.JumpError("IsFanfareSEPlaying", 134268470u, jump_addr);
				}
				Recomp.IndirectJump(ctx, jump_addr);
			}
		}
		/// <summary>
		/// Calls DisableInterrupts and keeps the low byte of its R0 in R4, runs m4aSoundVSync, then
		/// calls EnableInterrupts only when that byte is nonzero. A zero byte leaves interrupts as
		/// the update left them.
		/// </summary>
		public static void SoundVSync(RecompContext ctx)
		{
			uint mask = ctx.R14 & ~(1u);
			Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint var_R13 = ctx.R13;
			uint addr_0x080110B8 = var_R13 - 8u;
			Memory.Write32(addr_0x080110B8, (uint)(ctx.R4));
			Memory.Write32(addr_0x080110B8 + 4, (uint)(ctx.R14));
			Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x080110B8, 2);
			ctx.R13 = (uint)(var_R13 - 8u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134268479u;
			DisableInterrupts(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268478u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
			// add r4, r0, #0
			{
				// The byte must sit in R4 rather than R0, because R0 is free for m4aSoundVSync to
				// change.
				uint reg1 = (uint)ctx.R0;
				uint reg2 = (uint)0u;
				uint reg3 = (uint)reg1 + reg2;
				ctx.V = (int)((uint)(reg1 ^ reg3) & (uint)(reg2 ^ reg3)) < 0;
				ctx.R4 = (uint)(reg3);
			}
			// lsl r4, r4, #0x18
			{
				uint reg1 = (uint)ctx.R4;
				uint reg2 = (uint)reg1 << 24 % 32;
				ctx.R4 = (uint)(reg2);
			}
			// lsr r4, r4, #0x18
			{
				// The lsl/lsr pair by 24 keeps bits 0 to 7 only; for example, 0x00000180 becomes
				// 0x80.
				uint reg2 = (uint)ctx.R4 >> 24 % 32;
				ctx.N = (int)(reg2) < 0;
				ctx.Z = reg2 == 0;
				ctx.C = (((uint)ctx.R4) & (1u << (24 - 1))) != 0;
				ctx.R4 = (uint)(reg2);
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			ctx.R14 = 134268489u;
			m4aSoundVSync(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268488u))
			{
				return;
			}
			Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{
				uint reg1 = (uint)ctx.R4;
				uint reg2 = (uint)0u;
				uint reg3 = (uint)reg1 - reg2;
				ctx.N = (int)reg3 < 0;
				ctx.Z = reg3 == 0;
				ctx.C = reg1 >= reg2;
				ctx.V = (int)((uint)(reg1 ^ reg2) & (uint)(reg1 ^ reg3)) < 0;
			}
			// The zero test on R4 decides whether the EnableInterrupts call runs.
			if (ctx.Z)
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			else
			{
				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
				ctx.R14 = 134268497u;
				EnableInterrupts(ctx);
				if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134268496u))
				{
					return;
				}
			}
			Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			var_R13 = ctx.R13;
			uint addr_0x080110FE = var_R13;
			ctx.R4 = Memory.Read32(addr_0x080110FE, 1191200512u);
			ctx.R13 = (uint)(var_R13 + 4u);
			var_R13 = ctx.R13;
			uint addr_0x08011100 = var_R13;
			// The return address pops into R0 here rather than R1. The exit logic is otherwise the
			// same as in the other methods.
			ctx.R0 = Memory.Read32(addr_0x08011100, 0);
			ctx.R13 = (uint)(var_R13 + 4u);
			uint jump_addr = ctx.R0;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1u) != 0u);
			if ((jump_addr & ~1u) != mask)
			{
				if ((jump_addr & ~1u) - 134268474 < 28)
				{
					throw Recomp.JumpError("SoundVSync", 134268500u, jump_addr);
				}
				Recomp.IndirectJump(ctx, jump_addr);
			}
		}
		/// <summary>
		/// Does nothing but return. It jumps straight to R14, and any target other than its own
		/// caller goes through IndirectJump without a range check.
		/// </summary>
		public static void nullsub_18(RecompContext ctx)
		{
			uint mask = ctx.R14 & ~(1u);
			Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
			if (Scheduler.Cycles >= Scheduler.NextEvent)
			{
				Recomp.HandleEvents(ctx);
			}
			uint jump_addr = ctx.R14;
			Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1u) != 0u);
			if ((jump_addr & ~1u) != mask)
			{
				Recomp.IndirectJump(ctx, jump_addr);
			}
		}
	}
}
