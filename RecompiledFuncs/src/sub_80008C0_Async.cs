/*
 * Runs a setup-then-wait routine on the register context ctx. It first saves R4, R5, R6 and R14
 * below R13 and makes a fixed series of setup calls. It then uses the argument passed in R0 (kept
 * in R5) to choose a dialogue setup, which sets a starting state in R4. Next it loops, calling
 * MainLoops_RunFrameActions once per pass: state 0 tests R6 and a halfword read, state 1 polls
 * sub_80144A4, state 2 only repeats, and a negative state leaves the loop for a short teardown.
 * Each step adds cycle costs to Scheduler.Cycles, and at entry and at both loop heads
 * Recomp.HandleEvents runs once Cycles reaches NextEvent. The exit pops the saved registers and
 * returns normally only when the popped address matches the entry R14.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80008C0_Async(RecompContext ctx)
            {
                // Entry return address with bit 0 cleared; the exit compares the popped address
                // against it to choose between a plain return and Recomp.IndirectJump.
                var __lr_test = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6,1,1,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var __tmp492 = ctx.R13;
                // Four words are stored at ascending addresses from R13 - 16: R4, R5, R6, then R14
                // at the highest. The exit code reads them back in this same order.
                var __tmp493 = __tmp492 - 16u;
                Memory.Write32(__tmp493, ctx.R4);
                Memory.Write32(__tmp493 + 4u, ctx.R5);
                Memory.Write32(__tmp493 + 8u, ctx.R6);
                Memory.Write32(__tmp493 + 12u, ctx.R14);
                // Whatever SequentialSaving returns for four words at this address is taken back
                // off the cycle count, on top of the fetch costs already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__tmp493, 4);
                ctx.R13 = __tmp492 - 16u;
                // Four more bytes below the saved registers form a local slot. Its address, the
                // final R13, is what sub_80144A4 later receives in R0, and the exit adds the four
                // back before popping.
                ctx.R13 = ctx.R13 - 4u;
                var __tmp495 = ctx.R0;
                var __tmp496 = 0u;
                // R5 takes the argument from R0 by adding zero, so C and V always come out false
                // here. For R0 = 7, the sum is 7, 7 < 7 is false and the overflow test is clear.
                var __tmp497 = __tmp495 + __tmp496;
                ctx.C = __tmp497 < __tmp495; ctx.V = ((int)((__tmp495 ^ __tmp497) & (__tmp496 ^ __tmp497))) < 0;
                ctx.R5 = __tmp497;
                // R4 is the loop state and R6 the state-0 counter; both start at 0, and R0 is
                // cleared as the first call's argument.
                ctx.R4 = 0u;
                ctx.R6 = 0u;
                var __tmp498 = 0u;
                ctx.N = ((int)__tmp498) < 0; ctx.Z = __tmp498 == 0u;
                ctx.R0 = __tmp498;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // Each call sets R14 to the address after the call plus one. If the callee leaves
                // Recomp unwinding, TryResumeAt is asked to continue at the even address; when it
                // refuses, the method returns at once with the pushed words and R13 left as they
                // are.
                ctx.R14 = 134219985u;
                Funcs.UpdateFadeInTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134219984u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134219989u;
                Funcs.ResetDialogueBox(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134219988u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134219993u;
                Funcs.InitFontPalette(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134219992u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // The setup calls below take their arguments in the registers set just before each
                // one: 2 here, (0, 20) for sub_80095CC and sub_8009408, (0, 1, 1) for ShowWindows,
                // 0 for sub_8099690 and 3 for SetCharacterMask.
                var __tmp499 = 2u;
                ctx.N = ((int)__tmp499) < 0; ctx.Z = __tmp499 == 0u;
                ctx.R0 = __tmp499;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134219999u;
                Funcs.sub_800CDA8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134219998u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R0 = 0u;
                var __tmp500 = 20u;
                ctx.N = ((int)__tmp500) < 0; ctx.Z = __tmp500 == 0u;
                ctx.R1 = __tmp500;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220007u;
                Funcs.sub_80095CC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220006u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                ctx.R0 = 0u;
                ctx.R1 = 1u;
                var __tmp501 = 1u;
                ctx.N = ((int)__tmp501) < 0; ctx.Z = __tmp501 == 0u;
                ctx.R2 = __tmp501;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220017u;
                Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220016u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R0 = 0u;
                var __tmp502 = 20u;
                ctx.N = ((int)__tmp502) < 0; ctx.Z = __tmp502 == 0u;
                ctx.R1 = __tmp502;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220025u;
                Funcs.sub_8009408(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220024u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,2,3,0,1);
                ctx.R1 = 33713742u;
                ctx.R2 = 128u;
                // 128 shifted left by 5 gives 4096. Adding zero copies it to R0, and its low 16
                // bits, still 4096, are written as a halfword to the address in R1.
                ctx.R2 = ctx.R2 << 5;
                var __tmp503 = ctx.R2;
                var __tmp504 = 0u;
                var __tmp505 = __tmp503 + __tmp504;
                ctx.N = ((int)__tmp505) < 0; ctx.Z = __tmp505 == 0u;
                ctx.C = __tmp505 < __tmp503; ctx.V = ((int)((__tmp503 ^ __tmp505) & (__tmp504 ^ __tmp505))) < 0;
                ctx.R0 = __tmp505;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220039u;
                Funcs.sub_8099648(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220038u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220043u;
                Funcs.SetWindowBGColor(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220042u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var __tmp506 = 0u;
                ctx.N = ((int)__tmp506) < 0; ctx.Z = __tmp506 == 0u;
                ctx.R0 = __tmp506;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220049u;
                Funcs.sub_8099690(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220048u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220053u;
                Funcs.sub_8099744(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220052u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220057u;
                Funcs.sub_8099750(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220056u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var __tmp507 = 3u;
                ctx.N = ((int)__tmp507) < 0; ctx.Z = __tmp507 == 0u;
                ctx.R0 = __tmp507;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220063u;
                Funcs.SetCharacterMask(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220062u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // The argument in R5 picks the setup. 1 loads one constant into R0, while 2 and 3
                // share another; all three then call CreateDialogueBoxAndPortrait with R1 = R2 = 0
                // and R3 = 769 and enter state 1. 0 loads a third constant with R3 = 32 and enters
                // state 2. Any value above 3 enters the loop with R4 still 0.
                var __tmp508 = ctx.R5;
                var __tmp509 = 1u;
                var __tmp510 = __tmp508 - __tmp509;
                ctx.Z = __tmp510 == 0u;
                ctx.C = __tmp508 >= __tmp509; ctx.V = ((int)((__tmp508 ^ __tmp509) & (__tmp508 ^ __tmp510))) < 0;
                // Z set means R5 equals 1. This branch only charges a cycle and falls through to
                // the R5 = 1 code after the else block.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    var __tmp511 = ctx.R5;
                    var __tmp512 = 1u;
                    var __tmp513 = __tmp511 - __tmp512;
                    ctx.C = __tmp511 >= __tmp512; ctx.V = ((int)((__tmp511 ^ __tmp512) & (__tmp511 ^ __tmp513))) < 0;
                    // C clear after R5 - 1 means R5 is below 1 as unsigned, so only R5 = 0 takes
                    // this branch, skipping to the state-2 setup further down.
                    if (!ctx.C)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        var __tmp514 = ctx.R5;
                        var __tmp515 = 2u;
                        var __tmp516 = __tmp514 - __tmp515;
                        ctx.Z = __tmp516 == 0u;
                        ctx.C = __tmp514 >= __tmp515; ctx.V = ((int)((__tmp514 ^ __tmp515) & (__tmp514 ^ __tmp516))) < 0;
                        // R5 = 2 and R5 = 3 both jump to the same label, which loads the alternate
                        // R0 constant.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto __label_0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        var __tmp517 = ctx.R5;
                        var __tmp518 = 3u;
                        var __tmp519 = __tmp517 - __tmp518;
                        ctx.Z = __tmp519 == 0u;
                        ctx.C = __tmp517 >= __tmp518; ctx.V = ((int)((__tmp517 ^ __tmp518) & (__tmp517 ^ __tmp519))) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto __label_0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        // R5 above 3 jumps straight to the loop body with R4 still 0.
                        goto __label_6;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,1,1,0,1);
                    ctx.R0 = 134966152u;
                    ctx.R1 = 0u;
                    ctx.R2 = 0u;
                    var __tmp520 = 32u;
                    ctx.N = ((int)__tmp520) < 0; ctx.Z = __tmp520 == 0u;
                    ctx.R3 = __tmp520;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134220097u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220096u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // State 2: nothing on this method's loop path changes R4 while it is 2, so
                    // each pass only runs frame actions and returns to the dispatch.
                    ctx.R4 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto __label_6;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                ctx.R0 = 134966236u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto __label_1;
                // Shared by R5 = 2 and 3; only R0 differs from the R5 = 1 path before both reach
                // the common CreateDialogueBoxAndPortrait call.
                __label_0:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,0,0,1);
                ctx.R0 = 134966456u;
                __label_1:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
                ctx.R3 = 769u;
                ctx.R1 = 0u;
                var __tmp521 = 0u;
                ctx.N = ((int)__tmp521) < 0; ctx.Z = __tmp521 == 0u;
                ctx.R2 = __tmp521;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220125u;
                Funcs.CreateDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220124u)) return;
                // Also reached from state 0, either when R6 is not positive or when the masked
                // halfword is nonzero. Events are polled here, R4 becomes 1, and control goes to
                // the loop body.
                __label_2:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto __label_6;
                // Head of the state dispatch, reached each time the check after the frame call
                // finds R4 non-negative. Pending events are polled first.
                __label_3:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var __tmp522 = ctx.R4;
                var __tmp523 = 1u;
                var __tmp524 = __tmp522 - __tmp523;
                ctx.N = ((int)__tmp524) < 0; ctx.Z = __tmp524 == 0u;
                ctx.C = __tmp522 >= __tmp523; ctx.V = ((int)((__tmp522 ^ __tmp523) & (__tmp522 ^ __tmp524))) < 0;
                // R4 = 1 falls through to the code after this else block, which calls sub_80144A4.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    var __tmp525 = ctx.R4;
                    var __tmp526 = 1u;
                    var __tmp527 = __tmp525 - __tmp526;
                    ctx.N = ((int)__tmp527) < 0; ctx.Z = __tmp527 == 0u;
                    ctx.V = ((int)((__tmp525 ^ __tmp526) & (__tmp525 ^ __tmp527))) < 0;
                    // After R4 - 1, the test !Z && N == V is a signed greater-than, so an R4 of 2
                    // or more goes on to the comparison with 2. Otherwise R4 = 0 goes to state-0
                    // handling, and any other value has R4 set to -1.
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        var __tmp528 = ctx.R4;
                        ctx.Z = __tmp528 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto __label_4;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto __label_5;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    var __tmp529 = ctx.R4;
                    var __tmp530 = 2u;
                    var __tmp531 = __tmp529 - __tmp530;
                    ctx.Z = __tmp531 == 0u;
                    ctx.C = __tmp529 >= __tmp530; ctx.V = ((int)((__tmp529 ^ __tmp530) & (__tmp529 ^ __tmp531))) < 0;
                    // R4 = 2 goes straight back to the frame call. A larger R4 is sent to the code
                    // that sets R4 to -1, which ends the loop.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto __label_6;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto __label_5;
                    // State 0. After R6 - 0, the test Z || N != V is a signed less-or-equal, so an
                    // R6 of 0 or below moves to state 1 at once. R6 starts at 0, and nothing in
                    // this method raises it.
                    __label_4:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    var __tmp532 = ctx.R6;
                    var __tmp533 = 0u;
                    var __tmp534 = __tmp532 - __tmp533;
                    ctx.N = ((int)__tmp534) < 0; ctx.Z = __tmp534 == 0u;
                    ctx.C = __tmp532 >= __tmp533; ctx.V = ((int)((__tmp532 ^ __tmp533) & (__tmp532 ^ __tmp534))) < 0;
                    if (ctx.Z || (ctx.N != ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto __label_2;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5,1,1,1,1);
                    // With R6 positive, R6 is decremented and the halfword two bytes past the
                    // address in R0 is read. If its low two bits (mask 3) are both clear, state 0
                    // holds for another frame; if either bit is set, control moves to state 1.
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Halfword(ctx.R0 + 2, 537075715u);
                    ctx.R6 = ctx.R6 - 1u;
                    ctx.R0 = 3u;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    var __tmp535 = ctx.R1;
                    var __tmp536 = 0u;
                    var __tmp537 = __tmp535 - __tmp536;
                    ctx.Z = __tmp537 == 0u;
                    ctx.C = __tmp535 >= __tmp536; ctx.V = ((int)((__tmp535 ^ __tmp536) & (__tmp535 ^ __tmp537))) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        goto __label_6;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto __label_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // State 1 passes sub_80144A4 the address of the four-byte local slot. A nonzero
                // result in R0 keeps R4 at 1 and loops, while zero falls into the code that sets
                // R4 to -1.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220187u;
                Funcs.sub_80144A4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220186u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                var __tmp538 = ctx.R0;
                var __tmp539 = 0u;
                var __tmp540 = __tmp538 - __tmp539;
                ctx.Z = __tmp540 == 0u;
                ctx.C = __tmp538 >= __tmp539; ctx.V = ((int)((__tmp538 ^ __tmp539) & (__tmp538 ^ __tmp540))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto __label_6;
                }
                // 0 - 1 wraps to 0xFFFFFFFF, which is -1 as a signed value. C is false (0 >= 1
                // fails) and V is false, and the set sign bit makes the check after the next frame
                // call leave the loop.
                __label_5:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                ctx.R4 = 1u;
                var __tmp541 = ctx.R4;
                var __tmp542 = 0u;
                var __tmp543 = __tmp542 - __tmp541;
                ctx.C = __tmp542 >= __tmp541; ctx.V = ((int)((__tmp542 ^ __tmp541) & (__tmp542 ^ __tmp543))) < 0;
                ctx.R4 = __tmp543;
                // Loop body: one MainLoops_RunFrameActions call with R0 = 0 per pass, for every
                // state.
                __label_6:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var __tmp544 = 0u;
                ctx.N = ((int)__tmp544) < 0; ctx.Z = __tmp544 == 0u;
                ctx.R0 = __tmp544;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220201u;
                Funcs.MainLoops_RunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220200u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                var __tmp545 = ctx.R4;
                var __tmp546 = 0u;
                var __tmp547 = __tmp545 - __tmp546;
                ctx.N = ((int)__tmp547) < 0; ctx.Z = __tmp547 == 0u;
                ctx.C = __tmp545 >= __tmp546; ctx.V = ((int)((__tmp545 ^ __tmp546) & (__tmp545 ^ __tmp547))) < 0;
                // After R4 - 0, V is false and N is R4's sign bit, so N == V means R4 is zero or
                // positive and the loop continues. For R4 = 0xFFFFFFFF, N is true and control
                // falls into the teardown.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto __label_3;
                }
                // Teardown: sub_8014490, one frame, ShowWindows(0, 1, 1) and one more frame, with
                // R0 = 0 for each frame call.
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220209u;
                Funcs.sub_8014490(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220208u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var __tmp548 = 0u;
                ctx.N = ((int)__tmp548) < 0; ctx.Z = __tmp548 == 0u;
                ctx.R0 = __tmp548;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220215u;
                Funcs.MainLoops_RunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220214u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                ctx.R0 = 0u;
                ctx.R1 = 1u;
                var __tmp549 = 1u;
                ctx.N = ((int)__tmp549) < 0; ctx.Z = __tmp549 == 0u;
                ctx.R2 = __tmp549;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220225u;
                Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220224u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                var __tmp550 = 0u;
                ctx.N = ((int)__tmp550) < 0; ctx.Z = __tmp550 == 0u;
                ctx.R0 = __tmp550;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134220231u;
                Funcs.MainLoops_RunFrameActions(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134220230u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
                // Drops the local slot, then restores R4, R5 and R6 from the three lowest saved
                // words. R13 ends equal to its entry value: 20 bytes were taken, and 4 + 12 + 4
                // are given back.
                ctx.R13 = ctx.R13 + 4u;
                var __tmp551 = ctx.R13;
                var __tmp552 = __tmp551;
                ctx.R4 = Memory.Read32(__tmp552, 1191200512u);
                ctx.R5 = Memory.Read32(__tmp552 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__tmp552 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__tmp552, 3);
                ctx.R13 = __tmp551 + 12u;
                var __tmp553 = ctx.R13;
                var __tmp554 = __tmp553;
                // The saved R14 is popped into R0, so on a normal return R0 holds that address
                // rather than a result from this method.
                ctx.R0 = Memory.Read32(__tmp554, 0u);
                ctx.R13 = __tmp553 + 4u;
                var __tmp555 = ctx.R0;
                // JumpCycles receives the target along with whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(__tmp555, (__tmp555 & 1) != 0);
                // A target equal to the entry R14, ignoring bit 0, returns to the caller by
                // reaching the end of the method. Any other target within the 268 bytes from
                // 134219970 raises Recomp.JumpError; that span covers every resume address set in
                // R14 here, from 134219985 (15 bytes in) to 134220231 (261 bytes in). Targets
                // outside it go to Recomp.IndirectJump.
                if ((__tmp555 & ~1u) != __lr_test)
                {
                    if (((__tmp555 & ~1u) - 134219970u) < 268u) throw Recomp.JumpError(nameof(sub_80008C0_Async), 134220236u, __tmp555);
                    Recomp.IndirectJump(ctx, __tmp555);
                    return;
                }
            }
        }
    }
}
