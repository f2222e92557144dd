/*
 * Two routines operate on a structure reached through the pointer word stored at 0x203B308.
 * sub_802EC10 builds a table of 8-byte entries at offset 188 of that structure: two entries,
 * followed by an entry of {0, 1}. It sets the first entry's second word to -1 when the slot in
 * byte 8 is a mail-in job slot or more than seven jobs are accepted, and then sets the word at
 * offset 104 to 5 unless that word equals a non -1 entry value. sub_802ECB4 asks sub_8012FD8 about
 * offset 108 and, if the low byte of the answer is zero, lets sub_8013114 fill a stack local; that
 * local then picks which SetPelipperBoardState or sub_8012EA4 call runs. Both routines push
 * callee-saved registers, add CPU timing to Cycles, stop after a call if unwinding cannot resume
 * there, and return through the saved link value.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using AGBModern;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
        /// <summary>
        /// Uses R4 to R7 as scratch and restores them before returning. R6 counts the table entries
        /// whose second word is set before the scan, and ends at 2.
        /// </summary>
        public static void sub_802EC10(RecompContext ctx){
uint _lr; // stored return address
// The entry link address without its Thumb bit, kept so the return at the end can tell a normal
// return from a changed one.
_lr = ctx.R14 & ~1u;
Cycles += 5 + CPUTiming.ROMFetch(4, 4, 5, 4, 2);
if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
// Pushes R4 to R7 and LR as a 20-byte frame. The pop at the end reads them back in the same order.
uint _a2 = ctx.R13 - 20;
Memory.Write32(_a2, ctx.R4);
Memory.Write32(_a2 + 4, ctx.R5);
Memory.Write32(_a2 + 8, ctx.R6);
Memory.Write32(_a2 + 12, ctx.R7);
Memory.Write32(_a2 + 16, ctx.R14);
Cycles -= CPUTiming.SequentialSaving(_a2, 5);
ctx.R13 = ctx.R13 - 20;
ctx.R6 = 0;
ctx.R4 = 0x203B308u;
// R2 holds the structure pointer, and each table offset below is relative to it.
ctx.R2 = Loads.Word(ctx.R4, 0x31BC31BCu);
ctx.R1 = ctx.R2;
ctx.R1 = ctx.R1 + 188;
ctx.R0 = 0x80D4990u;
ctx.R0 = Loads.Word(ctx.R0, 0x31043104u);
// Entry 0, first word: a constant read from ROM at 0x80D4990.
Memory.Write32(ctx.R1, ctx.R0);
{ uint _a = ctx.R1, _b = 4, _r = _a + _b; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0; ctx.R1 = _r; }
{ uint _v = 0x00000004; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
// Entry 0, second word, at offset 192: 4. This may be replaced by -1 below.
Memory.Write32(ctx.R1, ctx.R0);
// The byte at offset 8 is passed in R0 to GetPelipperBoardSlotInfo, and that result is passed
// straight on to IsMailinJobSlot.
ctx.R0 = Memory.Read8(ctx.R2 + 8, 0xFCA3FCA3u);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802EC2Fu;
Funcs.GetPelipperBoardSlotInfo(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EC2Eu)) return;
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802EC33u;
Funcs.IsMailinJobSlot(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EC32u)) return;
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte of the boolean result, so the test ignores the upper
// bits.
ctx.R0 = ctx.R0 << 24;
{ uint _v = ctx.R0 - 0; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0; ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (!ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802EC3Du;
Funcs.GetNumAcceptedJobs(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EC3Cu)) return;
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
{ uint _v = ctx.R0 - 0x7; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.V = ((ctx.R0 ^ 0x7) & (ctx.R0 ^ _v)) >> 31 != 0; }
// Signed R0 <= 7. With up to seven accepted jobs, entry 0 keeps its 4; with eight or more it falls
// through to the -1 write.
if (ctx.Z || ctx.N != ctx.V) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802EC4A;
}
}
// This is reached when the slot is a mail-in slot, or when more than seven jobs are accepted. It
// writes -1 over entry 0's second word, so the scan below skips that entry.
Cycles += 1 + CPUTiming.ROMFetch(0x2, 1, 1, 0, 1);
ctx.R0 = Loads.Word(ctx.R4, 0x21012101u);
ctx.R0 = ctx.R0 + 192;
ctx.R1 = 1;
ctx.R1 = 0 - ctx.R1;
Memory.Write32(ctx.R0, ctx.R1);
// Entry 1 sits at 188 + 1*8. Its first word comes from ROM at 0x80D4970 and its second word at
// offset 200 is 5.
case0x802EC4A: Cycles += 4 + CPUTiming.ROMFetch(0x10, 0x5, 0x5, 0x3, 2);
ctx.R6 = ctx.R6 + 1;
ctx.R4 = 0x203B308u;
ctx.R5 = Loads.Word(ctx.R4, 0x1C2A1C2Au);
ctx.R1 = ctx.R6 << 3;
ctx.R2 = ctx.R5;
ctx.R2 = ctx.R2 + 188;
ctx.R3 = ctx.R2 + ctx.R1;
ctx.R0 = 0x80D4970u;
ctx.R0 = Loads.Word(ctx.R0, 0x1C2B1C2Bu);
  Memory.Write32(ctx.R3, ctx.R0);
ctx.R3 = ctx.R5;
ctx.R3 = ctx.R3 + 192;
ctx.R1 = ctx.R3 + ctx.R1;
ctx.R0 = 0x00000005;
Memory.Write32(ctx.R1, ctx.R0);
// Entry 2, at offsets 204 and 208, holds {0, 1}. R6 becomes 2, so the scan covers only entries 0
// and 1.
ctx.R6 = ctx.R6 + 1;
ctx.R1 = ctx.R6 << 3;
ctx.R2 = ctx.R2 + ctx.R1;
ctx.R0 = 0x00000000;
Memory.Write32(ctx.R2, ctx.R0);
ctx.R1 = ctx.R3 + ctx.R1;
ctx.R0 = 0x00000001;
Memory.Write32(ctx.R1, ctx.R0);
// R7 keeps 0x203B308 so the pointer can be reloaded after the loop has reused R4.
ctx.R2 = 0x00000000;
ctx.R7 = ctx.R4;
{ uint _a = ctx.R2, _b = ctx.R6, _r = _a - _b; ctx.N = _r >> 31 != 0; ctx.C = _a >= _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0; }
// R2 starts at 0 and R6 is 2, so the signed test 0 - 2 always enters the loop here.
if (ctx.N == ctx.V) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802EC9C;
}
else{
Cycles += CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
ctx.R4 = ctx.R5;
ctx.R5 = 0x00000001;
ctx.R5 = 0 - ctx.R5;
ctx.R1 = ctx.R3;
// Loop body. R1 walks the second words at offsets 192 and 200 in 8-byte steps, R4 holds the
// structure pointer, and R5 holds -1. The event check runs on every pass.
case0x802EC88: Cycles += 1 + CPUTiming.ROMFetch(0x1, 0, 0x1, 0, 1);
if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
ctx.R3 = Loads.Word(ctx.R1, 0xD002D002u);
{ uint _v = ctx.R3 - ctx.R5; ctx.Z = _v == 0; }
// Entries whose second word is -1 are skipped without being compared.
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += 1 + CPUTiming.ROMFetch(0x1, 0, 0x1, 0, 1);
ctx.R0 = Loads.Word(ctx.R4 + 104, 0xD006D006u);
{ uint _a = ctx.R3, _b = ctx.R0, _r = _a - _b; ctx.N = _r >> 31 != 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0; }
// If the word at offset 104 matches an entry value, the routine returns without writing it. For
// example, 104 holding 5 always matches entry 1.
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ECA2;
}
}
Cycles += CPUTiming.ROMFetch(0x4, 0, 0, 0, 0);
ctx.R1 = ctx.R1 + 8;
ctx.R2 = ctx.R2 + 1;
{ uint _a = ctx.R2, _b = ctx.R6, _r = _a - _b; ctx.N = _r >> 31 != 0; ctx.C = _a >= _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0; }
// Loops while R2 < 2, signed.
if (ctx.N != ctx.V) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802EC88;
}
}
// No entry matched: the word at offset 104 is set to 5. For example, if entry 0 is -1 and 104
// holds 4, it becomes 5.
case0x802EC9C: Cycles += 1 + CPUTiming.ROMFetch(0x0, 0x1, 0x1, 0, 0x1);
ctx.R1 = Loads.Word(ctx.R7, 0x66886688u);
{ uint _v = 0x00000005; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
Memory.Write32(ctx.R1 + 104, ctx.R0);
// Pops R4 to R7, then pops the saved LR into R0.
case0x802ECA2: Cycles += 2 + CPUTiming.ROMFetch(0x0, 0x0, 0x1, 0x1, 1);
ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700u);
ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700u);
ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700u);
Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
ctx.R13 = ctx.R13 + 16;
ctx.R0 = Memory.Read32(ctx.R13, 0xB308B308u);
ctx.R13 = ctx.R13 + 4;
// A popped address equal to the entry LR is a plain return. Any other address inside this
// routine's own body throws JumpError, and one outside it is dispatched through IndirectJump.
uint _npc = ctx.R0; Cycles += CPUTiming.JumpCycles(_npc, (_npc & 1) != 0); if ((_npc & ~1u) != _lr) { if ((_npc & ~1u) >= 0x802EC12u && (_npc & ~1u) < 0x802ECB4u) throw Recomp.JumpError("sub_802EC10", 0x802ECA6u, _npc); Recomp.IndirectJump(ctx, _npc); return; }
return;
    }

/// <summary>
/// Keeps R4 across the call and reserves a 4-byte stack local, set to 0, that holds the result code
/// for the dispatch below.
/// </summary>
public static void sub_802ECB4(RecompContext ctx){
uint _lr; // stored return address
_lr = ctx.R14 & ~1u;
Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
uint _a1 = ctx.R13 - 8;
Memory.Write32(_a1, ctx.R4);
Memory.Write32(_a1 + 4, ctx.R14);
Cycles -= CPUTiming.SequentialSaving(_a1, 2);
ctx.R13 = ctx.R13 - 8;
ctx.R13 = ctx.R13 - 4;
ctx.R0 = 0x00000000;
Memory.Write32(ctx.R13, ctx.R0);
ctx.R4 = 0x203B308u;
ctx.R0 = Loads.Word(ctx.R4, 0xF7E4F7E4u);
{ uint _a = ctx.R0, _b = 108, _r = _a + _b; ctx.N = _r >> 31 != 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0; ctx.R0 = _r; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ECC7u;
// R0 = structure pointer + 108. Only the low byte of the result decides whether sub_8013114 runs.
Funcs.sub_8012FD8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ECC6u)) return;
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
ctx.Z = ctx.R0 == 0;
// A nonzero low byte skips sub_8013114. The local then stays 0, and no dispatch case matches it,
// so the routine just returns.
if (!ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += 1 + CPUTiming.ROMFetch(0x3, 0, 0x1, 0, 1);
ctx.R0 = Loads.Word(ctx.R4, 0x46694669u);
{ uint _a = ctx.R0, _b = 108, _r = _a + _b; ctx.N = _r >> 31 != 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0; ctx.R0 = _r; }
// The address of the stack local is passed in R1, and the local is read back after the call.
ctx.R1 = ctx.R13;
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ECD7u;
Funcs.sub_8013114(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ECD6u)) return;
Cycles += 1 + CPUTiming.ROMFetch(0x1, 0, 0x1, 0, 1);
ctx.R1 = Loads.Word(ctx.R13, 0xD001D001u);
{ uint _v = ctx.R1 - 0x00000001; ctx.Z = _v == 0; }
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += 1 + CPUTiming.ROMFetch(0x0, 0x0, 0x0, 0x1, 1);
ctx.R0 = Loads.Word(ctx.R4, 0x98009800u);
Memory.Write32(ctx.R0 + 100, ctx.R1);
}
}
// Dispatches on the local value: 1 sets state 3; 2 and 3 depend on a job check; 5 sets state 2.
// The values 0 and 4, and any value above 5 or negative, do nothing.
Cycles += 1 + CPUTiming.ROMFetch(0x1, 0, 0x1, 0, 1);
ctx.R0 = Loads.Word(ctx.R13, 0xD00BD00Bu);
{ uint _v = ctx.R0 - 0x00000002; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0x00000002; ctx.V = ((ctx.R0 ^ 0x00000002) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
{ uint _v = ctx.R0 - 0x2; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.V = ((ctx.R0 ^ 0x2) & (ctx.R0 ^ _v)) >> 31 != 0; }
// Signed value < 2 here. Only 1 has an action; 0 and negative values go to the exit.
if (ctx.Z || ctx.N != ctx.V) {
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
{ uint _v = ctx.R0 - 0x1; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0x1; ctx.V = ((ctx.R0 ^ 0x1) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED3C;
}
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
}
// Value > 2: 3 and 5 are handled, and 4 or above 5 fall to the exit.
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
{ uint _v = ctx.R0 - 0x3; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0x3; ctx.V = ((ctx.R0 ^ 0x3) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED10;
}
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
{ uint _v = ctx.R0 - 0x5; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0x5; ctx.V = ((ctx.R0 ^ 0x5) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED34;
}
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
}
// Value 2. If HasNoPelipperBoardJobs reports true in its low byte, sub_8012EA4 runs; otherwise the
// state becomes 4.
Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED03u;
Funcs.HasNoPelipperBoardJobs(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED02u)) return;
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{ uint _v = ctx.R0 - 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0; ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (!ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED22;
}
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = 0x00000004;
{ uint _v = ctx.R0; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED0Fu;
Funcs.SetPelipperBoardState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED0Eu)) return;
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
// Value 3. If HasNoAcceptedJobs is true, it falls into the same sub_8012EA4 call; otherwise the
// state becomes 8.
case0x802ED10: Cycles += CPUTiming.ROMFetch(0x2, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED15u;
Funcs.HasNoAcceptedJobs(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED14u)) return;
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = ctx.R0 << 24;
{ uint _v = ctx.R0 - 0; ctx.Z = _v == 0; ctx.C = ctx.R0 >= 0; ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ _v)) >> 31 != 0; }
if (!ctx.Z) {
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
}
else{
Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = 0x00000008;
{ uint _v = ctx.R0; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED21u;
Funcs.SetPelipperBoardState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED20u)) return;
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
}
// Calls sub_8012EA4 with structure pointer + 108 in R0 and 1 in R1.
case0x802ED22: Cycles += 2 + CPUTiming.ROMFetch(0x4, 0x1, 0x1, 0x1, 1);
ctx.R0 = 0x203B308u;
ctx.R0 = Loads.Word(ctx.R0, 0x21012101u);
{ uint _a = ctx.R0, _b = 108, _r = _a + _b; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0; ctx.R0 = _r; }
{ uint _v = 0x00000001; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R1 = _v; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED2Fu;
Funcs.sub_8012EA4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED2Eu)) return;
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
// Value 5 sets state 2.
case0x802ED34: Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = 0x00000002;
{ uint _v = ctx.R0; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED3Bu;
Funcs.SetPelipperBoardState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED3Au)) return;
Cycles += CPUTiming.ROMFetch(0x1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
goto case0x802ED42;
// Value 1 sets state 3. This case sits just before the exit, so it falls through without a jump.
case0x802ED3C: Cycles += CPUTiming.ROMFetch(0x3, 0, 0, 0, 0);
ctx.R0 = 0x00000003;
{ uint _v = ctx.R0; ctx.N = _v >> 31 != 0; ctx.Z = _v == 0; ctx.R0 = _v; }
Cycles += CPUTiming.ROMFetch(0x1, 1, 0, 0, 0);
ctx.R14 = 0x802ED43u;
Funcs.SetPelipperBoardState(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED42u)) return;
// Drops the 4-byte local first, then pops R4 and the saved LR. The order must mirror the pushes.
case0x802ED42: Cycles += 2 + CPUTiming.ROMFetch(0x1, 0, 0x1, 0x1, 1);
ctx.R13 = ctx.R13 + 4;
ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
ctx.R13 = ctx.R13 + 4;
ctx.R0 = Memory.Read32(ctx.R13, 0x00000000);
ctx.R13 = ctx.R13 + 4;
// The same return check as in sub_802EC10, limited to this routine's address range.
uint _npc = ctx.R0; Cycles += CPUTiming.JumpCycles(_npc, (_npc & 1) != 0); if ((_npc & ~1u) != _lr) { if ((_npc & ~1u) >= 0x802ECB6u && (_npc & ~1u) < 0x802ED4Au) throw Recomp.JumpError("sub_802ECB4", 0x802ED48u, _npc); Recomp.IndirectJump(ctx, _npc); return; }
return;
    }
}
}
}
