/*
 * Decides a 1 or 0 result in R0 for the object pointed to by R0 and the index in R1. It first
 * looks up a tile at the two signed halfwords at R0+4 and R0+6, shifted by a halfword pair taken
 * from a table indexed by R1. That tile gives 0 if bit 4 of its first halfword is set or its word
 * at +16 is nonzero. Otherwise a second GetTile call at the unshifted position is made, and the
 * result is 1 only if its byte at +10 shares a bit with the byte at R1 & 7 of a second table. R4
 * and R5 carry the arguments across both calls, so they are saved on the guest stack at entry and
 * restored before the exit.
 */
namespace RecompiledFuncs;
using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8070F14(RecompContext ctx) {
            // Keeps the entry R14 with bit 0 cleared; the final jump compares the popped return
            // address against it to recognise an ordinary return to the caller.
            uint thumb_comparison = (ctx.R14 & 4294967294u);
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 2, 5, 1, 4);
            // The entry cost is charged first, so pending scheduler events run before any guest
            // register or memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint var_R13 = ctx.R13;
            // Reserves three words, with R4 at SP, R5 at SP+4 and R14 at SP+8, which is the layout
            // the pop at the end reads back.
            var_R13 -= 12u;
            {
                uint _address = var_R13;
                Memory.Write32(_address, (uint)ctx.R4);
                Memory.Write32(_address + 4, (uint)ctx.R5);
                Memory.Write32(_address + 8, (uint)ctx.R14);
                // Reduces the cycle count by SequentialSaving's figure for the three consecutive
                // word stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_address, 3);
            }
            ctx.R13 = var_R13;
            // R4 and R5 hold the incoming R0 and R1 for later use, because R0 is replaced by
            // GetTile's result and R1-R3 are reused for arguments.
            ctx.R4 = (uint)(ctx.R0);
            ctx.R5 = (uint)(ctx.R1);
            ctx.R1 = (uint)(4u);
            ctx.R0 = Loads.SignedHalfword((uint)(ctx.R4 + ctx.R1), 11141290u);
            ctx.R1 = 135218248u;
            // Table entries are four bytes: two signed halfwords added to the two position
            // halfwords. For R5 = 3, R2 becomes 12 plus the table base, so the halfwords at
            // base+12 and base+14 are read.
            ctx.R2 = (uint)(ctx.R5 << 2);
            ctx.R2 = (uint)(ctx.R2 + ctx.R1);
            ctx.R3 = (uint)(0u);
            {
                uint _address = (uint)(ctx.R2 + ctx.R3);
                ctx.R1 = Loads.SignedHalfword((uint)(_address), 587604742u);
            }
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = (uint)(6u);
            {
                uint _address = (uint)(ctx.R4 + ctx.R3);
                ctx.R1 = Loads.SignedHalfword((uint)(_address), 1590845138u);
            }
            ctx.R3 = (uint)(2u);
            {
                uint _address = (uint)(ctx.R2 + ctx.R3);
                ctx.R2 = Loads.SignedHalfword((uint)(_address), 4158191576u);
            }
            {
                // Adds the two halfwords with a full NZCV update. None of these flags is read
                // before Z is set again after GetTile.
                uint lhs = (uint)(ctx.R1);
                uint rhs = (uint)(ctx.R2);
                uint var_R1 = lhs + rhs;
                ctx.N = (int)(var_R1) < 0;
                ctx.Z = var_R1 == 0;
                ctx.C = var_R1 < lhs;
                ctx.V = (int)((lhs ^ var_R1) & (uint)(rhs ^ var_R1)) < 0;
                ctx.R1 = (uint)var_R1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set. If GetTile starts an unwind that
            // TryResumeAt cannot stop here, the method returns at once, without restoring R4, R5
            // or the stack.
            ctx.R14 = 134680376 + 1;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680376)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = (uint)(ctx.R0);
            ctx.R1 = Loads.Halfword((uint)(ctx.R2 + 0u), 1074282504u);
            ctx.R0 = (uint)(16u);
            // Tests bit 4 (mask 16) of the tile's first halfword; when it is set, passable stays
            // false and the result is 0.
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0u;
            // C is always set because every uint is >= 0, and V is always clear because (R0 ^ 0) &
            // (R0 ^ R0) is 0.
            ctx.C = ctx.R0 >= 0u;
            ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
            bool passable = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero word at tile+16 also leads to 0; only a zero word there leads to the
                // second lookup.
                ctx.R0 = Loads.Word((uint)(ctx.R2 + 16u), 3507933462u);
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                    ctx.R1 = (uint)(4u);
                    // The second GetTile call uses the halfwords at R4+4 and R4+6 without the
                    // table offsets.
                    ctx.R0 = Loads.SignedHalfword((uint)(ctx.R4 + ctx.R1), 1587633825u);
                    ctx.R2 = (uint)(6u);
                    ctx.N = (int)((uint)6u) < 0;
                    ctx.Z = (uint)6u == 0;
                    {
                        uint _address = (uint)(ctx.R4 + ctx.R2);
                        ctx.R1 = Loads.SignedHalfword((uint)(_address), 4210817787u);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134680406 + 1;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134680406)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                    ctx.R2 = (uint)(ctx.R0);
                    ctx.R1 = 135294909u;
                    ctx.R0 = (uint)(7u);
                    // R5 & 7 keeps the table index within 0..7; for example, R5 = 10 reads byte 2.
                    ctx.R0 = (uint)(ctx.R0 & ctx.R5);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    ctx.R1 = Memory.Read8((uint)(ctx.R2 + 10u), 1074282504u);
                    ctx.R0 = Memory.Read8((uint)(ctx.R0 + 0u), 671098880u);
                    // Gives a nonzero result only if the two bytes share a set bit. For example,
                    // 0x05 & 0x04 leads to 1, while 0x05 & 0x02 falls through to 0.
                    ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 >= 0u;
                    ctx.V = ((int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u)))) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = (uint)(1u);
                        ctx.N = (int)((uint)1u) < 0;
                        ctx.Z = (uint)1u == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        passable = true;
                    }
                }
            }
            // Every path that did not set passable ends here with R0 = 0 and Z set, including the
            // early bit-4 and tile+16 exits.
            if (!passable) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = (uint)(0u);
                ctx.N = false;
                ctx.Z = true;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint var_R13_pop = ctx.R13;
                {
                    uint _address = var_R13_pop;
                    // Restores R4 and R5 from SP and SP+4, then pops the saved R14 into R1 rather
                    // than a program counter, so R1 is not preserved for the caller.
                    ctx.R4 = Memory.Read32(_address, 1191724808u);
                    ctx.R5 = Memory.Read32(_address + 4, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_address, 2);
                }
                ctx.R13 = var_R13_pop + 8u;
                {
                    uint _address = ctx.R13;
                    ctx.R1 = Memory.Read32(_address, 3044062576u);
                    ctx.R13 = ctx.R13 + 4u;
                }
            }
            {
                uint jump_address = (uint)(ctx.R1);
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_address, (jump_address & 1) != 0);
                // A target equal to the entry return address ends with a plain C# return. A target
                // in [134680342, 134680448), the span holding this routine's resume address,
                // throws JumpError, and any other target goes to IndirectJump.
                if ((jump_address & 4294967294u) != thumb_comparison) {
                    if ((jump_address & 4294967294u) >= 134680342 && (jump_address & 4294967294u) < 134680448) {
                        throw Recomp.JumpError("sub_8070F14", 134680446, jump_address);
                    } else {
                        Recomp.IndirectJump(ctx, jump_address);
                    }
                }
                return;
            }
        }
    }
}
