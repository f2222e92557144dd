/*
 * Fills four bytes at offsets 0xf0 to 0xf3 of the block whose address is stored at 0x0203b224,
 * then calls ResetUnusedInputStruct and ShowWindows with block + 0x90, 1 and 1. The byte at 0xf0
 * takes the low byte of the halfword at 0x74, 0xf1 that of the halfword at 0x72, 0xf2 the constant
 * 0xb and 0xf3 zero. R4 holds 0x0203b224 across the calls and is saved with the return address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_801A998(RecompContext ctx)
        {
            uint exit = ctx.R14 & ~(uint)1;
            uint result;
            Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(5, 6, 8, 5, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var __addr = ctx.R13 - 8;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 2);
                ctx.R13 -= 8;
            }
            ctx.R4 = 0x0203b224;
            ctx.R0 = Loads.Word(ctx.R4, 0x31743174);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0x74;
            // Only the low 8 bits of the halfword survive the byte store: 0x0123 at offset 0x74
            // writes 0x23 at 0xf0.
            ctx.R1 = Loads.Halfword(ctx.R1, 0x22002200);
            ctx.R0 = ctx.R0 + 0xf0;
            // R2 is zeroed here and left untouched until it supplies the zero written at offset
            // 0xf3.
            ctx.R2 = 0;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x31723172);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0x72;
            ctx.R1 = Loads.Halfword(ctx.R1, 0x70017001);
            ctx.R0 = ctx.R0 + 0xf1;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x210b210b);
            ctx.R0 = ctx.R0 + 0xf2;
            ctx.R1 = 0xb;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x70027002);
            result = ctx.R0 + 0xf3;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = result < ctx.R0;
            ctx.V = (((ctx.R0 ^ result) & (0xf3 ^ result)) >> 31) != 0;
            ctx.R0 = result;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a9c9;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a9c8))
                return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // The block pointer is reloaded because ResetUnusedInputStruct may have changed R0.
            ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
            result = ctx.R0 + 0x90;
            ctx.C = result < ctx.R0;
            ctx.V = (((ctx.R0 ^ result) & (0x90 ^ result)) >> 31) != 0;
            ctx.R0 = result;
            ctx.R1 = 1;
            ctx.R2 = 0x1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a9d5;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a9d4))
                return;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then the saved R14 into R0, one word at a time; the two 4-byte steps match
            // the 8-byte push at entry.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A changed return target inside this method's range throws JumpError; other changed
            // targets go to IndirectJump.
            if ((ctx.R0 & ~(uint)1) != exit)
            {
                if ((ctx.R0 & ~(uint)1) >= 0x0801a99au && (ctx.R0 & ~(uint)1) <= 0x0801a9dfu)
                    throw Recomp.JumpError(nameof(sub_801A998), 0x0801a9d8, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
