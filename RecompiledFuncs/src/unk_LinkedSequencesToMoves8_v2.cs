/*
 * Gathers records from eight source sequences into one packed destination list of at most eight
 * 8-byte records. R1 points at the sources, 64 bytes each (eight 8-byte records), and R0 points at
 * the destination. A first pass notes, per sequence, whether any record with bit 0 set in its
 * first byte also had bit 3, and separately bit 2; these notes sit in two 8-byte arrays on the
 * stack. A second pass copies each record with bit 0 set into the next destination slot, rewrites
 * bits 1, 2 and 3 of the copy's first byte from its position and the notes, and stops once eight
 * records have been written. The stack frame also holds the destination pointer and the running
 * destination offset shared by both loops of the second pass.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects the destination address in R0 and the source base in R1. R8, R9 and R10 serve as
        /// working registers and are restored on exit, together with R4–R7.
        /// </summary>
        public static void unk_LinkedSequencesToMoves8_v2(RecompContext ctx) {
            uint funcBase = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4–R7 and the link register in the layout the final pops read back.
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
            ctx.R7 = ctx.R10;
            // R8–R10 are moved through R5–R7 so they can be pushed; the exit pops them into R3–R5
            // and moves them back.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint spIn2 = ctx.R13;
            uint sp02 = spIn2 - 12;
            Memory.Write32(sp02, ctx.R5);
            Memory.Write32(sp02 + 4, ctx.R6);
            Memory.Write32(sp02 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp02, 3);
            ctx.R13 = spIn2 - 12;
            // push {r5-r7}
            ctx.R13 = ctx.R13 - 24;
            // After the 24-byte reservation, sp+0..7 hold one bit-3 note per sequence, sp+8..15
            // one bit-2 note per sequence, sp+16 the destination pointer from R0, and sp+20 the
            // byte offset of the next free destination slot.
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            // R9 keeps the source base, R8 counts records written (from 0), R10 points at the
            // bit-2 notes, R12 holds the zero used to clear notes, and R3 holds 1, serving both as
            // the bit-0 mask and as the value stored into a note.
            ctx.R9 = ctx.R1;
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R6 = 0;
            ctx.R1 = ctx.R13 + 8;
            ctx.R10 = ctx.R1;
            ctx.R12 = ctx.R6;
            ctx.R3 = 0x1;

            // First pass, one iteration per sequence: both notes for the sequence are cleared, and
            // R2 is set to source + R6*64 before R6 is incremented, so the R6 > 7 exit test runs
            // the body for sequences 0 to 7. Example: R6 = 3 scans source bytes 192 to 255.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = ctx.R13;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R7 = ctx.R12;
                Memory.Write8(ctx.R0, (byte)(ctx.R7));
                ctx.R1 = ctx.R13;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R1 + 8;
                ctx.R2 = ctx.R12;
                Memory.Write8(ctx.R1, (byte)(ctx.R2));
                ctx.R7 = ctx.R0;
                ctx.R0 = ctx.R6 << 6;
                ctx.R6 = ctx.R6 + 0x1;
                ctx.R5 = ctx.R1;
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R4 = 0x7;

                // Visits all eight records of the sequence (R4 = 7 down to 0). A record counts
                // only if bit 0 of its first byte is set; then bit 3 sets the note at R7 (sp +
                // sequence), and bit 2 sets the note at R5 (sp + 8 + sequence), to 1. Notes are
                // only ever set here, so one matching record is enough.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0x0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0x0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R7, (byte)(ctx.R3));
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                        ctx.R0 = 4;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0x0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R5, (byte)(ctx.R3));
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 0x8;
                    ctx.R4 = ctx.R4 - 0x1;
                    uint lhs1 = ctx.R4;
                    uint rhs1 = 0u;
                    uint res1 = lhs1 - rhs1;
                    ctx.N = (int)res1 < 0;
                    ctx.V = (int)((lhs1 ^ rhs1) & (lhs1 ^ res1)) < 0;
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lhs2 = ctx.R6;
                uint rhs2 = 7u;
                uint res2 = lhs2 - rhs2;
                ctx.N = (int)res2 < 0;
                ctx.Z = res2 == 0u;
                ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ res2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Second pass setup: R6 restarts at sequence 0, and the stored destination offset
            // starts at R8*8, which is 0 here.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            ctx.R6 = 0x0;
            ctx.R2 = ctx.R8;
            ctx.R2 = ctx.R2 << 3;
            Memory.Write32(ctx.R13 + 20, ctx.R2);

            bool exitLoops = false;
            while (true)
            {
                // Per sequence: R4 restarts at position 0 and R5 at the sequence's first source
                // record. R2 is rebuilt from the destination pointer plus the stored offset, so
                // writes continue where the previous sequence stopped, and R12 points at this
                // sequence's bit-2 note.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = 0x0;
                ctx.R0 = ctx.R6 << 6;
                ctx.R7 = ctx.R9;
                ctx.R5 = ctx.R0 + ctx.R7;
                ctx.R0 = Loads.Word(ctx.R13 + 20, 0x18421842);
                ctx.R1 = Loads.Word(ctx.R13 + 16, 0x46574657);
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R7 = ctx.R10;
                ctx.R7 = ctx.R7 + ctx.R6;
                ctx.R12 = ctx.R7;

                // Walks the sequence's eight records. Only records with bit 0 set are copied, but
                // R4 and R5 advance for every record, so R4 is the record's position in its source
                // sequence, not a count of copies.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = Memory.Read8(ctx.R5, 0x40084008);
                    ctx.R0 = 0x1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0x0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                        // Copies the record as two words into the destination slot; only the
                        // copy's first byte is edited afterwards, and the source is left as it
                        // was.
                        ctx.R0 = Loads.Word(ctx.R5, 0x60106010);
                        ctx.R1 = Loads.Word(ctx.R5 + 4, 0x60516051);
                        Memory.Write32(ctx.R2, ctx.R0);
                        Memory.Write32(ctx.R2 + 4, ctx.R1);
                        // Bit 1 of the copy's first byte is set when the record is not at position
                        // 0 and cleared (mask 253) when it is. Example: a first byte of 0x0B
                        // becomes 0x09 at position 0 and stays 0x0B at position 2.
                        ctx.Z = ctx.R4 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2, 0x43084308);
                            ctx.R1 = 2;
                            ctx.R0 = ctx.R0 | ctx.R1;
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                            ctx.R0 = 253;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                        Memory.Write8(ctx.R2, (byte)(ctx.R0));
                        // Bits 3 and 2 are then cleared with masks 247 and 251, and R3 keeps the
                        // result for the note step; continuing the example at position 0, 0x09
                        // becomes 0x01.
                        ctx.R0 = Memory.Read8(ctx.R2, 0x40034003);
                        ctx.R3 = 247;
                        ctx.R3 = ctx.R3 & ctx.R0;
                        ctx.R1 = 0;
                        ctx.R0 = 251;
                        ctx.R3 = ctx.R3 & ctx.R0;
                        Memory.Write8(ctx.R2, (byte)(ctx.R3));
                        // If this sequence's bit-3 note is set and the record is at position 0,
                        // the byte is rewritten as R3 | 8, so only a copy of a position-0 record
                        // can carry bit 3 again.
                        ctx.R7 = ctx.R13;
                        ctx.R0 = ctx.R7 + ctx.R6;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD005D005);
                        ctx.Z = ctx.R0 == 0x0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                ctx.R1 = 8;
                                ctx.R0 = ctx.R3;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write8(ctx.R2, (byte)(ctx.R0));
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Same rule for the bit-2 note through R12: a position-0 copy gets bit 2
                        // (value 4) set. The byte is read back first, so a bit 3 set just above is
                        // kept.
                        ctx.R1 = ctx.R12;
                        ctx.R0 = Memory.Read8(ctx.R1, 0xD005D005);
                        ctx.Z = ctx.R0 == 0x0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R2, 0x43084308);
                                ctx.R1 = 4;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write8(ctx.R2, (byte)(ctx.R0));
                            }
                        }
                        // Advances the destination pointer and the stored offset by 8 and
                        // increments R8. When R8 reaches 8 the destination holds eight records,
                        // and exitLoops leaves both loops at once; records not yet visited are
                        // neither read nor copied.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                        ctx.R2 = ctx.R2 + 0x8;
                        ctx.R7 = Loads.Word(ctx.R13 + 20, 0x97059705);
                        ctx.R7 = ctx.R7 + 0x8;
                        Memory.Write32(ctx.R13 + 20, ctx.R7);
                        ctx.R0 = 0x1;
                        ctx.R8 = ctx.R8 + ctx.R0;
                        ctx.R1 = ctx.R8;
                        uint lhs3 = ctx.R1;
                        uint rhs3 = 8u;
                        uint res3 = lhs3 - rhs3;
                        ctx.N = (int)res3 < 0;
                        ctx.Z = res3 == 0u;
                        ctx.C = lhs3 >= rhs3;
                        ctx.V = (int)((lhs3 ^ rhs3) & (lhs3 ^ res3)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            exitLoops = true;
                            break;
                        }
                    }
                    // Moves to the next source record; the sequence ends after position 7, when R4
                    // > 7.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 0x8;
                    ctx.R4 = ctx.R4 + 0x1;
                    uint lhs4 = ctx.R4;
                    uint rhs4 = 7u;
                    uint res4 = lhs4 - rhs4;
                    ctx.N = (int)res4 < 0;
                    ctx.Z = res4 == 0u;
                    ctx.V = (int)((lhs4 ^ rhs4) & (lhs4 ^ res4)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // A full destination skips the sequence advance and goes straight to the exit.
                if (exitLoops) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Next sequence; after sequence 7 the pass ends even if fewer than eight records
                // were copied, and the remaining destination slots are not written.
                ctx.R6 = ctx.R6 + 0x1;
                uint lhs5 = ctx.R6;
                uint rhs5 = 7u;
                uint res5 = lhs5 - rhs5;
                ctx.N = (int)res5 < 0;
                ctx.Z = res5 == 0u;
                ctx.C = lhs5 >= rhs5;
                ctx.V = (int)((lhs5 ^ rhs5) & (lhs5 ^ res5)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Frees the 24-byte frame and pops the saved R8–R10 through R3–R5, so R3 ends holding
            // the saved R8 value; R4–R7 are restored next.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 24;
            uint spOut = ctx.R13;
            uint spLoad = spOut;
            ctx.R3 = Memory.Read32(spLoad, 0x46A146A1);
            ctx.R4 = Memory.Read32(spLoad + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(spLoad + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoad, 3);
            ctx.R13 = spOut + 12;
            // pop {r3-r5}
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint spOut2 = ctx.R13;
            uint spLoad2 = spOut2;
            ctx.R4 = Memory.Read32(spLoad2, 0x47004700);
            ctx.R5 = Memory.Read32(spLoad2 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(spLoad2 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(spLoad2 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spLoad2, 4);
            ctx.R13 = spOut2 + 16;
            // pop {r4-r7}
            // pop {r0}
            // bx r0
            uint spOut3 = ctx.R13;
            uint spLoad3 = spOut3;
            // Pops the saved link register into R0 as the jump target.
            ctx.R0 = Memory.Read32(spLoad3, 0xB5F0B5F0);
            ctx.R13 = spOut3 + 4;
            uint tgt3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt3, (tgt3 & 1) != 0);
            // Returning from this method resumes the caller when the target equals its return
            // address. Any other target inside the 0x112-byte window starting at 0x08093B42 raises
            // a jump error; the rest go through Recomp.IndirectJump.
            if ((tgt3 & ~1U) != funcBase) {
                if ((tgt3 & ~1U) - 0x08093B42u < 0x112u) throw Recomp.JumpError(nameof(unk_LinkedSequencesToMoves8_v2), 0x08093C52u, tgt3);
                Recomp.IndirectJump(ctx, tgt3);
            }
        }
    }
}
