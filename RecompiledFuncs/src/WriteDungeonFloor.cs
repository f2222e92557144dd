/*
 * Serializes a dungeon floor by handing successive fields of an in-memory floor structure to
 * writer helpers, emulating a Thumb routine on the shared RecompContext registers and the emulated
 * Memory. The fields are all reached from a word loaded through the fixed address in R4, plus
 * growing offsets: a header of flags, bytes and signed halfwords, a 32 by 56 tile grid, ten tile
 * positions, two shop positions, an 8 by 8 tile grid with one byte per tile, and the weather. Each
 * helper call receives the caller's first argument again in R0. After each call, a check lets an
 * unwinding call stop the routine. Every step adds estimated cycles to Scheduler.Cycles, and the
 * loops service pending events.
 */
using RecompContext = LibRecomp.RecompContext;
using Recomp = LibRecomp.Recomp;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    
    
    public static partial class Original {
        /// <summary>
        /// Follows the ARM calling convention on ctx: R0 is the input, R4–R10 are saved on the
        /// emulated stack and restored before returning, and control leaves through the saved link
        /// value.
        /// </summary>
        public static void WriteDungeonFloor(RecompContext ctx) {
            // Clears the Thumb bit so that the final branch target can be compared with the
            // caller's return point.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles are charged before the work they stand for; once the running count reaches
            // NextEvent, pending scheduler events run before the routine continues.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            // Builds a 20-byte frame below the stack pointer, with the lowest address holding R4
            // and the highest holding the link value.
            uint frame = stackTop - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // SequentialSaving is subtracted from a store burst of the given number of words, so
            // consecutive stores cost less than separate ones.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20u;
            // Thumb push only takes low registers, so R8–R10 are first copied into R5–R7 and
            // pushed as a second 12-byte frame.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // push {r5, r6, r7}
            stackTop = ctx.R13;
            frame = stackTop - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stackTop - 12u;

            // R7 keeps the caller's first argument for the whole routine, because R0 is
            // overwritten by every call. The code reloads R0 from R7 before each call, so it
            // relies on R7 surviving each callee.
            ctx.R7 = CopyWithFlags(ctx, ctx.R0);
            ctx.R1 = 135295456u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus one, with the low bit marking Thumb state.
            // TryResumeAt takes the even address.
            ctx.R14 = 134747239u;
            Funcs.WriteBlame(ctx);
            // If the callee is unwinding and resuming is not possible at this point, the routine
            // returns at once, leaving the stack frames in place.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747238u)) {
                return;
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
            // This fixed address stays in R4 through the header, and the same word is loaded from
            // it with several different second arguments.
            ctx.R4 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14856u;
            // Header fields sit at consecutive offsets: bytes at 14856–14861, then signed
            // halfwords at 14862, 14864, 14866, 14868 and 14870. They end exactly where the tile
            // grid begins, at 14872.
            ctx.R0 = ctx.R0 + ctx.R1;
            // The byte is passed in R1 as the value to write, and R0 is set to the first argument
            // just below, matching the two-argument call shape used throughout.
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747255u;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747254u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            // The loads alternate between two second arguments for the same base register while
            // the offsets keep rising by one.
            ctx.R0 = Loads.Word(ctx.R4, 411048064u);
            ctx.R2 = 14857u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747269u;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747268u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14858u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747283u;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747282u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 411048064u);
            ctx.R2 = 14859u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747297u;
            Funcs.WriteBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747296u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14860u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747311u;
            // Offsets 14860 and 14861 go through WriteU8 instead of WriteBool8, and the value is
            // still read as a single byte.
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747310u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 411048064u);
            ctx.R2 = 14861u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747325u;
            Funcs.WriteU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747324u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14862u;
            ctx.R0 = ctx.R0 + ctx.R1;
            // R2 is zero, so the halfword is read at exactly base plus the offset computed above.
            ctx.R2 = 0u;
            // The halfword is sign-extended into R1 before WriteS16 receives it.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747341u;
            Funcs.WriteS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747340u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14864u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747357u;
            Funcs.WriteS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747356u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14866u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747373u;
            Funcs.WriteS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747372u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14868u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747389u;
            Funcs.WriteS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747388u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = Loads.Word(ctx.R4, 406853696u);
            ctx.R1 = 14870u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4026658817u);
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747405u;
            Funcs.WriteS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747404u)) {
                return;
            }

            // Tile grid: 32 rows of 56 tiles
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R1 is the row index of the large grid, and R9 keeps the base address because R4 is
            // reused as the column counter.
            ctx.R1 = 0u;
            ctx.R9 = ctx.R4;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // These shifts and adds compute 1344 × row: 4r, 5r, 20r, 21r, 1344r. 1344 is 56
                // tiles of 24 bytes, so for row 2 the row starts at 14872 + 2688 = 17560.
                ctx.R0 = ctx.R1 << 2;
                ctx.R2 = ctx.R1 + 1u;
                // R8 keeps row + 1 across the inner calls, because R1 is overwritten as the
                // argument.
                ctx.R8 = ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = 14872u;
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R5 = 0u;
                // The counter starts at 55 and is decremented after each tile. The loop exits only
                // once it goes negative, so it makes 56 calls, with R5 stepping 0, 24, …, 1320.
                ctx.R4 = 55u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R2, 424221001u);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    // Tile address = base word + 14872 + 1344 × row + 24 × column. For example,
                    // row 1 and column 2 give 14872 + 1344 + 48 = 16264.
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R0 = CopyWithFlags(ctx, ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134747445u;
                    Funcs.WriteTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747444u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 24u;
                    ctx.R4 = ctx.R4 - 1u;
                    // The signed less-than test (N ≠ V) breaks when R4 is below zero, which
                    // happens after the call made with R4 equal to 0 has finished.
                    CompareNV(ctx, ctx.R4, 0u);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                // The signed greater-than test (Z clear and N = V) on row + 1 stops after row 31,
                // giving 32 rows. The grid then spans 14872 + 32 × 1344 = 57880, which is the next
                // offset used.
                CompareNZV(ctx, ctx.R1, 31u);
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // R4 served as the column counter, so the fixed address is loaded into it again before
            // the position fields.
            ctx.R4 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R4, 403249161u);
            // Positions follow the grid at 57880 and 57884, then eight more in the loop below.
            ctx.R0 = 57880u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747473u;
            Funcs.WriteTilePos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747472u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 57884u;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747485u;
            Funcs.WriteTilePos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747484u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R6 = 57888u;
            // R5 counts down from 7 and the loop breaks only when it turns negative, so there are
            // 8 calls at offsets 57888 through 57916 in steps of 4. The next field starts at
            // 57920.
            ctx.R5 = 7u;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Loads.Word(ctx.R4, 473439288u);
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R0 = CopyWithFlags(ctx, ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134747499u;
                Funcs.WriteTilePos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747498u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 4u;
                ctx.R5 = ctx.R5 - 1u;
                // This uses the same signed less-than exit as the large grid's inner loop.
                CompareNV(ctx, ctx.R5, 0u);
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // R4 still held the fixed address here, since the position loop used R5 and R6, but it
            // is set again before the shop positions at 57920 and 57936.
            ctx.R4 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R4, 403249161u);
            ctx.R0 = 57920u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747521u;
            Funcs.WriteDungeonkecleonShopPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747520u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 57936u;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747533u;
            Funcs.WriteDungeonkecleonShopPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747532u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 403249161u);
            ctx.R0 = 57952u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747545u;
            // Offset 57952 is handled here. Weather, at 57956, is written only after the small
            // grid.
            Funcs.WriteDungeonUnkE260(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747544u)) {
                return;
            }

            // 8 rows of 8 tiles, each followed by a byte
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 0u;
            // R10 holds the base address for the small grid, because R9 is used for 8 × row and R4
            // is used as the column counter.
            ctx.R10 = ctx.R4;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 0u;
                ctx.R2 = ctx.R1 + 1u;
                ctx.R8 = ctx.R2;
                // These steps compute 192 × row (2r, 3r, then shift by 6) and 8 × row. Here 192 is
                // 8 tiles of 24 bytes, and 8 is the byte-array row length.
                ctx.R0 = ctx.R1 << 1;
                ctx.R2 = ctx.R1 << 3;
                ctx.R9 = ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = 57980u;
                // For row 2, tiles start at 57980 + 384 = 58364. The 8 × 8 tile block ends at
                // 57980 + 1536 = 59516, where the byte array begins.
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R5 = 0u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R10;
                    ctx.R1 = Loads.Word(ctx.R2, 424221001u);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R0 = CopyWithFlags(ctx, ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134747585u;
                    Funcs.WriteTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747584u)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    ctx.R1 = ctx.R10;
                    // The base is reloaded because WriteTile has overwritten R0–R2. R10 survives
                    // the call.
                    ctx.R0 = Loads.Word(ctx.R1, 413210785u);
                    ctx.R2 = ctx.R9;
                    ctx.R1 = ctx.R4 + ctx.R2;
                    ctx.R2 = 59516u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // Byte address = base word + 59516 + 8 × row + column. For example, row 2 and
                    // column 3 give 59516 + 16 + 3 = 59535.
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
                    ctx.R0 = CopyWithFlags(ctx, ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134747607u;
                    Funcs.WriteU8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747606u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 24u;
                    ctx.R4 = ctx.R4 + 1u;
                    // The column counts up from 0, and the loop breaks once the incremented value
                    // is greater than 7. Each row therefore writes 8 tile/byte pairs.
                    CompareNZV(ctx, ctx.R4, 7u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                // Row + 1 is tested the same way, so rows 0–7 are written.
                CompareNZV(ctx, ctx.R1, 7u);
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // The fixed address is reloaded through R0 because R4 was the column counter. Weather
            // is read from offset 57956.
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0, 403249161u);
            ctx.R0 = 57956u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = CopyWithFlags(ctx, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134747635u;
            Funcs.WriteWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134747634u)) {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // pop {r3, r4, r5}
            stackTop = ctx.R13;
            // The second push is undone first. R3–R5 act as scratch for the saved R8–R10, because
            // Thumb pop only fills low registers, which leaves R3 changed on return.
            ctx.R3 = Memory.Read32(stackTop, 1184974497u);
            ctx.R4 = Memory.Read32(stackTop + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stackTop + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
            ctx.R13 = stackTop + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            stackTop = ctx.R13;
            // The saved R4–R7 come next, from the first frame in the order they were stored.
            ctx.R4 = Memory.Read32(stackTop, 1191200512u);
            ctx.R5 = Memory.Read32(stackTop + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(stackTop + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(stackTop + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
            ctx.R13 = stackTop + 16u;

            // pop {r0}
            stackTop = ctx.R13;
            // The saved link value is popped into R0 and used as the branch target. R0 therefore
            // does not keep any value from the last call.
            ctx.R0 = Memory.Read32(stackTop, 1910534624u);
            ctx.R13 = stackTop + 4u;

            // bx r0
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // When the target equals the caller's return point, the method simply returns to its
            // C# caller.
            if ((branchTarget & ~1u) != returnAddress) {
                // A different target inside the 518 bytes starting at 134747222 falls in the range
                // that holds all of this routine's resume addresses. That range cannot be jumped
                // into, so it raises an error.
                if ((branchTarget & ~1u) - 134747222u < 518u) {
                    throw Recomp.JumpError("WriteDungeonFloor", 134747646u, branchTarget);
                }
                // Any other target goes through IndirectJump, with ctx passed as it is after the
                // restores.
                Recomp.IndirectJump(ctx, branchTarget);
            }

            // Sets N and Z from the value, clears C and V, and returns the value unchanged. It is
            // used wherever a register is copied into R0 or R7.
            static uint CopyWithFlags(RecompContext context, uint value) {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                context.C = false;
                context.V = false;
                return value;
            }

            // Sets only N and V from lhs − rhs. Callers test N ≠ V, which is true exactly when lhs
            // < rhs as signed 32-bit values, so 0 − 1 gives N set and V clear.
            static void CompareNV(RecompContext context, uint lhs, uint rhs) {
                uint result = lhs - rhs;
                context.N = (int)result < 0;
                context.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }

            // Adds Z to the same subtraction, so that Z clear with N = V means signed lhs > rhs.
            // With rhs 7, this is true for 8 and false for 7.
            static void CompareNZV(RecompContext context, uint lhs, uint rhs) {
                uint result = lhs - rhs;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
        }
        
        
    }
}
