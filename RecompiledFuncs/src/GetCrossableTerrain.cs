/*
 * Two routines that emulate Thumb instructions against a shared RecompContext, updating registers,
 * flags, stack memory and Scheduler.Cycles as they go. GetCrossableTerrain sign-extends the low 16
 * bits of R0 and calls GetMovementType. It returns that byte unchanged when it is at most 3;
 * otherwise it returns a byte from the table at 0x202F314 indexed by that value. sub_807034C takes
 * a signed halfword in R0 and a pointer in R1, calls GetCrossableTerrain, and leaves 0 or 1 in R0.
 * Both routines push the return address on entry, pop it into R1 on exit and compare it with the
 * R14 they were entered with.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetCrossableTerrain(LibRecomp.RecompContext ctx) {
	// Captured before any call overwrites R14, so the final bx can tell a normal return from any
	// other jump target.
	uint return_address = ctx.R14 & ~1u;
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	// Pending scheduler events run before the routine does any work, once the entry fetch cost has
	// pushed Cycles past NextEvent.
	if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	{
		// push {r14}
		uint addr = ctx.R13;
		uint sp = addr - 4;
		Memory.Write32(sp, (uint)(ctx.R14));
		ctx.R13 = sp;
	}
	// lsl r0, r0, #16
	ctx.R0 = ctx.R0 << 16;
	// asr r0, r0, #16
	{
		// Arithmetic shift sign-extends the halfword that the previous left shift moved to the
		// top, so 0xFFFF becomes 0xFFFFFFFF (-1).
		uint _t = (uint)((int)(ctx.R0)  >> 16);
		ctx.N = (int)_t < 0;
		ctx.Z = _t == 0;
		// The carry is the last bit shifted out by the right shift, which is bit 15 of the shifted
		// value.
		ctx.C = (ctx.R0 & 0x00008000u) != 0;
		ctx.R0 = _t;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// bl GetMovementType
	if (true) {
		// The low bit marks a Thumb return address; TryResumeAt below uses the same address with
		// that bit cleared.
		ctx.R14 = 0x8070333;
		Funcs.GetMovementType(ctx);
		// If the callee started an unwind that cannot resume at this call site, the rest of this
		// routine is abandoned.
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8070332)) { return; }
		Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	}
	// lsl r0, r0, #24
	ctx.R0 = ctx.R0 << 24;
	// lsr r1, r0, #24
	ctx.R1 = ctx.R0 >> 24;
	// cmp r1, #3
	{
		uint _rhs = 3;
		uint _lhs = ctx.R1;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
	}
	// bhi .L0807033E
	if (ctx.C && !ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_0807033E;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// add r0, r1, #0x0
	{
		uint _x = ctx.R1;
		uint _y = 0x0;
		uint _result = _x + _y;
		ctx.N = (int)_result < 0;
		ctx.Z = (_result == 0);
		ctx.C = (_result < _x);
		ctx.V = (int)((_x ^ _result) & (_y ^ _result)) < 0;
		ctx.R0 = _result;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_08070344;
L_0807033E:
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
	// ldr r0, .L08070348
	ctx.R0 = 0x202F314;
	// add r0, r1, r0
	{
		uint _x = ctx.R1;
		uint _y = ctx.R0;
		uint _result = _x + _y;
		ctx.N = (int)_result < 0;
		ctx.Z = (_result == 0);
		ctx.C = (_result < _x);
		ctx.V = (int)((_x ^ _result) & (_y ^ _result)) < 0;
		ctx.R0 = _result;
	}
	// ldrb r0, [r0]
	ctx.R0 = Memory.Read8(ctx.R0, 0x47084708u);
	L_08070344:
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	{
		// pop {r1}
		uint addr = ctx.R13;
		ctx.R1 = (uint)(Memory.Read32(addr, 0xF314F314u));
		ctx.R13 = addr + 4;
	}
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
	// bx r1
	if ((ctx.R1 & ~1u) != return_address) {
		// The unsigned subtraction wraps lower addresses to huge values, so one compare catches
		// any target inside the 34 bytes starting at 0x807032A, which is this routine's own code.
		if ((ctx.R1 & ~1u) - 0x807032Au < 34u) {
			throw LibRecomp.Recomp.JumpError("GetCrossableTerrain", 0x08070346u, ctx.R1);
		}
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
	}
}

public static void sub_807034C(LibRecomp.RecompContext ctx) {
	uint return_address = ctx.R14 & ~1u;
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
	if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	{
		// push {r4, r14}
		uint sp_after = ctx.R13 - 8;
		uint addr = sp_after;
		Memory.Write32(addr, (uint)(ctx.R4));
		addr += 4;
		Memory.Write32(addr, (uint)(ctx.R14));
		// Credits back the cycles that CPUTiming.SequentialSaving computes for the two stores made
		// in a row.
		Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
		ctx.R13 = sp_after;
	}
	// mov r4, r1
	ctx.R4 = ctx.R1;
	// lsl r0, r0, #16
	ctx.R0 = ctx.R0 << 16;
	// asr r2, r0, #16
	ctx.R2 = (uint)((int)(ctx.R0)  >> 16);
	// ldr r0, [r4, #0x10]
	ctx.R0 = Loads.Word((ctx.R4 + 16), 0xD11ED11Eu);
	// cmp r0, #0
	{
		uint _rhs = 0;
		uint _lhs = ctx.R0;
		uint _result = _lhs - _rhs;
		ctx.Z = (_result == 0);
		ctx.C = (_lhs >= _rhs);
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// bne .L08070398
	if (!ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070398;
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
	// ldrh r1, [r4]
	ctx.R1 = Loads.Halfword(ctx.R4, 0x40084008u);
	// mov r0, #0x10
	ctx.R0 = 0x10;
	// and r0, r1
	ctx.R0 &= ctx.R1;
	// cmp r0, #0
	{
		uint _rhs = 0;
		uint _lhs = ctx.R0;
		uint _result = _lhs - _rhs;
		ctx.Z = (_result == 0);
		ctx.C = (_lhs >= _rhs);
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// bne .L08070398
	if (!ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070398;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// add r0, r2, #0x0
	{
		uint _x = ctx.R2;
		uint _y = 0x0;
		uint _result = _x + _y;
		ctx.N = (int)_result < 0;
		ctx.Z = (_result == 0);
		ctx.C = (_result < _x);
		ctx.V = (int)((_x ^ _result) & (_y ^ _result)) < 0;
		ctx.R0 = _result;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// bl GetCrossableTerrain
	if (true) {
		ctx.R14 = 0x807036B;
		Funcs.GetCrossableTerrain(ctx);
		if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807036A)) { return; }
		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
	}
	// lsl r0, r0, #24
	ctx.R0 = ctx.R0 << 24;
	// lsr r2, r0, #24
	ctx.R2 = ctx.R0 >> 24;
	// ldrh r0, [r4]
	ctx.R0 = Loads.Halfword(ctx.R4, 0x40014001u);
	// mov r1, #3
	ctx.R1 = 0x3;
	// and r1, r0
	ctx.R1 &= ctx.R0;
	// cmp r2, #1
	{
		uint _rhs = 1;
		uint _lhs = ctx.R2;
		uint _result = _lhs - _rhs;
		ctx.Z = (_result == 0);
	}
	// beq .L08070388
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070388;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r2, #1
	{
		uint _rhs = 1;
		uint _lhs = ctx.R2;
		uint _result = _lhs - _rhs;
		ctx.N = (int)_result < 0;
		ctx.Z = _result == 0;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// bgt .L08070382
	if (!ctx.Z && ctx.N == ctx.V) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070382;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r2, #0
	{
		uint _rhs = 0;
		uint _lhs = ctx.R2;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// beq .L0807038C
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_0807038C;
	}
	// Here R2 is below 1 and not 0, which a zero-extended byte cannot produce, so this path to the
	// 0 result does not occur in practice.
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	// b .L08070390
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_08070390;
L_08070382:
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r2, #2
	{
		uint _rhs = 2;
		uint _lhs = ctx.R2;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// beq .L08070394
	if (ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070394;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	// b .L08070390
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_08070390;
L_08070388:
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r1, #2
	{
		uint _rhs = 2;
		uint _lhs = ctx.R1;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// beq .L08070390
	if (ctx.Z) {
		// Example: R2 = 1 and R1 = 3 fail both this test and the next one, so R0 becomes 1.
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070390;
	}
	L_0807038C:
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r1, #1
	{
		uint _rhs = 1;
		uint _lhs = ctx.R1;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// bne .L08070398
	if (!ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070398;
	}
	L_08070390:
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// Every path that returns 0 passes through this label, so pending events are also serviced
	// here.
	if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
	// mov r0, #0
	{
		uint _result = 0;
		ctx.N = (int)_result < 0;
		ctx.Z = _result == 0;
		ctx.R0 = _result;
	}
	// b .L0807039A
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_0807039A;
L_08070394:
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	// cmp r1, #0
	{
		uint _rhs = 0;
		uint _lhs = ctx.R1;
		uint _result = _lhs - _rhs;
		ctx.Z = _result == 0;
		ctx.C = _lhs >= _rhs;
		ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
	}
	// bne .L08070390
	if (!ctx.Z) {
		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
		goto L_08070390;
	}
	L_08070398:
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	// mov r0, #1
	{
		uint _result = 1;
		ctx.N = (int)_result < 0;
		ctx.Z = _result == 0;
		ctx.R0 = _result;
	}
	L_0807039A:
	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	{
		// pop {r4}
		uint addr = ctx.R13;
		ctx.R4 = (uint)(Memory.Read32(addr, 0x47084708u));
		ctx.R13 = addr + 4;
	}
	{
		// pop {r1}
		uint addr = ctx.R13;
		// Words come off in push order: the saved R4 first, then the saved return address into R1.
		ctx.R1 = (uint)(Memory.Read32(addr, 0xB5F0B5F0u));
		ctx.R13 = addr + 4;
	}
	Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
	// bx r1
	if ((ctx.R1 & ~1u) != return_address) {
		// The same wrap-around check as in GetCrossableTerrain, here covering the 82 bytes from
		// 0x807034E.
		if ((ctx.R1 & ~1u) - 0x807034Eu < 82u) {
			throw LibRecomp.Recomp.JumpError("sub_807034C", 0x0807039Eu, ctx.R1);
		}
		LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
	}
}

        }
    }
}
