/*
 * Runs one Thumb routine against the shared register context, memory and cycle scheduler, taking
 * an entity pointer in R0 and a flag byte in R1. It passes three gate checks, then collects up to
 * 100 coordinate pairs of qualifying tiles near the entity into a stack list. With a nonzero flag
 * the search covers a fixed 9 by 9 square around the entity; with a zero flag it covers that
 * square clipped to the bounds of a 28-byte record reached through a global pointer, and each tile
 * must also have bit 0x40 set. It then spawns a random number of monsters at randomly picked list
 * entries, calls sub_804178C_Async, and returns through the popped return address. Cycle costs
 * build up in Scheduler.Cycles the whole time, with pending events serviced at entry and at every
 * loop head.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the entity pointer in R0 and the flag in the low byte of R1. Every exit path
        /// reaches L4, which restores R4 to R10 and the stack pointer to their values on entry.
        /// </summary>
        public static void TriggerMonsterHouse_Async(RecompContext ctx) {
            // The link register with its Thumb bit cleared. The epilogue compares the popped
            // return address against this value to decide between a plain return and a dispatched
            // jump.
            uint ret = ctx.R14 & ~1U;
            // Charges the cost of the prologue before anything else runs, then services any
            // scheduler event that has fallen due, so that events keep firing at the right time
            // even inside long routines.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // First push: R4 to R7 and the link register, 20 bytes. The lowest address gets R4 and
            // the highest gets R14, which is the layout the final three pops read back.
            uint preSub1Sp = ctx.R13;
            uint postSub1Sp = preSub1Sp - 5 * 4;
            Memory.Write32(postSub1Sp + 0 * 4, ctx.R4);
            Memory.Write32(postSub1Sp + 1 * 4, ctx.R5);
            Memory.Write32(postSub1Sp + 2 * 4, ctx.R6);
            Memory.Write32(postSub1Sp + 3 * 4, ctx.R7);
            Memory.Write32(postSub1Sp + 4 * 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(postSub1Sp, 5);
            ctx.R13 = preSub1Sp - 5 * 4;
            // R8 to R10 are copied into R5 to R7 and pushed as a second 12-byte group. The
            // epilogue pops this group first and moves the values back up, so the two groups must
            // stay in this order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint preSub2Sp = ctx.R13;
            uint postSub2Sp = preSub2Sp - 3 * 4;
            Memory.Write32(postSub2Sp + 0 * 4, ctx.R5);
            Memory.Write32(postSub2Sp + 1 * 4, ctx.R6);
            Memory.Write32(postSub2Sp + 2 * 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(postSub2Sp, 3);
            ctx.R13 = preSub2Sp - 3 * 4;
            // Reserves a 424-byte frame. SP+0 to SP+399 holds the tile list as 100 four-byte
            // slots, SP+400 to SP+419 holds the spawn request record, and SP+420 is a spill slot
            // for R2, which calls may overwrite.
            ctx.R13 = ctx.R13 - 424;
            ctx.R2 = ctx.R0;
            // Shifting left by 24 and then right by 24 keeps only the low byte of the flag
            // argument. For example, R1 = 0x1234 gives R4 = 0x34. A nonzero byte later selects the
            // fixed-square search.
            ctx.R1 = ctx.R1 << 24;
            ctx.R4 = ctx.R1 >> 24;
            // First gate: the routine follows the word at entity+112 and reads the byte at offset
            // 6 of that pointer. Any nonzero value sends control straight to L4, which exits
            // without changing anything.
            ctx.R0 = Loads.Word(ctx.R2 + 112, 0x28002800);
            ctx.R0 = Memory.Read8(ctx.R0 + 6, 0xD000D000);
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            // The add of zero copies the entity pointer into R0 as the argument and sets flags the
            // same way a MOVS would. Both branches before this point charge different fetch costs,
            // which is what separates the taken path from the fall-through.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
            {
                uint lhs = ctx.R2;
                uint rhs = 0u;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            // The entity pointer is spilled to SP+420 before the call and reloaded afterwards,
            // because GetTileAtEntitySafe may change R2.
            Memory.Write32(ctx.R13 + 420, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link register is loaded with the return point, bit 0 set for Thumb state. This
            // is also the address TryResumeAt uses, minus that bit, if the call unwinds.
            ctx.R14 = 0x0807AB5D;
            Funcs.GetTileAtEntitySafe(ctx);
            // If the runtime is unwinding and cannot resume at this return point, the method
            // returns at once and runs none of its remaining steps, not even the epilogue. The
            // same check follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AB5C)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // Second gate: the returned tile's first halfword must have bit 0x40 set. For example,
            // 0x0041 passes and 0x0001 exits to L4.
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = 0x00000040;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R2 = Loads.Word(ctx.R13 + 420, 0xD100D100);
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // Third gate: the routine loads a pointer from fixed address 0x0203B418 and tests the
            // byte at offset 0x671 from it. A nonzero byte exits. Otherwise the byte is set to 1,
            // so later calls stop here for as long as it stays nonzero.
            ctx.R3 = 0x0203B418;
            ctx.R0 = Loads.Word(ctx.R3, 0x19411941);
            ctx.R5 = 0x00000671;
            ctx.R1 = ctx.R0 + ctx.R5;
            ctx.R0 = Memory.Read8(ctx.R1, 0xD000D000);
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            ctx.R0 = 0x00000001;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // The global pointer is loaded again and the byte at offset 0x3A0C is used as an
            // index. The value 0xFF sends control to the exit instead of selecting a record.
            ctx.R3 = Loads.Word(ctx.R3, 0x18581858);
            ctx.R1 = 0x00003A0C;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0, 0xD100D100);
            {
                uint lhs = ctx.R1;
                uint rhs = 0xFFu;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 0, 1);
            // Computes index*28 by (index*8 - index)*4 and adds 0x104C4. For example, index 2
            // gives 16 - 2 = 14, then 14*4 = 56 = 0x38, so R3 = base + 0x104FC. The records are
            // therefore 28 bytes apart.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 - ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R5 = 0x000104C4;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R3 = ctx.R3 + ctx.R0;
            // R8 counts the stored list entries and starts at zero. It is a register the callees
            // preserve, which lets it survive every GetTileMut call in the scans.
            ctx.R0 = 0x00000000;
            ctx.R8 = ctx.R0;
            // A zero flag skips this block and takes the clipped search at the code after it. A
            // nonzero flag runs the fixed-square search and then jumps to L0.
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = 0x00000006;
                // The halfwords at entity+4 and entity+6 are called x and y here, because they go
                // to GetTileMut as its first and second argument. Rows run from y-4 to y+4
                // inclusive, and the scan is skipped if the start is signed-greater than the end.
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x30043004);
                ctx.R6 = ctx.R0 - 4;
                ctx.R0 = ctx.R0 + 4;
                {
                    uint lhs = ctx.R6;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Each row pass rereads x from the entity. R9 keeps the next row number
                    // because R6 must survive the calls inside the inner loop and is restored from
                    // R9 afterwards.
                    ctx.R4 = 0x00000004;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x30043004);
                    ctx.R4 = ctx.R0 - 4;
                    ctx.R0 = ctx.R0 + 4;
                    ctx.R5 = ctx.R6 + 1;
                    ctx.R9 = ctx.R5;
                    {
                        uint lhs = ctx.R4;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R5 = SP + R8*4 points at the next free list slot. For example, with
                        // three entries already stored, R5 = SP+12.
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R1 = ctx.R13;
                        ctx.R5 = ctx.R0 + ctx.R1;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            // The call arguments are R0 = column (R4) and R1 = row (R6).
                            // GetTileMut returns a tile pointer in R0.
                            ctx.R0 = ctx.R4;
                            {
                                uint lhs = ctx.R6;
                                uint rhs = 0u;
                                uint res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R1 = res;
                            }
                            Memory.Write32(ctx.R13 + 420, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0807ABD1;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807ABD0)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                            ctx.R1 = ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R1 + 16, 0x28002800);
                            // R2 is reloaded from the spill slot because the call may have changed
                            // it. Later loop bounds are read through R2.
                            ctx.R2 = Loads.Word(ctx.R13 + 420, 0xD10CD10C);
                            // A tile qualifies only if its word at +16 is zero and the low two
                            // bits of its first halfword equal 1. For example, 0x0041 gives 1 and
                            // passes, while 0x0043 gives 3 and is skipped.
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R1, 0x40084008);
                                ctx.R0 = 0x00000003;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 - 1 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R8;
                                    {
                                        uint lhs = ctx.R0;
                                        uint rhs = 0x63u;
                                        uint res = lhs - rhs;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                    }
                                    // The store is skipped once R8 is signed-greater than 99. At
                                    // most 100 entries are written, which keeps them below the
                                    // record at SP+400.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                                        // Each slot holds the column as a halfword at +0 and the
                                        // row at +2. R5 then moves on to the next slot and the
                                        // count grows by one.
                                        Memory.Write16(ctx.R5, (ushort)ctx.R4);
                                        Memory.Write16(ctx.R5 + 2, (ushort)ctx.R6);
                                        ctx.R5 = ctx.R5 + 0x4;
                                        ctx.R1 = 0x00000001;
                                        ctx.R8 = ctx.R8 + ctx.R1;
                                    }
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // Moves to the next column. The loop ends once the column is
                            // signed-greater than x+4, with x reread from the entity on every
                            // pass.
                            ctx.R4 = ctx.R4 + 1;
                            ctx.R1 = 0x00000004;
                            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x42844284);
                            ctx.R0 = ctx.R0 + 4;
                            {
                                uint lhs = ctx.R4;
                                uint rhs = ctx.R0;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Restores the next row from R9. The outer loop ends once it passes y+4, so at
                    // most 81 tiles are examined.
                    ctx.R6 = ctx.R9;
                    ctx.R4 = 0x00000006;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x42864286);
                    ctx.R0 = ctx.R0 + 4;
                    {
                        uint lhs = ctx.R6;
                        uint rhs = ctx.R0;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Clipped search. The column range becomes [max(record+2, x-4), min(record+6, x+5)),
            // and the row range is built the same way from record+4 and record+8. Both ranges are
            // half-open.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R5 = 0x00000004;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 0x25022502);
            ctx.R1 = ctx.R0 - 4;
            ctx.R5 = 0x00000002;
            ctx.R4 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 0x458A458A);
            ctx.R10 = ctx.R4;
            {
                uint lhs = ctx.R10;
                uint rhs = ctx.R1;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // The signed less-than test raises the lower bound to x-4. R10 ends up holding the
            // starting column.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R10 = ctx.R1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R7 = min(record+6, x+5) is the exclusive column end. For example, with x = 10,
            // record+2 = 3 and record+6 = 20, the columns scanned are 6 to 14.
            ctx.R1 = ctx.R0 + 5;
            ctx.R0 = 0x00000006;
            ctx.R7 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0xDD00DD00);
            {
                uint lhs = ctx.R7;
                uint rhs = ctx.R1;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = ctx.R1;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 0x00000006;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 0x24042404);
            // R2 now holds y-4 and then the exclusive row end, so it no longer holds the entity
            // pointer. From here on the spill slot at SP+420 keeps this bound across calls.
            ctx.R2 = ctx.R0 - 4;
            ctx.R4 = 0x00000004;
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 0xDA00DA00);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 + 5;
            ctx.R5 = 0x00000008;
            ctx.R2 = Loads.SignedHalfword(ctx.R3 + ctx.R5, 0xDD00DD00);
            {
                uint lhs = ctx.R2;
                uint rhs = ctx.R0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 starts at the clipped first row. If it is not signed-less than the row end, the
            // range is empty and nothing is collected.
            ctx.R6 = ctx.R1;
            {
                uint lhs = ctx.R6;
                uint rhs = ctx.R2;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Each row restarts at column R10 and saves the next row in R9. The inner scan
                    // is skipped when R10 >= R7.
                    ctx.R4 = ctx.R10;
                    ctx.R0 = ctx.R6 + 1;
                    ctx.R9 = ctx.R0;
                    {
                        uint lhs = ctx.R4;
                        uint rhs = ctx.R7;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R1 = ctx.R13;
                        ctx.R5 = ctx.R0 + ctx.R1;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = ctx.R4;
                            {
                                uint lhs = ctx.R6;
                                uint rhs = 0u;
                                uint res = lhs + rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = res < lhs;
                                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                                ctx.R1 = res;
                            }
                            // In this path the spilled and reloaded R2 is the exclusive row end,
                            // not the entity. The later row test depends on it surviving
                            // GetTileMut.
                            Memory.Write32(ctx.R13 + 420, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0807AC7D;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AC7C)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                            ctx.R1 = ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R1 + 16, 0x28002800);
                            ctx.R2 = Loads.Word(ctx.R13 + 420, 0xD110D110);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R1, 0x40084008);
                                ctx.R0 = 0x00000003;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 - 1 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Besides the +16 and low-bit tests shared with the other
                                    // path, this path also needs bit 0x40 of the tile halfword.
                                    // For example, 0x0041 passes and 0x0001 is skipped.
                                    ctx.R0 = 0x00000040;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R8;
                                        {
                                            uint lhs = ctx.R0;
                                            uint rhs = 0x63u;
                                            uint res = lhs - rhs;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                        }
                                        if (!ctx.Z && ctx.N == ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                                            Memory.Write16(ctx.R5, (ushort)ctx.R4);
                                            Memory.Write16(ctx.R5 + 2, (ushort)ctx.R6);
                                            ctx.R5 = ctx.R5 + 0x4;
                                            ctx.R1 = 0x00000001;
                                            ctx.R8 = ctx.R8 + ctx.R1;
                                        }
                                    }
                                }
                            }
                            // The column end stays in R7, a register the callees preserve, so no
                            // reload is needed.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1;
                            {
                                uint lhs = ctx.R4;
                                uint rhs = ctx.R7;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The row loop continues while the next row is signed-less than the reloaded
                    // row end in R2.
                    ctx.R6 = ctx.R9;
                    {
                        uint lhs = ctx.R6;
                        uint rhs = ctx.R2;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        L0:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 4, 1, 3);
            // Loads two signed halfwords from fixed addresses 0x080F4DA2 and 0x080F4DA4 as the
            // arguments for DungeonRandRange. The flag settings just before the call mirror the
            // flag effects of the instructions that come before it.
            ctx.R0 = 0x080F4DA2;
            ctx.R2 = 0x00000000;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x24002400);
            ctx.R1 = 0x080F4DA4;
            ctx.N = false;
            ctx.Z = true;
            ctx.R4 = 0x00000000;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0xFA2CFA2C);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0807ACC5;
            Funcs.DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807ACC4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R7 = min(random result, R8), so the routine never tries more spawns than there are
            // list entries. For example, a result of 5 with 3 entries gives 3, and an empty list
            // gives 0.
            ctx.R7 = ctx.R0;
            {
                uint lhs = ctx.R7;
                uint rhs = ctx.R8;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = ctx.R8;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If R7 is not above zero, spawning is skipped entirely. Otherwise R10 is set to zero
            // and then serves as the zero value for several record fields.
            ctx.R6 = 0x00000000;
            {
                uint lhs = ctx.R6;
                uint rhs = ctx.R7;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R10 = ctx.R6;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807ACDB;
                    // DungeonRandInt is called with the list count and its result is used as the
                    // starting slot index. R3 counts how many slots have been probed.
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807ACDA)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0;
                    ctx.R3 = 0x00000000;
                    {
                        uint lhs = ctx.R3;
                        uint rhs = ctx.R8;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                        ctx.R0 = ctx.R2 << 2;
                        ctx.R5 = ctx.R13;
                        ctx.R1 = ctx.R5 + ctx.R0;
                        ctx.R4 = 0x00000000;
                        // A slot whose first halfword is zero is passed over. A nonzero one goes
                        // straight to L1 and is used as the spawn position.
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x29002900);
                        ctx.R5 = ctx.R0;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0u;
                            uint res = lhs - rhs;
                            ctx.Z = res == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        // Linear probe with wraparound. For example, with R8 = 4 and a start of 3,
                        // the probe checks slots 0, 1 and 2. If they are all zero, the last step
                        // lands back on slot 3 and the loop stops.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R2 = ctx.R2 + 1;
                            {
                                uint lhs = ctx.R2;
                                uint rhs = ctx.R8;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R2 = 0x00000000;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R3 + 1;
                            {
                                uint lhs = ctx.R3;
                                uint rhs = ctx.R8;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2 << 2;
                            ctx.R0 = ctx.R0 + ctx.R13;
                            ctx.R5 = 0x00000000;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 0xD0F2D0F2);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Rereads the chosen slot. If its first halfword is still zero, every slot
                    // probed was zero, and the whole spawn loop ends.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R0 = ctx.R2 << 2;
                    ctx.R2 = ctx.R13;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R4 = 0x00000000;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x29002900);
                    ctx.R5 = ctx.R0;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // Asks GetRandomFloorMonsterId for a monster id, passing 1. The id is returned
                    // in R0.
                    ctx.R0 = 0x00000001;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807AD23;
                    Funcs.GetRandomFloorMonsterId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD22)) { return; }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 6, 4, 2);
                    // Fills the record at SP+400: the id at +0, zero at +2, +4 and +8, the slot's
                    // column and row at +12 and +14, and 1 at +16.
                    ctx.R4 = ctx.R13 + 400;
                    ctx.R1 = 0x00000000;
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R0 = ctx.R10;
                    Memory.Write16(ctx.R4 + 8, (ushort)ctx.R0);
                    Memory.Write8(ctx.R4 + 2, (byte)ctx.R1);
                    ctx.R1 = ctx.R10;
                    Memory.Write32(ctx.R4 + 4, ctx.R1);
                    ctx.R0 = 0x00000001;
                    Memory.Write8(ctx.R4 + 16, (byte)ctx.R0);
                    ctx.R2 = ctx.R13;
                    {
                        uint lhs = ctx.R2;
                        uint rhs = ctx.R5;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    ctx.R0 = Loads.Halfword(ctx.R1, 0x88488848);
                    Memory.Write16(ctx.R4 + 12, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R1 + 2, 0x25002500);
                    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);
                    ctx.R5 = 0x00000000;
                    // Sign-extends the stored id and passes it to sub_806AA0C with R1 = 1. Only
                    // the low byte of that function's result is then tested.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xF7EFF7EF);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x00000001;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807AD4D;
                    Funcs.sub_806AA0C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD4C)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The iteration count moves forward whether the test passes or fails, so a
                    // rejected id still uses up one of the R7 attempts.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R9 = ctx.R6;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // SpawnWildMon receives the record pointer in R0 and 0 in R1. The
                            // entity it returns is kept in R4 and also passed on unchanged to
                            // EntityIsValid.
                            uint lhs = ctx.R4;
                            uint rhs = 0u;
                            uint res = lhs + rhs;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R0 = res;
                        }
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0x00000000;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807AD5F;
                        Funcs.SpawnWildMon(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD5E)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R4 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807AD65;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD64)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            // When the spawned entity is valid, 0xC8 << 8 = 0xC800 is stored at
                            // entity+28. R5 then counts loop passes from zero.
                            ctx.R0 = 0x000000C8;
                            ctx.R0 = ctx.R0 << 8;
                            Memory.Write32(ctx.R4 + 28, ctx.R0);
                            ctx.R5 = 0x00000000;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        L2:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.N = false;
                            ctx.Z = false;
                            // Each pass runs DungeonRunFrameActions with argument 0x57, counts the
                            // pass, and goes back to L3.
                            ctx.R0 = 0x00000057;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0807AD83;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD82)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = ctx.R5 + 1;
                        L3:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint lhs = ctx.R5;
                                uint rhs = 0x63u;
                                uint res = lhs - rhs;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                            }
                            // Once R5 is signed-greater than 99 the loop stops without multiplying
                            // again. s24_8_mul therefore runs at most 100 times and the frame call
                            // at most 100 times.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // s24_8_mul combines the value at entity+28 with 0xAA and stores
                                // the result back. The loop runs another frame while that result
                                // stays signed-greater than 0xFF.
                                ctx.R0 = Loads.Word(ctx.R4 + 28, 0xF78FF78F);
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R1 = 0x000000AA;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0807AD91;
                                Funcs.s24_8_mul(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AD90)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                Memory.Write32(ctx.R4 + 28, ctx.R0);
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = 0xFFu;
                                    uint res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L2;
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Once the loop ends, entity+28 is set to zero from R10.
                            ctx.R0 = ctx.R10;
                            Memory.Write32(ctx.R4 + 28, ctx.R0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The next attempt number comes back from R9, and spawning continues while it
                    // is signed-less than R7.
                    ctx.R6 = ctx.R9;
                    {
                        uint lhs = ctx.R6;
                        uint rhs = ctx.R7;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            // Runs after the spawn phase, including when nothing was spawned, and receives 1. The
            // three gate exits jump past this call to L4.
            ctx.R0 = 0x00000001;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0807ADA7;
            Funcs.sub_804178C_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807ADA6)) { return; }
        L4:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 424-byte frame. Then the three high registers are popped through R3 to
            // R5 and moved into R8 to R10, followed by R4 to R7, mirroring the two pushes in
            // reverse.
            ctx.R13 = ctx.R13 + 424;
            var with8 = ctx.R13;
            var with8Addr = with8;
            ctx.R3 = Memory.Read32(with8Addr, 0x46A146A1);
            ctx.R4 = Memory.Read32(with8Addr + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(with8Addr + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(with8Addr, 3);
            ctx.R13 = with8 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var with9 = ctx.R13;
            var with9Addr = with9;
            ctx.R4 = Memory.Read32(with9Addr, 0x47004700);
            ctx.R5 = Memory.Read32(with9Addr + 4, 0x47004700);
            ctx.R6 = Memory.Read32(with9Addr + 8, 0x47004700);
            ctx.R7 = Memory.Read32(with9Addr + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(with9Addr, 4);
            ctx.R13 = with9 + 16;
            var with10 = ctx.R13;
            var with10Addr = with10;
            // The saved link register is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(with10Addr, 0);
            ctx.R13 = with10 + 4;
            uint target = ctx.R0;
            // Bit 0 of the target selects Thumb state for the jump cost. A target equal to the
            // entry link register simply ends the method.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Any other target that falls inside this routine's own address range throws a jump
            // error, while targets outside it are dispatched through Recomp.IndirectJump.
            if ((target & ~1U) != ret) {
                if ((target & ~1U) >= 0x0807AB3A && (target & ~1U) < 0x0807ADB6) throw Recomp.JumpError("TriggerMonsterHouse_Async", 0x0807ADB4, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
