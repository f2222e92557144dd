/*
 * Copies a 24-row by 32-entry block of tile entries into a destination tilemap from a grid of
 * 3x3-tile chunks, wrapping around the chunk grid both horizontally and vertically. A context
 * object passed in R0 supplies the chunk grid (64 entries per grid row), the chunk tile table, the
 * destination base, the starting chunk row and column, the wrap limits, and a value whose
 * remainder mod 3 picks the tile column to start at inside the first chunk. Each of 8 chunk rows
 * fills three destination row pointers kept on the stack, left to right: a partial leading chunk,
 * ten full chunks, then a partial trailing chunk, so every tile row gets exactly 32 entries.
 * Cycles are charged to Scheduler throughout, and due events are handled at each loop head.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects the context object in R0 and the return address in R14. R4–R10 and R13 are saved
        /// in the prologue and restored before returning, while R0–R3 and R12 are clobbered.
        /// </summary>
        public static void RenderChunksToBgTilemapWrapAround_3x3(RecompContext ctx) {
            // Runs pending scheduler events once the cycle count has reached NextEvent. It is
            // called at every loop head so that long copies cannot hold events back.
            void PollEvents() {
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }

            // Sets N, Z and V as a subtraction would and leaves C untouched. Callers test Z || N
            // != V for signed less-or-equal, or !Z && N == V for signed greater.
            void CompareSigned(uint left, uint right) {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // Returns true once the counter has gone negative. Loops that start the counter at 2
            // and decrement it after each pass therefore run three times (2, 1, 0) and exit at -1.
            bool CounterBelowZero(uint counter) {
                ctx.N = (int)counter < 0;
                ctx.V = false;
                return ctx.N != ctx.V;
            }

            // The low bit is cleared so that the comparison at exit ignores the instruction-set
            // bit of the popped target.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            PollEvents();

            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            // Five words go below the old stack pointer, and the sequential-access discount for
            // the burst is credited back to Scheduler.Cycles.
            uint saveBase = stackTop - 20u;
            Memory.Write32(saveBase, ctx.R4);
            Memory.Write32(saveBase + 4u, ctx.R5);
            Memory.Write32(saveBase + 8u, ctx.R6);
            Memory.Write32(saveBase + 12u, ctx.R7);
            Memory.Write32(saveBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 5);
            ctx.R13 = stackTop - 20u;
            // R8–R10 are copied into R5–R7 so they can be saved by the second push and restored in
            // reverse order at the end.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            stackTop = ctx.R13;
            saveBase = stackTop - 12u;
            Memory.Write32(saveBase, ctx.R5);
            Memory.Write32(saveBase + 4u, ctx.R6);
            Memory.Write32(saveBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 3);
            ctx.R13 = stackTop - 12u;
            // sub sp, #0x20
            ctx.R13 = ctx.R13 - 32u;
            // R8 keeps the context pointer for the whole method, because R0 is consumed by the
            // division call.
            ctx.R8 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0 + 56u, 4027379724u);
            ctx.N = false;
            ctx.Z = false;
            // R1 = 3 is the divisor, and __modsi3 leaves the remainder of the word at +56 in R0.
            ctx.R1 = 3u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set before the call so the callee's return lands here.
            ctx.R14 = 0x080A41DBu;
            Funcs.__modsi3(ctx);
            // If the call left the runtime unwinding, execution continues only when the runtime
            // accepts this point as a resume address; otherwise the method returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A41DAu)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 3, 8, 0, 5);
            // The phase is saved at sp+12. A phase of 0 means the row starts on a chunk boundary.
            Memory.Write32(ctx.R13 + 12u, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R2 = Loads.Word(ctx.R0 + 68u, 1178682945u);
            // R4 = word at +32 + (row * 64 + column) * 2, taking the row from +68 and the column
            // from +64. For example, row 2, column 5 gives (128 + 5) * 2 = 266 bytes in.
            ctx.R0 = ctx.R2 << 6;
            ctx.R1 = ctx.R8;
            ctx.R3 = Loads.Word(ctx.R1 + 64u, 4194368u);
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = Loads.Word(ctx.R1 + 32u, 536879104u);
            ctx.R4 = ctx.R1 + ctx.R0;
            ctx.R0 = 0u;
            // The destination offset is counted in entries and starts at 0.
            Memory.Write32(ctx.R13 + 16u, ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R1 + 12u, 1182942850u);
            ctx.R0 = ctx.R0 - ctx.R2;
            // R10 holds the chunk rows left before the vertical wrap: the word at +12 minus the
            // starting row.
            ctx.R10 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1 + 8u, 2416283653u);
            ctx.R0 = ctx.R0 - ctx.R3;
            // The columns left before the horizontal wrap are the word at +8 minus the starting
            // column. This value is reloaded into R5 at the start of every chunk row.
            Memory.Write32(ctx.R13 + 20u, ctx.R0);
            // R2 counts completed chunk rows.
            ctx.R2 = 0u;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                PollEvents();
                ctx.R5 = Loads.Word(ctx.R13 + 20u, 721431296u);
                ctx.R3 = ctx.R10;
                CompareSigned(ctx.R3, 0u);
                // When the rows-left count is zero or negative, the source restarts at chunk row 0
                // with the same starting column, and the counter is reloaded from +12 without
                // being decremented. Otherwise the counter drops by one.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 0, 3);
                    ctx.R1 = ctx.R8;
                    ctx.R1 = Loads.Word(ctx.R1 + 12u, 1178814019u);
                    ctx.R10 = ctx.R1;
                    ctx.R3 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R3 + 64u, 1780050457u);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = Loads.Word(ctx.R3 + 32u, 472259622u);
                    ctx.R4 = ctx.R1 + ctx.R0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R10 = ctx.R10 + ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 4, 2, 2);
                ctx.R6 = ctx.R4;
                ctx.R0 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R0 + 40u, 1774414275u);
                // R7 is the first chunk id of this row. It is used only when a partial leading
                // chunk is copied.
                ctx.R7 = Loads.Halfword(ctx.R4, 1184450201u);
                ctx.R3 = Loads.Word(ctx.R0 + 28u, 480255136u);
                // R9 is the chunk tile table. The entry for chunk id n starts at R9 + n * 18,
                // which is 9 halfwords.
                ctx.R9 = ctx.R3;
                ctx.R0 = ctx.R4 + 2u;
                ctx.R12 = ctx.R0;
                // The next source row starts 128 bytes (64 entries) further on and is parked at
                // sp+24 until the row is done.
                ctx.R4 = ctx.R4 + 128u;
                Memory.Write32(ctx.R13 + 24u, ctx.R4);
                ctx.R2 = ctx.R2 + 1u;
                Memory.Write32(ctx.R13 + 28u, ctx.R2);
                ctx.R2 = ctx.R13;
                ctx.R3 = Loads.Word(ctx.R13 + 16u, 406853696u);
                // Destination address = word at +40 + offset * 2.
                ctx.R0 = ctx.R3 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = 2u;
                // Stores three destination row pointers at sp+0, +4 and +8, each 64 bytes (32
                // entries) apart. The offset advances by 32 per pass, so after this loop it is 96
                // past, where the next chunk row's output begins.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 0, 1);
                    PollEvents();
                    uint rowSlot = ctx.R2;
                    Memory.Write32(rowSlot, ctx.R0);
                    ctx.R2 = rowSlot + 4u;
                    ctx.R0 = ctx.R0 + 64u;
                    ctx.R4 = Loads.Word(ctx.R13 + 16u, 2483328004u);
                    ctx.R4 = ctx.R4 + 32u;
                    Memory.Write32(ctx.R13 + 16u, ctx.R4);
                    ctx.R3 = ctx.R3 - 1u;
                    if (CounterBelowZero(ctx.R3)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 12u, 3492532267u);
                // With phase 0 the leading partial copy is skipped, and the middle loop reads the
                // first chunk fully from R6 = R4.
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    // n * 18 is formed as ((n << 3) + n) << 1. For example, id 5 gives (40 + 5) *
                    // 2 = 90.
                    ctx.R0 = ctx.R7 << 3;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    // R6 moves past the leading chunk so the middle loop does not read it again.
                    ctx.R6 = ctx.R12;
                    ctx.R3 = Loads.Word(ctx.R13 + 12u, 3507474703u);
                    // Phase 1 copies tile columns 1 and 2 of the chunk, starting 2 bytes in. Any
                    // other nonzero phase copies only column 2, starting 4 bytes in.
                    ctx.Z = ctx.R3 - 1u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                            PollEvents();
                            ctx.R0 = Loads.Word(ctx.R4, 2147581953u);
                            ctx.R1 = Loads.Halfword(ctx.R2, 805449730u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = ctx.R0 + 2u;
                            ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 805449730u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = ctx.R0 + 2u;
                            uint rowSlot = ctx.R4;
                            // The advanced row pointer is written back so the next chunk continues
                            // right after these entries.
                            Memory.Write32(rowSlot, ctx.R0);
                            ctx.R4 = rowSlot + 4u;
                            // Six bytes is one 3-entry tile row inside a chunk entry.
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            if (CounterBelowZero(ctx.R3)) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 4u;
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                            PollEvents();
                            ctx.R1 = Loads.Word(ctx.R4, 2148040712u);
                            ctx.R0 = Loads.Halfword(ctx.R2, 822227202u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R1 = ctx.R1 + 2u;
                            uint rowSlot = ctx.R4;
                            Memory.Write32(rowSlot, ctx.R1);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            if (CounterBelowZero(ctx.R3)) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The leading chunk counts against the columns left. At zero or below, the
                    // count reloads from +8 and R6 moves back by that many entries. For example,
                    // with +8 = 20, R6 at column 20 moves back 40 bytes to column 0.
                    ctx.R5 = ctx.R5 - 1u;
                    CompareSigned(ctx.R5, 0u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = ctx.R8;
                        ctx.R5 = Loads.Word(ctx.R4 + 8u, 439753270u);
                        ctx.R0 = ctx.R5 << 1;
                        ctx.R6 = ctx.R6 - ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0u;
                // Copies ten full chunks: R7 counts 1 to 10, and the loop exits when it exceeds 9.
                // This gives 30 entries per tile row.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 0, 1, 0, 1);
                    PollEvents();
                    ctx.R1 = Loads.Halfword(ctx.R6, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.R6 = ctx.R6 + 2u;
                    ctx.R5 = ctx.R5 - 1u;
                    ctx.R7 = ctx.R3 + 1u;
                    ctx.R4 = ctx.R13;
                    ctx.R3 = 2u;
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 4, 4, 3);
                        PollEvents();
                        ctx.R1 = Loads.Word(ctx.R4, 2148040712u);
                        // Each pass copies the three entries of one tile row and advances that
                        // row's destination pointer by 6 bytes.
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R1 = ctx.R1 + 2u;
                        uint rowSlot = ctx.R4;
                        Memory.Write32(rowSlot, ctx.R1);
                        ctx.R4 = rowSlot + 4u;
                        ctx.R3 = ctx.R3 - 1u;
                        if (CounterBelowZero(ctx.R3)) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Applies the same horizontal wrap check after every full chunk, so a row can
                    // wrap more than once when the wrap width is small.
                    CompareSigned(ctx.R5, 0u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R3 = ctx.R8;
                        ctx.R5 = Loads.Word(ctx.R3 + 8u, 439753270u);
                        ctx.R0 = ctx.R5 << 1;
                        ctx.R6 = ctx.R6 - ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R7;
                    CompareSigned(ctx.R3, 9u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Adds the trailing partial chunk so each row totals 32 entries. Phase 1 needs
                // none (2 + 30). Phase 0 takes two columns (30 + 2). Any other phase takes one
                // column (1 + 30 + 1).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R4 = Loads.Word(ctx.R13 + 12u, 3491549212u);
                ctx.Z = ctx.R4 - 1u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R6, 406853696u);
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R9;
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.Z = ctx.R4 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 1, 4, 1);
                            PollEvents();
                            uint rowSlot = ctx.R4;
                            // The row pointers are read but not stored back, because this is the
                            // last write for these tile rows.
                            ctx.R0 = Memory.Read32(rowSlot, 2147581953u);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R1 = Loads.Halfword(ctx.R2, 2287044689u);
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 839266822u);
                            Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            if (CounterBelowZero(ctx.R3)) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R13;
                        ctx.R3 = 2u;
                        while (true) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
                            PollEvents();
                            uint rowSlot = ctx.R4;
                            ctx.R1 = Memory.Read32(rowSlot, 2148040712u);
                            ctx.R4 = rowSlot + 4u;
                            ctx.R0 = Loads.Halfword(ctx.R2, 839266822u);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            ctx.R2 = ctx.R2 + 6u;
                            ctx.R3 = ctx.R3 - 1u;
                            if (CounterBelowZero(ctx.R3)) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R4 becomes the next source row start, and the chunk row count is reloaded for
                // the exit test.
                ctx.R4 = Loads.Word(ctx.R13 + 24u, 705112583u);
                ctx.R2 = Loads.Word(ctx.R13 + 28u, 3691043840u);
                // Stops after 8 chunk rows, when the count becomes 8, which is 24 tile rows or 768
                // destination entries.
                CompareSigned(ctx.R2, 7u);
                // ctx.C gets the unsigned carry of this same compare, since CompareSigned leaves C
                // untouched.
                ctx.C = ctx.R2 >= 7u;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, #0x20
            ctx.R13 = ctx.R13 + 32u;
            // pop {r3, r4, r5}
            uint restoreBase = ctx.R13;
            // The saved R8–R10 values come back through R3–R5 and are moved up, mirroring the
            // prologue.
            ctx.R3 = Memory.Read32(restoreBase, 1184974497u);
            ctx.R4 = Memory.Read32(restoreBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(restoreBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 3);
            ctx.R13 = restoreBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            restoreBase = ctx.R13;
            // R4–R7 are restored from the first push, leaving only the saved return address on the
            // stack.
            ctx.R4 = Memory.Read32(restoreBase, 1191200512u);
            ctx.R5 = Memory.Read32(restoreBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(restoreBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(restoreBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 16u;
            // pop {r0}
            restoreBase = ctx.R13;
            ctx.R0 = Memory.Read32(restoreBase, 3052451312u);
            ctx.R13 = restoreBase + 4u;
            // bx r0
            uint target = ctx.R0;
            // Branch cycles depend on the target and on whether its low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address is a plain return. Targets inside the
            // checked address range raise JumpError, and any other target is passed to
            // IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction wraps for addresses below the range start, so those
                // addresses fail the < 402 test too.
                if ((target & 0xFFFFFFFEu) - 0x080A41C6u < 402u) {
                    throw Recomp.JumpError("RenderChunksToBgTilemapWrapAround_3x3", 0x080A4356u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
