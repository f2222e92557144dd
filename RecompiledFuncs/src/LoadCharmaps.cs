/*
 * Loads two file-data pointers and resets text state in emulated memory, then calls
 * UpdateFadeInTile with mode 0. Control runs through register saves, two OpenFileAndGetFileDataPtr
 * calls whose results are stored and followed, a loop over four 72-byte records, a nested loop
 * that fills two 20-row tile areas, a run of fixed stores, and the final call before the registers
 * are restored. Several of its locations are shared with the other methods here: 33715372 with
 * SelectCharmap, 33730608 with SetCharacterMask and UpdateFadeInTile, and the byte at 33730612
 * with UnusedSetTextShadow.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void LoadCharmaps(RecompContext ctx) {
            // Adds zero to set flags the way a flag-setting add does: N and Z come from the value,
            // while C and V always end false because adding zero can neither carry nor overflow.
            // It serves as a flag-setting register move into R1.
            static uint AddZero(RecompContext context, uint value) {
                uint sum = value + 0u;
                context.N = (int)sum < 0;
                context.Z = sum == 0u;
                context.C = sum < value;
                context.V = (int)((value ^ sum) & (0u ^ sum)) < 0;
                return sum;
            }

            // Compares the counter with zero and returns N != V, the signed less-than test. V is
            // always false because value minus zero is the value, so the result is true exactly
            // when the counter has gone negative; a counter that starts at 3 and is decremented
            // before each test gives four passes, ending at -1.
            static bool CountdownFinished(RecompContext context, uint value) {
                uint difference = value - 0u;
                context.N = (int)difference < 0;
                context.V = (int)((value ^ 0u) & (value ^ difference)) < 0;
                return context.N != context.V;
            }

            // Entry link value with bit 0 cleared; the final jump compares the popped target
            // against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 6, 3, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Save r4-r7 and the link register.
            uint lowFrame = ctx.R13 - 20u;
            Memory.Write32(lowFrame, ctx.R4);
            Memory.Write32(lowFrame + 4u, ctx.R5);
            Memory.Write32(lowFrame + 8u, ctx.R6);
            Memory.Write32(lowFrame + 12u, ctx.R7);
            Memory.Write32(lowFrame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowFrame, 5);
            ctx.R13 = lowFrame;

            // Save r8-r10 by way of r5-r7.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // The high registers sit below the r4-r7 frame, so the epilogue must pop them first
            // and only then the lower frame.
            uint highFrame = ctx.R13 - 12u;
            Memory.Write32(highFrame, ctx.R5);
            Memory.Write32(highFrame + 4u, ctx.R6);
            Memory.Write32(highFrame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 3);
            ctx.R13 = highFrame;

            // Zeroes the word that SelectCharmap later sets to its argument.
            ctx.R1 = 33715372u;
            ctx.R0 = 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            // First call: R0 = 134973364 and R1 = 137364736, copied from R5 through AddZero.
            ctx.R0 = 134973364u;
            ctx.R5 = 137364736u;
            ctx.R1 = AddZero(ctx, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address 134242866 with bit 0 set; if the callee is
            // unwinding and execution cannot resume there, this method returns at once.
            ctx.R14 = 134242867u;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242866u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R4 = 33730484u;
            // The first result goes to 33730484; the second call differs only in R0 = 134973372,
            // with R1 again taken from R5.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = 134973372u;
            ctx.R1 = AddZero(ctx, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134242879u;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134242878u)) {
                return;
            }

            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 6, 3, 8, 0);
            // The second result goes to 33730488, right after the first.
            Memory.Write32(ctx.R4 + 4u, ctx.R0);
            ctx.R2 = 33715344u;
            // Follows the first result: the word at offset 4 of the data it points to goes to
            // 33715344, and the word at offset 4 of the second result's data goes to 33715348.
            ctx.R1 = Loads.Word(ctx.R4, 1611751441u);
            ctx.R1 = Loads.Word(ctx.R1 + 4u, 1749051456u);
            Memory.Write32(ctx.R2, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 1227835695u);
            Memory.Write32(ctx.R2 + 4u, ctx.R0);
            ctx.R1 = 33730600u;
            ctx.R0 = 11u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 12u;
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            // Loop setup: R0 starts 4 bytes and R2 70 bytes into the record block at 33715056, R3
            // and R4 hold zero, and R1 = 3 gives four passes.
            ctx.R0 = 33715056u;
            ctx.R4 = 0u;
            ctx.R3 = 0u;
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 70u;
            ctx.R0 = ctx.R0 + 4u;
            ctx.R1 = 3u;

            // Reset the text windows.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each pass clears the halfwords at offsets 4 and 8 and the byte at offset 70 of
                // one 72-byte record, then steps both pointers by 72, covering the 288 bytes from
                // 33715056.
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R3);
                Memory.Write8(ctx.R2, (byte)ctx.R4);
                ctx.R2 = ctx.R2 + 72u;
                ctx.R0 = ctx.R0 + 72u;
                ctx.R1 = ctx.R1 - 1u;
                if (CountdownFinished(ctx, ctx.R1)) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 7, 6, 1, 5);
            ctx.R1 = 33715352u;
            ctx.R0 = 0u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R3 = 0u;
            ctx.R0 = 33730612u;
            // R9 and R10 keep 33730612 and 33730608 across the tile loops for the stores that
            // follow them.
            ctx.R9 = ctx.R0;
            ctx.R1 = 33730608u;
            ctx.R10 = ctx.R1;
            ctx.R7 = 33730616u;
            ctx.R2 = 62073u;
            ctx.R8 = ctx.R2;
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 4;
            // R6 and R12 point 2048 bytes (128 << 4) past R7 = 33730616, giving a second area; R8
            // = 62073 and R4 = 62074 are the fill values, and R5 is zero.
            ctx.R6 = ctx.R7 + ctx.R0;
            ctx.R4 = 62074u;
            ctx.R5 = 0u;
            ctx.R12 = ctx.R6;

            // Fill the tile rows.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each row is 64 bytes (32 halfwords) at offset R3 << 6: the first area gets 62073
                // in its first halfword and the second gets 62074, then R0 and R2 step on to the
                // row's second halfword.
                ctx.R0 = ctx.R3 << 6;
                ctx.R2 = ctx.R0 + ctx.R7;
                ctx.R1 = ctx.R8;
                Memory.Write16(ctx.R2, (ushort)ctx.R1);
                ctx.R1 = ctx.R0 + ctx.R6;
                Memory.Write16(ctx.R1, (ushort)ctx.R4);
                ctx.R3 = ctx.R3 + 1u;
                ctx.R0 = ctx.R0 + ctx.R12;
                ctx.R0 = ctx.R0 + 2u;
                ctx.R2 = ctx.R2 + 2u;
                // R1 = 30 gives 31 inner passes, filling the remaining 31 halfwords with 0 in the
                // first area and 62074 in the second.
                ctx.R1 = 30u;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Memory.Write16(ctx.R2, (ushort)ctx.R5);
                    Memory.Write16(ctx.R0, (ushort)ctx.R4);
                    ctx.R0 = ctx.R0 + 2u;
                    ctx.R2 = ctx.R2 + 2u;
                    ctx.R1 = ctx.R1 - 1u;
                    if (CountdownFinished(ctx, ctx.R1)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint row = ctx.R3;
                uint rowDifference = row - 19u;
                ctx.N = (int)rowDifference < 0;
                ctx.Z = rowDifference == 0u;
                ctx.C = row >= 19u;
                ctx.V = (int)((row ^ 19u) & (row ^ rowDifference)) < 0;
                // Signed greater-than against 19, tested after the increment: rows 0 to 19 are
                // filled and the loop ends when R3 reaches 20, so each area receives 1280 bytes.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 7, 4, 7, 2);
            ctx.R1 = 0u;
            ctx.R0 = 1u;
            ctx.R2 = ctx.R9;
            // Sets the byte at 33730612 to 1 and the word at 33730608 to 2290649224 (0x88888888,
            // the mask SetCharacterMask builds for nibble 8), then zeroes the word at 33796216 and
            // the byte at 33715365.
            Memory.Write8(ctx.R2, (byte)ctx.R0);
            ctx.R0 = 2290649224u;
            ctx.R2 = ctx.R10;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R0 = 33796216u;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = 33715365u;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R0 = 1u;
            ctx.R1 = 33730592u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 20u;
            ctx.R2 = 33730596u;
            Memory.Write32(ctx.R2, ctx.R0);
            // Passes mode 0, which UpdateFadeInTile treats like 2: it stores the 0 at 33715376,
            // calls sub_800CDA8 with 2 and copies the table at 134973380.
            uint fadeMode = 0u;
            ctx.N = (int)fadeMode < 0;
            ctx.Z = fadeMode == 0u;
            ctx.R0 = fadeMode;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134243047u;
            Funcs.UpdateFadeInTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134243046u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // Restore r8-r10.
            uint savedHigh = ctx.R13;
            // Pops the three high-register words into r3-r5 and moves them to r8-r10, mirroring
            // the save.
            ctx.R3 = Memory.Read32(savedHigh, 1184974497u);
            ctx.R4 = Memory.Read32(savedHigh + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(savedHigh + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedHigh, 3);
            ctx.R13 = savedHigh + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // Restore r4-r7.
            uint savedLow = ctx.R13;
            ctx.R4 = Memory.Read32(savedLow, 1191200512u);
            ctx.R5 = Memory.Read32(savedLow + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(savedLow + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(savedLow + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedLow, 4);
            ctx.R13 = savedLow + 16u;

            uint savedReturn = ctx.R13;
            // Pops the saved link value into R0 as the return target.
            ctx.R0 = Memory.Read32(savedReturn, 1957459116u);
            ctx.R13 = savedReturn + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            uint targetAddress = target & ~1u;
            // If the popped target matches the entry link value, the method simply returns. A
            // different target inside the 294 bytes from 134242842, which hold this method's
            // resume points, raises a jump error, and any other target goes through IndirectJump.
            if (targetAddress != returnAddress) {
                if (targetAddress - 134242842u < 294u) {
                    throw Recomp.JumpError("LoadCharmaps", 134243058u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
