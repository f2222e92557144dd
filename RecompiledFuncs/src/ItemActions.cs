/*
 * Each routine here runs guest ARM code on the shared RecompContext, taking its arguments in R0
 * and R1 and its return address in R14. Every routine charges instruction cycles to
 * Scheduler.Cycles, checks once in its prologue whether an event is due, and pushes R14 to the
 * guest stack. Before each call it sets R14 to a resume address. Its epilogue pops the saved word
 * and then returns to the C# caller, throws, or hands off through Recomp.IndirectJump. The Cheri,
 * Pecha and Rawst handlers read a byte reached through R1 and choose between ending a status and
 * showing a message; the rest forward R0 and R1 to one target routine, some with fixed values in
 * R2, R3 or on the stack.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

using static CPUTiming;

public static partial class Funcs {
    public static partial class Original {

public static void CheriBerryItemAction(RecompContext ctx) {
// Bit 0 is cleared so the epilogue can compare the popped target against the caller's address
// whatever its Thumb bit.
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
// This is the only event check in the routine, so cycles charged after it are not tested again
// before the routine ends.
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
// The pushed R14 is the word the epilogue later pops as its jump target.
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R3 = ctx.R0;
// R3 already holds the first argument, because this load and the next two steps overwrite R0 and
// both branches need it again. The word at R1+112 is offset by 172 and one byte is read there.
ctx.R0 = Loads.Word(ctx.R1 + 112u, 2013296640);
ctx.R0 = ctx.R0 + 172;
ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
// The byte is tested for 4. For example, a byte of 4 falls through to EndBurnClassStatus, while 3
// branches to the message path at L_134.
ctx.Z = ctx.R0 - 4 == 0;
if (!ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_134;
}
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R3 + 0;
ctx.N = (int)(ctx.R0) < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = ctx.R0 < ctx.R3;
// Because zero is added, C and V always come out false here; N and Z reflect the copied value.
ctx.V = (int)((ctx.R3 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 is one more than the address passed to TryResumeAt below, so bit 0 is set.
ctx.R14 = 134513725;
EndBurnClassStatus(ctx);
// If a callee leaves unwinding set and resuming here is refused, the routine returns at once and
// skips its epilogue, so its pushed word stays on the guest stack.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513724u)) { return; }
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_142;
L_134: ;
// Message path: R2 receives the word stored at a fixed address, R0 gets the first argument back,
// and R1 passes through unchanged.
Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
ctx.R0 = 135236084;
ctx.R2 = Loads.Word(ctx.R0, 4027183113);
ctx.R0 = ctx.R3 + 0;
ctx.N = (int)(ctx.R0) < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = ctx.R0 < ctx.R3;
ctx.V = (int)((ctx.R3 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513737;
TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513736u)) { return; }
L_142: ;
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
// The word pushed in the prologue is popped into R0 and becomes the jump target.
ctx.R0 = Memory.Read32(_localSp, 2314504692);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
// Bit 0 of the target is passed as JumpCycles' second argument.
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
// A target equal to the caller's address simply returns to C#. A target inside this routine's own
// address range throws JumpError, and any other target goes to Recomp.IndirectJump.
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x0804842A and <= 0x0804844F) {
throw Recomp.JumpError("CheriBerryItemAction", 134513738u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

/// <summary>
/// Like CheriBerryItemAction, but the status path covers two byte values instead of one.
/// </summary>
public static void PechaBerryItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += 2 + ROMFetch(4, 1, 3, 0, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R3 = ctx.R0;
ctx.R0 = Loads.Word(ctx.R1 + 112u, 2013296640);
ctx.R0 = ctx.R0 + 172;
ctx.R0 = Memory.Read8(ctx.R0, 100664832);
ctx.R0 = ctx.R0 - 2;
ctx.R0 = ctx.R0 << 24;
// Subtracting 2 and shifting left then right by 24 keeps only the low byte. A byte of 3 gives 1
// and a byte of 2 gives 0; a byte of 0 wraps to 0xFE.
ctx.R0 = ctx.R0 >> 24;
ctx.Z = ctx.R0 - 1 == 0;
ctx.C = ctx.R0 >= 1;
// C set and Z clear means the result is above 1 unsigned, so only original bytes 2 and 3 reach
// EndBurnClassStatus. Every other value shows the message at L_157.
if (ctx.C && !ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_157;
}
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R3 + 0;
ctx.N = (int)(ctx.R0) < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = ctx.R0 < ctx.R3;
ctx.V = (int)((ctx.R3 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513771;
EndBurnClassStatus(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513770u)) { return; }
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_175;
L_157: ;
Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
ctx.R0 = 135236084;
ctx.R2 = Loads.Word(ctx.R0, 4027183113);
ctx.R0 = ctx.R3 + 0;
ctx.N = (int)(ctx.R0) < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = ctx.R0 < ctx.R3;
ctx.V = (int)((ctx.R3 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513783;
TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513782u)) { return; }
L_175: ;
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 0);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x08048452 and <= 0x0804847F) {
throw Recomp.JumpError("PechaBerryItemAction", 134513784u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

public static void WarpSeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R2 = 0;
ctx.R3 = 0 + 0;
ctx.N = (int)(ctx.R3) < 0;
ctx.Z = ctx.R3 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513803;
WarpTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513802u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 0);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x08048482 and <= 0x0804848D) {
throw Recomp.JumpError("WarpSeedItemAction", 134513804u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

/// <summary>
/// Adds no arguments of its own; R0 through R3 reach SleeplessStatusTarget as received.
/// </summary>
public static void ChestoBerryItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513815;
SleeplessStatusTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513814u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 0);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x08048492 and <= 0x08048499) {
throw Recomp.JumpError("ChestoBerryItemAction", 134513816u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

public static void TotterSeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R2 = 0 + 1;
ctx.N = (int)(ctx.R2) < 0;
ctx.Z = ctx.R2 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513829;
ConfuseStatusTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513828u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 3036722432);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x0804849E and <= 0x080484A7) {
throw Recomp.JumpError("TotterSeedItemAction", 134513830u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

public static void JoySeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(3, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// A further 4 bytes are reserved and a 1 is stored there. This is the stack argument for
// LevelUpTarget beyond R0 to R3.
ctx.R13 = ctx.R13 - 4;
ctx.R2 = 0 + 1;
Memory.Write32(ctx.R13, ctx.R2);
ctx.R2 = 0 + 1;
ctx.N = (int)(ctx.R2) < 0;
ctx.Z = ctx.R2 == 0;
// R2 and R3 are both 1 for the call.
ctx.R3 = ctx.R2;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513847;
LevelUpTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513846u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
// The 4-byte stack argument is released before the saved word is popped. Without this, the pop
// would read the argument instead of the return address.
ctx.R13 = ctx.R13 + 4;
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 3036722432);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x080484AA and <= 0x080484BB) {
throw Recomp.JumpError("JoySeedItemAction", 134513850u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

/// <summary>
/// Forwards the registers it received to PetrifiedStatusTarget unchanged.
/// </summary>
public static void StunSeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513859;
PetrifiedStatusTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513858u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 0);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x080484BE and <= 0x080484C5) {
throw Recomp.JumpError("StunSeedItemAction", 134513860u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

public static void PlainSeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 2, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R2 = 135236084;
ctx.R2 = Loads.Word(ctx.R2, 4279369489);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513875;
TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513874u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 0);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x080484CA and <= 0x080484DB) {
throw Recomp.JumpError("PlainSeedItemAction", 134513876u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

public static void DoomSeedItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
Memory.Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
// end prologue
ctx.R2 = 0 + 1;
ctx.N = (int)(ctx.R2) < 0;
ctx.Z = ctx.R2 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513893;
LevelDownTarget(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513892u)) { return; }
// epilogue
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
uint _localSp = ctx.R13;
ctx.R0 = Memory.Read32(_localSp, 3039868208);
ctx.R13 = _localSp + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x080484DE and <= 0x080484E7) {
throw Recomp.JumpError("DoomSeedItemAction", 134513894u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}

/// <summary>
/// Takes the status path only when the byte reached through R1 equals 1. Otherwise it substitutes
/// tags into a string and then shows a message, which is why R4 and R5 must survive two calls.
/// </summary>
public static void RawstBerryItemAction(RecompContext ctx) {
uint _return = ctx.R14 & ~1u;
// prologue
Scheduler.Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint sp = ctx.R13;
// R4, R5 and R14 are stored as one 12-byte block at increasing addresses. The SequentialSaving
// reduction below relies on those three stores being consecutive.
uint _spFinal = sp - 12;
Memory.Write32(_spFinal + 0, ctx.R4);
Memory.Write32(_spFinal + 4, ctx.R5);
Memory.Write32(_spFinal + 8, ctx.R14);
Scheduler.Cycles -= SequentialSaving(_spFinal, 3);
ctx.R13 = sp - 12;
// end prologue
ctx.R5 = ctx.R0;
ctx.R4 = ctx.R1;
ctx.R0 = Loads.Word(ctx.R4 + 112u, 2013296640);
ctx.R0 = ctx.R0 + 172;
ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
ctx.Z = ctx.R0 - 1 == 0;
if (!ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_223;
}
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R5 + 0;
ctx.N = (int)(ctx.R0) < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = ctx.R0 < ctx.R5;
ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513919;
EndBurnClassStatus(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513918u)) { return; }
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L_231;
L_223: ;
Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
// R0 gets a fixed address and R1 the second argument, with R2 set to zero for
// SubstitutePlaceholderStringTags.
ctx.R0 = 33742744;
ctx.R1 = ctx.R4 + 0;
ctx.C = ctx.R1 < ctx.R4;
ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
ctx.R2 = 0 + 0;
ctx.N = (int)(ctx.R2) < 0;
ctx.Z = ctx.R2 == 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513931;
SubstitutePlaceholderStringTags(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513930u)) { return; }
Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
ctx.R0 = 135247232;
// After the substitution, R2 is loaded from another fixed word and the original R0 and R1 are
// restored from R5 and R4 for the message call.
ctx.R2 = Loads.Word(ctx.R0, 471931937);
ctx.R0 = ctx.R5 + 0;
ctx.R1 = ctx.R4 + 0;
ctx.N = (int)(ctx.R1) < 0;
ctx.Z = ctx.R1 == 0;
ctx.C = ctx.R1 < ctx.R4;
ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134513943;
TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134513942u)) { return; }
L_231: ;
// epilogue
Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
uint _localSp = ctx.R13;
// R4 and R5 are restored from the block's lowest two slots before R14's saved copy is popped from
// the third.
ctx.R4 = Memory.Read32(_localSp, 1191200512);
ctx.R5 = Memory.Read32(_localSp + 4, 1191200512);
// This mirrors the prologue, reducing the charge for the two consecutive loads.
Scheduler.Cycles -= SequentialSaving(_localSp, 2);
ctx.R13 = _localSp + 8;
uint _localSp2 = ctx.R13;
ctx.R0 = Memory.Read32(_localSp2, 3751337880);
ctx.R13 = _localSp2 + 4;
uint _jpTarget = ctx.R0;
Scheduler.Cycles += JumpCycles((uint)(_jpTarget), (_jpTarget & 1) == 1);
if ((_jpTarget & ~1u) != _return) {
if ((_jpTarget & ~1u) is >= 0x080484EA and <= 0x08048523) {
throw Recomp.JumpError("RawstBerryItemAction", 134513946u, _jpTarget);
}
Recomp.IndirectJump(ctx, (uint)_jpTarget);
}
// end epilogue
}
    }
}
