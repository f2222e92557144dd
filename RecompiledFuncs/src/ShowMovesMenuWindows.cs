/*
 * Runs a guest routine over the emulated register set in ctx, charging cycle costs to Scheduler
 * and calling HandleEvents whenever Scheduler.Cycles reaches Scheduler.NextEvent. It pushes R4–R7
 * and LR, then R8–R10, and reserves a 36-byte frame. Using the registers and four caller stack
 * arguments, it copies 24-byte blocks into the record at R4, fills fields of a fixed record at
 * 33746448 from a bit scan of four 8-byte flag entries at R7+280, and then calls nine guest
 * helpers in fixed order. Before each call R14 gets a return address; if an unwind is under way
 * and cannot resume there, the method returns at once without restoring registers. The epilogue
 * pops everything back and returns through the popped address, jumping indirectly when it differs
 * from the entry LR.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowMovesMenuWindows(RecompContext ctx) {
            // -------- unexpected return address check base --------
            uint __retBase_initLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(17, 7, 9, 7, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint tn = ctx.R13;
            // Five words go below SP with R4 at the lowest address and LR at the highest, matching
            // the pop order at the end.
            uint alignedAddr0 = tn - 20u;
            Memory.Write32(alignedAddr0 + 0u, ctx.R4);
            Memory.Write32(alignedAddr0 + 4u, ctx.R5);
            Memory.Write32(alignedAddr0 + 8u, ctx.R6);
            Memory.Write32(alignedAddr0 + 12u, ctx.R7);
            Memory.Write32(alignedAddr0 + 16u, ctx.R14);
            // SequentialSaving takes back part of the charge because the five stores hit
            // consecutive words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr0, 5);
            ctx.R13 = tn - 20u;
            // R8–R10 are moved into R5–R7 and pushed as a second 12-byte block, so the epilogue
            // must pop this block before the low registers.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint tnHigh = ctx.R13;
            uint alignedAddr1 = tnHigh - 12u;
            Memory.Write32(alignedAddr1 + 0u, ctx.R5);
            Memory.Write32(alignedAddr1 + 4u, ctx.R6);
            Memory.Write32(alignedAddr1 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr1, 3);
            ctx.R13 = tnHigh - 12u;
            // 36-byte local frame; the incoming R0 is kept at SP+32 and passed again as R1 to
            // PrintMoveNamesOnWindow.
            ctx.R13 = ctx.R13 - 36u;
            Memory.Write32(ctx.R13 + 32u, ctx.R0);
            ctx.R7 = ctx.R1;
            ctx.R4 = ctx.R3;
            // After 20+12+36 = 68 bytes of pushes and frame, SP+68 is the first caller stack
            // argument; SP+72, SP+76 and SP+80 are the next three. The first is a pointer to a
            // small byte record kept in R8.
            ctx.R0 = Loads.Word(ctx.R13 + 68u, 101844498u);
            ctx.R8 = ctx.R0;
            // Shifting left then right by 24 keeps only the low byte, e.g. 300 becomes 44; the
            // result is passed later as a stack argument.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            ctx.R10 = ctx.R2;
            // SP+8 is a 24-byte local buffer, later copied into R4+48.
            ctx.R1 = ctx.R13 + 8u;
            // Two three-word copies move 24 bytes from this fixed address into SP+8..SP+31; the
            // advanced R0 and R1 are not used afterwards.
            ctx.R0 = 135294124u;
            uint nl = ctx.R0;
            uint alignedAddr2 = nl;
            ctx.R2 = Memory.Read32(alignedAddr2 + 0u, 3360475212u);
            ctx.R3 = Memory.Read32(alignedAddr2 + 4u, 3360475212u);
            ctx.R5 = Memory.Read32(alignedAddr2 + 8u, 3360475212u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr2, 3);
            ctx.R0 = nl + 12u;
            uint dst0 = ctx.R1;
            uint alignedAddr3 = dst0;
            Memory.Write32(alignedAddr3 + 0u, ctx.R2);
            Memory.Write32(alignedAddr3 + 4u, ctx.R3);
            Memory.Write32(alignedAddr3 + 8u, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr3, 3);
            ctx.R1 = dst0 + 12u;
            uint src1 = ctx.R0;
            uint alignedAddr4 = src1;
            ctx.R2 = Memory.Read32(alignedAddr4 + 0u, 536879104u);
            ctx.R3 = Memory.Read32(alignedAddr4 + 4u, 536879104u);
            ctx.R6 = Memory.Read32(alignedAddr4 + 8u, 536879104u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr4, 3);
            ctx.R0 = src1 + 12u;
            uint dst1 = ctx.R1;
            uint alignedAddr5 = dst1;
            Memory.Write32(alignedAddr5 + 0u, ctx.R2);
            Memory.Write32(alignedAddr5 + 4u, ctx.R3);
            Memory.Write32(alignedAddr5 + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr5, 3);
            ctx.R1 = dst1 + 12u;
            ctx.R0 = 0u;
            ctx.R5 = ctx.R13 + 80u;
            // The byte from SP+80 goes to R8+0, the byte from SP+76 to R8+1 and zero to R8+3; R8+2
            // is set to 13 after CalcEntriesTotalHeight.
            ctx.R6 = Memory.Read8(ctx.R5, 1882091566u);
            ctx.R5 = ctx.R8;
            Memory.Write8(ctx.R5, (byte)ctx.R6);
            ctx.R6 = ctx.R13 + 76u;
            ctx.R6 = Memory.Read8(ctx.R6, 1894281448u);
            Memory.Write8(ctx.R5 + 1u, (byte)ctx.R6);
            Memory.Write8(ctx.R5 + 3u, (byte)ctx.R0);
            // R6 counts entries whose bit 0 is set, R5 is the record filled below, R12 is the
            // bit-0 mask and R2 = R7 + 140*2 = R7+280 is the first flag byte.
            ctx.R6 = 0u;
            ctx.R5 = 33746448u;
            ctx.R0 = 33747672u;
            ctx.R9 = ctx.R0;
            ctx.R1 = 1u;
            ctx.R12 = ctx.R1;
            ctx.R3 = 140u;
            ctx.R3 = (ctx.R3 << 1);
            ctx.R2 = ctx.R7 + ctx.R3;
            ctx.R3 = 3u;
            // R3 runs 3,2,1,0 and the loop leaves when the decrement makes it negative, so four
            // flag bytes at R7+280, +288, +296 and +304 are read. With bit 0 set in entries 0 and
            // 2 only, R6 ends as 2.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R12;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    // The zero and non-zero paths are charged different fetch costs.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 8u;
                ctx.R3 = ctx.R3 - 1u;
                uint l = ctx.R3;
                uint r = 0u;
                uint result = l - r;
                ctx.N = (int)result < 0;
                ctx.V = (int)((l ^ r) & (l ^ result)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Record layout written here: +24 holds the word at the address in R9 (truncated to 16
            // bits), +26 the set-bit count, +28 the value 4, +30 and +32 the halfwords from SP+76
            // and SP+80, and +0, +4 and +20 are zeroed while +6 gets 16.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 5, 7, 3);
            ctx.R3 = 4u;
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1, 2200470312u);
            ctx.R1 = 0u;
            Memory.Write16(ctx.R5 + 24u, (ushort)ctx.R0);
            Memory.Write16(ctx.R5 + 26u, (ushort)ctx.R6);
            Memory.Write16(ctx.R5 + 28u, (ushort)ctx.R3);
            ctx.R2 = ctx.R13 + 76u;
            ctx.R2 = Loads.Halfword(ctx.R2, 2870258452u);
            Memory.Write16(ctx.R5 + 30u, (ushort)ctx.R2);
            ctx.R3 = ctx.R13 + 80u;
            ctx.R3 = Loads.Halfword(ctx.R3, 2158592169u);
            Memory.Write16(ctx.R5 + 32u, (ushort)ctx.R3);
            Memory.Write16(ctx.R5 + 4u, (ushort)ctx.R1);
            ctx.R0 = 16u;
            Memory.Write16(ctx.R5 + 6u, (ushort)ctx.R0);
            Memory.Write16(ctx.R5 + 20u, (ushort)ctx.R1);
            Memory.Write32(ctx.R5, ctx.R1);
            // ResetTouchScreenMenuInput receives the address 40 bytes into that record.
            ctx.R0 = ctx.R5;
            {
            uint l = ctx.R0;
            uint r = 40u;
            uint result = l + r;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < l; ctx.V = (int)((l ^ result) & (r ^ result)) < 0;
            ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set; the resume address passed to TryResumeAt is the
            // same value with that bit clear.
            ctx.R14 = 134624371u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624370u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // CalcEntriesTotalHeight is called with R0 = 4 and R1 = 12.
            ctx.R0 = 4u;
            {
            uint x = 12u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R1 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624379u;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624378u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 5, 7, 2);
            // Two is added to the returned height and stored at both R4+16 and R4+14; a result of
            // 30 stores 32 in each.
            ctx.R0 = ctx.R0 + 2u;
            Memory.Write16(ctx.R4 + 16u, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R0);
            ctx.R0 = 13u;
            ctx.R6 = ctx.R8;
            Memory.Write8(ctx.R6 + 2u, (byte)ctx.R0);
            ctx.R0 = 2u;
            Memory.Write16(ctx.R4 + 8u, (ushort)ctx.R0);
            // Copies 24 bytes from R4+72 to R4+24, then the local SP+8 buffer to R4+48, in two
            // 12-byte steps each.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 24u;
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 72u;
            uint src2 = ctx.R0;
            uint alignedAddr6 = src2;
            ctx.R2 = Memory.Read32(alignedAddr6 + 0u, 3360475212u);
            ctx.R3 = Memory.Read32(alignedAddr6 + 4u, 3360475212u);
            ctx.R6 = Memory.Read32(alignedAddr6 + 8u, 3360475212u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr6, 3);
            ctx.R0 = src2 + 12u;
            uint dst2 = ctx.R1;
            uint alignedAddr7 = dst2;
            Memory.Write32(alignedAddr7 + 0u, ctx.R2);
            Memory.Write32(alignedAddr7 + 4u, ctx.R3);
            Memory.Write32(alignedAddr7 + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr7, 3);
            ctx.R1 = dst2 + 12u;
            uint src3 = ctx.R0;
            uint alignedAddr8 = src3;
            ctx.R2 = Memory.Read32(alignedAddr8 + 0u, 471931937u);
            ctx.R3 = Memory.Read32(alignedAddr8 + 4u, 471931937u);
            ctx.R6 = Memory.Read32(alignedAddr8 + 8u, 471931937u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr8, 3);
            ctx.R0 = src3 + 12u;
            uint dst3 = ctx.R1;
            uint alignedAddr9 = dst3;
            Memory.Write32(alignedAddr9 + 0u, ctx.R2);
            Memory.Write32(alignedAddr9 + 4u, ctx.R3);
            Memory.Write32(alignedAddr9 + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr9, 3);
            ctx.R1 = dst3 + 12u;
            // R1 is reset to R4+48 for the second copy, discarding the advanced destination from
            // the first.
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 48u;
            ctx.R0 = ctx.R13 + 8u;
            uint src4 = ctx.R0;
            uint alignedAddr10 = src4;
            ctx.R2 = Memory.Read32(alignedAddr10 + 0u, 3360475212u);
            ctx.R3 = Memory.Read32(alignedAddr10 + 4u, 3360475212u);
            ctx.R6 = Memory.Read32(alignedAddr10 + 8u, 3360475212u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr10, 3);
            ctx.R0 = src4 + 12u;
            uint dst4 = ctx.R1;
            uint alignedAddr11 = dst4;
            Memory.Write32(alignedAddr11 + 0u, ctx.R2);
            Memory.Write32(alignedAddr11 + 4u, ctx.R3);
            Memory.Write32(alignedAddr11 + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr11, 3);
            ctx.R1 = dst4 + 12u;
            uint src5 = ctx.R0;
            uint alignedAddr12 = src5;
            ctx.R2 = Memory.Read32(alignedAddr12 + 0u, 471866400u);
            ctx.R3 = Memory.Read32(alignedAddr12 + 4u, 471866400u);
            ctx.R6 = Memory.Read32(alignedAddr12 + 8u, 471866400u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr12, 3);
            ctx.R0 = src5 + 12u;
            uint dst5 = ctx.R1;
            uint alignedAddr13 = dst5;
            Memory.Write32(alignedAddr13 + 0u, ctx.R2);
            Memory.Write32(alignedAddr13 + 4u, ctx.R3);
            Memory.Write32(alignedAddr13 + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr13, 3);
            ctx.R1 = dst5 + 12u;
            {
            // DungeonShowWindows gets the R4 record in R0 and 1 in R1.
            uint l = ctx.R4;
            uint r = 0u;
            uint result = l + r;
            ctx.C = result < l; ctx.V = (int)((l ^ result) & (r ^ result)) < 0;
            ctx.R0 = result;
            }
            {
            uint x = 1u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R1 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624433u;
            Funcs.DungeonShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624432u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
            // sub_80137B0 gets the fixed record in R0 and 0 in R1; the code after it relies on R5
            // still holding that record address.
            uint l = ctx.R5;
            uint r = 0u;
            uint result = l + r;
            ctx.C = result < l; ctx.V = (int)((l ^ result) & (r ^ result)) < 0;
            ctx.R0 = result;
            }
            {
            uint x = 0u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R1 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624441u;
            Funcs.sub_80137B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624440u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 4, 5, 1, 3);
            // Two signed halfwords at 33715056 give positions: (a+16)*8 goes to record+12 and
            // (b+1)*8-2 to record+14. With a = 2 and b = 3 these are 144 and 30.
            ctx.R1 = 33715056u;
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 12583104u);
            ctx.R0 = ctx.R0 + 16u;
            ctx.R0 = ctx.R0 << 3;
            Memory.Write16(ctx.R5 + 12u, (ushort)ctx.R0);
            ctx.R3 = 2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 12583104u);
            ctx.R0 = ctx.R0 + 1u;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 - 2u;
            Memory.Write16(ctx.R5 + 14u, (ushort)ctx.R0);
            // SetMessageArgument_2 gets the fixed address in R0, R7 in R1 and 0 in R2.
            ctx.R0 = 33742744u;
            {
            uint l = ctx.R7;
            uint r = 0u;
            uint result = l + r;
            ctx.C = result < l; ctx.V = (int)((l ^ result) & (r ^ result)) < 0;
            ctx.R1 = result;
            }
            {
            uint x = 0u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R2 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624475u;
            Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624474u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R3 = 0u;
            ctx.R5 = 1u;
            // For each index i from 0 to 3 this clears byte i of the buffer whose address is at
            // SP+72, then reads flag byte R7+280+8i. Flags 3,1,0,3 produce bytes 1,0,0,1.
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R3 << 3;
                ctx.R4 = 140u;
                ctx.R4 = ctx.R4 << 1;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R1 = ctx.R7 + ctx.R1;
                // The buffer pointer is reloaded from the stack on every pass.
                ctx.R6 = Loads.Word(ctx.R13 + 72u, 536879104u);
                ctx.R4 = ctx.R6 + ctx.R3;
                ctx.R0 = 0u;
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R1, 1074413578u);
                ctx.R2 = ctx.R5;
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.Z = ctx.R2 == 0u;
                // With bit 0 set, the output byte becomes 1 only when bit 1 is also set.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R4, (byte)ctx.R5);
                    }
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // With bit 0 clear, if record+24 equals i it is overwritten with R2, which is
                    // zero on this path because R2 = 1 AND flags tested zero.
                    ctx.R1 = 33746448u;
                    ctx.R4 = 24u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3507540240u);
                    uint diff = ctx.R0 - ctx.R3;
                    ctx.Z = diff == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write16(ctx.R1 + 24u, (ushort)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 1u;
                uint l = ctx.R3;
                uint r = 3u;
                uint result = l - r;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((l ^ r) & (l ^ result)) < 0;
                // Leaves once R3 exceeds 3; R3 = 3 compares equal and still runs a pass.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 2, 1);
            // R2 = R7+280 again, the flag table, for PrintMoveNamesOnWindow.
            ctx.R5 = 140u;
            ctx.R5 = ctx.R5 << 1;
            {
            uint l = ctx.R7;
            uint r = ctx.R5;
            uint result = l + r;
            ctx.C = result < l; ctx.V = (int)((l ^ result) & (r ^ result)) < 0;
            ctx.R2 = result;
            }
            // Stack arguments: [SP] gets the low byte saved in R10 and [SP+4] the word at SP+76;
            // register arguments are 4, the incoming R0 and the flag table, with R3 = 0.
            ctx.R6 = ctx.R10;
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = Loads.Word(ctx.R13 + 76u, 537141252u);
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R0 = 4u;
            ctx.R1 = Loads.Word(ctx.R13 + 32u, 4026593280u);
            {
            uint x = 0u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R3 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624581u;
            Funcs.PrintMoveNamesOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624580u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            // sub_80073B8 is called with 2.
            uint x = 2u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R0 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624587u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624586u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // PrintFormattedStringOnWindow gets 4, 0, the word loaded from this fixed address and
            // 2, with a zero stack argument at [SP].
            ctx.R0 = 135258088u;
            ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 4u;
            ctx.R1 = 0u;
            {
            uint x = 2u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R3 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624605u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624604u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
            // sub_80073E0 is called with 2.
            uint x = 2u;
            ctx.N = (int)x < 0; ctx.Z = x == 0; ctx.R0 = x;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134624611u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624610u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 36-byte frame, pops the high block through R3–R5 back into R8–R10, then
            // restores R4–R7.
            ctx.R13 = ctx.R13 + 36u;
            uint popHigh = ctx.R13;
            uint alignedAddr20 = popHigh;
            ctx.R3 = Memory.Read32(alignedAddr20 + 0u, 1184974497u);
            ctx.R4 = Memory.Read32(alignedAddr20 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(alignedAddr20 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr20, 3);
            ctx.R13 = popHigh + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint popLow = ctx.R13;
            uint alignedAddr21 = popLow;
            ctx.R4 = Memory.Read32(alignedAddr21 + 0u, 1191200512u);
            ctx.R5 = Memory.Read32(alignedAddr21 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(alignedAddr21 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(alignedAddr21 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(alignedAddr21, 4);
            ctx.R13 = popLow + 16u;
            uint popRet = ctx.R13;
            uint alignedAddr22 = popRet;
            // The saved LR is popped into R0, not PC, so the return target is chosen in code
            // below.
            ctx.R0 = Memory.Read32(alignedAddr22, 0u);
            ctx.R13 = popRet + 4u;
            uint retAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1u) != 0u);
            // A matching address means a normal return to the calling C# frame. Otherwise a target
            // inside the 402-byte window starting at 134624230 raises JumpError, and any other
            // target goes to IndirectJump.
            if ((retAddr & 0xFFFFFFFE) != __retBase_initLR) {
                if (((retAddr & 0xFFFFFFFE) - 134624230u) < 402u) throw Recomp.JumpError("ShowMovesMenuWindows", 134624624u, retAddr);
                IndirectJump(ctx, retAddr);
            }
        }
    }
}
