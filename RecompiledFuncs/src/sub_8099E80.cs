/*
 * Applies a palette fade chosen by a mode word read from a fixed address, as a Thumb-style routine
 * that keeps ARM registers, flags and cycle counts in ctx. The prologue pushes R4–R7 and LR, then
 * reserves one more stack word holding the caller's R1, and R6 keeps the low 16 bits of R0 as the
 * fade level. Modes up to 14 index a jump table, and RunFadeMode switches on the handler address
 * loaded from it. Each handler walks row indices over one or two ranges and calls a
 * SetPaletteFade_* routine per row, with R0 = row, R1 = level or 256, and R2 = the reserved stack
 * word. The helpers share ctx registers: R4 counts rows, R5 holds the row in its upper half, and
 * R7 points at the per-row flag halfword in the bit-driven loops. A false result from any helper
 * means an unwinding call could not resume, and the function then returns at once without its
 * epilogue.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8099E80(RecompContext ctx) {
            // Bit 0 of LR is cleared so the popped return target can be compared with it at the
            // end, whatever its Thumb bit.
            uint returnAddress = ctx.R14 & ~1u;
            // Every block adds its fetch and execute cost to Scheduler.Cycles, and pending events
            // are serviced once the count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // Saves R4–R7 and LR in a 20-byte block below SP, lowest register at the lowest
            // address, then credits back the sequential-access saving for the five stores.
            uint frame = stack - 20;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20;
            // Reserves one more stack word and stores R1 there, so every ApplyFade call loads its
            // R2 argument from this slot.
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R1);
            // Shifting left and then right by 16 keeps only the low halfword, for example 0x12345
            // becomes 0x2345, and that value is the level CopyFadeLevel passes as R1.
            ctx.R0 = ctx.R0 << 16;
            ctx.R6 = ctx.R0 >> 16;
            ctx.R0 = 33790328u;
            ctx.R1 = Loads.Word(ctx.R0, 688793870u);
            // R2 keeps the mode's address, because one handler reads that word again.
            ctx.R2 = ctx.R0;
            uint mode = ctx.R1;
            uint maxMode = 14;
            uint modeDiff = mode - maxMode;
            ctx.N = (int)modeDiff < 0;
            ctx.Z = modeDiff == 0;
            ctx.C = mode >= maxMode;
            ctx.V = (int)((mode ^ maxMode) & (mode ^ modeDiff)) < 0;
            // !C || Z is an unsigned "lower or same" test, so modes 0–14 take the table path. Mode
            // 14 passes through Z, while 15 or any value with bit 31 set skips straight to the
            // epilogue.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes, so mode 3 gives offset 12 and reads the entry at
                // 134848180.
                ctx.R0 = ctx.R1 << 2;
                ctx.R1 = 134848168u;
                uint offset = ctx.R0;
                uint table = ctx.R1;
                uint entry = offset + table;
                ctx.N = (int)entry < 0;
                ctx.Z = entry == 0;
                ctx.C = entry < offset;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                ctx.R0 = Loads.Word(ctx.R0, 2574817656u);
                uint handler = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // False means an unwinding callee could not resume inside this function, so
                // control leaves without restoring registers or SP.
                if (!RunFadeMode(ctx, handler)) {
                    return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the R1 slot, then pops R4–R7 and the saved LR into R0, crediting the
            // sequential saving for the four loads.
            ctx.R13 = ctx.R13 + 4;
            uint savedRegisters = ctx.R13;
            ctx.R4 = Memory.Read32(savedRegisters, 1191200512u);
            ctx.R5 = Memory.Read32(savedRegisters + 4, 1191200512u);
            ctx.R6 = Memory.Read32(savedRegisters + 8, 1191200512u);
            ctx.R7 = Memory.Read32(savedRegisters + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters + 16;
            uint savedLink = ctx.R13;
            ctx.R0 = Memory.Read32(savedLink, 3044062576u);
            ctx.R13 = savedLink + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the popped target equals the entry LR, the caller simply continues. Any other
            // target inside the window from 134848130 up to 134849888 raises JumpError, and
            // anything else is dispatched with IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134848130u < 1758u) {
                    throw Recomp.JumpError(nameof(sub_8099E80), 134849886u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }

            // Runs the handler for one table entry and returns true when the rows are done. Its
            // fade delegates are bound once and passed into FadeRowsByBit.
            static bool RunFadeMode(RecompContext ctx, uint handler) {
                Action<RecompContext> blend = global::RecompiledFuncs.Funcs.SetPaletteFade_Blend;
                Action<RecompContext> fadeToBlack = global::RecompiledFuncs.Funcs.SetPaletteFade_FadeToBlack;
                Action<RecompContext> desaturate = global::RecompiledFuncs.Funcs.SetPaletteFade_Desaturate;
                switch (handler & ~1u) {
                    // Blend, fadeToBlack and desaturate each use the same three row layouts: rows
                    // 0–15 then 16–31, rows 14–15 then row 31 alone, and rows 0–13 then 16–30.
                    // Only the second range of each pair updates C in the loop compare.
                    case 134848228u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, blend, 134848255u, 4224711631u, 134848271u, 15, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, blend, 134848317u, 4222614447u, 134848335u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848350u:
                        StartFromRow(ctx, 14);
                        if (!FadeRowsByBit(ctx, blend, 134848383u, 4220517263u, 134848399u, 15, false)) return false;
                        StartFromRow(ctx, 31);
                        if (!FadeRowsByBit(ctx, blend, 134848445u, 4218420079u, 134848463u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848478u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, blend, 134848505u, 4216453969u, 134848523u, 13, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, blend, 134848569u, 4214356785u, 134848587u, 30, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848602u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848629u, 4214750007u, 134848647u, 15, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848693u, 4212652823u, 134848711u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848726u:
                        StartFromRow(ctx, 14);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848759u, 4210555639u, 134848775u, 15, false)) return false;
                        StartFromRow(ctx, 31);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848821u, 4208458455u, 134848839u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848854u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848881u, 4206492345u, 134848899u, 13, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, fadeToBlack, 134848945u, 4204395161u, 134848963u, 30, true)) return false;
                        BranchToExit();
                        return true;
                    case 134848978u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, desaturate, 134849005u, 4207016641u, 134849023u, 15, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, desaturate, 134849069u, 4204919457u, 134849087u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134849102u:
                        StartFromRow(ctx, 14);
                        if (!FadeRowsByBit(ctx, desaturate, 134849135u, 4202822273u, 134849151u, 15, false)) return false;
                        StartFromRow(ctx, 31);
                        if (!FadeRowsByBit(ctx, desaturate, 134849197u, 4200725089u, 134849215u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134849230u:
                        StartFromFirstRow(ctx);
                        if (!FadeRowsByBit(ctx, desaturate, 134849257u, 4198758979u, 134849275u, 13, false)) return false;
                        StartFromRow(ctx, 16);
                        if (!FadeRowsByBit(ctx, desaturate, 134849321u, 4196661795u, 134849339u, 30, true)) return false;
                        BranchToExit();
                        return true;
                    // Here each row's own flag bits choose full brightness, the level-driven
                    // brightness or modulation. This case covers rows 0–15 then 16–31, and R4 and
                    // R5 are zeroed directly instead of through StartFlaggedRow.
                    case 134849354u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0;
                        ctx.R5 = 0;
                        if (!FadeRowsByFlags(ctx, 134849385u, 134849409u, 4196334110u, 134849421u, 15, false)) return false;
                        StartFlaggedRow(ctx, 16);
                        if (!FadeRowsByFlags(ctx, 134849465u, 134849489u, 4193712630u, 134849501u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    // Same flag-driven walk over rows 14–15 and then row 31 alone.
                    case 134849514u:
                        StartFlaggedRow(ctx, 14);
                        if (!FadeRowsByFlags(ctx, 134849547u, 134849569u, 4191091150u, 134849581u, 15, false)) return false;
                        StartFlaggedRow(ctx, 31);
                        if (!FadeRowsByFlags(ctx, 134849625u, 134849649u, 4188469670u, 134849661u, 31, true)) return false;
                        BranchToExit();
                        return true;
                    case 134849674u:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Reads the word at R2 again, which still holds the address the mode came
                        // from. Value 13 or 14 overwrites the four bytes of the reserved stack
                        // slot that becomes R2 for modulation.
                        ctx.R0 = Loads.Word(ctx.R2, 3489845250u);
                        ctx.Z = ctx.R0 == 13;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                            ctx.R0 = ctx.R13;
                            ctx.R1 = 144;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            Memory.Write8(ctx.R0 + 1, (byte)ctx.R1);
                            ctx.R1 = ctx.R13;
                            ctx.R0 = 255;
                            Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                            ctx.R0 = 1;
                            // 0 − 1 wraps to 0xFFFFFFFF, so the fourth byte stored is 255, giving
                            // the bytes 144, 144, 255, 255.
                            ctx.R0 = 0u - ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R1 + 3, (byte)ctx.R0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 == 14;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 3, 3, 0, 0);
                                ctx.R1 = ctx.R13;
                                ctx.R0 = 255;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R0 = 192;
                                Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                                ctx.R0 = 128;
                                Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                                // 128 − 129 wraps to 0xFFFFFFFF, so the bytes stored are 255, 192,
                                // 128, 255.
                                ctx.R0 = ctx.R0 - 129;
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8(ctx.R1 + 3, (byte)ctx.R0);
                            } else {
                                // Any other value leaves the caller's R1 in the slot.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        return ModulateAllRows(ctx);
                    case 134849724u:
                        return ModulateAllRows(ctx);
                    // This handler does no work, and the function goes straight to the epilogue.
                    case 134849880u:
                        return true;
                    default:
                        // A handler address outside the listed cases throws SwitchError.
                        throw Recomp.SwitchError(nameof(sub_8099E80), 134848158u, handler);
                }
            }

            // Flag-driven walk over rows 0–13 and then 16–30, with every modulated row taking R2
            // from the stack slot.
            static bool ModulateAllRows(RecompContext ctx) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0;
                ctx.R5 = 0;
                if (!FadeRowsByFlags(ctx, 134849755u, 134849777u, 4184275302u, 134849789u, 13, false)) return false;
                StartFlaggedRow(ctx, 16);
                return FadeRowsByFlags(ctx, 134849833u, 134849857u, 4181653822u, 134849869u, 30, true);
            }

            // Only charges the cycles of the branch to the shared exit and touches no registers.
            static void BranchToExit() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Starts a bit-driven walk at row 0, with R7 set to the first flag halfword.
            static void StartFromFirstRow(RecompContext ctx) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                ctx.R4 = 0;
                ctx.R5 = 0;
                ctx.R7 = 33790360u;
            }

            // Row 16 gives R4 = 16, R5 = 0x100000 and R7 = 33790360 + 32, so all three counters
            // stay aligned to the same row.
            static void StartFromRow(RecompContext ctx, uint row) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R4 = row;
                ctx.R5 = row << 16;
                ctx.R0 = 33790360u;
                ctx.R7 = ctx.R0;
                ctx.R7 = ctx.R7 + row * 2;
            }

            // Flag-driven loops compute the flag address from R4, so only R4 and R5 need setting.
            static void StartFlaggedRow(RecompContext ctx, uint row) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = row;
                ctx.R5 = row << 16;
            }

            // Copies the level into R1 the way a flag-setting move does: N and Z come from the
            // value, and C and V are cleared.
            static void CopyFadeLevel(RecompContext ctx) {
                uint level = ctx.R6;
                ctx.N = (int)level < 0;
                ctx.Z = level == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = level;
            }

            // Passes R0 = row and R1 = 128 << 1 = 256 to SetPaletteFade_Brightness. The shift
            // leaves C clear because bit 31 of 128 is zero.
            static bool ApplyFullBrightness(RecompContext ctx, uint callReturn) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 >> 16;
                ctx.R1 = 128;
                uint shifted = ctx.R1 << 1;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callReturn;
                global::RecompiledFuncs.Funcs.SetPaletteFade_Brightness(ctx);
                // While unwinding, the call returns false unless resumption at callReturn − 1
                // inside this function succeeds.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(callReturn - 1)) {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Calls the given fade with R0 = row, R1 = the level in R6, and R2 = the word in the
            // reserved stack slot, then reports failure on the same unwinding rule as
            // ApplyFullBrightness.
            static bool ApplyFade(RecompContext ctx, Action<RecompContext> fade, uint wordKey, uint callReturn) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R5 >> 16;
                CopyFadeLevel(ctx);
                ctx.R2 = Loads.Word(ctx.R13, wordKey);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = callReturn;
                fade(ctx);
                return !(Recomp.IsUnwinding && !Recomp.TryResumeAt(callReturn - 1));
            }

            // Emulates CMP R4, lastRow followed by a signed greater-than test. With lastRow 15, R4
            // = 16 gives a difference of 1 with N, V and Z all false, so the result is true; R4 =
            // 15 sets Z, so the result is false. When setCarry is false, C keeps its previous
            // value.
            static bool IsPastLastRow(RecompContext ctx, uint lastRow, bool setCarry) {
                uint row = ctx.R4;
                uint diff = row - lastRow;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                if (setCarry) {
                    ctx.C = row >= lastRow;
                }
                ctx.V = (int)((row ^ lastRow) & (row ^ diff)) < 0;
                return !ctx.Z && ctx.N == ctx.V;
            }

            // A do-while loop that runs at least once and stops after row lastRow. Each row's flag
            // halfword at R7 selects the passed fade when bit 1 is clear and full brightness when
            // it is set.
            static bool FadeRowsByBit(RecompContext ctx, Action<RecompContext> fade, uint brightnessReturn, uint wordKey, uint fadeReturn, uint lastRow, bool setCarry) {
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Halfword(ctx.R7, 1074282504u);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ApplyFade(ctx, fade, wordKey, fadeReturn)) {
                            return false;
                        }
                    } else if (!ApplyFullBrightness(ctx, brightnessReturn)) {
                        return false;
                    }
                    // 128 << 9 = 65536 adds one to the upper half of R5, so R5 >> 16 keeps
                    // matching R4 on the next row.
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 9;
                    ctx.R5 = ctx.R5 + ctx.R0;
                    ctx.R7 = ctx.R7 + 2;
                    ctx.R4 = ctx.R4 + 1;
                    if (IsPastLastRow(ctx, lastRow, setCarry)) {
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Also a do-while loop up to lastRow, but it reads the flag halfword at 33790360 + R4
            // * 2 on every pass instead of advancing R7.
            static bool FadeRowsByFlags(RecompContext ctx, uint fullReturn, uint levelReturn, uint wordKey, uint modulateReturn, uint lastRow, bool setCarry) {
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 33790360u;
                    ctx.R1 = ctx.R4 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R1, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    ctx.V = false;
                    // Bit 0 takes priority and selects full brightness; otherwise bit 1 selects
                    // brightness at the R6 level, and with neither bit set the row is modulated.
                    if (!ctx.Z) {
                        if (!ApplyFullBrightness(ctx, fullReturn)) {
                            return false;
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5 >> 16;
                            CopyFadeLevel(ctx);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = levelReturn;
                            // Brightness at the R6 level differs from ApplyFullBrightness only in
                            // passing R1 = level instead of 256.
                            global::RecompiledFuncs.Funcs.SetPaletteFade_Brightness(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(levelReturn - 1)) {
                                return false;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            if (!ApplyFade(ctx, global::RecompiledFuncs.Funcs.SetPaletteFade_Modulate, wordKey, modulateReturn)) {
                                return false;
                            }
                        }
                    }
                    // R7 is not advanced here, since the flag address comes from R4.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 9;
                    ctx.R5 = ctx.R5 + ctx.R0;
                    ctx.R4 = ctx.R4 + 1;
                    if (IsPastLastRow(ctx, lastRow, setCarry)) {
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }
    }
}
