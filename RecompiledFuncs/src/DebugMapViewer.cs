/*
 * Runs a translated Thumb routine on the shared RecompContext register file. It loops over a
 * selection menu, and each chosen index drives a viewing session. A session sets up a ground map,
 * then runs a per-frame loop that moves a clamped view offset from directional input, until an
 * exit input arrives and sub_8099B94 ends it. The outer loop ends only when R10, the chosen index,
 * is -1: after a cancel, a failed menu init, or a returned index of 0xFFFF. State is kept in
 * registers: R10 is the index, R9 the exit flag, R4 and R5 the offsets, and R7 and R8 point into a
 * 40-byte stack frame. Cycles grows by fetch estimates, and scheduler events are serviced at loop
 * heads.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes and leaves everything in ctx, and no argument register is read on entry. On a
            /// normal return R4–R10 hold their entry values again, R13 is back at its entry value,
            /// and R0 holds the popped return address.
            /// </summary>
            public static void DebugMapViewer(RecompContext ctx) {
                // Captured before any call overwrites R14. The epilogue compares the popped return
                // address, with bit 0 cleared, against this value to tell a normal return from a
                // jump elsewhere; bit 0 is the Thumb state bit, so 0x8001235 and 0x8001234 name
                // the same target.
                uint reRegister_R14 = ctx.R14 & ~1u;
                // Charges fetch cycles for the entry instructions, then lets the scheduler run any
                // event whose time has come before the body touches memory.
                Cycles += ROMFetch(6, 2, 2, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // push	{r4-r7,lr}
                uint addr_14703926 = ctx.R13;
                // push {r4-r7,lr} stores five words below the old SP, lowest register at the
                // lowest address, so R4 lands at SP-20 and R14 at SP-4. Only then is R13 lowered
                // by 20, as with the full-descending ARM stack.
                uint var_20 = addr_14703926 - 20;
                Write32(var_20+0, ctx.R4);
                Write32(var_20+4, ctx.R5);
                Write32(var_20+8, ctx.R6);
                Write32(var_20+12, ctx.R7);
                Write32(var_20+16, ctx.R14);
                // Takes the SequentialSaving amount for a five-word burst back off the cycle
                // total.
                Cycles -= SequentialSaving(var_20, 5);
                ctx.R13 = addr_14703926 - 20u;
                // A Thumb push cannot name R8–R10, so their values are first copied into R5–R7,
                // which are already saved, and pushed by the next block. The epilogue reverses
                // this through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // push	{r5-r7}
                uint addr_14703932 = ctx.R13;
                // Second push: old R8 at the new SP, R9 at SP+4, R10 at SP+8, so the eight saved
                // words sit in 32 contiguous bytes above the local frame.
                uint var_C = addr_14703932 - 12;
                Write32(var_C+0, ctx.R5);
                Write32(var_C+4, ctx.R6);
                Write32(var_C+8, ctx.R7);
                Cycles -= SequentialSaving(var_C, 3);
                // The 40-byte frame reserved next is laid out from SP upward: two word pairs at +0
                // and +8 that sub_80A579C is pointed at, a vector at +16 written by
                // SetVecFromDirectionSpeed, the view pair for sub_809D158 at +24, and two clamp
                // limits at +32 and +36.
                ctx.R13 = addr_14703932 - 12u;
                // sub	sp,sp,#0x28
                ctx.R13 -= 40;
                // mov	r0,#0
                ctx.R0 = 0;
                // R0 = 0 is copied into R10, which holds the selected index across the whole outer
                // loop. Starting at 0 makes the first menu open at index 0.
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // mov	r10,r0
                ctx.R10 = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	ResetSoundEffectCounters
                ctx.R14 = 0x8099405;
                Funcs.ResetSoundEffectCounters(ctx);
                // While the runtime is unwinding, this call site either resumes here, if
                // TryResumeAt accepts the address, or returns at once so the unwinding carries on
                // into the caller. The same check follows every call below.
                if (IsUnwinding && !TryResumeAt(0x8099404)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // mov	r0,#0x10
                ctx.R0 = 16;
                // FadeOutAllMusic receives 16 in R0; the same value is passed again when the
                // viewer shuts down.
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	FadeOutAllMusic
                ctx.R14 = 0x809940b;
                Funcs.FadeOutAllMusic(ctx);
                if (IsUnwinding && !TryResumeAt(0x809940a)) return;
                Cycles += 2 + ROMFetch(4, 3, 2, 1, 1);
                // ldr	r1,=0x2026e4e
                ctx.R1 = 33713742;
                // ldr	r2,=0x808
                ctx.R2 = 2056;
                uint value_43;
                uint result_94;
                // adds	r0,r2,#0
                value_43 = ctx.R2;
                // adds r0,r2,#0 copies 0x808 into R0 while setting C and V. Adding zero can
                // neither carry nor overflow, so both come out false. The strh then stores the low
                // 16 bits of R0 to the halfword at 0x2026e4e.
                result_94 = value_43 + 0;
                ctx.C = result_94 < value_43;
                ctx.V = (int)((value_43 ^ result_94) & (0u ^ result_94)) < 0;
                ctx.R0 = result_94;
                // strh	r0,[r1]
                Write16(ctx.R1, (ushort)ctx.R0);
                // mov	r0,#0
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	UpdateFadeInTile
                ctx.R14 = 0x8099419;
                Funcs.UpdateFadeInTile(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099418)) return;
                // Setup calls with fixed arguments run in this order: UpdateFadeInTile(0),
                // sub_80095CC(0, 20), ShowWindows(0, 1, 1) and sub_8009408(0, 20).
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // mov	r0,#0
                ctx.R0 = 0;
                // mov	r1,#0x14
                ctx.R1 = 20;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_80095CC
                ctx.R14 = 0x8099421;
                Funcs.sub_80095CC(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099420)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // mov	r0,#0
                ctx.R0 = 0;
                // movs	r1,#1
                ctx.R1 = 1;
                // movs	r2,#1
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	ShowWindows
                ctx.R14 = 0x809942b;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x809942a)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // mov	r0,#0
                ctx.R0 = 0;
                // mov	r1,#0x14
                ctx.R1 = 20;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_8009408
                ctx.R14 = 0x8099433;
                Funcs.sub_8009408(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099432)) return;
                // sub_8099648, sub_809975C, sub_809D0AC and ResetDialogueBox get no arguments set
                // here. Each runs with whatever R0–R3 the previous call left.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_8099648
                ctx.R14 = 0x8099437;
                Funcs.sub_8099648(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099436)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_809975C
                ctx.R14 = 0x809943b;
                Funcs.sub_809975C(ctx);
                if (IsUnwinding && !TryResumeAt(0x809943a)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_809D0AC
                ctx.R14 = 0x809943f;
                Funcs.sub_809D0AC(ctx);
                if (IsUnwinding && !TryResumeAt(0x809943e)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	ResetDialogueBox
                ctx.R14 = 0x8099443;
                Funcs.ResetDialogueBox(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099442)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // mov	r0,#0
                ctx.R0 = 0;
                // mov	r1,#0
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	CopyWindowBgBuffer
                ctx.R14 = 0x809944b;
                Funcs.CopyWindowBgBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x809944a)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	AllocGroundMapAction
                ctx.R14 = 0x809944f;
                // The only break out of the outer loop leads to FreeGroundMapAction, the matching
                // release for this allocation.
                Funcs.AllocGroundMapAction(ctx);
                if (IsUnwinding && !TryResumeAt(0x809944e)) return;
                // R7 = SP and R8 = SP+8 stay fixed for the rest of the routine, because SP does
                // not move again until the epilogue. They address the two word pairs that
                // sub_80A579C receives, so R7+4 below is the same word as SP+4, and R8+4 is SP+12.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // mov	r7,sp
                ctx.R7 = ctx.R13;
                // add	r0,r7,#8
                ctx.R0 = ctx.R13 + 8;
                // mov	r8,r0
                ctx.R8 = ctx.R0;
                // Each pass opens the menu, reads a choice into R10 and frees the menu. It then
                // breaks out when R10 is -1, or runs a viewing session for R10; when the session
                // ends, control falls to the loop end and the menu opens again.
                while (true) {
                    uint value_45;
                    uint value_46;
                    uint result_95;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Scheduler events are serviced here once per menu visit, and again inside the
                    // menu and frame loops below.
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	DebugFieldMapWindow_Init
                    ctx.R14 = 0x8099459;
                    Funcs.DebugFieldMapWindow_Init(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099458)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // lsls	r0,r0,#0x18
                    ctx.R0 = ctx.R0 << 24;
                    // cmp	r0,#0
                    value_45 = ctx.R0;
                    value_46 = 0;
                    result_95 = value_45 - value_46;
                    // These cmp flag formulas match the ARM ones. C is set when no borrow occurs
                    // (first >= second, unsigned), and V when the operands differ in sign and the
                    // result's sign differs from the first's. The later signed branches, bge as N
                    // == V and blt as N != V, rely on them.
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // beq
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // mov	r0,r10
                        ctx.R0 = ctx.R10;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // bl	DebugFieldMapWindow_MoveMenuTo
                        ctx.R14 = 0x8099465;
                        // Positions the menu at R10: 0 on the first visit, and the last chosen
                        // index on later ones.
                        Funcs.DebugFieldMapWindow_MoveMenuTo(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8099464)) return;
                        // Polls the menu once per iteration: redraw with CopyWindowBgBuffer(0, 0)
                        // and sub_8012A18(0), then read a result from
                        // DebugFieldMapWindow_GetInput. A result of 2 cancels, 3 confirms, and any
                        // other value runs another iteration.
                        while (true) {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) HandleEvents(ctx);
                            // mov	r0,#0
                            ctx.R0 = 0;
                            // mov	r1,#0
                            ctx.R1 = 0;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // bl	CopyWindowBgBuffer
                            ctx.R14 = 0x809946d;
                            Funcs.CopyWindowBgBuffer(ctx);
                            if (IsUnwinding && !TryResumeAt(0x809946c)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // mov	r0,#0
                            ctx.R0 = 0;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // bl	sub_8012A18
                            ctx.R14 = 0x8099473;
                            Funcs.sub_8012A18(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8099472)) return;
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // bl	DebugFieldMapWindow_GetInput
                            ctx.R14 = 0x8099477;
                            Funcs.DebugFieldMapWindow_GetInput(ctx);
                            if (IsUnwinding && !TryResumeAt(0x8099476)) return;
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // cmp	r0,#2
                            result_95 = ctx.R0 - 2;
                            ctx.Z = result_95 == 0;
                            // beq
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                // Cancel jumps past the confirm code to the block that sets R10 to
                                // -1.
                                goto L_menuCancelled;
                            }
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // cmp	r0,#3
                            value_45 = ctx.R0;
                            value_46 = 3;
                            result_95 = value_45 - value_46;
                            ctx.N = (int)result_95 < 0;
                            ctx.Z = result_95 == 0;
                            ctx.C = value_45 >= value_46;
                            ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                            // beq
                            if (ctx.Z) {
                                // Confirm: break leaves only the inner polling loop and continues
                                // to the index read below.
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // bl	DebugFieldMapWindow_GetCurrentIndex
                        ctx.R14 = 0x8099483;
                        Funcs.DebugFieldMapWindow_GetCurrentIndex(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8099482)) return;
                        // lsls #16 followed by asrs #16 sign-extends the low 16 bits: 0x0005 gives
                        // 5, 0xFFFF gives -1, and 0x12348000 gives -32768. A returned 0xFFFF
                        // therefore ends the outer loop just as a cancel does.
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // lsls	r0,r0,#0x10
                        ctx.R0 = ctx.R0 << 16;
                        // asrs	r0,r0,#0x10
                        result_95 = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)result_95 < 0;
                        ctx.Z = result_95 == 0;
                        ctx.C = (ctx.R0 & 0x8000u) != 0;
                        ctx.R0 = result_95;
                        // mov	r10,r0
                        ctx.R10 = ctx.R0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // Skips the cancel block so the confirmed index in R10 is not overwritten.
                        goto L_menuClosed;
                    // Reached only by the goto taken when GetInput returned 2.
                    L_menuCancelled:
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // movs	r1,#1
                        ctx.R1 = 1;
                        // rsbs	r1,r1,#0
                        value_45 = 0;
                        // rsbs r1,r1,#0 computes 0 - 1 = 0xFFFFFFFF. This is the -1 marker that
                        // the test after DebugFieldMapWindow_Free treats as the request to leave.
                        value_46 = ctx.R1;
                        result_95 = value_45 - value_46;
                        ctx.N = (int)result_95 < 0;
                        ctx.Z = result_95 == 0;
                        ctx.C = value_45 >= value_46;
                        ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                        ctx.R1 = result_95;
                        // mov	r10,r1
                        ctx.R10 = ctx.R1;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_menuClosed;
                    }
                    // Reached only when DebugFieldMapWindow_Init returned a zero low byte. Setting
                    // R10 to -1 makes this visit end the outer loop.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // movs	r2,#1
                    ctx.R2 = 1;
                    // rsbs	r2,r2,#0
                    value_45 = 0;
                    value_46 = ctx.R2;
                    result_95 = value_45 - value_46;
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    ctx.R2 = result_95;
                    // mov	r10,r2
                    ctx.R10 = ctx.R2;
                // Three paths meet here with R10 already set: a confirmed index, or -1 from a
                // cancel or a failed init. The menu is freed on all of them before R10 is tested.
                L_menuClosed:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	DebugFieldMapWindow_Free
                    ctx.R14 = 0x80994a7;
                    Funcs.DebugFieldMapWindow_Free(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994a6)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // movs	r0,#1
                    ctx.R0 = 1;
                    // rsbs	r0,r0,#0
                    ctx.R0 = 0u - ctx.R0;
                    // cmp	r10,r0
                    value_45 = ctx.R10;
                    // Compares R10 with -1, since R0 was set to 0 - 1. Equality breaks out of the
                    // outer loop to the shutdown calls. Any other value, including other negative
                    // ones such as -2, starts a viewing session.
                    value_46 = ctx.R0;
                    result_95 = value_45 - value_46;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // bne
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Session setup for index R10: ShowWindows(0, 1, 1), GroundMap_Reset,
                    // sub_809D0BC, then GroundMap_Select with R10 in R0.
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // mov	r0,#0
                    ctx.R0 = 0;
                    // movs	r1,#1
                    ctx.R1 = 1;
                    // movs	r2,#1
                    ctx.R2 = 1;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	ShowWindows
                    ctx.R14 = 0x80994bb;
                    Funcs.ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994ba)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	GroundMap_Reset
                    ctx.R14 = 0x80994bf;
                    Funcs.GroundMap_Reset(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994be)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_809D0BC
                    ctx.R14 = 0x80994c3;
                    Funcs.sub_809D0BC(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994c2)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov	r0,r10
                    ctx.R0 = ctx.R10;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	GroundMap_Select
                    ctx.R14 = 0x80994c9;
                    Funcs.GroundMap_Select(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994c8)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // mov	r0,sp
                    ctx.R0 = ctx.R13;
                    // mov	r1,r8
                    ctx.R1 = ctx.R8;
                    // sub_80A579C gets R0 = SP and R1 = R8 = SP+8, pointers to the two word pairs
                    // at SP+0..7 and SP+8..15 that the code below reads and adjusts.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_80A579C
                    ctx.R14 = 0x80994d1;
                    Funcs.sub_80A579C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80994d0)) return;
                    // With A0=[SP], A1=[SP+4], B0=[SP+8] and B1=[SP+12], the code adds 0xC00
                    // (192<<4 = 3072) to A1 and B1. It then adds 0xFFFFFC00, which is -1024 in
                    // wrapping arithmetic, to A0 and A1, and adds 1024 to B0 and B1. The limits
                    // become [SP+32] = B0 - A0 and [SP+36] = B1 - A1. For example, A0=0, A1=0,
                    // B0=4096, B1=4096 become -1024, 2048, 5120 and 8192, which gives limits 6144
                    // and 6144.
                    Cycles += 10 + ROMFetch(9, 9, 11, 7, 3);
                    // ldr	r0,[r7,#4]
                    ctx.R0 = Loads.Word(ctx.R7 + 4, 17367305u);
                    // mov	r1,#0xc0
                    ctx.R1 = 192;
                    // lsls	r1,#4
                    ctx.R1 = ctx.R1 << 4;
                    // add	r0,r0,r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // str	r0,[r7,#4]
                    Write32(ctx.R7 + 4, ctx.R0);
                    // mov	r2,r8
                    ctx.R2 = ctx.R8;
                    // ldr	r0,[r2,#4]
                    ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272u);
                    // add	r0,r0,r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // str	r0,[r2,#4]
                    Write32(ctx.R2 + 4, ctx.R0);
                    // ldr	r0,[sp]
                    ctx.R0 = Loads.Word(ctx.R13, 406853696u);
                    // ldr	r1,=0xfffffc00
                    ctx.R1 = 0xFFFFFC00u;
                    // add	r0,r0,r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // str	r0,[sp]
                    Write32(ctx.R13, ctx.R0);
                    // ldr	r0,[r7,#4]
                    ctx.R0 = Loads.Word(ctx.R7 + 4, 1618501752u);
                    // add	r0,r0,r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // str	r0,[r7,#4]
                    Write32(ctx.R7 + 4, ctx.R0);
                    // ldr	r0,[sp,#8]
                    ctx.R0 = Loads.Word(ctx.R13 + 8, 13762770u);
                    // movs	r2,#0x80
                    // lsls	r2,#3
                    ctx.R2 = 128;
                    // 128 << 3 = 1024. R2 keeps this value while it is added to B0 and, through
                    // R8, to B1.
                    ctx.R2 = ctx.R2 << 3;
                    // add	r0,r0,r2
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // str	r0,[sp,#8]
                    Write32(ctx.R13 + 8, ctx.R0);
                    // mov	r0,r8
                    ctx.R0 = ctx.R8;
                    // ldr	r1,[r0,#4]
                    ctx.R1 = Loads.Word(ctx.R0 + 4, 1614897217u);
                    // add	r1,r1,r2
                    ctx.R1 = ctx.R1 + ctx.R2;
                    // str	r1,[r0,#4]
                    Write32(ctx.R0 + 4, ctx.R1);
                    // ldr	r2,[sp,#8]
                    ctx.R2 = Loads.Word(ctx.R13 + 8, 437262864u);
                    // ldr	r0,[sp]
                    ctx.R0 = Loads.Word(ctx.R13, 2416480264u);
                    // sub	r0,r2,r0
                    ctx.R0 = ctx.R2 - ctx.R0;
                    // str	r0,[sp,#0x20]
                    Write32(ctx.R13 + 32, ctx.R0);
                    // ldr	r0,[r7,#4]
                    ctx.R0 = Loads.Word(ctx.R7 + 4, 2416545801u);
                    // subs	r0,r1,r0
                    value_45 = ctx.R1;
                    // subs computes B1 - A1 from the B1 still held in R1 after its store and the
                    // A1 just reloaded through R7.
                    value_46 = ctx.R0;
                    result_95 = value_45 - value_46;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    ctx.R0 = result_95;
                    // str	r0,[sp,#0x24]
                    Write32(ctx.R13 + 36, ctx.R0);
                    // mov	r4,#0
                    ctx.R4 = 0;
                    // mov	r5,#0
                    ctx.R5 = 0;
                    // movs	r0,#4
                    ctx.R0 = 4;
                    // R4 and R5 are the view offsets measured inside the limits, and they are
                    // reset to 0 for each session. R0 = 4 is the argument for sub_80999E8.
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_80999E8
                    ctx.R14 = 0x809951b;
                    Funcs.sub_80999E8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x809951a)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // mov	r9,r5
                    ctx.R9 = ctx.R5;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R9 is the session's exit flag: 0 here, and set to 1 by the exit-input
                    // branch. The first pass jumps to L_frameEnd, so
                    // xxx_call_update_bg_sound_input and ResetSprites run once before any keys are
                    // read or the view is stored.
                    goto L_frameEnd;
                // Each session frame loops back here from L_frameEnd while R9 is 0, and scheduler
                // events are serviced first.
                L_readKeys:
                    Cycles += 3 + ROMFetch(4, 1, 1, 2, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // ldr	r0,=0x20255f0
                    ctx.R0 = 33707504;
                    // ldrh	r1,[r0,#2]
                    ctx.R1 = Loads.Halfword(ctx.R0 + 2, 537141252u);
                    // ldrh	r6,[r0]
                    ctx.R6 = Loads.Halfword(ctx.R0, 1073823745u);
                    // movs	r0,#4
                    ctx.R0 = 4;
                    // ands	r1,r0
                    ctx.R1 = ctx.R1 & ctx.R0;
                    // cmp	r1,#0
                    value_45 = ctx.R1;
                    // Reads the halfword at 0x20255f0+2 into R1 and the one at 0x20255f0 into R6.
                    // The mask-4 bit of the offset-2 halfword is tested first and takes priority:
                    // when it is set, no direction is read this frame. R6 is kept for the
                    // direction and the mask-2 test.
                    value_46 = 0;
                    result_95 = value_45 - value_46;
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // beq
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Exit input: sub_80999FC is called, R9 becomes 1, and control goes
                        // straight to L_frameUpdate. The view update and sub_809D158 are skipped
                        // for this frame, and from then on L_frameEnd asks sub_8099B94 whether to
                        // keep running frames.
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // bl	sub_80999FC
                        ctx.R14 = 0x8099537;
                        Funcs.sub_80999FC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8099536)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // movs	r1,#1
                        ctx.R1 = 1;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        // mov	r9,r1
                        ctx.R9 = ctx.R1;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_frameUpdate;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // adds	r0,r6,#0
                    value_45 = ctx.R6;
                    // adds r0,r6,#0 passes the offset-0 halfword to DpadToDirection in R0, while
                    // R6 itself is kept for the mask-2 test below.
                    value_46 = 0;
                    result_95 = value_45 + value_46;
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = result_95 < value_45;
                    ctx.V = (int)((value_45 ^ result_95) & (value_46 ^ result_95)) < 0;
                    ctx.R0 = result_95;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	DpadToDirection
                    ctx.R14 = 0x8099547;
                    Funcs.DpadToDirection(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099546)) return;
                    // The result is sign-extended from 8 bits, so 0xFF gives -1, which means no
                    // direction. In that case the movement block is skipped and the unchanged
                    // offsets are stored at L_storeView.
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // lsls	r0,r0,#0x18
                    ctx.R0 = ctx.R0 << 24;
                    // asrs	r1,r0,#0x18
                    ctx.R1 = (uint)((int)ctx.R0 >> 24);
                    // movs	r2,#1
                    ctx.R2 = 1;
                    // rsbs	r2,r2,#0
                    ctx.R2 = 0u - ctx.R2;
                    // cmp	r1,r2
                    value_45 = ctx.R1;
                    value_46 = ctx.R2;
                    result_95 = value_45 - value_46;
                    ctx.Z = result_95 == 0;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // beq
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // SetVecFromDirectionSpeed gets R0 = SP+16 as the output, R1 = the
                        // sign-extended direction, and R2 = 128 << 1 = 256.
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // add	r0,sp,#0x10
                        ctx.R0 = ctx.R13 + 16;
                        // movs	r2,#0x80
                        ctx.R2 = 128;
                        // lsls	r2,r2,#1
                        result_95 = ctx.R2 << 1;
                        ctx.N = (int)result_95 < 0;
                        ctx.Z = result_95 == 0;
                        ctx.C = (ctx.R2 & 0x80000000) != 0;
                        ctx.R2 = result_95;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // bl	SetVecFromDirectionSpeed
                        ctx.R14 = 0x809955d;
                        Funcs.SetVecFromDirectionSpeed(ctx);
                        if (IsUnwinding && !TryResumeAt(0x809955c)) return;
                        // R2 and R3 take the two words at SP+16 and SP+20. The multiplier in R0 is
                        // 2, or 4 when the mask-2 bit of the offset-0 halfword is set, so that bit
                        // doubles the step.
                        Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
                        // ldr	r2,[sp,#0x10]
                        ctx.R2 = Loads.Word(ctx.R13 + 16, 537010178u);
                        // ldr	r3,[sp,#0x14]
                        ctx.R3 = Loads.Word(ctx.R13 + 20, 1074151430u);
                        // movs	r0,#2
                        ctx.R0 = 2;
                        // ands	r6,r0
                        ctx.R6 = ctx.R6 & ctx.R0;
                        // cmp	r6,#0
                        ctx.Z = ctx.R6 == 0;
                        // beq
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            // movs	r0,#4
                            ctx.R0 = 4;
                        }
                        // R4 += R2 * mult and R5 += R3 * mult, in 32-bit wrapping arithmetic. For
                        // example, a vector word of 256 adds 1024 with the mask-2 bit set and 512
                        // without it.
                        Cycles += ROMFetch(4, 0, 2, 0, 2);
                        // mov	r1,r0
                        ctx.R1 = ctx.R0;
                        // Adds the cycle cost of this muls, which Multiply computes from the
                        // operand in R1; the second muls below is charged from R0.
                        Cycles += Multiply(ctx.R1);
                        // muls	r1,r2,r1
                        ctx.R1 = ctx.R2 * ctx.R1;
                        // add	r1,r1,r4
                        ctx.R1 = ctx.R1 + ctx.R4;
                        // mov	r4,r1
                        ctx.R4 = ctx.R1;
                        Cycles += Multiply(ctx.R0);
                        // muls	r0,r3,r0
                        ctx.R0 = ctx.R3 * ctx.R0;
                        // add	r5,r5,r0
                        ctx.R5 = ctx.R5 + ctx.R0;
                        // cmp	r1,#0
                        value_45 = ctx.R1;
                        // Clamps R4 to 0..limit-1 with signed compares. A negative R4 becomes 0
                        // and skips the upper test, and a value at or above [SP+32] becomes
                        // [SP+32]-1. With a limit of 6144, -12 becomes 0, 6200 becomes 6143 and
                        // 3000 stays. A limit of 0 turns any non-negative R4 into -1.
                        value_46 = 0;
                        result_95 = value_45 - value_46;
                        ctx.N = (int)result_95 < 0;
                        ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                        // bge
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // mov	r4,#0
                            ctx.R4 = 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_clampY;
                        }
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // ldr	r0,[sp,#0x20]
                        ctx.R0 = Loads.Word(ctx.R13 + 32, 3674331905u);
                        // cmp	r4,r0
                        value_45 = ctx.R4;
                        value_46 = ctx.R0;
                        result_95 = value_45 - value_46;
                        ctx.N = (int)result_95 < 0;
                        ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                        // blt
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // mov	r4,r0
                            ctx.R4 = ctx.R0;
                            // sub	r4,r4,#1
                            ctx.R4 = ctx.R4 - 1;
                        }
                    // Reached by fallthrough after the upper X test, or by goto from the negative
                    // case. R5 is clamped the same way against [SP+36], with a negative R5 jumping
                    // straight to L_storeView.
                    L_clampY:
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // cmp	r5,#0
                        value_45 = ctx.R5;
                        value_46 = 0;
                        result_95 = value_45 - value_46;
                        ctx.N = (int)result_95 < 0;
                        ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                        // bge
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // mov	r5,#0
                            ctx.R5 = 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_storeView;
                        }
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // ldr	r1,[sp,#0x24]
                        ctx.R1 = Loads.Word(ctx.R13 + 36, 3674331905u);
                        // cmp	r5,r1
                        value_45 = ctx.R5;
                        value_46 = ctx.R1;
                        result_95 = value_45 - value_46;
                        ctx.N = (int)result_95 < 0;
                        ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                        // blt
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // mov	r5,r1
                            ctx.R5 = ctx.R1;
                            // sub	r5,r5,#1
                            ctx.R5 = ctx.R5 - 1;
                        }
                    }
                // Writes the absolute view pair [SP+24] = A0 + R4 and [SP+28] = A1 + R5, then
                // calls sub_809D158 with R0 = 0 and R1 = SP+24. With A0 = -1024 and R4 = 3000,
                // [SP+24] = 1976. This runs on every frame without exit input, moved or not.
                L_storeView:
                    Cycles += 2 + ROMFetch(3, 2, 3, 1, 1);
                    // ldr	r0,[sp]
                    ctx.R0 = Loads.Word(ctx.R13, 2416349190u);
                    // add	r0,r0,r4
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // str	r0,[sp,#0x18]
                    Write32(ctx.R13 + 24, ctx.R0);
                    // ldr	r0,[r7,#4]
                    ctx.R0 = Loads.Word(ctx.R7 + 4, 2835785990u);
                    // adds	r0,r0,r5
                    value_45 = ctx.R0;
                    value_46 = ctx.R5;
                    result_95 = value_45 + value_46;
                    ctx.C = result_95 < value_45;
                    ctx.V = (int)((value_45 ^ result_95) & (value_46 ^ result_95)) < 0;
                    ctx.R0 = result_95;
                    // add	r1,sp,#0x18
                    ctx.R1 = ctx.R13 + 24;
                    // str	r0,[r1,#4]
                    Write32(ctx.R1 + 4, ctx.R0);
                    // movs	r0,#0
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_809D158
                    ctx.R14 = 0x80995af;
                    Funcs.sub_809D158(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995ae)) return;
                // The per-frame sequence, entered after sub_809D158, from the exit-input branch,
                // and from the sub_8099B94 check while it returns nonzero. Events are serviced
                // first, then the calls run in a fixed order ending with DoScheduledMemCopies.
                L_frameUpdate:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_809D25C
                    ctx.R14 = 0x80995b3;
                    Funcs.sub_809D25C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995b2)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_80A59DC
                    ctx.R14 = 0x80995b7;
                    Funcs.sub_80A59DC(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995b6)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	DrawDialogueBoxString_Async
                    ctx.R14 = 0x80995bb;
                    Funcs.DrawDialogueBoxString_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995ba)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // mov	r0,#0
                    ctx.R0 = 0;
                    // mov	r1,#0
                    ctx.R1 = 0;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	CopyWindowBgBuffer
                    ctx.R14 = 0x80995c3;
                    Funcs.CopyWindowBgBuffer(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995c2)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	ToggleWindowBgBuffer
                    ctx.R14 = 0x80995c7;
                    Funcs.ToggleWindowBgBuffer(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995c6)) return;
                    // R0 gets the byte at offset 10 of the structure whose address is stored at
                    // 0x203b46c, as the argument to nullsub_8. The pointer is reloaded on every
                    // frame.
                    Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                    // ldr	r0,=0x203b46c
                    ctx.R0 = 33797228;
                    // ldr	r0,[r0]
                    ctx.R0 = Loads.Word(ctx.R0, 4151113580u);
                    // ldrb	r0,[r0,#0xa]
                    ctx.R0 = Read8(ctx.R0 + 10, 4176148714u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	nullsub_8
                    ctx.R14 = 0x80995d1;
                    Funcs.nullsub_8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995d0)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8005180
                    ctx.R14 = 0x80995d5;
                    Funcs.sub_8005180(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995d4)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8099BE4
                    ctx.R14 = 0x80995d9;
                    Funcs.sub_8099BE4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995d8)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8099744
                    ctx.R14 = 0x80995dd;
                    Funcs.sub_8099744(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995dc)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	UpdateSoundEffectCounters
                    ctx.R14 = 0x80995e1;
                    Funcs.UpdateSoundEffectCounters(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995e0)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	WaitForNextFrameAndAdvanceRNG
                    ctx.R14 = 0x80995e5;
                    // WaitForNextFrameAndAdvanceRNG runs after the drawing calls and before
                    // LoadBufferedInputs. That puts the input load between the frame wait and the
                    // next read of the halfwords at 0x20255f0.
                    Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995e4)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	LoadBufferedInputs
                    ctx.R14 = 0x80995e9;
                    Funcs.LoadBufferedInputs(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995e8)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	nullsub_120
                    ctx.R14 = 0x80995ed;
                    Funcs.nullsub_120(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995ec)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_80A5E70
                    ctx.R14 = 0x80995f1;
                    Funcs.sub_80A5E70(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995f0)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	xxx_call_update_bg_vram
                    ctx.R14 = 0x80995f5;
                    Funcs.xxx_call_update_bg_vram(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995f4)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	CopySpritesToOam
                    ctx.R14 = 0x80995f9;
                    Funcs.CopySpritesToOam(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995f8)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8005304
                    ctx.R14 = 0x80995fd;
                    Funcs.sub_8005304(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80995fc)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8099750
                    ctx.R14 = 0x8099601;
                    Funcs.sub_8099750(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099600)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	DoScheduledMemCopies
                    ctx.R14 = 0x8099605;
                    Funcs.DoScheduledMemCopies(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099604)) return;
                // Reached by fallthrough every frame, and by the jump once at session start.
                // ResetSprites(0) runs before the exit flag is examined.
                L_frameEnd:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	xxx_call_update_bg_sound_input
                    ctx.R14 = 0x8099609;
                    Funcs.xxx_call_update_bg_sound_input(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099608)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov	r0,#0
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	ResetSprites
                    ctx.R14 = 0x809960f;
                    Funcs.ResetSprites(ctx);
                    if (IsUnwinding && !TryResumeAt(0x809960e)) return;
                    // R9 == 0 means no exit input has been seen yet, so the loop goes back to read
                    // keys for the next frame.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov	r2,r9
                    ctx.R2 = ctx.R9;
                    // cmp	r2,#0
                    value_45 = ctx.R2;
                    value_46 = 0;
                    result_95 = value_45 - value_46;
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // beq
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_readKeys;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // bl	sub_8099B94
                    ctx.R14 = 0x8099619;
                    Funcs.sub_8099B94(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8099618)) return;
                    // Once R9 is 1, sub_8099B94 decides. A nonzero low byte, tested by the shift
                    // of 24, runs another frame update without reading input; zero falls through
                    // to the end of the outer loop.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // lsls	r0,r0,#0x18
                    ctx.R0 = ctx.R0 << 24;
                    // cmp	r0,#0
                    value_45 = ctx.R0;
                    value_46 = 0;
                    result_95 = value_45 - value_46;
                    ctx.N = (int)result_95 < 0;
                    ctx.Z = result_95 == 0;
                    ctx.C = value_45 >= value_46;
                    ctx.V = (int)((value_45 ^ value_46) & (value_45 ^ result_95)) < 0;
                    // bne
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_frameUpdate;
                    }
                    // Falling out of this iteration returns to DebugFieldMapWindow_Init. R10 still
                    // holds the session's index, so MoveMenuTo reopens the menu there.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Shutdown after the outer loop breaks: FadeOutAllMusic(16), FreeGroundMapAction
                // to release the allocation made before the loop, then sub_8099768 and
                // nullsub_103.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // movs	r0,#0x10
                ctx.R0 = 16;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	FadeOutAllMusic
                ctx.R14 = 0x809962b;
                Funcs.FadeOutAllMusic(ctx);
                if (IsUnwinding && !TryResumeAt(0x809962a)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	FreeGroundMapAction
                ctx.R14 = 0x809962f;
                Funcs.FreeGroundMapAction(ctx);
                if (IsUnwinding && !TryResumeAt(0x809962e)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	sub_8099768
                ctx.R14 = 0x8099633;
                Funcs.sub_8099768(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099632)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // bl	nullsub_103
                ctx.R14 = 0x8099637;
                Funcs.nullsub_103(ctx);
                if (IsUnwinding && !TryResumeAt(0x8099636)) return;
                // Frees the 40-byte frame, leaving SP at the three words saved for R8–R10.
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                // add	sp,sp,#0x28
                ctx.R13 = ctx.R13 + 40;
                // pop	{r3-r5}
                uint addr_14703A06 = ctx.R13;
                uint var_28s0 = addr_14703A06 - 0;
                // pop {r3-r5} reads back the old R8, R9 and R10 in the order they were pushed, and
                // the three mov instructions after it put them home.
                ctx.R3 = Read32(var_28s0+0, 1184974497u);
                ctx.R4 = Read32(var_28s0+4, 1184974497u);
                ctx.R5 = Read32(var_28s0+8, 1184974497u);
                Cycles -= SequentialSaving(var_28s0, 3);
                ctx.R13 = addr_14703A06 + 12u;
                // mov	r8,r3
                ctx.R8 = ctx.R3;
                // mov	r9,r4
                ctx.R9 = ctx.R4;
                // mov	r10,r5
                ctx.R10 = ctx.R5;
                // pop	{r4-r7}
                uint addr_14703A0C = ctx.R13;
                uint var_10s0 = addr_14703A0C - 0;
                // pop {r4-r7} restores the four low registers. The fifth word of the first push,
                // the entry R14, is popped into R0 next and used as the branch target.
                ctx.R4 = Read32(var_10s0+0, 1191200512u);
                ctx.R5 = Read32(var_10s0+4, 1191200512u);
                ctx.R6 = Read32(var_10s0+8, 1191200512u);
                ctx.R7 = Read32(var_10s0+12, 1191200512u);
                Cycles -= SequentialSaving(var_10s0, 4);
                ctx.R13 = addr_14703A0C + 16u;
                // pop	{r0}
                uint addr_14703A18 = ctx.R13;
                ctx.R0 = Read32(addr_14703A18+0, 0u);
                // After this, SP equals its value on entry.
                ctx.R13 = addr_14703A18 + 4;
                // bx	r0
                uint reRegister_R0s12 = ctx.R0;
                // bx r0 charges jump cycles using the Thumb bit of the target. A target equal to
                // the entry return address, with bit 0 ignored, is an ordinary return: the method
                // ends and the C# caller continues.
                Cycles += JumpCycles(reRegister_R0s12, (reRegister_R0s12 & 1u) != 0);
                if ((reRegister_R0s12 & ~1u) != reRegister_R14) {
                    // Unsigned range check: target - 0x80993f2 < 596 holds only inside a 596-byte
                    // span that contains every return address used above, because lower targets
                    // wrap to huge values. Such a target throws JumpError naming the bx location
                    // 0x8099644. For example, 0x8099500 gives 270 and throws, while 0x80993f0
                    // gives 0xFFFFFFFE and does not.
                    if ((reRegister_R0s12 & ~1u) - 0x80993f2u < 596u) {
                        throw JumpError("DebugMapViewer", 0x8099644u, reRegister_R0s12);
                    }
                    // Any other target goes to IndirectJump with the full value, Thumb bit
                    // included.
                    IndirectJump(ctx, reRegister_R0s12);
                }
            }
        }
    }
}
