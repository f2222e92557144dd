/*
 * Shifts the eight-word, 32-byte blocks of one 72-byte record by two words and then updates that
 * record's fields. CPU registers, flags and the stack are modelled through RecompContext, Memory
 * and Loads. ScrollUpWindowInternal and sub_82729B8 each find record R1 in an array at R0 and walk
 * its columns of blocks. ScrollUpWindowInternal moves data toward higher addresses; sub_82729B8
 * moves it toward lower ones. Both then copy offsets 40, 28 and 44 into 48, 52 and 56 and set the
 * byte at 68 to 1. sub_82729A4 and sub_8272A78 pass their R0 on as the index, with a fixed base,
 * to sub_82729B8 and sub_8272A8C.
 */
using LibRecomp;

using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        /// <summary>
        /// Takes the array base in R0 and the record index in R1. For each column counted by the
        /// halfword at offset 4, it moves that column's blocks two words toward higher addresses.
        /// It starts at row (halfword at 8) - 1 and works backward, so every source word is read
        /// before it is overwritten. The lowest-addressed block handled in a column gets two zero
        /// words at its start.
        /// </summary>
        public static void ScrollUpWindowInternal(RecompContext ctx) {
            // Bit 0 is cleared so the popped return address can be compared with it whatever its
            // mode bit is; a match means a plain return to the caller.
            uint retaddr = ctx.R14 & ~1u;
            // Cycle cost is charged on entry, and pending scheduler events run before any state
            // changes once Cycles reaches NextEvent.
            Scheduler.Cycles += 15; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as one 20-byte frame; the epilogue pops them in the same order.
            ctx.R13 = unchecked(ctx.R13 - 20u);
            Memory.Write32(ctx.R13 + 0u, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            // The sequential-access discount for the multi-word store is taken back from the cycle
            // count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
            // R8–R10 are copied through low registers and pushed, because the body reuses R8, R9
            // and R10 and the epilogue must restore them.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = unchecked(ctx.R13 - 12u);
            Memory.Write32(ctx.R13 + 0u, ctx.R5);
            Memory.Write32(ctx.R13 + 4u, ctx.R6);
            Memory.Write32(ctx.R13 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            // Reserves three words of locals: offset 0 holds the word from record offset 40,
            // offset 4 holds the address of record byte 68, and offset 8 holds the word from
            // record offset 28.
            ctx.R13 = unchecked(ctx.R13 - 12u);
            // R2 = ((R1 * 8) + R1) * 8 = R1 * 72, so R5 points at 72-byte record R1; for R1 = 3
            // that is R0 + 216.
            ctx.R2 = unchecked(ctx.R1 << 3);
            ctx.R2 = unchecked(ctx.R2 + ctx.R1);
            ctx.R2 = unchecked(ctx.R2 << 3);
            ctx.R5 = unchecked(ctx.R0 + ctx.R2);
            ctx.R1 = 8;
            // A halfword at offset 8 of zero or below goes straight to the epilogue, leaving the
            // record and its blocks untouched (Z or N != V after subtracting zero is a signed <= 0
            // test).
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3715704832u);
            {
                uint tmp = unchecked(ctx.R0 - 0);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272aa0;
            }
            Scheduler.Cycles += 4;
            // When the word at offset 12 equals 6, R9 = halfword at offset 8 minus 2; otherwise R9
            // = that halfword. For example, halfword 5 with word 6 gives R9 = 3 blocks per column.
            ctx.R0 = Loads.Word(ctx.R5 + 12u, 671535364u);
            {
                uint tmp = unchecked(ctx.R0 - 6u);
                ctx.Z = tmp == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += 2;
                goto L82729e6;
            }
            Scheduler.Cycles += 6;
            ctx.R2 = 8;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 939673217u);
            ctx.R0 = unchecked(ctx.R0 - 2u);
            ctx.R9 = ctx.R0;
            Scheduler.Cycles += 2;
            goto L82729ee;

        L82729e6:
            Scheduler.Cycles += 4;
            ctx.R0 = 8;
            ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 554190489u);
            ctx.R9 = ctx.R3;

        L82729ee:
            Scheduler.Cycles += 28;
            ctx.R1 = 8;
            // R1 = word at offset 24 + halfword4 * (halfword8 - 1) * 32, the block where column 0
            // starts; for example, halfword4 = 4 and halfword8 = 3 give base + 256.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 939598596u);
            ctx.R0 = unchecked(ctx.R0 - 1u);
            ctx.R3 = 4;
            ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 20988752u);
            // Multiply cost is charged from the R0 operand value before the product is formed.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint product = unchecked(ctx.R2 * ctx.R0);
            ctx.R0 = product;
            ctx.R0 = unchecked(ctx.R0 << 5);
            ctx.R1 = Loads.Word(ctx.R5 + 24u, 403270184u);
            ctx.R1 = unchecked(ctx.R1 + ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 32u, 805848706u);
            // R10 = word at offset 32 + 8, and the loops step between blocks of one column by R10
            // * 4 bytes; for example, a word of 24 gives a 128-byte stride.
            ctx.R0 = unchecked(ctx.R0 + 8u);
            ctx.R10 = ctx.R0;
            // R4 is the column index, starting at 0.
            ctx.R4 = 0;
            // These values are parked in the stack locals because the loops need every low
            // register; they are stored into the record only after the shift.
            ctx.R0 = Loads.Word(ctx.R5 + 40u, 2415946219u);
            Memory.Write32(ctx.R13 + 0u, ctx.R0);
            ctx.R3 = Loads.Word(ctx.R5 + 28u, 2466389032u);
            Memory.Write32(ctx.R13 + 8u, ctx.R3);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked(ctx.R0 + 68u);
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            {
                // Signed test 0 >= halfword at offset 4: with no columns the shift is skipped, but
                // the record fields are still updated.
                uint tmp = unchecked(ctx.R4 - ctx.R2);
                ctx.N = (int)tmp < 0;
                ctx.C = ctx.R4 >= ctx.R2;
                ctx.V = (int)((ctx.R4 ^ ctx.R2) & (ctx.R4 ^ tmp)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272a6a;
            }
            Scheduler.Cycles += 5;
            // R12 stays zero for the whole loop and is the fill value for the first two words of
            // each column's last block.
            ctx.R12 = ctx.R4;
            ctx.R2 = 1;
            // R8 = R9 - 1, formed by negate-and-add: the number of blocks that take their first
            // two words from the block one stride lower in memory.
            ctx.R2 = unchecked(0u - ctx.R2);
            ctx.R2 = unchecked(ctx.R2 + ctx.R9);
            ctx.R8 = ctx.R2;

        L8272a22:
            Scheduler.Cycles += 4; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Outer loop per column: R1 is the column's starting (highest-addressed) block, and R2
            // is the block being shifted.
            ctx.R2 = ctx.R1;
            ctx.R3 = ctx.R9;
            {
                // Branches to the multi-block path when R9 > 1 (signed); with R9 of 1 or less,
                // only this one block is shifted.
                uint result = ctx.R3;
                uint b = 1;
                uint tmp = unchecked(result - b);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.V = (int)((result ^ b) & (result ^ tmp)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272a50;
            }
            Scheduler.Cycles += 25;
            // Words at offsets 20 down to 0 move 8 bytes higher, highest first so no source is
            // overwritten before it is read; offsets 4 and 0 then take R12, which is zero.
            ctx.R0 = Loads.Word(ctx.R1 + 20u, 1640524040u);
            Memory.Write32(ctx.R1 + 28u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 16u, 1636329672u);
            Memory.Write32(ctx.R1 + 24u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 12u, 1632135304u);
            Memory.Write32(ctx.R1 + 20u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 8u, 1627940936u);
            Memory.Write32(ctx.R1 + 16u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 4u, 1623746568u);
            Memory.Write32(ctx.R1 + 12u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 0u, 1619543648u);
            Memory.Write32(ctx.R1 + 8u, ctx.R0);
            ctx.R0 = ctx.R12;
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            Memory.Write32(ctx.R1 + 0u, ctx.R0);
            // R7 and R6 carry the next column's block address (32 bytes on) and its index across
            // the shift, since R1 and R4 are reused.
            ctx.R7 = ctx.R1;
            ctx.R7 = unchecked(ctx.R7 + 32u);
            ctx.R6 = unchecked(ctx.R4 + 1u);
            Scheduler.Cycles += 2;
            goto L8272ac4;

        L8272a50:
            Scheduler.Cycles += 9;
            ctx.R3 = ctx.R10;
            // R0 = R10 * 4 is the byte stride, and R3 = R1 - stride is the block below in memory
            // whose last two words feed this block's first two.
            ctx.R0 = unchecked(ctx.R3 << 2);
            ctx.R3 = unchecked(ctx.R1 - ctx.R0);
            ctx.R7 = ctx.R1;
            ctx.R7 = unchecked(ctx.R7 + 32u);
            ctx.R6 = unchecked(ctx.R4 + 1u);
            // R1 counts down from R9 - 1; a count of zero or less goes straight to the final
            // block.
            ctx.R1 = ctx.R8;
            {
                uint tmp = unchecked(ctx.R1 - 0);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.V = (int)((ctx.R1 ^ 0) & (ctx.R1 ^ tmp)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272abc;
            }
            Scheduler.Cycles += 1;
            // R4 now holds the stride for the pointer steps, the column index being saved in R6
            // already.
            ctx.R4 = ctx.R0;

        L8272a60:
            Scheduler.Cycles += 29; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Per block, six words move up by 8 bytes, then offsets 4 and 0 take words 28 and 24
            // of the block one stride lower, and both pointers step back one stride. With R9 = 3
            // this body runs twice, and L8272abc handles the third block.
            ctx.R0 = Loads.Word(ctx.R2 + 20u, 1762681296u);
            Memory.Write32(ctx.R2 + 28u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 16u, 1758486928u);
            Memory.Write32(ctx.R2 + 24u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 12u, 1754292560u);
            Memory.Write32(ctx.R2 + 20u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 8u, 1750098192u);
            Memory.Write32(ctx.R2 + 16u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 4u, 1745903824u);
            Memory.Write32(ctx.R2 + 12u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 0u, 1775788176u);
            Memory.Write32(ctx.R2 + 8u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R3 + 28u, 1771593808u);
            Memory.Write32(ctx.R2 + 4u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R3 + 24u, 454189072u);
            Memory.Write32(ctx.R2 + 0u, ctx.R0);
            ctx.R2 = unchecked(ctx.R2 - ctx.R4);
            ctx.R3 = unchecked(ctx.R3 - ctx.R4);
            // Only Z is taken from the decrement, so the loop ends when R1 reaches exactly zero.
            unchecked { ctx.R1--; }
            {
                uint tmp = ctx.R1;
                ctx.Z = tmp == 0;
            }
            if (ctx.Z) {
                goto L8272abc;
            }
            Scheduler.Cycles += 2;
            goto L8272a60;

        L8272abc:
            Scheduler.Cycles += 21;
            // The last block handled in the column is shifted the same way but has no source
            // block, so its first two words become zero.
            ctx.R0 = Loads.Word(ctx.R2 + 20u, 1641048336u);
            Memory.Write32(ctx.R2 + 28u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 16u, 1636853968u);
            Memory.Write32(ctx.R2 + 24u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 12u, 1632659600u);
            Memory.Write32(ctx.R2 + 20u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 8u, 1628465232u);
            Memory.Write32(ctx.R2 + 16u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 4u, 1624270864u);
            Memory.Write32(ctx.R2 + 12u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 0u, 1620067939u);
            Memory.Write32(ctx.R2 + 8u, ctx.R0);
            ctx.R3 = ctx.R12;
            Memory.Write32(ctx.R2 + 4u, ctx.R3);
            Memory.Write32(ctx.R2 + 0u, ctx.R3);

        L8272ac4:
            Scheduler.Cycles += 7;
            // Moves to the next column and rereads the halfword at offset 4 each time, looping
            // while the index is below it (signed).
            ctx.R1 = ctx.R7;
            ctx.R4 = ctx.R6;
            ctx.R2 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1116003252u);
            {
                uint result = ctx.R4;
                uint b = ctx.R0;
                uint tmp = unchecked(result - b);
                ctx.N = (int)tmp < 0;
                ctx.C = result >= b;
                ctx.V = (int)((result ^ b) & (result ^ tmp)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272a22;
            }

        L8272a6a:
            Scheduler.Cycles += 13;
            // Stores the saved words from offsets 40 and 28 into 48 and 52, copies offset 44 to
            // 56, and then writes 1 to byte 68 through the saved address.
            ctx.R3 = Loads.Word(ctx.R13 + 0u, 2550293291u);
            Memory.Write32(ctx.R5 + 48u, ctx.R3);
            ctx.R0 = Loads.Word(ctx.R13 + 8u, 1793614696u);
            Memory.Write32(ctx.R5 + 52u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 44u, 536961960u);
            Memory.Write32(ctx.R5 + 56u, ctx.R0);
            {
                // Loading 1 also sets N and Z as part of the CPU state; R0 = 1 is the byte value
                // stored.
                uint tmp = 1u;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.R0 = tmp;
            }
            ctx.R1 = Loads.Word(ctx.R13 + 4u, 1879617539u);
            Memory.Write8(ctx.R1, (byte)ctx.R0);
        L8272aa0:
            Scheduler.Cycles += 11;
            // Also reached directly when the halfword at offset 8 is not positive. Drops the
            // locals, pops the saved R8–R10 through R3–R5, then R4–R7, then the return address.
            ctx.R13 = unchecked(ctx.R13 + 12u);
            {
                uint addr = ctx.R13;
                ctx.R3 = Memory.Read32(addr + 0, 1184974488u);
                ctx.R4 = Memory.Read32(addr + 4, 1184974488u);
                ctx.R5 = Memory.Read32(addr + 8, 1184974488u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 = addr + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0, 1191230465u);
                ctx.R5 = Memory.Read32(addr + 4, 1191230465u);
                ctx.R6 = Memory.Read32(addr + 8, 1191230465u);
                ctx.R7 = Memory.Read32(addr + 12, 1191230465u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = addr + 16;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 1191228672u);
                ctx.R13 = addr + 4;
            }
            // A target equal to the caller's R14 just falls out of the method. Any other target
            // goes through Recomp.IndirectJump, except those in [kEnterA, kEnterEnd), which throw
            // a jump error naming this method and kEnterB.
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                const uint kEnterA = 50339002;
                const uint kEnterEnd = 50339288;
                const uint kEnterB = 50339286;
                if ((target & ~1u) >= kEnterA && (target & ~1u) < kEnterEnd) {
                    throw Recomp.JumpError("ScrollUpWindowInternal", kEnterB, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Passes its R0 on as the record index in R1 (the add of zero also sets flags), supplies a
        /// fixed array base in R0, calls sub_82729B8, and returns through the pushed R14.
        /// </summary>
        public static void sub_82729A4(RecompContext ctx) {
            uint retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 7; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 = unchecked(ctx.R13 - 4u);
            Memory.Write32(ctx.R13 + 0u, ctx.R14);
            {
                uint result = ctx.R0;
                uint b = 0;
                uint sum = unchecked(result + b);
                uint tmp = unchecked((result ^ sum) & (b ^ sum));
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < result;
                ctx.V = (int)tmp < 0;
                ctx.R1 = sum;
            }
            ctx.R0 = 33715056u;
            Scheduler.Cycles += 2;
            // R14 holds the resume point with bit 0 set. After the call, if the runtime is
            // unwinding and cannot resume at that address with bit 0 cleared, this method returns
            // at once without popping its frame.
            ctx.R14 = 50339299u;
            Funcs.sub_82729B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(50339298u)) return;
            Scheduler.Cycles += 3;
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 18176u);
                ctx.R13 = addr + 4;
            }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                const uint kEnterA = 50339290;
                const uint kEnterEnd = 50339308;
                const uint kEnterB = 50339300;
                if ((target & ~1u) >= kEnterA && (target & ~1u) < kEnterEnd) {
                    throw Recomp.JumpError("sub_82729A4", kEnterB, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Moves each column's blocks two words toward lower addresses, walking forward so sources
        /// are read before being overwritten. A column is a first partial block, five full blocks,
        /// and a last block whose final four words become zero. That makes seven blocks regardless
        /// of the halfword at offset 8.
        /// </summary>
        public static void sub_82729B8(RecompContext ctx) {
            uint retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 21; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 = unchecked(ctx.R13 - 20u);
            Memory.Write32(ctx.R13 + 0u, ctx.R4);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            Memory.Write32(ctx.R13 + 8u, ctx.R6);
            Memory.Write32(ctx.R13 + 12u, ctx.R7);
            Memory.Write32(ctx.R13 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
            // R8 is saved through R7 because it is reused as the stride.
            ctx.R7 = ctx.R8;
            ctx.R13 = unchecked(ctx.R13 - 4u);
            Memory.Write32(ctx.R13 + 0u, ctx.R7);
            // R4 = R0 + R1 * 72, the same record address computation as in ScrollUpWindowInternal.
            ctx.R2 = unchecked(ctx.R1 << 3);
            ctx.R2 = unchecked(ctx.R2 + ctx.R1);
            ctx.R2 = unchecked(ctx.R2 << 3);
            ctx.R4 = unchecked(ctx.R0 + ctx.R2);
            // R2 starts at the block pointer from offset 24, R1 = word at offset 32 + 8, and R5 =
            // that word + 9; both become byte offsets below.
            ctx.R2 = Loads.Word(ctx.R4 + 24u, 469854752u);
            ctx.R0 = Loads.Word(ctx.R4 + 32u, 469840136u);
            ctx.R1 = ctx.R0;
            ctx.R1 = unchecked(ctx.R1 + 8u);
            ctx.R5 = ctx.R0;
            ctx.R5 = unchecked(ctx.R5 + 9u);
            // R3 is the column index; with the halfword at offset 4 at zero or below, the loops
            // are skipped and only the record fields are updated.
            ctx.R3 = 0;
            ctx.R6 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 3661513347u);
            {
                uint result = ctx.R3;
                uint b = ctx.R0;
                uint tmp = unchecked(result - b);
                ctx.N = (int)tmp < 0;
                ctx.V = (int)((result ^ b) & (result ^ tmp)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272a78;
            }
            Scheduler.Cycles += 4;
            // R8 = stride and R6 = stride + 4, so R2 + R8 and R2 + R6 address words 0 and 1 of the
            // block one stride on; a word of 24 at offset 32 gives 128 and 132. R5 becomes the
            // zero fill.
            ctx.R1 = unchecked(ctx.R1 << 2);
            ctx.R8 = ctx.R1;
            ctx.R6 = unchecked(ctx.R5 << 2);
            ctx.R5 = 0;

        L82729e6:
            Scheduler.Cycles += 23; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // In a column's first block only offsets 12, 16 and 20 take the words 8 bytes later.
            // Offsets 24 and 28 take the next block's first two words, and offsets 0 to 8 keep
            // their values.
            ctx.R0 = Loads.Word(ctx.R2 + 20u, 1624271248u);
            Memory.Write32(ctx.R2 + 12u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 24u, 1628465616u);
            Memory.Write32(ctx.R2 + 16u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 28u, 1632650816u);
            Memory.Write32(ctx.R2 + 20u, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R1 = unchecked(ctx.R0 + ctx.R2);
            ctx.R0 = Loads.Word(ctx.R1 + 0u, 1636833456u);
            Memory.Write32(ctx.R2 + 24u, ctx.R0);
            ctx.R0 = unchecked(ctx.R6 + ctx.R2);
            ctx.R0 = Loads.Word(ctx.R0 + 0u, 471294416u);
            Memory.Write32(ctx.R2 + 28u, ctx.R0);
            ctx.R7 = ctx.R2;
            ctx.R7 = unchecked(ctx.R7 + 32u);
            // The incremented column index is kept in R12, while R3 becomes the inner-loop
            // counter.
            unchecked { ctx.R3++; }
            ctx.R12 = ctx.R3;
            // Starting at 4 with a signed >= 0 test after each decrement, the inner loop runs five
            // times (4→3, 3→2, 2→1, 1→0, 0→-1).
            ctx.R3 = 4;
        L8272a14:
            Scheduler.Cycles += 31; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // In a full block all six leading words move 8 bytes lower and the last two come from
            // the next block; R1 then advances to that block.
            ctx.R0 = Loads.Word(ctx.R1 + 8u, 1611163848u);
            Memory.Write32(ctx.R1 + 0u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 12u, 1615358216u);
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 16u, 1619552584u);
            Memory.Write32(ctx.R1 + 8u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 20u, 1623746952u);
            Memory.Write32(ctx.R1 + 12u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 24u, 1627941320u);
            Memory.Write32(ctx.R1 + 16u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 28u, 1632126528u);
            Memory.Write32(ctx.R1 + 20u, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R2 = unchecked(ctx.R0 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2 + 0u, 1636309104u);
            Memory.Write32(ctx.R1 + 24u, ctx.R0);
            ctx.R0 = unchecked(ctx.R6 + ctx.R1);
            ctx.R0 = Loads.Word(ctx.R0 + 0u, 470901192u);
            Memory.Write32(ctx.R1 + 28u, ctx.R0);
            ctx.R1 = ctx.R2;
            unchecked { ctx.R3--; }
            {
                uint result = ctx.R3;
                uint b = 0;
                uint tmp = unchecked(result - b);
                ctx.N = (int)tmp < 0;
                ctx.V = (int)((result ^ b) & (result ^ tmp)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += 2;
                goto L8272a14;
            }
            Scheduler.Cycles += 23;
            // In the last block, words at 8 to 20 move to 0 to 12, and offsets 16 to 28 are filled
            // with R5 (zero).
            ctx.R0 = Loads.Word(ctx.R2 + 8u, 1758486544u);
            Memory.Write32(ctx.R2 + 0u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 12u, 1762680912u);
            Memory.Write32(ctx.R2 + 4u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 16u, 1766875280u);
            Memory.Write32(ctx.R2 + 8u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 20u, 1628790992u);
            Memory.Write32(ctx.R2 + 12u, ctx.R0);
            Memory.Write32(ctx.R2 + 16u, ctx.R5);
            Memory.Write32(ctx.R2 + 20u, ctx.R5);
            Memory.Write32(ctx.R2 + 24u, ctx.R5);
            Memory.Write32(ctx.R2 + 28u, ctx.R5);
            // Restores the next column's address and index, and loops while the index is below the
            // halfword at offset 4.
            ctx.R2 = ctx.R7;
            ctx.R3 = ctx.R12;
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1115937732u);
            {
                uint result = ctx.R3;
                uint b = ctx.R0;
                uint tmp = unchecked(result - b);
                ctx.N = (int)tmp < 0;
                ctx.V = (int)((result ^ b) & (result ^ tmp)) < 0;
            }
            if (ctx.N == ctx.V) {
                goto L8272a78;
            }
            Scheduler.Cycles += 2;
            goto L82729e6;

        L8272a78:
            Scheduler.Cycles += 21;
            // Same record update as ScrollUpWindowInternal's tail, except the words from offsets
            // 40 and 28 are read after the shift rather than before it.
            ctx.R0 = Loads.Word(ctx.R4 + 40u, 1776313120u);
            Memory.Write32(ctx.R4 + 48u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 28u, 1793090400u);
            Memory.Write32(ctx.R4 + 52u, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 44u, 471950240u);
            Memory.Write32(ctx.R4 + 56u, ctx.R0);
            // R1 = record + 68, the byte set to 1; this add updates only C and V.
            ctx.R1 = ctx.R4;
            {
                uint result = ctx.R1;
                uint b = 68;
                uint sum = unchecked(result + b);
                uint tmp = unchecked((result ^ sum) & (b ^ sum));
                ctx.C = sum < result;
                ctx.V = (int)tmp < 0;
                ctx.R1 = sum;
            }
            {
                uint tmp = 1u;
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.R0 = tmp;
            }
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            {
                // Pops the saved R8 through R3, then R4–R7, then the return address, mirroring the
                // two pushes at entry.
                uint addr = ctx.R13;
                ctx.R3 = Memory.Read32(addr + 0, 3169863320u);
                ctx.R13 = addr + 4;
            }
            ctx.R8 = ctx.R3;
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0, 1191230465u);
                ctx.R5 = Memory.Read32(addr + 4, 1191230465u);
                ctx.R6 = Memory.Read32(addr + 8, 1191230465u);
                ctx.R7 = Memory.Read32(addr + 12, 1191230465u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = addr + 16;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 1191228672u);
                ctx.R13 = addr + 4;
            }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                const uint kEnterA = 50339310;
                const uint kEnterEnd = 50339500;
                const uint kEnterB = 50339498;
                if ((target & ~1u) >= kEnterA && (target & ~1u) < kEnterEnd) {
                    throw Recomp.JumpError("sub_82729B8", kEnterB, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same wrapper shape as sub_82729A4, but calls sub_8272A8C and resumes at its own return
        /// point.
        /// </summary>
        public static void sub_8272A78(RecompContext ctx) {
            uint retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 7; if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 = unchecked(ctx.R13 - 4u);
            Memory.Write32(ctx.R13 + 0u, ctx.R14);
            {
                uint result = ctx.R0;
                uint b = 0;
                uint sum = unchecked(result + b);
                uint tmp = unchecked((result ^ sum) & (b ^ sum));
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < result;
                ctx.V = (int)tmp < 0;
                ctx.R1 = sum;
            }
            ctx.R0 = 33715056u;
            Scheduler.Cycles += 2;
            ctx.R14 = 50339511u;
            Funcs.sub_8272A8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(50339510u)) return;
            Scheduler.Cycles += 3;
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0, 18176u);
                ctx.R13 = addr + 4;
            }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                const uint kEnterA = 50339502;
                const uint kEnterEnd = 50339520;
                const uint kEnterB = 50339512;
                if ((target & ~1u) >= kEnterA && (target & ~1u) < kEnterEnd) {
                    throw Recomp.JumpError("sub_8272A78", kEnterB, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

    }
}
