/*
 * Fills in a record passed in R1 and a second block it points to (at +112) from fields of a record
 * passed in R2, working on an emulated register context `ctx` and guest memory. It saves R4–R7,
 * R14 and then R8–R10 on the guest stack and reserves 12 bytes of locals. It then writes fixed
 * defaults and copied values in a fixed order, calling helper routines in between. Each helper
 * call puts a link value in R14 and checks `Recomp.IsUnwinding` afterwards. The routine ends by
 * restoring the saved registers and jumping through the popped return address.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Original semantic function from `InitEntityFromSpawnInfo`.
    /// </summary>
    public static partial class Original
    {
        /// <summary>
        /// Takes its inputs in registers: R0 (only the low byte counts), R1 the record to fill, R2
        /// the record to read from, and R3 an optional pointer, where zero means absent. Results go
        /// only to guest memory; R4–R10 and R13 come back as they were on entry.
        /// </summary>
        public static void InitEntityFromSpawnInfo(RecompContext ctx)
        {
        // Keeps the caller's return address with bit 0 cleared, so the exit code can tell a plain
        // return from a jump to some other address.
        uint iqr14 = (ctx.R14 & ~1u);
        // Adds this block's cost to the scheduler's cycle count first. Pending events then run
        // before any guest state changes.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 4, 5, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        var var_r13_18 = (ctx.R13);
        // Pushes five words at SP-20 upward: R4, R5, R6, R7 and then R14. The epilogue pops them
        // in the same order, so this layout must match it.
        var var_R13_11 = (uint)(var_r13_18 - 20);
        Memory.Write32(var_R13_11, (ctx.R4));
        Memory.Write32((uint)(var_R13_11+4), (ctx.R5));
        Memory.Write32((uint)(var_R13_11+8), (ctx.R6));
        Memory.Write32((uint)(var_R13_11+12), (ctx.R7));
        Memory.Write32((uint)(var_R13_11+16), (ctx.R14));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_11, 5);
        ctx.R13 = var_r13_18 - 20;
        // R8–R10 are moved into R5–R7 and pushed as a second group of three words. The epilogue
        // pops that group into R3–R5 and moves it back, so both sides must keep the same order.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        var var_r13_21 = (ctx.R13);
        var var_R13_18 = (uint)(var_r13_21 - 12);
        Memory.Write32(var_R13_18, (ctx.R5));
        Memory.Write32((uint)(var_R13_18+4), (ctx.R6));
        Memory.Write32((uint)(var_R13_18+8), (ctx.R7));
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_18, 3);
        ctx.R13 = var_r13_21 - 12;
        // Reserves 12 bytes of locals. SP+0 and SP+4 receive the two IntToFixedPoint results, and
        // SP+8 holds the packed word whose address goes to AddPokemonDungeonSprite.
        ctx.R13 = ctx.R13 - 12;
        // Moves the arguments into registers that stay live across the helper calls: R4 gets R0,
        // R8 the R1 record, R7 the R2 record and R10 the R3 pointer.
        ctx.R4 = ctx.R0;
        ctx.R8 = ctx.R1;
        ctx.R7 = ctx.R2;
        ctx.R10 = ctx.R3;
        // Shifting left then right by 24 keeps only the low byte of R0. For example, 0x1FF becomes
        // 0xFF and 0x100 becomes 0, which counts as zero in the test further down.
        ctx.R4 = ctx.R4<<24;
        ctx.R4 = ctx.R4>>24;
        // Reads a pointer from a fixed global word and stores byte 1 at offset 12 from that
        // pointer. The same global word is read again later for several other offsets.
        ctx.R1 = 33797144;
        ctx.R0 = Loads.Word((ctx.R1), 570499585);
        ctx.R5 = 0;
        ctx.R2 = 1;
        // R9 holds the constant 1, written at record+32 and possibly at block+8, until R9 is
        // reused as an address further down.
        ctx.R9 = ctx.R2;
        ctx.R3 = ctx.R9;
        Memory.Write8((ctx.R0+12), (byte)ctx.R3);
        ctx.R0 = ctx.R8;
        // R6 becomes the pointer stored at record+112. Most later writes are at offsets from R6.
        ctx.R6 = Loads.Word((ctx.R0+112), 553722113);
        var arg0_119 = (ctx.R6);
        var arg1_119 = (uint)(0);
        // Adding zero is just a copy into R0, but it also updates C and V the way the guest
        // instruction would.
        var var_R0_116 = (uint)(arg0_119 + arg1_119);
        ctx.C = var_R0_116 < arg0_119;
        ctx.V = (int)((arg0_119 ^ var_R0_116) & (arg1_119 ^ var_R0_116)) < 0;
        ctx.R0 = var_R0_116;
        var var_R1_121 = (uint)(1);
        ctx.N = (int)var_R1_121 < 0;
        ctx.Z = var_R1_121 == 0;
        ctx.R1 = var_R1_121;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 gets the link value for the callee. After the call, if the run is unwinding,
        // execution stays here only when TryResumeAt accepts this point; otherwise the method
        // returns at once.
        ctx.R14 = 134659227;
        ResetMonEntityData(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659226)) return;
        }
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 7, 8, 4, 3);
        // Copies the byte at R2-record+2 into block+164.
        ctx.R1 = Memory.Read8((ctx.R7+2), 816066724);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 164;
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        ctx.R0 = ctx.R8;
        ctx.R0 = ctx.R0 + 32;
        ctx.R1 = ctx.R9;
        // Writes 1 to record+32, then 0 to record+34, because R0 was advanced by 2 in between.
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        ctx.R0 = ctx.R0 + 2;
        Memory.Write8(ctx.R0, (byte)ctx.R5);
        // Record+8 and record+10 both end up as 0xFFFF: the second value comes from 0 minus 1
        // (0xFFFFFFFF) cut down to a halfword. Record+4 and record+6 get 0xFFFE.
        ctx.R0 = 65535;
        ctx.R2 = ctx.R8;
        Memory.Write16((ctx.R2+8), (ushort)ctx.R0);
        ctx.R0 = 1;
        var arg0_137 = (ctx.R0);
        var arg1_137 = (uint)(0);
        var var_R0_134 = (uint)(arg1_137 - arg0_137);
        ctx.C = arg1_137 >= arg0_137;
        ctx.V = (int)((arg1_137 ^ arg0_137) & (arg1_137 ^ var_R0_134)) < 0;
        ctx.R0 = var_R0_134;
        Memory.Write16((ctx.R2+10), (ushort)ctx.R0);
        ctx.R0 = 65534;
        Memory.Write16((ctx.R2+4), (ushort)ctx.R0);
        Memory.Write16((ctx.R2+6), (ushort)ctx.R0);
        // Sets up sub_80694C0's arguments: the record in R0, the sign-extended halfwords at
        // R2-record+12 and +14 in R1 and R2, and 1 in R3.
        ctx.R3 = 12;
        ctx.R1 = Loads.SignedHalfword((ctx.R7+ctx.R3), 1580883514);
        ctx.R0 = 14;
        ctx.R2 = Loads.SignedHalfword((ctx.R7+ctx.R0), 587277057);
        ctx.R0 = ctx.R8;
        var var_R3_149 = (uint)(1);
        ctx.N = (int)var_R3_149 < 0;
        ctx.Z = var_R3_149 == 0;
        ctx.R3 = var_R3_149;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659281;
        sub_80694C0(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659280)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // Calls UpdateEntityPixelPos with the record and 0.
        ctx.R0 = ctx.R8;
        var var_R1_158 = (uint)(0);
        ctx.N = (int)var_R1_158 < 0;
        ctx.Z = var_R1_158 == 0;
        ctx.R1 = var_R1_158;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659289;
        UpdateEntityPixelPos(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659288)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // The whole block through the second GetBaseSpecies check runs only when the low byte of
        // the R0 argument is 0. Otherwise none of these writes happen, block+8 included.
        var var_R4_169 = (ctx.R4);
        ctx.Z = var_R4_169 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        // flagWritten tracks whether the chain of tests below set block+8 to 1. If any test fails,
        // the code after the chain writes 0 there instead.
        bool flagWritten = false;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        ctx.R2 = 0;
        ctx.R1 = Loads.SignedHalfword((ctx.R7+ctx.R2), 4194368);
        // 190 shifted left by 1 is 380. The sign-extended halfword at R2-record+0 must equal
        // exactly 380 for the chain to go on.
        ctx.R0 = 190;
        ctx.R0 = ctx.R0<<1;
        var arg0_185 = (ctx.R1);
        var arg1_185 = (ctx.R0);
        var var_R3_182 = (uint)(arg0_185 - arg1_185);
        ctx.Z = var_R3_182 == 0;
        ctx.C = arg0_185 >= arg1_185;
        ctx.V = (int)((arg0_185 ^ arg1_185) & (arg0_185 ^ var_R3_182)) < 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
        // Reloads the global pointer into R1. Both the byte at +1646 and the byte at +14858 are
        // read relative to it.
        ctx.R3 = 33797144;
        ctx.R1 = Loads.Word((ctx.R3), 419961096);
        ctx.R4 = 1646;
        ctx.R0 = ctx.R1 + ctx.R4;
        ctx.R0 = Memory.Read8(ctx.R0, 3507802388);
        var arg0_195 = (ctx.R0);
        var arg1_195 = (uint)(0);
        var var_R2_192 = (uint)(arg0_195 - arg1_195);
        ctx.Z = var_R2_192 == 0;
        ctx.C = arg0_195 >= arg1_195;
        ctx.V = (int)((arg0_195 ^ arg1_195) & (arg0_195 ^ var_R2_192)) < 0;
        // Going on requires the byte at +1646 to be zero.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R2 = 14858;
        ctx.R0 = ctx.R1 + ctx.R2;
        ctx.R0 = Memory.Read8(ctx.R0, 3490697231);
        var arg0_205 = (ctx.R0);
        var arg1_205 = (uint)(0);
        var var_R2_202 = (uint)(arg0_205 - arg1_205);
        ctx.Z = var_R2_202 == 0;
        ctx.C = arg0_205 >= arg1_205;
        ctx.V = (int)((arg0_205 ^ arg1_205) & (arg0_205 ^ var_R2_202)) < 0;
        // This test is the other way round: the chain goes on only when the byte at +14858 is
        // nonzero.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Memory.Read8((ctx.R7+2), 3507278092);
        var arg0_210 = (ctx.R0);
        var arg1_210 = (uint)(0);
        var var_R2_207 = (uint)(arg0_210 - arg1_210);
        ctx.Z = var_R2_207 == 0;
        ctx.C = arg0_210 >= arg1_210;
        ctx.V = (int)((arg0_210 ^ arg1_210) & (arg0_210 ^ var_R2_207)) < 0;
        // The last test needs R2-record+2 to be zero. Only then is R9's value 1 written to
        // block+8.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        ctx.R3 = ctx.R9;
        Memory.Write8((ctx.R6+8), (byte)ctx.R3);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        flagWritten = true;
        }
        }
        }
        }
        // The default case: any failed test in the chain leaves block+8 at 0.
        if (!flagWritten) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0;
        Memory.Write8((ctx.R6+8), (byte)ctx.R0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        var var_R4_222 = (uint)(2);
        ctx.N = (int)var_R4_222 < 0;
        ctx.Z = var_R4_222 == 0;
        ctx.R4 = var_R4_222;
        // Passes the sign-extended halfword at block+2 to GetBaseSpecies, which returns its result
        // in R0.
        ctx.R0 = Loads.SignedHalfword((ctx.R6+ctx.R4), 4246928674);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659373;
        GetBaseSpecies(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659372)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // Comparing values shifted left by 16 checks only the low 16 bits of the result. 207
        // shifted left by 17 equals 414 shifted left by 16, so a match means the low half is 414;
        // any upper bits are ignored.
        ctx.R0 = ctx.R0<<16;
        ctx.R1 = 207;
        ctx.R1 = ctx.R1<<17;
        var arg0_239 = (ctx.R0);
        var arg1_239 = (ctx.R1);
        var var_R1_236 = (uint)(arg0_239 - arg1_239);
        ctx.Z = var_R1_236 == 0;
        ctx.C = arg0_239 >= arg1_239;
        ctx.V = (int)((arg0_239 ^ arg1_239) & (arg0_239 ^ var_R1_236)) < 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        // On a match, stores byte 1 at offset 14333 from the global pointer.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
        ctx.R0 = 33797144;
        ctx.R0 = Loads.Word((ctx.R0), 406853696);
        ctx.R1 = 14333;
        var arg0_248 = (ctx.R0);
        var arg1_248 = (ctx.R1);
        var var_R0_245 = (uint)(arg0_248 + arg1_248);
        ctx.C = var_R0_245 < arg0_248;
        ctx.V = (int)((arg0_248 ^ var_R0_245) & (arg1_248 ^ var_R0_245)) < 0;
        ctx.R0 = var_R0_245;
        ctx.R1 = 1;
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        var var_R2_252 = (uint)(2);
        ctx.N = (int)var_R2_252 < 0;
        ctx.Z = var_R2_252 == 0;
        ctx.R2 = var_R2_252;
        // Calls GetBaseSpecies a second time with the same input, because the first call's result
        // in R0 was already overwritten.
        ctx.R0 = Loads.SignedHalfword((ctx.R6+ctx.R2), 4245945619);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659403;
        GetBaseSpecies(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659402)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R0<<16;
        // Sign-extends the low 16 bits before comparing with 151. For example, 0xFFFF becomes -1
        // and does not match, while 0x10097 becomes 151 and matches.
        ctx.R0 = (uint)((int)ctx.R0>>16);
        var var_R1_266 = (uint)(ctx.R0 - 151);
        ctx.Z = var_R1_266 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
        ctx.R0 = 33797144;
        ctx.R0 = Loads.Word((ctx.R0), 415242432);
        ctx.R3 = 14335;
        ctx.R0 = ctx.R0 + ctx.R3;
        ctx.R1 = 1;
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        }
        }
        // Block+152 receives the current value of the word at global+14320, and that word is then
        // increased by one. For example, if the counter is 7, block+152 gets 7 and the counter
        // becomes 8.
        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 4, 5, 5, 3);
        ctx.R2 = ctx.R6;
        ctx.R2 = ctx.R2 + 152;
        ctx.R0 = 33797144;
        ctx.R1 = Loads.Word((ctx.R0), 420026633);
        ctx.R4 = 14320;
        ctx.R1 = ctx.R1 + ctx.R4;
        ctx.R0 = Loads.Word((ctx.R1), 1745381384);
        Memory.Write32(ctx.R2, (ctx.R0));
        ctx.R0 = Loads.Word((ctx.R1), 1611161608);
        ctx.R0 = ctx.R0 + 1;
        Memory.Write32(ctx.R1, (ctx.R0));
        ctx.R1 = ctx.R6;
        ctx.R1 = ctx.R1 + 156;
        ctx.R0 = 0;
        // Clears the word at block+156.
        Memory.Write32(ctx.R1, (ctx.R0));
        ctx.R1 = Loads.Halfword((ctx.R7+8), 1593335544);
        ctx.R3 = 8;
        ctx.R0 = Loads.SignedHalfword((ctx.R7+ctx.R3), 671098880);
        // R9 now holds the address block+152 and no longer the constant 1. The
        // AddPokemonDungeonSprite setup reads through it.
        ctx.R9 = ctx.R2;
        var arg0_303 = (ctx.R0);
        var arg1_303 = (uint)(0);
        var var_R2_300 = (uint)(arg0_303 - arg1_303);
        ctx.Z = var_R2_300 == 0;
        ctx.C = arg0_303 >= arg1_303;
        ctx.V = (int)((arg0_303 ^ arg1_303) & (arg0_303 ^ var_R2_300)) < 0;
        // A nonzero halfword at R2-record+8 gives block+9 directly, keeping only its low byte. A
        // zero there makes the code ask GetSpawnedMonsterLevel, passing the halfword at
        // R2-record+0, and store that result's low byte instead.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write8((ctx.R6+9), (byte)ctx.R1);
        } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        var var_R4_301 = (uint)(0);
        ctx.N = (int)var_R4_301 < 0;
        ctx.Z = var_R4_301 == 0;
        ctx.R4 = var_R4_301;
        ctx.R0 = Loads.SignedHalfword((ctx.R7+ctx.R4), 4266196552);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659473;
        GetSpawnedMonsterLevel(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659472)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
        Memory.Write8((ctx.R6+9), (byte)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 1, 1);
        // 138 shifted left by 1 gives offset 276. The word at R2-record+4 is copied to block+276.
        ctx.R0 = 138;
        ctx.R0 = ctx.R0<<1;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = Loads.Word((ctx.R7+4), 604054529);
        Memory.Write32(ctx.R1, (ctx.R0));
        ctx.R4 = 1;
        // R4 is set to 1 here, and block+12 gets it. The two halfword writes after
        // GenerateHiddenPower store whatever R4 holds by then.
        Memory.Write16((ctx.R6+12), (ushort)ctx.R4);
        ctx.R0 = ctx.R6;
        // SetDefaultIQSkills gets block+140 and 0.
        var arg0_321 = (ctx.R0);
        var arg1_321 = (uint)(140);
        var var_R0_318 = (uint)(arg0_321 + arg1_321);
        ctx.C = var_R0_318 < arg0_321;
        ctx.V = (int)((arg0_321 ^ var_R0_318) & (arg1_321 ^ var_R0_318)) < 0;
        ctx.R0 = var_R0_318;
        var var_R1_315 = (uint)(0);
        ctx.N = (int)var_R1_315 < 0;
        ctx.Z = var_R1_315 == 0;
        ctx.R1 = var_R1_315;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659519;
        SetDefaultIQSkills(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659518)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // GenerateHiddenPower gets block+60. The flags set here reflect that address sum.
        ctx.R0 = ctx.R6;
        var arg0_331 = (ctx.R0);
        var arg1_331 = (uint)(60);
        var var_R0_328 = (uint)(arg0_331 + arg1_331);
        ctx.N = (int)var_R0_328 < 0;
        ctx.Z = var_R0_328 == 0;
        ctx.C = var_R0_328 < arg0_331;
        ctx.V = (int)((arg0_331 ^ var_R0_328) & (arg1_331 ^ var_R0_328)) < 0;
        ctx.R0 = var_R0_328;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659527;
        GenerateHiddenPower(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659526)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
        // Writes R4 to block+16 and block+14.
        Memory.Write16((ctx.R6+16), (ushort)ctx.R4);
        Memory.Write16((ctx.R6+14), (ushort)ctx.R4);
        // IntToFixedPoint gets the address of local SP+0 and the value 100. The word left there is
        // then copied to block+316 (158 shifted left by 1).
        ctx.R0 = ctx.R13;
        var var_R1_337 = (uint)(100);
        ctx.N = (int)var_R1_337 < 0;
        ctx.Z = var_R1_337 == 0;
        ctx.R1 = var_R1_337;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659539;
        IntToFixedPoint(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659538)) return;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);
        ctx.R2 = 158;
        ctx.R2 = ctx.R2<<1;
        var arg0_348 = (ctx.R6);
        var arg1_348 = (ctx.R2);
        var var_R1_345 = (uint)(arg0_348 + arg1_348);
        ctx.C = var_R1_345 < arg0_348;
        ctx.V = (int)((arg0_348 ^ var_R1_345) & (arg1_348 ^ var_R1_345)) < 0;
        ctx.R1 = var_R1_345;
        ctx.R0 = Loads.Word(ctx.R13, 2818680833);
        Memory.Write32(ctx.R1, (ctx.R0));
        // Same as above for local SP+4, whose word is copied to block+320 (160 shifted left by 1).
        ctx.R0 = ctx.R13 + 4;
        var var_R1_352 = (uint)(100);
        ctx.N = (int)var_R1_352 < 0;
        ctx.Z = var_R1_352 == 0;
        ctx.R1 = var_R1_352;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659557;
        IntToFixedPoint(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659556)) return;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
        ctx.R3 = 160;
        ctx.R3 = ctx.R3<<1;
        ctx.R1 = ctx.R6 + ctx.R3;
        ctx.R0 = Loads.Word((ctx.R13+4), 1179928148);
        Memory.Write32(ctx.R1, (ctx.R0));
        // With no R3 pointer, block+364 and block+366 are each written with R10's halfword, which
        // is zero. With a pointer, the word it points to is copied to block+364. Either way bytes
        // 364–367 are set.
        ctx.R4 = ctx.R10;
        var var_R4_361 = (ctx.R4);
        ctx.Z = var_R4_361 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 1, 0, 0);
            ctx.R1 = 182;
            ctx.R1 = ctx.R1<<1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R2 = ctx.R10;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R3 = 183;
            ctx.R3 = ctx.R3<<1;
            ctx.R0 = ctx.R6 + ctx.R3;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
        } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
        ctx.R0 = 182;
        ctx.R0 = ctx.R0<<1;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = Loads.Word((ctx.R4), 3758678024);
        Memory.Write32(ctx.R1, (ctx.R0));
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // R7 and R4 both hold zero and serve as the byte, halfword and word sources for the
        // clearing below.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(18, 13, 13, 2, 1);
        ctx.R7 = 0;
        ctx.R4 = 0;
        Memory.Write16((ctx.R6+0), (ushort)ctx.R4);
        ctx.R1 = 162;
        ctx.R1 = ctx.R1<<1;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = 325;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R3 = 250;
        ctx.R3 = ctx.R3<<1;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        // Offsets are built from earlier values: 324 + 178 = 502 gets a zero halfword. Later, 132
        // - 8 = 124 gets a zero halfword and 124 + 131 = 255 gets a zero byte.
        ctx.R1 = ctx.R1 + 178;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 120;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R6;
        ctx.R1 = ctx.R1 + 136;
        ctx.R2 = ctx.R8;
        // Copies the word at record+4 into block+136.
        ctx.R0 = Loads.Word((ctx.R2+4), 472914992);
        Memory.Write32(ctx.R1, (ctx.R0));
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 128;
        Memory.Write32(ctx.R0, (ctx.R4));
        ctx.R0 = ctx.R0 + 4;
        Memory.Write32(ctx.R0, (ctx.R4));
        ctx.R0 = ctx.R0 - 8;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R0 = ctx.R0 + 131;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        // 500 - 128 = 372, so the word at block+372 is cleared, followed by the byte at block+256.
        ctx.R3 = ctx.R3 - 128;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write32(ctx.R0, (ctx.R4));
        ctx.R1 = 128;
        ctx.R1 = ctx.R1<<1;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R0 = ctx.R6;
        var arg0_431 = (ctx.R0);
        var arg1_431 = (uint)(0);
        var var_R0_428 = (uint)(arg0_431 + arg1_431);
        ctx.C = var_R0_428 < arg0_431;
        ctx.V = (int)((arg0_431 ^ var_R0_428) & (arg1_431 ^ var_R0_428)) < 0;
        ctx.R0 = var_R0_428;
        var var_R1_424 = (uint)(1);
        ctx.N = (int)var_R1_424 < 0;
        ctx.Z = var_R1_424 == 0;
        ctx.R1 = var_R1_424;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659693;
        // Calls ResetMonEntityData a second time with the block and 1, after the first round of
        // clearing.
        ResetMonEntityData(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659692)) return;
        }
        // More clearing; the writes from R4 assume it is still zero after the call. Traced
        // offsets: bytes 96–98 and 100, word 512, byte 356 set to 255, and byte 357 set to 0xFF
        // from 0 minus 1.
        Scheduler.Cycles += CPUTiming.ROMFetch(41, 30, 30, 2, 0);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 96;
        Memory.Write8((ctx.R0+2), (byte)ctx.R7);
        Memory.Write8((ctx.R0+1), (byte)ctx.R7);
        Memory.Write8((ctx.R0+0), (byte)ctx.R7);
        ctx.R0 = ctx.R0 + 4;
        Memory.Write8((ctx.R0+0), (byte)ctx.R7);
        ctx.R2 = 128;
        ctx.R2 = ctx.R2<<2;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write32(ctx.R0, (ctx.R4));
        ctx.R3 = 178;
        ctx.R3 = ctx.R3<<1;
        ctx.R1 = ctx.R6 + ctx.R3;
        ctx.R0 = 255;
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R0 = ctx.R0 + 102;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = 1;
        ctx.R0 = (uint)(0 - ctx.R0);
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R1 = 254;
        ctx.R1 = ctx.R1<<1;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write32(ctx.R0, (ctx.R4));
        // Running the chains of adds and subtracts gives zero bytes at 327, 326, 358, 328, 329,
        // 250, 252 and 331, and zero halfwords at 504, 506 and 376.
        ctx.R2 = ctx.R2 - 185;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R3 = ctx.R3 - 30;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R1 - 150;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = ctx.R2 + 177;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R3 = ctx.R3 + 180;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R1 = ctx.R1 - 30;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = ctx.R2 - 175;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R3 = ctx.R3 - 130;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 250;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R0 = ctx.R0 + 2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R1 + 3;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = ctx.R2 + 3;
        ctx.R0 = ctx.R6 + ctx.R2;
        // R5 = 1 is written to byte 332 here and reused as the value for byte 342 after
        // CalcSpeedStage.
        ctx.R5 = 1;
        Memory.Write8(ctx.R0, (byte)ctx.R5);
        // Continuing: halfwords 334 and 336 are cleared, then bytes 338, 339, 340, 341, 361 and
        // 253.
        ctx.R3 = ctx.R3 - 42;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R1 = ctx.R1 + 5;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write16(ctx.R0, (ushort)ctx.R4);
        ctx.R2 = ctx.R2 + 6;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R3 = ctx.R3 + 5;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R4 = 170;
        ctx.R4 = ctx.R4<<1;
        ctx.R0 = ctx.R6 + ctx.R4;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R1 + 5;
        ctx.R0 = ctx.R6 + ctx.R1;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = ctx.R2 + 23;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R0 = ctx.R6;
        ctx.R0 = ctx.R0 + 253;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = ctx.R6;
        ctx.R1 = ctx.R1 + 254;
        // Byte 254 gets 99. After it, bytes 344, 345 and 346 are cleared (173 shifted left by 1 is
        // 346).
        ctx.R0 = 99;
        Memory.Write8(ctx.R1, (byte)ctx.R0);
        ctx.R3 = ctx.R3 + 5;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R4 = ctx.R4 + 5;
        ctx.R0 = ctx.R6 + ctx.R4;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R1 = 173;
        ctx.R1 = ctx.R1<<1;
        var arg0_479 = (ctx.R6);
        var arg1_479 = (ctx.R1);
        var var_R0_476 = (uint)(arg0_479 + arg1_479);
        ctx.N = (int)var_R0_476 < 0;
        ctx.Z = var_R0_476 == 0;
        ctx.C = var_R0_476 < arg0_479;
        ctx.V = (int)((arg0_479 ^ var_R0_476) & (arg1_479 ^ var_R0_476)) < 0;
        ctx.R0 = var_R0_476;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R0 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659899;
        // CalcSpeedStage receives the R1 record.
        CalcSpeedStage(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659898)) return;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13, 6, 6, 1, 0);
        // 171 shifted left by 1 is 342, so byte 342 gets 1 and R1 keeps that address for the test
        // below. Bytes 348, 350, 349, 351 and 352 are then cleared.
        ctx.R2 = 171;
        ctx.R2 = ctx.R2<<1;
        ctx.R1 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R1, (byte)ctx.R5);
        ctx.R3 = 174;
        ctx.R3 = ctx.R3<<1;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R4 = ctx.R4 + 5;
        ctx.R0 = ctx.R6 + ctx.R4;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R2 = ctx.R2 + 7;
        ctx.R0 = ctx.R6 + ctx.R2;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R3 = ctx.R3 + 3;
        ctx.R0 = ctx.R6 + ctx.R3;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R4 = ctx.R4 + 2;
        ctx.R0 = ctx.R6 + ctx.R4;
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        // Byte 342 is reset to 0 when the halfword at block+4 minus 50, cut to 16 bits, is at most
        // 1. For example, 50 gives 0 and 51 gives 1, and both clear it. 52 gives 2 and keeps it,
        // and 49 wraps to 0xFFFF and keeps it.
        ctx.R0 = Loads.Halfword((ctx.R6+4), 67109888);
        ctx.R0 = (uint)(ctx.R0 - 50);
        ctx.R0 = ctx.R0<<16;
        ctx.R0 = ctx.R0>>16;
        var arg0_497 = (ctx.R0);
        var arg1_497 = (uint)(1);
        var var_R1_494 = (uint)(arg0_497 - arg1_497);
        ctx.Z = var_R1_494 == 0;
        ctx.C = arg0_497 >= arg1_497;
        if (ctx.C && !ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        Memory.Write8(ctx.R1, (byte)ctx.R7);
        }
        Scheduler.Cycles += 8 + CPUTiming.ROMFetch(3, 3, 8, 2, 6);
        ctx.R0 = ctx.R8;
        // Packs record+4 into the low half and record+6 into the high half of one word at SP+8.
        // Its address goes to the next call in R2.
        ctx.R1 = Loads.Halfword((ctx.R0+6), 2290124928);
        ctx.R1 = ctx.R1<<16;
        ctx.R0 = Loads.Halfword((ctx.R0+4), 2416087042);
        ctx.R0 = ctx.R0 | ctx.R1;
        Memory.Write32((ctx.R13+8), (ctx.R0));
        ctx.R1 = ctx.R9;
        // AddPokemonDungeonSprite's arguments: R0 is the counter value stored at block+152 (read
        // through R9), R1 is the sign-extended halfword at block+4, R2 is SP+8, and R3 is the byte
        // at global+98824.
        ctx.R0 = Loads.Word((ctx.R1), 1588682417);
        ctx.R2 = 4;
        ctx.R1 = Loads.SignedHalfword((ctx.R6+ctx.R2), 1259096844);
        ctx.R2 = ctx.R13 + 8;
        ctx.R3 = 33797144;
        ctx.R3 = Loads.Word((ctx.R3), 421206299);
        ctx.R4 = 98824;
        var arg0_521 = (ctx.R3);
        var arg1_521 = (ctx.R4);
        var var_R3_518 = (uint)(arg0_521 + arg1_521);
        ctx.N = (int)var_R3_518 < 0;
        ctx.Z = var_R3_518 == 0;
        ctx.C = var_R3_518 < arg0_521;
        ctx.V = (int)((arg0_521 ^ var_R3_518) & (arg1_521 ^ var_R3_518)) < 0;
        ctx.R3 = var_R3_518;
        ctx.R3 = Memory.Read8(ctx.R3, 4238277790);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659989;
        AddPokemonDungeonSprite(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659988)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // LoadIQSkills gets the record, and then sub_806A898 gets the record, 0 and 0.
        ctx.R0 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134659995;
        LoadIQSkills(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134659994)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        ctx.R1 = 0;
        var var_R2_529 = (uint)(0);
        ctx.N = (int)var_R2_529 < 0;
        ctx.Z = var_R2_529 == 0;
        ctx.R2 = var_R2_529;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134660005;
        sub_806A898(ctx);
        if (Recomp.IsUnwinding) {
            if (!Recomp.TryResumeAt(134660004)) return;
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        // Drops the 12 bytes of locals before popping, so SP points back at the saved copies of
        // R8–R10.
        ctx.R13 = ctx.R13 + 12;
        var var_R13_538 = (ctx.R13);
        var var_R13_539 = (uint)(var_R13_538);
        ctx.R3 = Memory.Read32(var_R13_539, 1184974497);
        ctx.R4 = Memory.Read32((uint)(var_R13_539+4), 1184974497);
        ctx.R5 = Memory.Read32((uint)(var_R13_539+8), 1184974497);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_539, 3);
        ctx.R13 = var_R13_538+12;
        // The three words pushed from R5–R7 at entry are popped into R3–R5 and moved back into
        // R8–R10. Then R4–R7 are popped directly.
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        var var_R13_541 = (ctx.R13);
        var var_R13_542 = (uint)(var_R13_541);
        ctx.R4 = Memory.Read32(var_R13_542, 1191200512);
        ctx.R5 = Memory.Read32((uint)(var_R13_542+4), 1191200512);
        ctx.R6 = Memory.Read32((uint)(var_R13_542+8), 1191200512);
        ctx.R7 = Memory.Read32((uint)(var_R13_542+12), 1191200512);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_542, 4);
        ctx.R13 = var_R13_541+16;
        var var_R13_544 = (ctx.R13);
        var var_R13_545 = (uint)(var_R13_544);
        // Pops the saved R14 into R0 as the target address, and the jump cost depends on its bit
        // 0.
        ctx.R0 = Memory.Read32(var_R13_545, 21299525);
        ctx.R13 = var_R13_544+4;
        var var_r0_553 = (ctx.R0);
        Scheduler.Cycles += CPUTiming.JumpCycles(var_r0_553, (var_r0_553 & 1) != 0);
        var jr_Rs_843_833 = (ctx.R0);
        // A target equal to the entry return address just ends the method. Any other target that
        // falls inside the window the second check tests throws a JumpError. Targets outside that
        // window are dispatched through Recomp.IndirectJump.
        if ((jr_Rs_843_833 & ~1u) != iqr14) {
            if ((jr_Rs_843_833 & ~1u) - 134659178u < 854u) {
                throw Recomp.JumpError("InitEntityFromSpawnInfo", 134660018, ctx.R0);
            }
            Recomp.IndirectJump(ctx, jr_Rs_843_833);
        }
        }
    }
}
