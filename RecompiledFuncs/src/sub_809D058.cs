/*
 * Classifies a point read through the pointer in R0 into the same direction codes DpadToDirection
 * produces. The word at R0+4 picks a row: up to 63, 64 to 96, or above 96. The word at R0 picks a
 * column: up to 103, 104 to 136, or above 136. Each cell of the 3x3 grid gets a code from 0 to 7,
 * and the middle cell gets 0xFFFFFFFF. All comparisons are signed, so a negative coordinate counts
 * as at or below the low limit.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_809D058(RecompContext ctx) {
            var original_ra = ctx.R14 & ~1U;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var original_sp = ctx.R13;
            Write32(original_sp - 4U, ctx.R14);
            ctx.R13 = original_sp - 4U;
            // The row word must be read before the column load replaces R0 with the value it
            // points at.
            ctx.R1 = Loads.Word(ctx.R0 + 4U, 0xDC0ADC0AU);
            uint tmp_809D05C = ctx.R1;
            uint top = tmp_809D05C - 63U;
            ctx.N = (int)top < 0;
            ctx.Z = top == 0U;
            ctx.V = (int)((tmp_809D05C ^ 63U) & (tmp_809D05C ^ top)) < 0;
            // The Z-or-N≠V test is a signed "less than or equal", so the row word is at most 63.
            if (ctx.Z || ctx.N != ctx.V) {
                SelectColumn(ctx, 5U, 3U, 4U);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp_809D072 = ctx.R1;
                uint bottom = tmp_809D072 - 96U;
                ctx.N = (int)bottom < 0;
                ctx.Z = bottom == 0U;
                ctx.V = (int)((tmp_809D072 ^ 96U) & (tmp_809D072 ^ bottom)) < 0;
                // Signed "greater than": the row word is above 96.
                if (!ctx.Z && ctx.N == ctx.V) {
                    SelectColumn(ctx, 7U, 1U, 0U);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    LoadXAndCompare(ctx);
                    // Middle row (64 to 96) with the column word at most 103.
                    if (ctx.Z || ctx.N != ctx.V) {
                        SetDirection(ctx, 6U);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx, ctx.R0, 136U);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint direction = 2U;
                            ctx.N = (int)direction < 0;
                            ctx.Z = direction == 0U;
                            ctx.R0 = direction;
                        } else {
                            // Middle row and middle column: R0 becomes 0 - 1 = 0xFFFFFFFF with N
                            // set and C clear, the same "no direction" code DpadToDirection
                            // returns.
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 1U;
                            uint tmp_809D0E4 = ctx.R0;
                            uint zero = 0U;
                            uint tmp_809D0E42 = zero - tmp_809D0E4;
                            ctx.N = (int)tmp_809D0E42 < 0;
                            ctx.Z = tmp_809D0E42 == 0U;
                            ctx.C = zero >= tmp_809D0E4;
                            ctx.V = (int)((zero ^ tmp_809D0E4) & (zero ^ tmp_809D0E42)) < 0;
                            ctx.R0 = tmp_809D0E42;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Read32(ctx.R13, 0U); ctx.R13 += 4U;
            var jump_addr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if ((jump_addr & ~1U) != original_ra) {
                // Return addresses that fall inside this function's own code are rejected. Any
                // other mismatched address is dispatched as an indirect jump.
                if ((jump_addr & ~1U) - 0x809D05AU < 0x50U) {
                    throw Recomp.JumpError("sub_809D058", 0x809D0A8U, jump_addr);
                } else {
                    Recomp.IndirectJump(ctx, jump_addr);
                }
            }

            // Sets N, Z, C and V exactly as an ARM subtract of operand from value would. The
            // result is discarded.
            static void Compare(RecompContext ctx, uint value, uint operand) {
                uint result = value - operand;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.C = value >= operand;
                ctx.V = (int)((value ^ operand) & (value ^ result)) < 0;
            }

            // Replaces the pointer in R0 with the word it points at, then compares that column
            // value with 103. After this call, R0 no longer holds the pointer.
            static void LoadXAndCompare(RecompContext ctx) {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R0, 0xDC01DC01U);
                Compare(ctx, ctx.R0, 103U);
            }

            static void SetDirection(RecompContext ctx, uint direction) {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)direction < 0;
                ctx.Z = direction == 0U;
                ctx.R0 = direction;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Column choice within one row, with left for at most 103, right for above 136, and
            // center otherwise. Example: row word 50 and column word 120 give SelectColumn(5, 3,
            // 4); 120 is above 103 and not above 136, so the result is 4.
            static void SelectColumn(RecompContext ctx, uint left, uint right, uint center) {
                LoadXAndCompare(ctx);
                if (ctx.Z || ctx.N != ctx.V) {
                    SetDirection(ctx, left);
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 136U);
                if (!ctx.Z && ctx.N == ctx.V) {
                    SetDirection(ctx, right);
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                SetDirection(ctx, center);
            }
        }
    }
}
