/*
 * Sets up a menu screen from the block whose address is stored at 0x0203b224 by calling a fixed
 * series of helpers in order, then adds a cursor sprite only when asked. R0 on entry is reduced to
 * its low byte and kept in R4 across all calls as that flag. R5 holds the address 0x0203b224 so
 * the block pointer can be reloaded after calls, since calls may change R0 to R3. R4, R5 and the
 * return address are saved on the emulated stack at entry and restored at exit, and each call is
 * followed by an unwinding check that may end the method early.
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
        public static void sub_801A8D0(RecompContext ctx)
        {
            uint exit = ctx.R14 & ~(uint)1;
            uint result;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here at entry; cycles added later in the
            // method are not checked against NextEvent before returning.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and R14 as a 12-byte block with R4 at the lowest address, the
                // layout the epilogue pops back in two steps.
                var __addr = ctx.R13 - 12;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                ctx.R13 -= 12;
            }
            ctx.R4 = (uint)(((uint)ctx.R0) + 0);
            ctx.V = (uint)(((ctx.R0 ^ ctx.R4) & (0 ^ ctx.R4)) >> 31) != 0;
            // Shifting left then right by 24 keeps only the low byte, zero-extended: an entry R0
            // of 0x1FF leaves R4 = 0xFF.
            ctx.R4 = ctx.R4 << 24;
            ctx.C = ((ctx.R4 & (1 << 23)) != 0);
            ctx.R4 = ctx.R4 >> 24;
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address written to R14 has bit 0 set; the resume check below uses the
            // same address with that bit cleared.
            ctx.R14 = 0x0801a8df;
            Funcs.sub_8099690(ctx);
            // If the runtime is unwinding and cannot resume at this call's return point, the
            // method exits at once, skipping the later calls and leaving its saved registers on
            // the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a8de))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a8e3;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a8e2))
                return;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R5 = 0x0203b224;
            // ShowWindows gets R0 = block + 0x90, R1 = 0 and R2 = 0.
            ctx.R0 = Loads.Word(ctx.R5, 0x21002100);
            result = ctx.R0 + 0x90;
            ctx.C = result < ctx.R0;
            ctx.V = (((ctx.R0 ^ result) & (0x90 ^ result)) >> 31) != 0;
            ctx.R0 = result;
            ctx.R1 = 0;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a8f1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a8f0))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a8f5;
            Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a8f4))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a8f9;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a8f8))
                return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // The count returned in R0 by GetNumberOfFilledInventorySlots is stored as a halfword
            // at block + 0x76, so only its low 16 bits are kept.
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5, 0x32763276);
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 0x76;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // block + 0x54 is the argument for MenuUpdatePagesData and, further down, for
            // AddMenuCursorSprite.
            result = ctx.R0 + 0x54;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = result < ctx.R0;
            ctx.V = (((ctx.R0 ^ result) & (0x54 ^ result)) >> 31) != 0;
            ctx.R0 = result;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a909;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a908))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a90d;
            Funcs.sub_801A998(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a90c))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801a911;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a910))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            result = ctx.R4 - 0;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = ctx.R4 >= 0;
            ctx.V = (((ctx.R4 ^ 0) & (ctx.R4 ^ result)) >> 31) != 0;
            // AddMenuCursorSprite runs only when the low byte of the entry R0 was nonzero; an
            // entry R0 of 0x100 gives a zero byte, so the sprite is skipped.
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The block pointer is reloaded through R5 because the preceding calls may have
                // changed R0.
                ctx.R0 = Loads.Word(ctx.R5, 0xf7f8f7f8);
                result = ctx.R0 + 0x54;
                ctx.N = (int)result < 0;
                ctx.Z = (result == 0);
                ctx.C = result < ctx.R0;
                ctx.V = (((ctx.R0 ^ result) & (0x54 ^ result)) >> 31) != 0;
                ctx.R0 = result;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801a91d;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a91c))
                    return;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4 and R5, then the saved R14 into R0 as the return target, leaving the
                // stack pointer where it was at entry.
                var __addr = ctx.R13;
                ctx.R4 = Memory.Read32(__addr, 0x47004700);
                ctx.R5 = Memory.Read32(__addr + 4, 0x47004700);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 2);
                ctx.R13 += 8;
            }
            {
                var __addr = ctx.R13;
                ctx.R0 = Memory.Read32(__addr, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A return target that differs from the entry R14 is rejected with JumpError if it
            // lies inside this method's own range and otherwise sent to IndirectJump.
            if ((ctx.R0 & ~(uint)1) != exit)
            {
                if ((ctx.R0 & ~(uint)1) >= 0x0801a8d2u && (ctx.R0 & ~(uint)1) <= 0x0801a927u)
                    throw Recomp.JumpError(nameof(sub_801A8D0), 0x0801a920, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
