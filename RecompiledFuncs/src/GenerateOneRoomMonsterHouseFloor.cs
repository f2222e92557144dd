/*
 * Emulates one ARM Thumb routine on the register context. It reserves a 7200-byte stack area and
 * initializes a grid in it with InitDungeonGrid. It then writes bounds into that area and, for
 * every coordinate pair inside them, changes a tile through GetTileMut before passing the area to
 * GenerateMonsterHouse. Registers r4 to r9 and the link register are saved on the emulated stack
 * and restored in reverse order. Cycle costs build up in Scheduler.Cycles, and pending events are
 * handled whenever the count reaches Scheduler.NextEvent, including once per loop pass.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    public static void GenerateOneRoomMonsterHouseFloor(RecompContext ctx) {
// This is the return address with its Thumb bit cleared, compared with the popped link value at
// the end to choose between a plain return and an indirect jump.
uint returntarget = ctx.R14 & ~1u;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 2, 1, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint local_14 = ctx.R13 - (0x14);
Memory.Write32(local_14 + (0), ctx.R4); // push {r4, }
Memory.Write32(local_14 + (4), ctx.R5); // push {r4, r5, }
Memory.Write32(local_14 + (8), ctx.R6); // push {r4, r5, r6, }
Memory.Write32(local_14 + (12), ctx.R7); // push {r4, r5, r6, r7, }
Memory.Write32(local_14 + (16), ctx.R14); // push {r4, r5, r6, r7, lr, }
Scheduler.Cycles -= CPUTiming.SequentialSaving(local_14, 5); ctx.R13 = ctx.R13 - (0x14);
ctx.R7 = ctx.R9;
ctx.R6 = ctx.R8;
uint local_18 = ctx.R13 - (0x8);
Memory.Write32(local_18 + (0), ctx.R6); // push {r6, r7, }
Memory.Write32(local_18 + (4), ctx.R7); // push {r6, r7, }
Scheduler.Cycles -= CPUTiming.SequentialSaving(local_18, 2); ctx.R13 = ctx.R13 - (0x8);
// Adding 0xFFFFE3E0 wraps around, so this subtracts 0x1C20 (7200) bytes, the same amount added
// back before the epilogue.
ctx.R4 = 0xFFFFE3E0;
ctx.R13 = ctx.R13 + ctx.R4;
ctx.R0 = ctx.R13;
ctx.R1 = 1;
{uint result = ctx.R2 = (ctx.R1); ctx.N = (int)(result) < 0; ctx.Z = result == 0;}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// Each call first stores a return address in R14. Afterwards, if the context is unwinding,
// execution goes on only if it can resume at that address with the low bit cleared; otherwise this
// method returns at once.
ctx.R14 = 134531375;
InitDungeonGrid(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531374)) { return; }
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 5, 7, 2, 2);
ctx.R0 = ctx.R13;
ctx.R3 = 0;
ctx.R2 = 2;
// Four signed halfwords hold the loop bounds. Offset 0 is the start (2) and offset 4 the exclusive
// end (54) of the outer coordinate; offsets 2 and 6 are the start (2) and exclusive end (30) of
// the inner one. They are written over the start of the area InitDungeonGrid just filled.
Memory.Write16(ctx.R0 + (0), (ushort)ctx.R2); // strh r2, [r0, #0x0]
ctx.R1 = ctx.R13;
ctx.R0 = 54;
Memory.Write16(ctx.R1 + (4), (ushort)ctx.R0); // strh r0, [r1, #0x4]
ctx.R0 = ctx.R13;
Memory.Write16(ctx.R0 + (2), (ushort)ctx.R2); // strh r2, [r0, #0x2]
ctx.R0 = 30;
Memory.Write16(ctx.R1 + (6), (ushort)ctx.R0); // strh r0, [r1, #0x6]
ctx.R0 = ctx.R13;
ctx.R1 = 1;
Memory.Write8(ctx.R0 + (10), (byte)ctx.R1); // strb r1, [r0, #0xa]
Memory.Write8(ctx.R0 + (11), (byte)ctx.R1); // strb r1, [r0, #0xb]
Memory.Write8(ctx.R0 + (8), (byte)ctx.R3); // strb r3, [r0, #0x8]
ctx.R1 = 0x0;
ctx.R5 = SignedHalfword(ctx.R0 + ctx.R1, 0x5E805E80);
ctx.R2 = 4;
ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0xDA25DA25);
{uint tmp = ctx.R5 - ctx.R0; ctx.N = (int)(tmp) < 0; ctx.C = ctx.R5 >= ctx.R0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ tmp)) < 0;}
// In this signed compare, N equal to V means r5 >= r0, so both loops are skipped when the start is
// not below the end.
if (ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R6 = ctx.R13;
do {
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
ctx.R0 = 2;
ctx.R4 = SignedHalfword(ctx.R6 + ctx.R0, 0x5E705E70);
ctx.R1 = 6;
ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x42844284);
// R7 keeps the next outer coordinate because R5 is only advanced after the inner loop.
ctx.R7 = ctx.R5 + 1;
{uint tmp = ctx.R4 - ctx.R0; ctx.N = (int)(tmp) < 0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ tmp)) < 0;}
if (ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
ctx.R2 = 0;
// R8 and R9 keep their values across the calls: the 0xFFFC mask and a zero byte.
ctx.R9 = ctx.R2;
ctx.R0 = 0xFFFC;
ctx.R8 = ctx.R0;
do {
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
// GetTileMut receives the outer coordinate in R0 and the inner one in R1, and returns a tile
// pointer in R0.
ctx.R0 = ctx.R5;
{uint n = ctx.R4; uint m = 0; uint d = n + m; ctx.N = (int)(d) < 0; ctx.Z = d == 0; ctx.C = d < n; ctx.V = (int)((n ^ d) & (m ^ d)) < 0; ctx.R1 = d;}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134531451;
GetTileMut(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531450)) { return; }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
ctx.R1 = Halfword(ctx.R0, 0x40114011);
ctx.R2 = ctx.R8;
// This clears the two low bits of the tile's first halfword and sets them to 01, keeping the other
// 14 bits; for example, 0x0013 becomes 0x0011.
ctx.R1 = ctx.R1 & ctx.R2;
ctx.R2 = 1;
ctx.R1 = ctx.R1 | ctx.R2;
Memory.Write16(ctx.R0 + (0), (ushort)ctx.R1); // strh r1, [r0, #0x0]
ctx.R0 = ctx.R5;
{uint n = ctx.R4; uint m = 0; uint d = n + m; ctx.N = (int)(d) < 0; ctx.Z = d == 0; ctx.C = d < n; ctx.V = (int)((n ^ d) & (m ^ d)) < 0; ctx.R1 = d;}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134531471;
// The pointer is fetched again because R0 was overwritten by the outer coordinate; byte 9 of the
// same tile is then set to zero.
GetTileMut(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531470)) { return; }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
ctx.R1 = ctx.R9;
Memory.Write8(ctx.R0 + (9), (byte)ctx.R1); // strb r1, [r0, #0x9]
ctx.R4 = ctx.R4 + 1;
ctx.R2 = 6;
// The end bound is reloaded each pass, and the loop exits once r4 reaches it, so with bounds 2 and
// 30 the inner body runs 28 times per outer pass.
ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0xDBEADBEA);
{uint tmp = ctx.R4 - ctx.R0; ctx.N = (int)(tmp) < 0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ tmp)) < 0;}
if (ctx.N == ctx.V) { break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} while (true);
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R5 = ctx.R7;
ctx.R1 = 4;
ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0xDBDADBDA);
{uint tmp = ctx.R5 - ctx.R0; ctx.N = (int)(tmp) < 0; ctx.C = ctx.R5 >= ctx.R0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ tmp)) < 0;}
if (ctx.N == ctx.V) { break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} while (true);
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
// GenerateMonsterHouse gets the stack area in R0, 1 in both R1 and R2, and 999 in R3.
ctx.R3 = 0x3E7;
ctx.R0 = ctx.R13;
ctx.R1 = 1;
{uint result = ctx.R2 = (ctx.R1); ctx.N = (int)(result) < 0; ctx.Z = result == 0;}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134531507;
GenerateMonsterHouse(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134531506)) { return; }
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
ctx.R3 = 0xE1;
{uint result = (ctx.R3) << (5); ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = (ctx.R3 & (1u << 27)) != 0; ctx.R3 = result;}
ctx.R13 = ctx.R13 + ctx.R3;
uint local_38 = ctx.R13;
{
uint addr = local_38;
ctx.R3 = Memory.Read32(addr + (0), 0x46A146A1); // pop {r3, r4, }
ctx.R4 = Memory.Read32(addr + (4), 0x46A146A1); // pop {r3, r4, }
Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
ctx.R13 = local_38 + 8;
}
// The saved R8 and R9 come back through R3 and R4 because Thumb pops only reach low registers.
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
uint local_44 = ctx.R13;
{
uint addr = local_44;
ctx.R4 = Memory.Read32(addr + (0), 0x47004700); // pop {r4, r5, r6, r7, }
ctx.R5 = Memory.Read32(addr + (4), 0x47004700); // pop {r4, r5, r6, r7, }
ctx.R6 = Memory.Read32(addr + (8), 0x47004700); // pop {r4, r5, r6, r7, }
ctx.R7 = Memory.Read32(addr + (12), 0x47004700); // pop {r4, r5, r6, r7, }
Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
ctx.R13 = local_44 + 16;
}
uint local_54 = ctx.R13;
{
uint addr = local_54;
// The saved link value is popped into R0 rather than PC, so the return goes through the target
// check below.
ctx.R0 = Memory.Read32(addr + (0), 0xE3E0E3E0); // pop {r0, }
ctx.R13 = local_54 + 4;
}
uint local_58 = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(local_58, (local_58 & 1) != 0);
// A mismatched target inside this routine's own address range raises a jump error; any other
// mismatched target is dispatched through IndirectJump.
if ((local_58 & ~1u) != returntarget) {
if ((local_58 & ~1u) - (134531354) < 182) { throw Recomp.JumpError("GenerateOneRoomMonsterHouseFloor", 134531522, local_58); } else {
Recomp.IndirectJump(ctx, local_58);
}
}
}
}
}
