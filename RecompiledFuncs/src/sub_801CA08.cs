/*
 * Runs two guest Thumb routines against the shared register context `ctx`. `ctx` carries the
 * registers and flags, `Memory` holds the emulated stack and data, and `Scheduler.Cycles`
 * accumulates estimated cycle cost. sub_801CA08 reads a key press and dispatches through a
 * six-word table, returning a code from 0 to 4 in R0. One branch flips bit 0 of a per-entry word
 * after sub_801CB24 picks the entry and a count check passes. Each call to another Funcs routine
 * first sets R14 to a return address. If the callee starts unwinding, the caller returns at once
 * unless `Recomp.TryResumeAt` accepts the resume point.
 */
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its argument in R0, of which only the low byte matters, and returns a code in R0.
        /// R4 to R6 are preserved through the stack frame, while R1 to R3 are not.
        /// </summary>
        public static void sub_801CA08(RecompContext ctx) {
            // Bit 0 of R14 marks Thumb state, so it is cleared here. The epilogue compares the
            // popped return address with this value to choose between a plain return and an
            // indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            // The cost of the first instructions is charged before the event check, so pending
            // events run before any register or memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r6, lr}
            uint __sp = ctx.R13;
            // The frame is four words below the incoming stack pointer, holding R4, R5, R6 and the
            // return address from lowest to highest. The epilogue reads them back in the same
            // order, so changing the saved set means changing both places.
            uint __saveBase = __sp - 16u;
            Memory.Write32(__saveBase, ctx.R4);
            Memory.Write32(__saveBase + 4u, ctx.R5);
            Memory.Write32(__saveBase + 8u, ctx.R6);
            Memory.Write32(__saveBase + 12u, ctx.R14);
            // Subtracts the adjustment that `CPUTiming.SequentialSaving` reports for a four-word
            // block starting at the frame base.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__saveBase, 4);

            // R13 is lowered only after the stores. If a callee unwinds and resuming fails, the
            // method returns with this frame still on the stack.
            ctx.R13 = __sp - 16u;

            uint lhs, rhs, result;

            // Shifting left by 24 means only the low byte of the argument reaches the zero test.
            // For example, 0x100 becomes 0 and takes the else branch, while 0x101 becomes
            // 0x01000000 and goes on to read input.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // With a zero low byte, this calls sub_8013660 with R0 set to the word stored at
                // 0x0203B244 plus 1204. It then returns 0 without reading input.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
                ctx.R0 = 0x0203B244u;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 1204u;
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CA1Du;
                Funcs.sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA1Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }

            // With a non-zero low byte, the same base pointer plus 1204 is passed to GetKeyPress,
            // and its R0 result selects the action.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R0 = 0x0203B244u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 1204u;
            lhs = ctx.R0;
            rhs = ctx.R1;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801CA35u;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA34u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Subtracting 1 before the unsigned compare with 5 maps results 1 to 6 onto table
            // indices 0 to 5. A result of 0 wraps to 0xFFFFFFFF and, like any value above 6,
            // counts as higher and skips the table.
            ctx.R0 = ctx.R0 - 1u;
            lhs = ctx.R0;
            rhs = 5u;
            result = lhs - rhs;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            // C set and Z clear is the unsigned higher condition; those out-of-range results fall
            // through to UpdateCursor.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Jump table indexed by the key press result.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The entry address is 0x0801CA50 plus the index times 4. For example, key result
                // 3 gives index 2 and reads the word at 0x0801CA58.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x0801CA50u;
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                ctx.R0 = Loads.Word(ctx.R0, 2990846532u);
                uint tableEntry = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The table word is compared with bit 0 cleared, so Thumb-tagged entries match.
                // Any value not listed throws a switch error rather than jumping.
                switch (tableEntry & 0xFFFFFFFEu) {
                    case 0x0801CA68u:
                        goto SelectResultTwo;
                    case 0x0801CA72u:
                        goto SelectResultThree;
                    case 0x0801CA7Cu:
                        goto ToggleSelectedEntry;
                    case 0x0801CAE8u:
                        goto SelectResultFour;
                    case 0x0801CAF2u:
                        goto UpdateCursor;
                }
                throw Recomp.SwitchError("sub_801CA08", 0x0801CA42u, tableEntry);

                // Plays sound 1, then returns 2.
                SelectResultTwo:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CA6Fu;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA6Eu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 2u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;

                // Plays sound 0, then returns 3.
                SelectResultThree:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CA79u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA78u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 3u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;

                // Reads the first word of the block that the pointer at 0x0203B244 points to. The
                // code continues only when that word equals 1; any other value goes straight to
                // UpdateCursor.
                ToggleSelectedEntry:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x0203B244u;
                ctx.R0 = Loads.Word(ctx.R0, 671164417u);
                ctx.R0 = Loads.Word(ctx.R0, 3509965109u);
                lhs = ctx.R0;
                rhs = 1u;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto UpdateCursor;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CA8Bu;
                // sub_801CB24 returns a byte from the same block. Only its low byte is kept in R5,
                // as the entry index used by the flip below.
                Funcs.sub_801CB24(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA8Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R5 = ctx.R0 >> 24;
                lhs = ctx.R5;
                rhs = 0u;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CA95u;
                // sub_801CFE0 receives the index in R0. A non-zero result allows the flip without
                // the count check, while zero leads into the check.
                Funcs.sub_801CFE0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA94u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 starts at 0, meaning the flip is refused, and becomes 1 only when the count
                // check passes.
                ctx.R6 = 0u;
                lhs = ctx.R0;
                rhs = 0u;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801CA9Fu;
                    // The result of GetNumberOfFilledInventorySlots is kept in R4, because
                    // sub_801CFB8 returns its own count in R0 and the two are added.
                    Funcs.GetNumberOfFilledInventorySlots(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CA9Eu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R4 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801CAA5u;
                    Funcs.sub_801CFB8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CAA4u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + ctx.R0;
                    lhs = ctx.R4;
                    rhs = 19u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Clear Z with N equal to V is the signed greater-than condition after
                    // comparing with 19. So 12 + 7 = 19 sets R6 to 1, while 15 + 5 = 20 leaves R6
                    // at 0.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R6;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // R6 still at 0 means the check failed. The refusal path plays a sound and
                    // goes to UpdateCursor instead of flipping.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto RejectToggle;
                    }
                }
                // Reached either when sub_801CFE0 returned non-zero or when the count check
                // passed; plays sound 6 before changing the entry.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 6u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CAB7u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CAB6u)) {
                    return;
                }
                // Flip bit 0 of the selected entry's word.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 3, 3, 2, 2);
                ctx.R0 = 0x0203B244u;
                ctx.R0 = Loads.Word(ctx.R0, 469900290u);
                // The entry word sits at base + 244 + index × 4. For index 3 that is base + 256,
                // and XOR with 1 flips its bit 0 while leaving the other bits as they were.
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 244u;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R2, 1079591001u);
                ctx.R3 = 1u;
                ctx.R1 = ctx.R1 ^ ctx.R3;
                Memory.Write32(ctx.R2, ctx.R1);
                // MenuCursorUpdate is called with base + 1204 and R1 = 0, and its result is not
                // tested. Control then skips sub_801CC38 and goes to Refresh, which returns 1.
                ctx.R1 = 1204u;
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CAD5u;
                Funcs.MenuCursorUpdate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CAD4u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Refresh;

                // Plays sound 2 and then joins UpdateCursor, so a refused flip still updates the
                // cursor and can return 0 or 1.
                RejectToggle:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 2u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CAE7u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CAE6u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto UpdateCursor;

                // Plays sound 4 and returns 4.
                SelectResultFour:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801CAEFu;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CAEEu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }

            // Reached from out-of-range key results, a first word other than 1, a refused flip,
            // and any table entry pointing here. MenuCursorUpdate receives base + 1204 with R1 =
            // 1.
            UpdateCursor:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            ctx.R0 = 0x0203B244u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 1204u;
            lhs = ctx.R0;
            rhs = ctx.R1;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801CB01u;
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CB00u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the cursor result counts. Zero returns 0 at once; otherwise
            // sub_801CC38 runs and execution continues into Refresh.
            ctx.R0 = ctx.R0 << 24;
            lhs = ctx.R0;
            rhs = 0u;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801CB19u;
            Funcs.sub_801CC38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CB18u)) {
                return;
            }

            // The shared tail of the flip and cursor paths calls sub_801CCD8 and returns 1.
            Refresh:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801CB1Du;
            Funcs.sub_801CCD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801CB1Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1u;

            Epilogue:
            // pop {r4-r6}, then pop the return address into r1 and branch to it.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Reads the frame back from the current R13. That matches the value set after the push
            // as long as every callee has balanced its stack use.
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint returnSlot = ctx.R13;
            // The saved return address passes through R1 before the jump, so R1 is overwritten on
            // every return path.
            ctx.R1 = Memory.Read32(returnSlot, 1208633354u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A target equal to the entry R14 is the normal return and simply leaves the method.
            // Any other target within 282 bytes from 0x0801CA0A throws a jump error, and anything
            // else goes to `Recomp.IndirectJump`. Targets below 0x0801CA0A wrap to large unsigned
            // values in the subtraction, so they count as outside.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0801CA0Au < 282u) {
                    throw Recomp.JumpError("sub_801CA08", 0x0801CB22u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// A leaf routine with no stack frame: it reads a byte from the block that the pointer at
        /// 0x0203B244 points to and returns it in R0. Its incoming R0 is ignored, and R1 to R3 are
        /// overwritten.
        /// </summary>
        public static void sub_801CB24(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            // The body has no branches, so its whole fetch cost is charged as one amount before
            // the event check.
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(10, 3, 5, 4, 5);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            ctx.R0 = 0x0203B244u;
            ctx.R0 = Loads.Word(ctx.R0, 411113601u);
            ctx.R2 = 1234u;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R3 = 0u;
            // Three signed halfwords are loaded, from base + 1234, base + 1232 (154 shifted left
            // by 3) and base + 1228. The byte is read at base + 4 + h1232 × h1234 + h1228; for
            // example, 6, 2 and 3 give offset 4 + 12 + 3 = 19.
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 14352603u);
            ctx.R3 = 154u;
            ctx.R3 = ctx.R3 << 3;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 1258703622u);
            // Multiply timing depends on the operand value, so it is charged from R2 before the
            // product overwrites it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
            // The arithmetic wraps in 32-bit unsigned space, so negative halfwords can make the
            // final address land below base + 4.
            ctx.R2 = ctx.R1 * ctx.R2;
            ctx.R3 = 1228u;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 805580804u);
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R0 = ctx.R0 + 4u;
            uint lhs = ctx.R0;
            uint rhs = ctx.R2;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Memory.Read8(ctx.R0, 0u);

            // Returns straight through R14. A target other than the entry return address that lies
            // within 54 bytes from 0x0801CB26 throws, and any other target goes to
            // `Recomp.IndirectJump`.
            uint jumpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0801CB26u < 54u) {
                    throw Recomp.JumpError("sub_801CB24", 0x0801CB4Cu, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
