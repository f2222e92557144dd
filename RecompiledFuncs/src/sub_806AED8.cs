/*
 * Looks up a species and level in a table of 64 cached 20-byte records, then hands out four moves,
 * an HP value, two attack bytes and two defence bytes for that pair. The table starts 12092 bytes
 * past a base pointer read from a fixed address. The scan stops at the first record matching both
 * species and level, at the first record whose species field is zero, or after all 64 records. A
 * match copies the record out; a free record is first filled through sub_8072AC8 and the
 * CalcSpecies*AtLevel helpers, then copied out; a full table computes the values into a stack
 * buffer and stores nothing in the table. Each path feeds the moves through
 * InitPokemonMoveOrNullObject into 8-byte entries of the structure passed in R0, writes HP, attack
 * and defence through the pointers passed in R1, R2 and R3, and writes a zero byte at R0+32.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_806AED8(RecompContext ctx) {
            // Clearing the low bit lets the final jump compare against the popped target whatever
            // its mode bit; a match ends the method with a plain C# return.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 5, 4, 6, 1);
            CheckEvents(ctx);

            // PUSH {R4, R5, R6, R7, LR}
            uint sp = ctx.R13 - 20u;
            // The saved block is 20 bytes: R4 to R7 at the lowest addresses, then R14, which the
            // last pop reads back as the jump target.
            AGBModern.Memory.Write32(sp, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R6);
            AGBModern.Memory.Write32(sp + 12u, ctx.R7);
            AGBModern.Memory.Write32(sp + 16u, ctx.R14);
            // The stores are charged as one sequential burst: the cycle count gives back what
            // CPUTiming.SequentialSaving computes for the 5 words at sp.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // The high registers are staged through R5 to R7 so the next push can save them; at
            // exit they come back through low registers into R8 to R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // PUSH {R8, R9, R10}
            sp = ctx.R13 - 12u;
            AGBModern.Memory.Write32(sp, ctx.R5);
            AGBModern.Memory.Write32(sp + 4u, ctx.R6);
            AGBModern.Memory.Write32(sp + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            // Reserves 24 bytes of locals: bytes 0-7 are the move buffer used only when the table
            // is full, slots 8, 12 and 16 hold the incoming R1, R2 and R3 output pointers, and
            // slot 20 holds the address that gets the closing zero byte.
            ctx.R13 = sp - 24u;

            // R10 keeps the destination structure for the whole routine, since R0 is reused for
            // every call.
            ctx.R10 = ctx.R0;
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R3);
            // After 20 + 12 + 24 bytes of stack growth, the caller's stack pointer lies 56 bytes
            // up, so these reads fetch the fifth and sixth arguments: species and level.
            ctx.R0 = Loads.Word(ctx.R13 + 56u, 1183336072u);
            ctx.R1 = Loads.Word(ctx.R13 + 60u, 67109888u);
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R0 << 16;
            // Sign-extends the low halfword: 0x00010005 gives 5, and 0x0000FFFF gives 0xFFFFFFFF
            // (-1).
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = 33797144u;
            // R1 keeps the fixed address through the whole scan, R4 carries the record offset
            // (12092 plus 20 per index) and R3 carries the index.
            ctx.R0 = Loads.Word(ctx.R1, 419830022u);
            ctx.R4 = 12092u;
            ctx.R6 = ctx.R0 + ctx.R4;
            ctx.R3 = 0u;
            TakeBranch();

            // search the 64 cached records (20 bytes each) for species R7 at level R8
            bool found = false;
            while (true) {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                ctx.R2 = Loads.Halfword(ctx.R6, 1601199984u);
                ctx.R5 = 0u;
                // A zero species field marks a free record and ends the scan with R3 at that
                // index, so records after it are never checked. A request for species 0 can never
                // match, because this test runs first.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R5, 3519271363u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    break;
                }
                TakeBranch();

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                CheckEvents(ctx);
                // The unsigned halfword in R2 is sign-extended so a field of 0xFFFF equals a
                // requested -1.
                ctx.R0 = ctx.R2 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.Z = ctx.R0 == ctx.R7;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 3509113128u);
                    ctx.Z = ctx.R0 == ctx.R8;
                    if (ctx.Z) {
                        // cached record found: hand out its moves and stats
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 0, 0);
                        // R8 and R9 point at the record's attack bytes (+14) and defence bytes
                        // (+16) for CopyStatBytes; the moves are read from +4.
                        ctx.R5 = ctx.R6 + 14u;
                        ctx.R8 = ctx.R5;
                        ctx.R0 = ctx.R6 + 16u;
                        ctx.R9 = ctx.R0;
                        ctx.R1 = ctx.R10 + 32u;
                        // Slot 20 gets R10+32, the address the shared epilogue clears; each of the
                        // three paths stores it before reaching the epilogue.
                        AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R1);
                        ctx.R5 = ctx.R6 + 4u;
                        ctx.R4 = ctx.R10;
                        // R7 counts 3, 2, 1, 0 and the loop stops once it drops below zero. So
                        // four moves are handed out, each 2-byte move id going to the next 8-byte
                        // entry at R10.
                        ctx.R7 = 3u;
                        while (true) {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            CheckEvents(ctx);
                            ctx.R1 = Loads.Halfword(ctx.R5, 4029149223u);
                            ctx.R0 = MoveFlags(ctx, ctx.R4);
                            // When Call reports false, the method returns at once with its frame
                            // still pushed; the same holds for every call below.
                            if (!Call(ctx, Funcs.InitPokemonMoveOrNullObject, 134655805u)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R5 = ctx.R5 + 2u;
                            ctx.R4 = ctx.R4 + 8u;
                            ctx.R7 = ctx.R7 - 1u;
                            ctx.N = (int)ctx.R7 < 0;
                            ctx.V = false;
                            if (ctx.N) {
                                break;
                            }
                            TakeBranch();
                        }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                        // The record layout used here is: +0 species, +2 level, +4 four move
                        // halfwords, +12 HP, +14 two attack bytes, +16 two defence bytes.
                        ctx.R0 = Loads.Halfword(ctx.R6 + 12u, 2148565008u);
                        ctx.R2 = Loads.Word(ctx.R13 + 8u, 620766464u);
                        AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R0);
                        CopyStatBytes(ctx);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        TakeBranch();
                        found = true;
                        break;
                    }
                }
                TakeBranch();

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 20u;
                ctx.R3 = ctx.R3 + 1u;
                // Index 63 gives diff 0, so the scan goes on to test the last record. Index 64
                // gives diff 1, which is signed 'greater than', so the scan ends with R3 = 64.
                uint diff = ctx.R3 - 63u;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((ctx.R3 ^ 63u) & (ctx.R3 ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    TakeBranch();
                    break;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // R6 becomes base + 12092 + 20 × index, so index 2 is base + 12132; the base is
                // re-read on every pass.
                ctx.R0 = Loads.Word(ctx.R1, 2285013042u);
                ctx.R6 = ctx.R0 + ctx.R4;
            }

            if (!found) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R3 is 64 only when every record was checked without finding a match or a free
                // slot. Any smaller value means R6 points at a free record.
                ctx.Z = ctx.R3 == 64u;
                if (ctx.Z) {
                    // no free record: work the values out in the stack buffer
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // sub_8072AC8 gets the buffer in R0, the species in R1 and the level in R2,
                    // and its moves are then read as four halfwords from the first 8 stack bytes.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = MoveFlags(ctx, ctx.R7);
                    ctx.R2 = ctx.R8;
                    if (!Call(ctx, Funcs.sub_8072AC8, 134655891u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R10 + 32u;
                    AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R0);
                    ctx.R5 = ctx.R13;
                    ctx.R4 = ctx.R10;
                    ctx.R6 = 3u;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        CheckEvents(ctx);
                        ctx.R1 = Loads.Halfword(ctx.R5, 4029149223u);
                        ctx.R0 = MoveFlags(ctx, ctx.R4);
                        if (!Call(ctx, Funcs.InitPokemonMoveOrNullObject, 134655911u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 2u;
                        ctx.R4 = ctx.R4 + 8u;
                        ctx.R6 = ctx.R6 - 1u;
                        ctx.N = (int)ctx.R6 < 0;
                        ctx.V = false;
                        if (ctx.N) {
                            break;
                        }
                        TakeBranch();
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = MoveFlags(ctx, ctx.R7);
                    ctx.R1 = ctx.R8;
                    // The HP result goes straight to the caller's R1 pointer; on this path nothing
                    // is written to the table.
                    if (!Call(ctx, Funcs.CalcSpeciesHPAtLevel, 134655929u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 8u, 620766464u);
                    AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R5 = 0u;
                    // R5 runs 0 then 1 and is passed as the third argument, giving two attack and
                    // two defence bytes at the output pointers plus R5. CompareFlags(2, 1) yields
                    // 1 with no overflow, so 'greater than' holds and the loop ends; at R5 = 1 the
                    // result is zero and it repeats.
                    while (true) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        CheckEvents(ctx);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R8;
                        ctx.R2 = MoveFlags(ctx, ctx.R5);
                        if (!Call(ctx, Funcs.CalcSpeciesAtkAtLevel, 134655945u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R13 + 12u, 1879601160u);
                        ctx.R1 = ctx.R2 + ctx.R5;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R8;
                        ctx.R2 = MoveFlags(ctx, ctx.R5);
                        if (!Call(ctx, Funcs.CalcSpeciesDefAtLevel, 134655961u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R13 + 16u, 1879601160u);
                        ctx.R1 = ctx.R2 + ctx.R5;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R5 = ctx.R5 + 1u;
                        CompareFlags(ctx, ctx.R5, 1u);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        TakeBranch();
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    TakeBranch();
                } else {
                    // free record: fill it in and hand out its values
                    TakeBranch();
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                    // Species and level are written first, because the HP and stat calls below
                    // read them back from the record as signed halfwords.
                    AGBModern.Memory.Write16(ctx.R6, (ushort)ctx.R7);
                    ctx.R5 = ctx.R8;
                    AGBModern.Memory.Write16(ctx.R6 + 2u, (ushort)ctx.R5);
                    // R4 is not reassigned before the later move loop, which reads the record's
                    // four moves through it.
                    ctx.R4 = ctx.R6 + 4u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = MoveFlags(ctx, ctx.R7);
                    ctx.R2 = ctx.R8;
                    if (!Call(ctx, Funcs.sub_8072AC8, 134655993u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 2u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4196465184u);
                    if (!Call(ctx, Funcs.CalcSpeciesHPAtLevel, 134656005u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 1, 0, 0);
                    // The computed HP is cached at +12; the attack and defence bytes below go to
                    // +14 and +16 the same way.
                    AGBModern.Memory.Write16(ctx.R6 + 12u, (ushort)ctx.R0);
                    ctx.R5 = 0u;
                    ctx.R0 = ctx.R6 + 14u;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = ctx.R6 + 16u;
                    ctx.R9 = ctx.R1;
                    ctx.R2 = ctx.R10 + 32u;
                    AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R2);
                    while (true) {
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        CheckEvents(ctx);
                        ctx.R1 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                        ctx.R2 = 2u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026658817u);
                        ctx.R2 = MoveFlags(ctx, ctx.R5);
                        if (!Call(ctx, Funcs.CalcSpeciesAtkAtLevel, 134656041u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                        ctx.R2 = ctx.R8;
                        ctx.R1 = ctx.R2 + ctx.R5;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                        ctx.R2 = 2u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4026658817u);
                        ctx.R2 = MoveFlags(ctx, ctx.R5);
                        if (!Call(ctx, Funcs.CalcSpeciesDefAtLevel, 134656061u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R2 = ctx.R9;
                        ctx.R1 = ctx.R2 + ctx.R5;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R5 = ctx.R5 + 1u;
                        // This is the same test as CompareFlags(R5, 1): the loop runs for R5 = 0
                        // and 1 and leaves at 2.
                        uint remaining = ctx.R5 - 1u;
                        ctx.N = (int)remaining < 0;
                        ctx.Z = remaining == 0u;
                        ctx.V = (int)((ctx.R5 ^ 1u) & (ctx.R5 ^ remaining)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        TakeBranch();
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // With the record complete, the hand-out matches the hit path: four moves from
                    // record+4, then HP from +12, then the stat bytes through CopyStatBytes.
                    ctx.R5 = ctx.R10;
                    ctx.R7 = 3u;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        CheckEvents(ctx);
                        ctx.R1 = Loads.Halfword(ctx.R4, 4029149223u);
                        ctx.R0 = MoveFlags(ctx, ctx.R5);
                        if (!Call(ctx, Funcs.InitPokemonMoveOrNullObject, 134656085u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 2u;
                        ctx.R5 = ctx.R5 + 8u;
                        ctx.R7 = ctx.R7 - 1u;
                        ctx.N = (int)ctx.R7 < 0;
                        ctx.V = false;
                        if (ctx.N) {
                            break;
                        }
                        TakeBranch();
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
                    ctx.R0 = Loads.Halfword(ctx.R6 + 12u, 2150137896u);
                    ctx.R5 = Loads.Word(ctx.R13 + 8u, 620766464u);
                    AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    CopyStatBytes(ctx);
                }
            }

            // All three paths meet here; the zero byte goes to the R10+32 address saved in slot
            // 20.
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 2, 3);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            ctx.R1 = Loads.Word(ctx.R13 + 20u, 2953228294u);
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Releases the 24 bytes of locals so the pops start at the saved high registers.
            ctx.R13 = ctx.R13 + 24u;

            // POP {R3, R4, R5} into R8, R9, R10
            sp = ctx.R13;
            // The saved high registers come back through R3 to R5 in push order, then move to R8,
            // R9 and R10.
            ctx.R3 = AGBModern.Memory.Read32(sp, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(sp + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // POP {R4, R5, R6, R7}
            sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;

            // POP {R0}; BX R0
            sp = ctx.R13;
            // The R14 saved at entry is popped into R0 and used as the branch target.
            ctx.R0 = AGBModern.Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address just returns. A target inside the fixed
            // 448-byte window starting at 134655706 throws Recomp.JumpError naming this routine.
            // Any other target is handed to Recomp.IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134655706u < 448u) {
                    throw Recomp.JumpError("sub_806AED8", 134656152u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }

            // Runs pending scheduler events once the cycle count reaches NextEvent; each loop
            // calls it on every pass, so long scans still service events.
            static void CheckEvents(RecompContext context) {
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(context);
                }
            }

            // Adds the fetch cost of a taken branch.
            static void TakeBranch() {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Sets N and Z from the value and clears C and V, returning the value unchanged so the
            // flag update and the assignment happen in one expression.
            static uint MoveFlags(RecompContext context, uint value) {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                context.C = false;
                context.V = false;
                return value;
            }

            // Subtraction flags: C means no borrow (left >= right unsigned) and V means signed
            // overflow. Callers test !Z && N == V, which is signed 'greater than'.
            static void CompareFlags(RecompContext context, uint left, uint right) {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Sets R14 to the link and runs the callee, then reports whether execution may
            // continue. It returns true when no unwind is in progress, or when Recomp.TryResumeAt
            // accepts link - 1, which drops the low bit that every link here carries.
            static bool Call(RecompContext context, Action<RecompContext> callee, uint link) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                context.R14 = link;
                callee(context);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(link - 1u);
            }

            // Copies two bytes from R8+i to the pointer in slot 12 and two from R9+i to the
            // pointer in slot 16, for i = 0 and 1. Callers must point R8 and R9 at a record's +14
            // and +16 fields first; R0 to R3 and R5 are overwritten.
            static void CopyStatBytes(RecompContext context) {
                context.R5 = 0u;
                context.R3 = context.R8;
                context.R2 = context.R9;
                while (true) {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 0, 3, 3, 3);
                    CheckEvents(context);
                    // The output pointers are re-read from the stack on each pass, since R0 and R1
                    // serve as scratch.
                    context.R0 = Loads.Word(context.R13 + 12u, 425204056u);
                    context.R1 = context.R0 + context.R5;
                    context.R0 = context.R3 + context.R5;
                    context.R0 = AGBModern.Memory.Read8(context.R0, 2550437892u);
                    AGBModern.Memory.Write8(context.R1, (byte)context.R0);
                    context.R0 = Loads.Word(context.R13 + 16u, 424679760u);
                    context.R1 = context.R0 + context.R5;
                    context.R0 = context.R2 + context.R5;
                    context.R0 = AGBModern.Memory.Read8(context.R0, 889271553u);
                    AGBModern.Memory.Write8(context.R1, (byte)context.R0);
                    context.R5 = context.R5 + 1u;
                    CompareFlags(context, context.R5, 1u);
                    if (!context.Z && context.N == context.V) {
                        break;
                    }
                    TakeBranch();
                }
            }
        }
    }
}
