/*
 * Three routines run Thumb code against a shared register context. Each one keeps Scheduler.Cycles
 * in step with the instructions it executes and calls Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent. Each ends either by returning to its caller or by passing an unexpected
 * return address to Recomp.IndirectJump. FlashLeaderIcon checks a chain of guard values and
 * advances a byte counter at 33746434; on steps where bit 3 of the new count is clear, it fills an
 * 8-byte record on the stack and passes it to AddSprite or nullsub_11. ResetMapPlayerDotFrames
 * zeroes that same counter byte, so it restarts the rhythm FlashLeaderIcon steps through.
 * UpdateMinimap sets a flag byte reached from the same pointer at 33797144 that FlashLeaderIcon
 * reads, then calls DrawMinimapTile for each cell of a 56-by-32 grid.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Every guard that fails leaves through a break to the shared epilogue. Only when all
            /// four pass is a record built and one of two calls made. Whatever path is taken,
            /// registers r4–r7 are restored and control returns through the saved r14, unless an
            /// unwinding call returns early.
            /// </summary>
            public static void FlashLeaderIcon(RecompContext ctx)
            {
                // Caller's return address with bit 0 cleared. The exit compares the popped return
                // address against it to decide whether a plain C# return is enough.
                var savedMode = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 2, 2);
                // Pending events are serviced before any instruction runs, so an event already due
                // fires before this method touches memory.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 0x080D096C | F0 B5 | push {r4-r7,r14}
                var r13_0 = ctx.R13;
                // Saves r4–r7 and r14 into the 20 bytes below the stack pointer, lowest register
                // at the lowest address. The epilogue reads them back from the same offsets, so
                // the two layouts must stay matched.
                var r13_1 = (r13_0 - 20);
                Memory.Write32(r13_1, ctx.R4);
                Memory.Write32((r13_1 + 4), ctx.R5);
                Memory.Write32((r13_1 + 8), ctx.R6);
                Memory.Write32((r13_1 + 12), ctx.R7);
                Memory.Write32((r13_1 + 16), ctx.R14);
                // Gives back part of the charged cost for five consecutive stack writes; the
                // amount depends on the address and the count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 5);
                ctx.R13 = (r13_0 - 20);
                // Reserves 8 more bytes, which become the two-word record built later at [R13] and
                // [R13+4].
                ctx.R13 = (ctx.R13 - 8);
                // The block never repeats; it exists so each failed guard can break straight to
                // the epilogue.
                do {
                    // 0x080D096E | 43 48 | ldr r0, [pc, #268]
                    ctx.R0 = 33797144;
                    // R1 holds a pointer loaded from 33797144; the first two guards read bytes at
                    // fixed offsets from it.
                    ctx.R1 = Loads.Word(ctx.R0, 411572360);
                    ctx.R2 = 98836;
                    ctx.R0 = (uint)((int)ctx.R1 + (int)(ctx.R2));
                    ctx.R0 = Memory.Read8(ctx.R0, 3489714176);
                    // 0x080D0978 | 00 28 | cmp r0, #0
                    {
                        // Flags for a compare with zero. Only Z is tested next, and the path
                        // continues only when the byte at R1+98836 is zero.
                        var v0_0 = ctx.R0;
                        var v0_1 = (uint)(0);
                        var v0_2 = (uint)(v0_0 - v0_1);
                        ctx.N = (int)(v0_2) < 0;
                        ctx.Z = (v0_2) == 0;
                        ctx.C = v0_0 >= v0_1;
                        ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                    }
                    // 0x080D097A | 15 D0 | beq #42
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Second guard: R2 becomes 98841, and the byte at R1+98841 must be nonzero to
                    // continue.
                    ctx.R2 = (uint)((int)ctx.R2 + (int)(5));
                    ctx.R0 = (uint)((int)ctx.R1 + (int)(ctx.R2));
                    ctx.R0 = Memory.Read8(ctx.R0, 3506491648);
                    // 0x080D0984 | 00 28 | cmp r0, #0
                    {
                        var v0_0 = ctx.R0;
                        var v0_1 = (uint)(0);
                        var v0_2 = (uint)(v0_0 - v0_1);
                        ctx.N = (int)(v0_2) < 0;
                        ctx.Z = (v0_2) == 0;
                        ctx.C = v0_0 >= v0_1;
                        ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                    }
                    // 0x080D0986 | 0F D1 | bne #30
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // R7 keeps this address to the end of the function; the two coordinates used
                    // later are the signed halfwords at R7 and R7+2.
                    ctx.R7 = 33797136;
                    ctx.R1 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3707821312);
                    {
                        var v0_0 = ctx.R0;
                        var v0_1 = (uint)(99);
                        var v0_2 = (uint)(v0_0 - v0_1);
                        ctx.N = (int)(v0_2) < 0;
                        ctx.Z = (v0_2) == 0;
                        ctx.C = v0_0 >= v0_1;
                        ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                    }
                    // Z or N≠V after subtracting 99 is signed less-or-equal. Values up to 99
                    // continue, negatives included, and 100 or more exits.
                    if (ctx.Z || (ctx.N != ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                    // 0x080D0994 | 11 48 | ldr r0, [pc, #68]
                    ctx.R0 = 33746434;
                    // Increments the counter byte. Write8 stores only the low 8 bits, so 255
                    // becomes 0 in memory while R1 still holds 256 for the bit test.
                    ctx.R1 = Memory.Read8(ctx.R0, 1879142401);
                    // 0x080D0998 | 01 31 | adds r1, #1
                    ctx.R1 = (uint)((int)ctx.R1 + (int)(1));
                    // 0x080D099A | 01 70 | strb r1, [r0]
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // 0x080D099C | 08 20 | movs r0, #8
                    ctx.R0 = 8;
                    // 0x080D099E | 01 40 | ands r1, r0
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R0));
                    {
                        // Fourth guard: continues only when bit 3 of the new count is clear. New
                        // counts 1–7 reach the sprite call, 8–15 exit, and 16–23 reach it again,
                        // giving an on-off rhythm of eight steps each.
                        var v0_0 = ctx.R1;
                        var v0_1 = (uint)(0);
                        var v0_2 = (uint)(v0_0 - v0_1);
                        ctx.N = (int)(v0_2) < 0;
                        ctx.Z = (v0_2) == 0;
                        ctx.C = v0_0 >= v0_1;
                        ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                    }
                    // 0x080D09A0 | 15 D0 | beq #42
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 31 + CPUTiming.ROMFetch(53, 29, 32, 16, 16);
                    // Both words of the record at R13 are zeroed before being patched field by
                    // field.
                    ctx.R0 = 0;
                    ctx.R1 = 0;
                    Memory.Write32(ctx.R13, ctx.R0);
                    Memory.Write32(ctx.R13 + 4, ctx.R1);
                    ctx.R0 = ctx.R13;
                    // Each following step reads the low halfword at [R13] and may clear some of
                    // its bits. It then merges the result with the upper half of the current word,
                    // using R3 = 0xFFFF0000, and writes the word back. For example, 65279 is
                    // 0xFEFF and clears bit 8. Steps with no mask write the same value back, and
                    // by the end bits 8–15 are cleared.
                    ctx.R0 = Loads.Halfword(ctx.R0, 1073823745);
                    ctx.R1 = 65279;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R0));
                    ctx.R3 = 4294901760;
                    ctx.R0 = Loads.Word(ctx.R13, 1124614920);
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R3));
                    ctx.R0 = (uint)((int)ctx.R0 | (int)(ctx.R1));
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R1, 1073889282);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R0));
                    ctx.R2 = (uint)((int)ctx.R2 | (int)(ctx.R1));
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                    ctx.R0 = 65023;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R2));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R1));
                    ctx.R2 = (uint)((int)ctx.R2 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R0, 472390696);
                    ctx.R5 = 62463;
                    ctx.R0 = ctx.R5;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R2));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R1));
                    ctx.R2 = (uint)((int)ctx.R2 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                    ctx.R0 = 61439;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R2));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R1));
                    ctx.R2 = (uint)((int)ctx.R2 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                    ctx.R0 = 57343;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R2));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R1));
                    ctx.R2 = (uint)((int)ctx.R2 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Loads.Halfword(ctx.R0, 471866400);
                    // R4 = 16383 is used only for the halfword at R13+2 below; it is replaced by
                    // 4095 before either branch.
                    ctx.R4 = 16383;
                    ctx.R0 = ctx.R4;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R2));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1124287235);
                    // The last merge overwrites R3 itself, so the upper-half mask is gone; R3 is
                    // then repointed at the record base for the halfword writes.
                    ctx.R3 = ctx.R3 & ctx.R1;
                    ctx.R3 = ctx.R3 | ctx.R0;
                    Memory.Write32(ctx.R13, ctx.R3);
                    ctx.R3 = ctx.R13;
                    // Halfword at R13+2: 49663 clears bits 9–13 and 16383 clears bits 14–15. Both
                    // branches later overwrite this halfword with the x value.
                    ctx.R0 = Loads.Halfword(ctx.R3 + 2, 1074151430);
                    ctx.R6 = 49663;
                    ctx.R6 = (uint)((int)ctx.R6 & (int)(ctx.R0));
                    ctx.R6 = (uint)((int)ctx.R6 & (int)(ctx.R4));
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R6);
                    ctx.R2 = 533;
                    // Halfword at R13+4 always ends as 0xF215. The old bits 10–15 are kept, then
                    // cleared by 62463 and 4095, leaving 533 (0x215). Shifting 15 left by 12 then
                    // sets the top four bits.
                    ctx.R1 = Loads.Halfword(ctx.R3 + 4, 33554944);
                    ctx.R0 = 252;
                    ctx.R0 = (uint)((int)(ctx.R0) << 8);
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    ctx.R0 = (uint)((int)ctx.R0 | (int)(ctx.R2));
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R5));
                    ctx.R5 = 15;
                    ctx.R1 = (uint)((int)(ctx.R5) << 12);
                    // R4 = 4095 and R5 = 15 stay live into both branches, where they mask the
                    // shifted y value and the low 4 bits of the R13+6 halfword.
                    ctx.R4 = 4095;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R4));
                    ctx.R0 = (uint)((int)ctx.R0 | (int)(ctx.R1));
                    Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
                    // Halfword at R13+6 loses bits 0 and 1, via 65534 then 65533. R2 keeps the
                    // result so both branches can carry its low 4 bits into the y field.
                    ctx.R0 = Loads.Halfword(ctx.R3 + 6, 1073889282);
                    ctx.R2 = 65534;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R0));
                    ctx.R0 = 65533;
                    ctx.R2 = (uint)((int)ctx.R2 & (int)(ctx.R0));
                    Memory.Write16(ctx.R3 + 6, (ushort)ctx.R2);
                    // The byte at offset 4 of the structure pointed to from 33797228 picks the
                    // branch. A value of 6 shifts x by 16 instead of 8, adds one to y before
                    // scaling, and calls nullsub_11 instead of AddSprite. Only Z is updated by
                    // this compare.
                    ctx.R0 = 33797228;
                    ctx.R0 = Loads.Word(ctx.R0, 671492102);
                    ctx.R0 = Memory.Read8(ctx.R0 + 4, 3510423868);
                    var v0_3 = ctx.R0 - (6);
                    ctx.Z = v0_3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 3, 5, 0, 3);
                        ctx.R1 = 0;
                        // x = (signed halfword at R7) * 4 + 16, kept to 9 bits. For example, 10
                        // gives 56, and -5 gives -4, which & 511 turns into 508.
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 806367248);
                        ctx.R0 = (uint)((int)(ctx.R0) << 2);
                        ctx.R0 = (uint)((int)ctx.R0 + (int)(16));
                        ctx.R1 = 511;
                        ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                        Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                        ctx.R1 = 2;
                        // y = (signed halfword at R7+2 + 1) * 4, masked to 12 bits and shifted
                        // left 4, then ORed with the low 4 bits held in R2. For example, 5 gives
                        // 24, stored as 384 plus those bits.
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 8388736);
                        ctx.R0 = (uint)((int)ctx.R0 + (int)(1));
                        ctx.R0 = (uint)((int)(ctx.R0) << 2);
                        ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R4));
                        ctx.R0 = (uint)((int)(ctx.R0) << 4);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = (uint)((int)ctx.R1 + 0);
                        ctx.V = (int)((ctx.R2 ^ ctx.R1) & ((0u) ^ ctx.R1)) < 0;
                        ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R5));
                        ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                        Memory.Write16(ctx.R3 + 6, (ushort)ctx.R1);
                        // Call setup: R0 points at the record, R1 = 256 (128 shifted left once),
                        // and R2 and R3 are zero. R14 gets an odd return address.
                        ctx.R1 = 128;
                        var v1_0 = ctx.R1;
                        ctx.C = (ctx.R1 & 0x80000000u) != 0;
                        ctx.R1 = (uint)(v1_0 << 1);
                        ctx.R0 = ctx.R13;
                        ctx.R2 = 0;
                        var v1_1 = (uint)(0);
                        ctx.N = (int)(v1_1) < 0;
                        ctx.Z = (v1_1) == 0;
                        ctx.R3 = v1_1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134482419;
                        nullsub_11(ctx);
                        // If the callee is unwinding and this return point cannot be resumed, the
                        // method returns at once, skipping its epilogue; the 28 stacked bytes and
                        // r4–r7 stay as they are.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134482418u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Leaving here skips the AddSprite call below; both calls end at the same
                        // epilogue.
                        break;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(14, 3, 5, 0, 3);
                    ctx.R1 = 0;
                    // x = (signed halfword at R7) * 4 + 8, kept to 9 bits; 10 gives 48.
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 805842952);
                    ctx.R0 = (uint)((int)(ctx.R0) << 2);
                    ctx.R0 = (uint)((int)ctx.R0 + (int)(8));
                    ctx.R1 = 511;
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R1));
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    ctx.R1 = 2;
                    // y = (signed halfword at R7+2) * 4, masked to 12 bits and shifted into bits
                    // 4–15, with the low 4 bits from R2. For example, 5 gives 20, stored as 320
                    // plus those bits.
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1075855392);
                    ctx.R0 = (uint)((int)(ctx.R0) << 2);
                    ctx.R0 = (uint)((int)ctx.R0 & (int)(ctx.R4));
                    ctx.R0 = (uint)((int)(ctx.R0) << 4);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = (uint)((int)ctx.R1 + 0);
                    ctx.V = (int)((ctx.R2 ^ ctx.R1) & ((0u) ^ ctx.R1)) < 0;
                    ctx.R1 = (uint)((int)ctx.R1 & (int)(ctx.R5));
                    ctx.R1 = (uint)((int)ctx.R1 | (int)(ctx.R0));
                    Memory.Write16(ctx.R3 + 6, (ushort)ctx.R1);
                    ctx.R1 = 128;
                    var v1_2 = ctx.R1;
                    ctx.C = (ctx.R1 & 0x80000000u) != 0;
                    ctx.R1 = (uint)(v1_2 << 1);
                    ctx.R0 = ctx.R13;
                    ctx.R2 = 0;
                    var v1_3 = (uint)(0);
                    ctx.N = (int)(v1_3) < 0;
                    ctx.Z = (v1_3) == 0;
                    ctx.R3 = v1_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134482539;
                    // AddSprite gets R0 = record address, R1 = 256, and R2 = R3 = 0. The record
                    // sits in the 8 bytes reserved at entry and is released when the epilogue adds
                    // 8 to R13.
                    AddSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134482538u)) return;
                } while (false);
                // Every exit path lands here. It drops the 8-byte record, then restores r4–r7 from
                // the slots written at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 8;
                var r13_2 = ctx.R13;
                var r13_3 = r13_2;
                ctx.R4 = Memory.Read32(r13_3, 1191200512);
                ctx.R5 = Memory.Read32(r13_3 + 4, 1191200512);
                ctx.R6 = Memory.Read32(r13_3 + 8, 1191200512);
                ctx.R7 = Memory.Read32(r13_3 + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 4);
                ctx.R13 = r13_2 + 16;
                var r13_4 = ctx.R13;
                var r13_5 = r13_4;
                // The saved r14 is popped into R0, not R14, and serves as the return address.
                ctx.R0 = Memory.Read32(r13_5, 0);
                ctx.R13 = r13_4 + 4;
                var v4_0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(v4_0, (v4_0 & 1) != 0);
                // If it matches the entry R14, the C# return goes back to the caller. An address
                // inside the 482-byte window starting at 134482070 throws a JumpError, and any
                // other address is dispatched through Recomp.IndirectJump.
                if ((v4_0 & ~1u) != savedMode) {
                    if ((v4_0 & ~1u) - 134482070u < 482u) throw Recomp.JumpError("FlashLeaderIcon", 134482544u, v4_0);
                    Recomp.IndirectJump(ctx, v4_0);
                }
            }
            /// <summary>
            /// Stores zero into the byte at 33746434, the counter FlashLeaderIcon increments, so
            /// FlashLeaderIcon's next step sees count 1 and passes its bit test. The method has no
            /// stack frame and returns through R14 directly, using the same exit rule as the others
            /// with a 10-byte error window at 134482554.
            /// </summary>
            public static void ResetMapPlayerDotFrames(RecompContext ctx)
            {
                var savedMode = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 0x080FABB8 | 07 49 | ldr r1, [pc, #28]
                ctx.R1 = 33746434;
                // 0x080FABBA | 00 20 | movs r0, #0
                var v0_3 = 0u;
                // The move also sets N clear and Z set; C and V keep their earlier values.
                ctx.N = (int)v0_3 < 0; ctx.Z = v0_3 == 0;ctx.R0 = v0_3;
                // 0x080FABBC | 08 70 | strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // 0x080FABBE | 70 47 | bx lr
                var v1_2 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(v1_2, (v1_2 & 1) != 0);
                if ((v1_2 & ~1u) != savedMode) {
                    if ((v1_2 & ~1u) - 134482554u < 10u) throw Recomp.JumpError("ResetMapPlayerDotFrames", 134482558u, v1_2);
                    Recomp.IndirectJump(ctx, v1_2);
                }
            }
            /// <summary>
            /// Sets a flag byte, then calls DrawMinimapTile with R0 as column 0–55 and R1 as row
            /// 0–31. It finishes each row before starting the next, making 56 × 32 = 1792 calls.
            /// Events are serviced at the top of every loop pass, so scheduled work can run during
            /// the redraw.
            /// </summary>
            public static void UpdateMinimap(RecompContext ctx)
            {
                var savedMode = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 0x080FAB2C | 30 B5 | push {r4-r6, r14}
                var r13_0 = ctx.R13;
                // Saves r4–r6 and r14 into 16 bytes; the loops keep their indices in r4–r6, and
                // the epilogue restores them in this order.
                var r13_1 = (r13_0 - 16);
                Memory.Write32(r13_1, ctx.R4);
                Memory.Write32((r13_1 + 4), ctx.R5);
                Memory.Write32((r13_1 + 8), ctx.R6);
                Memory.Write32((r13_1 + 12), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 4);
                ctx.R13 = (r13_0 - 16);
                // 0x080FAB2E | 15 48 | ldr r0, [pc, #84]
                ctx.R0 = 33797144;
                // 0x080FAB30 | 00 68 | ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                // 0x080FAB32 | 16 49 | ldr r1, [pc, #88]
                ctx.R1 = 114129;
                // 0x080FAB34 | 40 18 | adds r0, r0, r1
                ctx.R0 = (uint)((int)ctx.R0 + (int)(ctx.R1));
                // 0x080FAB36 | 01 21 | movs r1, #1
                ctx.R1 = 1;
                // 0x080FAB38 | 01 70 | strb r1, [r0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // 0x080FAB3A | 00 25 | movs r5, #0
                ctx.R5 = 0;
                // R5 is the row. R6 holds R5 + 1 through the inner loop, so the next row index
                // sits in a register the calls are not passed and R0–R3 may change.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // 0x080FAB3E | 00 24 | movs r4, #0
                    ctx.R4 = 0;
                    ctx.R6 = (uint)((int)ctx.R5 + (int)(1));
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // 0x080FAB44 | 20 00 | movs r0, r4
                        ctx.R0 = ctx.R4;
                        {
                            // Copies the row into R1 with a flag update; adding zero never
                            // carries, so C ends clear.
                            var v0_0 = ctx.R5;
                            var v0_1 = (uint)(0);
                            var v0_2 = (uint)(v0_0 + v0_1);
                            ctx.N = (int)(v0_2) < 0;
                            ctx.Z = (v0_2) == 0;
                            ctx.C = v0_2 < v0_0;
                            ctx.V = ((int)((v0_0 ^ v0_2) & (v0_1 ^ v0_2)) < 0);
                            ctx.R1 = v0_2;
                        }
                        // 0x080FAB46 | 0F F0 C6 F9 | bl #8941
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134482593;
                        DrawMinimapTile(ctx);
                        // On an unwinding callee that cannot resume here, the method returns at
                        // once without restoring r4–r6 or the stack.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134482592u)) return;
                        // 0x080FAB4A | 01 34 | adds r4, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = (uint)((int)ctx.R4 + (int)(1));
                        // 0x080FAB4C | 37 2C | cmp r4, #55
                        {
                            // C is not updated here. Not-Z with N==V is signed greater-than, so
                            // the inner loop ends once R4 becomes 56 after the call with column
                            // 55.
                            var v0_0 = ctx.R4;
                            var v0_1 = (uint)(55);
                            var v0_2 = (uint)(v0_0 - v0_1);
                            ctx.N = (int)(v0_2) < 0;
                            ctx.Z = (v0_2) == 0;
                            ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                        }
                        if (!ctx.Z && (ctx.N == ctx.V)) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Advances the row from R6 and leaves after row 31, when R5 becomes 32.
                    ctx.R5 = ctx.R6;
                    // 0x080FAB52 | 1F 2D | cmp r5, #31
                    {
                        var v0_0 = ctx.R5;
                        var v0_1 = (uint)(31);
                        var v0_2 = (uint)(v0_0 - v0_1);
                        ctx.N = (int)(v0_2) < 0;
                        ctx.Z = (v0_2) == 0;
                        ctx.C = v0_0 >= v0_1;
                        ctx.V = ((int)((v0_0 ^ v0_1) & (v0_0 ^ v0_2)) < 0);
                    }
                    if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // 0x080FAB56 | 30 BC | pop {r4-r6}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var r13_2 = ctx.R13;
                var r13_3 = r13_2;
                // Restores r4–r6 from the slots written at entry; the return address is the fourth
                // slot, read next.
                ctx.R4 = Memory.Read32(r13_3, 1191200512);
                ctx.R5 = Memory.Read32(r13_3 + 4, 1191200512);
                ctx.R6 = Memory.Read32(r13_3 + 8, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 3);
                ctx.R13 = r13_2 + 12;
                var r13_5 = ctx.R13;
                var r13_6 = r13_5;
                ctx.R0 = Memory.Read32(r13_6, 0);
                ctx.R13 = r13_5 + 4;
                var v8_0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(v8_0, (v8_0 & 1) != 0);
                // Returns normally when the popped address matches the entry R14. Otherwise it
                // throws for the 54-byte window at 134482566 and dispatches any other address
                // through Recomp.IndirectJump.
                if ((v8_0 & ~1u) != savedMode) {
                    if ((v8_0 & ~1u) - 134482566u < 54u) throw Recomp.JumpError("UpdateMinimap", 134482608u, v8_0);
                    Recomp.IndirectJump(ctx, v8_0);
                }
            }
        }
    }
}
