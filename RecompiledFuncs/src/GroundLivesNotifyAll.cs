/*
 * Walk or index a shared table of 496-byte entries through the CPU register state in ctx. The
 * table's base pointer is the word at 0x3001b84, and entry i starts at base + i*496. Arguments
 * arrive in R0 and R1, results leave in R0, and guest memory is reached through Memory and Loads.
 * Every method charges its cycles to Scheduler and calls HandleEvents once Cycles reaches
 * NextEvent. Each one ends by comparing its return target with the R14 captured on entry, then
 * either returns normally, throws JumpError or continues through IndirectJump.
 */
using LibRecomp;
using global::AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls GroundScriptNotify on each of the 24 table entries whose halfword at offset 2 is
        /// not -1, passing entry+56 in R0 and the sign-extended R0 argument in R1. It returns in R0
        /// the low byte of the OR of every result.
        /// </summary>
        public static void GroundLivesNotifyAll(RecompContext ctx) {
            // Bit 0 is the Thumb flag of R14, so it is cleared here. That lets the popped return
            // target be compared by address alone at the end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            // Cycles are charged before any work, and pending scheduler events run as soon as the
            // budget is reached.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 to ascending addresses below SP, the same layout that the pops
            // at the end read back. SequentialSaving then refunds the cost of a five-word burst.
            address = ctx.R13;
            Memory.Write32(address - 20, ctx.R4);
            Memory.Write32(address - 16, ctx.R5);
            Memory.Write32(address - 12, ctx.R6);
            Memory.Write32(address - 8, ctx.R7);
            Memory.Write32(address - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address - 20, 5);
            ctx.R13 -= 20;
            // R8 is pushed on its own through R7, because it is restored through R3 after the
            // loop.
            ctx.R7 = ctx.R8;
            address = ctx.R13;
            Memory.Write32(address - 4, ctx.R7);
            ctx.R13 -= 4;
            // Shifting left 16 and then arithmetic-right 16 sign-extends the low halfword. For
            // example, 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R0 <<= 16;
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = 0x3001b84;
            // R4 walks the table from its base.
            ctx.R4 = Loads.Word(ctx.R0, 536944641);
            // R5 accumulates the OR of the callee results.
            ctx.R5 = 0;
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            // R8 holds -1, the marker for entries that are skipped.
            ctx.R8 = ctx.R0;
            ctx.R6 = 128;
            // 128 << 9 = 0x10000, so the entry counter lives in the upper halfword of R6. Its
            // first value after the shift is 1.
            ctx.R6 <<= 9;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = 2;
                // The signed halfword load makes a stored 0xFFFF read as -1, so it can equal R8.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3490172935);
                ctx.Z = ctx.R0 - ctx.R8 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    // The callee receives a pointer 56 bytes into the current entry.
                    ctx.R0 = ctx.R0 + 56;
                    {
                        // Adding 0 copies R7 into R1 while setting the flags. C and V always end
                        // up clear.
                        uint d = ctx.R7;
                        uint n = 0;
                        uint result = d + n;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < d;
                        ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the post-call address with bit 0 set, so the callee's return
                    // check matches it.
                    ctx.R14 = 0x80a8b49;
                    RecompiledFuncs.Funcs.GroundScriptNotify(ctx);
                    // If an unwind is in progress and TryResumeAt rejects 0x80a8b48, the method
                    // returns at once. Its stack frame and saved registers are left unrestored.
                    if (IsUnwinding && !TryResumeAt(0x80a8b48)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left 24 and then logically right 24 keeps only the low byte. For
                    // example, 0x01 | 0x102 = 0x103 becomes 0x03.
                    ctx.R5 |= ctx.R0;
                    ctx.R0 = ctx.R5 << 24;
                    ctx.R5 = ctx.R0 >> 24;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = 128;
                ctx.R1 <<= 9;
                ctx.R6 = ctx.R6 + ctx.R1;
                // R0 takes the pre-increment counter's upper half, which is the number of entries
                // processed so far. It runs 1, 2, … 24.
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = 248;
                ctx.R1 <<= 1;
                // 248 << 1 = 496 bytes, the size of one entry.
                ctx.R4 = ctx.R4 + ctx.R1;
                {
                    uint d = ctx.R0;
                    uint m = 23;
                    uint v = d - m;
                    ctx.N = (int)v < 0;
                    ctx.Z = v == 0;
                    ctx.V = (int)((d ^ m) & (d ^ v)) < 0;
                }
                // !Z && N == V is signed greater-than, so the loop stops once R0 > 23. The 24th
                // pass computes 24 and exits, after entry 23 has been handled.
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                // This cycle charge is only reached when the loop continues.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                // The accumulated byte becomes the return value, with the flags set from it.
                uint d = ctx.R5;
                uint n = 0;
                uint result = d + n;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < d;
                ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                ctx.R0 = result;
            }
            address = ctx.R13;
            // This pops the R8 value pushed after the first save, so it has to happen before the
            // four-register pop.
            ctx.R3 = Memory.Read32(address, 3169893616);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            address = ctx.R13;
            ctx.R4 = Memory.Read32(address, 1191724808);
            ctx.R5 = Memory.Read32(address + 4, 1191724808);
            ctx.R6 = Memory.Read32(address + 8, 1191724808);
            ctx.R7 = Memory.Read32(address + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
            ctx.R13 += 16;
            address = ctx.R13;
            // The saved R14 comes back in R1 and decides where control goes next.
            ctx.R1 = Memory.Read32(address, 0);
            ctx.R13 += 4;
            address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            // Subtracting the start address and treating the result as unsigned checks whether the
            // target falls in the 86-byte window from 0x80a8b1e. Targets below the start wrap to
            // huge values. A target inside the window, such as 0x80a8b48, is an unexpected jump
            // into this method and throws. Any other mismatch goes through IndirectJump.
            if ((address & 0xFFFFFFFE) != returnAddress) {
                if ((address & 0xFFFFFFFE) - 0x80a8b1e < 86)
                    throw JumpError("GroundLivesNotifyAll", 0x80a8b6c, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Performs the same 24-entry walk as GroundLivesNotifyAll, but calls GroundScript_Cancel
        /// with only entry+56 in R0. The -1 marker stays in R7, so R8 is not saved.
        /// </summary>
        public static void GroundLivesCancelAll(RecompContext ctx) {
            // Bit 0 is cleared for the final comparison with the popped target.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            address = ctx.R13;
            Memory.Write32(address - 20, ctx.R4);
            Memory.Write32(address - 16, ctx.R5);
            Memory.Write32(address - 12, ctx.R6);
            Memory.Write32(address - 8, ctx.R7);
            Memory.Write32(address - 4, ctx.R14);
            // Five stored words are refunded as one sequential burst.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address - 20, 5);
            ctx.R13 -= 20;
            ctx.R0 = 0x3001b84;
            ctx.R4 = Loads.Word(ctx.R0, 654386945);
            ctx.R5 = 0;
            ctx.R7 = 1;
            // R7 = -1 is the skip marker, compared against each entry's halfword at offset 2.
            ctx.R7 = 0 - ctx.R7;
            ctx.R6 = 128;
            // The counter starts at 0x10000, so the first index read is 1.
            ctx.R6 <<= 9;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = 2;
                // Sign extension lets 0xFFFF match R7.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3490107398);
                ctx.Z = ctx.R0 - ctx.R7 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    {
                        // R0 becomes entry+56 with the flags set.
                        uint d = ctx.R0;
                        uint n = 56;
                        uint result = d + n;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < d;
                        ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80a8b95;
                    RecompiledFuncs.Funcs.GroundScript_Cancel(ctx);
                    // The method returns early if an unwind cannot resume at 0x80a8b94.
                    if (IsUnwinding && !TryResumeAt(0x80a8b94)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The ORed result is truncated to its low byte.
                    ctx.R5 |= ctx.R0;
                    ctx.R0 = ctx.R5 << 24;
                    ctx.R5 = ctx.R0 >> 24;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = 128;
                ctx.R1 <<= 9;
                ctx.R6 = ctx.R6 + ctx.R1;
                // The old counter's upper half gives the count of entries done. The loop exits
                // after the 24th entry.
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = 248;
                ctx.R1 <<= 1;
                ctx.R4 = ctx.R4 + ctx.R1;
                {
                    uint d = ctx.R0;
                    uint m = 23;
                    uint v = d - m;
                    ctx.N = (int)v < 0;
                    ctx.Z = v == 0;
                    ctx.V = (int)((d ^ m) & (d ^ v)) < 0;
                }
                // The exit is taken on signed R0 > 23.
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                // The byte accumulated in R5 is returned in R0.
                uint d = ctx.R5;
                uint n = 0;
                uint result = d + n;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < d;
                ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                ctx.R0 = result;
            }
            address = ctx.R13;
            // R4–R7 are restored from the frame pushed on entry.
            ctx.R4 = Memory.Read32(address, 1191724808);
            ctx.R5 = Memory.Read32(address + 4, 1191724808);
            ctx.R6 = Memory.Read32(address + 8, 1191724808);
            ctx.R7 = Memory.Read32(address + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
            ctx.R13 += 16;
            address = ctx.R13;
            // The saved R14 is popped into R1.
            ctx.R1 = Memory.Read32(address, 0);
            ctx.R13 += 4;
            address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            // A target in [0x80a8b76, 0x80a8bbc) throws JumpError. That range includes 0x80a8b94,
            // the post-call address.
            if ((address & 0xFFFFFFFE) != returnAddress) {
                if ((address & 0xFFFFFFFE) - 0x80a8b76 < 70)
                    throw JumpError("GroundLivesCancelAll", 0x80a8bb4, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Returns the sign-extended halfword at offset 2 of entry R0, using R14 directly because
        /// no stack frame is built.
        /// </summary>
        public static void sub_80A8BBC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 <<= 16;
            // The index is sign-extended from 16 bits. An index of -1 therefore yields an offset
            // of -496 by wraparound.
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 0x3001b84;
            ctx.R1 = ctx.R0 << 5;
            // ((i << 5) - i) << 4 = i*31*16 = i*496. For example, i = 2 gives 992.
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 <<= 4;
            ctx.R0 = Loads.Word(ctx.R2, 553787650);
            {
                uint d = ctx.R0;
                uint n = ctx.R1;
                uint result = d + n;
                ctx.C = result < d;
                ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                // Loading the constant 2 sets N and Z from it, the offset of the halfword that is
                // read.
                uint result = 2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0);
            address = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            // A mismatched target inside the 26 bytes from 0x80a8bbe throws, and any other
            // mismatch jumps indirectly.
            if ((address & 0xFFFFFFFE) != returnAddress) {
                if ((address & 0xFFFFFFFE) - 0x80a8bbe < 26)
                    throw JumpError("sub_80A8BBC", 0x80a8bd0, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Stores the word at offset 284 of entry R0 to the address in R1, and returns the entry's
        /// sign-extended halfword at offset 2.
        /// </summary>
        public static void sub_80A8BD8(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 4, 1, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 <<= 16;
            // The index is sign-extended, then scaled by 31 and by 16 to get i*496.
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R3 = 0x3001b84;
            ctx.R2 = ctx.R0 << 5;
            ctx.R2 = ctx.R2 - ctx.R0;
            ctx.R2 <<= 4;
            ctx.R0 = Loads.Word(ctx.R3, 596517774);
            // R0 stays the entry pointer for the final halfword read.
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R3 = 142;
            // 142 << 1 = 284.
            ctx.R3 <<= 1;
            {
                uint d = ctx.R0;
                uint n = ctx.R3;
                uint result = d + n;
                ctx.C = result < d;
                ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                ctx.R2 = result;
            }
            ctx.R2 = Loads.Word(ctx.R2, 553787650);
            // R1 is overwritten right after this store, so the output pointer is consumed here.
            Memory.Write32(ctx.R1, ctx.R2);
            {
                uint result = 2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
            }
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 461642628);
            address = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & 0xFFFFFFFE) != returnAddress) {
                // Targets inside the 34 bytes from 0x80a8bda throw.
                if ((address & 0xFFFFFFFE) - 0x80a8bda < 34)
                    throw JumpError("sub_80A8BD8", 0x80a8bf6, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Returns the sign-extended halfword at offset 8 of entry R0, or 0 when the entry's
        /// halfword at offset 2 is -1.
        /// </summary>
        public static void sub_80A8BFC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            address = ctx.R13;
            // Only R14 is saved, because this method calls nothing and R2 keeps the entry pointer.
            Memory.Write32(address - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R0 <<= 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 0x3001b84;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 <<= 4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178);
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R0 = 2;
            // The marker halfword is read sign-extended, so 0xFFFF compares equal to -1.
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            {
                uint d = ctx.R1;
                uint m = ctx.R0;
                uint v = d - m;
                ctx.Z = v == 0;
                ctx.C = d >= m;
                ctx.V = (int)((d ^ m) & (d ^ v)) < 0;
            }
            // When the marker is not -1, the halfword at offset 8 is returned.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                {
                    uint result = 8;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R1 = result;
                }
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 1191724808);
            } else {
                // When the marker is -1, 0 is returned.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            address = ctx.R13;
            // The saved R14 is popped into R1 for the return check.
            ctx.R1 = Memory.Read32(address, 3037771024);
            ctx.R13 += 4;
            address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & 0xFFFFFFFE) != returnAddress) {
                // A mismatched target within 46 bytes of 0x80a8bfe throws.
                if ((address & 0xFFFFFFFE) - 0x80a8bfe < 46)
                    throw JumpError("sub_80A8BFC", 0x80a8c2a, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Stores the low halfword of R0 in a 4-byte stack slot, then calls sub_80A7DDC with R0 =
        /// that slot and R1 = slot+2. It returns the halfword found at slot+2 afterwards,
        /// sign-extended.
        /// </summary>
        public static void sub_80A8C2C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            address = ctx.R13;
            // R4 is saved because it holds slot+2 across the call.
            Memory.Write32(address - 8, ctx.R4);
            Memory.Write32(address - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address - 8, 2);
            ctx.R13 -= 8;
            // This reserves the 4-byte local area. Only its first halfword is written before the
            // call.
            ctx.R13 -= 4;
            ctx.R1 = ctx.R13;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + 2;
            ctx.R0 = ctx.R13;
            {
                // The flag-setting add copies slot+2 into R1 as the second argument.
                uint d = ctx.R4;
                uint n = 0;
                uint result = d + n;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < d;
                ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8c41;
            RecompiledFuncs.Funcs.sub_80A7DDC(ctx);
            // If an unwind cannot resume at 0x80a8c40, the method returns with its frame still
            // allocated.
            if (IsUnwinding && !TryResumeAt(0x80a8c40)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                uint result = 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
            }
            // The offset is 0 from R4, so this reads slot+2.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3155213328);
            // The local area is released before R4 and the return target are popped.
            ctx.R13 = ctx.R13 + 4;
            address = ctx.R13;
            ctx.R4 = Memory.Read32(address, 1191724808);
            ctx.R13 += 4;
            address = ctx.R13;
            ctx.R1 = Memory.Read32(address, 3039868208);
            ctx.R13 += 4;
            address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & 0xFFFFFFFE) != returnAddress) {
                // A mismatched target within 30 bytes of 0x80a8c2e throws.
                if ((address & 0xFFFFFFFE) - 0x80a8c2e < 30)
                    throw JumpError("sub_80A8C2C", 0x80a8c4a, address);
                IndirectJump(ctx, address);
            }
        }


        /// <summary>
        /// Looks up entry R0 and writes a record through the pointer in R1. It returns the entry's
        /// sign-extended halfword at offset 8, or 0 when the marker at offset 2 is -1.
        /// </summary>
        public static void sub_80A8C4C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            uint address;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            address = ctx.R13;
            Memory.Write32(address - 12, ctx.R4);
            Memory.Write32(address - 8, ctx.R5);
            Memory.Write32(address - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address - 12, 3);
            ctx.R13 -= 12;
            // R5 keeps the output pointer, since R1 is reused for the index arithmetic.
            ctx.R5 = ctx.R1;
            ctx.R0 <<= 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 0x3001b84;
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 <<= 4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178);
            // R4 holds the entry pointer, so offset 8 can still be read after the call.
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R0 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            {
                uint d = ctx.R1;
                uint m = ctx.R0;
                uint v = d - m;
                ctx.Z = v == 0;
                ctx.C = d >= m;
                ctx.V = (int)((d ^ m) & (d ^ v)) < 0;
            }
            // A -1 marker skips the call and all writes, and returns 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // The marker halfword itself is passed to sub_80A8D54.
                    uint d = ctx.R1;
                    uint n = 0;
                    uint result = d + n;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < d;
                    ctx.V = (int)((d ^ result) & (n ^ result)) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80a8c73;
                RecompiledFuncs.Funcs.sub_80A8D54(ctx);
                // If an unwind cannot resume at 0x80a8c72, the method returns early.
                if (IsUnwinding && !TryResumeAt(0x80a8c72)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                {
                    uint d = ctx.R1;
                    uint m = 0;
                    uint v = d - m;
                    ctx.Z = v == 0;
                    ctx.C = d >= m;
                    ctx.V = (int)((d ^ m) & (d ^ v)) < 0;
                }
                // A zero result writes two bytes: 99 at the output, and 0 (from R1) at output+1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                    ctx.R0 = 99;
                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                    Memory.Write8(ctx.R5 + 1, (byte)ctx.R1);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // A non-zero result is used as an address. Its word at offset 4 is copied to
                    // the output.
                    ctx.R0 = Loads.Word(ctx.R1 + 4, 3758481413);
                    Memory.Write32(ctx.R5, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    uint result = 8;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R1 = result;
                }
                // Both outcomes of the call end by returning the entry's halfword at offset 8.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 536879104);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            address = ctx.R13;
            // R4 and R5 are restored, and SP then moves past the two words.
            ctx.R4 = Memory.Read32(address, 1191724808);
            ctx.R5 = Memory.Read32(address + 4, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
            ctx.R13 += 8;
            address = ctx.R13;
            ctx.R1 = Memory.Read32(address, 3037771024);
            ctx.R13 += 4;
            address = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(address, (address & 1) != 0);
            if ((address & 0xFFFFFFFE) != returnAddress) {
                // A mismatched target within 74 bytes of 0x80a8c4e throws. That range includes
                // 0x80a8c72.
                if ((address & 0xFFFFFFFE) - 0x80a8c4e < 74)
                    throw JumpError("sub_80A8C4C", 0x80a8c96, address);
                IndirectJump(ctx, address);
            }
        }


    }
}
