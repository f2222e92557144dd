/*
 * Emulates six ARM Thumb routines that work on a shared RecompContext: registers R0–R14 (R13 as
 * stack pointer, R14 as return address) and N/Z/C/V flags, plus the Memory bus and the Scheduler
 * cycle counter. Each method charges cycles through CPUTiming and runs Recomp.HandleEvents once
 * Scheduler.Cycles reaches NextEvent. It saves registers on the emulated stack and ends by popping
 * a return address, which it compares with the one captured at entry. Four methods scan one table
 * of 88-byte records for a match, and TryAddLevel1PokemonToRecruited fills a stack buffer through
 * two chained calls.
 */
namespace RecompiledFuncs;

using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void TryAddLevel1PokemonToRecruited(RecompContext ctx) {
            // Bit 0 of R14 marks the instruction state, not part of the address, so it is cleared
            // here; the exit code compares the popped target against this value.
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 2, 3, 1, 1);
            // Run any scheduled events that are now due before the body touches emulated memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            // Adding 4294967280 wraps to subtracting 16, so R4, R5, R6 and R14 go into four
            // consecutive words from R13-16 upward, which is a push.
            uint @label1 = @label + 4294967280;
            uint @ref = @label1;
            Memory.Write32(@ref, ctx.R4);
            uint @ref1 = @ref + (uint)4;
            Memory.Write32(@ref1, ctx.R5);
            uint @ref2 = @ref1 + (uint)4;
            Memory.Write32(@ref2, ctx.R6);
            uint @ref3 = @ref2 + (uint)4;
            Memory.Write32(@ref3, ctx.R14);
            // The four stores hit consecutive addresses, so a SequentialSaving adjustment for 4
            // accesses is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label1, 4);
            ctx.R13 = @label + 4294967280;
            // 4294967200 wraps to -96, which reserves a 96-byte local frame. With the 16 pushed
            // bytes, R13 now sits 112 below its value at entry.
            ctx.R13 += 4294967200;
            // The incoming R0, R1 and R2 are parked in R4, R6 and R5, the registers pushed above,
            // before being narrowed.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R2;
            // R13+112 is the caller's stack pointer at entry, so this reads the first argument the
            // caller left on the stack.
            ctx.R0 = Loads.Word(ctx.R13 + 112, 337908772);
            ctx.R4 = ctx.R4 << 16;
            // Shifting left 16, then arithmetic right 16, sign-extends the low halfword. For
            // example, 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R4 = (uint)((int) ctx.R4 >> (int)16);
            ctx.R5 = ctx.R5 << 24;
            // Both shifts are logical, so only the low byte survives. For example, 0x1234 becomes
            // 0x34.
            ctx.R5 = ctx.R5 >> 24;
            uint @ref4 = (uint)ctx.R13;
            // The incoming R3 and the stacked argument go to [R13] and [R13+4], where the callee
            // finds its own stack arguments.
            Memory.Write32(@ref4, ctx.R3);
            Memory.Write32(@ref4 + 4, ctx.R0);
            // R0 points at the local buffer at R13+8. The same address is passed again to
            // TryAddPokemonToRecruited below.
            ctx.R0 = ctx.R13 + 8;
            ctx.R1 = ctx.R4;
            ctx.R2 = ctx.R6;
            uint lhs = ctx.R5;
            uint num = 0;
            // Adding zero copies R5 into R3 while setting the flags: N copies bit 31, Z is set for
            // zero, and C and V both come out false.
            uint num1 = lhs + num;
            ctx.N = (int)num1 < 0;
            ctx.Z = num1 == 0;
            ctx.C = num1 < lhs;
            ctx.V = (int)((lhs ^ num1) & (num ^ num1)) < 0;
            ctx.R3 = num1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134796045 is 0x808D30C + 1, the resume address below with bit 0 set, handed to the
            // callee as its return address.
            ctx.R14 = 134796045;
            Funcs.CreateLevel1Pokemon(ctx);
            // While an unwind is in progress, execution continues here only if TryResumeAt accepts
            // this address; otherwise the method returns at once so the unwind passes upward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808D30C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134796051 is 0x808D312 + 1, matching the resume check that follows the call.
            ctx.R14 = 134796051;
            Funcs.TryAddPokemonToRecruited(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808D312)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 96-byte frame so that R13 points back at the three saved registers.
            ctx.R13 = ctx.R13 + 96;
            uint @label2 = (uint)ctx.R13;
            uint @ref5 = @label2;
            // Restores the caller's R4, R5 and R6 from the words pushed in the prologue.
            ctx.R4 = Memory.Read32(@ref5, 1191724808);
            ctx.R5 = Memory.Read32(@ref5 + 4, 1191724808);
            ctx.R6 = Memory.Read32(@ref5 + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label2, 3);
            ctx.R13 = @label2 + 12;
            uint @label3 = (uint)ctx.R13;
            uint @ref6 = @label3;
            // The saved R14 is popped into R1 rather than straight into the program counter; R1
            // then decides where control goes.
            ctx.R1 = Memory.Read32(@ref6, 0);
            ctx.R13 = @label3 + 4;
            uint lhs1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs1, (lhs1 & 1) != 0);
            // A match with the entry return address ends the method as a normal C# return. Any
            // other target is dispatched through Recomp.IndirectJump.
            if ((lhs1 & ~(uint)1) != return_address) {
                // Unsigned subtraction makes this test true only for targets from 134796010 to
                // 134796057; lower addresses wrap to large values and fail. These targets raise a
                // JumpError instead of being dispatched.
                if ((lhs1 & ~(uint)1) - 134796010 < 48) {
                    throw Recomp.JumpError("TryAddLevel1PokemonToRecruited", 0x808D318, lhs1);
                }
                Recomp.IndirectJump(ctx, lhs1);
            }
        }

        public static void TryResetPokemonFlags(RecompContext ctx) {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            // Only R14 is pushed, because the body uses just R0–R2.
            Memory.Write32(@label - 4, ctx.R14);
            ctx.R13 = @label - 4;
            // R1 keeps the record pointer passed in R0, and R0 becomes scratch for the byte reads.
            ctx.R1 = ctx.R0;
            ctx.R0 = (uint) Memory.Read8(ctx.R1 + 2, 3507015944);
            uint lhs = ctx.R0;
            uint num = 0;
            uint num1 = lhs - num;
            ctx.N = (int)num1 < 0;
            ctx.Z = num1 == 0;
            ctx.C = lhs >= num;
            ctx.V = (int)((lhs ^ num) & (lhs ^ num1)) < 0;
            // If the byte at offset 2 is nonzero, the record is left untouched and execution goes
            // straight to the return.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 0;
                // The byte at offset 2 was zero, so the byte at offset 4 decides: R2 stays 0
                // unless that byte equals 65.
                ctx.R0 = (uint) Memory.Read8(ctx.R1 + 4, 3506491648);
                uint lhs1 = ctx.R0 - 65;
                ctx.Z = lhs1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R2;
                uint lhs2 = ctx.R0;
                uint num2 = 0;
                uint num3 = lhs2 - num2;
                ctx.N = (int)num3 < 0;
                ctx.Z = num3 == 0;
                ctx.C = lhs2 >= num2;
                ctx.V = (int)((lhs2 ^ num2) & (lhs2 ^ num3)) < 0;
                // The store happens only when R2 is 0. The halfword written at offset 0 is R0,
                // which equals R2 and so is zero. For example, offset 2 = 0 and offset 4 = 64
                // clears the halfword, while offset 4 = 65 leaves it.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint @label1 = (uint)ctx.R13;
            // The return address is popped into R0, which then serves as the jump target below.
            ctx.R0 = Memory.Read32(@label1, 3037771024);
            ctx.R13 = @label1 + 4;
            uint lhs3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs3, (lhs3 & 1) != 0);
            if ((lhs3 & ~(uint)1) != return_address) {
                // Targets from 134796062 to 134796091 raise a JumpError; other mismatches are
                // dispatched indirectly.
                if ((lhs3 & ~(uint)1) - 134796062 < 30) {
                    throw Recomp.JumpError("TryResetPokemonFlags", 0x808D33A, lhs3);
                }
                Recomp.IndirectJump(ctx, lhs3);
            }
        }

        public static void GetLeaderMon1(RecompContext ctx) {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            // 4294967288 wraps to -8, so this pushes R4 and R14 as two consecutive words.
            uint @label1 = @label + 4294967288;
            uint @ref = @label1;
            Memory.Write32(@ref, ctx.R4);
            uint @ref1 = @ref + (uint)4;
            Memory.Write32(@ref1, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label1, 2);
            ctx.R13 = @label + 4294967288;
            ctx.R3 = 0;
            ctx.R0 = 33797212;
            // R4 gets a base pointer read from address 33797212. Records are found at this base
            // plus index times 88.
            ctx.R4 = Loads.Word(ctx.R0, 1129857880);
            // R3 is the record index, starting at 0. Each pass checks for due events, so a long
            // scan still lets scheduled events run.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 88;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R3 * ctx.R0;
                // R2 = index * 88 + base. For example, index 3 addresses the record 264 bytes past
                // the base.
                ctx.R2 = ctx.R0 + ctx.R4;
                ctx.R1 = (uint) Memory.Read8(ctx.R2, 1074282504);
                ctx.R0 = 1;
                // Only bit 0 of the record's first byte is kept; a record with that bit clear is
                // skipped.
                ctx.R0 = ctx.R0 & ctx.R1;
                uint lhs = ctx.R0;
                ctx.Z = lhs == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // For a record with bit 0 set, a nonzero byte at offset 2 makes it the match.
                    ctx.R0 = (uint) Memory.Read8(ctx.R2 + 2, 3489976324);
                    uint lhs1 = ctx.R0;
                    ctx.Z = lhs1 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lhs2 = ctx.R2;
                        uint num = 0;
                        uint num1 = lhs2 + num;
                        ctx.N = (int)num1 < 0;
                        ctx.Z = num1 == 0;
                        ctx.C = num1 < lhs2;
                        ctx.V = (int)((lhs2 ^ num1) & (num ^ num1)) < 0;
                        // The matching record's address is returned in R0; adding zero only copies
                        // it and sets flags.
                        ctx.R0 = num1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 += 1;
                ctx.R0 = 206;
                // 206 shifted left by 1 gives 412, the last index examined.
                ctx.R0 = ctx.R0 << 1;
                uint lhs3 = ctx.R3;
                uint rhs = ctx.R0;
                uint num2 = lhs3 - rhs;
                ctx.N = (int)num2 < 0;
                ctx.Z = num2 == 0;
                ctx.C = lhs3 >= rhs;
                ctx.V = (int)((lhs3 ^ rhs) & (lhs3 ^ num2)) < 0;
                // Together, !Z and N == V mean a signed R3 > 412. After index 411 the incremented
                // value 412 still loops, so indices 0 through 412 (413 records) are scanned before
                // giving up.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint num3 = 0;
                    ctx.N = (int)num3 < 0;
                    ctx.Z = num3 == 0;
                    // No record matched, so R0 returns 0.
                    ctx.R0 = num3;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint @label2 = (uint)ctx.R13;
            uint @ref2 = @label2;
            ctx.R4 = Memory.Read32(@ref2, 1191724808);
            ctx.R13 = @label2 + 4;
            uint @label3 = (uint)ctx.R13;
            uint @ref3 = @label3;
            // The popped return address lands in R1 and is checked against the entry value below.
            ctx.R1 = Memory.Read32(@ref3, 0);
            ctx.R13 = @label3 + 4;
            uint lhs4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs4, (lhs4 & 1) != 0);
            if ((lhs4 & ~(uint)1) != return_address) {
                // Targets from 134796094 to 134796149 raise a JumpError.
                if ((lhs4 & ~(uint)1) - 134796094 < 56) {
                    throw Recomp.JumpError("GetLeaderMon1", 0x808D374, lhs4);
                }
                Recomp.IndirectJump(ctx, lhs4);
            }
        }

        public static void GetPartnerMon(RecompContext ctx) {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            uint @label1 = @label + 4294967288;
            uint @ref = @label1;
            Memory.Write32(@ref, ctx.R4);
            uint @ref1 = @ref + (uint)4;
            Memory.Write32(@ref1, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label1, 2);
            ctx.R13 = @label + 4294967288;
            ctx.R3 = 0;
            ctx.R0 = 33797212;
            ctx.R4 = Loads.Word(ctx.R0, 1129857880);
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 88;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R3 * ctx.R0;
                ctx.R2 = ctx.R0 + ctx.R4;
                ctx.R1 = (uint) Memory.Read8(ctx.R2, 1074282504);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint lhs = ctx.R0;
                ctx.Z = lhs == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // This method uses the same scan as GetLeaderMon1, but a record with bit 0 set
                    // matches only when its byte at offset 4 equals 65. R1 becomes 1 for that case
                    // and 0 otherwise.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    ctx.R0 = (uint) Memory.Read8(ctx.R2 + 4, 3506491648);
                    uint lhs1 = ctx.R0 - 65;
                    ctx.Z = lhs1 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R1 = 1 means the byte at offset 4 equalled 65, so R2's record address is
                    // returned; R1 = 0 moves on to the next index.
                    uint lhs2 = ctx.R1;
                    ctx.Z = lhs2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lhs3 = ctx.R2;
                        uint num = 0;
                        uint num1 = lhs3 + num;
                        ctx.N = (int)num1 < 0;
                        ctx.Z = num1 == 0;
                        ctx.C = num1 < lhs3;
                        ctx.V = (int)((lhs3 ^ num1) & (num ^ num1)) < 0;
                        ctx.R0 = num1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 += 1;
                ctx.R0 = 206;
                ctx.R0 = ctx.R0 << 1;
                uint lhs4 = ctx.R3;
                uint rhs = ctx.R0;
                uint num2 = lhs4 - rhs;
                ctx.N = (int)num2 < 0;
                ctx.Z = num2 == 0;
                ctx.C = lhs4 >= rhs;
                ctx.V = (int)((lhs4 ^ rhs) & (lhs4 ^ num2)) < 0;
                // This is the same signed greater-than-412 exit as in GetLeaderMon1, returning 0
                // after 413 records with no match.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint num3 = 0;
                    ctx.N = (int)num3 < 0;
                    ctx.Z = num3 == 0;
                    ctx.R0 = num3;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint @label2 = (uint)ctx.R13;
            uint @ref2 = @label2;
            ctx.R4 = Memory.Read32(@ref2, 1191724808);
            ctx.R13 = @label2 + 4;
            uint @label3 = (uint)ctx.R13;
            uint @ref3 = @label3;
            ctx.R1 = Memory.Read32(@ref3, 0);
            ctx.R13 = @label3 + 4;
            uint lhs5 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs5, (lhs5 & 1) != 0);
            if ((lhs5 & ~(uint)1) != return_address) {
                // Targets from 134796154 to 134796217 raise a JumpError.
                if ((lhs5 & ~(uint)1) - 134796154 < 64) {
                    throw Recomp.JumpError("GetPartnerMon", 0x808D3B8, lhs5);
                }
                Recomp.IndirectJump(ctx, lhs5);
            }
        }

        public static void GetLeaderMon2(RecompContext ctx) {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            // This routine pushes R4–R6 as well as R14, because it keeps the loop constants in R5
            // and R6.
            uint @label1 = @label + 4294967280;
            uint @ref = @label1;
            Memory.Write32(@ref, ctx.R4);
            uint @ref1 = @ref + (uint)4;
            Memory.Write32(@ref1, ctx.R5);
            uint @ref2 = @ref1 + (uint)4;
            Memory.Write32(@ref2, ctx.R6);
            uint @ref3 = @ref2 + (uint)4;
            Memory.Write32(@ref3, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label1, 4);
            ctx.R13 = @label + 4294967280;
            ctx.R4 = 0;
            ctx.R0 = 33797212;
            // R2 and R3 both start at the table base. Each pass steps both by 88 instead of
            // multiplying the index, and R4 counts the index separately.
            ctx.R2 = Loads.Word(ctx.R0, 637609473);
            ctx.R3 = ctx.R2;
            // R6 holds the bit mask 1 and R5 holds the limit 412 for the whole loop.
            ctx.R6 = 1;
            ctx.R5 = 206;
            ctx.R5 = ctx.R5 << 1;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = (uint) Memory.Read8(ctx.R2, 1074282504);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint lhs = ctx.R0;
                ctx.Z = lhs == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A record with bit 0 set matches when its byte at offset 4 equals 64.
                    // GetPartnerMon2 tests the same byte for 65.
                    ctx.R0 = (uint) Memory.Read8(ctx.R2 + 4, 3506688259);
                    uint lhs1 = ctx.R0 - 64;
                    ctx.Z = lhs1 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lhs2 = ctx.R3;
                        uint num = 0;
                        uint num1 = lhs2 + num;
                        ctx.N = (int)num1 < 0;
                        ctx.Z = num1 == 0;
                        ctx.C = num1 < lhs2;
                        ctx.V = (int)((lhs2 ^ num1) & (num ^ num1)) < 0;
                        // R3 has moved in step with R2, so the address returned equals the current
                        // record's address.
                        ctx.R0 = num1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 += 88;
                ctx.R3 += 88;
                // Both pointers move together so that they always name the same record. For
                // example, after three passes each is base + 264 and R4 is 3.
                ctx.R4 += 1;
                uint lhs3 = ctx.R4;
                uint rhs = ctx.R5;
                uint num2 = lhs3 - rhs;
                ctx.N = (int)num2 < 0;
                ctx.Z = num2 == 0;
                ctx.C = lhs3 >= rhs;
                ctx.V = (int)((lhs3 ^ rhs) & (lhs3 ^ num2)) < 0;
                // The loop exits when R4 exceeds 412 as a signed value, giving R0 = 0 after
                // indices 0 through 412 with no match.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint num3 = 0;
                    ctx.N = (int)num3 < 0;
                    ctx.Z = num3 == 0;
                    ctx.R0 = num3;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint @label2 = (uint)ctx.R13;
            uint @ref4 = @label2;
            // Restores R4–R6 before popping the return address, so the caller's values come back
            // in the order they were pushed.
            ctx.R4 = Memory.Read32(@ref4, 1191724808);
            ctx.R5 = Memory.Read32(@ref4 + 4, 1191724808);
            ctx.R6 = Memory.Read32(@ref4 + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label2, 3);
            ctx.R13 = @label2 + 12;
            uint @label3 = (uint)ctx.R13;
            uint @ref5 = @label3;
            ctx.R1 = Memory.Read32(@ref5, 0);
            ctx.R13 = @label3 + 4;
            uint lhs4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs4, (lhs4 & 1) != 0);
            if ((lhs4 & ~(uint)1) != return_address) {
                // Targets from 134796222 to 134796277 raise a JumpError.
                if ((lhs4 & ~(uint)1) - 134796222 < 56) {
                    throw Recomp.JumpError("GetLeaderMon2", 0x808D3F4, lhs4);
                }
                Recomp.IndirectJump(ctx, lhs4);
            }
        }

        public static void GetPartnerMon2(RecompContext ctx) {
            uint return_address = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint @label = (uint)ctx.R13;
            uint @label1 = @label + 4294967280;
            uint @ref = @label1;
            Memory.Write32(@ref, ctx.R4);
            uint @ref1 = @ref + (uint)4;
            Memory.Write32(@ref1, ctx.R5);
            uint @ref2 = @ref1 + (uint)4;
            Memory.Write32(@ref2, ctx.R6);
            uint @ref3 = @ref2 + (uint)4;
            Memory.Write32(@ref3, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label1, 4);
            ctx.R13 = @label + 4294967280;
            ctx.R4 = 0;
            ctx.R0 = 33797212;
            // The table base and loop constants are set up the same way as in GetLeaderMon2.
            ctx.R2 = Loads.Word(ctx.R0, 637609473);
            ctx.R3 = ctx.R2;
            ctx.R6 = 1;
            ctx.R5 = 206;
            ctx.R5 = ctx.R5 << 1;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = (uint) Memory.Read8(ctx.R2, 1074282504);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint lhs = ctx.R0;
                ctx.Z = lhs == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = (uint) Memory.Read8(ctx.R2 + 4, 3506688259);
                    // This is the only difference from GetLeaderMon2: the byte at offset 4 must
                    // equal 65 rather than 64.
                    uint lhs1 = ctx.R0 - 65;
                    ctx.Z = lhs1 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lhs2 = ctx.R3;
                        uint num = 0;
                        uint num1 = lhs2 + num;
                        ctx.N = (int)num1 < 0;
                        ctx.Z = num1 == 0;
                        ctx.C = num1 < lhs2;
                        ctx.V = (int)((lhs2 ^ num1) & (num ^ num1)) < 0;
                        // R0 returns the address of the first record whose bit 0 is set and whose
                        // byte at offset 4 is 65.
                        ctx.R0 = num1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 += 88;
                ctx.R3 += 88;
                ctx.R4 += 1;
                uint lhs3 = ctx.R4;
                uint rhs = ctx.R5;
                uint num2 = lhs3 - rhs;
                ctx.N = (int)num2 < 0;
                ctx.Z = num2 == 0;
                ctx.C = lhs3 >= rhs;
                ctx.V = (int)((lhs3 ^ rhs) & (lhs3 ^ num2)) < 0;
                // After indices 0 through 412 with no match, R0 is returned as 0.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint num3 = 0;
                    ctx.N = (int)num3 < 0;
                    ctx.Z = num3 == 0;
                    ctx.R0 = num3;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint @label2 = (uint)ctx.R13;
            uint @ref4 = @label2;
            ctx.R4 = Memory.Read32(@ref4, 1191724808);
            ctx.R5 = Memory.Read32(@ref4 + 4, 1191724808);
            ctx.R6 = Memory.Read32(@ref4 + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(@label2, 3);
            // Skips the three restored words so that R13 points at the saved return address.
            ctx.R13 = @label2 + 12;
            uint @label3 = (uint)ctx.R13;
            uint @ref5 = @label3;
            ctx.R1 = Memory.Read32(@ref5, 0);
            ctx.R13 = @label3 + 4;
            uint lhs4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lhs4, (lhs4 & 1) != 0);
            if ((lhs4 & ~(uint)1) != return_address) {
                // Targets from 134796282 to 134796337 raise a JumpError; other mismatches go
                // through Recomp.IndirectJump.
                if ((lhs4 & ~(uint)1) - 134796282 < 56) {
                    throw Recomp.JumpError("GetPartnerMon2", 0x808D430, lhs4);
                }
                Recomp.IndirectJump(ctx, lhs4);
            }
        }
    }

}
