/*
 * Builds a 160- or 240-entry table of 4-byte entries, each a pair of halfwords, by running a Thumb
 * routine step by step against emulated registers, flags, memory and a cycle count. The mode byte
 * in R1, forced to 0 when the byte at 0x2026E4C is zero, is bounds-checked and looked up in a jump
 * table at 0x80058A0, which selects one of six handlers. Every handler writes into a buffer picked
 * by the word at 0x2026E54 (0x20270E8 if nonzero, 0x2026E60 if zero), and most also copy first
 * halfwords from a source pointer read at 0x203B078. The second halfword of each entry is zero,
 * 240 or 256, a value from a ROM table, or a packed pair of clamped byte bounds. These bounds come
 * either from four signed words that R0 points to, or from an angle sweep that calls sin_4096,
 * cos_4096 and __divsi3. Cycles are charged block by block, with Recomp.HandleEvents run whenever
 * the count reaches NextEvent, and the exit either returns to the caller's R14 or hands the popped
 * address to Recomp.IndirectJump.
 */
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Register contract as the code uses it: R0 points to four signed words that are read
            /// only on the L3 path, the low byte of R1 is the mode, R13 is the stack pointer, and
            /// R14 holds the return address. R4 to R10 come back restored from the stack. R0 ends
            /// up holding the popped return address, and R1 to R3, R12, R14 and the flags are left
            /// changed.
            /// </summary>
            public static void CopyWindowBgBuffer(RecompContext ctx) {
                // Bit 0 of a branch address selects Thumb state on ARM, so it is masked off here
                // and from the popped target at exit before the two are compared.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                uint lhs, rhs, result;
                uint stackTop, blockAddress, tableEntry, jumpTarget;
                // The entry block is charged before anything runs, and pending scheduler events
                // are serviced at once if that charge reaches NextEvent.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Five words (R4, R5, R6, R7, R14) go to the 20 bytes below the current stack top
                // in ascending register order, and R13 is lowered only after all five are stored.
                stackTop = ctx.R13;
                blockAddress = stackTop - 20u;
                AGBModern.Memory.Write32(blockAddress, ctx.R4);
                AGBModern.Memory.Write32(blockAddress + 4u, ctx.R5);
                AGBModern.Memory.Write32(blockAddress + 8u, ctx.R6);
                AGBModern.Memory.Write32(blockAddress + 12u, ctx.R7);
                AGBModern.Memory.Write32(blockAddress + 16u, ctx.R14);
                // The count is reduced by whatever CPUTiming.SequentialSaving reports for a 5-word
                // burst starting at blockAddress.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(blockAddress, 5);
                ctx.R13 = stackTop - 20u;
                // R8 to R10 can only be stored through low registers, so they are copied into R5
                // to R7 first and then pushed as a second 3-word block; the exit pops this block
                // before the first one.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                stackTop = ctx.R13;
                blockAddress = stackTop - 12u;
                AGBModern.Memory.Write32(blockAddress, ctx.R5);
                AGBModern.Memory.Write32(blockAddress + 4u, ctx.R6);
                AGBModern.Memory.Write32(blockAddress + 8u, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(blockAddress, 3);
                ctx.R13 = stackTop - 12u;
                // This reserves six local words at SP+0 to SP+20, which only the L12 sweep uses:
                // copies of the words at 0x2026E40, 0x2026E44 and 0x2026E48 at SP+0/4/8, the angle
                // step at SP+12, the saved angle at SP+16 and the lower row bound at SP+20.
                ctx.R13 = ctx.R13 - 24u;
                // R5 keeps the incoming pointer, because R0 is reused below; only the L3 handler
                // reads through it, at offsets 0, 4, 8 and 12.
                ctx.R5 = ctx.R0;
                // Shifting left then right by 24 with unsigned arithmetic zero-extends the low
                // byte, so for example 0x1234 becomes 0x34, giving a mode in 0..255.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                ctx.R0 = 0x2026E4Cu;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506491648u);
                // When the byte at 0x2026E4C is zero, the mode is replaced by 0, whatever the
                // caller passed, so the jump-table path is always taken in that case.
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x2026E54u;
                // Selects the destination buffer. A nonzero word at 0x2026E54 keeps 0x20270E8, and
                // a zero word switches to 0x2026E60. The sweep loops below test the same word to
                // choose between the same two buffers.
                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                ctx.R3 = 0x20270E8u;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R3 = 0x2026E60u;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x203B078u;
                // Selects the source pointer for the first halfwords: the word stored at
                // 0x203B078, or the ROM address 0x80B83EA when that word is zero.
                ctx.R2 = Loads.Word(ctx.R0, 3506491648u);
                ctx.Z = ctx.R2 == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R2 = 0x80B83EAu;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x2026E58u;
                // The chosen destination address is stored at 0x2026E58 before any handler runs.
                AGBModern.Memory.Write32(ctx.R0, ctx.R3);
                // This is an unsigned compare against 5. C set with Z clear means the mode is
                // higher than 5 (6..255), so only modes 0 to 5 reach the jump table.
                lhs = ctx.R1; rhs = 5u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (!ctx.C || ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Only this out-of-range path sets R14 here, and since the exit sequence never
                    // reloads R14, this value is what the caller sees in R14. No table is written
                    // on this path.
                    ctx.R14 = 0x8005877u;
                    goto L17;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is a 4-byte word, so the mode is scaled by 4. For example, mode
                // 3 reads the word at 0x80058A0 + 12 = 0x80058AC.
                ctx.R0 = ctx.R1 << 2;
                ctx.R1 = 0x80058A0u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 1850502732u);
                tableEntry = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Table entries may carry bit 0 as a Thumb marker, so it is cleared before
                // matching against the six handler addresses.
                switch (tableEntry & 0xFFFFFFFEu) {
                    case 0x80058B8u: goto L0;
                    case 0x8005984u: goto L1;
                    case 0x8005A98u: goto L2;
                    case 0x8005BACu: goto L3;
                    case 0x8005D46u: goto L11;
                    case 0x8005E58u: goto L12;
                }
                // Any table word that matches none of the six handlers ends the call with the
                // error built by Recomp.SwitchError, carrying the method name, the dispatch
                // address and the raw entry.
                throw Recomp.SwitchError("CopyWindowBgBuffer", 0x800587Eu, tableEntry);
                // This handler fills 160 entries, each a halfword copied from the source followed
                // by a zero halfword (R1 = 0). R7 counts down the passes of 16 entries.
                L0: ;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 0u;
                ctx.R7 = 9u;
                while (true) {
                    // A whole pass of 16 entries is charged in one sum before the copies run.
                    // Events are therefore checked once per pass rather than once per halfword.
                    AGBModern.Scheduler.Cycles += 16 + CPUTiming.ROMFetch(19, 16, 32, 16, 16);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Each iteration moves R2 forward by 2 and R3 forward by 4, because every
                    // destination entry is 4 bytes wide while the source is a plain halfword
                    // array.
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R1);
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    // Comparing R7 with 0 and testing N != V is a signed less-than test. Starting
                    // from 9, R7 runs 8, 7, … 0 and then -1, so the loop breaks after the 10th
                    // pass, giving 10 × 16 = 160 entries.
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { break; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // These exit charges apply once, after the last pass, before the shared epilogue.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // This is like L0, except the second halfword of each entry comes from the ROM
                // table at 0x80B816A. R1 advances 2 bytes per entry in step with the source, so
                // the table supplies 160 consecutive halfwords.
                L1: ;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 0x80B816Au;
                ctx.R7 = 9u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 32 + CPUTiming.ROMFetch(35, 0, 32, 32, 32);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R1, 822227202u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Unlike L0, the exiting branch here charges its own fetch before leaving the
                    // loop, and the non-exit path charges two fetches.
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // This is the same 160-entry interleave as L1, with second halfwords taken from
                // the ROM table at 0x80B802A.
                L2: ;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 0x80B802Au;
                ctx.R7 = 9u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 32 + CPUTiming.ROMFetch(35, 0, 32, 32, 32);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R1, 822227202u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // This handler reads four signed words through R5: call them w0 at +0, w1 at +4,
                // w2 at +8 and w3 at +12. It then decides between filling every entry with the
                // constant 240 (L4) and computing per-row bounds (L5).
                L3: ;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 671098880u);
                // w0 is kept in R10, because the L5 loop needs it again after R0 and R4 have been
                // reused.
                ctx.R10 = ctx.R0;
                lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // N == V after comparing with 0 means w0 >= 0 (signed). Only when w0 is negative
                // is w2 also read, and when both are negative the code goes to L4.
                if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 8u, 3675314960u);
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L4; }
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // w1 stays in R1, which L5 uses as the first row bound. When w1 is negative, w3 is
                // read, and if w3 is negative too the code goes to L4.
                ctx.R1 = Loads.Word(ctx.R5 + 4u, 3657619970u);
                lhs = ctx.R1; rhs = 0u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 12u, 3674921738u);
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L4; }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R10;
                // Z clear with N == V means w0 > 239 (signed). Only then is w2 tested, and when
                // both exceed 239 the code goes to L4.
                lhs = ctx.R4; rhs = 239u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 8u, 3691305988u);
                    lhs = ctx.R0; rhs = 239u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L4; }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // If w1 <= 159, the code goes straight to the per-row path. Otherwise w3 decides:
                // w3 <= 159 also goes to L5, and w3 > 159 falls through into L4.
                lhs = ctx.R1; rhs = 159u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5; }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 12u, 3714440549u);
                lhs = ctx.R0; rhs = 159u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5; }
                // This is reached when both words of a pair lie outside the same limit: w0 and w2
                // both negative, w1 and w3 both negative, w0 and w2 both above 239, or w1 and w3
                // both above 159. Every one of the 160 entries then gets the source halfword
                // followed by 240.
                L4: ;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 240u;
                // This uses the same counting as L0: R7 = 9 gives 10 passes of 16 entries.
                ctx.R7 = 9u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 16 + CPUTiming.ROMFetch(19, 16, 32, 16, 16);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R1);
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { break; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // Per-row setup. R7 is the row (0..159), R8 = w1 is the first row bound, R12 = 256
                // is the value used outside the rows from w1 up to w3, and R9 = w0. R6 is set up
                // to point into the signed halfword table at 0x80B8008.
                L5: ;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                ctx.R7 = 0u;
                ctx.R8 = ctx.R1;
                ctx.R6 = 128u;
                ctx.R6 = ctx.R6 << 1;
                ctx.R12 = ctx.R6;
                ctx.R0 = ctx.R1 << 1;
                ctx.R1 = 0x80B8008u;
                // R6 = 0x80B8008 − 2·w1, and it gains 2 per row, so at row R7 it points at table
                // entry R7 − w1. For example, with w1 = 10, row 12 reads 0x80B800C, which is entry
                // 2.
                ctx.R6 = ctx.R1 - ctx.R0;
                ctx.R9 = ctx.R10;
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // When w1 > R7 (signed), the row comes before the first bound. It gets the
                    // source halfword and 256, and jumps to L10, which only advances the pointers.
                    lhs = ctx.R8; rhs = ctx.R7; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R4 = ctx.R12;
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R4);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L10;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // w3 is reloaded from memory on every row, because R1 is overwritten later in
                    // each row.
                    ctx.R1 = Loads.Word(ctx.R5 + 12u, 3691371525u);
                    lhs = ctx.R1; rhs = ctx.R7; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // When w3 <= R7, the row is at or past the second bound. It gets the source
                    // halfword, R0 = 256 is handed to the shared store at L9.
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R0 = ctx.R12;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L9;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R8;
                    // R0 = R7 − w1. When this is at most 15, the row is within the first 16 rows
                    // from the first bound, and the signed table entry R7 − w1 (read through R6)
                    // becomes the inset.
                    ctx.R0 = ctx.R7 - ctx.R4;
                    lhs = ctx.R0; rhs = 15u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = 0u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 466099144u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Here R0 = w3 − R7. When this is at most 15, the row is one of the 16 rows
                    // just before the second bound, and the table is indexed from that end. For
                    // example, w3 = 100 and row 95 read entry 5 at 0x80B8012.
                    ctx.R0 = ctx.R1 - ctx.R7;
                    lhs = ctx.R0; rhs = 15u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L7; }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = 0x80B8008u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 407115844u);
                    // Both edges are moved inward by the table value t: the low edge becomes w0 +
                    // t and the high edge becomes w2 − t.
                    L6: ;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R9;
                    ctx.R4 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R5 + 8u, 3758415876u);
                    ctx.R1 = ctx.R0 - ctx.R1;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                    // Rows that are more than 15 rows from both bounds use w0 and w2 unchanged.
                    L7: ;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                    ctx.R4 = ctx.R10;
                    ctx.R1 = Loads.Word(ctx.R5 + 8u, 3657488896u);
                    L8: ;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The low edge is clamped into 0..239. A negative value becomes 0, and any
                    // value above 239 becomes 239.
                    lhs = ctx.R4; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R4; rhs = 239u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 239u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The high edge is clamped into 1..240. Zero or negative becomes 1, and
                    // anything above 240 becomes 240.
                    lhs = ctx.R1; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1; rhs = 240u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 240u;
                    }
                    // The second halfword packs the high edge in the upper byte and the low edge
                    // in the lower byte. For example, edges 20 and 200 give (200 << 8) | 20 =
                    // 0xC814.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R2 = ctx.R2 + 2u;
                    ctx.R3 = ctx.R3 + 2u;
                    ctx.R0 = ctx.R1 << 8;
                    ctx.R0 = ctx.R0 | ctx.R4;
                    // Shared store of R0 as the entry's second halfword, reached from the
                    // packed-edge path and from the path after the second bound.
                    L9: ;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    // All row paths join here. R3 moves to the next entry, R6 to the next table
                    // halfword, and R7 to the next row.
                    L10: ;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 2u;
                    ctx.R6 = ctx.R6 + 2u;
                    ctx.R7 = ctx.R7 + 1u;
                    // The loop breaks when R7 > 159 (signed), that is, after row 159, so exactly
                    // 160 entries are written whichever branch each row took.
                    lhs = ctx.R7; rhs = 159u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // This is the same interleave as L1, with second halfwords from the ROM table at
                // 0x80B82AA. R7 starts at 14, giving 15 passes of 16, which is 240 entries instead
                // of 160.
                L11: ;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 0x80B82AAu;
                ctx.R7 = 14u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 32 + CPUTiming.ROMFetch(35, 0, 32, 32, 32);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        ctx.R0 = Loads.Halfword(ctx.R1, 822227202u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L17;
                // This handler first fills 240 entries with the source halfword and 256 (R1 = 128
                // << 1). It then sweeps an angle and overwrites the second halfwords of selected
                // rows with packed bounds.
                L12: ;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 1, 2, 1);
                // Only the addresses are loaded before the fill loop; the three words are read
                // after it finishes.
                ctx.R4 = 0x2026E40u;
                ctx.R5 = 0x2026E44u;
                ctx.R6 = 0x2026E48u;
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R0;
                ctx.R7 = 14u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 16 + CPUTiming.ROMFetch(19, 16, 32, 16, 16);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    for (int row = 0; row < 16; row++) {
                        ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R2 = ctx.R2 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R1);
                        ctx.R3 = ctx.R3 + 2u;
                    }
                    ctx.R7 = ctx.R7 - 1u;
                    lhs = ctx.R7; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { break; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 5, 1);
                // The three words are copied into the locals at SP+0, SP+4 and SP+8. From here on
                // they are read only from the stack, because the calls below reuse the low
                // registers.
                ctx.R4 = Loads.Word(ctx.R4, 1747806253u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                ctx.R5 = Loads.Word(ctx.R5, 1748396086u);
                AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R5);
                ctx.R6 = Loads.Word(ctx.R6, 472980529u);
                AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R6);
                ctx.R1 = ctx.R6;
                lhs = ctx.R6; rhs = 0u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Adding 255 to a negative value before the arithmetic shift right by 8 divides by
                // 256 rounding toward zero. For example, −300 + 255 = −45, and −45 >> 8 = −1,
                // whereas −300 >> 8 would give −2.
                if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 255u;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = (uint)((int)ctx.R1 >> 8);
                // The divisor is (SP+8 word / 256) + 1. For example, 8192 gives 32 + 1 = 33.
                lhs = ctx.R1; rhs = 1u; result = lhs + rhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
                // R0 = 128 << 3 = 1024 is the dividend. The flags from this shift are set but are
                // not tested before the call.
                ctx.R0 = 128u;
                result = ctx.R0 << 3;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = (ctx.R0 & 0x20000000u) != 0u;
                ctx.R0 = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set (0x8005F4C + 1), which marks a Thumb
                // return.
                ctx.R14 = 0x8005F4Du;
                // __divsi3 is the standard signed division helper: R0 = R0 / R1. For a divisor of
                // 33 this gives 1024 / 33 = 31, which becomes the angle step.
                Funcs.__divsi3(ctx);
                // If the callee left the runtime unwinding and it cannot resume at this call's
                // return address, this method returns at once without running its epilogue, so R13
                // and the pushed registers are left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8005F4Cu)) { return; }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                // The angle step is saved at SP+12, because R0 is reused and the step is needed on
                // every pass of the sweep.
                AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R0);
                // The SP+4 word divided by 256 (rounded toward zero) becomes the starting row for
                // both moving edges: R5 grows downward and R4 shrinks upward from it.
                ctx.R0 = Loads.Word(ctx.R13 + 4u, 3657488896u);
                lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 255u;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R4 = (uint)((int)ctx.R0 >> 8);
                ctx.R5 = ctx.R4;
                ctx.R3 = 0u;
                // R7 = 4·row + 2 is the byte offset of that row's second halfword. For example,
                // row 80 gives 322. R9 holds the same offset for the R5 edge, and R7 keeps it for
                // the R4 edge.
                ctx.R0 = ctx.R4 << 2;
                ctx.R7 = ctx.R0 + 2u;
                ctx.R9 = ctx.R7;
                // The sweep loop. R3 is the angle and starts at 0. It ends once the next angle
                // exceeds 1023. With a step of 31 the angles run 0, 31, … 1023 (33 × 31), so there
                // are 34 passes.
                while (true) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Adding 0 copies the angle into R0 as the call argument and sets flags. The
                    // angle itself is saved at SP+16 and reloaded after the call.
                    lhs = ctx.R3; rhs = 0u; result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R3);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8005F6Bu;
                    // The result of sin_4096 comes back in R0 and is scaled by the SP+8 word
                    // below.
                    Funcs.sin_4096(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8005F6Au)) { return; }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 8u, 2600770308u);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    // The product is divided by 256 toward zero to give an offset d, and d is
                    // added to and subtracted from the SP+4 word.
                    ctx.R0 = ctx.R1 * ctx.R0;
                    ctx.R3 = Loads.Word(ctx.R13 + 16u, 3657488896u);
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R2 = Loads.Word(ctx.R13 + 4u, 687876352u);
                    // lower = (SP+4 word + d) / 256 toward zero, stored at SP+20 because both the
                    // R5 test and the R5 loop reread it.
                    ctx.R1 = ctx.R2 + ctx.R0;
                    lhs = ctx.R1; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    ctx.R1 = (uint)((int)ctx.R1 >> 8);
                    AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R1);
                    ctx.R6 = Loads.Word(ctx.R13 + 4u, 671098880u);
                    // upper = (SP+4 word − d) / 256 toward zero, kept in R8 as the row limit for
                    // the R4 edge.
                    ctx.R0 = ctx.R6 - ctx.R0;
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R13 + 20u, 3674528516u);
                    // When R5 already reaches lower and R4 is already at or below upper, neither
                    // edge needs to move. The next angle is placed in R10 and the cos part is
                    // skipped by going to L16.
                    lhs = ctx.R5; rhs = ctx.R0; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 12u, 1183467146u);
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R10 = ctx.R1;
                        lhs = ctx.R4; rhs = ctx.R8; result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L16; }
                    }
                    // The angle is saved again at SP+16, because this path can be reached without
                    // passing the earlier save's reload point.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                    lhs = ctx.R3; rhs = 0u; result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R3);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8005FADu;
                    // cos_4096 gets the same angle; its result, scaled by the SP+8 word and
                    // divided by 256, gives a horizontal offset e.
                    Funcs.cos_4096(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8005FACu)) { return; }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                    ctx.R2 = Loads.Word(ctx.R13 + 8u, 2600770308u);
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R3 = Loads.Word(ctx.R13 + 16u, 3657488896u);
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    // left = (SP+0 word − e) / 256 and right = (SP+0 word + e) / 256, each rounded
                    // toward zero.
                    ctx.R6 = Loads.Word(ctx.R13, 687876352u);
                    ctx.R1 = ctx.R6 - ctx.R0;
                    lhs = ctx.R1; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 8);
                    ctx.R2 = Loads.Word(ctx.R13, 671098880u);
                    ctx.R0 = ctx.R2 + ctx.R0;
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 255u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    lhs = ctx.R1; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // A negative left or right value is clamped to 0 before packing.
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0; rhs = 0u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1; rhs = 239u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 159u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0; rhs = 239u; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 159u;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The larger value goes in the upper byte and the smaller in the lower byte,
                    // so the packed halfword does not depend on the sign of e. For example, 30 and
                    // 200 both pack to 0xC81E.
                    lhs = ctx.R1; rhs = ctx.R0; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R1 << 8;
                        ctx.R2 = ctx.R2 | ctx.R0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L13;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0 << 8;
                    ctx.R2 = ctx.R2 | ctx.R1;
                    L13: ;
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // The step is reloaded from SP+12 and added to the saved angle, giving the
                    // next angle, which is held in R10 until the loop test at L16.
                    ctx.R6 = Loads.Word(ctx.R13 + 12u, 1184515738u);
                    ctx.R3 = ctx.R3 + ctx.R6;
                    ctx.R10 = ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R13 + 20u, 3659455006u);
                    // N != V means R5 < lower. Only then is the lower edge walked down, writing
                    // the packed value into each row it newly covers.
                    lhs = ctx.R5; rhs = ctx.R0; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        // R3 and R1 point at the current row's second halfword in 0x20270E8 and in
                        // 0x2026E60 respectively, and R12 keeps the address of the selector word.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 0, 3);
                        ctx.R1 = 0x2026E54u;
                        ctx.R12 = ctx.R1;
                        ctx.R3 = 0x20270E8u;
                        ctx.R3 = ctx.R3 + ctx.R9;
                        ctx.R1 = 0x2026E60u;
                        ctx.R1 = ctx.R1 + ctx.R9;
                        while (true) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            // Only rows 0..159 are written. Rows outside that range still advance
                            // the pointers, so the edge stays in step with R5.
                            lhs = ctx.R5; rhs = 0u; result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R5; rhs = 159u; result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R6 = ctx.R12;
                                    // The word at 0x2026E54 is read for every row, and it picks
                                    // the buffer with the same rule as at entry: nonzero writes
                                    // through R3 into 0x20270E8, and zero writes through R1 into
                                    // 0x2026E60.
                                    ctx.R0 = Loads.Word(ctx.R6, 3506950407u);
                                    ctx.Z = ctx.R0 == 0u;
                                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                    else {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                        AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R2);
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L14;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R2);
                                }
                            }
                            // R5 and R9 only increase and carry over into later passes, so each
                            // row on this side is visited once, in increasing order, up to lower −
                            // 1.
                            L14: ;
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                            ctx.R3 = ctx.R3 + 4u;
                            ctx.R1 = ctx.R1 + 4u;
                            ctx.R0 = 4u;
                            ctx.R9 = ctx.R9 + ctx.R0;
                            ctx.R5 = ctx.R5 + 1u;
                            ctx.R6 = Loads.Word(ctx.R13 + 20u, 3689339878u);
                            lhs = ctx.R5; rhs = ctx.R6; result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) { break; }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // When R4 > upper, the upper edge is walked up, from row R4 down to upper + 1,
                    // using the offset in R7 for both buffer pointers.
                    lhs = ctx.R4; rhs = ctx.R8; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 1, 2);
                        ctx.R6 = 0x2026E54u;
                        ctx.R0 = 0x20270E8u;
                        ctx.R3 = ctx.R7 + ctx.R0;
                        ctx.R0 = 0x2026E60u;
                        ctx.R1 = ctx.R7 + ctx.R0;
                        while (true) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            lhs = ctx.R4; rhs = 0u; result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R4; rhs = 159u; result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // This uses the same per-row selector test as the downward
                                    // walk; here R6 holds its address.
                                    ctx.R0 = Loads.Word(ctx.R6, 3507015944u);
                                    ctx.Z = ctx.R0 == 0u;
                                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                    else {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                        AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R2);
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L15;
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    AGBModern.Memory.Write16(ctx.R3, (ushort)ctx.R2);
                                }
                            }
                            // The pointers and R7 step back 4 bytes per row, and R4 loses 1. The
                            // loop stops once R4 reaches upper, and R4 and R7 keep their values
                            // for the next angle.
                            L15: ;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R3 = ctx.R3 - 4u;
                            ctx.R1 = ctx.R1 - 4u;
                            ctx.R7 = ctx.R7 - 4u;
                            ctx.R4 = ctx.R4 - 1u;
                            lhs = ctx.R4; rhs = ctx.R8; result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z || ctx.N != ctx.V) { break; }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Both the skip path and the full path arrive with the next angle in R10. It
                    // becomes R3, and the sweep stops once it is greater than 1023 (signed).
                    L16: ;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R3 = ctx.R10;
                    ctx.R0 = 1023u;
                    lhs = ctx.R3; rhs = ctx.R0; result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Shared exit for every handler and for the out-of-range mode. The steps run in
                // the reverse order of the entry pushes.
                L17: ;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the six local words, so R13 points at the R8 to R10 block again.
                ctx.R13 = ctx.R13 + 24u;
                blockAddress = ctx.R13;
                // The three words pushed from R5 to R7 are read into R3 to R5 and moved back into
                // R8 to R10, which restores the caller's values.
                ctx.R3 = AGBModern.Memory.Read32(blockAddress, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(blockAddress + 4u, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(blockAddress + 8u, 1184974497u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(blockAddress, 3);
                ctx.R13 = blockAddress + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                blockAddress = ctx.R13;
                // Restores R4 to R7 from the first pushed block.
                ctx.R4 = AGBModern.Memory.Read32(blockAddress, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(blockAddress + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(blockAddress + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(blockAddress + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(blockAddress, 4);
                ctx.R13 = blockAddress + 16u;
                blockAddress = ctx.R13;
                // The pushed R14 is popped into R0 rather than used directly, so R0 holds this
                // address when control leaves.
                ctx.R0 = AGBModern.Memory.Read32(blockAddress, 67044351u);
                ctx.R13 = blockAddress + 4u;
                jumpTarget = ctx.R0;
                // The jump is charged according to its target, with bit 0 telling
                // CPUTiming.JumpCycles whether the target is Thumb code.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // When the popped target matches the caller's R14 (with bit 0 masked), this is a
                // plain return and the C# method simply ends.
                if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                    // The unsigned subtraction turns the range test into a single compare: targets
                    // from 0x800583A up to 0x800583A + 2158 raise Recomp.JumpError, and lower
                    // addresses wrap to huge values and fail the test. The switch and resume
                    // addresses used above all lie inside this range.
                    if ((jumpTarget & 0xFFFFFFFEu) - 0x800583Au < 2158u) {
                        throw Recomp.JumpError("CopyWindowBgBuffer", 0x80060A2u, jumpTarget);
                    }
                    // Any other target is handed to Recomp.IndirectJump with the current register
                    // state.
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
