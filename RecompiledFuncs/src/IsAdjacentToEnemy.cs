/*
 * Runs four guest processor routines against the RecompContext register file and emulated memory.
 * Each step is charged to Scheduler.Cycles, and pending events are serviced whenever the count
 * reaches Scheduler.NextEvent. sub_80495E4 fills a 56-by-32 table of word slots, 0xe8c0 bytes past
 * the base pointer stored at 0x203b418, so that slot (x, y) holds the address of 24-byte record
 * number y*56+x, which starts 0x3a18 past that base. GetTile and GetTileMut read that table for
 * in-range coordinates and otherwise fall back to the pointer stored at 0x203b430.
 * IsAdjacentToEnemy adds eight table offsets to an entity's coordinates, fetches each record
 * through GetTile and passes its word at offset 16 to GetEntityType and
 * GetTreatmentBetweenMonsters.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using LibRecomp.Attributes;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes an entity pointer in R0 and returns R0 = 1 as soon as one of eight probed
            /// positions yields a nonzero word at record offset 16, with nonzero GetEntityType and
            /// a low result byte of 1 from GetTreatmentBetweenMonsters; otherwise it returns R0 =
            /// 0. R4–R6 are preserved on the emulated stack.
            /// </summary>
            [RecompiledFunction("pokeemerald.elf", 0x80494EC)]
            public static void IsAdjacentToEnemy(RecompContext ctx) {
                // The return address with its low (Thumb) bit cleared; the final jump compares the
                // popped target against it to decide between a plain C# return and a dispatched
                // jump.
                ulong _retaddr_ = ctx.R14 & ~1UL;
                // Charges the entry fetch and gives the scheduler a chance to run events before
                // any guest state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                {uint src = ctx.R13; uint tmp = src - 16;
                // Pushes R4, R5, R6 and R14 in ascending order from SP-16, so R4 sits at the
                // lowest address; the pops at the end read them back in the same order.
                AGBModern.Memory.Write32(tmp, ctx.R4);
                AGBModern.Memory.Write32(tmp + 4, ctx.R5);
                AGBModern.Memory.Write32(tmp + 8, ctx.R6);
                AGBModern.Memory.Write32(tmp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4); }
                ctx.R13 = (uint)(ctx.R13 - 16);
                // R5 keeps the entity pointer across the three nested calls, which may clobber
                // R0–R3; R6 is the probe index, starting at 0.
                ctx.R5 = ctx.R0;
                ctx.R6 = 0;
                bool found = false;
                while (true) {
                    // Charged once per probe, and events are serviced inside the loop so a long
                    // scan cannot run past NextEvent unchecked.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }

                    ctx.R1 = 4;
                    // The entity's first coordinate is a signed halfword at offset 4; the second,
                    // at offset 6, is loaded below.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xb200b2);
                    ctx.R1 = 0x80f4448;
                    // Each table entry is 4 bytes, two signed halfwords, so entry R6 starts at
                    // 0x80f4448 + R6*4; the halfword at +0 is added to the first coordinate and
                    // the one at +2 to the second.
                    ctx.R2 = ctx.R6 << 2;
                    ctx.R2 += ctx.R1;
                    ctx.R3 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x23062306);
                    ctx.R0 += ctx.R1;
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 0x5ed25ed2);
                    ctx.R3 = 2;
                    ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xf000f000);
                    {uint op1 = (uint)ctx.R1; uint op2 = (uint)ctx.R2; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                    // Second coordinate plus its offset; for example, a value of 10 with an offset
                    // of -1 gives R1 = 9, and GetTile then receives (R0, R1) as its two
                    // coordinates.
                    ctx.R1 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 must hold the resume point plus the Thumb bit before the call, because
                    // GetTile captures it as _retaddr_ and only returns normally when its popped
                    // address matches.
                    ctx.R14 = 0x8049511;
                    Funcs.GetTile(ctx);

                    // If the runtime is unwinding and cannot resume at the instruction after the
                    // call, the routine returns at once, skipping both the rest of the loop and
                    // the register restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049510)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // GetTile returns an address, and the word at offset 16 of that 24-byte record
                    // decides whether this probe goes further; a zero word skips straight to the
                    // next index.
                    ctx.R4 = Loads.Word(ctx.R0 + 16, 0xd012d012);
                    ctx.Z = ctx.R4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {uint op1 = (uint)ctx.R4; uint op2 = 0; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                        ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804951D;
                        // GetEntityType receives the offset-16 word in R0 (copied there with flags
                        // by the add of zero); a zero result also skips to the next index.
                        Funcs.GetEntityType(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804951C)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // Arguments for GetTreatmentBetweenMonsters: R0 is the probing entity,
                            // R1 the offset-16 word, R2 = 0 and R3 = 1.
                            ctx.R0 = ctx.R5;
                            {uint op1 = (uint)ctx.R4; uint op2 = 0; uint r = unchecked(op1 + op2); ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                            ctx.R1 = r;
                            }
                            ctx.R2 = 0;
                            {uint r = 1; ctx.N = (int)r < 0; ctx.Z = r == 0;
                            ctx.R3 = r;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x804952D;
                            Funcs.GetTreatmentBetweenMonsters(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804952C)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The shift pair keeps only the low byte, because C# >> on uint is
                            // logical; for example, a result of 0x101 becomes 1 and counts as a
                            // match.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            {uint op1 = (uint)ctx.R0; uint op2 = 1; uint r = unchecked(op1 - op2); ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {uint r = 1; ctx.N = (int)r < 0; ctx.Z = r == 0;
                                ctx.R0 = r;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // A match leaves the loop with R0 = 1 and skips the zero return
                                // below.
                                found = true;
                                break;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The index is tested after the increment and the loop exits once it is
                    // greater than 7, so indexes 0 through 7 are each probed exactly once.
                    ctx.R6 = ctx.R6 + 1;
                    {uint op1 = (uint)ctx.R6; uint op2 = 7; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // All eight probes failed, so the result is 0.
                if (!found) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {uint r = 0; ctx.N = (int)r < 0; ctx.Z = r == 0;
                    ctx.R0 = r;
                    }
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {uint src = ctx.R13; uint tmp = src;
                // Restores R4–R6 from the words pushed on entry; the saved R14 is then popped into
                // R1 and used as the jump target.
                ctx.R4 = AGBModern.Memory.Read32(tmp, 0x47084708);
                ctx.R5 = AGBModern.Memory.Read32(tmp + 4, 0x47084708);
                ctx.R6 = AGBModern.Memory.Read32(tmp + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                ctx.R13 = (uint)(src + 12); }
                {uint src = ctx.R13; uint tmp = src;
                ctx.R1 = AGBModern.Memory.Read32(tmp, 0);
                ctx.R13 = (uint)(src + 4); }
                {uint _targetAddr = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1) != 0);
                // A target equal to the entry return address means an ordinary return to the C#
                // caller; any other target is dispatched through IndirectJump.
                if ((_targetAddr & ~(uint)1) != _retaddr_){
                    // A target that lands inside this routine's own body cannot be reached by a
                    // dispatched jump, so it is reported as an error instead.
                    if ((_targetAddr & ~(uint)1) >= 0x80494EE && (_targetAddr & ~(uint)1) < 0x804954A) { throw Recomp.JumpError("IsAdjacentToEnemy", 0x8049548, _targetAddr);}
                    Recomp.IndirectJump(ctx, _targetAddr);}
                }
            }
            /// <summary>
            /// Maps signed coordinates x (R0) and y (R1) to a word returned in R0: the slot at
            /// base+0xe8c0+x*4+y*224 when 0 ≤ x ≤ 55 and 0 ≤ y ≤ 31, else the word stored at
            /// 0x203b430. Only R14 is pushed, because just R0–R3 are used.
            /// </summary>
            [RecompiledFunction("pokeemerald.elf", 0x804954C)]
            public static void GetTile(RecompContext ctx) {
                ulong _retaddr_ = ctx.R14 & ~1UL;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                {uint src = ctx.R14; uint tmp = ctx.R13 - 4;
                AGBModern.Memory.Write32(tmp, src); }
                ctx.R13 = (uint)(ctx.R13 - 4);
                ctx.R2 = ctx.R0;
                ctx.R3 = ctx.R1;
                bool loaded = false;
                {uint op1 = (uint)ctx.R2; uint op2 = 0; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                }
                // N != V after subtracting 0 is a signed "less than", so any negative x goes to
                // the fallback.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint op1 = (uint)ctx.R3; uint op2 = 0; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {uint op1 = (uint)ctx.R2; uint op2 = 55; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                        }
                        // !Z with N == V is a signed "greater than", so x = 56 or more is out of
                        // range, while 55 is still accepted.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {uint op1 = (uint)ctx.R3; uint op2 = 31; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = op1 >= op2; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                            }
                            // Same test for y against 31, giving 32 valid rows.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 3, 1, 3);
                                ctx.R0 = 0x203b418;
                                // The table base is read through the pointer at 0x203b418 on every
                                // call, so it follows any change to that pointer.
                                ctx.R1 = Loads.Word(ctx.R0, 0xd800d8);
                                ctx.R2 = ctx.R2 << 2;
                                // y*8 - y = y*7, shifted left by 5 gives y*224, the size of one
                                // 56-slot row; for example, x = 3 and y = 2 give 12 + 448 = 460
                                // bytes past base+0xe8c0.
                                ctx.R0 = ctx.R3 << 3;
                                ctx.R0 = ctx.R0 - ctx.R3;
                                ctx.R0 = ctx.R0 << 5;
                                ctx.R2 = ctx.R2 + ctx.R0;
                                ctx.R0 = 0xe8c0;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                {uint op1 = (uint)ctx.R1; uint op2 = (uint)ctx.R2; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                                ctx.R1 = r;
                                }
                                // Returns the stored slot word; after sub_80495E4 has run, this is
                                // the address of record y*56+x.
                                ctx.R0 = Loads.Word(ctx.R1, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                loaded = true;
                            }
                        }
                    }
                }

                if (!loaded) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    // Out-of-range coordinates all share the one word stored at 0x203b430.
                    ctx.R0 = 0x203b430;
                    ctx.R0 = Loads.Word(ctx.R0, 0x47084708);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {uint src = ctx.R13; uint tmp = src;
                // Pops the saved R14 into R1 so that R0 keeps the result while the return is
                // dispatched.
                ctx.R1 = AGBModern.Memory.Read32(tmp, 0xb430b430);
                ctx.R13 = (uint)(src + 4); }
                {uint _targetAddr = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1) != 0);
                if ((_targetAddr & ~(uint)1) != _retaddr_){
                    // Same return rule as in IsAdjacentToEnemy, with this routine's own body
                    // range.
                    if ((_targetAddr & ~(uint)1) >= 0x804954E && (_targetAddr & ~(uint)1) < 0x8049590) { throw Recomp.JumpError("GetTile", 0x804958A, _targetAddr);}
                    Recomp.IndirectJump(ctx, _targetAddr);}
                }
            }
            /// <summary>
            /// Same coordinate checks and in-range slot read as GetTile, but an out-of-range lookup
            /// returns 0x202f190 after filling it with 24 bytes copied from the record that the
            /// word at 0x203b430 points to. Writes through that result change only the copy, and
            /// the next out-of-range call overwrites it.
            /// </summary>
            [RecompiledFunction("pokeemerald.elf", 0x8049590)]
            public static void GetTileMut(RecompContext ctx) {
                ulong _retaddr_ = ctx.R14 & ~1UL;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                {uint src = ctx.R13; uint tmp = src - 12;
                // R4 and R5 are pushed along with R14 because the 24-byte copy needs them as
                // transfer registers.
                AGBModern.Memory.Write32(tmp, ctx.R4);
                AGBModern.Memory.Write32(tmp + 4, ctx.R5);
                AGBModern.Memory.Write32(tmp + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3); }
                ctx.R13 = (uint)(ctx.R13 - 12);
                ctx.R2 = ctx.R0;
                ctx.R3 = ctx.R1;
                bool inRange = false;
                {uint op1 = (uint)ctx.R2; uint op2 = 0; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                }
                // x < 0 leaves inRange false and falls through to the copy path.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {uint op1 = (uint)ctx.R3; uint op2 = 0; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {uint op1 = (uint)ctx.R2; uint op2 = 55; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {uint op1 = (uint)ctx.R3; uint op2 = 31; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                            }
                            // Z, or N != V, means y ≤ 31; only when this last test passes do all
                            // four checks hold and inRange become true.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                inRange = true;
                            }
                        }
                    }
                }

                if (!inRange) {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 2, 5, 2);
                    // R0 is both the copy destination and the return value, and R2 is set from it
                    // so that the copy can advance R2 while R0 stays unchanged.
                    ctx.R0 = 0x202f190;
                    ctx.R1 = 0x203b430;
                    {uint op1 = (uint)ctx.R0; uint op2 = 0; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                    ctx.R2 = r;
                    }
                    // The copy source is read through the pointer at 0x203b430 on each call.
                    ctx.R1 = Loads.Word(ctx.R1, 0xc238c238);
                    {uint src = ctx.R1; uint tmp = src;
                    // Two load-three/store-three pairs move 12 bytes each, advancing R1 and R2 by
                    // 12 per pair, so exactly 24 bytes, one record's size, are copied.
                    ctx.R3 = AGBModern.Memory.Read32(tmp, 0xc938c938);
                    ctx.R4 = AGBModern.Memory.Read32(tmp + 4, 0xc938c938);
                    ctx.R5 = AGBModern.Memory.Read32(tmp + 8, 0xc938c938);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                    ctx.R1 = (uint)(src + 12); }
                    {uint src = ctx.R2; uint tmp = src;
                    AGBModern.Memory.Write32(tmp, ctx.R3);
                    AGBModern.Memory.Write32(tmp + 4, ctx.R4);
                    AGBModern.Memory.Write32(tmp + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                    ctx.R2 = (uint)(src + 12); }
                    {uint src = ctx.R1; uint tmp = src;
                    ctx.R3 = AGBModern.Memory.Read32(tmp, 0xe00ee00e);
                    ctx.R4 = AGBModern.Memory.Read32(tmp + 4, 0xe00ee00e);
                    ctx.R5 = AGBModern.Memory.Read32(tmp + 8, 0xe00ee00e);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                    ctx.R1 = (uint)(src + 12); }
                    {uint src = ctx.R2; uint tmp = src;
                    AGBModern.Memory.Write32(tmp, ctx.R3);
                    AGBModern.Memory.Write32(tmp + 4, ctx.R4);
                    AGBModern.Memory.Write32(tmp + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                    ctx.R2 = (uint)(src + 12); }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 2, 1, 3);
                    // Same slot address as in GetTile: base + 0xe8c0 + x*4 + y*224.
                    ctx.R0 = 0x203b418;
                    ctx.R1 = Loads.Word(ctx.R0, 0xd800d8);
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R0 = ctx.R0 - ctx.R3;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R0 = 0xe8c0;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    {uint op1 = (uint)ctx.R1; uint op2 = (uint)ctx.R2; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                    ctx.R1 = r;
                    }
                    ctx.R0 = Loads.Word(ctx.R1, 0xbc02bc02);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {uint src = ctx.R13; uint tmp = src;
                // Restores R4 and R5, then the saved R14 is popped into R1 for the return, leaving
                // R0 as the result.
                ctx.R4 = AGBModern.Memory.Read32(tmp, 0x47084708);
                ctx.R5 = AGBModern.Memory.Read32(tmp + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                ctx.R13 = (uint)(src + 8); }
                {uint src = ctx.R13; uint tmp = src;
                ctx.R1 = AGBModern.Memory.Read32(tmp, 0xb418b418);
                ctx.R13 = (uint)(src + 4); }
                {uint _targetAddr = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1) != 0);
                if ((_targetAddr & ~(uint)1) != _retaddr_){
                    if ((_targetAddr & ~(uint)1) >= 0x8049592 && (_targetAddr & ~(uint)1) < 0x80495E4) { throw Recomp.JumpError("GetTileMut", 0x80495DA, _targetAddr);}
                    Recomp.IndirectJump(ctx, _targetAddr);}
                }
            }
            /// <summary>
            /// Rebuilds the slot table for all 56×32 coordinates, then zeroes two halfwords at
            /// base+0x3a0e and base+0x3a10 and one byte at base+0x13570. R4–R7, R8 and R9 are all
            /// preserved on the emulated stack.
            /// </summary>
            [RecompiledFunction("pokeemerald.elf", 0x80495E4)]
            public static void sub_80495E4(RecompContext ctx) {
                ulong _retaddr_ = ctx.R14 & ~1UL;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 4, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                {uint src = ctx.R13; uint tmp = src - 20;
                // Pushes R4–R7 and R14 (20 bytes); R8 and R9 are then saved through R6 and R7 with
                // a second 8-byte push.
                AGBModern.Memory.Write32(tmp, ctx.R4);
                AGBModern.Memory.Write32(tmp + 4, ctx.R5);
                AGBModern.Memory.Write32(tmp + 8, ctx.R6);
                AGBModern.Memory.Write32(tmp + 12, ctx.R7);
                AGBModern.Memory.Write32(tmp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 5); }
                ctx.R13 = (uint)(ctx.R13 - 20);
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                {uint src = ctx.R13; uint tmp = src - 8;
                AGBModern.Memory.Write32(tmp, ctx.R6);
                AGBModern.Memory.Write32(tmp + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2); }
                ctx.R13 = (uint)(ctx.R13 - 8);
                ctx.R2 = 0;
                // R9 and R12 both hold 0x203b418, the location of the base pointer; R7 holds the
                // slot table offset and R8 the record array offset, and these stay fixed across
                // both loops.
                ctx.R0 = 0x203b418;
                ctx.R9 = ctx.R0;
                ctx.R12 = ctx.R9;
                ctx.R7 = 0xe8c0;
                ctx.R1 = 0x3a18;
                ctx.R8 = ctx.R1;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(13, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }

                    // R1 becomes y*7 and R0 becomes ((y*4+y)*4+y)*64 = y*1344, which is 56 records
                    // of 24 bytes; for example, y = 2 gives R1 = 14 and R0 = 2688.
                    ctx.R1 = ctx.R2 << 3;
                    ctx.R0 = ctx.R2 << 2;
                    // R6 keeps y+1 because R2 is reused inside the inner loop as the slot offset.
                    ctx.R6 = ctx.R2 + 1;
                    ctx.R1 = ctx.R1 - ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R4 = 0;
                    // Slot offset of (0, y) is y*224, which steps by 4 for each x in the inner
                    // loop.
                    ctx.R2 = ctx.R1 << 5;
                    ctx.R3 = ctx.R8;
                    // R5 is the record offset of (0, y), which is 0x3a18 + y*1344, and R4 adds 24
                    // per x.
                    ctx.R5 = ctx.R0 + ctx.R3;
                    // R3 counts down from 55 and the loop leaves once it goes negative, so x runs
                    // through 0..55, 56 iterations.
                    ctx.R3 = 0x37;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }

                        ctx.R1 = ctx.R12;
                        // The base pointer is reloaded on every slot write rather than cached.
                        ctx.R0 = Loads.Word(ctx.R1, 0x18891889);
                        ctx.R1 = ctx.R0 + ctx.R7;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        // Stores base+0x3a18+y*1344+x*24 into slot base+0xe8c0+y*224+x*4; for
                        // example, (x, y) = (2, 1) writes base+0x3a18+1392 into the slot at
                        // base+0xe8c0+232.
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                        ctx.R4 = (uint)(ctx.R4 + 24);
                        ctx.R2 = ctx.R2 + 4;
                        ctx.R3 = unchecked((uint)(ctx.R3 - 1));
                        {uint op1 = (uint)ctx.R3; uint op2 = 0; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                        }
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R6;
                    {uint op1 = (uint)ctx.R2; uint op2 = 31; uint r = unchecked(op1 - op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.V = ((op1 ^ op2) & (op1 ^ r)) >> 31 != 0;
                    }
                    // Leaves after y = 31, so rows 0 through 31 are filled, matching GetTile's
                    // range check.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 5, 5, 4, 2);
                ctx.R2 = 0;
                ctx.R3 = ctx.R9;
                // R2 and R3 are both 0 here, so the following stores write zero values.
                ctx.R1 = Loads.Word(ctx.R3, 0x19081908);
                ctx.R4 = 0x3a0e;
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.R3 = 0;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R4 = (uint)(ctx.R4 + 2);
                ctx.R0 = ctx.R1 + ctx.R4;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 = 0x13570;
                {uint op1 = (uint)ctx.R1; uint op2 = (uint)ctx.R0; uint r = unchecked(op1 + op2); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < op1; ctx.V = ((op1 ^ r) & (op2 ^ r)) >> 31 != 0;
                ctx.R1 = r;
                }
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R3);
                {uint src = ctx.R13; uint tmp = src;
                // Pops the two words pushed second and moves them back into R8 and R9 before R4–R7
                // are restored.
                ctx.R3 = AGBModern.Memory.Read32(tmp, 0x46a146a1);
                ctx.R4 = AGBModern.Memory.Read32(tmp + 4, 0x46a146a1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 2);
                ctx.R13 = (uint)(src + 8); }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                {uint src = ctx.R13; uint tmp = src;
                ctx.R4 = AGBModern.Memory.Read32(tmp, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(tmp + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(tmp + 8, 0x47004700);
                ctx.R7 = AGBModern.Memory.Read32(tmp + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
                ctx.R13 = (uint)(src + 16); }
                {uint src = ctx.R13; uint tmp = src;
                // The saved R14 is popped into R0 here, so this routine returns no value in R0.
                ctx.R0 = AGBModern.Memory.Read32(tmp, 0xb418b418);
                ctx.R13 = (uint)(src + 4); }
                {uint _targetAddr = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1) != 0);
                if ((_targetAddr & ~(uint)1) != _retaddr_){
                    if ((_targetAddr & ~(uint)1) >= 0x80495E6 && (_targetAddr & ~(uint)1) < 0x804966C) { throw Recomp.JumpError("sub_80495E4", 0x8049656, _targetAddr);}
                    Recomp.IndirectJump(ctx, _targetAddr);}
                }
            }
        }
    }
}
