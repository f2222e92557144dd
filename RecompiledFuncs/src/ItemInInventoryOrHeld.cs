/*
 * Emulates a guest ARM CPU running a handful of routines. Each method takes arguments in ctx
 * registers R0–R2, updates the N/Z/C/V flags as the guest would, and adds the cost of every fetch
 * and memory access to Scheduler.Cycles; pending events are handled whenever the count reaches
 * Scheduler.NextEvent. ItemInInventoryOrHeld scans two tables for a flagged entry whose byte
 * matches R0's low byte and returns 1 or 0 in R0. The other methods either store a byte at offset
 * 352 or 254 of the structure whose address is the word at R0 + 112, call sub_806CDD4, or run a
 * timed chain of calls and waits. Methods that call others save R14 on the guest stack at R13, and
 * every method returns normally only when its final jump address matches R14 from entry.
 */
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Returns R0 = 1 when either table holds a flagged entry matching the low byte of R0 on entry,
/// otherwise R0 = 0. R4–R6 are restored before returning.
/// </summary>
public static void ItemInInventoryOrHeld(RecompContext ctx) {
// This is the return address with the Thumb bit cleared. The epilogue compares the popped address
// against it to choose between a plain C# return and an indirect jump.
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += 2 + ROMFetch(3, 2, 2, 1, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
// Pushes R4, R5, R6 and R14 as a 16-byte frame, lowest register at the lowest address, matching
// the pop order in the epilogue. SequentialSaving's result is subtracted because the four stores
// are consecutive.
uint sp = ctx.R13;
uint frame = sp - 16;
Write32(frame, ctx.R4);
Write32(frame + 4, ctx.R5);
Write32(frame + 8, ctx.R6);
Write32(frame + 12, ctx.R14);
Scheduler.Cycles -= SequentialSaving(frame, 4);
ctx.R13 = sp - 16;
// Shifting left and then right by 24 keeps only the low byte: R0 = 0x1234 leaves R6 = 0x34. R6 is
// the value every entry is compared against.
ctx.R0 = (ctx.R0 << 24);
ctx.R6 = ctx.R0 >> 24;
// R5 counts entries. R2 starts at the address stored in the word at 33797216, and entries are 4
// bytes apart.
ctx.R5 = 0;
ctx.R0 = 33797216;
ctx.R2 = Word(ctx.R0, 2014410769u);
ctx.R3 = 1;
// Set only when a match breaks out of either loop. It decides between returning 1 and the 0 set on
// the not-found path.
bool found = false;
while (true) {
Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
// An entry takes part only if bit 0 of its first byte is set; otherwise its byte at offset 2 is
// never read.
ctx.R1 = Read8(ctx.R2, 1074282504u);
ctx.R0 = ctx.R3;
ctx.R0 = ctx.R0 & ctx.R1;
ctx.Z = ctx.R0 == 0;
if (ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else {
Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
// Compares the entry's byte at offset 2 with R6. Only Z decides the branch; C and V are kept to
// mirror the guest flags.
ctx.R0 = Read8(ctx.R2 + 2, 3491680286u);
{ uint __rs = ctx.R0;
uint __rn = ctx.R6;
uint __res = __rs - __rn;
ctx.Z = __res == 0;
ctx.C = __rs >= __rn;
ctx.V = (int)((__rs ^ __rn) & (__rs ^ __res)) < 0; }
if (ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
found = true;
break;
}
}
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
// Advances one entry and stops once R5 > 19 signed (Z clear and N equal to V). After the twentieth
// entry R5 = 20, so 20 - 19 = 1 gives Z false and N = V = false, and the loop ends; entries 0
// through 19 are scanned.
ctx.R2 = ctx.R2 + 4;
ctx.R5 = ctx.R5 + 1;
{ uint __rs = ctx.R5;
uint __rn = 19;
uint __res = __rs - __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.V = (int)((__rs ^ __rn) & (__rs ^ __res)) < 0; }
if (!ctx.Z && ctx.N == ctx.V) {
break;
}
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
// This second pass runs only when the first table had no match, and it walks four slots.
if (!found) {
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
ctx.R5 = 0;
while (true) {
Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
// The slot address is the word at 33797144, plus 79228, plus R5 * 4; for example, R5 = 2 adds 8.
// R4 receives the pointer stored in the slot and is also handed to EntityIsValid in R0.
ctx.R0 = 33797144;
ctx.R0 = Word(ctx.R0, 1242450446u);
ctx.R1 = ctx.R5 << 2;
ctx.R2 = 79228;
ctx.R0 = ctx.R0 + ctx.R2;
ctx.R0 = ctx.R0 + ctx.R1;
ctx.R4 = Word(ctx.R0, 4156487614u);
{ uint __rs = ctx.R4;
uint __rn = 0;
uint __res = __rs + __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R0 = __res; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 holds the address after the call with bit 0 set. If unwinding is in progress afterwards and
// TryResumeAt rejects that address minus one, the method returns at once and skips everything
// below.
ctx.R14 = 134766821;
Funcs.EntityIsValid(ctx);
if (IsUnwinding && !TryResumeAt(134766820)) return;
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of EntityIsValid's result counts, so a result of 256 is treated as false.
ctx.R0 = (ctx.R0 << 24);
ctx.Z = ctx.R0 == 0;
if (ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else {
Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
// For a valid slot, R2 is the word at R4 + 112. Bit 0 of the byte at R2 + 96 gates the comparison,
// just as bit 0 does in the first table.
ctx.R2 = Word(ctx.R4 + 112, 811610208u);
ctx.R0 = ctx.R2;
ctx.R0 = ctx.R0 + 96;
ctx.R1 = Read8(ctx.R0, 1074282504u);
ctx.R0 = 1;
ctx.R0 = ctx.R0 & ctx.R1;
ctx.Z = ctx.R0 == 0;
if (ctx.Z) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else {
Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
ctx.R0 = ctx.R2;
ctx.R0 = ctx.R0 + 98;
// The byte at R2 + 98 is compared with R6, and a match ends the search with found set.
ctx.R0 = Read8(ctx.R0, 3506950407u);
{ uint __rs = ctx.R0;
uint __rn = ctx.R6;
uint __res = __rs - __rn;
ctx.Z = __res == 0;
ctx.C = __rs >= __rn;
ctx.V = (int)((__rs ^ __rn) & (__rs ^ __res)) < 0; }
if (ctx.Z) {
found = true;
break;
}
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
}
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// Continues while R5 <= 3 signed (Z set or N differing from V). Since R5 is incremented first,
// slots 0 to 3 are checked and R5 = 4 exits.
ctx.R5 = ctx.R5 + 1;
{ uint __rs = ctx.R5;
uint __rn = 3;
uint __res = __rs - __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __rs >= __rn;
ctx.V = (int)((__rs ^ __rn) & (__rs ^ __res)) < 0; }
if (ctx.Z || ctx.N != ctx.V) {
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
continue;
}
// All four slots failed, so R0 = 0 with Z set becomes the returned value.
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
ctx.N = false;
ctx.Z = true;
ctx.R0 = 0;
break;
}
}
// A match from either loop lands here and returns 1 with N and Z clear.
if (found) {
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
ctx.N = false;
ctx.Z = false;
ctx.R0 = 1;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
// Restores R4–R6 from the frame, then pops the saved R14 into R1 so that R0 keeps the result.
uint popBase = ctx.R13;
ctx.R4 = Read32(popBase, 1191724808u);
ctx.R5 = Read32(popBase + 4, 1191724808u);
ctx.R6 = Read32(popBase + 8, 1191724808u);
Scheduler.Cycles -= SequentialSaving(popBase, 3);
ctx.R13 = popBase + 12;
ctx.R1 = Read32(ctx.R13, 0);
ctx.R13 = ctx.R13 + 4;
uint releaseAddr = ctx.R1;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
// Unsigned subtraction wraps for addresses below 134766762, so one comparison covers both bounds:
// a mismatched address from 134766762 up to 119 bytes above it raises JumpError. Any other
// mismatch goes through Recomp.IndirectJump.
if ((releaseAddr & ~1u) - 134766762 < 120) {
throw Recomp.JumpError(nameof(ItemInInventoryOrHeld), 134766880, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Stores the low byte of R1 at offset 352 of the structure whose address is the word at R0 + 112.
/// It returns straight through R14 without touching the stack.
/// </summary>
public static void sub_8086124(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
ctx.R0 = Word(ctx.R0 + 112, 5374034u);
// Shifting 176 left once gives the offset 352.
ctx.R2 = 176;
ctx.R2 = (ctx.R2 << 1);
{ uint __rs = ctx.R0;
uint __rn = ctx.R2;
uint __res = __rs + __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R0 = __res; }
Write8(ctx.R0, (byte)ctx.R1);
uint releaseAddr = ctx.R14;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134766886 < 10) {
throw Recomp.JumpError(nameof(sub_8086124), 134766894, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Saves R14, calls DungeonFadeOutBGM with R0 = 60, then alternates DungeonWaitFrames_Async with
/// five calls to sub_8052FB8. Each of those calls gets a word read from a different fixed address.
/// The waits use R0 = 60 first and 30 afterwards, always with R1 = 70, and a wait ends the
/// sequence.
/// </summary>
public static void FrostyForestIntrusionCutscene_Async(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
uint sp = ctx.R13;
Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
ctx.N = false;
ctx.Z = false;
ctx.R0 = 60;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766905;
Funcs.DungeonFadeOutBGM(ctx);
// Every call here follows the same resume rule: the method continues only if no unwinding is
// pending or TryResumeAt accepts the R14 value minus one.
if (IsUnwinding && !TryResumeAt(134766904)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 60;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766913;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766912)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
// R0 receives the word stored at 135292508, not the address itself, before sub_8052FB8 runs.
ctx.R0 = 135292508;
ctx.R0 = Word(ctx.R0, 4281925432u);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766921;
Funcs.sub_8052FB8(ctx);
if (IsUnwinding && !TryResumeAt(134766920)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 30;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766929;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766928)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
ctx.R0 = 135292556;
ctx.R0 = Word(ctx.R0, 4281401136u);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766937;
Funcs.sub_8052FB8(ctx);
if (IsUnwinding && !TryResumeAt(134766936)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 30;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766945;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766944)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
ctx.R0 = 135292628;
ctx.R0 = Word(ctx.R0, 4280876840u);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766953;
Funcs.sub_8052FB8(ctx);
if (IsUnwinding && !TryResumeAt(134766952)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 30;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766961;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766960)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
ctx.R0 = 135292656;
ctx.R0 = Word(ctx.R0, 4280352544u);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766969;
Funcs.sub_8052FB8(ctx);
if (IsUnwinding && !TryResumeAt(134766968)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 30;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766977;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766976)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
ctx.R0 = 135292700;
ctx.R0 = Word(ctx.R0, 4279828248u);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766985;
Funcs.sub_8052FB8(ctx);
if (IsUnwinding && !TryResumeAt(134766984)) return;
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 30;
ctx.N = false;
ctx.Z = false;
ctx.R1 = 70;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134766993;
Funcs.DungeonWaitFrames_Async(ctx);
if (IsUnwinding && !TryResumeAt(134766992)) return;
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
// Pops the saved return address into R0 and jumps there.
ctx.R0 = Read32(ctx.R13, 1717331548u);
ctx.R13 = ctx.R13 + 4;
uint releaseAddr = ctx.R0;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134766898 < 118) {
throw Recomp.JumpError(nameof(FrostyForestIntrusionCutscene_Async), 134766994, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Calls sub_806CDD4 with R0 passed through unchanged, R1 = 0 and R2 = 8, keeping R14 on the guest
/// stack around the call.
/// </summary>
public static void sub_80861A8(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
uint sp = ctx.R13;
Write32(sp - 4, ctx.R14);
ctx.R13 = sp - 4;
ctx.R1 = 0;
ctx.N = false;
ctx.Z = false;
ctx.R2 = 8;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134767027;
Funcs.sub_806CDD4(ctx);
if (IsUnwinding && !TryResumeAt(134767026)) return;
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
ctx.R0 = Read32(ctx.R13, 0);
ctx.R13 = ctx.R13 + 4;
uint releaseAddr = ctx.R0;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134767018 < 12) {
throw Recomp.JumpError(nameof(sub_80861A8), 134767028, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Calls sub_806CDD4 with R1 cut to its low byte and R0 and R2 unchanged. It then writes that byte
/// at offset 254 of the structure whose address is the word at R0 + 112.
/// </summary>
public static void sub_80861B8(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
uint sp = ctx.R13;
uint frame = sp - 12;
Write32(frame, ctx.R4);
Write32(frame + 4, ctx.R5);
Write32(frame + 8, ctx.R14);
Scheduler.Cycles -= SequentialSaving(frame, 3);
ctx.R13 = sp - 12;
// R5 is read before the call because the callee may change R0. R4 and R5 were pushed so their
// values can be relied on across the call under the standard ARM convention.
ctx.R4 = ctx.R1;
ctx.R4 = (ctx.R4 << 24);
ctx.R4 = ctx.R4 >> 24;
ctx.R5 = Word(ctx.R0 + 112, 4159109094u);
{ uint __rs = ctx.R4;
uint __rn = 0;
uint __res = __rs + __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R1 = __res; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134767049;
Funcs.sub_806CDD4(ctx);
if (IsUnwinding && !TryResumeAt(134767048)) return;
Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 2, 0);
{ uint __rs = ctx.R5;
uint __rn = 254;
uint __res = __rs + __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R5 = __res; }
Write8(ctx.R5, (byte)ctx.R4);
uint popBase = ctx.R13;
ctx.R4 = Read32(popBase, 1191200512u);
ctx.R5 = Read32(popBase + 4, 1191200512u);
Scheduler.Cycles -= SequentialSaving(popBase, 2);
ctx.R13 = popBase + 8;
ctx.R0 = Read32(ctx.R13, 0);
ctx.R13 = ctx.R13 + 4;
uint releaseAddr = ctx.R0;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134767034 < 24) {
throw Recomp.JumpError(nameof(sub_80861B8), 134767056, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Calls sub_806CDD4 with R0 and R2 as given and R1 cut to its low byte. It then passes the entry
/// R0, kept in R4, to sub_80861EC, which stores 99 at offset 254.
/// </summary>
public static void sub_80861D4(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
uint sp = ctx.R13;
uint frame = sp - 8;
Write32(frame, ctx.R4);
Write32(frame + 4, ctx.R14);
Scheduler.Cycles -= SequentialSaving(frame, 2);
ctx.R13 = sp - 8;
{ uint __rs = ctx.R0;
uint __rn = 0;
uint __res = __rs + __rn;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R4 = __res; }
ctx.R1 = (ctx.R1 << 24);
{ uint __res = ctx.R1 >> 24;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
// C takes bit 23 of the shifted value, which is the last bit a logical shift right by 24 moves
// out.
ctx.C = (ctx.R1 & 0x800000u) != 0;
ctx.R1 = __res; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134767073;
Funcs.sub_806CDD4(ctx);
if (IsUnwinding && !TryResumeAt(134767072)) return;
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
{ uint __rs = ctx.R4;
uint __rn = 0;
uint __res = __rs + __rn;
ctx.N = (int)__res < 0;
ctx.Z = __res == 0;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R0 = __res; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134767079;
Funcs.sub_80861EC(ctx);
if (IsUnwinding && !TryResumeAt(134767078)) return;
Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
// Pops R4 and then the return address into R0.
ctx.R4 = Read32(ctx.R13, 1191200512u);
ctx.R13 = ctx.R13 + 4;
ctx.R0 = Read32(ctx.R13, 1862299392u);
ctx.R13 = ctx.R13 + 4;
uint releaseAddr = ctx.R0;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134767062 < 22) {
throw Recomp.JumpError(nameof(sub_80861D4), 134767082, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
/// <summary>
/// Stores the byte 99 at offset 254 of the structure whose address is the word at R0 + 112;
/// sub_80861B8 writes its R1 byte at the same offset.
/// </summary>
public static void sub_80861EC(RecompContext ctx) {
uint _returnAddr = ctx.R14 & ~1u;
Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent) {
HandleEvents(ctx);
}
ctx.R0 = Word(ctx.R0 + 112, 560144739u);
{ uint __rs = ctx.R0;
uint __rn = 254;
uint __res = __rs + __rn;
ctx.C = __res < __rs;
ctx.V = (int)((__rs ^ __res) & (__rn ^ __res)) < 0;
ctx.R0 = __res; }
ctx.N = false;
ctx.Z = false;
ctx.R1 = 99;
Write8(ctx.R0, (byte)ctx.R1);
uint releaseAddr = ctx.R14;
Scheduler.Cycles += JumpCycles(releaseAddr, (releaseAddr & 1) != 0);
if ((releaseAddr & ~1u) != _returnAddr) {
if ((releaseAddr & ~1u) - 134767086 < 8) {
throw Recomp.JumpError(nameof(sub_80861EC), 134767092, releaseAddr);
}
Recomp.IndirectJump(ctx, releaseAddr);
}
}
}
}
