/*
 * Adds signed red, green and blue offsets to runs of RGB byte triples, clamps each channel to
 * 0..255 and passes each result, with a rising index, to SetBGPaletteBufferColorRGB. It works on
 * the register context ctx and guest memory and charges cycles to Scheduler. After saving
 * registers and calling sub_8085E98, it may halve the offsets, writes index 0 as black and indices
 * 1–159 from a table, calls sub_8004C00 with packed offsets, writes indices 192–223 from a fixed
 * table, and may write indices 256–463. After each callee it checks Recomp unwinding, then returns
 * through the popped return address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Inputs: R0, R1 and R2 are the red, green and blue offsets. The low byte of R3 turns
            /// on the last run. The low byte of the first stacked argument turns on halving. The
            /// stack pointer is R13. On exit, R4–R10 are restored, R0 holds the popped return
            /// address rather than a result, and R3 holds the value R8 had on entry.
            /// </summary>
            public static void SetDungeonBGColorRGB(RecompContext ctx)
            {
                // Bit 0 is cleared so this value can be compared with the popped target at the
                // end, which is masked the same way.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 4, 5, 0, 1);
                // Events are serviced before any work once the cycle budget reaches the next
                // scheduled event.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Five words (R4–R7 and the return address) are stored below the stack pointer,
                // lowest register at the lowest address, and the stack pointer is lowered
                // afterwards.
                uint pushLow = sp - 0x14u;
                Memory.Write32(pushLow, ctx.R4);
                Memory.Write32(pushLow + 0x4u, ctx.R5);
                Memory.Write32(pushLow + 0x8u, ctx.R6);
                Memory.Write32(pushLow + 0xCu, ctx.R7);
                Memory.Write32(pushLow + 0x10u, ctx.R14);
                // The five stores are consecutive, so CPUTiming.SequentialSaving returns a
                // discount for the burst, which is taken off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushLow, 5);
                ctx.R13 = sp - 0x14u;
                // R8–R10 are saved by copying them through R5–R7. The body reuses R8 as the
                // palette index, R9 as the blue offset and R10 as the green offset, and the
                // epilogue restores them.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint spHigh = ctx.R13;
                uint pushHigh = spHigh - 0xCu;
                Memory.Write32(pushHigh, ctx.R5);
                Memory.Write32(pushHigh + 0x4u, ctx.R6);
                Memory.Write32(pushHigh + 0x8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushHigh, 3);
                ctx.R13 = spHigh - 0xCu;
                // The 0x28 bytes of locals hold: sp+0 and sp+4, the stacked arguments for
                // sub_8004C00; sp+8, the RGB triple being built; sp+12..sp+17, the packed offsets;
                // sp+20, the red offset; sp+24, the R3 flag; sp+28..sp+39, the offsets shifted
                // left by 16.
                ctx.R13 = ctx.R13 - 0x28u;
                // The red offset is spilled because R0 is reused for every call, and each loop
                // reloads it from sp+20.
                Memory.Write32(ctx.R13 + 20u, ctx.R0);
                ctx.R10 = ctx.R1;
                ctx.R9 = ctx.R2;
                // The frame is 0x14 + 0xC + 0x28 = 0x48 = 72 bytes deep, so sp+72 is the first
                // word the caller left above its stack pointer, the fifth argument.
                ctx.R4 = Loads.Word(ctx.R13 + 72u, 236654107u);
                // Shifting left then right by 24 keeps only the low byte as an unsigned value. For
                // example, 0x1FF becomes 0xFF and 0x100 becomes 0, so only that byte decides
                // whether the last run happens.
                ctx.R3 = ctx.R3 << 24;
                ctx.R3 = ctx.R3 >> 24;
                Memory.Write32(ctx.R13 + 24u, ctx.R3);
                // Same low-byte extraction for the fifth argument, done with flag updates.
                ctx.R4 = ctx.R4 << 24;
                {
                    uint v = ctx.R4 >> 24;
                    ctx.N = (int)v < 0;
                    ctx.Z = v == 0u;
                    // C receives bit 23 of the shifted value, the last bit moved out by the right
                    // shift of 24.
                    ctx.C = (ctx.R4 & 0x800000u) != 0u;
                    ctx.R4 = v;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return point with bit 0 set. The resume check after the call uses
                // the same address with bit 0 clear.
                ctx.R14 = 0x8085C77u;
                Funcs.sub_8085E98(ctx);
                // If an unwind is in progress and this frame cannot resume at the return point,
                // the method leaves at once without restoring registers or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085C76u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                // R8 becomes the palette index passed to every SetBGPaletteBufferColorRGB call and
                // starts at 0.
                ctx.R0 = 0u;
                ctx.R8 = ctx.R0;
                ctx.R0 = 0x202EE88u;
                // The table for the first run is the word at offset 4 of the structure whose
                // address is stored at 0x202EE88. Each entry is 4 bytes, and bytes 0–2 are read as
                // red, green and blue.
                ctx.R0 = Loads.Word(ctx.R0, 738208768u);
                ctx.R5 = Loads.Word(ctx.R0 + 4u, 3491024916u);
                {
                    // A zero halving flag (low byte of the fifth argument) skips all three halving
                    // steps.
                    uint v = ctx.R4;
                    ctx.Z = v == 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The red offset is read from its spill slot, because R1 now holds an
                    // unrelated value.
                    ctx.R1 = Loads.Word(ctx.R13 + 20u, 3674462979u);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // N != V after subtracting 0 is a signed "less than zero" test, so negative
                    // offsets are left unchanged.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                        // Only values of 0 or more get here, so the added sign bit is 0 and the
                        // arithmetic shift halves downward. For example, 7 becomes 3 and 1 becomes
                        // 0. The result goes back to the spill slot that the loops read.
                        ctx.R0 = ctx.R1 >> 31;
                        ctx.R0 = ctx.R1 + ctx.R0;
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        Memory.Write32(ctx.R13 + 20u, ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Same halving rule for the green offset in R10: negative values are kept,
                    // others are halved.
                    ctx.R2 = ctx.R10;
                    {
                        uint lhs = ctx.R2;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R0 receives only the sign bit (0 on this path) before it is added to R10
                        // and halved.
                        ctx.R0 = ctx.R2 >> 31;
                        ctx.R0 = ctx.R0 + ctx.R10;
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        ctx.R10 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Same halving rule for the blue offset in R9.
                    ctx.R3 = ctx.R9;
                    {
                        uint lhs = ctx.R3;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R3 >> 31;
                        ctx.R0 = ctx.R0 + ctx.R9;
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        ctx.R9 = ctx.R0;
                    }
                }
                // The three AND masks clear bytes 0, 1 and 2 of the word at sp+8 and keep byte 3.
                // For example, 0x12345678 becomes 0x12000000, so the first triple passed is black.
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(11, 6, 4, 5, 3);
                ctx.R1 = 0xFFFFFF00u;
                ctx.R0 = Loads.Word(ctx.R13 + 8u, 1232095600u);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 0xFFFF00FFu;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 0xFF00FFFFu;
                ctx.R0 = ctx.R0 & ctx.R1;
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                // R2 is the word at 0x202EDC8, and R3 is the word at 0x203B418 plus 0x17C (0xBE <<
                // 1 = 380). This argument pair is rebuilt before every call in the first two runs.
                ctx.R0 = 0x202EDC8u;
                ctx.R2 = Loads.Word(ctx.R0, 1745053699u);
                ctx.R0 = 0x203B418u;
                ctx.R3 = Loads.Word(ctx.R0, 4194368u);
                ctx.R0 = 0xBEu;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint lhs = ctx.R3;
                    uint rhs = ctx.R0;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R3 = result;
                }
                // Index 0 receives the zeroed triple, whatever the offsets and the table hold.
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R13 + 8u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8085CD5u;
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085CD4u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 4, 0, 1);
                // Table entry 0 is skipped so that table entry k lines up with palette index k in
                // the loop.
                ctx.R5 = ctx.R5 + 4u;
                ctx.R1 = 1u;
                ctx.R8 = ctx.R8 + ctx.R1;
                // The possibly halved offsets are saved shifted left by 16, ready for the packing
                // step after the loop. For example, red 5 is stored as 0x00050000.
                ctx.R2 = Loads.Word(ctx.R13 + 20u, 2449969671u);
                ctx.R2 = ctx.R2 << 16;
                Memory.Write32(ctx.R13 + 28u, ctx.R2);
                ctx.R3 = ctx.R10;
                ctx.R3 = ctx.R3 << 16;
                Memory.Write32(ctx.R13 + 32u, ctx.R3);
                ctx.R0 = ctx.R9;
                ctx.R0 = ctx.R0 << 16;
                Memory.Write32(ctx.R13 + 36u, ctx.R0);
                // R7 points at sp+12, where the packed offsets are built. That pointer becomes a
                // stacked argument for sub_8004C00.
                ctx.R7 = ctx.R13 + 12u;
                // With the constant 0xA0, the test 160 <= 1 is false, so the skip branch is never
                // taken and the loop always runs.
                ctx.R1 = 0xA0u;
                {
                    uint lhs = ctx.R1;
                    uint rhs = 1u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = ctx.R13 + 8u;
                    // The loop counts R4 down from 159, so it writes indices 1 through 159 and
                    // leaves R8 at 160.
                    ctx.R4 = 0xA0u;
                    ctx.R4 = ctx.R4 - 1u;
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                        // Events are checked on every pass so a long run cannot starve the
                        // scheduler.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Each channel byte is widened to 32 bits and its offset added. For
                        // example, entry bytes (200, 10, 128) with offsets (80, -30, 0) give sums
                        // 280, -20 and 128.
                        ctx.R0 = Memory.Read8(ctx.R5, 415373506u);
                        ctx.R3 = Loads.Word(ctx.R13 + 20u, 2020112488u);
                        ctx.R2 = ctx.R0 + ctx.R3;
                        ctx.R0 = Memory.Read8(ctx.R5 + 1u, 415307969u);
                        ctx.R3 = ctx.R10;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        ctx.R0 = Memory.Read8(ctx.R5 + 2u, 721365759u);
                        ctx.R0 = ctx.R0 + ctx.R9;
                        {
                            // A signed compare against 255: any sum above it is cut to 255, so 280
                            // becomes 255.
                            uint lhs = ctx.R2;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // A signed "less than zero" test: negative sums become 0, so -20
                            // becomes 0. A negative sum never counts as greater than 255 in the
                            // earlier signed test, so both bounds hold after these two steps.
                            uint lhs = ctx.R2;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                        }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 1, 6, 0);
                        // Only the low byte of each clamped channel is stored into the triple at
                        // sp+8. Byte 3 of that word keeps its earlier value.
                        Memory.Write8(ctx.R6, (byte)ctx.R2);
                        Memory.Write8(ctx.R6 + 1u, (byte)ctx.R1);
                        Memory.Write8(ctx.R6 + 2u, (byte)ctx.R0);
                        // The call arguments are rebuilt on every pass rather than kept in R2 and
                        // R3, so nothing depends on those registers surviving the callee.
                        ctx.R0 = 0x202EDC8u;
                        ctx.R2 = Loads.Word(ctx.R0, 1745053699u);
                        ctx.R0 = 0x203B418u;
                        ctx.R3 = Loads.Word(ctx.R0, 4194368u);
                        ctx.R0 = 0xBEu;
                        ctx.R0 = ctx.R0 << 1;
                        {
                            uint lhs = ctx.R3;
                            uint rhs = ctx.R0;
                            uint result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R3 = result;
                        }
                        ctx.R0 = ctx.R8;
                        ctx.R1 = ctx.R13 + 8u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8085D4Bu;
                        Funcs.SetBGPaletteBufferColorRGB(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085D4Au)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The table pointer and the palette index move forward together, one
                        // 4-byte entry per index.
                        ctx.R5 = ctx.R5 + 4u;
                        ctx.R1 = 1u;
                        ctx.R8 = ctx.R8 + ctx.R1;
                        // R4 is decremented and tested at the bottom of the loop, so the loop ends
                        // right after the pass that brings it to zero.
                        ctx.R4 = ctx.R4 - 1u;
                        {
                            uint v = ctx.R4;
                            ctx.Z = v == 0u;
                        }
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The packing step begins: the word at sp+12 becomes (green low 16 bits << 16) |
                // red low 16 bits. For example, red -4 and green 6 give 0x0006FFFC.
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(10, 7, 6, 8, 3);
                ctx.R2 = 0xFFFF0000u;
                ctx.R3 = Loads.Word(ctx.R13 + 28u, 2567477512u);
                ctx.R0 = ctx.R3 >> 16;
                ctx.R1 = Loads.Word(ctx.R13 + 32u, 2416152579u);
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write32(ctx.R13 + 12u, ctx.R0);
                ctx.R3 = Loads.Word(ctx.R13 + 36u, 1752721528u);
                ctx.R1 = ctx.R3 >> 16;
                ctx.R0 = Loads.Word(ctx.R7 + 4u, 1124614920u);
                // The word at sp+16 keeps its high halfword and takes the blue offset's low 16
                // bits in its low halfword, completing three consecutive 16-bit fields starting at
                // sp+12.
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write32(ctx.R7 + 4u, ctx.R0);
                // Arguments for sub_8004C00: R0 = 0x202EE8C, R1 = 160, R2 = 32, R3 = the word at
                // 0x202EDC8. On the stack, sp+0 holds the word at 0x203B418 plus 0x17C, and sp+4
                // holds the pointer to the packed offsets.
                ctx.R0 = 0x202EE8Cu;
                ctx.R1 = 0x202EDC8u;
                ctx.R3 = Loads.Word(ctx.R1, 1745446921u);
                ctx.R1 = 0x203B418u;
                ctx.R1 = Loads.Word(ctx.R1, 5374034u);
                ctx.R2 = 0xBEu;
                ctx.R2 = ctx.R2 << 1;
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R2;
                    uint result = lhs + rhs;
                    // This add updates only C and V. The move of 32 into R2 below sets N and Z.
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                }
                Memory.Write32(ctx.R13, ctx.R1);
                Memory.Write32(ctx.R13 + 4u, ctx.R7);
                ctx.R1 = 0xA0u;
                {
                    uint v = 32u;
                    ctx.N = (int)v < 0;
                    ctx.Z = v == 0u;
                    ctx.R2 = v;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8085D8Bu;
                Funcs.sub_8004C00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085D8Au)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R8 goes from 160 to 192, so indices 160–191 are not written by any loop in this
                // method.
                ctx.R3 = 32u;
                ctx.R8 = ctx.R8 + ctx.R3;
                // The second run reads 32 entries from the fixed table at 0x202ECA4 and writes
                // indices 192 through 223.
                ctx.R5 = 0x202ECA4u;
                ctx.R6 = ctx.R13 + 8u;
                ctx.R4 = 32u;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Memory.Read8(ctx.R5, 406984770u);
                    // The red offset is reloaded from sp+20 on each pass, because R1 is an
                    // argument register for the call.
                    ctx.R1 = Loads.Word(ctx.R13 + 20u, 2020112488u);
                    ctx.R2 = ctx.R0 + ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R5 + 1u, 415307969u);
                    ctx.R3 = ctx.R10;
                    ctx.R1 = ctx.R0 + ctx.R3;
                    ctx.R0 = Memory.Read8(ctx.R5 + 2u, 721365759u);
                    ctx.R0 = ctx.R0 + ctx.R9;
                    {
                        uint lhs = ctx.R2;
                        uint rhs = 0xFFu;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0xFFu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0xFFu;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0xFFu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0xFFu;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0xFFu;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R2;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 1, 6, 0);
                    Memory.Write8(ctx.R6, (byte)ctx.R2);
                    Memory.Write8(ctx.R6 + 1u, (byte)ctx.R1);
                    Memory.Write8(ctx.R6 + 2u, (byte)ctx.R0);
                    ctx.R0 = 0x202EDC8u;
                    ctx.R2 = Loads.Word(ctx.R0, 1748723771u);
                    // R7 is overwritten with 0x203B418 here, and the pointer to the packed offsets
                    // is no longer needed. The optional last run reads through R7 and depends on
                    // this value being left behind by the loop.
                    ctx.R7 = 0x203B418u;
                    ctx.R3 = Loads.Word(ctx.R7, 4194368u);
                    ctx.R0 = 0xBEu;
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint lhs = ctx.R3;
                        uint rhs = ctx.R0;
                        uint result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R3 = result;
                    }
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8085DE5u;
                    Funcs.SetBGPaletteBufferColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085DE4u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 4u;
                    ctx.R1 = 1u;
                    ctx.R8 = ctx.R8 + ctx.R1;
                    // Same countdown exit as the first run, after exactly 32 passes.
                    ctx.R4 = ctx.R4 - 1u;
                    {
                        uint v = ctx.R4;
                        ctx.Z = v == 0u;
                    }
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The flag saved from the low byte of R3 decides whether the last run happens.
                // Zero skips to the epilogue.
                ctx.R2 = Loads.Word(ctx.R13 + 24u, 3493056563u);
                {
                    uint lhs = ctx.R2;
                    uint rhs = 0u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
                    // The last run's table is the word at offset 4 of the structure whose address
                    // is stored at ([0x203B418] + 0x181E4). Entries are 4 bytes, as in the other
                    // runs.
                    ctx.R0 = Loads.Word(ctx.R7, 415242432u);
                    ctx.R3 = 0x181E4u;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R0, 545267840u);
                    ctx.R5 = Loads.Word(ctx.R0 + 4u, 4194368u);
                    // R8 = 128 << 1 = 256, and R4 = 0xD0 = 208 passes, so this run writes indices
                    // 256 through 463.
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R8 = ctx.R0;
                    ctx.R6 = ctx.R13 + 8u;
                    ctx.R4 = 0xD0u;
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Memory.Read8(ctx.R5, 406984770u);
                        ctx.R1 = Loads.Word(ctx.R13 + 20u, 2020112488u);
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R5 + 1u, 415307969u);
                        ctx.R3 = ctx.R10;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        ctx.R0 = Memory.Read8(ctx.R5 + 2u, 721365759u);
                        ctx.R0 = ctx.R0 + ctx.R9;
                        {
                            uint lhs = ctx.R2;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0xFFu;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R2;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 4, 0);
                        Memory.Write8(ctx.R6, (byte)ctx.R2);
                        Memory.Write8(ctx.R6 + 1u, (byte)ctx.R1);
                        Memory.Write8(ctx.R6 + 2u, (byte)ctx.R0);
                        ctx.R0 = 0x202EDC8u;
                        // In this run R2 is the word at 0x202EDC8 and R3 is 0, instead of the
                        // 0x203B418-based value used in the first two runs.
                        ctx.R2 = Loads.Word(ctx.R0, 2835523842u);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = ctx.R13 + 8u;
                        {
                            uint v = 0u;
                            ctx.N = (int)v < 0;
                            ctx.Z = v == 0u;
                            ctx.R3 = v;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8085E53u;
                        Funcs.SetBGPaletteBufferColorRGB(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085E52u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 4u;
                        ctx.R0 = 1u;
                        ctx.R8 = ctx.R8 + ctx.R0;
                        // The compare after the decrement only tests for zero to end the loop
                        // after 208 passes.
                        ctx.R4 = ctx.R4 - 1u;
                        {
                            uint lhs = ctx.R4;
                            uint rhs = 0u;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The 0x28 bytes of locals are released first so the pops see the saved registers
                // in the order they were pushed.
                ctx.R13 = ctx.R13 + 0x28u;
                uint popHighBase = ctx.R13;
                // The saved R8–R10 come back through R3–R5 and are copied up. R4 and R5 are then
                // reloaded from the low push, but R3 keeps the old R8 value.
                ctx.R3 = Memory.Read32(popHighBase, 1184974497u);
                ctx.R4 = Memory.Read32(popHighBase + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(popHighBase + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popHighBase, 3);
                ctx.R13 = popHighBase + 0xCu;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint popLowBase = ctx.R13;
                // R4–R7 are restored from the first block pushed on entry, again with a
                // sequential-access discount for the four-word burst.
                ctx.R4 = Memory.Read32(popLowBase, 1191200512u);
                ctx.R5 = Memory.Read32(popLowBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popLowBase + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popLowBase + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popLowBase, 4);
                ctx.R13 = popLowBase + 0x10u;
                uint popPcBase = ctx.R13;
                // The saved return address is popped into R0, so R0 does not carry a computed
                // result out of this method.
                ctx.R0 = Memory.Read32(popPcBase, 0u);
                ctx.R13 = popPcBase + 0x4u;
                uint target = ctx.R0;
                // The jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // When the popped target equals the entry return address, the method simply
                // returns to its C# caller.
                if ((target & 0xFFFFFFFEu) != returnAddress) {
                    // The unsigned subtraction is a single-compare range test for the 0x242 bytes
                    // starting at 0x8085C56. Targets below the start wrap to huge values and fail
                    // the test. A target inside this method's own range cannot be resumed mid-body
                    // and raises JumpError.
                    if ((target & 0xFFFFFFFEu) - 0x8085C56u < 0x242u) {
                        throw Recomp.JumpError("SetDungeonBGColorRGB", 0x8085E6Cu, target);
                    }
                    // Any other target is handed to Recomp.IndirectJump, which continues execution
                    // there with the current context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
