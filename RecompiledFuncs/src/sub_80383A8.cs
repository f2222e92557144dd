/*
 * Releases the block whose pointer is kept at 0x203B360. After ResetUnusedInputStruct and
 * ShowWindows(0, 1, 1), a non-zero pointer there is passed to MemoryFree and the word is set to
 * zero. Zeroing it makes a later sub_80382E4 see an empty word and call MemoryAlloc again instead
 * of reusing the old value. A zero word skips both the MemoryFree call and the store.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Address: 0x080383A8
        /// </summary>
        /// <param name="ctx">The recompilation context.</param>
        public static void sub_80383A8(LibRecomp.RecompContext ctx) {
            uint returnAddr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Pushes R4 and the return address; R4 then holds 0x203B360 across the MemoryFree
                // call.
                uint spAdd = ctx.R13;
                uint spSubArg = unchecked(spAdd - 8U);
                Memory.Write32(spSubArg + 0U, ctx.R4);
                Memory.Write32(spSubArg + 4U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spSubArg, 2);
                ctx.R13 = unchecked(spAdd - 8U);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80383AFU;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80383AEU)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0U;
            }
            {
                ctx.R1 = 1U;
            }
            {
                uint rB = 1U;
                ctx.N = (int)rB < 0;
                ctx.Z = rB == 0;
                ctx.R2 = rB;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80383B9U;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80383B8U)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R4 = 0x203B360U;
            }
            {
                ctx.R0 = Loads.Word(ctx.R4, 0xD003D003U);
            }
            {
                // Only Z decides the branch: zero means there is nothing to pass to MemoryFree.
                uint rOp = ctx.R0;
                uint rIM = 0U;
                uint rSub = unchecked(rOp - rIM);
                ctx.N = (int)rSub < 0;
                ctx.Z = rSub == 0;
                ctx.C = rOp >= rIM;
                ctx.V = ((int)((rOp ^ rIM) & (rOp ^ rSub)) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80383C5U;
                    // R0 still holds the loaded pointer and is MemoryFree's argument.
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80383C4U)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint rB = 0U;
                    ctx.N = (int)rB < 0;
                    ctx.Z = rB == 0;
                    ctx.R0 = rB;
                    // The zero is written through R4, which is expected to still hold 0x203B360
                    // after the call.
                    Memory.Write32(ctx.R4, ctx.R0);
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4, then the return address into R0. An address inside this body
                // (0x080383AA to 0x080383D3) raises JumpError; any other address that is not the
                // caller's return goes to IndirectJump.
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                ctx.R4 = Memory.Read32(spCopy + 0, 0x47004700U);
                ctx.R13 = unchecked(spLoad + 4U);
            }
            {
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                ctx.R0 = Memory.Read32(spCopy + 0, 0x0U);
                ctx.R13 = unchecked(spLoad + 4U);
            }
            {
                uint addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(addr, (addr & 1U) != 0U);
                if ((addr & ~1U) != returnAddr) {
                    if (unchecked((addr & ~1U) - 0x080383AAU) < 42U) {
                        throw Recomp.JumpError("sub_80383A8", 0x080383CCU, addr);
                    }
                    Recomp.IndirectJump(ctx, addr);
                }
            }
        }
    }
}
