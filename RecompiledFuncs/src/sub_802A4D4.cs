/*
 * Emulates three game routines as straight-line C# over a shared RecompContext (registers R0–R14
 * and N/Z/C/V flags), charging ROM-fetch and jump cycles to Scheduler as it goes and servicing due
 * events on entry. Each method pushes registers onto the emulated stack through Memory, sets R14
 * to a return address with bit 0 set, and calls other Funcs entries. After each call it checks
 * whether an unwind is under way. The first two methods call sub_80144A4 and, only when it returns
 * zero, pass a fixed state to SetThankYouMailMenuState. HandleThankYouMailPasswordMenu acts on the
 * result of NamingScreen_HandleInput. Each method exits by popping the saved link value and either
 * returning to its C# caller or jumping indirectly.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reserves a 4-byte stack slot, passes its address to sub_80144A4, and calls
        /// SetThankYouMailMenuState with 0x1A only when that call returns R0 == 0. Then it pops the
        /// saved link value and returns or jumps through it.
        /// </summary>
        public static void sub_802A4D4(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the exit can tell a plain
            // return from a jump elsewhere.
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events that are already due run here, before any stack write, so they see the
            // registers exactly as they were on entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R14 at SP-4, then takes a further 4 bytes as a local slot. R0 gets that
            // slot's address, so the callee can write its result into this frame.
            uint spAfterPush = ctx.R13;
            Memory.Write32(spAfterPush - 4, ctx.R14);
            ctx.R13 = spAfterPush - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set. TryResumeAt below gets the same address
            // with that bit cleared, 0x802A4DE.
            ctx.R14 = 0x802A4DF;
            Funcs.sub_80144A4(ctx);
            // When an unwind is in progress and cannot resume at this call's return point, the
            // method leaves at once and skips the epilogue, so the pushed word stays on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A4DE)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares R0 with 0 by subtraction. Because the subtrahend is 0, the result equals
            // R0: C is always set and V always clear. For example, R0 = 0x80000000 gives N set and
            // Z clear.
            uint cmpA3 = ctx.R0;
            uint cmpB3 = 0;
            uint cmpResult38 = cmpA3 - cmpB3;
            ctx.N = (int)cmpResult38 < 0;
            ctx.Z = cmpResult38 == 0;
            ctx.C = cmpA3 >= cmpB3;
            ctx.V = (int)((cmpA3 ^ cmpB3) & (cmpA3 ^ cmpResult38)) < 0;
            // A non-zero result only charges the branch fetch. Zero falls into the state change.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0 = 0x1A;
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A4E9;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A4E8)) { return; }
            }
            // Discards the 4-byte local, then pops the pushed R14 into R0, leaving SP where it was
            // on entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint sp60 = ctx.R13;
            ctx.R0 = Memory.Read32(sp60, 0);
            ctx.R13 = sp60 + 4;
            uint pcLoad2 = ctx.R0;
            // Jump cost is charged from the popped target, and bit 0 of that target is passed as
            // the mode flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoad2, (pcLoad2 & 1) != 0);
            // A target equal to the entry R14 is a normal return, and the method just ends. Any
            // other target must lie outside 0x802A4D6–0x802A4ED, or a JumpError is thrown.
            if ((pcLoad2 & ~1u) != r14)
            {
                // Jumping outside this recompiled function (e.g. tail call / return).
                if ((pcLoad2 & ~1u) >= 0x802A4D6 && (pcLoad2 & ~1u) < 0x802A4EE)
                {
                    // Jump target lies within this function's own range.
                    throw Recomp.JumpError("sub_802A4D4", 0x802A4EC, pcLoad2);
                }
                // Control passes on through Recomp.IndirectJump while this frame is already
                // popped.
                Recomp.IndirectJump(ctx, pcLoad2);
            }
        }

        /// <summary>
        /// Follows the same steps as sub_802A4D4, including the 4-byte local, the zero test on
        /// sub_80144A4's result and the pop-and-jump exit. The differences are the state passed on
        /// zero, 0x27, and its own return addresses and guarded range, 0x802A4F2–0x802A509.
        /// </summary>
        public static void AdvanceToThankYouPasswordProcessing(RecompContext ctx)
        {
            // Cleared-bit copy of the caller's return address, compared with the popped value at
            // exit.
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R14 and reserves one 4-byte slot. R0 points the callee at that slot.
            uint spAfterPush = ctx.R13;
            Memory.Write32(spAfterPush - 4, ctx.R14);
            ctx.R13 = spAfterPush - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A4FB;
            Funcs.sub_80144A4(ctx);
            // An unfinished unwind that cannot resume at 0x802A4FA ends the method here, before
            // the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A4FA)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Zero test on sub_80144A4's result. Subtracting 0 leaves R0 as the result, so C ends
            // up set and V clear.
            uint cmpA4 = ctx.R0;
            uint cmpB4 = 0;
            uint cmpResult39 = cmpA4 - cmpB4;
            ctx.N = (int)cmpResult39 < 0;
            ctx.Z = cmpResult39 == 0;
            ctx.C = cmpA4 >= cmpB4;
            ctx.V = (int)((cmpA4 ^ cmpB4) & (cmpA4 ^ cmpResult39)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // State value passed in R0 to SetThankYouMailMenuState when the test above found
                // zero.
                uint r0 = 0x27;
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A505;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A504)) { return; }
            }
            // Drops the local slot and pops the saved R14 into R0, restoring SP to its entry
            // value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint sp66 = ctx.R13;
            ctx.R0 = Memory.Read32(sp66, 0);
            ctx.R13 = sp66 + 4;
            uint pcLoad4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoad4, (pcLoad4 & 1) != 0);
            // The popped target either matches the entry return address, which ends the method, or
            // is checked against this method's own range before an indirect jump.
            if ((pcLoad4 & ~1u) != r14)
            {
                // Jumping outside this recompiled function (e.g. tail call / return).
                if ((pcLoad4 & ~1u) >= 0x802A4F2 && (pcLoad4 & ~1u) < 0x802A50A)
                {
                    // Jump target lies within this function's own range.
                    throw Recomp.JumpError("AdvanceToThankYouPasswordProcessing", 0x802A508, pcLoad4);
                }
                Recomp.IndirectJump(ctx, pcLoad4);
            }
        }

        /// <summary>
        /// Reads naming-screen input and branches on its result. On 2, it frees the naming screen,
        /// shows windows and sets menu state 1. On 3, it passes a zeroed 48-byte stack buffer to
        /// sub_8039068, dispatches on that call's result through a jump table, and then frees the
        /// naming screen. Any other result just returns.
        /// </summary>
        public static void HandleThankYouMailPasswordMenu(RecompContext ctx)
        {
            // Cleared-bit copy of the entry R14, matched against the popped target at exit.
            uint r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words at SP-12, SP-8 and SP-4. R4 and R5 are restored
            // at exit, so callers get them back unchanged.
            uint sp2d = ctx.R13;
            uint sp31 = sp2d - 12;
            Memory.Write32(sp31, ctx.R4);
            Memory.Write32(sp31 + 4, ctx.R5);
            Memory.Write32(sp31 + 8, ctx.R14);
            // Credits back the saving CPUTiming reports for a 3-word sequential store, instead of
            // charging each word as a separate access.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp31, 3);
            ctx.R13 = sp2d - 12;
            // Reserves a 68-byte frame. SP+0..SP+19 hold outgoing stack arguments, and
            // SP+20..SP+67 hold a 48-byte buffer.
            ctx.R13 = ctx.R13 - 68;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A515;
            // Every path below depends on this call's R0, which is copied to R4 so it survives the
            // next call.
            Funcs.NamingScreen_HandleInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A514)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Adding 0 copies R0 into R4. Only C and V are updated here, and both come out clear.
            uint adds2 = ctx.R0;
            uint addz2 = 0;
            uint add2 = adds2 + addz2;
            ctx.C = add2 < adds2;
            ctx.V = (int)((adds2 ^ add2) & (addz2 ^ add2)) < 0;
            ctx.R4 = add2;
            // MemoryFill8 gets R0 = SP+20, R1 = 0 and R2 = 0x30 (48). 20 + 48 = 68, so the range
            // ends exactly at the top of the frame.
            ctx.R0 = ctx.R13 + 20;
            ctx.R1 = 0;
            uint movR2a = 0x30;
            ctx.N = (int)movR2a < 0;
            ctx.Z = movR2a == 0;
            ctx.R2 = movR2a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A521;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A520)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares the saved input result in R4 with 2. Equality takes the first branch.
            uint cmpA5 = ctx.R4;
            uint cmpB5 = 2;
            uint cmpResult40 = cmpA5 - cmpB5;
            ctx.N = (int)cmpResult40 < 0;
            ctx.Z = cmpResult40 == 0;
            ctx.C = cmpA5 >= cmpB5;
            ctx.V = (int)((cmpA5 ^ cmpB5) & (cmpA5 ^ cmpResult40)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // On result 2, NamingScreen_Free runs first, then ResetUnusedInputStruct, each
                // with its own resume check.
                ctx.R14 = 0x802A665;
                Funcs.NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A664)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A669;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A668)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                // Loads a pointer from 0x203B2C4 and adds 0xEF << 2 = 0x3BC, giving ShowWindows a
                // first argument of pointer + 0x3BC.
                ctx.R0 = 0x203B2C4;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x890089);
                ctx.R1 = 0xEF;
                ctx.R1 = ctx.R1 << 2;
                uint addz9 = ctx.R1;
                uint adds9 = ctx.R0;
                uint add9 = adds9 + addz9;
                ctx.C = add9 < adds9;
                ctx.V = (int)((adds9 ^ add9) & (addz9 ^ add9)) < 0;
                ctx.R0 = add9;
                // R1 and R2 are both 1 for ShowWindows. R2 is set through the flag-setting move,
                // so Z ends up clear.
                ctx.R1 = 1;
                uint rhs5 = 1;
                ctx.N = (int)rhs5 < 0;
                ctx.Z = rhs5 == 0;
                ctx.R2 = rhs5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A67B;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A67A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // After the windows are shown, menu state 1 is passed to SetThankYouMailMenuState.
                uint movR0f = 1;
                ctx.N = (int)movR0f < 0;
                ctx.Z = movR0f == 0;
                ctx.R0 = movR0f;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A681;
                Funcs.SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A680)) { return; }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Result 2 has been ruled out here. Only result 3 does further work; any other
                // value falls through to the epilogue.
                uint cmpA6 = ctx.R4;
                uint cmpB6 = 3;
                uint cmpResult41 = cmpA6 - cmpB6;
                ctx.N = (int)cmpResult41 < 0;
                ctx.Z = cmpResult41 == 0;
                ctx.C = cmpA6 >= cmpB6;
                ctx.V = (int)((cmpA6 ^ cmpB6) & (cmpA6 ^ cmpResult41)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                    // R1 gets the word at 0x203B2C4 plus 8. R0 is 0x20, and R2 points at the
                    // zeroed buffer at SP+20, so sub_8039068 can fill that buffer.
                    ctx.R0 = 0x203B2C4;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x20202020);
                    uint addz3 = 8;
                    uint adds3 = ctx.R1;
                    uint add3 = adds3 + addz3;
                    ctx.C = add3 < adds3;
                    ctx.V = (int)((adds3 ^ add3) & (addz3 ^ add3)) < 0;
                    ctx.R1 = add3;
                    uint movR0a = 0x20;
                    ctx.N = (int)movR0a < 0;
                    ctx.Z = movR0a == 0;
                    ctx.R0 = movR0a;
                    ctx.R2 = ctx.R13 + 20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802A53B;
                    Funcs.sub_8039068(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A53A)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Rebases sub_8039068's result by 7 and compares it unsigned against 17.
                    // Results 7–24 map to indexes 0–17. Results below 7 wrap to large values,
                    // clear C and skip the table.
                    ctx.R0 = ctx.R0 - 7;
                    uint cmpA7 = ctx.R0;
                    uint cmpB7 = 17;
                    uint cmpResult42 = cmpA7 - cmpB7;
                    ctx.N = (int)cmpResult42 < 0;
                    ctx.Z = cmpResult42 == 0;
                    ctx.C = cmpA7 >= cmpB7;
                    ctx.V = (int)((cmpA7 ^ cmpB7) & (cmpA7 ^ cmpResult42)) < 0;
                    // !C || Z is the unsigned lower-or-same test: index 17 passes, and 18 and
                    // above do not.
                    if (!ctx.C || ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // Each table entry is 4 bytes at 0x802A554. For example, result 9 gives
                        // index 2, so the entry is read from 0x802A554 + 8 = 0x802A55C.
                        ctx.R0 = ctx.R0 << 2;
                        uint addz4 = ctx.R0;
                        ctx.R1 = 0x802A554;
                        uint adds4 = ctx.R1;
                        uint add4 = adds4 + addz4;
                        ctx.N = (int)add4 < 0;
                        ctx.Z = add4 == 0;
                        ctx.C = add4 < adds4;
                        ctx.V = (int)((adds4 ^ add4) & (addz4 ^ add4)) < 0;
                        ctx.R0 = add4;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xB2C4B2C4);
                        uint pcLoad6 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The loaded entry has bit 0 cleared and is matched against five known
                        // targets. Any other value throws SwitchError.
                        uint sw0 = pcLoad6 & ~1u;
                        bool openDialogue = false;
                        switch (sw0)
                        {
                            case 0x802A59C:
                                // Writes five outgoing stack words before the call: 0 at SP+0, 4
                                // at SP+4, 0 at SP+8, the 0x203B2C4 pointer plus 0x420 at SP+12,
                                // and 0xC at SP+16. These sit just below the buffer at SP+20.
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 7, 5, 4, 1);
                                ctx.R0 = 0x80DF1C0;
                                ctx.R3 = 0x80DEE44;
                                uint rhs3 = 0;
                                ctx.R2 = rhs3;
                                uint ptr10_prev = ctx.R13 + 0;
                                Memory.Write32(ptr10_prev, ctx.R2);
                                uint rhs4 = 4;
                                ctx.R1 = rhs4;
                                uint ptr11_prev = ctx.R13 + 4;
                                Memory.Write32(ptr11_prev, ctx.R1);
                                uint ptr12_prev = ctx.R13 + 8;
                                Memory.Write32(ptr12_prev, ctx.R2);
                                // The pointer loaded from 0x203B2C4 is offset by 0x84 << 3 = 0x420
                                // before it is stored as the fourth stack word.
                                ctx.R1 = 0x203B2C4;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0xD200D2);
                                ctx.R2 = 0x84;
                                ctx.R2 = ctx.R2 << 3;
                                uint addz5 = ctx.R2;
                                uint adds5 = ctx.R1;
                                uint add5 = adds5 + addz5;
                                ctx.C = add5 < adds5;
                                ctx.V = (int)((adds5 ^ add5) & (addz5 ^ add5)) < 0;
                                ctx.R1 = add5;
                                uint ptr13_prev = ctx.R13 + 12;
                                Memory.Write32(ptr13_prev, ctx.R1);
                                ctx.R1 = 0xC;
                                uint ptr14_prev = ctx.R13 + 16;
                                Memory.Write32(ptr14_prev, ctx.R1);
                                // Register arguments are R0 = 0x80DF1C0, R1 = 0, R2 = 7 and R3 =
                                // 0x80DEE44, alongside the five stack words above.
                                ctx.R1 = 0;
                                uint movR2b = 7;
                                ctx.N = (int)movR2b < 0;
                                ctx.Z = movR2b == 0;
                                ctx.R2 = movR2b;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A5C3;
                                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A5C2)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // After the dialogue box call, this entry passes state 0x28 to
                                // SetThankYouMailMenuState.
                                uint movR0b = 0x28;
                                ctx.N = (int)movR0b < 0;
                                ctx.Z = movR0b == 0;
                                ctx.R0 = movR0b;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A5C9;
                                Funcs.SetThankYouMailMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A5C8)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 0x802A5D8:
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                                // Sets R0 = 0x80DF208 and R2 = (word at 0x203B2C4) + 0x420. The
                                // call itself is made in the shared block after the switch. R1 is
                                // overwritten there with 0.
                                ctx.R0 = 0x80DF208;
                                ctx.R1 = 0x203B2C4;
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 0xDB00DB);
                                ctx.R3 = 0x84;
                                ctx.R3 = ctx.R3 << 3;
                                uint addz6 = ctx.R3;
                                uint adds6 = ctx.R2;
                                uint add6 = adds6 + addz6;
                                ctx.C = add6 < adds6;
                                ctx.V = (int)((adds6 ^ add6) & (addz6 ^ add6)) < 0;
                                ctx.R2 = add6;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                openDialogue = true;
                                break;
                            case 0x802A5F0:
                                // Like the entry above, but with R0 = 0x80DF0A0. R4 is used as
                                // scratch for 0x84 << 3 = 0x420; the saved input result in R4 is
                                // no longer needed, and R4 is restored at exit.
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
                                ctx.R0 = 0x80DF0A0;
                                ctx.R1 = 0x203B2C4;
                                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 0xE400E4);
                                ctx.R4 = 0x84;
                                ctx.R4 = ctx.R4 << 3;
                                uint addz7 = ctx.R4;
                                uint adds7 = ctx.R2;
                                uint add7 = adds7 + addz7;
                                ctx.C = add7 < adds7;
                                ctx.V = (int)((adds7 ^ add7) & (addz7 ^ add7)) < 0;
                                ctx.R2 = add7;
                                openDialogue = true;
                                break;
                            case 0x802A618:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // R1 takes the word at SP+36, which is offset 16 in the buffer
                                // filled by sub_8039068. The same word is stored again further
                                // down.
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 36, 0xF06AF06A);
                                uint movR0d = 4;
                                ctx.N = (int)movR0d < 0;
                                ctx.Z = movR0d == 0;
                                ctx.R0 = movR0d;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A621;
                                Funcs.GetMailIndex(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A620)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Keeps only the low byte of GetMailIndex's result. For example,
                                // 0x1234 shifted left by 24 and right by 24 gives 0x34. C takes
                                // bit 23 of the shifted value.
                                ctx.R0 = ctx.R0 << 24;
                                uint lsrR0 = ctx.R0 >> 24;
                                ctx.N = (int)lsrR0 < 0;
                                ctx.Z = lsrR0 == 0;
                                ctx.C = (ctx.R0 & 0x800000) != 0;
                                ctx.R0 = lsrR0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A629;
                                Funcs.GetMailatIndex(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A628)) { return; }
                                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 10, 2);
                                // GetMailatIndex returns a destination address in R0. R2 steps
                                // through it while R1 steps through the buffer at SP+20.
                                ctx.R2 = ctx.R0;
                                ctx.R1 = ctx.R13 + 20;
                                // Four load/store rounds of three words each copy 4 × 12 = 48
                                // bytes, the whole buffer, to the returned address. Each round
                                // credits the sequential saving for both the loads and the stores.
                                uint ptr30_local = ctx.R1;
                                ctx.R3 = Memory.Read32(ptr30_local, 0xC938C938);
                                ctx.R4 = Memory.Read32(ptr30_local + 4, 0xC938C938);
                                ctx.R5 = Memory.Read32(ptr30_local + 8, 0xC938C938);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr30_local, 3);
                                ctx.R1 = ptr30_local + 12;
                                uint sp89 = ctx.R2;
                                uint ptr15_prev = sp89;
                                Memory.Write32(ptr15_prev, ctx.R3);
                                uint ptr16_prev = sp89 + 4;
                                Memory.Write32(ptr16_prev, ctx.R4);
                                uint ptr17_prev = sp89 + 8;
                                Memory.Write32(ptr17_prev, ctx.R5);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp89, 3);
                                ctx.R2 = sp89 + 12;
                                uint ptr31_local = ctx.R1;
                                ctx.R3 = Memory.Read32(ptr31_local, 0xC938C938);
                                ctx.R4 = Memory.Read32(ptr31_local + 4, 0xC938C938);
                                ctx.R5 = Memory.Read32(ptr31_local + 8, 0xC938C938);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr31_local, 3);
                                ctx.R1 = ptr31_local + 12;
                                uint sp85 = ctx.R2;
                                uint ptr18_prev = sp85;
                                Memory.Write32(ptr18_prev, ctx.R3);
                                uint ptr19_prev = sp85 + 4;
                                Memory.Write32(ptr19_prev, ctx.R4);
                                uint ptr20_prev = sp85 + 8;
                                Memory.Write32(ptr20_prev, ctx.R5);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp85, 3);
                                ctx.R2 = sp85 + 12;
                                uint ptr32_local = ctx.R1;
                                ctx.R3 = Memory.Read32(ptr32_local, 0xC938C938);
                                ctx.R4 = Memory.Read32(ptr32_local + 4, 0xC938C938);
                                ctx.R5 = Memory.Read32(ptr32_local + 8, 0xC938C938);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr32_local, 3);
                                ctx.R1 = ptr32_local + 12;
                                uint sp84 = ctx.R2;
                                uint ptr21_prev = sp84;
                                Memory.Write32(ptr21_prev, ctx.R3);
                                uint ptr22_prev = sp84 + 4;
                                Memory.Write32(ptr22_prev, ctx.R4);
                                uint ptr23_prev = sp84 + 8;
                                Memory.Write32(ptr23_prev, ctx.R5);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp84, 3);
                                ctx.R2 = sp84 + 12;
                                uint ptr33_local = ctx.R1;
                                ctx.R3 = Memory.Read32(ptr33_local, 0x21062106);
                                ctx.R4 = Memory.Read32(ptr33_local + 4, 0x21062106);
                                ctx.R5 = Memory.Read32(ptr33_local + 8, 0x21062106);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr33_local, 3);
                                ctx.R1 = ptr33_local + 12;
                                uint sp86 = ctx.R2;
                                uint ptr24_prev = sp86;
                                Memory.Write32(ptr24_prev, ctx.R3);
                                uint ptr25_prev = sp86 + 4;
                                Memory.Write32(ptr25_prev, ctx.R4);
                                uint ptr26_prev = sp86 + 8;
                                Memory.Write32(ptr26_prev, ctx.R5);
                                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp86, 3);
                                ctx.R2 = sp86 + 12;
                                // R0 still holds the returned address because the copy only
                                // advanced R1 and R2. So this write sets the first copied byte to
                                // 6.
                                ctx.R1 = 6;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                // Stores the word from SP+36 at (word at 0x203B2C4) + (0x86 << 3 =
                                // 0x430).
                                ctx.R0 = 0x203B2C4;
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xED00ED);
                                ctx.R5 = 0x86;
                                ctx.R5 = ctx.R5 << 3;
                                uint addz8 = ctx.R5;
                                uint adds8 = ctx.R0;
                                uint add8 = adds8 + addz8;
                                ctx.C = add8 < adds8;
                                ctx.V = (int)((adds8 ^ add8) & (addz8 ^ add8)) < 0;
                                ctx.R0 = add8;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 36, 0x20212021);
                                Memory.Write32(ctx.R0, ctx.R1);
                                // This entry ends by passing state 0x21 to
                                // SetThankYouMailMenuState.
                                uint movR0e = 0x21;
                                ctx.N = (int)movR0e < 0;
                                ctx.Z = movR0e == 0;
                                ctx.R0 = movR0e;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802A655;
                                Funcs.SetThankYouMailMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A654)) { return; }
                                break;
                            // This target does nothing in the switch and goes straight on to
                            // NamingScreen_Free.
                            case 0x802A654:
                                break;
                            default:
                                // A table entry outside the five handled targets stops execution
                                // with a SwitchError naming this method.
                                throw Recomp.SwitchError("HandleThankYouMailPasswordMenu", 0x802A54A, pcLoad6);
                        }
                        // Shared tail for the two entries that set openDialogue. It uses the R0
                        // and R2 those entries left, with R1 = 0 and R3 = 0x10D.
                        if (openDialogue)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            ctx.R3 = 0x10D;
                            uint movR1a = 0;
                            ctx.N = (int)movR1a < 0;
                            ctx.Z = movR1a == 0;
                            ctx.R1 = movR1a;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802A605;
                            Funcs.CreateDialogueBoxAndPortrait(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A604)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Both of those entries then pass state 0x1F to
                            // SetThankYouMailMenuState.
                            uint movR0c = 0x1F;
                            ctx.N = (int)movR0c < 0;
                            ctx.Z = movR0c == 0;
                            ctx.R0 = movR0c;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802A60B;
                            Funcs.SetThankYouMailMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A60A)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // An index above 17 only charges the branch and skips the dispatch, but
                        // still reaches NamingScreen_Free.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // On result 3, NamingScreen_Free runs on every path that does not end early,
                    // whatever the table chose.
                    ctx.R14 = 0x802A659;
                    Funcs.NamingScreen_Free(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A658)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Results other than 2 or 3 only charge the branch and go straight to the
                    // epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Releases the 68-byte frame, reloads R4 and R5 from the words pushed on entry, then
            // pops the saved R14 into R0. SP ends 12 bytes above its value after the push, which
            // is its entry value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 68;
            uint spa5 = ctx.R13;
            uint ptr52_local = spa5;
            ctx.R4 = Memory.Read32(ptr52_local, 0x47004700);
            ctx.R5 = Memory.Read32(ptr52_local + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr52_local, 2);
            ctx.R13 = spa5 + 8;
            uint sp81 = ctx.R13;
            ctx.R0 = Memory.Read32(sp81, 0xB2C4B2C4);
            ctx.R13 = sp81 + 4;
            uint pcLoad7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoad7, (pcLoad7 & 1) != 0);
            // A target equal to the entry R14 returns normally. Any other target inside
            // 0x802A50E–0x802A68B throws JumpError.
            if ((pcLoad7 & ~1u) != r14)
            {
                // Jumping outside this recompiled function (e.g. tail call / return).
                if ((pcLoad7 & ~1u) >= 0x802A50E && (pcLoad7 & ~1u) < 0x802A68C)
                {
                    // Jump target lies within this function's own range.
                    throw Recomp.JumpError("HandleThankYouMailPasswordMenu", 0x802A686, pcLoad7);
                }
                // Targets outside this method's range continue through Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, pcLoad7);
            }
        }
    }
}
