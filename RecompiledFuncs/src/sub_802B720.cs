/*
 * Handles one input step for the menu kept in the shared buffer whose pointer lives at 33796812,
 * and returns a result code in R0. When the low byte of the R0 argument is zero, it calls
 * sub_8013660 on the menu at buffer+56 and returns 0. Otherwise it reads a key with GetKeyPress:
 * key 2 plays sound 1 and returns 2, key 1 plays sound 0 and returns 3, and key 4 plays sound 4
 * and returns 4. Any other key updates the cursor. It then returns 0 when MenuCursorUpdate reports
 * a zero low byte, or 1 after redrawing through sub_802B880 and CreatePKMNNewsMenu.
 */
using AGBModern;
using LibRecomp;

using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Only R14 is pushed, as a 4-byte frame. Every path meets at L3 with its result code
        /// already in R0.
        /// </summary>
        public static void sub_802B720(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Scheduler events that are due run once on entry. Later steps in this method add
            // cycles without checking again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            // Shifting by 24 isolates the low byte of the argument, so an argument of 0x100 counts
            // as zero and takes the closing path.
            ctx.R0 = ctx.R0 << 24;
            uint active = ctx.R0;
            ctx.Z = active == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // The buffer pointer is read from 33796812 and used directly. This path therefore
                // expects the buffer that sub_802B640 sets up to exist already.
                ctx.R0 = 33796812u;
                ctx.R0 = Word(ctx.R0, 4159174631u);
                uint closingBase = ctx.R0;
                uint closingOffset = 56u;
                uint closingMenu = closingBase + closingOffset;
                ctx.N = (int)closingMenu < 0;
                ctx.Z = closingMenu == 0u;
                ctx.C = closingMenu < closingBase;
                ctx.V = (int)((closingBase ^ closingMenu) & (closingOffset ^ closingMenu)) < 0;
                ctx.R0 = closingMenu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134395699u;
                Funcs.sub_8013660(ctx);
                // If sub_8013660 unwinds and resuming fails, the method returns without popping
                // its 4-byte frame. Every call below is handled the same way.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395698u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint closedResult = 0u;
                ctx.N = (int)closedResult < 0;
                ctx.Z = closedResult == 0u;
                ctx.R0 = closedResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33796812u;
            ctx.R0 = Word(ctx.R0, 4159174631u);
            uint menuBase = ctx.R0;
            uint menuOffset = 56u;
            uint menuAddress = menuBase + menuOffset;
            ctx.N = (int)menuAddress < 0;
            ctx.Z = menuAddress == 0u;
            ctx.C = menuAddress < menuBase;
            ctx.V = (int)((menuBase ^ menuAddress) & (menuOffset ^ menuAddress)) < 0;
            ctx.R0 = menuAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395719u;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395718u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Key 2 is tested first. An exact match sets Z and leads to the path that plays sound
            // 1 and returns 2.
            uint key = ctx.R0;
            uint cancelKey = 2u;
            uint keyDiff = key - cancelKey;
            ctx.Z = keyDiff == 0u;
            ctx.C = key >= cancelKey;
            ctx.V = (int)((key ^ cancelKey) & (key ^ keyDiff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint keyValue = ctx.R0;
                uint compareKey = 2u;
                uint keyDelta = keyValue - compareKey;
                ctx.N = (int)keyDelta < 0;
                ctx.Z = keyDelta == 0u;
                ctx.V = (int)((keyValue ^ compareKey) & (keyValue ^ keyDelta)) < 0;
                // This is a signed greater-than test (not equal and N == V). Keys above 2 go on to
                // the key-4 check, while keys below 2, including values that are negative as int,
                // go to the key-1 check. Key 3 gives 3-2 = 1 with N and V clear, so it reaches the
                // 4 test and then L2. Key 0 gives -2 with N set and V clear, so it reaches the 1
                // test and then L2.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint lowKey = ctx.R0;
                    uint selectKey = 1u;
                    uint lowDiff = lowKey - selectKey;
                    ctx.Z = lowDiff == 0u;
                    ctx.C = lowKey >= selectKey;
                    ctx.V = (int)((lowKey ^ selectKey) & (lowKey ^ lowDiff)) < 0;
                    // Key 1 jumps to L0. Any other key below 2 falls through to the cursor update
                    // at L2.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint highKey = ctx.R0;
                uint pageKey = 4u;
                uint highDiff = highKey - pageKey;
                ctx.Z = highDiff == 0u;
                ctx.C = highKey >= pageKey;
                ctx.V = (int)((highKey ^ pageKey) & (highKey ^ highDiff)) < 0;
                // Key 4 jumps to L1. Any other key above 2 goes to the cursor update at L2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Plays menu sound 1 with the value in R0, then loads the result 2 only after the call
            // returns.
            uint cancelSound = 1u;
            ctx.N = (int)cancelSound < 0;
            ctx.Z = cancelSound == 0u;
            ctx.R0 = cancelSound;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395749u;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395748u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cancelResult = 2u;
            ctx.N = (int)cancelResult < 0;
            ctx.Z = cancelResult == 0u;
            ctx.R0 = cancelResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Key 1 plays menu sound 0 and returns 3.
            uint selectSound = 0u;
            ctx.N = (int)selectSound < 0;
            ctx.Z = selectSound == 0u;
            ctx.R0 = selectSound;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395759u;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395758u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint selectResult = 3u;
            ctx.N = (int)selectResult < 0;
            ctx.Z = selectResult == 0u;
            ctx.R0 = selectResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Key 4 plays menu sound 4 and returns 4, the same number as the key.
            uint pageSound = 4u;
            ctx.N = (int)pageSound < 0;
            ctx.Z = pageSound == 0u;
            ctx.R0 = pageSound;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395769u;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395768u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint pageResult = 4u;
            ctx.N = (int)pageResult < 0;
            ctx.Z = pageResult == 0u;
            ctx.R0 = pageResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // MenuCursorUpdate is given the menu at buffer+56 in R0 and 1 in R1. Only the low byte
            // of its result is tested below.
            ctx.R0 = 33796812u;
            ctx.R0 = Word(ctx.R0, 553722113u);
            uint cursorBase = ctx.R0;
            uint cursorOffset = 56u;
            uint cursorMenu = cursorBase + cursorOffset;
            ctx.C = cursorMenu < cursorBase;
            ctx.V = (int)((cursorBase ^ cursorMenu) & (cursorOffset ^ cursorMenu)) < 0;
            ctx.R0 = cursorMenu;
            uint cursorArg = 1u;
            ctx.N = (int)cursorArg < 0;
            ctx.Z = cursorArg == 0u;
            ctx.R1 = cursorArg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395785u;
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395784u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint moved = ctx.R0;
            uint zero = 0u;
            uint movedDiff = moved - zero;
            ctx.N = (int)movedDiff < 0;
            ctx.Z = movedDiff == 0u;
            ctx.C = moved >= zero;
            ctx.V = (int)((moved ^ zero) & (moved ^ movedDiff)) < 0;
            // A zero low byte returns 0 without redrawing. Any nonzero low byte, such as 1 or
            // 0x101, leads to the redraw.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint idleResult = 0u;
                ctx.N = (int)idleResult < 0;
                ctx.Z = idleResult == 0u;
                ctx.R0 = idleResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395805u;
            // The redraw calls sub_802B880 and then CreatePKMNNewsMenu, the same pair that
            // sub_802B640 ends with, and then returns 1.
            Funcs.sub_802B880(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395804u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134395809u;
            Funcs.CreatePKMNNewsMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134395808u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint redrawResult = 1u;
            ctx.N = (int)redrawResult < 0;
            ctx.Z = redrawResult == 0u;
            ctx.R0 = redrawResult;
        L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved R14 into R1 and returns normally when it matches the caller's link
            // value. Otherwise, a target inside the 132-byte window starting at 134395682 raises
            // JumpError, and any other target goes to Recomp.IndirectJump.
            uint stackPointer = ctx.R13;
            ctx.R1 = Memory.Read32(stackPointer, 0u);
            ctx.R13 = stackPointer + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134395682u < 132u) {
                    throw LibRecomp.Recomp.JumpError("sub_802B720", 134395812u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
