/*
 * Two routines that run guest routines on a register context (`ctx`) and emulated memory, charging
 * instruction costs to `Scheduler.Cycles` and calling `Recomp.HandleEvents` once the count reaches
 * `Scheduler.NextEvent`. Each one pushes its saved registers onto the emulated stack. It calls
 * other `Funcs` routines with R14 set to the address that follows the call. After every call it
 * returns at once if `Recomp.IsUnwinding` is set and `TryResumeAt` rejects that address. The first
 * routine waits for a nonzero poll result from a prompt and turns it into 1 or 0. The second
 * builds a sub-window parameter block on the stack and prints one line per menu entry. Both end by
 * popping the saved return target and either falling back to the caller or handing the target to
 * `Recomp.IndirectJump`.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Shows a prompt for the record whose address is in R0, runs frames until `sub_8016080`
        /// returns nonzero, and cleans the menu up. It returns 1 in R0 only when that result is 3
        /// and the byte at the R0 address is nonzero; every other case returns 0.
        /// </summary>
        public static void DungeonGiveNameToRecruitedMon(RecompContext ctx) {
            // Bit 0 only marks Thumb state, so clearing it gives the plain address that the popped
            // return target is compared against at the end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4, R5 and LR into 12 bytes, lowest register at the lowest address, which is
            // the order the epilogue pops them in.
            uint sp = ctx.R13 - 12u;
            Write32(sp + 0u, ctx.R4);
            Write32(sp + 4u, ctx.R5);
            Write32(sp + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // The argument moves to R5 because R5 is saved and restored here, so it survives the
            // calls below until the byte read after the loop.
            ctx.R5 = ctx.R0;
            ctx.R0 = 8u;
            uint value = ctx.R5;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = value;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the following address with bit 0 set, and `TryResumeAt` takes the same
            // address without that bit. If unwinding is active and resumption is not accepted
            // here, the method returns without running its epilogue, leaving the pushed words in
            // place.
            ctx.R14 = 0x0805FBF5u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FBF4u)) {
                return;
            }

            // Each pass runs one frame with argument 14, draws the dialogue box, then polls
            // `sub_8016080`. The poll result goes to R4 and the loop repeats while it is zero, so
            // any nonzero value such as 3 ends it.
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 14u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805FBFBu;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FBFAu)) {
                    return;
                }
                // These charges cover instructions whose register effects are not modelled here,
                // followed by the call's fetch cost.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805FBFFu;
                Funcs.DrawDialogueBoxString_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FBFEu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805FC03u;
                Funcs.sub_8016080(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC02u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0u;
                ctx.C = true;
                ctx.V = false;
                // The extra fetch is charged only when the branch back to the loop head is taken.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } while (ctx.Z);

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FC0Du;
            Funcs.CleanConfirmNameMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC0Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 14u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FC13u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC12u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.R1 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FC1Bu;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC1Au)) {
                return;
            }

            // Compares R4 with 3 as a subtract. Z is set only on equality; C means no borrow, so 5
            // gives difference 2 with Z false and C true, while 1 wraps and clears C.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint choice = ctx.R4;
            uint difference = choice - 3u;
            ctx.Z = difference == 0u;
            ctx.C = choice >= 3u;
            ctx.V = (int)((choice ^ 3u) & (choice ^ difference)) < 0;
            bool nameGiven = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the byte at offset zero of the argument address saved in R5 at entry.
                ctx.R0 = Read8(ctx.R5, 3489779713u);
                uint flag = ctx.R0;
                ctx.Z = flag == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    nameGiven = true;
                }
            }
            // The path where the choice is not 3 and the path where the byte is zero both reach
            // this point and return 0.
            if (!nameGiven) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
            }

            // Epilogue: pops R4 and R5 from the frame, then pops the saved LR into R1 as the jump
            // target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808u);
            ctx.R5 = Read32(sp + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8u;
            ctx.R1 = Read32(ctx.R13, 3044062576u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address needs no action. Otherwise, a target from
            // 0x0805FBEA up to 0x0805FC2F throws. For example, 0x0805FC00 gives 0x16, which is
            // below 0x46. A lower address wraps to a huge unsigned value and goes to
            // `IndirectJump` instead.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x0805FBEAu < 0x46u) {
                    throw Recomp.JumpError("DungeonGiveNameToRecruitedMon", 0x0805FC2Eu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Builds a menu sub-window. It zeros a 96-byte parameter block on the stack, sets its size
        /// fields, and copies 24 bytes from the pointer in R0 over the start of the block. It then
        /// resets the menu state at 0x0202EE10, sizes and shows the window, and prints one line per
        /// entry. R1 is stored at block offset 32, and 28 minus R1 is stored at offset 36.
        /// </summary>
        public static void CreateDungeonMenuSubWindow(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4–R6 and LR (16 bytes), then reserves 120 more. The parameter block sits at
            // sp+4, the text buffer at sp+100, and the word at sp+0 is the fifth argument to
            // `PrintStringOnWindow`.
            uint sp = ctx.R13 - 16u;
            Write32(sp + 0u, ctx.R4);
            Write32(sp + 4u, ctx.R5);
            Write32(sp + 8u, ctx.R6);
            Write32(sp + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            ctx.R13 = ctx.R13 - 120u;
            // R4 keeps the source pointer and R6 the second argument across `memset`. R5 is the
            // block address, which becomes `memset`'s destination.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R13 + 4u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R5;
            ctx.R1 = 0u;
            ctx.R2 = 0x60u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FC45u;
            Funcs.memset(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC44u)) {
                return;
            }

            // Fills the block fields with constants: 3 into four words, and the halfwords at
            // offsets 32–40 with 22, 4, 6, 4, 4.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 8, 7, 22, 1);
            ctx.R3 = 3u;
            Write32(ctx.R13 + 8u, ctx.R3);
            Write32(ctx.R13 + 32u, ctx.R3);
            ctx.R2 = 0u;
            ctx.R0 = 22u;
            Write16(ctx.R5 + 32u, (ushort)ctx.R0);
            ctx.R1 = 4u;
            Write16(ctx.R5 + 34u, (ushort)ctx.R1);
            ctx.R0 = 6u;
            Write16(ctx.R5 + 36u, (ushort)ctx.R0);
            Write16(ctx.R5 + 38u, (ushort)ctx.R1);
            Write16(ctx.R5 + 40u, (ushort)ctx.R1);
            Write32(ctx.R13 + 56u, ctx.R3);
            Write32(ctx.R13 + 80u, ctx.R3);
            ctx.R0 = ctx.R13 + 4u;

            // Two three-word copies with writeback. R4 and R0 each advance 12 per copy, moving 24
            // bytes from the source into the block start.
            uint source = ctx.R4;
            ctx.R1 = Read32(source, 3425356842u);
            ctx.R3 = Read32(source + 4u, 3425356842u);
            ctx.R5 = Read32(source + 8u, 3425356842u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R4 = source + 12u;
            uint destination = ctx.R0;
            Write32(destination, ctx.R1);
            Write32(destination + 4u, ctx.R3);
            Write32(destination + 8u, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
            ctx.R0 = destination + 12u;

            source = ctx.R4;
            ctx.R1 = Read32(source, 2835458305u);
            ctx.R3 = Read32(source + 4u, 2835458305u);
            ctx.R5 = Read32(source + 8u, 2835458305u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R4 = source + 12u;
            destination = ctx.R0;
            Write32(destination, ctx.R1);
            Write32(destination + 4u, ctx.R3);
            Write32(destination + 8u, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
            ctx.R0 = destination + 12u;

            ctx.R1 = ctx.R13 + 4u;
            ctx.R0 = 0x80u;
            // Done after the copy, so 0x80 replaces whatever first byte was copied in.
            Write8(ctx.R1, (byte)ctx.R0);
            // R2 is still zero, so these halfword stores clear fields of the structure at
            // 0x0202EE10. The word read from 0x0202EE6C is stored at both offset 0x1A and offset
            // 0x1C.
            ctx.R4 = 0x0202EE10u;
            Write16(ctx.R4 + 0x18u, (ushort)ctx.R2);
            ctx.R5 = 0x0202EE6Cu;
            ctx.R0 = Loads.Word(ctx.R5, 2204140384u);
            Write16(ctx.R4 + 0x1Cu, (ushort)ctx.R0);
            Write16(ctx.R4 + 0x1Au, (ushort)ctx.R0);
            Write16(ctx.R4 + 0x1Eu, (ushort)ctx.R2);
            Write16(ctx.R4 + 0x20u, (ushort)ctx.R2);
            Write16(ctx.R4 + 0x4u, (ushort)ctx.R2);
            Write16(ctx.R4 + 0x6u, (ushort)ctx.R2);
            ctx.R0 = 1u;
            Write32(ctx.R4, ctx.R0);
            Write16(ctx.R4 + 0xCu, (ushort)ctx.R2);
            Write16(ctx.R4 + 0xEu, (ushort)ctx.R2);
            // The word at offset 8 is duplicated into offset 20.
            ctx.R0 = Loads.Word(ctx.R4 + 8u, 471866400u);
            Write32(ctx.R4 + 20u, ctx.R0);
            ctx.R0 = ctx.R4;
            uint baseAddress = ctx.R0;
            // Sets flags as an add. C reports an unsigned carry and V a signed overflow of base
            // plus 40; the sum is the argument to `ResetTouchScreenMenuInput`.
            uint sum = baseAddress + 40u;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < baseAddress;
            ctx.V = (int)((baseAddress ^ sum) & (40u ^ sum)) < 0;
            ctx.R0 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FC99u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FC98u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            ctx.R0 = ctx.R13 + 4u;
            Write16(ctx.R0 + 32u, (ushort)ctx.R6);
            ctx.R1 = ctx.R0;
            ctx.R0 = 28u;
            // For R6 = 10, offset 36 gets 18. An R6 above 28 wraps, and only the low 16 bits are
            // stored.
            uint minuend = ctx.R0;
            uint subtrahend = ctx.R6;
            uint difference = minuend - subtrahend;
            ctx.C = minuend >= subtrahend;
            ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ difference)) < 0;
            ctx.R0 = difference;
            Write16(ctx.R1 + 36u, (ushort)ctx.R0);
            ctx.R1 = 28u;
            // The signed halfword at 0x0202EE10+28 is the word copied at offset 0x1C. It goes to
            // `CalcEntriesTotalHeight` with R1 = 0, and the result is written to block offsets 40
            // and 38.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4155111337u);
            ctx.R1 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FCAFu;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCAEu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            ctx.R2 = ctx.R13 + 4u;
            ctx.R1 = ctx.R2;
            Write16(ctx.R1 + 40u, (ushort)ctx.R0);
            Write16(ctx.R2 + 38u, (ushort)ctx.R0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R1;
            ctx.R1 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FCBFu;
            Funcs.DungeonShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCBEu)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R13 + 4u;
            ctx.R2 = 38u;
            // The halfword at offset 38 is shifted left 3, i.e. multiplied by 8; a value of 5
            // gives 40. It is passed as R1, with R0 = 0x0202EE10, to `sub_80137B0`.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 471866400u);
            ctx.R1 <<= 3;
            uint windowAddress = ctx.R4;
            ctx.N = (int)windowAddress < 0;
            ctx.Z = windowAddress == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = windowAddress;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FCCDu;
            Funcs.sub_80137B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCCCu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FCD3u;
            // `sub_80073B8(1)` here and `sub_80073E0(1)` after the loop bracket the printing of
            // entries.
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCD2u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R6 = 0u;
            // R5 still holds 0x0202EE6C here. Index 0 is compared with that count as a signed
            // value, so the loop runs only when the count is positive; a zero or negative count
            // skips straight to `sub_80073E0`.
            ctx.R0 = Loads.Word(ctx.R5, 3659717154u);
            uint index = ctx.R6;
            uint count = ctx.R0;
            uint remaining = index - count;
            ctx.N = (int)remaining < 0;
            ctx.C = index >= count;
            ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 is reused as the address of the text buffer at sp+100 for the rest of the
                // loop.
                ctx.R5 = ctx.R13 + 100u;
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    index = ctx.R6;
                    ctx.N = (int)index < 0;
                    ctx.Z = index == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = index;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805FCE3u;
                    Funcs.CanSubMenuItemBeChosen(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCE2u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result. A nonzero byte
                    // makes R4 7 and a zero byte leaves it 2; that value becomes the third
                    // argument to `sprintfStatic`.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = 2u;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 7u;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    index = ctx.R6;
                    ctx.N = (int)index < 0;
                    ctx.Z = index == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = index;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805FCF3u;
                    Funcs.GetDungeonSubMenuItemString(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCF2u)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    // Calls `sprintfStatic` with the text buffer, the format at 0x08106B50, the
                    // value from R4 and the entry string returned just before.
                    ctx.R3 = ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R1 = 0x08106B50u;
                    uint color = ctx.R4;
                    ctx.N = (int)color < 0;
                    ctx.Z = color == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = color;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805FCFFu;
                    Funcs.sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FCFEu)) {
                        return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 0x0202EE10u;
                    index = ctx.R6;
                    ctx.N = (int)index < 0;
                    ctx.Z = index == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = index;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805FD07u;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FD06u)) {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    // Calls `PrintStringOnWindow` with arguments 8, the entry's y coordinate, the
                    // text buffer and 1, plus the zero stored at sp+0 as the fifth argument.
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 0u;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 8u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R5;
                    ctx.R3 = 1u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805FD17u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FD16u)) {
                        return;
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // Increments the index and re-reads the count each pass, so a count changed by
                    // the callees takes effect. N != V means signed index < count: index 2 with
                    // count 3 gives -1 (N true, V false) and loops; index 3 gives 0 and stops.
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R0 = 0x0202EE6Cu;
                    ctx.R0 = Loads.Word(ctx.R0, 3688750045u);
                    index = ctx.R6;
                    count = ctx.R0;
                    remaining = index - count;
                    ctx.N = (int)remaining < 0;
                    ctx.C = index >= count;
                    ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } while (ctx.N != ctx.V);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805FD27u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805FD26u)) {
                return;
            }

            // Releases the 120-byte area, pops R4–R6, then pops the return target into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 120u;
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191200512u);
            ctx.R5 = Read32(sp + 4u, 1191200512u);
            ctx.R6 = Read32(sp + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12u;
            ctx.R0 = Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same check as the first routine, except a target from 0x0805FC32 through 0x0805FD3B
            // throws instead of going to `IndirectJump`.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x0805FC32u < 0x10Au) {
                    throw Recomp.JumpError("CreateDungeonMenuSubWindow", 0x0805FD2Cu, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
