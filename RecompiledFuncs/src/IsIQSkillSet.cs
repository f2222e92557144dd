/*
 * Three routines are run as C# translations of ARM Thumb code over a shared RecompContext register
 * file. Each charges Scheduler.Cycles for its work and services pending events once the count
 * reaches Scheduler.NextEvent. IsIQSkillSet tests a byte-wise mask against three bytes and returns
 * 1 or 0 in R0. sub_808ECFC returns 0. sub_808ED00 has sub_808D580 fill a stack buffer, copies the
 * 88-byte records it indexes into consecutive slots, and then zeroes the first halfword of each
 * remaining slot up to index 3.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void IsIQSkillSet(RecompContext ctx) {
			// Bit 0 of the link register is the Thumb state bit, so it is masked off before being
			// compared with the popped return target at the end.
			uint lr_caller = ctx.R14 & ~1u;
			bool _skip = false;
			Scheduler.Cycles += 1 + ROMFetch(3,1,2,0,1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{ uint _a = ctx.R13; Memory.Write32(_a - 4, ctx.R14); ctx.R13 = _a - 4; }
			// R0 arrives holding the address of the bytes to test and R1 the mask. The mask is
			// kept in R3 because R0 and R1 are reused as scratch.
			ctx.R2 = ctx.R0;
			ctx.R3 = ctx.R1;
			ctx.R0 = Memory.Read8(ctx.R2 + 0, 0x28002800);
			ctx.R0 &= ctx.R3;
			{ uint _a=ctx.R0; uint _b=0; uint _r=_a-_b; ctx.Z=_r==0; ctx.C=_a>=_b; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			// Any overlap with byte 0 goes straight to the shared block that returns 1. The
			// compare against zero serves only to set Z for this test.
			if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1,1,0,0,0); }
			else {
			Scheduler.Cycles += 1 + ROMFetch(3,0,1,0,1);
			ctx.R0 = Memory.Read8(ctx.R2 + 1, 0x40084008);
			// Mask bits 8–15 are tested against byte 1. Higher mask bits shift in as well, but a
			// loaded byte never has those bits set.
			ctx.R1 = ctx.R3 >> 8;
			ctx.R0 &= ctx.R1;
			{ uint _a=ctx.R0; uint _b=0; uint _r=_a-_b; ctx.Z=_r==0; ctx.C=_a>=_b; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1,1,0,0,0); }
			else {
			Scheduler.Cycles += 1 + ROMFetch(3,0,1,0,1);
			ctx.R0 = Memory.Read8(ctx.R2 + 2, 0x40084008);
			// For example, a mask of 0x00020000 with bytes 0, 0, 2 fails the first two tests and
			// matches here, which returns 1. Byte 3 is never read.
			ctx.R1 = ctx.R3 >> 16;
			ctx.R0 &= ctx.R1;
			{ uint _a=ctx.R0; uint _b=0; uint _r=_a-_b; ctx.Z=_r==0; ctx.C=_a>=_b; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1,1,0,0,0); }
			else {
			Scheduler.Cycles += ROMFetch(2,0,0,0,0);
			ctx.R0 = 0;
			ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
			// _skip marks the path where all three tests were zero, so the block below that
			// returns 1 is bypassed.
			Scheduler.Cycles += ROMFetch(1,1,0,0,0); _skip = true;
			}
			}
			}
			if (!_skip) {
			Scheduler.Cycles += ROMFetch(1,0,0,0,0);
			ctx.R0 = 1;
			ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
			}
			Scheduler.Cycles += 1 + ROMFetch(0,0,1,0,1);
			{ uint _a = ctx.R13; ctx.R1 = Memory.Read32(_a, 0x20002000); ctx.R13 = _a + 4; }
			// The return address was pushed from R14 and is popped into R1. A target other than
			// the caller is followed with IndirectJump. A target inside this routine's own code
			// raises a JumpError instead.
			uint _t1 = ctx.R1; Scheduler.Cycles += JumpCycles(_t1, (_t1 & 1u) != 0); if (((_t1) & ~1u) != lr_caller) { if (((_t1) & ~1u) - 0x808ECD2u < 42) throw Recomp.JumpError("IsIQSkillSet", 0x808ECFAu, _t1); Recomp.IndirectJump(ctx, _t1); return; }
		}


		public static void sub_808ECFC(RecompContext ctx) {
			uint lr_caller = ctx.R14 & ~1u;
			Scheduler.Cycles += ROMFetch(2,0,0,0,0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = 0;
			ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
			uint _t1 = ctx.R14; Scheduler.Cycles += JumpCycles(_t1, (_t1 & 1u) != 0); if (((_t1) & ~1u) != lr_caller) { if (((_t1) & ~1u) - 0x808ECFEu < 2) throw Recomp.JumpError("sub_808ECFC", 0x808ECFEu, _t1); Recomp.IndirectJump(ctx, _t1); return; }
		}


		public static void sub_808ED00(RecompContext ctx) {
			uint lr_caller = ctx.R14 & ~1u;
			Scheduler.Cycles += ROMFetch(3,2,2,0,0);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			{ uint _a = ctx.R13; uint _r = _a - 20;
			// R4–R7 and the link register are saved. SequentialSaving refunds cycles for the burst
			// of consecutive stores.
			Memory.Write32(_r + 0, ctx.R4); Memory.Write32(_r + 4, ctx.R5); Memory.Write32(_r + 8, ctx.R6); Memory.Write32(_r + 12, ctx.R7); Memory.Write32(_r + 16, ctx.R14);
			Scheduler.Cycles -= SequentialSaving(_r,5);
			ctx.R13 = _a - 20; }
			// R8 is pushed by way of R7 and is restored the same way through R3 at exit.
			ctx.R7 = ctx.R8;
			{ uint _a = ctx.R13; Memory.Write32(_a - 4, ctx.R7); ctx.R13 = _a - 4; }
			ctx.R13 -= 0x10;
			// The 16 bytes just reserved are passed in R0 to sub_808D580. Its result in R0 is used
			// as the number of word entries to process.
			ctx.R0 = ctx.R13;
			Scheduler.Cycles += ROMFetch(1,1,0,0,0);
			ctx.R14 = 0x0808ED0E | 1;
			sub_808D580(ctx);
			// If the call left the runtime unwinding and it cannot resume at the return address,
			// this routine stops here.
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808ED0Eu)) return;
			Scheduler.Cycles += ROMFetch(4,0,0,0,0);
			ctx.R6 = ctx.R0;
			ctx.R4 = 0;
			{ uint _a=ctx.R4; uint _b=ctx.R6; uint _r=_a-_b; ctx.N=(int)(_r)<0; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			// N==V means 0 >= count as signed values. A zero or negative count skips the copy loop
			// with R4 still 0.
			if (ctx.N==ctx.V) { Scheduler.Cycles += ROMFetch(1,1,0,0,0); }
			else {
			Scheduler.Cycles += ROMFetch(5,0,0,0,0);
			ctx.R0 = 88;
			ctx.R8 = ctx.R0;
			ctx.R7 = ctx.R13;
			ctx.R5 = 0;
			ctx.R4 = ctx.R6;
			while (true) {
			Scheduler.Cycles += 4 + ROMFetch(6,2,4,1,4);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			// The base pointer is read from memory on every pass. The destination of pass k is
			// base + 0x8F88 + 88·k.
			ctx.R0 = 0x203B45C; ctx.R1 = Loads.Word(ctx.R0, 0x4A134A13); ctx.R0 = ctx.R1 + ctx.R5;
			ctx.R2 = 0x8F88;
			ctx.R0 = ctx.R0 + ctx.R2;
			{ uint _a = ctx.R7; ctx.R2 = Memory.Read32(_a, 0x43534353); ctx.R7 = _a + 4; }
			ctx.R3 = ctx.R8;
			Scheduler.Cycles += Multiply(ctx.R3);
			ulong _mr = (ulong)ctx.R2 * ctx.R3; ctx.R3 = (uint)_mr;
			ctx.R2 = ctx.R3;
			{ uint _a=ctx.R1; uint _b=ctx.R2; uint _r=_a+_b; ctx.C=((uint)_r<_a); ctx.V=(int)((_a^_r)&(_b^_r))<0; ctx.R1=_r; }
			ctx.R2 = 88;
			ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
			Scheduler.Cycles += ROMFetch(1,1,0,0,0);
			ctx.R14 = 0x0808ED3A | 1;
			memcpy(ctx);
			if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808ED3Au)) return;
			Scheduler.Cycles += ROMFetch(4,0,0,0,0);
			ctx.R5 = ctx.R5 + 88;
			// R4 counts down from the count while R5 advances the destination by one 88-byte
			// record per pass.
			ctx.R4 = ctx.R4 - 1; ctx.Z = ctx.R4 == 0;
			if (ctx.Z) break;
			Scheduler.Cycles += ROMFetch(1,1,0,0,0);
			}
			Scheduler.Cycles += ROMFetch(1,0,0,0,0);
			ctx.R4 = ctx.R6;
			}
			Scheduler.Cycles += ROMFetch(2,0,0,0,0);
			{ uint _a=ctx.R4; uint _b=3; uint _r=_a-_b; ctx.N=(int)_r<0; ctx.Z=_r==0; ctx.C=_a>=_b; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			// A signed R4 > 3 means slots 0 to 3 were all filled, so nothing is cleared.
			if (!ctx.Z&&ctx.N==ctx.V) { Scheduler.Cycles += ROMFetch(1,1,0,0,0); }
			else {
			Scheduler.Cycles += 2 + ROMFetch(4,2,1,1,2);
			ctx.R5 = 0x203B45C;
			ctx.R3 = 0x8F88;
			ctx.R2 = 0;
			ctx.R0 = 88;
			ctx.R1 = ctx.R4;
			Scheduler.Cycles += Multiply(ctx.R1);
			ulong _mr2 = (ulong)ctx.R0 * ctx.R1; ctx.R1 = (uint)_mr2;
			while (true) {
			Scheduler.Cycles += 1 + ROMFetch(4,1,2,0,1);
			if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
			ctx.R0 = Loads.Word(ctx.R5, 0x18C018C0); ctx.R0 = ctx.R0 + ctx.R1;
			ctx.R0 = ctx.R0 + ctx.R3;
			// Only the first halfword of slot R4 is cleared. For example, a count of 2 clears
			// slots 2 and 3, and a skipped copy clears slots 0 to 3.
			Memory.Write16(ctx.R0, (ushort)(ushort)ctx.R2);
			ctx.R1 = ctx.R1 + 88;
			ctx.R4 = ctx.R4 + 1;
			{ uint _a=ctx.R4; uint _b=3; uint _r=_a-_b; ctx.N=(int)_r<0; ctx.Z=_r==0; ctx.C=_a>=_b; ctx.V=(int)((_a^_b)&(_a^_r))<0; }
			if (!ctx.Z&&ctx.N==ctx.V) break;
			Scheduler.Cycles += ROMFetch(1,1,0,0,0);
			}
			}
			Scheduler.Cycles += 3 + ROMFetch(1,0,2,1,2);
			ctx.R13 = ctx.R13 + 16;
			{ uint _a = ctx.R13; ctx.R3 = Memory.Read32(_a, 0xBCF0BCF0); ctx.R13 = _a + 4; }
			// R8 is restored from the value that was pushed through R7 on entry.
			ctx.R8 = ctx.R3;
			{ uint _a = ctx.R13;
			ctx.R4 = Memory.Read32(_a, 0x47004700); ctx.R5 = Memory.Read32(_a + 4, 0x47004700); ctx.R6 = Memory.Read32(_a + 8, 0x47004700); ctx.R7 = Memory.Read32(_a + 12, 0x47004700);
			Scheduler.Cycles -= SequentialSaving(_a,4);
			ctx.R13 = _a + 16; }
			{ uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 0xB45CB45C); ctx.R13 = _a + 4; }
			// The saved link register is popped into R0 and checked like the other exits.
			// Addresses inside this routine raise a JumpError.
			uint _t1 = ctx.R0; Scheduler.Cycles += JumpCycles(_t1, (_t1 & 1u) != 0); if (((_t1) & ~1u) != lr_caller) { if (((_t1) & ~1u) - 0x808ED02u < 118) throw Recomp.JumpError("sub_808ED00", 0x808ED6Eu, _t1); Recomp.IndirectJump(ctx, _t1); return; }
		}
	}
}
