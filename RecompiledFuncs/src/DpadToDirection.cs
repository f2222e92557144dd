/*
 * Converts a key bitmask in R0 into a direction code in R0, using only bits 16, 32, 64 and 128 of
 * its low halfword. The bit-64 and bit-128 groups are tested first, then bits 16 and 32 within
 * each, giving codes 0 to 7, or 0xFFFFFFFF when none of the four bits is set. Along each path it
 * charges ROM fetch cycles to the scheduler's Cycles counter. The two local helpers update R0 and
 * the N, Z, C and V flags the same way each branch in the main body does.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its input in R0 and returns the code in R0. R1 ends holding the popped return
        /// address, and R2 may be reduced to its bit 32.
        /// </summary>
        public static void DpadToDirection(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // The scheduler is checked once on entry, so pending events run before any registers
            // change.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var original_sp = ctx.R13;
            // Pushes the return address; the epilogue pops it back and returns through it.
            Write32(original_sp - 4U, ctx.R14);
            ctx.R13 = original_sp - 4U;
            // The left-then-right shift by 16 zero-extends the low halfword into R1, so bits 16 to
            // 31 of the input never affect the result.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = ctx.R0 >> 16;
            // R2 keeps an untouched copy of the input, which only the final bit-32 test reads.
            ctx.R2 = ctx.R1;
            ctx.R0 = 64U;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint tmp = ctx.R0;
            ctx.Z = tmp == 0x00000000U;
            // Bit 64 is tested before bit 128, so an input with both set takes this branch.
            // Example: 0x50 (64 plus 16) gives 3, 0x60 (64 plus 32) gives 5, and 0x40 alone gives
            // 4.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Bit 16 is tested before bit 32, so when both are set the bit-16 code wins.
                if (TestBit(ctx, 16U, false)) SetDirection(ctx, 3U);
                else if (TestBit(ctx, 32U, true)) SetDirection(ctx, 5U);
                else SetDirection(ctx, 4U);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 128U;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint tmp4 = ctx.R0;
                ctx.Z = tmp4 == 0x00000000U;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (TestBit(ctx, 16U, false)) SetDirection(ctx, 1U);
                    else if (TestBit(ctx, 32U, true)) SetDirection(ctx, 7U);
                    else SetDirection(ctx, 0U);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (TestBit(ctx, 16U, false)) {
                        SetDirection(ctx, 2U);
                    } else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Leaves R0 at 32, which the no-key branch below subtracts from.
                        ctx.R0 = 32U;
                        ctx.R2 = ctx.R2 & ctx.R0;
                        uint left = ctx.R2;
                        uint zero = 0U;
                        uint leftResult = left - zero;
                        ctx.Z = leftResult == 0U;
                        ctx.C = left >= zero;
                        ctx.V = (int)((left ^ zero) & (left ^ leftResult)) < 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint direction = 6U;
                            ctx.N = (int)direction < 0;
                            ctx.Z = direction == 0U;
                            ctx.R0 = direction;
                        } else {
                            // Computes 32 - 33 = 0xFFFFFFFF, so the result has N set and C clear.
                            // This is the code for "no direction bit set".
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint value = ctx.R0;
                            uint operand = 33U;
                            uint none = value - operand;
                            ctx.N = (int)none < 0;
                            ctx.Z = none == 0U;
                            ctx.C = value >= operand;
                            ctx.V = (int)((value ^ operand) & (value ^ none)) < 0;
                            ctx.R0 = none;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The saved link value is popped into R1, not PC, and the jump is done explicitly
            // below.
            ctx.R1 = Read32(ctx.R13, 0U); ctx.R13 += 4U;
            var jump_addr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            // A normal return matches the caller's link register and simply falls out of the
            // method. An address inside this function's own code range cannot be handled as a jump
            // and raises an error, and any other address is dispatched indirectly.
            if ((jump_addr & ~1U) != original_ra) {
                if ((jump_addr & ~1U) - 0x809CFEAU < 0x6CU) {
                    throw Recomp.JumpError("DpadToDirection", 0x809D054U, jump_addr);
                } else {
                    Recomp.IndirectJump(ctx, jump_addr);
                }
            }

            // Sets R0 to mask & R1 and updates the flags as a compare with 0, so C always ends set
            // and V always ends clear. It charges an extra fetch only when the bit is clear, which
            // is the taken-branch path, and returns true when the bit is set.
            static bool TestBit(RecompContext ctx, uint mask, bool prefetch) {
                if (prefetch) Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = mask;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint value = ctx.R0;
                uint zero = 0U;
                uint result = value - zero;
                ctx.Z = result == 0U;
                ctx.C = value >= zero;
                ctx.V = (int)((value ^ zero) & (value ^ result)) < 0;
                if (ctx.Z) Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return !ctx.Z;
            }

            // Shared exit for each fixed direction. It loads the code into R0 and sets N and Z
            // from it. C and V keep the values from the last bit test.
            static void SetDirection(RecompContext ctx, uint direction) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)direction < 0;
                ctx.Z = direction == 0U;
                ctx.R0 = direction;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
