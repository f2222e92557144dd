/*
 * Emulates a guest routine that saves R4 and the link register on the guest stack and reads the
 * pointer word at guest address 0x203B194. When that pointer is non-zero, the routine passes it to
 * MemoryFree and then clears the word. It then restores R4, pops the saved link value and either
 * returns to the caller or hands control to Recomp.IndirectJump. Cycles is charged for the
 * emulated timing as it goes.
 */
using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void FinishQuickSaveWrite(RecompContext ctx) {
            // The entry link value with its Thumb bit cleared is kept so that the popped address
            // at the end can be compared with it.
            uint retAddr = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if(Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint spBackup = ctx.R13;
            uint spMinStack = spBackup - 8;
            Write32(spMinStack, ctx.R4);
            Write32(spMinStack + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(spMinStack, 2);
            
            ctx.R13 = spMinStack;
            ctx.R4 = 0x203B194;
            ctx.R0 = Word(ctx.R4, 0xD003D003);
            uint cmpVal = ctx.R0;
            uint cmpRes = cmpVal - 0u;
            ctx.N = (int)cmpRes < 0;
            ctx.Z = cmpRes == 0u;
            ctx.C = cmpVal >= 0u;
            ctx.V = (int)((cmpVal ^ 0u) & (cmpVal ^ cmpRes)) < 0;
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return point with bit 0 set, and TryResumeAt gets the same address
                // without that bit.
                ctx.R14 = 0x8012A0B;
                MemoryFree(ctx);
                // If the callee leaves the runtime unwinding and resuming here fails, the method
                // returns at once, so the stack restore below is skipped.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012A0A)) {
                    return;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Write32(ctx.R4, ctx.R0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0xB194B194);
            ctx.R13 += 4;
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if((ctx.R0 & ~1u) != retAddr) {
                // Unsigned subtraction makes this a single range test. Popped targets from
                // 0x80129FE to 0x8012A17 throw JumpError; for example, 0x8012A0A gives 0xC. Lower
                // addresses wrap to large values and go to IndirectJump.
                if ((ctx.R0 & ~1u) - 0x80129FEu < 0x1Au) {
                    throw Recomp.JumpError("FinishQuickSaveWrite", 0x8012A12, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
    }
}
