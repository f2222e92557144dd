using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Clears the slot chosen by the low byte of R0 (0 to 255; no bound is checked). The slot
        /// starts at the word read from 0x0203B490 plus 240 plus 20*index. It stores 0 at offset 0,
        /// 99 at offset 4, 0 at offset 5 and 5 at offset 17. Example: index 3 gives 20*3 = 60, so
        /// it writes base+300, +304, +305 and +317.
        /// </summary>
        public static void ResetJobSlot(RecompContext ctx)
        {
            // The Thumb bit is dropped so the return check compares addresses only.
            var origLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 8 + ROMFetch(12, 7, 7, 6, 2);
            // Events already due are handled before the routine touches memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // prologue
            var tmp_2159 = ctx.R13;
            Memory.Write32((tmp_2159 - 8), ctx.R4);
            Memory.Write32((tmp_2159 - 8) + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((tmp_2159 - 8), 2);
            // SP is lowered only after both stores. R4 sits in the lower word and the return
            // address above it, the order the epilogue pops them.
            ctx.R13 = tmp_2159 - 8;
            // movs r0, r0, lsl #24
            ctx.R0 = ctx.R0 << (int)(24 & 31);
            // lsrs r0, r0, #24
            ctx.R0 = ctx.R0 >> (int)(24 & 31);
            // ldr r3, [pc, #40]
            ctx.R3 = 0x0203B490;
            // ldr r1, [r3, #0]
            ctx.R1 = Loads.Word(ctx.R3, 0x18121812);
            // lsls r2, r0, #2
            ctx.R2 = ctx.R0 << (int)(2 & 31);
            // adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // lsls r2, r2, #2
            ctx.R2 = ctx.R2 << (int)(2 & 31);
            // adds r1, r1, r2
            ctx.R1 = ctx.R1 + ctx.R2;
            // adds r1, #240
            ctx.R1 = ctx.R1 + 240;
            // movs r4, #0
            ctx.R4 = 0;
            // strb r4, [r1, #0]
            Memory.Write8(ctx.R1, (byte)(ctx.R4 & 0xFF));
            // ldr r0, [r3, #0]
            ctx.R0 = Loads.Word(ctx.R3, 0x30F430F4);
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // adds r0, #244
            ctx.R0 = ctx.R0 + 244;
            // movs r1, #99
            ctx.R1 = 99;
            // strb r1, [r0, #0]
            Memory.Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
            // ldr r0, [r3, #0]
            ctx.R0 = Loads.Word(ctx.R3, 0x30F530F5);
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // adds r0, #245
            ctx.R0 = ctx.R0 + 245;
            // strb r4, [r0, #0]
            Memory.Write8(ctx.R0, (byte)(ctx.R4 & 0xFF));
            // ldr r0, [r3, #0]
            ctx.R0 = Loads.Word(ctx.R3, 0x4A044A04);
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // ldr r2, [pc, #4]
            ctx.R2 = 257;
            { var _a = ctx.R0; var _b = ctx.R2; var _r = _a + _b; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
            // movs r0, #5
            ctx.R0 = 5; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            // strb r0, [r1, #0]
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
// epilogue
var tmp_2160 = ctx.R13;
var tmp_2161 = tmp_2160;
ctx.R4 = Memory.Read32(tmp_2161, 0x47004700);
ctx.R13 = tmp_2160 + 4;
var tmp_2162 = ctx.R13;
var tmp_2163 = tmp_2162;
// The return address is popped into R0, so R0 holds that address, not the 5 stored above, when
// this routine leaves.
ctx.R0 = Memory.Read32(tmp_2163, 0xB490B490);
ctx.R13 = tmp_2162 + 4;
var tmp_2164 = ctx.R0;
Scheduler.Cycles += JumpCycles(tmp_2164, (tmp_2164 & 1) != 0);
// A return to the caller's own LR just leaves the method. A target inside this routine (0x08096C3E
// to 0x08096C7F) cannot be entered mid-method and throws. Any other target goes through
// IndirectJump.
if ((tmp_2164 & ~1u) != origLr) { if ((tmp_2164 & ~1u) - 0x08096C3Eu < 0x42) throw Recomp.JumpError(nameof(ResetJobSlot), 0x08096C76, tmp_2164); Recomp.IndirectJump(ctx, tmp_2164); return; }
        }

        /// <summary>
        /// Compacts slot indices 0 through 7, treating a slot whose byte at offset 0 is zero as
        /// empty. Each occupied 20-byte slot is copied down to the next write index. Then the
        /// offset-0 byte of every slot from the write index through 7 is zeroed; the other 19 bytes
        /// keep their old contents. Example: slots 0 and 3 occupied gives slot 3 copied to 1, then
        /// slots 2 to 7 marked empty.
        /// </summary>
        public static void ShiftJobSlotsDown(RecompContext ctx)
        {
            var origLr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(7, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // prologue
            var tmp_2179 = ctx.R13;
            Memory.Write32((tmp_2179 - 20), ctx.R4);
            Memory.Write32((tmp_2179 - 20) + 4, ctx.R5);
            Memory.Write32((tmp_2179 - 20) + 8, ctx.R6);
            Memory.Write32((tmp_2179 - 20) + 12, ctx.R7);
            // Frame layout is R4 to R7 then the return address on top, read back in this order at
            // the end.
            Memory.Write32((tmp_2179 - 20) + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((tmp_2179 - 20), 5);
            ctx.R13 = tmp_2179 - 20;
            // mov r7, r9
            ctx.R7 = ctx.R9;
            // mov r6, r8
            ctx.R6 = ctx.R8;
            // push {r6, r7}
            {
            // R8 and R9 reach the stack through R6 and R7. This pair lies below the first frame,
            // so it is popped first.
            var tmp_2180 = (uint)(ctx.R13 - 8);
            Memory.Write32(tmp_2180, ctx.R6);
            Memory.Write32(tmp_2180 + 4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(tmp_2180, 2);
            ctx.R13 = ctx.R13 - 8;
            }
            // movs r2, #0
            ctx.R2 = 0;
            // movs r3, #0
            ctx.R3 = 0;
            // ldr r0, [pc, #108]
            ctx.R0 = 0x0203B490;
            // mov r12, r0
            ctx.R12 = ctx.R0;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // movs r4, #0
            ctx.R4 = 0;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // b jt1
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R2 is the read index and R3 the write index. R4 and R9 hold read index*20, R8 holds
            // write index*20. R12 holds the address of the table pointer.
            goto jt1;
// A copy is made only when the read index is ahead of the write index; when they are equal the
// slot is already in place.
jt0:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Checked at each loop head so events still fire while the loop runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // cmp r2, r3
            { var _a = ctx.R2; var _b = ctx.R3; var _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // ble jt2
            if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt2; }
            Scheduler.Cycles += 3 + ROMFetch(5, 0, 1, 3, 2);
            // mov r1, r12
            ctx.R1 = ctx.R12;
            // ldr r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 0x19411941);
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // adds r1, r0, r5
            ctx.R1 = ctx.R0 + ctx.R5;
            // adds r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // adds r1, #240
            ctx.R1 = ctx.R1 + 240;
            // adds r0, #240
            ctx.R0 = ctx.R0 + 240;
            // ldmia r0!, {r5-r7}
            {
                // The first 12 bytes of the source slot. R0 is left at byte 12 for the next load.
                var tmp_2181 = ctx.R0;
                var tmp_2182 = tmp_2181;
                ctx.R5 = Memory.Read32(tmp_2182, 0xC8C0C8C0);
                ctx.R6 = Memory.Read32(tmp_2182 + 4, 0xC8C0C8C0);
                ctx.R7 = Memory.Read32(tmp_2182 + 8, 0xC8C0C8C0);
                Scheduler.Cycles -= SequentialSaving(tmp_2182, 3);
                ctx.R0 = tmp_2181 + 12;
            }
            
            // stmia r1!, {r5-r7}
            {
                var tmp_2183 = ctx.R1;
                var tmp_2184 = tmp_2183;
                Memory.Write32(tmp_2184, ctx.R5);
                Memory.Write32(tmp_2184 + 4, ctx.R6);
                Memory.Write32(tmp_2184 + 8, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(tmp_2184, 3);
                ctx.R1 = tmp_2183 + 12;
            }
            
            // ldmia r0!, {r6, r7}
            {
                // The last 8 bytes, completing one 20-byte slot.
                var tmp_2187 = ctx.R0;
                var tmp_2188 = tmp_2187;
                ctx.R6 = Memory.Read32(tmp_2188, 0x34143414);
                ctx.R7 = Memory.Read32(tmp_2188 + 4, 0x34143414);
                Scheduler.Cycles -= SequentialSaving(tmp_2188, 2);
                ctx.R0 = tmp_2187 + 8;
            }
            
            // stmia r1!, {r6, r7}
            {
                var tmp_2189 = ctx.R1;
                var tmp_2190 = tmp_2189;
                Memory.Write32(tmp_2190, ctx.R6);
                Memory.Write32(tmp_2190 + 4, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(tmp_2190, 2);
                ctx.R1 = tmp_2189 + 8;
            }
            
// Both indices and both offsets step past the slot just placed.
jt2:
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            // movs r0, #20
            ctx.R0 = 20;
            // add r9, r0
            ctx.R9 = ctx.R9 + ctx.R0;
            // adds r4, #20
            ctx.R4 = ctx.R4 + 20;
            // adds r2, #1
            ctx.R2 = ctx.R2 + 1;
            // add r8, r0
            ctx.R8 = ctx.R8 + ctx.R0;
            // adds r3, #1
            ctx.R3 = ctx.R3 + 1;
// Read index 7 is still scanned; reaching 8 ends the scan.
jt1:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2, #7
            { var _a = ctx.R2; var _b = (uint)7; var _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt jt5
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt5; }
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            // mov r1, r12
            ctx.R1 = ctx.R12;
            // ldr r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 0x30F030F0);
            // adds r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // adds r0, #240
            ctx.R0 = ctx.R0 + 240;
            // ldrb r0, [r0, #0]
            ctx.R0 = Memory.Read8(ctx.R0, 0xD10ED10E);
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            // bne jt5
            if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt5; }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            // ldr r6, [pc, #24]
            ctx.R6 = 0x0203B490;
            // mov r1, r9
            ctx.R1 = ctx.R9;
// Skips empty slots. R1 keeps the read offset in step with R4 and R9.
jt6:
            Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // adds r1, #20
            ctx.R1 = ctx.R1 + 20;
            // adds r4, #20
            ctx.R4 = ctx.R4 + 20;
            // movs r5, #20
            ctx.R5 = 20;
            // add r9, r5
            ctx.R9 = ctx.R9 + ctx.R5;
            // adds r2, #1
            ctx.R2 = ctx.R2 + 1;
            // cmp r2, #7
            { var _a = ctx.R2; var _b = (uint)7; var _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt jt5
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt5; }
            Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            // ldr r0, [r6, #0]
            ctx.R0 = Loads.Word(ctx.R6, 0x30F030F0);
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // adds r0, #240
            ctx.R0 = ctx.R0 + 240;
            // ldrb r0, [r0, #0]
            ctx.R0 = Memory.Read8(ctx.R0, 0xD0F2D0F2);
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            // bne jt5
            if (!ctx.Z) goto jt5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // b jt6
            goto jt6;
// Reached either with an occupied slot at the read index or with the read index at 8.
jt5:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2, #8
            { var _a = ctx.R2; var _b = (uint)8; var _r = _a - _b; ctx.Z = _r == 0; }
            // bne jt0
            if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt0; }
            // A write index past 7 means every slot is filled and nothing is cleared.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #7
            { var _a = ctx.R3; var _b = (uint)7; var _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt jt7
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto jt7; }
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // ldr r4, [pc, #16]
            ctx.R4 = 0x0203B490;
            // movs r2, #0
            ctx.R2 = 0;
            // lsls r0, r3, #2
            ctx.R0 = ctx.R3 << (int)(2 & 31);
            // adds r0, r0, r3
            ctx.R0 = ctx.R0 + ctx.R3;
            // lsls r1, r0, #2
            ctx.R1 = ctx.R0 << (int)(2 & 31);
// Only the offset-0 byte is written, using R2 as the zero.
jt8:
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // ldr r0, [r4, #0]
            ctx.R0 = Loads.Word(ctx.R4, 0x30F030F0);
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // adds r0, #240
            ctx.R0 = ctx.R0 + 240;
            // strb r2, [r0, #0]
            Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
            // adds r1, #20
            ctx.R1 = ctx.R1 + 20;
            // adds r3, #1
            ctx.R3 = ctx.R3 + 1;
            // cmp r3, #7
            { var _a = ctx.R3; var _b = (uint)7; var _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // bgt jt7
            if (!ctx.Z && ctx.N == ctx.V) goto jt7;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // b jt8
            goto jt8;
jt7:
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
// epilogue
var tmp_2191 = ctx.R13;
// R3 and R4 receive the saved R8 and R9, which are moved back just below.
var tmp_2192 = tmp_2191;
ctx.R3 = Memory.Read32(tmp_2192, 0x46A146A1);
ctx.R4 = Memory.Read32(tmp_2192 + 4, 0x46A146A1);
Scheduler.Cycles -= SequentialSaving(tmp_2192, 2);
ctx.R13 = tmp_2191 + 8;
// mov r8, r3
ctx.R8 = ctx.R3;
// mov r9, r4
ctx.R9 = ctx.R4;
var tmp_2193 = ctx.R13;
var tmp_2194 = tmp_2193;
ctx.R4 = Memory.Read32(tmp_2194, 0x47004700);
ctx.R5 = Memory.Read32(tmp_2194 + 4, 0x47004700);
ctx.R6 = Memory.Read32(tmp_2194 + 8, 0x47004700);
ctx.R7 = Memory.Read32(tmp_2194 + 12, 0x47004700);
Scheduler.Cycles -= SequentialSaving(tmp_2194, 4);
ctx.R13 = tmp_2193 + 16;
var tmp_2195 = ctx.R13;
var tmp_2196 = tmp_2195;
ctx.R0 = Memory.Read32(tmp_2196, 0xB490B490);
ctx.R13 = tmp_2195 + 4;
var tmp_2197 = ctx.R0;
Scheduler.Cycles += JumpCycles(tmp_2197, (tmp_2197 & 1) != 0);
// Same return check as above, with this routine spanning 0x08096C82 to 0x08096D23.
if ((tmp_2197 & ~1u) != origLr) { if ((tmp_2197 & ~1u) - 0x08096C82u < 0xA2) throw Recomp.JumpError(nameof(ShiftJobSlotsDown), 0x08096D1E, tmp_2197); Recomp.IndirectJump(ctx, tmp_2197); return; }
        }

    }
}
