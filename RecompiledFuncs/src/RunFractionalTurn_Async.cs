/*
 * Runs one step of a turn over the register context. After saving R4 and the return address on the
 * emulated stack, it keeps the low byte of R0 in R4 and calls IsFloorOver before each later stage,
 * stopping at the first nonzero answer. The stages, in order, are
 * TrySpawnMonsterAndActivatePlusMinus_Async, RunLeaderTurn_Async (whose low result byte replaces
 * R4), UpdateWindTurns only when that byte is nonzero, sub_8044574_Async, sub_8044820_Async and
 * sub_8044AB4, after which a halfword counter in memory is stepped. Every call charges ROM fetch
 * cycles to Scheduler.Cycles and may end the method early while unwinding. The epilogue restores
 * R4 and returns either directly or through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void RunFractionalTurn_Async(RecompContext ctx) {
			// Entry return address with bit 0 cleared; the epilogue compares the popped address
			// against it to decide whether a plain return is enough.
			uint r14 = ctx.R14 & ~1u;
			 // Charges this fetch and, once the cycle count reaches the next scheduled event, lets
			 // pending events run before the stack is written.
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
			 uint r13 = ctx.R13;
			 // Pushes R4 and R14 as two words, R4 at the lower address and R14 four bytes above,
			 // matching the two pops in the epilogue.
			 uint r13_0 = r13 - 8;
			 Write32(r13_0, ctx.R4);
			 Write32(r13_0 + 4, ctx.R14);
			 Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0, 2);
			 ctx.R13 = r13 - 8;
			 // Shifting left 24 here and right 24 in the next block keeps only the low byte of R0;
			 // for R0 = 0x1234, R4 becomes 0x34.
			 ctx.R0 = ctx.R0 << 24;
			{ ctx.N = false; ctx.Z = ctx.R0 == 0; ctx.C = (ctx.R0 & 0x800000) > 0; ctx.R4 = (ctx.R0 >> 24);}
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 // The return address is the resume point with bit 0 set; the same address given to
			 // TryResumeAt decides whether execution may continue here during an unwind, and if
			 // not the method returns at once.
			 ctx.R14 = 0x8044246 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044246)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 // Only the low byte of IsFloorOver's result is tested; a nonzero byte skips every
			 // later stage and falls through to the epilogue.
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044250 + 1;
			 Funcs.TrySpawnMonsterAndActivatePlusMinus_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044250)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044254 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044254)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			{ uint rn = ctx.R4; uint op2 = 0;uint res = (uint)(rn + op2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < rn; ctx.V = ((~(rn ^ op2) & (rn ^ res)) >> 31) != 0; ctx.R0 = res;}
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044260 + 1;
			 Funcs.RunLeaderTurn_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044260)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			 // RunLeaderTurn_Async's low result byte replaces the saved argument in R4 and selects
			 // below whether wind turns are updated.
			 ctx.R0 = ctx.R0 << 24;
			{ ctx.N = false; ctx.Z = ctx.R0 == 0; ctx.C = (ctx.R0 & 0x800000) > 0; ctx.R4 = (ctx.R0 >> 24);}
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044268 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044268)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			{ uint rn = ctx.R4; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 // skipRest is set only when the floor is over after UpdateWindTurns; a zero R4
			 // bypasses the wind update yet still runs the later stages.
			 bool skipRest = false;
			 if (ctx.Z)
			 { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044276 + 1;
			 Funcs.UpdateWindTurns(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044276)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x804427A + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804427A)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 skipRest = true; }
			 }
			 if (!skipRest) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044284 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044284)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x804428E + 1;
			 Funcs.sub_8044574_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804428E)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x8044292 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8044292)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			{ uint rn = ctx.R0; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x804429C + 1;
			 Funcs.sub_8044820_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804429C)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x80442A0 + 1;
			 Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80442A0)) { return; }
			 Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
			 ctx.R0 = ctx.R0 << 24;
			 // R4 takes the low byte of the last IsFloorOver result, so inside the following zero
			 // branch R4 is 0.
			 ctx.R4 = ctx.R0 >> 24;
			{ uint rn = ctx.R4; uint op2 = 0;uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = rn >= op2; ctx.V = (((((rn ^ op2) & (rn ^ res))) >> 31) != 0);}
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 ctx.R14 = 0x80442AC + 1;
			 Funcs.sub_8044AB4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80442AC)) { return; }
			 Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
			 // Loads a pointer from this fixed address and adds 204 << 3 = 1632 to reach a
			 // halfword field, which is incremented and written back.
			 ctx.R0 = 33797144;
			 ctx.R0 = Word(ctx.R0, 0xD200D2);
			 ctx.R2 = 204;
			 ctx.R2 = ctx.R2 << 3;
			 ctx.R1 = ctx.R0 + ctx.R2;
			 ctx.R0 = Halfword(ctx.R1, 0x80088008);
			 ctx.R0 = ctx.R0 + 1;
			 Write16(ctx.R1, (ushort)(ctx.R0));
			 // Sign-extends the 16-bit count so the comparison sees its signed value; a stored
			 // 0xFFFF compares as -1, not 65535.
			 ctx.R0 = ctx.R0 << 16;
			 ctx.R0 = (uint)((int)(ctx.R0) >> 16);
			{ uint rn = ctx.R0; uint op2 = 24; uint res = rn - op2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = (rn >= op2); ctx.V = ((((rn ^ op2) & (rn ^ res))) >> 31) != 0;}
			 // When the incremented count equals 24 it is reset by storing R4, which was zero when
			 // this branch was entered, so a stored 23 becomes 24 and then 0.
			 if (!ctx.Z) {
			 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			 } else {
			 Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
			 Write16(ctx.R1, (ushort)(ctx.R4));
			 }}}}}}}}
			 // Epilogue timing, charged on every path, including the early exits taken when a
			 // floor check returned nonzero.
			 Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1);
			 Scheduler.Cycles += 2;
			 uint r13_1 = ctx.R13;
			 uint r13_2 = r13_1;
			 // Pops saved R4 first, then the saved return address into R0, undoing the two pushes
			 // made at entry.
			 ctx.R4 = Read32(r13_2, 0x47004700);
			 ctx.R13 = r13_1 + 4;
			 uint r13_3 = ctx.R13;
			 uint r13_4 = r13_3;
			 ctx.R0 = Read32(r13_4, 0xB418B418);
			 ctx.R13 = r13_3 + 4;
			 uint preJumpR14 = ctx.R0;
			 // Charges jump cycles, passing whether bit 0 of the target is set.
			 Scheduler.Cycles += CPUTiming.JumpCycles(preJumpR14, (preJumpR14 & 1) != 0);
			 // A popped address equal to the entry address needs no jump and the method simply
			 // returns. Otherwise, a target less than 146 bytes above 0x0804423E, the range
			 // holding this method's resume addresses, raises a jump error, and any other target
			 // is dispatched through Recomp.IndirectJump.
			 if ((preJumpR14 & ~1u) != r14) {
			 if (((preJumpR14 & ~1u) - 0x0804423E) < 146) { throw Recomp.JumpError("RunFractionalTurn_Async", 0x080442CA, preJumpR14); }
			 Recomp.IndirectJump(ctx, preJumpR14);
			}
        }
    }
}
