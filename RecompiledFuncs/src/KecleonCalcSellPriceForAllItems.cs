/*
 * Builds a running count and total sell price for a 20-entry table of 4-byte records, storing both
 * in a structure reached through the pointer word at 33796624. Each record whose first byte has
 * bit 0 set has its byte at offset 2 checked by IsShoppableItem. A record that passes is handed to
 * GetActualSellPrice, which returns its price. That price is added to the 32-bit total at offset
 * 24, and the count at offset 20 goes up by one. Both fields are cleared at the start of every
 * call, so the results always reflect a single full pass.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void KecleonCalcSellPriceForAllItems(RecompContext ctx) {
            // R14 is the caller's return address with the Thumb bit in bit 0. It is kept with that
            // bit cleared so the epilogue can tell a plain return from any other jump.
            uint __return_address = ctx.R14 & 0xFFFFFFFE;
            // Each block first charges its cycle cost. If the scheduler's next event is now due,
            // HandleEvents runs before the block's work. The same check at the top of the loop
            // lets events be serviced during all 20 iterations.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 into the 12 bytes below R13 in ascending order (R4 at +0, R14
            // at +8). The epilogue reads them back from those same offsets.
            uint stackTemp_1 = ctx.R13;
            uint stackFrame_1 = (uint)(stackTemp_1 - 12);
            stackTemp_1 = (uint)(stackFrame_1 + 0);
            Memory.Write32(stackTemp_1, ctx.R4);
            stackTemp_1 = (uint)(stackFrame_1 + 4);
            Memory.Write32(stackTemp_1, ctx.R5);
            stackTemp_1 = (uint)(stackFrame_1 + 8);
            Memory.Write32(stackTemp_1, ctx.R14);
            // The charge for this three-word run is reduced by whatever SequentialSaving returns
            // for a sequential access starting at the frame address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackFrame_1, 3);
            ctx.R13 = (uint)(ctx.R13 - 12);
            // Loads the structure pointer from the fixed word at 33796624. It then zeroes the
            // count at +20 and the total at +24, so the loop below only ever adds to fresh values.
            ctx.R0 = 33796624;
            ctx.R1 = Loads.Word(ctx.R0, 1632133448);
            ctx.R0 = (uint)0 & 0xFFFFFFFF;
            Memory.Write32((uint)(ctx.R1 + 20), ctx.R0);
            Memory.Write32((uint)(ctx.R1 + 24), ctx.R0);
            // R5 is the record index, starting at 0. It is kept in R5 because that register is
            // saved by this function and comes back unchanged from the calls inside the loop.
            ctx.R5 = (uint)0 & 0xFFFFFFFF;
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The record address is the table base, read from the word at 33797216, plus index
                // times 4. For example, index 3 gives base+12. The address is kept in R4 so it
                // survives the calls below. The N/Z/C/V updates reproduce what an ADDS would leave
                // in the flags.
                ctx.R0 = 33797216;
                ctx.R1 = (uint)(ctx.R5 << 2) & 0xFFFFFFFF;
                ctx.R0 = Loads.Word(ctx.R0, 2015459361);
                uint tmp_0_offset = ctx.R0;
                uint tmp_1_offset = ctx.R1;
                uint tmp_2_offset = (uint)(tmp_0_offset + tmp_1_offset);
                ctx.N = (int)tmp_2_offset < 0;
                ctx.Z = tmp_2_offset == 0;
                ctx.C = tmp_2_offset < tmp_0_offset;
                ctx.V = (int)(((tmp_0_offset ^ tmp_2_offset) & (tmp_1_offset ^ tmp_2_offset))) < 0;
                ctx.R4 = tmp_2_offset;
                // Only bit 0 of the record's first byte decides whether the record is examined. If
                // Z is set after masking, the record is skipped.
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504);
                ctx.R0 = (uint)1 & 0xFFFFFFFF;
                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                uint tmp_3_left = ctx.R0;
                uint tmp_4_right = (uint)0;
                uint result_0 = (uint)(tmp_3_left - tmp_4_right);
                ctx.N = (int)result_0 < 0;
                ctx.Z = result_0 == 0;
                ctx.C = tmp_3_left >= tmp_4_right;
                ctx.V = (int)(((tmp_3_left ^ tmp_4_right) & (tmp_3_left ^ result_0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The byte at record+2 is passed in R0 to IsShoppableItem. R14 holds the odd
                    // return address of this call site. If the runtime is unwinding and cannot
                    // resume at that address with bit 0 cleared, the function leaves at once and
                    // skips its epilogue.
                    ctx.R0 = Memory.Read8((uint)(ctx.R4 + 2), 4220124041);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134323667;
                    Funcs.IsShoppableItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323666)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned R0 counts as the answer. A result of 0x100
                    // shifts to 0 and the record is treated as not shoppable, while 0x01 shifts to
                    // 0x01000000 and is accepted.
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    uint stackTemp_2 = ctx.R0;
                    ctx.Z = stackTemp_2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint tmp_5_offset = ctx.R4;
                        uint tmp_6_offset = (uint)0;
                        uint tmp_7_offset = (uint)(tmp_5_offset + tmp_6_offset);
                        ctx.N = (int)tmp_7_offset < 0;
                        ctx.Z = tmp_7_offset == 0;
                        ctx.C = tmp_7_offset < tmp_5_offset;
                        ctx.V = (int)(((tmp_5_offset ^ tmp_7_offset) & (tmp_6_offset ^ tmp_7_offset))) < 0;
                        // The record's own address, copied from R4, is the argument to
                        // GetActualSellPrice. The price comes back in R0.
                        ctx.R0 = tmp_7_offset;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134323679;
                        Funcs.GetActualSellPrice(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323678)) {
                            return;
                        }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 3, 2, 3, 1);
                        // The structure pointer is reloaded from 33796624 because R1 and R2 are
                        // not preserved across the call. The price is then added to the word at
                        // +24, wrapping modulo 2^32.
                        ctx.R1 = 33796624;
                        ctx.R2 = Loads.Word(ctx.R1, 403249161);
                        ctx.R1 = Loads.Word((uint)(ctx.R2 + 24), 1636917649);
                        uint tmp_8_offset = ctx.R1;
                        uint tmp_9_offset = ctx.R0;
                        uint tmp_10_offset = (uint)(tmp_8_offset + tmp_9_offset);
                        ctx.N = (int)tmp_10_offset < 0;
                        ctx.Z = tmp_10_offset == 0;
                        ctx.C = tmp_10_offset < tmp_8_offset;
                        ctx.V = (int)(((tmp_8_offset ^ tmp_10_offset) & (tmp_9_offset ^ tmp_10_offset))) < 0;
                        ctx.R1 = tmp_10_offset;
                        Memory.Write32((uint)(ctx.R2 + 24), ctx.R1);
                        // The count at +20 goes up by one for each record that reached
                        // GetActualSellPrice, so it always matches the number of prices added to
                        // +24.
                        ctx.R0 = Loads.Word((uint)(ctx.R2 + 20), 1632657744);
                        uint tmp_11_offset = ctx.R0;
                        uint tmp_12_offset = (uint)1;
                        uint tmp_13_offset = (uint)(tmp_11_offset + tmp_12_offset);
                        ctx.N = (int)tmp_13_offset < 0;
                        ctx.Z = tmp_13_offset == 0;
                        ctx.C = tmp_13_offset < tmp_11_offset;
                        ctx.V = (int)(((tmp_11_offset ^ tmp_13_offset) & (tmp_12_offset ^ tmp_13_offset))) < 0;
                        ctx.R0 = tmp_13_offset;
                        Memory.Write32((uint)(ctx.R2 + 20), ctx.R0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is incremented and then compared with 19. The loop exits only when the
                // signed result is greater than 19. At index 19 the subtraction is 0, so Z is set
                // and the loop continues. At index 20 the result is 1 with N equal to V, so it
                // breaks. Indices 0 to 19 are therefore each processed once.
                uint tmp_14_offset = ctx.R5;
                uint tmp_15_offset = (uint)1;
                uint tmp_16_offset = (uint)(tmp_14_offset + tmp_15_offset);
                ctx.N = (int)tmp_16_offset < 0;
                ctx.Z = tmp_16_offset == 0;
                ctx.C = tmp_16_offset < tmp_14_offset;
                ctx.V = (int)(((tmp_14_offset ^ tmp_16_offset) & (tmp_15_offset ^ tmp_16_offset))) < 0;
                ctx.R5 = tmp_16_offset;
                uint tmp_17_left = ctx.R5;
                uint tmp_18_right = (uint)19;
                uint result_1 = (uint)(tmp_17_left - tmp_18_right);
                ctx.N = (int)result_1 < 0;
                ctx.Z = result_1 == 0;
                ctx.C = tmp_17_left >= tmp_18_right;
                ctx.V = (int)(((tmp_17_left ^ tmp_18_right) & (tmp_17_left ^ result_1))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Restores R4 and R5 from the two words at the bottom of the frame, then releases
            // those 8 bytes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint stackFrame_2 = ctx.R13;
            uint stackTemp_3 = stackFrame_2;
            ctx.R4 = Memory.Read32(stackTemp_3, 1191200512);
            stackTemp_3 = (uint)(stackFrame_2 + 4);
            ctx.R5 = Memory.Read32(stackTemp_3, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackFrame_2, 2);
            ctx.R13 = (uint)(ctx.R13 + 8);
            // Pops the saved R14 into R0 as the jump target. A target equal to __return_address
            // simply returns. A target inside the 86 bytes from 134323630, which holds this
            // function's own call sites, throws JumpError. Any other target goes through
            // IndirectJump.
            uint stackFrame_3 = ctx.R13;
            uint stackTemp_4 = stackFrame_3;
            ctx.R0 = Memory.Read32(stackTemp_4, 0);
            ctx.R13 = (uint)(stackFrame_3 + 4);
            uint targetAddress_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress_1, (targetAddress_1 & 1) != 0);
            if ((targetAddress_1 & 0xFFFFFFFE) != __return_address) {
                if ((targetAddress_1 & 0xFFFFFFFE) - 134323630 < 86)
                    throw Recomp.JumpError("KecleonCalcSellPriceForAllItems", 134323704, targetAddress_1);
                Recomp.IndirectJump(ctx, targetAddress_1);
            }
        }
    }
}
