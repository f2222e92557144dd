/*
 * Runs the game options menu as two nested loops over an emulated CPU context. Registers, flags
 * and the cycle count are shared through ctx and AGBModern.Scheduler. The inner loop runs once per
 * frame: it redraws the cursor, moves it on bits 0x80 and 0x40 of the halfword at R7+4, and leaves
 * on a confirm or cancel condition. After a confirm, the outer loop copies a 16-byte block to
 * 0x0202F2E8, dispatches on the signed halfword at 0x0202EE28 to a submenu or a reset prompt, and
 * starts again. After a cancel it stops, calls sub_803EAF0 with zero arguments, restores R4 to R8
 * and returns through the saved link address.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowGameOptionsMenu(RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared, so the Thumb-state bit cannot
            // affect the comparison with the popped address at the end. A mismatch there is routed
            // through a jump instead of a plain return.
            var __expected = ctx.R14 & 0xFFFFFFFE;
            // Every step adds its fetch cost to the shared cycle counter. Whenever the counter
            // reaches NextEvent, pending events are handled before the next step runs, and this
            // check recurs at the top of each loop.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 2, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Stores R4, R5, R6, R7 and LR in ascending order below the stack pointer, so LR lands
            // at the old R13 minus 4. The pop sequence at the end reads them back in the matching
            // layout.
            var tmp0 = ctx.R13; // push {r4, r5, r6, r7, lr}
            var tmp1 = tmp0 - 5 * 4;
            AGBModern.Memory.Write32(tmp1 + 0 * 4, ctx.R4);
            AGBModern.Memory.Write32(tmp1 + 1 * 4, ctx.R5);
            AGBModern.Memory.Write32(tmp1 + 2 * 4, ctx.R6);
            AGBModern.Memory.Write32(tmp1 + 3 * 4, ctx.R7);
            AGBModern.Memory.Write32(tmp1 + 4 * 4, ctx.R14);
            // Gives back the saving for five back-to-back stores, since the cost above counted
            // them as separate accesses.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 5);
            
            ctx.R13 = tmp0 - 5 * 4;
            // Thumb push only takes low registers and LR, so R8 is pushed through R7. The exit
            // path restores it the same way, through R3.
            ctx.R7 = ctx.R8; // mov r7, r8
            var tmp2 = ctx.R13; // push {r7}
            AGBModern.Memory.Write32(tmp2 - 4, ctx.R7);
            ctx.R13 = tmp2 - 4;
            // R6 and R7 stay fixed for the whole menu. R6 is passed to the cursor functions, and
            // R7 is the base for the halfwords read at R7+2 and R7+4.
            ctx.R6 = 0x0202EE10u;
            ctx.R7 = 0x020255F0u;
            // Derives R8 = R6 + 42 = 0x0202EE3A. The byte there is one of the cancel conditions
            // tested in the inner loop. The add leaves N and Z untouched, so only C and V change.
            ctx.R0 = (uint)(+42); // movs r0, #42
            {
                var lhs = ctx.R0;
                var rhs = ctx.R6;
                var res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                ctx.R0 = res;
            }
            ctx.R8 = ctx.R0; // mov r8, r0
            // Each pass prints the options, runs the per-frame loop, then either leaves on cancel
            // or handles the confirmed entry and repeats.
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // R5 is cleared on every pass. It becomes 1 only when the inner loop ends
                    // without a confirm, and it is the exit test after the final redraw.
                    var val = 0u;
                    ctx.N = (((int)(val)) < 0);
                    ctx.Z = (val == 0);
                    ctx.R5 = val;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, marking a Thumb return. The check
                // after the call uses the same address with bit 0 clear.
                ctx.R14 = 0x08064D8Bu;
                Funcs.PrintGameOptions(ctx);
                // If an unwind is in progress and TryResumeAt does not accept this call site, the
                // method returns at once so the unwind carries on past it. Every call below
                // follows the same pattern.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064D8Au)) return;
                // Tells the code after the inner loop whether it ended through the confirm branch
                // or one of the cancel branches.
                var confirmed = false;
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        // Passes R6 as the single argument to AddMenuCursorSprite. The flag
                        // results are not tested before the call.
                        var lhs = ctx.R6;
                        var rhs = 0u;
                        var res = lhs + rhs;
                        ctx.N = (((int)(res)) < 0);
                        ctx.Z = (res == 0);
                        ctx.C = res < lhs;
                        ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                        ctx.R0 = res;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064D91u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064D90u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Passes 36 in R0 to DungeonRunFrameActions. This is the same value used
                        // for the extra frame after the loop ends.
                        var val = 36u;
                        ctx.N = (((int)(val)) < 0);
                        ctx.Z = (val == 0);
                        ctx.R0 = val;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064D97u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064D96u)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Tests bit 0x80 of the halfword at R7+4. Z is set when the bit is clear,
                    // which skips the move.
                    ctx.R1 = Loads.Halfword(ctx.R7 + 4U, 1074282504u); // ldrh r1, [r7, #4]
                    ctx.R0 = (uint)(128);
                    ctx.R0 &= ctx.R1;
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var res = lhs - rhs;
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // R0 = 1 is the argument for the cursor sound. R0 = R6 and R1 = 1 are
                            // then the two arguments for the down move.
                            var val = 1u;
                            ctx.N = (((int)(val)) < 0);
                            ctx.Z = (val == 0);
                            ctx.R0 = val;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08064DA7u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DA6u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var lhs = ctx.R6;
                            var rhs = 0u;
                            var res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                            ctx.R0 = res;
                        }
                        {
                            var val = 1u;
                            ctx.N = (((int)(val)) < 0);
                            ctx.Z = (val == 0);
                            ctx.R1 = val;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08064DAFu;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DAEu)) return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Reloads the halfword because the calls above may change R1. A set bit 0x40
                    // moves the cursor up, so with both bits set in one frame the cursor moves
                    // down and then up.
                    ctx.R1 = Loads.Halfword(ctx.R7 + 4U, 1074282504u); // ldrh r1, [r7, #4]
                    ctx.R0 = (uint)(64);
                    ctx.R0 &= ctx.R1;
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var res = lhs - rhs;
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            var val = 1u;
                            ctx.N = (((int)(val)) < 0);
                            ctx.Z = (val == 0);
                            ctx.R0 = val;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08064DBFu;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DBEu)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            var lhs = ctx.R6;
                            var rhs = 0u;
                            var res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                            ctx.R0 = res;
                        }
                        {
                            var val = 1u;
                            ctx.N = (((int)(val)) < 0);
                            ctx.Z = (val == 0);
                            ctx.R1 = val;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08064DC7u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DC6u)) return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // R1 keeps this halfword from R7+2 until the bit 2 test further down. Only R0
                    // is overwritten in between, so that later test still sees it.
                    ctx.R1 = Loads.Halfword(ctx.R7 + 2U, 1074282504u); // ldrh r1, [r7, #2]
                    ctx.R0 = (uint)(1);
                    ctx.R0 &= ctx.R1;
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var res = lhs - rhs;
                        ctx.N = (((int)(res)) < 0);
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    // Confirms when bit 0 of the R7+2 halfword is set. Otherwise it confirms only
                    // when the byte at R6+41 (0x0202EE39) is non-zero.
                    var confirm = true;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R6; // mov r0, r6
                        ctx.R0 += (uint)(41); // adds r0, #41
                        // Reached only when bit 0 is clear. Example: halfword 0x0002 with a zero
                        // byte here gives confirm = false, and the bit 2 test below then ends the
                        // loop as a cancel.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490107398u); // ldrb r0, [r0]
                        {
                            var lhs = ctx.R0;
                            var rhs = 0u;
                            var res = lhs - rhs;
                            ctx.N = (((int)(res)) < 0);
                            ctx.Z = (res == 0);
                            ctx.C = (lhs >= rhs);
                            ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            confirm = false;
                        }
                    }
                    // Plays the confirmation sound and leaves the inner loop with confirmed set.
                    // R5 stays 0, so the outer loop goes on to the dispatch.
                    if (confirm) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08064DDFu;
                        Funcs.PlayDungeonConfirmationSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DDEu)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                        break;
                    }
                    // Cancel tests run only when confirm was not taken. Bit 2 of the saved R7+2
                    // halfword is checked first.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (uint)(2);
                    ctx.R0 &= ctx.R1;
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var res = lhs - rhs;
                        ctx.N = (((int)(res)) < 0);
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8; // mov r1, r8
                    // Reads the byte at R8, which is R6 + 42. A non-zero value cancels in the same
                    // way as bit 2.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3502821576u); // ldrb r0, [r1]
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var res = lhs - rhs;
                        ctx.N = (((int)(res)) < 0);
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    if (!ctx.Z) {
                        break;
                    }
                    // With no confirm and no cancel, the loop runs another frame, redrawing the
                    // cursor and testing input again.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Only a cancel exit gets here. It plays the cancel sound and sets R5 = 1, which
                // ends the outer loop after the redraw below.
                if (!confirmed) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064DFDu;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064DFCu)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = (uint)(1); // movs r5, #1
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Loads the same base as R6 into R4. R4 is read again at the dispatch below, after
                // two calls.
                ctx.R4 = 0x0202EE10u;
                {
                    var lhs = ctx.R4;
                    var rhs = 0u;
                    var res = lhs + rhs;
                    ctx.N = (((int)(res)) < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064E07u;
                // One more cursor draw and frame run happen for both exits before R5 is tested.
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E06u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var val = 36u;
                    ctx.N = (((int)(val)) < 0);
                    ctx.Z = (val == 0);
                    ctx.R0 = val;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064E0Du;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E0Cu)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var lhs = ctx.R5;
                    var rhs = 0u;
                    var res = lhs - rhs;
                    ctx.Z = (res == 0);
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                }
                // A non-zero R5 means the inner loop was cancelled, so the menu stops here.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 2, 2, 6, 2);
                // Copies 16 bytes from the block whose address is the word at 0x0203B46C to
                // 0x0202F2E8. Three words move through ldm/stm; their write-back leaves both
                // pointers 12 bytes in, so the fourth word lands at 0x0202F2F4.
                ctx.R0 = 0x0203B46Cu;
                ctx.R1 = 0x0202F2E8u;
                ctx.R0 = Loads.Word(ctx.R0, 3240935724u); // ldr r0, [r0]
                {
                    var src = ctx.R0; // ldm r0!, {r2, r3, r5}
                    ctx.R2 = AGBModern.Memory.Read32(src, 1744857088u);
                    ctx.R3 = AGBModern.Memory.Read32(src + 4U, 1744857088u);
                    ctx.R5 = AGBModern.Memory.Read32(src + 8U, 1744857088u);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
                    ctx.R0 = src + 4 + 4 + 4;
                }
                {
                    var dst = ctx.R1; // stm r1!, {r2, r3, r5}
                    AGBModern.Memory.Write32(dst, ctx.R2);
                    AGBModern.Memory.Write32(dst + 4U, ctx.R3);
                    AGBModern.Memory.Write32(dst + 8U, ctx.R5);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(dst, 3);
                    ctx.R1 = dst + 4 + 4 + 4;
                }
                ctx.R0 = Loads.Word(ctx.R0, 555229464u); // ldr r0, [r0]
                AGBModern.Memory.Write32(ctx.R1, ctx.R0); // str r0, [r1]
                ctx.R1 = (uint)(+24); // movs r1, #24
                // Reads the signed halfword at R4 + 24 = 0x0202EE28 and dispatches on it. 0 calls
                // ShowDungeonOptions, 1 calls ShowOthersOptions, 2 calls AskToResetToDefault, and
                // any other value goes straight back to the top.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3507015944u); // ldrsh r0, [r4, r1]
                {
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var res = lhs - rhs;
                    ctx.N = (((int)(res)) < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                }
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Reached only for a non-zero value. Equality with 1 falls through to
                        // ShowOthersOptions; anything else is tested against 2.
                        var lhs = ctx.R0;
                        var rhs = 1u;
                        var res = lhs - rhs;
                        ctx.N = (((int)(res)) < 0);
                        ctx.Z = (res == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                    }
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var lhs = ctx.R0;
                            var rhs = 2u;
                            var res = lhs - rhs;
                            ctx.N = (((int)(res)) < 0);
                            ctx.Z = (res == 0);
                            ctx.C = (lhs >= rhs);
                            ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                        }
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08064E55u;
                            Funcs.AskToResetToDefault(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E54u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Both the value 2 and unmatched values restart the outer loop without
                        // calling TrySetNewGameOptions.
                        continue;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064E41u;
                    Funcs.ShowOthersOptions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E40u)) return;
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08064E2Bu;
                    Funcs.ShowDungeonOptions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E2Au)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Keeps only the low byte of the submenu's R0, so 0x00000123 becomes 0x23. That
                // byte is passed as R0 to TrySetNewGameOptions.
                ctx.R0 <<= 24;
                ctx.R5 = ctx.R0 >> 24;
                {
                    var lhs = ctx.R5;
                    var rhs = 0u;
                    var res = lhs + rhs;
                    ctx.N = (((int)(res)) < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08064E4Bu;
                Funcs.TrySetNewGameOptions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E4Au)) return;
                // After TrySetNewGameOptions the outer loop repeats, clearing R5 and printing the
                // options again.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached only through the cancel exit. Both arguments for sub_803EAF0 are set to
            // zero.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)(+0); // movs r0, #0
            {
                var val = 0u;
                ctx.N = (((int)(val)) < 0);
                ctx.Z = (val == 0);
                ctx.R1 = val;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08064E5Fu;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08064E5Eu)) return;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops the R8 value pushed second, through R3, matching the push made through R7.
            var tmp3 = ctx.R13; // pop {r3}
            var tmp4 = tmp3;
            ctx.R3 = AGBModern.Memory.Read32(tmp4 + 0 * 4, 3169893616u);
            ctx.R13 = tmp3 + 1 * 4;
            ctx.R8 = ctx.R3; // mov r8, r3
            // Restores R4 to R7 from the first push. The popped R7 is the value saved before R7
            // was reused to push R8.
            var tmp5 = ctx.R13; // pop {r4, r5, r6, r7}
            var tmp6 = tmp5;
            ctx.R4 = AGBModern.Memory.Read32(tmp6 + 0 * 4, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(tmp6 + 1 * 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(tmp6 + 2 * 4, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(tmp6 + 3 * 4, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp6, 4);
            ctx.R13 = tmp5 + 4 * 4;
            // Loads the LR saved by the first push into R0, to use as the return target.
            var tmp7 = ctx.R13; // pop {r0}
            var tmp8 = tmp7;
            ctx.R0 = AGBModern.Memory.Read32(tmp8 + 0 * 4, 3052451312u);
            ctx.R13 = tmp7 + 1 * 4;
            var tmp9 = ctx.R0;
            // Charges the cost of the branch. The target's bit 0 is passed as the Thumb flag.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(tmp9, (tmp9 & 1) != 0);
            if ((tmp9 & 0xFFFFFFFE) != __expected) {
                // The unsigned subtraction wraps for addresses below 0x08064D76, so only targets
                // from 0x08064D76 to 0x08064E67 pass. That range contains every resume address
                // used above, and such a target raises JumpError; any other target goes through
                // IndirectJump.
                if ((tmp9 & 0xFFFFFFFE) - 0x08064D76u < 242u) {
                    throw Recomp.JumpError(nameof(ShowGameOptionsMenu), 0x08064E66u, tmp9);
                }
                Recomp.IndirectJump(ctx, tmp9);
            }
        }
    }
}
