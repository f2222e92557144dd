/*
 * Inspects the tile under the entity returned by GetLeader and reacts to what lies on it, working
 * on an emulated register file (R0–R14 plus N/Z/C/V flags), an emulated stack in Memory, and a
 * running cycle count in Scheduler.Cycles. CheckLeaderTile saves R4–R7, R14 and R8 on that stack,
 * runs RunLeaderTileChecks, then pops them back and returns through the saved R14.
 * RunLeaderTileChecks calls other routines with arguments in R0–R3 and results in R0, stops early
 * at several checks, and dispatches the object on the tile through a word table to a trap path, an
 * item path or no action. If a callee starts unwinding and its resume address is not accepted,
 * false travels back out and the restore is skipped.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.Wasm;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Entry point that owns the stack frame around RunLeaderTileChecks.
            /// </summary>
            public static void CheckLeaderTile(RecompContext ctx) {
                // r13_val keeps the caller's return address with bit 0 cleared, so the exit code
                // can tell whether the popped return address is a plain return.
                uint r13_val = ctx.R14 & ~1U; Scheduler.Cycles += CPUTiming.ROMFetch(0,2,3,0,0);
// Pending scheduler events run before any state changes once the accumulated cycles reach
// NextEvent.
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint r9_val = ctx.R13;
Memory.Write32(r9_val - 20, ctx.R4);
Memory.Write32(r9_val - 16, ctx.R5);
Memory.Write32(r9_val - 12, ctx.R6);
Memory.Write32(r9_val - 8, ctx.R7);
Memory.Write32(r9_val - 4, ctx.R14);
// The five stores are sequential, so the sequential-access saving is refunded from the cycle
// count; R13 drops by 20 bytes only after all stores.
Scheduler.Cycles -= CPUTiming.SequentialSaving(r9_val - 20, 5);
ctx.R13 = r9_val - 20;
// R8 is saved through R7 because the trap path uses R8 as a flag, and the caller's value must be
// restored on exit.
ctx.R7 = ctx.R8; uint sv10 = ctx.R13;
Memory.Write32(sv10 - 4, ctx.R7); ctx.R13 = sv10 - 4U; Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// A false result means unwinding passed through a callee; the function returns at once without
// popping its frame.
if (!RunLeaderTileChecks(ctx)) { return; }
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0,0,2,1,2);
{uint sp = ctx.R13;
// Pops the saved R8 value into R3 first, reversing the push order, then moves it back into R8.
ctx.R3 = Memory.Read32(sp,0xBCF0BCF0); ctx.R13 = sp + 4U;}
ctx.R8 = ctx.R3;
{uint sp = ctx.R13;
// Restores R4–R7 from four consecutive words and refunds the sequential-access saving, as on
// entry.
ctx.R4 = Memory.Read32(sp,0x47004700); ctx.R5 = Memory.Read32(sp + 4, 0x47004700); ctx.R6 = Memory.Read32(sp + 8, 0x47004700); ctx.R7 = Memory.Read32(sp + 12, 0x47004700);
Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
ctx.R13 = sp + 16U;}{uint sp = ctx.R13;
// The last pop takes the saved R14 into R0, which becomes the jump target.
ctx.R0 = Memory.Read32(sp,0xB418B418); ctx.R13 = sp + 4U;}
uint target = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
// Matching r13_val means a normal return to the caller; any other target is taken as an indirect
// jump.
if ((target & ~1U) != r13_val) {
    // The unsigned subtraction wraps for addresses below 0x0805EE32, so only targets in
    // [0x0805EE32, 0x0805EF60) throw; for example 0x0805EE40 gives 0xE < 0x12E and throws, while
    // 0x0805EE30 wraps to a huge value and jumps.
    if ((target & ~1U) - 0x0805EE32U < 0x12EU) { throw Recomp.JumpError("CheckLeaderTile", 0x0805EF5AU, target); }
    Recomp.IndirectJump(ctx, target);
}
            }

            /// <summary>
            /// Returns true when the checks finish or stop early, and false only when unwinding
            /// must continue outward.
            /// </summary>
            private static bool RunLeaderTileChecks(RecompContext ctx) {
// Each call stores a return address with bit 0 set in R14; the resume check uses the same address
// with bit 0 cleared.
ctx.R14 = 0x0805EE3BU; Funcs.GetLeader(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE3AU)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
// R5 holds the GetLeader result for the whole method; a zero value ends the checks.
ctx.R5 = ctx.R0;{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// A nonzero low byte from IsFloorOver ends the checks.
ctx.R14 = 0x0805EE47U; Funcs.IsFloorOver(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE46U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
// Shifting left by 24 keeps only the low byte, so a result of 0x100 counts as zero.
ctx.R0 = ctx.R0 << 24;{ uint __lhs = ctx.R0, __rhs = 0U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// R4 receives the tile pointer for R5 and is later replaced by the object stored on that tile.
ctx.R14 = 0x0805EE55U; Funcs.GetTileAtEntitySafe(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE54U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
// Calls IqSkillIsEnabled with R0 = R5 and R1 = 0x0D.
ctx.R4 = ctx.R0;{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }ctx.R1 = 0x0DU; ctx.N = (int)(ctx.R1)<0; ctx.Z = ctx.R1==0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
ctx.R14 = 0x0805EE5FU; Funcs.IqSkillIsEnabled(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE5EU)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0==0;
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,2,0,2);
// Follows the pointer at R5+0x70 and reads the byte at offset 0xE4; the value 3 skips the
// held-item step.
ctx.R0 = Loads.Word(ctx.R5 + 0x70U,0x78007800);
ctx.R0 = ctx.R0 + 0xE4U;
ctx.R0 = Memory.Read8(ctx.R0,0xD009D009);
ctx.Z = ctx.R0 - 0x3U == 0;
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }ctx.R1 = 0x09U; ctx.N = (int)(ctx.R1)<0; ctx.Z = ctx.R1==0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// With R1 = 9, a false low byte from HasHeldItem leads to sub_804AE84 being called with R5+4.
ctx.R14 = 0x0805EE77U; Funcs.HasHeldItem(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE76U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0==0;
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
{ uint __lhs = ctx.R5, __rhs = 0x04U, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
ctx.R14 = 0x0805EE83U; Funcs.sub_804AE84(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EE82U)) { return false; }
} } }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
// 0x80 << 2 = 0x200, so bit 9 of the tile's halfword decides whether a 1 is stored at offset 1 of
// the structure pointed to by the word at 0x0203B418.
ctx.R1 = Loads.Halfword(ctx.R4,0x800080);
ctx.R0 = 0x80U;
ctx.R0 = ctx.R0 << 2;
ctx.R0 = ctx.R0 & ctx.R1; ctx.Z = ctx.R0==0;
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
ctx.R0 = 0x0203B418U;
ctx.R1 = Loads.Word(ctx.R0,0x70487048);
ctx.R0 = 0x01U;
Memory.Write8(ctx.R1 + 0x01U,(byte)ctx.R0);}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// The word at tile+0x14 is the object handled below; zero ends the checks.
ctx.R4 = Loads.Word(ctx.R4 + 0x14U,0xD05AD05A);{ uint __lhs = ctx.R4, __rhs = 0U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
{ uint __lhs = ctx.R4, __rhs = 0U, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
ctx.R14 = 0x0805EEA3U; Funcs.GetEntityType(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EEA2U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
{ uint __lhs = ctx.R0, __rhs = 0x05U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
// Unsigned compare with 5: a type above 5 sets C and clears Z and ends the checks, so types 0–5
// index the table; for example 6 gives 1 with C set, while 5 gives Z set and continues.
if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
// The table at 0x0805EEB8 holds one word per type, so type 2 reads the entry at 0x0805EEC0.
ctx.R0 = ctx.R0 << 2;
ctx.R1 = 0x0805EEB8U;
{ uint __lhs = ctx.R0, __rhs = ctx.R1, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
ctx.R0 = Loads.Word(ctx.R0,0xB418B418);
uint entry = ctx.R0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// Each table entry selects one of three paths: no action, the trap path, or the item path.
switch(entry & ~1U) {
case 0x0805EF52U:
return true;
case 0x0805EED0U: {
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
{ uint __lhs = ctx.R4, __rhs = 0U, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// Trap path: R6 takes the GetTrapInfo result, and R8 and R7 start at zero as flags for the checks
// below.
ctx.R14 = 0x0805EED7U; Funcs.GetTrapInfo(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EED6U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(8,0,0,0,0);
ctx.R6 = ctx.R0;
ctx.R0 = 0U;
ctx.R8 = ctx.R0;
ctx.R7 = 0U;
{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }ctx.R1 = 0x13U; ctx.N = (int)(ctx.R1)<0; ctx.Z = ctx.R1==0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// With R1 = 0x13 enabled, a zero byte at object+0x20 is set to 1, UpdateTrapsVisibility runs, and
// R7 records that this happened.
ctx.R14 = 0x0805EEE7U; Funcs.IqSkillIsEnabled(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EEE6U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
ctx.R0 = ctx.R0 << 24; ctx.Z = ctx.R0==0;
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = ctx.R4;
ctx.R1 = ctx.R1 + 0x20U;
ctx.R0 = Memory.Read8(ctx.R1,0xD104D104);
{ uint __lhs = ctx.R0, __rhs = 0U, __res = __lhs - __rhs; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,2,0,0);
ctx.R0 = 0x01U; ctx.N = (int)(ctx.R0)<0; ctx.Z = ctx.R0==0;
Memory.Write8(ctx.R1,(byte)ctx.R0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
ctx.R14 = 0x0805EEFFU; Funcs.UpdateTrapsVisibility(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EEFEU)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
ctx.R7 = 0x01U;
} }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// The byte at trap info+1 decides whether to continue: 0 goes on to the R7 check, 1 ends, 2 sets
// R8 and goes on, and any other value leaves R8 zero and ends at the R8 test.
ctx.R0 = Memory.Read8(ctx.R6 + 0x01U,0xD008D008); ctx.Z = ctx.R0==0;
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
{ uint __lhs = ctx.R0, __rhs = 0x01U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
ctx.Z = ctx.R0 - 0x2U == 0;
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
ctx.R1 = 0x01U;
ctx.R8 = ctx.R1; }
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
ctx.R0 = ctx.R8;{ uint __lhs = ctx.R0, __rhs = 0U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
}
Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
{ uint __lhs = ctx.R7, __rhs = 0U, __res = __lhs - __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __lhs>=__rhs; ctx.V = (int)((__lhs^__rhs) & (__lhs^__res))<0; }
// If the earlier step just set the byte at object+0x20, the trap is not triggered.
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
ctx.R1 = ctx.R5 + 0x04U;
{ uint __lhs = ctx.R5, __rhs = 0U, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
ctx.R2 = 0U;
ctx.R3 = 0x01U; ctx.N = (int)(ctx.R3)<0; ctx.Z = ctx.R3==0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// TryTriggerTrap gets R0 = R5, R1 = R5+4, R2 = 0 and R3 = 1.
ctx.R14 = 0x0805EF29U; Funcs.TryTriggerTrap(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EF28U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
case 0x0805EF2AU: {
Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
{ uint __lhs = ctx.R4, __rhs = 0U, __res = __lhs + __rhs; ctx.N = (int)(__res)<0; ctx.Z = __res==0; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// Item path: bit 0x02 of the first byte of the GetItemInfo result picks between a pickup and the
// store below.
ctx.R14 = 0x0805EF31U; Funcs.GetItemInfo(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EF30U)) { return false; }
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = Memory.Read8(ctx.R0,0x40084008);
ctx.R0 = 0x02U;
ctx.R0 = ctx.R0 & ctx.R1; ctx.Z = ctx.R0==0;
if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
} else { Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
{ uint __lhs = ctx.R5, __rhs = 0x04U, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }ctx.R1 = 0x01U; ctx.N = (int)(ctx.R1)<0; ctx.Z = ctx.R1==0;
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
// With bit 0x02 clear, TryLeaderItemPickUp_Async is called with R0 = R5+4 and R1 = 1, and the
// checks end.
ctx.R14 = 0x0805EF43U; Funcs.TryLeaderItemPickUp_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805EF42U)) { return false; }
Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
return true; }
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
ctx.R0 = 0x0203B418U;
ctx.R0 = Loads.Word(ctx.R0,0x00C900C9);
ctx.R1 = 0xB8U;
// 0xB8 << 3 = 0x5C0, so the value 4 goes to the word at that offset in the structure pointed to by
// the word at 0x0203B418.
ctx.R1 = ctx.R1 << 3;
{ uint __lhs = ctx.R0, __rhs = ctx.R1, __res = __lhs + __rhs; ctx.C = __res<__lhs; ctx.V = (int)((__lhs^__res) & (__rhs^__res))<0; ctx.R0 = __res; }
ctx.R1 = 0x04U; ctx.N = (int)(ctx.R1)<0; ctx.Z = ctx.R1==0;
Memory.Write32(ctx.R0, ctx.R1);
return true; }
default:
// A table entry that matches none of the three paths throws.
throw Recomp.SwitchError("CheckLeaderTile", 0x0805EEAEU, entry);
}
            }
        }
    }
}
