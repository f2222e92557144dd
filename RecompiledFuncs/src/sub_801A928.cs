/*
 * Tears down the block whose address is stored at 0x0203b224, doing nothing if that pointer is
 * zero. Otherwise it saves two halfwords from the block into 0x0203b228 and 0x0203b22a and copies
 * 24 bytes from 0x080db944 into a table entry at block + 0x90, chosen by the word at block + 0x88.
 * It then calls sub_8099690, ResetUnusedInputStruct and ShowWindows, passes the block to
 * MemoryFree and finally clears the pointer. R4 holds 0x0203b224 across calls so the pointer can
 * be reloaded, and R5 serves as copy scratch, which is why both are saved with the return address.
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
        public static void sub_801A928(RecompContext ctx)
        {
            uint exit = ctx.R14 & ~(uint)1;
            uint result;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var __addr = ctx.R13 - 12;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                ctx.R13 -= 12;
            }
            ctx.R4 = 0x0203b224;
            ctx.R2 = Loads.Word(ctx.R4, 0xd026d026);
            // A zero pointer skips straight to the epilogue, which still restores R4, R5 and the
            // return address.
            result = ctx.R2 - 0;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = ctx.R2 >= 0;
            ctx.V = (((ctx.R2 ^ 0) & (ctx.R2 ^ result)) >> 31) != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(12, 3, 5, 7, 5);
                ctx.R1 = 0x0203b228;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x6c;
                // The halfword at block + 0x6c goes to 0x0203b228 and the one at block + 0x72 to
                // 0x0203b22a; both are copied out before the block is handed to MemoryFree.
                ctx.R0 = Loads.Halfword(ctx.R0, 0x49144914);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 0x0203b22a;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x72;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x1c101c10);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x88;
                ctx.R0 = Loads.Word(ctx.R0, 0x18091809);
                // Computes index * 24 as ((index << 1) + index) << 3; with index 2 that is 48, so
                // the destination is block + 0x90 + 48 = block + 0xC0.
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = unchecked(ctx.R1 + ctx.R0);
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = unchecked(ctx.R2 + ctx.R1);
                result = ctx.R1 + 0x90;
                ctx.C = result < ctx.R1;
                ctx.V = (((ctx.R1 ^ result) & (0x90 ^ result)) >> 31) != 0;
                ctx.R1 = result;
                ctx.R0 = 0x080db944;
                {
                    var __addr = ctx.R0;
                    ctx.R2 = Memory.Read32(__addr, 0xc82cc82c);
                    ctx.R3 = Memory.Read32(__addr + 4, 0xc82cc82c);
                    ctx.R5 = Memory.Read32(__addr + 8, 0xc82cc82c);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R0 = __addr + 12;
                }
                {
                    var __addr = ctx.R1;
                    Memory.Write32(__addr, ctx.R2);
                    Memory.Write32(__addr + 4, ctx.R3);
                    Memory.Write32(__addr + 8, ctx.R5);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R1 = __addr + 12;
                }
                {
                    var __addr = ctx.R0;
                    ctx.R2 = Memory.Read32(__addr, 0x20002000);
                    ctx.R3 = Memory.Read32(__addr + 4, 0x20002000);
                    ctx.R5 = Memory.Read32(__addr + 8, 0x20002000);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R0 = __addr + 12;
                }
                {
                    var __addr = ctx.R1;
                    Memory.Write32(__addr, ctx.R2);
                    Memory.Write32(__addr + 4, ctx.R3);
                    Memory.Write32(__addr + 8, ctx.R5);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R1 = __addr + 12;
                }
                // sub_8099690 is called with R0 = 0 here, where the setup path passes 1.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = (ctx.R0 == 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801a967;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a966))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801a96b;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a96a))
                    return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The block pointer is reloaded through R4 because the calls may have changed R0
                // to R3; ShowWindows gets block + 0x90 with R1 and R2 both 1.
                ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                result = ctx.R0 + 0x90;
                ctx.C = result < ctx.R0;
                ctx.V = (((ctx.R0 ^ result) & (0x90 ^ result)) >> 31) != 0;
                ctx.R0 = result;
                ctx.R1 = 1;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = (ctx.R2 == 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801a977;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a976))
                    return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The pointer itself, not an offset into the block, is handed to MemoryFree.
                ctx.R0 = Loads.Word(ctx.R4, 0xfd38fd38);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801a97d;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801a97c))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The word at 0x0203b224 is zeroed only after MemoryFree returns, so a later read
                // of that slot no longer yields the address just passed to MemoryFree.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = (ctx.R0 == 0);
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4 and R5, then pops the saved R14 into R0 as the return target,
                // undoing the 12-byte push.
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
            // A changed return target that falls within this method's own address range throws
            // JumpError; any other changed target is dispatched through IndirectJump.
            if ((ctx.R0 & ~(uint)1) != exit)
            {
                if ((ctx.R0 & ~(uint)1) >= 0x0801a92au && (ctx.R0 & ~(uint)1) <= 0x0801a997u)
                    throw Recomp.JumpError(nameof(sub_801A928), 0x0801a984, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
