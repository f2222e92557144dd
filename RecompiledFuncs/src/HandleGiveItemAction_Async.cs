/*
 * Runs one routine on the emulated register context ctx. The caller's R0 is kept in R6 and passed
 * again as R0 to most of the calls below. Two values are fetched through sub_8044DA4 and
 * sub_8044D90. A byte flag and bit tests on stored words then pick one of three paths: a
 * message-only exit, a swap that hands the word taken from R7+96 to AddItemToInventory or
 * SpawnItem, or a plain store. The swap and store paths share a tail that ends in
 * TriggerMonsterHouse_Async. After each call, if Recomp.IsUnwinding is set and TryResumeAt
 * refuses, the method returns at once without popping its frame.
 */
namespace RecompiledFuncs;

using System;
using System.Numerics;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

public static partial class Funcs {

    public static partial class Original {
        public static void HandleGiveItemAction_Async(RecompContext ctx) {
	// Holds the caller's return address with bit 0 cleared. The epilogue compares the popped
	// return value against it to choose between a plain C# return and a jump.
	uint _start = ctx.R14 & ~1u;
	// Charges the entry cost, then services due scheduler events before anything is written to the
	// stack.
	Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
	// Pushes R4–R7 and R14 into 20 bytes below R13, with the lowest register at the lowest
	// address, and lowers R13 only after the writes.
	uint _T0 = ctx.R13;
	uint ea = _T0 - 20u;
	Memory.Write32(ea + 0u, ctx.R4);
	Memory.Write32(ea + 4u, ctx.R5);
	Memory.Write32(ea + 8u, ctx.R6);
	Memory.Write32(ea + 12u, ctx.R7);
	Memory.Write32(ea + 16u, ctx.R14);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
	ctx.R13 = _T0 - 20u;
	ctx.R7 = ctx.R9;
	ctx.R6 = ctx.R8;
	uint _T1 = ctx.R13;
	uint eb = _T1 - 8u;
	Memory.Write32(eb + 0u, ctx.R6);
	Memory.Write32(eb + 4u, ctx.R7);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(eb, 2);
	ctx.R13 = _T1 - 8u;
	// Reserves 12 bytes of scratch whose slots at R13+0, +4 and +8 are used by the swap and store
	// paths.
	ctx.R13 = ctx.R13 - 12u;
	// Adding zero only sets flags; R6 keeps the incoming R0 for the whole body.
	uint _T2 = ctx.R0;
	uint _T3 = 0u;
	uint _T4 = _T2 + _T3;
	ctx.C = _T4 < _T2;
	ctx.V = (int)((_T2 ^ _T4) & (_T3 ^ _T4)) < 0;
	ctx.R6 = _T4;
	uint _T5 = 1u;
	ctx.N = (int)_T5 < 0;
	ctx.Z = _T5 == 0u;
	ctx.R1 = _T5;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// Return marker for the call. After the call, TryResumeAt is given this marker minus one, as
	// at every call below.
	ctx.R14 = 134637795u;
	Funcs.sub_8044DA4(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637794u)) { return; }
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
	// The result of sub_8044DA4 stays in R8 up to the epilogue. R7 becomes the word at that result
	// +112 and is the base for the +96, +7 and +0 accesses later. R4 is the word at R6+112.
	ctx.R8 = ctx.R0;
	ctx.R4 = Word(ctx.R6 + 112u, 472914992u);
	ctx.R7 = Word(ctx.R0 + 112u, 553656576u);
	uint _T6 = ctx.R6;
	uint _T7 = 0u;
	uint _T8 = _T6 + _T7;
	ctx.C = _T8 < _T6;
	ctx.V = (int)((_T6 ^ _T8) & (_T7 ^ _T8)) < 0;
	ctx.R0 = _T8;
	ctx.R1 = 0u;
	uint _T9 = 2u;
	ctx.N = (int)_T9 < 0;
	ctx.Z = _T9 == 0u;
	ctx.R2 = _T9;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637811u;
	// Called as sub_8044D90(R6, 0, 2); its result is kept in R5.
	Funcs.sub_8044D90(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637810u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
	ctx.R5 = ctx.R0;
	ctx.R4 += 72u;
	ctx.R0 = Memory.Read8(ctx.R4, 1183401609u);
	ctx.R1 = 0u;
	ctx.R9 = ctx.R1;
	uint _T10 = ctx.R0 - 128u;
	ctx.Z = _T10 == 0u;
	if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
	Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
	ctx.R2 = 1u;
	ctx.R9 = ctx.R2;
	}
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R9;
	uint _T11 = ctx.R0;
	uint _T12 = 0u;
	uint _T13 = _T11 - _T12;
	ctx.Z = _T13 == 0u;
	ctx.C = _T11 >= _T12;
	ctx.V = (int)((_T11 ^ _T12) & (_T11 ^ _T13)) < 0;
	// With R9 zero, the byte at R5 is masked with 24 (bits 3 and 4). Only when both bits are set,
	// e.g. 0x18 or 0x1F, does this block call sub_8045BF8(33742504, R5) and leave through the
	// message exit. A value such as 0x08 falls through.
	if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
	ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
	ctx.R0 = 24u;
	ctx.R0 &= ctx.R1;
	uint _T18 = ctx.R0;
	uint _T19 = 24u;
	uint _T20 = _T18 - _T19;
	ctx.Z = _T20 == 0u;
	ctx.C = _T18 >= _T19;
	ctx.V = (int)((_T18 ^ _T19) & (_T18 ^ _T20)) < 0;
	if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	ctx.R0 = 33742504u;
	uint _T21 = ctx.R5;
	uint _T22 = 0u;
	uint _T23 = _T21 + _T22;
	ctx.N = (int)_T23 < 0;
	ctx.Z = _T23 == 0u;
	ctx.C = _T23 < _T21;
	ctx.V = (int)((_T21 ^ _T23) & (_T22 ^ _T23)) < 0;
	ctx.R1 = _T23;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637853u;
	Funcs.sub_8045BF8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637852u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
	ctx.R0 = 135236676u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_8045598;
	}
	}
	// Reached when R9 is nonzero or when the two bits were not both set.
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
	ctx.R0 = 33742824u;
	ctx.R1 = ctx.R8;
	uint _T24 = 0u;
	ctx.N = (int)_T24 < 0;
	ctx.Z = _T24 == 0u;
	ctx.R2 = _T24;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637875u;
	Funcs.SubstitutePlaceholderStringTags(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637874u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
	// Tests the byte at R7+96. Bit 0 clear goes to the store path at L_80455b0. Bit 0 set with bit
	// 3 clear goes to the swap path at L_80455e8. Both set stays here. E.g. 0x08 stores, 0x01
	// swaps, 0x09 takes the message exit.
	ctx.R1 = ctx.R7;
	ctx.R1 += 96u;
	ctx.R2 = Memory.Read8(ctx.R1, 1074806800u);
	ctx.R0 = 1u;
	ctx.R0 &= ctx.R2;
	uint _T25 = ctx.R0;
	ctx.Z = _T25 == 0u;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_80455b0; }
	Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
	ctx.R0 = 8u;
	ctx.R0 &= ctx.R2;
	uint _T26 = ctx.R0;
	uint _T27 = 0u;
	uint _T28 = _T26 - _T27;
	ctx.N = (int)_T28 < 0;
	ctx.Z = _T28 == 0u;
	ctx.C = _T26 >= _T27;
	ctx.V = (int)((_T26 ^ _T27) & (_T26 ^ _T28)) < 0;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_80455e8; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
	ctx.R0 = 33742504u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637903u;
	Funcs.sub_8045BF8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637902u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
	ctx.R0 = 135236672u;
	// Shared message exit: R1 is the word found at the address in R0, R0 is R6. The jump
	// afterwards skips the common tail and goes straight to the epilogue.
	L_8045598:
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
	ctx.R1 = Word(ctx.R0, 4159436779u);
	uint _T14 = ctx.R6;
	uint _T15 = 0u;
	uint _T16 = _T14 + _T15;
	ctx.N = (int)_T16 < 0;
	ctx.Z = _T16 == 0u;
	ctx.C = _T16 < _T14;
	ctx.V = (int)((_T14 ^ _T16) & (_T15 ^ _T16)) < 0;
	ctx.R0 = _T16;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637913u;
	Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637912u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_80456c0;
	L_80455e8:
	Scheduler.Cycles += 5u + CPUTiming.ROMFetch(9, 3, 6, 3, 4);
	ctx.R1 = Word(ctx.R7 + 96u, 1747609642u);
	Memory.Write32(ctx.R13 + 0u, ctx.R1);
	ctx.R2 = Word(ctx.R5, 619652335u);
	Memory.Write32(ctx.R13 + 4u, ctx.R2);
	ctx.R4 = 239u;
	ctx.R0 = ctx.R13 + 0u;
	ctx.R0 = Memory.Read8(ctx.R0, 1259031307u);
	ctx.R0 &= ctx.R4;
	ctx.R3 = 4294967040u;
	ctx.R1 &= ctx.R3;
	ctx.R1 |= ctx.R0;
	Memory.Write32(ctx.R13 + 0u, ctx.R1);
	ctx.R5 = ctx.R13 + 4u;
	ctx.R0 = Memory.Read8(ctx.R5, 1075462170u);
	ctx.R0 &= ctx.R4;
	ctx.R2 &= ctx.R3;
	ctx.R2 |= ctx.R0;
	Memory.Write32(ctx.R13 + 4u, ctx.R2);
	uint _T29 = ctx.R6;
	uint _T30 = 0u;
	uint _T31 = _T29 + _T30;
	ctx.C = _T31 < _T29;
	ctx.V = (int)((_T29 ^ _T31) & (_T30 ^ _T31)) < 0;
	ctx.R0 = _T31;
	ctx.R1 = 0u;
	uint _T32 = 100u;
	ctx.N = (int)_T32 < 0;
	ctx.Z = _T32 == 0u;
	ctx.R2 = _T32;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637975u;
	// Swap path passes 100 as the third argument; the store path passes 101.
	Funcs.sub_8044DF0(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637974u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// R9 nonzero calls SpawnItem(R6+4, slot 0, 1); zero calls AddItemToInventory(slot 0). Either
	// way the word taken from R7+96 is passed on before it is overwritten.
	ctx.R1 = ctx.R9;
	uint _T33 = ctx.R1;
	uint _T34 = 0u;
	uint _T35 = _T33 - _T34;
	ctx.N = (int)_T35 < 0;
	ctx.Z = _T35 == 0u;
	ctx.C = _T33 >= _T34;
	ctx.V = (int)((_T33 ^ _T34) & (_T33 ^ _T35)) < 0;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_8045610; }
	Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
	uint _T36 = ctx.R6;
	uint _T37 = 4u;
	uint _T38 = _T36 + _T37;
	ctx.C = _T38 < _T36;
	ctx.V = (int)((_T36 ^ _T38) & (_T37 ^ _T38)) < 0;
	ctx.R0 = _T38;
	ctx.R1 = ctx.R13;
	uint _T39 = 1u;
	ctx.N = (int)_T39 < 0;
	ctx.Z = _T39 == 0u;
	ctx.R2 = _T39;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134637991u;
	Funcs.SpawnItem(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134637990u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_8045616;
	L_8045610:
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R13;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638003u;
	Funcs.AddItemToInventory(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638002u)) { return; }
	L_8045616:
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
	ctx.R0 = Word(ctx.R13 + 4u, 1276070927u);
	Memory.Write32(ctx.R7 + 96u, ctx.R0);
	ctx.R4 = 33742424u;
	ctx.R0 = ctx.R4;
	uint _T40 = ctx.R5;
	uint _T41 = 0u;
	uint _T42 = _T40 + _T41;
	ctx.N = (int)_T42 < 0;
	ctx.Z = _T42 == 0u;
	ctx.C = _T42 < _T40;
	ctx.V = (int)((_T40 ^ _T42) & (_T41 ^ _T42)) < 0;
	ctx.R1 = _T42;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638017u;
	Funcs.sub_8045BF8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638016u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
	ctx.R4 += 80u;
	uint _T43 = ctx.R4;
	uint _T44 = 0u;
	uint _T45 = _T43 + _T44;
	ctx.N = (int)_T45 < 0;
	ctx.Z = _T45 == 0u;
	ctx.C = _T45 < _T43;
	ctx.V = (int)((_T43 ^ _T45) & (_T44 ^ _T45)) < 0;
	ctx.R0 = _T45;
	ctx.R1 = ctx.R13;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638027u;
	Funcs.sub_8045BF8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638026u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
	// Both the swap and store paths play sound 333 and then log the message found at 135236776 or
	// 135236932.
	ctx.R0 = 333u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638033u;
	Funcs.PlaySoundEffect(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638032u)) { return; }
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
	ctx.R0 = 135236776u;
	ctx.R1 = Word(ctx.R0, 4159436779u);
	uint _T46 = ctx.R6;
	uint _T47 = 0u;
	uint _T48 = _T46 + _T47;
	ctx.N = (int)_T48 < 0;
	ctx.Z = _T48 == 0u;
	ctx.C = _T48 < _T46;
	ctx.V = (int)((_T46 ^ _T48) & (_T47 ^ _T48)) < 0;
	ctx.R0 = _T48;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638043u;
	Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638042u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
	// A second message is logged only if bit 3 of slot 4's low byte is set. Both branches then
	// join the common tail.
	ctx.R0 = ctx.R13 + 4u;
	ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
	ctx.R0 = 8u;
	ctx.R0 &= ctx.R1;
	uint _T49 = ctx.R0;
	uint _T50 = 0u;
	uint _T51 = _T49 - _T50;
	ctx.N = (int)_T51 < 0;
	ctx.Z = _T51 == 0u;
	ctx.C = _T49 >= _T50;
	ctx.V = (int)((_T49 ^ _T50) & (_T49 ^ _T51)) < 0;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_8045660; } else {
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
	ctx.R0 = 135236576u;
	ctx.R1 = Word(ctx.R0, 4159436779u);
	uint _T52 = ctx.R6;
	uint _T53 = 0u;
	uint _T54 = _T52 + _T53;
	ctx.N = (int)_T54 < 0;
	ctx.Z = _T54 == 0u;
	ctx.C = _T54 < _T52;
	ctx.V = (int)((_T52 ^ _T54) & (_T53 ^ _T54)) < 0;
	ctx.R0 = _T54;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638065u;
	Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638064u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	goto L_8045660;
	}
	L_80455b0:
	Scheduler.Cycles += 3u + CPUTiming.ROMFetch(7, 2, 4, 1, 3);
	ctx.R2 = Word(ctx.R5, 569319919u);
	Memory.Write32(ctx.R13 + 8u, ctx.R2);
	ctx.R1 = 239u;
	ctx.R4 = ctx.R13 + 8u;
	ctx.R0 = Memory.Read8(ctx.R4, 1227114788u);
	ctx.R0 &= ctx.R1;
	ctx.R1 = 4294967040u;
	ctx.R2 &= ctx.R1;
	ctx.R2 |= ctx.R0;
	Memory.Write32(ctx.R13 + 8u, ctx.R2);
	uint _T55 = ctx.R6;
	uint _T56 = 0u;
	uint _T57 = _T55 + _T56;
	ctx.C = _T57 < _T55;
	ctx.V = (int)((_T55 ^ _T57) & (_T56 ^ _T57)) < 0;
	ctx.R0 = _T57;
	ctx.R1 = 0u;
	uint _T58 = 101u;
	ctx.N = (int)_T58 < 0;
	ctx.Z = _T58 == 0u;
	ctx.R2 = _T58;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638115u;
	Funcs.sub_8044DF0(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638114u)) { return; }
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
	ctx.R0 = Word(ctx.R13 + 8u, 1210075168u);
	// The cleared copy replaces the word at R7+96; nothing is handed out on this path.
	Memory.Write32(ctx.R7 + 96u, ctx.R0);
	ctx.R0 = 33742424u;
	uint _T59 = ctx.R4;
	uint _T60 = 0u;
	uint _T61 = _T59 + _T60;
	ctx.N = (int)_T61 < 0;
	ctx.Z = _T61 == 0u;
	ctx.C = _T61 < _T59;
	ctx.V = (int)((_T59 ^ _T61) & (_T60 ^ _T61)) < 0;
	ctx.R1 = _T61;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638127u;
	Funcs.sub_8045BF8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638126u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
	ctx.R0 = 333u;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638133u;
	Funcs.PlaySoundEffect(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638132u)) { return; }
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
	ctx.R0 = 135236932u;
	ctx.R1 = Word(ctx.R0, 4159436779u);
	uint _T62 = ctx.R6;
	uint _T63 = 0u;
	uint _T64 = _T62 + _T63;
	ctx.N = (int)_T64 < 0;
	ctx.Z = _T64 == 0u;
	ctx.C = _T64 < _T62;
	ctx.V = (int)((_T62 ^ _T64) & (_T63 ^ _T64)) < 0;
	ctx.R0 = _T64;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638143u;
	Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638142u)) { return; }
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
	// Same bit 3 test as the swap path, applied to slot 8.
	ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
	ctx.R0 = 8u;
	ctx.R0 &= ctx.R1;
	uint _T65 = ctx.R0;
	uint _T66 = 0u;
	uint _T67 = _T65 - _T66;
	ctx.N = (int)_T67 < 0;
	ctx.Z = _T67 == 0u;
	ctx.C = _T65 >= _T66;
	ctx.V = (int)((_T65 ^ _T66) & (_T65 ^ _T67)) < 0;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_8045660; } else {
	Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
	ctx.R0 = 135236576u;
	ctx.R1 = Word(ctx.R0, 4159436779u);
	uint _T68 = ctx.R6;
	uint _T69 = 0u;
	uint _T70 = _T68 + _T69;
	ctx.N = (int)_T70 < 0;
	ctx.Z = _T70 == 0u;
	ctx.C = _T70 < _T68;
	ctx.V = (int)((_T68 ^ _T70) & (_T69 ^ _T70)) < 0;
	ctx.R0 = _T70;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638163u;
	Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638162u)) { return; }
	}
	L_8045660:
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	ctx.R0 = ctx.R8;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638169u;
	Funcs.sub_806A6E8(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638168u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
	ctx.R1 = ctx.R8;
	uint _T71 = ctx.R1;
	uint _T72 = 4u;
	uint _T73 = _T71 + _T72;
	ctx.N = (int)_T73 < 0;
	ctx.Z = _T73 == 0u;
	ctx.C = _T73 < _T71;
	ctx.V = (int)((_T71 ^ _T73) & (_T72 ^ _T73)) < 0;
	ctx.R1 = _T73;
	ctx.R0 = ctx.R8;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638179u;
	// Called as sub_80706A4(R8, R8+4).
	Funcs.sub_80706A4(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638178u)) { return; }
	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	// Only the low 8 bits of the result count. E.g. 0x100 shifts to 0 and skips WarpTarget, while
	// 0x01 calls WarpTarget(R6, R8, 0, 0).
	ctx.R0 <<= 24;
	uint _T74 = ctx.R0;
	ctx.Z = _T74 == 0u;
	if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_8045682; }
	Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
	uint _T75 = ctx.R6;
	uint _T76 = 0u;
	uint _T77 = _T75 + _T76;
	ctx.C = _T77 < _T75;
	ctx.V = (int)((_T75 ^ _T77) & (_T76 ^ _T77)) < 0;
	ctx.R0 = _T77;
	ctx.R1 = ctx.R8;
	ctx.R2 = 0u;
	uint _T78 = 0u;
	ctx.N = (int)_T78 < 0;
	ctx.Z = _T78 == 0u;
	ctx.R3 = _T78;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638197u;
	Funcs.WarpTarget(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638196u)) { return; }
	L_8045682:
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
	// If the byte at R7+7 is zero, 16384 (128 shifted left by 7) is ORed into the halfword at R7;
	// other bits are kept.
	ctx.R0 = Memory.Read8(ctx.R7 + 7u, 3506819333u);
	uint _T79 = ctx.R0;
	ctx.Z = _T79 == 0u;
	if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_80456ac; } else {
	Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	ctx.R1 = Halfword(ctx.R7, 30540242u);
	ctx.R2 = 128u;
	ctx.R2 <<= 7;
	ctx.R0 = ctx.R2;
	ctx.R0 |= ctx.R1;
	Memory.Write16(ctx.R7 + 0u, (ushort)ctx.R0);
	}
	L_80456ac:
	Scheduler.Cycles += 4u + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
	// Reads a pointer stored at 33797144, adds 14856 and passes the byte found there as R1 to
	// TriggerMonsterHouse_Async(R6, R1).
	ctx.R0 = 33797144u;
	ctx.R0 = Word(ctx.R0, 406853696u);
	ctx.R1 = 14856u;
	ctx.R0 += ctx.R1;
	ctx.R1 = Memory.Read8(ctx.R0, 4027904020u);
	uint _T80 = ctx.R6;
	uint _T81 = 0u;
	uint _T82 = _T80 + _T81;
	ctx.N = (int)_T82 < 0;
	ctx.Z = _T82 == 0u;
	ctx.C = _T82 < _T80;
	ctx.V = (int)((_T80 ^ _T82) & (_T81 ^ _T82)) < 0;
	ctx.R0 = _T82;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134638231u;
	Funcs.TriggerMonsterHouse_Async(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134638230u)) { return; }
	L_80456c0:
	Scheduler.Cycles += 3u + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
	// Epilogue: drops the 12-byte scratch, pops the R8/R9 pair through R3/R4, then R4–R7, then the
	// return value into R0, in reverse order of the prologue.
	ctx.R13 += 12u;
	uint _T83 = ctx.R13;
	ctx.R3 = Memory.Read32(_T83, 1184974497u);
	ctx.R4 = Memory.Read32(_T83 + 4u, 1184974497u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(_T83, 2);
	ctx.R13 = _T83 + 8u;
	ctx.R8 = ctx.R3;
	ctx.R9 = ctx.R4;
	uint _T84 = ctx.R13;
	ctx.R4 = Memory.Read32(_T84, 1191200512u);
	ctx.R5 = Memory.Read32(_T84 + 4u, 1191200512u);
	ctx.R6 = Memory.Read32(_T84 + 8u, 1191200512u);
	ctx.R7 = Memory.Read32(_T84 + 12u, 1191200512u);
	Scheduler.Cycles -= CPUTiming.SequentialSaving(_T84, 4);
	ctx.R13 = _T84 + 16u;
	uint _T88 = ctx.R13;
	ctx.R0 = Memory.Read32(_T88, 4278255360u);
	ctx.R13 = _T88 + 4u;
	uint _T89 = ctx.R0;
	// A return value equal to _start ends with a plain C# return. Any other value outside the 494
	// bytes from 134637778 goes to Recomp.IndirectJump, and a value inside that range throws
	// JumpError.
	Scheduler.Cycles += CPUTiming.JumpCycles(_T89, (_T89 & 1u) != 0);
	if ((_T89 & ~1u) != _start) {
		if ((_T89 & ~1u) - 134637778u >= 494u) {
			Recomp.IndirectJump(ctx, _T89);
		} else {
			throw Recomp.JumpError("HandleGiveItemAction_Async", 134638242u, _T89);
		}
	}
	}
    }
}
