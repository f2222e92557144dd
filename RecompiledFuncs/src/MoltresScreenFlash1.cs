/*
 * Three routines run a screen-flash sequence on the register file in RecompContext, using the
 * emulated stack at R13 and the global Scheduler cycle counter. MoltresScreenFlash1 packs two
 * scaled values taken from R0 and R1 into a stack word and passes its address to sub_8085EC8.
 * MoltresScreenFlash2 does the same setup, keeps the call's result, plays a sound and runs two
 * countdown loops that call SetDungeonBGColorRGB and DungeonRunFrameActions once per step, then
 * ends with sub_8085EB0 and sub_8085F44. MoltresScreenFlash3 runs two sound-and-countdown
 * sequences and ends with sub_8085EB0. Each routine charges fetch cycles, services events when
 * Cycles reaches NextEvent, and on exit checks the popped return address against the R14 value it
 * had on entry.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Takes two signed inputs in R0 and R1. Each input is scaled by 6144, gets an offset, is divided
/// by 256 rounding toward zero and is stored as one halfword of the word at sp+4. The address of
/// that word is passed to sub_8085EC8 in R3.
/// </summary>
public static void MoltresScreenFlash1(RecompContext ctx) {
    // Keeps the caller's link with bit 0 cleared so the epilogue can tell a plain return from a
    // redirected one.
    uint return_addr = ctx.R14 & 0xFFFFFFFEU;
    // Charges the prologue fetch cycles and services pending events before any stack work; the
    // same check repeats at the top of every loop pass in the other routines.
    Scheduler.Cycles += ROMFetch(9, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    { uint temp = ctx.R13 - 4U;
    Write32((uint)(temp), ctx.R14);
    ctx.R13 -= 4; }
    ctx.R13 -= 8;
    ctx.R3 = ctx.R1;
    ctx.R1 = ctx.R0;
    // R0 * 3 << 11 is R0 * 6144, and 0xC0 << 4 adds 3072, so R0 = 1 gives 9216.
    ctx.R1 = ctx.R1 << 1;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R1 = ctx.R1 << 11;
    ctx.R2 = 0xC0;
    ctx.R2 = ctx.R2 << 4;
    ctx.R0 = ctx.R1 + ctx.R2;
    // Subtracting zero never sets V, so the branch is taken exactly when the sum is non-negative.
    uint tmp_852 = ctx.R0;
    uint tmp_853 = 0x0U;
    uint tmp_854 = tmp_852 - tmp_853;
    ctx.N = (int)(tmp_854) < 0;
    ctx.V = (int)((tmp_852 ^ tmp_853) & (tmp_852 ^ tmp_854)) < 0;
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    } else {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); // branch not taken
    // Negative sums get 255 added so the shift below rounds toward zero: -300 becomes -45 and
    // yields -1, where the unadjusted value would yield -2.
    ctx.R0 = ctx.R0 + 0xFFU;
    }
    Scheduler.Cycles += 2 + ROMFetch(11, 2, 2, 1, 1); // loaded literal
    // Shifting left 8 and then logically right 16 keeps bits 8-23, the low halfword of the value
    // divided by 256; 9216 becomes 36.
    ctx.R0 = ctx.R0 << 8;
    ctx.R0 = ctx.R0 >> 16;
    ctx.R1 = 0xFFFF0000U;
    // Only the low halfword of the word at sp+4 is replaced here, and the upper half is kept until
    // the next step sets it.
    ctx.R2 = Word(ctx.R13 + 4U, 0x43024302U);
    ctx.R2 = ctx.R2 & ctx.R1;
    ctx.R2 = ctx.R2 | ctx.R0;
    Write32((uint)(ctx.R13 + 4U), ctx.R2);
    // The second input, held in R3, gets the same treatment with offset 0x80 << 5 = 4096; an input
    // of 1 gives 10240, which becomes 40 after the divide.
    ctx.R0 = ctx.R3;
    ctx.R0 = ctx.R0 << 1;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R0 = ctx.R0 << 11;
    ctx.R1 = 0x80;
    ctx.R1 = ctx.R1 << 5;
    ctx.R0 = ctx.R0 + ctx.R1;
    uint tmp_855 = ctx.R0;
    uint tmp_856 = 0x0U;
    uint tmp_857 = tmp_855 - tmp_856;
    ctx.N = (int)(tmp_857) < 0;
    ctx.V = (int)((tmp_855 ^ tmp_856) & (tmp_855 ^ tmp_857)) < 0;
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    } else {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); // branch not taken
    tmp_855 = ctx.R0; tmp_856 = 0xFFU; tmp_857 = tmp_855 + tmp_856;
    ctx.V = (int)((tmp_855 ^ tmp_857) & (tmp_856 ^ tmp_857)) < 0;
    ctx.R0 = tmp_857;
    }
    Scheduler.Cycles += 1 + ROMFetch(11, 3, 3, 0, 1); // loaded literal
    ctx.R0 = ctx.R0 << 8;
    ctx.R0 = ctx.R0 >> 16;
    // The result goes to the upper halfword and is merged with the low half already in R2, so sp+4
    // becomes (second << 16) | first, e.g. (40 << 16) | 36.
    ctx.R0 = ctx.R0 << 16;
    ctx.R1 = 0xFFFFU;
    ctx.R2 = ctx.R2 & ctx.R1;
    ctx.R2 = ctx.R2 | ctx.R0;
    Write32((uint)(ctx.R13 + 4U), ctx.R2);
    // R0 = 0xB9 << 1 = 370. C takes bit 31 of the value before the shift, which is clear here.
    ctx.R0 = 0xB9;
    tmp_855 = ctx.R0 << 1;
    ctx.C = (ctx.R0 & 0x80000000U) != 0;
    ctx.R0 = tmp_855;
    ctx.R1 = 0x0U;
    // The zero stored at sp is the fifth argument. R1 = 0x10, R2 = 0, and R3 points at the packed
    // word.
    Write32((uint)(ctx.R13), ctx.R1);
    ctx.R1 = 0x10;
    uint tmp_851 = 0x0U;
    ctx.N = (int)(tmp_851) < 0;
    ctx.Z = tmp_851 == 0;
    ctx.R2 = tmp_851;
    ctx.R3 = ctx.R13 + 4U;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // The link value has bit 0 set, matching the bit the entry code strips. TryResumeAt below is
    // given the even address.
    ctx.R14 = 0x8087DD9;
    sub_8085EC8(ctx);
    // If an unwind is in progress and cannot resume at this call site, the routine returns at once
    // and skips the rest.
    if (IsUnwinding && !TryResumeAt(0x08087DD8)) { return; }
    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    // Frees the 8-byte argument area so that R13 points at the saved link again.
    ctx.R13 += 8;
    { ulong _t_858 = ctx.R13; ulong _new_sp = _t_858 + 4UL;
    // Pops the saved link into R0 and pc. If it equals the entry link, the method just returns.
    uint pc = Read32((uint)((_t_858)), 0U); ctx.R0 = pc;
    Scheduler.Cycles += JumpCycles(pc, (pc & 1) != 0);
    ctx.R13 = (uint)(_new_sp);
    if ((pc & ~1u) != return_addr) {
    // An address inside this routine's own range, from 0x08087D82 for 102 bytes, raises JumpError.
    // Because the subtraction is unsigned, addresses below the start wrap high and fail the test.
    // Any other mismatch goes to IndirectJump.
    if ((pc & ~1u) - 0x08087D82U < 102u) { throw JumpError("MoltresScreenFlash1", (0x08087DDC), (pc)); }
    IndirectJump(ctx, pc);
    return;
    }
    }
}

/// <summary>
/// Builds the same packed argument as MoltresScreenFlash1 but with 0x16 in R1. It keeps the result
/// of sub_8085EC8 in R6, plays sound 492 and runs two colour countdowns separated by waits. Finally
/// it passes R6 to sub_8085F44.
/// </summary>
public static void MoltresScreenFlash2(RecompContext ctx) {
    uint return_addr = ctx.R14 & 0xFFFFFFFEU;
    Scheduler.Cycles += ROMFetch(9, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    { uint temp = ctx.R13 - 16U;
    Write32((uint)(temp), ctx.R4);
    Write32((uint)(temp+4U), ctx.R5);
    Write32((uint)(temp+8U), ctx.R6);
    Write32((uint)(temp+12U), ctx.R14);
    Scheduler.Cycles -= SequentialSaving((uint)(temp), 4);
    ctx.R13 -= 16; }
    ctx.R13 -= 8;
    ctx.R3 = ctx.R1;
    ctx.R1 = ctx.R0;
    ctx.R1 = ctx.R1 << 1;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R1 = ctx.R1 << 11;
    ctx.R2 = 0xC0;
    ctx.R2 = ctx.R2 << 4;
    ctx.R0 = ctx.R1 + ctx.R2;
    uint tmp_851 = ctx.R0;
    uint tmp_852 = 0x0U;
    uint tmp_853 = tmp_851 - tmp_852;
    ctx.N = (int)(tmp_853) < 0;
    ctx.V = (int)((tmp_851 ^ tmp_852) & (tmp_851 ^ tmp_853)) < 0;
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    } else {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); // branch not taken
    ctx.R0 = ctx.R0 + 0xFFU;
    }
    Scheduler.Cycles += 2 + ROMFetch(11, 2, 2, 1, 1); // loaded literal
    ctx.R0 = ctx.R0 << 8;
    ctx.R0 = ctx.R0 >> 16;
    ctx.R1 = 0xFFFF0000U;
    ctx.R2 = Word(ctx.R13 + 4U, 0x43024302U);
    ctx.R2 = ctx.R2 & ctx.R1;
    ctx.R2 = ctx.R2 | ctx.R0;
    Write32((uint)(ctx.R13 + 4U), ctx.R2);
    ctx.R0 = ctx.R3;
    ctx.R0 = ctx.R0 << 1;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R0 = ctx.R0 << 11;
    ctx.R1 = 0x80;
    ctx.R1 = ctx.R1 << 5;
    ctx.R0 = ctx.R0 + ctx.R1;
    uint tmp_859 = ctx.R0;
    uint tmp_860 = 0x0U;
    uint tmp_861 = tmp_859 - tmp_860;
    ctx.N = (int)(tmp_861) < 0;
    ctx.V = (int)((tmp_859 ^ tmp_860) & (tmp_859 ^ tmp_861)) < 0;
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    } else {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); // branch not taken
    tmp_859 = ctx.R0; tmp_860 = 0xFFU; tmp_861 = tmp_859 + tmp_860;
    ctx.V = (int)((tmp_859 ^ tmp_861) & (tmp_860 ^ tmp_861)) < 0;
    ctx.R0 = tmp_861;
    }
    Scheduler.Cycles += 1 + ROMFetch(11, 3, 3, 0, 1); // loaded literal
    ctx.R0 = ctx.R0 << 8;
    ctx.R0 = ctx.R0 >> 16;
    ctx.R0 = ctx.R0 << 16;
    ctx.R1 = 0xFFFFU;
    ctx.R2 = ctx.R2 & ctx.R1;
    ctx.R2 = ctx.R2 | ctx.R0;
    Write32((uint)(ctx.R13 + 4U), ctx.R2);
    ctx.R0 = 0xB9;
    tmp_859 = ctx.R0 << 1;
    ctx.C = (ctx.R0 & 0x80000000U) != 0;
    ctx.R0 = tmp_859;
    ctx.R1 = 0x0U;
    Write32((uint)(ctx.R13), ctx.R1);
    // R1 is 0x16 here instead of the 0x10 used by MoltresScreenFlash1; the other arguments match.
    ctx.R1 = 0x16;
    uint tmp_854 = 0x0U;
    ctx.N = (int)(tmp_854) < 0;
    ctx.Z = tmp_854 == 0;
    ctx.R2 = tmp_854;
    ctx.R3 = ctx.R13 + 4U;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E41;
    sub_8085EC8(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E40)) { return; }
    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
    // The result of sub_8085EC8 is kept in R6 so it survives the calls below; adding zero only
    // recomputes V.
    tmp_859 = ctx.R0; tmp_860 = 0x0U; tmp_861 = tmp_859 + tmp_860;
    ctx.V = (int)((tmp_859 ^ tmp_861) & (tmp_860 ^ tmp_861)) < 0;
    ctx.R6 = tmp_861;
    // 0xF6 << 1 = 492 is passed in R0 as the sound id.
    ctx.R0 = 0xF6;
    tmp_861 = ctx.R0 << 1;
    ctx.N = (int)(tmp_861) < 0;
    ctx.Z = tmp_861 == 0;
    ctx.C = (ctx.R0 & 0x80000000U) != 0;
    ctx.R0 = tmp_861;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E4B;
    PlaySoundEffect(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E4A)) { return; }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    // R4 counts down from 250 in steps of 10. R5 holds the constant 1 that each pass stores at sp
    // as the fifth argument.
    ctx.R4 = 0xFA;
    ctx.R5 = 0x1U;
    while (true) {
    Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    // Each step passes R0 = R4, R1 = R2 = 0, R3 = 1 and [sp] = 1, then runs DungeonRunFrameActions
    // with R0 = 70.
    Write32((uint)(ctx.R13), ctx.R5);
    uint tmp_862 = ctx.R4;
    uint tmp_863 = 0x0U;
    uint tmp_864 = tmp_862 + tmp_863;
    ctx.C = tmp_864 < tmp_862;
    ctx.V = (int)((tmp_862 ^ tmp_864) & (tmp_863 ^ tmp_864)) < 0;
    ctx.R0 = tmp_864;
    ctx.R1 = 0x0U;
    ctx.R2 = 0x0U;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    uint tmp_865 = 0x1U;
    ctx.N = (int)(tmp_865) < 0;
    ctx.Z = tmp_865 == 0;
    ctx.R3 = tmp_865;
    ctx.R14 = 0x8087E5D;
    SetDungeonBGColorRGB(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E5C)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    uint tmp_881 = 0x46U;
    ctx.N = (int)(tmp_881) < 0;
    ctx.Z = tmp_881 == 0;
    ctx.R0 = tmp_881;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E63;
    DungeonRunFrameActions(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E62)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R4 -= 0xA;
    // The loop continues while R4 > 19 signed, so calls are made with 250, 240, …, 20, 24 steps in
    // all. After the call with 20, R4 drops to 10 and the loop exits.
    uint tmp_866 = ctx.R4;
    uint tmp_867 = 0x13U;
    uint tmp_868 = tmp_866 - tmp_867;
    ctx.N = (int)(tmp_868) < 0;
    ctx.Z = tmp_868 == 0;
    ctx.C = tmp_866 >= tmp_867;
    ctx.V = (int)((tmp_866 ^ tmp_867) & (tmp_866 ^ tmp_868)) < 0;
    if (!(!ctx.Z && ctx.N == ctx.V)) { break; } // branch not taken
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    }
    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
    // Waits with R0 = 10 and R1 = 70 between the two countdowns.
    ctx.R0 = 0xA;
    uint tmp_869 = 0x46U;
    ctx.N = (int)(tmp_869) < 0;
    ctx.Z = tmp_869 == 0;
    ctx.R1 = tmp_869;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E71;
    DungeonWaitFrames_Async(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E70)) { return; }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    // The second countdown restarts at 250 with the same per-step arguments.
    ctx.R4 = 0xFA;
    ctx.R5 = 0x1U;
    while (true) {
    Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    Write32((uint)(ctx.R13), ctx.R5);
    uint tmp_870 = ctx.R4;
    uint tmp_871 = 0x0U;
    uint tmp_872 = tmp_870 + tmp_871;
    ctx.C = tmp_872 < tmp_870;
    ctx.V = (int)((tmp_870 ^ tmp_872) & (tmp_871 ^ tmp_872)) < 0;
    ctx.R0 = tmp_872;
    ctx.R1 = 0x0U;
    ctx.R2 = 0x0U;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    uint tmp_873 = 0x1U;
    ctx.N = (int)(tmp_873) < 0;
    ctx.Z = tmp_873 == 0;
    ctx.R3 = tmp_873;
    ctx.R14 = 0x8087E83;
    SetDungeonBGColorRGB(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E82)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    uint tmp_882 = 0x46U;
    ctx.N = (int)(tmp_882) < 0;
    ctx.Z = tmp_882 == 0;
    ctx.R0 = tmp_882;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E89;
    DungeonRunFrameActions(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E88)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R4 -= 0xA;
    // This test is R4 >= 0 signed, so calls run from 250 down to 0, 26 in all. After the call with
    // 0, R4 becomes 0xFFFFFFF6, N is set with V clear, and the loop ends.
    uint tmp_874 = ctx.R4;
    uint tmp_875 = 0x0U;
    uint tmp_876 = tmp_874 - tmp_875;
    ctx.N = (int)(tmp_876) < 0;
    ctx.C = tmp_874 >= tmp_875;
    ctx.V = (int)((tmp_874 ^ tmp_875) & (tmp_874 ^ tmp_876)) < 0;
    if (!(ctx.N == ctx.V)) { break; } // branch not taken
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    }
    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 0xA;
    uint tmp_877 = 0x46U;
    ctx.N = (int)(tmp_877) < 0;
    ctx.Z = tmp_877 == 0;
    ctx.R1 = tmp_877;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E97;
    DungeonWaitFrames_Async(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E96)) { return; }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087E9B;
    sub_8085EB0(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087E9A)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    // The result kept from sub_8085EC8 is handed back in R0 as the argument to sub_8085F44.
    ctx.R0 = ctx.R6;
    uint tmp_878 = 0x0U;
    uint tmp_879 = ctx.R0 + tmp_878;
    ctx.N = (int)(tmp_879) < 0;
    ctx.Z = tmp_879 == 0;
    ctx.C = tmp_879 < ctx.R0;
    ctx.V = (int)((ctx.R0 ^ tmp_879) & (tmp_878 ^ tmp_879)) < 0;
    ctx.R0 = tmp_879;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087EA1;
    sub_8085F44(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087EA0)) { return; }
    Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
    // Drops the argument area, then restores R4-R6 from the order in which they were pushed before
    // the return address is popped.
    ctx.R13 += 8;
    { uint temp = ctx.R13;
    ctx.R4 = Read32((uint)(temp), 0x47004700U);
    ctx.R5 = Read32((uint)(temp+4U), 0x47004700U);
    ctx.R6 = Read32((uint)(temp+8U), 0x47004700U);
    Scheduler.Cycles -= SequentialSaving((uint)(temp), 3);
    ctx.R13 = temp + 12; }
    { ulong _t_880 = ctx.R13; ulong _new_sp = _t_880 + 4UL;
    uint pc = Read32((uint)((_t_880)), 0U); ctx.R0 = pc;
    Scheduler.Cycles += JumpCycles(pc, (pc & 1) != 0);
    ctx.R13 = (uint)(_new_sp);
    if ((pc & ~1u) != return_addr) {
    // Uses the same return check as MoltresScreenFlash1, with this routine's range of 198 bytes
    // from 0x08087DEA.
    if ((pc & ~1u) - 0x08087DEAU < 198u) { throw JumpError("MoltresScreenFlash2", (0x08087EA6), (pc)); }
    IndirectJump(ctx, pc);
    return;
    }
    }
}

/// <summary>
/// Takes no inputs. It plays sound 493, runs a colour countdown, waits 30, and then repeats the
/// sound and a slightly longer countdown. It ends with sub_8085EB0. Only R4 and R14 are saved, plus
/// 4 bytes for the stack argument.
/// </summary>
public static void MoltresScreenFlash3(RecompContext ctx) {
    uint return_addr = ctx.R14 & 0xFFFFFFFEU;
    Scheduler.Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    { uint temp = ctx.R13 - 8U;
    Write32((uint)(temp), ctx.R4);
    Write32((uint)(temp+4U), ctx.R14);
    Scheduler.Cycles -= SequentialSaving((uint)(temp), 2);
    ctx.R13 -= 8; }
    ctx.R13 -= 4;
    ctx.R0 = 0x1ED;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087EBB;
    PlaySoundEffect(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087EBA)) { return; }
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    ctx.R4 = 0xFA;
    while (true) {
    Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    // R2 = R4 / 2 rounded toward zero, because adding the sign bit before the arithmetic shift
    // corrects negative values; 250 gives 125 and 10 gives 5.
    ctx.R2 = ctx.R4 >> 31;
    ctx.R2 = ctx.R4 + ctx.R2;
    ctx.R2 = (uint)((int)(ctx.R2) >> 1);
    // Each step passes R0 = R1 = R4, R2 = R4 / 2, R3 = 1 and [sp] = 1.
    ctx.R0 = 0x1U;
    Write32((uint)(ctx.R13), ctx.R0);
    ctx.R0 = ctx.R4;
    uint tmp_881 = ctx.R4;
    uint tmp_882 = 0x0U;
    uint tmp_883 = tmp_881 + tmp_882;
    ctx.C = tmp_883 < tmp_881;
    ctx.V = (int)((tmp_881 ^ tmp_883) & (tmp_882 ^ tmp_883)) < 0;
    ctx.R1 = tmp_883;
    uint tmp_884 = 0x1U;
    ctx.N = (int)(tmp_884) < 0;
    ctx.Z = tmp_884 == 0;
    ctx.R3 = tmp_884;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087ED1;
    SetDungeonBGColorRGB(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087ED0)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    uint tmp_898 = 0x46U;
    ctx.N = (int)(tmp_898) < 0;
    ctx.Z = tmp_898 == 0;
    ctx.R0 = tmp_898;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087ED7;
    DungeonRunFrameActions(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087ED6)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R4 -= 0xA;
    // The loop continues while R4 > 9 signed, so calls run from 250 down to 10, 25 steps. After
    // 10, R4 is 0 and the loop exits.
    uint tmp_885 = ctx.R4;
    uint tmp_886 = 0x9U;
    uint tmp_887 = tmp_885 - tmp_886;
    ctx.N = (int)(tmp_887) < 0;
    ctx.Z = tmp_887 == 0;
    ctx.C = tmp_885 >= tmp_886;
    ctx.V = (int)((tmp_885 ^ tmp_886) & (tmp_885 ^ tmp_887)) < 0;
    if (!(!ctx.Z && ctx.N == ctx.V)) { break; } // branch not taken
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    }
    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
    // Waits with R0 = 30 and R1 = 70 before the sound is played again.
    ctx.R0 = 0x1E;
    uint tmp_888 = 0x46U;
    ctx.N = (int)(tmp_888) < 0;
    ctx.Z = tmp_888 == 0;
    ctx.R1 = tmp_888;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087EE5;
    DungeonWaitFrames_Async(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087EE4)) { return; }
    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
    ctx.R0 = 0x1ED;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087EEB;
    PlaySoundEffect(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087EEA)) { return; }
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    // The second countdown tests R4 >= 0 instead, which adds a step at 0 for 26 calls.
    ctx.R4 = 0xFA;
    while (true) {
    Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {HandleEvents(ctx);}
    ctx.R2 = ctx.R4 >> 31;
    ctx.R2 = ctx.R4 + ctx.R2;
    ctx.R2 = (uint)((int)(ctx.R2) >> 1);
    ctx.R0 = 0x1U;
    Write32((uint)(ctx.R13), ctx.R0);
    ctx.R0 = ctx.R4;
    uint tmp_889 = ctx.R4;
    uint tmp_890 = 0x0U;
    uint tmp_891 = tmp_889 + tmp_890;
    ctx.C = tmp_891 < tmp_889;
    ctx.V = (int)((tmp_889 ^ tmp_891) & (tmp_890 ^ tmp_891)) < 0;
    ctx.R1 = tmp_891;
    uint tmp_892 = 0x1U;
    ctx.N = (int)(tmp_892) < 0;
    ctx.Z = tmp_892 == 0;
    ctx.R3 = tmp_892;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087F01;
    SetDungeonBGColorRGB(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087F00)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    uint tmp_899 = 0x46U;
    ctx.N = (int)(tmp_899) < 0;
    ctx.Z = tmp_899 == 0;
    ctx.R0 = tmp_899;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087F07;
    DungeonRunFrameActions(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087F06)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R4 -= 0xA;
    uint tmp_893 = ctx.R4;
    uint tmp_894 = 0x0U;
    uint tmp_895 = tmp_893 - tmp_894;
    ctx.N = (int)(tmp_895) < 0;
    ctx.C = tmp_893 >= tmp_894;
    ctx.V = (int)((tmp_893 ^ tmp_894) & (tmp_893 ^ tmp_895)) < 0;
    if (!(ctx.N == ctx.V)) { break; } // branch not taken
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // branch taken
    }
    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 0x1E;
    uint tmp_896 = 0x46U;
    ctx.N = (int)(tmp_896) < 0;
    ctx.Z = tmp_896 == 0;
    ctx.R1 = tmp_896;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087F15;
    DungeonWaitFrames_Async(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087F14)) { return; }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8087F19;
    sub_8085EB0(ctx);
    if (IsUnwinding && !TryResumeAt(0x08087F18)) { return; }
    Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
    // Frees the 4-byte argument slot and restores R4; the saved return address is popped next.
    ctx.R13 += 4;
    { uint temp = ctx.R13;
    ctx.R4 = Read32((uint)(temp), 0x47004700U);
    ctx.R13 = temp + 4; }
    { ulong _t_897 = ctx.R13; ulong _new_sp = _t_897 + 4UL;
    uint pc = Read32((uint)((_t_897)), 0x01ED01EDU); ctx.R0 = pc;
    Scheduler.Cycles += JumpCycles(pc, (pc & 1) != 0);
    ctx.R13 = (uint)(_new_sp);
    if ((pc & ~1u) != return_addr) {
    // Uses the same return check, with this routine's range of 114 bytes from 0x08087EB2.
    if ((pc & ~1u) - 0x08087EB2U < 114u) { throw JumpError("MoltresScreenFlash3", (0x08087F1E), (pc)); }
    IndirectJump(ctx, pc);
    return;
    }
    }
}

}
}
