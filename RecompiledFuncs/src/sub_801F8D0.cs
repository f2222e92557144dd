/*
 * Tears down the block whose address is held at 0x0203B278, but only when that pointer is
 * non-zero. It fills a 24-byte record inside the block from data at 0x080DC2F8, calls
 * ResetUnusedInputStruct, then calls ShowWindows with R0 = block + 100 and R1 = R2 = 1. It then
 * frees the block with MemoryFree and stores 0 back into the pointer. A zero pointer skips
 * straight to the exit, so a call made after a teardown only pushes and pops. R4 holds the
 * pointer's address across the calls and is saved with R5 and R14 at entry, then restored at exit.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801F8D0(RecompContext ctx) { // Address: 0x801F8D0
            var funcStart = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push R4, R5 and R14 as three adjacent words at R13-12; SequentialSaving is
            // subtracted because the words are consecutive. R4 and R5 are overwritten below and
            // restored from these slots.
            var rRL = ctx.R13;
            var rLA0 = rRL - 12;
            Write32(rLA0, ctx.R4);
            Write32(rLA0 + 4, ctx.R5);
            Write32(rLA0 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLA0, 3);
            ctx.R13 = rRL - 12;
            // R4 keeps the address 0x0203B278 through every call, so the block pointer can be
            // reloaded after each one.
            ctx.R4 = 0x0203B278;
            // R2 is the block pointer; zero means there is no block, and the whole teardown is
            // skipped.
            ctx.R2 = Word(ctx.R4, 3491221527u);
            {
                var rRL0 = ctx.R2;
                var rHv0 = 0U;
                var rVn0 = rRL0 - rHv0;
                ctx.N = (int)(rVn0) < 0;
                ctx.Z = rVn0 == 0;
                ctx.C = rRL0 >= rHv0;
                ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // R1 = block + index * 24 + 100, where index is the word at block+92: R0<<1 plus
                // R0 gives 3*index, and <<3 gives 24*index. For index 2, 3*2=6 and 6*8=48, so R1 =
                // block + 148.
                ctx.R0 = Word(ctx.R2 + 92, 403249161u);
                ctx.R1 = (uint)(ctx.R0 << 1);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = (uint)(ctx.R1 << 3);
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                    var rRL0 = ctx.R1;
                    var rHv0 = 100U;
                    var rVn0 = rRL0 + rHv0;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.C = rVn0 < rRL0;
                    ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                    ctx.R1 = rVn0;
                }
                // Copy 24 bytes from 0x080DC2F8 to R1 in two runs of three words. R0 and R1 each
                // advance 12 bytes per run, and R2, R3 and R5 carry the words, which is why R5 was
                // saved at entry.
                ctx.R0 = 0x080DC2F8;
                {
                    uint Wt1, Wt2, Wt3;
                    var rRL0 = ctx.R0;
                    var rAd0 = rRL0;
                    Wt1 = Read32(rAd0, 3358378028u);
                    Wt2 = Read32(rAd0 + 4, 3358378028u);
                    Wt3 = Read32(rAd0 + 8, 3358378028u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rAd0, 3);
                    ctx.R0 = rRL0 + 12;
                    ctx.R2 = Wt1;
                    ctx.R3 = Wt2;
                    ctx.R5 = Wt3;
                }
                {
                    uint Wt1, Wt2, Wt3;
                    var rRL0 = ctx.R1;
                    var rAd0 = rRL0;
                    Wt1 = ctx.R2;
                    Wt2 = ctx.R3;
                    Wt3 = ctx.R5;
                    Write32(rAd0, Wt1);
                    Write32(rAd0 + 4, Wt2);
                    Write32(rAd0 + 8, Wt3);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rAd0, 3);
                    ctx.R1 = rRL0 + 12;
                }
                {
                    uint Wt1, Wt2, Wt3;
                    var rRL0 = ctx.R0;
                    var rAd0 = rRL0;
                    Wt1 = Read32(rAd0, 4159043557u);
                    Wt2 = Read32(rAd0 + 4, 4159043557u);
                    Wt3 = Read32(rAd0 + 8, 4159043557u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rAd0, 3);
                    ctx.R0 = rRL0 + 12;
                    ctx.R2 = Wt1;
                    ctx.R3 = Wt2;
                    ctx.R5 = Wt3;
                }
                {
                    uint Wt1, Wt2, Wt3;
                    var rRL0 = ctx.R1;
                    var rAd0 = rRL0;
                    Wt1 = ctx.R2;
                    Wt2 = ctx.R3;
                    Wt3 = ctx.R5;
                    Write32(rAd0, Wt1);
                    Write32(rAd0 + 4, Wt2);
                    Write32(rAd0 + 8, Wt3);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(rAd0, 3);
                    ctx.R1 = rRL0 + 12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801F8F5;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F8F4)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The block pointer is reloaded through R4 because the call may change R0-R3; R0 =
                // block + 100 is the first argument to ShowWindows.
                ctx.R0 = Word(ctx.R4, 553722113u);
                {
                    var rRL0 = ctx.R0;
                    var rHv0 = 100U;
                    var rVn0 = rRL0 + rHv0;
                    ctx.C = rVn0 < rRL0;
                    ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                    ctx.R0 = rVn0;
                }
                // R1 and R2 are both 1 for ShowWindows; the move also sets N and Z from 1.
                ctx.R1 = 1 /* 0x1 */;
                {
                    var rVn0 = (uint)ctx.R1;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.R2 = rVn0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801F901;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F900)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // MemoryFree receives the block pointer itself in R0.
                ctx.R0 = Word(ctx.R4, 4252237171u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801F907;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F906)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Storing 0 at 0x0203B278 after freeing makes later calls to this method take the
                // zero path.
                ctx.R0 = 0 /* 0x0 */;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restore R4 and R5 from the two lowest stack slots, then pop the return address into
            // R0.
            var rRL1 = ctx.R13;
            var rAd1 = rRL1;
            ctx.R4 = Read32(rAd1, 1191200512u);
            ctx.R5 = Read32(rAd1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rAd1, 2);
            ctx.R13 = rRL1 + 8;
            var rRL2 = ctx.R13;
            var rAd2 = rRL2;
            ctx.R0 = Read32(rAd2, 2994254456u);
            ctx.R13 = rRL2 + 4;
            {
                // A return address equal to funcStart ends the C# method; a target within this
                // function's range throws JumpError, and anything else goes to
                // Recomp.IndirectJump.
                var rRL3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rRL3, (rRL3 & 1U) != 0);
                if ((rRL3 & ~1U) != funcStart) {
                    if ((rRL3 & ~1U) is >= 0x0801F8D2 and <= 0x0801F917) {
                        throw Recomp.JumpError("sub_801F8D0", 0x0801F90E, rRL3);
                    }
                    Recomp.IndirectJump(ctx, rRL3);
                }
            }
        }}
}
