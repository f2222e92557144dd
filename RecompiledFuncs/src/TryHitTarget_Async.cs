/*
 * Runs one attack attempt by interpreting a run of ARM Thumb code against the registers, flags and
 * memory held in RecompContext, while charging each step's cycle cost to the shared AGBModern
 * scheduler. Incoming R0..R3 and one stacked argument are moved into callee-saved registers.
 * AccuracyCalc then picks one of two paths. On a hit it may record state through a global pointer
 * and then calls HandleDealingDamage_Async. On a miss it sets a message argument, shows one of two
 * logged messages and sets a flag byte. Both paths meet at a common tail that picks the return
 * value in R0 and returns through the saved link register.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void TryHitTarget_Async(RecompContext ctx) {
// The link register holds the caller's address with the Thumb bit set; clearing bit 0 gives the
// plain address that the final popped value is compared with.
uint returnAddress = ctx.R14 & 0xfffffffeU;
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 3, 4, 0, 1);
// Pending scheduler events are handled once at entry, as soon as the running cycle count reaches
// the next event time.
if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
// Pushes R4-R7 and LR as five consecutive words, lowest register at the lowest address.
ctx.R13 = ctx.R13 - (uint)20;
AGBModern.Memory.Write32(ctx.R13, ctx.R4);
AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5);
AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6);
AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R7);
AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R14);
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
// High registers cannot be pushed directly, so R8-R10 are copied into R5-R7 and pushed as a second
// block of 12 bytes.
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
ctx.R13 = ctx.R13 - (uint)12;
AGBModern.Memory.Write32(ctx.R13, ctx.R5);
AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R6);
AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R7);
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
// Reserves 16 bytes of locals, which also serve as outgoing stack arguments; the frame is now
// 20+12+16 = 48 bytes, so [R13+0x30] is the caller's first stacked argument.
ctx.R13 = ctx.R13 - (uint)16;
// Incoming arguments move into registers that later calls leave intact: R0 to R6, R1 to R4, R2 to
// R5, R3 to R8.
ctx.R6 = ctx.R0;
ctx.R4 = ctx.R1;
ctx.R5 = ctx.R2;
ctx.R8 = ctx.R3;
ctx.R0 = Loads.Word(((ctx.R13 + (uint)48)), 335549440); //LDR R0, [R13, #0x30]
// The shift pair sign-extends the low 16 bits, for example 0x0000FFFF becomes 0xFFFF0000 and then
// 0xFFFFFFFF.
ctx.R0 = ctx.R0 << 16;
ctx.R0 = (uint)((int)ctx.R0 >> 16);
ctx.R9 = ctx.R0;
ctx.R7 = 0x1;
// Stores 1 as the stacked argument for AccuracyCalc; R2 still holds the caller's original R2 at
// this point.
AGBModern.Memory.Write32(ctx.R13, ctx.R7);
{
// Adding zero acts as a register move; C and V always end up false.
uint _rD = ctx.R6; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R0 = _r;
}
{
uint _r = 0x1;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R3 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The return address carries the Thumb bit; if a callee is unwinding, execution continues only if
// TryResumeAt accepts the same address with the bit cleared, and otherwise this method returns at
// once.
ctx.R14 = 0x8055751;
Funcs.AccuracyCalc(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055750)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte, so the branch tests AccuracyCalc's result as an
// 8-bit boolean; zero takes the miss path at L5.
ctx.R0 = ctx.R0 << 24;
{
uint _rD = ctx.R0; uint _rS = 0x0; uint _r;
_r = _rD - _rS;
ctx.Z = _r == 0;
ctx.C = _rD >= _rS;
ctx.V = (int)((_rD ^ _rS) & (_rD ^ _r)) < 0;
}
if (ctx.Z) goto L5;
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
ctx.R0 = 0x0;
ctx.R10 = ctx.R0;
// R10 becomes the fourth argument for HandleDealingDamage_Async: 1 only when the halfword at R5+2
// equals 0x9d<<1 = 0x13a, otherwise 0.
ctx.R1 = Loads.Halfword(((ctx.R5 + (uint)2)), 4194368); //LDRH R1, [R5, #0x2]
ctx.R0 = 0x9d;
ctx.R0 = ctx.R0 << 1;
{
uint _r = ctx.R1 - ctx.R0;
ctx.Z = _r == 0;
}
if (ctx.Z) goto L1;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto L2;
L1:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
ctx.R1 = 0x1;
ctx.R10 = ctx.R1;
L2:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R0 = _r;
}
{
uint _r = 0x2e;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R1 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8055771;
// Called with R0 = R4 and R1 = 0x2e; a zero low byte in the result skips the block that writes
// through the pointer.
Funcs.AbilityIsActive(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055770)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{
uint _r = ctx.R0;
ctx.Z = _r == 0;
}
if (ctx.Z) goto L3;
AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 6, 3, 6, 3);
ctx.R0 = 0x203b418; //LDR R0, =0x203b418
// Loads the pointer stored at 0x203b418 and writes at fixed offsets from it: a halfword at +0x662,
// R4 at +0x17b34, and the halfword at R4+0x26, widened to a word, at +0x17b40.
ctx.R1 = Loads.Word(((ctx.R0)), 403314698); //LDR R1, [R0]
ctx.R0 = 0x662;
ctx.R2 = ctx.R1 + ctx.R0;
ctx.R0 = 0x3e7;
AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R0);
ctx.R2 = 0x17b34;
ctx.R0 = ctx.R1 + ctx.R2;
AGBModern.Memory.Write32(ctx.R0, ctx.R4);
ctx.R0 = 0x17b40;
ctx.R1 = ctx.R1 + ctx.R0;
ctx.R0 = Loads.Halfword(((ctx.R4 + (uint)38)), 2533398272); //LDRH R0, [R4, #0x26]
AGBModern.Memory.Write32(ctx.R1, ctx.R0);
goto L4;
L3:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
L4:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 1, 0);
// Fills the four outgoing stack words with 1, the sign-extended argument from R9, 1 and 0, in that
// order.
AGBModern.Memory.Write32(ctx.R13, ctx.R7);
ctx.R1 = ctx.R9;
AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R7);
ctx.R0 = 0x0;
AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R0);
ctx.R0 = ctx.R6;
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
ctx.R2 = ctx.R8;
ctx.R3 = ctx.R10;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557a9;
// Register arguments are R6, R4, R8 and the R10 flag; afterwards control jumps straight to L8,
// skipping the miss-path flag write.
Funcs.HandleDealingDamage_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557a8)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto L8;
L5:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
ctx.R0 = 0x202dfe8; //LDR R0, =0x202dfe8
// Miss path: SetMessageArgument_2 receives 0x202dfe8, the word at R4+0x70, and 0.
ctx.R1 = Loads.Word(((ctx.R4 + (uint)112)), 4028362779); //LDR R1, [R4, #0x70]
{
uint _r = 0x0;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R2 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557cb;
Funcs.SetMessageArgument_2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557ca)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
{
uint _rD = ctx.R6; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R0 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557d1;
// ShouldDisplayEntity is checked for R6 and then for R4; if either result has a zero low byte,
// control goes to L6 and the three-argument message is shown.
Funcs.ShouldDisplayEntity(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557d0)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{
uint _r = ctx.R0;
ctx.Z = _r == 0;
}
if (ctx.Z) goto L6;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R0 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557dd;
Funcs.ShouldDisplayEntity(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557dc)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{
uint _r = ctx.R0;
ctx.Z = _r == 0;
}
if (ctx.Z) goto L6;
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
// Both entities are shown: sub_803ED30 gets R0 = 0x270f, R1 = R4, R2 = 1 and R3 = 0 - 1 =
// 0xFFFFFFFF.
ctx.R0 = 0x270f;
ctx.R3 = 0x1;
ctx.R3 = 0 - ctx.R3;
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
{
uint _r = 0x1;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R2 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557f1;
Funcs.sub_803ED30(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557f0)) return;
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
ctx.R0 = 0x80f9688; //LDR R0, =0x80f9688
// The message call receives R6 and R4 plus the word read from 0x80f9688; the L6 branch passes the
// same three values to the other message routine.
ctx.R2 = Loads.Word(((ctx.R0)), 471931937); //LDR R2, [R0]
ctx.R0 = ctx.R6;
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80557fd;
Funcs.TryDisplayDungeonLoggableMessage4_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80557fc)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R6;
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8055805;
// sub_8042238 runs only on this branch, after the four-argument message.
Funcs.sub_8042238(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055804)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto L7;
L6:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
ctx.R0 = 0x80f9688; //LDR R0, =0x80f9688
ctx.R2 = Loads.Word(((ctx.R0)), 471931937); //LDR R2, [R0]
ctx.R0 = ctx.R6;
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8055821;
Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8055820)) return;
L7:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
ctx.R0 = 0x1;
ctx.R2 = ctx.R8;
// Sets the byte at R8+15 to 1, so the check at L8 finds it nonzero.
AGBModern.Memory.Write8(ctx.R2 + (uint)15, (byte)ctx.R0);
L8:
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
ctx.R1 = ctx.R8;
// Nonzero byte: return 0. Zero byte, which on this path depends on its earlier value and on
// HandleDealingDamage_Async: continue at L9 and return the word at [R8].
ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + (uint)15, 3489976324); //LDRB R0, [R1, #0xf]
{
uint _rD = ctx.R0; uint _rS = 0x0; uint _r;
_r = _rD - _rS;
ctx.Z = _r == 0;
ctx.C = _rD >= _rS;
ctx.V = (int)((_rD ^ _rS) & (_rD ^ _r)) < 0;
}
if (ctx.Z) goto L9;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
{
uint _r = 0x0;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R0 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
goto L12;
L9:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
{
uint _rD = ctx.R4; uint _rM = 0x0; uint _r;
_r = _rD + _rM;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R0 = _r;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x805583f;
Funcs.EntityIsValid(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805583e)) return;
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{
uint _rD = ctx.R0; uint _rS = 0x0; uint _r;
_r = _rD - _rS;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.C = _rD >= _rS;
ctx.V = (int)((_rD ^ _rS) & (_rD ^ _r)) < 0;
}
// When EntityIsValid reports true, the byte at offset 0xad<<1 = 0x15a from the pointer at R4+0x70
// is set to 1.
if (ctx.Z) goto L10;
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R0 = Loads.Word(((ctx.R4 + (uint)112)), 5374034); //LDR R0, [R4, #0x70]
ctx.R2 = 0xad;
ctx.R2 = ctx.R2 << 1;
{
uint _rD = ctx.R0; uint _rM = ctx.R2; uint _r;
_r = _rD + _rM;
ctx.C = _r < _rD;
ctx.V = (int)((_rD ^ _r) & (_rM ^ _r)) < 0;
ctx.R1 = _r;
}
{
uint _r = 0x1;
ctx.N = (int)_r < 0;
ctx.Z = _r == 0;
ctx.R0 = _r;
}
AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
goto L11;
L10:
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
L11:
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
ctx.R1 = ctx.R8;
// This word becomes the return value in R0 for the L9 path.
ctx.R0 = Loads.Word(((ctx.R1)), 3157834808); //LDR R0, [R1]
L12:
AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
// Drops the 16 bytes of locals, then unwinds the two pushes in reverse order; the first three
// words go through R3-R5 back into R8-R10.
ctx.R13 = ctx.R13 + (uint)16;
ctx.R3 = AGBModern.Memory.Read32(ctx.R13, 1184974497); //POP {R3
ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + (uint)4, 1184974497); //POP {R4
ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + (uint)8, 1184974497); //POP {R5
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
ctx.R13 = ctx.R13 + (uint)12;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191724808); //POP {R4
ctx.R5 = AGBModern.Memory.Read32(ctx.R13 + (uint)4, 1191724808); //POP {R5
ctx.R6 = AGBModern.Memory.Read32(ctx.R13 + (uint)8, 1191724808); //POP {R6
ctx.R7 = AGBModern.Memory.Read32(ctx.R13 + (uint)12, 1191724808); //POP {R7
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
ctx.R13 = ctx.R13 + (uint)16;
// The saved LR is popped into R1, so R1 is overwritten but R0 still holds the result.
ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 3052451312); //POP {PC}
ctx.R13 = ctx.R13 + (uint)4;
uint goto_addr = ctx.R1;
AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(goto_addr, (goto_addr & 1U) != 0);
// A popped address equal to the entry return address means a normal return; a target inside this
// function's own address range cannot be resumed and raises an error; any other target goes to the
// indirect jump dispatcher.
if ((goto_addr & ~1U) == returnAddress) return;
if ((goto_addr & ~1U) >= 0x805572a && (goto_addr & ~1U) < 0x8055864) throw Recomp.JumpError("TryHitTarget_Async", 0x8055862, goto_addr);
Recomp.IndirectJump(ctx, goto_addr);
        }
    }
}
