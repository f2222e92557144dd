/*
 * Keeps a buffer of 15-bit colors at 0x020251F0, two bytes per color index, and one dirty byte per
 * group of 16 colors at 0x020251D0. The three setter routines each write one color to slot index*2
 * and set the dirty byte for index/16 to 1. One setter scales an RGB byte triple by a level
 * clamped to 0..31, optionally looking each channel up in a caller table; one cuts an RGB triple
 * to five bits per channel; one copies a ready halfword. TransferBGPaletteBuffer scans all 32
 * dirty bytes, clears each set one, and passes that group's slots to CpuCopy with an address
 * stepping up from 0x05000000. Every routine charges Scheduler.Cycles, runs due events on entry
 * and returns to the link-register address held in ctx.
 */
using AGBModern;
using LibRecomp;
using System.Numerics;
using System.Runtime.Intrinsics;

using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /* SetBGPaletteBufferColorRGB */
        public static void SetBGPaletteBufferColorRGB(RecompContext ctx)
        {
            // The entry link register with its low bit cleared; the epilogue compares the popped
            // return address against it to decide whether a plain C# return is enough.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // push {r4-r7,lr}
            // The push cost is charged first, and if that reaches the next scheduled event the
            // pending events run before any register or memory changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            // A five-word frame: r4–r7 at offsets 0–12 and the link register at 16. The epilogue
            // pops the four registers and then the return address separately.
            var frame = sp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Takes back the cycle difference CPUTiming.SequentialSaving reports for five
            // back-to-back stores starting at frame.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;
            // r4 keeps the color index and r5 the pointer to the three source bytes, because r0
            // and r1 are reused as scratch below.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Lower bound of a signed clamp on the level in r2. N == V means r2 >= 0 and leaves it
            // alone; a negative level becomes 0.
            var level = ctx.R2; // cmp r2, #0x0
            var levelDiff = level - 0u;
            ctx.N = (int)levelDiff < 0;
            ctx.V = (int)((level ^ 0u) & (level ^ levelDiff)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 0; // movs r2, #0x0
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Upper bound of the clamp, so r2 ends in 0..31. For example, 40 becomes 31 and 12
            // stays 12.
            var clampedLevel = ctx.R2; // cmp r2, #0x1f
            var clampedDiff = clampedLevel - 31u;
            ctx.N = (int)clampedDiff < 0;
            ctx.Z = clampedDiff == 0u;
            ctx.V = (int)((clampedLevel ^ 31u) & (clampedLevel ^ clampedDiff)) < 0;
            // Z or N != V is the signed less-or-equal test, so a level of exactly 31 takes the
            // no-write path.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 0x1f; // movs r2, #0x1f
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Base of the dirty bytes, one per group of 16 colors.
            ctx.R1 = 0x020251D0;
            ctx.R0 = ctx.R4;
            // The index is divided by 16 with an arithmetic shift. For a negative index, 15 is
            // added first so the result rounds toward zero: 37 gives 2, and -1 gives 14 >> 4 = 0.
            var index = ctx.R4;
            var indexDiff = index - 0u;
            ctx.N = (int)indexDiff < 0;
            ctx.V = (int)((index ^ 0u) & (index ^ indexDiff)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 15u; // adds r0, r0, #0xf
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 4); // asrs r0, r0, #0x4
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 1;
            // Marks the group dirty so TransferBGPaletteBuffer will recopy its 16 colors on its
            // next scan.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // A nonzero r3 selects the table path. There, each source byte times 4 addresses a
            // table entry, and one byte of that entry is used as the channel. With r3 zero, the
            // source bytes are used directly.
            var table = ctx.R3;
            ctx.Z = table == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                // r7 = 0x020251F0 + index*2 is the halfword slot for this color; for example,
                // index 37 gives 0x0202523A.
                ctx.R1 = 0x020251F0;
                ctx.R0 = ctx.R4 << 1;
                ctx.R7 = ctx.R0 + ctx.R1;
                // Source byte 2 selects the entry, and byte 2 of that entry becomes the channel
                // that ends up in bits 10–14.
                ctx.R0 = Memory.Read8(ctx.R5 + 2u, 0x18C018C0);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0 + 2u, 0x28002800);
                // Multiply timing is charged from the operand in r0 before the product overwrites
                // it.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // The product of a channel byte (0..255) and the clamped level (0..31); at most
                // 255 * 31 = 7905.
                var blueScaled = ctx.R2 * ctx.R0;
                ctx.R0 = blueScaled;
                var blueValue = ctx.R0;
                var blueDiff = blueValue - 0u;
                ctx.N = (int)blueDiff < 0;
                ctx.V = (int)((blueValue ^ 0u) & (blueValue ^ blueDiff)) < 0;
                // Adding 0xFF to a negative product makes the following shift by 8 round toward
                // zero, like a signed divide by 256.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xffu; // adds r0, #0xff
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                // Divides by 256 and keeps five bits. 7905 >> 8 = 30, so level 31 turns 255 into
                // 30, and level 0 gives 0 for any byte.
                ctx.R0 = (uint)((int)ctx.R0 >> 8); // asrs r0, #0x08
                // r4 is reused as the five-bit mask; the index is no longer needed because r7
                // already holds the slot address.
                ctx.R4 = 0x1f; // movs r4, #0x1f
                ctx.R0 = ctx.R0 & ctx.R4; // ands r0, r4
                ctx.R6 = ctx.R0 << 10; // lsls r6, r0, #0xa
                // The same table lookup for source byte 1 and entry byte 1; the result lands in
                // bits 5–9.
                ctx.R0 = Memory.Read8(ctx.R5 + 1u, 0x18C018C0);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0 + 1u, 0x28002800);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var greenScaled = ctx.R2 * ctx.R0;
                ctx.R0 = greenScaled;
                var greenValue = ctx.R0;
                var greenDiff = greenValue - 0u;
                ctx.N = (int)greenDiff < 0;
                ctx.V = (int)((greenValue ^ 0u) & (greenValue ^ greenDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xffu; // adds r0, #0xff
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                ctx.R0 = (uint)((int)ctx.R0 >> 8); // asrs r0, #0x08
                ctx.R0 = ctx.R0 & ctx.R4; // ands r0, r4
                ctx.R1 = ctx.R0 << 5; // lsls r1, r0, #0x5
                ctx.R1 = ctx.R1 | ctx.R6; // orrs r1, r6
                // Source byte 0 and entry byte 0 produce the low five bits.
                ctx.R0 = Memory.Read8(ctx.R5, 0x18C018C0);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0, 0x28002800);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var redScaled = ctx.R2 * ctx.R0;
                ctx.R0 = redScaled;
                var redValue = ctx.R0;
                var redDiff = redValue - 0u;
                ctx.N = (int)redDiff < 0;
                ctx.V = (int)((redValue ^ 0u) & (redValue ^ redDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    var redAddend = ctx.R0;
                    var roundOffset = 0xffu;
                    var redRounded = redAddend + roundOffset;
                    ctx.V = (int)((redAddend ^ redRounded) & (roundOffset ^ redRounded)) < 0;
                    ctx.R0 = redRounded;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                var redShifted = (uint)((int)ctx.R0 >> 8); // asrs r0, r0, #8
                // C gets bit 7 of r0, the last bit the 8-place arithmetic shift moves out.
                ctx.C = (ctx.R0 & 0x80u) != 0u;
                ctx.R0 = redShifted;
                ctx.R0 = ctx.R0 & ctx.R4; // ands r0, r4
                // Joins the three fields. For example, channel values 30, 15 and 3 (bytes 2, 1, 0)
                // give (30 << 10) | (15 << 5) | 3 = 0x79E3.
                var color = ctx.R1 | ctx.R0; // orrs r1, r0
                ctx.N = (int)color < 0;
                ctx.Z = color == 0u;
                ctx.R1 = color;
                // Only the low 16 bits are stored; bit 15 is 0 because each field was masked to
                // five bits.
                Memory.Write16(ctx.R7, (ushort)ctx.R1);
            }
            else
            {
                // Direct path. It uses the same scale, round and mask as the table path, but
                // multiplies the source bytes themselves by the level. Here r6 holds the slot
                // address.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = 0x020251F0;
                ctx.R1 = ctx.R4 << 1;
                ctx.R6 = ctx.R1 + ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R5 + 2u, 0x28002800);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var blueScaled = ctx.R2 * ctx.R0;
                ctx.R0 = blueScaled;
                var blueValue = ctx.R0;
                var blueDiff = blueValue - 0u;
                ctx.N = (int)blueDiff < 0;
                ctx.V = (int)((blueValue ^ 0u) & (blueValue ^ blueDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xffu; // adds r0, r0, #0xff
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                // r3 can hold the mask here because the table pointer was zero on this path.
                ctx.R3 = 0x1f;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R4 = ctx.R0 << 10;
                ctx.R0 = Memory.Read8(ctx.R5 + 1u, 0x28002800);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var greenScaled = ctx.R2 * ctx.R0;
                ctx.R0 = greenScaled;
                var greenValue = ctx.R0;
                var greenDiff = greenValue - 0u;
                ctx.N = (int)greenDiff < 0;
                ctx.V = (int)((greenValue ^ 0u) & (greenValue ^ greenDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0xffu; // adds r0, r0, #0xff
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R1 = ctx.R0 << 5;
                ctx.R1 = ctx.R1 | ctx.R4;
                // Source byte 0 goes straight into the multiply and fills the low five bits.
                ctx.R0 = Memory.Read8(ctx.R5, 0x28002800);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var redScaled = ctx.R2 * ctx.R0;
                ctx.R0 = redScaled;
                var redValue = ctx.R0;
                var redDiff = redValue - 0u;
                ctx.N = (int)redDiff < 0;
                ctx.V = (int)((redValue ^ 0u) & (redValue ^ redDiff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    var redAddend = ctx.R0;
                    var roundOffset = 0xffu;
                    var redRounded = redAddend + roundOffset;
                    ctx.V = (int)((redAddend ^ redRounded) & (roundOffset ^ redRounded)) < 0;
                    ctx.R0 = redRounded;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                var redShifted = (uint)((int)ctx.R0 >> 8);
                ctx.C = (ctx.R0 & 0x80u) != 0u;
                ctx.R0 = redShifted;
                ctx.R0 = ctx.R0 & ctx.R3;
                var color = ctx.R1 | ctx.R0;
                ctx.N = (int)color < 0;
                ctx.Z = color == 0u;
                ctx.R1 = color;
                Memory.Write16(ctx.R6, (ushort)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Shared epilogue: pops r4–r7 from the frame built on entry, then the saved link
            // register into r0 as the return target, so r0 does not survive the call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var r13 = ctx.R13;
            ctx.R4 = Memory.Read32(r13, 0x47004700);
            ctx.R5 = Memory.Read32(r13 + 4u, 0x47004700);
            ctx.R6 = Memory.Read32(r13 + 8u, 0x47004700);
            ctx.R7 = Memory.Read32(r13 + 12u, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 4);
            ctx.R13 = r13 + 16u;
            var r132 = ctx.R13;
            ctx.R0 = Memory.Read32(r132, 0x51F051F0);
            ctx.R13 = r132 + 4u;
            var retaddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1u) != 0u);
            // If the popped target matches the entry link register, returning from this method
            // resumes the caller. Otherwise the unsigned subtraction sends a target in
            // 0x08004666..0x0800472B to JumpError. Any other target, including one below the base
            // that wraps to a large value, goes to IndirectJump.
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                if ((retaddr & 0xFFFFFFFE) - 0x08004666u < 198u)
                    throw Recomp.JumpError("SetBGPaletteBufferColorRGB", 0x08004726u, retaddr);
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* SetBGPaletteBufferColorArray */
        public static void SetBGPaletteBufferColorArray(RecompContext ctx)
        {
            // The entry link register without its low bit, kept for the return check.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1); // push {lr}
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            // Only the link register is saved: besides sp and the flags, this routine changes only
            // r0–r3.
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // r2 keeps the index and r3 the pointer to three bytes; r1 becomes the dirty-byte
            // base.
            ctx.R2 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R1 = 0x020251D0;
            var index = ctx.R2;
            var indexDiff = index - 0u;
            ctx.N = (int)indexDiff < 0;
            ctx.V = (int)((index ^ 0u) & (index ^ indexDiff)) < 0;
            // The same round-toward-zero divide by 16 as the RGB setter. The test reads r2 but the
            // bias is added to r0, which holds the same value at this point.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 15u; // adds    r0, r0, #0xf
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 3, 5, 2, 3);
            ctx.R0 = (uint)((int)ctx.R0 >> 4); // asrs    r0, r0, #0x4
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 1; // movs    r1, #0x1
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 0x020251F0;
            // The slot address uses the full index: 0x020251F0 + index*2.
            ctx.R2 = ctx.R2 << 1;
            var offset = ctx.R2;
            var bufferBase = ctx.R0;
            var dest = offset + bufferBase;
            ctx.V = (int)((offset ^ dest) & (bufferBase ^ dest)) < 0;
            ctx.R2 = dest;
            // Each byte keeps its top five bits via >> 3: byte 2 goes to bits 10–14, byte 1 to
            // bits 5–9 and byte 0 to bits 0–4. For example, bytes 0, 128, 255 give 0 | (16 << 5) |
            // (31 << 10) = 0x7E00.
            ctx.R1 = Memory.Read8(ctx.R3 + 2u, 0x02890289);
            ctx.R1 = ctx.R1 >> 3;
            ctx.R1 = ctx.R1 << 10;
            ctx.R0 = Memory.Read8(ctx.R3 + 1u, 0x01400140);
            ctx.R0 = ctx.R0 >> 3;
            ctx.R0 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R3, 0x43084308);
            var red = ctx.R0 >> 3;
            // C gets bit 2, the last bit the shift by 3 moves out.
            ctx.C = (ctx.R0 & 4u) != 0u;
            ctx.R0 = red;
            var color = ctx.R0 | ctx.R1;
            ctx.N = (int)color < 0;
            ctx.Z = color == 0u;
            ctx.R0 = color;
            // A halfword store; the result fits in 15 bits.
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            var r13 = ctx.R13;
            // The return target is popped into r0. A mismatched target in 0x0800472E..0x0800476B
            // raises JumpError; any other goes to IndirectJump.
            ctx.R0 = Memory.Read32(r13, 0);
            ctx.R13 = r13 + 4u;
            var retaddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1u) != 0u);
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                if ((retaddr & 0xFFFFFFFE) - 0x0800472Eu < 62u)
                    throw Recomp.JumpError("SetBGPaletteBufferColorArray", 0x08004760u, retaddr);
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* SetBGPaletteBufferColor */
        public static void SetBGPaletteBufferColor(RecompContext ctx)
        {
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1); // push {lr}
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // r2 keeps the index and r3 the source pointer; r1 becomes the dirty-byte base.
            ctx.R2 = ctx.R0;
            ctx.R3 = ctx.R1;
            ctx.R1 = 0x020251D0;
            var index = ctx.R2;
            var indexDiff = index - 0u;
            ctx.N = (int)indexDiff < 0;
            ctx.V = (int)((index ^ 0u) & (index ^ indexDiff)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 15u; // adds    r0, r0, #0xf
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 3, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 4); // asrs    r0, r0, #0x4
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 1; // movs    r1, #0x1
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = 0x020251F0;
            // Slot address 0x020251F0 + index*2; this add also sets all four flags.
            ctx.R0 = ctx.R2 << 1;
            var add10 = ctx.R0;
            var add11 = ctx.R1;
            var add12 = add10 + add11;
            ctx.N = (int)add12 < 0;
            ctx.Z = add12 == 0u;
            ctx.C = add12 < add10;
            ctx.V = (int)((add10 ^ add12) & (add11 ^ add12)) < 0;
            ctx.R0 = add12;
            // The value Loads.Halfword returns for r3 is stored into the slot with no conversion
            // or masking, so bit 15 of the source is kept.
            ctx.R1 = Loads.Halfword(ctx.R3, 0xBC01BC01);
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            var r13 = ctx.R13;
            ctx.R0 = Memory.Read32(r13, 0x51D051D0);
            ctx.R13 = r13 + 4u;
            var retaddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1u) != 0u);
            // A mismatched return target in 0x0800476E..0x08004797 raises JumpError; any other
            // goes to IndirectJump.
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                if ((retaddr & 0xFFFFFFFE) - 0x0800476Eu < 42u)
                    throw Recomp.JumpError("SetBGPaletteBufferColor", 0x0800478Eu, retaddr);
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* nullsub_4 */
        public static void nullsub_4(RecompContext ctx)
        {
            // Charges one fetch, runs any due events and returns to r14 without touching memory or
            // other registers.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var retaddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1) != 0);
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* nullsub_5 */
        public static void nullsub_5(RecompContext ctx)
        {
            // Same body as nullsub_4: one fetch charge, an event check, then a return to r14.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var retaddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1) != 0);
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* nullsub_143 */
        public static void nullsub_143(RecompContext ctx)
        {
            // Same body as nullsub_4: one fetch charge, an event check, then a return to r14.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var retaddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1) != 0);
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }

        /* TransferBGPaletteBuffer */
        public static void TransferBGPaletteBuffer(RecompContext ctx) {
            // Saves r4–r6 and the link register in a 16-byte frame; r4–r6 carry the loop state
            // across each CpuCopy call.
            ulong lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // push {r4-r6,lr}
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            var frame = sp - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = sp - 16u;
            // r6 is the group number used to index the dirty bytes, and r4 is the first color
            // index of that group.
            ctx.R6 = 0;
            ctx.R4 = 0;

            // 0xA0 << 19 = 0x05000000, the address passed to CpuCopy in r0 for group 0; it
            // advances 32 bytes per group.
            ctx.R5 = 0xA0;
            ctx.R5 = ctx.R5 << 19;
            // One pass per group of 16 colors. Events are checked at the top of every pass because
            // a pass may run a copy.
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 0x020251D0;
                ctx.R1 = ctx.R6 + ctx.R0;
                // The dirty byte for group r6, which the setter routines set to 1.
                ctx.R0 = Memory.Read8(ctx.R1, 0xD008D008);
                var dirty = ctx.R0;
                ctx.Z = dirty == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                    ctx.R0 = 0;
                    // The flag is cleared before the copy, so the group is copied once until a
                    // setter marks it again.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = ctx.R4 << 1;
                    ctx.R0 = 0x020251F0;
                    // r1 = 0x020251F0 + r4*2, the group's first slot; for example, group 3 has r4
                    // = 48, giving 0x02025250.
                    ctx.R1 = ctx.R1 + ctx.R0;
                    var dst = ctx.R5;
                    var src = 0u;
                    // r0 = r5, done as an add of zero that also sets C and V.
                    var sum = dst + src;
                    ctx.C = sum < dst;
                    ctx.V = (int)((dst ^ sum) & (src ^ sum)) < 0;
                    ctx.R0 = sum;
                    // r2 = 0x20 is the count argument passed to CpuCopy for one group.
                    var count = 0x20u;
                    ctx.N = (int)count < 0;
                    ctx.Z = count == 0u;
                    ctx.R2 = count;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address for the call: the next instruction's address with the low
                    // bit set.
                    ctx.R14 = 0x080047CB;
                    Funcs.CpuCopy(ctx);
                    // If the call left the runtime unwinding and resuming after the call fails,
                    // this returns at once without restoring r4–r6 or sp.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080047CA))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // Moves to the next group: dirty byte +1, copy address +32 bytes (16 halfwords),
                // first color index +16.
                ctx.R6 = ctx.R6 + 1u;
                ctx.R5 = ctx.R5 + 32u;
                ctx.R4 = ctx.R4 + 16u;
                ctx.R0 = 0x1ff;
                var r1 = ctx.R4;
                var r2 = ctx.R0;
                var r3 = r1 - r2;
                ctx.N = (int)r3 < 0;
                ctx.Z = r3 == 0u;
                ctx.C = r1 >= r2;
                ctx.V = (int)((r1 ^ r2) & (r1 ^ r3)) < 0;
                // Exits when r4 > 0x1FF signed, which happens when r4 goes from 496 to 512. So
                // exactly 32 groups, covering 512 colors and 1024 bytes of slots, are scanned.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops r4–r6, then the return address into r0, as the setters do.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var r13 = ctx.R13;
            ctx.R4 = Memory.Read32(r13, 0x47004700);
            ctx.R5 = Memory.Read32(r13 + 4u, 0x47004700);
            ctx.R6 = Memory.Read32(r13 + 8u, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 3);
            ctx.R13 = r13 + 12u;
            var r131 = ctx.R13;
            ctx.R0 = Memory.Read32(r131, 0x51D051D0);
            ctx.R13 = r131 + 4u;
            var retaddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retaddr, (retaddr & 1u) != 0u);
            // A mismatched return target in 0x080047A6..0x080047E7 raises JumpError; any other
            // goes to IndirectJump.
            if ((retaddr & 0xFFFFFFFE) != lr)
            {
                if ((retaddr & 0xFFFFFFFE) - 0x080047A6u < 66u)
                    throw Recomp.JumpError("TransferBGPaletteBuffer", 0x080047DAu, retaddr);
                Recomp.IndirectJump(ctx, retaddr);
            }
            return;
        }
    }
}
