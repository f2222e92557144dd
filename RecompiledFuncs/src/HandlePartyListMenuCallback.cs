/*
 * Runs a party-list menu callback written as emulated ARM code on a shared RecompContext, whose
 * registers R0–R14 and N/Z/C/V flags act as the calling convention. It saves R4, R5 and R14 and
 * reserves a 24-byte frame. It then reads a word through the pointer held at address 33796792. If
 * that value is 25 or less, the method dispatches through a 4-byte-per-entry table at 134373876.
 * Each case places arguments in R0–R3, and sometimes in stack words, calls one or more Funcs
 * helpers and ends at a common exit that restores the saved registers. Every instruction group
 * adds to Scheduler.Cycles, so cycle cost is tracked along each path.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

#pragma warning disable CA1050

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Callers must set R14 to the return address and R13 to a stack pointer before
            /// calling. The method can return early when a callee starts an unwind that cannot
            /// resume here, and that return skips the normal exit.
            /// </summary>
            public static void HandlePartyListMenuCallback(RecompContext ctx) {
                // Return address with bit 0 cleared, kept for the comparison at exit. For example,
                // an R14 of 134373987 gives 134373986.
                uint returnTarget = (ctx.R14 & 4294967294u);
                            // Cycle cost is added before any work. Pending scheduler events run
                            // only when the count has reached NextEvent, so events can fire at the
                            // very start of the callback.
                            Scheduler.Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and R14 as three words just below the old stack pointer, with R4
                // at the lowest address. The pops at exit read them back in the same order.
                uint _sp26_0 = ctx.R13;
                uint _sp26_1 = _sp26_0 - 12u;
                Write32(_sp26_1, ctx.R4);
                Write32(_sp26_1 + 4u, ctx.R5);
                Write32(_sp26_1 + 8u, ctx.R14);
                // SequentialSaving gives back part of the cost for the three consecutive stores,
                // which is why it is subtracted here and not added.
                Scheduler.Cycles -= SequentialSaving(_sp26_1, 3);
                ctx.R13 = _sp26_0 - 12u;
            }
// sub r13,24
ctx.R13 = ctx.R13 - 24u;
// R1 holds an address whose word is a pointer. The next line reads that pointer, and the line
// after reads a word through it, leaving the selector in R0.
ctx.R1 = 33796792u;
ctx.R0 = Word(ctx.R1, 470555660u);
// The selector value is read through the pointer, so whatever the pointed-to structure holds at
// this point decides the case taken.
ctx.R0 = Word(ctx.R0, 672737305u);
// mov r4,r1
ctx.R4 = ctx.R1;
// cmp r0,25
{
    // This block models the compare by subtracting 25 from the selector and setting all four flags
    // from the result.
    uint _val27_0 = ctx.R0;
    uint _val27_1 = 25u;
    uint _result27_0 = (uint)(_val27_0 - _val27_1);
    ctx.N = (int)(_result27_0) < 0;
    ctx.Z = _result27_0 == 0u;
    // C is set when no borrow occurs. With a selector of 26, the result is 1, so C is true and Z
    // is false. With a selector of 25, Z is true. With a selector of 0, C is false.
    ctx.C = _val27_0 >= _val27_1;
    ctx.V = (int)((_val27_0 ^ _val27_1) & (_val27_0 ^ _result27_0)) < 0;
}
// bhi
if (!ctx.C || ctx.Z) {
    // The branch below is taken only when C is set and Z is clear, which means the unsigned
    // selector is above 25. That path jumps straight to the exit. The values 0 through 25 fall
    // through to the table, and this line charges the not-taken cost.
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
} else {
    // Taken path. It charges two fetch costs and then skips all cases.
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L__080264ba; // bhi taken
}
// From here on R4 keeps the same pointer address that R1 held. Many cases read their working
// structure through R4 after R1 is reused for the table base.
Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
// lsl r0,r0,2
ctx.R0 = (uint)(ctx.R0 << 2);
// Base of the jump table. Each entry is one word, so the selector is scaled by 4 before it is
// added.
ctx.R1 = 134373876u;
// add r0,r0,r1
{
    // Worked example: a selector of 3 becomes 12 after the shift, and 12 + 134373876 = 134373888
    // is the entry address. This add also sets all four flags.
    uint _arg28_0 = ctx.R0;
    uint _arg28_1 = ctx.R1;
    uint _result28_0 = _arg28_0 + _arg28_1;
    ctx.N = (int)_result28_0 < 0;
    ctx.Z = _result28_0 == 0u;
    ctx.C = _result28_0 < _arg28_0;
    ctx.V = (int)((_arg28_0 ^ _result28_0) & (_arg28_1 ^ _result28_0)) < 0;
    ctx.R0 = _result28_0;
}
// The word read from the table entry becomes the jump target.
ctx.R0 = Word(ctx.R0, 2998448824u);
// mov pc,r0
uint jumpTarget = ctx.R0;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
// Bit 0 of the target is masked off before matching, so entries that differ only in that bit reach
// the same label.
switch (jumpTarget & 4294967294u) {
case 134373980u: goto L__0802625c; // jump-table
case 134374056u: goto L__080262a8; // jump-table
case 134374124u: goto L__080262ec; // jump-table
case 134374138u: goto L__080262fa; // jump-table
case 134374150u: goto L__08026306; // jump-table
case 134374160u: goto L__08026310; // jump-table
case 134374174u: goto L__0802631e; // jump-table
case 134374182u: goto L__08026326; // jump-table
case 134374224u: goto L__08026350; // jump-table
case 134374242u: goto L__08026362; // jump-table
case 134374280u: goto L__08026388; // jump-table
case 134374290u: goto L__08026392; // jump-table
case 134374316u: goto L__080263ac; // jump-table
case 134374368u: goto L__080263e0; // jump-table
case 134374392u: goto L__080263f8; // jump-table
case 134374412u: goto L__0802640c; // jump-table
case 134374432u: goto L__08026420; // jump-table
case 134374452u: goto L__08026434; // jump-table
case 134374472u: goto L__08026448; // jump-table
case 134374500u: goto L__08026464; // jump-table
case 134374516u: goto L__08026474; // jump-table
case 134374532u: goto L__08026484; // jump-table
case 134374538u: goto L__0802648a; // jump-table
case 134374568u: goto L__080264a8; // jump-table
case 134374586u: goto L__080264ba; // jump-table
}
// A table word that matches none of the cases throws SwitchError, which carries the method name, a
// fixed code address and the target read.
throw LibRecomp.Recomp.SwitchError("HandlePartyListMenuCallback", 134373866u, jumpTarget);
// Calls sub_8026E08 with R0 = 3, then sub_8026DAC with R0 = 0 and R1 = pointer + 20, using the
// pointer stored at 33796792.
L__0802625c:
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// mov r0,3
{
    uint _mov29_0 = 3u;
    ctx.N = (int)(_mov29_0) < 0;
    ctx.Z = _mov29_0 == 0u;
    ctx.R0 = _mov29_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 is set before each call as that call's return address. The value passed to TryResumeAt is
// the same address with bit 0 clear.
ctx.R14 = 134373987u;
Funcs.sub_8026E08(ctx);
// If a callee left an unwind in progress and it cannot resume at this call site, the method
// returns at once. R13 and the saved registers are then left as they are.
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373986u)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
ctx.R5 = 33796792u;
ctx.R1 = Word(ctx.R5, 536879104u);
// add r1,r1,20
{
    uint _arg30_0 = ctx.R1;
    uint _arg30_1 = 20u;
    uint _result30_0 = _arg30_0 + _arg30_1;
    ctx.C = _result30_0 < _arg30_0;
    ctx.V = (int)((_arg30_0 ^ _result30_0) & (_arg30_1 ^ _result30_0)) < 0;
    ctx.R1 = _result30_0;
}
// mov r0,0
{
    uint _mov31_0 = 0u;
    ctx.N = (int)(_mov31_0) < 0;
    ctx.Z = _mov31_0 == 0u;
    ctx.R0 = _mov31_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134373999u;
Funcs.sub_8026DAC(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373998u)) return;
            Scheduler.Cycles += 3 + ROMFetch(4, 1, 1, 2, 1);
// R4 is pointed at a buffer here, so the later exit code does not depend on the pointer address R4
// held before.
ctx.R4 = 33742744u;
ctx.R0 = Word(ctx.R5, 471866400u);
// ldr r1,[r0,24]
ctx.R1 = Word(ctx.R0 + 24u, 570892807u);
{
    // Adding 0 copies R4 into R0 as the buffer argument. Only C and V are written, and N and Z
    // keep their earlier values.
    uint _arg32_0 = ctx.R4;
    uint _arg32_1 = 0u;
    uint _result32_0 = _arg32_0 + _arg32_1;
    ctx.C = _result32_0 < _arg32_0;
    ctx.V = (int)((_arg32_0 ^ _result32_0) & (_arg32_1 ^ _result32_0)) < 0;
    ctx.R0 = _result32_0;
}
// mov r2,7
{
    uint _mov33_0 = 7u;
    ctx.N = (int)(_mov33_0) < 0;
    ctx.Z = _mov33_0 == 0u;
    ctx.R2 = _mov33_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374013u;
// The first name goes to the buffer at R4 with R2 = 7. The second goes 80 bytes further on with R2
// = 6, and both take R1 from offset 24 of the pointed-to structure.
Funcs.PrintColoredPokeNameToBuffer(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374012u)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
// add r4,r4,80
ctx.R4 = (uint)(ctx.R4 + 80u);
ctx.R0 = Word(ctx.R5, 471866400u);
// ldr r1,[r0,24]
ctx.R1 = Word(ctx.R0 + 24u, 570827270u);
{
    uint _arg34_0 = ctx.R4;
    uint _arg34_1 = 0u;
    uint _result34_0 = _arg34_0 + _arg34_1;
    ctx.C = _result34_0 < _arg34_0;
    ctx.V = (int)((_arg34_0 ^ _result34_0) & (_arg34_1 ^ _result34_0)) < 0;
    ctx.R0 = _result34_0;
}
// mov r2,6
{
    uint _mov35_0 = 6u;
    ctx.N = (int)(_mov35_0) < 0;
    ctx.Z = _mov35_0 == 0u;
    ctx.R2 = _mov35_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374027u;
Funcs.PrintColoredPokeNameToBuffer(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374026u)) return;
            // Gathers arguments relative to the structure pointer P in R2: R0 = P + 124, R1 = P +
            // 364 (182 shifted left by 1), and R3 = P + 524 (131 shifted left by 2). R2 then
            // becomes the word at P + 112.
            Scheduler.Cycles += 2 + ROMFetch(7, 0, 2, 0, 2);
ctx.R2 = Word(ctx.R5, 813445244u);
// mov r0,r2
ctx.R0 = ctx.R2;
// add r0,r0,124
ctx.R0 = (uint)(ctx.R0 + 124u);
// mov r3,182
ctx.R3 = 182u;
// lsl r3,r3,1
ctx.R3 = (uint)(ctx.R3 << 1);
// add r1,r2,r3
ctx.R1 = (uint)(ctx.R2 + ctx.R3);
// mov r4,131
ctx.R4 = 131u;
// lsl r4,r4,2
ctx.R4 = (uint)(ctx.R4 << 2);
// add r3,r2,r4
{
    uint _arg36_0 = ctx.R2;
    uint _arg36_1 = ctx.R4;
    uint _result36_0 = _arg36_0 + _arg36_1;
    ctx.C = _result36_0 < _arg36_0;
    ctx.V = (int)((_arg36_0 ^ _result36_0) & (_arg36_1 ^ _result36_0)) < 0;
    ctx.R3 = _result36_0;
}
// ldr r2,[r2,112]
ctx.R2 = Word(ctx.R2 + 112u, 2998448824u);
// Joins the call at L__0802633e, which pushes R2 as a stack argument.
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__0802633e;
// Follows the same steps as L__0802625c through the two name prints. It then calls sub_8012EA4
// with R0 = pointer + 124 and R1 = 1, and goes straight to the exit.
L__080262a8:
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// mov r0,3
{
    uint _mov37_0 = 3u;
    ctx.N = (int)(_mov37_0) < 0;
    ctx.Z = _mov37_0 == 0u;
    ctx.R0 = _mov37_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374063u;
Funcs.sub_8026E08(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374062u)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
ctx.R5 = 33796792u;
ctx.R1 = Word(ctx.R5, 536879104u);
// add r1,r1,20
{
    uint _arg38_0 = ctx.R1;
    uint _arg38_1 = 20u;
    uint _result38_0 = _arg38_0 + _arg38_1;
    ctx.C = _result38_0 < _arg38_0;
    ctx.V = (int)((_arg38_0 ^ _result38_0) & (_arg38_1 ^ _result38_0)) < 0;
    ctx.R1 = _result38_0;
}
// mov r0,0
{
    uint _mov39_0 = 0u;
    ctx.N = (int)(_mov39_0) < 0;
    ctx.Z = _mov39_0 == 0u;
    ctx.R0 = _mov39_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374075u;
Funcs.sub_8026DAC(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374074u)) return;
            Scheduler.Cycles += 3 + ROMFetch(4, 1, 1, 2, 1);
ctx.R4 = 33742744u;
ctx.R0 = Word(ctx.R5, 471866400u);
// ldr r1,[r0,24]
ctx.R1 = Word(ctx.R0 + 24u, 570892807u);
{
    uint _arg40_0 = ctx.R4;
    uint _arg40_1 = 0u;
    uint _result40_0 = _arg40_0 + _arg40_1;
    ctx.C = _result40_0 < _arg40_0;
    ctx.V = (int)((_arg40_0 ^ _result40_0) & (_arg40_1 ^ _result40_0)) < 0;
    ctx.R0 = _result40_0;
}
// mov r2,7
{
    uint _mov41_0 = 7u;
    ctx.N = (int)(_mov41_0) < 0;
    ctx.Z = _mov41_0 == 0u;
    ctx.R2 = _mov41_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374089u;
Funcs.PrintColoredPokeNameToBuffer(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374088u)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
// add r4,r4,80
ctx.R4 = (uint)(ctx.R4 + 80u);
ctx.R0 = Word(ctx.R5, 471866400u);
// ldr r1,[r0,24]
ctx.R1 = Word(ctx.R0 + 24u, 570827270u);
{
    uint _arg42_0 = ctx.R4;
    uint _arg42_1 = 0u;
    uint _result42_0 = _arg42_0 + _arg42_1;
    ctx.C = _result42_0 < _arg42_0;
    ctx.V = (int)((_arg42_0 ^ _result42_0) & (_arg42_1 ^ _result42_0)) < 0;
    ctx.R0 = _result42_0;
}
// mov r2,6
{
    uint _mov43_0 = 6u;
    ctx.N = (int)(_mov43_0) < 0;
    ctx.Z = _mov43_0 == 0u;
    ctx.R2 = _mov43_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374103u;
Funcs.PrintColoredPokeNameToBuffer(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374102u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
ctx.R0 = Word(ctx.R5, 553722113u);
// add r0,r0,124
{
    uint _arg44_0 = ctx.R0;
    uint _arg44_1 = 124u;
    uint _result44_0 = _arg44_0 + _arg44_1;
    ctx.C = _result44_0 < _arg44_0;
    ctx.V = (int)((_arg44_0 ^ _result44_0) & (_arg44_1 ^ _result44_0)) < 0;
    ctx.R0 = _result44_0;
}
// mov r1,1
{
    uint _mov45_0 = 1u;
    ctx.N = (int)(_mov45_0) < 0;
    ctx.Z = _mov45_0 == 0u;
    ctx.R1 = _mov45_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374113u;
Funcs.sub_8012EA4(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374112u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Reads the signed 16-bit value at offset 10 of the structure that R4 points to. It passes that
// value as R0, with R1 = 2, to RecruitedMonSummaryMenu_Create.
L__080262ec:
Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
ctx.R0 = Word(ctx.R4, 1581276736u);
// mov r1,10
ctx.R1 = 10u;
// ldrsh r0,[r0,r1]
ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 4160681982u);
// mov r1,2
{
    uint _mov46_0 = 2u;
    ctx.N = (int)(_mov46_0) < 0;
    ctx.Z = _mov46_0 == 0u;
    ctx.R1 = _mov46_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374137u;
Funcs.RecruitedMonSummaryMenu_Create(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374136u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Same offset-10 signed halfword as the previous case, passed as the only set argument to
// CreateIQSkillMenu.
L__080262fa:
Scheduler.Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
ctx.R0 = Word(ctx.R4, 1589665472u);
// mov r3,10
{
    uint _mov47_0 = 10u;
    ctx.N = (int)(_mov47_0) < 0;
    ctx.Z = _mov47_0 == 0u;
    ctx.R3 = _mov47_0;
}
// ldrsh r0,[r0,r3]
ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 4260691444u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374149u;
Funcs.CreateIQSkillMenu(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374148u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Passes the word at offset 24 of the structure that R4 points to into sub_80227B8.
L__08026306:
Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
ctx.R0 = Word(ctx.R4, 4160550908u);
// ldr r0,[r0,24]
ctx.R0 = Word(ctx.R0 + 24u, 4199938645u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374159u;
Funcs.sub_80227B8(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374158u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Calls sub_801A5D8 with the constant arguments R0 = 1, R1 = 0, R2 = 0 and R3 = 10.
L__08026310:
Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
// mov r0,1
ctx.R0 = 1u;
// mov r1,0
ctx.R1 = 0u;
// mov r2,0
ctx.R2 = 0u;
// mov r3,10
{
    uint _mov48_0 = 10u;
    ctx.N = (int)(_mov48_0) < 0;
    ctx.Z = _mov48_0 == 0u;
    ctx.R3 = _mov48_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374173u;
Funcs.sub_801A5D8(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374172u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Calls sub_801A8D0 with R0 = 1.
L__0802631e:
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// mov r0,1
{
    uint _mov49_0 = 1u;
    ctx.N = (int)(_mov49_0) < 0;
    ctx.Z = _mov49_0 == 0u;
    ctx.R0 = _mov49_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374181u;
Funcs.sub_801A8D0(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374180u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// After sub_801A9E0, builds the same argument shape as L__0802625c from a fresh read of the
// pointer: R0 = P + 204, R1 = P + 364, R3 = P + 524 (364 + 160), and R2 = word at P + 116.
L__08026326:
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374187u;
Funcs.sub_801A9E0(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374186u)) return;
            Scheduler.Cycles += 3 + ROMFetch(7, 1, 1, 1, 2);
ctx.R0 = 33796792u;
ctx.R2 = Word(ctx.R0, 818688204u);
// mov r0,r2
ctx.R0 = ctx.R2;
// add r0,r0,204
ctx.R0 = (uint)(ctx.R0 + 204u);
// mov r4,182
ctx.R4 = 182u;
// lsl r4,r4,1
ctx.R4 = (uint)(ctx.R4 << 1);
// add r1,r2,r4
ctx.R1 = (uint)(ctx.R2 + ctx.R4);
// add r4,r4,160
ctx.R4 = (uint)(ctx.R4 + 160u);
// add r3,r2,r4
{
    uint _arg50_0 = ctx.R2;
    uint _arg50_1 = ctx.R4;
    uint _result50_0 = _arg50_0 + _arg50_1;
    ctx.C = _result50_0 < _arg50_0;
    ctx.V = (int)((_arg50_0 ^ _result50_0) & (_arg50_1 ^ _result50_0)) < 0;
    ctx.R3 = _result50_0;
}
// ldr r2,[r2,116]
ctx.R2 = Word(ctx.R2 + 116u, 570565122u);
// Shared tail for two cases. It stores R2 at [R13] and 2 at [R13+4] as the fifth and sixth
// arguments, clears R2, and calls sub_8012D60. R0, R1 and R3 stay as each case set them.
L__0802633e:
            Scheduler.Cycles += ROMFetch(2, 2, 2, 0, 0);
// str r2,[r13,0]
Write32(ctx.R13, ctx.R2);
// mov r2,2
ctx.R2 = 2u;
// str r2,[r13,4]
Write32(ctx.R13 + 4u, ctx.R2);
// mov r2,0
{
    uint _mov51_0 = 0u;
    ctx.N = (int)(_mov51_0) < 0;
    ctx.Z = _mov51_0 == 0u;
    ctx.R2 = _mov51_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374219u;
Funcs.sub_8012D60(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374218u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Converts the item found at offset 16 of the R4 structure into the frame's last word at R13 + 20.
// It then hands that same local to InitItemDescriptionWindow, so the two calls must run in this
// order.
L__08026350:
Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = Word(ctx.R4, 2818942981u);
// add r1,r1,16
{
    uint _arg52_0 = ctx.R1;
    uint _arg52_1 = 16u;
    uint _result52_0 = _arg52_0 + _arg52_1;
    ctx.N = (int)_result52_0 < 0;
    ctx.Z = _result52_0 == 0u;
    ctx.C = _result52_0 < _arg52_0;
    ctx.V = (int)((_arg52_0 ^ _result52_0) & (_arg52_1 ^ _result52_0)) < 0;
    ctx.R1 = _result52_0;
}
// R13 + 20 lies inside the 24-byte frame reserved at entry, above the outgoing stack-argument
// words at offsets 0 to 16.
ctx.R0 = (uint)(ctx.R13 + 20u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374235u;
Funcs.BulkItemToItem(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374234u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R0 = (uint)(ctx.R13 + 20u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374241u;
Funcs.InitItemDescriptionWindow(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374240u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Calls unk_CopyMoves4To8 with R0 = P + 40 and R1 = (word at P + 24) + 44. It then re-reads P to
// pass the signed halfword at P + 10, P + 40, two zero stack words, R0 = 3 and R3 = 0 to
// sub_801EE10.
L__08026362:
Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
ctx.R1 = Word(ctx.R4, 807940136u);
// mov r0,r1
ctx.R0 = ctx.R1;
// add r0,r0,40
ctx.R0 = (uint)(ctx.R0 + 40u);
// ldr r1,[r1,24]
ctx.R1 = Word(ctx.R1 + 24u, 4033736813u);
// add r1,r1,44
{
    uint _arg53_0 = ctx.R1;
    uint _arg53_1 = 44u;
    uint _result53_0 = _arg53_0 + _arg53_1;
    ctx.N = (int)_result53_0 < 0;
    ctx.Z = _result53_0 == 0u;
    ctx.C = _result53_0 < _arg53_0;
    ctx.V = (int)((_arg53_0 ^ _result53_0) & (_arg53_1 ^ _result53_0)) < 0;
    ctx.R1 = _result53_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374257u;
Funcs.unk_CopyMoves4To8(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374256u)) return;
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 3, 1, 2);
ctx.R2 = Word(ctx.R4, 1578196497u);
// mov r0,10
ctx.R0 = 10u;
// ldrsh r1,[r2,r0]
ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 536879104u);
// add r2,r2,40
{
    uint _arg54_0 = ctx.R2;
    uint _arg54_1 = 40u;
    uint _result54_0 = _arg54_0 + _arg54_1;
    ctx.C = _result54_0 < _arg54_0;
    ctx.V = (int)((_arg54_0 ^ _result54_0) & (_arg54_1 ^ _result54_0)) < 0;
    ctx.R2 = _result54_0;
}
// mov r0,0
ctx.R0 = 0u;
// str r0,[r13,0]
Write32(ctx.R13, ctx.R0);
// str r0,[r13,4]
Write32(ctx.R13 + 4u, ctx.R0);
// mov r0,3
ctx.R0 = 3u;
// mov r3,0
{
    uint _mov55_0 = 0u;
    ctx.N = (int)(_mov55_0) < 0;
    ctx.Z = _mov55_0 == 0u;
    ctx.R3 = _mov55_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374279u;
Funcs.sub_801EE10(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374278u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Calls sub_801F1B0 with R0 = 1 and R1 = 0.
L__08026388:
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
// mov r0,1
ctx.R0 = 1u;
// mov r1,0
{
    uint _mov56_0 = 0u;
    ctx.N = (int)(_mov56_0) < 0;
    ctx.Z = _mov56_0 == 0u;
    ctx.R1 = _mov56_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374289u;
Funcs.sub_801F1B0(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374288u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// After PartyListMenu_BuildYesNoMenu, sets a constant R0 and makes R3 = pointer + 444 (222 shifted
// left by 1). It then joins the dialogue call at L__080263bc.
L__08026392:
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374295u;
Funcs.PartyListMenu_BuildYesNoMenu(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374294u)) return;
            Scheduler.Cycles += 3 + ROMFetch(5, 2, 1, 2, 1);
ctx.R0 = 135123848u;
ctx.R1 = 33796792u;
ctx.R3 = Word(ctx.R1, 4784201u);
// mov r1,222
ctx.R1 = 222u;
// lsl r1,r1,1
ctx.R1 = (uint)(ctx.R1 << 1);
// add r3,r3,r1
ctx.R3 = (uint)(ctx.R3 + ctx.R1);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080263bc;
// Same as L__08026392 but with a different constant in R0. It falls through into L__080263bc.
L__080263ac:
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374321u;
Funcs.PartyListMenu_BuildYesNoMenu(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374320u)) return;
            Scheduler.Cycles += 3 + ROMFetch(4, 2, 1, 2, 1);
ctx.R0 = 135124000u;
ctx.R1 = 33796792u;
ctx.R3 = Word(ctx.R1, 6553700u);
// mov r4,222
ctx.R4 = 222u;
// lsl r4,r4,1
ctx.R4 = (uint)(ctx.R4 << 1);
// add r3,r3,r4
ctx.R3 = (uint)(ctx.R3 + ctx.R4);
// Fills five stack arguments: 0, 4, 0, 0, and 4 + 253 = 257 at [R13+16]. It then sets R1 = 0 and
// R2 = 3 for CreateMenuDialogueBoxAndPortrait.
L__080263bc:
Scheduler.Cycles += ROMFetch(4, 3, 3, 2, 0);
// mov r2,0
ctx.R2 = 0u;
// str r2,[r13,0]
Write32(ctx.R13, ctx.R2);
// mov r1,4
ctx.R1 = 4u;
// str r1,[r13,4]
Write32(ctx.R13 + 4u, ctx.R1);
// str r2,[r13,8]
Write32(ctx.R13 + 8u, ctx.R2);
// str r2,[r13,12]
Write32(ctx.R13 + 12u, ctx.R2);
// add r1,r1,253
{
    uint _arg57_0 = ctx.R1;
    uint _arg57_1 = 253u;
    uint _result57_0 = _arg57_0 + _arg57_1;
    ctx.C = _result57_0 < _arg57_0;
    ctx.V = (int)((_arg57_0 ^ _result57_0) & (_arg57_1 ^ _result57_0)) < 0;
    ctx.R1 = _result57_0;
}
// str r1,[r13,16]
Write32(ctx.R13 + 16u, ctx.R1);
// mov r1,0
ctx.R1 = 0u;
// mov r2,3
{
    uint _mov58_0 = 3u;
    ctx.N = (int)(_mov58_0) < 0;
    ctx.Z = _mov58_0 == 0u;
    ctx.R2 = _mov58_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374357u;
Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374356u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Passes the word at P + 32, P + 40 and P + 104 to GetLinkedSequence. It then reads P again
// through R4 and passes P + 104 to sub_801F808.
L__080263e0:
Scheduler.Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
ctx.R2 = Word(ctx.R4, 470883345u);
// ldr r0,[r2,32]
ctx.R0 = Word(ctx.R2 + 32u, 824717608u);
// mov r1,r2
ctx.R1 = ctx.R2;
// add r1,r1,40
ctx.R1 = (uint)(ctx.R1 + 40u);
// add r2,r2,104
{
    uint _arg59_0 = ctx.R2;
    uint _arg59_1 = 104u;
    uint _result59_0 = _arg59_0 + _arg59_1;
    ctx.N = (int)_result59_0 < 0;
    ctx.Z = _result59_0 == 0u;
    ctx.C = _result59_0 < _arg59_0;
    ctx.V = (int)((_arg59_0 ^ _result59_0) & (_arg59_1 ^ _result59_0)) < 0;
    ctx.R2 = _result59_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374383u;
Funcs.GetLinkedSequence(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374382u)) return;
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
ctx.R0 = Word(ctx.R4, 4160354297u);
// add r0,r0,104
{
    uint _arg60_0 = ctx.R0;
    uint _arg60_1 = 104u;
    uint _result60_0 = _arg60_0 + _arg60_1;
    ctx.N = (int)_result60_0 < 0;
    ctx.Z = _result60_0 == 0u;
    ctx.C = _result60_0 < _arg60_0;
    ctx.V = (int)((_arg60_0 ^ _result60_0) & (_arg60_1 ^ _result60_0)) < 0;
    ctx.R0 = _result60_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374391u;
Funcs.sub_801F808(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374390u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Writes 25 into offset 4 of the structure that R4 points to and plays sound 207. It then picks a
// message address and joins the shared dialogue call at L__08026492. The next three cases repeat
// this pattern with the values 25/207, 25/204 and 9/202.
L__080263f8:
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,25
ctx.R0 = 25u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
// mov r0,207
{
    uint _mov61_0 = 207u;
    ctx.N = (int)(_mov61_0) < 0;
    ctx.Z = _mov61_0 == 0u;
    ctx.R0 = _mov61_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374405u;
Funcs.PlaySound(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374404u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
ctx.R0 = 135124164u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
L__0802640c:
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,25
ctx.R0 = 25u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
// mov r0,207
{
    uint _mov62_0 = 207u;
    ctx.N = (int)(_mov62_0) < 0;
    ctx.Z = _mov62_0 == 0u;
    ctx.R0 = _mov62_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374425u;
Funcs.PlaySound(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374424u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
ctx.R0 = 135124212u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
L__08026420:
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,25
ctx.R0 = 25u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
// mov r0,204
{
    uint _mov63_0 = 204u;
    ctx.N = (int)(_mov63_0) < 0;
    ctx.Z = _mov63_0 == 0u;
    ctx.R0 = _mov63_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374445u;
Funcs.PlaySound(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374444u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
ctx.R0 = 135124276u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
L__08026434:
Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,9
ctx.R0 = 9u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
// mov r0,202
{
    uint _mov64_0 = 202u;
    ctx.N = (int)(_mov64_0) < 0;
    ctx.Z = _mov64_0 == 0u;
    ctx.R0 = _mov64_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374465u;
Funcs.PlaySound(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374464u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
ctx.R0 = 135124324u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
// Calls sub_8026FA4, then TryResetPokemonFlags with the word at offset 24 of the structure.
// Finally it writes byte 1 at offset 8 of the structure pointed to from the address in R4, and
// exits without showing a dialogue.
L__08026448:
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374477u;
Funcs.sub_8026FA4(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374476u)) return;
            Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
// R4 is set again to the pointer address before it is used as a base for the next two reads.
ctx.R4 = 33796792u;
ctx.R0 = Word(ctx.R4, 4033278054u);
// ldr r0,[r0,24]
ctx.R0 = Word(ctx.R0 + 24u, 4284743523u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374487u;
Funcs.TryResetPokemonFlags(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374486u)) return;
            Scheduler.Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
ctx.R1 = Word(ctx.R4, 1913156104u);
// mov r0,1
{
    uint _mov65_0 = 1u;
    ctx.N = (int)(_mov65_0) < 0;
    ctx.Z = _mov65_0 == 0u;
    ctx.R0 = _mov65_0;
}
// strb r0,[r1,8]
Write8(ctx.R1 + 8u, (byte)ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Stores 2 at offset 4 of the structure and joins the dialogue call without playing a sound. The
// next case does the same with a different message address.
L__08026464:
Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,2
ctx.R0 = 2u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
ctx.R0 = 135124372u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
L__08026474:
Scheduler.Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,2
ctx.R0 = 2u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
ctx.R0 = 135124408u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__08026492;
// Loads the structure pointer with R0 = 2. It skips the R0 = 25 of the next case and joins that
// case's store.
L__08026484:
Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
ctx.R1 = Word(ctx.R4, 3758219265u);
// mov r0,2
ctx.R0 = 2u;
			Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__0802648e;
// Sets the default value 25 and falls into the shared store. Both paths then use the same message
// address in R0.
L__0802648a:
Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,25
ctx.R0 = 25u;
L__0802648e:
Scheduler.Cycles += 1 + ROMFetch(1, 2, 0, 1, 0);
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
ctx.R0 = 135124492u;
// Shared dialogue call for the cases above. R0 holds the message address chosen by the case, R1
// and R2 are cleared, and R3 = 257.
L__08026492:
Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
ctx.R3 = 257u;
// mov r1,0
ctx.R1 = 0u;
// mov r2,0
{
    uint _mov66_0 = 0u;
    ctx.N = (int)(_mov66_0) < 0;
    ctx.Z = _mov66_0 == 0u;
    ctx.R2 = _mov66_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374557u;
Funcs.CreateDialogueBoxAndPortrait(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374556u)) return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
goto L__080264ba;
// Performs a store of 25, sets its own message address and calls CreateDialogueBoxAndPortrait. It
// runs straight into the exit with no branch.
L__080264a8:
            Scheduler.Cycles += 3 + ROMFetch(5, 3, 2, 2, 1);
ctx.R1 = Word(ctx.R4, 1615355976u);
// mov r0,25
ctx.R0 = 25u;
// str r0,[r1,4]
Write32(ctx.R1 + 4u, ctx.R0);
ctx.R0 = 135124540u;
ctx.R3 = 257u;
// mov r1,0
ctx.R1 = 0u;
// mov r2,0
{
    uint _mov67_0 = 0u;
    ctx.N = (int)(_mov67_0) < 0;
    ctx.Z = _mov67_0 == 0u;
    ctx.R2 = _mov67_0;
}
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134374587u;
Funcs.CreateDialogueBoxAndPortrait(ctx);
if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134374586u)) return;
// Common exit for every case and for selectors above 25. The 24-byte frame is released before the
// saved registers are popped.
L__080264ba:
Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
// add r13,r13,24
ctx.R13 = (uint)(ctx.R13 + 24u);
{
    // Restores R4 and R5 from the two words pushed at entry. SequentialSaving again returns the
    // sequential-access cost.
    uint _sp68_0 = ctx.R13;
    uint _sp68_1 = _sp68_0;
    ctx.R4 = Read32(_sp68_1, 1191200512u);
    ctx.R5 = Read32(_sp68_1 + 4u, 1191200512u);
    Scheduler.Cycles -= SequentialSaving(_sp68_1, 2);
    ctx.R13 = _sp68_0 + 8u;
}
{
    // The saved R14 is popped into R0 and used as the jump target, so R0 no longer holds any
    // callee result when this method finishes.
    uint _sp69_0 = ctx.R13;
    uint _sp69_1 = _sp69_0;
    ctx.R0 = Read32(_sp69_1, 0u);
    ctx.R13 = _sp69_0 + 4u;
    uint _jmp69_0 = ctx.R0;
    Scheduler.Cycles += JumpCycles(_jmp69_0, (_jmp69_0 & 1u) != 0u);
    // In the usual case the popped address equals returnTarget and the method simply returns to
    // its caller. Any other address is handled below.
    if ((_jmp69_0 & 4294967294u) != returnTarget) {
        // A mismatched address inside the 762 addresses starting at 134373842 throws JumpError.
        if ((_jmp69_0 & 4294967294u) - 134373842u < 762u) throw LibRecomp.Recomp.JumpError("HandlePartyListMenuCallback", 134374592u, _jmp69_0);
    // Any other mismatched address is passed to IndirectJump with the current context, so control
    // continues there rather than returning to the caller.
    LibRecomp.Recomp.IndirectJump(ctx, _jmp69_0);
    }
}
            }
        }
    }
}
