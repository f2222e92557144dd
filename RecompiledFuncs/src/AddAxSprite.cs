/*
 * Adds one entry to a bounded table of 8-byte records at 0x020262A8, indexed by the word counter
 * at 0x020266A8, while emulating the Thumb routine's registers, stack frame and cycle costs.
 * Nonzero R2 is first passed to RegisterSpriteParts_80052BC. Six source halfwords are then staged
 * in a stack buffer and repacked. They are optionally merged with the halfwords at R3, and tile,
 * x, y and palette-like fields are adjusted using the record at R1 and lookup tables indexed by a
 * buffer byte. Only when both coordinates pass their range checks is the record linked into a list
 * chosen by a clamped 0–255 key and the counter incremented.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void AddAxSprite(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped address against it to tell a normal return from any other jump.
            uint lr = ctx.R14 & ~1U;
            // Each block charges its instruction cost to Scheduler.Cycles, and pending events are
            // serviced once the count reaches Scheduler.NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13 = ctx.R13; /* save r13 since it's being used as the "base" address */
            // Pushes R4–R7 and the return address as one five-word block; the epilogue pops them
            // back in the same order.
            Memory.Write32(r13 - 0x14, ctx.R4);
            Memory.Write32(r13 - 0x10, ctx.R5);
            Memory.Write32(r13 - 0xC, ctx.R6);
            Memory.Write32(r13 - 0x8, ctx.R7);
            Memory.Write32(r13 - 0x4, ctx.R14); /* store return address */
            // Lowers Scheduler.Cycles by the amount CPUTiming.SequentialSaving gives for a
            // five-word run of sequential stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13 - 0x14, 5);
            ctx.R13 = r13 - 0x14;
            // R8 and R9 can only be saved by going through low registers, so they are copied to
            // R6/R7 and pushed below the first frame; R8/R9 are restored from this pair at the
            // end.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            r13 = ctx.R13; /* save r13 since it's being used as the "base" address */
            Memory.Write32(r13 - 0x8, ctx.R6);
            Memory.Write32(r13 - 0x4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13 - 0x8, 2);
            ctx.R13 = r13 - 0x8;
            // Reserves a 12-byte scratch buffer at R13, filled with six halfwords below.
            ctx.R13 -= 0xC;
            // Arguments are moved aside: R5 is the source of six halfwords, R8 a record read at
            // offsets 0, 2, 0x14, 0x16 and 0x1E, R0 takes the third argument for the call, and R6
            // an optional table of six halfwords where zero means none.
            ctx.R5 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R2;
            ctx.R6 = ctx.R3;
            {
                // Flags for a compare of the third argument with zero; the call is made only when
                // it is nonzero.
                uint Rd = ctx.R0;
                uint Rs = 0;
                uint result = Rd - Rs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = Rd >= Rs;
                ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Sets the return address 0x08004EC3 with the Thumb bit set before calling the
                // helper.
                ctx.R14 = 134237891; /* 0x08004EC3 */
                Funcs.RegisterSpriteParts_80052BC(ctx);
                // If the call left the recompiler unwinding, execution resumes here only when
                // TryResumeAt accepts the post-call address; otherwise this method returns at once
                // without restoring registers.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134237890))
                    return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33711784; /* 0x020266A8 */
            // R7 holds the current entry count, and R12 keeps the counter's address because R0 is
            // reused before the count is reloaded and incremented.
            ctx.R7 = Loads.Word(ctx.R0, 796864383u);
            ctx.R12 = ctx.R0;
            {
                uint Rd = ctx.R7;
                uint Rs = 0x7F;
                uint result = Rd - Rs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = Rd >= Rs;
                ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
            }
            // Signed "count <= 0x7F": counts 0 to 127 proceed, so at most 128 entries are added; a
            // count of 128 or any negative-as-signed value skips straight to the epilogue.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 11 + CPUTiming.ROMFetch(16, 7, 8, 9, 5);
                // Buffer layout: halfwords 0, 1 and 4 are copied unchanged, halfword 2 has bits
                // 8–9 cleared, and halfword 3 has bits 9–11 cleared.
                ctx.R2 = ctx.R13;
                ctx.R0 = Loads.Halfword(ctx.R5, 2288552040u);
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R5 + 2, 2293008556u);
                Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                ctx.R4 = Loads.Halfword(ctx.R5 + 4, 1075855392u);
                ctx.R0 = 0xFCFF; /* 64767 */
                ctx.R0 &= ctx.R4;
                Memory.Write16(ctx.R2 + 4, (ushort)ctx.R0);
                ctx.R3 = Loads.Halfword(ctx.R5 + 6, 1075331096u);
                ctx.R0 = 0xF1FF; /* 61951 */
                ctx.R0 &= ctx.R3;
                Memory.Write16(ctx.R2 + 6, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R5 + 8, 568336864u);
                Memory.Write16(ctx.R2 + 8, (ushort)ctx.R0);
                ctx.R1 = 0xE0; /* 224 */
                // 0xE0 << 4 is 0xE00, so R1 takes bits 9–11 of the fourth halfword as 0–7. For
                // example, h3 = 0x0600 and h2 = 0x0123 give 3 | (0x123 << 4) = 0x1233 in the sixth
                // buffer halfword.
                ctx.R1 <<= 4;
                ctx.R1 &= ctx.R3;
                ctx.R1 >>= 9;
                ctx.R0 = 0x3FF; /* 1023 */
                ctx.R0 &= ctx.R4;
                ctx.R0 <<= 4;
                ctx.R1 |= ctx.R0;
                Memory.Write16(ctx.R2 + 10, (ushort)ctx.R1);
                ctx.R1 = ctx.R7 << 3;
                // The destination slot is 0x020262A8 + count * 8; for example, count 3 gives
                // 0x020262C0.
                ctx.R0 = 33710760; /* 0x020262A8 */
                ctx.R3 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R8;
                ctx.R2 = 0x16; /* 22 */
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 2025879744u);
                ctx.R0 = ctx.R13;
                // Sign-extends the high byte of the second buffer halfword. For example, byte 0xFE
                // is -2, and with 5 at record offset 0x16 the key in R7 becomes 3.
                ctx.R0 = Memory.Read8(ctx.R0 + 3, 369104384u);
                ctx.R0 <<= 24;
                ctx.R0 = (uint)((int)ctx.R0 >> 24);
                ctx.R7 = ctx.R1 + ctx.R0;
                {
                    uint Rd = ctx.R7;
                    uint Rs = 0;
                    uint result = Rd - Rs;
                    ctx.N = (int)result < 0;
                    ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                }
                // N == V here means the key is non-negative; a negative key is clamped to 0.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint Rd = ctx.R7;
                    uint Rs = 0xFF;
                    uint result = Rd - Rs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                }
                // Keys up to 0xFF are kept and anything larger becomes 0xFF, so R7 always ends in
                // 0..255 for the list index used later.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 0xFF;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint Rd = ctx.R6;
                    ctx.Z = Rd == 0;
                }
                // With a table in R6, slot halfwords 0–2 become (buffer halfword & table[i]) |
                // table[i + 3] for i = 0..2, and slot halfword 3 is a plain copy of the last
                // buffer halfword.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 10 + CPUTiming.ROMFetch(2, 3, 9, 4, 7);
                    ctx.R4 = ctx.R13 + 4;
                    ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                    ctx.R0 = Loads.Halfword(ctx.R6, 2297530609u);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = Loads.Halfword(ctx.R6 + 6, 2149089304u);
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                    ctx.R0 = Loads.Halfword(ctx.R6 + 2, 2301724977u);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = Loads.Halfword(ctx.R6 + 8, 2153283672u);
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R2 = ctx.R3 + 4;
                    ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                    ctx.R0 = Loads.Halfword(ctx.R6 + 4, 2305919345u);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = Loads.Halfword(ctx.R6 + 0xA, 2148565008u);
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R0 = Loads.Halfword(ctx.R4, 1181238888u);
                    Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                } else {
                    // Without a table, buffer bytes 4–11 are copied unchanged into the 8-byte
                    // slot; buffer halfwords 0 and 1 never reach the slot.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 4, 4, 4);
                    ctx.R2 = ctx.R13 + 4;
                    ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R1 = ctx.R3 + 4;
                    ctx.R0 = Loads.Halfword(ctx.R2, 839004674u);
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R0 = Loads.Halfword(ctx.R2, 3760381986u);
                    Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R13;
                // The low byte of the second buffer halfword selects entries in two halfword
                // tables; zero means no lookup.
                ctx.R0 = Memory.Read8(ctx.R0 + 2, 3490762768u);
                {
                    uint Rd = ctx.R0;
                    ctx.Z = Rd == 0;
                }
                // Stands in for a branch: it is set when the table at 0x02025672 yields a nonzero
                // value, so the fallback computation below is skipped.
                bool tileFromTable = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    ctx.R1 = 33707634; /* 0x02025672 */
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0 + 2, 406919233u);
                    ctx.R0 <<= 1;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.R4 = 0;
                    // Reads entry 2 * byte of the table; only a nonzero entry is used, masked to
                    // 10 bits.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3490172935u);
                    {
                        uint Rd = ctx.R0;
                        ctx.Z = Rd == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R0 = 0x3FF; /* 1023 */
                        ctx.R1 &= ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        tileFromTable = true;
                    }
                }
                // Fallback: adds the signed halfword at record offset 0x14 to the slot's low 10
                // bits and wraps within 0x3FF, so 0x3F0 + 0x20 gives 0x010.
                if (!tileFromTable) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    ctx.R1 = Loads.Halfword(ctx.R3 + 4, 1074872337u);
                    ctx.R2 = 0x3FF; /* 1023 */
                    ctx.R1 &= ctx.R2;
                    ctx.R6 = ctx.R8;
                    ctx.R4 = 0x14; /* 20 */
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 1074872337u);
                    ctx.R1 += ctx.R0;
                    ctx.R1 &= ctx.R2;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(13, 3, 4, 2, 3);
                // 0xFC << 8 is 0xFC00, so only bits 0–9 of slot halfword 2 are replaced with R1.
                ctx.R2 = Loads.Halfword(ctx.R3 + 4, 33554944u);
                ctx.R0 = 0xFC; /* 252 */
                ctx.R0 <<= 8;
                ctx.R0 &= ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
                ctx.R4 = Loads.Halfword(ctx.R3 + 2, 472521770u);
                ctx.R5 = 0x1FF; /* 511 */
                ctx.R2 = ctx.R5;
                ctx.R2 &= ctx.R4;
                // Adding 0xFFFFFF00 subtracts 256. For example, a 9-bit field of 0x120 (288)
                // becomes 32, and with 10 at record offset 0 the x value in R2 is 42.
                ctx.R6 = 0xFFFFFF00U;
                ctx.R1 = ctx.R2 + ctx.R6;
                ctx.R2 = ctx.R8;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 541073472u);
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R0 = 64;
                ctx.R0 = 0 - ctx.R0;
                ctx.R9 = ctx.R0;
                {
                    uint Rd = ctx.R2;
                    uint Rs = ctx.R9;
                    uint result = Rd - Rs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = Rd >= Rs;
                    ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                }
                // Signed x below -64 rejects the entry; the slot has already been written, but the
                // counter is not advanced, so the next call overwrites the same slot.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint Rd = ctx.R2;
                        uint Rs = 0xEF;
                        uint result = Rd - Rs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = Rd >= Rs;
                        ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                    }
                    // Only x in -64..239 continues; x is stored back as 9 bits, so -10 becomes
                    // 0x1F6, and the top seven bits of the halfword are kept.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(12, 3, 4, 1, 3);
                        ctx.R2 = ctx.R2 & ctx.R5;
                        ctx.R0 = 0xFE; /* 254 */
                        ctx.R0 <<= 8;
                        ctx.R0 &= ctx.R4;
                        ctx.R0 |= ctx.R2;
                        Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                        ctx.R0 = Loads.Halfword(ctx.R3 + 6, 1227311399u);
                        // Shifting left 16 then right 20 takes bits 4–15 of slot halfword 3. For
                        // example, 0x2350 gives 0x235 (565), and subtracting 0x200 leaves 53
                        // before the record's offset 2 value is added.
                        ctx.R4 = ctx.R0 << 16;
                        ctx.R1 = 0xFFF; /* 4095 */
                        ctx.R5 = ctx.R1;
                        ctx.R2 = ctx.R4 >> 20;
                        ctx.R6 = 0xfffffe00U;
                        ctx.R1 = ctx.R2 + ctx.R6;
                        ctx.R2 = ctx.R8;
                        ctx.R6 = 2;
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 1162495306u);
                        ctx.R2 = ctx.R1 + ctx.R0;
                        {
                            uint Rd = ctx.R2;
                            uint Rs = ctx.R9;
                            uint result = Rd - Rs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = Rd >= Rs;
                            ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                        }
                        // The y value must lie in -64..159 (0x9F); otherwise the entry is rejected
                        // the same way as for x.
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint Rd = ctx.R2;
                                uint Rs = 0x9F;
                                uint result = Rd - Rs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = Rd >= Rs;
                                ctx.V = ((Rd ^ Rs) & (Rd ^ result)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 2, 0, 1);
                                ctx.R0 = 0xFF; /* 255 */
                                ctx.R2 = ctx.R2 & ctx.R0;
                                // Replaces only the low byte of slot halfword 0 with y, keeping
                                // the upper byte.
                                ctx.R1 = Loads.Halfword(ctx.R3, 33554944u);
                                ctx.R0 = 0xFF; /* 255 */
                                ctx.R0 <<= 8;
                                ctx.R0 &= ctx.R1;
                                ctx.R0 |= ctx.R2;
                                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                                // R4 still holds slot halfword 3 shifted left 16, so shifting
                                // right 17 and masking with 1 isolates its bit 1.
                                ctx.R0 = ctx.R4 >> 17;
                                ctx.R1 = 0x1;
                                ctx.R0 &= ctx.R1;
                                {
                                    uint Rd = ctx.R0;
                                    ctx.Z = Rd == 0;
                                }
                                // When that bit is clear, the low nibble of record byte 0x1E goes
                                // into bits 12–15 of slot halfword 2; bits 0–11 are kept via the
                                // 0xFFF mask in R5.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                    ctx.R0 = ctx.R8;
                                    ctx.R1 = Memory.Read8(ctx.R0 + 0x1E, 1073823745u);
                                    ctx.R0 = 0xF;
                                    ctx.R1 &= ctx.R0;
                                    ctx.R1 <<= 12;
                                    ctx.R0 = Loads.Halfword(ctx.R3 + 4, 1124614920u);
                                    ctx.R0 &= ctx.R5;
                                    ctx.R0 |= ctx.R1;
                                    Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = ctx.R13;
                                ctx.R0 = Memory.Read8(ctx.R0 + 2, 3490566157u);
                                {
                                    uint Rd = ctx.R0;
                                    ctx.Z = Rd == 0;
                                }
                                // A nonzero buffer byte then overrides bits 12–15 again from the
                                // table at 0x02025682, so this lookup wins over the record byte.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 0, 4);
                                    ctx.R1 = 33707650; /* 0x02025682 */
                                    ctx.R0 = ctx.R13;
                                    ctx.R0 = Memory.Read8(ctx.R0 + 2, 406853696u);
                                    ctx.R0 <<= 1;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1073823745u);
                                    ctx.R0 = 0xF;
                                    ctx.R1 &= ctx.R0;
                                    ctx.R1 <<= 12;
                                    ctx.R0 = Loads.Halfword(ctx.R3 + 4, 1124614920u);
                                    ctx.R0 &= ctx.R5;
                                    ctx.R0 |= ctx.R1;
                                    Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
                                }
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 2, 4);
                                ctx.R0 = 33709736; /* 0x02025EA8 */
                                ctx.R4 = ctx.R12;
                                // The counter is reloaded through R12 because R3 and R4 were
                                // reused. The node for this entry is 0x02025EA8 + count * 8,
                                // matching the slot index.
                                ctx.R3 = Loads.Word(ctx.R4, 403838994u);
                                ctx.R2 = ctx.R3 << 3;
                                ctx.R2 = ctx.R2 + ctx.R0;
                                ctx.R1 = 33707680; /* 0x020256A0 */
                                // List heads are 8 bytes apart from 0x020256A0, indexed by the
                                // clamped key; for example, key 4 uses 0x020256C0.
                                ctx.R0 = ctx.R7 << 3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R1 = Loads.Word(ctx.R0, 1610768386u);
                                // Pushes the node on the front of its list: the node's first word
                                // takes the old head, then the head points at the node, so later
                                // entries with the same key come first.
                                Memory.Write32(ctx.R2, ctx.R1);
                                Memory.Write32(ctx.R0, ctx.R2);
                                {
                                    uint Rd = ctx.R3;
                                    uint Rs = 0x1;
                                    uint result = Rd + Rs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.C = result < Rd;
                                    ctx.V = ((Rd ^ result) & (Rs ^ result)) >> 31 != 0;
                                    ctx.R3 = result;
                                }
                                // Storing the incremented count makes the next call fill the
                                // following slot and node.
                                Memory.Write32(ctx.R4, ctx.R3);
                            }
                        }
                    }
                }
            } else {
                // A full table costs only the branch cycles; nothing is written and the counter is
                // unchanged.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Releases the 12-byte buffer so that R13 points at the saved R8/R9 pair.
            ctx.R13 = ctx.R13 + 0xC;
            {
                uint spAddr = ctx.R13;
                ctx.R3 = Memory.Read32(spAddr, 1184974497u);
                ctx.R4 = Memory.Read32(spAddr + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr, 2);
                ctx.R13 = spAddr + 0x8;
                // Restores R8 and R9 from the values pushed through R6/R7 in the prologue.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                spAddr = ctx.R13;
                // Restores R4–R7 from the first push, which leaves R13 at the saved return
                // address.
                ctx.R4 = Memory.Read32(spAddr, 1191200512u);
                ctx.R5 = Memory.Read32(spAddr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(spAddr + 8, 1191200512u);
                ctx.R7 = Memory.Read32(spAddr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr, 4);
                ctx.R13 = spAddr + 0x10;
                spAddr = ctx.R13;
                // The return address is popped into R0, so R0 does not keep any value computed
                // above.
                ctx.R0 = Memory.Read32(spAddr, 67044351u);
                ctx.R13 = spAddr + 4;
                var popAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(popAddr, (popAddr & 1) != 0); /* deferred jump */
                // A popped address equal to the entry return address ends the method as a normal
                // return. Any other address that falls inside this routine's code range raises a
                // jump error, and every remaining target is handed to Recomp.IndirectJump.
                if ((popAddr & ~1U) != lr) {
                    if ((popAddr & ~1U) - 0x08004EAAU < 0x206U) /* address is between 0x08004EAA and 0x080050B0 (exclusive) */
                        throw Recomp.JumpError("AddAxSprite", 0x0800508E, popAddr);
                    Recomp.IndirectJump(ctx, popAddr);
                }
            }
        }
    }
}
