/*
 * Reads a 16-bit entry from a row-major table in guest memory, using R0 as the column and R1 as
 * the row. The read happens only when both are non-negative and, compared as signed values, below
 * the width in R2 and the height in R3. Otherwise it returns the word held in the second stack
 * argument. The first stack argument is the table base. Flags and cycle costs for each guest
 * instruction are kept on ctx and Scheduler. R4 and the return address are saved on the guest
 * stack and popped at the end, and the popped address either returns to the caller or is
 * dispatched as an indirect jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// sub_80ADF8C
        /// </summary>
        public static void sub_80ADF8C(RecompContext ctx)
        {
            // The caller's return address without the Thumb bit, kept so the end of the method can
            // tell a plain return from a redirected one.
            uint ctx_pc = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Pending scheduler events are serviced before any guest register or memory changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ctx_sp = ctx.R13;
            uint tmp2 = ctx_sp - 8u;
            Memory.Write32(tmp2, ctx.R4);
            Memory.Write32(tmp2 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp2, 2);
            // After the two pushes, the caller's stack arguments sit at R13+8 (table base) and
            // R13+12 (fallback value).
            ctx.R13 = ctx_sp - 8u;
            ctx.R4 = ctx.R0;
            // R0 is preloaded with the fallback, so every failed bounds check can go straight to
            // the epilogue with it as the result.
            ctx.R0 = Loads.Word(ctx.R13 + 12u, 0xDB0CDB0Cu);
            uint tmp8 = ctx.R4;
            uint tmp9 = 0u;
            uint tmp10 = tmp8 - tmp9;
            ctx.N = (int)tmp10 < 0;
            ctx.Z = tmp10 == 0;
            ctx.C = tmp8 >= tmp9;
            ctx.V = (int)((tmp8 ^ tmp9) & (tmp8 ^ tmp10)) < 0;
            // Subtracting zero never sets V, so N != V here means R4 is negative.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp14 = ctx.R1;
                uint tmp15 = 0u;
                uint tmp16 = tmp14 - tmp15;
                ctx.N = (int)tmp16 < 0;
                ctx.Z = tmp16 == 0;
                ctx.C = tmp14 >= tmp15;
                ctx.V = (int)((tmp14 ^ tmp15) & (tmp14 ^ tmp16)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp20 = ctx.R4;
                    uint tmp21 = ctx.R2;
                    uint tmp22 = tmp20 - tmp21;
                    ctx.N = (int)tmp22 < 0;
                    ctx.Z = tmp22 == 0;
                    ctx.C = tmp20 >= tmp21;
                    ctx.V = (int)((tmp20 ^ tmp21) & (tmp20 ^ tmp22)) < 0;
                    // The test is inverted from the two above: signed R4 >= R2 means the column is
                    // out of range.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp26 = ctx.R1;
                        uint tmp27 = ctx.R3;
                        uint tmp28 = tmp26 - tmp27;
                        ctx.N = (int)tmp28 < 0;
                        ctx.Z = tmp28 == 0;
                        ctx.C = tmp26 >= tmp27;
                        ctx.V = (int)((tmp26 ^ tmp27) & (tmp26 ^ tmp28)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 3);
                            // The byte offset is (row * width + column) * 2. For example, R1=3,
                            // R2=10 and R4=4 give (30 + 4) * 2 = 68 bytes past the base.
                            ctx.R0 = ctx.R1;
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            uint tmp34 = ctx.R2 * ctx.R0;
                            ctx.R0 = tmp34;
                            ctx.R0 = ctx.R4 + ctx.R0;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 = Loads.Word(ctx.R13 + 8u, 0x88008800u);
                            uint tmp38 = ctx.R0;
                            uint tmp39 = ctx.R1;
                            uint tmp40 = tmp38 + tmp39;
                            // The add's flags stay in ctx after the method returns.
                            ctx.N = (int)tmp40 < 0;
                            ctx.Z = tmp40 == 0;
                            ctx.C = tmp40 < tmp38;
                            ctx.V = (int)((tmp38 ^ tmp40) & (tmp39 ^ tmp40)) < 0;
                            ctx.R0 = tmp40;
                            ctx.R0 = Loads.Halfword(ctx.R0, 0xBC02BC02u);
                        }
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint ctx_sp42 = ctx.R13;
            uint tmp43 = ctx_sp42;
            ctx.R4 = Memory.Read32(tmp43, 0x47084708u);
            ctx.R13 = ctx_sp42 + 4u;
            uint tmp45 = ctx.R13;
            uint tmp46 = tmp45;
            // The second popped word is the return address, and it is loaded into R1, so R1 does
            // not survive the call.
            ctx.R1 = Memory.Read32(tmp46, 0x00000000);
            ctx.R13 = tmp45 + 4u;
            uint tmp48 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp48, (tmp48 & 1u) != 0);
            // A target equal to the entry return address means control just falls back to the
            // caller.
            if ((tmp48 & ~1u) != ctx_pc)
            {
                // The unsigned subtraction makes any target below 0x080ADF8E wrap to a large
                // value, so only targets in the 40 bytes from there raise a jump error. All others
                // go through the indirect-jump dispatcher.
                if ((tmp48 & ~1u) - 0x080ADF8Eu < 40u)
                {
                    throw Recomp.JumpError("sub_80ADF8C", 0x080ADFB4u, tmp48);
                }
                Recomp.IndirectJump(ctx, tmp48);
            }
        }
    }
}
