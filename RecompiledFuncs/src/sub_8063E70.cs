/*
 * Runs an interactive menu over a list of eight-byte entries whose base comes in R1, on the
 * emulated register context, charging cycle costs and servicing scheduler events throughout. It
 * builds a 96-byte window template on the stack and copies it to SP. It then loops: it draws the
 * list through sub_8064228 and polls two input halfwords each frame to move a cursor, confirm,
 * open an info window or cancel. On confirm it opens a sub-menu whose choice either loops back or
 * ends the menu. The picked index lives in the word at 0x202F2D8, with -1 meaning cancelled. On a
 * final pick it clears that entry's first byte and packs the entries with bit 0 set to the front
 * of the list, returning 1 in R0, or 0 after a cancel.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
        /// <summary>
        /// Takes its arguments in ctx.R0 to ctx.R3 and answers in ctx.R0. R0 is kept at SP+196 and
        /// passed again to sub_8064228 on every redraw. R1 is the list base, held in R7 for the
        /// whole call. The low byte of R2 decides whether a final pick must pass a yes/no prompt.
        /// The low byte of R3 decides whether the list can be left by cancelling.
        /// </summary>
        public static void sub_8063E70(RecompContext ctx)
        {
            // Bit 0 is cleared so this value can be compared with the popped target at exit, which
            // is also masked. It is captured before any call overwrites ctx.R14.
            uint r14 = ctx.R14 & ~1u; // Return address of the caller.
            uint tmp, lhs, rhs, result;
            // aborted is set only when the list was cancelled. succeeded is set only when the
            // final check finds a non-negative index. The two together choose between the result
            // paths after the outer loop.
            bool aborted = false;
            bool succeeded = false;
            // A fixed cost is charged first, and any due scheduler event runs before the routine
            // touches memory. The same check-and-handle pair is repeated at the top of every loop
            // so that long waits keep advancing events.
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 5, 5, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // This is the push of R4-R7 and LR. Five words go to ascending addresses starting 20
            // bytes below SP, so the lowest register ends up lowest in memory. The epilogue pops
            // them in the same order from the same addresses, so the layout must stay in step.
            tmp = ctx.R13;
            tmp = tmp - 20;
            AGBModern.Memory.Write32(tmp, ctx.R4);
            AGBModern.Memory.Write32(tmp + 4, ctx.R5);
            AGBModern.Memory.Write32(tmp + 8, ctx.R6);
            AGBModern.Memory.Write32(tmp + 12, ctx.R7);
            AGBModern.Memory.Write32(tmp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 5);
            ctx.R13 = tmp;
            // The plain push only takes the low registers and LR, so R8-R10 are moved into R5-R7
            // and pushed as a second block of three words. The epilogue undoes this by popping
            // into R3-R5 and copying those back into R8-R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            tmp = ctx.R13;
            tmp = tmp - 12;
            AGBModern.Memory.Write32(tmp, ctx.R5);
            AGBModern.Memory.Write32(tmp + 4, ctx.R6);
            AGBModern.Memory.Write32(tmp + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp;
            // Reserves the 208-byte frame. Bytes 0-95 hold the working window data. Bytes 96-191
            // hold the template, later reused as the packing buffer. The word at 192 is pointed to
            // by the template. 196, 200 and 204 keep R0 and the zero-extended bytes of R2 and R3.
            ctx.R13 = ctx.R13 - 208;
            AGBModern.Memory.Write32(ctx.R13 + 196, ctx.R0);
            // R7 holds the list base for the rest of the call. Every callee that needs the list
            // gets it from here, relying on R4-R7 being preserved across calls under the standard
            // ARM calling convention.
            ctx.R7 = ctx.R1;
            // A left shift by 24 followed by an unsigned right shift by 24 keeps only the low
            // byte. For example, 0x1FF becomes 0xFF and 0x100 becomes 0. Later tests on SP+200 and
            // SP+204 therefore see only that byte.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            AGBModern.Memory.Write32(ctx.R13 + 200, ctx.R2);
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            AGBModern.Memory.Write32(ctx.R13 + 204, ctx.R3);
            // Both R4 and R0 point at SP+96. memset then receives R0 as the start, R1 = 0 as the
            // fill and R2 = 96 as the length, which zeroes the template before its fields are
            // written.
            ctx.R4 = ctx.R13 + 96;
            // Adding zero copies R4 into R0 and sets the flags the way a flag-setting register
            // move does. With rhs zero, C and V always come out false, and N and Z follow the
            // value. The same pattern recurs before many calls below.
            lhs = ctx.R4;
            rhs = 0u;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R1 = 0u;
            ctx.R2 = 96u;
            ctx.N = (Int32)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            // Each call sets R14 to the address just past it with bit 0 set, as the return target
            // expects, then invokes the routine.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL memset
            ctx.R14 = 0x8063E99u;
            Funcs.memset(ctx);
            // If the call left an unwind in progress, TryResumeAt is asked whether it should stop
            // at this spot, given with bit 0 clear. When it declines, the method returns at once
            // without running its epilogue, and the unwind passes on to the caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063E98u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 9, 9, 1, 0);
            // Fills the first 24-byte record of the zeroed template. It holds word 6 at +4,
            // halfwords 2 and 2 at +8 and +10, 18 at +12, 16 at +14 and +16, and a pointer at +20.
            // Everything not written here stays zero from the memset.
            ctx.R0 = 6u;
            AGBModern.Memory.Write32(ctx.R13 + 100, ctx.R0);
            ctx.R0 = ctx.R13 + 104;
            ctx.R6 = 0u;
            ctx.R1 = 2u;
            AGBModern.Memory.Write16(ctx.R0, (UInt16)ctx.R1);
            AGBModern.Memory.Write16(ctx.R0 + 2, (UInt16)ctx.R1);
            ctx.R1 = ctx.R13 + 108;
            ctx.R0 = 18u;
            AGBModern.Memory.Write16(ctx.R1, (UInt16)ctx.R0);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 110;
            ctx.R1 = 16u;
            AGBModern.Memory.Write16(ctx.R0, (UInt16)ctx.R1);
            ctx.R0 = ctx.R13 + 112;
            AGBModern.Memory.Write16(ctx.R0, (UInt16)ctx.R1);
            // R5 = SP+192 is stored into the record at SP+116, so that field points to the frame
            // word that sub_8064228 later also receives in R3.
            ctx.R5 = ctx.R13 + 192;
            AGBModern.Memory.Write32(ctx.R13 + 116, ctx.R5);
            // Writes word 3 at +4 of the second, third and fourth 24-byte records, which start at
            // SP+120, SP+144 and SP+168.
            ctx.R1 = 3u;
            AGBModern.Memory.Write32(ctx.R13 + 124, ctx.R1);
            ctx.R0 = ctx.R13 + 144;
            AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
            ctx.R0 = ctx.R13 + 168;
            AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
            // memcpy copies the 96 template bytes from SP+96 to SP. The copy at SP is what
            // sub_8064228 and CreateDungeonMenuSubWindow receive. Because it is a byte copy, its
            // pointer field still points at SP+192.
            ctx.R0 = ctx.R13;
            lhs = ctx.R4;
            rhs = 0u;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            ctx.R2 = 96u;
            ctx.N = (Int32)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL memcpy
            ctx.R14 = 0x8063ED3u;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063ED2u)) { return; }
            // R6 is still 0 from the template setup, so the index word at 0x202F2D8 starts at 0.
            // R8, R9 and R10 then hold three fixed addresses for the rest of the call, and the
            // epilogue restores their caller values.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 2);
            ctx.R0 = 0x202F2D8u;
            AGBModern.Memory.Write32(ctx.R0, ctx.R6);
            ctx.R1 = 0x202EE10u;
            ctx.R8 = ctx.R1;
            ctx.R9 = ctx.R0;
            ctx.R2 = 0x20255F0u;
            ctx.R10 = ctx.R2;
            // Each pass of this loop redraws the list, waits for a result and handles it. The loop
            // ends either through the cancel path (aborted) or when R3 equals 1 at its bottom.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Calls sub_8064228 with R0 = the first argument, R1 = the list, R2 = the window
                // data at SP and R3 = SP+192.
                ctx.R0 = Loads.Word(ctx.R13 + 196, 1181369962u);
                lhs = ctx.R7;
                rhs = 0u;
                result = lhs + rhs;
                ctx.N = (Int32)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
                ctx.R2 = ctx.R13;
                ctx.R3 = ctx.R13 + 192;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8064228
                ctx.R14 = 0x8063EEDu;
                Funcs.sub_8064228(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063EECu)) { return; }
                // These flags record how the input loop ended. confirmed means a confirm input,
                // startPressed means bit 8 of the second input halfword, and neither means the
                // cancel exit.
                bool confirmed = false;
                bool startPressed = false;
                // Wait for input in the move list.
                while (true)
                {
                    // This loop runs one frame per pass. It keeps going until a confirm, a start
                    // or a cancel is seen. When the low byte of the fourth argument is zero, only
                    // the first two can end it.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // R8 = 0x202EE10 is passed to AddMenuCursorSprite. DungeonRunFrameActions then
                    // runs with R0 = 30.
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL AddMenuCursorSprite
                    ctx.R14 = 0x8063EF3u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063EF2u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0x1E
                    ctx.R0 = 30u;
                    ctx.N = (Int32)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DungeonRunFrameActions
                    ctx.R14 = 0x8063EF9u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063EF8u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Bit 0x80 of the halfword at 0x20255F0+4 asks for a cursor step. The current
                    // cursor, a signed halfword at 0x202EE10+0x18, is kept in R4.
                    // unk_FindMoveEnabledForAIAfter8(list, cursor) yields a new index, and
                    // sub_8013780 receives it with R0 = 0x202EE10.
                    ctx.R0 = ctx.R10;
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504u);
                    ctx.R0 = 0x80u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R2 = 0x18u;
                        ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 471931937u);
                        ctx.R0 = ctx.R7;
                        lhs = ctx.R4;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL unk_FindMoveEnabledForAIAfter8
                        ctx.R14 = 0x8063F13u;
                        Funcs.unk_FindMoveEnabledForAIAfter8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F12u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        ctx.R0 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8013780
                        ctx.R14 = 0x8063F1Bu;
                        Funcs.sub_8013780(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F1Au)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R2 = 0x18u;
                        // The cursor is re-read after sub_8013780. PlayDungeonCursorSE(0) is
                        // called only if it differs from the value saved in R4. For example, if
                        // old 3 and new 3, nothing is called.
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3489845250u);
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0
                            ctx.R0 = 0u;
                            ctx.N = (Int32)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCursorSE
                            ctx.R14 = 0x8063F2Bu;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F2Au)) { return; }
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R10;
                    // Same as the 0x80 case but for bit 0x40, using
                    // unk_FindMoveEnabledForAIBefore8. It reads the cursor fresh, so both bits set
                    // in one frame apply two steps in order.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504u);
                    ctx.R0 = 0x40u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R2 = 0x18u;
                        ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 471931937u);
                        ctx.R0 = ctx.R7;
                        lhs = ctx.R4;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL unk_FindMoveEnabledForAIBefore8
                        ctx.R14 = 0x8063F45u;
                        Funcs.unk_FindMoveEnabledForAIBefore8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F44u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        ctx.R0 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8013780
                        ctx.R14 = 0x8063F4Du;
                        Funcs.sub_8013780(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F4Cu)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        ctx.R2 = 0x18u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3489845250u);
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0
                            ctx.R0 = 0u;
                            ctx.N = (Int32)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCursorSE
                            ctx.R14 = 0x8063F5Du;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F5Cu)) { return; }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL GetConfirmationButtons
                    ctx.R14 = 0x8063F61u;
                    // GetConfirmationButtons returns a mask in R0. It is ANDed with the halfword
                    // at 0x20255F0+2, which is a different halfword from the +4 one used for
                    // cursor steps. Any common bit counts as a confirm.
                    Funcs.GetConfirmationButtons(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F60u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = ctx.R10;
                    // R1 keeps this +2 halfword. The later tests for bit 8 and bit 2 use it,
                    // because nothing between here and those tests writes R1.
                    ctx.R1 = Loads.Halfword(ctx.R2 + 2, 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    // A nonzero byte at 0x202EE10+41 also counts as a confirm. R2 keeps 0x202EE10
                    // so that the +42 byte test further down can use it.
                    ctx.R2 = 0x202EE10u;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 41;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490369546u);
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        confirmed = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Bit 8 of the +2 halfword ends the loop as startPressed. This is checked only
                    // after both confirm tests have failed, so confirm wins when both are set.
                    ctx.R0 = 8u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        startPressed = true;
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The fourth argument's byte at SP+204 gates cancelling. If it is zero,
                    // neither test below runs and the loop simply goes on.
                    ctx.R0 = Loads.Word(ctx.R13 + 204, 3500724392u);
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Bit 2 of the +2 halfword, or a nonzero byte at 0x202EE10+42, ends the
                        // loop with both flags false, which is the cancel case.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 42;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3500134559u);
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // R4 carries the outcome to the code that follows: 0 after confirm, 2 after start,
                // 1 after cancel. Each branch first calls the matching PlayDungeon routine.
                if (confirmed)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonConfirmationSE
                    ctx.R14 = 0x8063F7Bu;
                    Funcs.PlayDungeonConfirmationSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063F7Au)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (startPressed)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonStartButtonSE
                    ctx.R14 = 0x8063FD9u;
                    Funcs.PlayDungeonStartButtonSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FD8u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCancelSE
                    ctx.R14 = 0x8063FB1u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FB0u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                }
                // R5 = 0x202EE10, the same address as R8. The cursor is drawn again and one more
                // frame runs with 30 before the outcome is acted on.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = 0x202EE10u;
                lhs = ctx.R5;
                rhs = 0u;
                result = lhs + rhs;
                ctx.N = (Int32)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL AddMenuCursorSprite
                ctx.R14 = 0x8063FBBu;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FBAu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0x1E
                ctx.R0 = 30u;
                ctx.N = (Int32)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DungeonRunFrameActions
                ctx.R14 = 0x8063FC1u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FC0u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero from R4 - 1 means cancel and leads to the -1 store further down.
                // Otherwise the current cursor is stored as the picked index.
                result = ctx.R4 - 1u;
                ctx.Z = result == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    ctx.R6 = 0x202F2D8u;
                    ctx.R2 = 24u;
                    // The signed halfword at 0x202EE10+24 is written as a word to 0x202F2D8. For
                    // example, cursor 3 gives 3, and sign extension keeps a negative halfword
                    // negative.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 738339842u);
                    AGBModern.Memory.Write32(ctx.R6, ctx.R0);
                    lhs = ctx.R4;
                    rhs = 2u;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Outcome 2 (start) calls sub_803EAF0(0, 0) and then
                    // DungeonWaitFrames_Async(8, 27). It then calls ShowMovesInfoWindow(list,
                    // stored index, 4) and goes back to redraw the list.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = 0u;
                        ctx.N = (Int32)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_803EAF0
                        ctx.R14 = 0x8063FF1u;
                        Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FF0u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 8u;
                        ctx.R1 = 27u;
                        ctx.N = (Int32)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DungeonWaitFrames_Async
                        ctx.R14 = 0x8063FF9u;
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8063FF8u)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R6 still points at 0x202F2D8 from the store above, so the index passed
                        // is the one just written.
                        ctx.R1 = Loads.Word(ctx.R6, 570696196u);
                        lhs = ctx.R7;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R2 = 4u;
                        ctx.N = (Int32)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL ShowMovesInfoWindow
                        ctx.R14 = 0x8064003u;
                        Funcs.ShowMovesInfoWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064002u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    // Outcome 0 (confirm) calls sub_8064310 with the list, then
                    // CreateDungeonMenuSubWindow with R0 = SP, the window data copy, and R1 = 22.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R7;
                    rhs = 0u;
                    result = lhs + rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8064310
                    ctx.R14 = 0x806400Fu;
                    Funcs.sub_8064310(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806400Eu)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // MOV R0, SP
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 22u;
                    ctx.N = (Int32)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL CreateDungeonMenuSubWindow
                    ctx.R14 = 0x8064017u;
                    Funcs.CreateDungeonMenuSubWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064016u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // Sets up the sub-menu registers. R4 = 0x202EE10 is the menu state, R6 =
                    // 0x20255F0 is the input halfwords, and R5 = 0x202EE10+42 is the byte tested
                    // for cancel.
                    ctx.R4 = ctx.R5;
                    ctx.R6 = 0x20255F0u;
                    ctx.R5 = ctx.R5 + 42;
                    // itemChosen tells the code after the sub-menu loop whether it ended by a
                    // pick, which already set R4 = 0, or by a cancel.
                    bool itemChosen = false;
                    // Sub-menu for the selected move.
                    while (true)
                    {
                        // This is the per-frame sub-menu loop. It uses 27 for
                        // DungeonRunFrameActions rather than the list's 30.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        lhs = ctx.R4;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL AddMenuCursorSprite
                        ctx.R14 = 0x8064023u;
                        Funcs.AddMenuCursorSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064022u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0x1B
                        ctx.R0 = 27u;
                        ctx.N = (Int32)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DungeonRunFrameActions
                        ctx.R14 = 0x8064029u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064028u)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 0x80 of the +4 halfword calls PlayDungeonCursorSE(1) and then
                        // MoveMenuCursorDownWrapAround(0x202EE10, 1). Unlike the list, the call to
                        // PlayDungeonCursorSE comes before the move and does not depend on the
                        // cursor changing.
                        ctx.R1 = Loads.Halfword(ctx.R6 + 4, 1074282504u);
                        ctx.R0 = 0x80u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #1
                            ctx.R0 = 1u;
                            ctx.N = (Int32)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCursorSE
                            ctx.R14 = 0x8064039u;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064038u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // MOV R0, R4
                            lhs = ctx.R4;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R1 = 1u;
                            ctx.N = (Int32)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL MoveMenuCursorDownWrapAround
                            ctx.R14 = 0x8064041u;
                            Funcs.MoveMenuCursorDownWrapAround(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064040u)) { return; }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Bit 0x40 does the same with MoveMenuCursorUpWrapAround. Both branches
                        // can run in one frame.
                        ctx.R1 = Loads.Halfword(ctx.R6 + 4, 1074282504u);
                        ctx.R0 = 0x40u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #1
                            ctx.R0 = 1u;
                            ctx.N = (Int32)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCursorSE
                            ctx.R14 = 0x8064051u;
                            Funcs.PlayDungeonCursorSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064050u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // MOV R0, R4
                            lhs = ctx.R4;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R1 = 1u;
                            ctx.N = (Int32)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL MoveMenuCursorUpWrapAround
                            ctx.R14 = 0x8064059u;
                            Funcs.MoveMenuCursorUpWrapAround(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064058u)) { return; }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL GetConfirmationButtons
                        ctx.R14 = 0x806405Du;
                        Funcs.GetConfirmationButtons(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806405Cu)) { return; }
                        // checkItem starts true and becomes false only when the confirm mask
                        // shares no bit with the +2 halfword and the byte at 0x202EE10+41 is zero.
                        // This mirrors the list's two confirm sources.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R6 + 2, 687876352u);
                        ctx.R1 = ctx.R1 & ctx.R0;
                        lhs = ctx.R1;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        bool checkItem = true;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 + 41;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491155990u);
                            lhs = ctx.R0;
                            rhs = 0u;
                            result = lhs - rhs;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkItem = false;
                            }
                        }
                        if (checkItem)
                        {
                            // CanSubMenuItemBeChosen receives the sub-menu cursor, the signed
                            // halfword at 0x202EE10+24.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            ctx.R1 = 24u;
                            ctx.N = (Int32)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4284743523u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL CanSubMenuItemBeChosen
                            ctx.R14 = 0x8064077u;
                            Funcs.CanSubMenuItemBeChosen(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064076u)) { return; }
                            // Only the low byte of the answer counts, because shifting left by 24
                            // drops the rest. For example, 0x100 becomes 0 and is treated as not
                            // choosable.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // LSL R0, R0, #0x18
                            ctx.R0 = ctx.R0 << 24;
                            lhs = ctx.R0;
                            rhs = 0u;
                            result = lhs - rhs;
                            ctx.N = (Int32)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // For a choosable item, a cursor other than 2 calls sub_8083D1C
                                // with R0 still holding the cursor. Cursor 2 calls
                                // PlayDungeonConfirmationSE instead. Both paths then set R4 = 0
                                // and leave the loop as a pick.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R2 = 24u;
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3506819333u);
                                lhs = ctx.R0;
                                rhs = 2u;
                                result = lhs - rhs;
                                ctx.N = (Int32)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8083D1C
                                    ctx.R14 = 0x8064095u;
                                    Funcs.sub_8083D1C(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064094u)) { return; }
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonConfirmationSE
                                    ctx.R14 = 0x8064089u;
                                    Funcs.PlayDungeonConfirmationSE(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064088u)) { return; }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R4 = 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                itemChosen = true;
                                break;
                            }
                            // For an item that cannot be chosen, PlayDungeonCancelSE is called,
                            // but the loop keeps going and still checks the cancel inputs below in
                            // the same frame.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCancelSE
                            ctx.R14 = 0x806409Du;
                            Funcs.PlayDungeonCancelSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806409Cu)) { return; }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The +2 halfword is read again here. Its bit 2, or a nonzero byte at
                        // 0x202EE10+42 read through R5, ends the sub-menu without a pick. Unlike
                        // the list, no argument gates this.
                        ctx.R1 = Loads.Halfword(ctx.R6 + 2, 1074282504u);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3501707447u);
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // A sub-menu left without a pick calls PlayDungeonCancelSE and sets R4 = 1,
                    // which sends control back to the list below.
                    if (!itemChosen)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL PlayDungeonCancelSE
                        ctx.R14 = 0x80640B1u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640B0u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1u;
                    }
                    // After the sub-menu, the cursor is drawn from 0x202EE10 and one frame runs
                    // with 27. sub_803EAF0(0, 0) is called before the outcome is checked.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R6 = 0x202EE10u;
                    lhs = ctx.R6;
                    rhs = 0u;
                    result = lhs + rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL AddMenuCursorSprite
                    ctx.R14 = 0x80640BBu;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640BAu)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // MOV R0, #0x1B
                    ctx.R0 = 27u;
                    ctx.N = (Int32)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DungeonRunFrameActions
                    ctx.R14 = 0x80640C1u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640C0u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    ctx.N = (Int32)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_803EAF0
                    ctx.R14 = 0x80640C9u;
                    Funcs.sub_803EAF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640C8u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 == 1 (sub-menu cancelled) restarts the outer loop, which redraws the
                    // list. The index stored earlier stays until the next pass overwrites it.
                    result = ctx.R4 - 1u;
                    ctx.Z = result == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 24u;
                    // The sub-menu cursor at 0x202EE10+24 chooses the action. 1 calls
                    // sub_8063E30(list, stored index). 2 calls ShowMovesInfoWindow(list, stored
                    // index, 8). Both go back to the list. Any other value, such as 0, falls
                    // through to the final check with the index kept.
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3507015944u);
                    result = ctx.R0 - 1u;
                    ctx.Z = result == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = ctx.R9;
                        ctx.R1 = Loads.Word(ctx.R2, 4160747519u);
                        lhs = ctx.R7;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL sub_8063E30
                        ctx.R14 = 0x80640E1u;
                        Funcs.sub_8063E30(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640E0u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    result = ctx.R0 - 2u;
                    ctx.Z = result == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = Loads.Word(ctx.R0, 570958344u);
                        lhs = ctx.R7;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (Int32)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R2 = 8u;
                        ctx.N = (Int32)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL ShowMovesInfoWindow
                        ctx.R14 = 0x80640F9u;
                        Funcs.ShowMovesInfoWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80640F8u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 1u;
                    // Subtracting 1 from 0 wraps to 0xFFFFFFFF, which is -1 as a signed word. It
                    // is stored at 0x202F2D8 to mark a cancelled list.
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R1 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R1 = 0x202F2D8u;
                // The index word is read back. A signed value below zero (N != V after comparing
                // with 0) ends everything as aborted, which skips all list changes and returns 0.
                ctx.R2 = Loads.Word(ctx.R1, 3657488896u);
                lhs = ctx.R2;
                rhs = 0u;
                result = lhs - rhs;
                ctx.N = (Int32)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    aborted = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero second-argument byte at SP+200 sets R3 = 1, so the bottom test accepts
                // the pick at once with no prompt.
                ctx.R0 = Loads.Word(ctx.R13 + 200, 3492466730u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 1u;
                }
                else
                {
                    // R1 = list + index × 8, the picked entry, which BufferMoveName receives. R4
                    // becomes 1 only when a next slot exists (index+1 ≤ 7, compared signed) and
                    // its flag byte has both bit 0 and bit 1 set. For example, index 2 with byte 3
                    // at list+24 gives R4 = 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R1 = ctx.R7 + ctx.R0;
                    ctx.R0 = ctx.R2 + 1u;
                    lhs = ctx.R0;
                    rhs = 7u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R2 = AGBModern.Memory.Read8(ctx.R0, 1074806800u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        lhs = ctx.R0;
                        rhs = 0u;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // This computes R4 without a branch. flags & 2 is 0 or 2. Negating
                            // gives 0 or 0xFFFFFFFE, and shifting right by 31 gives 0 or 1. Since
                            // bit 0 was already known set, R4 = 1 means both bits are set.
                            ctx.R0 = 2u;
                            ctx.R0 = ctx.R0 & ctx.R2;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            lhs = 0u;
                            rhs = ctx.R0;
                            result = lhs - rhs;
                            ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.C = (ctx.R0 & 0x40000000u) != 0;
                            ctx.R4 = ctx.R0 >> 31;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // Calls BufferMoveName with R0 = 0x202DE58, R1 = the picked entry and R2 = 0.
                    ctx.R0 = 0x202DE58u;
                    ctx.R2 = 0u;
                    ctx.N = (Int32)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL BufferMoveName
                    ctx.R14 = 0x8064139u;
                    Funcs.BufferMoveName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064138u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R4;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // R4 picks which word is loaded: 0x80FDF70 when the next slot is not linked,
                    // 0x80FDF00 when it is. That word goes in R1 to
                    // DisplayDungeonYesNoMessage_Async with R0 = 0 and R2 = 0, and its returned R0
                    // becomes R3.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 0x80FDF70u;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x80FDF00u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R0, 570434048u);
                    ctx.R0 = 0u;
                    ctx.R2 = 0u;
                    ctx.N = (Int32)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // BL DisplayDungeonYesNoMessage_Async
                    ctx.R14 = 0x8064159u;
                    Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064158u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only R3 == 1 ends the outer loop with the pick kept. Any other answer loops back
                // to redraw the list, and the next confirm overwrites the stored index.
                result = ctx.R3 - 1u;
                ctx.Z = result == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // This block is reached only after a kept pick. At this point R3 is 1, the word at
            // 0x202F2D8 is the picked index, and R7 is still the list base.
            if (!aborted)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                ctx.R1 = ctx.R9;
                // Clears the first byte of the picked entry at list + index × 8. For example,
                // index 5 clears list+40.
                ctx.R0 = Loads.Word(ctx.R1, 432019904u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R1 = 0u;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R2 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R2, 705112583u);
                // R2 = index + 1, and the following-slot cleanup is skipped when that passes 7 (a
                // signed greater-than), so slot 7 has no follower.
                ctx.R2 = ctx.R0 + 1u;
                lhs = ctx.R2;
                rhs = 7u;
                result = lhs - rhs;
                ctx.N = (Int32)result < 0;
                ctx.Z = result == 0;
                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R4 = ctx.R7 + ctx.R0;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 721431296u);
                    // R3 is 1 here, because the loop exits only on R3 == 1, so this AND tests bit
                    // 0 of the next slot's flag byte. Bit 1 is tested right after.
                    ctx.R3 = ctx.R3 & ctx.R1;
                    ctx.Z = ctx.R3 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Clears the run of following slots linked to the pick. R12 = 0 is the
                            // byte to write, R6 = 1 and R5 = 2 are the masks, and R3 walks ahead
                            // of R4. For example, with pick 2, slots 3 and 4 holding flags 3 and
                            // slot 5 holding 1, slots 3 and 4 are cleared and slot 5 is kept.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.R12 = ctx.R0;
                            ctx.R6 = 1u;
                            ctx.R3 = ctx.R4;
                            ctx.R5 = 2u;
                            while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R1 = ctx.R12;
                                // The byte at R4 is cleared before the next slot is tested. After
                                // R3 advances by 8, R4 lags by one slot and only catches up when
                                // that next slot also has bits 0 and 1 set.
                                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R1);
                                ctx.R3 = ctx.R3 + 8u;
                                ctx.R2 = ctx.R2 + 1u;
                                lhs = ctx.R2;
                                rhs = 7u;
                                result = lhs - rhs;
                                ctx.N = (Int32)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R4 = ctx.R3;
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 1074282504u);
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                // Sets up packing. R4 counts the slots kept, R6 is the bit-0 mask, R3 walks the
                // list, and R5 writes into the template area at SP+96, which is not read again
                // after the memcpy. R2 counts from 7 to 0, giving eight passes.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = 0u;
                ctx.R6 = 1u;
                ctx.R3 = ctx.R7;
                ctx.R5 = ctx.R13 + 96;
                ctx.R2 = 7u;
                // Copy the enabled slots to the stack buffer.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R3, 1074282504u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // A slot with bit 0 set has all eight bytes copied as two words, in their
                        // original order, to the next free stack slot. Slots without bit 0,
                        // including the ones just cleared, are skipped.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                        ctx.R0 = Loads.Word(ctx.R3, 3305358595u);
                        ctx.R1 = Loads.Word(ctx.R3 + 4, 872494081u);
                        tmp = ctx.R5;
                        AGBModern.Memory.Write32(tmp, ctx.R0);
                        AGBModern.Memory.Write32(tmp + 4, ctx.R1);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                        ctx.R5 = tmp + 8;
                        ctx.R4 = ctx.R4 + 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 8u;
                    // The loop stops once R2 goes below zero (signed), which happens after the
                    // pass with R2 = 0, so exactly eight slots are examined.
                    ctx.R2 = ctx.R2 - 1u;
                    lhs = ctx.R2;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // If fewer than eight slots were kept, the first byte of each remaining stack slot
                // is zeroed. Only that byte is written. For example, with 5 kept, the bytes at
                // SP+136, SP+144 and SP+152 are zeroed.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R4;
                rhs = 7u;
                result = lhs - rhs;
                ctx.N = (Int32)result < 0;
                ctx.Z = result == 0;
                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    // Clear the remaining slots.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // The stack slot address is SP + 96 + R4 × 8. R1 stays 0 for every pass.
                        ctx.R0 = ctx.R4 << 3;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = ctx.R0 + 96;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 1u;
                        lhs = ctx.R4;
                        rhs = 7u;
                        result = lhs - rhs;
                        ctx.N = (Int32)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Copies all eight stack slots, 64 bytes as pairs of words, back over the list
                // from its base. The kept entries therefore end up at the front in their old
                // order.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R13;
                ctx.R4 = ctx.R4 + 96;
                ctx.R3 = ctx.R7;
                ctx.R2 = 7u;
                // Write the compacted slots back.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    tmp = ctx.R4;
                    ctx.R0 = AGBModern.Memory.Read32(tmp, 973158913u);
                    ctx.R1 = AGBModern.Memory.Read32(tmp + 4, 973158913u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                    ctx.R4 = tmp + 8;
                    tmp = ctx.R3;
                    AGBModern.Memory.Write32(tmp, ctx.R0);
                    AGBModern.Memory.Write32(tmp + 4, ctx.R1);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                    ctx.R3 = tmp + 8;
                    ctx.R2 = ctx.R2 - 1u;
                    lhs = ctx.R2;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (Int32)result < 0;
                    ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The result is 1 in R0 when the word at 0x202F2D8 is non-negative at this point.
                // Otherwise succeeded stays false and the code below sets 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R2 = 0x202F2D8u;
                ctx.R0 = Loads.Word(ctx.R2, 3674462979u);
                lhs = ctx.R0;
                rhs = 0u;
                result = lhs - rhs;
                ctx.N = (Int32)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (Int32)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = (Int32)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    succeeded = true;
                }
            }
            if (!succeeded)
            {
                // Returns 0 in R0 when the list was cancelled or the final index read back
                // negative.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (Int32)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            // Releases the 208-byte frame. The three words from the second push go through R3-R5
            // into R8-R10, and R4-R7 are reloaded from the first push. The saved LR is then popped
            // into R1 as the return target.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 208;
            tmp = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(tmp, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(tmp + 4, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(tmp + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            tmp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(tmp, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(tmp + 4, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(tmp + 8, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(tmp + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
            ctx.R13 = tmp + 16;
            tmp = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(tmp, 0u);
            ctx.R13 = tmp + 4;
            // A target equal to the caller's return address, ignoring bit 0, ends the method
            // normally. A target inside this routine's own address range raises JumpError. Any
            // other target is handed to Recomp.IndirectJump.
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0); // bx r1
            if ((target & ~1u) != r14)
            {
                if ((target & ~1u) >= 0x8063E72u && (target & ~1u) < 0x8064226u)
                {
                    throw Recomp.JumpError("sub_8063E70", 0x8064224u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        }
    }
}
