/*
 * Emulates four guest routines, each working on the registers and flags held in a RecompContext,
 * reading guest memory through Memory and LibRecomp.Loads, and adding the cost of each step to
 * Scheduler.Cycles. Each routine has the same shape: push R14 (plus R4–R6 where they are used)
 * onto the guest stack at R13, compute a result into R0, then pop the saved return address into R1
 * and either return or pass it to Recomp.IndirectJump. Scheduler.NextEvent is checked on entry and
 * on every loop pass, so pending events run before the cycle count grows further. GetSpriteById
 * and GetFirstFreeSlot scan the same table of 64-byte records, whose base pointer is read from one
 * fixed address. GetNextStatusSymbol picks a single bit from a mask, and StatusSymbolBitToIndex
 * turns a value into the one-based position of its highest set bit.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
    /// <summary>
    /// Looks up the record whose word at offset 8 equals the id passed in R0, skipping records
    /// whose byte at offset 4 is zero. It returns in R0 the address of that record's offset-4 byte,
    /// or 0 if no record matches. R1 and R3 are clobbered.
    /// </summary>
    public static void GetSpriteById(RecompContext ctx) {
            // Bit 0 is masked off so the popped target can be compared with it at exit, whatever
            // its low bit is.
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2; 
            Scheduler.Cycles += CPUTiming.ROMFetch(4,2,2,1,1);
             {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            // The frame holds R4 at frame+0 and R14 at frame+4, which is the order in which the
            // epilogue reads them back.
            ctx.R13 = ctx.R13 - 8;
            uint frame = ctx.R13;
            Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            // The id is moved to R4 because R0 is reused for every load in the loop.
            ctx.R4 = ctx.R0;
            ctx.R3 = 0u;
            ctx.R0 = 33796312u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 469900290u);
            // R1 walks the flag bytes at record+4 and R2 walks the key words at record+8; both
            // advance by 64 per record, so they stay in the same record.
            ctx.R1 = ctx.R0 + 4;
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 8;
            bool found = false;
            while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R0 = Memory.Read8(ctx.R1, 3490107398u);
            ctx.Z = ctx.R0 == 0;
            // A zero flag byte means the key is never read for that record.
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 3506688259u);
            ctx.Z = ctx.R0 - ctx.R4 == 0;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            {
                // Moves R1 into R0 and sets flags as an add of zero would: N and Z follow the
                // address, and C and V are cleared.
                var lhs = ctx.R1; var rhs = 0u; var result = lhs + rhs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            found = true;
            break;
        }
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
            ctx.R1 = ctx.R1 + 64;
            ctx.R2 = ctx.R2 + 64;
            ctx.R3 = ctx.R3 + 1;
            {
                // Breaks when R3 > 21 as a signed compare. R3 is 1 after record 0 and reaches 22
                // only after record 21, so exactly 22 records are scanned.
                var lhs = ctx.R3; var rhs = 21u; var result = lhs - rhs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0; if (!ctx.Z && (ctx.N == ctx.V)) { break; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        }
            // On a miss, R0 becomes 0 with Z set and N clear, while C and V keep the values from
            // the last bound compare.
            if (!found) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R0 = 0u;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            // R4 is restored first, then the return address is popped into R1, so the caller's R1
            // is not kept.
            uint saved = ctx.R13; ctx.R4 = Memory.Read32(saved, 1191724808u); ctx.R13 = saved + 4; uint linkSlot = ctx.R13; ctx.R1 = Memory.Read32(linkSlot, (uint)0x0);
            ctx.R13 = linkSlot + 4;
            uint target = (uint)(ctx.R1);
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's return address needs no jump; the method simply
            // returns. A target inside this routine's own address span raises JumpError; any other
            // target goes through IndirectJump.
            if ((target & ~1u) != return_address) {
            if ((target & ~1u) >= (134279698 & ~1u) && (target & ~1u) <= ((134279698) + 50 & ~1u)) throw Recomp.JumpError("GetSpriteById", 134279748, target);
            Recomp.IndirectJump(ctx, target);
        }
            return;
}
    /// <summary>
    /// Scans the same 22 records as GetSpriteById and returns in R0 the address of the first
    /// record+4 byte that is zero, or 0 if every one is nonzero. R1 and R2 are clobbered.
    /// </summary>
    public static void GetFirstFreeSlot(RecompContext ctx) {
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2; 
            Scheduler.Cycles += CPUTiming.ROMFetch(1,2,2,1,1);
             {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R13 = ctx.R13 - 4;
            uint frame = ctx.R13;
            // Only R14 is saved, because this routine touches only R0–R2.
            Memory.Write32(frame, ctx.R14);
            ctx.R2 = 0u;
            ctx.R0 = 33796312u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2013820936u);
            ctx.R1 = ctx.R0 + 4;
            bool found = false;
            while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R0 = Memory.Read8(ctx.R1, 3506688259u);
            ctx.Z = ctx.R0 == 0;
            // A nonzero byte marks the record as in use, so the scan moves on.
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            {
                var lhs = ctx.R1; var rhs = 0u; var result = lhs + rhs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            found = true;
            break;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            ctx.R1 = ctx.R1 + 64;
            ctx.R2 = ctx.R2 + 1;
            {
                // R2 counts the records; the scan stops once R2 exceeds 21, after record index 21.
                var lhs = ctx.R2; var rhs = 21u; var result = lhs - rhs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0; if (!ctx.Z && (ctx.N == ctx.V)) { break; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        }
            if (!found) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R0 = 0u;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,1,0,1);
            // The return address is popped into R1, which overwrites the scan pointer.
            uint linkSlot = ctx.R13; ctx.R1 = Memory.Read32(linkSlot, (uint)0x0);
            ctx.R13 = linkSlot + 4;
            uint target = (uint)(ctx.R1);
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != return_address) {
            if ((target & ~1u) >= (134279754 & ~1u) && (target & ~1u) <= ((134279754) + 34 & ~1u)) throw Recomp.JumpError("GetFirstFreeSlot", 134279788, target);
            Recomp.IndirectJump(ctx, target);
        }
            return;
}
    /// <summary>
    /// Starting after a stored bit, finds the next bit set in the mask word at R0+12 and returns
    /// that single bit in R0, or 0 if there is none. R1 selects one of two bit ranges and also
    /// picks which word (R0+40+R1*8) holds the starting bit.
    /// </summary>
    public static void GetNextStatusSymbol(RecompContext ctx) {
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7,1,1,0,0);
             {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R13 = ctx.R13 - 16;
            uint frame = ctx.R13;
            Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R6); Memory.Write32(frame + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            // R3 = base + R1*8 + 40; for example, R1 = 1 gives base+48.
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 40;
            ctx.R3 = ctx.R2 + ctx.R0;
            ctx.R5 = 128u;
            // 128 << 21 = 1 << 28 = 268435456. The value is kept only when R1 is nonzero; for R1 =
            // 0 it is replaced by 1.
            ctx.R5 = ctx.R5 << 21;
            {
                ctx.Z = ctx.R1 == 0u;
            }
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R5 = 1u;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            ctx.R6 = 128u;
            // R6 is the upper limit for the moving bit: 1 << 28 when R1 is nonzero, and 1 << 27
            // when R1 is zero.
            ctx.R6 = ctx.R6 << 21;
            {
                ctx.Z = ctx.R1 == 0u;
            }
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            ctx.R6 = 128u;
            ctx.R6 = ctx.R6 << 20;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // R4 is the most candidates to try: 1 when R1 is nonzero, 28 when R1 is zero.
            ctx.R4 = 1u;
            {
                ctx.Z = ctx.R1 == 0u;
            }
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R4 = 28u;
        }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 12, 3506622722u);
            {
                // A zero mask skips the search entirely, and the routine returns 0.
                var lhs = ctx.R0; var rhs = 0u; var result = lhs - rhs; ctx.Z = result == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            bool found = false;
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
            // The starting bit is the stored word at R3, or R5 when that word is zero. The loop
            // shifts before testing, so the starting bit itself is tested last, if at all.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R3, 704653824u);
            ctx.R1 = ctx.R5;
            {
                ctx.Z = ctx.R2 == 0u;
            }
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R1 = ctx.R2;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R2 = 0u;
            {
                var lhs = ctx.R2; var rhs = ctx.R4; var result = lhs - rhs; ctx.N = (int)result < 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // R4 here is 1 or 28, so 0 >= R4 does not hold and the loop is entered.
            if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R3 = ctx.R0;
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            // After the shift, a bit above R6 wraps to R5. For R1 = 0 and a start of 1 << 27, the
            // shift gives 1 << 28, which exceeds R6, so the next candidate is 1.
            ctx.R1 = ctx.R1 << 1;
            {
                var lhs = ctx.R1; var rhs = ctx.R6; var result = lhs - rhs; ctx.Z = result == 0; ctx.C = lhs >= rhs;
            }
            if (!ctx.C || ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R1 = ctx.R5;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            ctx.R0 = ctx.R3;
            // The first candidate that overlaps the mask ends the search with R1 still holding
            // that bit.
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                ctx.Z = ctx.R0 == 0u;
            }
            if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            found = true;
            break;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            ctx.R2 = ctx.R2 + 1;
            {
                // The loop stops once R2 reaches R4. With R1 = 0 that is after 28 candidates,
                // enough to cover bits 0–27 once.
                var lhs = ctx.R2; var rhs = ctx.R4; var result = lhs - rhs; ctx.N = (int)result < 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
            break;
        }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        }
        }
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        }
            if (found) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            {
                // Moves the found bit into R0 with add-of-zero flags: C and V are cleared.
                var lhs = ctx.R1; var rhs = 0u; var result = lhs + rhs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            ctx.R0 = 0u;
            {
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            }
        }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            // R4–R6 are restored from frame+0, +4 and +8, and the return address at frame+12 is
            // popped into R1.
            uint saved = ctx.R13; ctx.R4 = Memory.Read32(saved, 1191724808u); ctx.R5 = Memory.Read32(saved + 4, 1191724808u); ctx.R6 = Memory.Read32(saved + 8, 1191724808u); Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12;
            uint linkSlot = ctx.R13; ctx.R1 = Memory.Read32(linkSlot, 3036722432u);
            ctx.R13 = linkSlot + 4;
            uint target = (uint)(ctx.R1);
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != return_address) {
            if ((target & ~1u) >= (134279794 & ~1u) && (target & ~1u) <= ((134279794) + 96 & ~1u)) throw Recomp.JumpError("GetNextStatusSymbol", 134279890, target);
            Recomp.IndirectJump(ctx, target);
        }
            return;
}
    /// <summary>
    /// Returns in R0 how many right shifts it takes to clear R0, which is the one-based position of
    /// the highest set bit. Zero gives 0. R1 is clobbered by the popped return address.
    /// </summary>
    public static void StatusSymbolBitToIndex(RecompContext ctx) {
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
             {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R13 = ctx.R13 - 4;
            uint frame = ctx.R13;
            Memory.Write32(frame, ctx.R14);
            ctx.R1 = 0u;
            uint bits = ctx.R0;
        {
                ctx.Z = bits == 0u;
            }
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        } else {
        // For example, 8 shifts to 4, 2, 1 and then 0, so the count reaches 4. For 1 the count is
        // 1.
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            }
            ctx.R0 = ctx.R0 >> 1;
            ctx.R1 = ctx.R1 + 1;
            {
                var shifted = ctx.R0; ctx.Z = shifted == 0u;
            }
            if (ctx.Z) {
            break;
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
        }
        }
        }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            // Copies the count into R0 and sets flags as an add of zero would, so Z is set only
            // when the input was 0.
            uint count = ctx.R1; var zero = 0u; var sum = count + zero; ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < count; ctx.V = (int)((count ^ sum) & (zero ^ sum)) < 0; ctx.R0 = sum;
            uint linkSlot = ctx.R13; ctx.R1 = Memory.Read32(linkSlot, (uint)0x0);
            ctx.R13 = linkSlot + 4;
            uint target = (uint)(ctx.R1);
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != return_address) {
            if ((target & ~1u) >= (134279894 & ~1u) && (target & ~1u) <= ((134279894) + 18 & ~1u)) throw Recomp.JumpError("StatusSymbolBitToIndex", 134279912, target);
            Recomp.IndirectJump(ctx, target);
        }
            return;
}
}
}
