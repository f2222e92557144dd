/*
 * Does the same work as GetTileAtEntity but calls GetTileMut. The halfword at R0 + 4 is passed in
 * R0 and the one at R0 + 6 in R1. R14 is saved on the emulated stack across the call and popped
 * into R1 as the return target, so R1 holds that address on exit.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetTileAtEntitySafe(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
                ctx.R13 = stackPointer - 4u;
                ctx.R1 = 4u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x5EC15EC1u);
                ctx.R3 = 6u;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0xF004F004u);
                // Adding zero moves R2 into R0 and sets N and Z from it. C and V are always false
                // here because the sum equals the source.
                uint source = ctx.R2;
                uint addend = 0u;
                uint sum = source + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < source;
                ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                ctx.R0 = sum;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // If GetTileMut leaves Recomp.IsUnwinding set, the method stops unless
                // Recomp.TryResumeAt accepts 0x08045138. A popped target in 0x0804512A to
                // 0x0804513B that is not the entry return address throws a jump error.
                ctx.R14 = 0x08045139u;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08045138u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint popPointer = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(popPointer, 0xB5F0B5F0u);
                ctx.R13 = popPointer + 4u;
                uint target = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress) {
                        if ((target & 0xFFFFFFFE) >= 0x0804512Au && (target & 0xFFFFFFFE) <= 0x0804513Bu) {
                            throw Recomp.JumpError("GetTileAtEntitySafe", 0x0804513Au, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
