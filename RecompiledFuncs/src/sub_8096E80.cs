/*
 * Four routines work on a table reached through a pointer read from the fixed address 33797264.
 * The first scans four 20-byte entries for a flag byte and an id byte. The second folds fields of
 * a record into a 32-bit sum. The third pushes a record into slot 0 of sixteen 12-byte slots at
 * offset 560, and the fourth searches those slots for a record. Arguments and results pass in ctx
 * registers, with R13 as the stack pointer into emulated memory and R14 as the return address. The
 * insert and search both store or compare the CalculateMailChecksum result at slot offset 8, so
 * they must agree on one slot layout.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 if one of four 20-byte entries, starting at the pointer stored at
        /// 33797264, has byte 0 equal to 1 and byte 5 equal to the low byte of the R0 argument;
        /// otherwise it returns 0.
        /// </summary>
        public static void sub_8096E80(RecompContext ctx) {
            // The return address with bit 0 cleared; the exit compares the popped address against
            // it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var new_sp = ctx.R13;
            // R14 is pushed here so the exit can return through the popped value instead of the
            // live register.
            Write32(new_sp - 4, (uint)(ctx.R14));
            ctx.R13 = new_sp - 4;
            // Shifting left and then right by 24 keeps only the low byte of the argument, so 300
            // becomes 44 as the id to match.
            ctx.R0 <<= (int)(24);
            ctx.R3 = ctx.R0 >> (int)(24);
            ctx.R2 = (uint)(0);
            ctx.R0 = (uint)(33797264);
            ctx.R1 = Loads.Word(ctx.R0, 671164417);
            bool found = false;
            while (true) {
                // The cycle check repeats on every pass, so pending events can run partway through
                // the scan.
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                // Byte 0 of the current entry must equal 1 before byte 5 is examined at all.
                ctx.R0 = Read8(ctx.R1, 3506884870);
                {
                    var result = ctx.R0 - 1u;
                    ctx.Z = result == 0u;
                }
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R1 + 5, 3506688259);
                    {
                        // Only Z decides the branch here: byte 5 equal to the id ends the search
                        // with a match.
                        var result = ctx.R3 - ctx.R0;
                        ctx.Z = result == 0u;
                        ctx.C = ctx.R3 >= ctx.R0;
                        ctx.V = ((int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ result))) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            ctx.R0 = 1u;
                            ctx.N = ((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // found marks this exit so that the 0 result set after the loop is
                        // skipped.
                        found = true;
                        break;
                    }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + (uint)(20);
                ctx.R2 += 1;
                // The loop continues while R2 <= 3 as a signed compare, so entries 0 to 3 are
                // visited; after entry 3, R2 becomes 4 and the break below fires.
                ctx.C = ctx.R2 >= 3;
                {
                    var left = ((int)(ctx.R2));
                    var right = (int)3u;
                    var resultSigned = ((int)(left - (uint)(right)));
                    ctx.V = ((((left ^ right) & (left ^ (resultSigned)))) < 0);
                    ctx.Z = resultSigned == 0; ctx.N = resultSigned < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.Z = ctx.R0 == 0; ctx.N = (((int)(ctx.R0)) < 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var addr = ctx.R13;
                // The saved R14 is popped into R1 and the method returns through it.
                ctx.R1 = Read32(addr, 0u); ctx.R13 = addr + (uint)(4);
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                // A popped address other than returnAddress is treated as a jump. If it lies in
                // [134835842, 134835886), the unsigned difference is below 44 and JumpError is
                // thrown. Addresses below the start wrap to huge values and go to IndirectJump
                // instead.
                if ((ctx.R1 & ~1u) != returnAddress) {
                    if ((ctx.R1 & ~1u) - 134835842u < 44u) {
                        throw Recomp.JumpError("sub_8096E80", 134835884u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
        /// <summary>
        /// Returns in R0 a 32-bit sum over the record at R0. Bytes at offsets 1, 2, 4, 5, 17, 18
        /// and 19 are added unchanged. The word at 8 is shifted left 8, the signed halfwords at 12
        /// and 14 are shifted left 12 and 16, and the byte at 16 is shifted left 24. All additions
        /// wrap modulo 2^32, and no stack is used.
        /// </summary>
        public static void CalculateMailChecksum(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 11 + CPUTiming.ROMFetch(8, 0, 10, 1, 10);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R1 = Read8(ctx.R0 + 2, 411637897);
            ctx.R2 = Read8(ctx.R0 + 1, 2030270723);
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R3 = Read8(ctx.R0 + 4, 2034334017);
            ctx.R2 = ctx.R1 + ctx.R3;
            ctx.R1 = Read8(ctx.R0 + 5, 1753311361);
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0 + 8, 408033362);
            ctx.R1 <<= (int)(8);
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R3 = (uint)(12);
            // The halfword is sign-extended, so a stored -1 adds -4096 (wrapping to 0xFFFFF000)
            // rather than 65535 << 12.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 408033362);
            ctx.R1 <<= (int)(12);
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R3 = (uint)(14);
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 408033362);
            ctx.R1 <<= (int)(16);
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R1 = Read8(ctx.R0 + 16, 407967825);
            // Byte 16 lands in the top eight bits, so a value of 2 adds 33554432.
            ctx.R1 <<= (int)(24);
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R3 = Read8(ctx.R0 + 17, 2088860801);
            ctx.R2 = ctx.R1 + ctx.R3;
            ctx.R1 = Read8(ctx.R0 + 18, 2092989632);
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R0 = Read8(ctx.R0 + 19, 470817808);
            ctx.R2 = ctx.R1 + ctx.R0;
            {
                // Adding 0 moves the sum into R0 and sets N and Z from it; C and V always come out
                // clear.
                var result = ctx.R2 + 0;
                ctx.N = ((int)(result)) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < ctx.R2;
                ctx.V = (int)(((ctx.R2 ^ result) & (0 ^ result)) & 0x80000000) != 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            // R14 is not written in the body, so it normally still equals returnAddress and the
            // method simply returns.
            if ((ctx.R14 & ~1u) != returnAddress) {
                if ((ctx.R14 & ~1u) - 134835890u < 56u) {
                    throw Recomp.JumpError("CalculateMailChecksum", 134835944u, ctx.R14);
                }
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
        /// <summary>
        /// Inserts the record at R0 at the front of sixteen 12-byte slots at offset 560 from the
        /// pointer stored at 33797264. Slots 0 to 14 move up one place, overwriting slot 15. Slot 0
        /// then receives the record's words at offsets 4 and 8, plus CalculateMailChecksum of the
        /// record at slot offset 8. R4 to R7 and R14 are pushed first, then R8, and all are popped
        /// in reverse order.
        /// </summary>
        public static void sub_8096EEC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var new_sp = ctx.R13;
            Write32(new_sp - 20, (uint)(ctx.R4));
            Write32(new_sp - 16, (uint)(ctx.R5));
            Write32(new_sp - 12, (uint)(ctx.R6));
            Write32(new_sp - 8, (uint)(ctx.R7));
            Write32(new_sp - 4, (uint)(ctx.R14));
            // Cycles is reduced by CPUTiming.SequentialSaving for the five consecutive stores made
            // as one block.
            Cycles -= CPUTiming.SequentialSaving(new_sp - 20, 5);
            ctx.R13 = new_sp - (uint)(20);
            // R8 is overwritten below, so its caller value is copied through R7 and pushed on its
            // own.
            ctx.R7 = (uint)(ctx.R8);
            {
                var new_sp2 = ctx.R13;
                Write32(new_sp2 - 4, (uint)(ctx.R7));
                ctx.R13 = new_sp2 - 4;
            }
            // R12 keeps the record pointer because R0 is reused as scratch inside the loop.
            ctx.R12 = (uint)(ctx.R0);
            ctx.R3 = 15u;
            ctx.R5 = (uint)(33797264);
            ctx.R8 = ctx.R5;
            // R4 = 140 << 2 = 560, the byte offset of slot 0 from the table base.
            ctx.R4 = 140u;
            ctx.R4 <<= (int)(2);
            while (true) {
                Cycles += 2 + CPUTiming.ROMFetch(12, 0, 2, 1, 2);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = ctx.R8;
                // The table base is re-read through R8 on every pass.
                ctx.R2 = Loads.Word(ctx.R0, 415832265);
                // R1 = base + R3 * 12, computed as ((R3 << 1) + R3) << 2; for R3 = 15 this gives
                // 180, the destination slot.
                ctx.R1 = ctx.R3 << (int)(1);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 <<= (int)(2);
                ctx.R1 = ctx.R2 + ctx.R1;
                // After the decrement, R2 addresses the slot just below, so each pass copies slot
                // R3-1 into slot R3. Working from the top down means no slot is overwritten before
                // it has been copied.
                ctx.R3 -= 1;
                ctx.R0 = (uint)(ctx.R3);
                ctx.R0 <<= (int)(1);
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 <<= (int)(2);
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R2 = ctx.R2 + ctx.R4;
                ctx.R0 = Read32(ctx.R2, 721431296);
                ctx.R6 = Read32(ctx.R2 + 4, 721431296);
                ctx.R7 = Read32(ctx.R2 + 8, 721431296);
                Cycles -= CPUTiming.SequentialSaving(ctx.R2, 3);
                ctx.R2 = ctx.R2 + (uint)(12);
                Write32(ctx.R1, ctx.R0);
                Write32(ctx.R1 + 4, (uint)(ctx.R6));
                Write32(ctx.R1 + 8, (uint)(ctx.R7));
                Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + (uint)(12);
                {
                    var left = ((int)(ctx.R3));
                    var right = (int)0u;
                    var resultSigned = ((int)(left - (uint)(right)));
                    ctx.V = ((((left ^ right) & (left ^ (resultSigned)))) < 0);
                    ctx.Z = resultSigned == 0; ctx.N = resultSigned < 0;
                }
                // The loop stops once R3 <= 0 (signed). Starting from 15, that makes 15 copies,
                // the last one moving slot 0 into slot 1.
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 3, 2);
            ctx.R2 = Loads.Word(ctx.R5, 10158235);
            ctx.R3 = 140u;
            ctx.R3 <<= (int)(2);
            {
                // R2 = base + 560, the address of slot 0.
                var result = ctx.R2 + (uint)(ctx.R3);
                ctx.N = ((int)(result)) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < ctx.R2;
                ctx.V = (int)(((ctx.R2 ^ result) & ((uint)(ctx.R3) ^ result)) & 0x80000000) != 0;
                ctx.R2 = result;
            }
            ctx.R6 = (uint)(ctx.R12);
            // Slot 0 words 0 and 1 take the record's words at offsets 4 and 8.
            ctx.R0 = Loads.Word(ctx.R6 + 4, 1611685904);
            ctx.R1 = Loads.Word(ctx.R6 + 8, 1615945809);
            Write32(ctx.R2, ctx.R0);
            Write32(ctx.R2 + 4, (uint)(ctx.R1));
            ctx.R0 = (uint)(ctx.R12);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address this call comes back to, and R0 again holds the record
            // pointer for the checksum.
            ctx.R14 = 134836025;
            Funcs.CalculateMailChecksum(ctx);
            // If an unwind is in progress and resuming at this point is refused, the rest of the
            // method is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836024u)) return;
            Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R1 = Loads.Word(ctx.R5, 12517567);
            // 142 << 2 = 568, so the checksum becomes word 2 of slot 0 (560 + 8).
            ctx.R7 = 142u;
            ctx.R7 <<= (int)(2);
            {
                var result = ctx.R1 + (uint)(ctx.R7);
                ctx.N = ((int)(result)) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < ctx.R1;
                ctx.V = (int)(((ctx.R1 ^ result) & ((uint)(ctx.R7) ^ result)) & 0x80000000) != 0;
                ctx.R1 = result;
            }
            Write32(ctx.R1, ctx.R0);
            {
                var addr = ctx.R13;
                // The first pop restores R8, since it was pushed last on entry, before R4 to R7
                // are restored.
                ctx.R3 = Read32(addr, 3169893616u); ctx.R13 = addr + (uint)(4);
                ctx.R8 = (uint)(ctx.R3);
            }
            {
                var addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512u); ctx.R5 = Read32(addr + 4, 1191200512u); ctx.R6 = Read32(addr + 8, 1191200512u); ctx.R7 = Read32(addr + 12, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + (uint)(16);
            }
            {
                var addr = ctx.R13;
                // The saved R14 is popped into R0, so R0 holds that address rather than the
                // checksum when the method returns.
                ctx.R0 = Read32(addr, 3029382288u); ctx.R13 = addr + (uint)(4);
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) != returnAddress) {
                    // Addresses in [134835950, 134836048) raise JumpError; any other address that
                    // differs from returnAddress goes to IndirectJump.
                    if ((ctx.R0 & ~1u) - 134835950u < 98u) {
                        throw Recomp.JumpError("sub_8096EEC", 134836042u, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
        /// <summary>
        /// Returns 1 in R0 if one of the sixteen 12-byte slots at offset 560 matches the record at
        /// R0, else 0. A slot matches when its bytes 0 and 1 equal record bytes 4 and 5, its word
        /// at 4 equals the record word at 8, and its word at 8 equals CalculateMailChecksum of the
        /// record. This is the layout sub_8096EEC writes into slot 0.
        /// </summary>
        public static void sub_8096F50(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            var new_sp = ctx.R13;
            Write32(new_sp - 20, (uint)(ctx.R4));
            Write32(new_sp - 16, (uint)(ctx.R5));
            Write32(new_sp - 12, (uint)(ctx.R6));
            Write32(new_sp - 8, (uint)(ctx.R7));
            Write32(new_sp - 4, (uint)(ctx.R14));
            Cycles -= CPUTiming.SequentialSaving(new_sp - 20, 5);
            ctx.R13 = new_sp - (uint)(20);
            {
                // R4 keeps the record pointer while R0 is handed to the checksum call and holds
                // its result.
                var result = ctx.R0 + 0;
                ctx.N = ((int)(result)) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < ctx.R0;
                ctx.V = (int)(((ctx.R0 ^ result) & (0 ^ result)) & 0x80000000) != 0;
                ctx.R4 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134836057;
            Funcs.CalculateMailChecksum(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134836056u)) return;
            Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            // The checksum is kept in R12 for the last comparison in each slot.
            ctx.R12 = (uint)(ctx.R0);
            ctx.R5 = (uint)(0);
            ctx.R0 = (uint)(33797264);
            // The table base is read once before the loop and held in R7 throughout.
            ctx.R7 = Loads.Word(ctx.R0, 587211520);
            ctx.R6 = Read8(ctx.R4 + 4, 562831756);
            ctx.R3 = (uint)(0);
            bool found = false;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                // R3 advances by 12 per slot, so R2 = base + 560 + R3 addresses the current slot.
                ctx.R1 = 140u;
                ctx.R1 <<= (int)(2);
                ctx.R0 = ctx.R3 + ctx.R1;
                ctx.R2 = ctx.R7 + ctx.R0;
                // The checks run in order, and a mismatch at any of them skips the rest for that
                // slot.
                ctx.R0 = Read8(ctx.R2, 3507409166);
                {
                    var result = ctx.R0 - ctx.R6;
                    ctx.Z = result == 0u;
                }
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Read8(ctx.R2 + 1, 1116226184);
                    ctx.R1 = Read8(ctx.R4 + 5, 3507147018);
                    {
                        var result = ctx.R0 - ctx.R1;
                        ctx.Z = result == 0u;
                    }
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R2 + 4, 1115767425);
                        ctx.R0 = Loads.Word(ctx.R4 + 8, 3506884870);
                        {
                            var result = ctx.R1 - ctx.R0;
                            ctx.Z = result == 0u;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R2 + 8, 3506688259);
                            {
                                var result = ctx.R0 - ctx.R12;
                                ctx.Z = result == 0u;
                                ctx.C = ctx.R0 >= (uint)(ctx.R12);
                                ctx.V = ((int)((ctx.R0 ^ ctx.R12) & (ctx.R0 ^ result))) < 0;
                            }
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    ctx.R0 = 1u;
                                    ctx.N = ((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                                }
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // found skips the 0 result that is set when the loop runs out of
                                // slots.
                                found = true;
                                break;
                            }
                        }
                    }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + (uint)(12);
                ctx.R5 += 1;
                // The loop continues while R5 <= 15, so slots 0 to 15 are tested; after slot 15,
                // R5 becomes 16 and the loop breaks.
                ctx.C = ctx.R5 >= 15;
                {
                    var left = ((int)(ctx.R5));
                    var right = (int)15u;
                    var resultSigned = ((int)(left - (uint)(right)));
                    ctx.V = ((((left ^ right) & (left ^ (resultSigned)))) < 0);
                    ctx.Z = resultSigned == 0; ctx.N = resultSigned < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.Z = ctx.R0 == 0; ctx.N = (((int)(ctx.R0)) < 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                var addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191724808u); ctx.R5 = Read32(addr + 4, 1191724808u); ctx.R6 = Read32(addr + 8, 1191724808u); ctx.R7 = Read32(addr + 12, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + (uint)(16);
            }
            {
                var addr = ctx.R13;
                // The saved R14 is popped into R1. Addresses in [134836050, 134836128) raise
                // JumpError, and other mismatches go to IndirectJump.
                ctx.R1 = Read32(addr, 3052451312u); ctx.R13 = addr + (uint)(4);
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                if ((ctx.R1 & ~1u) != returnAddress) {
                    if ((ctx.R1 & ~1u) - 134836050u < 78u) {
                        throw Recomp.JumpError("sub_8096F50", 134836126u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
