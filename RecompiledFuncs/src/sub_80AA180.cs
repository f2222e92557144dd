/*
 * Runs a routine on a register context: R0 points to a data block, R1 holds option bits, and R2
 * and R3 are passed on in one branch. If the 4 bit of R1 is set and sub_80A9344 returns a
 * non-negative halfword, sub_80A8FD8 fills two stack words. Otherwise, if the 8 bit is set,
 * sub_80AC554 and sub_80AC448 play the same roles. On either path, the two words minus sums taken
 * from the block go to VecDirection8Radial, its byte is stored at offset 322, and sub_80AA3F8 then
 * decides the result. R0 comes back as 3 if sub_80AA3F8 returns a nonzero low byte and 0
 * otherwise, and each step charges cycles to Scheduler.Cycles.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// reloc keeps the entry R14 without its low bit, so the epilogue can tell whether the
        /// popped return target needs a plain return or an indirect jump.
        /// </summary>
        public static void sub_80AA180(RecompContext ctx) { uint reloc = ctx.R14 & ~1u;
    // Cycles are charged first, and HandleEvents runs pending events once the count reaches
    // NextEvent.
    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    { uint sp = ctx.R13;
    { uint addr = sp-20; Memory.Write32(addr, ctx.R4); Memory.Write32(addr+4, ctx.R5); Memory.Write32(addr+8, ctx.R6); Memory.Write32(addr+12, ctx.R7); Memory.Write32(addr+16, ctx.R14); }
    // The five-register push of R4–R7 and R14 fills the 20 bytes below the old SP, and
    // SequentialSaving takes back cycles for the sequential stores.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp-20, 5);
    ctx.R13 = sp-20; }
    // The 16 extra bytes are scratch space: a callee fills [sp] and [sp+4], and [sp+8] and [sp+12]
    // hold the differences passed to VecDirection8Radial.
    ctx.R13 = ctx.R13-16;
    // The arguments move to R4–R7 so they survive the calls, and R4 is the base for every later
    // block offset.
    ctx.R4 = ctx.R0;
    ctx.R5 = ctx.R1;
    ctx.R6 = ctx.R2;
    ctx.R7 = ctx.R3;
    // Tests the 4 bit of the option word, and when it is clear control skips to the 8-bit test at
    // L3.
    ctx.R0 = 4;
    ctx.R0 = ctx.R0 & ctx.R5;
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3; }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = 0;
    // R1 is zeroed so the load reads R4+0, and the signed halfword there becomes sub_80A9344's
    // first argument, with 128 as the second.
    ctx.R0 = Loads.SignedHalfword(ctx.R4+ctx.R1, 4160747519);
    ctx.R1 = 128;
    { bool n = (ctx.R1 >> 31) != 0; uint z = ctx.R1; ctx.N = n; ctx.Z = z == 0; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Every call follows this pattern: R14 gets the link value, and if the callee leaves unwinding
    // in progress and TryResumeAt rejects this point, the method returns at once and skips its
    // epilogue.
    ctx.R14 = 134914463; sub_80A9344(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914462U)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    { ctx.R0 = (ctx.R0 << 16); }
    { ctx.R0 = (uint)((int)ctx.R0 >> 16); }
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    // After the low halfword is sign-extended and compared with 0, N != V means it is negative,
    // and the 8-bit path at L3 is tried instead.
    if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Setting R1 to SP gives sub_80A8FD8 the address of the two scratch words it fills.
    ctx.R1 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914477; sub_80A8FD8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914476U)) return;
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 7, 2, 4);
    // 162 << 1 = 324, so this builds [sp+8] = [sp] − (word at R4+324 + word at R4+20).
    ctx.R2 = 162;
    ctx.R2 = (ctx.R2 << 1);
    ctx.R0 = ctx.R4+ctx.R2;
    ctx.R1 = Loads.Word(ctx.R0, 403249161);
    ctx.R0 = Loads.Word(ctx.R4+20, 2550175744);
    ctx.R1 = ctx.R1+ctx.R0;
    ctx.R0 = Loads.Word(ctx.R13, 2416087042);
    ctx.R0 = ctx.R0-ctx.R1;
    Memory.Write32(ctx.R13+8, ctx.R0);
    // 164 << 1 = 328, so [sp+12] = [sp+4] − (word at R4+328 + word at R4+24); for example, 100 −
    // (30 + 20) stores 50.
    ctx.R3 = 164;
    ctx.R3 = (ctx.R3 << 1);
    ctx.R0 = ctx.R4+ctx.R3;
    ctx.R0 = Loads.Word(ctx.R0, 406853696);
    ctx.R1 = Loads.Word(ctx.R4+24, 2567018753);
    ctx.R0 = ctx.R0+ctx.R1;
    ctx.R1 = Loads.Word(ctx.R13+4, 2818746370);
    { uint rn = ctx.R1; uint op2 = ctx.R0; uint result = rn - op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; ctx.R1 = result; }
    // R0 points to the pair at sp+8, which is the argument to VecDirection8Radial.
    ctx.R0 = ctx.R13+8;
    Memory.Write32(ctx.R0+4, ctx.R1);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914519; VecDirection8Radial(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914518U)) return;
    // The low byte of the result is sign-extended into R1 and compared with −1 (R0 = 0 − 1), so a
    // byte of 0xFF sends control to L1 and the method returns 0.
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    { ctx.R0 = (ctx.R0 << 24); }
    { ctx.R1 = (uint)((int)ctx.R0 >> 24); }
    ctx.R0 = 1;
    { ctx.R0 = 0-ctx.R0; }
    { uint rn = ctx.R1; uint op2 = ctx.R0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 2, 1, 1);
    // 161 << 1 = 322: the direction byte is stored there and then read back sign-extended as
    // sub_80AA3F8's second argument.
    ctx.R0 = 161;
    ctx.R0 = (ctx.R0 << 1);
    ctx.R2 = ctx.R4+ctx.R0;
    ctx.R0 = ctx.R1 << 24;
    ctx.R0 = ctx.R0 >> 24;
    Memory.Write8(ctx.R2, (byte)(ctx.R0));
    // The signed byte at R4+349 is compared with the new direction, and only on a mismatch is 1
    // written to R4+348 (174 << 1).
    ctx.R3 = 349;
    ctx.R1 = ctx.R4+ctx.R3;
    ctx.R1 = Memory.Read8(ctx.R1, 369694217);
    ctx.R1 = ctx.R1 << 24;
    { ctx.R1 = (uint)((int)ctx.R1 >> 24); }
    ctx.R0 = ctx.R0 << 24;
    { ctx.R0 = (uint)((int)ctx.R0 >> 24); }
    { uint result = ctx.R1 - ctx.R0; ctx.Z = result == 0; }
    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    else
    { Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
    ctx.R0 = 174;
    ctx.R0 = (ctx.R0 << 1);
    ctx.R1 = ctx.R4+ctx.R0;
    ctx.R0 = 1;
    Memory.Write8(ctx.R1, (byte)ctx.R0); }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = 0;
    ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R2+ctx.R1, 4026593280);
    { uint rn = ctx.R4; uint op2 = 0; uint result = rn + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn; ctx.V = (((rn ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914581; sub_80AA3F8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914580U)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of sub_80AA3F8's result: nonzero goes to L0 and
    // returns 3, while zero goes to L1 and returns 0.
    ctx.R0 = ctx.R0 << 24;
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L1;
    // Control arrives here if the 4 bit is clear or sub_80A9344 returned a negative halfword, and
    // a clear 8 bit then returns 0.
    L3:
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 8;
    ctx.R0 = ctx.R0 & ctx.R5;
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    // sub_80AC554 gets 128 and the caller's R2 and R3, which were kept in R6 and R7, and a
    // negative low halfword result returns 0.
    ctx.R0 = 128;
    ctx.R1 = ctx.R6;
    { uint rn = ctx.R7; uint op2 = 0; uint result = rn + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn; ctx.V = (((rn ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R2 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914611; sub_80AC554(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914610U)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    { ctx.R0 = (ctx.R0 << 16); }
    { ctx.R0 = (uint)((int)ctx.R0 >> 16); }
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // sub_80AC448 fills the scratch words at SP, and the same differences, direction store and
    // sub_80AA3F8 check as on the first path follow.
    ctx.R1 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914625; sub_80AC448(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914624U)) return;
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 7, 2, 4);
    ctx.R1 = 162;
    ctx.R1 = (ctx.R1 << 1);
    ctx.R0 = ctx.R4+ctx.R1;
    ctx.R1 = Loads.Word(ctx.R0, 403249161);
    ctx.R0 = Loads.Word(ctx.R4+20, 2550175744);
    ctx.R1 = ctx.R1+ctx.R0;
    ctx.R0 = Loads.Word(ctx.R13, 2416087042);
    ctx.R0 = ctx.R0-ctx.R1;
    Memory.Write32(ctx.R13+8, ctx.R0);
    ctx.R0 = ctx.R13+8;
    ctx.R2 = 164;
    ctx.R2 = (ctx.R2 << 1);
    ctx.R1 = ctx.R4+ctx.R2;
    ctx.R2 = Loads.Word(ctx.R1, 408033362);
    ctx.R1 = Loads.Word(ctx.R4+24, 2567018753);
    ctx.R2 = ctx.R2+ctx.R1;
    ctx.R1 = Loads.Word(ctx.R13+4, 1614897217);
    { uint rn = ctx.R1; uint op2 = ctx.R2; uint result = rn - op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; ctx.R1 = result; }
    Memory.Write32(ctx.R0+4, ctx.R1);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914667; VecDirection8Radial(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914666U)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    { ctx.R0 = (ctx.R0 << 24); }
    { ctx.R1 = (uint)((int)ctx.R0 >> 24); }
    ctx.R0 = 1;
    { ctx.R0 = 0-ctx.R0; }
    { uint rn = ctx.R1; uint op2 = ctx.R0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 1, 2, 0, 1);
    ctx.R3 = 161;
    ctx.R3 = (ctx.R3 << 1);
    ctx.R2 = ctx.R4+ctx.R3;
    ctx.R0 = ctx.R1 << 24;
    ctx.R0 = ctx.R0 >> 24;
    Memory.Write8(ctx.R2, (byte)(ctx.R0));
    // 322 + 27 = 349, the same comparison byte the first path reads.
    ctx.R3 = ctx.R3+27;
    ctx.R1 = ctx.R4+ctx.R3;
    ctx.R1 = Memory.Read8(ctx.R1, 369694217);
    ctx.R1 = ctx.R1 << 24;
    { ctx.R1 = (uint)((int)ctx.R1 >> 24); }
    ctx.R0 = ctx.R0 << 24;
    { ctx.R0 = (uint)((int)ctx.R0 >> 24); }
    { uint result = ctx.R1 - ctx.R0; ctx.Z = result == 0; }
    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    else
    { Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
    ctx.R0 = 174;
    ctx.R0 = (ctx.R0 << 1);
    ctx.R1 = ctx.R4+ctx.R0;
    ctx.R0 = 1;
    Memory.Write8(ctx.R1, (byte)ctx.R0); }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = 0;
    ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R2+ctx.R1, 4026593280);
    { uint rn = ctx.R4; uint op2 = 0; uint result = rn + op2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rn; ctx.V = (((rn ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134914729; sub_80AA3F8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914728U)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    { uint rn = ctx.R0; uint op2 = 0; uint result = rn - op2; ctx.Z = result == 0; ctx.C = rn >= op2; ctx.V = ((rn ^ op2) & (rn ^ result)) >> 31 != 0; }
    // Zero returns 0 through L1, while nonzero falls into L0 and returns 3.
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
    L0:
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // 3 is the result for a nonzero sub_80AA3F8 byte, and the flags set here are not read before
    // the return.
    ctx.R0 = 3;
    { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L2;
    L1:
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // 0 is returned by every early exit as well as by a zero sub_80AA3F8 byte.
    ctx.R0 = 0;
    { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; }
    L2:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    { ctx.R13 = (uint)((int)ctx.R13 + (int)16); }
    { uint sp = ctx.R13;
    ctx.R4 = Memory.Read32(sp, 1191724808);
    ctx.R5 = Memory.Read32(sp+4, 1191724808);
    ctx.R6 = Memory.Read32(sp+8, 1191724808);
    ctx.R7 = Memory.Read32(sp+12, 1191724808);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
    ctx.R13 = sp+16; }
    { uint sp = ctx.R13;
    // The saved R14 is popped into R1 and used as the jump target.
    ctx.R1 = Memory.Read32(sp, 3052451312);
    ctx.R13 = sp+4;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
    // A target equal to reloc just returns; otherwise a target within the 314 bytes starting at
    // the constant raises a JumpError naming this routine, and any other target goes through
    // IndirectJump.
    if ((target & ~1U) != reloc) { if ((target & ~1U) - 134914434U < 314U) throw Recomp.JumpError("sub_80AA180", 134914746U, target); Recomp.IndirectJump(ctx, target); } }
    return; }
    }
}
