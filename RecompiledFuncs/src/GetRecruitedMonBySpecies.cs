/*
 * Scans a table of 413 records, each 88 bytes long, by running emulated CPU code against a context
 * of registers and flags. The table is reached through the pointer word stored at 0x203B45C. Each
 * method saves its registers on the emulated stack and walks the records, charging cycle costs to
 * the shared Cycles counter and running scheduled events whenever Cycles reaches NextEvent. It
 * then leaves its result in R0, restores the saved registers and leaves through the popped return
 * address. The methods differ only in the per-record work: finding the nth record holding a given
 * 16-bit value, counting flagged records, clearing a flag bit on records that meet byte
 * conditions, and listing the indexes of flagged records.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a 16-bit value in R0 and a zero-based occurrence number in R1, and returns in R0
        /// the address of the matching record, or 0. A record matches when bit 0 of its first byte
        /// is set and its signed halfword at offset 8 equals R0 sign-extended; R4 counts the
        /// matches seen so far. Example: with R1 = 1 and two matching records, the first only
        /// raises R4 to 1 and the second is returned.
        /// </summary>
        public static void GetRecruitedMonBySpecies(RecompContext ctx) { 
			// Return address with the low mode bit cleared, compared at exit to decide whether the
			// popped target is a plain return to the C# caller.
			uint bit_return = ctx.R14 & ~1u;
            // Entry cost is charged before any work, and pending events run here if the budget has
            // reached NextEvent, before the stack is touched.
            Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Five words are pushed: R4 to R7 and then R14, lowest address first, so the epilogue
            // pops R4 to R7 as a group and then the return address as the last word.
            sp -= 0x14;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R7);
            Write32(sp + 16, ctx.R14);
            // A discount from SequentialSaving is subtracted for the run of consecutive stores.
            Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            
            ctx.R6 = ctx.R1;
            // Shifting left and then arithmetic-right by 16 sign-extends the low halfword. For
            // example, 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF, so it compares equal to
            // the signed halfword read at offset 8.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = 0x203B45C;
            // R2 becomes the table base, the word stored at 0x203B45C read as a pointer; record i
            // starts at base + 88*i.
            ctx.R2 = Word(ctx.R0, 0x23002300);
            ctx.R4 = 0;
            ctx.R3 = 0;
            ctx.R0 = 1;
            ctx.R12 = ctx.R0;
            // R7 = 0xCE << 1 = 412, the highest index visited, so records 0 through 412 are
            // checked.
            ctx.R7 = 0xce;
            ctx.R7 = ctx.R7 << 1;
            // Set only when the requested occurrence is reached, so the code after the loop can
            // tell a hit from running off the end of the table.
            bool found = false;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                // Bit 0 of the record's first byte gates every other test; records with it clear
                // are skipped without comparing.
                ctx.R1 = Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R12;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint bit_test = ctx.R0;
                ctx.Z = bit_test == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 8;
                    ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0xD107D107);
                    uint sub_test = ctx.R0 - ctx.R5;
                    ctx.Z = sub_test == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only records matching the value reach here; R4 equals R6 on the
                        // (R6+1)-th match, which is the one returned.
                        sub_test = ctx.R4 - ctx.R6;
                        ctx.Z = sub_test == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R0 takes the record address with flags set as for an add of zero: N
                            // and Z follow the address, while C and V always end clear.
                            uint value = ctx.R2;
                            uint addend = 0;
                            uint result = value + addend;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < value;
                            ctx.V = ((int)((value ^ result) & (addend ^ result))) < 0;
                            ctx.R0 = result;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            found = true;
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // A match that is not yet the requested occurrence only bumps the match
                        // count.
                        ctx.R4 = ctx.R4 + 1;
                    }
                }
                // Index and record pointer advance together, keeping R2 = base + 88*R3.
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 1;
                ctx.R2 = ctx.R2 + 88;
                uint lhs = ctx.R3;
                uint rhs = ctx.R7;
                uint r1 = lhs - rhs;
                ctx.N = (int)r1 < 0;
                ctx.Z = r1 == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ r1)) < 0;
                // This is a signed greater-than (Z clear and N equal to V), so the loop stops once
                // R3 reaches 413, after record 412 has been checked.
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Running out of records returns 0 with N and Z set from it; C and V keep what the
            // last loop compare left.
            if (!found) {
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint r0 = 0;
            ctx.N = ((int)(r0) < 0);
            ctx.Z = (r0 == 0);
            ctx.R0 = r0;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 to R7 from the frame built at entry; R13 must still point at that frame, so
            // the body may not leave the stack unbalanced.
            sp = ctx.R13;
            uint sp1 = sp;
            ctx.R4 = Read32(sp1, 0x47084708);
            ctx.R5 = Read32(sp1 + 4, 0x47084708);
            ctx.R6 = Read32(sp1 + 8, 0x47084708);
            ctx.R7 = Read32(sp1 + 12, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp1, 4);
            ctx.R13 = sp + 0x10;
            sp = ctx.R13;
            uint sp2 = sp;
            // The saved R14 is popped into R1 and becomes the jump target, so R1 is clobbered on
            // return.
            ctx.R1 = Read32(sp2, 0);
            ctx.R13 = sp + 4;
            uint new_pc = ctx.R1;
            Cycles += CPUTiming.JumpCycles(new_pc, (new_pc & 1) != 0);
            // A target equal to the entry return address is an ordinary return to the C# caller.
            // Otherwise the unsigned subtraction is below 72 only for targets from 0x808D436 up to
            // 71 bytes past it, and those raise JumpError; any other target goes through
            // IndirectJump.
            if ((new_pc & ~1u) != bit_return)
            {
                if ((new_pc & ~1u) - 0x808D436 < 72)
                {
                    throw Recomp.JumpError("GetRecruitedMonBySpecies", 0x808D47C, new_pc);
                }

                IndirectJump(ctx, new_pc);
            }
		}
        
		/// <summary>
		/// Counts the records whose first byte has bit 0 set and returns the count in R0. R3 counts
		/// down from 0x19D = 413 to zero while R2 steps 88 bytes per record, so the same 413
		/// records are read.
		/// </summary>
		public static void GetFriendSum_808D480(RecompContext ctx) { 
			uint bit_return = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            sp -= 0xC;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            
            ctx.R0 = 0x203B45C;
            ctx.R2 = Word(ctx.R0, 0x25012501);
            ctx.R4 = 0;
            ctx.R5 = 1;
            ctx.R3 = 0x19d;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R1 = Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint bit_test = ctx.R0;
                ctx.Z = bit_test == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R4 is the running count and can reach at most 413.
                    ctx.R4 = ctx.R4 + 1;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The loop ends when the down-counter hits zero, after exactly 413 passes.
                ctx.R3 = ctx.R3 - 1;
                ctx.R2 = ctx.R2 + 88;
                uint r1 = ctx.R3;
                ctx.Z = r1 == 0;
                if (ctx.Z) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The count moves to R0 with flags set as for an add of zero, so a count of zero sets
            // Z.
            uint r0 = ctx.R4;
            uint addend = 0;
            uint result = r0 + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < r0;
            ctx.V = ((int)((r0 ^ result) & (addend ^ result))) < 0;
            ctx.R0 = result;
            sp = ctx.R13;
            uint sp1 = sp;
            // Only R4 and R5 were saved, so only two words are popped before the return address.
            ctx.R4 = Read32(sp1, 0x47084708);
            ctx.R5 = Read32(sp1 + 4, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp1, 2);
            ctx.R13 = sp + 0x8;
            sp = ctx.R13;
            uint sp2 = sp;
            ctx.R1 = Read32(sp2, 0xB45CB45C);
            ctx.R13 = sp + 4;
            uint new_pc = ctx.R1;
            Cycles += CPUTiming.JumpCycles(new_pc, (new_pc & 1) != 0);
            if ((new_pc & ~1u) != bit_return)
            {
                // Targets in the 46-byte window from 0x808D482 raise JumpError; any other target
                // that is not the entry return address goes through IndirectJump.
                if ((new_pc & ~1u) - 0x808D482 < 46)
                {
                    throw Recomp.JumpError("GetFriendSum_808D480", 0x808D4A6, new_pc);
                }

                IndirectJump(ctx, new_pc);
            }
		}
        
		/// <summary>
		/// Handles each of the 413 records whose halfword at offset 0 has bit 1 set, whose byte at
		/// offset 2 is zero and whose byte at offset 4 is not 0x41. For each such record it clears
		/// bit 1 and writes the halfword back. R0 returns 1 if any record was changed, else 0.
		/// </summary>
		public static void sub_808D4B0(RecompContext ctx) { 
			uint bit_return = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            sp -= 0x10;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            
            ctx.R0 = 0x203B45C;
            ctx.R2 = Word(ctx.R0, 0x24002400);
            ctx.R5 = 0;
            ctx.R4 = 0;
            // 0xFFFD keeps every bit of the halfword except bit 1; for example, 0x0003 & 0xFFFD =
            // 0x0001.
            ctx.R6 = 0xfffd;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R3 = Halfword(ctx.R2, 0x21012101);
                // Bit 1 of the flag halfword is tested by shifting right once and masking with 1.
                ctx.R0 = ctx.R3 >> 1;
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint bit_test = ctx.R0;
                ctx.Z = bit_test == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R2 + 2, 0xD10AD10A);
                    bit_test = ctx.R0;
                    ctx.Z = bit_test == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // R1 becomes 1 only when byte 4 equals 0x41, and that case leaves the
                        // record untouched.
                        ctx.R1 = 0;
                        ctx.R0 = Read8(ctx.R2 + 4, 0xD100D100);
                        uint sub_test = ctx.R0 - 0x41;
                        ctx.Z = sub_test == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1;
                        }
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r1 = ctx.R1;
                        ctx.Z = r1 == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                            // R5 latches to 1 on the first change and is never reset. The write
                            // keeps all other bits, so a second call finds bit 1 clear on those
                            // records and changes nothing.
                            ctx.R5 = 1;
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 & ctx.R3;
                            Write16(ctx.R2, (ushort)ctx.R0);
                        }
                    }
                }
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                ctx.R2 = ctx.R2 + 88;
                // The bound 412 is rebuilt in R0 on every pass because R0 serves as scratch in the
                // body; indexes 0 through 412 are covered.
                ctx.R0 = 0xce;
                ctx.R0 = ctx.R0 << 1;
                uint lhs = ctx.R4;
                uint rhs = ctx.R0;
                uint r2 = lhs - rhs;
                ctx.N = (int)r2 < 0;
                ctx.Z = r2 == 0;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ r2))) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The changed flag in R5 becomes the return value, with Z set when nothing changed.
            uint r0 = ctx.R5;
            uint addend = 0;
            uint result = r0 + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < r0;
            ctx.V = ((int)((r0 ^ result) & (addend ^ result))) < 0;
            ctx.R0 = result;
            sp = ctx.R13;
            uint sp1 = sp;
            ctx.R4 = Read32(sp1, 0x47084708);
            ctx.R5 = Read32(sp1 + 4, 0x47084708);
            ctx.R6 = Read32(sp1 + 8, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp1, 3);
            ctx.R13 = sp + 0xC;
            sp = ctx.R13;
            uint sp2 = sp;
            ctx.R1 = Read32(sp2, 0xB45CB45C);
            ctx.R13 = sp + 4;
            uint new_pc = ctx.R1;
            Cycles += CPUTiming.JumpCycles(new_pc, (new_pc & 1) != 0);
            if ((new_pc & ~1u) != bit_return)
            {
                // Targets in the 78-byte window from 0x808D4B2 raise JumpError; any other target
                // that is not the entry return address goes through IndirectJump.
                if ((new_pc & ~1u) - 0x808D4B2 < 78)
                {
                    throw Recomp.JumpError("sub_808D4B0", 0x808D4F6, new_pc);
                }

                IndirectJump(ctx, new_pc);
            }
		}
        
		/// <summary>
		/// Performs the same walk and bit-1 clearing as sub_808D4B0, but without the offset-4 test.
		/// Any record with bit 1 set and a zero byte at offset 2 is cleared, and R0 returns 1 if at
		/// least one record changed.
		/// </summary>
		public static void sub_808D500(RecompContext ctx) { 
			uint bit_return = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            sp -= 0x10;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            
            ctx.R0 = 0x203B45C;
            ctx.R2 = Word(ctx.R0, 0x24002400);
            ctx.R5 = 0;
            ctx.R4 = 0;
            ctx.R6 = 0xfffd;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R3 = Halfword(ctx.R2, 0x21012101);
                ctx.R0 = ctx.R3 >> 1;
                ctx.R1 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint bit_test = ctx.R0;
                ctx.Z = bit_test == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at offset 2 protects the record from being changed.
                    ctx.R0 = Read8(ctx.R2 + 2, 0xD103D103);
                    bit_test = ctx.R0;
                    ctx.Z = bit_test == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                        ctx.R5 = 1;
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R3;
                        // Only the low 16 bits are written, so neighbouring fields in the record
                        // are not touched.
                        Write16(ctx.R2, (ushort)ctx.R0);
                    }
                }
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                ctx.R2 = ctx.R2 + 88;
                ctx.R0 = 0xce;
                ctx.R0 = ctx.R0 << 1;
                uint lhs = ctx.R4;
                uint rhs = ctx.R0;
                uint r1 = lhs - rhs;
                ctx.N = (int)r1 < 0;
                ctx.Z = r1 == 0;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ r1))) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint r0 = ctx.R5;
            uint addend = 0;
            uint result = r0 + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < r0;
            ctx.V = ((int)((r0 ^ result) & (addend ^ result))) < 0;
            ctx.R0 = result;
            sp = ctx.R13;
            uint sp1 = sp;
            ctx.R4 = Read32(sp1, 0x47084708);
            ctx.R5 = Read32(sp1 + 4, 0x47084708);
            ctx.R6 = Read32(sp1 + 8, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp1, 3);
            ctx.R13 = sp + 0xC;
            sp = ctx.R13;
            uint sp2 = sp;
            ctx.R1 = Read32(sp2, 0);
            ctx.R13 = sp + 4;
            uint new_pc = ctx.R1;
            Cycles += CPUTiming.JumpCycles(new_pc, (new_pc & 1) != 0);
            if ((new_pc & ~1u) != bit_return)
            {
                // Targets in the 66-byte window from 0x808D502 raise JumpError; any other target
                // that is not the entry return address goes through IndirectJump.
                if ((new_pc & ~1u) - 0x808D502 < 66)
                {
                    throw Recomp.JumpError("sub_808D500", 0x808D538, new_pc);
                }

                IndirectJump(ctx, new_pc);
            }
		}
        
		/// <summary>
		/// Takes an output address in R0 and, for each record whose halfword at offset 0 has bit 1
		/// set, stores that record's index as a 32-bit word at the next output slot. R0 returns the
		/// number of such records, and a zero output address skips the stores but still counts.
		/// Example: if only records 3 and 10 qualify, the buffer receives 3 then 10 and R0 = 2. A
		/// buffer must allow room for up to 413 words.
		/// </summary>
		public static void GetUnitSum_808D544(RecompContext ctx) { 
			uint bit_return = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            sp -= 0x14;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R7);
            Write32(sp + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            
            // R4 keeps the output address for the per-record null test, while R1 is the moving
            // write cursor.
            ctx.R4 = ctx.R0;
            ctx.R0 = 0x203B45C;
            ctx.R3 = Word(ctx.R0, 0x22002200);
            ctx.R5 = 0;
            ctx.R2 = 0;
            ctx.R7 = 1;
            ctx.R6 = 0xce;
            ctx.R6 = ctx.R6 << 1;
            ctx.R1 = ctx.R4;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Halfword(ctx.R3, 0x40384038);
                ctx.R0 = ctx.R0 >> 1;
                ctx.R0 = ctx.R0 & ctx.R7;
                uint bit_test = ctx.R0;
                ctx.Z = bit_test == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r4 = ctx.R4;
                    ctx.Z = r4 == 0;
                    // The null check is made per record, so with R4 = 0 no memory is written at
                    // all.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Write32(ctx.R1, ctx.R2);
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The cursor advances even when nothing was written; it is used only for
                    // writing, so counting mode is unaffected.
                    ctx.R1 = ctx.R1 + 4;
                    ctx.R5 = ctx.R5 + 1;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R2 is the index that gets stored, and it advances in step with the 88-byte
                // record pointer in R3.
                ctx.R2 = ctx.R2 + 1;
                ctx.R3 = ctx.R3 + 88;
                uint lhs = ctx.R2;
                uint rhs = ctx.R6;
                uint r2 = lhs - rhs;
                ctx.N = (int)r2 < 0;
                ctx.Z = r2 == 0;
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ r2))) < 0;
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The count returned equals the number of words written whenever R4 was nonzero.
            uint r0 = ctx.R5;
            uint addend = 0;
            uint result = r0 + addend;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < r0;
            ctx.V = ((int)((r0 ^ result) & (addend ^ result))) < 0;
            ctx.R0 = result;
            sp = ctx.R13;
            uint sp1 = sp;
            ctx.R4 = Read32(sp1, 0x47084708);
            ctx.R5 = Read32(sp1 + 4, 0x47084708);
            ctx.R6 = Read32(sp1 + 8, 0x47084708);
            ctx.R7 = Read32(sp1 + 12, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(sp1, 4);
            ctx.R13 = sp + 0x10;
            sp = ctx.R13;
            uint sp2 = sp;
            ctx.R1 = Read32(sp2, 0xB45CB45C);
            ctx.R13 = sp + 4;
            uint new_pc = ctx.R1;
            Cycles += CPUTiming.JumpCycles(new_pc, (new_pc & 1) != 0);
            if ((new_pc & ~1u) != bit_return)
            {
                // Targets in the 58-byte window from 0x808D546 raise JumpError; any other target
                // that is not the entry return address goes through IndirectJump.
                if ((new_pc & ~1u) - 0x808D546 < 58)
                {
                    throw Recomp.JumpError("GetUnitSum_808D544", 0x808D57A, new_pc);
                }

                IndirectJump(ctx, new_pc);
            }
		}
        
    }
}
