/*
 * Builds small 8-byte attribute blocks on the emulated stack, passes each to AddSprite, and then
 * may call ChangeDungeonCameraPos. If the byte at 0x202F22C is nonzero, four blocks are built from
 * the 8-byte table at 0x8106AC8. If it is zero, and the byte at base+50 is nonzero and the index
 * byte at base+51 is at most 7, one or three blocks are built from a single 12-byte entry of the
 * table at 0x8106AE8, each step moved by that entry's offsets. Positions come from signed table
 * coordinates scaled by 10 plus a 0–7 factor derived from the halfword at 33747502. CPU state
 * lives in ctx, memory goes through Memory and Loads, and cycles accumulate in Scheduler.Cycles.
 * Every call is followed by an IsUnwinding check, and the prologue pushes and epilogue pops mirror
 * each other exactly.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The frame uses these offsets: sp+0 and sp+8 hold the two 8-byte blocks, sp+16 the
        /// incoming R0, sp+20 the base pointer, sp+24 the four-pass counter, sp+28 the index byte,
        /// sp+32 the running x value, and sp+36 the index times 2.
        /// </summary>
        public static void TryCreateModeArrows(RecompContext ctx) {
            // This is the caller's R14 with bit 0 cleared. At the end it is compared with the
            // popped target. A match means a plain return; anything else is dispatched through
            // IndirectJump or rejected.
            uint returnAddress = (ctx.R14) & ~1u;
            // Each block's cycle cost is charged before its work runs. The NextEvent check that
            // follows lets pending scheduler events run at block entry, so long loops cannot
            // overrun an event.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 7, 4, 5, 0 );
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Five words are written from sp-20 upward, with R4 at the lowest address and R14 at
            // sp-4. sp only moves after all writes. SequentialSaving gives back cycles for the
            // consecutive accesses.
            uint lowSp = ctx.R13;
            uint lowPushAddr = (lowSp - 20);
            Memory.Write32(lowPushAddr, ctx.R4);
            Memory.Write32(lowPushAddr + 4, ctx.R5);
            Memory.Write32(lowPushAddr + 8, ctx.R6);
            Memory.Write32(lowPushAddr + 12, ctx.R7);
            Memory.Write32(lowPushAddr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPushAddr, 5);
            ctx.R13 = lowSp - 20;
            // R8–R10 are copied into R5–R7, whose own values are already saved, and pushed as
            // three more words. The epilogue pops them through R3–R5 and moves them back in the
            // same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highSp = ctx.R13;
            uint highPushAddr = highSp - 12;
            Memory.Write32(highPushAddr, ctx.R5);
            Memory.Write32(highPushAddr + 0x4, ctx.R6);
            Memory.Write32(highPushAddr + 0x8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddr, 3);
            ctx.R13 = highSp - 12;
            // This reserves the 40-byte local frame. Together with the 32 pushed bytes, the
            // epilogue must add back 72 bytes in total.
            ctx.R13 = ctx.R13 - 40;
            // The incoming R0 is kept here because R0 is reused at once. It is read back only in
            // the camera step, where R0 plus 4 becomes the first argument.
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 403183624);
            ctx.R0 = 98792;
            ctx.R0 = ctx.R1 + ctx.R0;
            Memory.Write32(ctx.R13 + 20, ctx.R0);
            // A nonzero byte here selects the fixed four-sprite path. Zero selects the indexed
            // path below.
            ctx.R0 = 0x202F22C;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648);
            uint fixedArrowsFlag = ctx.R0;
            ctx.Z = (fixedArrowsFlag == 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1 );
                // The counter at sp+24 starts at 0. R7 points at the block at sp+0, and R10 =
                // 0xFFFF0000 keeps the upper halfword of the word at sp when its lower halfword is
                // rewritten.
                ctx.R1 = 0;
                Memory.Write32(ctx.R13 + 24, ctx.R1);
                ctx.R7 = ctx.R13;
                ctx.R2 = 4294901760;
                ctx.R10 = ctx.R2;
                do {
                    Scheduler.Cycles += 23 + CPUTiming.ROMFetch(53, 19, 16, 19, 4 );
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = Loads.Halfword(ctx.R7, 471407641);
                    ctx.R3 = 65279;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R13, 1075855392);
                    ctx.R4 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = Loads.Halfword(ctx.R7, 1073889282);
                    ctx.R2 = ctx.R10;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    ctx.R2 = ctx.R2 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = Loads.Halfword(ctx.R7, 472456233);
                    ctx.R5 = 65023;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R2 = Loads.Halfword(ctx.R7, 1073823745);
                    ctx.R1 = ctx.R10;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R2 = Loads.Halfword(ctx.R7, 1074806800);
                    ctx.R0 = 62463;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R3 = ctx.R10;
                    ctx.R3 = ctx.R3 & ctx.R1;
                    ctx.R3 = ctx.R3 | ctx.R0;
                    Memory.Write32(ctx.R13, ctx.R3);
                    ctx.R1 = Loads.Halfword(ctx.R7, 12583104);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R6 = 0;
                    ctx.R0 = ctx.R0 | ctx.R6;
                    ctx.R2 = ctx.R10;
                    ctx.R2 = ctx.R2 & ctx.R3;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = Loads.Halfword(ctx.R7, 471407641);
                    ctx.R3 = 61439;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = Loads.Halfword(ctx.R7, 1073889282);
                    ctx.R2 = ctx.R10;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    ctx.R2 = ctx.R2 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = Loads.Halfword(ctx.R7, 471931937);
                    ctx.R4 = 57343;
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = Loads.Halfword(ctx.R7, 1073889282);
                    ctx.R2 = ctx.R10;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    ctx.R2 = ctx.R2 | ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R2);
                    // 16383 is 0x3FFF, so this clears bits 14–15 of the halfword at sp.
                    ctx.R1 = Loads.Halfword(ctx.R7, 1074282504);
                    ctx.R0 = 16383;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R10;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R2 = Loads.Halfword(ctx.R7, 1074282504);
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Memory.Write32(ctx.R13, ctx.R0);
                    // The entry address is 0x8106AC8 + counter*8, for 8-byte entries. Example:
                    // counter 2 gives 0x8106AD8. R12 keeps this entry address for the coordinate
                    // reads.
                    ctx.R1 = 0x8106AC8;
                    ctx.R5 = Loads.Word(ctx.R13 + 24, 406853696);
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R12 = ctx.R0;
                    // For any nonzero byte b, b | -b has bit 31 set. The arithmetic shift right by
                    // 31 then gives 0xFFFFFFFF, or 0 when b is 0, and the AND with 8 turns that
                    // into 8 or 0.
                    ctx.R1 = Memory.Read8(ctx.R0 + 4, 1124614920);
                    ctx.R0 = 0 - ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = (uint)((int)ctx.R0 >> 31);
                    ctx.R0 = 8;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R6 = ctx.R12;
                    ctx.R0 = Memory.Read8(ctx.R6 + 5, 3489714176);
                    uint fixedEntryFlag = ctx.R0;
                    ctx.Z = (fixedEntryFlag == 0);
                    // A nonzero byte at entry+5 adds 16, so R1 is 0, 8, 16 or 24 before it is
                    // masked.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                        ctx.R1 = ctx.R1 + 16;
                    }
                    Scheduler.Cycles += 16 + CPUTiming.ROMFetch(61, 14, 18, 5, 13 );
                    // R1 & 31 is shifted into bits 9–13 of the halfword at sp+2. 49663 (0xC1FF)
                    // clears those bits first, and 16383 clears bits 14–15. Example: R1 = 24 gives
                    // 0x3000.
                    ctx.R0 = 31;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 << 9;
                    ctx.R3 = Loads.Halfword(ctx.R7 + 2, 470817808);
                    ctx.R2 = 49663;
                    ctx.R0 = ctx.R2;
                    ctx.R3 = ctx.R3 & ctx.R0;
                    ctx.R3 = ctx.R3 | ctx.R1;
                    ctx.R4 = 16383;
                    ctx.R3 = ctx.R3 & ctx.R4;
                    Memory.Write16(ctx.R7 + 2, (ushort)ctx.R3);
                    // The masks here give the halfword at sp+4 a fixed result of 0x0A13 whatever
                    // it held: AND 0xFC00, OR 0x213, AND 0xF3FF, OR 0x800, then AND 0x0FFF. R9
                    // keeps 4095 as the mask for y later.
                    ctx.R2 = 531;
                    ctx.R0 = Loads.Halfword(ctx.R7 + 4, 36504109);
                    ctx.R5 = 252;
                    ctx.R5 = ctx.R5 << 8;
                    ctx.R1 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    ctx.R6 = 0;
                    ctx.R0 = ctx.R0 | ctx.R6;
                    ctx.R1 = 128;
                    ctx.R1 = ctx.R1 << 4;
                    ctx.R2 = 62463;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R6;
                    ctx.R4 = 4095;
                    ctx.R9 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    Memory.Write16(ctx.R7 + 4, (ushort)ctx.R0);
                    ctx.R4 = Loads.Halfword(ctx.R7 + 6, 472390696);
                    ctx.R5 = 65534;
                    ctx.R0 = ctx.R5;
                    ctx.R4 = ctx.R4 & ctx.R0;
                    ctx.R6 = 65533;
                    ctx.R0 = ctx.R6;
                    ctx.R4 = ctx.R4 & ctx.R0;
                    Memory.Write16(ctx.R7 + 6, (ushort)ctx.R4);
                    ctx.R0 = ctx.R12;
                    ctx.R1 = 0;
                    // R5 is the signed x coordinate at entry+0. R2 = x*10, computed as (x*4 +
                    // x)*2.
                    ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 424810834);
                    ctx.R2 = ctx.R5 << 2;
                    ctx.R2 = ctx.R2 + ctx.R5;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R6 = 33747502;
                    ctx.R8 = ctx.R6;
                    ctx.R1 = 0;
                    // The signed halfword at 33747502 is halved with rounding toward zero, because
                    // the sign bit is added before the arithmetic shift. It is then ANDed with 7,
                    // giving a factor from 0 to 7. Example: 5 gives 2, while -5 gives -2 and then
                    // 6.
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 406853696);
                    ctx.R1 = ctx.R0 >> 31;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = (uint)((int)ctx.R0 >> 1);
                    ctx.R6 = 7;
                    ctx.R0 = ctx.R0 & ctx.R6;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    uint xProduct = ctx.R5 * ctx.R0;
                    ctx.R0 = xProduct;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + 116;
                    ctx.R1 = 511;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R2 = 254;
                    ctx.R2 = ctx.R2 << 8;
                    ctx.R1 = ctx.R2;
                    ctx.R3 = ctx.R3 & ctx.R1;
                    ctx.R3 = ctx.R3 | ctx.R0;
                    Memory.Write16(ctx.R7 + 2, (ushort)ctx.R3);
                    ctx.R5 = ctx.R12;
                    ctx.R0 = 2;
                    // y follows the same steps from entry+2, adding 82 instead of 116. It is
                    // masked with R9 (4095) and shifted into bits 4–15 of sp+6, with bits 0–3
                    // taken from R4. Example: y = 1 with factor 2 gives 94, which becomes 0x5E0.
                    ctx.R3 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 416422098);
                    ctx.R2 = ctx.R3 << 2;
                    ctx.R2 = ctx.R2 + ctx.R3;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = ctx.R8;
                    ctx.R5 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 406853696);
                    ctx.R1 = ctx.R0 >> 31;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = (uint)((int)ctx.R0 >> 1);
                    ctx.R0 = ctx.R0 & ctx.R6;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    uint yProduct = ctx.R3 * ctx.R0;
                    ctx.R0 = yProduct;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + 82;
                    ctx.R6 = ctx.R9;
                    ctx.R0 = ctx.R0 & ctx.R6;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = 15;
                    ctx.R4 = ctx.R4 & ctx.R1;
                    ctx.R4 = ctx.R4 | ctx.R0;
                    Memory.Write16(ctx.R7 + 6, (ushort)ctx.R4);
                    ctx.R0 = ctx.R13;
                    uint addLeft = ctx.R1;
                    uint addRight = 241;
                    uint addSum = (addLeft + addRight);
                    ctx.C = (addSum < addLeft);
                    ctx.V = ((int)((addLeft ^ addSum) & (addRight ^ addSum)) < 0);
                    ctx.R1 = addSum;
                    ctx.R2 = 0;
                    uint zeroValue = 0;
                    ctx.N = ((int)zeroValue < 0);
                    ctx.Z = (zeroValue == 0);
                    ctx.R3 = zeroValue;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    // R14 is the resume address with bit 0 set. If the call left an unwind pending
                    // and TryResumeAt for that address with bit 0 cleared fails, this method
                    // returns at once, without running the stack restore below.
                    ctx.R14 = 134603887;
                    AddSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134603886)) {return;}
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1 );
                    // The counter is reloaded from sp+24, incremented and stored. The loop ends
                    // only when the counter is greater than 3 by signed compare (Z clear and N
                    // equal to V), so entries 0 to 3 produce exactly four AddSprite calls.
                    ctx.R2 = Loads.Word(ctx.R13 + 24, 2449904134);
                    ctx.R2 = ctx.R2 + 1;
                    Memory.Write32(ctx.R13 + 24, ctx.R2);
                    uint counter = ctx.R2;
                    uint limit = 3;
                    uint difference = (counter - limit);
                    ctx.N = ((int)difference < 0);
                    ctx.Z = (difference == 0);
                    ctx.V = ((int)((counter ^ limit) & (counter ^ difference)) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2 );
                ctx.R3 = 98842;
                ctx.R0 = ctx.R1 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0, 3506491648);
                uint enabledFlag = ctx.R0;
                ctx.Z = (enabledFlag == 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2 );
                    // The byte at base+51 is saved at sp+28 as the entry index. The path continues
                    // only when the index is at most 7 by unsigned compare (C clear or Z set), so
                    // values from 8 to 255 skip to the camera check.
                    ctx.R4 = 98843;
                    ctx.R0 = ctx.R1 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 671557639);
                    Memory.Write32(ctx.R13 + 28, ctx.R0);
                    uint entryIndex = ctx.R0;
                    uint maxEntry = 7;
                    uint entryDifference = (entryIndex - maxEntry);
                    ctx.Z = (entryDifference == 0);
                    ctx.C = (entryIndex >= maxEntry);
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1 );
                        // R7 becomes the sprite count. It is 1 unless both the byte at 0x202F231
                        // and the byte at 0x202F230 are nonzero, in which case it is 3.
                        ctx.R0 = 0x202F231;
                        ctx.R0 = Memory.Read8(ctx.R0, 671098880);
                        ctx.R7 = 1;
                        uint firstOption = ctx.R0;
                        ctx.Z = (firstOption == 0);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        }
                        else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1 );
                            ctx.R0 = 0x202F230;
                            ctx.R0 = Memory.Read8(ctx.R0, 3489714176);
                            uint secondOption = ctx.R0;
                            ctx.Z = (secondOption == 0);
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                                ctx.R7 = 3;
                            }
                        }
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(19, 4, 10, 0, 8 );
                        // The entry address is 0x8106AE8 + index*12, computed as ((i*2) + i)*4.
                        // Example: i = 2 gives 0x8106B00. i*2 is saved at sp+36 so the loop can
                        // rebuild the same address.
                        ctx.R5 = 0x8106AE8;
                        ctx.R12 = ctx.R5;
                        ctx.R6 = Loads.Word(ctx.R13 + 28, 430643627);
                        ctx.R5 = ctx.R6 << 1;
                        ctx.R3 = ctx.R5 + ctx.R6;
                        ctx.R3 = ctx.R3 << 2;
                        ctx.R3 = ctx.R3 + ctx.R12;
                        ctx.R0 = 0;
                        // The starting x uses the same formula as the first path, x*factor + x*10
                        // + 116. It is stored unmasked at sp+32 and only reduced to 9 bits when
                        // written into a block.
                        ctx.R4 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 420026633);
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R1 = ctx.R1 + ctx.R4;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = 33747502;
                        ctx.R6 = 0;
                        ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 403838994);
                        ctx.R0 = ctx.R2 >> 31;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R2 = (uint)((int)ctx.R2 >> 1);
                        ctx.R0 = 7;
                        ctx.R2 = ctx.R2 & ctx.R0;
                        ctx.R0 = ctx.R4;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        uint xProduct = ctx.R2 * ctx.R0;
                        ctx.R0 = xProduct;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 + 116;
                        Memory.Write32(ctx.R13 + 32, ctx.R0);
                        ctx.R1 = 2;
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 403249161);
                        ctx.R1 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 << 1;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        uint yProduct = ctx.R2 * ctx.R0;
                        ctx.R0 = yProduct;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 + 82;
                        ctx.R10 = ctx.R0;
                        Memory.Write32(ctx.R13 + 36, ctx.R5);
                        uint arrowCount = ctx.R7;
                        ctx.Z = (arrowCount == 0);
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1 );
                            // R6 points at the second block at sp+8, R8 = 0xFFFF0000 is the
                            // halfword-keep mask, and R9 counts the sprites still to add.
                            ctx.R6 = ctx.R13 + 8;
                            ctx.R2 = 4294901760;
                            ctx.R8 = ctx.R2;
                            ctx.R9 = ctx.R7;
                            do {
                                Scheduler.Cycles += 24 + CPUTiming.ROMFetch(51, 19, 17, 19, 5 );
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R0 = Loads.Halfword(ctx.R6, 471407641);
                                ctx.R3 = 65279;
                                ctx.R1 = ctx.R3;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = Loads.Word(ctx.R13 + 8, 1075855392);
                                ctx.R4 = ctx.R8;
                                ctx.R0 = ctx.R0 & ctx.R4;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R0);
                                ctx.R1 = Loads.Halfword(ctx.R6, 1073889282);
                                ctx.R2 = ctx.R8;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                ctx.R2 = ctx.R2 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                ctx.R0 = Loads.Halfword(ctx.R6, 472456233);
                                ctx.R5 = 65023;
                                ctx.R1 = ctx.R5;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = ctx.R8;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R0);
                                ctx.R2 = Loads.Halfword(ctx.R6, 1073823745);
                                ctx.R1 = ctx.R8;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R1 = ctx.R1 | ctx.R2;
                                Memory.Write32(ctx.R13 + 8, ctx.R1);
                                ctx.R2 = Loads.Halfword(ctx.R6, 1074806800);
                                ctx.R0 = 62463;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.R3 = ctx.R8;
                                ctx.R3 = ctx.R3 & ctx.R1;
                                ctx.R3 = ctx.R3 | ctx.R0;
                                Memory.Write32(ctx.R13 + 8, ctx.R3);
                                ctx.R1 = Loads.Halfword(ctx.R6, 12583104);
                                ctx.R0 = 128;
                                ctx.R0 = ctx.R0 << 3;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R1 = 0;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R2 = ctx.R8;
                                ctx.R2 = ctx.R2 & ctx.R3;
                                ctx.R2 = ctx.R2 | ctx.R0;
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                ctx.R0 = Loads.Halfword(ctx.R6, 471407641);
                                ctx.R3 = 61439;
                                ctx.R1 = ctx.R3;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = ctx.R8;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R0);
                                ctx.R1 = Loads.Halfword(ctx.R6, 1073889282);
                                ctx.R2 = ctx.R8;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                ctx.R2 = ctx.R2 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                ctx.R0 = Loads.Halfword(ctx.R6, 471931937);
                                ctx.R4 = 57343;
                                ctx.R1 = ctx.R4;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = ctx.R8;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R0);
                                ctx.R1 = Loads.Halfword(ctx.R6, 1073889282);
                                ctx.R2 = ctx.R8;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                ctx.R2 = ctx.R2 | ctx.R1;
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                ctx.R1 = Loads.Halfword(ctx.R6, 1074282504);
                                ctx.R0 = 16383;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R1 = ctx.R8;
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R1 = ctx.R1 | ctx.R0;
                                Memory.Write32(ctx.R13 + 8, ctx.R1);
                                ctx.R2 = Loads.Halfword(ctx.R6, 1074282504);
                                ctx.R0 = ctx.R8;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R2;
                                Memory.Write32(ctx.R13 + 8, ctx.R0);
                                ctx.R5 = Loads.Word(ctx.R13 + 36, 409475176);
                                ctx.R1 = Loads.Word(ctx.R13 + 28, 8519810);
                                ctx.R0 = ctx.R5 + ctx.R1;
                                ctx.R2 = ctx.R0 << 2;
                                ctx.R3 = 0x8106AE8;
                                ctx.R7 = ctx.R2 + ctx.R3;
                                ctx.R1 = Memory.Read8(ctx.R7 + 8, 1124614920);
                                ctx.R0 = 0 - ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R1 = (uint)((int)ctx.R0 >> 31);
                                ctx.R0 = 8;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R7 + 9, 3489714176);
                                uint entryFlag = ctx.R0;
                                ctx.Z = (entryFlag == 0);
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                                    ctx.R1 = ctx.R1 + 16;
                                }
                                Scheduler.Cycles += 14 + CPUTiming.ROMFetch(43, 13, 12, 6, 8 );
                                ctx.R0 = 31;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R1 = ctx.R1 << 9;
                                ctx.R3 = Loads.Halfword(ctx.R6 + 2, 471866400);
                                ctx.R4 = 49663;
                                ctx.R0 = ctx.R4;
                                ctx.R3 = ctx.R3 & ctx.R0;
                                ctx.R3 = ctx.R3 | ctx.R1;
                                ctx.R5 = 16383;
                                ctx.R3 = ctx.R3 & ctx.R5;
                                Memory.Write16(ctx.R6 + 2, (ushort)ctx.R3);
                                // The low 10 bits of the word at entry+4 become the halfword at
                                // sp+12 as (word & 0x3FF) | 0x800. Example: 0x1234 gives 0x0A34.
                                ctx.R1 = 0x8106AEC;
                                ctx.R0 = ctx.R2 + ctx.R1;
                                ctx.R2 = Loads.Word(ctx.R0, 1073889282);
                                ctx.R0 = 1023;
                                ctx.R2 = ctx.R2 & ctx.R0;
                                ctx.R0 = Loads.Halfword(ctx.R6 + 4, 35914276);
                                ctx.R4 = 252;
                                ctx.R4 = ctx.R4 << 8;
                                ctx.R1 = ctx.R4;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R0 = ctx.R0 | ctx.R2;
                                ctx.R1 = 128;
                                ctx.R1 = ctx.R1 << 4;
                                ctx.R5 = 62463;
                                ctx.R0 = ctx.R0 & ctx.R5;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R1 = 0;
                                ctx.R0 = ctx.R0 | ctx.R1;
                                ctx.R2 = 15;
                                ctx.R12 = ctx.R2;
                                ctx.R4 = 4095;
                                ctx.R0 = ctx.R0 & ctx.R4;
                                Memory.Write16(ctx.R6 + 4, (ushort)ctx.R0);
                                // Bits 0–1 of the halfword at sp+14 are cleared. The masked x from
                                // sp+32 then fills bits 0–8 of sp+10, and R10 & 4095 shifted left
                                // by 4 fills bits 4–15 of sp+14 above bits 0–3.
                                ctx.R1 = Loads.Halfword(ctx.R6 + 6, 472390696);
                                ctx.R5 = 65534;
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R2 = 65533;
                                ctx.R0 = ctx.R2;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = 511;
                                ctx.R5 = Loads.Word(ctx.R13 + 32, 637412862);
                                ctx.R0 = ctx.R0 & ctx.R5;
                                ctx.R5 = 254;
                                ctx.R5 = ctx.R5 << 8;
                                ctx.R2 = ctx.R5;
                                ctx.R3 = ctx.R3 & ctx.R2;
                                ctx.R3 = ctx.R3 | ctx.R0;
                                Memory.Write16(ctx.R6 + 2, (ushort)ctx.R3);
                                ctx.R0 = ctx.R10;
                                ctx.R0 = ctx.R0 & ctx.R4;
                                ctx.R0 = ctx.R0 << 4;
                                ctx.R2 = ctx.R12;
                                ctx.R1 = ctx.R1 & ctx.R2;
                                ctx.R1 = ctx.R1 | ctx.R0;
                                Memory.Write16(ctx.R6 + 6, (ushort)ctx.R1);
                                // The arguments are R0 = sp+8, R1 = 128<<1 = 256, and R2 = R3 = 0.
                                // The carry is set from bit 31 of 128, so it is clear.
                                uint spriteAddr = ctx.R6;
                                uint offsetZero = 0;
                                uint spriteSum = (spriteAddr + offsetZero);
                                ctx.V = ((int)((spriteAddr ^ spriteSum) & (offsetZero ^ spriteSum)) < 0);
                                ctx.R0 = spriteSum;
                                ctx.R1 = 128;
                                uint shifted = ctx.R1 << 1;
                                ctx.C = (ctx.R1 & 0x80000000) != 0;
                                ctx.R1 = shifted;
                                ctx.R2 = 0;
                                uint zeroValue = 0;
                                ctx.N = ((int)zeroValue < 0);
                                ctx.Z = (zeroValue == 0);
                                ctx.R3 = zeroValue;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                                ctx.R14 = 134604427;
                                AddSprite(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604426)) {return;}
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 4, 0, 3 );
                                ctx.R3 = 0;
                                // Before the next sprite, the signed halfword at entry+0 times 4
                                // is added to the x at sp+32, and the signed halfword at entry+2
                                // times 4 is added to R10. Example: an offset of 3 moves each
                                // later sprite 12 further.
                                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 2617809928);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R4 = Loads.Word(ctx.R13 + 32, 2483590152);
                                ctx.R4 = ctx.R4 + ctx.R0;
                                Memory.Write32(ctx.R13 + 32, ctx.R4);
                                ctx.R5 = 2;
                                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 1149387906);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R10 = ctx.R10 + ctx.R0;
                                // Adding -1 decrements R9, and the loop stops when it reaches
                                // zero, so R7 sprites are added in all.
                                ctx.R0 = 1;
                                ctx.R0 = 0 - ctx.R0;
                                ctx.R9 = ctx.R9 + ctx.R0;
                                ctx.R1 = ctx.R9;
                                uint remaining = ctx.R1;
                                ctx.Z = (remaining == 0);
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                            } while (true);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        }
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    }
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1 );
            ctx.R4 = 0x202F22D;
            ctx.R0 = Memory.Read8(ctx.R4, 3490697231);
            uint cameraFlag = ctx.R0;
            uint cameraZero = 0;
            uint cameraDifference = (cameraFlag - cameraZero);
            ctx.N = ((int)cameraDifference < 0);
            ctx.Z = (cameraDifference == 0);
            ctx.C = (cameraFlag >= cameraZero);
            ctx.V = ((int)((cameraFlag ^ cameraZero) & (cameraFlag ^ cameraDifference)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            }
            else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 3, 1, 3 );
                // Both addresses come from the base at sp+20: R2 = base+52 and R3 = base+51. If
                // the two bytes are equal, no call is made.
                ctx.R2 = Loads.Word(ctx.R13 + 20, 2600835845);
                ctx.R2 = ctx.R2 + 52;
                ctx.R3 = Loads.Word(ctx.R13 + 20, 2014935065);
                ctx.R3 = ctx.R3 + 51;
                ctx.R1 = Memory.Read8(ctx.R3, 1116226184);
                ctx.R0 = Memory.Read8(ctx.R2, 3490172935);
                uint storedValue = ctx.R0;
                uint newValue = ctx.R1;
                uint valueDifference = (storedValue - newValue);
                ctx.N = ((int)valueDifference < 0);
                ctx.Z = (valueDifference == 0);
                ctx.C = (storedValue >= newValue);
                ctx.V = ((int)((storedValue ^ newValue) & (storedValue ^ valueDifference)) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
                else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 2, 1 );
                    // base+52 receives the byte at base+51, so a later pass with an unchanged
                    // value finds them equal and skips the call.
                    Memory.Write8(ctx.R2, (byte)ctx.R1);
                    // The arguments are R0 = the saved incoming R0 + 4, R1 = the byte at base+51,
                    // R2 = 0, and R3 = the byte at 0x202F22D. R1 is read before R3 is overwritten,
                    // so that order matters.
                    ctx.R0 = Loads.Word(ctx.R13 + 16, 2014935065);
                    uint baseAddr = ctx.R0;
                    uint baseOffset = 4;
                    uint offsetAddr = (baseAddr + baseOffset);
                    ctx.C = (offsetAddr < baseAddr);
                    ctx.V = ((int)((baseAddr ^ offsetAddr) & (baseOffset ^ offsetAddr)) < 0);
                    ctx.R0 = offsetAddr;
                    ctx.R1 = Memory.Read8(ctx.R3, 570434048);
                    ctx.R3 = Memory.Read8(ctx.R4, 4159502316);
                    uint zeroArgument = 0;
                    ctx.N = ((int)zeroArgument < 0);
                    ctx.Z = (zeroArgument == 0);
                    ctx.R2 = zeroArgument;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    ctx.R14 = 134604501;
                    ChangeDungeonCameraPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134604500)) {return;}
                }
            }
            // The 40-byte frame is released first. The words saved from R8–R10 are then popped
            // through R3–R5 and copied back into place.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2 );
            ctx.R13 = ctx.R13 + 40;
            uint highPopSp = ctx.R13;
            uint highPopAddr = highPopSp;
            ctx.R3 = Memory.Read32(highPopAddr, 1184974497);
            ctx.R4 = Memory.Read32(highPopAddr + 4, 1184974497);
            ctx.R5 = Memory.Read32(highPopAddr + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddr, 3);
            ctx.R13 = highPopSp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // R4–R7 are restored from the next four words. The fifth word, the saved R14, is
            // popped into R0, so R0 carries no result out of this method.
            uint lowPopSp = ctx.R13;
            uint lowPopAddr = lowPopSp;
            ctx.R4 = Memory.Read32(lowPopAddr, 1191200512);
            ctx.R5 = Memory.Read32(lowPopAddr + 4, 1191200512);
            ctx.R6 = Memory.Read32(lowPopAddr + 8, 1191200512);
            ctx.R7 = Memory.Read32(lowPopAddr + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopAddr, 4);
            ctx.R13 = lowPopSp + 16;
            uint returnSp = ctx.R13;
            uint returnSlot = returnSp;
            ctx.R0 = Memory.Read32(returnSlot, 2182775322);
            ctx.R13 = returnSp + 4;
            uint jumpTarget = ctx.R0;
            // Jump cycles are charged using bit 0 of the target. A target equal to the saved
            // return address simply falls out of the method. A target in the 1138-byte range
            // starting at 134603462 throws JumpError, and any other target is passed to
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1u) != returnAddress) {
                if ((jumpTarget & ~1u) - 134603462 < 1138) {
                    throw Recomp.JumpError("TryCreateModeArrows", 134604514, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
