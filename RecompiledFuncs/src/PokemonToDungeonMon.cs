/*
 * Copies fields between two memory records by driving emulated CPU registers, a cycle counter and
 * emulated memory. PokemonToDungeonMon reads a record at R1 and fills one at R0, calling helpers
 * for hidden power, moves, the held item and two values scaled by 100. DungeonMonToPokemon moves
 * most of the same fields the other way, with the offsets swapped. DungeonMonToRecruitedPokemon
 * and sub_808DFDC take as destination the word at 33797212 plus R0 times 88; the first hands that
 * entry to DungeonMonToPokemon and the second converts only the item field into it. Each routine
 * saves registers on the emulated stack at R13, polls pending events when Cycles reaches
 * NextEvent, and returns by jumping to the popped return address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void PokemonToDungeonMon(RecompContext ctx) {
// The low bit is cleared so that the address popped at the end can be compared no matter which
// Thumb state bit it carries.
var returnAddress = ctx.R14 & 0xFFFFFFFEu;
Cycles += 4 + ROMFetch(6, 2, 3, 7, 1);
uint r = 0;
if (Cycles >= NextEvent) HandleEvents(ctx);
r = ctx.R13;
r -= 20u;
// Pushes R4–R7 and the return link as five consecutive words; SequentialSaving then takes back the
// cycle discount for the five-word burst.
Write32(r, ctx.R4);
Write32(r + 4, ctx.R5);
Write32(r + 8, ctx.R6);
Write32(r + 12, ctx.R7);
Write32(r + 16, ctx.R14);
Cycles -= SequentialSaving(r, 5);
ctx.R13 = r;
// R8 is saved through R7 into its own slot below the pushed registers, because it is later pointed
// at the second scratch word and must be restored before returning.
ctx.R7 = ctx.R8;
r = ctx.R13;
Write32(r - 4, ctx.R7);
ctx.R13 = r - 4;
// Reserves two scratch words, at R13 and R13+4, which the IntToFixedPoint calls fill later.
ctx.R13 -= 8;
// R5 is the destination record, R6 the source record, and R4 briefly holds the value whose low
// halfword goes to destination offset 10; R5 and R6 are used again after every helper call.
ctx.R5 = ctx.R0;
ctx.R6 = ctx.R1;
ctx.R4 = ctx.R2;
ctx.R0 = Halfword(ctx.R6, 2029025520u);
Write16(ctx.R5, (ushort)ctx.R0);
ctx.R0 = Read8(ctx.R6 + 3, 2326825648u);
Write8(ctx.R5 + 3, (byte)ctx.R0);
ctx.R0 = Halfword(ctx.R6 + 20, 1781557808u);
Write16(ctx.R5 + 8, (ushort)ctx.R0);
ctx.R0 = Word(ctx.R6 + 32, 472390696u);
Write32(ctx.R5 + 76, ctx.R0);
ctx.R0 = ctx.R5;
r = ctx.R0;
// GenerateHiddenPower receives only the address 84 bytes into the destination, so anything it
// writes through R0 lands in that record.
var hiddenPowerAddr = r + 84u;
ctx.N = (int)hiddenPowerAddr < 0;
ctx.Z = hiddenPowerAddr == 0;
ctx.C = hiddenPowerAddr < r;
ctx.V = (int)((r ^ hiddenPowerAddr) & (84u ^ hiddenPowerAddr)) < 0;
ctx.R0 = hiddenPowerAddr;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134798967u;
Funcs.GenerateHiddenPower(ctx);
// If unwinding is in progress and execution cannot resume at this return point (the link value
// with its low bit cleared), the routine returns at once so the unwinding keeps propagating.
if (IsUnwinding && !TryResumeAt(134798966u)) return;
Cycles += 5 + ROMFetch(8, 1, 3, 9, 2);
ctx.R0 = Word(ctx.R6 + 4, 2024831152u);
Write32(ctx.R5 + 4, ctx.R0);
ctx.R0 = Read8(ctx.R6 + 2, 2171371884u);
Write8(ctx.R5 + 2, (byte)ctx.R0);
Write16(ctx.R5 + 10, (ushort)ctx.R4);
ctx.R0 = Halfword(ctx.R6 + 8, 472914992u);
Write16(ctx.R5 + 14, (ushort)ctx.R0);
ctx.R0 = ctx.R6;
ctx.R0 += 36u;
ctx.R1 = Read8(ctx.R0, 810561616u);
ctx.R0 = ctx.R5;
ctx.R0 += 80u;
Write8(ctx.R0, (byte)ctx.R1);
ctx.R0 = Halfword(ctx.R6 + 22, 2183692840u);
Write16(ctx.R5 + 18, (ushort)ctx.R0);
// The same source halfword at offset 22 fills both destination offsets 16 and 18.
Write16(ctx.R5 + 16, (ushort)ctx.R0);
ctx.R0 = ctx.R13 + 4;
// R8 now points at the second scratch word, for the second IntToFixedPoint call.
ctx.R8 = ctx.R0;
ctx.R2 = ctx.R6;
ctx.R2 += 24u;
ctx.R1 = ctx.R5;
ctx.R1 += 20u;
// The counter starts at 1 and the loop exits once it goes signed-negative, so it runs twice: R3
// goes 1→0 (N and V clear, continue), then 0→0xFFFFFFFF (N set, exit). Each pass i copies source
// bytes 24+i and 26+i to destination bytes 20+i and 22+i.
ctx.R3 = 1u;
while (true) {
  Cycles += 2 + ROMFetch(4, 0, 1, 3, 1);
  // Polling inside the loop lets scheduled events fire at their cycle even in the middle of the
  // copy.
  if (Cycles >= NextEvent) HandleEvents(ctx);
  ctx.R0 = Read8(ctx.R2, 2022733968u);
  Write8(ctx.R1, (byte)ctx.R0);
  ctx.R0 = Read8(ctx.R2 + 2, 838939137u);
  Write8(ctx.R1 + 2, (byte)ctx.R0);
  ctx.R2 += 1;
  ctx.R1 += 1;
  ctx.R3 -= 1;
  var statCount = ctx.R3;
  var statLimit = 0u;
  var statDiff = statCount - statLimit;
  ctx.N = (int)statDiff < 0;
  ctx.V = (int)((statCount ^ statLimit) & (statCount ^ statDiff)) < 0;
  if (ctx.N != ctx.V) break;
  Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
ctx.R0 = Word(ctx.R6 + 28, 472390696u);
Write32(ctx.R5 + 24, ctx.R0);
ctx.R0 = ctx.R5;
ctx.R0 += 28u;
ctx.R1 = ctx.R6;
r = ctx.R1;
var movesAddr = r + 44u;
ctx.N = (int)movesAddr < 0;
ctx.Z = movesAddr == 0;
ctx.C = movesAddr < r;
ctx.V = (int)((r ^ movesAddr) & (44u ^ movesAddr)) < 0;
ctx.R1 = movesAddr;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799047u;
// CopyAndResetMoves is passed destination+28 in R0 and source+44 in R1.
Funcs.CopyAndResetMoves(ctx);
if (IsUnwinding && !TryResumeAt(134799046u)) return;
Cycles += ROMFetch(10, 0, 0, 0, 0);
ctx.R3 = 0;
ctx.R0 = 40u;
ctx.R0 += ctx.R6;
ctx.R12 = ctx.R0;
ctx.R2 = ctx.R5;
ctx.R2 += 64u;
ctx.R7 = ctx.R5;
ctx.R7 += 88u;
ctx.R4 = ctx.R6;
ctx.R4 += 76u;
// Copies ten bytes, from source 76..85 to destination 88..97. The exit needs R3 above 9 (Z clear
// and N equal to V after R3−9), so after index 9 is copied R3 is 10, 10−9 = 1, and the loop stops.
while (true) {
  Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  ctx.R0 = ctx.R7 + ctx.R3;
  ctx.R1 = ctx.R4 + ctx.R3;
  ctx.R1 = Read8(ctx.R1, 855716609u);
  Write8(ctx.R0, (byte)ctx.R1);
  ctx.R3 += 1;
  var nameIndex = ctx.R3;
  var nameLength = 9u;
  var nameDiff = nameIndex - nameLength;
  ctx.N = (int)nameDiff < 0;
  ctx.Z = nameDiff == 0;
  ctx.V = (int)((nameIndex ^ nameLength) & (nameIndex ^ nameDiff)) < 0;
  if (!ctx.Z && ctx.N == ctx.V) break;
  Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
ctx.R0 = ctx.R12;
ctx.R1 = Read8(ctx.R0, 1124614920u);
// Negating, OR-ing with the original and shifting right by 31 turns the item byte into 1 if it is
// nonzero and 0 if it is zero. For example, with 5, −5 | 5 has its top bit set, giving 1.
ctx.R0 = 0u - ctx.R1;
ctx.R0 |= ctx.R1;
ctx.R0 >>= 31;
var hasItem = ctx.R0;
var noItem = 0u;
var itemDiff = hasItem - noItem;
ctx.Z = itemDiff == 0;
ctx.C = hasItem >= noItem;
ctx.V = (int)((hasItem ^ noItem) & (hasItem ^ itemDiff)) < 0;
// With no item, R0 is 0, so three zero bytes are written at destination offsets 64..66 in place of
// calling BulkItemToItem.
if (ctx.Z) {
Cycles += ROMFetch(1, 1, 0, 0, 0);
Cycles += ROMFetch(0, 1, 0, 2, 0);
Write8(ctx.R2 + 2, (byte)ctx.R0);
Write8(ctx.R2 + 1, (byte)ctx.R0);
Write8(ctx.R2, (byte)ctx.R0);
}
else {
Cycles += ROMFetch(4, 0, 0, 0, 0);
r = ctx.R2;
var itemAddr = r + 0u;
ctx.N = (int)itemAddr < 0;
ctx.Z = itemAddr == 0;
ctx.C = itemAddr < r;
ctx.V = (int)((r ^ itemAddr) & (0u ^ itemAddr)) < 0;
ctx.R0 = itemAddr;
ctx.R1 = ctx.R12;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799103u;
Funcs.BulkItemToItem(ctx);
if (IsUnwinding && !TryResumeAt(134799102u)) return;
Cycles += ROMFetch(1, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R13;
var scale = 100u;
ctx.N = (int)scale < 0;
ctx.Z = scale == 0;
ctx.R1 = scale;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799119u;
// IntToFixedPoint gets the first scratch word's address and 100 in R1, and the word left there is
// copied to destination offset 68. The second call, made through R8, fills the word that goes to
// offset 72.
Funcs.IntToFixedPoint(ctx);
if (IsUnwinding && !TryResumeAt(134799118u)) return;
Cycles += 1 + ROMFetch(3, 0, 1, 1, 1);
ctx.R0 = Word(ctx.R13, 1178617408u);
Write32(ctx.R5 + 68, ctx.R0);
ctx.R0 = ctx.R8;
scale = 100u;
ctx.N = (int)scale < 0;
ctx.Z = scale == 0;
ctx.R1 = scale;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799131u;
Funcs.IntToFixedPoint(ctx);
if (IsUnwinding && !TryResumeAt(134799130u)) return;
Cycles += 4 + ROMFetch(0, 0, 3, 2, 3);
ctx.R0 = Word(ctx.R13 + 4, 2952966146u);
Write32(ctx.R5 + 72, ctx.R0);
// The epilogue undoes the prologue in reverse: it drops the scratch words, restores R8 from its
// slot via R3, pops R4–R7, and then pops the return address into R0.
ctx.R13 += 8;
r = ctx.R13;
ctx.R3 = Read32(r, 3169893616u);
ctx.R13 = r + 4;
ctx.R8 = ctx.R3;
r = ctx.R13;
ctx.R4 = Read32(r, 1191200512u);
ctx.R5 = Read32(r + 4, 1191200512u);
ctx.R6 = Read32(r + 8, 1191200512u);
ctx.R7 = Read32(r + 12, 1191200512u);
Cycles -= SequentialSaving(r, 4);
ctx.R13 = r + 16;
r = ctx.R13;
ctx.R0 = Read32(r, 0u);
ctx.R13 = r + 4;
var jumpTarget = ctx.R0;
Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
// A popped address other than the caller's return is treated as an indirect jump. Unsigned
// subtraction makes targets below the routine's start wrap high and fail the range test. A target
// inside this routine's own range throws JumpError, and any other target is dispatched through
// IndirectJump.
if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
  if ((jumpTarget & 0xFFFFFFFEu) - 134798930u < 216u) 
    throw JumpError("PokemonToDungeonMon", 134799144u, jumpTarget);
  IndirectJump(ctx, jumpTarget);
}
}
/// <summary>
/// Computes the entry address as the word at 33797212 plus R0×88; index 3, for example, gives an
/// offset of 264. It passes that address as R0 to DungeonMonToPokemon, with the caller's R1
/// untouched, and that routine writes into R0 and reads from R1.
/// </summary>
public static void DungeonMonToRecruitedPokemon(RecompContext ctx) {
var returnAddress = ctx.R14 & 0xFFFFFFFEu;
Cycles += 2 + ROMFetch(3, 2, 2, 2, 1);
uint r = 0;
if (Cycles >= NextEvent) HandleEvents(ctx);
r = ctx.R13;
r -= 4u;
// Only the return link is pushed, since R14 is overwritten by the call below.
Write32(r, ctx.R14);
ctx.R13 = r;
ctx.R3 = 33797212u;
ctx.R2 = 88u;
Cycles += Multiply(ctx.R2);
ctx.R2 = ctx.R0 * ctx.R2;
ctx.R0 = Word(ctx.R3, 4026593280u);
var baseAddr = ctx.R0;
var offset = ctx.R2;
r = baseAddr + offset;
ctx.N = (int)r < 0;
ctx.Z = r == 0;
ctx.C = r < baseAddr;
ctx.V = (int)((baseAddr ^ r) & (offset ^ r)) < 0;
ctx.R0 = r;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799165u;
Funcs.DungeonMonToPokemon(ctx);
if (IsUnwinding && !TryResumeAt(134799164u)) return;
Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
r = ctx.R13;
ctx.R0 = Read32(r, 3025974364u);
ctx.R13 = r + 4;
var jumpTarget = ctx.R0;
Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
  if ((jumpTarget & 0xFFFFFFFEu) - 134799150u < 22u) 
    throw JumpError("DungeonMonToRecruitedPokemon", 134799166u, jumpTarget);
  IndirectJump(ctx, jumpTarget);
}
}
/// <summary>
/// Reverses most of PokemonToDungeonMon's mapping: each field goes back to the offset it came from
/// there, for example source 8→destination 20 and source 76→destination 32. Source offsets 10, 16,
/// 68, 72 and 84 are not read.
/// </summary>
public static void DungeonMonToPokemon(RecompContext ctx) {
var returnAddress = ctx.R14 & 0xFFFFFFFEu;
Cycles += 9 + ROMFetch(7, 2, 4, 15, 2);
uint r = 0;
if (Cycles >= NextEvent) HandleEvents(ctx);
r = ctx.R13;
r -= 20u;
Write32(r, ctx.R4);
Write32(r + 4, ctx.R5);
Write32(r + 8, ctx.R6);
Write32(r + 12, ctx.R7);
Write32(r + 16, ctx.R14);
Cycles -= SequentialSaving(r, 5);
ctx.R13 = r;
// Here R5 is the destination and R4 the source, unlike R5 and R6 in PokemonToDungeonMon.
ctx.R5 = ctx.R0;
ctx.R4 = ctx.R1;
ctx.R0 = Halfword(ctx.R4, 2027976928u);
Write16(ctx.R5, (ushort)ctx.R0);
ctx.R0 = Read8(ctx.R4 + 3, 2300610848u);
Write8(ctx.R5 + 3, (byte)ctx.R0);
ctx.R0 = Halfword(ctx.R4 + 8, 1826647264u);
Write16(ctx.R5 + 20, (ushort)ctx.R0);
ctx.R0 = Word(ctx.R4 + 76, 1751148640u);
Write32(ctx.R5 + 32, ctx.R0);
ctx.R0 = Word(ctx.R4 + 4, 2023782560u);
Write32(ctx.R5 + 4, ctx.R0);
ctx.R0 = Read8(ctx.R4 + 2, 2313193952u);
Write8(ctx.R5 + 2, (byte)ctx.R0);
ctx.R0 = Halfword(ctx.R4 + 14, 471866400u);
Write16(ctx.R5 + 8, (ushort)ctx.R0);
ctx.R0 = ctx.R4;
ctx.R0 += 80u;
ctx.R1 = Read8(ctx.R0, 807677988u);
ctx.R0 = ctx.R5;
ctx.R0 += 36u;
Write8(ctx.R0, (byte)ctx.R1);
ctx.R0 = Halfword(ctx.R4 + 18, 471997474u);
Write16(ctx.R5 + 22, (ushort)ctx.R0);
ctx.R2 = ctx.R4;
ctx.R2 += 20u;
ctx.R1 = ctx.R5;
ctx.R1 += 24u;
ctx.R3 = 1u;
// Same two-pass copy as before, this time from source bytes 20..23 into destination bytes 24..27.
while (true) {
  Cycles += 2 + ROMFetch(4, 0, 1, 3, 1);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  ctx.R0 = Read8(ctx.R2, 2022733968u);
  Write8(ctx.R1, (byte)ctx.R0);
  ctx.R0 = Read8(ctx.R2 + 2, 838939137u);
  Write8(ctx.R1 + 2, (byte)ctx.R0);
  ctx.R2 += 1;
  ctx.R1 += 1;
  ctx.R3 -= 1;
  var statCount = ctx.R3;
  var statLimit = 0u;
  var statDiff = statCount - statLimit;
  ctx.N = (int)statDiff < 0;
  ctx.V = (int)((statCount ^ statLimit) & (statCount ^ statDiff)) < 0;
  if (ctx.N != ctx.V) break;
  Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
ctx.R0 = Word(ctx.R4 + 24, 472390696u);
Write32(ctx.R5 + 28, ctx.R0);
ctx.R0 = ctx.R5;
ctx.R0 += 44u;
ctx.R1 = ctx.R4;
r = ctx.R1;
var movesAddr = r + 28u;
ctx.N = (int)movesAddr < 0;
ctx.Z = movesAddr == 0;
ctx.C = movesAddr < r;
ctx.V = (int)((r ^ movesAddr) & (28u ^ movesAddr)) < 0;
ctx.R1 = movesAddr;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799267u;
Funcs.CopyBareMoveData(ctx);
if (IsUnwinding && !TryResumeAt(134799266u)) return;
Cycles += ROMFetch(8, 0, 0, 0, 0);
ctx.R3 = 0;
ctx.R7 = ctx.R4;
ctx.R7 += 64u;
ctx.R6 = ctx.R5;
ctx.R6 += 40u;
// R6 takes destination+40 before R5 is advanced to destination+76, because R5 is the base for both
// addresses.
ctx.R5 += 76u;
ctx.R2 = ctx.R4;
ctx.R2 += 88u;
while (true) {
  Cycles += 1 + ROMFetch(4, 0, 1, 1, 1);
  if (Cycles >= NextEvent) HandleEvents(ctx);
  ctx.R0 = ctx.R5 + ctx.R3;
  ctx.R1 = ctx.R2 + ctx.R3;
  ctx.R1 = Read8(ctx.R1, 855716609u);
  Write8(ctx.R0, (byte)ctx.R1);
  ctx.R3 += 1;
  var nameIndex = ctx.R3;
  var nameLength = 9u;
  var nameDiff = nameIndex - nameLength;
  ctx.N = (int)nameDiff < 0;
  ctx.Z = nameDiff == 0;
  ctx.V = (int)((nameIndex ^ nameLength) & (nameIndex ^ nameDiff)) < 0;
  if (!ctx.Z && ctx.N == ctx.V) break;
  Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
// Only bit 0 of the byte at source offset 64 chooses the item path; when that bit is clear, the
// zero result is stored as the single byte at destination offset 40.
ctx.R0 = Read8(ctx.R7, 1073823745u);
ctx.R1 = 1u;
ctx.R1 &= ctx.R0;
var itemFlag = ctx.R1;
var noFlag = 0u;
var flagDiff = itemFlag - noFlag;
ctx.N = (int)flagDiff < 0;
ctx.Z = flagDiff == 0;
ctx.C = itemFlag >= noFlag;
ctx.V = (int)((itemFlag ^ noFlag) & (itemFlag ^ flagDiff)) < 0;
if (ctx.Z) {
Cycles += ROMFetch(1, 1, 0, 0, 0);
Cycles += ROMFetch(0, 1, 0, 0, 0);
Write8(ctx.R6, (byte)ctx.R1);
}
else {
Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R6;
r = ctx.R7;
var itemAddr = r + 0u;
ctx.N = (int)itemAddr < 0;
ctx.Z = itemAddr == 0;
ctx.C = itemAddr < r;
ctx.V = (int)((r ^ itemAddr) & (0u ^ itemAddr)) < 0;
ctx.R1 = itemAddr;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799315u;
// ItemToBulkItem receives destination+40 in R0 and source+64 in R1.
Funcs.ItemToBulkItem(ctx);
if (IsUnwinding && !TryResumeAt(134799314u)) return;
Cycles += ROMFetch(1, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
r = ctx.R13;
ctx.R4 = Read32(r, 1191200512u);
ctx.R5 = Read32(r + 4, 1191200512u);
ctx.R6 = Read32(r + 8, 1191200512u);
ctx.R7 = Read32(r + 12, 1191200512u);
Cycles -= SequentialSaving(r, 4);
ctx.R13 = r + 16;
r = ctx.R13;
ctx.R0 = Read32(r, 3036722432u);
ctx.R13 = r + 4;
var jumpTarget = ctx.R0;
Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
  if ((jumpTarget & 0xFFFFFFFEu) - 134799174u < 150u) 
    throw JumpError("DungeonMonToPokemon", 134799322u, jumpTarget);
  IndirectJump(ctx, jumpTarget);
}
}
/// <summary>
/// Uses the same entry computation as DungeonMonToRecruitedPokemon but converts only the item. Bit
/// 0 of the byte at R1+64 chooses between storing 0 at entry+40 and calling ItemToBulkItem with
/// entry+40 and R1+64.
/// </summary>
public static void sub_808DFDC(RecompContext ctx) {
var returnAddress = ctx.R14 & 0xFFFFFFFEu;
Cycles += 3 + ROMFetch(5, 2, 3, 2, 2);
uint r = 0;
if (Cycles >= NextEvent) HandleEvents(ctx);
r = ctx.R13;
r -= 4u;
Write32(r, ctx.R14);
ctx.R13 = r;
ctx.R3 = 33797212u;
ctx.R2 = 88u;
Cycles += Multiply(ctx.R2);
ctx.R2 = ctx.R0 * ctx.R2;
ctx.R0 = Word(ctx.R3, 826290496u);
ctx.R3 = ctx.R0 + ctx.R2;
// R1 is advanced in place, so the else branch passes R1+64, not the caller's R1, as the item
// source.
ctx.R1 += 64u;
ctx.R0 = Read8(ctx.R1, 1073889282u);
ctx.R2 = 1u;
ctx.R2 &= ctx.R0;
var itemFlag = ctx.R2;
ctx.Z = itemFlag == 0;
if (ctx.Z) {
Cycles += ROMFetch(1, 1, 0, 0, 0);
Cycles += ROMFetch(2, 1, 0, 0, 0);
ctx.R0 = ctx.R3;
r = ctx.R0;
var emptyItemAddr = r + 40u;
ctx.N = (int)emptyItemAddr < 0;
ctx.Z = emptyItemAddr == 0;
ctx.C = emptyItemAddr < r;
ctx.V = (int)((r ^ emptyItemAddr) & (40u ^ emptyItemAddr)) < 0;
ctx.R0 = emptyItemAddr;
Write8(ctx.R0, (byte)ctx.R2);
}
else {
Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = ctx.R3;
r = ctx.R0;
var itemAddr = r + 40u;
ctx.N = (int)itemAddr < 0;
ctx.Z = itemAddr == 0;
ctx.C = itemAddr < r;
ctx.V = (int)((r ^ itemAddr) & (40u ^ itemAddr)) < 0;
ctx.R0 = itemAddr;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134799357u;
Funcs.ItemToBulkItem(ctx);
if (IsUnwinding && !TryResumeAt(134799356u)) return;
Cycles += ROMFetch(1, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
r = ctx.R13;
ctx.R0 = Read32(r, 0u);
ctx.R13 = r + 4;
var jumpTarget = ctx.R0;
Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
  if ((jumpTarget & 0xFFFFFFFEu) - 134799326u < 48u) 
    throw JumpError("sub_808DFDC", 134799372u, jumpTarget);
  IndirectJump(ctx, jumpTarget);
}
}
}}
