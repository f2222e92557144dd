/*
 * Dispatches on the low byte of the caller's R2. When that byte is zero, it calls sub_8051E7C with
 * the caller's R0, while R1 is left as passed in. Otherwise it lays out six stack words and calls
 * sub_806F370_Async with the caller's R0 and R1, R2 loaded as a signed halfword and R3 = 1. Both
 * paths share one epilogue. That epilogue frees the 28-byte frame, restores R4 and returns through
 * the popped R14, or takes an indirect jump if the popped address differs from the caller's.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // KeyITemAction
        public static void KeyItemAction(RecompContext ctx) {
            // Caller's return address with the mode bit cleared, checked against the popped
            // address at exit.
            uint __target = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint temp_r13_2 = ctx.R13;
                Memory.Write32(temp_r13_2 - 8u, ctx.R4);
                Memory.Write32(temp_r13_2 - 4u, ctx.R14);
                // Two sequential pushes, R4 then R14; the cycle discount for sequential stores is
                // taken off.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2 - 8u, 2);
                ctx.R13 = temp_r13_2 - 8u;
            }
            // A 28-byte frame: [R13] to [R13+20] are stack arguments, and [R13+24] is a slot whose
            // address is passed in the first of them.
            ctx.R13 -= 28u;
            ctx.R3 = ctx.R0;
            // R4 keeps the caller's R1 across the call; it was pushed at entry, so the caller's
            // own R4 is restored later.
            ctx.R4 = ctx.R1;
            // Shifting left by 24 keeps only the low byte of R2. For example, 256 becomes 0 and
            // takes the zero path, while 257 is non-zero.
            ctx.R2 <<= 24;
            ctx.Z = ctx.R2 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero copies R3 into R0 while setting N and Z from it and clearing C
                    // and V.
                    uint temp_r0_38 = ctx.R3;
                    uint temp_r1_9 = 0u;
                    uint temp_r0_39 = temp_r0_38 + temp_r1_9;
                    ctx.N = (int)(temp_r0_39) < 0;
                    ctx.Z = temp_r0_39 == 0u;
                    ctx.C = temp_r0_39 < temp_r0_38;
                    ctx.V = (int)((temp_r0_38 ^ temp_r0_39) & (temp_r1_9 ^ temp_r0_39)) < 0;
                    ctx.R0 = temp_r0_39;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516219u;
                Funcs.sub_8051E7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516218u)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 4, 5, 2);
                ctx.R0 = 135221164u;
                ctx.R1 = 0u;
                // R2 is sign-extended from a 16-bit read at a fixed address.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 2415955968u);
                // The first stack argument is the address of the frame slot at R13+24, not a
                // value.
                ctx.R0 = ctx.R13 + 24u;
                Memory.Write32(ctx.R13 + 0u, ctx.R0);
                ctx.R1 = 0u;
                Memory.Write32(ctx.R13 + 4u, ctx.R1);
                // The stack arguments are, in order, that slot address, 0, 535, 0, 0 and 0.
                ctx.R0 = 535u;
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                Memory.Write32(ctx.R13 + 12u, ctx.R1);
                Memory.Write32(ctx.R13 + 16u, ctx.R1);
                Memory.Write32(ctx.R13 + 20u, ctx.R1);
                ctx.R0 = ctx.R3;
                {
                    uint temp_r0_36 = ctx.R4;
                    uint temp_r1_8 = 0u;
                    uint temp_r0_37 = temp_r0_36 + temp_r1_8;
                    ctx.C = temp_r0_37 < temp_r0_36;
                    ctx.V = (int)((temp_r0_36 ^ temp_r0_37) & (temp_r1_8 ^ temp_r0_37)) < 0;
                    ctx.R1 = temp_r0_37;
                }
                // R3 = 1 is the fourth register argument. R0 and R1 are the caller's original R0
                // and R1, taken from R3 and R4.
                ctx.R3 = 1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516201u;
                Funcs.sub_806F370_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516200u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Both branches rejoin here. The frame is freed and R4 is popped before the return
            // address.
            ctx.R13 += 28u;
            {
                uint temp_r13 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13 + 0u, 1191200512u);
                ctx.R13 = temp_r13 + 4u;
            }
            {
                uint temp_r13_1 = ctx.R13;
                // The return address is popped into R0, so R0 carries no result back from this
                // function.
                ctx.R0 = Memory.Read32(temp_r13_1 + 0u, 0u);
                ctx.R13 = temp_r13_1 + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != __target) {
                // Unsigned check that rejects return targets inside this function's 72 addresses,
                // starting at 134516154; anything below that wraps high and is not rejected.
                if ((ctx.R0 & ~1u) - 134516154u < 72u) {
                    throw Recomp.JumpError("KeyItemAction", 134516224u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
