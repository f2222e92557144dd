/*
 * Drops one record, plus any linked records after it, from an eight-slot table of 8-byte records
 * at R0, then packs the remaining records to the front of the table. R1 names the slot to drop:
 * its first byte is zeroed, and so is the first byte of each following slot for as long as that
 * byte has both bit 0 and bit 1 set. Records whose first byte still has bit 0 set are then copied,
 * in order, into a 64-byte stack buffer. The first byte of each unused buffer slot is zeroed, and
 * the whole buffer is copied back over the table. Fetch costs are charged to Scheduler.Cycles
 * throughout, and pending events are serviced whenever the count reaches NextEvent, at entry and
 * on every loop pass.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the table address in R0 and a slot index in R1, with no bound on R1, so the first
        /// store goes to R0 + R1*8 for any value. Returns through the saved link register, and R0
        /// holds that return target on exit.
        /// </summary>
        public static void RemoveLinkSequenceFromMoves8_v2(RecompContext ctx) {
            // Return address with the Thumb bit cleared; the exit compares the popped target
            // against it to tell a plain return from a jump elsewhere.
            uint funcBase = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4–R7 and the link register in the 20 bytes below the stack pointer, lowest
            // register at the lowest address, which is the layout the pops at exit read back; the
            // SequentialSaving amount is subtracted for the five consecutive stores.
            uint spIn = ctx.R13;
            uint sp0 = spIn - 20;
            Memory.Write32(sp0, ctx.R4);
            Memory.Write32(sp0 + 4, ctx.R5);
            Memory.Write32(sp0 + 8, ctx.R6);
            Memory.Write32(sp0 + 12, ctx.R7);
            Memory.Write32(sp0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 5);
            ctx.R13 = spIn - 20;
            // push {r4-r7,r14}
            ctx.R13 = ctx.R13 - 64;
            // R6 keeps the table base for the rest of the function; the 64 bytes just reserved
            // below the save area hold eight 8-byte records during compaction.
            ctx.R6 = ctx.R0;
            // Zeroes the first byte of slot R1, e.g. R1 = 2 writes to R0 + 16; clearing bit 0
            // there is what keeps the record out of the compaction below.
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R2 = 0x0;
            Memory.Write8(ctx.R0, (byte)(ctx.R2));
            // R3 walks the slots that follow, starting at R1 + 1.
            ctx.R3 = ctx.R1 + 0x1;
            uint lhs1 = ctx.R3;
            uint rhs1 = 7u;
            uint res1 = lhs1 - rhs1;
            // N, Z and V emulate a signed compare with 7, and the taken case (Z clear, N equal to
            // V) means R3 > 7: with R1 = 7, R3 = 8 gives result 1 with N, Z and V all false, so
            // there is no following slot and the linked scan is skipped.
            ctx.N = (int)res1 < 0;
            ctx.Z = res1 == 0u;
            ctx.V = (int)((lhs1 ^ rhs1) & (lhs1 ^ res1)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R4 is the address of slot R3; the scan starts only if that slot's first byte has
                // bit 0 set and then bit 1 set.
                ctx.R0 = ctx.R3 << 3;
                ctx.R4 = ctx.R6 + ctx.R0;
                ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0x0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0x0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R12 carries the zero byte (R2 was cleared above), R7 and R5 hold the
                        // masks 1 and 2, and R2 tracks the slot address that R4 copies on each
                        // pass.
                        ctx.R12 = ctx.R2;
                        ctx.R7 = 0x1;
                        ctx.R2 = ctx.R4;
                        ctx.R5 = 0x2;

                        // Each pass zeroes the current linked slot's first byte and moves on; it
                        // stops after slot 7, or at the first slot whose first byte lacks bit 0 or
                        // bit 1. Example: R1 = 2 with slots 3 and 4 flagged 0x03 and slot 5
                        // flagged 0x01 zeroes slots 2, 3 and 4 and leaves slot 5.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R12;
                            Memory.Write8(ctx.R4, (byte)(ctx.R0));
                            ctx.R2 = ctx.R2 + 0x8;
                            ctx.R3 = ctx.R3 + 0x1;
                            uint lhs2 = ctx.R3;
                            uint rhs2 = 7u;
                            uint res2 = lhs2 - rhs2;
                            ctx.N = (int)res2 < 0;
                            ctx.Z = res2 == 0u;
                            ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ res2)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R4 = ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0x0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0x0;
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Compaction setup: R4 counts kept records, R2 walks the table, R5 is the write
            // pointer into the stack buffer, and R3 is a down counter starting at 7.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = 0x0;
            ctx.R7 = 0x1;
            ctx.R2 = ctx.R6;
            ctx.R5 = ctx.R13;
            ctx.R3 = 0x7;

            // Runs eight times, for R3 = 7 down to 0, leaving when the decrement makes R3
            // negative. A record whose first byte has bit 0 set is copied as two words to the
            // buffer in table order; others are skipped, so kept records end up contiguous.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0x0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                    ctx.R0 = Loads.Word(ctx.R2, 0xC503C503);
                    ctx.R1 = Loads.Word(ctx.R2 + 4, 0x34013401);
                    uint spStore = ctx.R5;
                    Memory.Write32(spStore, ctx.R0);
                    Memory.Write32(spStore + 4, ctx.R1);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spStore, 2);
                    ctx.R5 = spStore + 0x8;
                    ctx.R4 = ctx.R4 + 0x1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 0x8;
                ctx.R3 = ctx.R3 - 0x1;
                uint lhs3 = ctx.R3;
                uint rhs3 = 0u;
                uint res3 = lhs3 - rhs3;
                ctx.N = (int)res3 < 0;
                ctx.V = (int)((lhs3 ^ rhs3) & (lhs3 ^ res3)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // If all eight records were kept (R4 = 8, which is > 7), no padding is done. Otherwise
            // the first byte of each buffer slot from R4 through 7 is zeroed so those slots read
            // as empty; e.g. R4 = 5 zeroes slots 5, 6 and 7, whose other bytes are not written
            // here.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint lhs4 = ctx.R4;
            uint rhs4 = 7u;
            uint res4 = lhs4 - rhs4;
            ctx.N = (int)res4 < 0;
            ctx.Z = res4 == 0u;
            ctx.V = (int)((lhs4 ^ rhs4) & (lhs4 ^ res4)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0x0;
                ctx.R0 = ctx.R4 << 3;
                ctx.R0 = ctx.R0 + ctx.R13;

                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = ctx.R0 + 0x8;
                    ctx.R4 = ctx.R4 + 0x1;
                    uint lhs5 = ctx.R4;
                    uint rhs5 = 7u;
                    uint res5 = lhs5 - rhs5;
                    ctx.N = (int)res5 < 0;
                    ctx.Z = res5 == 0u;
                    ctx.V = (int)((lhs5 ^ rhs5) & (lhs5 ^ res5)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Copies the full 64-byte buffer back over the table as eight word pairs starting at
            // R6, so kept records come first and empty slots follow.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R13;
            ctx.R2 = ctx.R6;
            ctx.R3 = 0x7;

            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint spLoadCopy = ctx.R4;
                ctx.R0 = Memory.Read32(spLoadCopy, 0x3B013B01);
                ctx.R1 = Memory.Read32(spLoadCopy + 4, 0x3B013B01);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoadCopy, 2);
                ctx.R4 = spLoadCopy + 0x8;
                uint tableStore = ctx.R2;
                Memory.Write32(tableStore, ctx.R0);
                Memory.Write32(tableStore + 4, ctx.R1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tableStore, 2);
                ctx.R2 = tableStore + 0x8;
                ctx.R3 = ctx.R3 - 0x1;
                uint lhs6 = ctx.R3;
                uint rhs6 = 0u;
                uint res6 = lhs6 - rhs6;
                ctx.N = (int)res6 < 0;
                ctx.Z = res6 == 0u;
                ctx.C = lhs6 >= rhs6;
                ctx.V = (int)((lhs6 ^ rhs6) & (lhs6 ^ res6)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Releases the buffer, then restores R4–R7 from the save area in push order.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 64;
            uint spOut = ctx.R13;
            uint spLoad = spOut;
            ctx.R4 = Memory.Read32(spLoad, 0x47004700);
            ctx.R5 = Memory.Read32(spLoad + 4, 0x47004700);
            ctx.R6 = Memory.Read32(spLoad + 8, 0x47004700);
            ctx.R7 = Memory.Read32(spLoad + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoad, 4);
            ctx.R13 = spOut + 16;
            // pop {r4-r7}
            // pop {r0}
            // bx r0
            uint spOut2 = ctx.R13;
            // Pops the saved link register into R0 as the jump target.
            uint spLoad2 = spOut2;
            ctx.R0 = Memory.Read32(spLoad2, 0u);
            ctx.R13 = spOut2 + 4;
            uint tgt2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt2, (tgt2 & 1) != 0);
            // A target equal to the caller's return address needs no action, since returning from
            // this method resumes the caller. Any other target inside the 0xA0-byte window
            // starting at 0x08093C56 raises a jump error; the rest go through Recomp.IndirectJump.
            if ((tgt2 & ~1U) != funcBase) {
                if ((tgt2 & ~1U) - 0x08093C56u < 0xA0u) throw Recomp.JumpError(nameof(RemoveLinkSequenceFromMoves8_v2), 0x08093CF4u, tgt2);
                Recomp.IndirectJump(ctx, tgt2);
            }
        }
    }
}
