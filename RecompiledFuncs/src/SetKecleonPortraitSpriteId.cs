/*
 * Writes a one-byte value at offset 224 of the structure whose pointer is stored at 33796624. The
 * value is chosen from the structure's byte at offset 4 and from whether the argument in R0 equals
 * 1. With the byte at +4 zero, an argument of 1 stores 7 and any other argument stores 6. With
 * that byte nonzero, an argument of 1 stores the argument's low byte (1) and any other argument
 * stores 0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The argument arrives in R0 and only its comparison with 1 and its low byte matter. No
        /// value is returned.
        /// </summary>
        public static void SetKecleonPortraitSpriteId(RecompContext ctx) {
            // Keeps the caller's return address without the Thumb bit for the final comparison
            // against the popped target.
            uint __return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint stackTemp_1 = ctx.R13;
            // Only R14 is pushed, into the 4 bytes below R13. The epilogue pops it back as the
            // jump target.
            Memory.Write32((uint)(stackTemp_1 - 4), ctx.R14);
            ctx.R13 = (uint)(ctx.R13 - 4);
            // The argument is moved to R2 because R0 is about to hold the structure pointer's
            // address and then the byte at +4.
            ctx.R2 = ctx.R0;
            ctx.R0 = 33796624;
            ctx.R1 = Loads.Word(ctx.R0, 671098880);
            // The byte at +4 selects which pair of values is used. It is tested with Z, so any
            // nonzero value takes the second pair.
            ctx.R0 = Memory.Read8((uint)(ctx.R1 + 4), 3490435083);
            uint tmp_3_left = ctx.R0;
            ctx.Z = tmp_3_left == 0;
            // Three of the four cases only prepare R1 (the destination, pointer+224) and R0 (the
            // value). They then rely on the shared store after the branches. The fourth case
            // writes the byte itself and clears this flag so that store is skipped.
            bool storeSpriteId = true;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With the byte at +4 zero, an argument other than 1 selects 6. For example, an
                // argument of 0 gives 0-1 = 0xFFFFFFFF, which is not zero, so 6 is chosen.
                uint result_3 = (uint)(ctx.R2 - 1);
                ctx.Z = result_3 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp_22_offset = ctx.R1;
                    uint tmp_23_offset = (uint)224;
                    uint tmp_24_offset = (uint)(tmp_22_offset + tmp_23_offset);
                    ctx.C = tmp_24_offset < tmp_22_offset;
                    ctx.V = (int)(((tmp_22_offset ^ tmp_24_offset) & (tmp_23_offset ^ tmp_24_offset))) < 0;
                    ctx.R1 = tmp_24_offset;
                    uint result_6 = (uint)6;
                    ctx.N = (int)result_6 < 0;
                    ctx.Z = result_6 == 0;
                    ctx.R0 = result_6;
                } else {
                    // With the byte at +4 zero and the argument equal to 1, the value 7 is chosen.
                    // The destination is still pointer+224.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_16_offset = ctx.R1;
                    uint tmp_17_offset = (uint)224;
                    uint tmp_18_offset = (uint)(tmp_16_offset + tmp_17_offset);
                    ctx.C = tmp_18_offset < tmp_16_offset;
                    ctx.V = (int)(((tmp_16_offset ^ tmp_18_offset) & (tmp_17_offset ^ tmp_18_offset))) < 0;
                    ctx.R1 = tmp_18_offset;
                    uint result_7 = (uint)7;
                    ctx.N = (int)result_7 < 0;
                    ctx.Z = result_7 == 0;
                    ctx.R0 = result_7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With the byte at +4 nonzero, an argument other than 1 selects 0 for the shared
                // store.
                uint result_1 = (uint)(ctx.R2 - 1);
                ctx.Z = result_1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp_19_offset = ctx.R1;
                    uint tmp_20_offset = (uint)224;
                    uint tmp_21_offset = (uint)(tmp_19_offset + tmp_20_offset);
                    ctx.C = tmp_21_offset < tmp_19_offset;
                    ctx.V = (int)(((tmp_19_offset ^ tmp_21_offset) & (tmp_20_offset ^ tmp_21_offset))) < 0;
                    ctx.R1 = tmp_21_offset;
                    uint result_5 = (uint)0;
                    ctx.N = (int)result_5 < 0;
                    ctx.Z = result_5 == 0;
                    ctx.R0 = result_5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // With the byte at +4 nonzero and the argument equal to 1, the destination is
                    // built in R0 instead of R1. The argument's low byte (1) is written there
                    // directly.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = ctx.R1;
                    uint tmp_9_offset = ctx.R0;
                    uint tmp_10_offset = (uint)224;
                    uint tmp_11_offset = (uint)(tmp_9_offset + tmp_10_offset);
                    ctx.N = (int)tmp_11_offset < 0;
                    ctx.Z = tmp_11_offset == 0;
                    ctx.C = tmp_11_offset < tmp_9_offset;
                    ctx.V = (int)(((tmp_9_offset ^ tmp_11_offset) & (tmp_10_offset ^ tmp_11_offset))) < 0;
                    ctx.R0 = tmp_11_offset;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeSpriteId = false;
                }
            }
            if (storeSpriteId) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // Performs the shared store, truncating R0 to one byte at the address in R1.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved R14 into R0. A target equal to __return_address simply returns. A
            // target inside the 56 bytes from 134323718 throws JumpError. Any other target goes
            // through IndirectJump.
            uint stackFrame_1 = ctx.R13;
            uint stackTemp_2 = stackFrame_1;
            ctx.R0 = Memory.Read32(stackTemp_2, 0);
            ctx.R13 = (uint)(stackFrame_1 + 4);
            uint targetAddress_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress_1, (targetAddress_1 & 1) != 0);
            if ((targetAddress_1 & 0xFFFFFFFE) != __return_address) {
                if ((targetAddress_1 & 0xFFFFFFFE) - 134323718 < 56)
                    throw Recomp.JumpError("SetKecleonPortraitSpriteId", 134323772, targetAddress_1);
                Recomp.IndirectJump(ctx, targetAddress_1);
            }
        }
    }
}
