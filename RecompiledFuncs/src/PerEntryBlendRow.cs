/*
 * Rebuilds 16 background palette colors for one entry and hands each one, packed into 16 bits, to
 * SetBGPaletteBufferColor. Each color is either copied from one of two sources of 4-byte colors or
 * mixed from both by an 8-bit weight. All state is carried in the guest registers of
 * RecompContext: R0 selects the entry, and R4 to R10 and the link are saved on the emulated stack
 * and restored before returning. Every step charges Scheduler.Cycles and services pending events
 * once the next event is due. After each call, an unwinding check decides whether execution
 * carries on here or stops.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 = entry index (only its low 16 bits are used), R13 = guest stack pointer and
        /// R14 = return link. R1, R2, R3 and R12 come back changed, and R0 ends up holding the
        /// popped return address.
        /// </summary>
        public static void PerEntryBlendRow(RecompContext ctx) {
            // The entry link with bit 0 cleared is compared with the popped return address at the
            // end, so an ordinary return needs no indirect jump.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14, 4, 6, 0, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4-R7 and the link as five consecutive words, lowest register at the lowest
            // address; the epilogue pops them in the same layout.
            uint entrySp = ctx.R13;
            uint pushBase = entrySp - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            // Takes the sequential-access saving for the five stores off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = entrySp - 20u;
            // R8-R10 are copied into R5-R7 and pushed as three more words; the epilogue brings
            // them back through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highSp = ctx.R13;
            uint highBase = highSp - 12u;
            Memory.Write32(highBase, ctx.R5);
            Memory.Write32(highBase + 4u, ctx.R6);
            Memory.Write32(highBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 3);
            ctx.R13 = highSp - 12u;
            // Reserves 8 bytes of scratch. Offset 0 receives each packed color, and in the
            // blending path offset 4 holds the address of offset 0.
            ctx.R13 -= 8;
            // Truncates the index to its low 16 bits.
            ctx.R0 <<= 16;
            ctx.R0 >>= 16;
            // Computes R1 = index * 20 as ((index*4)+index)*4; index 3 gives 60, the offset of its
            // 20-byte record from the constant base.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 += ctx.R0;
            ctx.R1 <<= 2;
            ctx.R2 = 50334720;
            ctx.R1 += ctx.R2;
            // The halfword at record offset 2 is the blend weight, kept in R8; the word at offset
            // 8 is the address of the first color source, kept in R5.
            ctx.R2 = Loads.Halfword(ctx.R1 + 2u, 1754097805u);
            ctx.R8 = ctx.R2;
            ctx.R5 = Loads.Word(ctx.R1 + 8u, 201329664u);
            // Shifting left 20 and then right 16 keeps the low 12 bits of the index times 16;
            // index 3 gives 48. R10 is the first palette slot, and R4 = base + R10*4 addresses the
            // second source of 16 colors at 4 bytes each.
            ctx.R0 <<= 20;
            ctx.R0 >>= 16;
            ctx.R10 = ctx.R0;
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 50332672;
            ctx.R4 = ctx.R1 + ctx.R0;
            // Unsigned compare with 255. Weights 0-255 take the first branch, and anything above
            // 255 takes the last branch, which copies the R4 source unchanged.
            uint weight = ctx.R2;
            uint fullWeight = 255u;
            uint weightDiff = weight - fullWeight;
            ctx.Z = weightDiff == 0u;
            ctx.C = weight >= fullWeight;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                // Weight 0 copies the R5 source unchanged; weights 1-255 blend.
                ctx.Z = ctx.R2 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 0, 0, 0);
                    // R9 = 256 - weight, truncated to 16 bits. For weights 1-255 this is 255 down
                    // to 1, so the two factors always sum to 256.
                    ctx.R2 = 128;
                    ctx.R2 <<= 1;
                    ctx.R0 = ctx.R2;
                    ctx.R1 = ctx.R8;
                    ctx.R0 -= ctx.R1;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R9 = ctx.R0;
                    ctx.R7 = 0;
                    ctx.R2 = ctx.R13;
                    // Stores the scratch address at offset 4; each iteration reloads it from there
                    // to write the packed color.
                    Memory.Write32(ctx.R13 + 4u, ctx.R2);
                    while (true) {
                        // Each iteration handles one 4-byte color. Bytes 0-2 of each source are
                        // the three channels, and the fourth byte is skipped by the 4-byte stride.
                        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(22, 0, 10, 4, 10);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            HandleEvents(ctx);
                        }
                        ctx.R0 = Memory.Read8(ctx.R5, 1128350529u);
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        // Each channel is R5 byte * R9 + R4 byte * R8; channel 0 is kept in R12
                        // and channel 1 in R6, while channel 2 stays in R0.
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R4, 1128416066u);
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                        ctx.R2 = ctx.R0 * ctx.R2;
                        ctx.R0 = ctx.R2;
                        ctx.R1 += ctx.R0;
                        ctx.R12 = ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R5 + 1u, 1128350529u);
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R4 + 1u, 1128416066u);
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                        ctx.R2 = ctx.R0 * ctx.R2;
                        ctx.R0 = ctx.R2;
                        ctx.R6 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R5 + 2u, 1128350529u);
                        ctx.R1 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R4 + 2u, 1128416066u);
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                        ctx.R2 = ctx.R0 * ctx.R2;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R1 + ctx.R0;
                        // The arithmetic shift divides by 256, and & 248 keeps the top five bits.
                        // For example, R5 byte 200 and R4 byte 100 at weight 64 give 200*192 +
                        // 100*64 = 44800; >>8 gives 175, and &248 gives 168.
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R3 = 248;
                        ctx.R0 &= ctx.R3;
                        // Packs 5-bit fields: channel 2 goes to bits 10-14 (<<7 after the mask),
                        // channel 1 to bits 5-9 (<<2) and channel 0 to bits 0-4 (>>3). In the
                        // example, 168>>3 = 21.
                        ctx.R2 = ctx.R0 << 7;
                        ctx.R0 = ctx.R6;
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R0 &= ctx.R3;
                        ctx.R1 = ctx.R0 << 2;
                        ctx.R1 |= ctx.R2;
                        ctx.R0 = ctx.R12;
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R0 &= ctx.R3;
                        ctx.R0 >>= 3;
                        ctx.R1 |= ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 4u, 1179731537u);
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        // Sets the call arguments: R0 = R10 + R7, the palette slot, and R1 = the
                        // scratch address holding the color. The flags are set as an adding
                        // instruction would set them.
                        ctx.R1 = ctx.R10;
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R7;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                        ctx.R1 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The callee's link is odd, and the resume point is the same address with
                        // bit 0 cleared. If unwinding cannot resume there, this method returns at
                        // once without running its epilogue.
                        ctx.R14 = 134234453u;
                        Funcs.SetBGPaletteBufferColor(ctx);
                        if (IsUnwinding && !TryResumeAt(134234452u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Moves both sources and the counter forward after the call; the loop
                        // relies on R4, R5 and R7-R10 coming back unchanged from the callee.
                        ctx.R4 += 4;
                        ctx.R5 += 4;
                        ctx.R7 += 1;
                        uint count = ctx.R7;
                        uint limit = 15u;
                        // Signed compare with 15 that breaks on greater-than, so R7 runs from 0
                        // through 15 and exactly 16 colors are written; the break fires at R7 =
                        // 16.
                        uint diff = count - limit;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = count >= limit;
                        ctx.V = (int)((count ^ limit) & (count ^ diff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // Copy path for weight 0. It reads the R5 source, with R4 as the 248 mask and
                    // R6 as the scratch address.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 = 0;
                    ctx.R6 = ctx.R13;
                    ctx.R4 = 248;
                    while (true) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 4, 0, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            HandleEvents(ctx);
                        }
                        // Uses the same 5-5-5 packing as the blend path without scaling: byte 2
                        // masked then <<7, byte 1 masked then <<2, and byte 0 masked then >>3.
                        ctx.R0 = Memory.Read8(ctx.R5 + 2u, 1073823745u);
                        ctx.R1 = ctx.R4;
                        ctx.R1 &= ctx.R0;
                        ctx.R1 <<= 7;
                        ctx.R2 = Memory.Read8(ctx.R5 + 1u, 1074806800u);
                        ctx.R0 = ctx.R4;
                        ctx.R0 &= ctx.R2;
                        ctx.R0 <<= 2;
                        ctx.R1 |= ctx.R0;
                        ctx.R2 = Memory.Read8(ctx.R5, 1074806800u);
                        ctx.R0 = ctx.R4;
                        ctx.R0 &= ctx.R2;
                        ctx.R0 >>= 3;
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R6, (ushort)ctx.R0);
                        ctx.R1 = ctx.R10;
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R7;
                        uint sum = lhs + rhs;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < lhs;
                        ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                        ctx.R0 = sum;
                        ctx.R1 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134234329u;
                        Funcs.SetBGPaletteBufferColor(ctx);
                        if (IsUnwinding && !TryResumeAt(134234328u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 += 4;
                        ctx.R7 += 1;
                        uint count = ctx.R7;
                        uint limit = 15u;
                        uint diff = count - limit;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = count >= limit;
                        ctx.V = (int)((count ^ limit) & (count ^ diff)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Charges the fetch cost of leaving the loop before the shared epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                // Copy path for weights above 255. It reads the R4 source, and R5 is reused as the
                // 248 mask because the R5 source is not needed.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = 0;
                ctx.R5 = 248;
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 1, 4, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = Memory.Read8(ctx.R4 + 2u, 1073823745u);
                    ctx.R1 = ctx.R5;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 <<= 7;
                    ctx.R2 = Memory.Read8(ctx.R4 + 1u, 1074806800u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R2;
                    ctx.R0 <<= 2;
                    ctx.R1 |= ctx.R0;
                    ctx.R2 = Memory.Read8(ctx.R4, 1074806800u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R2;
                    ctx.R0 >>= 3;
                    ctx.R0 |= ctx.R1;
                    ctx.R1 = ctx.R13;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R1 = ctx.R10;
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R7;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134234259u;
                    Funcs.SetBGPaletteBufferColor(ctx);
                    if (IsUnwinding && !TryResumeAt(134234258u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 += 4;
                    ctx.R7 += 1;
                    uint count = ctx.R7;
                    uint limit = 15u;
                    uint diff = count - limit;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = count >= limit;
                    ctx.V = (int)((count ^ limit) & (count ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: drops the 8-byte scratch, then pops the three words saved from R8-R10
            // through R3-R5 and moves them back.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 8;
            uint highPopSp = ctx.R13;
            ctx.R3 = Memory.Read32(highPopSp, 1184974497u);
            ctx.R4 = Memory.Read32(highPopSp + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(highPopSp + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopSp, 3);
            ctx.R13 = highPopSp + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint lowPopSp = ctx.R13;
            // Restores the caller's R4-R7 from the first push.
            ctx.R4 = Memory.Read32(lowPopSp, 1191200512u);
            ctx.R5 = Memory.Read32(lowPopSp + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowPopSp + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(lowPopSp + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowPopSp, 4);
            ctx.R13 = lowPopSp + 16u;
            uint returnSlot = ctx.R13;
            // Pops the saved link into R0 and returns through it, so R0 carries no result.
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint returnAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // When the popped address equals the entry link, the method simply returns to its C#
            // caller. Otherwise, an address in the 312-byte range that holds this method's resume
            // points throws JumpError, and any other address goes to IndirectJump.
            if ((returnAddress & ~1u) != ra) {
                if ((returnAddress & ~1u) - 134234166u < 312u) {
                    throw JumpError("PerEntryBlendRow", 134234476u, returnAddress);
                }
                IndirectJump(ctx, returnAddress);
            }
        }
    }
}
