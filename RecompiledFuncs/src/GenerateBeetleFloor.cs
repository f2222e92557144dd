/*
 * Builds one dungeon floor layout on a fixed 3-by-3 grid of 32-byte cells by emulating an ARM
 * Thumb routine register by register, with the grid and two small tables living in a 7328-byte
 * stack frame. The incoming R0 pointer is kept in R8, and bytes read from it become arguments to
 * later passes. After the grid is initialised, every cell is flagged and some border bytes are
 * set. The generation passes are then called in a fixed order, most of them receiving the grid
 * pointer in R0 and the sizes 3 and 3 in R1 and R2. Every step charges Scheduler.Cycles, and every
 * call is followed by an unwinding check before the next step runs.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        
        public static partial class Original {
            public static void GenerateBeetleFloor(RecompContext ctx) {
                // Clears the Thumb bit from the link register so the address popped at the end can
                // be compared with it; a mismatch takes the indirect-jump path.
                uint returnAddress = ctx.R14 & ~1u;

                // Charges the prologue's cycles and services any scheduler event that has come
                // due; the same check repeats at each loop head so long loops cannot hold off
                // events.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 13, 11, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Emulates pushing R4–R7 and LR as five words with R4 at the lowest address, then
                // subtracts the sequential-access saving for the five stores.
                ctx.R13 = ctx.R13 - 20;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // Thumb push takes only low registers and LR, so R8 is moved through R7 and stored
                // as a sixth word; the epilogue restores it the same way through R3.
                ctx.R7 = ctx.R8;
                Memory.Write32(ctx.R13 - 4, ctx.R7);
                ctx.R13 = ctx.R13 - 4;
                // Adding 4294959968 wraps to subtracting 7328, which reserves the work area; the
                // epilogue adds 229 << 5 = 7328 back. The grid starts at SP+8, the tables are at
                // SP+7208 and SP+7268, and outgoing stack arguments go at SP and SP+4.
                ctx.R4 = 4294959968u;
                ctx.R13 = ctx.R13 + ctx.R4;
                // Keeps the incoming R0 pointer in R8 across all calls; its bytes at offsets 13
                // and 19 are read later as arguments.
                ctx.R8 = ctx.R0;
                // The first table at SP+7208 holds the words 5, 15, 35 and 50. Its address is
                // passed in R3 to CreateRoomsAndAnchors, CreateGridCellConnections and
                // EnsureConnectedGrid.
                ctx.R1 = 7208u;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R0 = 5u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 15u;
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = 35u;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 50u;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                // The second table at SP+7268 holds the words 2, 11, 20 and 30. Its address goes
                // in the first stack-argument slot for the same three calls.
                ctx.R1 = 7268u;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R0 = 2u;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 11u;
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = 20u;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 30u;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                // R7 and R6 hold the grid sizes, 3 and 3, in callee-saved registers so they
                // survive every call and can be reloaded into R1 and R2 before each pass.
                ctx.R7 = 3;
                ctx.R6 = 3;
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 3;
                ctx.R2 = 3;
                // Reproduces the N and Z flags as the flag-setting move of 3 leaves them.
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Sets LR to the odd Thumb return address. After the call, if the runtime is
                // unwinding, execution continues only when TryResumeAt accepts the matching even
                // address; otherwise this function returns at once.
                ctx.R14 = 134529847u;
                Funcs.InitDungeonGrid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529846u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R1 = 0;
                ctx.R0 = ctx.R8;
                // Byte 13 of the R8 structure is loaded here and later passed as the second stack
                // argument to CreateRoomsAndAnchors.
                ctx.R4 = Memory.Read8(ctx.R0 + 13, 771763712u);
                // Outer loop over the first grid index R1 = 0, 1, 2. R3 saves the next index
                // because R1 is reused as the inner counter.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R3 = ctx.R1 + 1;
                    // With an inner size of zero, the inner loop is skipped entirely rather than
                    // run once.
                    ctx.Z = ctx.R6 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // The first cell address for the current index is SP + 8 + index*480. (R1
                        // << 4) − R1 gives R1*15, and << 5 then gives R1*480, which is 15 cells of
                        // 32 bytes. For R1 = 2 this is SP+968.
                        ctx.R0 = ctx.R1 << 4;
                        ctx.R0 = ctx.R0 - ctx.R1;
                        ctx.R2 = 1;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = ctx.R0 + 8;
                        ctx.R1 = ctx.R6;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // Writes 1 into byte 10 of each of the R6 cells, stepping 32 bytes
                            // from one cell to the next.
                            Memory.Write8(ctx.R0 + 10, (byte) ctx.R2);
                            ctx.R0 = ctx.R0 + 32;
                            ctx.R1 = ctx.R1 - 1;
                            ctx.Z = ctx.R1 == 0;
                            if (ctx.Z) {
                                break;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R3;
                    // Signed compare of the next index with R7. The loop ends when N equals V,
                    // meaning R1 >= R7, so with R7 = 3 the body runs for 0, 1 and 2.
                    uint difference = ctx.R1 - ctx.R7;
                    ctx.N = (int)difference < 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R7) & (ctx.R1 ^ difference)) < 0;
                    if (ctx.N == ctx.V) {
                        // Exit loop
                        break;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 3, 1, 2);
                ctx.R3 = 7208u;
                ctx.R3 = ctx.R3 + ctx.R13;
                ctx.R0 = 7268u;
                ctx.R0 = ctx.R0 + ctx.R13;
                // SP holds the second table's address and SP+4 the byte from offset 13. The
                // registers carry the grid, the sizes 3 and 3, and the first table.
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6 + 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134529911u;
                Funcs.CreateRoomsAndAnchors(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529910u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 0, 2);
                // For inner indices 0 to 2, sets to 1 byte 22 of cells with outer index 0 (SP+30)
                // and bytes 21 and 22 of outer index 1 (SP+509 = SP+8+480+21). It also sets byte
                // 21 of outer index 2 (SP+989 = SP+8+960+21).
                ctx.R4 = 1;
                ctx.R3 = 989u;
                ctx.R3 = ctx.R3 + ctx.R13;
                ctx.R0 = 509u;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R2 = ctx.R13 + 8;
                ctx.R1 = 2;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 3, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    Memory.Write8(ctx.R2 + 22, (byte) ctx.R4);
                    Memory.Write8(ctx.R0, (byte) ctx.R4);
                    Memory.Write8(ctx.R0 + 1, (byte) ctx.R4);
                    Memory.Write8(ctx.R3, (byte) ctx.R4);
                    ctx.R3 = ctx.R3 + 32;
                    ctx.R0 = ctx.R0 + 32;
                    ctx.R2 = ctx.R2 + 32;
                    // R1 counts 2, 1, 0, and the loop exits when the decrement goes negative, so
                    // it runs exactly three times.
                    ctx.R1 = ctx.R1 - 1;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        // Exit loop
                        break;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 0, 2);
                ctx.R5 = 7208u;
                ctx.R5 = ctx.R5 + ctx.R13;
                ctx.R4 = 7268u;
                ctx.R4 = ctx.R4 + ctx.R13;
                // R4 keeps the second table's address and R5 the first's for reuse by
                // EnsureConnectedGrid. This call gets 1 in the second stack slot instead of the
                // byte from offset 13.
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6;
                ctx.R3 = ctx.R5 + 0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134529971u;
                Funcs.CreateGridCellConnections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529970u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The two MergeRoomsVertically calls differ only in R2 (1, then 2), and here R3
                // carries the grid pointer instead of R0.
                ctx.R0 = 1;
                ctx.R1 = 0;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R3 = ctx.R13 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134529983u;
                Funcs.MergeRoomsVertically(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529982u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R1 = 0;
                ctx.R2 = 2;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R3 = ctx.R13 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134529995u;
                Funcs.MergeRoomsVertically(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134529994u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Reuses R4 and R5 from before. This code does not rewrite SP+4, so that slot
                // still holds the 1 stored for CreateGridCellConnections.
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6;
                ctx.R3 = ctx.R5 + 0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134530009u;
                Funcs.EnsureConnectedGrid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530008u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // Loads a signed halfword from a fixed address as the fourth argument. The next
                // call reads the halfword two bytes after it.
                ctx.R0 = 33747376u;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 473504825u);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6 + 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134530025u;
                Funcs.GenerateKecleonShop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530024u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R0 = 33747378u;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 473504825u);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6 + 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134530041u;
                Funcs.GenerateMonsterHouse(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530040u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                // Byte 19 of the R8 structure becomes the fourth argument of
                // GenerateExtraHallways.
                ctx.R3 = Memory.Read8(ctx.R0 + 19, 473504825u);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6 + 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134530055u;
                Funcs.GenerateExtraHallways(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530054u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R7;
                ctx.R2 = ctx.R6 + 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134530065u;
                Funcs.GenerateRoomImperfections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134530064u)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // 229 << 5 = 7328 releases the frame. C takes bit 27 of 229, which is clear,
                // matching the shift's carry-out.
                ctx.R3 = 229u;
                ctx.R0 = ctx.R3 << 5;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = (ctx.R3 & (1 << 27)) != 0;
                ctx.R3 = ctx.R0;
                ctx.R13 = ctx.R13 + ctx.R3;
                // Pops the saved R8 through R3, then R4–R7, then the saved LR into R0, reversing
                // the push order.
                ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
                ctx.R13 = ctx.R13 + 4;
                ctx.R8 = ctx.R3;
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                ctx.R0 = Memory.Read32(ctx.R13, 3814777696u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // If the popped address differs from the entry LR, the return is dispatched as an
                // indirect jump. Targets inside the 326 bytes starting at 134529782, which include
                // every resume address used above, raise Recomp.JumpError instead.
                if ((ctx.R0 & ~1u) != returnAddress) {
                    if ((ctx.R0 & ~1u) - 134529782u < 326u) {
                        throw Recomp.JumpError("GenerateBeetleFloor", 134530078u, ctx.R0);
                    }

                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
