/*
 * Three routines that read a shared signed-halfword table and a shared block of state, working on
 * a guest register context. Each one charges Scheduler.Cycles for its work and calls
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. Each saves registers on the
 * emulated stack at R13 and restores them before returning through a popped address. sub_8060800
 * counts table entries of at most 1 and splits an index against that count. sub_8060860 turns a
 * state field and one entry into 1 or 0. sub_8060890 derives a byte from the entry that a state
 * field selects and writes it, with two copied halfwords, into a fixed record. Arguments arrive in
 * R0 and R1, and the flag fields N, Z, C and V decide every branch.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes an output pointer in R0, which may be zero, and a table index in R1, and
            /// leaves its result in R0.
            /// </summary>
            public static void sub_8060800(RecompContext ctx) {
                // The caller's return address with bit 0 cleared; the exit compares the popped
                // address against it to tell a plain return from a redirected one.
                uint ret = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 3 + (ROMFetch(5, 3, 3, 1, 2));
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                {
                    // Pushes R4 to R7 and R14 as five words, with R4 at the lowest address and R14
                    // in the top slot, then gives back the cycles SequentialSaving credits for the
                    // run of stores.
                    uint spc = ctx.R13; uint sp = spc - 20;
                    Memory.Write32(sp, (ctx.R4));
                    Memory.Write32(sp + 4, (ctx.R5));
                    Memory.Write32(sp + 8, (ctx.R6));
                    Memory.Write32(sp + 12, (ctx.R7));
                    Memory.Write32(sp + 16, (ctx.R14));
                    Scheduler.Cycles -= SequentialSaving(sp, 5);
                    ctx.R13 = spc - 20;
                }
                // The output pointer moves to R5 and the index to R4. R1 starts a counter at zero.
                // R2 takes the entry count from the word at R0, and R12 keeps that word's address
                // so the count can be read again later.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R1 = 0;
                ctx.R0 = 0x202F258;
                ctx.R2 = Loads.Word(ctx.R0, 0x4E0C4E0C);
                ctx.R12 = ctx.R0;
                ctx.R6 = 0x0202F248;
                {
                    // Signed compare of 0 against the count: N equal to V means 0 is at least the
                    // count, so a count of zero or a negative count skips the loop and leaves R1
                    // at 0.
                    uint _res = ctx.R1 - ctx.R2;
                    ctx.N = (int)(_res) < 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R2) & (ctx.R1 ^ _res)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R6;
                    // Walks R3 through the table two bytes at a time. R2 is decremented each pass
                    // and the loop breaks when it hits zero, so a positive count runs exactly that
                    // many passes.
                    while (true) {
                        Scheduler.Cycles += 1 + (ROMFetch(2, 0, 1, 0, 1));
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        ctx.R7 = 0;
                        // Read as signed, so an entry of 0xFFFF is -1 and is counted like 0 and 1.
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 0xDC00DC00);
                        {
                            uint _res = ctx.R0 - 1;
                            ctx.N = (int)(_res) < 0;
                            ctx.Z = _res == 0;
                            ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ _res)) < 0;
                        }
                        // Not-zero together with N equal to V means the entry is greater than 1
                        // and is skipped; any entry of 1 or less adds one to R1.
                        if ((!ctx.Z) && (ctx.N == ctx.V)) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 1;
                        }
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R3 = ctx.R3 + 2;
                        ctx.R2 = ctx.R2 - 1;
                        {
                            uint _res = ctx.R2 - 0;
                            ctx.Z = _res == 0;
                        }
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + (ROMFetch(4, 0, 1, 0, 1));
                ctx.R0 = ctx.R4 << 1;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R2 = 0;
                // Loads the entry at the given index, addressed as index times two plus the table
                // base in R6.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xDC07DC07);
                {
                    uint _res = ctx.R0 - 1;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ _res)) < 0;
                }
                // Entry greater than 1: R3 becomes the index minus the low-entry count, and R2
                // becomes the re-read total minus that count. Example: entries 0, 2, 1, 3 and
                // index 3 give R1 = 2, R3 = 1, R2 = 2, and the routine returns 2.
                if ((!ctx.Z) && (ctx.N == ctx.V)) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + (ROMFetch(2, 0, 1, 0, 1));
                    ctx.R3 = ctx.R4 - ctx.R1;
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Loads.Word(ctx.R7, 0x2D002D00);
                    ctx.R2 = ctx.R0 - ctx.R1;
                } else {
                    // Entry of 1 or less: R3 keeps the index and R2 the low-entry count. R1 is
                    // cleared, so the return value is 0. With the entries above and index 2, this
                    // gives R3 = 2 and R2 = 2.
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = ctx.R4;
                    ctx.R2 = ctx.R1;
                    ctx.R1 = 0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // A zero output pointer skips all stores. Otherwise R2 goes to byte 0, R3 to byte
                // 1 and zero to byte 3, each cut to its low 8 bits, while byte 2 is left as it
                // was.
                ctx.Z = ctx.R5 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 2, 0);
                    ctx.R0 = 0;
                    Memory.Write8(ctx.R5, (byte)ctx.R2);
                    Memory.Write8((ctx.R5 + 1), (byte)ctx.R3);
                    Memory.Write8((ctx.R5 + 3), (byte)ctx.R0);
                }
                Scheduler.Cycles += 2 + (ROMFetch(1, 0, 1, 1, 1));
                {
                    // Sets the flags from R1 plus 0, so C and V always end up false and N and Z
                    // describe the returned value.
                    uint _a = ctx.R1; uint _b = 0; uint _res = _a + _b;
                    ctx.N = (int)((uint)_res) < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _a;
                    ctx.V = (int)(((_a) ^ (_res)) & ((_b) ^ (_res))) < 0;
                }
                ctx.R0 = ctx.R1 + 0;
                {
                    // Restores R4 to R7 from the four lowest slots, which leaves R13 pointing at
                    // the saved R14.
                    uint sp = ctx.R13; ctx.R4 = Memory.Read32(sp + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(sp + 4, 0x47084708);
                    ctx.R6 = Memory.Read32(sp + 8, 0x47084708);
                    ctx.R7 = Memory.Read32(sp + 12, 0x47084708);
                    Scheduler.Cycles -= SequentialSaving(sp, 4);
                    ctx.R13 = sp + 16;
                }
                {
                // The saved R14 is popped into R1, which is safe only because the result was
                // already copied into R0 above.
                uint sp = ctx.R13; ctx.R1 = Memory.Read32(sp + 0, 0xB500B500);
                ctx.R13 = sp + 4;
                uint t = ctx.R1;
                Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                    // A target that differs from the entry return address is checked against a
                    // 94-byte window by one unsigned compare. A target below the window's base
                    // wraps to a huge value and fails the test, so only targets inside the window
                    // throw JumpError. Any other target goes to Recomp.IndirectJump.
                    if ((t & ~1u) != ret) {
                        if ((t & ~1u) - 0x8060802 < 94) throw Recomp.JumpError("sub_8060800", 0x806085E, t);
                        Recomp.IndirectJump(ctx, t);
                        return;
                    }
                    return;
                }
            }
            /// <summary>
            /// Takes a table index in R0 and returns 1 or 0 in R0, pushing only R14.
            /// </summary>
            public static void sub_8060860(RecompContext ctx) {
                uint ret = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + (ROMFetch(2, 2, 3, 0, 2));
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                {
                    uint spc = ctx.R13; uint sp = spc;
                    Memory.Write32(sp - 4, (ctx.R14));
                    ctx.R13 = spc - 4;
                }
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x202EE10;
                ctx.R2 = 0x1A;
                // Reads the signed halfword at offset 0x1A of the state block; the same block is
                // used by sub_8060890.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xDD06DD06);
                {
                    uint _res = ctx.R0 - 1;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0;
                    ctx.C = ctx.R0 >= 1;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ _res)) < 0;
                }
                bool one = false;
                // Z set, or N differing from V, means the field is 1 or less. In that case the
                // result is 0 and the table is never read.
                if (ctx.Z || (ctx.N != ctx.V)) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + (ROMFetch(4, 1, 2, 0, 2));
                    ctx.R0 = 0x202F248;
                    // Turns the index into a byte offset into the table that sub_8060800 also
                    // scans.
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xDD05DD05);
                    {
                        uint _res = ctx.R0 - 1;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.C = ctx.R0 >= 1;
                        ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ _res)) < 0;
                    }
                    // An entry of 1 or less sets one, so the routine returns 1 only when the field
                    // is above 1 and the entry is at most 1.
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        one = true;
                    }
                }
                // The N and Z updates copy how the condition codes look after the result is moved
                // in; Z ends up set only for a result of 0.
                if (one) {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    {
                        uint _res = ctx.R0 + 0;
                        ctx.N = (int)((uint)_res) < 0;
                        ctx.Z = _res == 0;
                    }
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    {
                        uint _res = ctx.R0 + 0;
                        ctx.N = (int)((uint)_res) < 0;
                        ctx.Z = _res == 0;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + (ROMFetch(0, 0, 1, 0, 1));
                {
                // Pops the saved R14 into R1 and returns or redirects as in sub_8060800, here
                // against a 44-byte window; R0 keeps the result.
                uint sp = ctx.R13; ctx.R1 = Memory.Read32(sp + 0, 0);
                ctx.R13 = sp + 4;
                uint t = ctx.R1;
                Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                    if ((t & ~1u) != ret) {
                        if ((t & ~1u) - 0x8060862 < 44) throw Recomp.JumpError("sub_8060860", 0x806088C, t);
                        Recomp.IndirectJump(ctx, t);
                        return;
                    }
                    return;
                }
            }
            /// <summary>
            /// Takes in R0 a pointer to two halfwords and writes a byte and those halfwords into a
            /// fixed output record.
            /// </summary>
            public static void sub_8060890(RecompContext ctx) {
                uint ret = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 4 + (ROMFetch(5, 3, 4, 1, 3));
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                {
                    uint spc = ctx.R13; uint sp = spc - 8;
                    Memory.Write32(sp, (ctx.R4));
                    Memory.Write32(sp + 4, (ctx.R14));
                    Scheduler.Cycles -= SequentialSaving(sp, 2);
                    ctx.R13 = spc - 8;
                }
                // R3 keeps the source pointer and R2 the state block base. The signed halfword at
                // offset 0x1E of the block selects which table entry is read next.
                ctx.R3 = ctx.R0;
                ctx.R1 = 0x202F248;
                ctx.R2 = 0x202EE10;
                ctx.R4 = 0x1E;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 0x18401840);
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD013D013);
                {
                    uint _res = ctx.R0 - 1;
                    ctx.Z = _res == 0;
                }
                bool subtract = false;
                // Entry equal to 1: the byte at offset 24 of the state block plus 11. The sum is
                // stored as a byte, so 250 becomes 261 and is written as 5.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + (ROMFetch(2, 1, 1, 1, 1));
                    ctx.R1 = 0x202F238;
                    ctx.R0 = Memory.Read8(ctx.R2 + 24, 0xE009E009);
                    {
                        uint _a = ctx.R0; uint _b = 11; uint _res = _a + _b;
                        ctx.N = (int)((uint)_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _a;
                        ctx.V = (int)(((_a) ^ (_res)) & ((_b) ^ (_res))) < 0;
                    }
                    ctx.R0 = ctx.R0 + 11;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _res = ctx.R0 - 1;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ _res)) < 0;
                    }
                    // Entry greater than 1: exactly 2 gives 0x80, and any larger entry falls
                    // through to the subtraction below.
                    if ((!ctx.Z) && (ctx.N == ctx.V)) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _res = ctx.R0 - 2;
                            ctx.Z = _res == 0;
                            ctx.C = ctx.R0 >= 2;
                            ctx.V = (int)((ctx.R0 ^ 2) & (ctx.R0 ^ _res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + (ROMFetch(2, 1, 1, 0, 1));
                            ctx.R1 = 0x202F238;
                            ctx.R0 = 0x80;
                            {
                                uint _res = ctx.R0 + 0;
                                ctx.N = (int)((uint)_res) < 0;
                                ctx.Z = _res == 0;
                            }
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            subtract = true;
                        }
                    } else {
                        // Entry below 1: zero gives the offset 24 byte plus 1, and a negative
                        // entry falls through to the subtraction below.
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _res = ctx.R0 - 0;
                            ctx.Z = _res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + (ROMFetch(2, 1, 1, 1, 1));
                            ctx.R1 = 0x202F238;
                            ctx.R0 = Memory.Read8(ctx.R2 + 24, 0xE010E010);
                            {
                                uint _a = ctx.R0; uint _b = 1; uint _res = _a + _b;
                                ctx.N = (int)((uint)_res) < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _res < _a;
                                ctx.V = (int)(((_a) ^ (_res)) & ((_b) ^ (_res))) < 0;
                            }
                            ctx.R0 = ctx.R0 + 1;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            subtract = true;
                        }
                    }
                }
                // Subtracts 116 from the entry itself. An entry of 3 yields -113, stored as the
                // byte 0x8F, and an entry of -1 yields -117, stored as 0x8B.
                if (subtract) {
                    Scheduler.Cycles += 1 + (ROMFetch(1, 1, 1, 0, 1));
                    ctx.R1 = 0x202F238;
                    {
                        uint _res = ctx.R0 - 116;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0;
                        ctx.C = ctx.R0 >= 116;
                        ctx.V = (int)((ctx.R0 ^ 116) & (ctx.R0 ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                }
                Scheduler.Cycles += 4 + (ROMFetch(0, 1, 1, 6, 0));
                // The chosen byte goes to offset 0 of the record and the two source halfwords to
                // offsets 4 and 6. Bytes 1 to 3 of the record are not written.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R3, 0x88588858);
                Memory.Write16(ctx.R1 + 4, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R3 + 2, 0xBC10BC10);
                Memory.Write16(ctx.R1 + 6, (ushort)ctx.R0);
                {
                    // Restores only R4, leaving R13 on the saved R14 slot.
                    uint sp = ctx.R13; ctx.R4 = Memory.Read32(sp + 0, 0x47004700);
                    ctx.R13 = sp + 4;
                }
                {
                // The saved R14 is popped into R0, so R0 holds the jump target on return. Targets
                // are checked against a 110-byte window in the same way as in the other two
                // routines.
                uint sp = ctx.R13; ctx.R0 = Memory.Read32(sp, 0xF238F238);
                ctx.R13 = sp + 4;
                uint t = ctx.R0;
                Scheduler.Cycles += JumpCycles(t, (t & 1) != 0);
                    if ((t & ~1u) != ret) {
                        if ((t & ~1u) - 0x8060892 < 110) throw Recomp.JumpError("sub_8060890", 0x80608FA, t);
                        Recomp.IndirectJump(ctx, t);
                        return;
                    }
                    return;
                }
            }
        }
    }
}
