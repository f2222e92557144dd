/*
 * Walks a rectangle of tiles on an emulated ARM register context. R0 points to a block whose
 * signed halfwords at offsets 0, 2, 4 and 6 (h0, h2, h4 and h6 below) give its bounds, and the low
 * byte of R1 becomes a flag kept in R8. Four edge passes step by 2 along the row at h2 - 1, the
 * column at h4, the row at h6 and the column at h0 - 1. Each pass reads a tile with GetTile and
 * calls GenerateMazeLine wherever the tile's low two bits are not 1. An interior grid pass then
 * acts only where those bits are 1: it rewrites the tile to the left through GetTileMut and calls
 * GenerateMazeLine from that cell. Every GenerateMazeLine call receives the same six trailing
 * arguments, and cycles are charged to AGBModern.Scheduler throughout, with events handled at each
 * loop head.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs arrive in ctx.R0 (bounds block) and ctx.R1 (flag byte), and ctx.R13 is the
        /// emulated stack. R4 through R10 are saved on entry and restored on the normal exit path,
        /// while R0 to R3 are left changed.
        /// </summary>
        public static void GenerateMaze(RecompContext ctx) {
            // The link value with bit 0 (the Thumb state bit) cleared; at exit it is compared with
            // the popped target to decide whether an ordinary C# return is enough.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            uint stack, address, left, right, result;

            // Cycles for the entry instructions are charged before anything runs, and pending
            // scheduler events are handled once the count reaches NextEvent.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 8, 0, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // push {r4, r5, r6, r7, lr}
            stack = ctx.R13;
            // Five words go below the current stack pointer, lowest address first: R4 at stack -
            // 20 up to R14 at stack - 4. The epilogue reads them back in the same order.
            address = stack - 20u;
            AGBModern.Memory.Write32(address, ctx.R4);
            AGBModern.Memory.Write32(address + 4u, ctx.R5);
            AGBModern.Memory.Write32(address + 8u, ctx.R6);
            AGBModern.Memory.Write32(address + 12u, ctx.R7);
            AGBModern.Memory.Write32(address + 16u, ctx.R14);
            // Cycles are reduced by what SequentialSaving returns for a five-word run starting at
            // this address.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 5);
            ctx.R13 = stack - 20u;

            // push {r8, r9, r10}
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13;
            address = stack - 12u;
            AGBModern.Memory.Write32(address, ctx.R5);
            AGBModern.Memory.Write32(address + 4u, ctx.R6);
            AGBModern.Memory.Write32(address + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            ctx.R13 = stack - 12u;
            // Reserves 16 bytes for the four outgoing stack arguments, written at R13 through R13
            // + 12 before each GenerateMazeLine call and released before the pops.
            ctx.R13 = ctx.R13 - 16u;

            // R4 = R0 + 0 becomes the base for every later halfword load of h0 to h6. Only V is
            // updated here, and it comes out false because left equals result.
            left = ctx.R0;
            right = 0u;
            result = left + right;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R4 = result;

            // Keeps only the low byte of R1: 511 (0x1FF) becomes 0xFF000000 after the left shift
            // and 255 after the right shift. C reads bit 23 of the shifted value, which the left
            // shift has always cleared, so C ends false.
            ctx.R1 = ctx.R1 << 24;
            result = ctx.R1 >> 24;
            ctx.C = (ctx.R1 & 0x800000u) != 0u;
            ctx.R1 = result;
            // R8 holds this byte for the whole run; it picks the rewrite in the interior pass and
            // is the third stack argument of every GenerateMazeLine call.
            ctx.R8 = ctx.R1;

            // Stores the byte 1 at a fixed address and at offset 16 of the bounds block; neither
            // location is read again in this method.
            ctx.R1 = 33747372u;
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R4 + 16u, (byte)ctx.R0);

            ctx.R1 = 0u;
            // First GetTile call with R0 = h0 and R1 = h2. The move of 2 into R2 leaves N and Z
            // both false.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            result = 2u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.R2 = result;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4183161173u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and the resume check uses the
            // same value with bit 0 cleared. If the callee leaves Recomp unwinding and TryResumeAt
            // refuses this site, the method returns at once, without restoring registers or the
            // stack.
            ctx.R14 = 134541987u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134541986u)) {
                return;
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // GetTile's result in R0 is used as a pointer. The byte at offset 9 of the tile at
            // (h0, h2) goes to R9 and becomes the last stack argument of every GenerateMazeLine
            // call.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9u, 620766464u);
            ctx.R9 = ctx.R0;
            ctx.R5 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 3760250912u);
            // Pass 1 cursor R6 starts at h0 + 1.
            ctx.R6 = ctx.R0 + 1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // First pass along one edge
            while (true) {
                // The limit is re-read from memory each iteration as h4 - 1. The signed test exits
                // once R6 >= limit, which is when N equals V after the subtraction. For example,
                // h0 = 0 and h4 = 10 visit R6 = 1, 3, 5 and 7, and 9 exits.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116095110u);
                ctx.R0 = ctx.R0 - 1u;
                left = ctx.R6;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Scheduler events are checked once per iteration, so long edges still let
                // scheduled events run between tiles.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Reads the tile at (R6, h2 - 1), the row just before h2.
                ctx.R2 = 2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 472914992u);
                ctx.R1 = ctx.R1 - 1u;
                left = ctx.R6;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134542017u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542016u)) {
                    return;
                }

                // The tile's first halfword is masked with 3, and Z is set only when the result is
                // 1. A halfword of 0x0005 gives 1 and skips the call, while 0x0006 gives 2 and
                // runs GenerateMazeLine.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 3u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Builds the arguments shared by all GenerateMazeLine sites: R2 = h0, R3 = h2,
                    // and stack words h4, h6, R8 and R9. Only R0 and R1, the tile coordinate, vary
                    // between sites; here they are R6 and h2 - 1.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 6, 2, 4);
                    ctx.R5 = 2u;
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 536879104u);
                    ctx.R1 = ctx.R3 - 1u;
                    ctx.R0 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1600151392u);
                    ctx.R5 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 621159686u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R5 = 6u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1178617408u);
                    AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R0 = ctx.R8;
                    AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                    ctx.R5 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R5);
                    left = ctx.R6;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134542063u;
                    Funcs.GenerateMazeLine(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542062u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Steps by 2, so only every other column along the edge is visited.
                ctx.R6 = ctx.R6 + 2u;
            }

            // Pass 2 cursor R5 starts at h2 + 1. R0 gets h6, which the loop head decrements into
            // the limit h6 - 1.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 637937158u);
            ctx.R5 = ctx.R0 + 1u;
            ctx.R6 = 6u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 553918724u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Second pass along the next edge
            while (true) {
                // R0 must hold h6 on entry to each iteration, which is why the loop tail reloads
                // it instead of reusing whatever the calls left in R0. Exit happens when R5 >= h6
                // - 1 (signed).
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 - 1u;
                left = ctx.R5;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Reads the tile at (h4, R5), the column at h4 itself rather than h4 - 1.
                ctx.R1 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4160419834u);
                left = ctx.R5;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134542097u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542096u)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 3u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Same shared arguments, with R0 = h4 kept as the column argument after also
                    // being stored as the first stack word, and R1 = R5.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 6, 2, 4);
                    ctx.R2 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1604476834u);
                    ctx.R6 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 1583570531u);
                    ctx.R1 = 2u;
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 637937158u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R6 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 1178682945u);
                    AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
                    ctx.R1 = ctx.R8;
                    AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
                    ctx.R6 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R6);
                    left = ctx.R5;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134542141u;
                    Funcs.GenerateMazeLine(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542140u)) {
                        return;
                    }
                }
                // Advances the row by 2 and reloads h6 into R0 for the next limit test.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R5 = ctx.R5 + 2u;
                ctx.R1 = 6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116029573u);
            }

            // Pass 3 cursor R6 starts at h0 + 1, and R0 = h4 gives the limit h4 - 1.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 621028612u);
            ctx.R6 = ctx.R0 + 1u;
            ctx.R5 = 4u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 537272326u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Third pass along the opposite edge
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 - 1u;
                left = ctx.R6;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 6u;
                // Reads the tile at (R6, h6), the row at h6 itself.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 4160419834u);
                left = ctx.R6;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134542175u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542174u)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 3u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R1 = h6 is stored as the second stack word and stays in R1 as the row
                    // argument, and R0 = R6. Same skip rule as the other edges.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 7, 1, 4);
                    ctx.R2 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1600282466u);
                    ctx.R5 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1579376163u);
                    ctx.R0 = 2u;
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1600151392u);
                    ctx.R5 = 4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 470293512u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R1;
                    AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R0 = ctx.R8;
                    AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                    ctx.R5 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R5);
                    left = ctx.R6;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134542221u;
                    Funcs.GenerateMazeLine(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542220u)) {
                        return;
                    }
                }
                // Advances the column by 2 and reloads h4 so the limit follows the value currently
                // in memory.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R6 = ctx.R6 + 2u;
                ctx.R1 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116095110u);
            }

            // Pass 4 cursor R5 starts at h2 + 1 and runs while below h6 - 1.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 637937158u);
            ctx.R5 = ctx.R0 + 1u;
            ctx.R6 = 6u;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 553656576u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Fourth pass along the last edge
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 - 1u;
                left = ctx.R5;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 0u;
                // Reads the tile at (h0 - 1, R5), the column just before h0.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 472456233u);
                ctx.R0 = ctx.R0 - 1u;
                left = ctx.R5;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134542257u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542256u)) {
                    return;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 3u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R0 = h0 - 1 and R1 = R5, with the shared trailing arguments unchanged.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 6, 2, 4);
                    ctx.R6 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 553787650u);
                    ctx.R0 = ctx.R2 - 1u;
                    ctx.R1 = 2u;
                    ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1604411297u);
                    ctx.R6 = 4u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 637937158u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R6 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 1178682945u);
                    AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
                    ctx.R1 = ctx.R8;
                    AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
                    ctx.R6 = ctx.R9;
                    AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R6);
                    left = ctx.R5;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R1 = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134542303u;
                    Funcs.GenerateMazeLine(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542302u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                // Advances the row by 2 and reloads h6 for the limit.
                ctx.R5 = ctx.R5 + 2u;
                ctx.R1 = 6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1116029573u);
            }

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0u;
            // Interior columns start at h0 + 3, keeping the same parity as the edge-pass columns
            // h0 + 1, h0 + 3 and so on.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3762479170u);
            ctx.R6 = ctx.R0 + 3u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Interior: columns
            while (true) {
                // Exits once R6 >= h4 - 3 (signed). For example, h0 = 0 and h4 = 10 visit columns
                // 3 and 5, and 7 exits. With h4 - h0 <= 6 no interior column runs at all.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R5 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 1116095110u);
                ctx.R0 = ctx.R0 - 3u;
                left = ctx.R6;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 2u;
                // Rows start at R5 = h2 + 3, and the limit is h6 - 3. R10 keeps the next column,
                // R6 + 2, which the loop tail copies back into R6.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 570827270u);
                ctx.R5 = ctx.R0 + 3u;
                ctx.R2 = 6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 481369265u);
                ctx.R0 = ctx.R0 - 3u;
                ctx.R1 = ctx.R6 + 2u;
                ctx.R10 = ctx.R1;
                left = ctx.R5;
                right = ctx.R0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                // If the first row already reaches the limit, the row loop is skipped. Otherwise
                // it runs with its exit test at the tail, so at least one row is processed.
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // R7 = 65532 (0xFFFC) is the mask that clears a halfword's low two bits when a
                    // tile is rewritten.
                    ctx.R2 = 65532u;
                    ctx.R7 = ctx.R2;

                    // Interior: rows
                    while (true) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Reads the tile at (R6, R5).
                        ctx.R0 = ctx.R6;
                        left = ctx.R5;
                        right = 0u;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R1 = result;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134542355u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542354u)) {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R0 = 3u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 - 1u == 0u;
                        // This is the opposite sense to the edge passes: work happens only when
                        // the tile's low two bits equal 1, and any other value skips straight to
                        // the row step.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The flag in R8 picks the new low bits for the tile at (R6 - 1, R5):
                            // zero clears them to 0, and nonzero sets them to 2. For example,
                            // 0x0007 becomes 0x0004 when R8 is 0 and 0x0006 otherwise.
                            ctx.R0 = ctx.R8;
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6 - 1u;
                                left = ctx.R5;
                                right = 0u;
                                result = left + right;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < left;
                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                ctx.R1 = result;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134542401u;
                                // GetTileMut returns in R0 the address of the left-hand tile. R0
                                // stays that pointer through the read and mask until the Write16
                                // stores into it.
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542400u)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R0, 2147581953u);
                                ctx.R1 = ctx.R1 & ctx.R7;
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6 - 1u;
                                left = ctx.R5;
                                right = 0u;
                                result = left + right;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < left;
                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                ctx.R1 = result;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134542379u;
                                Funcs.GetTileMut(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542378u)) {
                                    return;
                                }
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R0, 570565122u);
                                ctx.R1 = ctx.R1 & ctx.R7;
                                ctx.R2 = 2u;
                                ctx.R1 = ctx.R1 | ctx.R2;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }

                            // Stores the rewritten halfword, then calls GenerateMazeLine from (R6,
                            // R5) with the shared trailing arguments.
                            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 7, 2, 4);
                            AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R1 = 0u;
                            ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1579376163u);
                            ctx.R0 = 2u;
                            ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1583373920u);
                            ctx.R1 = 4u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 554049798u);
                            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R1 = 6u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1178617408u);
                            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                            ctx.R0 = ctx.R8;
                            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
                            ctx.R1 = ctx.R9;
                            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R1);
                            ctx.R0 = ctx.R6;
                            left = ctx.R5;
                            right = 0u;
                            result = left + right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R1 = result;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134542443u;
                            Funcs.GenerateMazeLine(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134542442u)) {
                                return;
                            }
                        }

                        // Advances the row by 2 and re-reads h6 - 3 as the limit. The loop exits
                        // once R5 reaches or passes it (signed).
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R5 = ctx.R5 + 2u;
                        ctx.R2 = 6u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1116029573u);
                        ctx.R0 = ctx.R0 - 3u;
                        left = ctx.R5;
                        right = ctx.R0;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Moves to the next column saved in R10 before the column test repeats.
                ctx.R6 = ctx.R10;
            }

            // Releases the 16-byte outgoing argument area, so R13 again points at the saved R8 to
            // R10 words.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 16u;

            // pop {r3, r4, r5} into r8, r9, r10
            stack = ctx.R13;
            // Pops in the mirror order of the second push: three words go into R3 to R5 and are
            // then moved into R8 to R10. As a result, R3 is overwritten on return.
            ctx.R3 = AGBModern.Memory.Read32(stack, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(stack + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(stack + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            stack = ctx.R13;
            // Restores R4 to R7 from the lower four words of the first push.
            ctx.R4 = AGBModern.Memory.Read32(stack, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(stack + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(stack + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(stack + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;

            // pop {r0}; bx r0
            stack = ctx.R13;
            // The saved R14 is popped into R0, so R0 on return holds this link value rather than a
            // result.
            ctx.R0 = AGBModern.Memory.Read32(stack, 0u);
            ctx.R13 = stack + 4u;
            uint target = ctx.R0;
            // Jump cycles are charged with bit 0 of the target as the Thumb flag.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry link value needs no jump, because the C# caller
            // continues from that address.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction tests whether the target lies in the 536 bytes starting
                // at 134541946. Such a target throws JumpError under this method's name, and any
                // other target goes to Recomp.IndirectJump.
                if ((target & 0xFFFFFFFEu) - 134541946u < 536u) {
                    throw Recomp.JumpError("GenerateMaze", 134542480u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
